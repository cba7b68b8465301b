/*
 * Plays a true-or-false game and shows a type-right task against a fake speech program. The
 * true-false test saves three statements followed by two empty strings, and after speech finishes
 * it answers each statement with F5 (true) or F4 (false). It queues the Game over answer before
 * the last key so that the closing question is caught. The type-right test shows its form modally
 * with an interval set, so ShowDialog returns without input. It then checks the elapsed time, the
 * fitted picture size, the single spoken message and the saved form data file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Fenvitra.Communication;
using Fenvitra.Tests.Speech;
using Fenvitra.TrueFalse;
using Fenvitra.TypeRight;
using Fenvitra.WinSpeech.Communication;
using Xunit;
using static Fenvitra.wsMessages;

namespace Fenvitra.Tests.Quiz
{
    public class TrueFalseAndTypeRightTests
    {
        [Fact]
        public void AnswersTrueFalseStatementsToTheEndWithoutASettingsFile()
        {
            Ui.Run(() =>
            {
                string folder = Ui.TempFolder();
                string statements = QuizKit.SaveList(Path.Combine(folder, "animals.taf"),
                    new TrueFalseStatement("A cat is an animal", true),
                    new TrueFalseStatement("A fish can fly", false),
                    new TrueFalseStatement("Snow is warm", false),
                    "", "");
                using (var program = new FakeSpeechProgram { Answer = 0 })
                using (var ws = new WinSpeechPipeServerService(null, program.Handle, "", new Strings()))
                {
                    // No settings file: the defaults are used (it threw before).
                    var form = new frmShowTrueFalse(statements, ws, new Strings(), "sv", Path.Combine(folder, "missing.tfs"),
                        folder + "/", folder + "/", folder + "/");
                    form.Show();
                    Ui.WaitFor(() => QuizKit.Said(program).Contains("A cat is an animal."));

                    Ui.WaitFor(() => ws.speechDone);
                    QuizKit.Key(form, "frmShowTrueFalse_KeyUp", Keys.F5);   // true: right
                    Assert.Contains("A fish can fly.", QuizKit.Said(program));
                    Ui.WaitFor(() => ws.speechDone);
                    QuizKit.Key(form, "frmShowTrueFalse_KeyUp", Keys.F5);   // true: wrong
                    // Strings returns key names without "s_", so the spoken feedback reads as the
                    // keys themselves: True2, False2, Wrong.
                    Assert.Contains("YouAnswered  True2, TheStatementIs False2, YouWere Wrong", QuizKit.Said(program));

                    // The last answer ends the game: the score is told and Game over asks to play again.
                    string question = null;
                    // Queued before the last key, which ends the game and opens Game over.
                    QuizKit.Answer<frmGameOver>(d => { question = QuizKit.Field<Label>(d, "lblText").Text; d.DialogResult = DialogResult.No; });
                    Ui.WaitFor(() => ws.speechDone);
                    QuizKit.Key(form, "frmShowTrueFalse_KeyUp", Keys.F4);   // false: right
                    Assert.Equal("PlayAgain?", question);
                    // Two of three are right, the first and the last.
                    Assert.Contains("GameOver, YouGot 2 PointsOf 3 Poss", QuizKit.Said(program));
                    Assert.Equal("K_Points 2", QuizKit.Field<Label>(form, "lblPoints").Text);
                    // No to playing again closes the form.
                    Assert.True(form.IsDisposed);
                }
            });
        }

        [Fact]
        public void ShowsATypeRightTaskSpeaksItAndClosesAfterItsInterval()
        {
            Ui.Run(() =>
            {
                string folder = Ui.TempFolder();
                using (var program = new FakeSpeechProgram { Answer = 0 })
                using (var ws = new WinSpeechService2(IntPtr.Zero, program.Handle, "", new Strings()))
                using (Image image = Image.FromFile(QuizKit.Png(Path.Combine(folder, "cat.png"), Color.Orange)))
                {
                    // UseInterval with Interval 1 makes the task close by itself, after at least
                    // 0.9 seconds by the check below.
                    var settings = new TypeRightSetting(Color.White, Control.DefaultFont) { UseInterval = true, Interval = 1 };
                    var task = new TypeRightTask("The cat sleeps", Path.Combine(folder, "none.wav"), "Well done");
                    var form = new frmShowTypeRightTask("sv", new Strings(), ws, settings, folder + "/");
                    DateTime start = DateTime.Now;
                    // ShowDialog blocks until the interval closes the form.
                    form.ShowDialog(task, task.Sentence, image);

                    // At least 0.9 seconds shows that the form waited, and at most 10 bounds the
                    // wait.
                    Assert.InRange((DateTime.Now - start).TotalSeconds, 0.9, 10);
                    // The picture is fitted to its panel, 4:3 as the image.
                    var picture = QuizKit.Field<PictureBox>(form, "pbImage");
                    // The picture is 4 pixels narrower than its panel, and a 40x30 image gives a
                    // height of width * 3 / 4, so 200 wide gives 150.
                    Assert.Equal(QuizKit.Field<Panel>(form, "pnlImage").Width - 4, picture.Width);
                    Assert.Equal(picture.Width * 3 / 4, picture.Height);
                    // Exactly one speak message was sent: the sentence with a full stop added.
                    Assert.Equal(new[] { "The cat sleeps." }, program.Texts(mMessages.wsInPgm_SpeakMessage));
                    // Closing writes the form's data file, named "TypeRight" plus the form's name,
                    // into the folder.
                    Assert.True(File.Exists(Path.Combine(folder, "TypeRightfrmShowTypeRightTask.dat")));
                }
            });
        }
    }
}
