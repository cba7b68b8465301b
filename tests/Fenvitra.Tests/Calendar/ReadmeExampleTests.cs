/*
 * Runs the README's library example against a calendar file holding one note dated today, passing
 * a FakeSpeechProgram's handle as the speech window. The calendar screen the example opens reports
 * its selected note from a WhenShown callback, which then closes the modal screen. The test
 * expects that note to be the dentist entry and a settings file to have been written.
 */
using System;
using System.IO;
using System.Resources;
using Fenvitra.Calendar;
using Fenvitra.Communication;
using Fenvitra.Tests.Speech;
using Xunit;
using TimeCalendar = Fenvitra.Time.Calendar;

namespace Fenvitra.Tests.Calendar
{
    public class ReadmeExampleTests
    {
        /// <summary>The README's example of the library, line for line.</summary>
        static void OpenCalendar(ResourceManager strings, IntPtr winspeechWindow, string folder)
        {
            // The service is disposed only when ShowDialog returns, that is after the calendar
            // screen has closed.
            using (var speech = new WinSpeechService2(IntPtr.Zero, winspeechWindow, "", strings))
            {
                var screen = new frmCreateCalendar(folder + "calendar.cld", strings, "sv-SE", speech,
                    samiRecordedSoundsPath: folder, picturebookPath: folder, femaleSoundPath: folder,
                    maleSoundPath: folder, wavFilePath: folder, mP3FilePath: folder, formSettingsPath: folder,
                    settingsFile: folder + "CalendarSettings.dat", helpFile: "", calendarFilePath: folder,
                    talkSettingsFilename: "");
                screen.ShowDialog();
            }
        }

        [Fact]
        public void TheExampleOpensTheCalendarScreenOnACalendarFile()
        {
            Ui.Run(() =>
            {
                string folder = Ui.TempFolder() + Path.DirectorySeparatorChar;
                var file = new TimeCalendar();
                file.AddNote(new TimeCalendar.Note(DateTime.Today, "", "dentist", TimeCalendar.NoteType.school, TimeCalendar.RepeatStyle.none));
                file.SaveNotesToFile(folder + "calendar.cld");

                object shown = null;
                // Registered before the screen opens, because ShowDialog inside OpenCalendar
                // blocks until the screen is closed.
                Screens.WhenShown<frmCreateCalendar>(screen =>
                    shown = Screens.Get<System.Windows.Forms.ListBox>(screen, "LBNotes").SelectedItem);
                using (var program = new FakeSpeechProgram())
                    OpenCalendar(new KeyStrings(), program.Handle, folder);
                Assert.Equal("dentist", ((TimeCalendar.Note)shown).text);
                Assert.True(File.Exists(folder + "CalendarSettings.dat"));
            });
        }
    }
}
