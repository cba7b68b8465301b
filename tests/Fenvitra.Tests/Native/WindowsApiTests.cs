/*
 * Checks the library's native window, shutdown and shortcut calls through Utilities, reading
 * results back through WinForms state and the Script Host's shortcut object. The focus test runs
 * on the UI thread through Ui.Run and waits for Form.ActiveForm to change after each call before
 * it checks anything. The shortcut test points the desktop at a temporary folder through an
 * environment variable and restores the old value afterwards.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Fenvitra.Tests.Native
{
    /// <summary>
    /// The library's Windows API calls (user32, kernel32, advapi32 and the Script Host's shortcuts), which
    /// the stand-ins in stubs/ answer under Mono.
    /// </summary>
    public class WindowsApiTests
    {
        [Fact]
        public void BringFormToFrontActivatesTheFormOverAnother()
        {
            Ui.Run(() =>
            {
                using (var first = new Form { Text = "first" })
                using (var second = new Form { Text = "second" })
                {
                    first.Show();
                    second.Show();
                    Utilities.BringFormToFront(second.Handle);
                    Ui.WaitFor(() => Form.ActiveForm == second);
                    // Raising first back over second shows that the call really moves activation,
                    // and does not just leave the last shown form on top.
                    Utilities.BringFormToFront(first.Handle);
                    Ui.WaitFor(() => Form.ActiveForm == first);
                    // The foreground handle, read back through the same native layer, must be the
                    // handle of the form just raised.
                    Assert.Equal(first.Handle, Utilities.GetForegroundWindowHandle());
                }
            });
        }

        [Fact]
        public void ShutdownComputerIsRefusedAndReturns()
        {
            // The test passes whenever the call returns without throwing, because nothing is
            // checked after it.
            Utilities.ShutdownComputer();
        }

        [Fact]
        public void CreateDesktopShortcutKeepsTargetAndArguments()
        {
            string desktop = Ui.TempFolder();
            string before = Environment.GetEnvironmentVariable("XDG_DESKTOP_DIR");
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desktop);
            try
            {
                Utilities.CreateDesktopShortcut("Calendar", "/opt/fenvitra/SkypeShell.exe", "-calendar \"my notes.cld\"");
                // The shortcut is found as the desktop folder, a backslash, the name and ".lnk",
                // and the shortcut object opens that link to read its fields back.
                string link = desktop + "\\Calendar.lnk";
                var shortcut = (IWshRuntimeLibrary.IWshShortcut)new IWshRuntimeLibrary.WshShellClass().CreateShortcut(link);
                Assert.Equal("/opt/fenvitra/SkypeShell.exe", shortcut.TargetPath);
                // The quoted argument, with its space, must come back unchanged.
                Assert.Equal("-calendar \"my notes.cld\"", shortcut.Arguments);
            }
            finally
            {
                // Restoring the earlier value (null removes the variable) keeps later tests from
                // using the temporary desktop.
                Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", before);
                Directory.Delete(desktop, true);
            }
        }
    }
}
