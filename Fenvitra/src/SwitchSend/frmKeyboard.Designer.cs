using System.ComponentModel;
using System.Windows.Forms;
#pragma warning disable 1591

namespace Fenvitra.SwitchSend
{
  partial class frmKeyboard
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (frmKeyboard));
      this.pnlButtons = new System.Windows.Forms.Panel();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.pnlSwitches = new System.Windows.Forms.Panel();
      this.txtSwitch5 = new System.Windows.Forms.TextBox();
      this.lblSwitch5 = new System.Windows.Forms.Label();
      this.txtSwitch4 = new System.Windows.Forms.TextBox();
      this.lblSwitch4 = new System.Windows.Forms.Label();
      this.txtSwitch3 = new System.Windows.Forms.TextBox();
      this.lblSwitch3 = new System.Windows.Forms.Label();
      this.txtSwitch2 = new System.Windows.Forms.TextBox();
      this.lblSwitch2 = new System.Windows.Forms.Label();
      this.txtSwitch1 = new System.Windows.Forms.TextBox();
      this.lblSwitch1 = new System.Windows.Forms.Label();
      this.pnlKeyboard = new System.Windows.Forms.Panel();
      this.pnlButtons.SuspendLayout();
      this.pnlSwitches.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlButtons
      // 
      this.pnlButtons.Controls.Add((System.Windows.Forms.Control) this.btnCancel);
      this.pnlButtons.Controls.Add((System.Windows.Forms.Control) this.btnOK);
      this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Right;
      this.pnlButtons.Location = new System.Drawing.Point(799, 0);
      this.pnlButtons.Name = "pnlButtons";
      this.pnlButtons.Size = new System.Drawing.Size(93, 103);
      this.pnlButtons.TabIndex = 1;
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(3, 40);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(87, 27);
      this.btnCancel.TabIndex = 1;
      this.btnCancel.Text = "Avbryt";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // btnOK
      // 
      this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.btnOK.Location = new System.Drawing.Point(3, 73);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(87, 27);
      this.btnOK.TabIndex = 0;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // pnlSwitches
      // 
      this.pnlSwitches.Controls.Add((System.Windows.Forms.Control) this.txtSwitch5);
      this.pnlSwitches.Controls.Add((System.Windows.Forms.Control) this.pnlButtons);
      this.pnlSwitches.Controls.Add((System.Windows.Forms.Control) this.lblSwitch5);
      this.pnlSwitches.Controls.Add((System.Windows.Forms.Control) this.txtSwitch4);
      this.pnlSwitches.Controls.Add((System.Windows.Forms.Control) this.lblSwitch4);
      this.pnlSwitches.Controls.Add((System.Windows.Forms.Control) this.txtSwitch3);
      this.pnlSwitches.Controls.Add((System.Windows.Forms.Control) this.lblSwitch3);
      this.pnlSwitches.Controls.Add((System.Windows.Forms.Control) this.txtSwitch2);
      this.pnlSwitches.Controls.Add((System.Windows.Forms.Control) this.lblSwitch2);
      this.pnlSwitches.Controls.Add((System.Windows.Forms.Control) this.txtSwitch1);
      this.pnlSwitches.Controls.Add((System.Windows.Forms.Control) this.lblSwitch1);
      this.pnlSwitches.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlSwitches.Location = new System.Drawing.Point(5, 270);
      this.pnlSwitches.Name = "pnlSwitches";
      this.pnlSwitches.Size = new System.Drawing.Size(892, 103);
      this.pnlSwitches.TabIndex = 0;
      // 
      // txtSwitch5
      // 
      this.txtSwitch5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.txtSwitch5.BackColor = System.Drawing.SystemColors.Control;
      this.txtSwitch5.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.txtSwitch5.Location = new System.Drawing.Point(70, 78);
      this.txtSwitch5.Name = "txtSwitch5";
      this.txtSwitch5.Size = new System.Drawing.Size(726, 15);
      this.txtSwitch5.TabIndex = 9;
      this.txtSwitch5.Tag = (object) "4";
      this.txtSwitch5.Enter += new System.EventHandler(this.txtSwitch_Enter);
      // 
      // lblSwitch5
      // 
      this.lblSwitch5.AutoSize = true;
      this.lblSwitch5.BackColor = System.Drawing.SystemColors.Control;
      this.lblSwitch5.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte) 0);
      this.lblSwitch5.Location = new System.Drawing.Point(5, 78);
      this.lblSwitch5.Name = "lblSwitch5";
      this.lblSwitch5.Size = new System.Drawing.Size(65, 15);
      this.lblSwitch5.TabIndex = 8;
      this.lblSwitch5.Tag = (object) "4";
      this.lblSwitch5.Text = "Kontakt 5:";
      this.lblSwitch5.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblSwitch_MouseClick);
      // 
      // txtSwitch4
      // 
      this.txtSwitch4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.txtSwitch4.BackColor = System.Drawing.SystemColors.Control;
      this.txtSwitch4.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.txtSwitch4.Location = new System.Drawing.Point(70, 60);
      this.txtSwitch4.Name = "txtSwitch4";
      this.txtSwitch4.Size = new System.Drawing.Size(726, 15);
      this.txtSwitch4.TabIndex = 7;
      this.txtSwitch4.Tag = (object) "3";
      this.txtSwitch4.Enter += new System.EventHandler(this.txtSwitch_Enter);
      // 
      // lblSwitch4
      // 
      this.lblSwitch4.AutoSize = true;
      this.lblSwitch4.BackColor = System.Drawing.SystemColors.Control;
      this.lblSwitch4.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte) 0);
      this.lblSwitch4.Location = new System.Drawing.Point(5, 60);
      this.lblSwitch4.Name = "lblSwitch4";
      this.lblSwitch4.Size = new System.Drawing.Size(65, 15);
      this.lblSwitch4.TabIndex = 6;
      this.lblSwitch4.Tag = (object) "3";
      this.lblSwitch4.Text = "Kontakt 4:";
      this.lblSwitch4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblSwitch_MouseClick);
      // 
      // txtSwitch3
      // 
      this.txtSwitch3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.txtSwitch3.BackColor = System.Drawing.SystemColors.Control;
      this.txtSwitch3.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.txtSwitch3.Location = new System.Drawing.Point(70, 42);
      this.txtSwitch3.Name = "txtSwitch3";
      this.txtSwitch3.Size = new System.Drawing.Size(726, 15);
      this.txtSwitch3.TabIndex = 5;
      this.txtSwitch3.Tag = (object) "2";
      this.txtSwitch3.TextChanged += new System.EventHandler(this.txtSwitch3_TextChanged);
      this.txtSwitch3.Enter += new System.EventHandler(this.txtSwitch_Enter);
      // 
      // lblSwitch3
      // 
      this.lblSwitch3.AutoSize = true;
      this.lblSwitch3.BackColor = System.Drawing.SystemColors.Control;
      this.lblSwitch3.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte) 0);
      this.lblSwitch3.Location = new System.Drawing.Point(5, 42);
      this.lblSwitch3.Name = "lblSwitch3";
      this.lblSwitch3.Size = new System.Drawing.Size(65, 15);
      this.lblSwitch3.TabIndex = 4;
      this.lblSwitch3.Tag = (object) "2";
      this.lblSwitch3.Text = "Kontakt 3:";
      this.lblSwitch3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblSwitch_MouseClick);
      // 
      // txtSwitch2
      // 
      this.txtSwitch2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.txtSwitch2.BackColor = System.Drawing.SystemColors.Control;
      this.txtSwitch2.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.txtSwitch2.Location = new System.Drawing.Point(70, 24);
      this.txtSwitch2.Name = "txtSwitch2";
      this.txtSwitch2.Size = new System.Drawing.Size(726, 15);
      this.txtSwitch2.TabIndex = 3;
      this.txtSwitch2.Tag = (object) "1";
      this.txtSwitch2.Enter += new System.EventHandler(this.txtSwitch_Enter);
      // 
      // lblSwitch2
      // 
      this.lblSwitch2.AutoSize = true;
      this.lblSwitch2.BackColor = System.Drawing.SystemColors.Control;
      this.lblSwitch2.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte) 0);
      this.lblSwitch2.Location = new System.Drawing.Point(5, 24);
      this.lblSwitch2.Name = "lblSwitch2";
      this.lblSwitch2.Size = new System.Drawing.Size(65, 15);
      this.lblSwitch2.TabIndex = 2;
      this.lblSwitch2.Tag = (object) "1";
      this.lblSwitch2.Text = "Kontakt 2:";
      this.lblSwitch2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblSwitch_MouseClick);
      // 
      // txtSwitch1
      // 
      this.txtSwitch1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.txtSwitch1.BackColor = System.Drawing.SystemColors.Control;
      this.txtSwitch1.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.txtSwitch1.Location = new System.Drawing.Point(70, 6);
      this.txtSwitch1.Name = "txtSwitch1";
      this.txtSwitch1.Size = new System.Drawing.Size(726, 15);
      this.txtSwitch1.TabIndex = 0;
      this.txtSwitch1.Tag = (object) "0";
      this.txtSwitch1.Enter += new System.EventHandler(this.txtSwitch_Enter);
      // 
      // lblSwitch1
      // 
      this.lblSwitch1.AutoSize = true;
      this.lblSwitch1.BackColor = System.Drawing.SystemColors.Control;
      this.lblSwitch1.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte) 0);
      this.lblSwitch1.Location = new System.Drawing.Point(5, 6);
      this.lblSwitch1.Name = "lblSwitch1";
      this.lblSwitch1.Size = new System.Drawing.Size(65, 15);
      this.lblSwitch1.TabIndex = 0;
      this.lblSwitch1.Tag = (object) "0";
      this.lblSwitch1.Text = "Kontakt 1:";
      this.lblSwitch1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblSwitch_MouseClick);
      // 
      // pnlKeyboard
      // 
      this.pnlKeyboard.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlKeyboard.Location = new System.Drawing.Point(5, 0);
      this.pnlKeyboard.Name = "pnlKeyboard";
      this.pnlKeyboard.Size = new System.Drawing.Size(892, 270);
      this.pnlKeyboard.TabIndex = 1;
      // 
      // frmKeyboard
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(902, 373);
      this.Controls.Add((System.Windows.Forms.Control) this.pnlKeyboard);
      this.Controls.Add((System.Windows.Forms.Control) this.pnlSwitches);
      this.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte) 0);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
      this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmKeyboard";
      this.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
      this.Text = "frmKeyboard";
      this.Load += new System.EventHandler(this.frmKeyboard_Load);
      this.Shown += new System.EventHandler(this.frmKeyboard_Shown);
      this.Activated += new System.EventHandler(this.frmKeyboard_Activated);
      this.VisibleChanged += new System.EventHandler(this.frmKeyboard_VisibleChanged);
      this.pnlButtons.ResumeLayout(false);
      this.pnlSwitches.ResumeLayout(false);
      this.pnlSwitches.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.Panel pnlButtons;
    private System.Windows.Forms.Panel pnlSwitches;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.TextBox txtSwitch1;
    private System.Windows.Forms.Label lblSwitch1;
    private System.Windows.Forms.TextBox txtSwitch5;
    private System.Windows.Forms.Label lblSwitch5;
    private System.Windows.Forms.TextBox txtSwitch4;
    private System.Windows.Forms.Label lblSwitch4;
    private System.Windows.Forms.TextBox txtSwitch3;
    private System.Windows.Forms.Label lblSwitch3;
    private System.Windows.Forms.TextBox txtSwitch2;
    private System.Windows.Forms.Label lblSwitch2;
    private System.Windows.Forms.Panel pnlKeyboard;
  }
}
