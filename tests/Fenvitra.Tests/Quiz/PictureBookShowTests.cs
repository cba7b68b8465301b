/*
 * Shows picture books in frmShowPicturebook while a FakeSpeechProgram window titled Winspeech is
 * open, and checks the text shown, the picture or sound played and what QuizKit.Said reports as
 * spoken. Each test first saves its pages and books to a temporary folder, then shows the window.
 * The first test steps through the book with the navigation buttons, waiting for speech to finish
 * between steps. A book comes from a file path, from a new book whose browser dialog is cancelled,
 * or from a list whose dialog is answered through QuizKit.Answer before it opens.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Fenvitra.Picturebook;
using Fenvitra.Tests.Speech;
using Xunit;

namespace Fenvitra.Tests.Quiz
{
    public class PictureBookShowTests
    {
        /// <summary>Presses a button of the navigation bar once the speech of the last one is done.</summary>
        static void Press(frmShowPicturebook form, string button)
        {
            // Clicks only once speechDone is set, so each step starts after the text of the step
            // before has been spoken.
            Ui.WaitFor(() => form.wsService.speechDone);
            QuizKit.Field<Button>(form, button).PerformClick();
        }

        [Fact]
        public void ShowsABookPageByPageWithTextSoundAndPicturesForwardAndBack()
        {
            Ui.Run(() =>
            {
                string folder = Ui.TempFolder() + "/";
                var book = new PictureBook();
                var cat = new PictureBookPage { Image = QuizKit.Png(folder + "cat.png", Color.Orange) };
                cat.AddDescription(new PictureBookDescription(new Point(50, 50), "A cat sleeps."));
                // The second page's Image is a WAV file, which the show plays in its media player
                // instead of showing a picture.
                var dog = new PictureBookPage { Image = Ui.SilentWav(folder + "bark.wav", 3000) };
                dog.AddDescription(new PictureBookDescription(new Point(20, 80), "A dog barks."));
                book.AddPage(cat);
                book.AddPage(dog);
                book.SavePictureBook(folder + "pets.pbo");

                // The speech program's window is up, so the book does not start it.
                using (var program = new FakeSpeechProgram { Answer = 0, Text = "Winspeech" })
                {
                    program.Show();
                    Ui.Pump(200);
                    var form = new frmShowPicturebook(new Strings(), "sv", folder + "none.exe", "", folder, folder, folder,
                        new PicturebookSettings { ShowNavigationWindow = true }, folder, folder, folder + "pets.pbo", null, folder, folder, folder + "form.dat");
                    form.wsService.settings.ActiveSpeech = false;
                    form.Show();
                    var text = QuizKit.Field<RichTextBox>(form, "rtbMessage");
                    var picture = QuizKit.Field<PictureBox>(form, "pbPicture");
                    var player = QuizKit.Field<AxWMPLib.AxWindowsMediaPlayer>(form, "wmPlayer");
                    // The first page's description is waited for, and then its picture and its
                    // speech are checked.
                    Ui.WaitFor(() => text.Text == "A cat sleeps.");
                    Assert.NotNull(picture.Image);
                    Assert.Contains("A cat sleeps.", QuizKit.Said(program));

                    Press(form, "btnForward");
                    Assert.Equal("A dog barks.", text.Text);
                    // EndsWith checks only the newest speech, since Said returns everything spoken
                    // so far.
                    Assert.EndsWith("A dog barks.", QuizKit.Said(program));
                    Assert.True(player.Visible);
                    Assert.Equal(WMPLib.WMPPlayState.wmppsPlaying, player.playState);

                    // Back goes to the page before, with its text (without speech it re-read the page, or showed none),
                    // and gives the keys back to the text as a click on it took them.
                    QuizKit.Field<Button>(form, "btnBack").Focus();
                    Press(form, "btnBack");
                    Assert.Equal("A cat sleeps.", text.Text);
                    Assert.True(text.Focused);
                    Assert.EndsWith("A dog barks. A cat sleeps.", QuizKit.Said(program));
                    Assert.False(player.Visible);

                    // Past the last page the end is told and the book closes.
                    Press(form, "btnForward");
                    Press(form, "btnForward");
                    Assert.EndsWith("A dog barks. Stop5. Close Close", QuizKit.Said(program));
                    Assert.True(form.IsDisposed);
                }
            });
        }

        [Fact]
        public void CancellingTheChoiceOfABookWithoutAFileClosesTheBookAndShowsNoMore()
        {
            Ui.Run(() =>
            {
                string folder = Ui.TempFolder() + "/";
                var book = new PictureBook();
                var cat = new PictureBookPage { Image = QuizKit.Png(folder + "cat.png", Color.Orange) };
                cat.AddDescription(new PictureBookDescription(new Point(50, 50), "A cat sleeps."));
                book.AddPage(cat);
                book.SavePictureBook(folder + "cat.pbo");
                using (var program = new FakeSpeechProgram { Answer = 0, Text = "Winspeech" })
                {
                    program.Show();
                    Ui.Pump(200);
                    var form = new frmShowPicturebook(new Strings(), "sv", folder + "none.exe", "", folder, folder, folder,
                        new PicturebookSettings(), folder, folder, folder + "cat.pbo", null, folder, folder, folder + "form.dat");
                    form.Show();
                    Ui.WaitFor(() => QuizKit.Field<RichTextBox>(form, "rtbMessage").Text == "A cat sleeps." && form.wsService.speechDone);
                    // The length of the speech so far marks where the check for later speech
                    // begins.
                    int said = QuizKit.Said(program).Length;
                    // The browser is answered with Cancel before Show opens it for the new book,
                    // which has no file.
                    QuizKit.Answer<frmEasyBrowser>(browser => browser.DialogResult = DialogResult.Cancel);
                    form.Show(new PictureBook());
                    Ui.Pump(300);
                    Assert.True(form.IsDisposed);
                    // Only the speech after the recorded point is searched, so this checks that
                    // the first page was not spoken again.
                    Assert.DoesNotContain("A cat sleeps.", QuizKit.Said(program).Substring(said));
                }
            });
        }

        [Fact]
        public void ChoosesTheBookFromAListBySpeakingTheTitles()
        {
            Ui.Run(() =>
            {
                string folder = Ui.TempFolder() + "/";
                var list = new PictureBookList();
                foreach (string animal in new[] { "cat", "dog" })
                {
                    var book = new PictureBook();
                    var page = new PictureBookPage { Image = QuizKit.Png(folder + animal + ".png", Color.Gray) };
                    page.AddDescription(new PictureBookDescription(new Point(10, 10), "The " + animal + " book."));
                    book.AddPage(page);
                    book.SavePictureBook(folder + animal + ".pbo");
                    // Each list item pairs a book file with the title that is spoken for it.
                    list.PictureBooks.Add(new PictureBookListItem(folder + animal + ".pbo", "About the " + animal));
                }

                using (var program = new FakeSpeechProgram { Answer = 0, Text = "Winspeech" })
                {
                    program.Show();
                    Ui.Pump(200);
                    var form = new frmShowPicturebook(new Strings(), "sv", folder + "none.exe", "", folder, folder, folder,
                        new PicturebookSettings(), folder, folder, list, folder, folder, folder + "form.dat");
                    // The list tells the first title; the forward key (F4) goes to the next, Confirm (F5) takes it.
                    QuizKit.Answer<EasyListBrowser>(d =>
                    {
                        // Keys are sent to the dialog's KeyUp handler only after the first title
                        // has been spoken.
                        Ui.WaitFor(() => QuizKit.Said(program).EndsWith("About the cat."));
                        QuizKit.Key(d, "EasyListBrowser_KeyUp", Keys.F4);
                        Assert.EndsWith("About the dog.", QuizKit.Said(program));
                        QuizKit.Key(d, "EasyListBrowser_KeyUp", Keys.F5);
                    });
                    form.Show();
                    Ui.WaitFor(() => QuizKit.Field<RichTextBox>(form, "rtbMessage").Text == "The dog book.");
                    // The caption ends with the chosen book's path, which shows that the second
                    // title picked the dog book.
                    Assert.Equal("Picturebook - " + folder + "dog.pbo", form.Text);
                    // The form is closed explicitly, since this book is not stepped past its end.
                    form.Close();
                }
            });
        }
    }
}
