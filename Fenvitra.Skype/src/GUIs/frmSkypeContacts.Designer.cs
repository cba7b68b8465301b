namespace Fenvitra.Skype.GUIs
{
    partial class frmSkypeContacts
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
            this.btnCall = new System.Windows.Forms.Button();
            this.btnAnswer = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnlContacts = new System.Windows.Forms.Panel();
            this.mnuContacts = new Fenvitra.Forms.UserControls.CustomMenu();
            this.listBox2 = new System.Windows.Forms.ListBox();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlContacts.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCall
            // 
            this.btnCall.Location = new System.Drawing.Point(16, 7);
            this.btnCall.Margin = new System.Windows.Forms.Padding(7);
            this.btnCall.Name = "btnCall";
            this.btnCall.Size = new System.Drawing.Size(175, 57);
            this.btnCall.TabIndex = 0;
            this.btnCall.Text = "Ring ";
            this.btnCall.UseVisualStyleBackColor = true;
            this.btnCall.Click += new System.EventHandler(this.btnCall_Click);
            // 
            // btnAnswer
            // 
            this.btnAnswer.Enabled = false;
            this.btnAnswer.Location = new System.Drawing.Point(394, 7);
            this.btnAnswer.Margin = new System.Windows.Forms.Padding(7);
            this.btnAnswer.Name = "btnAnswer";
            this.btnAnswer.Size = new System.Drawing.Size(175, 57);
            this.btnAnswer.TabIndex = 1;
            this.btnAnswer.Text = "Svara";
            this.btnAnswer.UseVisualStyleBackColor = true;
            this.btnAnswer.Click += new System.EventHandler(this.btnAnswer_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Enabled = false;
            this.btnCancel.Location = new System.Drawing.Point(205, 7);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(175, 57);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Lägg på";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnHangUp_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.pictureBox1);
            this.pnlBottom.Controls.Add(this.btnCall);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnAnswer);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 685);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(1006, 70);
            this.pnlBottom.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Fenvitra.Skype.Properties.Resources.avsluta;
            this.pictureBox1.Location = new System.Drawing.Point(944, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(50, 50);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // pnlContacts
            // 
            this.pnlContacts.Controls.Add(this.mnuContacts);
            this.pnlContacts.Controls.Add(this.listBox2);
            this.pnlContacts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContacts.Location = new System.Drawing.Point(0, 0);
            this.pnlContacts.Name = "pnlContacts";
            this.pnlContacts.Size = new System.Drawing.Size(1006, 685);
            this.pnlContacts.TabIndex = 6;
            // 
            // mnuContacts
            // 
            this.mnuContacts.BackColor = System.Drawing.Color.CornflowerBlue;
            this.mnuContacts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnuContacts.ImageOrientation = Fenvitra.Forms.Enums.CustomMenuImageOrientationEnum.Top;
            this.mnuContacts.Layout = Fenvitra.Forms.Enums.CustomMenuLayoutEnum.Vertical;
            this.mnuContacts.Location = new System.Drawing.Point(0, 0);
            this.mnuContacts.Margin = new System.Windows.Forms.Padding(7);
            this.mnuContacts.MenuBorderColor = System.Drawing.Color.Black;
            this.mnuContacts.MenuBorderThickness = 1;
            this.mnuContacts.MenuItemBorderColor = System.Drawing.Color.Black;
            this.mnuContacts.MenuItemBorderThickness = 1;
            this.mnuContacts.MenuItemMargin = 2;
            this.mnuContacts.MenuItemPadding = 4;
            this.mnuContacts.Name = "mnuContacts";
            this.mnuContacts.NumberOfItemsPerPage = 10;
            this.mnuContacts.SelectedIndex = -1;
            this.mnuContacts.SelectedMenuItem = null;
            this.mnuContacts.SelectedMenuItemBackColor = System.Drawing.Color.LightYellow;
            this.mnuContacts.SelectedMenuItemBorderColor = System.Drawing.Color.Red;
            this.mnuContacts.SelectedMenuItemBorderThickness = 4;
            this.mnuContacts.SelectedMenuItemForeColor = System.Drawing.Color.Black;
            this.mnuContacts.Size = new System.Drawing.Size(693, 685);
            this.mnuContacts.SizeInPercentForMenuItemImage = 50;
            this.mnuContacts.TabIndex = 4;
            this.mnuContacts.UseMenuItemColors = false;
            // 
            // listBox2
            // 
            this.listBox2.Dock = System.Windows.Forms.DockStyle.Right;
            this.listBox2.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBox2.FormattingEnabled = true;
            this.listBox2.ItemHeight = 21;
            this.listBox2.Location = new System.Drawing.Point(693, 0);
            this.listBox2.Name = "listBox2";
            this.listBox2.Size = new System.Drawing.Size(313, 685);
            this.listBox2.TabIndex = 3;
            // 
            // frmSkypeContacts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(14F, 32F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1006, 755);
            this.Controls.Add(this.pnlContacts);
            this.Controls.Add(this.pnlBottom);
            this.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(7);
            this.Name = "frmSkypeContacts";
            this.Text = "frmSkypeContacts";
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlContacts.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCall;
        private System.Windows.Forms.Button btnAnswer;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlContacts;
        private System.Windows.Forms.ListBox listBox2;
        private Fenvitra.Forms.UserControls.CustomMenu mnuContacts;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
