/*
 * Shows one mail attachment in a modal window chosen by its type: text in a read-only rich text
 * box, a picture in a zooming picture box, a sound in a hidden media player.
 * ShowDialog(attachment, inbox, allowDelete) loads the content and the saved layout, and then
 * shows the window. Shown speaks the text or the name, and a timer closes the window when reading
 * ends if asked. Closing stops playback and speech, frees the picture and saves the layout.
 */
using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Fenvitra.Communication;

namespace Fenvitra.Mail
{
    /// <summary>
    /// Shows one attachment of a mail: a text is shown and read aloud, a picture is shown, a
    /// sound is played. The original file is used when it exists, else the temporary copy.
    /// Delete (when allowed) closes with Abort, Close with OK.
    /// </summary>
    public class frmShowAttachment : Form
    {
        private ResourceManager resources;
        private string language;
        private WinSpeechService2 wsService;
        private string samiRecordedSoundsPath;
        private string femaleSoundPath;
        private string maleSoundPath;
        private EmailSettings pgmSettings;
        private string formSettingsPath;
        private bool closeFormAfterReachingTextEnd = false;
        /// <summary>
        /// Set only when the text is spoken on Shown, so the timer cannot close the window before
        /// text speech has begun.
        /// </summary>
        private bool textSpoken = false;

        private Label lblName;
        private RichTextBox rtbText;
        private PictureBox pbPicture;
        private Button btnClose;
        private Button btnDelete;
        private Timer tmrTextEnd;
        public AxWMPLib.AxWindowsMediaPlayer wmPlayer;

        public frmShowAttachment(ResourceManager resources, string language, WinSpeechService2 wsService,
            string samiRecordedSoundsPath, string femaleSoundPath, string maleSoundPath,
            EmailSettings settings, string formSettingsPath)
        {
            this.resources = resources;
            this.language = language;
            this.wsService = wsService;
            this.samiRecordedSoundsPath = samiRecordedSoundsPath;
            this.femaleSoundPath = femaleSoundPath;
            this.maleSoundPath = maleSoundPath;
            this.pgmSettings = settings;
            this.formSettingsPath = formSettingsPath;
            InitializeComponent();
            btnClose.Text = resources.GetString("s_Close");
            btnDelete.Text = resources.GetString("s_Del2");
        }

        /// <summary>
        /// When set, the window closes by itself once the text of a text attachment has been
        /// read to its end.
        /// </summary>
        public bool CloseFormAfterReachingTextEnd
        {
            set { closeFormAfterReachingTextEnd = value; }
        }

        public DialogResult ShowDialog(Attachment attachment, bool inbox, bool allowDelete)
        {
            // The original file is used when it still exists. Otherwise the temporary copy is
            // tried; if that is null or missing too, only the name, title and control visibility
            // are set.
            string file = File.Exists(attachment.FileName) ? attachment.FileName : attachment.TemporaryFileName;
            lblName.Text = attachment.Name;
            Text = resources.GetString(inbox ? "s_Inbox" : "s_Outbox") + " - " + attachment.Name;
            btnDelete.Visible = allowDelete;
            rtbText.Visible = attachment.Type == Attachment.AttachmentType.TEXT;
            pbPicture.Visible = attachment.Type == Attachment.AttachmentType.IMAGE;

            if (file != null && File.Exists(file))
            {
                switch (attachment.Type)
                {
                    case Attachment.AttachmentType.TEXT:
                        // The extension test ignores case, so .RTF also loads as rich text. Any
                        // other text is read in the system's default encoding.
                        if (string.Compare(Path.GetExtension(file), ".rtf", true) == 0)
                            rtbText.LoadFile(file, RichTextBoxStreamType.RichText);
                        else
                            rtbText.Text = File.ReadAllText(file, System.Text.Encoding.Default);
                        break;
                    // The Bitmap copy lets the stream and the decoded image be disposed here while
                    // the picture box keeps its own image.
                    case Attachment.AttachmentType.IMAGE:
                        // Read through a stream, as the avatars are: libgdiplus does not map a \ in the path.
                        using (FileStream stream = File.OpenRead(file))
                        using (Image picture = Image.FromStream(stream))
                            pbPicture.Image = new Bitmap(picture);
                        break;
                    case Attachment.AttachmentType.SOUND:
                        wmPlayer.URL = file;
                        wmPlayer.Ctlcontrols.play();
                        break;
                }
            }
            // The layout file is the settings path plus "Attachment", the form's Name and ".dat",
            // which is the same name FormClosing saves to.
            Utilities.LoadFormSettings(formSettingsPath + "Attachment" + this.Name + ".dat", this);
            return ShowDialog();
        }

