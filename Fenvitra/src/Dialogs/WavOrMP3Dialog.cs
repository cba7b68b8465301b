/*
 * Shows a small modal choice between WAV and MP3, with results read from the form's DialogResult:
 * the designer gives btnWav DialogResult.Yes and btnMP3 DialogResult.No, and the key handlers set
 * the same values. The constructor stores the two file paths in static fields and keeps the TTS
 * service. That service speaks button captions on hover and on F4, and its speech is cut off by
 * mouse and key input. Every speech handler returns at once when the service is null.
 */
using Fenvitra.TextToSpeech.Interfaces;
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Resources;

namespace Fenvitra.Dialogs
{
    public partial class WavOrMP3Dialog : Form
    {

        #region Fields

        private bool wavChosen = false;
        public bool WavChosen
        {
            get { return wavChosen; }
            set { wavChosen = value; }
        }

        private bool mP3Chosen = false;
        public bool MP3Chosen
        {
            get { return mP3Chosen; }
            set { mP3Chosen = value; }
        }

        /// <summary>
        /// Static, so constructing a new dialog overwrites these paths for every instance.
        /// </summary>
        public static string WavFilePath;
        public static string MP3FilePath;

        private ResourceManager resources = null;
        private ITTSService ttsService = null;

        #endregion Fields

        #region Constructor

        public WavOrMP3Dialog(ResourceManager resources, ITTSService ttsService, string wavFilePath, string mP3FilePath) {
            WavOrMP3Dialog.WavFilePath = wavFilePath;
            WavOrMP3Dialog.MP3FilePath = mP3FilePath;
            this.ttsService = ttsService;
            this.resources = resources;

            // Must run before SetStrings, which replaces the caption set by the designer.
            InitializeComponent();

            SetStrings();
        }

        #endregion Constructor

        #region Methods

        private void SetStrings() {
            this.Text = resources.GetString("s_AddSound");
        }

        private void btn_Enter(object sender, EventArgs e) {
            Utilities.MoveMouseCursor(this.ActiveControl);
        }

        private void btn_MouseDown(object sender, MouseEventArgs e) {
			if (ttsService == null) return;
            ttsService.StopSpeech();
        }

        private void WavOrMP3Dialog_Shown(object sender, EventArgs e) {
            // Focusing WAV first makes it the default answer for Return or F5 in the key-up
            // handler.
            this.btnWav.Focus();
        }

        private void btnMouseEnter(object sender, EventArgs e) {
			if (ttsService == null) return;
            if (ttsService.IsTalking)
                ttsService.StopSpeech();
        }

        private void btnMouseHover(object sender, EventArgs e) {
			if (ttsService == null) return;
            if (ttsService.IsTalking)
                ttsService.StopSpeech();
            // Speaks the caption of whichever button raised the event, after stopping any speech
            // already playing.
            ttsService.Speak(((Button)sender).Text, TextToSpeech.Enums.BeepStyles.Soft);
        }

        private void WavOrMP3Dialog_KeyDown(object sender, KeyEventArgs e) {
			if (ttsService == null) return;
            if (ttsService.IsTalking)
            {
                // While speech plays, the Control key always stops it; any other key stops it only
                // when AllowBreakSpeech is set, and otherwise the handler returns.
                if (e.KeyCode != Keys.ControlKey) {
                    if (!ttsService.Settings.AllowBreakSpeech)
                        return;
                    ttsService.StopSpeech();    
                } else {
                    ttsService.StopSpeech();
                }
            }
        }

        private void WavOrMP3Dialog_KeyUp(object sender, KeyEventArgs e) {
			if (ttsService == null) return;
            if (ttsService.IsTalking) {
				if (e.KeyCode != Keys.ControlKey) {
					// Returning here also skips the switch below, so while speech plays and
					// breaking is not allowed, keys such as Escape or Return do nothing.
					if (!ttsService.Settings.AllowBreakSpeech)
						return;
					ttsService.StopSpeech();
				} else {
					ttsService.StopSpeech();
				}
            }
			
			switch (e.KeyCode) {
				case Keys.Escape:
				case Keys.F2:
					// For a form shown with ShowDialog, setting DialogResult closes it.
					this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
					break;
				case Keys.Return:
				case Keys.F5:
					// Yes only when WAV has focus; any other focused control gives No, matching
					// the buttons' own results.
					if (this.ActiveControl == btnWav) this.DialogResult = DialogResult.Yes;
					else this.DialogResult = System.Windows.Forms.DialogResult.No;
					break;
				case Keys.F4:
					// Moves focus forward through tab-stop controls and wraps from the last to the
					// first, then speaks the newly focused caption.
					this.SelectNextControl(this.ActiveControl, true, true, true, true);
					this.ActiveControl.Select();
					ttsService.Speak(this.ActiveControl.Text, TextToSpeech.Enums.BeepStyles.Soft);
					break;
				case Keys.F3:
					// F3 is accepted but has no effect.
					break;
				}
		}

        #endregion Methods

        private void btnWav_Click(object sender, EventArgs e)
        {
        }
    }
}
