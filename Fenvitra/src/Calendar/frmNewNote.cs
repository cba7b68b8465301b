/*
 * Runs a Windows Forms dialog for writing a calendar note, giving spoken, sound-file and braille
 * feedback for each key. A caller constructs the form with a date, the speech and braille services
 * and several folder paths, may assign Note to load an existing note into the controls, shows the
 * form modally and, after an OK result, reads Note back. btnOK_Click replaces that note with a new
 * one built from the controls. Text-box keys go through KeyDown, KeyPress and KeyUp in turn:
 * KeyDown stores state in fields (the character about to be deleted, whether a numeric-pad key was
 * used), and the later handlers read it, with KeyUp speaking after the box has changed. The WAV
 * and MP3 buttons insert bracketed file references at the caret position saved when the text box
 * lost focus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.IO;

namespace Fenvitra.Calendar
{
    /// <summary>
    /// Nearly every key and mouse handler returns at once when wsService is null, so the form then
    /// reacts to keys as a plain editor. The braille branches run only when a BrailleService was
    /// passed in.
    /// </summary>
    public class frmNewNote : Form
    {
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Button btnRecord;
        private System.Windows.Forms.GroupBox GBRepeatStyle;
        private System.Windows.Forms.RadioButton RBYearly;
        private System.Windows.Forms.RadioButton RBMonthly;
        private System.Windows.Forms.RadioButton RBWeekly;
        private System.Windows.Forms.RadioButton RBDaily;
        private System.Windows.Forms.RadioButton RBOnce;
        private System.Windows.Forms.RichTextBox RTBText;
        private System.Windows.Forms.Button btnMP3;
        private System.Windows.Forms.Button btnWAV;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblDate;
        /// <summary>
        /// Hidden media player used only to play per-letter and confirmation sound files;
        /// successive sounds stop the previous one before starting.
        /// </summary>
        private AxWMPLib.AxWindowsMediaPlayer wmPlayer;
        private System.Windows.Forms.Label lblDateVal;
        private System.Windows.Forms.CheckBox cbShowAutomatic;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Button btnInsertPicturebook;
        private System.Windows.Forms.CheckBox cbBirthDay;
        private System.Windows.Forms.NumericUpDown nudBirthday;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;

        private IContainer components = null;

        /// <summary>
        /// Source of every localized caption, message and spoken word used by SetStrings, the
        /// message boxes and the speech calls.
        /// </summary>
        public ResourceManager resources;
        /// <summary>
        /// Set by RTBText_KeyDown when a numeric-pad digit or operator key is pressed while number
        /// speaking is on. RTBText_KeyPress reads it to drop the character that key would type,
        /// then clears it.
        /// </summary>
        private System.Boolean numkeyPressed = false;
        /// <summary>
        /// Text box that most recently lost focus, recorded by control_Leave. The WAV and MP3
        /// buttons insert into it and do nothing while it is still null. Only RTBText's Leave event
        /// is wired to that handler.
        /// </summary>
        private System.Windows.Forms.TextBoxBase tbb = null;
        /// <summary>
        /// Caret index of tbb at the moment it lost focus. Clicking a file button takes focus away
        /// first, so this is where the inserted reference goes.
        /// </summary>
        private int textPosition = 0;


        /// <summary>
        /// Holds either the note assigned by the caller or, after OK, the new note built from the
        /// controls.
        /// </summary>
        private Fenvitra.Time.Calendar.Note note;
        /// <summary>
        /// Assigning a non-null note copies its fields into the controls. Assigning null stores
        /// null but leaves the controls as they were.
        /// </summary>
        public Fenvitra.Time.Calendar.Note Note
        {
            get { return note; }
            set
            {
                note = value;
                if (note != null)
                {
                    // The date is kept in Tag as a DateTime as well as shown as text, because
                    // btnOK_Click reads it back from Tag rather than parsing the label.
                    lblDateVal.Text = note.date.ToShortDateString();
                    lblDateVal.Tag = note.date;
                    RTBText.Text = note.text;

                    // Checking one radio button unchecks the others in GBRepeatStyle. Checking
                    // RBYearly also runs RBYearly_CheckedChanged, which enables the birthday
                    // controls and forces cbShowAutomatic on. The next statement then sets
                    // cbShowAutomatic from the note, so the note's value wins only because it
                    // comes after this switch. A style not listed here leaves the current
                    // selection.
                    switch (note.repeatStyle)
                    {
                        case Fenvitra.Time.Calendar.RepeatStyle.none: RBOnce.Checked = true; break;
                        case Fenvitra.Time.Calendar.RepeatStyle.daily: RBDaily.Checked = true; break;
                        case Fenvitra.Time.Calendar.RepeatStyle.weekly: RBWeekly.Checked = true; break;
                        case Fenvitra.Time.Calendar.RepeatStyle.monthly: RBMonthly.Checked = true; break;
                        case Fenvitra.Time.Calendar.RepeatStyle.yearly: RBYearly.Checked = true; break;
                    }
                    cbShowAutomatic.Checked = note.ShowAutomatic;
                    cbBirthDay.Checked = note.IsBirthday;
                    // A birth year outside the spinner's 1850–2010 range (0 for notes saved before
                    // the field existed) keeps the spinner's default instead of throwing.
                    if (note.Birthyear >= nudBirthday.Minimum && note.Birthyear <= nudBirthday.Maximum)
                        nudBirthday.Value = Convert.ToInt32(note.Birthyear);
                    txtName.Text = note.Name;

                
                }
            }
        }

        /// <summary>
        /// Speech service shared with the rest of the program. When it is null, every key and mouse
        /// handler returns before any speech, sound or braille work.
        /// </summary>
        public Communication.WinSpeechService2 wsService;
        private string language;
        /// <summary>
        /// Built in the constructor from wsService, resources and language. Most announcements go
        /// through it, though several navigation and braille paths call wsService.Speak directly.
        /// </summary>
        private SpeakService speakService;
        /// <summary>
        /// Folders passed in by the caller: starting folders for the file dialogs, the folders
        /// holding per-letter sound files, and the path of the recorder program.
        /// </summary>
        private string SamiRecordedSoundsPath;
        private string WavFilePath,
                       MP3FilePath,
                       PictureBookFilePath,
                       FemaleSoundPath,
                       MaleSoundPath,
                       AudioRecorderPath;

        /// <summary>
        /// Character removed by the last Delete or Backspace. RTBText_KeyDown captures it before
        /// the box deletes it, so that RTBText_KeyUp can announce it afterwards. '\0' means there
        /// was nothing to delete: the caret was at the end of the text for Delete, or at its start
        /// for Backspace.
        /// </summary>
        private char charDeleted;

        /// <summary>
        /// When not null, keys are treated as braille chord input. KeyDown feeds input keys to it,
        /// KeyPress suppresses the typed characters, and KeyUp asks it for the finished character
        /// and inserts that character itself.
        /// </summary>
        private BrailleService braille;


        /// <summary>
        /// Disposes the component container only when called for managed cleanup, then lets the
        /// base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three docked panels: the top one holds the date label and file buttons, the main
        /// one the note text and repeat options, the bottom one OK and Cancel. Several defaults set
        /// here matter to the handlers. RBOnce starts checked, the birthday controls start
        /// disabled, btnRecord and wmPlayer are hidden, and btnCancel returns DialogResult.Cancel.
        /// KeyPreview lets the form's key handlers see keys before the focused control does.
        /// SetStrings later replaces most of the Swedish captions.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResources = new System.ComponentModel.ComponentResourceManager(typeof(frmNewNote));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.cbShowAutomatic = new System.Windows.Forms.CheckBox();
            this.GBRepeatStyle = new System.Windows.Forms.GroupBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.nudBirthday = new System.Windows.Forms.NumericUpDown();
            this.cbBirthDay = new System.Windows.Forms.CheckBox();
            this.RBYearly = new System.Windows.Forms.RadioButton();
            this.RBMonthly = new System.Windows.Forms.RadioButton();
            this.RBWeekly = new System.Windows.Forms.RadioButton();
            this.RBDaily = new System.Windows.Forms.RadioButton();
            this.RBOnce = new System.Windows.Forms.RadioButton();
            this.RTBText = new System.Windows.Forms.RichTextBox();
            this.wmPlayer = new AxWMPLib.AxWindowsMediaPlayer();
            this.lblDateVal = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnInsertPicturebook = new System.Windows.Forms.Button();
            this.btnWAV = new System.Windows.Forms.Button();
            this.btnRecord = new System.Windows.Forms.Button();
            this.btnMP3 = new System.Windows.Forms.Button();
            this.pnlMain.SuspendLayout();
            this.GBRepeatStyle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBirthday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wmPlayer)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.cbShowAutomatic);
            this.pnlMain.Controls.Add(this.GBRepeatStyle);
            this.pnlMain.Controls.Add(this.RTBText);
            this.pnlMain.Controls.Add(this.wmPlayer);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 59);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(518, 443);
            this.pnlMain.TabIndex = 0;
            // 
            // cbShowAutomatic
            // 
            this.cbShowAutomatic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbShowAutomatic.AutoSize = true;
            this.cbShowAutomatic.Location = new System.Drawing.Point(6, 215);
            this.cbShowAutomatic.Name = "cbShowAutomatic";
            this.cbShowAutomatic.Size = new System.Drawing.Size(143, 22);
            this.cbShowAutomatic.TabIndex = 1;
            this.cbShowAutomatic.Text = "Visa automatiskt";
            this.cbShowAutomatic.UseVisualStyleBackColor = true;
            this.cbShowAutomatic.Enter += new System.EventHandler(this.ControlEnter);
            this.cbShowAutomatic.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ControlMouseDown);
            this.cbShowAutomatic.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.cbShowAutomatic.MouseHover += new System.EventHandler(this.ControlMouseHover);
            // 
            // GBRepeatStyle
            // 
            this.GBRepeatStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.GBRepeatStyle.Controls.Add(this.txtName);
            this.GBRepeatStyle.Controls.Add(this.lblName);
            this.GBRepeatStyle.Controls.Add(this.nudBirthday);
            this.GBRepeatStyle.Controls.Add(this.cbBirthDay);
            this.GBRepeatStyle.Controls.Add(this.RBYearly);
            this.GBRepeatStyle.Controls.Add(this.RBMonthly);
            this.GBRepeatStyle.Controls.Add(this.RBWeekly);
            this.GBRepeatStyle.Controls.Add(this.RBDaily);
            this.GBRepeatStyle.Controls.Add(this.RBOnce);
            this.GBRepeatStyle.Location = new System.Drawing.Point(6, 243);
            this.GBRepeatStyle.Name = "GBRepeatStyle";
            this.GBRepeatStyle.Size = new System.Drawing.Size(509, 194);
            this.GBRepeatStyle.TabIndex = 3;
            this.GBRepeatStyle.TabStop = false;
            this.GBRepeatStyle.Text = " Upprepa ";
            // 
            // txtName
            // 
            this.txtName.Enabled = false;
            this.txtName.Location = new System.Drawing.Point(81, 162);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(163, 26);
            this.txtName.TabIndex = 10;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Enabled = false;
            this.lblName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.Location = new System.Drawing.Point(22, 165);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(53, 18);
            this.lblName.TabIndex = 9;
            this.lblName.Text = "Namn:";
            // 
            // nudBirthday
            // 
            this.nudBirthday.Enabled = false;
            this.nudBirthday.Location = new System.Drawing.Point(185, 132);
            this.nudBirthday.Maximum = new decimal(new int[] {
            2010,
            0,
            0,
            0});
            this.nudBirthday.Minimum = new decimal(new int[] {
            1850,
            0,
            0,
            0});
            this.nudBirthday.Name = "nudBirthday";
            this.nudBirthday.Size = new System.Drawing.Size(59, 26);
            this.nudBirthday.TabIndex = 8;
            this.nudBirthday.Value = new decimal(new int[] {
            1990,
            0,
            0,
            0});
            // 
            // cbBirthDay
            // 
            this.cbBirthDay.AutoSize = true;
            this.cbBirthDay.Enabled = false;
            this.cbBirthDay.Location = new System.Drawing.Point(25, 133);
            this.cbBirthDay.Name = "cbBirthDay";
            this.cbBirthDay.Size = new System.Drawing.Size(111, 17);
            this.cbBirthDay.TabIndex = 7;
            this.cbBirthDay.Text = "Födelsedag, född:";
            this.cbBirthDay.UseVisualStyleBackColor = true;
            this.cbBirthDay.CheckedChanged += new System.EventHandler(this.cbBirthDay_CheckedChanged);
            // 
            // RBYearly
            // 
            this.RBYearly.AutoSize = true;
            this.RBYearly.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RBYearly.Location = new System.Drawing.Point(14, 109);
            this.RBYearly.Name = "RBYearly";
            this.RBYearly.Size = new System.Drawing.Size(80, 22);
            this.RBYearly.TabIndex = 6;
            this.RBYearly.Tag = "";
            this.RBYearly.Text = "Varje år";
            this.RBYearly.UseVisualStyleBackColor = true;
            this.RBYearly.CheckedChanged += new System.EventHandler(this.RBYearly_CheckedChanged);
            this.RBYearly.Enter += new System.EventHandler(this.ControlEnter);
            this.RBYearly.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ControlMouseDown);
            this.RBYearly.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.RBYearly.MouseHover += new System.EventHandler(this.ControlMouseHover);
            // 
            // RBMonthly
            // 
            this.RBMonthly.AutoSize = true;
            this.RBMonthly.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RBMonthly.Location = new System.Drawing.Point(14, 88);
            this.RBMonthly.Name = "RBMonthly";
            this.RBMonthly.Size = new System.Drawing.Size(114, 22);
            this.RBMonthly.TabIndex = 5;
            this.RBMonthly.Tag = "";
            this.RBMonthly.Text = "Varje månad";
            this.RBMonthly.UseVisualStyleBackColor = true;
            this.RBMonthly.Enter += new System.EventHandler(this.ControlEnter);
            this.RBMonthly.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ControlMouseDown);
            this.RBMonthly.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.RBMonthly.MouseHover += new System.EventHandler(this.ControlMouseHover);
            // 
            // RBWeekly
            // 
            this.RBWeekly.AutoSize = true;
            this.RBWeekly.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RBWeekly.Location = new System.Drawing.Point(14, 67);
            this.RBWeekly.Name = "RBWeekly";
            this.RBWeekly.Size = new System.Drawing.Size(107, 22);
            this.RBWeekly.TabIndex = 4;
            this.RBWeekly.Tag = "";
            this.RBWeekly.Text = "Varje vecka";
            this.RBWeekly.UseVisualStyleBackColor = true;
            this.RBWeekly.Enter += new System.EventHandler(this.ControlEnter);
            this.RBWeekly.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ControlMouseDown);
            this.RBWeekly.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.RBWeekly.MouseHover += new System.EventHandler(this.ControlMouseHover);
            // 
            // RBDaily
            // 
            this.RBDaily.AutoSize = true;
            this.RBDaily.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RBDaily.Location = new System.Drawing.Point(14, 46);
            this.RBDaily.Name = "RBDaily";
            this.RBDaily.Size = new System.Drawing.Size(93, 22);
            this.RBDaily.TabIndex = 3;
            this.RBDaily.Tag = "";
            this.RBDaily.Text = "Varje dag";
            this.RBDaily.UseVisualStyleBackColor = true;
            this.RBDaily.CheckedChanged += new System.EventHandler(this.RBDaily_CheckedChanged);
            this.RBDaily.Enter += new System.EventHandler(this.ControlEnter);
            this.RBDaily.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ControlMouseDown);
            this.RBDaily.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.RBDaily.MouseHover += new System.EventHandler(this.ControlMouseHover);
            // 
            // RBOnce
            // 
            this.RBOnce.AutoSize = true;
            this.RBOnce.Checked = true;
            this.RBOnce.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RBOnce.Location = new System.Drawing.Point(14, 25);
            this.RBOnce.Name = "RBOnce";
            this.RBOnce.Size = new System.Drawing.Size(84, 22);
            this.RBOnce.TabIndex = 2;
            this.RBOnce.TabStop = true;
            this.RBOnce.Tag = "";
            this.RBOnce.Text = "En gång";
            this.RBOnce.UseVisualStyleBackColor = true;
            this.RBOnce.Enter += new System.EventHandler(this.ControlEnter);
            this.RBOnce.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ControlMouseDown);
            this.RBOnce.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.RBOnce.MouseHover += new System.EventHandler(this.ControlMouseHover);
            // 
            // RTBText
            // 
            this.RTBText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.RTBText.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RTBText.Location = new System.Drawing.Point(7, 6);
            this.RTBText.Name = "RTBText";
            this.RTBText.Size = new System.Drawing.Size(508, 203);
            this.RTBText.TabIndex = 0;
            this.RTBText.Text = "";
            this.RTBText.Enter += new System.EventHandler(this.ControlEnter);
            this.RTBText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RTBText_KeyDown);
            this.RTBText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RTBText_KeyPress);
            this.RTBText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RTBText_KeyUp);
            this.RTBText.Leave += new System.EventHandler(this.control_Leave);
            this.RTBText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ControlMouseDown);
            this.RTBText.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.RTBText.MouseHover += new System.EventHandler(this.ControlMouseHover);
            // 
            // wmPlayer
            // 
            this.wmPlayer.Enabled = true;
            this.wmPlayer.Location = new System.Drawing.Point(58, 162);
            this.wmPlayer.Name = "wmPlayer";
            this.wmPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(componentResources.GetObject("wmPlayer.OcxState")));
            this.wmPlayer.Size = new System.Drawing.Size(75, 23);
            this.wmPlayer.TabIndex = 12;
            this.wmPlayer.Visible = false;
            // 
            // lblDateVal
            // 
            this.lblDateVal.AutoSize = true;
            this.lblDateVal.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateVal.Location = new System.Drawing.Point(67, 9);
            this.lblDateVal.Name = "lblDateVal";
            this.lblDateVal.Size = new System.Drawing.Size(81, 19);
            this.lblDateVal.TabIndex = 13;
            this.lblDateVal.Text = "20090107";
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(3, 9);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(58, 18);
            this.lblDate.TabIndex = 11;
            this.lblDate.Text = "Datum:";
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.Location = new System.Drawing.Point(2, 33);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(39, 18);
            this.lblText.TabIndex = 3;
            this.lblText.Text = "Text:";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 502);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(518, 41);
            this.pnlBottom.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(297, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(106, 29);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Avbryt";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Enter += new System.EventHandler(this.ControlEnter);
            this.btnCancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ControlMouseDown);
            this.btnCancel.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.btnCancel.MouseHover += new System.EventHandler(this.ControlMouseHover);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Location = new System.Drawing.Point(409, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(106, 29);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK.Enter += new System.EventHandler(this.ControlEnter);
            this.btnOK.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ControlMouseDown);
            this.btnOK.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.btnOK.MouseHover += new System.EventHandler(this.ControlMouseHover);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnInsertPicturebook);
            this.pnlTop.Controls.Add(this.lblDate);
            this.pnlTop.Controls.Add(this.lblDateVal);
            this.pnlTop.Controls.Add(this.lblText);
            this.pnlTop.Controls.Add(this.btnWAV);
            this.pnlTop.Controls.Add(this.btnRecord);
            this.pnlTop.Controls.Add(this.btnMP3);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(518, 59);
            this.pnlTop.TabIndex = 2;
            // 
            // btnInsertPicturebook
            // 
            this.btnInsertPicturebook.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInsertPicturebook.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInsertPicturebook.Image = global::Fenvitra.Properties.Resources.Control_PictureBox;
            this.btnInsertPicturebook.Location = new System.Drawing.Point(329, 33);
            this.btnInsertPicturebook.Name = "btnInsertPicturebook";
            this.btnInsertPicturebook.Size = new System.Drawing.Size(23, 23);
            this.btnInsertPicturebook.TabIndex = 14;
            this.btnInsertPicturebook.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnInsertPicturebook.UseVisualStyleBackColor = true;
            this.btnInsertPicturebook.Click += new System.EventHandler(this.btnInsertPicturebook_Click);
            this.btnInsertPicturebook.Enter += new System.EventHandler(this.ControlEnter);
            this.btnInsertPicturebook.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ControlMouseDown);
            this.btnInsertPicturebook.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.btnInsertPicturebook.MouseHover += new System.EventHandler(this.ControlMouseHover);
            // 
            // btnWAV
            // 
            this.btnWAV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWAV.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnWAV.Image = ((System.Drawing.Image)(componentResources.GetObject("btnWAV.Image")));
            this.btnWAV.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnWAV.Location = new System.Drawing.Point(358, 33);
            this.btnWAV.Name = "btnWAV";
            this.btnWAV.Size = new System.Drawing.Size(57, 23);
            this.btnWAV.TabIndex = 4;
            this.btnWAV.Text = "WAV";
            this.btnWAV.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnWAV.UseVisualStyleBackColor = true;
            this.btnWAV.Click += new System.EventHandler(this.btnWAV_Click);
            this.btnWAV.Enter += new System.EventHandler(this.ControlEnter);
            this.btnWAV.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ControlMouseDown);
            this.btnWAV.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.btnWAV.MouseHover += new System.EventHandler(this.ControlMouseHover);
            // 
            // btnRecord
            // 
            this.btnRecord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRecord.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRecord.Image = global::Fenvitra.Properties.Resources.Ljudinsp;
            this.btnRecord.Location = new System.Drawing.Point(484, 29);
            this.btnRecord.Name = "btnRecord";
            this.btnRecord.Size = new System.Drawing.Size(30, 30);
            this.btnRecord.TabIndex = 9;
            this.btnRecord.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRecord.UseVisualStyleBackColor = true;
            this.btnRecord.Visible = false;
            this.btnRecord.Click += new System.EventHandler(this.btnRecord_Click);
            // 
            // btnMP3
            // 
            this.btnMP3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMP3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMP3.Image = ((System.Drawing.Image)(componentResources.GetObject("btnMP3.Image")));
            this.btnMP3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMP3.Location = new System.Drawing.Point(421, 33);
            this.btnMP3.Name = "btnMP3";
            this.btnMP3.Size = new System.Drawing.Size(57, 23);
            this.btnMP3.TabIndex = 5;
            this.btnMP3.Text = "MP3";
            this.btnMP3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnMP3.UseVisualStyleBackColor = true;
            this.btnMP3.Click += new System.EventHandler(this.btnMP3_Click);
            this.btnMP3.Enter += new System.EventHandler(this.ControlEnter);
            this.btnMP3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ControlMouseDown);
            this.btnMP3.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.btnMP3.MouseHover += new System.EventHandler(this.ControlMouseHover);
            // 
            // frmNewNote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(518, 543);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmNewNote";
            this.Text = "Skapa anteckning";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmNewN_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmNewN_KeyUp);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.GBRepeatStyle.ResumeLayout(false);
            this.GBRepeatStyle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBirthday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wmPlayer)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);
        }


        /// <summary>
        /// Opens the dialog for today's date by chaining to the full constructor.
        /// </summary>
        public frmNewNote(ResourceManager resources, string language, Communication.WinSpeechService2 wsService, string wavFilePath, string mP3FilePath, string pictureBookFilePath, string femaleSoundPath, string maleSoundPath, string samiRecordedSoundsPath, string audioRecorderPath, BrailleService braille)
            : this(DateTime.Today, resources, language, wsService, wavFilePath, mP3FilePath, pictureBookFilePath, femaleSoundPath, maleSoundPath, samiRecordedSoundsPath, audioRecorderPath, braille)
        {
        }

        /// <summary>
        /// Order matters here. speakService is created before InitializeComponent. SetStrings runs
        /// last, so its localized captions replace the defaults and its label layout uses the final
        /// control sizes.
        /// </summary>
        public frmNewNote(System.DateTime date, ResourceManager resources, string language, Communication.WinSpeechService2 wsService, string wavFilePath, string mP3FilePath, string pictureBookFilePath, string femaleSoundPath, string maleSoundPath, string samiRecordedSoundsPath, string audioRecorderPath, BrailleService braille)
        {
            this.resources = resources;
            this.wsService = wsService;
            this.language = language;
            this.WavFilePath = wavFilePath;
            this.MP3FilePath = mP3FilePath;
            this.PictureBookFilePath = pictureBookFilePath;
            this.FemaleSoundPath = femaleSoundPath;
            this.MaleSoundPath = maleSoundPath;
            this.SamiRecordedSoundsPath = samiRecordedSoundsPath;
            this.AudioRecorderPath = audioRecorderPath;

            this.braille = braille;


            this.speakService = new SpeakService(wsService, resources, language);

            InitializeComponent();

            // The colour at pixel (1,1) of the WAV icon is treated as its background and made
            // transparent. The MP3 button then shares that same converted bitmap instead of
            // keeping its own image.
            Bitmap bmp;
            bmp = new Bitmap(btnWAV.Image);
            bmp.MakeTransparent(bmp.GetPixel(1, 1));
            btnWAV.Image = bmp;
            btnMP3.Image = btnWAV.Image;

            // The picture-book icon uses magenta as its transparent colour.
            bmp = new Bitmap(btnInsertPicturebook.Image);
            bmp.MakeTransparent(Color.Magenta);
            btnInsertPicturebook.Image = bmp;

            // Tag holds the DateTime that btnOK_Click reads back. A later Note assignment
            // overwrites both the text and the Tag.
            lblDateVal.Text = date.ToShortDateString();
            lblDateVal.Tag = date;

            this.SetStrings();
        }


        /// <summary>
        /// Loads the visible captions from resources; lblName keeps its default caption. The date
        /// value label is placed right after the date caption and sized to the rest of the form
        /// width, minus the caption's left offset on both sides. For a form 534 pixels wide with
        /// the caption at left 3 and width 58, that gives 534 - 58 - 6 = 470.
        /// </summary>
        private void SetStrings()
        {
            this.Text = resources.GetString("s_Cal");
            lblDate.Text = resources.GetString("s_Date") + ":";
            lblText.Text = resources.GetString("s_Text") + ":";
            lblDateVal.Width = this.Width - lblDate.Width - (lblDate.Left * 2);
            lblDateVal.Left = lblDate.Left + lblDate.Width;
            GBRepeatStyle.Text = " " + resources.GetString("s_Repeat2") + " ";
            RBOnce.Text = resources.GetString("s_Once");
            RBDaily.Text = resources.GetString("s_EveryDay");
            RBWeekly.Text = resources.GetString("s_EveryWeek");
            RBMonthly.Text = resources.GetString("s_EveryMonth");
            RBYearly.Text = resources.GetString("s_EveryYear");
            cbShowAutomatic.Text = resources.GetString("s_ShowAutomatically");
            btnOK.Text = resources.GetString("s_U_OK");
            btnCancel.Text = resources.GetString("s_U_Cancel");
            cbBirthDay.Text = resources.GetString("s_BirthdayBorn");
        }

        /// <summary>
        /// Returns the displayed line holding the caret, found from screen positions. It takes the
        /// caret's y coordinate, uses the character nearest x = 1 on that row as the start, and the
        /// character nearest the right edge as the end. Because it works on positions, a wrapped
        /// paragraph counts as several lines.
        /// </summary>
        public static string GetLine(TextBoxBase rtb)
        {
            Point Point = rtb.GetPositionFromCharIndex(rtb.SelectionStart);
            int LineStart = rtb.GetCharIndexFromPosition(new Point(1, Point.Y));
            int LineEnd = rtb.GetCharIndexFromPosition(new Point(rtb.Width, Point.Y));
            return rtb.Text.Substring(LineStart, LineEnd - LineStart);
        }

        /// <summary>
        /// Uses the same line start as GetLine but ends at index, giving the part of the caret's
        /// line before index. An index before that line start makes the length negative, and
        /// Substring throws.
        /// </summary>
        public static string GetLineLeftOfIndex(TextBoxBase rtb, int index)
        {
            Point Point = rtb.GetPositionFromCharIndex(rtb.SelectionStart);
            int LineStart = rtb.GetCharIndexFromPosition(new Point(1, Point.Y));
            int LineEnd = index;
            return rtb.Text.Substring(LineStart, LineEnd - LineStart);
        }

        /// <summary>
        /// Mirror of GetLineLeftOfIndex: runs from index up to the character nearest the right edge
        /// of the caret's displayed line.
        /// </summary>
        public static string GetLineRightOfIndex(TextBoxBase rtb, int index)
        {
            Point Point = rtb.GetPositionFromCharIndex(rtb.SelectionStart);
            int LineStart = index;
            int LineEnd = rtb.GetCharIndexFromPosition(new Point(rtb.Width, Point.Y));
            return rtb.Text.Substring(LineStart, LineEnd - LineStart);
        }



        /// <summary>
        /// Switches to voice 1 or voice 2 only when wsService is not already on it, so repeated
        /// calls have no further effect.
        /// </summary>
        private void ChangeVoice(bool changeToVoiceOne)
        {
            if (changeToVoiceOne)
            {
                if (wsService.SecondVoiceActive)
                    wsService.ChangeVoice(1);
            }
            else
            {
                if (!wsService.SecondVoiceActive)
                    wsService.ChangeVoice(2);
            }
        }

        #region Form-events

        #region Keyboard

        #region Buttons

        /// <summary>
        /// Validates the input, builds a new note from the controls and sets DialogResult.OK, which
        /// closes the modal dialog. The caller then reads Note.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            CustomMessageBox msgB;
            // A birthday note may have empty text. Any other note needs at least one
            // non-whitespace character; otherwise a message is shown and the method returns
            // without setting a result, so the form stays open.
            if (!cbBirthDay.Checked)
            {
                if (this.RTBText.Text.Trim() == "")
                {
                msgB = new CustomMessageBox(resources, this.language, wsService);
                    // Finnish shows only the first message. Other languages append the second
                    // resource string after a comma.
                    if (language == "fi")
                    {
                        msgB.ShowDialog(resources.GetString("s_CouldNotAddTask"), CustomMessageBox.CustomMessageBoxButtons.OK);
                    }
                    else
                        msgB.ShowDialog(resources.GetString("s_CouldNotAddTask") + ", " + resources.GetString("s_InfoWrong"), CustomMessageBox.CustomMessageBoxButtons.OK);
                    return;
                }
            }
            // Every note built here gets NoteType.school and an empty second constructor argument.
            Fenvitra.Time.Calendar.NoteType type = Fenvitra.Time.Calendar.NoteType.school;

            Fenvitra.Time.Calendar.RepeatStyle style = Fenvitra.Time.Calendar.RepeatStyle.none;

            // The first checked button in this order decides the style. With none of them checked,
            // the style stays none, which corresponds to RBOnce.
            if (this.RBDaily.Checked) style = Fenvitra.Time.Calendar.RepeatStyle.daily;
            else if (this.RBWeekly.Checked) style = Fenvitra.Time.Calendar.RepeatStyle.weekly;
            else if (this.RBMonthly.Checked) style = Fenvitra.Time.Calendar.RepeatStyle.monthly;
            else if (this.RBYearly.Checked) style = Fenvitra.Time.Calendar.RepeatStyle.yearly;


            // The date comes from the Tag set by the constructor or by the Note setter. The
            // previous note object is replaced, not edited.
            note = new Fenvitra.Time.Calendar.Note((DateTime)this.lblDateVal.Tag, "", this.RTBText.Text, type, style);
            note.ShowAutomatic = this.cbShowAutomatic.Checked;
            note.IsBirthday = this.cbBirthDay.Checked;
            // Birth year and name are stored from their controls even when the note is not a
            // birthday, for example the spinner's default of 1990.
            note.Birthyear = Convert.ToInt32(this.nudBirthday.Value);
            note.Name = this.txtName.Text;

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Inserts a bracketed reference to a chosen WAV file into the text box that last lost
        /// focus, at its saved caret position.
        /// </summary>
        private void btnWAV_Click(object sender, EventArgs e)
        {
            if (tbb == null)
                return;

            // Kept so that cancelling the dialog can put the text and caret back exactly as they
            // were.
            string old = tbb.Text;

            OpenFileDialog d = new OpenFileDialog();
            d.InitialDirectory = WavFilePath;
            d.Filter = resources.GetString("s_FormatWav");
            if (d.ShowDialog() == DialogResult.OK)
            {
                FileInfo file = new FileInfo(d.FileName);
                string dir = file.DirectoryName;
                // Adds a trailing backslash before shortening, so that C:\Sounds becomes
                // C:\Sounds\ and the file name can be appended directly.
                if (file.DirectoryName[file.DirectoryName.Length - 1] != @"\"[0])
                    dir += @"\";
                dir = Utilities.GetShortDirectory(dir, WavFilePath);
                string ins = "";
                // If the shortened folder exists on disk, the file name is kept with its
                // extension. Otherwise the extension is dropped. Example: "song.1.wav" gives
                // "song.1".
                if (Directory.Exists(dir))
                    ins = "[" + dir + file.Name + "]";
                else
                    ins = "[" + dir + file.Name.Substring(0, file.Name.LastIndexOf('.')) + "]";

                // The caret goes after the insertion. Inserting a 12-character reference at
                // position 5 leaves SelectionStart at 17.
                tbb.Text = old.Insert(textPosition, ins);
                tbb.SelectionStart = textPosition + ins.Length;
                tbb.Focus();
            }
            else
            {
                // On cancel, the unchanged text is reassigned, and the caret and focus go back to
                // where the user left them.
                tbb.Text = old;
                tbb.SelectionStart = textPosition;
                tbb.Focus();
            }
        }

        /// <summary>
        /// Records the sender and its caret index for the file buttons. The cast requires the
        /// sender to be a TextBoxBase; only RTBText is wired to this handler.
        /// </summary>
        private void control_Leave(object sender, EventArgs e)
        {
            tbb = (TextBoxBase)sender;
            textPosition = tbb.SelectionStart;
        }

        /// <summary>
        /// Follows the same steps as btnWAV_Click with the MP3 folder and filter. The reference
        /// starts with the '³' character, which sets MP3 entries apart from WAV entries in the
        /// text.
        /// </summary>
        private void btnMP3_Click(object sender, EventArgs e)
        {
            if (tbb == null)
                return;

            string old = tbb.Text;

            OpenFileDialog d = new OpenFileDialog();
            d.InitialDirectory = MP3FilePath; 
            d.Filter = resources.GetString("s_FormatMP3");
            if (d.ShowDialog() == DialogResult.OK)
            {
                FileInfo file = new FileInfo(d.FileName);
                string dir = file.DirectoryName;
                if (file.DirectoryName[file.DirectoryName.Length - 1] != @"\"[0])
                    dir += @"\";
                dir = Utilities.GetShortDirectory(dir, MP3FilePath);
                string ins = "";
                // As for WAV, the extension is kept only when the shortened folder exists on disk.
                if (Directory.Exists(dir))
                    ins = "[" + '³'.ToString() + dir + file.Name + "]";
                else
                    ins = "[" + '³'.ToString() + dir + file.Name.Substring(0, file.Name.LastIndexOf('.')) + "]";

                tbb.Text = old.Insert(textPosition, ins);
                tbb.SelectionStart = textPosition + ins.Length;
                tbb.Focus();
            }
            else
            {
                tbb.Text = old;
                tbb.SelectionStart = textPosition;
                tbb.Focus();
            }
        }

        /// <summary>
        /// Key-down handler for any TextBoxBase sender. It passes braille input keys to the braille
        /// service, stops or blocks running speech, and announces the character that a Delete or
        /// Backspace is about to remove.
        /// </summary>
        private void txtCaption_KeyDown(object sender, KeyEventArgs e)
        {
            if (wsService == null)
                return;
            
            if (braille != null)
            {
                // In braille mode, special keys reach the box normally, input keys become part of
                // a chord, and every other key is marked handled.
                if (braille.IsSpecialKey(e.KeyCode))
                {
                    e.Handled = false;
                }
                else if (braille.IsInputChar(e.KeyCode))
                    braille.KeyDown(e.KeyCode);
                else
                    e.Handled = true;
            }

            TextBoxBase txtBox = (TextBoxBase)sender;

            // While speech is running, a key interrupts it only if the settings allow interruption
            // or the key is Ctrl. Otherwise the key is marked handled and nothing else happens.
            if (!wsService.speechDone)
            {
                if (wsService.settings.allowBreakSpeech || e.KeyCode == Keys.ControlKey)
                {
                    wsService.StopAll();
                }
                else
                {
                    e.Handled = true;
                    return;
                }
            }
            else
            {
                wsService.StopAll();
            }

            // Delete announces the character at the caret, read before the box removes it. At the
            // end of the text nothing is said. With a selection, the word Stycke is spoken instead
            // of a character.
            if (e.KeyCode == Keys.Delete)
            {
                string toSpeak = resources.GetString("s_Del") + " ";
                if (txtBox.SelectionStart == txtBox.TextLength)
                    return;

                string value = txtBox.Text[txtBox.SelectionStart].ToString();

                if (txtBox.SelectionLength > 0)
                    value = "Stycke";

                if (value == " ") toSpeak += resources.GetString("s_Space");
                else if (value == ".") toSpeak += resources.GetString("s_Period");
                else toSpeak += value;

                if (wsService.settings.ActiveSpeech && wsService.settings.inEdit == true)
                    speakService.Speak(toSpeak, wsMessages.mMessages.wsIn_Edit, BeepStyle.NoBeep);
            }
            else if (e.KeyCode == Keys.Back)
            {
                // Backspace announces the character before the caret; at position 0 nothing is
                // said.
                string toSpeak = resources.GetString("s_BackSpace") + " ";
                if (txtBox.SelectionStart - 1 < 0)
                    return;

                toSpeak += txtBox.Text[txtBox.SelectionStart - 1].ToString();
                Fenvitra.Text t = new Fenvitra.Text(toSpeak);

                if (wsService.settings.ActiveSpeech && wsService.settings.inEdit == true)
                    speakService.Speak(toSpeak, wsMessages.mMessages.wsIn_Edit, BeepStyle.NoBeep);
            }

        }

        


        /// <summary>
        /// In braille mode, typed characters are suppressed because KeyUp inserts the braille
        /// character; space always passes, and number characters pass when UseNumberChars is on.
        /// Without braille, letters and digits are echoed either by speech or by a sound file,
        /// depending on the settings.
        /// </summary>
        private void txtCaption_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (wsService == null)
                return;
            if (braille != null)
            {
                if (braille.UseNumberChars && braille.IsNumberChar(e.KeyChar))
                    return;
                if (e.KeyChar != ' ')
                    e.Handled = true;
            }
            else
            {
                TextBoxBase txtBox = (TextBoxBase)sender;

                // A key typed during speech that may not be interrupted is dropped.
                if (!wsService.speechDone)
                {
                    if (!wsService.settings.allowBreakSpeech)
                    {
                        e.Handled = true;
                        return;
                    }
                }

                Fenvitra.Text text = new Fenvitra.Text("");

                if (!char.IsLetterOrDigit(e.KeyChar) || !(wsService.settings.ActiveSpeech))
                    return;

                if (wsService.settings.inChar == true)
                {
                    speakService.Speak(e.KeyChar.ToString(), wsMessages.mMessages.wsIn_Char, BeepStyle.NoBeep);
                }
                else if (wsService.settings.inSoundF == true)
                {
                    //append trigger letter
                    int pos = txtBox.SelectionStart;
                    // The character is inserted by hand and the key marked handled, so the box
                    // does not add it a second time. Refresh shows the character before the sound
                    // starts.
                    txtBox.Text = txtBox.Text.Insert(pos, e.KeyChar.ToString());
                    txtBox.SelectionStart = pos + 1;
                    txtBox.Refresh();
                    e.Handled = true;


                    // Each letter has its own sound file: 'a' gives FemaleSoundPath + k_a.wav. For
                    // nl-BE the file is named after the upper-case character code, so 'a' becomes
                    // 'A' = 65 and the file is 65.wav.
                    string filename = FemaleSoundPath + "k_" + e.KeyChar + ".wav";

                    if (this.language == "nl-BE")
                    {
                        int index = (int)char.ToUpper(e.KeyChar);
                        filename = FemaleSoundPath + index.ToString() + ".wav";
                    }

                    // Stopping first means a new key cuts off the previous letter's sound.
                    wmPlayer.Ctlcontrols.stop();
                    wmPlayer.URL = filename;
                    wmPlayer.Ctlcontrols.play();
                }
                else if (wsService.settings.inSoundM == true)
                {
                    //append trigger letter
                    int pos = txtBox.SelectionStart;
                    txtBox.Text = txtBox.Text.Insert(pos, e.KeyChar.ToString());
                    txtBox.SelectionStart = pos + 1;
                    txtBox.Refresh();
                    e.Handled = true;

                    // The male voice uses m_ files, with the same nl-BE numbering by character
                    // code.
                    string filename = MaleSoundPath + "m_" + e.KeyChar + ".wav";

                    if (language == "nl-BE")
                    {
                        int index = (int)char.ToUpper(e.KeyChar);
                        filename = MaleSoundPath + index.ToString() + ".wav";
                    }

                    wmPlayer.Ctlcontrols.stop();
                    wmPlayer.URL = filename;
                    wmPlayer.Ctlcontrols.play();
                }
            }
        }



        /// <summary>
        /// Turns completed braille chords into characters, then handles navigation and function
        /// keys once the box has already processed the key.
        /// </summary>
        private void txtCaption_KeyUp(object sender, KeyEventArgs e)
        {
            if (wsService == null)
                return;

            TextBoxBase txtBox = (TextBoxBase)sender;
            Fenvitra.Text s = null;

            if (braille != null)
            {
                if (braille.IsSpecialKey(e.KeyCode))
                {
                    e.Handled = false;
                }
                else if (braille.IsInputChar(e.KeyCode))
                {
                    // KeyUp returns 0 until a chord is complete. A finished character replaces any
                    // selection, and the caret moves past it.
                    char brailleChar = braille.KeyUp(e.KeyCode);
                    if (brailleChar != 0)
                    {
                        int pos = ((TextBoxBase)sender).SelectionStart;
                        ((TextBoxBase)sender).Text = ((TextBoxBase)sender).Text.Remove(pos, ((TextBoxBase)sender).SelectionLength);
                        ((TextBoxBase)sender).Text = ((TextBoxBase)sender).Text.Insert(pos, brailleChar.ToString());
                        ((TextBoxBase)sender).SelectionStart = pos + 1;

                        #region speak input char
                        // Only letters are echoed, and only with speech active. Any other braille
                        // character ends the handler here.
                        if (!char.IsLetter(brailleChar) || !(wsService.settings.ActiveSpeech))
                            return;

                        if (wsService.settings.inChar)
                        {
                            wsService.Speak(brailleChar.ToString(), wsMessages.mMessages.wsIn_Char, BeepStyle.NoBeep);
                        }
                        else if (wsService.settings.inSoundF)
                        {

                            string filename = FemaleSoundPath + "k_" + brailleChar + ".wav";

                            if (this.language == "nl-BE")
                            {
                                int index = (int)char.ToUpper(brailleChar);
                                filename = FemaleSoundPath + index.ToString() + ".wav";
                            }

                            wmPlayer.Ctlcontrols.stop();
                            wmPlayer.URL = filename;
                            wmPlayer.Ctlcontrols.play();
                        }
                        else if (wsService.settings.inSoundM)
                        {

                            string filename = MaleSoundPath + "m_" + brailleChar + ".wav";

                            if (language == "nl-BE")
                            {
                                int index = (int)char.ToUpper(brailleChar);
                                filename = MaleSoundPath + index.ToString() + ".wav";
                            }

                            wmPlayer.Ctlcontrols.stop();
                            wmPlayer.URL = filename;
                            wmPlayer.Ctlcontrols.play();
                        }
                        #endregion
                    }
                }
                // The key switch below still runs in braille mode for keys that get this far.
                e.Handled = true;
            }
            #region Non-braille key-actions


            // With speech running and interruption not allowed, navigation keys get no spoken
            // feedback.
            if (!wsService.speechDone && !wsService.settings.allowBreakSpeech)
                return;

            switch (e.KeyCode)
            {
                // The caret has already moved, so Left and Right speak the character now at the
                // caret, or the end-of-text message. Space, backslash and colon are replaced by
                // spoken words.
                case Keys.Left:
                case Keys.Right:
                    string value = "";
                    if (txtBox.SelectionStart == txtBox.TextLength)
                        value = resources.GetString("s_TxtEnd1");
                    else
                        value = txtBox.Text[txtBox.SelectionStart].ToString();

                    if (value == " ") value = resources.GetString("s_Space");
                    else if (value == @"\") value = resources.GetString("s_Slash");
                    else if (value == ":") value = resources.GetString("s_Kolon");

                    if ((wsService.settings.ActiveSpeech) && (wsService.settings.inMoveChar))
                        wsService.Speak(value, wsMessages.mMessages.wsIn_MoveChar, BeepStyle.NoBeep);

                    break;

                // F4 and F8 read from the caret to the end of the text. The message type depends
                // on the settings; block-sentence mode takes precedence over sentence mode.
                case Keys.F4:
                case Keys.F8:
                    if (txtBox.SelectionStart == txtBox.TextLength)
                    {
                        speakService.Speak(resources.GetString("s_TxtEnd1"), wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList);
                    }
                    else
                    {
                        wsMessages.mMessages msg = wsMessages.mMessages.wsIn_MovePositionSentence;
                        if (wsService.settings.inMoveBlockSentence)
                            msg = wsMessages.mMessages.wsIn_MoveBlockSentence;
                        else if (wsService.settings.inMoveSentence)
                            msg = wsMessages.mMessages.wsIn_MoveSentence;
                        speakService.Speak(txtBox.Text.Substring(txtBox.SelectionStart), msg, BeepStyle.FirstInList, false);
                    }
                    break;

                // F1 moves the caret to the start of the text without a selection, F2 closes the
                // form and F5 focuses the note text.
                case Keys.F1:
                    txtBox.SelectionLength = 0;
                    txtBox.SelectionStart = 0;

                    speakService.Speak(resources.GetString("s_TextStart"), wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList);
                    break;

                case Keys.F2:
                    Close();
                    break;
                

                case Keys.F5:
                    RTBText.Focus();
                    break;
                // Space speaks the word just finished. The space is already in the text, and Trim
                // removes it. Nothing is said when the text before the caret is empty or ends in
                // sentence punctuation: 'Hello big world ' gives 'world', while 'Done. ' says
                // nothing.
                case Keys.Space:
                    string wrd = txtBox.Text.Substring(0, txtBox.SelectionStart).Trim();

                    if (wrd.Length == 0)
                        return;

                    char[] chars = { '.', '?', '!' };
                    if (Array.IndexOf(chars, wrd[wrd.Length - 1]) != -1)
                        return;

                    chars = new char[] { '.', '?', '!', ' ' };
                    string[] wrds = wrd.Split(chars);
                    string word = wrds[wrds.Length - 1];

                    if (wsService.settings.inWord == true)
                    {
                        s = new Fenvitra.Text(wrds[wrds.Length - 1]);

                        if (wsService.settings.ActiveSpeech)
                            speakService.Speak(word, wsMessages.mMessages.wsIn_Word, BeepStyle.NoBeep);
                    }
                    break;

                case Keys.Up:
                    break;

                case Keys.F3:
                    break;

                case Keys.F6:
                    break;

                case Keys.F7:
                    break;
            }
            #endregion
        }

        /// <summary>
        /// Runs before the text box acts on a key. It feeds braille chords, stops any speech,
        /// records whether a numeric-pad key was used, and captures the character that a Delete or
        /// Backspace will remove.
        /// </summary>
        private void RTBText_KeyDown(object sender, KeyEventArgs e)
        {
            if (wsService == null)
                return;

            if (braille != null)
            {
                if (braille.IsSpecialKey(e.KeyCode))
                    e.Handled = false;
                else if (braille.IsInputChar(e.KeyCode))
                    braille.KeyDown(e.KeyCode);
                else
                    e.Handled = true;
            }

            RichTextBox rtb = (RichTextBox)sender;
            
            wsService.StopAll();

            // With number speaking on, numeric-pad digits and the four operator keys act as
            // commands. The flag lets RTBText_KeyPress drop the character such a key would type.
            // Main-keyboard digits and operators do not set it.
            numkeyPressed = wsService.settings.inSpeakNumber &&
                ((e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) || e.KeyCode == Keys.Multiply ||
                 e.KeyCode == Keys.Add || e.KeyCode == Keys.Subtract || e.KeyCode == Keys.Divide);

            switch (e.KeyCode)
            {
                // Delete removes the character at the caret. At the end of the text '\0' is
                // stored, which tells KeyUp there is nothing to announce.
                case Keys.Delete:
                    if (rtb.SelectionStart < rtb.Text.Length)
                        charDeleted = rtb.Text[rtb.SelectionStart];
                    else
                        charDeleted = '\0';
                    return;

                case Keys.Back: break;

                // Other keys leave charDeleted unchanged; only Backspace continues below.
                default: return;
            }
            // Backspace removes the character before the caret. At position 0 there is none, so
            // '\0' is stored.
            if (rtb.SelectionStart - 1 >= 0)
                charDeleted = rtb.Text[rtb.SelectionStart - 1];
            else
                charDeleted = '\0';
            // For nl-BE, RTBText_KeyUp removes the character by hand, so the text box must not
            // delete it as well.
            if (language == "nl-BE")
                e.SuppressKeyPress = true;
        }


        /// <summary>
        /// Decides whether a typed character reaches the box and echoes it. It runs after KeyDown
        /// has set numkeyPressed and before the box inserts the character. Any branch that must
        /// speak with the new character already in place therefore inserts it by hand and marks the
        /// key handled.
        /// </summary>
        private void RTBText_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (wsService == null)
                return;

            if (braille != null)
            {
                if (braille.UseNumberChars && braille.IsNumberChar(e.KeyChar))
                    return;
                if (e.KeyChar!= ' ')
                    e.Handled = true;
            }
            else
            {
                RichTextBox rtb = (RichTextBox)sender;

                // Stops speech and waits for it to finish before handling the character, pumping
                // Windows messages so the speech service can report completion. The handler does
                // not continue until speechDone is true.
                if (!wsService.speechDone)
                {
                    wsService.StopAll();
                    while (!wsService.speechDone)
                    {
                        Application.DoEvents();
                    }
                }

                Fenvitra.Text text = new Fenvitra.Text("");
                int endOfword;

                switch (e.KeyChar)
                {
                    #region This should not be handled!
                    // Operator characters from the numeric pad are commands handled in KeyUp, so
                    // the character is dropped and the flag cleared. The same characters from the
                    // main keyboard fall through to the echo code.
                    case '*':
                    case '+':
                    case '-':
                    case '/':
                        if (numkeyPressed)
                        {
                            e.Handled = true;
                            numkeyPressed = false;
                            return;
                        }
                        break;
                    #endregion

                    #region end punctuation
                    // Sentence-ending punctuation is inserted by hand so that the spoken sentence
                    // includes it. Modified is set explicitly because the text was changed in code
                    // rather than by typing.
                    case '.':
                    case '?':
                    case '!':
                        endOfword = rtb.SelectionStart;
                        rtb.Text = rtb.Text.Insert(endOfword, e.KeyChar.ToString());
                        rtb.Modified = true;
                        rtb.SelectionStart = endOfword + 1;
                        endOfword++;
                        e.Handled = true;

                        
                        // The text up to the caret is passed to Fenvitra.Text, and its last
                        // section is spoken when sentence echo is on.
                        text = new Fenvitra.Text(rtb.Text.Substring(0, rtb.SelectionStart).Trim());
                        Fenvitra.Section section = text.GetLastSection();

                        if (wsService.settings.ActiveSpeech && wsService.settings.inSentence == true && section != null)
                            speakService.Speak(section.GetSectionText(), wsMessages.mMessages.wsIn_Sentence, BeepStyle.NoBeep);
                        else if (wsService.settings.ActiveSpeech && wsService.settings.inWord == true && section != null)
                        {
                            // For word echo, the text is split on sentence marks, spaces and
                            // newlines, and the last non-empty piece is spoken. 'Hi there.' splits
                            // into 'Hi', 'there' and an empty string after the period, so the loop
                            // steps back to 'there'.
                            char[] chars = { '.', '?', '!', ' ', '\n' };
                            string[] words = rtb.Text.Substring(0, rtb.SelectionStart).Trim().Split(chars);
                            if (words.Length > 0)
                            {
                                int i = words.Length - 1;
                                string word = words[i];

                                i--;
                                while (word.Trim() == "" && i >= 0)
                                {
                                    word = words[i];
                                    i--;
                                }
                                speakService.Speak(word, wsMessages.mMessages.wsIn_Word, BeepStyle.NoBeep);
                            }
                        }
                        return;
                    #endregion
                    #region ", :"
                    // A comma skips to the echo code below, where inChar mode speaks it as the
                    // comma word.
                    case ',':

                        break;
                    #endregion
                }

                #region numbers
                // A numeric-pad digit is a command handled in KeyUp, so it is not typed.
                if (char.IsDigit(e.KeyChar) && numkeyPressed)
                {
                    e.Handled = true;
                    numkeyPressed = false;
                }
                else
                {
                    string chars = "";
                    chars += '+';
                    chars += '-';
                    chars += '*';
                    chars += '/';

                    // Continues only for a comma, an operator character, or a letter or digit
                    // while speech is active. Any other character is typed silently.
                    if (e.KeyChar != ',')
                        if (!char.IsLetterOrDigit(e.KeyChar) || !(wsService.settings.ActiveSpeech))
                            if (chars.IndexOf(e.KeyChar) == -1)
                        return;

                    // Upper-case letters get the 'big' word in front, so 'A' becomes that word
                    // plus ' A'. The whole string is upper-cased before it is spoken.
                    if (wsService.settings.inChar == true)
                    {
                        string toSpeak = "";
                        if (char.IsUpper(e.KeyChar))
                            toSpeak = resources.GetString("s_Big") + " ";
                        toSpeak += e.KeyChar.ToString();

                        if (e.KeyChar == ',')
                            toSpeak = resources.GetString("s_Comma");

                        speakService.Speak(toSpeak.ToUpper(), wsMessages.mMessages.wsIn_Char, BeepStyle.NoBeep);
                    }
                    else if (wsService.settings.inSoundF == true)
                    {
                        //append trigger letter
                        int pos = rtb.SelectionStart;
                        rtb.Text = rtb.Text.Insert(pos, e.KeyChar.ToString());
                        rtb.SelectionStart = pos + 1;
                        rtb.Refresh();
                        e.Handled = true;

                        string filename = FemaleSoundPath + "k_" + e.KeyChar + ".wav";

                        if (this.language == "nl-BE")
                        {
                            int index = (int)char.ToUpper(e.KeyChar);
                            filename = FemaleSoundPath + index.ToString() + ".wav";
                        }

                        wmPlayer.Ctlcontrols.stop();
                        wmPlayer.URL = filename;
                        wmPlayer.Ctlcontrols.play();
                    }
                    else if (wsService.settings.inSoundM == true)
                    {
                        //append trigger letter
                        int pos = rtb.SelectionStart;
                        rtb.Text = rtb.Text.Insert(pos, e.KeyChar.ToString());
                        rtb.SelectionStart = pos + 1;
                        rtb.Refresh();
                        e.Handled = true;

                        string filename = MaleSoundPath + "m_" + e.KeyChar + ".wav";

                        if (language == "nl-BE")
                        {
                            int index = (int)char.ToUpper(e.KeyChar);
                            filename = MaleSoundPath + index.ToString() + ".wav";
                        }
                        wmPlayer.Ctlcontrols.stop();
                        wmPlayer.URL = filename;
                        wmPlayer.Ctlcontrols.play();
                    }
                }
                #endregion
            }
        }

        

        /// <summary>
        /// Reacts after the text box has handled the key, so the caret and text are already in
        /// their new state. It completes braille characters, reads lines, words, characters and
        /// sentences for navigation keys, announces deletions captured in KeyDown, and runs
        /// numeric-pad commands.
        /// </summary>
        private void RTBText_KeyUp(object sender, KeyEventArgs e)
        {
            if (wsService == null)
                return;

            RichTextBox rtb = (RichTextBox)sender;

            Fenvitra.Text word = null;

            #region Braille-In

            if (braille != null)
            {
                if (braille.IsSpecialKey(e.KeyCode))
                {
                    e.Handled = false;
                }
                else if (braille.IsInputChar(e.KeyCode))
                {
                    char brailleChar = braille.KeyUp(e.KeyCode);
                    if (brailleChar != 0)
                    {
                        int pos = ((TextBoxBase)sender).SelectionStart;
                        ((TextBoxBase)sender).Text = ((TextBoxBase)sender).Text.Remove(pos, ((TextBoxBase)sender).SelectionLength);
                        ((TextBoxBase)sender).Text = ((TextBoxBase)sender).Text.Insert(pos, brailleChar.ToString());
                        ((TextBoxBase)sender).SelectionStart = pos + 1;


                        // Sentence punctuation typed in braille speaks the finished sentence when
                        // sentence echo is on, and never falls through to letter echo.
                        switch (brailleChar)
                        {
                            case '!':
                            case '.':
                            case '?':
                                word = new Fenvitra.Text(rtb.Text.Substring(0, rtb.SelectionStart).Trim());
                                Fenvitra.Section section = word.GetLastSection();

                                if (wsService.settings.ActiveSpeech && wsService.settings.inSentence == true && section != null)
                                    wsService.Speak(section.GetSectionText(), wsMessages.mMessages.wsIn_Sentence, BeepStyle.NoBeep);

                                return;
                        }


                        if (!char.IsLetter(brailleChar) || !(wsService.settings.ActiveSpeech))
                            return;

                        

                        if (wsService.settings.inChar)
                        {
                            wsService.Speak(brailleChar.ToString(), wsMessages.mMessages.wsIn_Char, BeepStyle.NoBeep);
                        }
                        else if (wsService.settings.inSoundF)
                        {

                            string filename = FemaleSoundPath + "k_" + brailleChar + ".wav";

                            if (this.language == "nl-BE")
                            {
                                int index = (int)char.ToUpper(brailleChar);
                                filename = FemaleSoundPath + index.ToString() + ".wav";
                            }

                            wmPlayer.Ctlcontrols.stop();
                            wmPlayer.URL = filename;
                            wmPlayer.Ctlcontrols.play();
                        }
                        else if (wsService.settings.inSoundM)
                        {

                            string filename = MaleSoundPath + "m_" + brailleChar + ".wav";

                            if (language == "nl-BE")
                            {
                                int index = (int)char.ToUpper(brailleChar);
                                filename = MaleSoundPath + index.ToString() + ".wav";
                            }

                            wmPlayer.Ctlcontrols.stop();
                            wmPlayer.URL = filename;
                            wmPlayer.Ctlcontrols.play();
                        }
                    }
                }
                // After braille handling, the Control and plain-key actions below still run.
                e.Handled = true;
            }
            #endregion
            #region Action for no braille-fonts and no shift-control-keys
            if (e.Control)
            {
                #region Control-KeyUp/Down
                // The box has already moved the caret, so the displayed line now holding it is
                // read in voice 1 when row reading is on.
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                {
                    this.ChangeVoice(true);

                    string toSpeak2 = GetLine(rtb);

                    if (wsService.settings.ActiveSpeech && wsService.settings.inMoveRow == true)
                        wsService.Speak(toSpeak2, wsMessages.mMessages.wsIn_MoveRow, BeepStyle.NoBeep, true);
                }
                else if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
                {
                    // Reads the word that starts at the new caret position. Fenvitra.Text finds
                    // the next section and its word length; when that length would run past the
                    // text, nothing is spoken.
                    string toSpeak;
                    if (rtb.SelectionStart == rtb.TextLength)
                        toSpeak = resources.GetString("s_TxtEnd1");
                    else
                        toSpeak = rtb.Text.Substring(rtb.SelectionStart);

                    word = new Fenvitra.Text(toSpeak);
                    Fenvitra.Section section = word.GetNextSection();

                    if (section == null)
                        return;

                    int length = section.getWordLength();
                    if (rtb.SelectionStart + length > rtb.Text.Length)
                    {
                        return;
                    }

                    word = new Fenvitra.Text(rtb.Text.Substring(rtb.SelectionStart, length));
                    wsMessages.mMessages msg = wsMessages.mMessages.wsIn_MoveWord;

                    // In block-word mode the word is selected while the speech call is made, then
                    // the selection is cleared again.
                    if (wsService.settings.inMoveBlockWord)
                    {
                        msg = wsMessages.mMessages.wsIn_MoveBlockWord;
                        rtb.SelectionLength = length;
                    }
                    else
                        rtb.SelectionLength = 0;

                    if (wsService.settings.ActiveSpeech)
                        wsService.Speak(rtb.Text.Substring(rtb.SelectionStart, length), msg, BeepStyle.NoBeep);
                    rtb.SelectionLength = 0;
                }
                else if (e.KeyCode == Keys.F4 || e.KeyCode == Keys.F8)
                {
                    // Ctrl+F4 and Ctrl+F8 read from the caret with SpeakText, choosing the message
                    // type the same way as the plain F4 and F8 keys.
                    wsMessages.mMessages msg = wsMessages.mMessages.wsIn_MovePositionSentence;
                    if (wsService.settings.inMoveBlockSentence)
                        msg = wsMessages.mMessages.wsIn_MoveBlockSentence;
                    else if (wsService.settings.inMoveSentence)
                        msg = wsMessages.mMessages.wsIn_MoveSentence;

                    if (wsService.settings.ActiveSpeech)
                    {
                        speakService.SpeakText(rtb, rtb.SelectionStart, msg, BeepStyle.FirstInList, true);
                    }
                }
                #endregion
            }
            else //everything NOT control
            {
                #region Shift-KeyUp
                // Shift combinations, such as extending a selection, get no spoken feedback.
                if (e.Shift)
                {
                    return;
                }
                #endregion
                #region No Control-No Shift

                switch (e.KeyCode)
                {
                    #region Microsoft keyboard

                    #region Arrow-keys
                    // The announcement uses charDeleted from KeyDown, because the character is
                    // already gone by now.
                    case Keys.Delete:
                        if (charDeleted == '\0')
                            return;
                        
                        string toSpeak = "";
                        //Vocal Confirmation of delete in Northern Saami
                        if (language == "nl-BE")
                        {

                            // Plays the fixed 8.wav file, then adds the deleted character's file,
                            // named by its upper-case character code, to the player's playlist so
                            // it plays next. The male files are used whenever female sounds are
                            // off.
                            if (wsService.settings.inSoundF == true)
                            {
                                toSpeak = FemaleSoundPath + "8.wav";

                                wmPlayer.Ctlcontrols.stop();
                                wmPlayer.URL = toSpeak;
                                wmPlayer.Ctlcontrols.play();


                                int index = (int)char.ToUpper(charDeleted);
                                toSpeak = FemaleSoundPath + index.ToString() + ".wav";
                                wmPlayer.currentPlaylist.appendItem(wmPlayer.newMedia(toSpeak));
                            }
                            else
                            {
                                toSpeak = this.MaleSoundPath + "8.wav";

                                wmPlayer.Ctlcontrols.stop();
                                wmPlayer.URL = toSpeak;
                                wmPlayer.Ctlcontrols.play();


                                int index = (int)char.ToUpper(charDeleted);
                                toSpeak = MaleSoundPath + index.ToString() + ".wav";
                                wmPlayer.currentPlaylist.appendItem(wmPlayer.newMedia(toSpeak));
                            }

                        }
                        else
                        {
                            toSpeak = resources.GetString("s_Del") + " ";
                            string value = charDeleted.ToString();

                            // If text is selected at this point, the announcement is the word
                            // Stycke instead of a character.
                            if (rtb.SelectionLength > 0)
                                value = "Stycke";

                            if (value == " ") toSpeak += resources.GetString("s_Space");
                            else if (value == ".") toSpeak += resources.GetString("s_Period");
                            else if (value == "!") toSpeak += resources.GetString("s_Emark");
                            else if (value == "?") toSpeak += resources.GetString("s_QMark");
                            else toSpeak += value;

                            if (wsService.settings.ActiveSpeech && wsService.settings.inEdit == true)
                                speakService.Speak(toSpeak, wsMessages.mMessages.wsIn_Edit, BeepStyle.NoBeep);
                        }
                        break;
                        
                        
                    case Keys.Back: 
                        // Backspace follows the same pattern as Delete, using the character that
                        // KeyDown saw before the caret.
                        if (charDeleted == '\0')
                            return;

                        toSpeak = "";
                        //Vocal Confirmation of delete in Northern Saami
                        if (language == "nl-BE")
                        {

                            if (wsService.settings.inSoundF == true)
                            {
                                toSpeak = FemaleSoundPath + "8.wav";

                                wmPlayer.Ctlcontrols.stop();
                                wmPlayer.URL = toSpeak;
                                wmPlayer.Ctlcontrols.play();


                                int index = (int)char.ToUpper(charDeleted);
                                toSpeak = FemaleSoundPath + index.ToString() + ".wav";
                                wmPlayer.currentPlaylist.appendItem(wmPlayer.newMedia(toSpeak));
                            }
                            else
                            {
                                toSpeak = this.MaleSoundPath + "8.wav";

                                wmPlayer.Ctlcontrols.stop();
                                wmPlayer.URL = toSpeak;
                                wmPlayer.Ctlcontrols.play();


                                int index = (int)char.ToUpper(charDeleted);
                                toSpeak = MaleSoundPath + index.ToString() + ".wav";
                                wmPlayer.currentPlaylist.appendItem(wmPlayer.newMedia(toSpeak));
                            }

                            #region Delete Char
                            // For nl-BE the key press was suppressed in KeyDown, so the character
                            // before the caret is removed here. charDeleted is non-zero only when
                            // KeyDown found a character before the caret.
                            int pos = rtb.SelectionStart - 1;

                            rtb.Text = rtb.Text.Remove(pos, 1);
                            rtb.SelectionStart = pos;
                            e.Handled = true;
                            #endregion
                        }
                        else
                        {
                            toSpeak = resources.GetString("s_BackSpace") + " ";
                            string value = charDeleted.ToString();

                            if (value == " ") toSpeak += resources.GetString("s_Space");
                            else if (value == ".") toSpeak += resources.GetString("s_Period");
                            else if (value == "!") toSpeak += resources.GetString("s_Emark");
                            else if (value == "?") toSpeak += resources.GetString("s_QMark");
                            else toSpeak += value;

                            if (wsService.settings.ActiveSpeech && wsService.settings.inEdit == true)
                                speakService.Speak(toSpeak, wsMessages.mMessages.wsIn_Edit, BeepStyle.NoBeep);
                        }
                        break;

                    // Plain Up and Down read the displayed line the caret moved to, in voice 1.
                    case Keys.Up:
                    case Keys.Down:

                        //change to voice-1
                        this.ChangeVoice(true);

                        string toSpeak2 = GetLine(rtb);

                        if (wsService.settings.ActiveSpeech && wsService.settings.inMoveRow == true)
                            wsService.Speak(toSpeak2, wsMessages.mMessages.wsIn_MoveRow, BeepStyle.NoBeep, true);
                        break;

                    case Keys.Left:
                    case Keys.Right:
                    // NumPad1 and NumPad3 move the caret one character back or forward, and
                    // NumPad2 leaves it in place. All three then speak the character at the caret
                    // as Left and Right do, and all need number speaking to be on.
                    case Keys.NumPad1:
                    case Keys.NumPad2:
                    case Keys.NumPad3:
                        if (e.KeyCode != Keys.Left && e.KeyCode != Keys.Right)
                            if (!wsService.settings.inSpeakNumber)
                                return;

                        if (e.KeyCode == Keys.NumPad1 && rtb.SelectionStart > 0)
                            rtb.SelectionStart--;
                        else if (e.KeyCode == Keys.NumPad3)
                            rtb.SelectionStart++;

                        if (rtb.SelectionStart == rtb.TextLength)
                            toSpeak = resources.GetString("s_TxtEnd1");
                        else
                            toSpeak = rtb.Text[rtb.SelectionStart].ToString();

                        if (toSpeak == " ") toSpeak = resources.GetString("s_Space");
                        else if (toSpeak == @"\") toSpeak = resources.GetString("s_Slash");
                        else if (toSpeak == ":") toSpeak = resources.GetString("s_Kolon");

                        if ((wsService.settings.ActiveSpeech) && (wsService.settings.inMoveChar))
                            wsService.Speak(toSpeak, wsMessages.mMessages.wsIn_MoveChar, BeepStyle.NoBeep);
                        break;
                    #endregion

                    #region UAR
                    // Numeric-pad '*' reads from the caret with SpeakText, choosing the message
                    // type as F4 does.
                    case Keys.Multiply:
                        if (!wsService.settings.inSpeakNumber)
                            return;

                        wsMessages.mMessages msg = wsMessages.mMessages.wsIn_MovePositionSentence;
                        if (wsService.settings.inMoveBlockSentence)
                            msg = wsMessages.mMessages.wsIn_MoveBlockSentence;
                        else if (wsService.settings.inMoveSentence)
                            msg = wsMessages.mMessages.wsIn_MoveSentence;

                        if (wsService.settings.ActiveSpeech)
                        {
                            speakService.SpeakText(rtb, rtb.SelectionStart, msg, BeepStyle.FirstInList, true);
                        }
                        break;

                    // Moves the caret to the start of the current sentence: one past the last '.',
                    // '!' or '?' before the character left of the caret. In 'Hej. Du ar' with the
                    // caret at 9, the search covers 'Hej. Du ', finds the period at 3 and moves
                    // the caret to 4. With the caret right after 'Hej.', the search covers only
                    // 'Hej', finds nothing and gives 0.
                    case Keys.Subtract:
                        if (!wsService.settings.inSpeakNumber)
                            return;

                        if (RTBText.SelectionStart == 0)
                        {
                            speakService.Speak(resources.GetString("s_TextStart"), wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList);
                            return;
                        }
                        char[] seps = { '.', '!', '?' };
                        int sentenceStart = RTBText.Text.Substring(0, RTBText.SelectionStart - 1).LastIndexOfAny(seps) + 1;
                        if (sentenceStart == -1)
                            RTBText.SelectionStart = 0;
                        else
                            RTBText.SelectionStart = sentenceStart;

                        speakService.Speak(resources.GetString("s_MoveBack"), wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList);
                        break;
                    #endregion
                    #region UAR
                    // F3 repeats the most recent announcement through SpeakLatest.
                    case Keys.F3:
                        speakService.SpeakLatest();
                        break;

                    // Numeric-pad '+' (only with number speaking on), F4 and F8 read from the
                    // caret, or say end of text when the caret is at the end.
                    case Keys.Add:
                    case Keys.F4:
                    case Keys.F8:
                        if (e.KeyCode == Keys.Add)
                            if (!wsService.settings.inSpeakNumber)
                                return;

                        if (rtb.SelectionStart == rtb.TextLength)
                        {
                            speakService.Speak(resources.GetString("s_TxtEnd1"), wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.NoBeep);
                        }
                        else
                        {
                            msg = wsMessages.mMessages.wsIn_MovePositionSentence;
                            if (wsService.settings.inMoveBlockSentence)
                                msg = wsMessages.mMessages.wsIn_MoveBlockSentence;
                            else if (wsService.settings.inMoveSentence)
                                msg = wsMessages.mMessages.wsIn_MoveSentence;

                            speakService.SpeakText(RTBText, RTBText.SelectionStart, msg, BeepStyle.FirstInList, false);
                        }
                        break;

                    // F1 moves the caret to the start of the text and says so in voice 1.
                    case Keys.F1:

                        //change to voice-1
                        this.ChangeVoice(true);

                        rtb.SelectionStart = 0;

                        speakService.Speak(resources.GetString("s_TextStart"), wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList);
                        break;

                    // F2 cancels through btnCancel, whose DialogResult.Cancel closes the dialog
                    // without building a note.
                    case Keys.F2:

                        //change to voice-1
                        this.ChangeVoice(true);

                        btnCancel.PerformClick();
                        break;
                    #endregion

                    // For nl-BE the fixed 32.wav sound confirms the key. Other languages speak the
                    // word just finished; splitting also on newlines means Enter after a word
                    // reads that word.
                    case Keys.Return:
                    case Keys.Space:
                        #region Enter or Space

                        toSpeak = "";
                        if (language == "nl-BE")
                        {
                            if (wsService.settings.inSoundF == true)
                            {
                                toSpeak = FemaleSoundPath + "32.wav";

                                wmPlayer.Ctlcontrols.stop();
                                wmPlayer.URL = toSpeak;
                                wmPlayer.Ctlcontrols.play();
                            }
                                //Reading a male voice
                            else
                            {
                                toSpeak = MaleSoundPath + "32.wav";

                                wmPlayer.Ctlcontrols.stop();
                                wmPlayer.URL = toSpeak;
                                wmPlayer.Ctlcontrols.play();
                            }
                                
                        }
                        else
                        {
                            string wrd = rtb.Text.Substring(0, rtb.SelectionStart).Trim();

                            if (wrd.Length == 0)
                                return;

                            char[] chars222 = { '.', '?', '!' };
                            if (Array.IndexOf(chars222, wrd[wrd.Length - 1]) != -1)
                                return;

                            chars222 = new char[] { '.', '?', '!', ' ', '\n' };
                            string[] wrds = wrd.Split(chars222);
                            string word2 = wrds[wrds.Length - 1];

                            if (wsService.settings.inWord == true)
                            {
                                word = new Fenvitra.Text(wrds[wrds.Length - 1]);

                                if (wsService.settings.ActiveSpeech)
                                    speakService.Speak(word2, wsMessages.mMessages.wsIn_Word, BeepStyle.NoBeep);
                            }

                        }
                        break;
                        #endregion
                    // F5 submits through btnOK, so the same validation applies as for a mouse
                    // click.
                    case Keys.F5:

                        //change to voice-1
                        this.ChangeVoice(true);

                        btnOK.PerformClick();
                        break;

                    // Toggles between the two voices and inserts a two-character marker at the
                    // caret. The marker is \\ when switching back to voice 1, or // when switching
                    // to voice 2, which happens only if a second voice is configured. The caret is
                    // then moved two characters forward.
                    case Keys.F12:
                        string browser = "";

                        //change voice
                        if (wsService.SecondVoiceActive)
                        {
                            this.ChangeVoice(true);
                            browser = @"\\";
                        }
                        else
                            if (wsService.settings.voice2.Trim() != "")
                            {
                                this.ChangeVoice(false);
                                browser = "//";
                            }

                        int pos2 = RTBText.SelectionStart;
                        RTBText.Text = RTBText.Text.Insert(pos2, browser);
                        RTBText.SelectionStart = pos2 + 2;
                        break;
                    #endregion
                    #region Num-keyboard
                    // Spells the word around the caret, running from after the last space before
                    // the caret to the next space at or after it. In 'abc def' with the caret at 5
                    // that is 4 to 7, the word 'def', spoken as 'd e f ' so each letter is read
                    // separately.
                    case Keys.NumPad0:
                        if (!wsService.settings.inSpeakNumber)
                            return;

                        int word1Start = rtb.Text.Substring(0, rtb.SelectionStart).LastIndexOf(' ') + 1;
                        if (word1Start == -1)
                            word1Start = 0;

                        int word1End = rtb.Text.Substring(rtb.SelectionStart).IndexOf(' ');
                        if (word1End == -1)
                            word1End = rtb.Text.Length;
                        else
                            word1End += rtb.SelectionStart + 0;

                        string wordAtCursor = rtb.Text.Substring(word1Start, word1End - word1Start);
                        string txt = "";
                        for (int indx = 0; indx < wordAtCursor.Length; indx++)
                            txt += wordAtCursor[indx] + " ";

                        speakService.Speak(txt, wsMessages.mMessages.wsInPgm_SpeakNumber, BeepStyle.FirstInList);
                        break;

                    // NumPad4 jumps to the start of the current word, or to the start of the
                    // previous word when already at a word start: in 'abc def', from 4 it goes to
                    // 0. NumPad6 jumps past the next space, from 0 to 4, or to the end of the
                    // text. NumPad5 stays put. Each then reads the word at the caret.
                    case Keys.NumPad4:
                    case Keys.NumPad5:
                    case Keys.NumPad6:
                        if (!wsService.settings.inSpeakNumber)
                            return;

                        if (e.KeyCode == Keys.NumPad4)
                        {
                            word1Start = rtb.Text.Substring(0, rtb.SelectionStart).LastIndexOf(' ') + 1;
                            if (word1Start == -1)
                                word1Start = 0;

                            while (word1Start == rtb.SelectionStart && word1Start != 0)
                            {
                                word1Start = rtb.Text.Substring(0, word1Start - 1).LastIndexOf(' ') + 1;
                                if (word1Start == -1)
                                    word1Start = 0;
                            }

                            rtb.SelectionStart = word1Start;
                        }
                        else if (e.KeyCode == Keys.NumPad6)
                        {
                            word1End = rtb.Text.Substring(rtb.SelectionStart).IndexOf(' ');
                            if (word1End == -1)
                                word1End = rtb.Text.Length;
                            else
                                word1End += rtb.SelectionStart + 1;

                            rtb.SelectionStart = word1End;
                        }

                        if (rtb.SelectionStart == rtb.TextLength)
                            toSpeak = resources.GetString("s_TxtEnd1");
                        else
                            toSpeak = rtb.Text.Substring(rtb.SelectionStart);

                        word = new Fenvitra.Text(toSpeak);
                        Fenvitra.Section section = word.GetNextSection();

                        if (section == null)
                            return;

                        int length = section.getWordLength();
                        if (rtb.SelectionStart + length > rtb.Text.Length)
                        {
                            return;
                        }

                        word = new Fenvitra.Text(rtb.Text.Substring(rtb.SelectionStart, length));
                        msg = wsMessages.mMessages.wsIn_MoveWord;

                        if (wsService.settings.inMoveBlockWord)
                        {
                            msg = wsMessages.mMessages.wsIn_MoveBlockWord;
                            rtb.SelectionLength = length;
                        }
                        else
                            rtb.SelectionLength = 0;

                        if (wsService.settings.ActiveSpeech)
                            wsService.Speak(rtb.Text.Substring(rtb.SelectionStart, length), msg, BeepStyle.NoBeep);

                        // Waits for speech to finish before clearing the selection, so a
                        // block-word selection stays visible while the word is read.
                        while (!wsService.speechDone)
                        {
                            Application.DoEvents();
                        }


                        rtb.SelectionLength = 0;

                        break;

                    // NumPad8 reads the whole displayed line, NumPad7 the part left of the caret,
                    // and NumPad9 the part from the caret to the right edge.
                    case Keys.NumPad7:
                    case Keys.NumPad8:
                    case Keys.NumPad9:
                        if (!wsService.settings.inSpeakNumber)
                            return;

                        //change to voice-1
                        this.ChangeVoice(true);

                        toSpeak = GetLine(rtb);

                        if (e.KeyCode == Keys.NumPad7)
                            toSpeak = GetLineLeftOfIndex(rtb, rtb.SelectionStart);
                        else if (e.KeyCode == Keys.NumPad9)
                            toSpeak = Utilities.GetLineRightOfIndex(rtb, rtb.SelectionStart);

                        if (wsService.settings.ActiveSpeech && wsService.settings.inMoveRow == true)
                            wsService.Speak(toSpeak, wsMessages.mMessages.wsIn_MoveRow, BeepStyle.NoBeep, true);
                        break;
                    #endregion
                }
                #endregion
            }
            #endregion

            
        }

        #endregion

        #region RadioButtons
        /// <summary>
        /// Runs on both checking and unchecking. Selecting yearly turns on automatic showing, which
        /// the user may switch off again. The birthday checkbox, year spinner and name controls are
        /// enabled only while yearly is selected.
        /// </summary>
        private void RBYearly_CheckedChanged(object sender, EventArgs e)
        {
            if (RBYearly.Checked)
                cbShowAutomatic.Checked = true;

            lblName.Enabled = txtName.Enabled = cbBirthDay.Enabled =
                nudBirthday.Enabled = this.RBYearly.Checked;
        }

        #endregion

        #endregion

        
        /// <summary>
        /// Starts the recorder program maximized, with its own folder as the working directory, and
        /// does not wait for it. If the file does not exist, the click does nothing. The button
        /// starts hidden.
        /// </summary>
        private void btnRecord_Click(object sender, EventArgs e)
        {
            string exe = AudioRecorderPath;
            if (!File.Exists(exe))
                return;
            System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo();
            info.FileName = exe;
            info.Arguments = "";
            info.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
            FileInfo ffile = new FileInfo(exe);
            info.WorkingDirectory = ffile.DirectoryName;
            System.Diagnostics.Process.Start(info);
        }

        #endregion

        #region Form

        /// <summary>
        /// With KeyPreview on, this runs before the focused control's KeyDown, so any key silences
        /// current speech.
        /// </summary>
        private void frmNewN_KeyDown(object sender, KeyEventArgs e)
        {
            if (wsService == null)
                return;
            wsService.StopAll();
        }

        /// <summary>
        /// Escape cancels from any control, and Enter is explicitly ignored here.
        /// </summary>
        private void frmNewN_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    btnCancel.PerformClick();
                    return;

                case Keys.Enter:
                    return;
            }
        }

        #endregion

        #region ContolEvent

        /// <summary>
        /// Moves the mouse pointer to the centre of ctrl. The starting point is replaced by half
        /// the control's width and height, which PointToScreen treats as client coordinates; a 106
        /// by 29 button gives client point (53, 14).
        /// </summary>
        private static void MoveMouseCursor(Control ctrl)
        {
            Point location = ctrl.Location;

            location.X = ctrl.Width / 2;
            location.Y = ctrl.Height / 2;
            Cursor.Position = ctrl.PointToScreen(location);
        }

        /// <summary>
        /// When a control gains focus, the pointer is moved onto the focused control, which may
        /// differ from the sender.
        /// </summary>
        private void ControlEnter(object sender, EventArgs e)
        {
            if (wsService == null)
                return;

            MoveMouseCursor(this.ActiveControl);
        }

        /// <summary>
        /// Announces the focused control, not the one under the pointer. Radio buttons get the
        /// repeat caption in front of their text, several controls use fixed resource texts, and
        /// the rest speak their own Text.
        /// </summary>
        private void ControlMouseHover(object sender, EventArgs e)
        {
            if (wsService == null)
                return;

            {
                if (!wsService.speechDone)
                {
                    wsService.StopAll();
                }

                string s = "";
                if (this.ActiveControl is RadioButton)
                    s += resources.GetString("s_Repeat2");
                s += this.ActiveControl.Text;
                if (this.ActiveControl == btnWAV)
                    s = resources.GetString("s_AddWAV");
                if (this.ActiveControl == btnInsertPicturebook)
                    s = resources.GetString("s_PbkIns");
                if (this.ActiveControl == btnMP3)
                    s = resources.GetString("s_AddMP3");
                if (this.ActiveControl == RTBText)
                    s = resources.GetString("s_TxtWin");
                speakService.Speak(s, wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.NoBeep);
            }
        }

        /// <summary>
        /// A mouse press only cuts off running speech.
        /// </summary>
        private void ControlMouseDown(object sender, MouseEventArgs e)
        {
            if (wsService == null)
                return;

            if (!wsService.speechDone)
            {
                wsService.StopAll();
            }
        }

        /// <summary>
        /// Moving the pointer onto a control only cuts off running speech.
        /// </summary>
        private void ControlMouseEnter(object sender, EventArgs e)
        {
            if (wsService == null)
                return;

            if (!wsService.speechDone)
            {
                wsService.StopAll();
            }
        }


        #endregion

        /// <summary>
        /// Returns file unchanged when its folder contains path as a case-insensitive substring or
        /// equals it. Otherwise it asks whether to copy the file in. On Yes and a confirmed save
        /// dialog, the file is copied to the chosen name, overwriting any existing file, with the
        /// original extension kept; C:\Other\a.png saved as D:\Books\b.jpg becomes D:\Books\b.png.
        /// Any other answer returns the original file.
        /// </summary>
        private FileInfo GetLantaroFileInfo(FileInfo file, string path, string format)
        {
            string dir = file.DirectoryName;
            if (file.DirectoryName[file.DirectoryName.Length - 1] != @"\"[0])
                dir += @"\";
            if (dir.IndexOf(path, StringComparison.CurrentCultureIgnoreCase) == -1 && String.Compare(dir, path, true) != 0)
            {
                if (MessageBox.Show(resources.GetString("s_TheFileIsOutsideLantaro"), resources.GetString("s_Msge"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    SaveFileDialog d = new SaveFileDialog();
                    d.InitialDirectory = path;
                    d.Filter = format;
                    d.FileName = file.Name;
                    if (d.ShowDialog() == DialogResult.OK)
                    {
                        // Shows the wait cursor during the copy and restores the previous cursor
                        // afterwards.
                        Cursor c = Cursor.Current;
                        Cursor.Current = Cursors.WaitCursor;
                        string savedFile = d.FileName.Substring(0, d.FileName.LastIndexOf('.')) + file.Extension;
                        FileInfo savedFi = new FileInfo(savedFile);
                        File.Copy(file.FullName, savedFile, true);
                        Cursor.Current = c;

                        return savedFi;
                    }
                }
            }
            return file;
        }

        /// <summary>
        /// Inserts a picture-book reference into RTBText at its own caret, independent of tbb, and
        /// may first copy the file into the picture-book folder. The reference is '[¹', the
        /// shortened folder, and the file name cut at its first dot, so 'tale.v2.pbk' gives 'tale'.
        /// The caret then moves past the insertion.
        /// </summary>
        private void btnInsertPicturebook_Click(object sender, EventArgs e)
        {
            OpenFileDialog d = new OpenFileDialog();
            d.FileName = "";
            d.InitialDirectory = this.PictureBookFilePath;   
            d.Filter = resources.GetString("s_NewPicturebookFormat");
            if (d.ShowDialog() == DialogResult.OK)
            {
                int pos = this.RTBText.SelectionStart;
                FileInfo file = new FileInfo(d.FileName);
                file = GetLantaroFileInfo(file, PictureBookFilePath, resources.GetString("s_NewPicturebookFormat"));
                string dir = file.DirectoryName;
                if (file.DirectoryName[file.DirectoryName.Length - 1] != @"\"[0])
                    dir += @"\";
                dir = Utilities.GetShortDirectory(dir, PictureBookFilePath);
                string ins = "[" + '¹'.ToString() + dir + file.Name.Substring(0, file.Name.IndexOf('.')) + "]";

                this.RTBText.Text = this.RTBText.Text.Insert(pos, ins);
                this.RTBText.SelectionStart = pos + ins.Length;
                
            }
        }

        private void RBDaily_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Does nothing; btnOK_Click reads cbBirthDay.Checked directly when it builds the note.
        /// </summary>
        private void cbBirthDay_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
