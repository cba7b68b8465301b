/*
 * Drives the calendar's print dialog and its note-information dialog through their own controls.
 * The print tests fill a calendar with notes on one day, set range and filters as a user would and
 * press OK. They then read the lines the dialog collected, or count the pages it drew. The
 * information test shows one text, picture and sound entry, checking which panel and content
 * appear while the modal dialog is open.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Fenvitra.Calendar;
using Fenvitra.Notes;
using Xunit;
using TimeCalendar = Fenvitra.Time.Calendar;

namespace Fenvitra.Tests.Calendar
{
    public class PrintAndInformationTests
    {
        /// <summary>
        /// Every note is dated 4 March 2024 with an empty second argument; the tests vary only
        /// text, type and repeat style.
        /// </summary>
        static void Note(TimeCalendar calendar, string text, TimeCalendar.NoteType type, TimeCalendar.RepeatStyle style)
        {
            calendar.AddNote(new TimeCalendar.Note(new DateTime(2024, 3, 4), "", text, type, style));
        }

        [Fact]
        public void PrintTakesTheDatesOfTheRangeFilteredByTypeAndRepeatStyle()
        {
            Ui.Run(() =>
            {
                // No settings file: the default printer, which this machine lacks, so nothing goes to paper.
                string settings = Path.Combine(Ui.TempFolder(), "CalendarSettings.dat");

                var calendar = new TimeCalendar();
                Note(calendar, "maths", TimeCalendar.NoteType.school, TimeCalendar.RepeatStyle.none);
                Note(calendar, "shift", TimeCalendar.NoteType.work, TimeCalendar.RepeatStyle.weekly);
                Note(calendar, "football", TimeCalendar.NoteType.school, TimeCalendar.RepeatStyle.weekly);
                Note(calendar, "walk", TimeCalendar.NoteType.sparetime, TimeCalendar.RepeatStyle.daily);
                calendar.ShowDate(new DateTime(2024, 3, 4));

                var print = new frmPrintCalendar(calendar, new KeyStrings(), settings);
                // From 4 to 11 March, with only school notes that repeat weekly: football is the
                // one note that matches. It is expected under the 4th and the 11th but on no day
                // between, so the 5th never appears.
                Screens.Get<DateTimePicker>(print, "dtpDateTo").Value = new DateTime(2024, 3, 11);
                Screens.Get<CheckBox>(print, "cbAllTypes").Checked = false;
                Screens.Get<CheckBox>(print, "cbSchool").Checked = true;
                Screens.Get<CheckBox>(print, "cbAllStyles").Checked = false;
                Screens.Get<CheckBox>(print, "cbWeekly").Checked = true;
                Screens.Click(print, "btnOK");

                // The private linesToPrint list is joined into one string so each Contains check
                // searches every line at once.
                string printed = string.Concat((string[])Screens.Get<ArrayList>(print, "linesToPrint").ToArray(typeof(string)));
                Assert.Equal(DialogResult.OK, print.DialogResult);
                Assert.Contains("----- " + new DateTime(2024, 3, 4).ToShortDateString() + " -----", printed);
                Assert.Contains("----- " + new DateTime(2024, 3, 11).ToShortDateString() + " -----", printed);
                Assert.DoesNotContain(new DateTime(2024, 3, 5).ToShortDateString(), printed);
                Assert.Contains("s_Text: football", printed);
                Assert.DoesNotContain("maths", printed);
                Assert.DoesNotContain("shift", printed);
                Assert.DoesNotContain("walk", printed);
                print.Dispose();
            });
        }

        [Fact]
        public void ANoteTallerThanAPageIsPrintedToTheEnd()
        {
            Ui.Run(() =>
            {
                var calendar = new TimeCalendar();
                // 300 line breaks between two words make the note taller than one page, so
                // printing has to carry on to further pages.
                Note(calendar, "packing list" + new string('\n', 300) + "passport", TimeCalendar.NoteType.sparetime, TimeCalendar.RepeatStyle.none);
                calendar.ShowDate(new DateTime(2024, 3, 4));

                var print = new frmPrintCalendar(calendar, new KeyStrings(), Path.Combine(Ui.TempFolder(), "CalendarSettings.dat"));
                Screens.Get<CalendarSettings>(print, "pgmSettings").PrinterName = "Envelope";
                // PreviewPrintController draws the pages in memory, so no printer device receives
                // them.
                print.PrintDocument.PrintController = new PreviewPrintController();
                // Pages that never end are cut off at the 20th.
                int pages = 0;
                print.PrintDocument.PrintPage += (sender, e) => e.Cancel = ++pages >= 20;
                Screens.Click(print, "btnOK");
                Assert.Equal(DialogResult.OK, print.DialogResult);
                // At least two pages shows the note ran past the first page. Fewer than 20 shows
                // printing stopped by itself rather than by the cancel above.
                Assert.InRange(pages, 2, 19);
                print.Dispose();
            });
        }

        /// <summary>
        /// The check is registered before ShowDialog, which blocks until the dialog closes. The
        /// callback asserts the caption label and then runs the entry-specific check while the
        /// dialog is open.
        /// </summary>
        static void Show(InformationEntry entry, Action<frmShowNoteInformation> check)
        {
            var show = new frmShowNoteInformation(new KeyStrings());
            Screens.WhenShown<frmShowNoteInformation>(d =>
            {
                Assert.Equal(entry.Caption, Screens.Get<Label>(d, "lblCaption").Text);
                check(d);
            });
            show.ShowDialog(entry);
            show.Dispose();
        }

        [Fact]
        public void NoteInformationShowsItsTextPictureOrSound()
        {
            Ui.Run(() =>
            {
                string folder = Ui.TempFolder();
                string picture = Path.Combine(folder, "picture.png");
                // A blank 40 by 30 bitmap saved as PNG gives a picture whose size the image
                // entry's check can compare.
                using (var bitmap = new Bitmap(40, 30)) bitmap.Save(picture);
                string sound = Ui.SilentWav(Path.Combine(folder, "sound.wav"), 200);

                Show(new TextInformationEntry("Recipe", "two eggs"), d =>
                {
                    Assert.True(Screens.Get<Panel>(d, "pnlText").Visible);
                    Assert.Equal("two eggs", Screens.Get<RichTextBox>(d, "RTBText").Text);
                });
                Show(new ImageInformationEntry("Map", "the way home", picture), d =>
                {
                    Assert.True(Screens.Get<Panel>(d, "pnlImageMain").Visible);
                    Assert.False(Screens.Get<Panel>(d, "pnlText").Visible);
                    Assert.Equal(new Size(40, 30), Screens.Get<PictureBox>(d, "pbImage").Image.Size);
                    Assert.Equal("the way home", Screens.Get<RichTextBox>(d, "RTBImageText").Text);
                });
                Show(new SoundInformationEntry("Song", sound), d =>
                {
                    Assert.True(Screens.Get<Panel>(d, "pnlVideoSound").Visible);
                    Assert.Equal(sound, Screens.Get<AxWMPLib.AxWindowsMediaPlayer>(d, "wmPlayer").URL);
                });
            });
        }
    }
}
