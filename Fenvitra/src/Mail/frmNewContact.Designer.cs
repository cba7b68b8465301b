namespace Fenvitra.Mail
{
    partial class frmNewContact
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNewContact));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlPicture = new System.Windows.Forms.Panel();
            this.pbPicture = new System.Windows.Forms.PictureBox();
            this.btnBrowseImage = new System.Windows.Forms.Button();
            this.txtImage = new System.Windows.Forms.TextBox();
            this.lblImage = new System.Windows.Forms.Label();
            this.txtEmailEnd = new System.Windows.Forms.TextBox();
            this.lblAt = new System.Windows.Forms.Label();
            this.txtEmailBeginning = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.wmPlayer = new AxWMPLib.AxWindowsMediaPlayer();
            this.pnlMain.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlPicture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wmPlayer)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlBottom);
            this.pnlMain.Controls.Add(this.pnlPicture);
            this.pnlMain.Controls.Add(this.btnBrowseImage);
            this.pnlMain.Controls.Add(this.txtImage);
            this.pnlMain.Controls.Add(this.lblImage);
            this.pnlMain.Controls.Add(this.txtEmailEnd);
            this.pnlMain.Controls.Add(this.lblAt);
            this.pnlMain.Controls.Add(this.txtEmailBeginning);
            this.pnlMain.Controls.Add(this.lblEmail);
            this.pnlMain.Controls.Add(this.txtName);
            this.pnlMain.Controls.Add(this.lblName);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(4);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(460, 366);
            this.pnlMain.TabIndex = 1;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 330);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(460, 36);
            this.pnlBottom.TabIndex = 10;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(299, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(149, 30);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Tag = "s_U_Cancel";
            this.btnCancel.Text = "Avbryt";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Enter += new System.EventHandler(this.ControlEnter);
            this.btnCancel.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BTN_KeyUp);
            this.btnCancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ControlMouseDown);
            this.btnCancel.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.btnCancel.MouseHover += new System.EventHandler(this.ControlMouseHover);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(144, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(149, 30);
            this.btnOK.TabIndex = 0;
            this.btnOK.Tag = "s_U_OK";
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK.Enter += new System.EventHandler(this.ControlEnter);
            this.btnOK.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BTN_KeyUp);
            this.btnOK.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ControlMouseDown);
            this.btnOK.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.btnOK.MouseHover += new System.EventHandler(this.ControlMouseHover);
            // 
            // pnlPicture
            // 
            this.pnlPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPicture.Controls.Add(this.pbPicture);
            this.pnlPicture.Location = new System.Drawing.Point(8, 165);
            this.pnlPicture.Name = "pnlPicture";
            this.pnlPicture.Size = new System.Drawing.Size(440, 159);
            this.pnlPicture.TabIndex = 9;
            this.pnlPicture.Resize += new System.EventHandler(this.pnlPicture_Resize);
            // 
            // pbPicture
            // 
            this.pbPicture.Location = new System.Drawing.Point(3, 3);
            this.pbPicture.Name = "pbPicture";
            this.pbPicture.Size = new System.Drawing.Size(100, 50);
            this.pbPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbPicture.TabIndex = 0;
            this.pbPicture.TabStop = false;
            // 
            // btnBrowseImage
            // 
            this.btnBrowseImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseImage.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowseImage.Location = new System.Drawing.Point(419, 133);
            this.btnBrowseImage.Name = "btnBrowseImage";
            this.btnBrowseImage.Size = new System.Drawing.Size(29, 26);
            this.btnBrowseImage.TabIndex = 1;
            this.btnBrowseImage.Tag = "s_Browse";
            this.btnBrowseImage.Text = "...";
            this.btnBrowseImage.UseVisualStyleBackColor = true;
            this.btnBrowseImage.Click += new System.EventHandler(this.btnBrowseImage_Click);
            this.btnBrowseImage.Enter += new System.EventHandler(this.ControlEnter);
            this.btnBrowseImage.KeyUp += new System.Windows.Forms.KeyEventHandler(this.btnBrowseImage_KeyUp);
            this.btnBrowseImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ControlMouseDown);
            this.btnBrowseImage.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.btnBrowseImage.MouseHover += new System.EventHandler(this.ControlMouseHover);
            // 
            // txtImage
            // 
            this.txtImage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtImage.Location = new System.Drawing.Point(8, 133);
            this.txtImage.Name = "txtImage";
            this.txtImage.Size = new System.Drawing.Size(405, 26);
            this.txtImage.TabIndex = 0;
            this.txtImage.Tag = "s_Pic";
            this.txtImage.Enter += new System.EventHandler(this.ControlEnter);
            this.txtImage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
            this.txtImage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtImage.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txt_KeyUp);
            this.txtImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ControlMouseDown);
            this.txtImage.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.txtImage.MouseHover += new System.EventHandler(this.ControlMouseHover);
            // 
            // lblImage
            // 
            this.lblImage.AutoSize = true;
            this.lblImage.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImage.Location = new System.Drawing.Point(4, 111);
            this.lblImage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblImage.Name = "lblImage";
            this.lblImage.Size = new System.Drawing.Size(45, 19);
            this.lblImage.TabIndex = 6;
            this.lblImage.Text = "Bild:";
            // 
            // txtEmailEnd
            // 
            this.txtEmailEnd.Location = new System.Drawing.Point(236, 82);
            this.txtEmailEnd.Name = "txtEmailEnd";
            this.txtEmailEnd.Size = new System.Drawing.Size(212, 26);
            this.txtEmailEnd.TabIndex = 4;
            this.txtEmailEnd.Tag = "s_EmailSecondPart";
            this.txtEmailEnd.Enter += new System.EventHandler(this.ControlEnter);
            this.txtEmailEnd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
            this.txtEmailEnd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtEmailEnd.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txt_KeyUp);
            this.txtEmailEnd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ControlMouseDown);
            this.txtEmailEnd.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.txtEmailEnd.MouseHover += new System.EventHandler(this.ControlMouseHover);
            // 
            // lblAt
            // 
            this.lblAt.AutoSize = true;
            this.lblAt.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAt.Location = new System.Drawing.Point(205, 85);
            this.lblAt.Name = "lblAt";
            this.lblAt.Size = new System.Drawing.Size(25, 19);
            this.lblAt.TabIndex = 4;
            this.lblAt.Text = "@";
            // 
            // txtEmailBeginning
            // 
            this.txtEmailBeginning.Location = new System.Drawing.Point(8, 82);
            this.txtEmailBeginning.Name = "txtEmailBeginning";
            this.txtEmailBeginning.Size = new System.Drawing.Size(191, 26);
            this.txtEmailBeginning.TabIndex = 3;
            this.txtEmailBeginning.Tag = "s_EmailFirstPart";
            this.txtEmailBeginning.Enter += new System.EventHandler(this.ControlEnter);
            this.txtEmailBeginning.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
            this.txtEmailBeginning.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtEmailBeginning.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txt_KeyUp);
            this.txtEmailBeginning.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ControlMouseDown);
            this.txtEmailBeginning.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.txtEmailBeginning.MouseHover += new System.EventHandler(this.ControlMouseHover);
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmail.Location = new System.Drawing.Point(4, 60);
            this.lblEmail.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(112, 19);
            this.lblEmail.TabIndex = 2;
            this.lblEmail.Text = "Epostadress:";
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.Location = new System.Drawing.Point(8, 31);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(440, 26);
            this.txtName.TabIndex = 2;
            this.txtName.Tag = "s_Name";
            this.txtName.Enter += new System.EventHandler(this.ControlEnter);
            this.txtName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
            this.txtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txt_KeyUp);
            this.txtName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ControlMouseDown);
            this.txtName.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.txtName.MouseHover += new System.EventHandler(this.ControlMouseHover);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.Location = new System.Drawing.Point(4, 9);
            this.lblName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(60, 19);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Namn:";
            // 
            // wmPlayer
            // 
            this.wmPlayer.Enabled = true;
            this.wmPlayer.Location = new System.Drawing.Point(193, 172);
            this.wmPlayer.Name = "wmPlayer";
            this.wmPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("wmPlayer.OcxState")));
            this.wmPlayer.Size = new System.Drawing.Size(75, 23);
            this.wmPlayer.TabIndex = 8;
            this.wmPlayer.Visible = false;
            // 
            // frmNewContact
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 366);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.wmPlayer);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmNewContact";
            this.Text = "Kontakter";
            this.Shown += new System.EventHandler(this.frmNewContact_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmNewContact_KeyDown);
            this.Resize += new System.EventHandler(this.frmContacts_Resize);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlPicture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wmPlayer)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtEmailEnd;
        private System.Windows.Forms.Label lblAt;
        private System.Windows.Forms.TextBox txtEmailBeginning;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button btnBrowseImage;
        private System.Windows.Forms.TextBox txtImage;
        private System.Windows.Forms.Label lblImage;
        private System.Windows.Forms.Panel pnlPicture;
        private System.Windows.Forms.PictureBox pbPicture;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private AxWMPLib.AxWindowsMediaPlayer wmPlayer;
    }
}
