/*
 * Runs a modal dialog that records a WAV file through one MPlayer, lets the user play it back, and
 * closes with OK to keep it or Cancel to delete it. It is driven by the mouse or by function keys
 * given to the constructor, with spoken feedback. Mouse clicks and the Back and Confirm keys all
 * go through btn_MouseClick, which calls StartRecording, StopRecording, ListenToRecording or
 * DeleteRecording. Each of those sets ProgramStatus, whose setter switches buttons and the status
 * timer. The timer polls the player's status string and, once the player is neither playing nor
 * recording, turns itself off and returns to Stopped. hasRecording, set on stop and cleared on
 * delete, decides whether Play and OK can be used.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.IO;

using Fenvitra.WinSpeech.Communication;
using Fenvitra.WinSpeech.Enums;

namespace Fenvitra.Media
{
    public class frmWavRecorder2 : Form
    {
        public string SamiRecordedSoundsPath = "";
        private BrailleService braille;
        public ResourceManager resources;
        // Either speech service: the v2 one is the v1 one with the v2 kinds of text (see frmWavRecorder).
        public Fenvitra.Communication.WinSpeechService2 wsService;
        private string language;
        private SpeakService speakService;
        string lastTalkedString = "";
        BeepStyle lastBeepstyle = BeepStyle.NoBeep;

        /// <summary>
        /// Default keys only; the constructor always overwrites all five with the caller's keys,
        /// and KeyUp matches the Back, Repeat, Forward and Confirm ones.
        /// </summary>
        private Keys KeyUpwards = Keys.F1;
        private Keys KeyBack = Keys.F2;
        private Keys KeyRepeat = Keys.F3;
        private Keys KeyForward = Keys.F4;
        private Keys KeyConfirm = Keys.F5;
        /// <summary>
        /// One player instance serves both recording and playback; each action closes or reopens it
        /// rather than creating a new one.
        /// </summary>
        private MPlayer player = new MPlayer();
        /// <summary>
        /// Target path from the constructor, shared by record, play, delete and the stopped-length
        /// display in the timer.
        /// </summary>
        private string WavFilename = "";
        /// <summary>
        /// True once a recording has been stopped, false again after delete; the ProgramStatus
        /// setter reads it to enable Play and OK.
        /// </summary>
        private bool hasRecording = false;

        /// <summary>
        /// Backing field; state changes go through ProgramStatus so buttons and timer follow, while
        /// the early-return guards read this field directly.
        /// </summary>
        private RecorderStatus programStatus = RecorderStatus.Stopped;


        public frmWavRecorder2(string filename,
                               ResourceManager resources,
                               string language,
                               Fenvitra.Communication.WinSpeechService2 wsService,
                               string samiRecordedSoundsPath,
                               Keys KeyUpwards, Keys KeyBack, Keys KeyRepeat, Keys KeyForward, Keys KeyConfirm)
        {
            InitializeComponent();
            this.SamiRecordedSoundsPath = samiRecordedSoundsPath;
            this.wsService = wsService;
            this.resources = resources;
            this.language = language;
            this.KeyUpwards = KeyUpwards;
            this.KeyBack = KeyBack;
            this.KeyRepeat = KeyRepeat;
            this.KeyForward = KeyForward;
            this.KeyConfirm = KeyConfirm;
            // Built only after wsService, resources and language are assigned, since it takes
            // those values.
            this.speakService = new SpeakService(this.wsService, resources, language);
            
            this.WavFilename = filename;
            
            // Each image is replaced by a copy whose colour at pixel (1,1) becomes transparent;
            // the Play image uses its bottom-right pixel instead.
            Bitmap temp = new Bitmap(this.btnStartRecording.Image);
            temp.MakeTransparent(temp.GetPixel(1, 1));
            this.btnStartRecording.Image = temp;

            temp = new Bitmap(this.btnStopRecording.Image);
            temp.MakeTransparent(temp.GetPixel(1, 1));
            this.btnStopRecording.Image = temp;

            temp = new Bitmap(this.btnPlayRecording.Image);
            temp.MakeTransparent(temp.GetPixel(temp.Width - 1, temp.Height - 1));
            this.btnPlayRecording.Image = temp;

            temp = new Bitmap(this.btnCancel.Image);
            temp.MakeTransparent(temp.GetPixel(1, 1));
            this.btnCancel.Image = temp;

            temp = new Bitmap(this.btnOK.Image);
            temp.MakeTransparent(temp.GetPixel(1, 1));
            this.btnOK.Image = temp;

            this.SetStrings();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void SetStrings()
        {
            string recordString = resources.GetString("s_Record");
            // Only strings of two or more characters get their first letter raised, e.g. "record"
            // becomes "Record"; an empty or one-character string is used unchanged.
            if (recordString.Length > 1)
                recordString = recordString[0].ToString().ToUpper() + recordString.Substring(1);

            this.Text = recordString;
            this.lblStatus.Text = resources.GetString("s_Status") + ": " + resources.GetString("s_Stopped") + "(00:00:00)";
            this.toolTip.SetToolTip(this.btnStartRecording, resources.GetString("s_Record"));
            this.toolTip.SetToolTip(this.btnStopRecording, resources.GetString("s_CDStop1"));
            this.toolTip.SetToolTip(this.btnPlayRecording, resources.GetString("s_Play"));
            this.toolTip.SetToolTip(this.btnCancel, resources.GetString("s_Cancel"));
            this.toolTip.SetToolTip(this.btnOK, resources.GetString("s_OK"));
        }

        private void StartRecording(string filename)
        {
            // Ignored while already recording, so a second Start cannot reopen the player
            // mid-recording.
            if (this.programStatus == RecorderStatus.Recording) return;

            this.player.OpenNew();
            this.player.StartRecording(filename);
            // Setting Recording disables Start, enables Stop and starts the status timer; focus
            // then moves to Stop so the Confirm key ends the recording next.
            this.ProgramStatus = RecorderStatus.Recording;
            this.ActiveControl = this.btnStopRecording;
        }

        private void ListenToRecording(string filename)
        {
            // Does nothing while recording or before any recording exists.
            if (this.programStatus == RecorderStatus.Recording) return;

            if (this.hasRecording)
            {
                this.player.Close();
                this.player.Open(filename);
                int length = this.player.GetLength();
                // The progress bar maximum is taken from the file's length only when positive;
                // otherwise the previous maximum stays.
                if (length > 0) this.pbStatus.Maximum = length;
                this.player.PlayRecorded();
                this.ProgramStatus = RecorderStatus.Playing;
            }
        }

        private void StopRecording()
        {
            if (!(this.programStatus == RecorderStatus.Recording)) return;
            
            // Set before the state changes to Stopped so the setter enables Play and OK.
            this.hasRecording = true;

            this.player.Stop();
            this.player.StopRecording();

            // Spins until the player stops reporting "recording", so ProgramStatus changes only
            // after that.
            while (this.player.GetStatus() == "recording")
            {
                // Vänta tills inspelningen är klar och avstannat.
            }

            this.ProgramStatus = RecorderStatus.Stopped;
            this.ActiveControl = this.btnPlayRecording;
        }

        private void tmrStatus_Tick(object sender, EventArgs e)
        {
            // Ändra textraden
            this.lblStatus.Text = "Status: ";

            // Length is divided by 1000 with integer division before formatting, e.g. 65400
            // becomes 65.
            string totalLength = Utilities.FromSecondsToTimestring(this.player.GetLength() / 1000);

            switch(this.player.GetStatus())
            {
                case "playing":
                    // Position is copied only when inside the bar's Minimum..Maximum, since
                    // ProgressBar.Value throws for values outside that range.
                    if (!(this.player.GetPosition() < this.pbStatus.Minimum || this.player.GetPosition() > this.pbStatus.Maximum)) this.pbStatus.Value = this.player.GetPosition();
                    this.lblStatus.Text += "spelar(" + totalLength + ")";
                    break;
                case "recording":
                    this.pbStatus.Value = 0;
                    this.lblStatus.Text += "spelar in(" + totalLength + ")";
                    break;
                // Any status other than playing or recording counts as finished: length is re-read
                // from the file, polling stops, and a finished playback speaks s_Ready and selects
                // OK.
                default:
                    this.pbStatus.Value = 0;
                    totalLength = Utilities.FromSecondsToTimestring(this.player.GetLength(this.WavFilename) / 1000);
                    this.lblStatus.Text += "Stoppad(" + totalLength + ")";
                    this.tmrStatus.Enabled = false;

                    // Both Playing checks must run before the state is reset to Stopped below, or
                    // they would never match.
                    if(this.ProgramStatus == RecorderStatus.Playing) this.speakService.Speak(resources.GetString("s_Ready"), WinSpeechPipeServerService.ToMessage(WinSpeechMessageTypeEnums.GeneralService), BeepStyle.FirstInList);
                    if(this.ProgramStatus == RecorderStatus.Playing) this.btnOK.Select();
                    this.ProgramStatus = RecorderStatus.Stopped;
                    break;
            }

            this.Refresh();
        }

        private void btnStartRecording_Click(object sender, EventArgs e)
        {
        }

        private void btnStopRecording_Click(object sender, EventArgs e)
        {
        }

        private void btnPlayRecording_Click(object sender, EventArgs e)
        {
        }

        private void DeleteRecording(string filename)
        {
            // Refused while recording; File.Delete raises no error for a missing file, so Cancel
            // before any recording still goes through.
            if (this.ProgramStatus == RecorderStatus.Recording) return;

            this.player.Close();
            File.Delete(filename);
            // Cleared before setting Stopped so the setter disables Play and OK.
            this.hasRecording = false;

            this.ProgramStatus = RecorderStatus.Stopped;
            this.lblStatus.Text = "Status: stoppad";
            this.ActiveControl = this.btnStartRecording;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Stopped is the initial state; Recording and Playing each start the status timer.
        /// </summary>
        private enum RecorderStatus
        {
            Recording,
            Playing,
            Stopped
        }
        #region Wherever



        private void btnEnter(object sender, EventArgs e)
        {
            Utilities.MoveMouseCursor(this.ActiveControl);
        }

        /// <summary>
        /// Stoppar tal.
        /// </summary>
        private void btnMouseDown(object sender, MouseEventArgs e)
        {
            // Any ongoing speech is cut off on press; a null speech service is tolerated here.
            if (this.wsService == null) return;

            if (!this.wsService.speechDone)
            {
                this.wsService.StopAll();
            }
        }

        private void btnMouseEnter(object sender, EventArgs e)
        {
            if (this.wsService == null) return;

            if (!this.wsService.speechDone)
            {
                this.wsService.StopAll();
            }
        }

        private void btnMouseHover(object sender, EventArgs e)
        {
            if (this.wsService == null) return;
            // Tooltips are not spoken while recording.
            if (this.programStatus == RecorderStatus.Recording) return;
            if (!this.wsService.speechDone)
            {
                this.wsService.StopAll();
            }
            string toolTipString = this.toolTip.GetToolTip((Control)sender);
            // The tooltip is spoken with a leading beep when the hovered button has focus, without
            // one otherwise.
            if (sender is Button)
            {
                if (((Control)sender).Focused)
                    this.speakService.Speak(toolTipString, WinSpeechPipeServerService.ToMessage(WinSpeechMessageTypeEnums.MouseTooltip), BeepStyle.FirstInList);
                else
                    this.speakService.Speak(toolTipString, WinSpeechPipeServerService.ToMessage(WinSpeechMessageTypeEnums.MouseTooltip), BeepStyle.NoBeep);
            }
        }

        #endregion Wherever

        private void frmWavRecorder_Shown(object sender, EventArgs e)
        {
            this.btnStartRecording.Focus();
        }

        private void frmWavRecorder_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees every key first. While speech runs, Ctrl always
            // stops it; other keys stop it only if allowBreakSpeech is set, otherwise the key is
            // swallowed. wsService must be non-null here.
            if (!this.wsService.speechDone)
            {
                if (!(e.KeyCode == Keys.ControlKey))
                {
                    if (this.wsService.settings.allowBreakSpeech == false)
                    {
                        e.Handled = true;
                        return;
                    }

                    this.wsService.StopAll();
                }

                else
                {
                    this.wsService.StopAll();
                }
            }
        }

        private void frmWavRecorder_KeyUp(object sender, KeyEventArgs e)
        {
            if (!this.wsService.speechDone)
            {
                // A non-Ctrl key with ActiveSpeech on and breaking disallowed returns at once, so
                // no command runs while speech continues; Ctrl, or ActiveSpeech off, stops speech
                // instead.
                if ((e.KeyCode != Keys.ControlKey) && this.wsService.settings.ActiveSpeech)
                {
                    if (this.wsService.settings.allowBreakSpeech == false)
                        return;

                    this.wsService.StopAll();
                }

                else
                {
                    this.wsService.StopAll();
                }
            }

            // Outside Stopped only the Confirm key passes, e.g. while recording F2 is ignored but
            // Confirm clicks the focused Stop button; Return is not exempt.
            if (this.ProgramStatus != RecorderStatus.Stopped && e.KeyCode != KeyConfirm) return;

            // Back acts as a Cancel click, so the recording file is deleted and the dialog closes.
            if (e.KeyCode == this.KeyBack)
                this.btn_MouseClick(this.btnCancel, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            else if (e.KeyCode == this.KeyRepeat)
                speakService.SpeakLatest();
            else if (e.KeyCode == this.KeyForward)
            {
                // Moves forward through tab stops and wraps from the last button to the first.
                this.pnlMain.SelectNextControl(this.ActiveControl, true, true, false, true);
            }
            else if (e.KeyCode == this.KeyConfirm || e.KeyCode == Keys.Return)
            {
                // A synthetic left click is passed so btn_MouseClick's left-button check accepts
                // it.
                if (this.ActiveControl is Button)
                    this.btn_MouseClick(this.ActiveControl, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            }
        }

        private void btn_MouseClick(object sender, MouseEventArgs e)
        {
            // Right and middle clicks are ignored.
            if (!(e.Button == MouseButtons.Left)) return;

            if (sender == btnStartRecording)
            {
                this.speakService.Speak(this.resources.GetString("s_OKBegin"), WinSpeechPipeServerService.ToMessage(WinSpeechMessageTypeEnums.GeneralService), BeepStyle.FirstInList);
                // Pumps messages until the s_OKBegin prompt is finished, so recording starts only
                // after it ends.
                while (!this.wsService.speechDone) { Application.DoEvents(); }
                this.StartRecording(this.WavFilename);
            }
            else if (sender == btnStopRecording)
            {
                this.StopRecording();
            }
            else if (sender == this.btnPlayRecording)
            {
                this.ListenToRecording(this.WavFilename);
            }
            else if (sender == this.btnOK)
            {
                // When shown with ShowDialog, setting DialogResult closes the form and returns
                // this value to the caller.
                this.DialogResult = DialogResult.OK;
            }
            else if (sender == this.btnCancel)
            {
                // The file is deleted before the dialog returns Cancel.
                this.DeleteRecording(this.WavFilename);
                this.DialogResult = DialogResult.Cancel;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel pnlStatus;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ProgressBar pbStatus;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Button btnStartRecording;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnStopRecording;
        private System.Windows.Forms.Button btnPlayRecording;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Timer tmrStatus;
        private System.Windows.Forms.ToolTip toolTip;


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlStatus = new System.Windows.Forms.Panel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.pbStatus = new System.Windows.Forms.ProgressBar();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPlayRecording = new System.Windows.Forms.Button();
            this.btnStopRecording = new System.Windows.Forms.Button();
            this.btnStartRecording = new System.Windows.Forms.Button();
            this.tmrStatus = new System.Windows.Forms.Timer();
            this.toolTip = new System.Windows.Forms.ToolTip();
            this.pnlStatus.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlStatus
            // 
            this.pnlStatus.Controls.Add(this.lblStatus);
            this.pnlStatus.Controls.Add(this.pbStatus);
            this.pnlStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlStatus.Location = new System.Drawing.Point(0, 138);
            this.pnlStatus.Margin = new System.Windows.Forms.Padding(4);
            this.pnlStatus.Name = "pnlStatus";
            this.pnlStatus.Size = new System.Drawing.Size(635, 72);
            this.pnlStatus.TabIndex = 0;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(6, 4);
            this.lblStatus.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(210, 19);
            this.lblStatus.TabIndex = 9;
            this.lblStatus.Text = "Status: stannad (00:00:00)";
            // 
            // pbStatus
            // 
            this.pbStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbStatus.Location = new System.Drawing.Point(10, 27);
            this.pbStatus.Margin = new System.Windows.Forms.Padding(4);
            this.pbStatus.Name = "pbStatus";
            this.pbStatus.Size = new System.Drawing.Size(613, 32);
            this.pbStatus.TabIndex = 10;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnOK);
            this.pnlMain.Controls.Add(this.btnCancel);
            this.pnlMain.Controls.Add(this.btnPlayRecording);
            this.pnlMain.Controls.Add(this.btnStopRecording);
            this.pnlMain.Controls.Add(this.btnStartRecording);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(4);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new System.Windows.Forms.Padding(10);
            this.pnlMain.Size = new System.Drawing.Size(635, 138);
            this.pnlMain.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Enabled = false;
            this.btnOK.Image = global::Fenvitra.Properties.Resources.OK_100x100;
            this.btnOK.Location = new System.Drawing.Point(386, 14);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(110, 110);
            this.btnOK.TabIndex = 3;
            this.btnOK.Tag = "s_OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnExit_Click);
            this.btnOK.Enter += new System.EventHandler(this.btnEnter);
            this.btnOK.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btn_MouseClick);
            this.btnOK.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMouseDown);
            this.btnOK.MouseEnter += new System.EventHandler(this.btnMouseEnter);
            this.btnOK.MouseHover += new System.EventHandler(this.btnMouseHover);
            // 
            // btnCancel
            // 
            this.btnCancel.Image = global::Fenvitra.Properties.Resources.DeleteRecording_100x100;
            this.btnCancel.Location = new System.Drawing.Point(510, 14);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 110);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Tag = "s_Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnCancel.Enter += new System.EventHandler(this.btnEnter);
            this.btnCancel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btn_MouseClick);
            this.btnCancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMouseDown);
            this.btnCancel.MouseEnter += new System.EventHandler(this.btnMouseEnter);
            this.btnCancel.MouseHover += new System.EventHandler(this.btnMouseHover);
            // 
            // btnPlayRecording
            // 
            this.btnPlayRecording.Enabled = false;
            this.btnPlayRecording.Image = global::Fenvitra.Properties.Resources.Play2_100x100;
            this.btnPlayRecording.Location = new System.Drawing.Point(262, 14);
            this.btnPlayRecording.Margin = new System.Windows.Forms.Padding(4);
            this.btnPlayRecording.Name = "btnPlayRecording";
            this.btnPlayRecording.Size = new System.Drawing.Size(110, 110);
            this.btnPlayRecording.TabIndex = 2;
            this.btnPlayRecording.Tag = "s_Play";
            this.btnPlayRecording.UseVisualStyleBackColor = true;
            this.btnPlayRecording.Click += new System.EventHandler(this.btnPlayRecording_Click);
            this.btnPlayRecording.Enter += new System.EventHandler(this.btnEnter);
            this.btnPlayRecording.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btn_MouseClick);
            this.btnPlayRecording.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMouseDown);
            this.btnPlayRecording.MouseEnter += new System.EventHandler(this.btnMouseEnter);
            this.btnPlayRecording.MouseHover += new System.EventHandler(this.btnMouseHover);
            // 
            // btnStopRecording
            // 
            this.btnStopRecording.Enabled = false;
            this.btnStopRecording.Image = global::Fenvitra.Properties.Resources.Stop1_100x100;
            this.btnStopRecording.Location = new System.Drawing.Point(138, 14);
            this.btnStopRecording.Margin = new System.Windows.Forms.Padding(4);
            this.btnStopRecording.Name = "btnStopRecording";
            this.btnStopRecording.Size = new System.Drawing.Size(110, 110);
            this.btnStopRecording.TabIndex = 1;
            this.btnStopRecording.Tag = "s_CDStop1";
            this.btnStopRecording.UseVisualStyleBackColor = true;
            this.btnStopRecording.Click += new System.EventHandler(this.btnStopRecording_Click);
            this.btnStopRecording.Enter += new System.EventHandler(this.btnEnter);
            this.btnStopRecording.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btn_MouseClick);
            this.btnStopRecording.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMouseDown);
            this.btnStopRecording.MouseEnter += new System.EventHandler(this.btnMouseEnter);
            this.btnStopRecording.MouseHover += new System.EventHandler(this.btnMouseHover);
            // 
            // btnStartRecording
            // 
            this.btnStartRecording.Image = global::Fenvitra.Properties.Resources.Record1_100x100;
            this.btnStartRecording.Location = new System.Drawing.Point(14, 14);
            this.btnStartRecording.Margin = new System.Windows.Forms.Padding(4);
            this.btnStartRecording.Name = "btnStartRecording";
            this.btnStartRecording.Size = new System.Drawing.Size(110, 110);
            this.btnStartRecording.TabIndex = 0;
            this.btnStartRecording.Tag = "s_Record";
            this.btnStartRecording.UseVisualStyleBackColor = true;
            this.btnStartRecording.Click += new System.EventHandler(this.btnStartRecording_Click);
            this.btnStartRecording.Enter += new System.EventHandler(this.btnEnter);
            this.btnStartRecording.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btn_MouseClick);
            this.btnStartRecording.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMouseDown);
            this.btnStartRecording.MouseEnter += new System.EventHandler(this.btnMouseEnter);
            this.btnStartRecording.MouseHover += new System.EventHandler(this.btnMouseHover);
            // 
            // tmrStatus
            // 
            this.tmrStatus.Tick += new System.EventHandler(this.tmrStatus_Tick);
            // 
            // frmWavRecorder2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(635, 210);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlStatus);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmWavRecorder2";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Shown += new System.EventHandler(this.frmWavRecorder_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmWavRecorder_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmWavRecorder_KeyUp);
            this.pnlStatus.ResumeLayout(false);
            this.pnlStatus.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        public BrailleService BrailleService
        {
            get { return braille; }
            set { braille = value; }
        }
        /// <summary>
        /// Lets the caller change OK's tooltip, which is also the text spoken when the pointer
        /// hovers over OK.
        /// </summary>
        public string OkButtonToolTip
        {
            get { return this.toolTip.GetToolTip(this.btnOK); }
            set { this.toolTip.SetToolTip(this.btnOK, value); }
        }

        private RecorderStatus ProgramStatus
        {
            get { return this.programStatus; }
            set
            {
                this.programStatus = value;
                // Stopped disables Stop and ties Play and OK to hasRecording; Recording disables
                // Start, enables Stop and starts the timer; Playing only starts the timer. Only
                // the tick's finished branch turns the timer off again.
                switch (programStatus)
                {
                    case RecorderStatus.Stopped:
                        this.btnStopRecording.Enabled = false;
                        this.btnPlayRecording.Enabled = hasRecording;
                        this.btnOK.Enabled = hasRecording;
                        break;
                    case RecorderStatus.Recording:
                        this.btnStartRecording.Enabled = false;
                        this.tmrStatus.Enabled = true;
                        this.btnStopRecording.Enabled = true;
                        break;
                    case RecorderStatus.Playing:
                        this.tmrStatus.Enabled = true;
                        break;
                }
            }
        }
    }
}