        private void frmShowAttachment_Shown(object sender, EventArgs e)
        {
            if (wsService == null)
                return;
            if (rtbText.Visible && rtbText.Text.Trim() != "")
            {
                // The timer started next checks every 250 ms whether this speech has ended.
                wsService.Speak(rtbText.Text, wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList, true);
                textSpoken = true;
                tmrTextEnd.Start();
            }
            else
                wsService.Speak(lblName.Text, wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList);
        }

        // Closes the window when the text has been read to its end and the caller asked for it.
        private void tmrTextEnd_Tick(object sender, EventArgs e)
        {
            // Without the close flag the timer keeps ticking harmlessly until the window closes.
            if (closeFormAfterReachingTextEnd && textSpoken && wsService.speechDone)
            {
                tmrTextEnd.Stop();
                DialogResult = DialogResult.OK;
            }
        }

        private void frmShowAttachment_KeyUp(object sender, KeyEventArgs e)
        {
            // && binds tighter than ||, so Escape always closes, while the confirm key closes only
            // when the Delete button does not have focus.
            if (e.KeyCode == Keys.Escape || e.KeyCode == pgmSettings.KeyConfirm && ActiveControl != btnDelete)
                btnClose.PerformClick();
            else if (e.KeyCode == Keys.Delete && btnDelete.Visible)
                btnDelete.PerformClick();
            else if (e.KeyCode == pgmSettings.KeyRepeat && wsService != null)
                frmShowAttachment_Shown(this, EventArgs.Empty);
        }

        private void frmShowAttachment_FormClosing(object sender, FormClosingEventArgs e)
        {
            tmrTextEnd.Stop();
            wmPlayer.Ctlcontrols.stop();
            if (wsService != null)
                wsService.StopAll();
            // The copied Bitmap belongs to this window, so it is freed here; an empty picture box
            // is skipped.
            if (pbPicture.Image != null)
                pbPicture.Image.Dispose();
            Utilities.SaveFormSettings(formSettingsPath + "Attachment" + this.Name + ".dat", this);
        }

        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.rtbText = new RichTextBox();
            this.pbPicture = new PictureBox();
            this.btnClose = new Button();
            this.btnDelete = new Button();
            this.tmrTextEnd = new Timer();
            this.wmPlayer = new AxWMPLib.AxWindowsMediaPlayer();
            ((System.ComponentModel.ISupportInitialize)(this.wmPlayer)).BeginInit();
            this.SuspendLayout();
            this.lblName.Dock = DockStyle.Top;
            this.lblName.Height = 30;
            this.lblName.Name = "lblName";
            this.rtbText.Dock = DockStyle.Fill;
            this.rtbText.ReadOnly = true;
            this.rtbText.Name = "rtbText";
            this.pbPicture.Dock = DockStyle.Fill;
            this.pbPicture.SizeMode = PictureBoxSizeMode.Zoom;
            this.pbPicture.Name = "pbPicture";
            this.btnClose.Dock = DockStyle.Bottom;
            this.btnClose.Height = 60;
            this.btnClose.DialogResult = DialogResult.OK;
            this.btnClose.Name = "btnClose";
            this.btnDelete.Dock = DockStyle.Bottom;
            this.btnDelete.Height = 60;
            this.btnDelete.DialogResult = DialogResult.Abort;
            this.btnDelete.Name = "btnDelete";
            this.tmrTextEnd.Interval = 250;
            this.tmrTextEnd.Tick += new EventHandler(this.tmrTextEnd_Tick);
            this.wmPlayer.Name = "wmPlayer";
            this.wmPlayer.Visible = false;
            this.ClientSize = new Size(700, 500);
            this.Controls.Add(this.rtbText);
            this.Controls.Add(this.pbPicture);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.wmPlayer);
            this.AcceptButton = this.btnClose;
            this.KeyPreview = true;
            this.Name = "frmShowAttachment";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Shown += new EventHandler(this.frmShowAttachment_Shown);
            this.KeyUp += new KeyEventHandler(this.frmShowAttachment_KeyUp);
            this.FormClosing += new FormClosingEventHandler(this.frmShowAttachment_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.wmPlayer)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
