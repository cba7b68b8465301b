/*
 * Tests the envelope-printing form on the UI thread through Ui.Run. Open builds the form with the
 * test string table, a given speech service, a printer name and an address-book file, and fills
 * every other argument with empty or false values. The first test chooses a printer through the
 * printer dialog, saves an address from one form, and finds it again in a second form. It then
 * prints a C5 envelope and checks both the PrintPage arguments and the new PDF in the output
 * folder. The second test sends a NumPad1 key through WndProc with number speech on and checks
 * that the text and caret stay put.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Fenvitra.Printing;
using Fenvitra.Tests.Speech;
using Fenvitra.WinSpeech.Communication;
using Xunit;

namespace Fenvitra.Tests.Dialogs
{
    /// <summary>
    /// Printing goes to this machine's CUPS printer "Envelope" (cups-pdf, with the C5 and C6 envelope
    /// sizes): its output is a PDF in ~/PDF.
    /// </summary>
    public class PrintEnvelopeTests
    {
        static frmPrintEnvelope Open(WinSpeechPipeServerService service, string printer, string addresses)
        {
            return new frmPrintEnvelope(new Dialog.Strings(), "en", service, new List<Macro>(), "", "", "", "", printer, "",
                false, false, false, false, false, new BrailleService(), addresses);
        }

        /// <summary>
        /// An address typed and saved is in the address book the next time; chosen from it, it is printed on
        /// a C5 envelope (landscape) of the printer chosen in the printer dialog.
        /// </summary>
        [Fact]
        public void PrintsAnEnvelopeFromTheAddressBookOnTheChosenPrinter()
        {
            // Both forms get this file, so the second form reads the address book that the first
            // one saved.
            string addresses = Path.Combine(Ui.TempFolder(), "Addresses.dat");
            string output = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            string address = "Anna Svensson\nStorgatan 1\n123 45 Staden";
            Ui.Run(() =>
            {
                var choose = new frmSelectPrinter(new Dialog.Strings(), "en");
                // The answer has to be queued before ShowDialog, because ShowDialog blocks until
                // the timer picks the "Envelope" entry and clicks OK.
                Dialog.Answer(f =>
                {
                    var list = Dialog.Field<ListBox>(f, "lbPrinters");
                    list.SelectedIndex = list.Items.IndexOf("Envelope");
                    Dialog.Field<Button>(f, "btnOK").PerformClick();
                });
                Assert.Equal(DialogResult.OK, choose.ShowDialog(""));
                string printer = choose.SelectedPrinter;
                choose.Dispose();

                // The fake speech program and the pipe service are disposed only after both forms
                // that use the service are closed.
                using (var program = new FakeSpeechProgram { ReplyDone = true })
                using (var service = new WinSpeechPipeServerService(null, program.Handle, "", null))
                {
                    var first = Open(service, printer, addresses);
                    first.Show();
                    Dialog.Field<RichTextBox>(first, "RTBAdress").Text = address;
                    // Saving sets AdressSaved, and the second form must be opened after this so
                    // that its address combo loads the saved entry.
                    Dialog.Call(first, "mnuSave_Click", first, EventArgs.Empty);
                    Assert.True(first.AdressSaved);
                    first.Close();
                    first.Dispose();

                    var second = Open(service, printer, addresses);
                    second.Show();
                    var book = Dialog.Field<ComboBox>(second, "cbAdresses");
                    // The address book lists the entry by the address's first line only.
                    Assert.Equal(new[] { "Anna Svensson" }, book.Items.Cast<object>().Select(a => a.ToString()));
                    // The menu offers only the paper sizes of the chosen printer, so C5 is enabled
                    // and C4 is not.
                    Assert.True(Dialog.Field<ToolStripMenuItem>(second, "mnuPrintC5").Enabled);
                    Assert.False(Dialog.Field<ToolStripMenuItem>(second, "mnuPrintC4").Enabled);
                    book.SelectedIndex = 0;
                    Assert.Equal(address, Dialog.Field<RichTextBox>(second, "RTBAdress").Text);
                    // The PDF of this print is the one that was not in the folder before it.
                    var before = new HashSet<string>(Directory.Exists(output) ? Directory.GetFiles(output, "*.pdf") : new string[0]);
                    var printed = new List<string>();
                    // Records each printed page as paper kind, landscape flag and the text still
                    // left to print; the whole address on one C5 landscape page gives "C5Envelope
                    // True " plus the address.
                    Dialog.Field<PrintDocument>(second, "printDocument").PrintPage += (sender, e) =>
                        printed.Add(e.PageSettings.PaperSize.Kind + " " + e.PageSettings.Landscape + " " + Dialog.Field<StringBuilder>(second, "textLeftToPrint"));
                    Dialog.Call(second, "mnuPrintC5_Click", second, EventArgs.Empty);
                    Assert.Equal(new[] { "C5Envelope True " + address }, printed);
                    string pdf = null;
                    // Waits up to 60 seconds for a non-empty PDF that was not in the folder
                    // before; the assignment inside the lambda keeps the path it finds.
                    Ui.WaitFor(() => (pdf = Directory.Exists(output) ? Directory.GetFiles(output, "*.pdf").FirstOrDefault(p => !before.Contains(p) && new FileInfo(p).Length > 0) : null) != null, 60000);
                    // Gives the PDF writer another half second before the file is read.
                    Ui.Pump(500);
                    // A landscape C5 page with the address on it.
                    Assert.Contains("/MediaBox [0 0 649 459]", Encoding.ASCII.GetString(File.ReadAllBytes(pdf)));
                    Assert.Contains(address, Ui.PdfText(pdf));
                    second.Close();
                    second.Dispose();
                }
            });
        }

        /// <summary>With number-pad speech on, NumPad1 with the caret at the start of the address moves nowhere and types no digit.</summary>
        [Fact]
        public void NumPadKeyAtTheStartOfTheAddressTypesNothing()
        {
            Ui.Run(() =>
            {
                using (var program = new FakeSpeechProgram { ReplyDone = true })
                using (var service = new WinSpeechPipeServerService(null, program.Handle, "", null))
                {
                    // Turns on number-pad speech, which changes how the address box handles
                    // numeric keys.
                    service.settings.inSpeakNumber = true;
                    var form = Open(service, "Envelope", Path.Combine(Ui.TempFolder(), "Addresses.dat"));
                    // Show creates the window handle that Screens.Type needs to post messages.
                    form.Show();
                    var address = Dialog.Field<RichTextBox>(form, "RTBAdress");
                    address.Text = "Anna";
                    address.SelectionStart = 0;
                    // The key is sent only once the service reports its speech done.
                    Ui.WaitFor(() => service.speechDone);
                    // Sends key-down, character and key-up messages in turn; the assertions then
                    // expect no digit added and the caret still at 0.
                    Calendar.Screens.Type(address, Keys.NumPad1, '1');
                    Assert.Equal("Anna", address.Text);
                    Assert.Equal(0, address.SelectionStart);
                    form.Close();
                    form.Dispose();
                }
            });
        }
    }
}
