namespace Fenvitra.Calendar
{
    partial class frmCreateCalendar2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager formResources = new System.ComponentModel.ComponentResourceManager(typeof(frmCreateCalendar2));
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExplorer = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAudioRecorder = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tbMain = new System.Windows.Forms.ToolStrip();
            this.tbNew = new System.Windows.Forms.ToolStripButton();
            this.tbOpen = new System.Windows.Forms.ToolStripButton();
            this.tbSave = new System.Windows.Forms.ToolStripButton();
            this.tbPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tbExplorer = new System.Windows.Forms.ToolStripButton();
            this.tbAudioRecorder = new System.Windows.Forms.ToolStripButton();
            this.tbCheck = new System.Windows.Forms.ToolStripButton();
            this.tbHelpSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.tbHelp = new System.Windows.Forms.ToolStripButton();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpCreate = new System.Windows.Forms.TabPage();
            this.ctxMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAddNote = new System.Windows.Forms.ToolStripMenuItem();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlNotes = new System.Windows.Forms.Panel();
            this.LBNotes = new System.Windows.Forms.ListBox();
            this.pnlNotelistBottom = new System.Windows.Forms.Panel();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.pnlNoteInfo = new System.Windows.Forms.Panel();
            this.lblText = new System.Windows.Forms.Label();
            this.lblStyle = new System.Windows.Forms.Label();
            this.lblShowAutomatic = new System.Windows.Forms.Label();
            this.tpMisc = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnListen = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnFromList = new System.Windows.Forms.Button();
            this.btnToList = new System.Windows.Forms.Button();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.lbAllSounds = new System.Windows.Forms.ListBox();
            this.lbUsedSounds = new System.Windows.Forms.ListBox();
            this.gbMisc = new System.Windows.Forms.GroupBox();
            this.cbShowNavigationWindow = new System.Windows.Forms.CheckBox();
            this.cbUseCaptions = new System.Windows.Forms.CheckBox();
            this.cbUseTypes = new System.Windows.Forms.CheckBox();
            this.cbHideSettings = new System.Windows.Forms.CheckBox();
            this.cbScreenReader = new System.Windows.Forms.CheckBox();
            this.gbSpeechSettings = new System.Windows.Forms.GroupBox();
            this.cbOnlyToday = new System.Windows.Forms.CheckBox();
            this.cbSpeakNameDays = new System.Windows.Forms.CheckBox();
            this.cbSpeakWeekNumber = new System.Windows.Forms.CheckBox();
            this.cbSpeakYear = new System.Windows.Forms.CheckBox();
            this.cbSpeakDate = new System.Windows.Forms.CheckBox();
            this.gbAppearance = new System.Windows.Forms.GroupBox();
            this.gbDayColors = new System.Windows.Forms.GroupBox();
            this.cbUseDayColors = new System.Windows.Forms.CheckBox();
            this.lblSundayColor = new System.Windows.Forms.Label();
            this.lblSaturdayColor = new System.Windows.Forms.Label();
            this.lblSunday = new System.Windows.Forms.Label();
            this.lblSaturday = new System.Windows.Forms.Label();
            this.lblFridayColor = new System.Windows.Forms.Label();
            this.lblFriday = new System.Windows.Forms.Label();
            this.lblThursdayColor = new System.Windows.Forms.Label();
            this.lblWednesdayColor = new System.Windows.Forms.Label();
            this.lblThursday = new System.Windows.Forms.Label();
            this.lblWednesday = new System.Windows.Forms.Label();
            this.lblTuesdayColor = new System.Windows.Forms.Label();
            this.lblMondayColor = new System.Windows.Forms.Label();
            this.lblTuesday = new System.Windows.Forms.Label();
            this.lblMonday = new System.Windows.Forms.Label();
            this.lblHoverColor = new System.Windows.Forms.Label();
            this.btnHoverColor = new System.Windows.Forms.Button();
            this.lblSelectedDayColor = new System.Windows.Forms.Label();
            this.btnSelectedDayColor = new System.Windows.Forms.Button();
            this.tpCommon = new System.Windows.Forms.TabPage();
            this.pnlCB = new System.Windows.Forms.Panel();
            this.pnlPrinter = new System.Windows.Forms.Panel();
            this.gbPrinter = new System.Windows.Forms.GroupBox();
            this.btnClearBraillePrinter = new System.Windows.Forms.Button();
            this.btnPrinter = new System.Windows.Forms.Button();
            this.btnClearPrinter = new System.Windows.Forms.Button();
            this.lblPrinter = new System.Windows.Forms.Label();
            this.btnBraille = new System.Windows.Forms.Button();
            this.lblBraille = new System.Windows.Forms.Label();
            this.GBPaper = new System.Windows.Forms.GroupBox();
            this.RBLandscape = new System.Windows.Forms.RadioButton();
            this.RBPortrait = new System.Windows.Forms.RadioButton();
            this.lblAudioRecorder = new System.Windows.Forms.Label();
            this.btnWinspeech = new System.Windows.Forms.Button();
            this.btnAudioRecorderPath = new System.Windows.Forms.Button();
            this.cbUseBraille = new System.Windows.Forms.CheckBox();
            this.cbUseNumbers = new System.Windows.Forms.CheckBox();
            this.pnlCloseSettings = new System.Windows.Forms.Panel();
            this.GBCloseComputer = new System.Windows.Forms.GroupBox();
            this.RBCmpCloseConfirm = new System.Windows.Forms.RadioButton();
            this.RBCmpCloseInstant = new System.Windows.Forms.RadioButton();
            this.RBCmpDontClose = new System.Windows.Forms.RadioButton();
            this.GBCloseProgram = new System.Windows.Forms.GroupBox();
            this.RBConfirmPgmClose = new System.Windows.Forms.RadioButton();
            this.RBPgmCloseInstant = new System.Windows.Forms.RadioButton();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnAudioRecorder = new System.Windows.Forms.Button();
            this.btnExplorer = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.calendar = new Fenvitra.Time.Calendar();
            this.mnuMain.SuspendLayout();
            this.tbMain.SuspendLayout();
            this.tcMain.SuspendLayout();
            this.tpCreate.SuspendLayout();
            this.ctxMenu.SuspendLayout();
            this.pnlNotes.SuspendLayout();
            this.pnlNotelistBottom.SuspendLayout();
            this.pnlNoteInfo.SuspendLayout();
            this.tpMisc.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbMisc.SuspendLayout();
            this.gbSpeechSettings.SuspendLayout();
            this.gbAppearance.SuspendLayout();
            this.gbDayColors.SuspendLayout();
            this.tpCommon.SuspendLayout();
            this.pnlCB.SuspendLayout();
            this.pnlPrinter.SuspendLayout();
            this.gbPrinter.SuspendLayout();
            this.GBPaper.SuspendLayout();
            this.pnlCloseSettings.SuspendLayout();
            this.GBCloseComputer.SuspendLayout();
            this.GBCloseProgram.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuHelp});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Padding = new System.Windows.Forms.Padding(9, 3, 0, 3);
            this.mnuMain.Size = new System.Drawing.Size(956, 25);
            this.mnuMain.TabIndex = 0;
            this.mnuMain.Text = "menuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNew,
            this.mnuOpen,
            this.toolStripSeparator,
            this.mnuSave,
            this.mnuSaveAs,
            this.toolStripSeparator1,
            this.mnuPrint,
            this.toolStripSeparator2,
            this.mnuExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(37, 19);
            this.mnuFile.Text = "&File";
            // 
            // mnuNew
            // 
            this.mnuNew.Image = global::Fenvitra.Properties.Resources.NewDocument_32x32;
            this.mnuNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuNew.Name = "mnuNew";
            this.mnuNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.mnuNew.Size = new System.Drawing.Size(146, 22);
            this.mnuNew.Text = "&New";
            this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
            // 
            // mnuOpen
            // 
            this.mnuOpen.Image = global::Fenvitra.Properties.Resources.Folder_2_32x32;
            this.mnuOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuOpen.Name = "mnuOpen";
            this.mnuOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.mnuOpen.Size = new System.Drawing.Size(146, 22);
            this.mnuOpen.Text = "&Open";
            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(143, 6);
            // 
            // mnuSave
            // 
            this.mnuSave.Image = global::Fenvitra.Properties.Resources.Save_32x32;
            this.mnuSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuSave.Name = "mnuSave";
            this.mnuSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.mnuSave.Size = new System.Drawing.Size(146, 22);
            this.mnuSave.Text = "&Save";
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // mnuSaveAs
            // 
            this.mnuSaveAs.Image = global::Fenvitra.Properties.Resources.SaveAs_32x32;
            this.mnuSaveAs.Name = "mnuSaveAs";
            this.mnuSaveAs.Size = new System.Drawing.Size(146, 22);
            this.mnuSaveAs.Text = "Save &As";
            this.mnuSaveAs.Click += new System.EventHandler(this.mnuSaveAs_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(143, 6);
            // 
            // mnuPrint
            // 
            this.mnuPrint.Image = global::Fenvitra.Properties.Resources.Print_32x32;
            this.mnuPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuPrint.Name = "mnuPrint";
            this.mnuPrint.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.mnuPrint.Size = new System.Drawing.Size(146, 22);
            this.mnuPrint.Text = "&Print";
            this.mnuPrint.Click += new System.EventHandler(this.mnuPrint_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(143, 6);
            // 
            // mnuExit
            // 
            this.mnuExit.Image = global::Fenvitra.Properties.Resources.Exit_32x32;
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new System.Drawing.Size(146, 22);
            this.mnuExit.Text = "E&xit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExplorer,
            this.mnuAudioRecorder});
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Size = new System.Drawing.Size(39, 19);
            this.mnuEdit.Text = "&Edit";
            // 
            // mnuExplorer
            // 
            this.mnuExplorer.Image = global::Fenvitra.Properties.Resources.Explorer32;
            this.mnuExplorer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuExplorer.Name = "mnuExplorer";
            this.mnuExplorer.Size = new System.Drawing.Size(138, 22);
            this.mnuExplorer.Text = "Utforskaren";
            this.mnuExplorer.Click += new System.EventHandler(this.btnSpecialClick);
            // 
            // mnuAudioRecorder
            // 
            this.mnuAudioRecorder.Image = global::Fenvitra.Properties.Resources.Record2_32;
            this.mnuAudioRecorder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuAudioRecorder.Name = "mnuAudioRecorder";
            this.mnuAudioRecorder.Size = new System.Drawing.Size(138, 22);
            this.mnuAudioRecorder.Text = "Spela in ljud";
            this.mnuAudioRecorder.Click += new System.EventHandler(this.btnSpecialClick);
            // 
            // mnuHelp
            // 
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(44, 19);
            this.mnuHelp.Text = "&Help";
            this.mnuHelp.Click += new System.EventHandler(this.tbHelp_Click);
            // 
            // tbMain
            // 
            this.tbMain.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.tbMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbNew,
            this.tbOpen,
            this.tbSave,
            this.tbPrint,
            this.toolStripSeparator6,
            this.tbExplorer,
            this.tbAudioRecorder,
            this.tbCheck,
            this.tbHelpSeparator,
            this.tbHelp});
            this.tbMain.Location = new System.Drawing.Point(0, 25);
            this.tbMain.Name = "tbMain";
            this.tbMain.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.tbMain.Size = new System.Drawing.Size(956, 39);
            this.tbMain.TabIndex = 1;
            this.tbMain.Text = "toolStrip1";
            // 
            // tbNew
            // 
            this.tbNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbNew.Image = global::Fenvitra.Properties.Resources.NewDocument_32x32;
            this.tbNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbNew.Name = "tbNew";
            this.tbNew.Size = new System.Drawing.Size(36, 36);
            this.tbNew.Text = "&New";
            this.tbNew.Click += new System.EventHandler(this.mnuNew_Click);
            // 
            // tbOpen
            // 
            this.tbOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbOpen.Image = global::Fenvitra.Properties.Resources.Folder_2_32x32;
            this.tbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbOpen.Name = "tbOpen";
            this.tbOpen.Size = new System.Drawing.Size(36, 36);
            this.tbOpen.Text = "&Open";
            this.tbOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            // 
            // tbSave
            // 
            this.tbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbSave.Image = global::Fenvitra.Properties.Resources.Save_32x32;
            this.tbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbSave.Name = "tbSave";
            this.tbSave.Size = new System.Drawing.Size(36, 36);
            this.tbSave.Text = "&Save";
            this.tbSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // tbPrint
            // 
            this.tbPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbPrint.Image = global::Fenvitra.Properties.Resources.Print_32x32;
            this.tbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbPrint.Name = "tbPrint";
            this.tbPrint.Size = new System.Drawing.Size(36, 36);
            this.tbPrint.Text = "&Print";
            this.tbPrint.Click += new System.EventHandler(this.mnuPrint_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 39);
            // 
            // tbExplorer
            // 
            this.tbExplorer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbExplorer.Image = global::Fenvitra.Properties.Resources.Explorer32;
            this.tbExplorer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbExplorer.Name = "tbExplorer";
            this.tbExplorer.Size = new System.Drawing.Size(36, 36);
            this.tbExplorer.Text = "toolStripButton1";
            this.tbExplorer.Click += new System.EventHandler(this.btnSpecialClick);
            // 
            // tbAudioRecorder
            // 
            this.tbAudioRecorder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbAudioRecorder.Image = global::Fenvitra.Properties.Resources.Record2_32;
            this.tbAudioRecorder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbAudioRecorder.Name = "tbAudioRecorder";
            this.tbAudioRecorder.Size = new System.Drawing.Size(36, 36);
            this.tbAudioRecorder.Text = "toolStripButton1";
            this.tbAudioRecorder.Click += new System.EventHandler(this.btnSpecialClick);
            // 
            // tbCheck
            // 
            this.tbCheck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbCheck.Image = global::Fenvitra.Properties.Resources.Check_32x32;
            this.tbCheck.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbCheck.Name = "tbCheck";
            this.tbCheck.Size = new System.Drawing.Size(36, 36);
            this.tbCheck.Text = "toolStripButton1";
            this.tbCheck.Click += new System.EventHandler(this.tbCheck_Click);
            // 
            // tbHelpSeparator
            // 
            this.tbHelpSeparator.Name = "tbHelpSeparator";
            this.tbHelpSeparator.Size = new System.Drawing.Size(6, 39);
            // 
            // tbHelp
            // 
            this.tbHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbHelp.Image = global::Fenvitra.Properties.Resources.Help_32x32;
            this.tbHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbHelp.Name = "tbHelp";
            this.tbHelp.Size = new System.Drawing.Size(36, 36);
            this.tbHelp.Text = "He&lp";
            this.tbHelp.Click += new System.EventHandler(this.tbHelp_Click);
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpCreate);
            this.tcMain.Controls.Add(this.tpMisc);
            this.tcMain.Controls.Add(this.tpCommon);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.Location = new System.Drawing.Point(0, 64);
            this.tcMain.Margin = new System.Windows.Forms.Padding(4);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(956, 338);
            this.tcMain.TabIndex = 2;
            // 
            // tpCreate
            // 
            this.tpCreate.BackColor = System.Drawing.SystemColors.Control;
            this.tpCreate.Controls.Add(this.calendar);
            this.tpCreate.Controls.Add(this.splitter1);
            this.tpCreate.Controls.Add(this.pnlNotes);
            this.tpCreate.Location = new System.Drawing.Point(4, 27);
            this.tpCreate.Margin = new System.Windows.Forms.Padding(4);
            this.tpCreate.Name = "tpCreate";
            this.tpCreate.Padding = new System.Windows.Forms.Padding(4);
            this.tpCreate.Size = new System.Drawing.Size(948, 307);
            this.tpCreate.TabIndex = 0;
            this.tpCreate.Text = "Skapa";
            // 
            // ctxMenu
            // 
            this.ctxMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAddNote});
            this.ctxMenu.Name = "ctxMenu";
            this.ctxMenu.Size = new System.Drawing.Size(117, 26);
            // 
            // mnuAddNote
            // 
            this.mnuAddNote.Name = "mnuAddNote";
            this.mnuAddNote.Size = new System.Drawing.Size(116, 22);
            this.mnuAddNote.Text = "Lägg till";
            this.mnuAddNote.Click += new System.EventHandler(this.mnuAddNote_Click);
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(604, 4);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(10, 299);
            this.splitter1.TabIndex = 4;
            this.splitter1.TabStop = false;
            // 
            // pnlNotes
            // 
            this.pnlNotes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlNotes.Controls.Add(this.LBNotes);
            this.pnlNotes.Controls.Add(this.pnlNotelistBottom);
            this.pnlNotes.Controls.Add(this.splitter2);
            this.pnlNotes.Controls.Add(this.pnlNoteInfo);
            this.pnlNotes.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlNotes.Location = new System.Drawing.Point(614, 4);
            this.pnlNotes.Name = "pnlNotes";
            this.pnlNotes.Padding = new System.Windows.Forms.Padding(4);
            this.pnlNotes.Size = new System.Drawing.Size(330, 299);
            this.pnlNotes.TabIndex = 2;
            // 
            // LBNotes
            // 
            this.LBNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LBNotes.FormattingEnabled = true;
            this.LBNotes.ItemHeight = 18;
            this.LBNotes.Location = new System.Drawing.Point(4, 4);
            this.LBNotes.Name = "LBNotes";
            this.LBNotes.Size = new System.Drawing.Size(320, 42);
            this.LBNotes.TabIndex = 1;
            this.LBNotes.SelectedIndexChanged += new System.EventHandler(this.lbNotes_SelectedIndexChanged);
            this.LBNotes.DoubleClick += new System.EventHandler(this.btnEdit_Click);
            // 
            // pnlNotelistBottom
            // 
            this.pnlNotelistBottom.Controls.Add(this.btnEdit);
            this.pnlNotelistBottom.Controls.Add(this.btnDelete);
            this.pnlNotelistBottom.Controls.Add(this.btnAdd);
            this.pnlNotelistBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNotelistBottom.Location = new System.Drawing.Point(4, 46);
            this.pnlNotelistBottom.Name = "pnlNotelistBottom";
            this.pnlNotelistBottom.Size = new System.Drawing.Size(320, 35);
            this.pnlNotelistBottom.TabIndex = 10;
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.Location = new System.Drawing.Point(112, 3);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(93, 29);
            this.btnEdit.TabIndex = 3;
            this.btnEdit.Text = "Ändra";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Location = new System.Drawing.Point(1, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(93, 29);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "Ta bort";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(224, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(93, 29);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "Lägg till ny";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter2.Location = new System.Drawing.Point(4, 81);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(320, 6);
            this.splitter2.TabIndex = 9;
            this.splitter2.TabStop = false;
            // 
            // pnlNoteInfo
            // 
            this.pnlNoteInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlNoteInfo.Controls.Add(this.lblText);
            this.pnlNoteInfo.Controls.Add(this.lblStyle);
            this.pnlNoteInfo.Controls.Add(this.lblShowAutomatic);
            this.pnlNoteInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNoteInfo.Location = new System.Drawing.Point(4, 87);
            this.pnlNoteInfo.Name = "pnlNoteInfo";
            this.pnlNoteInfo.Size = new System.Drawing.Size(320, 206);
            this.pnlNoteInfo.TabIndex = 8;
            // 
            // lblText
            // 
            this.lblText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblText.Location = new System.Drawing.Point(0, 46);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(318, 158);
            this.lblText.TabIndex = 5;
            this.lblText.Text = "Text:";
            // 
            // lblStyle
            // 
            this.lblStyle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblStyle.Location = new System.Drawing.Point(0, 23);
            this.lblStyle.Name = "lblStyle";
            this.lblStyle.Size = new System.Drawing.Size(318, 23);
            this.lblStyle.TabIndex = 7;
            this.lblStyle.Text = "Återkommer:";
            // 
            // lblShowAutomatic
            // 
            this.lblShowAutomatic.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblShowAutomatic.Location = new System.Drawing.Point(0, 0);
            this.lblShowAutomatic.Name = "lblShowAutomatic";
            this.lblShowAutomatic.Size = new System.Drawing.Size(318, 23);
            this.lblShowAutomatic.TabIndex = 6;
            this.lblShowAutomatic.Text = "Visa automatiskt:";
            // 
            // tpMisc
            // 
            this.tpMisc.AutoScroll = true;
            this.tpMisc.BackColor = System.Drawing.SystemColors.Control;
            this.tpMisc.Controls.Add(this.groupBox1);
            this.tpMisc.Controls.Add(this.gbMisc);
            this.tpMisc.Controls.Add(this.gbSpeechSettings);
            this.tpMisc.Controls.Add(this.gbAppearance);
            this.tpMisc.Location = new System.Drawing.Point(4, 27);
            this.tpMisc.Margin = new System.Windows.Forms.Padding(4);
            this.tpMisc.Name = "tpMisc";
            this.tpMisc.Padding = new System.Windows.Forms.Padding(4);
            this.tpMisc.Size = new System.Drawing.Size(948, 307);
            this.tpMisc.TabIndex = 1;
            this.tpMisc.Text = "Övrigt";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnListen);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnFromList);
            this.groupBox1.Controls.Add(this.btnToList);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.lbAllSounds);
            this.groupBox1.Controls.Add(this.lbUsedSounds);
            this.groupBox1.Location = new System.Drawing.Point(8, 293);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(364, 192);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            this.groupBox1.Visible = false;
            // 
            // btnListen
            // 
            this.btnListen.Location = new System.Drawing.Point(266, 51);
            this.btnListen.Name = "btnListen";
            this.btnListen.Size = new System.Drawing.Size(92, 24);
            this.btnListen.TabIndex = 15;
            this.btnListen.Text = "Test";
            this.btnListen.UseVisualStyleBackColor = true;
            this.btnListen.Click += new System.EventHandler(this.btnListen_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(333, 25);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(25, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "...";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(159, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(168, 20);
            this.label1.TabIndex = 14;
            // 
            // btnFromList
            // 
            this.btnFromList.Location = new System.Drawing.Point(160, 110);
            this.btnFromList.Name = "btnFromList";
            this.btnFromList.Size = new System.Drawing.Size(34, 23);
            this.btnFromList.TabIndex = 13;
            this.btnFromList.Text = "<<";
            this.btnFromList.UseVisualStyleBackColor = true;
            // 
            // btnToList
            // 
            this.btnToList.Location = new System.Drawing.Point(160, 81);
            this.btnToList.Name = "btnToList";
            this.btnToList.Size = new System.Drawing.Size(34, 23);
            this.btnToList.TabIndex = 12;
            this.btnToList.Text = ">>";
            this.btnToList.UseVisualStyleBackColor = true;
            this.btnToList.Click += new System.EventHandler(this.btnToList_Click);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(6, 25);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(144, 22);
            this.radioButton2.TabIndex = 11;
            this.radioButton2.Text = "Använd eget ljud:";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(6, 53);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(168, 22);
            this.radioButton1.TabIndex = 10;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Använd programljud:";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // lbAllSounds
            // 
            this.lbAllSounds.FormattingEnabled = true;
            this.lbAllSounds.ItemHeight = 18;
            this.lbAllSounds.Location = new System.Drawing.Point(6, 81);
            this.lbAllSounds.Name = "lbAllSounds";
            this.lbAllSounds.Size = new System.Drawing.Size(148, 94);
            this.lbAllSounds.TabIndex = 8;
            // 
            // lbUsedSounds
            // 
            this.lbUsedSounds.FormattingEnabled = true;
            this.lbUsedSounds.ItemHeight = 18;
            this.lbUsedSounds.Location = new System.Drawing.Point(210, 81);
            this.lbUsedSounds.Name = "lbUsedSounds";
            this.lbUsedSounds.Size = new System.Drawing.Size(148, 94);
            this.lbUsedSounds.TabIndex = 9;
            // 
            // gbMisc
            // 
            this.gbMisc.Controls.Add(this.cbShowNavigationWindow);
            this.gbMisc.Controls.Add(this.cbUseCaptions);
            this.gbMisc.Controls.Add(this.cbUseTypes);
            this.gbMisc.Controls.Add(this.cbHideSettings);
            this.gbMisc.Controls.Add(this.cbScreenReader);
            this.gbMisc.Location = new System.Drawing.Point(727, 7);
            this.gbMisc.Name = "gbMisc";
            this.gbMisc.Size = new System.Drawing.Size(198, 280);
            this.gbMisc.TabIndex = 2;
            this.gbMisc.TabStop = false;
            this.gbMisc.Text = "Övrigt";
            // 
            // cbShowNavigationWindow
            // 
            this.cbShowNavigationWindow.AutoSize = true;
            this.cbShowNavigationWindow.Location = new System.Drawing.Point(6, 81);
            this.cbShowNavigationWindow.Name = "cbShowNavigationWindow";
            this.cbShowNavigationWindow.Size = new System.Drawing.Size(189, 22);
            this.cbShowNavigationWindow.TabIndex = 12;
            this.cbShowNavigationWindow.Text = "Visa navigationsfönster";
            this.cbShowNavigationWindow.UseVisualStyleBackColor = true;
            this.cbShowNavigationWindow.CheckedChanged += new System.EventHandler(this.cbShowNavigationWindow_CheckedChanged);
            // 
            // cbUseCaptions
            // 
            this.cbUseCaptions.AutoSize = true;
            this.cbUseCaptions.Location = new System.Drawing.Point(6, 137);
            this.cbUseCaptions.Name = "cbUseCaptions";
            this.cbUseCaptions.Size = new System.Drawing.Size(122, 22);
            this.cbUseCaptions.TabIndex = 3;
            this.cbUseCaptions.Text = "Använd rubrik";
            this.cbUseCaptions.UseVisualStyleBackColor = true;
            this.cbUseCaptions.Visible = false;
            this.cbUseCaptions.CheckedChanged += new System.EventHandler(this.cbUseCaptions_CheckedChanged);
            // 
            // cbUseTypes
            // 
            this.cbUseTypes.AutoSize = true;
            this.cbUseTypes.Location = new System.Drawing.Point(6, 109);
            this.cbUseTypes.Name = "cbUseTypes";
            this.cbUseTypes.Size = new System.Drawing.Size(117, 22);
            this.cbUseTypes.TabIndex = 2;
            this.cbUseTypes.Text = "Använd typer";
            this.cbUseTypes.UseVisualStyleBackColor = true;
            this.cbUseTypes.Visible = false;
            this.cbUseTypes.CheckedChanged += new System.EventHandler(this.cbUseTypes_CheckedChanged);
            // 
            // cbHideSettings
            // 
            this.cbHideSettings.AutoSize = true;
            this.cbHideSettings.Location = new System.Drawing.Point(6, 53);
            this.cbHideSettings.Name = "cbHideSettings";
            this.cbHideSettings.Size = new System.Drawing.Size(147, 22);
            this.cbHideSettings.TabIndex = 1;
            this.cbHideSettings.Text = "Göm inställningar";
            this.cbHideSettings.UseVisualStyleBackColor = true;
            this.cbHideSettings.CheckedChanged += new System.EventHandler(this.cbHideSettings_CheckedChanged);
            // 
            // cbScreenReader
            // 
            this.cbScreenReader.AutoSize = true;
            this.cbScreenReader.Location = new System.Drawing.Point(6, 25);
            this.cbScreenReader.Name = "cbScreenReader";
            this.cbScreenReader.Size = new System.Drawing.Size(116, 22);
            this.cbScreenReader.TabIndex = 0;
            this.cbScreenReader.Text = "Skärmläsare";
            this.cbScreenReader.UseVisualStyleBackColor = true;
            this.cbScreenReader.CheckedChanged += new System.EventHandler(this.cbScreenReader_CheckedChanged);
            // 
            // gbSpeechSettings
            // 
            this.gbSpeechSettings.Controls.Add(this.cbOnlyToday);
            this.gbSpeechSettings.Controls.Add(this.cbSpeakNameDays);
            this.gbSpeechSettings.Controls.Add(this.cbSpeakWeekNumber);
            this.gbSpeechSettings.Controls.Add(this.cbSpeakYear);
            this.gbSpeechSettings.Controls.Add(this.cbSpeakDate);
            this.gbSpeechSettings.Location = new System.Drawing.Point(357, 7);
            this.gbSpeechSettings.Name = "gbSpeechSettings";
            this.gbSpeechSettings.Size = new System.Drawing.Size(364, 280);
            this.gbSpeechSettings.TabIndex = 1;
            this.gbSpeechSettings.TabStop = false;
            this.gbSpeechSettings.Text = "Röstinställningar";
            // 
            // cbOnlyToday
            // 
            this.cbOnlyToday.AutoSize = true;
            this.cbOnlyToday.Enabled = false;
            this.cbOnlyToday.Location = new System.Drawing.Point(158, 81);
            this.cbOnlyToday.Name = "cbOnlyToday";
            this.cbOnlyToday.Size = new System.Drawing.Size(117, 22);
            this.cbOnlyToday.TabIndex = 7;
            this.cbOnlyToday.Text = "Bara dagens";
            this.cbOnlyToday.UseVisualStyleBackColor = true;
            this.cbOnlyToday.CheckedChanged += new System.EventHandler(this.cbOnlyToday_CheckedChanged);
            // 
            // cbSpeakNameDays
            // 
            this.cbSpeakNameDays.AutoSize = true;
            this.cbSpeakNameDays.Location = new System.Drawing.Point(6, 81);
            this.cbSpeakNameDays.Name = "cbSpeakNameDays";
            this.cbSpeakNameDays.Size = new System.Drawing.Size(146, 22);
            this.cbSpeakNameDays.TabIndex = 6;
            this.cbSpeakNameDays.Text = "Tala namnsdagar";
            this.cbSpeakNameDays.UseVisualStyleBackColor = true;
            this.cbSpeakNameDays.CheckedChanged += new System.EventHandler(this.cbSpeakNameDays_CheckedChanged);
            // 
            // cbSpeakWeekNumber
            // 
            this.cbSpeakWeekNumber.AutoSize = true;
            this.cbSpeakWeekNumber.Location = new System.Drawing.Point(6, 53);
            this.cbSpeakWeekNumber.Name = "cbSpeakWeekNumber";
            this.cbSpeakWeekNumber.Size = new System.Drawing.Size(156, 22);
            this.cbSpeakWeekNumber.TabIndex = 5;
            this.cbSpeakWeekNumber.Text = "Tala veckonummer";
            this.cbSpeakWeekNumber.UseVisualStyleBackColor = true;
            this.cbSpeakWeekNumber.CheckedChanged += new System.EventHandler(this.cbSpeakWeekNumber_CheckedChanged);
            // 
            // cbSpeakYear
            // 
            this.cbSpeakYear.AutoSize = true;
            this.cbSpeakYear.Checked = true;
            this.cbSpeakYear.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSpeakYear.Location = new System.Drawing.Point(116, 25);
            this.cbSpeakYear.Name = "cbSpeakYear";
            this.cbSpeakYear.Size = new System.Drawing.Size(73, 22);
            this.cbSpeakYear.TabIndex = 1;
            this.cbSpeakYear.Text = "Tala år";
            this.cbSpeakYear.UseVisualStyleBackColor = true;
            this.cbSpeakYear.CheckedChanged += new System.EventHandler(this.cbSpeakYear_CheckedChanged);
            // 
            // cbSpeakDate
            // 
            this.cbSpeakDate.AutoSize = true;
            this.cbSpeakDate.Checked = true;
            this.cbSpeakDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSpeakDate.Location = new System.Drawing.Point(6, 25);
            this.cbSpeakDate.Name = "cbSpeakDate";
            this.cbSpeakDate.Size = new System.Drawing.Size(102, 22);
            this.cbSpeakDate.TabIndex = 0;
            this.cbSpeakDate.Text = "Tala datum";
            this.cbSpeakDate.UseVisualStyleBackColor = true;
            this.cbSpeakDate.CheckedChanged += new System.EventHandler(this.cbSpeakDate_CheckedChanged);
            // 
            // gbAppearance
            // 
            this.gbAppearance.Controls.Add(this.gbDayColors);
            this.gbAppearance.Controls.Add(this.lblHoverColor);
            this.gbAppearance.Controls.Add(this.btnHoverColor);
            this.gbAppearance.Controls.Add(this.lblSelectedDayColor);
            this.gbAppearance.Controls.Add(this.btnSelectedDayColor);
            this.gbAppearance.Location = new System.Drawing.Point(8, 7);
            this.gbAppearance.Name = "gbAppearance";
            this.gbAppearance.Size = new System.Drawing.Size(343, 280);
            this.gbAppearance.TabIndex = 0;
            this.gbAppearance.TabStop = false;
            this.gbAppearance.Text = "Utseende";
            // 
            // gbDayColors
            // 
            this.gbDayColors.Controls.Add(this.cbUseDayColors);
            this.gbDayColors.Controls.Add(this.lblSundayColor);
            this.gbDayColors.Controls.Add(this.lblSaturdayColor);
            this.gbDayColors.Controls.Add(this.lblSunday);
            this.gbDayColors.Controls.Add(this.lblSaturday);
            this.gbDayColors.Controls.Add(this.lblFridayColor);
            this.gbDayColors.Controls.Add(this.lblFriday);
            this.gbDayColors.Controls.Add(this.lblThursdayColor);
            this.gbDayColors.Controls.Add(this.lblWednesdayColor);
            this.gbDayColors.Controls.Add(this.lblThursday);
            this.gbDayColors.Controls.Add(this.lblWednesday);
            this.gbDayColors.Controls.Add(this.lblTuesdayColor);
            this.gbDayColors.Controls.Add(this.lblMondayColor);
            this.gbDayColors.Controls.Add(this.lblTuesday);
            this.gbDayColors.Controls.Add(this.lblMonday);
            this.gbDayColors.Location = new System.Drawing.Point(6, 103);
            this.gbDayColors.Name = "gbDayColors";
            this.gbDayColors.Size = new System.Drawing.Size(324, 156);
            this.gbDayColors.TabIndex = 4;
            this.gbDayColors.TabStop = false;
            this.gbDayColors.Text = "Dagar";
            // 
            // cbUseDayColors
            // 
            this.cbUseDayColors.AutoSize = true;
            this.cbUseDayColors.Location = new System.Drawing.Point(6, 25);
            this.cbUseDayColors.Name = "cbUseDayColors";
            this.cbUseDayColors.Size = new System.Drawing.Size(124, 22);
            this.cbUseDayColors.TabIndex = 16;
            this.cbUseDayColors.Text = "Använd färger";
            this.cbUseDayColors.UseVisualStyleBackColor = true;
            this.cbUseDayColors.CheckedChanged += new System.EventHandler(this.cbUseDayColors_CheckedChanged);
            // 
            // lblSundayColor
            // 
            this.lblSundayColor.BackColor = System.Drawing.Color.Red;
            this.lblSundayColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSundayColor.Enabled = false;
            this.lblSundayColor.Location = new System.Drawing.Point(273, 72);
            this.lblSundayColor.Name = "lblSundayColor";
            this.lblSundayColor.Size = new System.Drawing.Size(33, 33);
            this.lblSundayColor.TabIndex = 15;
            this.lblSundayColor.Click += new System.EventHandler(this.lblColor_Click);
            // 
            // lblSaturdayColor
            // 
            this.lblSaturdayColor.BackColor = System.Drawing.Color.Pink;
            this.lblSaturdayColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSaturdayColor.Enabled = false;
            this.lblSaturdayColor.Location = new System.Drawing.Point(229, 72);
            this.lblSaturdayColor.Name = "lblSaturdayColor";
            this.lblSaturdayColor.Size = new System.Drawing.Size(33, 33);
            this.lblSaturdayColor.TabIndex = 14;
            this.lblSaturdayColor.Click += new System.EventHandler(this.lblColor_Click);
            // 
            // lblSunday
            // 
            this.lblSunday.AutoSize = true;
            this.lblSunday.Enabled = false;
            this.lblSunday.Location = new System.Drawing.Point(270, 50);
            this.lblSunday.Name = "lblSunday";
            this.lblSunday.Size = new System.Drawing.Size(36, 18);
            this.lblSunday.TabIndex = 13;
            this.lblSunday.Text = "Sön";
            // 
            // lblSaturday
            // 
            this.lblSaturday.AutoSize = true;
            this.lblSaturday.Enabled = false;
            this.lblSaturday.Location = new System.Drawing.Point(226, 50);
            this.lblSaturday.Name = "lblSaturday";
            this.lblSaturday.Size = new System.Drawing.Size(31, 18);
            this.lblSaturday.TabIndex = 12;
            this.lblSaturday.Text = "Lör";
            // 
            // lblFridayColor
            // 
            this.lblFridayColor.BackColor = System.Drawing.Color.Yellow;
            this.lblFridayColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFridayColor.Enabled = false;
            this.lblFridayColor.Location = new System.Drawing.Point(185, 72);
            this.lblFridayColor.Name = "lblFridayColor";
            this.lblFridayColor.Size = new System.Drawing.Size(33, 33);
            this.lblFridayColor.TabIndex = 11;
            this.lblFridayColor.Click += new System.EventHandler(this.lblColor_Click);
            // 
            // lblFriday
            // 
            this.lblFriday.AutoSize = true;
            this.lblFriday.Enabled = false;
            this.lblFriday.Location = new System.Drawing.Point(182, 50);
            this.lblFriday.Name = "lblFriday";
            this.lblFriday.Size = new System.Drawing.Size(32, 18);
            this.lblFriday.TabIndex = 10;
            this.lblFriday.Text = "Fre";
            // 
            // lblThursdayColor
            // 
            this.lblThursdayColor.BackColor = System.Drawing.Color.FromArgb(128, 64, 0);
            this.lblThursdayColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblThursdayColor.Enabled = false;
            this.lblThursdayColor.Location = new System.Drawing.Point(141, 72);
            this.lblThursdayColor.Name = "lblThursdayColor";
            this.lblThursdayColor.Size = new System.Drawing.Size(33, 33);
            this.lblThursdayColor.TabIndex = 9;
            this.lblThursdayColor.Click += new System.EventHandler(this.lblColor_Click);
            // 
            // lblWednesdayColor
            // 
            this.lblWednesdayColor.BackColor = System.Drawing.Color.White;
            this.lblWednesdayColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblWednesdayColor.Enabled = false;
            this.lblWednesdayColor.Location = new System.Drawing.Point(97, 72);
            this.lblWednesdayColor.Name = "lblWednesdayColor";
            this.lblWednesdayColor.Size = new System.Drawing.Size(33, 33);
            this.lblWednesdayColor.TabIndex = 8;
            this.lblWednesdayColor.Click += new System.EventHandler(this.lblColor_Click);
            // 
            // lblThursday
            // 
            this.lblThursday.AutoSize = true;
            this.lblThursday.Enabled = false;
            this.lblThursday.Location = new System.Drawing.Point(138, 50);
            this.lblThursday.Name = "lblThursday";
            this.lblThursday.Size = new System.Drawing.Size(37, 18);
            this.lblThursday.TabIndex = 7;
            this.lblThursday.Text = "Tors";
            // 
            // lblWednesday
            // 
            this.lblWednesday.AutoSize = true;
            this.lblWednesday.Enabled = false;
            this.lblWednesday.Location = new System.Drawing.Point(94, 50);
            this.lblWednesday.Name = "lblWednesday";
            this.lblWednesday.Size = new System.Drawing.Size(36, 18);
            this.lblWednesday.TabIndex = 6;
            this.lblWednesday.Text = "Ons";
            // 
            // lblTuesdayColor
            // 
            this.lblTuesdayColor.BackColor = System.Drawing.Color.Blue;
            this.lblTuesdayColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTuesdayColor.Enabled = false;
            this.lblTuesdayColor.Location = new System.Drawing.Point(53, 72);
            this.lblTuesdayColor.Name = "lblTuesdayColor";
            this.lblTuesdayColor.Size = new System.Drawing.Size(33, 33);
            this.lblTuesdayColor.TabIndex = 5;
            this.lblTuesdayColor.Click += new System.EventHandler(this.lblColor_Click);
            // 
            // lblMondayColor
            // 
            this.lblMondayColor.BackColor = System.Drawing.Color.Green;
            this.lblMondayColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblMondayColor.Enabled = false;
            this.lblMondayColor.Location = new System.Drawing.Point(9, 72);
            this.lblMondayColor.Name = "lblMondayColor";
            this.lblMondayColor.Size = new System.Drawing.Size(33, 33);
            this.lblMondayColor.TabIndex = 4;
            this.lblMondayColor.Click += new System.EventHandler(this.lblColor_Click);
            // 
            // lblTuesday
            // 
            this.lblTuesday.AutoSize = true;
            this.lblTuesday.Enabled = false;
            this.lblTuesday.Location = new System.Drawing.Point(50, 50);
            this.lblTuesday.Name = "lblTuesday";
            this.lblTuesday.Size = new System.Drawing.Size(28, 18);
            this.lblTuesday.TabIndex = 1;
            this.lblTuesday.Text = "Tis";
            // 
            // lblMonday
            // 
            this.lblMonday.AutoSize = true;
            this.lblMonday.Enabled = false;
            this.lblMonday.Location = new System.Drawing.Point(6, 50);
            this.lblMonday.Name = "lblMonday";
            this.lblMonday.Size = new System.Drawing.Size(38, 18);
            this.lblMonday.TabIndex = 0;
            this.lblMonday.Text = "Mån";
            // 
            // lblHoverColor
            // 
            this.lblHoverColor.BackColor = System.Drawing.Color.Goldenrod;
            this.lblHoverColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblHoverColor.Location = new System.Drawing.Point(294, 64);
            this.lblHoverColor.Name = "lblHoverColor";
            this.lblHoverColor.Size = new System.Drawing.Size(33, 33);
            this.lblHoverColor.TabIndex = 3;
            this.lblHoverColor.Click += new System.EventHandler(this.btnHoverColor_Click);
            // 
            // btnHoverColor
            // 
            this.btnHoverColor.Location = new System.Drawing.Point(6, 64);
            this.btnHoverColor.Name = "btnHoverColor";
            this.btnHoverColor.Size = new System.Drawing.Size(282, 33);
            this.btnHoverColor.TabIndex = 2;
            this.btnHoverColor.Text = "Sväva över färg";
            this.btnHoverColor.UseVisualStyleBackColor = true;
            this.btnHoverColor.Click += new System.EventHandler(this.btnHoverColor_Click);
            // 
            // lblSelectedDayColor
            // 
            this.lblSelectedDayColor.BackColor = System.Drawing.Color.Gold;
            this.lblSelectedDayColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSelectedDayColor.Location = new System.Drawing.Point(294, 25);
            this.lblSelectedDayColor.Name = "lblSelectedDayColor";
            this.lblSelectedDayColor.Size = new System.Drawing.Size(33, 33);
            this.lblSelectedDayColor.TabIndex = 1;
            this.lblSelectedDayColor.Click += new System.EventHandler(this.btnSelectedDayColor_Click);
            // 
            // btnSelectedDayColor
            // 
            this.btnSelectedDayColor.Location = new System.Drawing.Point(6, 25);
            this.btnSelectedDayColor.Name = "btnSelectedDayColor";
            this.btnSelectedDayColor.Size = new System.Drawing.Size(282, 33);
            this.btnSelectedDayColor.TabIndex = 0;
            this.btnSelectedDayColor.Text = "Vald dag färg";
            this.btnSelectedDayColor.UseVisualStyleBackColor = true;
            this.btnSelectedDayColor.Click += new System.EventHandler(this.btnSelectedDayColor_Click);
            // 
            // tpCommon
            // 
            this.tpCommon.BackColor = System.Drawing.SystemColors.Control;
            this.tpCommon.Controls.Add(this.pnlCB);
            this.tpCommon.Controls.Add(this.pnlCloseSettings);
            this.tpCommon.Location = new System.Drawing.Point(4, 27);
            this.tpCommon.Name = "tpCommon";
            this.tpCommon.Size = new System.Drawing.Size(948, 307);
            this.tpCommon.TabIndex = 2;
            this.tpCommon.Text = "Allmänt";
            // 
            // pnlCB
            // 
            this.pnlCB.Controls.Add(this.pnlPrinter);
            this.pnlCB.Controls.Add(this.lblAudioRecorder);
            this.pnlCB.Controls.Add(this.btnWinspeech);
            this.pnlCB.Controls.Add(this.btnAudioRecorderPath);
            this.pnlCB.Controls.Add(this.cbUseBraille);
            this.pnlCB.Controls.Add(this.cbUseNumbers);
            this.pnlCB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCB.Location = new System.Drawing.Point(0, 0);
            this.pnlCB.Margin = new System.Windows.Forms.Padding(4);
            this.pnlCB.Name = "pnlCB";
            this.pnlCB.Size = new System.Drawing.Size(582, 312);
            this.pnlCB.TabIndex = 26;
            // 
            // pnlPrinter
            // 
            this.pnlPrinter.Controls.Add(this.gbPrinter);
            this.pnlPrinter.Controls.Add(this.GBPaper);
            this.pnlPrinter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPrinter.Location = new System.Drawing.Point(0, 219);
            this.pnlPrinter.Margin = new System.Windows.Forms.Padding(4);
            this.pnlPrinter.Name = "pnlPrinter";
            this.pnlPrinter.Size = new System.Drawing.Size(582, 93);
            this.pnlPrinter.TabIndex = 28;
            // 
            // gbPrinter
            // 
            this.gbPrinter.Controls.Add(this.btnClearBraillePrinter);
            this.gbPrinter.Controls.Add(this.btnPrinter);
            this.gbPrinter.Controls.Add(this.btnClearPrinter);
            this.gbPrinter.Controls.Add(this.lblPrinter);
            this.gbPrinter.Controls.Add(this.btnBraille);
            this.gbPrinter.Controls.Add(this.lblBraille);
            this.gbPrinter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbPrinter.Location = new System.Drawing.Point(0, 0);
            this.gbPrinter.Margin = new System.Windows.Forms.Padding(4);
            this.gbPrinter.Name = "gbPrinter";
            this.gbPrinter.Padding = new System.Windows.Forms.Padding(4);
            this.gbPrinter.Size = new System.Drawing.Size(443, 93);
            this.gbPrinter.TabIndex = 6;
            this.gbPrinter.TabStop = false;
            this.gbPrinter.Text = " Skrivare ";
            // 
            // btnClearBraillePrinter
            // 
            this.btnClearBraillePrinter.Location = new System.Drawing.Point(185, 56);
            this.btnClearBraillePrinter.Margin = new System.Windows.Forms.Padding(4);
            this.btnClearBraillePrinter.Name = "btnClearBraillePrinter";
            this.btnClearBraillePrinter.Size = new System.Drawing.Size(28, 28);
            this.btnClearBraillePrinter.TabIndex = 26;
            this.btnClearBraillePrinter.Text = "X";
            this.btnClearBraillePrinter.Visible = false;
            this.btnClearBraillePrinter.Click += new System.EventHandler(this.btnClearBraillePrinter_Click);
            // 
            // btnPrinter
            // 
            this.btnPrinter.AutoSize = true;
            this.btnPrinter.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnPrinter.Location = new System.Drawing.Point(8, 24);
            this.btnPrinter.Name = "btnPrinter";
            this.btnPrinter.Size = new System.Drawing.Size(176, 28);
            this.btnPrinter.TabIndex = 1;
            this.btnPrinter.Text = "Skrivare";
            this.btnPrinter.UseVisualStyleBackColor = true;
            this.btnPrinter.Click += new System.EventHandler(this.btnPrinter_Click);
            // 
            // btnClearPrinter
            // 
            this.btnClearPrinter.Location = new System.Drawing.Point(185, 24);
            this.btnClearPrinter.Margin = new System.Windows.Forms.Padding(4);
            this.btnClearPrinter.Name = "btnClearPrinter";
            this.btnClearPrinter.Size = new System.Drawing.Size(28, 28);
            this.btnClearPrinter.TabIndex = 25;
            this.btnClearPrinter.Text = "X";
            this.btnClearPrinter.Click += new System.EventHandler(this.btnClearPrinter_Click);
            // 
            // lblPrinter
            // 
            this.lblPrinter.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblPrinter.Location = new System.Drawing.Point(221, 29);
            this.lblPrinter.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPrinter.Name = "lblPrinter";
            this.lblPrinter.Size = new System.Drawing.Size(199, 19);
            this.lblPrinter.TabIndex = 17;
            // 
            // btnBraille
            // 
            this.btnBraille.AutoSize = true;
            this.btnBraille.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnBraille.Location = new System.Drawing.Point(8, 56);
            this.btnBraille.Name = "btnBraille";
            this.btnBraille.Size = new System.Drawing.Size(176, 28);
            this.btnBraille.TabIndex = 2;
            this.btnBraille.Text = "Punktskrivare";
            this.btnBraille.UseVisualStyleBackColor = true;
            this.btnBraille.Visible = false;
            this.btnBraille.Click += new System.EventHandler(this.btnPrinter_Click);
            // 
            // lblBraille
            // 
            this.lblBraille.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblBraille.Location = new System.Drawing.Point(221, 61);
            this.lblBraille.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBraille.Name = "lblBraille";
            this.lblBraille.Size = new System.Drawing.Size(199, 19);
            this.lblBraille.TabIndex = 19;
            this.lblBraille.Visible = false;
            // 
            // GBPaper
            // 
            this.GBPaper.Controls.Add(this.RBLandscape);
            this.GBPaper.Controls.Add(this.RBPortrait);
            this.GBPaper.Dock = System.Windows.Forms.DockStyle.Right;
            this.GBPaper.Location = new System.Drawing.Point(443, 0);
            this.GBPaper.Margin = new System.Windows.Forms.Padding(4);
            this.GBPaper.Name = "GBPaper";
            this.GBPaper.Padding = new System.Windows.Forms.Padding(4);
            this.GBPaper.Size = new System.Drawing.Size(139, 93);
            this.GBPaper.TabIndex = 7;
            this.GBPaper.TabStop = false;
            this.GBPaper.Text = " Papper";
            // 
            // RBLandscape
            // 
            this.RBLandscape.AutoSize = true;
            this.RBLandscape.Location = new System.Drawing.Point(8, 57);
            this.RBLandscape.Margin = new System.Windows.Forms.Padding(4);
            this.RBLandscape.Name = "RBLandscape";
            this.RBLandscape.Size = new System.Drawing.Size(92, 22);
            this.RBLandscape.TabIndex = 1;
            this.RBLandscape.Text = "Liggande";
            this.RBLandscape.CheckedChanged += new System.EventHandler(this.RBPortrait_CheckedChanged);
            // 
            // RBPortrait
            // 
            this.RBPortrait.AutoSize = true;
            this.RBPortrait.Checked = true;
            this.RBPortrait.Location = new System.Drawing.Point(8, 27);
            this.RBPortrait.Margin = new System.Windows.Forms.Padding(4);
            this.RBPortrait.Name = "RBPortrait";
            this.RBPortrait.Size = new System.Drawing.Size(85, 22);
            this.RBPortrait.TabIndex = 0;
            this.RBPortrait.TabStop = true;
            this.RBPortrait.Text = "Stående";
            this.RBPortrait.CheckedChanged += new System.EventHandler(this.RBPortrait_CheckedChanged);
            // 
            // lblAudioRecorder
            // 
            this.lblAudioRecorder.AutoSize = true;
            this.lblAudioRecorder.Location = new System.Drawing.Point(222, 9);
            this.lblAudioRecorder.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAudioRecorder.Name = "lblAudioRecorder";
            this.lblAudioRecorder.Size = new System.Drawing.Size(0, 18);
            this.lblAudioRecorder.TabIndex = 17;
            this.lblAudioRecorder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnWinspeech
            // 
            this.btnWinspeech.Location = new System.Drawing.Point(4, 40);
            this.btnWinspeech.Margin = new System.Windows.Forms.Padding(4);
            this.btnWinspeech.Name = "btnWinspeech";
            this.btnWinspeech.Size = new System.Drawing.Size(210, 28);
            this.btnWinspeech.TabIndex = 16;
            this.btnWinspeech.Text = "Talsyntesinställningar";
            this.btnWinspeech.Click += new System.EventHandler(this.btnWinspeech_Click_1);
            // 
            // btnAudioRecorderPath
            // 
            this.btnAudioRecorderPath.Location = new System.Drawing.Point(4, 4);
            this.btnAudioRecorderPath.Margin = new System.Windows.Forms.Padding(4);
            this.btnAudioRecorderPath.Name = "btnAudioRecorderPath";
            this.btnAudioRecorderPath.Size = new System.Drawing.Size(210, 28);
            this.btnAudioRecorderPath.TabIndex = 14;
            this.btnAudioRecorderPath.Text = "Ljudinspelning";
            this.btnAudioRecorderPath.Click += new System.EventHandler(this.btnAudioRecorderPath_Click_1);
            // 
            // cbUseBraille
            // 
            this.cbUseBraille.AutoSize = true;
            this.cbUseBraille.Location = new System.Drawing.Point(4, 76);
            this.cbUseBraille.Margin = new System.Windows.Forms.Padding(4);
            this.cbUseBraille.Name = "cbUseBraille";
            this.cbUseBraille.Size = new System.Drawing.Size(133, 22);
            this.cbUseBraille.TabIndex = 12;
            this.cbUseBraille.Text = "Punktinmatning";
            this.cbUseBraille.UseVisualStyleBackColor = true;
            this.cbUseBraille.CheckedChanged += new System.EventHandler(this.cbUseBraille_CheckedChanged_1);
            // 
            // cbUseNumbers
            // 
            this.cbUseNumbers.AutoSize = true;
            this.cbUseNumbers.Enabled = false;
            this.cbUseNumbers.Location = new System.Drawing.Point(145, 76);
            this.cbUseNumbers.Margin = new System.Windows.Forms.Padding(4);
            this.cbUseNumbers.Name = "cbUseNumbers";
            this.cbUseNumbers.Size = new System.Drawing.Size(69, 22);
            this.cbUseNumbers.TabIndex = 13;
            this.cbUseNumbers.Text = "Siffror";
            this.cbUseNumbers.UseVisualStyleBackColor = true;
            this.cbUseNumbers.CheckedChanged += new System.EventHandler(this.cbUseNumbers_CheckedChanged);
            // 
            // pnlCloseSettings
            // 
            this.pnlCloseSettings.Controls.Add(this.GBCloseComputer);
            this.pnlCloseSettings.Controls.Add(this.GBCloseProgram);
            this.pnlCloseSettings.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlCloseSettings.Location = new System.Drawing.Point(582, 0);
            this.pnlCloseSettings.Margin = new System.Windows.Forms.Padding(4);
            this.pnlCloseSettings.Name = "pnlCloseSettings";
            this.pnlCloseSettings.Size = new System.Drawing.Size(366, 312);
            this.pnlCloseSettings.TabIndex = 27;
            // 
            // GBCloseComputer
            // 
            this.GBCloseComputer.Controls.Add(this.RBCmpCloseConfirm);
            this.GBCloseComputer.Controls.Add(this.RBCmpCloseInstant);
            this.GBCloseComputer.Controls.Add(this.RBCmpDontClose);
            this.GBCloseComputer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GBCloseComputer.Location = new System.Drawing.Point(0, 133);
            this.GBCloseComputer.Margin = new System.Windows.Forms.Padding(4);
            this.GBCloseComputer.Name = "GBCloseComputer";
            this.GBCloseComputer.Padding = new System.Windows.Forms.Padding(4);
            this.GBCloseComputer.Size = new System.Drawing.Size(366, 179);
            this.GBCloseComputer.TabIndex = 5;
            this.GBCloseComputer.TabStop = false;
            this.GBCloseComputer.Text = " Stäng datorn ";
            // 
            // RBCmpCloseConfirm
            // 
            this.RBCmpCloseConfirm.AutoSize = true;
            this.RBCmpCloseConfirm.Location = new System.Drawing.Point(12, 94);
            this.RBCmpCloseConfirm.Margin = new System.Windows.Forms.Padding(4);
            this.RBCmpCloseConfirm.Name = "RBCmpCloseConfirm";
            this.RBCmpCloseConfirm.Size = new System.Drawing.Size(177, 22);
            this.RBCmpCloseConfirm.TabIndex = 2;
            this.RBCmpCloseConfirm.Text = "stäng datorn, bekräfta";
            this.RBCmpCloseConfirm.CheckedChanged += new System.EventHandler(this.RBCmp_CheckedChanged);
            // 
            // RBCmpCloseInstant
            // 
            this.RBCmpCloseInstant.AutoSize = true;
            this.RBCmpCloseInstant.Location = new System.Drawing.Point(12, 64);
            this.RBCmpCloseInstant.Margin = new System.Windows.Forms.Padding(4);
            this.RBCmpCloseInstant.Name = "RBCmpCloseInstant";
            this.RBCmpCloseInstant.Size = new System.Drawing.Size(159, 22);
            this.RBCmpCloseInstant.TabIndex = 1;
            this.RBCmpCloseInstant.Text = "stäng datorn, direkt";
            this.RBCmpCloseInstant.CheckedChanged += new System.EventHandler(this.RBCmp_CheckedChanged);
            // 
            // RBCmpDontClose
            // 
            this.RBCmpDontClose.AutoSize = true;
            this.RBCmpDontClose.Checked = true;
            this.RBCmpDontClose.Location = new System.Drawing.Point(12, 34);
            this.RBCmpDontClose.Margin = new System.Windows.Forms.Padding(4);
            this.RBCmpDontClose.Name = "RBCmpDontClose";
            this.RBCmpDontClose.Size = new System.Drawing.Size(128, 22);
            this.RBCmpDontClose.TabIndex = 0;
            this.RBCmpDontClose.TabStop = true;
            this.RBCmpDontClose.Text = "stäng ej datorn";
            this.RBCmpDontClose.CheckedChanged += new System.EventHandler(this.RBCmp_CheckedChanged);
            // 
            // GBCloseProgram
            // 
            this.GBCloseProgram.Controls.Add(this.RBConfirmPgmClose);
            this.GBCloseProgram.Controls.Add(this.RBPgmCloseInstant);
            this.GBCloseProgram.Dock = System.Windows.Forms.DockStyle.Top;
            this.GBCloseProgram.Location = new System.Drawing.Point(0, 0);
            this.GBCloseProgram.Margin = new System.Windows.Forms.Padding(4);
            this.GBCloseProgram.Name = "GBCloseProgram";
            this.GBCloseProgram.Padding = new System.Windows.Forms.Padding(4);
            this.GBCloseProgram.Size = new System.Drawing.Size(366, 133);
            this.GBCloseProgram.TabIndex = 4;
            this.GBCloseProgram.TabStop = false;
            this.GBCloseProgram.Text = " Stäng programmet ";
            // 
            // RBConfirmPgmClose
            // 
            this.RBConfirmPgmClose.AutoSize = true;
            this.RBConfirmPgmClose.Location = new System.Drawing.Point(12, 57);
            this.RBConfirmPgmClose.Margin = new System.Windows.Forms.Padding(4);
            this.RBConfirmPgmClose.Name = "RBConfirmPgmClose";
            this.RBConfirmPgmClose.Size = new System.Drawing.Size(83, 22);
            this.RBConfirmPgmClose.TabIndex = 2;
            this.RBConfirmPgmClose.Text = "bekräfta";
            this.RBConfirmPgmClose.CheckedChanged += new System.EventHandler(this.RBPgm_CheckedChanged);
            // 
            // RBPgmCloseInstant
            // 
            this.RBPgmCloseInstant.AutoSize = true;
            this.RBPgmCloseInstant.Checked = true;
            this.RBPgmCloseInstant.Location = new System.Drawing.Point(12, 27);
            this.RBPgmCloseInstant.Margin = new System.Windows.Forms.Padding(4);
            this.RBPgmCloseInstant.Name = "RBPgmCloseInstant";
            this.RBPgmCloseInstant.Size = new System.Drawing.Size(65, 22);
            this.RBPgmCloseInstant.TabIndex = 0;
            this.RBPgmCloseInstant.TabStop = true;
            this.RBPgmCloseInstant.Text = "direkt";
            this.RBPgmCloseInstant.CheckedChanged += new System.EventHandler(this.RBPgm_CheckedChanged);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnAudioRecorder);
            this.pnlBottom.Controls.Add(this.btnExplorer);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 402);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(956, 40);
            this.pnlBottom.TabIndex = 3;
            // 
            // btnAudioRecorder
            // 
            this.btnAudioRecorder.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnAudioRecorder.Image = global::Fenvitra.Properties.Resources.Record2_32;
            this.btnAudioRecorder.Location = new System.Drawing.Point(42, 4);
            this.btnAudioRecorder.Name = "btnAudioRecorder";
            this.btnAudioRecorder.Size = new System.Drawing.Size(32, 32);
            this.btnAudioRecorder.TabIndex = 7;
            this.btnAudioRecorder.Click += new System.EventHandler(this.btnSpecialClick);
            // 
            // btnExplorer
            // 
            this.btnExplorer.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnExplorer.Image = global::Fenvitra.Properties.Resources.Explorer32;
            this.btnExplorer.Location = new System.Drawing.Point(4, 4);
            this.btnExplorer.Name = "btnExplorer";
            this.btnExplorer.Size = new System.Drawing.Size(32, 32);
            this.btnExplorer.TabIndex = 6;
            this.btnExplorer.Click += new System.EventHandler(this.btnSpecialClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(812, 4);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(140, 32);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Avsluta";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(664, 4);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(140, 32);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // calendar
            // 
            this.calendar.ContextMenuStrip = this.ctxMenu;
            this.calendar.CurrentDate = new System.DateTime(2008, 9, 16, 0, 0, 0, 0);
            this.calendar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calendar.HoverBackColor = System.Drawing.Color.Goldenrod;
            this.calendar.Location = new System.Drawing.Point(4, 4);
            this.calendar.Margin = new System.Windows.Forms.Padding(4);
            this.calendar.Name = "calendar";
            this.calendar.SelectedBackColor = System.Drawing.Color.Gold;
            this.calendar.Size = new System.Drawing.Size(600, 299);
            this.calendar.TabIndex = 0;
            this.calendar.DateChanged += new Fenvitra.Time.DateChangedHandler(this.calendar_DateChanged);
            this.calendar.DoubleClick += new System.EventHandler(this.btnAdd_Click);
            this.calendar.Enter += new System.EventHandler(this.calendar_Enter);
            this.calendar.Leave += new System.EventHandler(this.calendar_Leave);
            // 
            // frmCreateCalendar2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(956, 442);
            this.Controls.Add(this.tcMain);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.tbMain);
            this.Controls.Add(this.mnuMain);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Icon = ((System.Drawing.Icon)(formResources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.mnuMain;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmCreateCalendar2";
            this.Text = "Skapa Calendar";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCreate_FormClosing);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmCreate_KeyUp);
            this.Resize += new System.EventHandler(this.frmMain_Resize);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.tbMain.ResumeLayout(false);
            this.tbMain.PerformLayout();
            this.tcMain.ResumeLayout(false);
            this.tpCreate.ResumeLayout(false);
            this.ctxMenu.ResumeLayout(false);
            this.pnlNotes.ResumeLayout(false);
            this.pnlNotelistBottom.ResumeLayout(false);
            this.pnlNoteInfo.ResumeLayout(false);
            this.tpMisc.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbMisc.ResumeLayout(false);
            this.gbMisc.PerformLayout();
            this.gbSpeechSettings.ResumeLayout(false);
            this.gbSpeechSettings.PerformLayout();
            this.gbAppearance.ResumeLayout(false);
            this.gbDayColors.ResumeLayout(false);
            this.gbDayColors.PerformLayout();
            this.tpCommon.ResumeLayout(false);
            this.pnlCB.ResumeLayout(false);
            this.pnlCB.PerformLayout();
            this.pnlPrinter.ResumeLayout(false);
            this.gbPrinter.ResumeLayout(false);
            this.gbPrinter.PerformLayout();
            this.GBPaper.ResumeLayout(false);
            this.GBPaper.PerformLayout();
            this.pnlCloseSettings.ResumeLayout(false);
            this.GBCloseComputer.ResumeLayout(false);
            this.GBCloseComputer.PerformLayout();
            this.GBCloseProgram.ResumeLayout(false);
            this.GBCloseProgram.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuNew;
        private System.Windows.Forms.ToolStripMenuItem mnuOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem mnuSave;
        private System.Windows.Forms.ToolStripMenuItem mnuSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit;
        private System.Windows.Forms.ToolStrip tbMain;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.TabPage tpCreate;
        private System.Windows.Forms.TabPage tpMisc;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btnAudioRecorder;
        private System.Windows.Forms.Button btnExplorer;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ToolStripButton tbExplorer;
        private System.Windows.Forms.ToolStripButton tbAudioRecorder;
        private System.Windows.Forms.ToolStripMenuItem mnuExplorer;
        private System.Windows.Forms.ToolStripMenuItem mnuAudioRecorder;
        private System.Windows.Forms.ToolStripButton tbCheck;
        private System.Windows.Forms.ToolTip toolTip;
        private Fenvitra.Time.Calendar calendar;
        private System.Windows.Forms.Panel pnlNotes;
        private System.Windows.Forms.ListBox LBNotes;
        private System.Windows.Forms.Label lblStyle;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.Panel pnlNoteInfo;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.Panel pnlNotelistBottom;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.GroupBox gbAppearance;
        private System.Windows.Forms.Label lblSelectedDayColor;
        private System.Windows.Forms.Button btnSelectedDayColor;
        private System.Windows.Forms.Label lblHoverColor;
        private System.Windows.Forms.Button btnHoverColor;
        private System.Windows.Forms.GroupBox gbDayColors;
        private System.Windows.Forms.Label lblMondayColor;
        private System.Windows.Forms.Label lblTuesday;
        private System.Windows.Forms.Label lblMonday;
        private System.Windows.Forms.Label lblSundayColor;
        private System.Windows.Forms.Label lblSaturdayColor;
        private System.Windows.Forms.Label lblSunday;
        private System.Windows.Forms.Label lblSaturday;
        private System.Windows.Forms.Label lblFridayColor;
        private System.Windows.Forms.Label lblFriday;
        private System.Windows.Forms.Label lblThursdayColor;
        private System.Windows.Forms.Label lblWednesdayColor;
        private System.Windows.Forms.Label lblThursday;
        private System.Windows.Forms.Label lblWednesday;
        private System.Windows.Forms.Label lblTuesdayColor;
        private System.Windows.Forms.CheckBox cbUseDayColors;
        private System.Windows.Forms.ContextMenuStrip ctxMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuAddNote;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripSeparator tbHelpSeparator;
        private System.Windows.Forms.Label lblShowAutomatic;
        private System.Windows.Forms.GroupBox gbSpeechSettings;
        private System.Windows.Forms.CheckBox cbSpeakYear;
        private System.Windows.Forms.CheckBox cbSpeakDate;
        private System.Windows.Forms.CheckBox cbOnlyToday;
        private System.Windows.Forms.CheckBox cbSpeakNameDays;
        private System.Windows.Forms.CheckBox cbSpeakWeekNumber;
        private System.Windows.Forms.GroupBox gbMisc;
        private System.Windows.Forms.CheckBox cbScreenReader;
        private System.Windows.Forms.CheckBox cbHideSettings;
        private System.Windows.Forms.ListBox lbUsedSounds;
        private System.Windows.Forms.ListBox lbAllSounds;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnFromList;
        private System.Windows.Forms.Button btnToList;
        private System.Windows.Forms.Button btnListen;
        private System.Windows.Forms.CheckBox cbUseCaptions;
        private System.Windows.Forms.CheckBox cbUseTypes;
        private System.Windows.Forms.ToolStripButton tbNew;
        private System.Windows.Forms.ToolStripButton tbOpen;
        private System.Windows.Forms.ToolStripButton tbSave;
        private System.Windows.Forms.ToolStripButton tbPrint;
        private System.Windows.Forms.ToolStripButton tbHelp;
        private System.Windows.Forms.TabPage tpCommon;
        private System.Windows.Forms.Panel pnlCB;
        private System.Windows.Forms.Label lblAudioRecorder;
        private System.Windows.Forms.Button btnWinspeech;
        private System.Windows.Forms.Button btnAudioRecorderPath;
        private System.Windows.Forms.CheckBox cbUseBraille;
        private System.Windows.Forms.CheckBox cbUseNumbers;
        private System.Windows.Forms.Panel pnlCloseSettings;
        private System.Windows.Forms.GroupBox GBCloseComputer;
        private System.Windows.Forms.RadioButton RBCmpCloseConfirm;
        private System.Windows.Forms.RadioButton RBCmpCloseInstant;
        private System.Windows.Forms.RadioButton RBCmpDontClose;
        private System.Windows.Forms.GroupBox GBCloseProgram;
        private System.Windows.Forms.RadioButton RBConfirmPgmClose;
        private System.Windows.Forms.RadioButton RBPgmCloseInstant;
        private System.Windows.Forms.Panel pnlPrinter;
        private System.Windows.Forms.GroupBox gbPrinter;
        private System.Windows.Forms.Button btnClearBraillePrinter;
        private System.Windows.Forms.Button btnPrinter;
        private System.Windows.Forms.Button btnClearPrinter;
        private System.Windows.Forms.Label lblPrinter;
        private System.Windows.Forms.Button btnBraille;
        private System.Windows.Forms.Label lblBraille;
        private System.Windows.Forms.GroupBox GBPaper;
        private System.Windows.Forms.RadioButton RBLandscape;
        private System.Windows.Forms.RadioButton RBPortrait;
        private System.Windows.Forms.CheckBox cbShowNavigationWindow;
    }
}
