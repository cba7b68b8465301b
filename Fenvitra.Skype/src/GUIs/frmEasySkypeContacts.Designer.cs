namespace Fenvitra.Skype.GUIs
{
  partial class frmEasySkypeContacts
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
      this.contactsMenu1 = new Fenvitra.Skype.UserControls.ContactsMenu();
      this.tmrScan = new System.Windows.Forms.Timer(this.components);
      this.SuspendLayout();
      // 
      // contactsMenu1
      // 
      this.contactsMenu1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.contactsMenu1.Location = new System.Drawing.Point(0, 0);
      this.contactsMenu1.Name = "contactsMenu1";
      this.contactsMenu1.Size = new System.Drawing.Size(1024, 768);
      this.contactsMenu1.TabIndex = 0;
      this.contactsMenu1.MenuItemClicked += new Fenvitra.Skype.UserControls.MenuItemClickedHandler(this.contactsMenu1_MenuItemClicked);
      this.contactsMenu1.SelectedContactChanged += new Fenvitra.Skype.UserControls.SelectedContactChangedHandler(this.contactsMenu1_SelectedContactChanged);
      this.contactsMenu1.PageIndexChanged += new Fenvitra.Skype.UserControls.PageIndexChangedHandler(this.contactsMenu1_PageIndexChanged);
      // 
      // tmrScan
      // 
      this.tmrScan.Interval = 1500;
      this.tmrScan.Tick += new System.EventHandler(this.tmrScan_Tick);
      // 
      // frmEasySkypeContacts
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1024, 768);
      this.Controls.Add(this.contactsMenu1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.KeyPreview = true;
      this.Name = "frmEasySkypeContacts";
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "Skype";
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmEasySkypeContacts_FormClosed);
      this.Shown += new System.EventHandler(this.frmEasySkypeContacts_Shown);
      this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmEasySkypeContacts_KeyUp);
      this.ResumeLayout(false);
    }

    private Fenvitra.Skype.UserControls.ContactsMenu contactsMenu1;
    private System.Windows.Forms.Timer tmrScan;
  }
}
