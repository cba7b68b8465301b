namespace Fenvitra.Calendar
{
    partial class frmNewNote2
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
            System.ComponentModel.ComponentResourceManager formResources = new System.ComponentModel.ComponentResourceManager(typeof(frmNewNote2));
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
            this.GBRepeatStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.cbBirthDay.Size = new System.Drawing.Size(154, 22);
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
            this.RTBText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.wmPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(formResources.GetObject("wmPlayer.OcxState")));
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
            this.btnCancel.AutoSize = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(400, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(106, 29);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Avbryt";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.Enter += new System.EventHandler(this.ControlEnter);
            this.btnCancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ControlMouseDown);
            this.btnCancel.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.btnCancel.MouseHover += new System.EventHandler(this.ControlMouseHover);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Location = new System.Drawing.Point(288, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(106, 29);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK.Enter += new System.EventHandler(this.ControlEnter);
            this.btnOK.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnOK_MouseClick);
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
            this.btnInsertPicturebook.Image = global::Fenvitra.Properties.Resources.InsertPictureBook_32x32;
            this.btnInsertPicturebook.Location = new System.Drawing.Point(325, 26);
            this.btnInsertPicturebook.Name = "btnInsertPicturebook";
            this.btnInsertPicturebook.Size = new System.Drawing.Size(27, 27);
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
            this.btnWAV.Image = global::Fenvitra.Properties.Resources.Sound_16x16;
            this.btnWAV.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnWAV.Location = new System.Drawing.Point(358, 26);
            this.btnWAV.Name = "btnWAV";
            this.btnWAV.Size = new System.Drawing.Size(57, 27);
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
            this.btnRecord.Image = global::Fenvitra.Properties.Resources.Record2_32;
            this.btnRecord.Location = new System.Drawing.Point(484, 26);
            this.btnRecord.Name = "btnRecord";
            this.btnRecord.Size = new System.Drawing.Size(30, 30);
            this.btnRecord.TabIndex = 9;
            this.btnRecord.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRecord.UseVisualStyleBackColor = true;
            this.btnRecord.Visible = false;
            // 
            // btnMP3
            // 
            this.btnMP3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMP3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMP3.Image = global::Fenvitra.Properties.Resources.Sound_16x16;
            this.btnMP3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMP3.Location = new System.Drawing.Point(421, 26);
            this.btnMP3.Name = "btnMP3";
            this.btnMP3.Size = new System.Drawing.Size(57, 27);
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
            // frmNewNote2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(518, 543);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(formResources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmNewNote2";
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
            this.pnlBottom.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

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
        private AxWMPLib.AxWindowsMediaPlayer wmPlayer;
        private System.Windows.Forms.Label lblDateVal;
        private System.Windows.Forms.CheckBox cbShowAutomatic;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Button btnInsertPicturebook;
        private System.Windows.Forms.CheckBox cbBirthDay;
        private System.Windows.Forms.NumericUpDown nudBirthday;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;
    }
}
