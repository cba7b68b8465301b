/*
 * Opens one small dialog or control per test, drives it with Dialog helpers (reading private
 * fields and calling handlers by reflection, answering modal forms from a timer), and checks what
 * it gives back. The tests cover the text input box, the printer chooser, the tree browser's
 * folder limit, the parrot settings file, and the spoken list chooser. Dialog.Strings stands in
 * for the program's strings, so the texts checked are string names.
 */
using System;
using System.IO;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Fenvitra.Communication;
using Fenvitra.Parrot;
using Fenvitra.Printing;
using Fenvitra.Tests.Calendar;
using Fenvitra.Tests.Speech;
using Xunit;

namespace Fenvitra.Tests.Dialogs
{
    public class SmallDialogTests
    {
        [Fact]
        public void NewStringGivesTheTypedTextUnderTheCaption()
        {
            Ui.Run(() =>
            {
                var form = new frmNewString(new Dialog.Strings());
                Dialog.Answer(f =>
                {
                    Dialog.Field<TextBox>(f, "txtValue").Text = "Shopping";
                    Dialog.Field<Button>(f, "btnOK").PerformClick();
                });
                // The caption passed to ShowDialog becomes the label text.
                Assert.Equal(DialogResult.OK, form.ShowDialog("Name of the list"));
                Assert.Equal("Shopping", form.StringValue);
                Assert.Equal("Name of the list", Dialog.Field<Label>(form, "lblText").Text);
                form.Dispose();
            });
        }

        /// <summary>The printers of this machine (CUPS), then the braille programs unless only printers are asked for.</summary>
        [Fact]
        public void SelectPrinterListsThisMachinesPrintersAndGivesTheChosenOne()
        {
            // Read on the test thread before Ui.Run; the test needs a printer named Envelope
            // installed and fails at once without one.
            string[] installed = System.Drawing.Printing.PrinterSettings.InstalledPrinters.Cast<string>().ToArray();
            Assert.Contains("Envelope", installed);
            Ui.Run(() =>
            {
                var form = new frmSelectPrinter(new Dialog.Strings(), "en");
                var list = Dialog.Field<ListBox>(form, "lbPrinters");
                // The list is the installed printers in the system's order, followed by the two
                // braille program entries.
                Assert.Equal(installed.Concat(new[] { frmSelectPrinter.DBTString, frmSelectPrinter.WinBraille5String }), list.Items.Cast<string>());
                Dialog.Answer(f =>
                {
                    Assert.Equal("Envelope", list.Text);
                    Dialog.Field<Button>(f, "btnOK").PerformClick();
                });
                Assert.Equal(DialogResult.OK, form.ShowDialog("Envelope"));
                Assert.Equal("Envelope", form.SelectedPrinter);
                // A printer that is not there any more is not chosen.
                Dialog.Answer(f => Dialog.Field<Button>(f, "btnOK").PerformClick());
                // A printer name the list does not hold leaves the choice empty, even after OK.
                Assert.Equal(DialogResult.OK, form.ShowDialog("Gone"));
                Assert.Equal("", form.SelectedPrinter);
                form.Dispose();

                // With the printers-only flag, the braille entries are left out.
                var printersOnly = new frmSelectPrinter(true, new Dialog.Strings(), "en");
                Assert.Equal(installed, Dialog.Field<ListBox>(printersOnly, "lbPrinters").Items.Cast<string>());
                printersOnly.Dispose();
            });
        }

