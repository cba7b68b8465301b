/*
 * Tests picture-book printing end to end. The print dialog is filled in through its private
 * controls to build presets, and a book of generated one-colour pictures is printed with those
 * presets. Page counts come from a PreviewPrintController put into the book's PrintDocument. The
 * same PrintDocument is used for every print, so the Print helper sets the controller before each
 * call. The last step prints for real on a named printer and waits up to a minute for a new PDF
 * under the user profile whose text holds the book's name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Fenvitra.Picturebook;
using Xunit;

namespace Fenvitra.Tests.Quiz
{
    public class PictureBookPrintTests
    {
        /// <summary>
        /// Builds a book with one page per description, where each page gets its own solid-colour
        /// PNG named by index (p0.png, p1.png and so on) and its description at (50, 50). No
        /// descriptions give an empty book.
        /// </summary>
        static PictureBook Book(string folder, params string[] descriptions)
        {
            var book = new PictureBook();
            for (int i = 0; i < descriptions.Length; i++)
            {
                var page = new PictureBookPage { Image = QuizKit.Png(Path.Combine(folder, "p" + i + ".png"), Color.Teal) };
                page.AddDescription(new PictureBookDescription(new Point(50, 50), descriptions[i]));
                book.AddPage(page);
            }
            return book;
        }

        /// <summary>Prints the book to pictures in memory and returns how many pages came out.</summary>
        static int Print(PictureBook book, PictureBookPrintSettings settings)
        {
            var preview = new PreviewPrintController();
            book.PrintDocument.PrintController = preview;
            book.Print(settings);
            // The previewed pages form one entry each, so the array length is the number of
            // printed pages.
            return preview.GetPreviewPageInfo().Length;
        }

        [Fact]
        public void PrintsABookWithTheSettingsChosenInThePrintDialog()
        {
            Ui.Run(() =>
            {
                string folder = Ui.TempFolder();
                var presets = new List<PictureBookPrintSettings>();
                using (var dialog = new frmPicturebookPrintDialog(new Strings(), "sv", presets))
                {
                    dialog.Show();
                    // Preset 1: landscape (one picture a page). Preset 2: two pictures a page, landscape, file name
                    // and page numbers, on the printer "Envelope" (cups-pdf).
                    QuizKit.Field<RadioButton>(dialog, "rbLandscape").Checked = true;
                    // Landscape is chosen once for each preset: above for preset 1, and below for
                    // preset 2 after this switch.
                    QuizKit.Field<RadioButton>(dialog, "rbPrintSettings2").Checked = true;
                    QuizKit.Field<NumericUpDown>(dialog, "nudNoOfPicturesPerPage").Value = 2;
                    QuizKit.Field<RadioButton>(dialog, "rbLandscape").Checked = true;
                    QuizKit.Field<CheckBox>(dialog, "cbIncludeFilename").Checked = true;
                    QuizKit.Field<CheckBox>(dialog, "cbIncludePageNumber").Checked = true;
                    // The answer is queued before the click that opens the printer list, because
                    // that list is modal and the click returns only after it closes.
                    QuizKit.Answer<Fenvitra.Printing.frmSelectPrinter>(f =>
                    {
                        var list = QuizKit.Field<ListBox>(f, "lbPrinters");
                        list.SelectedIndex = list.Items.IndexOf("Envelope");
                        QuizKit.Field<Button>(f, "btnOK").PerformClick();
                    });
                    QuizKit.Field<Button>(dialog, "btnPrinter").PerformClick();
                    QuizKit.Field<Button>(dialog, "btnOK").PerformClick();
                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                }
                // The dialog fills the list it was given with one entry per preset when OK is
                // pressed.
                Assert.Equal(2, presets.Count);
                Assert.Equal(1, presets[0].NoOfImagesPerPage);
                Assert.True(presets[0].Landscape);
                Assert.Equal(2, presets[1].NoOfImagesPerPage);
                Assert.True(presets[1].Landscape);
                Assert.Equal("Envelope", presets[1].PrinterName);

                PictureBook book = Book(folder, "A cat.", "A dog.", "A bird.");
                book.Name = Path.Combine(folder, "animals.pbo");
                // The only printer here is also the default: left without a printer, the book can only reach it chosen.
                book.PrintDocument.PrinterSettings.PrinterName = "";
                // Three descriptions at two pictures a page give ceil(3 / 2) = 2 pages, and the
                // same book at one picture a page gives 3.
                Assert.Equal(2, Print(book, presets[1]));
                // Printing with a preset sets the document's printer and orientation from that
                // preset.
                Assert.Equal("Envelope", book.PrintDocument.PrinterSettings.PrinterName);
                Assert.True(book.PrintDocument.DefaultPageSettings.Landscape);
                Assert.Equal(3, Print(book, presets[0]));

                // Printed on the chosen printer: the PDF with this book's name has it and the page numbers.
                DateTime before = DateTime.Now.AddSeconds(-1);
                book.PrintDocument.PrintController = new StandardPrintController();
                book.Print(presets[1]);
                string output = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF"), text = null;
                // Polls for up to 60 seconds and reads only PDFs newer than before, taking the
                // first one whose text has the full book path; text is assigned inside the
                // predicate.
                Ui.WaitFor(() => Directory.Exists(output) && (text = Directory.GetFiles(output, "*.pdf").Where(p => File.GetLastWriteTime(p) > before).Select(Ui.PdfText).FirstOrDefault(t => t.Contains(book.Name))) != null, 60000);
                // Each page number shows up as a line of its own in the extracted text.
                Assert.Contains("\n1\n", text);
                Assert.Contains("\n2\n", text);
            });
        }

        [Fact]
        public void PrintsTextOnlyToTheEndAndAnEmptyBookNotAtAll()
        {
            Ui.Run(() =>
            {
                string folder = Ui.TempFolder();
                var textOnly = new PictureBookPrintSettings { PictureBookPrintMode = PictureBookPrintModeEnum.TextOnly };
                // In text-only mode, two short descriptions fit on one page.
                Assert.Equal(1, Print(Book(folder, "A cat.", "A dog."), textOnly));

                // A description longer than a page gets a page of its own, cut at the bottom.
                string longText = string.Join("\n", new string[200]).Replace("\n", "Line.\n");
                // Short, long, short gives 3 pages, with the long text on its own page between the
                // other two.
                Assert.Equal(3, Print(Book(folder, "A cat.", longText, "A bird."), textOnly));

                // A book with no pages produces no previewed page.
                Assert.Equal(0, Print(new PictureBook(), new PictureBookPrintSettings()));
            });
        }
    }
}
