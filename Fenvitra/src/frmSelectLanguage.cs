   /*
    * Modal dialog that lets the user pick one ProgramLanguage from a combo box. A ShowDialog
    * overload adds the given languages, preselects the first and shows the form, and the Language
    * property reads the choice afterwards. OK starts disabled and is enabled only while an item is
    * selected; Enter and Escape in the combo box click OK or Cancel.
    */
   using System;
   using System.Collections.Generic;
   using System.Drawing;
   using System.Windows.Forms; 
   using System.Collections;

namespace Fenvitra
{
	public class frmSelectLanguage : System.Windows.Forms.Form
	{
      private System.Windows.Forms.ComboBox cbLanguage;
      private System.Windows.Forms.Button btnOK;
      private System.Windows.Forms.Button btnCancel;
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if(components != null)
            {
               components.Dispose();
            }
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
         this.cbLanguage = new System.Windows.Forms.ComboBox();
         this.btnOK = new System.Windows.Forms.Button();
         this.btnCancel = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // cbLanguage
         // 
         this.cbLanguage.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.cbLanguage.FormattingEnabled = true;
         this.cbLanguage.Location = new System.Drawing.Point(12, 12);
         this.cbLanguage.Name = "cbLanguage";
         this.cbLanguage.Size = new System.Drawing.Size(298, 26);
         this.cbLanguage.TabIndex = 0;
         this.cbLanguage.SelectedIndexChanged += new System.EventHandler(this.cbLanguage_SelectedIndexChanged);
         this.cbLanguage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbLanguage_KeyDown);
         this.cbLanguage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbLanguage_KeyPress);
         this.cbLanguage.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cbLanguage_KeyUp);
         //
         // btnOK
         //
         this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.btnOK.Enabled = false;
         this.btnOK.Location = new System.Drawing.Point(198, 44);
         this.btnOK.Name = "btnOK";
         this.btnOK.Size = new System.Drawing.Size(112, 27);
         this.btnOK.TabIndex = 1;
         this.btnOK.Text = "&OK";
         this.btnOK.UseVisualStyleBackColor = true;
         // 
         // btnCancel
         // 
         this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.btnCancel.Location = new System.Drawing.Point(12, 44);
         this.btnCancel.Name = "btnCancel";
         this.btnCancel.Size = new System.Drawing.Size(112, 27);
         this.btnCancel.TabIndex = 2;
         this.btnCancel.Text = "&Cancel";
         this.btnCancel.UseVisualStyleBackColor = true;
         // 
         // frmSelectLanguage
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(322, 79);
         this.Controls.Add(this.btnCancel);
         this.Controls.Add(this.btnOK);
         this.Controls.Add(this.cbLanguage);
         this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
         this.Margin = new System.Windows.Forms.Padding(4);
         this.Name = "frmSelectLanguage";
         this.Text = "SelectLanguage";
         this.ResumeLayout(false);
      }
		#endregion

		public ProgramLanguage Language
		{
			get { return (ProgramLanguage)cbLanguage.SelectedItem; }
			set { cbLanguage.SelectedItem = value; }
		}
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		public frmSelectLanguage()
		{
			InitializeComponent();			
		}
		/// <summary>
		/// Hides Form.ShowDialog. Items are appended without clearing, so a second call on the same
		/// form lists the languages twice; with an empty list nothing is selected and OK stays
		/// disabled.
		/// </summary>
		public new DialogResult ShowDialog(ArrayList languages)
		{
			foreach (ProgramLanguage language in languages)
				cbLanguage.Items.Add(language);
			// Setting SelectedItem raises SelectedIndexChanged, which is what enables OK.
			if (cbLanguage.Items.Count > 0) cbLanguage.SelectedItem = cbLanguage.Items[0];
			return base.ShowDialog(); 
		}
		public new DialogResult ShowDialog(List<ProgramLanguage> languages)
		{
			foreach (ProgramLanguage language in languages)
				cbLanguage.Items.Add(language);
			if (cbLanguage.Items.Count > 0) cbLanguage.SelectedItem = cbLanguage.Items[0];
			return base.ShowDialog(); 
		}
		private void cbLanguage_SelectedIndexChanged(object sender, EventArgs e)
		{
			btnOK.Enabled = cbLanguage.SelectedItem != null;
		}
		private void cbLanguage_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Marking the Enter character handled keeps the combo box from acting on it; the OK
			// click happens in KeyUp instead.
			if (e.KeyChar == '\r') e.Handled = true;
		}
		private void cbLanguage_KeyUp(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Enter:
				{
					// Enter does nothing without a selection; otherwise OK's DialogResult closes
					// the dialog with OK.
					if (btnOK.Enabled) btnOK.PerformClick();
					break;
				}
				case Keys.Escape:
				{
					btnCancel.PerformClick();
					break;
				}
			}
		}

		private void cbLanguage_KeyDown(object sender, KeyEventArgs e)
		{
			btnOK.Enabled = cbLanguage.SelectedItem != null;
		}
	}
}
