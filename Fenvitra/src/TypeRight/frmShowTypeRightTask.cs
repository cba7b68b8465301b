/*
 * Shows a task's text and optional image, speaks the task sentence, and then closes either by
 * itself or on a key press. If a sound file for the sentence exists, its path is spoken in square
 * brackets; otherwise the sentence text is spoken, except for the nl-BE language, which speaks an
 * empty string. With UseInterval set, a one-shot timer started after speech closes the form after
 * Interval seconds; without it, releasing any key closes it. Callers must use the ShowDialog(task,
 * text, image) overload, because the Shown handler reads currentTask. The window layout is loaded
 * from, and saved back to, FormSettingsPath + "TypeRight" + Name + ".dat".
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Fenvitra.Communication;

namespace Fenvitra.TypeRight
{
    public partial class frmShowTypeRightTask : Form
    {
        #region Needed variables
        private SpeakService speakService = null;
        private WinSpeechService2 wsService;
        /// <summary>
        /// Setting the service rebuilds the SpeakService with the language and resources already
        /// stored.
        /// </summary>
        public WinSpeechService2 WsService
        {
            get { return wsService; }
            set
            {
                wsService = value;
                speakService = new SpeakService(wsService, resources, language);
            }
        }
        private string language;
        private System.Resources.ResourceManager resources;
        private TypeRightSetting pgmSettings = new TypeRightSetting(Control.DefaultBackColor, Control.DefaultFont);
        private TypeRightTask currentTask = null;
        private string FormSettingsPath = "";
        #endregion

        /// <summary>
        /// language and resources are stored before the SpeakService is built from them. Setting
        /// lblText.Font raises FontChanged, which sizes the text panel. An Interval of 3 gives a
        /// 3000 ms timer; an Interval of 0 or less keeps the timer's existing interval.
        /// </summary>
        public frmShowTypeRightTask(string language, System.Resources.ResourceManager resources, WinSpeechService2 wsService, TypeRightSetting pgmSettings, string formSettingsPath)
        {
            this.language = language;
            this.resources = resources;
            this.wsService = wsService;

            this.pgmSettings = pgmSettings;
            FormSettingsPath = formSettingsPath;
            InitializeComponent();

            speakService = new SpeakService(wsService, resources, language);
            lblText.Font = pgmSettings.Font;
            lblText.ForeColor = pgmSettings.FontColor;
            pnlImage.BackColor = lblText.BackColor = pgmSettings.BackgroundColor;
            if (pgmSettings.Interval > 0) tmrShow.Interval = pgmSettings.Interval * 1000;

            // Saved layout is applied last, after the controls exist and are styled.
            Utilities.LoadFormSettings(FormSettingsPath + "TypeRight" + this.Name + ".dat", this);
        }

		public DialogResult ShowDialog(TypeRightTask task, string text, Image image)
		{
            // currentTask is stored before base.ShowDialog, which raises Shown and blocks until
            // the form closes.
            currentTask = task;
            lblText.Text = text;
			pbImage.Image = image;

			return base.ShowDialog();
        }

        private void tmrShow_Tick(object sender, EventArgs e)
        {
            // The timer is disabled first so that it fires only once.
            tmrShow.Enabled = false;
            Close();
        }

        private void lblText_FontChanged(object sender, EventArgs e)
        {
            // Auto-sizing briefly gives the label the height its text needs in the new font; the
            // panel takes that height, and auto-size is turned off again so the docked label fills
            // the panel.
            lblText.AutoSize = true;
            pnlText.Height = lblText.Height;
            lblText.AutoSize = false;
        }

        private void frmShowTask_Shown(object sender, EventArgs e)
        {
            pnlImage.Visible = (pbImage.Image != null);
            // Without an image, the text panel takes over the whole form.
            if(!pnlImage.Visible) pnlText.Dock = DockStyle.Fill;
            else pnlText.Dock = DockStyle.Bottom;
            // The image is set now: the picture box is fitted to the panel (a synchronous image raises no LoadCompleted).
            pnlImage_Resize(pnlImage, EventArgs.Empty);
            lblText.Visible = (lblText.Text != "");

            string sentenceToSpeak = "";
            if (System.IO.File.Exists(currentTask.SentenceSoundFilename))
            {
                sentenceToSpeak = "[" + currentTask.SentenceSoundFilename + "]";
            }
            else
            {
                // For nl-BE with no sound file, sentenceToSpeak stays empty.
                if (language != "nl-BE") sentenceToSpeak = currentTask.Sentence;
            }

            // Auto-closing tasks are spoken without a beep; the others use the first-in-list beep.
            if (pgmSettings.UseInterval) speakService.Speak(sentenceToSpeak, wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.NoBeep);
            else speakService.Speak(sentenceToSpeak, wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList);
            // Pumps messages until speech ends, so the timer starts only afterwards. A key
            // released during speech closes the form, because the timer is not yet enabled.
            while (!wsService.speechDone) { Application.DoEvents(); }

            tmrShow.Enabled = pgmSettings.UseInterval;
        }

        private void pbImage_LoadCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            Rectangle r = Utilities.FitImage(pnlImage.Bounds, pbImage.Image, true, 2);
            pbImage.Bounds = r;
        }

        private void pnlImage_Resize(object sender, EventArgs e)
        {
            Rectangle r = Utilities.FitImage(pnlImage.Bounds, pbImage.Image, true, 2);
            pbImage.Bounds = r;
        }

        private void frmShowTask_KeyUp(object sender, KeyEventArgs e)
        {
            // Once the interval timer is running, key presses no longer close the form; only the
            // timer does.
            if (!tmrShow.Enabled) Close();
        }

        #region Backup values
        private void frmShowTask_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Layout is saved on every close, whether it comes from the timer or a key.
            Utilities.SaveFormSettings(FormSettingsPath + "TypeRight" + this.Name + ".dat", this);
        }
        #endregion
    }
}
