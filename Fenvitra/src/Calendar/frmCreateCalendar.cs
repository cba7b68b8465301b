/*
 * Drives the window where a user builds and edits a calendar of dated notes and adjusts the
 * calendar program's settings. The constructor stores the paths it is given in static fields and
 * loads the shared settings into the static pgmSettings. It pushes those settings into the
 * controls through SetFormFromSettings, creates an empty calendar file if none exists, and then
 * loads that file. After that, the settings controls write straight back into pgmSettings, which
 * is written to the settings file when printing or closing, while the note buttons change the
 * calendar and set CalendarSaved to false. New, Open, closing and Avsluta share one pattern: ask
 * about unsaved changes, run Save (which falls back to Save As when there is no file name), and go
 * on only if CalendarSaved became true.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Fenvitra.Printing;

namespace Fenvitra.Calendar
{
    /// <summary>
    /// Formulär för att skapa och ändra kalender.
    /// </summary>
    public partial class frmCreateCalendar : Form
    {
        public static string ReturnString = "";

        /// <summary>
        /// Allmänna inställningar.
        /// </summary>
        public static CalendarSettings pgmSettings = new CalendarSettings();

        /// <summary>
        /// Pairs a display name with a beep number; ToString returns the name so the list boxes
        /// show it, and btnListen_Click passes index to PlayBeep.
        /// </summary>
        private struct SoundListItem
        {
            public string name;
            public int index;
            public SoundListItem(string name, int index)
            {
                this.name = name;
                this.index = index;
            }

            public override string ToString()
            {
                return name;
            }
        }

        /// <summary>
        /// Den punktskrivare som har valts i inställningarna
        /// för skärmpunktservice.
        /// </summary>
        public BrailleService BrailleService
        {
            // The braille service is passed on to each note dialog opened from btnAdd_Click and
            // btnEdit_Click.
            get { return braille; }
            set { braille = value; }
        }

        /// <summary>
        /// Programmet använder WinSpeech för talsyntesen. Denna service hämtas från huvudprogrammet.
        /// </summary>
        public Fenvitra.Communication.WinSpeechService2 WsService
        {
            get { return wsService; }
            // Replacing the speech service also rebuilds speakService, so the two never refer to
            // different services; resources and language must already be set when this runs.
            set
            {
                wsService = value;
                speakService = new SpeakService(wsService, resources, language);
            }
        }

        /// <summary>
        /// Starts true, so a freshly opened form counts as saved; only the delete, add and edit
        /// handlers set it to false.
        /// </summary>
        private bool calendarSaved = true;
        /// <summary>
        /// Sparad eller ej sparad kalender.
        /// </summary>
        public bool CalendarSaved
        {
            get
            {
                return calendarSaved;
            }
            set
            {
                calendarSaved = value;
                // Save on the toolbar and in the menu is enabled only while there are unsaved
                // changes: after a delete it turns on, and after SaveCalendar it turns off again.
                tbSave.Enabled = mnuSave.Enabled = !calendarSaved;
            }
        }

        /// <summary>
        /// Sökväg för ljud i kvinnoröst.
        /// </summary>
        public static string FemaleSoundPath;
        /// <summary>
        /// Sökväg för ljud i mansröst.
        /// </summary>
        public static string MaleSoundPath;
        /// <summary>
        /// Sökväg för inställningar som är gemensamma med alla program i Fenvitra.
        /// </summary>
        public static string SettingsFilePath;
        /// <summary>
        /// Sökväg för huvudprogrammets egna inställningar.
        /// </summary>
        public static string PictureBookFilePath;
        /// <summary>
        /// Sökväg för programmets egna placering och storlekar på diverse fönster.
        /// </summary>
        public static string FormSettingsPath;
        /// <summary>
        /// Sökväg för användarens inspelade ljud.
        /// </summary>
        public static string WavFilePath;
        /// <summary>
        /// Sökväg för användarens inspelade ljud i mp3-format.
        /// </summary>
        public static string MP3FilePath;
        /// <summary>
        /// Sökväg för användarens samla inspelade ljud.
        /// </summary>
        public static string SamiRecordedSoundsPath;
        /// <summary>
        /// Vald kalender filnamn.
        /// </summary>
        public static string CalendarFilename;
        /// <summary>
        /// Sökväg för användarens inspelade kalendrar.
        /// </summary>
        public static string CalendarFilePath;
        /// <summary>
        /// Programmets inställningsfil.
        /// </summary>
        public static string CalendarSettingsFilename;
        /// <summary>
        /// Filnamnet på hjälpfilen för kalendern.
        /// </summary>
        public static string HelpFile;

        /// <summary>
        /// Passed to the WinSpeech settings dialog; it stays empty until the constructor sets it.
        /// </summary>
        private string TalkSettingsFilename = "";

        /// <summary>
        /// Weekday name labels and their color swatches, indexed 0 for Monday through 6 for Sunday,
        /// the same order SetFormFromSettings uses for calendar.SetDayColor; the constructor fills
        /// them once InitializeComponent has created the labels.
        /// </summary>
        private Label[] colorLabels = new Label[7];
        private Label[] colorValueLabels = new Label[7];

        /// <summary>
        /// Konstruktor för kalender formulär.
        /// </summary>
        /// <param name="resources"></param>
        /// <param name="language"></param>
        /// <param name="wsService"></param>
        /// <param name="samiRecordedSoundsPath">Sökväg för användarens egna inspelade ljud.</param>
        /// <param name="picturebookPath">Sökväg för huvudprogrammets egna inställningar.</param>
        /// <param name="femaleSoundPath">Sökväg för ljud i kvinnoröst.</param>
        /// <param name="maleSoundPath">Sökväg för ljud i mansröst.</param>
        /// <param name="wavFilePath">Sökväg för användarens inspelade ljud.</param>
        /// <param name="mP3FilePath">Sökväg för användarens inspelade ljud i mp3-format.</param>
        /// <param name="formSettingsPath">Sökväg för programmets placeringar och storlekar på diverse fönster.</param>
        /// <param name="settingsFile">Programmets inställningsfil.</param>
        /// <param name="helpFile"></param>
        /// <param name="calendarFilePath">Sökväg för användarens inspelade kalendrar.</param>
        /// <param name="talkSettingsFilename"></param>
        public frmCreateCalendar(string calendarFilename, System.Resources.ResourceManager resources, string language,
                            Fenvitra.Communication.WinSpeechService2 wsService,
                            string samiRecordedSoundsPath, string picturebookPath, string femaleSoundPath, string maleSoundPath,
                            string wavFilePath, string mP3FilePath, string formSettingsPath, string settingsFile, 
                            string helpFile, string calendarFilePath, string talkSettingsFilename)
        {
            // The paths are stored before InitializeComponent, most of them in static fields, so
            // every instance of this form shares the values of the last one constructed.
            this.resources = resources;
            this.language = language;
            this.wsService = wsService;
            PictureBookFilePath = picturebookPath;
            SamiRecordedSoundsPath = samiRecordedSoundsPath;
            FemaleSoundPath = femaleSoundPath;
            MaleSoundPath = maleSoundPath;
            FormSettingsPath = formSettingsPath;
            WavFilePath = wavFilePath;
            MP3FilePath = mP3FilePath;
            CalendarSettingsFilename = settingsFile;
            CalendarFilename = calendarFilename;
            HelpFile = helpFile;
            CalendarFilePath = calendarFilePath;
            TalkSettingsFilename = talkSettingsFilename;

            // Built from the constructor arguments directly, since the WsService setter is not
            // used here.
            speakService = new SpeakService(wsService, resources, language);

            // The controls exist only after this call, so the label arrays, image fixes and
            // settings below must follow it.
            InitializeComponent();
            colorLabels[0] = lblMonday;
            colorValueLabels[0] = lblMondayColor;
            colorLabels[1] = lblTuesday;
            colorValueLabels[1] = lblTuesdayColor;
            colorLabels[2] = lblWednesday;
            colorValueLabels[2] = lblWednesdayColor;
            colorLabels[3] = lblThursday;
            colorValueLabels[3] = lblThursdayColor;
            colorLabels[4] = lblFriday;
            colorValueLabels[4] = lblFridayColor;
            colorLabels[5] = lblSaturday;
            colorValueLabels[5] = lblSaturdayColor;
            colorLabels[6] = lblSunday;
            colorValueLabels[6] = lblSundayColor;

            // Vissa ikoner måste bakgrunden tas bort.
            System.Drawing.Bitmap image = new System.Drawing.Bitmap(btnExplorer.Image);
            // The color of the pixel at (1,1) is treated as background and made transparent on a
            // copy of the bitmap, and the button then gets the copy.
            image.MakeTransparent(image.GetPixel(1, 1));
            btnExplorer.Image = image;

            image = new System.Drawing.Bitmap(btnAudioRecorder.Image);
            // Here the bottom-right pixel supplies the background color instead; for a 32 by 32
            // image that is pixel (31,31).
            image.MakeTransparent(image.GetPixel(image.Width - 1, image.Height - 1));
            btnAudioRecorder.Image = image;

            // Visa knappar och menyval för ljudinspelare och hjälp endast om
            // filerna finns.
            tbHelpSeparator.Visible
                = mnuHelp.Visible 
                = tbHelp.Visible = System.IO.File.Exists(HelpFile);


            // Settings are loaded before the recorder check and before SetFormFromSettings,
            // because both read pgmSettings.
            Utilities.LoadSettings(CalendarSettingsFilename, ref pgmSettings);
            // The recorder button, toolbar button and menu item appear only if the configured path
            // points at an existing file; an empty path hides all three.
            tbAudioRecorder.Visible
                = mnuAudioRecorder.Visible
                = btnAudioRecorder.Visible = System.IO.File.Exists(pgmSettings.AudioRecorderPath);
            // Setting the checkboxes here runs their CheckedChanged handlers, which write the same
            // values back into pgmSettings.
            SetFormFromSettings();

            // Om aktuell kalender ej finns, skapa en tom
            if (!System.IO.File.Exists(CalendarFilename))
                SaveCalendar(calendar, CalendarFilename);

            // Sätt alla strängar beroende på språk.
            SetStrings();
            // Läs in kalendern.
            LoadCalendar(calendar, CalendarFilename);

            // För att välja mellan programljud och eget ljud för händelser.
            lbAllSounds.Items.Add(new SoundListItem ("Beep 1", 1));
            // The number stored with each name, 1 to 5, is the value btnListen_Click later passes
            // to PlayBeep.
            lbAllSounds.Items.Add(new SoundListItem ("Beep 2", 2));
            lbAllSounds.Items.Add(new SoundListItem("Beep 3", 3));
            lbAllSounds.Items.Add(new SoundListItem("Beep 4", 4));
            lbAllSounds.Items.Add(new SoundListItem("Beep 5", 5));

            // Window position and size are restored last, from a file named from FormSettingsPath,
            // the word Calendar and the form's Name, giving a name ending in
            // CalendarfrmCreateCalendar.dat; frmCreate_FormClosing writes to the same name.
            Utilities.LoadFormSettings(FormSettingsPath + "Calendar" + this.Name + ".dat", this);
        }

        /// <summary>
        /// Sätter alla texter i formuläret och kalendern enligt valt språk.
        /// </summary>
        private void SetStrings()
        {
            // Every visible text comes from the resource manager and overwrites the text set in
            // the designer.
            this.Text = resources.GetString("s_CreateEditCalendar");
            mnuFile.Text = resources.GetString("s_U_File");
            mnuNew.Text = resources.GetString("s_U_New");
            mnuOpen.Text = resources.GetString("s_U_Open");
            mnuSave.Text = resources.GetString("s_U_Save");
            mnuSaveAs.Text = resources.GetString("s_U_SaveAs");
            mnuPrint.Text = resources.GetString("s_U_Print");
            mnuExit.Text = resources.GetString("s_U_Stop");
            mnuEdit.Text = resources.GetString("s_U_Edit");
            mnuExplorer.Text = resources.GetString("s_StartExplorer");
            mnuAudioRecorder.Text = resources.GetString("s_StartRecorder");

            tbNew.ToolTipText = resources.GetString("s_New");
            tbOpen.ToolTipText = resources.GetString("s_Open");
            tbSave.ToolTipText = resources.GetString("s_Save");
            tbPrint.ToolTipText = resources.GetString("s_Print");
            tbAudioRecorder.ToolTipText = resources.GetString("s_Record1");
            tbExplorer.ToolTipText = resources.GetString("s_Explorer");
            tbCheck.ToolTipText = resources.GetString("s_Check");
            tbHelp.ToolTipText = resources.GetString("s_Help");
            mnuHelp.Text = resources.GetString("s_Help");

            tpCreate.Text = resources.GetString("s_CreateCalendar");
            tpMisc.Text = resources.GetString("s_GeneralSettings");
            toolTip.SetToolTip(btnAudioRecorder, resources.GetString("s_Record1"));
            toolTip.SetToolTip(btnExplorer, resources.GetString("s_Explorer"));

            mnuAddNote.Text = resources.GetString("s_U_Add");
            btnAdd.Text = resources.GetString("s_U_Add");
            btnDelete.Text = resources.GetString("s_U_Del");
            btnEdit.Text = resources.GetString("s_Change");
            btnOK.Text = resources.GetString("s_U_OK");
            btnCancel.Text = resources.GetString("s_U_Cancel");

            gbSpeechSettings.Text = resources.GetString("s_GeneralSettings");
            cbSpeakDate.Text = resources.GetString("s_SpeakDate");
            cbSpeakYear.Text = resources.GetString("s_SpeakYear");
            cbSpeakWeekNumber.Text = resources.GetString("s_Week1");
            cbOnlyToday.Text = resources.GetString("s_OnlyToday");
            cbSpeakNameDays.Text = resources.GetString("s_NameDay");

            gbMisc.Text = resources.GetString("s_Misc");
            cbScreenReader.Text = resources.GetString("s_FocusScreenRea");
            cbUseCaptions.Text = resources.GetString("s_UseCaptions");
            cbUseTypes.Text = resources.GetString("s_UseTypes");

            gbAppearance.Text = resources.GetString("s_Appearance");
            gbDayColors.Text = resources.GetString("s_Days1");
            btnSelectedDayColor.Text = resources.GetString("s_SelectedDayColor");
            btnHoverColor.Text = resources.GetString("s_HoverColor");
            toolTip.SetToolTip(btnSelectedDayColor, resources.GetString("s_SelectedDayColorInfo"));
            toolTip.SetToolTip(btnHoverColor, resources.GetString("s_HoverColorInfo"));
            cbUseDayColors.Text = resources.GetString("s_UseColors");
            lblMonday.Text = resources.GetString("s_ShortDay1");
            lblTuesday.Text = resources.GetString("s_ShortDay2");
            lblWednesday.Text = resources.GetString("s_ShortDay3");
            lblThursday.Text = resources.GetString("s_ShortDay4");
            lblFriday.Text = resources.GetString("s_ShortDay5");
            lblSaturday.Text = resources.GetString("s_ShortDay6");
            lblSunday.Text = resources.GetString("s_ShortDay7");
            cbHideSettings.Text = resources.GetString("s_HideSettings");

            // Dagnamn, månadsnamn, upprepningar och typer till kalendern.
            calendar.SetDayStrings(new string[] {
                resources.GetString("s_day1"),
                resources.GetString("s_day2"),
                resources.GetString("s_day3"),
                resources.GetString("s_day4"),
                resources.GetString("s_day5"),
                resources.GetString("s_day6"),
                resources.GetString("s_day7") });
            // Month names are passed in order, from s_mon01 for the first month to s_mon12 for the
            // twelfth.
            calendar.SetMonthStrings(new string[] {
                resources.GetString("s_mon01"),
                resources.GetString("s_mon02"),
                resources.GetString("s_mon03"),
                resources.GetString("s_mon04"),
                resources.GetString("s_mon05"),
                resources.GetString("s_mon06"),
                resources.GetString("s_mon07"),
                resources.GetString("s_mon08"),
                resources.GetString("s_mon09"),
                resources.GetString("s_mon10"),
                resources.GetString("s_mon11"),
                resources.GetString("s_mon12") });
            // Names of the five repeat styles, from once to every year, in the order the calendar
            // receives them.
            calendar.SetRepeatStyleStrings(new string[] {
                resources.GetString("s_Once"),
                resources.GetString("s_EveryDay"),
                resources.GetString("s_EveryWeek"),
                resources.GetString("s_EveryMonth"),
                resources.GetString("s_EveryYear") });
            // Note type names for school, work and spare time, in that order.
            calendar.SetNoteTypeStrings(new string[] {
                resources.GetString("s_School"),
                resources.GetString("s_Work"),
                resources.GetString("s_Sparetime") });
        }

        /// <summary>
        /// Placerar kryssrutan för år till höger om kryssrutan för datum.
        /// </summary>
        private void SetComponentSizes()
        {
            cbSpeakYear.Left = cbSpeakDate.Left + cbSpeakDate.Width + cbSpeakDate.Left;
        }

        /// <summary>
        /// Eventhantare för knappar och menyval för utforskaren eller ljudinspelaren.
        /// Kontrollerar först att utforskaren eller ljudinspelaren finns kvar och startar
        /// i så fall upp den.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSpecialClick(object sender, EventArgs e)
        {
            // Shared by the menu item, toolbar button and bottom button of both tools; the sender
            // decides which program starts, and any sender other than the three recorder controls
            // starts Explorer from the Windows folder.
            string filename = "";
            if (sender == btnAudioRecorder || sender == mnuAudioRecorder || sender == tbAudioRecorder)
                filename = pgmSettings.AudioRecorderPath;
            else
                filename = Environment.GetEnvironmentVariable("WinDir") + "\\explorer.exe";
            // A missing file ends the click silently, for example when AudioRecorderPath is empty
            // or the recorder was moved.
            if (!File.Exists(filename))
                return;

            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = filename;
            psi.Arguments = "";
            // Startkatalog sätts till programmets egen katalog.
            psi.WindowStyle = ProcessWindowStyle.Maximized;
            FileInfo fi = new FileInfo(filename);
            psi.WorkingDirectory = fi.DirectoryName;
            Process app = Process.Start(psi);
        }

        /// <summary>
        /// Kontrollerar att huvudformet inte blir för litet.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMain_Resize(object sender, EventArgs e)
        {
            // Width and height are each forced to at least 540 pixels, so dragging the window to
            // 400 by 700 snaps it back to 540 by 700. Setting Width or Height raises Resize again,
            // and that second call passes both checks.
            if (this.Width < 540)
                this.Width = 540;
            if (this.Height < 540)
                this.Height = 540;
        }

        /// <summary>
        /// Sätter all information i aktuella formulärets fält enligt inställningarna.
        /// </summary>
        private void SetFormFromSettings()
        {
            // Each color goes to its swatch label and to the calendar in one chained assignment,
            // so the two stay alike.
            lblHoverColor.BackColor = calendar.HoverBackColor = pgmSettings.HoverColor;
            lblSelectedDayColor.BackColor = calendar.SelectedBackColor = pgmSettings.SelectedDayColor;

            lblMondayColor.BackColor = pgmSettings.ColorMonday;
            lblTuesdayColor.BackColor = pgmSettings.ColorTuesday;
            lblWednesdayColor.BackColor = pgmSettings.ColorWednesday;
            lblThursdayColor.BackColor = pgmSettings.ColorThursday;
            lblFridayColor.BackColor = pgmSettings.ColorFriday;
            lblSaturdayColor.BackColor = pgmSettings.ColorSaturday;
            lblSundayColor.BackColor = pgmSettings.ColorSunday;


            // cbSpeakDate is set before cbSpeakYear; its handler enables or disables the year box
            // to match.
            cbSpeakDate.Checked = pgmSettings.SpeakDate;
            cbSpeakYear.Checked = pgmSettings.SpeakYear;
            cbScreenReader.Checked = pgmSettings.ScreenReader;

            // Changing this box raises cbUseDayColors_CheckedChanged, which calls this method
            // again. By then the box already matches pgmSettings.UseDayColors, so the nested call
            // changes no check state and the recursion stops after one level.
            cbUseDayColors.Checked = pgmSettings.UseDayColors;
            // With colors on, indexes 0 to 6 get the Monday to Sunday colors; with colors off,
            // every day gets the calendar's own back color, so no weekday stands out.
            if (pgmSettings.UseDayColors)
            {
                calendar.SetDayColor(0, pgmSettings.ColorMonday);
                calendar.SetDayColor(1, pgmSettings.ColorTuesday);
                calendar.SetDayColor(2, pgmSettings.ColorWednesday);
                calendar.SetDayColor(3, pgmSettings.ColorThursday);
                calendar.SetDayColor(4, pgmSettings.ColorFriday);
                calendar.SetDayColor(5, pgmSettings.ColorSaturday);
                calendar.SetDayColor(6, pgmSettings.ColorSunday);
            }
            else
                for (int i = 0; i < 7; i++)
                {
                    calendar.SetDayColor(i, calendar.BackColor);
                }
            // The seven name labels and seven swatches are enabled only while day colors are in
            // use.
            for (int i = 0; i < 7; i++)
                colorLabels[i].Enabled = colorValueLabels[i].Enabled = cbUseDayColors.Checked;

            // The calendar is asked to show its current date again after its colors have changed.
            calendar.ShowDate(calendar.CurrentDate);

            // cbSpeakNameDays is set before cbOnlyToday, and its handler decides whether the
            // only-today box, which the designer starts disabled, is enabled.
            cbSpeakWeekNumber.Checked = pgmSettings.SpeakWeekNumber;
            cbSpeakNameDays.Checked = pgmSettings.SpeakNameDays;
            cbOnlyToday.Checked = pgmSettings.SpeakOnlyTodaysNameDay;

            cbHideSettings.Checked = pgmSettings.HideSettings;

            cbUseCaptions.Checked = pgmSettings.UseCaption;

            cbUseTypes.Checked = pgmSettings.UseTypes;

            // The Allmänt tab is shown only for advanced settings and, when shown, becomes the
            // first tab. The IndexOf checks keep it from being inserted twice or removed when it
            // is absent.
            if (pgmSettings.UseAdvancedSettings)
            {
                if (tcMain.TabPages.IndexOf(tpCommon) == -1)
                    tcMain.TabPages.Insert(0, tpCommon);
            }
            else {
                if (tcMain.TabPages.IndexOf(tpCommon) != -1)
                    tcMain.TabPages.Remove(tpCommon);
            }
            
            // The raw path is shown here without the shortening that SetFilepath applies.
            lblAudioRecorder.Text = pgmSettings.AudioRecorderPath;
            
            // cbUseBraille is set first; its handler also enables cbUseNumbers, which the designer
            // starts disabled.
            cbUseBraille.Checked = pgmSettings.UseBraille;
            cbUseNumbers.Checked = pgmSettings.UseNumbers;
            lblPrinter.Text = pgmSettings.PrinterName;
            lblBraille.Text = pgmSettings.BraillePrinterName;
            
            // Checking one radio button of the pair unchecks the other, and their shared handler
            // stores UsePaperLandscape again.
            if (pgmSettings.UsePaperLandscape)
                RBLandscape.Checked = true;
            else 
                RBPortrait.Checked = true;

            // Any setting except cpsConfirmClose selects the instant choice, since the program
            // group has only two buttons.
            switch (pgmSettings.CloseProgramSetting)
            {
                case CalendarSettings.CloseSetting.cpsConfirmClose:
                    RBConfirmPgmClose.Checked = true;
                    break;
                default:
                    RBPgmCloseInstant.Checked = true;
                    break;
            }
            // Values other than confirm and instant, including cpsDontClose, select the
            // do-not-close button.
            switch (pgmSettings.CloseComputerSetting)
            {
                case CalendarSettings.CloseSetting.cpsConfirmClose:
                    RBCmpCloseConfirm.Checked = true;
                    break;
                case CalendarSettings.CloseSetting.cpsCloseInstantly:
                    RBCmpCloseInstant.Checked = true;
                    break;
                default:
                    RBCmpDontClose.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Visar dagens datum när formuläret visas.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            // Shown fires only once, after the constructor has loaded the calendar, so the
            // calendar starts on the current day rather than on the CurrentDate set in the
            // designer.
            calendar.ShowToday();
        }

        /// <summary>
        /// När aktuellt datum ändras så hämtas alla noteringar
        /// och läggs i listan.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void calendar_DateChanged(object sender, Fenvitra.Time.DateChangedEventArgs e)
        {
            // Fetches the notes for the newly shown date; the list is rebuilt between BeginUpdate
            // and EndUpdate so it redraws once.
            System.Collections.ArrayList notes = calendar.GetNotes();
            LBNotes.BeginUpdate();
            // The labels are reset first, so a day without notes shows only the bare headings.
            ClearAll();
            LBNotes.Items.Clear();

            foreach (Fenvitra.Time.Calendar.Note note in notes)
                LBNotes.Items.Add(note);
            // Selecting the first note raises lbNotes_SelectedIndexChanged, which fills the detail
            // labels; with no notes nothing is selected and the cleared labels remain.
            if (LBNotes.Items.Count > 0)
                LBNotes.SelectedIndex = 0;

            LBNotes.EndUpdate();
        }

        /// <summary>
        /// Alla etiketter städas först.
        /// </summary>
        private void ClearAll()
        {
            // Each heading ends in a colon with no value after it, so the text label shows just
            // its translated heading and ':'.
            lblShowAutomatic.Text = resources.GetString("s_ShowAutomatically") + ":";
            lblText.Text = resources.GetString("s_Text") + ":";
            lblStyle.Text = resources.GetString("s_Repeat2") + ":";
        }

        /// <summary>
        /// Hämtar alla delar av en notering och lägger ut i etiketterna.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbNotes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The items in LBNotes are the calendar's Note objects themselves, so the selected
            // item is cast back and read directly.
            if (LBNotes.SelectedIndex != -1)
            {
                Fenvitra.Time.Calendar.Note note = (Fenvitra.Time.Calendar.Note)LBNotes.SelectedItem;
                // Show-automatic gets ': ' and a translated yes or no, while the text and the
                // repeat style are appended straight after ':' with no space.
                if (note.ShowAutomatic)
                    lblShowAutomatic.Text = resources.GetString("s_ShowAutomatically") + ": " +
                                        resources.GetString("s_Yes");
                else
                    lblShowAutomatic.Text = resources.GetString("s_ShowAutomatically") + ": " +
                                        resources.GetString("s_No");
                lblText.Text = resources.GetString("s_Text") + ":" + note.text;
                lblStyle.Text = resources.GetString("s_Repeat2") + ":" + Fenvitra.Time.Calendar.GetRepeatStyleString(note);
            }
            else
            {
                // Index -1 occurs, for example, when the list has just been cleared.
                ClearAll();
            }
        }

        /// <summary>
        /// Tar bort en notering från aktuell rad.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // With no row selected the click does nothing; otherwise the note is removed from both
            // the calendar and the list, and the calendar counts as changed.
            if (LBNotes.SelectedIndex != -1)
            {
                calendar.RemoveNote((Fenvitra.Time.Calendar.Note)LBNotes.SelectedItem);
                LBNotes.Items.Remove(LBNotes.SelectedItem);
                CalendarSaved = false;
            }
        }

        /// <summary>
        /// Lägger till en ny notering för aktuellt datum.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Also reached by double-clicking the calendar and, through mnuAddNote, from its
            // context menu. The dialog starts on the calendar's current date and receives the
            // speech service, the sound paths, the recorder path and the braille service.
            frmNewNote f = new frmNewNote(calendar.CurrentDate, resources, language, wsService, WavFilePath, MP3FilePath,
                        PictureBookFilePath, FemaleSoundPath, MaleSoundPath, SamiRecordedSoundsPath, pgmSettings.AudioRecorderPath, braille);
            if (f.ShowDialog() == DialogResult.OK)
            {
                // The note may carry a date other than the one shown, so the calendar moves to
                // that date before the note is selected in the list.
                calendar.AddNote(f.Note);
                // Bläddra till noteringens datum.
                calendar.ShowDate(f.Note.date);
                // Välj noteringen.
                LBNotes.SelectedItem = f.Note;
                // Only an OK result marks the calendar changed; cancelling the dialog leaves both
                // the calendar and the flag as they were.
                CalendarSaved = false;
            }
        }

        /// <summary>
        /// Ändrar en notering på aktuell rad.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Also bound to double-clicking a note in the list; without a selection nothing opens.
            if (LBNotes.SelectedIndex != -1)
            {
                frmNewNote f = new frmNewNote(calendar.CurrentDate, resources, language, wsService, WavFilePath, MP3FilePath,
                        PictureBookFilePath, FemaleSoundPath, MaleSoundPath, SamiRecordedSoundsPath, pgmSettings.AudioRecorderPath, braille);
                // The dialog starts from the selected note. On OK, the calendar swaps that note
                // for the one the dialog returns, then shows it on its possibly changed date and
                // selects it.
                f.Note = (Fenvitra.Time.Calendar.Note)LBNotes.SelectedItem;
                if (f.ShowDialog() == DialogResult.OK)
                {
                    calendar.ReplaceNote ((Fenvitra.Time.Calendar.Note) LBNotes.SelectedItem, f.Note);
                    calendar.ShowDate(f.Note.date);
                    LBNotes.SelectedItem = f.Note;
                    CalendarSaved = false;
                }
            }
        }

        /// <summary>
        /// Sparar aktuell kalender till angiven fil.
        /// </summary>
        /// <param name="cal"></param>
        /// <param name="filename"></param>
        public void SaveCalendar(Fenvitra.Time.Calendar cal, string filename)
        {
            // Called from the constructor for a missing file and from Save and Save As. After
            // writing, the flag turns Save off and the file name is remembered, so a later Save
            // writes here without asking.
            cal.SaveNotesToFile(filename);
            CalendarSaved = true;
            CalendarFilename = filename;
        }

        /// <summary>
        /// Öppnar kalender från angiven fil.
        /// </summary>
        /// <param name="cal"></param>
        /// <param name="filename"></param>
        public void LoadCalendar(Fenvitra.Time.Calendar cal, string filename)
        {
            // The detail labels are cleared before the notes are replaced.
            ClearAll();
            try
            {
                // Any exception from reading is caught. The file name is then emptied so the next
                // Save goes through Save As instead of writing to the file that failed, and
                // CalendarSaved keeps its previous value.
                cal.LoadNotesFromFile(filename);
                CalendarFilename = filename;
                CalendarSaved = true;
            }
            catch
            {
                CalendarFilename = "";
            }
        }

        /// <summary>
        /// Sparar aktuell kalender till angiven fil.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuSave_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only name, as after New or a failed load, sends the click on
            // to Save As; otherwise the file is written at once.
            if (CalendarFilename.Trim() == "")
                mnuSaveAs.PerformClick();
            else
                // Spara till befintligt filnamn.
                SaveCalendar(calendar, CalendarFilename);
        }

        /// <summary>
        /// Sparar aktuell kalender till angiven fil.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuSaveAs_Click(object sender, EventArgs e)
        {
            // The dialog starts in the calendar folder and proposes the translated default name
            // when no name is known, or the current name otherwise.
            SaveFileDialog saveFile = new SaveFileDialog();
            saveFile.InitialDirectory = CalendarFilePath;

            if (CalendarFilename.Trim() == "")
                saveFile.FileName = resources.GetString("s_CalendarDefaultFilename");
            else
                saveFile.FileName = CalendarFilename;
            saveFile.Filter = resources.GetString("s_FormatCalendar");
            // Cancelling writes nothing and leaves CalendarSaved false, which the callers of Save
            // check to decide whether to go on.
            if (saveFile.ShowDialog() == DialogResult.OK)
            {
                SaveCalendar(calendar, saveFile.FileName);
            }
        }

        /// <summary>
        /// Öppnar kalender från angiven fil.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuOpen_Click(object sender, EventArgs e)
        {
            // saved tells whether the current calendar may be replaced: it is true when nothing is
            // unsaved or the user answers No, it is the outcome of Save for Yes, and it is false
            // for Cancel.
            DialogResult dr;
            bool saved = true;
            if (!CalendarSaved)
            {
                dr = MessageBox.Show(resources.GetString("s_Q_Save"), resources.GetString("s_ChangesFound"), MessageBoxButtons.YesNoCancel);
                // If the user cancels the Save As dialog started from here, nothing is opened.
                if (dr == DialogResult.Yes)
                {
                    mnuSave.PerformClick();
                    saved = CalendarSaved;
                }
                else if (dr == DialogResult.Cancel)
                    saved = false;
            }
            if (saved)
            {
                OpenFileDialog openFile = new OpenFileDialog();
                openFile.InitialDirectory = CalendarFilePath;
                openFile.Filter = resources.GetString("s_FormatCalendar");
                // Cancelling the open dialog keeps the current calendar.
                if (openFile.ShowDialog() == DialogResult.OK)
                    LoadCalendar(calendar, openFile.FileName);
            }
        }

        /// <summary>
        /// Avslutar programmet.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuExit_Click(object sender, EventArgs e)
        {
            // Closing goes through frmCreate_FormClosing, which asks about unsaved changes.
            this.Close();
        }

        /// <summary>
        /// Skapar ny kalender.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuNew_Click(object sender, EventArgs e)
        {
            // Uses the same save prompt as mnuOpen. When allowed to go on, it empties the notes
            // and the file name and marks the empty calendar saved, so the first Save asks for a
            // name.
            DialogResult dr;
            bool saved = true;
            if (!CalendarSaved)
            {
                dr = MessageBox.Show(resources.GetString("s_Q_Save"), resources.GetString("s_ChangesFound"), MessageBoxButtons.YesNoCancel);
                if (dr == DialogResult.Yes)
                {
                    mnuSave.PerformClick();
                    saved = CalendarSaved;
                }
                else if (dr == DialogResult.Cancel)
                    saved = false;
            }
            if (saved)
            {
                ClearAll();
                CalendarFilename = "";
                CalendarSaved = true;
                calendar.ClearNotes();
            }
        }

        /// <summary>
        /// Skriver ut kalendern.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuPrint_Click(object sender, EventArgs e)
        {

            // The print screen reads the settings file, so it gets the printer chosen in this session.
            Utilities.SaveSettings(pgmSettings, CalendarSettingsFilename);
            frmPrintCalendar f = new frmPrintCalendar(calendar, resources, CalendarSettingsFilename);
            f.ShowDialog();
        }

        /// <summary>
        /// Vid avslut kontrolleras om kalendern är sparad, samt
        /// inställningar och formulärets egna inställningar sparas.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmCreate_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Settings are written first, so they are kept even if the close is cancelled
            // afterwards.
            Utilities.SaveSettings(pgmSettings, CalendarSettingsFilename);

            if (!CalendarSaved)
            {
                // Yes saves, and if the calendar is still unsaved afterwards, for example because
                // Save As was cancelled, the close is cancelled too. No closes and drops the
                // changes, and Cancel keeps the form open.
                DialogResult dr = MessageBox.Show(resources.GetString("s_SaveChanges"), resources.GetString("s_ChangesFound"), MessageBoxButtons.YesNoCancel);
                if (dr == DialogResult.Yes)
                {
                    mnuSave.PerformClick();
                    if (!CalendarSaved)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else if (dr == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
            }
            
            // Spara programformens egna inställningar som t.ex. placering och storlek.
            Utilities.SaveFormSettings(FormSettingsPath + "Calendar" + this.Name + ".dat", this);

        }

        /// <summary>
        /// Färg för vald dag.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectedDayColor_Click(object sender, EventArgs e)
        {
            // The dialog starts at the current swatch color. On OK, the setting changes and
            // SetFormFromSettings pushes it to both the swatch and the calendar; clicking the
            // swatch itself uses this handler too.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.Color = lblSelectedDayColor.BackColor;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                pgmSettings.SelectedDayColor = colorDialog.Color;
                SetFormFromSettings();
            }
        }

        /// <summary>
        /// Färg för då musen hålls över en dag.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHoverColor_Click(object sender, EventArgs e)
        {
            // Follows the same pattern as the selected-day color, for the color shown while the
            // mouse is over a day; clicking the swatch uses this handler too.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.Color = lblHoverColor.BackColor;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                pgmSettings.HoverColor = colorDialog.Color;
                SetFormFromSettings();
            }
        }

        /// <summary>
        /// Om färger för de olika dagarna ska visas eller ej.
        /// Bakgrundsfärgen för etiketterna anger de olika dagarna.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbUseDayColors_CheckedChanged(object sender, EventArgs e)
        {
            // The setting is written before SetFormFromSettings runs, so that call finds the box
            // already in step; it then recolors the days and enables or disables the weekday
            // labels.
            pgmSettings.UseDayColors = cbUseDayColors.Checked;
            SetFormFromSettings();
        }

        /// <summary>
        /// Väljer en dagfärg.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblColor_Click(object sender, EventArgs e)
        {
            // Shared by all seven swatches; the sender is compared with each swatch to pick which
            // weekday setting to change. The swatches are disabled while day colors are off, so
            // clicks arrive only while the colors are in use.
            Label sel = (Label)sender;
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AnyColor = true;
            colorDialog.Color = sel.BackColor;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                sel.BackColor = colorDialog.Color;
                if (sel == lblMondayColor)
                    pgmSettings.ColorMonday = colorDialog.Color;
                else if (sel == lblTuesdayColor)
                    pgmSettings.ColorTuesday = colorDialog.Color;
                else if (sel == lblWednesdayColor)
                    pgmSettings.ColorWednesday = colorDialog.Color;
                else if (sel == lblThursdayColor)
                    pgmSettings.ColorThursday = colorDialog.Color;
                else if (sel == lblFridayColor)
                    pgmSettings.ColorFriday = colorDialog.Color;
                else if (sel == lblSaturdayColor)
                    pgmSettings.ColorSaturday = colorDialog.Color;
                else if (sel == lblSundayColor)
                    pgmSettings.ColorSunday = colorDialog.Color;
                // Applying the settings again passes the new color to the calendar day through
                // SetDayColor.
                SetFormFromSettings();
            }
        }

        /// <summary>
        /// Stänger formuläret.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // DialogResult is set before Close so the caller sees OK; unsaved changes still
            // trigger the prompt in frmCreate_FormClosing.
            DialogResult = DialogResult.OK;
            this.Close();
        }
        
        /// <summary>
        /// Stänger programmet efter att ha sparat kalendern om nödvändigt.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Asks about unsaved changes itself, and returns without closing on Cancel or when a
            // Yes-save leaves the calendar unsaved.
            if (!CalendarSaved)
            {
                DialogResult dr = MessageBox.Show(resources.GetString("s_SaveChanges"), resources.GetString("s_ChangesFound"), MessageBoxButtons.YesNoCancel);
                if (dr == DialogResult.Yes)
                {
                    mnuSave.PerformClick();
                    if (!CalendarSaved)
                        return;
                }
                else if (dr == DialogResult.Cancel)
                    return;
            }
            // Clearing the name and marking the calendar saved lets frmCreate_FormClosing pass its
            // own unsaved check, so the user is asked only once.
            CalendarFilename = "";
            CalendarSaved = true;
            this.Close();
        }

        private string TextOK(Text theText)
        {
            /* Kontrollerar att alla ljudfiler som texten hänvisar till finns.
             * Returvärdet är sökvägen till den första fil som saknas,
             * eller "" om alla filer finns.
             */

            string text;
            for (Section theSection = theText.GetFirstSection(); theSection != null; theSection = theText.GetNextSection())
            {
                text = theSection.GetSectionText();

                switch (theSection.SectionType)
                {

                    case Section.SpecialSectionType.stMP3File:
                        // A section text without ':\' counts as a bare name and gets the mp3
                        // folder and extension, so 'bell' becomes MP3FilePath + 'bell.mp3'; a text
                        // with a drive, such as 'C:\snd\bell', only gets '.mp3' added.
                        if (text.IndexOf(":\\") == -1)
                            text = MP3FilePath + text + ".mp3";
                        else
                            text += ".mp3";
                        if (!File.Exists(text))
                            return text;
                        break;
                    case Section.SpecialSectionType.stWaveFile:
                        // Wave sections follow the same rule with WavFilePath and '.wav'; sections
                        // of other types are not checked.
                        if (text.IndexOf(":\\") == -1)
                            text = WavFilePath + text + ".wav";
                        else
                            text += ".wav";
                        if (!File.Exists(text))
                            return text;
                        break;
                }
            }
            return "";
        }

        /// <summary>
        /// Checks every note in the calendar, not only those on the shown date, and stops at the
        /// first missing file.
        /// </summary>
        private void tbCheck_Click(object sender, EventArgs e)
        {
            // Hämta alla noteringar i kalendern.
            System.Collections.ArrayList notes = calendar.GetAllNotes();
            // Kontrollera alla filnamn.
            bool ok = true;
            string ret;
            foreach (Fenvitra.Time.Calendar.Note note in notes)
            {
                // Kontrollera först rubriken.
                ret = TextOK(new Text(note.caption));
                // The caption is checked before the text. The message names the missing path, and
                // the calendar then jumps to the note's date and selects the note so it can be
                // edited.
                if (ret != "")
                {
                    MessageBox.Show(resources.GetString("s_FileNo") + "\n" + ret);
                    // Visa datum för noteringen.
                    calendar.ShowDate(note.date);
                    LBNotes.SelectedItem = note;
                    ok = false;
                    break;
                }

                // Kontrollera sedan den vanliga texten.
                ret = TextOK(new Text(note.text));
                if (ret != "")
                {
                    MessageBox.Show(resources.GetString("s_FileNo") + "\n" + ret);
                    // Visa datum för noteringen.
                    calendar.ShowDate(note.date);
                    LBNotes.SelectedItem = note;
                    ok = false;
                    break;
                }
            }
            // The success message appears only when no note had a missing file; an empty calendar
            // also counts as correct.
            if (ok)
                MessageBox.Show(resources.GetString("s_InfoCorrect2"), resources.GetString("s_InfoCorrect1"));
        }

        /// <summary>
        /// KeyPreview lets the form see keys from any child control, so the arrow keys move the
        /// calendar by a day or a week only while calendarFocused says the calendar has focus; all
        /// other keys are ignored.
        /// </summary>
        private void frmCreate_KeyUp(object sender, KeyEventArgs e)
        {
            if (calendarFocused == true)
            {
                switch (e.KeyCode)
                {
                    case Keys.Left:
                        calendar.ShowPreviousDay();
                        break;
                    case Keys.Right:
                        calendar.ShowNextDay();
                        break;
                    case Keys.Up:
                        calendar.ShowPreviousWeek();
                        break;
                    case Keys.Down:
                        calendar.ShowNextWeek();
                        break;
                }
            }
        }

        /// <summary>
        /// Kept up to date by the calendar's Enter and Leave events.
        /// </summary>
        private bool calendarFocused = false;
        private void calendar_Leave(object sender, EventArgs e)
        {
            calendarFocused = false;
        }

        private void calendar_Enter(object sender, EventArgs e)
        {
            calendarFocused = true;
        }

        /// <summary>
        /// The context menu item reuses the Add button's handler through PerformClick.
        /// </summary>
        private void mnuAddNote_Click(object sender, EventArgs e)
        {
            btnAdd.PerformClick();
        }

        private void tbHelp_Click(object sender, EventArgs e)
        {
            // The file is checked again at click time, although the help controls were shown only
            // if it existed at startup; a failure to start shows a translated message instead of
            // an exception.
            if (File.Exists(HelpFile))
            {
                try
                {
                    System.Diagnostics.ProcessStartInfo psi = new ProcessStartInfo();
                    psi.FileName = HelpFile;
                    FileInfo fi = new FileInfo(HelpFile);
                    psi.WorkingDirectory = fi.DirectoryName;
                    System.Diagnostics.Process p = System.Diagnostics.Process.Start(psi);
                }
                catch
                {
                    MessageBox.Show(resources.GetString("s_CouldNotStartProgram"));
                }
            }
        }

        private void cbSpeakDate_CheckedChanged(object sender, EventArgs e)
        {
            // Speaking the year is offered only while the date is spoken. Each of these boxes
            // writes its setting at once, and the settings file is saved on print or close.
            cbSpeakYear.Enabled = cbSpeakDate.Checked;
            pgmSettings.SpeakDate = cbSpeakDate.Checked;
        }

        private void cbSpeakYear_CheckedChanged(object sender, EventArgs e)
        {
            pgmSettings.SpeakYear = cbSpeakYear.Checked;
        }

        private void cbSpeakNameDays_CheckedChanged(object sender, EventArgs e)
        {
            // The only-today option is likewise enabled only while name days are spoken.
            cbOnlyToday.Enabled = cbSpeakNameDays.Checked;
            pgmSettings.SpeakNameDays = cbSpeakNameDays.Checked;
        }

        private void cbSpeakWeekNumber_CheckedChanged(object sender, EventArgs e)
        {
            pgmSettings.SpeakWeekNumber = cbSpeakWeekNumber.Checked;
        }

        private void cbOnlyToday_CheckedChanged(object sender, EventArgs e)
        {
            pgmSettings.SpeakOnlyTodaysNameDay = cbOnlyToday.Checked;
        }

        private void cbScreenReader_CheckedChanged(object sender, EventArgs e)
        {
            pgmSettings.ScreenReader = cbScreenReader.Checked;
        }

        private void cbHideSettings_CheckedChanged(object sender, EventArgs e)
        {
            pgmSettings.HideSettings = cbHideSettings.Checked;
        }

        private void btnToList_Click(object sender, EventArgs e)
        {
            // Copies the chosen beep into the used list; nothing stops the same beep from being
            // added more than once.
            if (lbAllSounds.SelectedIndex != -1)
            {
                lbUsedSounds.Items.Add(lbAllSounds.SelectedItem);
            }
        }

        private void btnListen_Click(object sender, EventArgs e)
        {
            // Plays the used beeps in list order with 100 ms between them. The sleep runs on the
            // UI thread, so the form does not respond until all the beeps have played.
            foreach (SoundListItem ks in lbUsedSounds.Items)
            {
                wsService.PlayBeep(ks.index);
                Thread.Sleep(100);
            }
        }

        private void cbUseTypes_CheckedChanged(object sender, EventArgs e)
        {
            pgmSettings.UseTypes = cbUseTypes.Checked;
        }

        private void cbUseCaptions_CheckedChanged(object sender, EventArgs e)
        {
            pgmSettings.UseCaption = cbUseCaptions.Checked;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            frmShowCalendar showCalendar = new frmShowCalendar(CalendarFilename, resources, language, wsService, SamiRecordedSoundsPath,
                                PictureBookFilePath, FemaleSoundPath, MaleSoundPath,
                                WavFilePath, MP3FilePath, FormSettingsPath, 
                                CalendarSettingsFilename, HelpFile, "", CalendarFilePath, TalkSettingsFilename);
            showCalendar.Show();
        }

        private void btnWinspeech_Click(object sender, EventArgs e)
        {
        }

        private void btnAudioRecorderPath_Click(object sender, EventArgs e)
        {
        }

        private void cbUseBraille_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void btnAudioRecorderPath_Click_1(object sender, EventArgs e)
        {
            // Lets the user pick the recorder program, starting in the application folder; on OK
            // both the label and the setting get the path.
            OpenFileDialog of = new OpenFileDialog();
            of.Filter = resources.GetString("s_FormatPgm");
            of.InitialDirectory = Application.StartupPath;
            if (of.ShowDialog() == DialogResult.OK)
            {
                SetFilepath(lblAudioRecorder, of.FileName);
                pgmSettings.AudioRecorderPath = of.FileName;
            }
        }

        private void SetFilepath(Label lbl, string path)
        {
            // A path to a missing file empties the label, its Tag and its tooltip.
            if (!File.Exists(path))
            {
                lbl.Tag = null;
                lbl.Text = "";
                toolTip.SetToolTip(lbl, "");
            }
            else
            {
                FileInfo fi = new FileInfo(path);
                lbl.Tag = path;
                lbl.Text = path;
                // The label sizes itself to its text, so after the full path is set its width
                // shows whether the path fits. If its right edge plus the button's left margin
                // passes the panel width, the text is cut to '...\' and the file name: for
                // example, 222 + 350 + 4 = 576 is more than 567. The tooltip keeps the full path.
                if (lbl.Left + lbl.Width + btnAudioRecorderPath.Left > pnlCB.Width)
                    lbl.Text = "...\\" + fi.Name;
                toolTip.SetToolTip(lbl, fi.FullName);
            }
        }

        private void btnWinspeech_Click_1(object sender, EventArgs e)
        {
            // Opens the speech synthesis settings for the stored talk settings file.
            wsService.ShowWinspeechSettings(TalkSettingsFilename);
        }

        private void cbUseBraille_CheckedChanged_1(object sender, EventArgs e)
        {
            // One chained assignment stores the braille setting and enables the numbers box to
            // match.
            pgmSettings.UseBraille = cbUseNumbers.Enabled = cbUseBraille.Checked;
        }

        private void cbUseNumbers_CheckedChanged(object sender, EventArgs e)
        {
            pgmSettings.UseNumbers = cbUseNumbers.Checked;
        }

        private void btnPrinter_Click(object sender, EventArgs e)
        {
            // Serves both the printer button and the braille printer button; the current name for
            // the button clicked is passed to the dialog as the preselection.
            frmSelectPrinter fsp = new frmSelectPrinter(true, resources, language);

            string selectedPrinter = "";

            if (sender == btnPrinter)
                selectedPrinter = lblPrinter.Text;
            else if (sender == btnBraille)
                selectedPrinter = lblBraille.Text;

            // Any result other than Cancel takes the dialog's printer for the clicked button.
            if (fsp.ShowDialog(selectedPrinter) != DialogResult.Cancel) 
            {
                if (sender == btnPrinter)
                {
                    lblPrinter.Text = fsp.SelectedPrinter;
                }
                else if (sender == btnBraille) 
                   lblBraille.Text = fsp.SelectedPrinter;
            }

            // Both names are copied into the settings on every click, whatever the dialog
            // returned.
            pgmSettings.PrinterName = lblPrinter.Text;
            pgmSettings.BraillePrinterName = lblBraille.Text;
        }

        private void btnClearPrinter_Click(object sender, EventArgs e)
        {
            // Clearing empties the label and stores the empty name in the settings.
            lblPrinter.Text = "";
            pgmSettings.PrinterName = lblPrinter.Text;
        }

        private void btnClearBraillePrinter_Click(object sender, EventArgs e)
        {
            lblBraille.Text = "";
            pgmSettings.BraillePrinterName = lblBraille.Text;
        }
        
        private void RBPortrait_CheckedChanged(object sender, EventArgs e)
        {
            // Bound to both paper radio buttons; it stores whether landscape is checked, so the
            // result is the same whichever button raised it.
            pgmSettings.UsePaperLandscape = RBLandscape.Checked;
        }

        private void RBPgm_CheckedChanged(object sender, EventArgs e)
        {
            // Both buttons share this handler, so it runs for the button being unchecked as well
            // as the one being checked. It reads the buttons' state rather than the sender, and if
            // neither button is checked the setting is left as it was.
            if (RBPgmCloseInstant.Checked)
                pgmSettings.CloseProgramSetting = CalendarSettings.CloseSetting.cpsCloseInstantly;
            else if (RBConfirmPgmClose.Checked)
                pgmSettings.CloseProgramSetting = CalendarSettings.CloseSetting.cpsConfirmClose;
        }

        private void RBCmp_CheckedChanged(object sender, EventArgs e)
        {
            // Uses the same approach for the three computer buttons, tested in the order confirm,
            // instant, do-not-close.
            if (RBCmpCloseConfirm.Checked)
                pgmSettings.CloseComputerSetting = CalendarSettings.CloseSetting.cpsConfirmClose;
            else if (RBCmpCloseInstant.Checked)
                pgmSettings.CloseComputerSetting = CalendarSettings.CloseSetting.cpsCloseInstantly;
            else if (RBCmpDontClose.Checked)
                pgmSettings.CloseComputerSetting = CalendarSettings.CloseSetting.cpsDontClose;
        }
    }
}
