/*
 * Edits one calendar file of dated notes together with the program settings that belong to it. The
 * constructor copies the paths into static fields and loads the settings into the static
 * pgmSettings. It then builds the controls, copies the settings onto them through
 * SetFormFromSettings, and loads the calendar file, writing an empty one first when the file is
 * missing. Adding, editing and deleting notes go through modal frmNewNote2 dialogs and mark the
 * calendar unsaved through CalendarSaved, which also enables the Save commands. New, Open, Cancel
 * and closing all ask about unsaved changes the same way, and each treats a Save As that ends
 * without saving as a cancel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using Fenvitra.Time;
using Fenvitra.Printing;
using System.Threading;
using System.Resources;
using Fenvitra.WinSpeech.Communication;
using Fenvitra.WinSpeech;

namespace Fenvitra.Calendar
{
	public partial class frmCreateCalendar2 : System.Windows.Forms.Form
	{
        #region Privat och publika variabler

        public static string ReturnString = "";

        /// <summary>
        /// Passed to each frmNewNote2 that the note buttons open; assigned only through the
        /// BrailleService property.
        /// </summary>
        private BrailleService braille;
        /// <summary>
        /// Weekday name labels, index 0 for Monday through 6 for Sunday, filled in the constructor
        /// after InitializeComponent. SetFormFromSettings enables or disables them together with
        /// the matching colour swatches.
        /// </summary>
        private Label[] colorLabels = new Label[7];
        /// <summary>
        /// Colour swatch labels in the same Monday-first order as colorLabels; each swatch's
        /// BackColor shows the stored colour for that day.
        /// </summary>
        private Label[] colorValueLabels = new Label[7];
        private string TalkSettingsFilename = "";
        /// <summary>
        /// Static, so every instance of this form reads and writes the same settings object. The
        /// constructor reloads it from CalendarSettingsFilename by ref, and the CheckedChanged and
        /// click handlers below write into it as the user changes controls.
        /// </summary>
        public static CalendarSettings pgmSettings = new CalendarSettings();
        /// <summary>
        /// True while the notes on screen match the file. Every path that may discard notes reads
        /// it before deciding whether to prompt.
        /// </summary>
        private bool calendarSaved = true;
        private string calendarFilename = "";

        public System.Resources.ResourceManager resources;
        private WinSpeechPipeServerService wsService;
        private string language;

        private SpeakService2 speakService;

        public static string FemaleSoundPath;
        public static string MaleSoundPath;
        public static string SettingsFilePath;
        public static string PictureBookFilePath;
        public static string FormSettingsPath;
        public static string WavFilePath;
        public static string MP3FilePath;
        public static string SamiRecordedSoundsPath;
        public static string CalendarFilePath;

        public static string CalendarSettingsFilename;
        public static string HelpFile;


        public BrailleService BrailleService
        {
            get { return braille; }
            set
            {
                braille = value;
            }
        }

        public WinSpeechPipeServerService WsService
        {
            get { return wsService; }
            set 
            { 
                wsService = value;

                // Rebuilds the speak service around the new pipe service. The rebuild also takes
                // the resources and language fields, so those must already be set.
                speakService = new SpeakService2(wsService, resources, language);
            }
        }

        public bool CalendarSaved
        {
            get { return calendarSaved; }
            set 
            { 
                calendarSaved = value;
                // Save is offered only while there are unsaved changes. This setter touches
                // toolbar and menu items, so it can run only after InitializeComponent has created
                // them.
                tbSave.Enabled = mnuSave.Enabled = !calendarSaved;
            }
        }                                 

        public string CalendarFilename
        {
            get { return calendarFilename; }
            set 
            { 
                calendarFilename = value;
                // Reads resources, so the constructor assigns that field before the first use of
                // this setter. A blank or whitespace-only name gives the bare title; any other
                // name is appended after " - ".
                if(calendarFilename.Trim() == "")
                    this.Text = resources.GetString("s_CreateEditCalendar");          
                else 
                    this.Text = resources.GetString("s_CreateEditCalendar") + " - " + calendarFilename;          
            }
        }

        /// <summary>
        /// Set by the calendar's Enter event and cleared by its Leave event. frmCreate_KeyUp turns
        /// arrow keys into date moves only while this is true.
        /// </summary>
        private bool calendarFocused = false;

        #endregion

        #region Konstruktorer

        /// <summary>
        /// Every path argument is copied into a static field, so all instances share the values
        /// given to the most recently constructed form.
        /// </summary>
        public frmCreateCalendar2(string calendarFilename, ResourceManager resources, string language, 
            WinSpeechPipeServerService wsService, string samiRecordedSoundsPath, string picturebookPath, 
            string femaleSoundPath, string maleSoundPath, string wavFilePath, string mP3FilePath, 
            string formSettingsPath, string settingsFile, string helpFile, string calendarFilePath, 
            string talkSettingsFilename)
        {
            // Assigned first because the CalendarFilename setter and SetStrings both read
            // resources.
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
            // Runs before InitializeComponent; the setter only changes the title, which is set
            // again later. SetStrings later resets the title to the bare text, and LoadCalendar
            // then adds the file name back on success. That is why SetStrings must run before
            // LoadCalendar.
            this.CalendarFilename = calendarFilename;
            HelpFile = helpFile;
            CalendarFilePath = calendarFilePath;
            TalkSettingsFilename = talkSettingsFilename;
            
            speakService = new SpeakService2(wsService, resources, language);

            InitializeComponent();

            // The index order here is Monday to Sunday, the same order SetFormFromSettings uses
            // for calendar.SetDayColor.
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

            // Loaded before SetFormFromSettings and before the recorder check below, because both
            // read pgmSettings.
            Utilities.LoadSettings(CalendarSettingsFilename, ref pgmSettings);

            // Gör knappikonernas bakgrundsfärg transparent.
            Bitmap tmpIcon = new Bitmap(btnExplorer.Image);
            // The explorer icon takes its transparent colour from the pixel at (1, 1), and the
            // recorder icon below takes it from its bottom-right pixel. Each image is copied into
            // a new Bitmap, and the copy is assigned back to the button.
            tmpIcon.MakeTransparent(tmpIcon.GetPixel(1, 1));
            btnExplorer.Image = tmpIcon;

            tmpIcon = new Bitmap(btnAudioRecorder.Image);
            tmpIcon.MakeTransparent(tmpIcon.GetPixel(tmpIcon.Width -1, tmpIcon.Height - 1));
            btnAudioRecorder.Image = tmpIcon;
            // The recorder commands in the toolbar, menu and bottom panel are shown only if the
            // configured recorder program exists at this moment. This visibility is set once,
            // here.
            tbAudioRecorder.Visible = mnuAudioRecorder.Visible = btnAudioRecorder.Visible 
                = File.Exists(pgmSettings.AudioRecorderPath);

            // The Help menu, the toolbar button and its separator are shown only when the help
            // file exists.
            mnuHelp.Visible = tbHelp.Visible = tbHelpSeparator.Visible= File.Exists(HelpFile);


            // Sätt olika alternativ från programinställningarna 
            SetFormFromSettings();

            // Om filen inte finns så kan vi tyvärr inte ladda kalendern.
            if (File.Exists(this.CalendarFilename) == false)
                SaveCalendar(calendar, this.CalendarFilename);


            // VIKTIGT! Smartare att sätta vissa typer av texter 
            SetStrings();
            
            
            // Ladda aktuell kalender.
            LoadCalendar(calendar, this.CalendarFilename);

            // Each sound item pairs a display name with the beep number that btnListen_Click
            // passes to PlayBeep.
            lbAllSounds.Items.Add(new SoundListItem("Beep 1", 1));
            lbAllSounds.Items.Add(new SoundListItem("Beep 2", 2));
            lbAllSounds.Items.Add(new SoundListItem("Beep 3", 3));
            lbAllSounds.Items.Add(new SoundListItem("Beep 4", 4));
            lbAllSounds.Items.Add(new SoundListItem("Beep 5", 5));

            // Restores the saved window layout after all other setup. frmCreate_FormClosing builds
            // the same file name to save the layout, so the two must stay in step.
            Utilities.LoadFormSettings(FormSettingsPath + "Calendar" + this.Name + ".dat", this);           
        }

        #endregion

        #region Sätt texter

        /// <summary>
        /// Replaces the designer's fixed texts with strings from the resource manager and hands the
        /// calendar its day, month, repeat-style and note-type names. It then calls
        /// SetComponentSizes so the group boxes fit the new, possibly longer texts.
        /// </summary>
        private void SetStrings()
        {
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

            toolTip.SetToolTip(btnAudioRecorder, resources.GetString("s_Record1"));
            toolTip.SetToolTip(btnExplorer, resources.GetString("s_Explorer"));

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
            cbShowNavigationWindow.Text = resources.GetString("s_ShowNavigationWindow");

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
            
            // Huvudkalendern
            string[] dayTexts = {
                                    resources.GetString("s_day1"),
                                    resources.GetString("s_day2"),
                                    resources.GetString("s_day3"),
                                    resources.GetString("s_day4Splitted"),
                                    resources.GetString("s_day5"),
                                    resources.GetString("s_day6"),
                                    resources.GetString("s_day7Splitted"),
                                };

            string[] monthTexts ={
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
									resources.GetString("s_mon12")
								};

            string[] repeatStyleTexts ={
				resources.GetString("s_Once"),
				resources.GetString("s_EveryDay"),
				resources.GetString("s_EveryWeek"),
				resources.GetString("s_EveryMonth"),
				resources.GetString("s_EveryYear"),
			};

            string[] noteTypesTexts ={
				resources.GetString("s_School"),
				resources.GetString("s_Work"),
				resources.GetString("s_Sparetime"),
			};

            
            // The calendar receives each array in the numbered order of its resource keys, s_day1
            // to s_day7 and s_mon01 to s_mon12.
            calendar.SetDayStrings(dayTexts);
            calendar.SetMonthStrings(monthTexts);
            calendar.SetRepeatStyleStrings(repeatStyleTexts);
            calendar.SetNoteTypeStrings(noteTypesTexts);

            // Sätter luckor mellan text och komponenter inom gruppboxen.
            SetComponentSizes();
        }

        /// <summary>
        /// Places the second checkbox of each speech row, then sizes gbSpeechSettings and gbMisc to
        /// their widest row. A row's width is its right edge plus cbSpeakDate's left margin. With
        /// the designer sizes, cbSpeakYear.Left = 6 + 102 + 6 = 114, so the first row is 114 + 73 +
        /// 6 = 193 wide. cbOnlyToday.Left = 6 + 146 + 6 = 158, so that row is 158 + 117 + 6 = 281
        /// wide, the widest.
        /// </summary>
        private void SetComponentSizes()
        {
            // Datumkomponenterna
            int left = cbSpeakDate.Left;
            // The second checkbox in a row starts one left margin after the first one ends, so the
            // gap between them equals the margin.
            cbSpeakYear.Left = cbSpeakDate.Left + cbSpeakDate.Width + cbSpeakDate.Left;
            cbOnlyToday.Left = cbSpeakNameDays.Left + cbSpeakNameDays.Width + cbSpeakNameDays.Left;
            
            int maxWidth = cbSpeakYear.Left + cbSpeakYear.Width + left;
            
            // Sätt en minsta bredd.
            if (maxWidth < cbSpeakWeekNumber.Left + cbSpeakWeekNumber.Width + left)
                maxWidth = cbSpeakWeekNumber.Left + cbSpeakWeekNumber.Width + left;
            
            
            if (maxWidth < (cbOnlyToday.Left + cbOnlyToday.Width + left))
                maxWidth = (cbOnlyToday.Left + cbOnlyToday.Width + left);

            gbSpeechSettings.Width = maxWidth;

            // A och Ö
            gbMisc.Left = gbSpeechSettings.Left + gbSpeechSettings.Width;
            // gbMisc is moved to touch the right edge of gbSpeechSettings and sized the same way.
            // With the designer sizes its rows give 128, 159 and 201, so it becomes 201 wide and
            // starts at 357 + 281 = 638.
            maxWidth = cbScreenReader.Left + cbScreenReader.Width + left;

            if (maxWidth < cbHideSettings.Left + cbHideSettings.Width + left)
                maxWidth = cbHideSettings.Left + cbHideSettings.Width + left;

            if (maxWidth < cbShowNavigationWindow.Left + cbShowNavigationWindow.Width + left)
                maxWidth = cbShowNavigationWindow.Left + cbShowNavigationWindow.Width + left;

            gbMisc.Width = maxWidth;
        }

        #endregion

        #region Enkla event

        /// <summary>
        /// Shared by the recorder and explorer buttons, menu items and toolbar buttons; the sender
        /// picks the program. The three recorder entries run the configured recorder path, and
        /// every other sender runs explorer.exe from the folder in the WinDir environment variable.
        /// </summary>
        private void btnSpecialClick(object sender, EventArgs e)
        {
            string path = ""; 
            
            if (sender == btnAudioRecorder || sender == mnuAudioRecorder
                || sender == tbAudioRecorder)
                path = pgmSettings.AudioRecorderPath;
            else
                path = Environment.GetEnvironmentVariable("WinDir")
                    + "\\explorer.exe";

            // A missing program makes the click do nothing, with no message.
            if (File.Exists(path) == false)
                return;

            // Starta programmet.
            ProcessStartInfo si = new ProcessStartInfo();
            si.FileName = path;
            si.Arguments = "";
            si.WindowStyle = ProcessWindowStyle.Maximized;
            FileInfo fi = new FileInfo(path);
            // The program starts in the folder that contains it.
            si.WorkingDirectory = fi.DirectoryName;
            System.Diagnostics.Process proc = System.Diagnostics.Process.Start(si);
        }

        /// <summary>
        /// Keeps the window at least 540 by 540 pixels; a resize below either limit is pushed back
        /// to 540.
        /// </summary>
        private void frmMain_Resize(object sender, EventArgs e)
        {
            if (this.Width < 540)
                this.Width = 540;

            if (this.Height < 540)
                this.Height = 540;
        }

        #endregion

        // Sätt olika alternativ från programinställningarna 
        private void SetFormFromSettings()
        {
            // Each chained assignment paints the swatch and sets the calendar colour from one
            // setting. This method is called at construction and after every colour change, so it
            // must give the same result when run repeatedly.
            lblHoverColor.BackColor = calendar.HoverBackColor = pgmSettings.HoverColor;
            lblSelectedDayColor.BackColor = calendar.SelectedBackColor = pgmSettings.SelectedDayColor;
            
            lblMondayColor.BackColor = pgmSettings.ColorMonday;
            lblTuesdayColor.BackColor = pgmSettings.ColorTuesday;
            lblWednesdayColor.BackColor = pgmSettings.ColorWednesday;
            lblThursdayColor.BackColor = pgmSettings.ColorThursday;
            lblFridayColor.BackColor = pgmSettings.ColorFriday;
            lblSaturdayColor.BackColor = pgmSettings.ColorSaturday;
            lblSundayColor.BackColor = pgmSettings.ColorSunday;            
            // Setting Checked raises CheckedChanged only when the value actually changes. Those
            // handlers write the same value back into pgmSettings and may enable a dependent
            // checkbox, such as cbSpeakYear from cbSpeakDate.
            cbSpeakDate.Checked = pgmSettings.SpeakDate;
            cbSpeakYear.Checked = pgmSettings.SpeakYear;
            cbScreenReader.Checked = pgmSettings.ScreenReader;

            // If this changes the box, cbUseDayColors_CheckedChanged calls this method again from
            // here. The nested call finds no further change, so it runs once and returns.
            cbUseDayColors.Checked = pgmSettings.UseDayColors;

            // With day colours on, calendar day indices 0 to 6 get the Monday to Sunday colours.
            // With them off, all seven days get the calendar's own BackColor.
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
            {
                for (int i = 0; i < 7; i++)
                {
                    calendar.SetDayColor(i, calendar.BackColor);
                }
            }

            // Names and swatches follow the checkbox. A disabled label raises no Click, so
            // lblColor_Click can be reached only while day colours are on.
            for (int i = 0; i < 7; i++)
                colorLabels[i].Enabled = colorValueLabels[i].Enabled = cbUseDayColors.Checked;

            calendar.ShowDate(calendar.CurrentDate);

            cbSpeakWeekNumber.Checked = pgmSettings.SpeakWeekNumber;
            cbSpeakNameDays.Checked = pgmSettings.SpeakNameDays;
            cbOnlyToday.Checked = pgmSettings.SpeakOnlyTodaysNameDay;
            cbHideSettings.Checked = pgmSettings.HideSettings;
            cbUseCaptions.Checked = pgmSettings.UseCaption;
            cbUseTypes.Checked = pgmSettings.UseTypes;

            cbShowNavigationWindow.Checked = pgmSettings.ShowNavigationWindow;

            // The Allmänt tab is inserted as the first tab or removed. The IndexOf checks stop
            // repeated calls from adding it twice or removing it when it is absent.
            if (pgmSettings.UseAdvancedSettings)
            {
                if (tcMain.TabPages.IndexOf(tpCommon) == -1)
                    tcMain.TabPages.Insert(0, tpCommon);
            }
            else
            {
                if (tcMain.TabPages.IndexOf(tpCommon) != -1)
                    tcMain.TabPages.Remove(tpCommon);
            }

            lblAudioRecorder.Text = pgmSettings.AudioRecorderPath;

            cbUseBraille.Checked = pgmSettings.UseBraille;
            cbUseNumbers.Checked = pgmSettings.UseNumbers;

            lblPrinter.Text = pgmSettings.PrinterName;
            lblBraille.Text = pgmSettings.BraillePrinterName;

            // Checking one radio button clears its partner, and both raise
            // RBPortrait_CheckedChanged, which stores RBLandscape's state.
            if (pgmSettings.UsePaperLandscape)
                RBLandscape.Checked = true;
            else
                RBPortrait.Checked = true;

            // Any value other than confirm, including unknown values, selects closing the program
            // at once.
            switch (pgmSettings.CloseProgramSetting)
            {
                case CalendarSettings.CloseSetting.cpsConfirmClose:
                    RBConfirmPgmClose.Checked = true;
                    break;
                case CalendarSettings.CloseSetting.cpsCloseInstantly:
                default:
                    RBPgmCloseInstant.Checked = true;
                    break;
            }


            // Unknown values fall back to not shutting the computer down.
            switch (pgmSettings.CloseComputerSetting)
            {
                case CalendarSettings.CloseSetting.cpsConfirmClose:
                    RBCmpCloseConfirm.Checked = true;
                    break;
                case CalendarSettings.CloseSetting.cpsCloseInstantly:
                    RBCmpCloseInstant.Checked = true;
                    break;
                case CalendarSettings.CloseSetting.cpsDontClose:
                default:
                    RBCmpDontClose.Checked = true;
                    break;
            }
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
            // When the window is first shown, the calendar moves to today, replacing the fixed
            // date set in the designer code.
            calendar.ShowToday();
        }

        /// <summary>
        /// Refills the note list for the newly shown date from calendar.GetNotes and selects the
        /// first note. Through SelectedIndexChanged, that selection fills the detail labels. With
        /// no notes, the labels keep the empty captions that ClearAll set.
        /// </summary>
        private void calendar_DateChanged(object sender, DateChangedEventArgs e)
        {
            ArrayList noteList = calendar.GetNotes();

            // BeginUpdate and EndUpdate around the refill make the list redraw once instead of
            // after every added item.
            LBNotes.BeginUpdate();

            ClearAll();

            LBNotes.Items.Clear();
            foreach (Fenvitra.Time.Calendar.Note note in noteList)
                LBNotes.Items.Add(note);

            // Markera första posten i listan (om finns)
            if (LBNotes.Items.Count > 0)
                LBNotes.SelectedIndex = 0;

            LBNotes.EndUpdate();
        }

        /// <summary>
        /// Resets the three detail labels to their captions with no values.
        /// </summary>
        private void ClearAll()
        {
            lblShowAutomatic.Text = resources.GetString("s_ShowAutomatically") + ":";
            lblText.Text = resources.GetString("s_Text") + ":";
            lblStyle.Text = resources.GetString("s_Repeat2") + ":";
        }

        /// <summary>
        /// Shows the selected note's auto-show flag, text and repeat style in the detail labels;
        /// with no selection they are cleared.
        /// </summary>
        private void lbNotes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (LBNotes.SelectedIndex != -1)
            {
                Time.Calendar.Note sn = (Time.Calendar.Note)LBNotes.SelectedItem;

                if (sn.ShowAutomatic)
                    lblShowAutomatic.Text = resources.GetString("s_ShowAutomatically") + ": " + resources.GetString("s_Yes");
                else
                    lblShowAutomatic.Text = resources.GetString("s_ShowAutomatically") + ": " + resources.GetString("s_No");

                lblText.Text = resources.GetString("s_Text") + ":" + sn.text;
                lblStyle.Text = resources.GetString("s_Repeat2") + ":" + Time.Calendar.GetRepeatStyleString(sn);
            }
            else
            {
                ClearAll();
            }
        }

        /// <summary>
        /// Removes the note from the calendar first and then from the list, using the same selected
        /// object for both.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if(LBNotes.SelectedIndex != -1)
            {
                calendar.RemoveNote((Time.Calendar.Note)LBNotes.SelectedItem);
                LBNotes.Items.Remove(LBNotes.SelectedItem);
                CalendarSaved = false;
            }
        }

        /// <summary>
        /// Opens the note dialog for the calendar's current date. Shared by the Add button and the
        /// calendar's double-click; the context menu item reaches it through mnuAddNote_Click.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            frmNewNote2 frmNote = new frmNewNote2(calendar.CurrentDate, resources, language, wsService, WavFilePath, 
                MP3FilePath, PictureBookFilePath, FemaleSoundPath, MaleSoundPath, SamiRecordedSoundsPath, 
                pgmSettings.AudioRecorderPath, braille);

            if (frmNote.ShowDialog() == DialogResult.OK)
            {
                calendar.AddNote(frmNote.Note);
                // Moves to the note's own date, which the user may have changed in the dialog, and
                // then selects the note in the list.
                calendar.ShowDate(frmNote.Note.date);
                LBNotes.SelectedItem = frmNote.Note;
                CalendarSaved = false;
            }
        }

        /// <summary>
        /// Also runs on a double-click in the note list. The dialog receives the selected note; on
        /// OK the calendar swaps the old note object for the dialog's note.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if(LBNotes.SelectedIndex != -1)
            {
                frmNewNote2 frmNote = new frmNewNote2(calendar.CurrentDate, resources, language, wsService, WavFilePath,
                    MP3FilePath, PictureBookFilePath, FemaleSoundPath, MaleSoundPath, SamiRecordedSoundsPath, 
                    pgmSettings.AudioRecorderPath, braille);
                                
                frmNote.Note = (Time.Calendar.Note)LBNotes.SelectedItem;

                if (frmNote.ShowDialog() == DialogResult.OK)
                {
                    // The list item that is still selected identifies the note to replace.
                    calendar.ReplaceNote((Time.Calendar.Note)LBNotes.SelectedItem, frmNote.Note);
                    calendar.ShowDate(frmNote.Note.date);
                    LBNotes.SelectedItem = frmNote.Note;
                    CalendarSaved = false;
                }
            }
        }

        /// <summary>
        /// Writes the notes, then marks the calendar saved, which disables the Save commands, and
        /// records the name, which updates the title. Used by Save, Save As and the constructor.
        /// </summary>
        public void SaveCalendar(Fenvitra.Time.Calendar cal, string filename)
        {
            cal.SaveNotesToFile(filename);
            CalendarSaved = true;
            CalendarFilename = filename;
        }

        /// <summary>
        /// Loads the notes from the file. On success it updates the name and title and marks the
        /// calendar saved.
        /// </summary>
        public void LoadCalendar(Fenvitra.Time.Calendar cal, string filename)
        {
            ClearAll();

            try
            {
                cal.LoadNotesFromFile(filename);
                this.CalendarFilename = filename;
                CalendarSaved = true;
            }
            catch(Exception)
            {
                // Any failure clears the file name, so the next Save is routed to Save As;
                // CalendarSaved is left as it was.
                this.CalendarFilename = "";
            }
        }

        /// <summary>
        /// With no file name, Save becomes a click on Save As, which the user may cancel. Callers
        /// check CalendarSaved afterwards to learn whether anything was written.
        /// </summary>
        private void mnuSave_Click(object sender, EventArgs e)
        {
            if (CalendarFilename.Trim() == "")
                mnuSaveAs.PerformClick();
            else
                SaveCalendar(calendar, CalendarFilename);
        }

        private void mnuSaveAs_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.InitialDirectory = CalendarFilePath;
            
            // Proposes the current file name, or the default name from resources when there is
            // none; only OK writes the file.
            if (CalendarFilename.Trim() == "")
                saveDialog.FileName = resources.GetString("s_CalendarDefaultFilename");
            else
                saveDialog.FileName = CalendarFilename;

            saveDialog.Filter = resources.GetString("s_FormatCalendar");

            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                SaveCalendar(calendar, saveDialog.FileName);
            }
        }

        private void mnuOpen_Click(object sender, EventArgs e)
        {
            // Yes saves first, No discards the changes, and Cancel keeps the current calendar
            // open.
            if (!CalendarSaved)
            {
                DialogResult dr = MessageBox.Show(resources.GetString("s_Q_Save"),
                    resources.GetString("s_ChangesFound"), MessageBoxButtons.YesNoCancel);

                // If Save turns into Save As and that dialog is cancelled, nothing is opened.
                if (dr == DialogResult.Yes)
                {
                    mnuSave.PerformClick();
                    if (!CalendarSaved)
                        return;
                }
                else if(dr == DialogResult.Cancel)
                    return;
            }

            // Cancelling this dialog leaves the current calendar in place, even when it was just
            // saved above.
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.InitialDirectory = CalendarFilePath;
            openDialog.Filter = resources.GetString("s_FormatCalendar");
            if (openDialog.ShowDialog() == DialogResult.OK)
                LoadCalendar(calendar, openDialog.FileName);
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Uses the same unsaved-changes prompt as Open. Afterwards the notes are cleared and the
        /// empty calendar counts as saved with no file name, so the next Save asks for a name.
        /// </summary>
        private void mnuNew_Click(object sender, EventArgs e)
        {
            if (!CalendarSaved)
            {
                DialogResult dr = MessageBox.Show(resources.GetString("s_Q_Save"),
                    resources.GetString("s_ChangesFound"), MessageBoxButtons.YesNoCancel);

                if (dr == DialogResult.Yes)
                {
                    mnuSave.PerformClick();
                    if (!CalendarSaved)
                        return;
                }
                else if (dr == DialogResult.Cancel)
                    return;
            }

            ClearAll();
            CalendarFilename = "";
            CalendarSaved = true;
            calendar.ClearNotes();
        }

        private void mnuPrint_Click(object sender, EventArgs e)
        {
            // The print screen reads the settings file, so it gets the printer chosen in this session.
            Utilities.SaveSettings(pgmSettings, CalendarSettingsFilename);
            frmPrintCalendar frmPrint = new frmPrintCalendar(calendar, resources, CalendarSettingsFilename);
            frmPrint.ShowDialog();
        }

        private void frmCreate_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Settings are saved before the prompt, so they reach disk even when the close is then
            // cancelled. A Cancel, or a Yes whose save does not happen, keeps the form open.
            Utilities.SaveSettings(pgmSettings, CalendarSettingsFilename);
            
            if (!CalendarSaved)
            {
                DialogResult dr = MessageBox.Show(resources.GetString("s_SaveChanges"), 
                    resources.GetString("s_ChangesFound"), MessageBoxButtons.YesNoCancel);
                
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

            // The layout is stored only when the form really closes, to the file the constructor
            // reads it from.
            Utilities.SaveFormSettings(FormSettingsPath + "Calendar" + this.Name + ".dat", this);
        }

        /// <summary>
        /// Starts the colour dialog at the current swatch colour. On OK the new colour goes into
        /// pgmSettings, and SetFormFromSettings repaints both the swatch and the calendar from it.
        /// Also runs when the swatch label itself is clicked.
        /// </summary>
        private void btnSelectedDayColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.Color = lblSelectedDayColor.BackColor;

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                pgmSettings.SelectedDayColor = colorDialog.Color;
                SetFormFromSettings();
            }
        }

        /// <summary>
        /// Same pattern as btnSelectedDayColor_Click, for the colour shown under the mouse pointer.
        /// </summary>
        private void btnHoverColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.Color = lblHoverColor.BackColor;

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                pgmSettings.HoverColor = colorDialog.Color;
                SetFormFromSettings();
            }
        }

        /// <summary>
        /// Stores the choice and reapplies all settings, which recolours the calendar days and
        /// enables or disables the day swatches.
        /// </summary>
        private void cbUseDayColors_CheckedChanged(object sender, EventArgs e)
        {
            pgmSettings.UseDayColors = cbUseDayColors.Checked;
            SetFormFromSettings();
        }

        /// <summary>
        /// One Click handler for all seven day swatches; the sender picks which weekday setting
        /// receives the chosen colour. SetFormFromSettings then recolours the calendar if day
        /// colours are on.
        /// </summary>
        private void lblColor_Click(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;

            ColorDialog colorDialog = new ColorDialog();
            // AnyColor lets the dialog offer every available colour, not only the basic set.
            colorDialog.AnyColor = true;
            colorDialog.Color = lbl.BackColor;

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                lbl.BackColor = colorDialog.Color;

                if (lbl == lblMondayColor)
                    pgmSettings.ColorMonday = colorDialog.Color;
                else if (lbl == lblTuesdayColor)
                    pgmSettings.ColorTuesday = colorDialog.Color;
                else if (lbl == lblWednesdayColor)
                    pgmSettings.ColorWednesday = colorDialog.Color;
                else if (lbl == lblThursdayColor)
                    pgmSettings.ColorThursday = colorDialog.Color;
                else if (lbl == lblFridayColor)
                    pgmSettings.ColorFriday = colorDialog.Color;
                else if (lbl == lblSaturdayColor)
                    pgmSettings.ColorSaturday = colorDialog.Color;
                else if (lbl == lblSundayColor)
                    pgmSettings.ColorSunday = colorDialog.Color;

                SetFormFromSettings();
            }
        }

        /// <summary>
        /// Sets OK as the dialog result before closing. frmCreate_FormClosing still asks about
        /// unsaved changes and may cancel the close.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// After the same save prompt, the file name is cleared and the calendar is marked saved,
        /// so FormClosing does not ask again. A caller that reads CalendarFilename after the form
        /// closes then gets no file name.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (!CalendarSaved)
            {
                DialogResult dr = MessageBox.Show(resources.GetString("s_SaveChanges"),
                    resources.GetString("s_ChangesFound"), MessageBoxButtons.YesNoCancel);

                if (dr == DialogResult.Yes)
                {
                    mnuSave.PerformClick();
                    if (!CalendarSaved)
                        return;
                }
                else if (dr == DialogResult.Cancel)
                    return;
            }

            CalendarFilename = "";
            CalendarSaved = true;
            Close();
        }

        /// <summary>
        /// Walks every section of the text and returns the full path of the first sound file that
        /// does not exist, or an empty string when none is missing. Only MP3 and wave sections are
        /// checked. A name without a colon followed by a backslash counts as relative and is joined
        /// directly onto MP3FilePath or WavFilePath, so those folders need a trailing separator.
        /// For example, bell in an MP3 section becomes MP3FilePath plus bell.mp3, while C:\snd\bell
        /// becomes C:\snd\bell.mp3.
        /// </summary>
        private string TextOK(Text theText)
        {
            for (Section s = theText.GetFirstSection(); s != null; s = theText.GetNextSection())
            {
                string name = s.GetSectionText();
                switch (s.SectionType)
                {
                    case Section.SpecialSectionType.stMP3File:
                        if (name.IndexOf(":\\") == -1) // om inte stor bokstav följt av :\
                            name = MP3FilePath + name + ".mp3";
                        else
                            name = name + ".mp3";
                        if (!File.Exists(name))
                            return name;
                        break;
                    case Section.SpecialSectionType.stWaveFile:
                        if (name.IndexOf(":\\") == -1) // om inte stor bokstav följt av :\
                            name = WavFilePath + name + ".wav";
                        else
                            name = name + ".wav";
                        if (!File.Exists(name))
                            return name;
                        break;
                }
            }

            return "";
        }

        /// <summary>
        /// Checks the caption and then the text of each note in the whole calendar. At the first
        /// missing sound file it reports the path, moves the calendar to that note's date and
        /// selects the note. The success message appears only when nothing is missing.
        /// </summary>
        private void tbCheck_Click(object sender, EventArgs e)
        {
            ArrayList notes = calendar.GetAllNotes();
            bool missingFile = false;

            foreach (Fenvitra.Time.Calendar.Note n in notes)
            {
                // Kolla rubriken
                string theFile = TextOK(new Text(n.caption));

                if (theFile != "")
                {
                    MessageBox.Show(resources.GetString("s_FileNo") + "\n" + theFile);
                    calendar.ShowDate(n.date);
                    LBNotes.SelectedItem = n;
                    missingFile = true;

                    // The break ends the whole scan, so only the first missing file is reported
                    // even when later notes also have missing files.
                    break;
                }

                // Kolla texten
                theFile = TextOK(new Text(n.text));

                if (theFile != "")
                {
                    MessageBox.Show(resources.GetString("s_FileNo") + "\n" + theFile);
                    calendar.ShowDate(n.date);
                    LBNotes.SelectedItem = n;
                    missingFile = true;

                    break;
                }              
            }

            if (!missingFile)
                MessageBox.Show(resources.GetString("s_InfoCorrect2"), resources.GetString("s_InfoCorrect1"));
        }

        private void frmCreate_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees keys first. While the calendar has focus, Left
            // and Right move one day and Up and Down move one week.
            if (calendarFocused)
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

        private void calendar_Leave(object sender, EventArgs e)
        {
            calendarFocused = false;
        }

        private void calendar_Enter(object sender, EventArgs e)
        {
            calendarFocused = true;
        }

        private void mnuAddNote_Click(object sender, EventArgs e)
        {
            btnAdd.PerformClick();
        }

        private void tbHelp_Click(object sender, EventArgs e)
        {
            // Opens the help file through the shell, so the program registered for its file type
            // shows it. A missing file does nothing; a failure to start shows a message.
            if (File.Exists(HelpFile) == true)
            {
                try
                {
                    ProcessStartInfo si = new ProcessStartInfo();
                    si.FileName = HelpFile;
                    FileInfo fi = new FileInfo(HelpFile);
                    si.WorkingDirectory = fi.DirectoryName;
                    Process proc = System.Diagnostics.Process.Start(si);
                }
                catch
                {
                    MessageBox.Show(resources.GetString("s_CouldNotStartProgram"));
                }
            }
        }

        private void cbSpeakDate_CheckedChanged(object sender, EventArgs e)
        {
            // The year option matters only when the date is spoken, so it is enabled together with
            // the date option.
            cbSpeakYear.Enabled = cbSpeakDate.Checked;
            pgmSettings.SpeakDate = cbSpeakDate.Checked;
        }

        private void cbSpeakYear_CheckedChanged(object sender, EventArgs e)
        {
            pgmSettings.SpeakYear = cbSpeakYear.Checked;
        }

        private void cbSpeakNameDays_CheckedChanged(object sender, EventArgs e)
        {
            // Likewise, the today-only option is enabled only while name days are spoken.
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

        /// <summary>
        /// Entry for the sound lists: ToString returns the name, which the list box displays, and
        /// the index is the beep number to play.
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

        private void btnToList_Click(object sender, EventArgs e)
        {
            if (lbAllSounds.SelectedIndex != -1)
            {
                // Copies the selected sound into the used list; the same sound may be added more
                // than once.
                lbUsedSounds.Items.Add(lbAllSounds.SelectedItem);
            }
        }

        private void btnListen_Click(object sender, EventArgs e)
        {
            // Plays every used sound in list order with a 100 ms pause after each. Thread.Sleep
            // runs on the UI thread, so the form does not respond until all the sounds have
            // played.
            foreach (SoundListItem i in lbUsedSounds.Items)
            {
                wsService.PlayBeep(i.index);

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
            // Opens frmShowCalendar2 non-modally on the current file name, passing on this form's
            // paths and settings file.
            frmShowCalendar2 frmShow = new frmShowCalendar2(CalendarFilename, resources, language, wsService, 
                SamiRecordedSoundsPath, PictureBookFilePath, FemaleSoundPath, MaleSoundPath, WavFilePath, MP3FilePath, 
                FormSettingsPath, CalendarSettingsFilename, HelpFile, "", CalendarFilePath, TalkSettingsFilename);
            
            frmShow.Show();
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
            // Lets the user pick the audio recorder program, starting in the application folder.
            // The label shows the chosen file, and the setting stores its path.
            OpenFileDialog open = new OpenFileDialog();
            open.Filter = resources.GetString("s_FormatPgm");
            open.InitialDirectory = System.Windows.Forms.Application.StartupPath;

            if (open.ShowDialog() == DialogResult.OK)
            {
                SetFilepath(lblAudioRecorder, open.FileName);
                pgmSettings.AudioRecorderPath = open.FileName;
            }
        }

        // Visar sökvägen i etiketten, avkortad till filnamnet om den inte får plats.
        private void SetFilepath(Label lbl, string path)
        {
            // A path that does not exist clears the label's text, Tag and tooltip.
            if (File.Exists(path) == false)
            {
                lbl.Tag = null;
                lbl.Text = "";
                toolTip.SetToolTip(lbl, "");
            }
            else
            {
                FileInfo fi = new FileInfo(path);

                // Tag keeps the full path even when the visible text is shortened.
                lbl.Tag = path;
                lbl.Text = path;

                // The label's Width follows its text, because AutoSize is on. The text is
                // shortened when the label's right edge plus the button's left margin goes past
                // the panel's width. With the label at 222, a 4-pixel margin and a 582-pixel
                // panel, any text wider than 356 pixels is replaced by ...\ followed by the file
                // name.
                if (lbl.Left + lbl.Width + btnAudioRecorderPath.Left > pnlCB.Width)
                    lbl.Text = "...\\" + fi.Name;

                toolTip.SetToolTip(lbl, fi.FullName);
            }
        }

        private void btnWinspeech_Click_1(object sender, EventArgs e)
        {
            // Opens the speech engine's settings for the talk settings file.
            wsService.ShowWinspeechSettings(TalkSettingsFilename);
        }

        private void cbUseBraille_CheckedChanged_1(object sender, EventArgs e)
        {
            // Number input depends on braille input, so the one value both stores UseBraille and
            // enables cbUseNumbers.
            pgmSettings.UseBraille = cbUseNumbers.Enabled = cbUseBraille.Checked;
        }

        private void cbUseNumbers_CheckedChanged(object sender, EventArgs e)
        {
            pgmSettings.UseNumbers = cbUseNumbers.Checked;
        }

        /// <summary>
        /// Shared by the printer and braille printer buttons; the sender picks which label fills
        /// the dialog and which receives the choice. Any result other than Cancel counts as a
        /// choice. Afterwards both names are written to the settings, whichever button was used.
        /// </summary>
        private void btnPrinter_Click(object sender, EventArgs e)
        {
            frmSelectPrinter frmDialog = new frmSelectPrinter(true, resources, language);
            string selectedPath = "";

            if (sender == btnPrinter)
                selectedPath = lblPrinter.Text;
            else if (sender == btnBraille)
                selectedPath = lblBraille.Text;

            if (frmDialog.ShowDialog(selectedPath) != DialogResult.Cancel)
            {
                if (sender == btnPrinter)
                {
                    lblPrinter.Text = frmDialog.SelectedPrinter;
                }
                else if (sender == btnBraille)
                    lblBraille.Text = frmDialog.SelectedPrinter;
            }

            pgmSettings.PrinterName = lblPrinter.Text;
            pgmSettings.BraillePrinterName = lblBraille.Text;
        }

        private void btnClearPrinter_Click(object sender, EventArgs e)
        {
            // Clears the printer choice both on screen and in the settings.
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
            // Both orientation buttons use this handler, and it reads RBLandscape, so the stored
            // value is the same whichever button raised it.
            pgmSettings.UsePaperLandscape = RBLandscape.Checked;
        }

        private void RBPgm_CheckedChanged(object sender, EventArgs e)
        {
            // A change raises this once for the button being cleared and once for the one being
            // checked. Each call stores whichever button is checked at that moment, so the final
            // value follows the checked button.
            if (RBPgmCloseInstant.Checked)
                pgmSettings.CloseProgramSetting = CalendarSettings.CloseSetting.cpsCloseInstantly;
            else if (RBConfirmPgmClose.Checked)
                pgmSettings.CloseProgramSetting = CalendarSettings.CloseSetting.cpsConfirmClose;
        }

        private void RBCmp_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern as the program close options, for the three computer shutdown options.
            if (RBCmpCloseConfirm.Checked)
                pgmSettings.CloseComputerSetting = CalendarSettings.CloseSetting.cpsConfirmClose;
            else if (RBCmpCloseInstant.Checked)
                pgmSettings.CloseComputerSetting = CalendarSettings.CloseSetting.cpsCloseInstantly;
            else if (RBCmpDontClose.Checked)
                pgmSettings.CloseComputerSetting = CalendarSettings.CloseSetting.cpsDontClose;
        }

        private void cbShowNavigationWindow_CheckedChanged(object sender, EventArgs e)
        {
            pgmSettings.ShowNavigationWindow = cbShowNavigationWindow.Checked;
        }
	}
}
