/*
 * A modal picker that lists notes, reads the selected one aloud through a speech service, and
 * hands the chosen note back through the Note property and the DialogResult. F1 and F4 move the
 * selection up and down and wrap around at either end. Return, F5 or a double-click accept the
 * note with OK, Delete returns it with Yes, and F2 or Escape cancel. A key press or mouse click
 * stops any speech in progress before the key is handled.
 */
using System;
using System.Windows.Forms;

using Fenvitra.Communication;
using static Fenvitra.Time.Calendar;

namespace Fenvitra.Calendar
{
    public partial class frmChoose : Form
    {
        #region Needed variables
        private Note note = null;
        public Note Note { get { return note; } set { note = value; } }
        private SpeakService speakService = null;
        private WinSpeechService2 wsService = null;
        #endregion

        /// <summary>
        /// The SpeakService is built before InitializeComponent, but FillList must come after it
        /// because LBNotes is created there; every entry in notes must be a Note or the cast in
        /// FillList throws.
        /// </summary>
        public frmChoose(WinSpeechService2 wsService, System.Resources.ResourceManager resources, string language, System.Collections.ArrayList notes)
        {
            this.wsService = wsService;
            speakService = new SpeakService(wsService, resources, language);
            InitializeComponent();
            FillList(notes);
        }

        private void FillList(System.Collections.ArrayList notes)
        {
            // BeginUpdate and EndUpdate hold back repainting until all notes are added, so the
            // list redraws once instead of once per item.
            LBNotes.BeginUpdate();
            LBNotes.Items.Clear();
            foreach (Note item in notes) LBNotes.Items.Add(item);
            LBNotes.EndUpdate();
        }

        private void frmChoose_KeyDown(object sender, KeyEventArgs e)
        {
            // While speech is running, any key other than Ctrl stops it only when breaking speech
            // is allowed. Ctrl, or any key when active speech is off, always stops it.
            if (!wsService.speechDone)
            {
                if ((e.KeyCode != Keys.ControlKey) && wsService.settings.ActiveSpeech)
                {
                    if (!wsService.settings.allowBreakSpeech) return;
                    wsService.StopAll();
                    // Pumps messages until the speech service reports it is done, so the key is
                    // handled only after speech has stopped.
                    while (!wsService.speechDone) { Application.DoEvents(); }
                }
                else
                {
                    wsService.StopAll();
                    while (!wsService.speechDone) { Application.DoEvents(); }
                }
            }
        }

        private void frmChoose_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    if (LBNotes.SelectedItem == null) return;
                    Note = (Note)LBNotes.SelectedItem;
                    // Setting DialogResult on a modal form closes it; Yes tells the caller the
                    // returned note is to be deleted rather than opened.
                    DialogResult = DialogResult.Yes;
                    break;
                case Keys.F1:
                    {
                        if (LBNotes.Items.Count == 0) return;
                        // Wraps to the last item: with three items and index 0, the selection
                        // moves to 2, and with no selection (-1) it also moves to the last item.
                        if ((LBNotes.SelectedIndex - 1) < 0) LBNotes.SelectedIndex = LBNotes.Items.Count - 1;
                        else LBNotes.SelectedIndex = LBNotes.SelectedIndex - 1;
                        break;
                    }
                case Keys.F2:
                case Keys.Escape:
                    DialogResult = DialogResult.Cancel;
                    break;
                case Keys.F3:
                    speakService.SpeakLatest();
                    break;
                case Keys.F4:
                    {
                        if (LBNotes.Items.Count == 0) return;
                        // Wraps to the first item: with three items and index 2, the selection
                        // moves to 0, and with no selection (-1) it moves to 0.
                        if ((LBNotes.SelectedIndex + 1) < LBNotes.Items.Count) LBNotes.SelectedIndex = LBNotes.SelectedIndex + 1;
                        else LBNotes.SelectedIndex = 0;
                        break;
                    }
                case Keys.F5:
                case Keys.Return:
                    Note = (Note)LBNotes.SelectedItem;
                    DialogResult = DialogResult.OK;
                    break;
            }
        }

        private void LBNotes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selection changes made before the form is visible are not spoken; the first spoken
            // item is the one chosen in the Shown handler.
            if (!this.Visible) return;
            if (LBNotes.SelectedIndex == -1) return;

            // LBNotes.Text is the display text of the selected note.
            speakService.Speak(LBNotes.Text, wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList);
        }

        private void frmChoose_Shown(object sender, EventArgs e)
        {
            // Selecting the first note once the form is visible raises SelectedIndexChanged, so
            // that note is read aloud.
            if (LBNotes.Items.Count > 0) LBNotes.SelectedIndex = 0;
        }

        private void frmChoose_Scroll(object sender, ScrollEventArgs e)
        {

        }

        private void LBNotes_DoubleClick(object sender, EventArgs e)
        {
            Note = (Note)LBNotes.SelectedItem;
            DialogResult = DialogResult.OK;
        }

        private void LBNotes_MouseDown(object sender, MouseEventArgs e)
        {
            // Unlike the key handler, a click stops speech without waiting for it to finish.
            if (!wsService.speechDone)
            {
                wsService.StopAll();
            }
        }
    }
}
