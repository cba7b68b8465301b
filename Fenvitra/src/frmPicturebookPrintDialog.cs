/*
 * A modal form that edits two print presets kept in a list shared with the caller. The constructor
 * loads preset 1 into the controls. Flipping the preset radio buttons saves the controls into the
 * preset being left and loads the other one. OK saves the preset on screen and closes the dialog.
 * Printer names live only in label text between loading and saving. GetTabPage can instead move
 * the preset radio buttons and picture options onto a tab page built for another container.
 */
using System;
using System.Resources;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace Fenvitra
{
    public class frmPicturebookPrintDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Supplies localized text in SetStrings and is handed on to the printer picker.
		/// InitializeComponent declares its own local of the same name, so the icon comes from the
		/// form's resources and not from this field.
		/// </summary>
		private System.Resources.ResourceManager resources;

		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.Label lblNoOfPicturesPerPage;
		private System.Windows.Forms.NumericUpDown nudNoOfPicturesPerPage;
		private System.Windows.Forms.CheckBox cbIncludeFilename;
		private System.Windows.Forms.CheckBox cbIncludePageNumber;
		private System.Windows.Forms.RadioButton rbPrintSettings2;
		private System.Windows.Forms.RadioButton rbPrintSettings1;
		private System.Windows.Forms.CheckBox cbIncludeImages;
        private GroupBox gbMargins;
        private NumericUpDown nudMarginBottom;
        private Label lblMarginBottom;
        private NumericUpDown nudMarginRight;
        private Label lblMarginRight;
        private NumericUpDown nudMarginLeft;
        private Label lblMarginLeft;
        private NumericUpDown nudMarginTop;
        private Label lblMarginTop;
        private GroupBox gbOrientation;
        private RadioButton rbLandscape;
        private RadioButton rbPortrait;
        private GroupBox gbPrinter;
        private Button btnClearPrinter;
        private Label lblBraillePrinter;
        private Label lblPrinter;
        private Button btnPrinter;
        private Panel pnlPrintSettingsSpecific;
        private Panel pnlPrintSettingsSpecificBottom;
        private Panel pnlPrintSettingsSpecificTop;

        /// <summary>
        /// Used only to construct the printer picker.
        /// </summary>
        private string language = "";

        private List<Fenvitra.Picturebook.PictureBookPrintSettings> printSettingsList = new List<Fenvitra.Picturebook.PictureBookPrintSettings>();
        /// <summary>
        /// The setter swaps in another list without padding it or reloading the controls. Later
        /// loads and saves then use that list, and out-of-range indexes in it fall back to
        /// defaults.
        /// </summary>
        public List<Fenvitra.Picturebook.PictureBookPrintSettings> PrintSettingsList
        {
            get { return printSettingsList; }
            set { printSettingsList = value; }
        }

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		// ------------------------
		// --- Constructor etc. ---
		// ------------------------

		public frmPicturebookPrintDialog(ResourceManager resources, string language, List<Picturebook.PictureBookPrintSettings> printSettingsList)
		{
			// This must be assigned before SetStrings runs at the end of the constructor, or the
			// lookups there fail.
			this.resources = resources;
            this.language = language;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // The caller's list is kept by reference and padded in place to at least two presets.
            // That way both radio buttons always have an entry, and OK writes back into the
            // caller's own list. A null list throws here.
            this.printSettingsList = printSettingsList;
            while (printSettingsList.Count < 2) printSettingsList.Add(new Picturebook.PictureBookPrintSettings());

            // The form opens on preset 1, matching rbPrintSettings1 being checked by default. This
            // runs after InitializeComponent so the controls exist.
            this.SetFormFromSettings(0);

            // This runs last, so the resource text replaces the designer-set title and button
            // captions.
            this.SetStrings();
		}

        // -----------------------
        // --- init.....       ---
        // -----------------------

        private void SetStrings()
        {
            this.Text = resources.GetString("s_Print");

            this.btnOK.Text = resources.GetString("s_U_OK");
            this.btnCancel.Text = resources.GetString("s_U_Cancel");
        }

        /// <summary>
        /// Copies one preset into the controls. Setting these controls triggers no saves, because
        /// the only handler that saves is on rbPrintSettings1 and this method never touches that
        /// button.
        /// </summary>
        private void SetFormFromSettings(int settingsIndex)
        {
            Picturebook.PictureBookPrintSettings settings = null;
            // An out-of-range index shows default settings instead of throwing.
            if (settingsIndex >= 0 && settingsIndex < printSettingsList.Count) settings = printSettingsList[settingsIndex];
            else settings = new Fenvitra.Picturebook.PictureBookPrintSettings();

            // NumericUpDown throws if the stored value lies outside its range. That range is 1 to
            // 8 pictures per page and 0 to 999 for each margin.
            this.nudNoOfPicturesPerPage.Value = (int)(settings.NoOfImagesPerPage);
            this.cbIncludeFilename.Checked = settings.IncludeFilename;
            this.cbIncludePageNumber.Checked = settings.IncludePageNumber;
            switch (settings.PictureBookPrintMode)
            {
                case Picturebook.PictureBookPrintModeEnum.TextOnly:
                    this.cbIncludeImages.Checked = false;
                    break;
                // Any print mode other than TextOnly is shown as "include images".
                default:
                case Picturebook.PictureBookPrintModeEnum.Normal:
                    this.cbIncludeImages.Checked = true;
                    break;
            }

            // From here until SetSettingsFromForm reads them back, the labels are the only place
            // the printer names are kept.
            this.lblPrinter.Text = settings.PrinterName;
            this.lblBraillePrinter.Text = settings.BraillePrinterName;

            // The stored margins are integers. The casts widen them for the NumericUpDown, and
            // each must fall between 0 and 999.
            this.nudMarginTop.Value = (decimal)settings.Margins.Top;
            this.nudMarginBottom.Value = (decimal)settings.Margins.Bottom;
            this.nudMarginLeft.Value = (decimal)settings.Margins.Left;
            this.nudMarginRight.Value = (decimal)settings.Margins.Right;

            // Both radio buttons sit in gbOrientation, so checking one clears the other. Both
            // branches are needed so that no orientation is left over from the preset shown
            // before.
            if (settings.Landscape) this.rbLandscape.Checked = true;
            else this.rbPortrait.Checked = true;
        }
        /// <summary>
        /// Mirrors SetFormFromSettings, writing into the existing preset object so anyone holding
        /// that object sees the change.
        /// </summary>
        private void SetSettingsFromForm(int settingsIndex)
        {
            Picturebook.PictureBookPrintSettings settings = null;
            // With an out-of-range index the values go into a new object that is then dropped, so
            // nothing is saved.
            if (settingsIndex >= 0 && settingsIndex < printSettingsList.Count) settings = printSettingsList[settingsIndex];
            else settings = new Fenvitra.Picturebook.PictureBookPrintSettings();

            settings.NoOfImagesPerPage = Convert.ToInt32(this.nudNoOfPicturesPerPage.Value);
            settings.IncludeFilename = this.cbIncludeFilename.Checked;
            settings.IncludePageNumber = this.cbIncludePageNumber.Checked;
            // The checkbox maps back to only two modes. A preset loaded with any mode other than
            // TextOnly shows as checked and is saved as Normal.
            if (this.cbIncludeImages.Checked) settings.PictureBookPrintMode = Picturebook.PictureBookPrintModeEnum.Normal;
            else settings.PictureBookPrintMode = Picturebook.PictureBookPrintModeEnum.TextOnly;

            settings.PrinterName = this.lblPrinter.Text;
            // No shown handler on this form sets this label, so the braille printer name usually
            // passes from load to save unchanged.
            settings.BraillePrinterName = this.lblBraillePrinter.Text;

            // The Margins constructor takes left, right, top, bottom, which is not the order the
            // fields are set above.
            settings.Margins = new System.Drawing.Printing.Margins(Convert.ToInt32(this.nudMarginLeft.Value), Convert.ToInt32(this.nudMarginRight.Value), Convert.ToInt32(this.nudMarginTop.Value), Convert.ToInt32(this.nudMarginBottom.Value));
            // Margins gets a new object each time, so anything holding the old Margins instance
            // does not see the edits.
            settings.Landscape = this.rbLandscape.Checked;
        }

        /// <summary>
        /// Moves the preset radio buttons and the picture options onto a new tab page. The printer,
        /// margin and orientation boxes are outside pnlPrintSettingsSpecific, so they stay on this
        /// form, and saving still reads them from here.
        /// </summary>
        public TabPage GetTabPage()
        {
            TabPage tabPage = new TabPage();
            tabPage.AutoScroll = true;
            // This copies the title after SetStrings has run, so the tab shows the localized text.
            // The font is copied so that moved controls keep their size and layout.
            tabPage.Text = this.Text;
            tabPage.Font = this.Font;

            // Adding a control to the tab page removes it from this panel, so index 0 always holds
            // the next control. The loop ends when the panel is empty. After this call the dialog
            // no longer shows those controls. They keep their event handlers, so they still read
            // and write this form's settings.
            while (this.pnlPrintSettingsSpecific.Controls.Count > 0)
            {
                tabPage.Controls.Add(this.pnlPrintSettingsSpecific.Controls[0]);
            }
            return tabPage;
        }

        // ---------------------
        // --- Event methods ---
        // ---------------------

        private void rbPrintSettings1_CheckedChanged(object sender, EventArgs e)
        {
            // Only rbPrintSettings1 has this handler. It fires both when preset 1 is checked and
            // when it is unchecked, so one handler covers switching in both directions. Checking
            // preset 1 means preset 2 (index 1) was on screen, so the form is saved into index 1
            // before index 0 is loaded. Reversing the two calls would overwrite the stored preset
            // with the other preset's values.
            if (this.rbPrintSettings1.Checked)
            {
                this.SetSettingsFromForm(1);
                this.SetFormFromSettings(0);
            }
            else
            {
                // Preset 2 was just selected, so preset 1's edits go to index 0 before index 1 is
                // shown. These writes go straight into the shared list, so Cancel does not undo
                // them.
                this.SetSettingsFromForm(0);
                this.SetFormFromSettings(1);
            }
        }

        /// <summary>
        /// Opens the printer picker with the current label text as the starting choice.
        /// </summary>
        private void btnPrinter_Click(object sender, EventArgs e)
        {
            Printing.frmSelectPrinter frm = new Printing.frmSelectPrinter(resources, language);

            string printer = "";
            printer = this.lblPrinter.Text;
            // On Cancel the current printer name stays unchanged.
            if (frm.ShowDialog(printer) != DialogResult.Cancel)
            {
                // The name is stored as the picker returns it, with no check here.
                this.lblPrinter.Text = frm.SelectedPrinter;
            }
        }
        private void btnClearBraillePrinter_Click(object sender, EventArgs e)
        {
            // An empty label is saved as an empty BraillePrinterName on the next
            // SetSettingsFromForm.
            this.lblBraillePrinter.Text = "";
        }
        private void btnClearPrinter_Click(object sender, EventArgs e)
        {
            // The empty text is saved as the PrinterName of the preset on screen when it is next
            // saved.
            this.lblPrinter.Text = "";
        }

		/// <summary>
		/// The dialog's result reaches the caller only through the shared list and DialogResult;
		/// this method returns nothing.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
            // Only the preset on screen needs saving here. The other one was already written back
            // when the presets were switched.
            if (this.rbPrintSettings1.Checked) this.SetSettingsFromForm(0);
            else this.SetSettingsFromForm(1);

			// Setting DialogResult closes the modal dialog. Cancel does the same through its
			// designer-set DialogResult, without saving.
			this.DialogResult = DialogResult.OK;
		}

   
        // ------------------------
        // --- Other methods... ---
        // ------------------------

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components stays null unless the designer adds non-control components, hence the
            // check. The controls are released by base.Dispose.
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPicturebookPrintDialog));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.cbIncludeImages = new System.Windows.Forms.CheckBox();
            this.rbPrintSettings2 = new System.Windows.Forms.RadioButton();
            this.rbPrintSettings1 = new System.Windows.Forms.RadioButton();
            this.lblNoOfPicturesPerPage = new System.Windows.Forms.Label();
            this.nudNoOfPicturesPerPage = new System.Windows.Forms.NumericUpDown();
            this.cbIncludeFilename = new System.Windows.Forms.CheckBox();
            this.cbIncludePageNumber = new System.Windows.Forms.CheckBox();
            this.pnlPrintSettingsSpecific = new System.Windows.Forms.Panel();
            this.gbMargins = new System.Windows.Forms.GroupBox();
            this.nudMarginBottom = new System.Windows.Forms.NumericUpDown();
            this.lblMarginBottom = new System.Windows.Forms.Label();
            this.nudMarginRight = new System.Windows.Forms.NumericUpDown();
            this.lblMarginRight = new System.Windows.Forms.Label();
            this.nudMarginLeft = new System.Windows.Forms.NumericUpDown();
            this.lblMarginLeft = new System.Windows.Forms.Label();
            this.nudMarginTop = new System.Windows.Forms.NumericUpDown();
            this.lblMarginTop = new System.Windows.Forms.Label();
            this.gbOrientation = new System.Windows.Forms.GroupBox();
            this.rbLandscape = new System.Windows.Forms.RadioButton();
            this.rbPortrait = new System.Windows.Forms.RadioButton();
            this.gbPrinter = new System.Windows.Forms.GroupBox();
            this.btnClearPrinter = new System.Windows.Forms.Button();
            this.lblBraillePrinter = new System.Windows.Forms.Label();
            this.lblPrinter = new System.Windows.Forms.Label();
            this.btnPrinter = new System.Windows.Forms.Button();
            this.pnlPrintSettingsSpecificTop = new System.Windows.Forms.Panel();
            this.pnlPrintSettingsSpecificBottom = new System.Windows.Forms.Panel();
            this.pnlBottom.SuspendLayout();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNoOfPicturesPerPage)).BeginInit();
            this.pnlPrintSettingsSpecific.SuspendLayout();
            this.gbMargins.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarginBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarginRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarginLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarginTop)).BeginInit();
            this.gbOrientation.SuspendLayout();
            this.gbPrinter.SuspendLayout();
            this.pnlPrintSettingsSpecificTop.SuspendLayout();
            this.pnlPrintSettingsSpecificBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(527, 3);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(126, 31);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Avbryt";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(397, 3);
            this.btnOK.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(126, 31);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 440);
            this.pnlBottom.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(663, 37);
            this.pnlBottom.TabIndex = 1;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.gbMargins);
            this.pnlMain.Controls.Add(this.gbOrientation);
            this.pnlMain.Controls.Add(this.gbPrinter);
            this.pnlMain.Controls.Add(this.pnlPrintSettingsSpecific);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(663, 440);
            this.pnlMain.TabIndex = 0;
            // 
            // cbIncludeImages
            // 
            this.cbIncludeImages.AutoSize = true;
            this.cbIncludeImages.Checked = true;
            this.cbIncludeImages.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbIncludeImages.Location = new System.Drawing.Point(15, 45);
            this.cbIncludeImages.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cbIncludeImages.Name = "cbIncludeImages";
            this.cbIncludeImages.Size = new System.Drawing.Size(126, 25);
            this.cbIncludeImages.TabIndex = 6;
            this.cbIncludeImages.Text = "Skriv ut bilder";
            this.cbIncludeImages.UseVisualStyleBackColor = true;
            // 
            // rbPrintSettings2
            // 
            this.rbPrintSettings2.AutoSize = true;
            this.rbPrintSettings2.Location = new System.Drawing.Point(3, 42);
            this.rbPrintSettings2.Name = "rbPrintSettings2";
            this.rbPrintSettings2.Size = new System.Drawing.Size(185, 25);
            this.rbPrintSettings2.TabIndex = 1;
            this.rbPrintSettings2.Text = "Inställningar, CTRL + B";
            this.rbPrintSettings2.UseVisualStyleBackColor = true;
            // 
            // rbPrintSettings1
            // 
            this.rbPrintSettings1.AutoSize = true;
            this.rbPrintSettings1.Checked = true;
            this.rbPrintSettings1.Location = new System.Drawing.Point(3, 11);
            this.rbPrintSettings1.Name = "rbPrintSettings1";
            this.rbPrintSettings1.Size = new System.Drawing.Size(185, 25);
            this.rbPrintSettings1.TabIndex = 0;
            this.rbPrintSettings1.TabStop = true;
            this.rbPrintSettings1.Text = "Inställningar, CTRL + P";
            this.rbPrintSettings1.UseVisualStyleBackColor = true;
            this.rbPrintSettings1.CheckedChanged += new System.EventHandler(this.rbPrintSettings1_CheckedChanged);
            // 
            // lblNoOfPicturesPerPage
            // 
            this.lblNoOfPicturesPerPage.AutoSize = true;
            this.lblNoOfPicturesPerPage.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNoOfPicturesPerPage.Location = new System.Drawing.Point(11, 12);
            this.lblNoOfPicturesPerPage.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblNoOfPicturesPerPage.Name = "lblNoOfPicturesPerPage";
            this.lblNoOfPicturesPerPage.Size = new System.Drawing.Size(168, 21);
            this.lblNoOfPicturesPerPage.TabIndex = 2;
            this.lblNoOfPicturesPerPage.Text = "Antal bilder per sida:";
            // 
            // nudNoOfPicturesPerPage
            // 
            this.nudNoOfPicturesPerPage.Location = new System.Drawing.Point(183, 10);
            this.nudNoOfPicturesPerPage.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.nudNoOfPicturesPerPage.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.nudNoOfPicturesPerPage.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudNoOfPicturesPerPage.Name = "nudNoOfPicturesPerPage";
            this.nudNoOfPicturesPerPage.Size = new System.Drawing.Size(50, 29);
            this.nudNoOfPicturesPerPage.TabIndex = 3;
            this.nudNoOfPicturesPerPage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudNoOfPicturesPerPage.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // cbIncludeFilename
            // 
            this.cbIncludeFilename.AutoSize = true;
            this.cbIncludeFilename.Location = new System.Drawing.Point(15, 76);
            this.cbIncludeFilename.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cbIncludeFilename.Name = "cbIncludeFilename";
            this.cbIncludeFilename.Size = new System.Drawing.Size(161, 25);
            this.cbIncludeFilename.TabIndex = 4;
            this.cbIncludeFilename.Text = "Filnamn i sidhuvud";
            this.cbIncludeFilename.UseVisualStyleBackColor = true;
            // 
            // cbIncludePageNumber
            // 
            this.cbIncludePageNumber.AutoSize = true;
            this.cbIncludePageNumber.Location = new System.Drawing.Point(15, 111);
            this.cbIncludePageNumber.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cbIncludePageNumber.Name = "cbIncludePageNumber";
            this.cbIncludePageNumber.Size = new System.Drawing.Size(162, 25);
            this.cbIncludePageNumber.TabIndex = 5;
            this.cbIncludePageNumber.Text = "Sidnummer i sidfot";
            this.cbIncludePageNumber.UseVisualStyleBackColor = true;
            // 
            // pnlPrintSettingsSpecific
            // 
            this.pnlPrintSettingsSpecific.Controls.Add(this.pnlPrintSettingsSpecificBottom);
            this.pnlPrintSettingsSpecific.Controls.Add(this.pnlPrintSettingsSpecificTop);
            this.pnlPrintSettingsSpecific.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPrintSettingsSpecific.Location = new System.Drawing.Point(0, 0);
            this.pnlPrintSettingsSpecific.Name = "pnlPrintSettingsSpecific";
            this.pnlPrintSettingsSpecific.Size = new System.Drawing.Size(663, 217);
            this.pnlPrintSettingsSpecific.TabIndex = 7;
            // 
            // gbMargins
            // 
            this.gbMargins.Controls.Add(this.nudMarginBottom);
            this.gbMargins.Controls.Add(this.lblMarginBottom);
            this.gbMargins.Controls.Add(this.nudMarginRight);
            this.gbMargins.Controls.Add(this.lblMarginRight);
            this.gbMargins.Controls.Add(this.nudMarginLeft);
            this.gbMargins.Controls.Add(this.lblMarginLeft);
            this.gbMargins.Controls.Add(this.nudMarginTop);
            this.gbMargins.Controls.Add(this.lblMarginTop);
            this.gbMargins.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbMargins.Location = new System.Drawing.Point(0, 294);
            this.gbMargins.Name = "gbMargins";
            this.gbMargins.Size = new System.Drawing.Size(501, 146);
            this.gbMargins.TabIndex = 24;
            this.gbMargins.TabStop = false;
            this.gbMargins.Text = "Marginaler";
            // 
            // nudMarginBottom
            // 
            this.nudMarginBottom.Location = new System.Drawing.Point(130, 98);
            this.nudMarginBottom.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudMarginBottom.Name = "nudMarginBottom";
            this.nudMarginBottom.Size = new System.Drawing.Size(49, 29);
            this.nudMarginBottom.TabIndex = 25;
            this.nudMarginBottom.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // lblMarginBottom
            // 
            this.lblMarginBottom.AutoSize = true;
            this.lblMarginBottom.Location = new System.Drawing.Point(74, 100);
            this.lblMarginBottom.Name = "lblMarginBottom";
            this.lblMarginBottom.Size = new System.Drawing.Size(53, 21);
            this.lblMarginBottom.TabIndex = 24;
            this.lblMarginBottom.Text = "Under";
            // 
            // nudMarginRight
            // 
            this.nudMarginRight.Location = new System.Drawing.Point(185, 63);
            this.nudMarginRight.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudMarginRight.Name = "nudMarginRight";
            this.nudMarginRight.Size = new System.Drawing.Size(49, 29);
            this.nudMarginRight.TabIndex = 23;
            this.nudMarginRight.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // lblMarginRight
            // 
            this.lblMarginRight.AutoSize = true;
            this.lblMarginRight.Location = new System.Drawing.Point(240, 65);
            this.lblMarginRight.Name = "lblMarginRight";
            this.lblMarginRight.Size = new System.Drawing.Size(53, 21);
            this.lblMarginRight.TabIndex = 22;
            this.lblMarginRight.Text = "Höger";
            // 
            // nudMarginLeft
            // 
            this.nudMarginLeft.Location = new System.Drawing.Point(75, 63);
            this.nudMarginLeft.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudMarginLeft.Name = "nudMarginLeft";
            this.nudMarginLeft.Size = new System.Drawing.Size(49, 29);
            this.nudMarginLeft.TabIndex = 21;
            this.nudMarginLeft.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // lblMarginLeft
            // 
            this.lblMarginLeft.AutoSize = true;
            this.lblMarginLeft.Location = new System.Drawing.Point(6, 65);
            this.lblMarginLeft.Name = "lblMarginLeft";
            this.lblMarginLeft.Size = new System.Drawing.Size(63, 21);
            this.lblMarginLeft.TabIndex = 20;
            this.lblMarginLeft.Text = "Vänster";
            // 
            // nudMarginTop
            // 
            this.nudMarginTop.Location = new System.Drawing.Point(130, 28);
            this.nudMarginTop.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudMarginTop.Name = "nudMarginTop";
            this.nudMarginTop.Size = new System.Drawing.Size(49, 29);
            this.nudMarginTop.TabIndex = 18;
            this.nudMarginTop.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // lblMarginTop
            // 
            this.lblMarginTop.AutoSize = true;
            this.lblMarginTop.Location = new System.Drawing.Point(80, 30);
            this.lblMarginTop.Name = "lblMarginTop";
            this.lblMarginTop.Size = new System.Drawing.Size(44, 21);
            this.lblMarginTop.TabIndex = 19;
            this.lblMarginTop.Text = "Över";
            // 
            // gbOrientation
            // 
            this.gbOrientation.Controls.Add(this.rbLandscape);
            this.gbOrientation.Controls.Add(this.rbPortrait);
            this.gbOrientation.Dock = System.Windows.Forms.DockStyle.Right;
            this.gbOrientation.Location = new System.Drawing.Point(501, 294);
            this.gbOrientation.Name = "gbOrientation";
            this.gbOrientation.Size = new System.Drawing.Size(162, 146);
            this.gbOrientation.TabIndex = 22;
            this.gbOrientation.TabStop = false;
            this.gbOrientation.Text = " Papper ";
            // 
            // rbLandscape
            // 
            this.rbLandscape.AutoSize = true;
            this.rbLandscape.Location = new System.Drawing.Point(6, 59);
            this.rbLandscape.Name = "rbLandscape";
            this.rbLandscape.Size = new System.Drawing.Size(92, 25);
            this.rbLandscape.TabIndex = 1;
            this.rbLandscape.Text = "Liggande";
            this.rbLandscape.UseVisualStyleBackColor = true;
            // 
            // rbPortrait
            // 
            this.rbPortrait.AutoSize = true;
            this.rbPortrait.Checked = true;
            this.rbPortrait.Location = new System.Drawing.Point(6, 28);
            this.rbPortrait.Name = "rbPortrait";
            this.rbPortrait.Size = new System.Drawing.Size(84, 25);
            this.rbPortrait.TabIndex = 0;
            this.rbPortrait.TabStop = true;
            this.rbPortrait.Text = "Stående";
            this.rbPortrait.UseVisualStyleBackColor = true;
            // 
            // gbPrinter
            // 
            this.gbPrinter.Controls.Add(this.btnClearPrinter);
            this.gbPrinter.Controls.Add(this.lblBraillePrinter);
            this.gbPrinter.Controls.Add(this.lblPrinter);
            this.gbPrinter.Controls.Add(this.btnPrinter);
            this.gbPrinter.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbPrinter.Location = new System.Drawing.Point(0, 217);
            this.gbPrinter.Name = "gbPrinter";
            this.gbPrinter.Size = new System.Drawing.Size(663, 77);
            this.gbPrinter.TabIndex = 23;
            this.gbPrinter.TabStop = false;
            this.gbPrinter.Text = " Skrivare ";
            // 
            // btnClearPrinter
            // 
            this.btnClearPrinter.Location = new System.Drawing.Point(108, 28);
            this.btnClearPrinter.Name = "btnClearPrinter";
            this.btnClearPrinter.Size = new System.Drawing.Size(31, 31);
            this.btnClearPrinter.TabIndex = 4;
            this.btnClearPrinter.Text = "X";
            this.btnClearPrinter.Click += new System.EventHandler(this.btnClearPrinter_Click);
            // 
            // lblBraillePrinter
            // 
            this.lblBraillePrinter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBraillePrinter.Location = new System.Drawing.Point(164, 69);
            this.lblBraillePrinter.Name = "lblBraillePrinter";
            this.lblBraillePrinter.Size = new System.Drawing.Size(493, 23);
            this.lblBraillePrinter.TabIndex = 3;
            this.lblBraillePrinter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPrinter
            // 
            this.lblPrinter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrinter.Location = new System.Drawing.Point(145, 32);
            this.lblPrinter.Name = "lblPrinter";
            this.lblPrinter.Size = new System.Drawing.Size(512, 23);
            this.lblPrinter.TabIndex = 2;
            this.lblPrinter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnPrinter
            // 
            this.btnPrinter.Location = new System.Drawing.Point(6, 28);
            this.btnPrinter.Name = "btnPrinter";
            this.btnPrinter.Size = new System.Drawing.Size(96, 31);
            this.btnPrinter.TabIndex = 0;
            this.btnPrinter.Text = "Skrivare";
            this.btnPrinter.Click += new System.EventHandler(this.btnPrinter_Click);
            // 
            // pnlPrintSettingsSpecificTop
            // 
            this.pnlPrintSettingsSpecificTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlPrintSettingsSpecificTop.Controls.Add(this.rbPrintSettings1);
            this.pnlPrintSettingsSpecificTop.Controls.Add(this.rbPrintSettings2);
            this.pnlPrintSettingsSpecificTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPrintSettingsSpecificTop.Location = new System.Drawing.Point(0, 0);
            this.pnlPrintSettingsSpecificTop.Name = "pnlPrintSettingsSpecificTop";
            this.pnlPrintSettingsSpecificTop.Size = new System.Drawing.Size(663, 77);
            this.pnlPrintSettingsSpecificTop.TabIndex = 7;
            // 
            // pnlPrintSettingsSpecificBottom
            // 
            this.pnlPrintSettingsSpecificBottom.Controls.Add(this.lblNoOfPicturesPerPage);
            this.pnlPrintSettingsSpecificBottom.Controls.Add(this.nudNoOfPicturesPerPage);
            this.pnlPrintSettingsSpecificBottom.Controls.Add(this.cbIncludeImages);
            this.pnlPrintSettingsSpecificBottom.Controls.Add(this.cbIncludeFilename);
            this.pnlPrintSettingsSpecificBottom.Controls.Add(this.cbIncludePageNumber);
            this.pnlPrintSettingsSpecificBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrintSettingsSpecificBottom.Location = new System.Drawing.Point(0, 77);
            this.pnlPrintSettingsSpecificBottom.Name = "pnlPrintSettingsSpecificBottom";
            this.pnlPrintSettingsSpecificBottom.Size = new System.Drawing.Size(663, 140);
            this.pnlPrintSettingsSpecificBottom.TabIndex = 8;
            // 
            // frmPicturebookPrintDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(663, 477);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottom);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.MaximizeBox = false;
            this.Name = "frmPicturebookPrintDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Utskriftsinställningar";
            this.pnlBottom.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudNoOfPicturesPerPage)).EndInit();
            this.pnlPrintSettingsSpecific.ResumeLayout(false);
            this.gbMargins.ResumeLayout(false);
            this.gbMargins.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarginBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarginRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarginLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarginTop)).EndInit();
            this.gbOrientation.ResumeLayout(false);
            this.gbOrientation.PerformLayout();
            this.gbPrinter.ResumeLayout(false);
            this.pnlPrintSettingsSpecificTop.ResumeLayout(false);
            this.pnlPrintSettingsSpecificTop.PerformLayout();
            this.pnlPrintSettingsSpecificBottom.ResumeLayout(false);
            this.pnlPrintSettingsSpecificBottom.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
	}
}
