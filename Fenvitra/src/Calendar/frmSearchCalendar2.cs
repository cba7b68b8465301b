/*
 * Implements a small modal dialog that turns a typed date or week number into a DateTime, with
 * spoken feedback while the user edits. The OK handler parses the text box, stores the result in
 * the date field and sets DialogResult to OK only when parsing succeeds. The key handlers share
 * the wsService settings to decide whether to interrupt speech, how to echo letters, and how to
 * announce Delete and Backspace. KeyUp maps function keys and Enter/Escape to the two buttons
 * through PerformClick. The speakService and the sound paths must be set in the constructor,
 * because every handler reads them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using Fenvitra.WinSpeech;
using Fenvitra.WinSpeech.Communication;

namespace Fenvitra.Calendar
{
    public partial class frmSearchCalendar2 : Form
    {
        /// <summary>
        /// Holds DateTime.Now from construction until a successful OK overwrites it, so callers
        /// should read Date only after the dialog returns DialogResult.OK.
        /// </summary>
        private DateTime date = DateTime.Now;
        /// <summary>
        /// Set on a Return key-down in the text box; KeyUp ignores Return until this is true, so a
        /// Return release whose press never reached this box does not trigger OK.
        /// </summary>
        private bool enterKeyDown = false;
        public DateTime Date
        {
            get { return date; }
        }

        #region Variables
        public ResourceManager resources;
        public WinSpeechPipeServerService wsService;
        private string language;
        private SpeakService2 speakService;
        private string FemaleSoundPath;
        private string MaleSoundPath;
        // Kalender klassen
        private Fenvitra.Time.Calendar calendar;
        #endregion Variables

        #region Constructor
        /// <summary>
        /// Builds the speech helper before InitializeComponent, so it already exists when the
        /// designer wires the handlers that use it.
        /// </summary>
        public frmSearchCalendar2(Fenvitra.Time.Calendar calendar, ResourceManager resources, string language, WinSpeechPipeServerService wsService, string femaleSoundPath, string maleSoundPath)
        {
            this.calendar = calendar;
            this.resources = resources;
            this.wsService = wsService;
            this.language = language;
            this.FemaleSoundPath = femaleSoundPath;
            this.MaleSoundPath = maleSoundPath;

            this.speakService = new SpeakService2(wsService, resources, language);
            InitializeComponent();
        }
        #endregion Constructor

        #region Button events
        private void btnOK_Click(object sender, EventArgs e)
        {
            string searchDate;
            try
            {
                searchDate = txtDate.Text;

                // An empty box, a length of 3, 5, 6 or 7, and any text that fails to convert
                // (caught below) all show the same s_InfoWrong message and leave the dialog open.
                if (searchDate.Length == 0)
                {
                    CustomMessageBox2 custMessageBox = new CustomMessageBox2(resources, language, wsService);
                    custMessageBox.ShowDialog(resources.GetString("s_InfoWrong"));
                    return;
                }

                if (searchDate.Length > 2)
                {
                    int year, month, day;
                    // A four-digit entry is read as MMDD in the calendar's current year, so "0315"
                    // gives month 3, day 15.
                    if (searchDate.Length == 4)
                    {
                        month = Convert.ToInt32(searchDate.Substring(0, 2));
                        day = Convert.ToInt32(searchDate.Substring(2));
                        date = new DateTime(calendar.CurrentDate.Year, month, day);
                    }
                    else if (searchDate.Length == 8)
                    {
                        year = Convert.ToInt32(searchDate.Substring(0, 4));
                        month = Convert.ToInt32(searchDate.Substring(4, 2));
                        day = Convert.ToInt32(searchDate.Substring(6));
                        date = new DateTime(year, month, day);
                    } 
                    else
                    {
                        CustomMessageBox2 custMessageBox = new CustomMessageBox2(resources, language, wsService);
                        custMessageBox.ShowDialog(resources.GetString("s_InfoWrong"));
                        return;
                    }
                }
                else
                {
                    // One or two digits are a week number, resolved against the calendar's
                    // CurrentDate to the first day of that week.
                    int weekOfYear = Convert.ToInt32(searchDate);
                    date = calendar.GetDateOfFirstDayOfWeek(weekOfYear, calendar.CurrentDate);
                }
            }
            catch
            {
                CustomMessageBox2 custMessageBox = new CustomMessageBox2(resources, language, wsService);
                custMessageBox.ShowDialog(resources.GetString("s_InfoWrong"));
                return;
            }

            // Setting DialogResult on a modal form closes it, so the dialog returns OK only after
            // date has been set.
            this.DialogResult = DialogResult.OK;
        }

        #endregion Button events

        #region KeyDown, KeyUp, KeyPress
        // adds a letter to the textbox, and adds a sound if speech is on
        private void txtDate_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Char 27 is Escape and char 13 is carriage return; marking them handled stops the
            // text box from processing them, while KeyUp still acts on those keys.
            if (e.KeyChar == 27 | e.KeyChar == 13) e.Handled = true;
            TextBoxBase box = (TextBoxBase)sender;

            // Break speech behavior
            if (!wsService.speechDone)
            {
                if (!wsService.settings.allowBreakSpeech)
                {
                    e.Handled = true;
                    return;
                }
            }

            Text speakText = new Text("");
            // Only letters are echoed or voiced; digits and other characters fall through to the
            // text box untouched.
            if (!char.IsLetter(e.KeyChar)) return;
            if (!wsService.settings.ActiveSpeech) return;

            // The settings are checked in order, so inChar wins over inSoundF, and inSoundF wins
            // over inSoundM.
            if (wsService.settings.inChar)
            {
                speakService.Speak(e.KeyChar.ToString(), Fenvitra.WinSpeech.Enums.WinSpeechMessageTypeEnums.MessageTypeLowPriority, BeepStyle.NoBeep);
            }
            else if (wsService.settings.inSoundF)
            {
                // The character is inserted by hand, replacing any selection, and the event is
                // marked handled so that the text box does not insert it a second time.
                int pos = box.SelectionStart;
                int posLenght = box.SelectionLength;
                //  insert char at cursor
                box.Text =
                    box.Text.Substring(0, pos) +
                    e.KeyChar.ToString() +
                    box.Text.Substring(pos + posLenght);
                box.SelectionStart = pos + 1;
                box.Refresh();
                e.Handled = true;
                // The bracketed path is handed to Speak as a sound clip; for 'a' it is the female
                // path followed by k_a.wav.
                string SoundPath = "[" + FemaleSoundPath + "k_" + e.KeyChar + ".wav]";

                // Check if language is dutch
                if (language == "nl-BE")
                {
                    // For nl-BE the clip is named by the character code of the upper-case letter,
                    // so 'b' becomes 66.wav.
                    int charNeed = char.ToUpper(e.KeyChar);
                    SoundPath = "[" + FemaleSoundPath + charNeed.ToString() + ".wav]";
                }

                speakService.Speak(SoundPath, Fenvitra.WinSpeech.Enums.WinSpeechMessageTypeEnums.MessageTypeMediumPriority, BeepStyle.NoBeep);
            }
            else if (wsService.settings.inSoundM)
            {
                int pos = box.SelectionStart;
                int posLenght = box.SelectionLength;
                //  insert char at cursor
                box.Text =
                    box.Text.Substring(0, pos) +
                    e.KeyChar.ToString() +
                    box.Text.Substring(pos + posLenght);
                box.SelectionStart = pos + 1;
                box.Refresh();
                e.Handled = true;
                string SoundPath = "[" + MaleSoundPath + "m_" + e.KeyChar + ".wav]";
                // Check if language is dutch
                if (language == "nl-BE")
                {
                    int charNeed = char.ToUpper(e.KeyChar);
                    SoundPath = "[" + MaleSoundPath + charNeed.ToString() + ".wav]";
                }

                speakService.Speak(SoundPath, Fenvitra.WinSpeech.Enums.WinSpeechMessageTypeEnums.MessageTypeHighPriority, BeepStyle.NoBeep);
            }

        }

        // adds a shortcut not wanted in txtbox
        private void txtDate_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key first stops speech that is still playing, unless breaking is disallowed
            // and the key is not Ctrl; in that case the key is swallowed.
            if (e.KeyCode == Keys.Return) enterKeyDown = true;
            TextBoxBase box = (TextBoxBase)sender;
            // Break speech behavior
            if (!wsService.speechDone)
            {
                if (wsService.settings.allowBreakSpeech || e.KeyCode == Keys.ControlKey)
                {
                    wsService.StopAll();
                }
                else
                {
                    e.Handled = true;
                    return;
                }
            }
            else
            {
                wsService.StopAll();
            }

            string speakText;
            int pos;
            if (e.KeyCode == Keys.Delete)
            {
                speakText = resources.GetString("s_Del") + " ";
                // With the caret at the end there is nothing to delete, so nothing is spoken.
                if (box.SelectionStart == box.TextLength) return;
                string text = box.Text[box.SelectionStart].ToString();
                // When text is selected, a fixed word is spoken in place of the single character
                // after the caret.
                if (box.SelectionLength > 0) text = "Stycke";
                if (text == " ")
                    speakText = speakText + resources.GetString("s_Space");
                else if (text == ".")
                    speakText = speakText + resources.GetString("s_Period");
                else
                    speakText = speakText + text;
                if (wsService.settings.ActiveSpeech && wsService.settings.inEdit)
                    speakService.Speak(speakText, Fenvitra.WinSpeech.Enums.WinSpeechMessageTypeEnums.MessageTypeHighestPriority, BeepStyle.NoBeep);
            }
            else if (e.KeyCode == Keys.Back)
            {
                speakText = "";
                if (language == "nl-BE")
                {
                    if (wsService.settings.inSoundF)
                    {
                        speakText = "[" + FemaleSoundPath + "8.wav]";
                        // For nl-BE, the fixed first clip is followed by a clip named by the
                        // upper-case code of the character before the caret, for example 65.wav
                        // for 'a'.
                        if (box.SelectionStart - 1 < 0) return;
                        pos = char.ToUpper(box.Text[box.SelectionStart - 1]);
                        speakText = speakText + "[" + FemaleSoundPath + pos.ToString() + ".wav]";
                        speakService.Speak(speakText, Fenvitra.WinSpeech.Enums.WinSpeechMessageTypeEnums.MessageTypeMediumPriority, BeepStyle.NoBeep);
                    }
                    else
                    {
                        speakText = "[" + MaleSoundPath + "8.wav]";
                        if (box.SelectionStart - 1 < 0) return;
                        pos = char.ToUpper(box.Text[box.SelectionStart - 1]);
                        speakText = speakText + "[" + MaleSoundPath + pos.ToString() + ".wav]";
                        speakService.Speak(speakText, Fenvitra.WinSpeech.Enums.WinSpeechMessageTypeEnums.MessageTypeHighPriority, BeepStyle.NoBeep);
                    }
                    // For nl-BE the character is removed here and SuppressKeyPress is set, so the
                    // text box does not delete a second one.
                    pos = box.SelectionStart - 1;
                    box.Text = box.Text.Remove(pos, 1);
                    box.SelectionStart = pos;
                    e.SuppressKeyPress = true;
                }
                else
                {
                    // For other languages the character before the caret is announced, with space
                    // and common punctuation replaced by resource words, and the text box performs
                    // the deletion itself.
                    speakText = resources.GetString("s_BackSpace") + " ";
                    if (box.SelectionStart - 1 < 0) return;
                    string text = box.Text[box.SelectionStart - 1].ToString();
                    if (text == " ")
                        speakText = speakText + resources.GetString("s_Space");
                    else if (text == ".")
                        speakText = speakText + resources.GetString("s_Period");
                    else if (text == "!")
                        speakText = speakText + resources.GetString("s_Emark");
                    else if (text == "?")
                        speakText = speakText + resources.GetString("s_QMark");
                    else
                        speakText = speakText + text;
                    if (wsService.settings.ActiveSpeech && wsService.settings.inEdit)
                        speakService.Speak(speakText, Fenvitra.WinSpeech.Enums.WinSpeechMessageTypeEnums.MessageTypeHighestPriority, BeepStyle.NoBeep);
                }
            }
        }

        // shortcuts for textbox
        private void txtDate_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && enterKeyDown == false) return;
            switch (e.KeyCode)
            {
                // F3 repeats the last spoken text, F2 or Escape cancel, and Return or F5 submit
                // through the buttons' click logic, so OK still runs its validation.
                case Keys.F3:
                    speakService.SpeakLatest();
                    break;
                case Keys.Escape:
                case Keys.F2:
                    this.btnCancel.PerformClick();
                    break;
                case Keys.Return:
                case Keys.F5:
                    this.btnOK.PerformClick();
                    break;
                case Keys.F4:
                    break;
            }
        }
        #endregion KeyDown, KeyUp, KeyPress

        #region Form events
        private void frmSearch_Shown(object sender, EventArgs e)
        {
            // Puts focus in the date box when the dialog opens, so typing and the key handlers
            // work at once.
            txtDate.Focus();
        }
        #endregion

        #region Controlevents
        private void ControlEnter(object sender, EventArgs e)
        {
            Utilities.MoveMouseCursor((Control)sender);
        }

        private void ControlMouseEnter(object sender, EventArgs e)
        {
            // Break speech behavior
            if (!wsService.speechDone) wsService.StopAll();
        }

        private void ControlMouseDown(object sender, MouseEventArgs e)
        {
            // Break speech behavior
            if (!wsService.speechDone) wsService.StopAll();
        }

        private void ControlMouseHover(object sender, EventArgs e)
        {
            // Break speech behavior
            if (!wsService.speechDone) wsService.StopAll();

            // Reads the text of the form's focused control, which need not be the control under
            // the mouse that raised the event.
            string speakText = this.ActiveControl.Text;

            speakService.Speak(speakText, Fenvitra.WinSpeech.Enums.WinSpeechMessageTypeEnums.MessageTypeNone, BeepStyle.FirstInList);
        }
        #endregion Controlevents
    }
}
