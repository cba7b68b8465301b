/*
 * Shows a dialog where the user picks a date range and filters calendar notes by category and
 * repeat style, then prints the notes that match. The constructor loads the printer settings, sets
 * a starting date range, translates the labels and attaches the PrintPage handler. On OK,
 * btnOK_Click walks each day in the range and asks the calendar for that day's notes. It keeps the
 * notes that pass the checkbox filters and queues their formatted text in linesToPrint. Printing
 * then drains that shared list page by page through printDocument_PrintPage and PrintPlayfile,
 * with printPageNumber counting pages, so the list must be built before Print is called.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Resources;
using Fenvitra;
using Fenvitra.Time;

namespace Fenvitra.Calendar
{

	public class frmPrintCalendar : System.Windows.Forms.Form
	{

		#region Variables

		/// <summary>
		/// Source of every translated string, looked up by key in SetStrings and when the printed
		/// lines are built.
		/// </summary>
		public ResourceManager resources;
		/// <summary>
		/// The constructor attaches the PrintPage handler to the instance held here at that moment.
		/// </summary>
		private System.Drawing.Printing.PrintDocument printDocument = new System.Drawing.Printing.PrintDocument();
		/// <summary>
		/// Queue of text entries, each of which may hold embedded newlines; btnOK_Click fills it
		/// and PrintPlayfile removes entries from the front as they are placed on pages.
		/// </summary>
		private ArrayList linesToPrint = new ArrayList();
		/// <summary>
		/// Page number printed in each page footer; it starts at 1 on every OK click and grows by
		/// one when a page overflows.
		/// </summary>
		private int printPageNumber = 1;
		/// <summary>
		/// When this is null, clicking OK does nothing.
		/// </summary>
		private Fenvitra.Time.Calendar calendarToPrint = null;
        /// <summary>
        /// Filled by Utilities.LoadSettings in the constructor; supplies the printer name and the
        /// landscape flag used when printing.
        /// </summary>
        private CalendarSettings pgmSettings = new CalendarSettings();

		#endregion

		#region Controls - components

		private System.Windows.Forms.Label lblDateFrom;
		private System.Windows.Forms.DateTimePicker dtpDateFrom;
		private System.Windows.Forms.Label lblDateTo;
		private System.Windows.Forms.DateTimePicker dtpDateTo;
		private System.Windows.Forms.CheckBox cbAllTypes;
		private System.Windows.Forms.CheckBox cbSchool;
		private System.Windows.Forms.CheckBox cbSparetime;
		private System.Windows.Forms.CheckBox cbWork;
		private System.Windows.Forms.CheckBox cbWeekly;
		private System.Windows.Forms.CheckBox cbDaily;
		private System.Windows.Forms.CheckBox cbOnce;
		private System.Windows.Forms.CheckBox cbAllStyles;
		private System.Windows.Forms.CheckBox cbYearly;
		private System.Windows.Forms.CheckBox cbMonthly;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Panel pnlType;
		private System.Windows.Forms.Panel pnlStyle;
		private System.Windows.Forms.Panel pnlDate;
		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.IContainer components = null;

		
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
		
		#region Windows Form Designer generated code
		/// <summary>
		/// The category and repeat checkboxes start checked and disabled; only their "all" boxes
		/// are enabled, and pnlType starts hidden while its checkboxes still feed the filter in
		/// btnOK_Click.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblDateFrom = new System.Windows.Forms.Label();
            this.dtpDateFrom = new System.Windows.Forms.DateTimePicker();
            this.lblDateTo = new System.Windows.Forms.Label();
            this.dtpDateTo = new System.Windows.Forms.DateTimePicker();
            this.cbAllTypes = new System.Windows.Forms.CheckBox();
            this.cbSchool = new System.Windows.Forms.CheckBox();
            this.cbSparetime = new System.Windows.Forms.CheckBox();
            this.cbWork = new System.Windows.Forms.CheckBox();
            this.cbWeekly = new System.Windows.Forms.CheckBox();
            this.cbDaily = new System.Windows.Forms.CheckBox();
            this.cbOnce = new System.Windows.Forms.CheckBox();
            this.cbAllStyles = new System.Windows.Forms.CheckBox();
            this.cbYearly = new System.Windows.Forms.CheckBox();
            this.cbMonthly = new System.Windows.Forms.CheckBox();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlType = new System.Windows.Forms.Panel();
            this.pnlStyle = new System.Windows.Forms.Panel();
            this.pnlDate = new System.Windows.Forms.Panel();
            this.pnlBottom.SuspendLayout();
            this.pnlType.SuspendLayout();
            this.pnlStyle.SuspendLayout();
            this.pnlDate.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDateFrom
            // 
            this.lblDateFrom.AutoSize = true;
            this.lblDateFrom.Location = new System.Drawing.Point(9, 18);
            this.lblDateFrom.Name = "lblDateFrom";
            this.lblDateFrom.Size = new System.Drawing.Size(44, 18);
            this.lblDateFrom.TabIndex = 13;
            this.lblDateFrom.Text = "Från:";
            // 
            // dtpDateFrom
            // 
            this.dtpDateFrom.Location = new System.Drawing.Point(59, 12);
            this.dtpDateFrom.Name = "dtpDateFrom";
            this.dtpDateFrom.Size = new System.Drawing.Size(352, 26);
            this.dtpDateFrom.TabIndex = 12;
            // 
            // lblDateTo
            // 
            this.lblDateTo.AutoSize = true;
            this.lblDateTo.Location = new System.Drawing.Point(9, 50);
            this.lblDateTo.Name = "lblDateTo";
            this.lblDateTo.Size = new System.Drawing.Size(30, 18);
            this.lblDateTo.TabIndex = 15;
            this.lblDateTo.Text = "Till:";
            // 
            // dtpDateTo
            // 
            this.dtpDateTo.Location = new System.Drawing.Point(59, 44);
            this.dtpDateTo.Name = "dtpDateTo";
            this.dtpDateTo.Size = new System.Drawing.Size(352, 26);
            this.dtpDateTo.TabIndex = 14;
            this.dtpDateTo.ValueChanged += new System.EventHandler(this.dtpDateTo_ValueChanged);
            // 
            // cbAllTypes
            // 
            this.cbAllTypes.AutoSize = true;
            this.cbAllTypes.Checked = true;
            this.cbAllTypes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAllTypes.Location = new System.Drawing.Point(12, 6);
            this.cbAllTypes.Name = "cbAllTypes";
            this.cbAllTypes.Size = new System.Drawing.Size(128, 22);
            this.cbAllTypes.TabIndex = 16;
            this.cbAllTypes.Text = "Alla kategorier";
            this.cbAllTypes.UseVisualStyleBackColor = true;
            this.cbAllTypes.CheckedChanged += new System.EventHandler(this.cbAllTypes_CheckedChanged);
            // 
            // cbSchool
            // 
            this.cbSchool.AutoSize = true;
            this.cbSchool.Checked = true;
            this.cbSchool.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSchool.Enabled = false;
            this.cbSchool.Location = new System.Drawing.Point(24, 30);
            this.cbSchool.Name = "cbSchool";
            this.cbSchool.Size = new System.Drawing.Size(67, 22);
            this.cbSchool.TabIndex = 17;
            this.cbSchool.Text = "Skola";
            this.cbSchool.UseVisualStyleBackColor = true;
            // 
            // cbSparetime
            // 
            this.cbSparetime.AutoSize = true;
            this.cbSparetime.Checked = true;
            this.cbSparetime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSparetime.Enabled = false;
            this.cbSparetime.Location = new System.Drawing.Point(24, 50);
            this.cbSparetime.Name = "cbSparetime";
            this.cbSparetime.Size = new System.Drawing.Size(63, 22);
            this.cbSparetime.TabIndex = 18;
            this.cbSparetime.Text = "Fritid";
            this.cbSparetime.UseVisualStyleBackColor = true;
            // 
            // cbWork
            // 
            this.cbWork.AutoSize = true;
            this.cbWork.Checked = true;
            this.cbWork.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbWork.Enabled = false;
            this.cbWork.Location = new System.Drawing.Point(24, 70);
            this.cbWork.Name = "cbWork";
            this.cbWork.Size = new System.Drawing.Size(74, 22);
            this.cbWork.TabIndex = 19;
            this.cbWork.Text = "Arbete";
            this.cbWork.UseVisualStyleBackColor = true;
            // 
            // cbWeekly
            // 
            this.cbWeekly.AutoSize = true;
            this.cbWeekly.Checked = true;
            this.cbWeekly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbWeekly.Enabled = false;
            this.cbWeekly.Location = new System.Drawing.Point(24, 70);
            this.cbWeekly.Name = "cbWeekly";
            this.cbWeekly.Size = new System.Drawing.Size(108, 22);
            this.cbWeekly.TabIndex = 23;
            this.cbWeekly.Text = "Varje vecka";
            this.cbWeekly.UseVisualStyleBackColor = true;
            // 
            // cbDaily
            // 
            this.cbDaily.AutoSize = true;
            this.cbDaily.Checked = true;
            this.cbDaily.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbDaily.Enabled = false;
            this.cbDaily.Location = new System.Drawing.Point(24, 50);
            this.cbDaily.Name = "cbDaily";
            this.cbDaily.Size = new System.Drawing.Size(94, 22);
            this.cbDaily.TabIndex = 22;
            this.cbDaily.Text = "Varje dag";
            this.cbDaily.UseVisualStyleBackColor = true;
            // 
            // cbOnce
            // 
            this.cbOnce.AutoSize = true;
            this.cbOnce.Checked = true;
            this.cbOnce.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbOnce.Enabled = false;
            this.cbOnce.Location = new System.Drawing.Point(24, 30);
            this.cbOnce.Name = "cbOnce";
            this.cbOnce.Size = new System.Drawing.Size(85, 22);
            this.cbOnce.TabIndex = 21;
            this.cbOnce.Text = "En gång";
            this.cbOnce.UseVisualStyleBackColor = true;
            // 
            // cbAllStyles
            // 
            this.cbAllStyles.AutoSize = true;
            this.cbAllStyles.Checked = true;
            this.cbAllStyles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAllStyles.Location = new System.Drawing.Point(12, 6);
            this.cbAllStyles.Name = "cbAllStyles";
            this.cbAllStyles.Size = new System.Drawing.Size(193, 22);
            this.cbAllStyles.TabIndex = 20;
            this.cbAllStyles.Text = "Alla typer av upprepning";
            this.cbAllStyles.UseVisualStyleBackColor = true;
            this.cbAllStyles.CheckedChanged += new System.EventHandler(this.cbAllStyles_CheckedChanged);
            // 
            // cbYearly
            // 
            this.cbYearly.AutoSize = true;
            this.cbYearly.Checked = true;
            this.cbYearly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbYearly.Enabled = false;
            this.cbYearly.Location = new System.Drawing.Point(24, 110);
            this.cbYearly.Name = "cbYearly";
            this.cbYearly.Size = new System.Drawing.Size(81, 22);
            this.cbYearly.TabIndex = 25;
            this.cbYearly.Text = "Varje år";
            this.cbYearly.UseVisualStyleBackColor = true;
            // 
            // cbMonthly
            // 
            this.cbMonthly.AutoSize = true;
            this.cbMonthly.Checked = true;
            this.cbMonthly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbMonthly.Enabled = false;
            this.cbMonthly.Location = new System.Drawing.Point(24, 90);
            this.cbMonthly.Name = "cbMonthly";
            this.cbMonthly.Size = new System.Drawing.Size(115, 22);
            this.cbMonthly.TabIndex = 24;
            this.cbMonthly.Text = "Varje månad";
            this.cbMonthly.UseVisualStyleBackColor = true;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 319);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(417, 41);
            this.pnlBottom.TabIndex = 26;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(196, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(106, 29);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Avbryt";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Location = new System.Drawing.Point(308, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(106, 29);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlType
            // 
            this.pnlType.Controls.Add(this.cbAllTypes);
            this.pnlType.Controls.Add(this.cbSchool);
            this.pnlType.Controls.Add(this.cbSparetime);
            this.pnlType.Controls.Add(this.cbWork);
            this.pnlType.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlType.Location = new System.Drawing.Point(0, 81);
            this.pnlType.Name = "pnlType";
            this.pnlType.Size = new System.Drawing.Size(417, 97);
            this.pnlType.TabIndex = 27;
            this.pnlType.Visible = false;
            // 
            // pnlStyle
            // 
            this.pnlStyle.Controls.Add(this.cbAllStyles);
            this.pnlStyle.Controls.Add(this.cbOnce);
            this.pnlStyle.Controls.Add(this.cbDaily);
            this.pnlStyle.Controls.Add(this.cbYearly);
            this.pnlStyle.Controls.Add(this.cbWeekly);
            this.pnlStyle.Controls.Add(this.cbMonthly);
            this.pnlStyle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStyle.Location = new System.Drawing.Point(0, 178);
            this.pnlStyle.Name = "pnlStyle";
            this.pnlStyle.Size = new System.Drawing.Size(417, 141);
            this.pnlStyle.TabIndex = 28;
            // 
            // pnlDate
            // 
            this.pnlDate.Controls.Add(this.lblDateFrom);
            this.pnlDate.Controls.Add(this.dtpDateFrom);
            this.pnlDate.Controls.Add(this.dtpDateTo);
            this.pnlDate.Controls.Add(this.lblDateTo);
            this.pnlDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDate.Location = new System.Drawing.Point(0, 0);
            this.pnlDate.Name = "pnlDate";
            this.pnlDate.Size = new System.Drawing.Size(417, 81);
            this.pnlDate.TabIndex = 29;
            // 
            // frmPrintCalendar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(417, 360);
            this.Controls.Add(this.pnlStyle);
            this.Controls.Add(this.pnlType);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlDate);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmPrintCalendar";
            this.Text = "frmPrint";
            this.pnlBottom.ResumeLayout(false);
            this.pnlType.ResumeLayout(false);
            this.pnlType.PerformLayout();
            this.pnlStyle.ResumeLayout(false);
            this.pnlStyle.PerformLayout();
            this.pnlDate.ResumeLayout(false);
            this.pnlDate.PerformLayout();
            this.ResumeLayout(false);

		}
        #endregion
		
		#region Properties

		public PrintDocument PrintDocument
		{
            get { return printDocument; }
            set { printDocument = value; }
		}

		#endregion
		
		#region Contructors

		/// <summary>
        /// Initializes a new instance of the <see cref="frmPrintCalendar"/> class.
		/// </summary>
		/// <param name="calendar">Calendar to print</param>
		/// <param name="resources">Resource to use</param>
		/// <param name="settingsFile">Settings file to load</param>
		public frmPrintCalendar(Fenvitra.Time.Calendar calendar, ResourceManager resources, string settingsFile)
		{
			this.calendarToPrint = calendar;
            this.resources = resources;
            // Passed by ref, so the loaded settings may replace the default instance created with
            // the field.
            Utilities.LoadSettings(settingsFile, ref pgmSettings);
			// Must run before the date pickers and labels are touched below, because it creates
			// those controls.
			InitializeComponent();

			// The start date is set first so that the end date's ValueChanged check compares
			// against the new start; the end is six days later, giving a seven-day range, for
			// example the 3rd to the 9th.
			dtpDateFrom.Value = calendar.CurrentDate;
			dtpDateTo.Value = calendar.CurrentDate.AddDays(6);

			SetStrings();

			printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(printDocument_PrintPage);
        }
		#endregion

		/// <summary>
		/// Sets the strings.
		/// </summary>
		private void SetStrings()
		{
			this.Text = this.resources.GetString("s_Print");
			lblDateFrom.Text = this.resources.GetString("s_From") + ":";
			lblDateTo.Text = this.resources.GetString("s_To") + ":";

			// Fits the picker to the right of its label: the form width minus the label width
			// minus twice the label's left offset. With a form width of 433, a label width of 44
			// and an offset of 9, the width is 433 - 44 - 18 = 371 and the left edge is 53.
			dtpDateFrom.Width = this.Width - lblDateFrom.Width - lblDateFrom.Left * 2;
			dtpDateFrom.Left = lblDateFrom.Left + lblDateFrom.Width;

			dtpDateTo.Width = this.Width - lblDateTo.Width - lblDateTo.Left * 2;
			dtpDateTo.Left = lblDateTo.Left + lblDateTo.Width;

			// Both pickers take the position and width of the one with the larger Left, that is
			// the one behind the longer translated label, so they line up in one column.
			if (dtpDateFrom.Left > dtpDateTo.Left)
			{
				dtpDateTo.Width = dtpDateFrom.Width;
				dtpDateTo.Left = dtpDateFrom.Left;
			}
			else
			{
				dtpDateFrom.Width = dtpDateTo.Width;
				dtpDateFrom.Left = dtpDateTo.Left;
			}

			cbAllStyles.Text = this.resources.GetString("s_Repeat2");
			cbAllTypes.Text = this.resources.GetString("s_Typ");
			cbOnce.Text = this.resources.GetString("s_Once");
			cbDaily.Text = this.resources.GetString("s_EveryDay");
			cbWeekly.Text = this.resources.GetString("s_EveryWeek");
			cbMonthly.Text = this.resources.GetString("s_EveryMonth");
			cbYearly.Text = this.resources.GetString("s_EveryYear");

			cbSchool.Text = this.resources.GetString("s_School");
			cbSparetime.Text = this.resources.GetString("s_Sparetime");
			cbWork.Text = this.resources.GetString("s_Work");

			btnOK.Text = this.resources.GetString("s_U_OK");
			btnCancel.Text = this.resources.GetString("s_U_Cancel");
		}


		/// <summary>
		/// Handles the CheckedChanged event of the cbAllTypes control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void cbAllTypes_CheckedChanged(object sender, System.EventArgs e)
		{
			// Copies the "all" state to the three category boxes and enables them only when "all"
			// is off, so unchecking "all" clears all three and lets the user pick.
			cbWork.Checked = cbSparetime.Checked = cbSchool.Checked = cbAllTypes.Checked;
			cbWork.Enabled = cbSparetime.Enabled = cbSchool.Enabled = !cbAllTypes.Checked;
		}

		/// <summary>
		/// Handles the CheckedChanged event of the cbAllStyles control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void cbAllStyles_CheckedChanged(object sender, System.EventArgs e)
		{
			// Works the same way for the five repeat-style boxes.
			cbMonthly.Checked = cbDaily.Checked = cbOnce.Checked = cbYearly.Checked = cbWeekly.Checked = cbAllStyles.Checked;
			cbMonthly.Enabled = cbDaily.Enabled = cbOnce.Enabled = cbYearly.Enabled = cbWeekly.Enabled = ! cbAllStyles.Checked;
		}

		/// <summary>
		/// Handles the Click event of the btnOK control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
            // 1) Skapa utskriftslinjerna i innehålslistan
            // 2) Starta utskriften genom att trigga eventen PrintPage

            if (calendarToPrint == null) return;

            // Resets the shared print state so that a second OK click starts from page 1 with an
            // empty queue.
            printPageNumber = 1;
            linesToPrint.Clear();

            DateTime tmpDate = dtpDateFrom.Value;
            ArrayList tmpList, tmpList2;
            bool tmpIsCorrectType;

            // Compares only the date parts, so the last day is included whatever time of day the
            // pickers hold. For example, a start of the 3rd at 14:00 and an end of the 5th at
            // 09:00 loops over the 3rd, 4th and 5th.
            while (tmpDate.Date <= dtpDateTo.Value.Date)
            {
                tmpList = calendarToPrint.GetNotes(tmpDate);
                tmpList2 = new ArrayList();

                foreach (Fenvitra.Time.Calendar.Note n in tmpList)
                {
                    // A note passes when both its category box and its repeat box are checked; a
                    // category that none of the three cases matches leaves the flag true.
                    tmpIsCorrectType = true;
                    if (!cbAllTypes.Checked)
                    {
                        switch (n.noteType)
                        {
                            case Fenvitra.Time.Calendar.NoteType.school:
                                tmpIsCorrectType = cbSchool.Checked;
                                break;
                            case Fenvitra.Time.Calendar.NoteType.work:
                                tmpIsCorrectType = cbWork.Checked;
                                break;
                            case Fenvitra.Time.Calendar.NoteType.sparetime:
                                tmpIsCorrectType = cbSparetime.Checked;
                                break;
                        }
                    }

                    // Uses &= so that a rejected repeat style can't override a rejected category,
                    // and the reverse.
                    if (!cbAllStyles.Checked)
                    {
                        switch (n.repeatStyle)
                        {
                            case Fenvitra.Time.Calendar.RepeatStyle.none:
                                tmpIsCorrectType &= cbOnce.Checked;
                                break;
                            case Fenvitra.Time.Calendar.RepeatStyle.daily:
                                tmpIsCorrectType &= cbDaily.Checked;
                                break;
                            case Fenvitra.Time.Calendar.RepeatStyle.weekly:
                                tmpIsCorrectType &= cbWeekly.Checked;
                                break;
                            case Fenvitra.Time.Calendar.RepeatStyle.monthly:
                                tmpIsCorrectType &= cbMonthly.Checked;
                                break;
                            case Fenvitra.Time.Calendar.RepeatStyle.yearly:
                                tmpIsCorrectType &= cbYearly.Checked;
                                break;
                        }
                    }

                    if (tmpIsCorrectType)
                    {
                        // Each passing note adds a repeat line, but only when its style matches
                        // one of these five cases, then a text line followed by a blank line.
                        switch (n.repeatStyle)
                        {
                            case Fenvitra.Time.Calendar.RepeatStyle.none:
                                tmpList2.Add(this.resources.GetString("s_Repeat2") + ": " + this.resources.GetString("s_Once") + "\n");
                                break;
                            case Fenvitra.Time.Calendar.RepeatStyle.daily:
                                tmpList2.Add(this.resources.GetString("s_Repeat2") + ": " + this.resources.GetString("s_EveryDay") + "\n");
                                break;
                            case Fenvitra.Time.Calendar.RepeatStyle.weekly:
                                tmpList2.Add(this.resources.GetString("s_Repeat2") + ": " + this.resources.GetString("s_EveryWeek") + "\n");
                                break;
                            case Fenvitra.Time.Calendar.RepeatStyle.monthly:
                                tmpList2.Add(this.resources.GetString("s_Repeat2") + ": " + this.resources.GetString("s_EveryMonth") + "\n");
                                break;
                            case Fenvitra.Time.Calendar.RepeatStyle.yearly:
                                tmpList2.Add(this.resources.GetString("s_Repeat2") + ": " + this.resources.GetString("s_EveryYear") + "\n");
                                break;
                        }
                        tmpList2.Add(this.resources.GetString("s_Text") + ": " + n.text + "\n\n");

                    }
                }

                // Days with no matching notes get no date heading.
                if (tmpList2.Count > 0)
                {
                    linesToPrint.Add("----- " + tmpDate.ToShortDateString() + " -----\n");
                    linesToPrint.AddRange(tmpList2);
                    linesToPrint.Add("\n");
                }

                tmpDate = tmpDate.AddDays(1);
            }

            // When nothing matched, the dialog closes with OK without printing.
            if (linesToPrint.Count == 0)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                System.Drawing.Printing.PrinterSettings tmpPrintSettings = new System.Drawing.Printing.PrinterSettings();
                tmpPrintSettings.PrinterName = pgmSettings.PrinterName;
                // When no installed printer has the configured name, nothing is printed, but the
                // dialog still closes with OK.
                if (tmpPrintSettings.IsValid)
                {
                    PageSettings tmpPageSettings = new PageSettings();
                    tmpPageSettings.PrinterSettings = tmpPrintSettings;
                    tmpPageSettings.Landscape = pgmSettings.UsePaperLandscape;

                    // PageSettings margins are in hundredths of an inch.
                    tmpPageSettings.Margins.Top = 30;
                    tmpPageSettings.Margins.Bottom = 20;
                    tmpPageSettings.Margins.Left = 40;
                    tmpPageSettings.Margins.Right = 30;

                    printDocument.DefaultPageSettings = tmpPageSettings;
                    printDocument.PrinterSettings = tmpPrintSettings;
                    printDocument.DocumentName = this.Text;
                    printDocument.Print();
                }

                this.DialogResult = DialogResult.OK;
            }
		}


		/// <summary>
		/// Handles the PrintPage event of the printDocument control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Drawing.Printing.PrintPageEventArgs"/> instance containing the event data.</param>
		private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Returning true makes the framework raise PrintPage again for the next page, which
			// continues from the front of linesToPrint.
			e.HasMorePages = PrintPlayfile(e);
        }


		/// <summary>
		/// Skriv ut en sida med kalenderanteckningar
		/// </summary>
		private bool PrintPlayfile(PrintPageEventArgs e)
		{
			Font tmwFont = new Font("Arial", 12, FontStyle.Bold);
			Font tmwFontRubrik = new Font("Arial", 14, FontStyle.Bold);
      
			StringFormat sfCenter = new StringFormat();
			sfCenter.Alignment = StringAlignment.Center;

			// Starts from the full page bounds, shrunk by 50 in width and 40 in height.
			Rectangle tmpPageBounds = e.PageSettings.Bounds;
			tmpPageBounds.Width -= 50;
			tmpPageBounds.Height -= 40;

			string tmp = dtpDateFrom.Value.ToShortDateString() + " - " + dtpDateTo.Value.ToShortDateString();

			SizeF tmpSizeHeadingTop;
			// Pads the measured text with a line above and below, so the height covers three lines
			// and matches the "\n" + text + "\n" drawn at the header and footer.
			if (tmp == "")
				tmpSizeHeadingTop = e.Graphics.MeasureString("a\nRubrik\na", tmwFontRubrik);
			else
				tmpSizeHeadingTop = e.Graphics.MeasureString("a\n" + tmp + "\na", tmwFontRubrik);
			SizeF tmpSizeHeadingBottom = e.Graphics.MeasureString("a\nSidnummer\na", tmwFontRubrik);

			// The header band sits at the top, the body shrinks by both band heights and moves
			// down, and the footer follows the body. For example, a height of 1060 with bands of
			// 70 gives a body of 920 starting at Top+70 and a footer at Top+990.
			Rectangle tmpRHeadingTop = new Rectangle(tmpPageBounds.Left, tmpPageBounds.Top, tmpPageBounds.Width, System.Convert.ToInt32(tmpSizeHeadingTop.Height));
			tmpPageBounds.Height -= System.Convert.ToInt32(tmpSizeHeadingTop.Height);
			tmpPageBounds.Height -= System.Convert.ToInt32(tmpSizeHeadingBottom.Height);
			tmpPageBounds.Y += System.Convert.ToInt32(tmpSizeHeadingTop.Height);
			Rectangle tmpRHeadingBottom = new Rectangle(tmpPageBounds.Left, tmpPageBounds.Top + tmpPageBounds.Height, tmpPageBounds.Width, System.Convert.ToInt32(tmpSizeHeadingBottom.Height));

			e.Graphics.DrawString("\n" + tmp + "\n", tmwFontRubrik, Brushes.Black, tmpRHeadingTop, sfCenter);
			e.Graphics.DrawString("\n" + printPageNumber.ToString() + "\n", tmwFontRubrik, Brushes.Black, tmpRHeadingBottom, sfCenter);

			tmp = "";
			string tmpLine;
            // Adds whole entries while the wrapped text still fits the body height; the first
            // entry that would overflow stays queued for the next page.
            while (linesToPrint.Count > 0)
            {
                tmpLine = (string)linesToPrint[0];
                tmpSizeHeadingTop = e.Graphics.MeasureString(tmp + tmpLine, tmwFont, tmpPageBounds.Width);
                // The tmp != "" test puts at least one entry on each page even when it is taller
                // than the body, so pagination always advances.
                if (tmpSizeHeadingTop.Height > tmpPageBounds.Height && tmp != "")
                {
                    // This page's footer is already drawn, so the increment only affects the next
                    // page.
                    printPageNumber++;
                    e.Graphics.DrawString(tmp, tmwFont, Brushes.Black, tmpPageBounds);
                    return true;
                }
                else
                {
                    tmp += tmpLine;
                    // Remove deletes the first equal string, which is index 0 here because tmpLine
                    // was read from that slot, so repeated "\n" entries are consumed in order.
                    linesToPrint.Remove(tmpLine);
                }
            }

            // The queue is empty, so this is the last page.
            e.Graphics.DrawString(tmp, tmwFont, Brushes.Black, tmpPageBounds);
			return false;
		}

		/// <summary>
		/// Handles the ValueChanged event of the dtpDateTo control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void dtpDateTo_ValueChanged(object sender, System.EventArgs e)
		{
			// Compares full date and time values, so an end value earlier than the start is raised
			// to the start.
			if (dtpDateTo.Value < dtpDateFrom.Value)
				dtpDateTo.Value = dtpDateFrom.Value;
		}

    }

}
