using System;
using System.Windows.Forms;
using static Fenvitra.Time.Calendar;
using Fenvitra.WinSpeech.Communication;

namespace Fenvitra.Calendar
{
    public class frmChoose2 : Form
    {
        #region Fields (3) 

        /// <summary>
        /// Required designer variable.
        /// </summary>
		private System.ComponentModel.IContainer components = null;
		private Note note = null;
        private ListBox LBNotes;
        private SpeakService2 speakService = null;
        private WinSpeechPipeServerService wsService = null;

        #endregion Fields 

        #region Constructors (1) 

        public frmChoose2(WinSpeechPipeServerService wsService, System.Resources.ResourceManager resources, string language, System.Collections.ArrayList notes)
        {
            this.wsService = wsService;
            this.speakService = new SpeakService2(wsService, resources, language);
            InitializeComponent();

            //Fill list with notes
            FillList(notes);
        }

        #endregion Constructors 

        #region Properties (1) 

        public Note Note
        {
            get { return note; }
            set { note = value; }
        }

        #endregion Properties 

        #region Methods (8) 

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

        /// <summary>
        /// Fill the list with notes.
        /// </summary>
        private void FillList(System.Collections.ArrayList notes)
        {
            LBNotes.BeginUpdate();
            LBNotes.Items.Clear();
            foreach (Note note in notes)
                LBNotes.Items.Add(note);
            LBNotes.EndUpdate();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.LBNotes = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // LBNotes
            // 
            this.LBNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LBNotes.FormattingEnabled = true;
            this.LBNotes.Location = new System.Drawing.Point(0, 0);
            this.LBNotes.Name = "LBNotes";
            this.LBNotes.Size = new System.Drawing.Size(318, 346);
            this.LBNotes.TabIndex = 2;
            this.LBNotes.SelectedIndexChanged += new System.EventHandler(this.LBNotes_SelectedIndexChanged);
            this.LBNotes.DoubleClick += new System.EventHandler(this.LBNotes_DoubleClick);
            this.LBNotes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LBNotes_MouseDown);
            // 
            // frmChoose
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(318, 346);
            this.Controls.Add(this.LBNotes);
            this.KeyPreview = true;
            this.Name = "frmChoose";
            this.ShowIcon = false;
            this.Shown += new System.EventHandler(this.frmChoose_Shown);
            this.Scroll += new System.Windows.Forms.ScrollEventHandler(this.frmChoose_Scroll);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmChoose_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmChoose_KeyUp);
            this.ResumeLayout(false);

		}

		#endregion

        private void frmChoose_KeyDown(object sender, KeyEventArgs e)
        {
            if (!wsService.speechDone)
            {
                if (e.KeyCode != System.Windows.Forms.Keys.ControlKey && wsService.settings.ActiveSpeech == true)
                {
                    if (!wsService.settings.allowBreakSpeech)
                        return;
                    wsService.StopAll();
                    while (!wsService.speechDone)
                    {
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
                else
                {
                    wsService.StopAll();
                    while (!wsService.speechDone)
                    {
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
            }
        }

        private void frmChoose_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    if (this.LBNotes.SelectedItem == null)
                        return;
                    this.Note = (Note)LBNotes.SelectedItem;
                    this.DialogResult = DialogResult.Yes;
                    break;

                case Keys.F1:
                    if (LBNotes.Items.Count == 0)
                        return;
                    //Previous
                    if (LBNotes.SelectedIndex - 1 < 0)
                        LBNotes.SelectedIndex = LBNotes.Items.Count - 1;
                    else
                        LBNotes.SelectedIndex = LBNotes.SelectedIndex - 1;
                    break;

                case Keys.Escape:
                case Keys.F2:
                    this.DialogResult = DialogResult.Cancel;
                    break;
                
                case Keys.F3:
                    this.speakService.SpeakLatest();
                    break;

                case Keys.F4:
                    if (LBNotes.Items.Count == 0)
                        return;
                    //Next
                    if ((LBNotes.SelectedIndex + 1) >= LBNotes.Items.Count)
                        LBNotes.SelectedIndex = 0;
                    else
                        LBNotes.SelectedIndex = LBNotes.SelectedIndex + 1;
                    break;
                case Keys.Return:
                case Keys.F5:
                    this.Note = (Note)LBNotes.SelectedItem;
                    this.DialogResult = DialogResult.OK;
                    break;
            }
        }

        private void LBNotes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.Visible)
                return;
            if (LBNotes.SelectedIndex == -1)
                return;
            this.speakService.Speak(LBNotes.Text, Fenvitra.WinSpeech.Enums.WinSpeechMessageTypeEnums.CheckStatus, BeepStyle.FirstInList);
        }

        private void frmChoose_Shown(object sender, EventArgs e)
        {
            if (LBNotes.Items.Count > 0)
                LBNotes.SelectedIndex = 0;
        }

        private void frmChoose_Scroll(object sender, ScrollEventArgs e)
        {
        }


        #endregion Methods 

        private void LBNotes_DoubleClick(object sender, EventArgs e)
        {
            this.Note = (Note)LBNotes.SelectedItem;
            this.DialogResult = DialogResult.OK;
        }

        private void LBNotes_MouseDown(object sender, MouseEventArgs e)
        {
            if (!wsService.speechDone)
            {
                wsService.StopAll();
            }
        }

    }
}
