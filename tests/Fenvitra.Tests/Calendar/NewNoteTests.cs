/*
 * Checks that Backspace, typed as real key messages, removes one character per press and nothing
 * once the box is empty, in both new-note dialogs set up for nl-BE, one given Speech.Service and
 * the other Speech.Pipe.
 */
using System;
using System.Windows.Forms;
using Fenvitra.Calendar;
using Xunit;

namespace Fenvitra.Tests.Calendar
{
    public class NewNoteTests
    {
        /// <summary>Backspace typed three times from the end of "ab": one character each time, none at the start.</summary>
        internal static void BackspaceDeletesOnce(Form dialog, string box = "RTBText")
        {
            dialog.Show();
            try
            {
                TextBoxBase text = Screens.Get<TextBoxBase>(dialog, box);
                text.Text = "ab";
                // The caret sits after the b, so presses go "ab" to "a" to "", and the third finds
                // nothing left to delete.
                text.SelectionStart = 2;
                Screens.Type(text, Keys.Back, '\b');
                Assert.Equal("a", text.Text);
                Screens.Type(text, Keys.Back, '\b');
                Assert.Equal("", text.Text);
                Screens.Type(text, Keys.Back, '\b');
                Assert.Equal("", text.Text);
            }
            finally
            {
                // Closed in finally so a failed assertion leaves no open form behind.
                dialog.Close();
            }
        }

        [Fact]
        public void BackspaceInDutchDeletesOneCharacter()
        {
            Ui.Run(() =>
            {
                string folder = Ui.TempFolder() + "/";
                BackspaceDeletesOnce(new frmNewNote(DateTime.Today, new KeyStrings(), "nl-BE", Speech.Service,
                    folder, folder, folder, folder, folder, folder, "", null));
                BackspaceDeletesOnce(new frmNewNote2(DateTime.Today, new KeyStrings(), "nl-BE", Speech.Pipe,
                    folder, folder, folder, folder, folder, folder, "", null));
            });
        }
    }
}
