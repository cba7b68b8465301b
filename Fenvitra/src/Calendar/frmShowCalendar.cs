/*
 * Shows one calendar file in a window filled by a calendar control. It names the days and months
 * from a resource manager, loads the file's notes if the file exists, moves to today, and restores
 * and saves the window settings in a file for each class. Both public constructors lead to the
 * protected one, which does all the work with three of the arguments.
 */
using System;
using System.IO;
using System.Resources;
using System.Windows.Forms;

namespace Fenvitra.Calendar
{
    /// <summary>
    /// Visar en kalenderfil (månadsvy med noteringar). Öppnas från frmCreateCalendar (button2_Click).
    /// </summary>
    public class frmShowCalendar : Form
    {
        private Fenvitra.Time.Calendar calendar = new Fenvitra.Time.Calendar();
        private string formSettingsFile;

        public frmShowCalendar(string calendarFilename, ResourceManager resources, string language,
            Fenvitra.Communication.WinSpeechService2 wsService, string samiRecordedSoundsPath, string picturebookPath,
            string femaleSoundPath, string maleSoundPath, string wavFilePath, string mP3FilePath,
            string formSettingsPath, string settingsFile, string helpFile, string unused, string calendarFilePath,
            string talkSettingsFilename)
            : this(calendarFilename, resources, formSettingsPath)
        {
        }

        protected frmShowCalendar(string calendarFilename, ResourceManager resources, string formSettingsPath)
        {
            // Name is set first because the settings file name is built from it. GetType() gives
            // the actual class, so a frmShowCalendar2 uses CalendarfrmShowCalendar2.dat rather
            // than CalendarfrmShowCalendar.dat.
            Name = GetType().Name;
            // A file "family.cal" gives the title "family".
            Text = Path.GetFileNameWithoutExtension(calendarFilename);
            calendar.Dock = DockStyle.Fill;
            Controls.Add(calendar);

            // Samma strängnycklar som frmCreateCalendar använder.
            string[] days = new string[7];
            for (int i = 0; i < 7; i++)
                days[i] = resources.GetString("s_day" + (i + 1));
            string[] months = new string[12];
            // The keys run from s_day1 to s_day7 and, padded to two digits, from s_mon01 to
            // s_mon12.
            for (int i = 0; i < 12; i++)
                months[i] = resources.GetString("s_mon" + (i + 1).ToString("00"));
            calendar.SetDayStrings(days);
            calendar.SetMonthStrings(months);

            // Without the file, the calendar opens with no notes.
            if (File.Exists(calendarFilename))
                calendar.LoadNotesFromFile(calendarFilename);
            calendar.ShowToday();

            // This is plain concatenation, so formSettingsPath must end with a separator.
            formSettingsFile = formSettingsPath + "Calendar" + Name + ".dat";
            Utilities.LoadFormSettings(formSettingsFile, this);
            FormClosing += delegate { Utilities.SaveFormSettings(formSettingsFile, this); };
        }
    }

    /// <summary>
    /// frmShowCalendar för talservicen WinSpeechPipeServerService (öppnas från frmCreateCalendar2).
    /// </summary>
    public class frmShowCalendar2 : frmShowCalendar
    {
        public frmShowCalendar2(string calendarFilename, ResourceManager resources, string language,
            Fenvitra.WinSpeech.Communication.WinSpeechPipeServerService wsService, string samiRecordedSoundsPath,
            string picturebookPath, string femaleSoundPath, string maleSoundPath, string wavFilePath, string mP3FilePath,
            string formSettingsPath, string settingsFile, string helpFile, string unused, string calendarFilePath,
            string talkSettingsFilename)
            : base(calendarFilename, resources, formSettingsPath)
        {
        }
    }
}
