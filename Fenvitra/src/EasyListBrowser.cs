/*
 * Shows items in a form and lets the user step through them by keyboard, with each item spoken
 * through a SpeakService built on the passed WinSpeechService2. Opening the form speaks the first
 * item. On KeyUp the configured keys first stop any running speech, then advance with wrap-around,
 * repeat the latest speech, or set DialogResult to accept or cancel. Callers read SelectedItem
 * after an OK close.
 */
using System;
using System.Collections;
using System.Resources;
using System.Windows.Forms;

using Fenvitra.Communication;

namespace Fenvitra
{
    /// <summary>
    /// A spoken list chooser: the keys move through the items (each one is read out), repeat the
    /// latest, choose one or cancel. The list sibling of frmEasyBrowser, which chooses files.
    /// </summary>
    public class EasyListBrowser : System.Windows.Forms.Form
    {
        /// <summary>
        /// Kept besides speakService so that KeyUp can test speechDone and call StopAll directly.
        /// </summary>
        private WinSpeechService2 wsService;
        private SpeakService speakService;
        private ListBox lbItems;

        /// <summary>
        /// Public so a caller can change the keys before showing the form. Nothing checks that two
        /// keys differ, and KeyUp tests next, repeat, choose and cancel in that order.
        /// </summary>
        public Keys CancelKey = Keys.Escape;
        public Keys ChooseKey = Keys.Return;
        public Keys NextChoiceKey = Keys.Down;
        public Keys RepeatKey = Keys.F3;

        public object SelectedItem
        {
            get { return lbItems.SelectedItem; }
        }

        /// <summary>
        /// The items are copied into the ListBox, so later changes to the passed list are not seen.
        /// </summary>
        public EasyListBrowser(ResourceManager resources, string language, WinSpeechService2 wsService, IList items)
        {
            this.wsService = wsService;
            speakService = new SpeakService(wsService, resources, language);

            lbItems = new ListBox();
            lbItems.Dock = DockStyle.Fill;
            lbItems.Font = new System.Drawing.Font("Arial", 14.25F);
            foreach (object item in items)
                lbItems.Items.Add(item);
            lbItems.DoubleClick += new EventHandler(lbItems_DoubleClick);

            Controls.Add(lbItems);
            ClientSize = new System.Drawing.Size(400, 300);
            KeyPreview = true;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = resources.GetString("s_Picturebook");
            KeyDown += new KeyEventHandler(EasyListBrowser_KeyDown);
            KeyUp += new KeyEventHandler(EasyListBrowser_KeyUp);
            Shown += new EventHandler(EasyListBrowser_Shown);
        }

        /// <summary>
        /// With an empty list nothing is selected and nothing is spoken.
        /// </summary>
        private void EasyListBrowser_Shown(object sender, EventArgs e)
        {
            if (lbItems.Items.Count > 0) SelectItem(0);
        }

        /// <summary>
        /// Index 0 is tested first, so a one-item list beeps as first rather than last.
        /// </summary>
        private void SelectItem(int index)
        {
            lbItems.SelectedIndex = index;
            BeepStyle beep = BeepStyle.InTheMiddleOfList;
            if (index == 0) beep = BeepStyle.FirstInList;
            else if (index == lbItems.Items.Count - 1) beep = BeepStyle.LastInList;
            speakService.Speak(lbItems.Items[index].ToString(), wsMessages.mMessages.wsInPgm_SpeakAllways, beep);
        }

        private void EasyListBrowser_KeyDown(object sender, KeyEventArgs e)
        {
            // The next-choice key moves on KeyUp only, so the list must not move on its own too.
            if (e.KeyCode == NextChoiceKey) e.Handled = true;
        }

        private void EasyListBrowser_KeyUp(object sender, KeyEventArgs e)
        {
            // A key stops the speech that is still running.
            if (!wsService.speechDone) wsService.StopAll();

            if (e.KeyCode == NextChoiceKey)
            {
                // Wraps to the start: with 3 items at index 2, (2+1)%3 = 0. With nothing selected,
                // -1+1 gives 0.
                if (lbItems.Items.Count > 0) SelectItem((lbItems.SelectedIndex + 1) % lbItems.Items.Count);
            }
            else if (e.KeyCode == RepeatKey)
                speakService.SpeakLatest();
            else if (e.KeyCode == ChooseKey)
            {
                // Choosing does nothing while no item is selected.
                if (lbItems.SelectedItem != null) DialogResult = DialogResult.OK;
            }
            else if (e.KeyCode == CancelKey)
                DialogResult = DialogResult.Cancel;
        }

        private void lbItems_DoubleClick(object sender, EventArgs e)
        {
            if (lbItems.SelectedItem != null) DialogResult = DialogResult.OK;
        }
    }
}
