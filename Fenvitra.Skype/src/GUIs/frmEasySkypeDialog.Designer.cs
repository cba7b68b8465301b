namespace Fenvitra.Skype.GUIs
{
  partial class frmEasySkypeDialog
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

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEasySkypeDialog));
      this.pnlBottom = new System.Windows.Forms.Panel();
      this.panel1 = new System.Windows.Forms.Panel();
      this.pnlOuterBorder = new System.Windows.Forms.Panel();
      this.pnlControls = new System.Windows.Forms.Panel();
      this.contactsMenu1 = new Fenvitra.Skype.UserControls.ContactsMenu();
      this.timer1 = new System.Windows.Forms.Timer(this.components);
      this.tmrStatus = new System.Windows.Forms.Timer(this.components);
      this.pbAnswer = new System.Windows.Forms.PictureBox();
      this.pbCancel = new System.Windows.Forms.PictureBox();
      this.pnlBottom.SuspendLayout();
      this.pnlOuterBorder.SuspendLayout();
      this.pnlControls.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbAnswer)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbCancel)).BeginInit();
      this.SuspendLayout();
      // 
      // pnlBottom
      // 
      this.pnlBottom.Controls.Add(this.panel1);
      this.pnlBottom.Controls.Add(this.pbAnswer);
      this.pnlBottom.Controls.Add(this.pbCancel);
      this.pnlBottom.Location = new System.Drawing.Point(0, 579);
      this.pnlBottom.Name = "pnlBottom";
      this.pnlBottom.Padding = new System.Windows.Forms.Padding(6);
      this.pnlBottom.Size = new System.Drawing.Size(550, 120);
      this.pnlBottom.TabIndex = 2;
      // 
      // panel1
      // 
      this.panel1.Location = new System.Drawing.Point(10, 10);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(100, 100);
      this.panel1.TabIndex = 1;
      this.panel1.Visible = false;
      this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
      // 
      // pnlOuterBorder
      // 
      this.pnlOuterBorder.BackColor = System.Drawing.Color.Black;
      this.pnlOuterBorder.Controls.Add(this.pnlControls);
      this.pnlOuterBorder.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlOuterBorder.Location = new System.Drawing.Point(0, 0);
      this.pnlOuterBorder.Name = "pnlOuterBorder";
      this.pnlOuterBorder.Size = new System.Drawing.Size(550, 699);
      this.pnlOuterBorder.TabIndex = 4;
      // 
      // pnlControls
      // 
      this.pnlControls.BackColor = System.Drawing.Color.White;
      this.pnlControls.Controls.Add(this.contactsMenu1);
      this.pnlControls.Controls.Add(this.pnlBottom);
      this.pnlControls.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlControls.Location = new System.Drawing.Point(0, 0);
      this.pnlControls.Name = "pnlControls";
      this.pnlControls.Size = new System.Drawing.Size(550, 699);
      this.pnlControls.TabIndex = 0;
      // 
      // contactsMenu1
      // 
      this.contactsMenu1.AddExitButtonToContactList = false;
      this.contactsMenu1.ContactPadding = new System.Windows.Forms.Padding(0);
      this.contactsMenu1.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.contactsMenu1.ImageForm = Fenvitra.Skype.Enums.SkypeContactsMenuImageFormEnum.Circle;
      this.contactsMenu1.ItemBorderColor = System.Drawing.Color.Black;
      this.contactsMenu1.ItemBorderThickness = 5;
      this.contactsMenu1.LeftPanelWidth = 50;
      this.contactsMenu1.Location = new System.Drawing.Point(0, 0);
      this.contactsMenu1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.contactsMenu1.Name = "contactsMenu1";
      this.contactsMenu1.NextAndPreviousButtonSpacing = 0;
      this.contactsMenu1.NoOfColumns = 1;
      this.contactsMenu1.NoOfRows = 1;
      this.contactsMenu1.RightPanelWidth = 50;
      this.contactsMenu1.SelectedContact = null;
      this.contactsMenu1.SelectedItemBorderColor = System.Drawing.Color.Green;
      this.contactsMenu1.SelectedItemBorderThickness = 5;
      this.contactsMenu1.ShowBottomPanel = true;
      this.contactsMenu1.ShowExitButton = false;
      this.contactsMenu1.ShowNextAndPreviousPanels = false;
      this.contactsMenu1.ShowSettingsButton = false;
      this.contactsMenu1.Size = new System.Drawing.Size(550, 579);
      this.contactsMenu1.TabIndex = 3;
      // 
      // timer1
      // 
      this.timer1.Enabled = true;
      this.timer1.Interval = 500;
      this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
      // 
      // tmrStatus
      // 
      this.tmrStatus.Interval = 500;
      this.tmrStatus.Tick += new System.EventHandler(this.tmrStatus_Tick);
      // 
      // pbAnswer
      // 
      this.pbAnswer.Image = Fenvitra.Skype.Properties.Resources.svara_v2;
      this.pbAnswer.Location = new System.Drawing.Point(10, 10);
      this.pbAnswer.Name = "pbAnswer";
      this.pbAnswer.Size = new System.Drawing.Size(100, 100);
      this.pbAnswer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pbAnswer.TabIndex = 0;
      this.pbAnswer.TabStop = false;
      this.pbAnswer.Click += new System.EventHandler(this.btnAnswer_Click);
      this.pbAnswer.MouseEnter += new System.EventHandler(this.pb_MouseEnter);
      this.pbAnswer.MouseLeave += new System.EventHandler(this.pb_MouseLeave);
      // 
      // pbCancel
      // 
      this.pbCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.pbCancel.Image = Fenvitra.Skype.Properties.Resources.lägga_på_v22;
      this.pbCancel.Location = new System.Drawing.Point(440, 10);
      this.pbCancel.Name = "pbCancel";
      this.pbCancel.Size = new System.Drawing.Size(100, 100);
      this.pbCancel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pbCancel.TabIndex = 0;
      this.pbCancel.TabStop = false;
      this.pbCancel.Click += new System.EventHandler(this.btnCancel_Click);
      this.pbCancel.MouseEnter += new System.EventHandler(this.pb_MouseEnter);
      this.pbCancel.MouseLeave += new System.EventHandler(this.pb_MouseLeave);
      // 
      // frmEasySkypeDialog
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(550, 699);
      this.Controls.Add(this.pnlOuterBorder);
      this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.KeyPreview = true;
      this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.Name = "frmEasySkypeDialog";
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "ICanSkype - Dialog";
      this.TopMost = true;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEasySkypeDialog_FormClosing);
      this.Shown += new System.EventHandler(this.frmEasySkypeDialog_Shown);
      this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmDialog_KeyUp);
      this.pnlBottom.ResumeLayout(false);
      this.pnlOuterBorder.ResumeLayout(false);
      this.pnlControls.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pbAnswer)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbCancel)).EndInit();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.Panel pnlBottom;
    private Fenvitra.Skype.UserControls.ContactsMenu contactsMenu1;
    private System.Windows.Forms.Panel pnlOuterBorder;
    private System.Windows.Forms.Panel pnlControls;
    private System.Windows.Forms.PictureBox pbCancel;
    private System.Windows.Forms.PictureBox pbAnswer;
    private System.Windows.Forms.Timer timer1;
    private System.Windows.Forms.Timer tmrStatus;
    private System.Windows.Forms.Panel panel1;
  }
}
