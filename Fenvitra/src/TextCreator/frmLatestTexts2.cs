/*
 * Lists file paths by file name in a dialog, speaks each highlighted entry through a speech
 * service, and returns the chosen path. The constructor builds the controls, fills the list and
 * localises the texts. Accepting with a selection stores the full path in Filename and closes with
 * OK; Cancel, Escape or F2 close with Cancel. KeyDown may stop running speech and notes a pressed
 * confirm key, which KeyUp then acts on.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Resources;

using Fenvitra;
using Fenvitra.TextCreator;
using Fenvitra.WinSpeech.Communication;
using Fenvitra.WinSpeech;
using Fenvitra.WinSpeech.Enums;


namespace Fenvitra.TextCreator
{
	public class frmLatestTexts2 : System.Windows.Forms.Form
	{
		private System.Resources.ResourceManager resources;

        private WinSpeechPipeServerService wsService;
		private string language;

		private SpeakService2 speakService;

        private Panel pnlBottom;
        private Button btnCancel;
		private System.Windows.Forms.Button btnOK;
        private Panel pnlList;
		private System.Windows.Forms.ListBox lbTexts;

		/// <summary>
		/// Full path of the chosen file; stays empty unless OK was accepted with an item selected.
		/// </summary>
		public string Filename = "";

		/// <summary>
		/// Set when KeyDown sees Return or F5 and cleared on KeyUp, so a release confirms only if
		/// its press reached the list.
		/// </summary>
		private bool confirmKeyPressed = false;

		/// <summary>
		/// Wraps a full path so the list box shows only the file name through ToString while
		/// btnOK_Click can still recover the whole path.
		/// </summary>
		private struct ListEntry
		{
			private string filename;

			public string Filename
			{
				get{return filename;}
			}

			public ListEntry(string filename)
			{
				this.filename = filename;				
			}

			public override string ToString()
			{
				FileInfo fo = new FileInfo(filename);
				return fo.Name;
			}
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        public frmLatestTexts2(string[] files, ResourceManager resources, WinSpeechPipeServerService wsService, string language)
        {
            this.resources = resources;
            this.wsService = wsService;
            this.language = language;

            InitializeComponent();

            speakService = new SpeakService2(wsService, resources, language);

            foreach (string file in files)
            {
                ListEntry le = new ListEntry(file);
                lbTexts.Items.Add(le);
            }
            SetStrings();
        }

        private void SetStrings()
        {
            this.Text = resources.GetString("s_TxtLatest");
            btnOK.Text = resources.GetString("s_U_OK");
            btnCancel.Text = resources.GetString("s_U_Cancel");
            // Makes two equal buttons, using OK's left offset as the margin on both sides and
            // between them: a 483-wide panel with offset 10 gives (483 - 30) / 2 = 226 each, with
            // Cancel at 10 + 226 + 10 = 246.
            btnOK.Width = btnCancel.Width = (pnlBottom.Width - btnOK.Left * 3) / 2;
            btnCancel.Left = btnOK.Left + btnOK.Width + btnOK.Left;
        }

        private void pnlBottom_Resize(object sender, EventArgs e)
        {
            btnOK.Width = btnCancel.Width = (pnlBottom.Width - btnOK.Left * 3) / 2;
            btnCancel.Left = btnOK.Left + btnOK.Width + btnOK.Left;
        }

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if(lbTexts.SelectedItem != null)
			{
				Filename = ((ListEntry)lbTexts.SelectedItem).Filename;
				DialogResult = DialogResult.OK;
			}
		}

		private void frmLatestTexts_Shown(object sender, System.EventArgs e)
		{
			if(lbTexts.Items.Count > 0)
			{
				lbTexts.SelectedIndex = 0;
				lbTexts.Focus();
				speakService.Speak(lbTexts.Text, WinSpeechMessageTypeEnums.ListItemshort, BeepStyle.FirstInList);
			}
			else
				btnCancel.Focus();
		}

		private void lbTexts_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// While speech is playing, the Control key always stops it; any other key stops it
			// only if the settings allow breaking speech, otherwise the key is ignored, Return and
			// F5 included.
			if(!wsService.speechDone)
			{
				if(e.KeyCode != Keys.ControlKey)
				{
					if(!wsService.settings.allowBreakSpeech)
						return;
				}
				wsService.StopAll();
			}
			if(e.KeyCode == Keys.Return || e.KeyCode == Keys.F5)
				confirmKeyPressed = true;
		}

		private void lbTexts_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            // Escape and F2 cancel even when the list is empty; every other key is ignored on an
            // empty list.
            if (e.KeyCode == Keys.F2 || e.KeyCode == Keys.Escape)
            {
                btnCancel.PerformClick();
            }
            else
            {
                if (lbTexts.Items.Count == 0)
                    return;

                int item;

                switch (e.KeyCode)
                {
                    case Keys.F2:
                        break; ;
                    case Keys.F1:
                        // F1 and F4 move up and down with wrap-around: from index 0, F1 goes to
                        // Count - 1, and from the last index F4 goes to 0.
                        item = lbTexts.SelectedIndex - 1;
                        if (item < 0)
                            item = lbTexts.Items.Count - 1;
                        lbTexts.SelectedIndex = item;
                        break;
                    case Keys.F3:
                        speakService.SpeakLatest();
                        break;
                    case Keys.F4:
                        item = lbTexts.SelectedIndex + 1;
                        if (item >= lbTexts.Items.Count)
                            item = 0;
                        lbTexts.SelectedIndex = item;
                        break;
                    case Keys.Return:
                    case Keys.F5:
                        // Confirms only when the matching KeyDown was seen, then clears the flag
                        // for the next press.
                        if (confirmKeyPressed)
                            btnOK.PerformClick();
                        confirmKeyPressed = false;
                        break;
                }
            }
		}

		private void lbTexts_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The bounds check skips the -1 index reported when the selection is cleared.
			if(lbTexts.SelectedIndex >=0 && lbTexts.SelectedIndex < lbTexts.Items.Count )
			{
				BeepStyle bs;
				// The beep marks position: index 0 is first, Count - 1 is last, anything else is
				// the middle; a single-item list counts as first.
				if(lbTexts.SelectedIndex == 0)
					bs = BeepStyle.FirstInList;
				else if(lbTexts.SelectedIndex == lbTexts.Items.Count-1)
					bs = BeepStyle.LastInList;
				else
					bs = BeepStyle.InTheMiddleOfList;
                speakService.Speak(lbTexts.Text, WinSpeechMessageTypeEnums.ListItemshort, bs);
			}
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlList = new System.Windows.Forms.Panel();
            this.lbTexts = new System.Windows.Forms.ListBox();
            this.pnlBottom.SuspendLayout();
            this.pnlList.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlBottom.Location = new System.Drawing.Point(0, 344);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(483, 48);
            this.pnlBottom.TabIndex = 2;
            this.pnlBottom.Resize += new System.EventHandler(this.pnlBottom_Resize);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(273, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(200, 32);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Avbryt";
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Location = new System.Drawing.Point(10, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(200, 32);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlList
            // 
            this.pnlList.Controls.Add(this.lbTexts);
            this.pnlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlList.Location = new System.Drawing.Point(0, 0);
            this.pnlList.Name = "pnlList";
            this.pnlList.Padding = new System.Windows.Forms.Padding(10);
            this.pnlList.Size = new System.Drawing.Size(483, 344);
            this.pnlList.TabIndex = 4;
            // 
            // lbTexts
            // 
            this.lbTexts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbTexts.FormattingEnabled = true;
            this.lbTexts.ItemHeight = 18;
            this.lbTexts.Location = new System.Drawing.Point(10, 10);
            this.lbTexts.Name = "lbTexts";
            this.lbTexts.Size = new System.Drawing.Size(463, 324);
            this.lbTexts.TabIndex = 4;
            this.lbTexts.SelectedIndexChanged += new System.EventHandler(this.lbTexts_SelectedIndexChanged);
            this.lbTexts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbTexts_KeyDown);
            this.lbTexts.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lbTexts_KeyUp);
            // 
            // frmLatestTexts2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(483, 392);
            this.Controls.Add(this.pnlList);
            this.Controls.Add(this.pnlBottom);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmLatestTexts2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmLatestTexts";
            this.Shown += new System.EventHandler(this.frmLatestTexts_Shown);
            this.pnlBottom.ResumeLayout(false);
            this.pnlList.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
