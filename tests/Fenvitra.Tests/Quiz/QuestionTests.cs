/*
 * Builds questions through the question editor and then answers them in the question player
 * against a fake speech program. The tests check what is said, which beep style is set and the
 * text the player returns. MakeQuestion presses the editor's buttons in the order the editor
 * expects: question text and Next, then for each answer Add, text, right or wrong, an optional
 * comment and sound, and Next, and finally one more Next. Dialogs that the editor opens modally
 * are answered by timers queued before the click that opens them. The last test starts the speech
 * program file beside the library assembly and reads a log of sent messages named by an
 * environment variable.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Fenvitra.Communication;
using Fenvitra.Questions;
using Fenvitra.Tests.Speech;
using Xunit;
using static Fenvitra.wsMessages;

namespace Fenvitra.Tests.Quiz
{
    public class QuestionTests
    {
        static void Click(Form form, string button)
        {
            QuizKit.Field<Button>(form, button).PerformClick();
        }

        /// <summary>Makes a question with the question dialog: its text, then each answer (text, right or wrong, comment).</summary>
        static Question MakeQuestion(string folder, string text, params (string Text, bool Right, string Comment)[] answers)
        {
            var form = new frmAddQuestion(new Strings(), "sv", folder, folder, folder, folder + "none", folder + "comments.dat", folder);
            form.Show();
            QuizKit.Field<RichTextBox>(form, "RTBQuestion").Text = text;
            Click(form, "btnNext");
            foreach (var answer in answers)
            {
                Click(form, "btnAddAnswer");
                TextBox answerText = QuizKit.Field<TextBox>(form, "txtAnswer");
                answerText.Text = answer.Text;
                // The caret goes to the end of the text so the sound marker added later lands
                // after it, as the expected "A dog[...]" shows.
                answerText.SelectionStart = answerText.TextLength;
                QuizKit.Field<RadioButton>(form, answer.Right ? "rbCorrect" : "rbIncorrectAnswer").Checked = true;
                if (answer.Comment != null)
                {
                    // A new comment is written in the comment list and chosen there.
                    QuizKit.Answer<frmAddComment>(d =>
                    {
                        QuizKit.Field<TextBox>(d, "txtName").Text = answer.Right ? "Right" : "Wrong";
                        QuizKit.Field<TextBox>(d, "txtText").Text = answer.Comment;
                        Click(d, "btnNew");
                        Click(d, "btnOK");
                    });
                    // The comment dialog's answer was queued above, before this click opens the
                    // dialog.
                    Click(form, "btnEditComment");
                }
                if (answer.Right)
                {
                    // A sound after the text: the WAV kind, then its file.
                    QuizKit.Answer<frmAddSound>(d => Click(d, "btnWav"));
                    // The file choice is queued for the file dialog that follows the sound-kind
                    // choice, and it points at a silent WAV made by Ui.SilentWav.
                    QuizKit.ChooseFile(Ui.SilentWav(folder + "woof.wav", 100));
                    Click(form, "btnWavAnswer");
                }
                Click(form, "btnNext");
            }
            // The extra Next after the last answer finishes the question and closes the editor
            // with OK.
            Click(form, "btnNext");
            Assert.Equal(DialogResult.OK, form.DialogResult);
            // The question is read before Close.
            Question question = form.Question;
            form.Close();
            return question;
        }

        [Fact]
        public void MakesAQuestionSetWithCommentsAndRunsItAnswerByAnswer()
        {
            Ui.Run(() =>
            {
                string folder = Ui.TempFolder() + "/";
                Question question = MakeQuestion(folder, "Which animal says woof?",
                    ("A cat", false, null), ("A dog", true, "Well done."));
                Assert.Equal(2, question.AnswersCount);
                // The sound marker: its folder (as Windows writes it) and the file name without extension.
                string dogWithSound = "A dog[" + folder.TrimEnd('/') + "\\woof]";
                Assert.Equal(dogWithSound, question.GetAnswer(1).Text);
                Assert.Equal("Well done.", question.GetAnswer(1).Comment.Text);
                Assert.True(question.GetAnswer(1).CorrectAnswer);
                // Saved as a one-item list, which is the file the player loads.
                QuizKit.SaveList(folder + "animals.qfi", question);

                using (var program = new FakeSpeechProgram { Answer = 0, Text = "Winspeech" })
                using (var ws = new WinSpeechService2(IntPtr.Zero, program.Handle, "", new Strings()) { DefaultTalkSettingsPath = folder })
                {
                    // The fake program gets the title Winspeech, is shown, and has messages pumped
                    // briefly before the player starts.
                    program.Show();
                    Ui.Pump(200);
                    var form = new frmShowQuestions(new Strings(), "sv", ws, "", folder + "none.qst", folder + "animals.qfi", folder);
                    form.Show();
                    // The player's own speech service, read by reflection, is where the beep style
                    // is set.
                    WinSpeechService2 speech = QuizKit.Field<WinSpeechService2>(form, "wsService");
                    // The question is spoken as the player opens.
                    Ui.WaitFor(() => QuizKit.Said(program).EndsWith("Which animal says woof?"));

                    // F5 on the question goes to the first answer, F4 to the next (the last: its own beep).
                    QuizKit.Key(form, "RTBQuestion_KeyUp", Keys.F5);
                    Assert.EndsWith("A cat.", QuizKit.Said(program));
                    Assert.Equal(BeepStyle.FirstInList, QuizKit.Field<BeepStyle>(speech, "beepStyle"));
                    // The first answer must finish speaking before F4 moves on.
                    Ui.WaitFor(() => speech.speechDone);
                    QuizKit.Key(form, "txt_KeyUp", Keys.F4);
                    Assert.EndsWith("A dog.", QuizKit.Said(program));
                    Assert.Equal(BeepStyle.LastInList, QuizKit.Field<BeepStyle>(speech, "beepStyle"));

                    // F5 confirms: the comment is told and kept with the answer; the last question ends the set.
                    QuizKit.Key(form, "txt_KeyUp", Keys.F5);
                    Assert.Contains("A dog. Well done. Close", QuizKit.Said(program));
                    // The expected text is a newline, the question, a newline, the answer with its
                    // sound marker and a full stop, a newline, and the comment with a second full
                    // stop added, then a newline.
                    Assert.Equal("\nWhich animal says woof?\n" + dogWithSound + ".\nWell done..\n", form.ReturnString);
                    Assert.True(form.IsDisposed);
                }
            });
        }

        [Fact]
        public void ClickingAnAnswersPictureConfirmsThatAnswer()
        {
            Ui.Run(() =>
            {
                string folder = Ui.TempFolder() + "/";
                var question = new Question { Text = "Which animal says woof?" };
                question.AddAnswer(new QuestionAnswer("A cat", null, false) { ImageFilename = QuizKit.Png(folder + "cat.png", System.Drawing.Color.Orange) });
                question.AddAnswer(new QuestionAnswer("A dog", null, true) { ImageFilename = QuizKit.Png(folder + "dog.png", System.Drawing.Color.Brown) });
                QuizKit.SaveList(folder + "animals.qfi", question);

                using (var program = new FakeSpeechProgram { Answer = 0, Text = "Winspeech" })
                using (var ws = new WinSpeechService2(IntPtr.Zero, program.Handle, "", new Strings()) { DefaultTalkSettingsPath = folder })
                {
                    program.Show();
                    Ui.Pump(200);
                    var form = new frmShowQuestions(new Strings(), "sv", ws, "", folder + "none.qst", folder + "animals.qfi", folder);
                    form.Show();
                    Ui.WaitFor(() => QuizKit.Said(program).EndsWith("Which animal says woof?"));
                    // Speech must be done before the click.
                    Ui.WaitFor(() => QuizKit.Field<WinSpeechService2>(form, "wsService").speechDone);

                    // The dog's picture is clicked before any answer had the focus: the dog is confirmed.
                    Panel dog = (Panel)QuizKit.Field<Panel>(form, "pnlAnswers").Controls[1];
                    // Each answer panel holds exactly one inner panel, which holds exactly one
                    // picture box.
                    PictureBox picture = dog.Controls.OfType<Panel>().Single().Controls.OfType<PictureBox>().Single();
                    // OnClick is invoked directly so that the picture raises Click.
                    QuizKit.Call(picture, "OnClick", EventArgs.Empty);
                    // Only the confirmed answer with its full stop and a newline is returned, with
                    // no question text.
                    Assert.Equal("A dog.\n", form.ReturnString);
                    Assert.True(form.IsDisposed);
                }
            });
        }

        [Fact]
        public void StartsTheSpeechProgramWhenItIsNotUpAndClosesItAfterTheQuestions()
        {
            Ui.Run(() =>
            {
                string folder = Ui.TempFolder() + "/";
                string sent = folder + "sent.log";
                // The file named by this variable receives the sent messages, which the assert
                // reads as the message number, a tab and the text.
                Environment.SetEnvironmentVariable("FENVITRA_SENDMESSAGE_LOG", sent);
                string speechProgram = Path.Combine(Path.GetDirectoryName(typeof(frmShowQuestions).Assembly.Location), "Winspeech.exe");
                // With zero handles and a program file set, the form starts that speech program
                // itself.
                using (var ws = new WinSpeechService2(IntPtr.Zero, IntPtr.Zero, "", new Strings()) { DefaultWinspeechFilename = speechProgram, DefaultTalkSettingsPath = folder })
                {
                    var form = new frmShowQuestions(new Strings(), "sv", ws, "", folder + "none.qst", folder + "none.qfi", folder);
                    // The started speech program is kept, so that closing the questions closes it too.
                    Assert.NotNull(form.wsProcess);
                    // The id is kept so that finally can kill the process even when an assert
                    // fails.
                    int id = form.wsProcess.Id;
                    try
                    {
                        form.Show();
                        form.Close();
                        // Closing the questions sends the close-program message to the started
                        // program.
                        Assert.Contains((int)mMessages.wsInPgm_CloseProgram + "\tClose", File.ReadAllText(sent));
                    }
                    finally
                    {
                        // Clearing the variable keeps later tests from writing to this log.
                        Environment.SetEnvironmentVariable("FENVITRA_SENDMESSAGE_LOG", null);
                        Process.GetProcessById(id).Kill();
                    }
                }
            });
        }
    }
}
