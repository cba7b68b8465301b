using System;
using System.IO;
using System.Resources;
using Fenvitra.Calendar;
using Fenvitra.Communication;
using Xunit;

namespace Fenvitra.Tests.Calendar
{
    public class ReadmeExampleTests
    {
        /// <summary>The README's example of the library, line for line.</summary>
        static void Example(ResourceManager strings, string folder)
        {
            var speech = new WinSpeechService2(IntPtr.Zero, IntPtr.Zero);
            var screen = new frmCreateCalendar(folder + "calendar.cld", strings, "sv-SE", speech,
                samiRecordedSoundsPath: folder, picturebookPath: folder, femaleSoundPath: folder, maleSoundPath: folder,
                wavFilePath: folder, mP3FilePath: folder, formSettingsPath: folder,
                settingsFile: folder + "CalendarSettings.dat", helpFile: "", calendarFilePath: folder,
                talkSettingsFilename: "");
            screen.ShowDialog();
        }

        [Fact]
        public void TheExampleOpensTheCalendarScreenOnACalendarFile()
        {
            Ui.Run(() =>
            {
                string folder = Ui.TempFolder() + Path.DirectorySeparatorChar;
                bool shown = false;
                Screens.WhenShown<frmCreateCalendar>(screen => shown = true);
                Example(new KeyStrings(), folder);
                Assert.True(shown);
                Assert.True(File.Exists(folder + "calendar.cld"));
                Assert.True(File.Exists(folder + "CalendarSettings.dat"));
            });
        }
    }
}
