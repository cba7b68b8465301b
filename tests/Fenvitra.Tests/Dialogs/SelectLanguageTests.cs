/*
 * Checks that the language dialog shows with the first language chosen, returns the one chosen by
 * Enter, and cancels on Escape even when given an empty list.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace Fenvitra.Tests.Dialogs
{
    public class SelectLanguageTests
    {
        /// <summary>The languages are offered with the first one chosen; Enter takes the one chosen, Escape cancels.</summary>
        [Fact]
        public void ChoosesALanguageFromTheList()
        {
            Ui.Run(() =>
            {
                var swedish = new ProgramLanguage("Svenska", "sv-SE");
                var english = new ProgramLanguage("English", "en-GB");
                var form = new frmSelectLanguage();
                // The answer first confirms that Language is already the first entry, then chooses
                // the second and sends Enter to the private KeyUp handler.
                Dialog.Answer(f =>
                {
                    var box = Dialog.Field<ComboBox>(f, "cbLanguage");
                    Assert.Same(swedish, form.Language);
                    box.SelectedIndex = 1;
                    Dialog.Call(f, "cbLanguage_KeyUp", box, new KeyEventArgs(Keys.Enter));
                });
                // The list is handed over through ShowDialog, so the check on the first language
                // can only run in the answer, once the dialog is up.
                Assert.Equal(DialogResult.OK, form.ShowDialog(new List<ProgramLanguage> { swedish, english }));
                Assert.Same(english, form.Language);
                form.Dispose();

                var cancelled = new frmSelectLanguage();
                Dialog.Answer(f => Dialog.Call(f, "cbLanguage_KeyUp", Dialog.Field<ComboBox>(f, "cbLanguage"), new KeyEventArgs(Keys.Escape)));
                // Escape cancels, here with an empty list.
                Assert.Equal(DialogResult.Cancel, cancelled.ShowDialog(new List<ProgramLanguage>()));
                cancelled.Dispose();
            });
        }
    }
}
