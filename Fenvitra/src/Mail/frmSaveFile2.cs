/*
 * Shows a small dialog that asks for the name of the text file an email will be saved to, and
 * offers the first free EMAILnnnn name in the settings' text folder. On OK it adds ".txt" when
 * missing and asks before overwriting an existing file. Speech output reads the proposed name and
 * the focused control. F2, F4 and F5 act as cancel, next control and activate. After the dialog
 * returns OK, the caller reads the chosen path from Filename.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Fenvitra.WinSpeech.Enums;
using Fenvitra.WinSpeech.Communication;
using System.IO;

namespace Fenvitra.Mail
{
    public class frmSaveFile2 : Form
    {
        public ResourceManager resources;
        public WinSpeechPipeServerService wsService;
        private string language;
        private SpeakService2 speakService;
        /// <summary>
        /// Static, so every dialog instance shares it, and each new instance overwrites it from its
        /// constructor argument.
        /// </summary>
        public static string SamiRecordedSoundsPath;
        private string filename;
        private TextBox txtFilename;
        private Label lblFilename;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// Full path of the file; set to the confirmed path only when OK succeeds.
        /// </summary>
        public string Filename
        {
            get { return filename; }
        }
        private EmailSettings pgmSettings = new EmailSettings();
        private IContainer components = null;

        public frmSaveFile2(ResourceManager resources, string language, WinSpeechPipeServerService wsService, EmailSettings settings, SpeakService2 speakService, string samiRecordedSoundsPath)
        {
            this.resources = resources;
            this.language = language;
            this.wsService = wsService;
            pgmSettings = settings;
            this.speakService = speakService;
            SamiRecordedSoundsPath = samiRecordedSoundsPath;
            // Controls must exist before SetFilename and SetStrings write to them, and pgmSettings
            // must be assigned first because SetFilename reads its folder.
            InitializeComponent();
            SetFilename();
            SetStrings();
        }

        private void SetStrings()
        {
            this.Text = resources.GetString("s_FileNameGet");
            lblFilename.Text = resources.GetString("s_Filename");
            btnOK.Text = resources.GetString("s_U_OK");
            btnCancel.Text = resources.GetString("s_U_Cancel");
        }

        /// <summary>
        /// Counts upward until no file has the name, padding to four digits: 7 gives EMAIL0007 and
        /// 42 gives EMAIL0042, while 10000 and up get no padding.
        /// </summary>
        private void SetFilename()
        {
            int i = 0;
            filename = pgmSettings.EmailAsTextPath + "EMAIL0000.txt";
            txtFilename.Text = "EMAIL0000";
            while (File.Exists(filename))
            {
                i++;
                string name = "EMAIL";
                if (i < 1000)
                    name += "0";
                if (i < 100)
                    name += "0";
                if (i < 10)
                    name += "0";
                txtFilename.Text = name + i.ToString();
                filename = pgmSettings.EmailAsTextPath + txtFilename.Text + ".txt";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Adds the extension only if ".txt" appears nowhere in the text, so "notes" becomes
            // "notes.txt".
            if (txtFilename.Text.IndexOf(".txt") == -1)
                txtFilename.Text += ".txt";
            filename = pgmSettings.EmailAsTextPath + "\\" + txtFilename.Text;
            if (File.Exists(Filename))
            {
                CustomMessageBox2 cmb = new CustomMessageBox2(resources, language, wsService);
                cmb.SamiRecordedSoundsPath = SamiRecordedSoundsPath;
                // Yes deletes the old file and the dialog closes with OK. Any other answer keeps
                // the dialog open with the name selected for editing.
                if (cmb.ShowDialog(resources.GetString("s_Q_FileExists")) == DialogResult.Yes)
                {
                    File.Delete(Filename);
                }
                else
                {
                    txtFilename.SelectAll();
                    txtFilename.Focus();
                    return;
                }
            }
            // Setting DialogResult closes the modal dialog.
            this.DialogResult = DialogResult.OK;
        }

        private void frmNewFile_Shown(object sender, EventArgs e)
        {
            txtFilename.SelectAll();
            txtFilename.Focus();
            // For "nl-BE" the proposed name is not spoken when the dialog opens.
            if (language != "nl-BE")
            {
                speakService.Speak(txtFilename.Text, WinSpeechMessageTypeEnums.FirstInList, BeepStyle.FirstInList);
            }
        }

        private void ControlKeyDown(object sender, KeyEventArgs e)
        {
            // While speech is still playing, the Control key always stops it, and other keys stop
            // it only when allowBreakSpeech is on.
            if (!wsService.speechDone)
            {
                if (e.KeyCode != Keys.ControlKey)
                {
                    if (wsService.settings.allowBreakSpeech == false)
                        return;
                }
                wsService.StopAll();
            }
        }

        private void ControlKeyUp(object sender, KeyEventArgs e)
        {
            if (!wsService.speechDone)
            {
                // A non-Control key also stops speech when ActiveSpeech is off.
                if (e.KeyCode != Keys.ControlKey && wsService.settings.ActiveSpeech)
                {
                    if (wsService.settings.allowBreakSpeech == false)
                        return;
                }
                wsService.StopAll();
            }
            switch (e.KeyCode)
            {
                case Keys.F2:
                    btnCancel.PerformClick();
                    break;
                case Keys.F4:
                    // Moves focus forward and wraps around. The control's Tag is then used as the
                    // resource key, or as the recorded file name for "nl-BE".
                    this.SelectNextControl(this.ActiveControl, true, true, false, true);
                    string speakText = "";
                    if (language == "nl-BE")
                        speakText = "[³" + SamiRecordedSoundsPath + this.ActiveControl.Tag.ToString() + ".mp3]";
                    else if (this.ActiveControl == txtFilename)
                        speakText = txtFilename.Text;
                    else
                        speakText = resources.GetString(this.ActiveControl.Tag.ToString());
                    speakService.Speak(speakText, WinSpeechMessageTypeEnums.FirstInList, BeepStyle.FirstInList);
                    break;
                case Keys.F5:
                    if (this.ActiveControl == txtFilename)
                        btnOK.PerformClick();
                    else
                        ((Button)this.ActiveControl).PerformClick();
                    break;
            }
        }

        /// <summary>
        /// Empty: the form closes through btnCancel's DialogResult of Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The fixed texts set here are replaced by resource strings in SetStrings. The Tag values
        /// double as those resource keys.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtFilename = new TextBox();
            this.lblFilename = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // txtFilename
            // 
            this.txtFilename.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtFilename.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtFilename.Location = new Point(16, 43);
            this.txtFilename.Margin = new Padding(5);
            this.txtFilename.Name = "txtFilename";
            this.txtFilename.Size = new Size(402, 29);
            this.txtFilename.TabIndex = 0;
            this.txtFilename.Tag = "s_Filename";
            this.txtFilename.KeyDown += new KeyEventHandler(this.ControlKeyDown);
            this.txtFilename.KeyUp += new KeyEventHandler(this.ControlKeyUp);
            // 
            // lblFilename
            // 
            this.lblFilename.AutoSize = true;
            this.lblFilename.Font = new Font("Arial", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblFilename.Location = new Point(11, 11);
            this.lblFilename.Margin = new Padding(4, 0, 4, 0);
            this.lblFilename.Name = "lblFilename";
            this.lblFilename.Size = new Size(91, 22);
            this.lblFilename.TabIndex = 1;
            this.lblFilename.Text = "Filnamn:";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnOK.Location = new Point(118, 81);
            this.btnOK.Margin = new Padding(4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(146, 28);
            this.btnOK.TabIndex = 2;
            this.btnOK.Tag = "s_U_OK";
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnOK.KeyDown += new KeyEventHandler(this.ControlKeyDown);
            this.btnOK.KeyUp += new KeyEventHandler(this.ControlKeyUp);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(272, 81);
            this.btnCancel.Margin = new Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(146, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Tag = "s_U_Cancel";
            this.btnCancel.Text = "Avbryt";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnCancel.KeyDown += new KeyEventHandler(this.ControlKeyDown);
            this.btnCancel.KeyUp += new KeyEventHandler(this.ControlKeyUp);
            // 
            // frmSaveFile
            // 
            this.AutoScaleDimensions = new SizeF(11F, 22F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(435, 117);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblFilename);
            this.Controls.Add(this.txtFilename);
            this.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(5);
            this.Name = "frmSaveFile";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Skriv in filnamn";
            this.Shown += new EventHandler(this.frmNewFile_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
