/*
 * Drives frmCreateCalendar2 through its own buttons and dialogs in two xUnit tests. The first adds
 * a yearly note. It then checks that printing takes the printer from the static pgmSettings, and
 * that each clear button empties only its own printer. The second runs
 * CreateCalendarTests.CancelledSaveAsKeepsTheNote with the note added through frmNewNote2. Each
 * test sets CalendarSaved before Close in its finally block, so the window closes without asking
 * about unsaved changes.
 */
using System;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Fenvitra.Calendar;
using Fenvitra.Tests.Dialogs;
using Xunit;
using TimeCalendar = Fenvitra.Time.Calendar;

namespace Fenvitra.Tests.Calendar
{
    public class CreateCalendar2Tests
    {
        /// <summary>
        /// Every path the form is given lies in one folder, with the calendar as calendar.cld and
        /// the settings as CalendarSettings.dat; this screen is built with Speech.Pipe, where the
        /// other screen's tests use Speech.Service.
        /// </summary>
        static frmCreateCalendar2 Open(ResourceManager strings)
        {
            string folder = Ui.TempFolder() + Path.DirectorySeparatorChar;
            var form = new frmCreateCalendar2(folder + "calendar.cld", strings, "sv-SE", Speech.Pipe,
                folder, folder, folder, folder, folder, folder, folder, folder + "CalendarSettings.dat",
                "", folder, "");
            form.Show();
            Ui.Pump(50);
            return form;
        }

        [Fact]
        public void TheSecondScreenAddsNotesAndClearsItsPrinters()
        {
            Ui.Run(() =>
            {
                frmCreateCalendar2 form = Open(new KeyStrings());
                try
                {
                    TimeCalendar calendar = Screens.Get<TimeCalendar>(form, "calendar");
                    // Fixing the shown day to Monday 4 March 2024 makes the note's date, and so
                    // the yearly repeat checked below, independent of the day the test runs.
                    calendar.ShowDate(new DateTime(2024, 3, 4));
                    // The handler is registered before btnAdd is clicked, because that click is
                    // what brings up frmNewNote2; it sets the text and the yearly repeat, then
                    // presses OK with a mouse click.
                    Screens.WhenShown<frmNewNote2>(d =>
                    {
                        Screens.Get<RichTextBox>(d, "RTBText").Text = "Library";
                        Screens.Get<RadioButton>(d, "RBYearly").Checked = true;
                        Screens.MouseClick(d, "btnOK");
                    });
                    Screens.Click(form, "btnAdd");
                    TimeCalendar.Note note = (TimeCalendar.Note)Assert.Single(calendar.GetAllNotes());
                    Assert.Equal("Library", note.text);
                    // Yearly repeat: the note made on 4 March 2024 must also be returned for 4
                    // March 2025.
                    Assert.Contains(note, calendar.GetNotes(new DateTime(2025, 3, 4)).Cast<TimeCalendar.Note>());

                    Label printer = Screens.Get<Label>(form, "lblPrinter");
                    Label braille = Screens.Get<Label>(form, "lblBraille");
                    // Both printer names are set in the labels and in the static pgmSettings,
                    // because each clear button is expected to empty both of them.
                    printer.Text = frmCreateCalendar2.pgmSettings.PrinterName = "Office";
                    braille.Text = frmCreateCalendar2.pgmSettings.BraillePrinterName = "Embosser";
                    string used = null;
                    // The print dialog's own pgmSettings must carry Office, showing that it takes
                    // the printer from the form's settings.
                    Screens.WhenShown<frmPrintCalendar>(d => used = Screens.Get<CalendarSettings>(d, "pgmSettings").PrinterName);
                    Screens.Click(form, "mnuPrint");
                    Assert.Equal("Office", used);
                    // Clearing the ordinary printer must leave the braille printer as it was, so
                    // the two buttons are checked one after the other.
                    Screens.Click(form, "btnClearPrinter");
                    Assert.Equal("", printer.Text);
                    Assert.Equal("", frmCreateCalendar2.pgmSettings.PrinterName);
                    Assert.Equal("Embosser", braille.Text);
                    Screens.Click(form, "btnClearBraillePrinter");
                    Assert.Equal("", braille.Text);
                    Assert.Equal("", frmCreateCalendar2.pgmSettings.BraillePrinterName);
                }
                finally
                {
                    // Marking the calendar as saved keeps Close from asking about changes; the
                    // shared helper shows that an unsaved calendar gets that question on closing.
                    form.CalendarSaved = true;
                    form.Close();
                }
            });
        }

        [Fact]
        public void CancellingSaveAsKeepsTheNotesOfANewCalendarOnTheSecondScreen()
        {
            Ui.Run(() =>
            {
                frmCreateCalendar2 form = Open(new Dialog.Strings());
                try
                {
                    // The action passed in adds the note through frmNewNote2, so the helper's New,
                    // Open and Close checks run against this screen.
                    CreateCalendarTests.CancelledSaveAsKeepsTheNote(form, () =>
                    {
                        Screens.WhenShown<frmNewNote2>(d =>
                        {
                            Screens.Get<RichTextBox>(d, "RTBText").Text = "Dentist";
                            Screens.MouseClick(d, "btnOK");
                        });
                        Screens.Click(form, "btnAdd");
                    });
                }
                finally
                {
                    form.CalendarSaved = true;
                    form.Close();
                }
            });
        }
    }
}
