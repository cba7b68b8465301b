/*
 * A dialog that turns typed digits into a DateTime and gives spoken feedback on keystrokes through
 * the shared speech service. The text box's KeyDown, KeyPress and KeyUp handlers run in that order
 * for each key. KeyDown stops or blocks running speech and announces deletions. KeyPress speaks
 * letters or plays per-letter sound files. KeyUp maps keys to the OK and Cancel buttons. The OK
 * handler parses the text, and only a successful parse sets DialogResult.OK, after which the
 * caller reads Date. The enterKeyDown field links KeyDown and KeyUp.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Fenvitra.Communication;
using System.Resources;
using Fenvitra.Time;


namespace Fenvitra.Calendar
{
    public partial class frmSearchCalendar : Form
    {
        public ResourceManager resources;
        public WinSpeechService2 wsService;
        /// <summary>
        /// Holds the parsed result after a successful OK; before that it is the time this form was
        /// created.
        /// </summary>
        public DateTime Date { get { return date; } }

        private string language;
        private SpeakService speakService;
        private DateTime date = DateTime.Now;
        /// <summary>
        /// KeyUp ignores Return until a Return key-down has been seen in this text box, so
        /// releasing a Return pressed elsewhere does not click OK.
        /// </summary>
        private bool enterKeyDown = false;
        private string FemaleSoundPath;
        private string MaleSoundPath;
        private Fenvitra.Time.Calendar calendar;

        public frmSearchCalendar(Fenvitra.Time.Calendar calendar, ResourceManager resources, string language, 
            WinSpeechService2 wsService, string femaleSoundPath, string maleSoundPath)
        {
            this.calendar = calendar;
            this.resources = resources;
            this.wsService = wsService;
            this.language = language;
            FemaleSoundPath = femaleSoundPath;
            MaleSoundPath = maleSoundPath;
            // Built before InitializeComponent from the same service, resources and language, and
            // used by every key and mouse handler below.
            speakService = new SpeakService(wsService, resources, language);
            InitializeComponent();
        }

        /// <summary>
        /// Accepts three input shapes, told apart only by length: 1–2 characters as a week number,
        /// 4 as MMDD in the calendar's current year, and 8 as YYYYMMDD. Every failure shows the
        /// same message and returns without setting DialogResult, so the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string date = "";
            CustomMessageBox message;
            try
            {
                date = txtDate.Text;

                if (date.Length == 0)
                {
                    message = new CustomMessageBox(resources, language, wsService);
                    message.ShowDialog(resources.GetString("s_InfoWrong"));
                    return;
                }
                // For example, "12" becomes week 12, passed to GetDateOfFirstDayOfWeek together
                // with calendar.CurrentDate.
                if (date.Length <= 2)
                {
                    int week = Convert.ToInt32(date);
                    this.date = calendar.GetDateOfFirstDayOfWeek(week, calendar.CurrentDate);
                }
                else
                {
                    int month;
                    int day;
                    int year;
                    if (date.Length == 4)
                    {
                        // For example, "0315" gives month 3 and day 15; "1332" makes the DateTime
                        // constructor throw, and the catch below handles it.
                        month = Convert.ToInt32(date.Substring(0, 2));
                        day = Convert.ToInt32(date.Substring(2));
                        this.date = new DateTime(calendar.CurrentDate.Year, month, day);
                    }
                    else if (date.Length == 8)
                    {
                        // Characters 0–3 are the year, 4–5 the month and 6–7 the day.
                        year = Convert.ToInt32(date.Substring(0, 4));
                        month = Convert.ToInt32(date.Substring(4, 2));
                        day = Convert.ToInt32(date.Substring(6));
                        this.date = new DateTime(year, month, day);
                    }
                    else
                    {
                        // Reached for lengths 3, 5, 6 and 7; MaxLength 8 on the text box keeps
                        // longer input out.
                        message = new CustomMessageBox(resources, language, wsService);
                        message.ShowDialog(resources.GetString("s_InfoWrong"));
                        return;
                    }
                }
            }
            catch
            {
                message = new CustomMessageBox(resources, language, wsService);
                message.ShowDialog(resources.GetString("s_InfoWrong"));
                return;
            }

            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }

        private void txtDate_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks Escape and Enter as handled so the text box does not process them; KeyUp acts
            // on these keys instead.
            if (e.KeyChar == 27 || e.KeyChar == '\r') { e.Handled = true; }
            TextBoxBase tm = (TextBoxBase)sender;
            // While speech is playing and interrupting is not allowed, the typed character is
            // swallowed entirely.
            if (!wsService.speechDone)
            {
                if (wsService.settings.allowBreakSpeech == false)
                {
                    e.Handled = true;
                    return;
                }
            }

            // Only letters get any feedback; digits go into the box without being spoken.
            if (!char.IsLetter(e.KeyChar)) return;
            if (wsService.settings.ActiveSpeech)
            {
                // The settings are checked in a fixed order: spoken character first, then the
                // female sound files, then the male ones.
                if (wsService.settings.inChar)
                {
                    speakService.Speak(e.KeyChar.ToString(), wsMessages.mMessages.wsIn_Char, BeepStyle.NoBeep);
                }
                else if (wsService.settings.inSoundF)
                {
                    // The character is inserted by hand because e.Handled is set below. For
                    // example, with text "0312", a caret at 2 and a selection of 1, typing 'a'
                    // gives "03a2" with the caret at 3. Refresh redraws the box before the sound
                    // starts.
                    int pos = tm.SelectionStart;
                    int length = tm.SelectionLength;
                    tm.Text = tm.Text.Substring(0, pos) + e.KeyChar.ToString() + tm.Text.Substring(pos + length);
                    tm.SelectionStart = pos + 1;
                    tm.Refresh();
                    e.Handled = true;

                    // The bracketed file path is passed to Speak as the text. For nl-BE, the file
                    // is named by the uppercase character code, so 'a' becomes "65.wav".
                    string text = "[" + FemaleSoundPath + "k_" + e.KeyChar + ".wav]";
                    if (language == "nl-BE")
                    {
                        int c = Char.ToUpper(e.KeyChar);
                        text = "[" + FemaleSoundPath + c.ToString() + ".wav]";
                    }

                    speakService.Speak(text, wsMessages.mMessages.wsIn_SoundFemale, BeepStyle.NoBeep);
                }
                else if (wsService.settings.inSoundM)
                {
                    int pos = tm.SelectionStart;
                    int length = tm.SelectionLength;
                    tm.Text = tm.Text.Substring(0, pos) + e.KeyChar.ToString() + tm.Text.Substring(pos + length);
                    tm.SelectionStart = pos + 1;
                    tm.Refresh();
                    e.Handled = true;

                    // Same as the female branch, but with the male path and the "m_" prefix.
                    string text = "[" + MaleSoundPath + "m_" + e.KeyChar + ".wav]";
                    if (language == "nl-BE")
                    {
                        int c = Char.ToUpper(e.KeyChar);
                        text = "[" + MaleSoundPath + c.ToString() + ".wav]";
                    }

                    speakService.Speak(text, wsMessages.mMessages.wsIn_SoundMale, BeepStyle.NoBeep);
                }
            }

        }

        private void txtDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) enterKeyDown = true;

            TextBoxBase tm = (TextBoxBase)sender;
            // While speech is running, it is stopped if interrupting is allowed or the key is
            // Ctrl; any other key is swallowed. When speech is idle, StopAll is still called
            // before handling the key.
            if (!wsService.speechDone)
            {
                if (wsService.settings.allowBreakSpeech == true || e.KeyCode == Keys.ControlKey)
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
            string txtSpeak;
            string txtChr;
            // Announces the character to the right of the caret; nothing is said at the end of the
            // text. The text box still performs the deletion itself.
            if (e.KeyCode == Keys.Delete)
            {
                txtSpeak = resources.GetString("s_Del") + " ";
                if (tm.SelectionStart == tm.TextLength) return;
                txtChr = tm.Text[tm.SelectionStart].ToString();
                // With a selection, the fixed word "Stycke" is spoken instead of a character.
                if (tm.SelectionLength > 0) txtChr = "Stycke";
                if (txtChr == " ") txtSpeak += resources.GetString("s_Space");
                else if (txtChr == ".") txtSpeak += resources.GetString("s_Period");
                else txtSpeak += txtChr;
                if (wsService.settings.ActiveSpeech && wsService.settings.inEdit)
                    speakService.Speak(txtSpeak, wsMessages.mMessages.wsIn_Edit, BeepStyle.NoBeep);
            }
            else if (e.KeyCode == Keys.Back)
            {
                // For nl-BE, plays "8.wav" followed by the file for the uppercase code of the
                // character before the caret. The male files are used whenever female sound is
                // off. The character is then removed here, and the key press is suppressed so the
                // text box does not delete a second one.
                txtSpeak = "";
                if(language == "nl-BE")
                {
                    if (wsService.settings.inSoundF)
                    {
                        txtSpeak = "[" + FemaleSoundPath  + "8.wav]";
                        // At the start of the text, nothing is played and default Backspace
                        // handling runs, which has nothing to delete.
                        if ((tm.SelectionStart - 1) < 0) return;
                        int c = Char.ToUpper(tm.Text[tm.SelectionStart - 1]);
                        txtSpeak = txtSpeak + "[" + FemaleSoundPath  + c.ToString() + ".wav]";
                        speakService.Speak(txtSpeak, wsMessages.mMessages.wsIn_SoundFemale, BeepStyle.NoBeep);
                    }
                    else
                    {
                        txtSpeak = "[" + MaleSoundPath  + "8.wav]";
                        if ((tm.SelectionStart - 1) < 0) return;
                        int code = Char.ToUpper(tm.Text[tm.SelectionStart - 1]);
                        txtSpeak = txtSpeak + "[" + MaleSoundPath + code.ToString() + ".wav]";
                        speakService.Speak(txtSpeak, wsMessages.mMessages.wsIn_SoundMale, BeepStyle.NoBeep);
                    }

                    int pos = tm.SelectionStart - 1;
                    tm.Text = tm.Text.Remove(pos, 1);
                    tm.SelectionStart = pos;
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    return;
                }
                else
                {
                    // For other languages, the character before the caret is spoken, with named
                    // words for space, period, '!' and '?'. The text box then deletes it as usual.
                    txtSpeak = resources.GetString("s_BackSpace") + " ";
                    if ((tm.SelectionStart - 1) < 0) return;
                    txtChr = tm.Text[tm.SelectionStart - 1].ToString();
                    if (txtChr == " ") txtSpeak += resources.GetString("s_Space");
                    else if (txtChr == ".") txtSpeak += resources.GetString("s_Period");
                    else if (txtChr == "!") txtSpeak += resources.GetString("s_Emark");
                    else if (txtChr == "?") txtSpeak += resources.GetString("s_QMark");
                    else txtSpeak += txtChr;
                    if (wsService.settings.ActiveSpeech && wsService.settings.inEdit)
                        speakService.Speak(txtSpeak, wsMessages.mMessages.wsIn_Edit, BeepStyle.NoBeep);
                }
            }
        }

        private void txtDate_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && !enterKeyDown) return;
            // Keys are handled on release, after KeyDown has already dealt with speech.
            switch (e.KeyCode)
            {
                case Keys.F3:
                    speakService.SpeakLatest();
                    break;
                case Keys.Escape:
                // The Cancel button's DialogResult is Cancel, so clicking it closes the dialog.
                case Keys.F2:
                    btnCancel.PerformClick();
                    break;
                case Keys.Return:
                // Runs the same parsing and validation as a mouse click on OK.
                case Keys.F5:
                    btnOK.PerformClick();
                    break;
                case Keys.F4:
                    break;
                default:
                    break;
            }
        }

        private void frmSearch_Shown(object sender, EventArgs e)
        {
            // Gives the text box focus when the dialog appears, so typing goes straight into it.
            txtDate.Focus();
        }

        private void ControlEnter(object sender, EventArgs e)
        {
            Utilities.MoveMouseCursor((Control)sender);
        }

        private void ControlMouseEnter(object sender, EventArgs e)
        {
            if (!wsService.speechDone) wsService.StopAll();
        }

        private void ControlMouseDown(object sender, MouseEventArgs e)
        {
            if (!wsService.speechDone) wsService.StopAll();
        }

        /// <summary>
        /// Stops any running speech, then speaks the Text of the form's ActiveControl.
        /// </summary>
        private void ControlMouseHover(object sender, EventArgs e)
        {
            if (!wsService.speechDone) wsService.StopAll();
            string txt = this.ActiveControl.Text;
            speakService.Speak(txt, wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList);
        }
    }
}
