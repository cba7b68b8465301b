/*
 * Shows a modal message box with a per-call set of buttons and reads its message and button labels
 * aloud through an ITTSService. The ShowDialog overloads set which buttons are visible and lay
 * them out from the form's current Width, then call Form.ShowDialog. The clicked button's
 * DialogResult closes the dialog and is returned. Keyboard input is split across ProcessDialogKey,
 * KeyDown, KeyUp and KeyPress: arrows and NextChoiceKey move focus within pnlBottom, ChooseKey or
 * Return clicks the focused button, CancelKey or Escape cancels, and a typed letter clicks a
 * button whose text starts with it. speakMessage is reset on closing, so the message is read again
 * the next time the same instance is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Fenvitra.TextToSpeech.Enums;
using Fenvitra.TextToSpeech.Interfaces;

namespace Fenvitra.Forms.GUI
{
	/// <summary>
	/// A dynamic message box. You can decide which parts to include.
	/// </summary>
	public class frmCustomMessageBox : Form
	{
        /// <summary>
        /// Holds the most recent non-blank text passed to Speak.
        /// </summary>
        private string lastTalkedString = "";
        /// <summary>
        /// Stays true until the first hover after showing, so the message text is spoken only once
        /// per showing.
        /// </summary>
        private bool speakMessage = true;
        private Keys chooseKey = Keys.F5;
        private Keys nextChoiceKey = Keys.F4;
        /// <summary>
        /// Static, so a change through CancelKey applies to every instance.
        /// </summary>
        private static Keys cancelKey = Keys.F2;
		/// <summary>
		/// Set by KeyDown when Return goes down; KeyUp acts on Return only while this is true.
		/// </summary>
		private bool enterKeyDown=false;

		// Controled Addons

        private Fenvitra.TextToSpeech.Interfaces.ITTSService ttsService;
        /// <summary>
        /// May be null, in which case SetStrings and the ShowDialog overloads fall back to built-in
        /// Swedish literals.
        /// </summary>
        public ResourceManager resources;
        private string language;

        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnCustom2;
        private System.Windows.Forms.Button btnCustom1;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		
		//--------------------------------------------
		// Constructors
		// -------------------------------------------

        public frmCustomMessageBox(ResourceManager resources, string language, ITTSService ttsService)
        {
            // The controls must exist before SetStrings assigns their texts.
            InitializeComponent();
            this.ttsService = ttsService;
            this.resources = resources;
            this.language = language;
            SetStrings();
        }


        public void SetStrings()
        {
            if (resources != null)
            {
                this.Text = resources.GetString("s_MessageQuestion");
                btnYes.Text = resources.GetString("s_Yes");
                btnNo.Text = resources.GetString("s_No");
                btnOK.Text = resources.GetString("s_OK");
                btnCancel.Text = resources.GetString("s_Cancel");
            }
            else
            {
                // An '&' marks the following letter as the button's mnemonic.
                this.Text = "Meddelande";
                btnYes.Text = "&Ja";
                btnNo.Text = "&Nej";
                btnOK.Text = "&OK";
                btnCancel.Text = "&Avbryt";
            }
        }
		
		/// <summary>
		/// Shows a message box with the given parameters.
		/// </summary>
		/// <param name="text"></param>
		public DialogResult ShowDialog(string text)
		{
            // Without a button choice, the dialog shows Yes and No.
            string capt = "Meddelande";
            if (resources != null) capt = resources.GetString("s_Msge");
			return ShowDialog(text,capt,CustomMessageBoxButtons.YESNO);
		}

		
		/// <summary>
		/// Shows a message box with the given parameters
		/// </summary>
		/// <param name="text">Text to show</param>
		/// <param name="buttons">Buttons to show</param>
		/// <returns></returns>
		public DialogResult ShowDialog(string text, CustomMessageBoxButtons buttons)
		{
            string capt = "Meddelande";
            if (resources != null) capt = resources.GetString("s_Msge"); 
            return ShowDialog(text, capt, buttons);
		}


        /// <summary>
        /// The Left and Width values are computed from the form's Width at call time, so resizing
        /// the form beforehand changes the layout.
        /// </summary>
        public DialogResult ShowDialog(string text, string caption, CustomMessageBoxButtons buttons)
        {
            lblText.Text = text;
            Text = caption;

            switch (buttons)
            {
                case CustomMessageBoxButtons.OK:
                    btnYes.Visible = btnNo.Visible = btnCustom1.Visible = btnCustom2.Visible = btnCancel.Visible = false;
                    btnOK.Visible = true;
                    // The OK button is centred: a form Width of 337 and a button width of 112
                    // gives Left = (337 - 112) / 2 = 112.
                    btnOK.Left = (Width - btnOK.Width) / 2;
                    break;
                case CustomMessageBoxButtons.OKCANCEL:
                    btnYes.Visible = btnNo.Visible = btnCustom1.Visible = btnCustom2.Visible = false;
                    btnOK.Visible = btnCancel.Visible = true;
                    btnOK.Left = 8;
                    // Cancel is right-aligned with an 8-pixel margin.
                    btnCancel.Left = Width - 8 - btnCancel.Width;
                    break;
                case CustomMessageBoxButtons.YESNO:
                    btnYes.Visible = btnNo.Visible = true;
                    btnCustom1.Visible = btnCustom2.Visible = btnCancel.Visible = btnOK.Visible = false;
                    btnYes.Left = 8;
                    btnNo.Left = Width - 8 - btnNo.Width;
                    break;
                case CustomMessageBoxButtons.YESNOCANCEL:
                    btnYes.Visible = btnNo.Visible = btnCancel.Visible = true;
                    btnCustom1.Visible = btnCustom2.Visible = btnOK.Visible = false;
                    btnYes.Left = 8;
                    // Three equal buttons with 8-pixel gaps: if Width were 337, each would be (337
                    // - 32) / 3 = 101 wide, with Yes at 8, No at 117 and Cancel at 226.
                    btnNo.Width = btnYes.Width = btnCancel.Width = (Width - 32) / 3;
                    btnNo.Left = btnYes.Left + btnYes.Width + 8;
                    btnCancel.Left = btnNo.Left + btnNo.Width + 8;
                    break;

                case CustomMessageBoxButtons.CUSTOM1:
                    btnCustom1.Visible = true;
                    btnCustom2.Visible = btnOK.Visible = btnYes.Visible = btnNo.Visible = btnCancel.Visible = false;
                    // The single custom button takes a third of the width and is centred.
                    btnCustom1.Width = Width/3;
                    btnCustom1.Left = (Width - btnCustom1.Width)/2;
                    break;

                case CustomMessageBoxButtons.CUSTOM1AND2:
                    btnCustom1.Visible = btnCustom2.Visible = true;
                    btnOK.Visible = btnYes.Visible = btnNo.Visible = btnCancel.Visible = false;
                    btnCustom2.Width = btnCustom1.Width = Width/3;
                    btnCustom1.Left = 8;
                    btnCustom2.Left = Width - 8 - btnCustom1.Width;
                    break;
            }
            // The result is the DialogResult of the clicked button, or Cancel when it is set by
            // KeyUp.
            return base.ShowDialog();
        }
        #region Custom buttons

        /// <summary>
        /// Call before ShowDialog with CUSTOM1 or CUSTOM1AND2. Passing DialogResult.None makes the
        /// button not close the dialog when clicked.
        /// </summary>
        public void SetCustomButton1(string text, DialogResult result)
        {
            btnCustom1.Text = text;
            btnCustom1.DialogResult = result;
        }

        public void SetCustomButton2(string text, DialogResult result)
        {
            btnCustom2.Text = text;
            btnCustom2.DialogResult = result;
        }

        #endregion
        //--------------------------------------------
        // Getter / Setter
		// -------------------------------------------

		public enum CustomMessageBoxButtons { YESNO, OK, OKCANCEL, YESNOCANCEL, CUSTOM1, CUSTOM1AND2 }

        public static Keys CancelKey
        {
            get
            {
                return cancelKey;
            }
            set
            {
                cancelKey = value;
            }
        }
        
        public Keys ChooseKey
        {
            get
            {
                return chooseKey;
            }
            set
            {
                chooseKey = value;
            }
        }
        
        public Keys NextChoiceKey
        {
            get
            {
                return nextChoiceKey;
            }
            set
            {
                nextChoiceKey = value;
            }
        }
        
        //-------------------------------------------
        // Methoden
        //-------------------------------------------


        private static void MoveMouseCursor(Control ctrl)
        {
            // p is overwritten with the centre in the control's own coordinates, then
            // PointToScreen converts it to screen coordinates. A 112x28 button gives (56, 14).
            Point p = ctrl.Location;
            p.X = ctrl.Width / 2;
            p.Y = ctrl.Height / 2;
            Cursor.Position = ctrl.PointToScreen(p);
        }

        private void btnEnter(object sender, EventArgs e)
        {
            // Each time a button gains focus, the mouse pointer is moved to its centre.
            MoveMouseCursor(this.ActiveControl);
        }

        private void btnMouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On the first hover of a showing, the message text is spoken before the button label.
        /// After that, only the label is spoken.
        /// </summary>
        private void btnMouseHover(object sender, EventArgs e)
        {
            string str = "";

            if (speakMessage)
            {
                speakMessage = false;
                str = lblText.Text + ", ";
            }

            str += ((Button)sender).Text;

            Speak(str, BeepStyles.Select, true);
        }
		
		private void btnMouseDown(object sender, MouseEventArgs e)
		{
		}


		#region Events

        /// <summary>
        /// Return is ignored unless its KeyDown also reached this form, so a key release with no
        /// matching press here does nothing.
        /// </summary>
        private void CustomMessageBox_KeyUp(object sender, KeyEventArgs e)
        {
			if(e.KeyCode==Keys.Return && !enterKeyDown)return;

			if(e.KeyCode == nextChoiceKey || e.KeyCode==Keys.Right)
			{
				this.Text = this.Text;		// Fix för att ta bort ljet från align
                // The arguments mean forward, tab stops only, no nested controls, and wrap around.
                // Focus therefore cycles through the visible buttons of pnlBottom.
                pnlBottom.SelectNextControl(this.ActiveControl, true, true, false, true);
                this.ActiveControl.Select();
			}
			else if(e.KeyCode == Keys.Left)
			{
                pnlBottom.SelectNextControl(this.ActiveControl, false, true, false, true);
                this.ActiveControl.Select();
			}
			else if(e.KeyCode == cancelKey || e.KeyCode==Keys.Escape)
			{
                // Setting DialogResult on a modal form closes it.
                DialogResult = DialogResult.Cancel;
			}
            else if (e.KeyCode == chooseKey || e.KeyCode == Keys.Return)
            {
				// Cleared before the click so a later Return needs a fresh KeyDown.
				enterKeyDown=false;
                ((Button)this.ActiveControl).PerformClick();
            }
        }

        private void CustomMessageBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl always stops speech that is running. Any other key stops it only when
            // AllowBreakSpeech is set; otherwise the handler returns early and enterKeyDown is
            // left unchanged.
            if (ttsService.IsTalking)
            {
                if (e.KeyCode == Keys.ControlKey) { ttsService.StopSpeech(); }
                else
                {
                    if (!ttsService.Settings.AllowBreakSpeech) return;
                    ttsService.StopSpeech();
                }
            }
			enterKeyDown= e.KeyCode==Keys.Return;
        }

        /// <summary>
        /// Return and the arrow keys (when a button has focus) are reported as not handled here.
        /// They are then not treated as standard dialog navigation and reach the KeyDown and KeyUp
        /// handlers.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Return) return false;
            else if (ActiveControl is Button &&
                (        // Säg att rubriken på knappen ska talas på arrow, du säkerställer att det som talas faktiskt är möjligt att klicka på.
                   keyData == Keys.Up || keyData == Keys.Down 
                || keyData == Keys.Left || keyData == Keys.Right))
                return false;
            else return base.ProcessDialogKey(keyData);
        }

		public void Speak(string txt, BeepStyles beepStyle)
		{
			Speak(txt,beepStyle,false);
		}
		
		
		public void Speak(string txt, BeepStyles beepStyle, bool speakAllSections)
		{
            Console.WriteLine("CMB Speak: " + txt);
			// Blank or whitespace-only text is neither spoken nor recorded.
			if(txt.Trim()=="")return;

            lastTalkedString = txt;
            ttsService.Speak(txt, beepStyle, speakAllSections);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {}

        /// <summary>
        /// When the form appears, focus is given to btnYes.
        /// </summary>
        private void CustomMessageBox_Shown(object sender, EventArgs e)
        {
            btnYes.Focus();
        }

		/// <summary>
		/// Compares the first character of each pnlBottom control's text, ignoring case, with the
		/// typed character and clicks every control that matches. For example, typing 'o' clicks a
		/// button labelled "OK".
		/// </summary>
		private void CustomMessageBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			foreach(Control c in this.pnlBottom.Controls)
			{
                if (c.Text.Length > 0)
				    if(Char.ToLower(c.Text[0])==Char.ToLower(e.KeyChar)) ((Button)c).PerformClick();
			}

		}

		private void btnYes_Click(object sender, EventArgs e)
		{
			
		}

		/// <summary>
		/// Resetting here lets the next showing of the same instance speak the message text again.
		/// </summary>
		private void CustomMessageBox_FormClosing(object sender, FormClosingEventArgs e)
		{
			speakMessage=true;
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a managed dispose releases the designer components.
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
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnCustom2 = new System.Windows.Forms.Button();
            this.btnCustom1 = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.btnYes = new System.Windows.Forms.Button();
            this.lblText = new System.Windows.Forms.Label();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnCustom2);
            this.pnlBottom.Controls.Add(this.btnCustom1);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Controls.Add(this.btnNo);
            this.pnlBottom.Controls.Add(this.btnYes);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 94);
            this.pnlBottom.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(321, 39);
            this.pnlBottom.TabIndex = 0;
            // 
            // btnCustom2
            // 
            this.btnCustom2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCustom2.Location = new System.Drawing.Point(165, 5);
            this.btnCustom2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnCustom2.Name = "btnCustom2";
            this.btnCustom2.Size = new System.Drawing.Size(112, 28);
            this.btnCustom2.TabIndex = 5;
            this.btnCustom2.Tag = "s_OK";
            this.btnCustom2.UseVisualStyleBackColor = true;
            this.btnCustom2.Visible = false;
            this.btnCustom2.Enter += new System.EventHandler(this.btnEnter);
            this.btnCustom2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMouseDown);
            this.btnCustom2.MouseEnter += new System.EventHandler(this.btnMouseEnter);
            this.btnCustom2.MouseHover += new System.EventHandler(this.btnMouseHover);
            // 
            // btnCustom1
            // 
            this.btnCustom1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCustom1.Location = new System.Drawing.Point(104, 5);
            this.btnCustom1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnCustom1.Name = "btnCustom1";
            this.btnCustom1.Size = new System.Drawing.Size(112, 28);
            this.btnCustom1.TabIndex = 4;
            this.btnCustom1.Tag = "s_OK";
            this.btnCustom1.UseVisualStyleBackColor = true;
            this.btnCustom1.Visible = false;
            this.btnCustom1.Enter += new System.EventHandler(this.btnEnter);
            this.btnCustom1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMouseDown);
            this.btnCustom1.MouseEnter += new System.EventHandler(this.btnMouseEnter);
            this.btnCustom1.MouseHover += new System.EventHandler(this.btnMouseHover);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(196, 5);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(112, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Tag = "s_Cancel";
            this.btnCancel.Text = "Avbryt";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Enter += new System.EventHandler(this.btnEnter);
            this.btnCancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMouseDown);
            this.btnCancel.MouseEnter += new System.EventHandler(this.btnMouseEnter);
            this.btnCancel.MouseHover += new System.EventHandler(this.btnMouseHover);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(99, 5);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(112, 28);
            this.btnOK.TabIndex = 2;
            this.btnOK.Tag = "s_OK";
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK.Enter += new System.EventHandler(this.btnEnter);
            this.btnOK.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMouseDown);
            this.btnOK.MouseEnter += new System.EventHandler(this.btnMouseEnter);
            this.btnOK.MouseHover += new System.EventHandler(this.btnMouseHover);
            // 
            // btnNo
            // 
            this.btnNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnNo.Location = new System.Drawing.Point(196, 5);
            this.btnNo.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(112, 28);
            this.btnNo.TabIndex = 1;
            this.btnNo.Tag = "s_No";
            this.btnNo.Text = "Nej";
            this.btnNo.UseVisualStyleBackColor = true;
            this.btnNo.Enter += new System.EventHandler(this.btnEnter);
            this.btnNo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMouseDown);
            this.btnNo.MouseEnter += new System.EventHandler(this.btnMouseEnter);
            this.btnNo.MouseHover += new System.EventHandler(this.btnMouseHover);
            // 
            // btnYes
            // 
            this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnYes.Location = new System.Drawing.Point(13, 5);
            this.btnYes.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(112, 28);
            this.btnYes.TabIndex = 0;
            this.btnYes.Tag = "s_Yes";
            this.btnYes.Text = "Ja";
            this.btnYes.UseVisualStyleBackColor = true;
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            this.btnYes.Enter += new System.EventHandler(this.btnEnter);
            this.btnYes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMouseDown);
            this.btnYes.MouseEnter += new System.EventHandler(this.btnMouseEnter);
            this.btnYes.MouseHover += new System.EventHandler(this.btnMouseHover);
            // 
            // lblText
            // 
            this.lblText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblText.Location = new System.Drawing.Point(0, 0);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(321, 94);
            this.lblText.TabIndex = 1;
            this.lblText.Text = "Spelet är slut, vill du spela igen?";
            this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmCustomMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(321, 133);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.pnlBottom);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCustomMessageBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Spelet är slut";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CustomMessageBox_FormClosing);
            this.Shown += new System.EventHandler(this.CustomMessageBox_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CustomMessageBox_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CustomMessageBox_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CustomMessageBox_KeyUp);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		
	}
}