        /// <summary>The tree browser goes to folders inside its start folder and refuses others, wherever it is now; "..." stops at the start folder.</summary>
        [Fact]
        public void FileBrowserStaysInsideItsStartFolder()
        {
            string root = Ui.TempFolder();
            string start = Directory.CreateDirectory(Path.Combine(root, "start")).FullName;
            string inside = Directory.CreateDirectory(Path.Combine(start, "Letters")).FullName;
            string outside = Directory.CreateDirectory(Path.Combine(root, "other")).FullName;
            Ui.Run(() =>
            {
                using (var browser = new FileBrowser())
                {
                    // The start folder must be set first; it is the limit the CurrentDirectory
                    // setter checks against.
                    browser.InitialDirectory = start;
                    browser.CurrentDirectory = inside;
                    Assert.Equal(inside, browser.CurrentDirectory);
                    browser.CurrentDirectory = outside;
                    // Setting a folder outside start leaves the browser where it was.
                    Assert.Equal(inside, browser.CurrentDirectory);
                    // "..." climbs back to the start folder, where it is offered no more.
                    var tree = Dialog.Field<TreeView>(browser, "tvFiles");
                    Assert.Equal("...", tree.SelectedNode.Text);
                    // Double-clicking "..." climbs from Letters to start, where "..." is no longer
                    // offered.
                    Dialog.Call(browser, "tvFiles_DoubleClick", tree, EventArgs.Empty);
                    Assert.DoesNotContain(tree.Nodes.Cast<TreeNode>(), n => n.Text == "...");
                }
            });
        }

        /// <summary>The parrot's settings dialog saves the unticked box on OK, not on Cancel.</summary>
        [Fact]
        public void ParrotSettingsAreSavedOnOKOnly()
        {
            // The folder ends with a separator, so folder + name forms the settings path.
            string folder = Ui.TempFolder() + Path.DirectorySeparatorChar;
            string file = folder + "Parrot.dat";
            // Saved as ticked, so an OK that saves the unticked box changes the file.
            new ParrotSettings { ShowNavigationWindow = true }.SaveSettings(file);
            Ui.Run(() =>
            {
                // Cancel runs first: it must leave the saved true in place. If OK ran first, its
                // false would already be on disk and the Cancel check would fail.
                foreach (string button in new[] { "btnCancel", "btnOK" })
                {
                    var form = new frmParrotSettings(new Dialog.Strings(), folder, file);
                    Dialog.Answer(f =>
                    {
                        Dialog.Field<CheckBox>(f, "cbShowNavigationWindow").Checked = false;
                        Dialog.Field<Button>(f, button).PerformClick();
                    });
                    form.ShowDialog();
                    form.Dispose();
                    var saved = new ParrotSettings();
                    saved.LoadSettings(file);
                    // The file still holds true after Cancel and holds false after OK.
                    Assert.Equal(button == "btnCancel", saved.ShowNavigationWindow);
                }
            });
        }

        /// <summary>The list chooser: each press of the next-choice key (Down) moves one item, wrapping round.</summary>
        [Fact]
        public void EasyListBrowserMovesOneItemAPress()
        {
            Ui.Run(() =>
            {
                // This chooser runs on the version 1 service, with the fake program's Answer set
                // to 0.
                using (var program = new FakeSpeechProgram { Answer = 0 })
                using (var service = new WinSpeechService2(IntPtr.Zero, program.Handle, "", null))
                using (var browser = new EasyListBrowser(new Dialog.Strings(), "en", service, new[] { "Cats", "Dogs", "Horses" }))
                {
                    Dialog.Answer(f =>
                    {
                        // The list is the form's first control.
                        var list = (ListBox)f.Controls[0];
                        // Waits until the first item is selected and its announcement has ended
                        // before the first Down.
                        Ui.WaitFor(() => service.speechDone && list.SelectedIndex == 0);
                        foreach (string expected in new[] { "Dogs", "Horses", "Cats" })
                        {
                            // Three Down presses walk Cats → Dogs → Horses and wrap back to Cats,
                            // one item per press.
                            Screens.Type(list, Keys.Down, '\0');
                            Assert.Equal(expected, browser.SelectedItem);
                            Ui.WaitFor(() => service.speechDone);
                        }
                        Screens.Type(list, Keys.Return, '\r');
                    });
                    Assert.Equal(DialogResult.OK, browser.ShowDialog());
                    Assert.Equal("Cats", browser.SelectedItem);
                    // Every selection is spoken with a trailing period, starting with Cats when
                    // the chooser opens, so four texts in all.
                    Assert.Equal(new[] { "Cats.", "Dogs.", "Horses.", "Cats." }, program.Texts(wsMessages.mMessages.wsInPgm_SpeakAllways));
                }
            });
        }
    }
}
