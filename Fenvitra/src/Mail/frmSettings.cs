/*
 * Edits the mail settings in a property grid. The constructor loads an EmailSettings from the
 * given file and hands it to the grid, which changes that object in place. OK writes it back to
 * the same file and closes with OK, while Cancel closes without saving. The speech button opens
 * the speech settings for the talk settings file.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Fenvitra.Communication;

namespace Fenvitra.Mail
{
    /// <summary>
    /// Edits the mail settings file: every setting of EmailSettings in a property grid. OK
    /// saves the file and closes with OK; the speech button opens the speech settings of the
    /// talk settings file.
    /// </summary>
    public class frmSettings : Form
    {
        private ResourceManager resources;
        private string language;
        private string settingsFilename;
        private WinSpeechService2 wsService;
        private string talkSettingsFilename;
        private EmailSettings settings = new EmailSettings();

        private PropertyGrid pgSettings;
        private Button btnOK;
        private Button btnCancel;
        private Button btnSpeech;

        public frmSettings(ResourceManager resources, string language, string settingsFilename,
            WinSpeechService2 wsService, string talkSettingsFilename)
        {
            this.resources = resources;
            this.language = language;
            this.settingsFilename = settingsFilename;
            this.wsService = wsService;
            this.talkSettingsFilename = talkSettingsFilename;
            InitializeComponent();
            Text = resources.GetString("s_Inst");
            btnOK.Text = resources.GetString("s_U_OK");
            btnCancel.Text = resources.GetString("s_U_Cancel");
            btnSpeech.Text = resources.GetString("s_Speech");
            // Loading before SelectedObject lets the grid show the file's values when it first
            // reads the object.
            settings.LoadSettings(settingsFilename);
            pgSettings.SelectedObject = settings;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Edits made in the grid already sit in settings, so writing the file is all OK needs
            // before closing.
            settings.SaveSettings(settingsFilename);
            DialogResult = DialogResult.OK;
        }

        private void btnSpeech_Click(object sender, EventArgs e)
        {
            // Without a speech service the button does nothing.
            if (wsService != null)
                wsService.ShowWinspeechSettings(talkSettingsFilename);
        }

        private void InitializeComponent()
        {
            this.pgSettings = new PropertyGrid();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.btnSpeech = new Button();
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            this.SuspendLayout();
            this.pgSettings.Dock = DockStyle.Fill;
            this.pgSettings.Name = "pgSettings";
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(120, 40);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(120, 40);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnSpeech.Name = "btnSpeech";
            this.btnSpeech.Size = new Size(120, 40);
            this.btnSpeech.Click += new EventHandler(this.btnSpeech_Click);
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 50;
            buttons.Controls.AddRange(new Control[] { this.btnOK, this.btnCancel, this.btnSpeech });
            this.ClientSize = new Size(600, 600);
            this.Controls.Add(this.pgSettings);
            this.Controls.Add(buttons);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Name = "frmSettings";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
