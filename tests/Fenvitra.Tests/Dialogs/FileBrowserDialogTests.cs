/*
 * Builds a temporary folder tree with a subfolder, text and document files, a WAV and two shell
 * shortcuts (one to another folder, one to a file). It then drives the two keyboard-and-speech
 * file dialogs over that tree. Each dialog runs modally while Dialog.Answer acts from a timer,
 * calling the form's private key and mouse handlers by reflection. Each key first waits for the
 * pipe speech service to report speechDone, so it is handled after the last announcement ends. The
 * checks cover list order and icons, shortcut targets, what is spoken or played, folder
 * navigation, and the file name or cancel result left on the form.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Fenvitra.Tests.Speech;
using Fenvitra.WinSpeech.Communication;
using IWshRuntimeLibrary;
using Xunit;

namespace Fenvitra.Tests.Dialogs
{
    public class FileBrowserDialogTests
    {
        /// <summary>
        /// start/ holds the folder Letters (with mine.txt), a.txt, b.doc, song.wav, a shortcut Docs.lnk to the
        /// folder other/ (with x.txt) and a shortcut note.lnk to b.doc.
        /// </summary>
        static string Folders(out string other)
        {
            // Every call makes a new tree, so each test starts from the same files.
            string root = Ui.TempFolder();
            string start = Directory.CreateDirectory(Path.Combine(root, "start")).FullName;
            other = Directory.CreateDirectory(Path.Combine(root, "other")).FullName;
            Directory.CreateDirectory(Path.Combine(start, "Letters"));
            File.WriteAllText(Path.Combine(start, "Letters", "mine.txt"), "mine");
            File.WriteAllText(Path.Combine(start, "a.txt"), "a");
            File.WriteAllText(Path.Combine(start, "b.doc"), "b");
            File.WriteAllText(Path.Combine(other, "x.txt"), "x");
            Ui.SilentWav(Path.Combine(start, "song.wav"), 300);
            // One shortcut points at a folder outside start and the other at a file inside it, so
            // both kinds of link are exercised.
            Shortcut(Path.Combine(start, "Docs.lnk"), other);
            Shortcut(Path.Combine(start, "note.lnk"), Path.Combine(start, "b.doc"));
            return start;
        }

        /// <summary>
        /// Creates a Windows shell shortcut through the WSH COM object; nothing is written to disk
        /// until Save.
        /// </summary>
        static void Shortcut(string file, string target)
        {
            var link = (IWshShortcut)new WshShell().CreateShortcut(file);
            link.TargetPath = target;
            link.Save();
        }

        static ListView Files(Form form)
        {
            // lvFiles is a private field, so it is read by reflection.
            return Dialog.Field<ListView>(form, "lvFiles");
        }

        /// <summary>
        /// Item texts in display order; the order assertions below depend on it.
        /// </summary>
        static string[] Names(Form form)
        {
            return Files(form).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        /// <summary>
        /// Position of an item by its text, or -1 when the list does not hold it.
        /// </summary>
        static int IndexOf(Form form, string name)
        {
            return Array.IndexOf(Names(form), name);
        }

        /// <summary>The speaking browser (v2, on frmEasyBrowser): folders and shortcuts first, then files of the extension; Return opens a folder or a folder shortcut and chooses a file; F2 goes back and cancels at the start folder.</summary>
        [Fact]
        public void EasyBrowserChoosesAFileThroughFoldersAndShortcuts()
        {
            string other;
            // The tree is built before Ui.Run, off the UI thread.
            string start = Folders(out other);
            Ui.Run(() =>
            {
                using (var program = new FakeSpeechProgram { ReplyDone = true })
                using (var service = new WinSpeechPipeServerService(null, program.Handle, "", null))
                {
                    var browser = new frmEasyBrowser2(new Dialog.Strings(), "en", service, start);
                    // Waits for the previous announcement to finish, then sends the key straight
                    // to the form's KeyUp handler.
                    Action<Keys> key = k =>
                    {
                        Ui.WaitFor(() => service.speechDone);
                        Dialog.Call(browser, "frmEasyBrowser_KeyUp", browser, new KeyEventArgs(k));
                    };
                    // With the *.txt filter, only the Letters folder and a.txt are listed; the
                    // other files and both shortcuts are left out.
                    browser.Extension = "*.txt";
                    Assert.Equal(new[] { "Letters", "a.txt" }, Names(browser));
                    browser.Extension = "*.*";
                    // Registered before ShowDialog below; every check in the block runs from the
                    // timer while the browser is modal.
                    Dialog.Answer(f =>
                    {
                        string[] names = Names(browser);
                        // Folders and folder shortcuts come first. The files after them are sorted
                        // before comparing, so their listed order is not part of the check.
                        Assert.Equal(new[] { "Letters", "Docs.lnk" }, names.Take(2));
                        Assert.Equal(new[] { "a.txt", "b.doc", "note.lnk", "song.wav" }, names.Skip(2).OrderBy(n => n));
                        // Icon 0 marks a folder and icon 2 a folder shortcut.
                        Assert.Equal(new[] { 0, 2 }, Files(browser).Items.Cast<ListViewItem>().Take(2).Select(i => i.ImageIndex));
                        // A file shortcut's item carries its target's full path in Tag.
                        Assert.Equal(Path.Combine(start, "b.doc"), Files(browser).Items[IndexOf(browser, "note.lnk")].Tag);
                        Ui.WaitFor(() => service.speechDone);
                        // Dialog.Strings returns each string's own name, so the spoken text holds
                        // the name of the string used for the folder.
                        Assert.Contains(program.Received, r => r.Text.Contains("s_FolderLetters"));

                        // A sound is played for a moment, not spoken.
                        Dialog.Call(browser, "SelectItem", IndexOf(browser, "song.wav"));
                        // Selecting the WAV starts the private media player, and its name is not
                        // sent to the speech program.
                        Assert.Equal(WMPLib.WMPPlayState.wmppsPlaying, Dialog.Field<AxWMPLib.AxWindowsMediaPlayer>(browser, "wmPlayer").playState);
                        Assert.DoesNotContain(program.Received, r => r.Text.Contains("song"));

                        Dialog.Call(browser, "SelectItem", IndexOf(browser, "Letters"));
                        key(Keys.Return);
                        Assert.Equal(new[] { "mine.txt" }, Names(browser));
                        // Back is enabled only below the start folder: it is on inside Letters and
                        // off again once F2 returns to start.
                        Assert.True(Dialog.Field<Button>(browser, "btnBack").Enabled);
                        key(Keys.F2);
                        Assert.Equal(start, browser.CurrentDirectory);
                        Assert.False(Dialog.Field<Button>(browser, "btnBack").Enabled);
                        Dialog.Call(browser, "SelectItem", IndexOf(browser, "Docs.lnk"));
                        // Return on the folder shortcut opens its target folder, so the list then
                        // shows x.txt from other.
                        key(Keys.Return);
                        Assert.Equal(new[] { "x.txt" }, Names(browser));
                        Dialog.Call(browser, "SelectItem", 0);
                        // F5 on the selected x.txt closes the browser with OK, as ShowDialog's
                        // result below shows.
                        key(Keys.F5);
                    });
                    Assert.Equal(DialogResult.OK, browser.ShowDialog());
                    // Filename is the path inside the target folder, not a path through Docs.lnk.
                    Assert.Equal(Path.Combine(other, "x.txt"), browser.Filename);
                    browser.Dispose();

                    // A second browser on the same service: Escape at the start folder cancels and
                    // leaves Filename empty.
                    var cancelled = new frmEasyBrowser2(new Dialog.Strings(), "en", service, start);
                    Dialog.Answer(f =>
                    {
                        Ui.WaitFor(() => service.speechDone);
                        Dialog.Call(cancelled, "frmEasyBrowser_KeyUp", cancelled, new KeyEventArgs(Keys.Escape));
                    });
                    Assert.Equal(DialogResult.Cancel, cancelled.ShowDialog());
                    Assert.Equal("", cancelled.Filename);
                    cancelled.Dispose();
                }
            });
        }

        /// <summary>The borderless dialog: the first item is chosen on showing, the file name line shows the chosen item relative to the start folder, F4/F1 wrap around the list, Return takes a file (a shortcut gives its target), Escape climbs and cancels at the start.</summary>
        [Fact]
        public void CustomFileDialogChoosesAFile()
        {
            string other;
            string start = Folders(out other);
            Ui.Run(() =>
            {
                using (var program = new FakeSpeechProgram { ReplyDone = true })
                using (var service = new WinSpeechPipeServerService(null, program.Handle, "", null))
                {
                    var dialog = new frmCustomFileDialog(new Dialog.Strings(), "en", service, start);
                    // This dialog handles both KeyDown and KeyUp, so each key is sent as a full
                    // press after the speech is done.
                    Action<Keys> key = k =>
                    {
                        Ui.WaitFor(() => service.speechDone);
                        Dialog.Call(dialog, "frmCustomFileDialog_KeyDown", dialog, new KeyEventArgs(k));
                        Dialog.Call(dialog, "frmCustomFileDialog_KeyUp", dialog, new KeyEventArgs(k));
                    };
                    Dialog.Answer(f =>
                    {
                        var list = Files(dialog);
                        var line = Dialog.Field<TextBox>(dialog, "txtFilename");
                        // The first item is chosen when the dialog is shown, so the keys work at once.
                        Ui.WaitFor(() => list.SelectedIndices.Count > 0, 2000);
                        Assert.Equal(0, list.SelectedIndices[0]);
                        Assert.Equal("Letters", line.Text);
                        // F1 from the first item wraps to the last, and F4 from there wraps back
                        // to index 0.
                        key(Keys.F1);
                        Assert.Equal(list.Items.Count - 1, list.SelectedIndices[0]);
                        key(Keys.F4);
                        Assert.Equal(0, list.SelectedIndices[0]);
                        // Return on the Letters folder enters it, and Escape climbs back to start.
                        key(Keys.Return);
                        Assert.Equal(Path.Combine(start, "Letters"), dialog.CurrentDirectory);
                        key(Keys.Escape);
                        Assert.Equal(start, dialog.CurrentDirectory);
                        Ui.WaitFor(() => service.speechDone);
                        // Selects the file shortcut the way a mouse would: clear, select, then
                        // call the click handler so the item is announced.
                        list.SelectedItems.Clear();
                        list.Items[IndexOf(dialog, "note.lnk")].Selected = true;
                        Dialog.Call(dialog, "lvFiles_MouseClick", list, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                        Ui.WaitFor(() => service.speechDone);
                        Assert.Contains(program.Received, r => r.Text.Contains("note"));
                        // Return on the shortcut closes with OK, and Filename is its target b.doc.
                        key(Keys.Return);
                    });
                    Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                    Assert.Equal(Path.Combine(start, "b.doc"), dialog.Filename);
                    dialog.Dispose();

                    // Without a start folder the dialog opens on the program's folder, where Escape cancels.
                    var unset = new frmCustomFileDialog(new Dialog.Strings(), "en", service, "");
                    // An empty start folder is replaced by the program's own folder already in the
                    // constructor, before the dialog is shown.
                    Assert.Equal(Application.StartupPath, unset.CurrentDirectory);
                    Dialog.Answer(f =>
                    {
                        Ui.WaitFor(() => service.speechDone);
                        Dialog.Call(unset, "frmCustomFileDialog_KeyUp", unset, new KeyEventArgs(Keys.Escape));
                    });
                    Assert.Equal(DialogResult.Cancel, unset.ShowDialog());
                    unset.Dispose();
                }
            });
        }
    }
}
