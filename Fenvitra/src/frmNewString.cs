/*
 * Shows a borderless modal dialog that asks for one line of text, with the caption doubling as the
 * prompt label. The constructor localizes the caption and buttons and then places OK beside
 * Cancel. ShowDialog(caption) replaces the caption, the TextChanged handler copies it into
 * lblText, and StringValue reads or presets the text box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace Fenvitra
{
	public class frmNewString : System.Windows.Forms.Form
	{
		private ResourceManager resources;

		/// <summary>
		/// Reads and writes txtValue directly, so a value set before the dialog is shown appears as
		/// the initial text.
		/// </summary>
		public string StringValue
		{
			get {return txtValue.Text;}
			set {txtValue.Text = value;}
		}

		#region Designer generated
		private System.Windows.Forms.Panel pnlFill;
		private System.Windows.Forms.TextBox txtValue;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion

		public frmNewString(ResourceManager resources)
		{

			this.resources = resources;
			InitializeComponent();
			SetStrings();

		}

		private void SetStrings()
		{
			this.Text = resources.GetString("s_K_Name");
			this.btnCancel.Text = resources.GetString("s_U_Cancel");
			this.btnOK.Text = resources.GetString("s_U_OK");
			SetComponentSizes();
		}

		public DialogResult ShowDialog(string caption)
		{
			this.Text = caption;
			return base.ShowDialog();
		}

		/// <summary>
		/// Places OK 8 pixels left of Cancel: with Cancel at 328 and OK 88 wide, OK's Left becomes
		/// 232.
		/// </summary>
		private void SetComponentSizes()
		{
			int internalSpace = 8;
			// OK 1
			btnOK.Left = btnCancel.Left - btnOK.Width - internalSpace;
		}

		/// <summary>
		/// Copies every caption change into the label, since the borderless form has no title bar
		/// to show it.
		/// </summary>
		private void frmNewString_TextChanged(object sender, System.EventArgs e)
		{
			lblText.Text = this.Text;
		}

		#region Clean up


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlFill = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.lblText = new System.Windows.Forms.Label();
			this.txtValue = new System.Windows.Forms.TextBox();
			this.pnlFill.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlFill
			// 
			this.pnlFill.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlFill.Controls.AddRange(new System.Windows.Forms.Control[] {this.btnCancel,
																				  this.btnOK,
																				  this.lblText,
																				  this.txtValue});
			this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlFill.Location = new System.Drawing.Point(0, 0);
			this.pnlFill.Name = "pnlFill";
			this.pnlFill.Size = new System.Drawing.Size(424, 104);
			this.pnlFill.TabIndex = 0;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.AutoSize = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(328, 64);
			this.btnCancel.Name = "btnCancel";
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnCancel.Size = new System.Drawing.Size(88, 32);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Avbryt";
			this.btnOK.Location = new System.Drawing.Point(234, 64);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 32);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			// 
			// lblText
			// 
			this.lblText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblText.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblText.Location = new System.Drawing.Point(8, 8);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(408, 23);
			this.lblText.TabIndex = 1;
			this.lblText.Text = "Namn:";
			// 
			// txtValue
			// 
			this.txtValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtValue.Location = new System.Drawing.Point(8, 32);
			this.txtValue.Name = "txtValue";
			this.txtValue.Size = new System.Drawing.Size(408, 29);
			this.txtValue.TabIndex = 0;
			// 
			// frmNewString
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(9, 22);
			this.ClientSize = new System.Drawing.Size(424, 104);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.pnlFill});
			this.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmNewString";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.TextChanged += new System.EventHandler(this.frmNewString_TextChanged);
			this.pnlFill.ResumeLayout(false);
			this.pnlFill.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
