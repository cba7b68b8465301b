/*
 * Dialog that collects a dated note's text, repeat style, show-automatically flag and birthday
 * details, and returns a Note built from them when it closes with OK. The caller constructs it
 * with a date, services and base folders, may set Note to prefill the controls, shows it modally
 * and reads Note afterwards. Keys in the text box pass through KeyDown, KeyPress and KeyUp
 * handlers that share numkeyPressed and charDeleted. These handlers speak characters, words,
 * sentences and lines through wsService and speakService, or play per-character sound files
 * through the media player. Braille chords, voice-switch markers and bracketed references to sound
 * and picture-book files are also inserted into the text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using System.Diagnostics;
using System.Resources;

using Fenvitra;
using Fenvitra.WinSpeech.Communication;
using Fenvitra.WinSpeech.Enums;
using Fenvitra.WinSpeech;
using Fenvitra.Printing;
using static Fenvitra.Time.Calendar;

namespace Fenvitra.Calendar
{
    public partial class frmNewNote2 : Form
    {
        // for the language resources
        public ResourceManager resources;
        #region winspeech vars

        /// <summary>
        /// Speech service passed in by the caller. Most key and mouse handlers return early when it
        /// is null, so the form then works as a plain editor. Its settings flags (ActiveSpeech,
        /// inChar, inSoundF and the rest) decide what each key announces.
        /// </summary>
        public WinSpeechPipeServerService wsService;
        #endregion winspeech vars

        /// <summary>
        /// Culture name compared against "nl-BE", and against "fi" in btnOK_MouseClick. For
        /// "nl-BE", sound files named by character code are played in several places where other
        /// languages get spoken text.
        /// </summary>
        private string language;
        /// <summary>
        /// Created in the constructor from the same wsService, resources and language, and used for
        /// most announcements; a few paths call wsService.Speak directly instead.
        /// </summary>
        private SpeakService2 speakService;
        /// <summary>
        /// Null until the Note setter supplies a note or btnOK_MouseClick builds a new one from the
        /// controls.
        /// </summary>
        private Note note;

        /// <summary>
        /// Set before showing the dialog to fill the controls for editing, and read by the caller
        /// after an OK result to get the note built in btnOK_MouseClick. After a cancel, the getter
        /// still returns whatever was last set, or null.
        /// </summary>
        public Note Note
        {
            get { return note; }
            set { 
                note = value;
                // A null value only clears the field; the controls keep what they already show.
                if (note != null)
                {
                    // The Tag carries the DateTime itself, because btnOK_MouseClick casts it back
                    // instead of parsing the displayed short date.
                    lblDateVal.Text = note.date.ToShortDateString();
                    lblDateVal.Tag = note.date;
                    RTBText.Text = note.text;
                    // Checking RBYearly raises RBYearly_CheckedChanged, which forces
                    // cbShowAutomatic on and enables the birthday fields. The assignments after
                    // the switch then overwrite those check states with the note's own values, so
                    // they must stay after it.
                    switch(note.repeatStyle)
                    {
                        case RepeatStyle.none:  RBOnce.Checked = true; break;
                        case RepeatStyle.daily: RBDaily.Checked = true; break;
                        case RepeatStyle.weekly: RBWeekly.Checked = true; break;
                        case RepeatStyle.monthly: RBMonthly.Checked = true; break;
                        case RepeatStyle.yearly: RBYearly.Checked = true; break;
                    }
                    cbShowAutomatic.Checked = note.ShowAutomatic;
                    cbBirthDay.Checked = note.IsBirthday;
                    // A birth year outside the designer's 1850–2010 range (0 for notes saved before
                    // the field existed) keeps the spinner's default instead of throwing.
                    if (note.Birthyear >= nudBirthday.Minimum && note.Birthyear <= nudBirthday.Maximum)
                        nudBirthday.Value = note.Birthyear;
                    txtName.Text = note.Name;
                }
            }
        }

        /// <summary>
        /// Convenience overload that opens the dialog on today's date; all setup is done by the
        /// overload it chains to.
        /// </summary>
        public frmNewNote2(ResourceManager resources, string language, WinSpeechPipeServerService wsService,
                                string wavFilePath, string mP3FilePath, string pictureBookFilePath, 
                                string femaleSoundPath, string maleSoundPath, string samiRecordedSoundsPath, string audioRecorderPath,
                                BrailleService braille) :
            this(DateTime.Today, resources, language, wsService, wavFilePath, mP3FilePath, pictureBookFilePath, 
                                    femaleSoundPath, maleSoundPath, samiRecordedSoundsPath, audioRecorderPath, braille)
        {
        }
        #region WinSpeech variables
        /// <summary>
        /// Set in RTBText_KeyDown when a numeric keypad or operator key arrives with inSpeakNumber
        /// on. RTBText_KeyPress clears it when it swallows the character that key would type, so
        /// those keys act as commands rather than text.
        /// </summary>
        bool numkeyPressed = false;
        /// <summary>
        /// Text box last left by focus, recorded by control_Leave. btnWAV_Click and btnMP3_Click
        /// insert into it and do nothing while it is still null.
        /// </summary>
        TextBoxBase tbb = null;
        /// <summary>
        /// Caret position saved by control_Leave. The media markers are inserted here after the
        /// file dialog closes.
        /// </summary>
        int textPosition = 0;
        /// <summary>
        /// Character about to be removed by Delete or Backspace, captured in RTBText_KeyDown before
        /// the text changes so RTBText_KeyUp can announce it. '\0' means there was nothing to
        /// remove.
        /// </summary>
        char charDeleted;

        /// <summary>
        /// Base folders for the file dialogs and sound files. The sound folders are concatenated
        /// directly with names such as "k_a.wav", so each must already end with a separator for the
        /// result to point inside it.
        /// </summary>
        string SamiRecordedSoundsPath;
        string WavFilePath;
        string MP3FilePath;
        string PictureBookFilePath;
        string FemaleSoundPath;
        string MaleSoundPath;
        string AudioRecorderPath;

        /// <summary>
        /// Optional braille input service. When present, key handlers feed it key codes on KeyDown,
        /// take the composed character from its KeyUp and suppress normal typing.
        /// </summary>
        BrailleService braille;
        #endregion WinSpeech variables

        /// <summary>
        /// Stores the services and paths before InitializeComponent; speakService needs only those,
        /// not the controls.
        /// </summary>
        public frmNewNote2(DateTime date, ResourceManager resources, string language, WinSpeechPipeServerService wsService, string wavFilePath, string mP3FilePath, string pictureBookFilePath, string femaleSoundPath, string maleSoundPath, string samiRecordedSoundsPath, string audioRecorderPath, BrailleService braille)
        {
            this.resources = resources;
            this.wsService = wsService;
            this.language = language;
            WavFilePath = wavFilePath;
            MP3FilePath = mP3FilePath;
            PictureBookFilePath = pictureBookFilePath;
            FemaleSoundPath = femaleSoundPath;
            MaleSoundPath = maleSoundPath;
            SamiRecordedSoundsPath = samiRecordedSoundsPath;
            AudioRecorderPath = audioRecorderPath;
            this.braille = braille;
            speakService = new SpeakService2(wsService, resources, language);
            
            InitializeComponent();

            // Each button image is copied into a new bitmap so transparency can be applied. The
            // colour at pixel (1,1) of the WAV image becomes transparent, and the MP3 button then
            // shares that same bitmap object.
            Bitmap btnWAVimage = new Bitmap(btnWAV.Image);
            btnWAVimage.MakeTransparent(btnWAVimage.GetPixel(1, 1));
            btnWAV.Image = btnWAVimage;
            btnMP3.Image = btnWAV.Image;
            // The picture-book icon uses Magenta as a fixed key colour instead of a sampled pixel.
            btnWAVimage = new Bitmap(btnInsertPicturebook.Image);
            btnWAVimage.MakeTransparent(Color.Magenta);
            btnInsertPicturebook.Image = btnWAVimage;

            // Shows the date and keeps it in the Tag; a later Note assignment replaces both.
            lblDateVal.Text = date.ToShortDateString();
            lblDateVal.Tag = date;
            // Must run after InitializeComponent, since it writes to the controls created there.
            SetStrings();
        }

        /// <summary>
        /// Replaces the designer's captions with texts from resources, then moves the controls
        /// whose positions depend on the widths of the relabelled neighbours.
        /// </summary>
        private void SetStrings()
        {
            Text = resources.GetString("s_Cal");
            lblDate.Text = resources.GetString("s_Date") + ":";
            lblText.Text = resources.GetString("s_Text") + ":";
            // Gives the date value the rest of the form width. For example, with Width 530,
            // lblDate.Left 3 and lblDate.Width 58, the value label gets 530 - 58 - 6 = 466.
            lblDateVal.Width = Width - lblDate.Width - lblDate.Left * 2;
            lblDateVal.Left = lblDate.Left + lblDate.Width;
            // The spaces around the caption keep the same padding as the designer text.
            GBRepeatStyle.Text = " " + resources.GetString("s_Repeat2") + " ";
            RBOnce.Text = resources.GetString("s_Once");
            RBDaily.Text = resources.GetString("s_EveryDay");
            RBWeekly.Text = resources.GetString("s_EveryWeek");
            RBMonthly.Text = resources.GetString("s_EveryMonth");
            RBYearly.Text = resources.GetString("s_EveryYear");
            cbShowAutomatic.Text = resources.GetString("s_ShowAutomatically");
            lblName.Text = resources.GetString("s_Name");
            btnOK.Text = resources.GetString("s_U_OK");
            btnCancel.Text = resources.GetString("s_U_Cancel");
            cbBirthDay.Text = resources.GetString("s_BirthdayBorn");

            // Runs last because the positions it sets depend on the widths of the AutoSize label
            // and check box, which follow their new texts.
            SetComponentSizes();
        }

        /// <summary>
        /// Places each value control right after its label and right-aligns the two bottom buttons
        /// with a 4-pixel gap. With pnlBottom 518 wide at Left 0 and 106-wide buttons,
        /// btnCancel.Left = 518 - 4 - 106 = 408 and btnOK.Left = 408 - 4 - 106 = 298.
        /// </summary>
        private void SetComponentSizes()
        {
            int distance = 4;
            lblDateVal.Left = lblDate.Left + lblDate.Width;
            nudBirthday.Left = cbBirthDay.Left + cbBirthDay.Width;
            txtName.Left = lblName.Left + lblName.Width;
            btnCancel.Left = pnlBottom.Left + pnlBottom.Width - distance - btnCancel.Width;
            btnOK.Left = btnCancel.Left - distance - btnOK.Width;
        }

        #region WinSpeech
        /// <summary>
        /// Get the line of text at the caret
        /// </summary>
        /// <param name="rtb">the text box to read the line from</param>
        public static string GetLine(TextBoxBase rtb)
        {
            // The caret's pixel position gives its visual row, so wrapped text yields only the row
            // shown on screen. Probing x = 1 and x = Width on that row maps back to the first and
            // last character indices it shows. Substring leaves out the character at the
            // right-hand index.
            Point p1 = rtb.GetPositionFromCharIndex(rtb.SelectionStart);
            int startIndex = rtb.GetCharIndexFromPosition(new Point(1, p1.Y));
            int endIndex = rtb.GetCharIndexFromPosition(new Point(rtb.Width, p1.Y));
            return rtb.Text.Substring(startIndex, endIndex - startIndex);
        }
        /// <summary>
        /// Finds the caret's row the same way as GetLine and returns from the row's first character
        /// up to index. Because the row comes from SelectionStart, index is expected to lie on that
        /// row.
        /// </summary>
        public static string GetLineLeftOfIndex(TextBoxBase rtb, int index)
        {
            Point p1 = rtb.GetPositionFromCharIndex(rtb.SelectionStart);
            int startIndex = rtb.GetCharIndexFromPosition(new Point(1, p1.Y));
            return rtb.Text.Substring(startIndex, index - startIndex);
        }
        /// <summary>
        /// Returns from index up to the last character index reported on the caret's row, found the
        /// same way as in GetLine.
        /// </summary>
        public static string GetLineRightOfIndex(TextBoxBase rtb, int index)
        {
            Point p1 = rtb.GetPositionFromCharIndex(rtb.SelectionStart);
            int endIndex = rtb.GetCharIndexFromPosition(new Point(rtb.Width, p1.Y));
            return rtb.Text.Substring(index, endIndex - index);
        }

        /// <summary>
        /// Change the speaker of TTS-voice
        /// </summary>
        /// <param name="changeToVoiceOne">true if you want to change to the first voice</param>
        private void ChangeVoice(bool changeToVoiceOne)
        {
            // Switches only when the other voice is active, so repeated calls with the same
            // argument change nothing. Voices are passed to wsService.ChangeVoice as numbers 1 and
            // 2.
            if (changeToVoiceOne)
            {
                if (wsService.SecondVoiceActive)
                    wsService.ChangeVoice(1);
            }
            else
            {
                if (!wsService.SecondVoiceActive)
                    wsService.ChangeVoice(2);
            }
        }
        #endregion WinSpeech
        
        /// <summary>
        /// Empty. The note is built in btnOK_MouseClick, which Enter and F5 call directly because
        /// keyboard activation does not raise MouseClick.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Inserts a bracketed reference to a chosen WAV file at the caret position saved when the
        /// text box lost focus. The text is snapshotted first and written back on both branches.
        /// Focus returns to the text box, with the caret after the marker, or where it was if the
        /// dialog is cancelled.
        /// </summary>
        private void btnWAV_Click(object sender, EventArgs e)
        {
            // tbb is set only by a Leave event, and RTBText is the control wired to it, so
            // clicking before the text box has ever had focus does nothing.
            if (tbb == null)
                return;
            string txt = tbb.Text;
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.InitialDirectory = WavFilePath;
            ofd.Filter = resources.GetString("s_FormatWav");
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                FileInfo file = new FileInfo(ofd.FileName);
                String dir = file.DirectoryName;
                // Makes sure the folder ends with a backslash before it is shortened and joined to
                // the file name; a root folder already ends with one and is left as is.
                if (file.DirectoryName[file.DirectoryName.Length - 1] != '\\')
                    dir += @"\";
                // Utilities.GetShortDirectory receives the chosen folder and the configured WAV
                // base folder; its result is what the marker stores.
                dir = Utilities.GetShortDirectory(dir, WavFilePath);
                String toInsert = "";
                // When the shortened directory exists as given, the full file name including its
                // extension goes into the marker. Otherwise the extension is dropped. Example:
                // "song.a.wav" becomes "song.a".
                if (Directory.Exists(dir))
                    toInsert = "[" + dir + file.Name + "]";
                else
                    toInsert = "[" + dir + file.Name.Substring(0, file.Name.LastIndexOf('.')) + "]";
                // Inserts at the saved textPosition instead of the current caret, since focus is
                // now on the button. A position of 5 and a 12-character marker leave the caret at
                // 17.
                tbb.Text = txt.Insert(textPosition, toInsert);
                tbb.SelectionStart = textPosition + toInsert.Length;
                tbb.Focus();
            }
            else
            {
                // Cancelling writes back the snapshot and restores the caret, so the text box ends
                // as it was before the click.
                tbb.Text = txt;
                tbb.SelectionStart = textPosition;
                tbb.Focus();
            }
        }

        /// <summary>
        /// Remembers which text box was left and where its caret was. Clicking a toolbar button
        /// moves focus away, so this runs before the button's Click and gives the insert handlers
        /// their target.
        /// </summary>
        private void control_Leave(object sender, EventArgs e)
        {
            tbb = (TextBoxBase)sender;
            textPosition = tbb.SelectionStart;
        }

        /// <summary>
        /// Same flow as btnWAV_Click with the MP3 folder and filter. The marker differs only by the
        /// extra character after the opening bracket, which tells MP3 references apart from WAV
        /// ones in the text.
        /// </summary>
        private void btnMP3_Click(object sender, EventArgs e)
        {
            if (tbb == null)
                return;
            string txt = tbb.Text;
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.InitialDirectory = MP3FilePath;
            ofd.Filter = resources.GetString("s_FormatMP3");
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                FileInfo file = new FileInfo(ofd.FileName);
                String dir = file.DirectoryName;
                if (file.DirectoryName[file.DirectoryName.Length - 1] != '\\')
                    dir += @"\";
                dir = Utilities.GetShortDirectory(dir, MP3FilePath);
                String toInsert = "";
                // Same extension rule as the WAV marker: the full name when the shortened folder
                // exists, otherwise the name up to its last dot.
                if (Directory.Exists(dir))
                    toInsert = "[\xB3" + dir + file.Name + "]";
                else
                    toInsert = "[\xB3" + dir + file.Name.Substring(0, file.Name.LastIndexOf('.')) + "]";
                tbb.Text = txt.Insert(textPosition, toInsert);
                tbb.SelectionStart = textPosition + toInsert.Length;
                tbb.Focus();
            }
            else
            {
                tbb.Text = txt;
                tbb.SelectionStart = textPosition;
                tbb.Focus();
            }
        }

        #region WinSpeech IN EDIT

        /// <summary>
        /// Key-down handler for a plain text box. It passes braille chord keys to braille, stops or
        /// blocks speech, and announces what Delete or Backspace is about to remove. It must run on
        /// KeyDown because the character is read before the deletion happens.
        /// </summary>
        private void txtCaption_KeyDown(object sender, KeyEventArgs e)
        {
            if (wsService == null)
                return;

            if (braille != null)
            {
                // Special keys pass through untouched, input keys become part of a braille chord,
                // and any other key is swallowed while braille input is active.
                if (braille.IsSpecialKey(e.KeyCode))
                {
                }
                else if (braille.IsInputChar(e.KeyCode))
                    braille.KeyDown(e.KeyCode);
                else
                    e.Handled = true;
            }
            // This local tbb hides the field of the same name, so the insert target used by
            // btnWAV_Click and btnMP3_Click is not changed here.
            TextBoxBase tbb = (TextBoxBase)sender;

            // While speech is still running, a key interrupts it only if allowBreakSpeech is set
            // or the key is Control. Otherwise the key is swallowed and nothing else happens.
            if (!wsService.speechDone)
            {
                if (wsService.settings.allowBreakSpeech ||
                    e.KeyCode == Keys.ControlKey)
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
                // Speech has already finished, but StopAll still runs before any new announcement.
                wsService.StopAll();
            }

            String text, ch;
            Text txtAcapitlet;
            if (e.KeyCode == Keys.Delete)
            {
                text = resources.GetString("s_Del") + " ";
                // With the caret at the end there is nothing after it to delete, so nothing is
                // spoken.
                if (tbb.SelectionStart == tbb.TextLength)
                    return;
                ch = tbb.Text[tbb.SelectionStart].ToString();
                // With a selection, the literal "Stycke" replaces the single character in the
                // announcement.
                if (tbb.SelectionLength > 0)
                    ch = "Stycke";
                if (ch == " ")
                    text += resources.GetString("s_Space");
                else if (ch == ".")
                    text += resources.GetString("s_Period");
                else
                    text += ch;
                if (wsService.settings.ActiveSpeech && wsService.settings.inEdit)
                    speakService.Speak(text, WinSpeechMessageTypeEnums.WORDORCHAR,
                        Fenvitra.WinSpeech.Enums.BeepStyle.NoBeep);
            }
            else if (e.KeyCode == Keys.Back)
            {
                text = resources.GetString("s_BackSpace") + " ";
                // A caret at 0 has no character to its left; this check also keeps the index below
                // from going negative.
                if (tbb.SelectionStart - 1 < 0)
                    return;
                text += tbb.Text[tbb.SelectionStart - 1];
                txtAcapitlet = new Text(text);
                if (wsService.settings.ActiveSpeech && wsService.settings.inEdit)
                    speakService.Speak(text, WinSpeechMessageTypeEnums.WORDORCHAR,
                        BeepStyle.NoBeep);
            }
        }

        /// <summary>
        /// Speaks or sounds each typed letter or digit. The mode flags are checked in the order
        /// inChar, inSoundF, inSoundM, so the first one set wins.
        /// </summary>
        private void txtCaption_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (wsService == null)
                return;

            // With braille on, digits pass when UseNumberChars allows them, and so does the space.
            // Every other character is swallowed because the braille KeyUp path inserts the
            // composed character itself.
            if (braille != null)
            {
                if (braille.UseNumberChars && braille.IsNumberChar(e.KeyChar))
                    return;
                else if (e.KeyChar != ' ')
                    e.Handled = true;
            }
            else
            {
                TextBoxBase tbb = (TextBoxBase)sender;

                // If speech is running and may not be interrupted, the keystroke is dropped
                // instead of typed.
                if (!wsService.speechDone)
                {
                    if (!wsService.settings.allowBreakSpeech)
                    {
                        e.Handled = true;
                        return;
                    }						
                }

                Text txtAcapitlet = new Text("");
                // Only letters and digits get feedback, and only with ActiveSpeech on; everything
                // else is typed silently.
                if (!(char.IsLetterOrDigit(e.KeyChar) && wsService.settings.ActiveSpeech))
                    return;
                if (wsService.settings.inChar)
                {
                    speakService.Speak(e.KeyChar.ToString(), WinSpeechMessageTypeEnums.INCHAR, 
                        Fenvitra.WinSpeech.Enums.BeepStyle.NoBeep);
                }
                else if (wsService.settings.inSoundF)
                {
                    // For sound feedback the character is inserted by hand and the event marked
                    // handled, so the text box does not add it a second time. Refresh makes it
                    // appear before the sound starts.
                    int pos = tbb.SelectionStart;
                    tbb.Text = tbb.Text.Insert(pos, e.KeyChar.ToString());
                    tbb.SelectionStart = pos + 1;
                    tbb.Refresh();	//update Controls
                    e.Handled = true;

                    // Builds the sound file name for the typed character: 'a' gives
                    // FemaleSoundPath + "k_a.wav". For nl-BE the name is the code of the
                    // upper-case character instead, so 'a' gives "65.wav".
                    String textString = FemaleSoundPath + "k_" + e.KeyChar + ".wav";
                    if (language == "nl-BE")
                    {
                        int first = (int)(char.ToUpper(e.KeyChar));
                        textString = FemaleSoundPath + first.ToString() + ".wav";
                    }
                    // Stopping first makes each new key cut off the previous character's sound
                    // instead of waiting behind it.
                    wmPlayer.Ctlcontrols.stop();
                    wmPlayer.URL = textString;
                    wmPlayer.Ctlcontrols.play();
                }
                else if (wsService.settings.inSoundM)
                {
                    int pos = tbb.SelectionStart;
                    tbb.Text = tbb.Text.Insert(pos, e.KeyChar.ToString());
                    tbb.SelectionStart = pos + 1;
                    tbb.Refresh();	//update Controls
                    e.Handled = true;

                    // Male-voice counterpart with the "m_" prefix: 'b' gives MaleSoundPath +
                    // "m_b.wav", or "66.wav" for nl-BE.
                    String textString = MaleSoundPath + "m_" + e.KeyChar + ".wav";
                    if (language == "nl-BE")
                    {
                        int first = (int)(char.ToUpper(e.KeyChar));
                        textString = MaleSoundPath + first.ToString() + ".wav";
                    }
                    wmPlayer.Ctlcontrols.stop();
                    wmPlayer.URL = textString;
                    wmPlayer.Ctlcontrols.play();
                }
            }
        }

        /// <summary>
        /// Turns braille chords into characters, then handles navigation and command keys for a
        /// plain text box. These keys announce caret moves, read from the caret, jump to the start,
        /// close the form, focus RTBText and speak the word that Space completed.
        /// </summary>
        private void txtCaption_KeyUp(object sender, KeyEventArgs e)
        {
            if (wsService == null)
                return;

            TextBoxBase tbb = (TextBoxBase)sender;
            Text txtAcapitlet = null;

            if (braille != null)
            {
                if (braille.IsSpecialKey(e.KeyCode))
                {
                }
                else if (braille.IsInputChar(e.KeyCode))
                {
                    // braille.KeyUp returns 0 until a chord yields a character. A non-zero result
                    // replaces any selection and is inserted at the caret.
                    char c = braille.KeyUp(e.KeyCode);
                    if (c != 0)
                    {
                        int pos = tbb.SelectionStart;
                        tbb.Text = tbb.Text.Remove(pos, tbb.SelectionLength);
                        tbb.Text = tbb.Text.Insert(pos, c.ToString());
                        tbb.SelectionStart = pos + 1;
                        // Only letters are voiced here, and through wsService directly rather than
                        // speakService.
                        if (!(char.IsLetter(c) && wsService.settings.ActiveSpeech))
                            return;
                        if (wsService.settings.inChar)
                        {
                            wsService.Speak(c.ToString(), WinSpeechMessageTypeEnums.INCHAR,
                                BeepStyle.NoBeep);
                        }
                        else if (wsService.settings.inSoundF)
                        {
                            String textString = FemaleSoundPath + "k_" + c + ".wav";
                            if (language == "nl-BE")
                            {
                                int first = (int)(char.ToUpper(c));
                                textString = FemaleSoundPath + first.ToString() + ".wav";
                            }
                            wmPlayer.Ctlcontrols.stop();
                            wmPlayer.URL = textString;
                            wmPlayer.Ctlcontrols.play();
                        }
                        else if (wsService.settings.inSoundM)
                        {
                            String textString = MaleSoundPath + "m_" + c + ".wav";
                            if (language == "nl-BE")
                            {
                                int first = (int)(char.ToUpper(c));
                                textString = MaleSoundPath + first.ToString() + ".wav";
                            }
                            wmPlayer.Ctlcontrols.stop();
                            wmPlayer.URL = textString;
                            wmPlayer.Ctlcontrols.play();
                        }
                    }
                }
                // Every key-up in braille mode is marked handled once the chord has been
                // processed.
                e.Handled = true;
            }

            // Navigation speech is skipped while speech is running and may not be interrupted.
            if (!wsService.speechDone && !wsService.settings.allowBreakSpeech)
                return;

            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                    String str = "";
                    // At the end of the text there is no character under the caret, so the
                    // end-of-text message is spoken. A space, backslash or colon is replaced by
                    // its spoken name.
                    if (tbb.SelectionStart == tbb.TextLength)
                        str = resources.GetString("s_TxtEnd1");
                    else
                        str = tbb.Text[tbb.SelectionStart].ToString();
                    if (str == " ")
                        str = resources.GetString("s_Space");
                    else if (str == @"\")
                        str = resources.GetString("s_Slash");
                    else if (str == ":")
                        str = resources.GetString("s_Kolon");
                    if (wsService.settings.ActiveSpeech && wsService.settings.inMoveChar)
                        wsService.Speak(str, WinSpeechMessageTypeEnums.ONCHAR, BeepStyle.NoBeep);
                    break;
                case Keys.F4:
                case Keys.F8:
                    if (tbb.SelectionStart == tbb.TextLength)
                    {
                        speakService.Speak(resources.GetString("s_TxtEnd1"),
                            WinSpeechMessageTypeEnums.INFORMATION,
                            BeepStyle.FirstInList);
                    }
                    else
                    {
                        // Chooses how the rest of the text is read: block mode wins over sentence
                        // mode, and plain string reading is the fallback.
                        WinSpeechMessageTypeEnums speakType = WinSpeechMessageTypeEnums.READSTRING;
                        if (wsService.settings.inMoveBlockSentence)
                        {
                            speakType = WinSpeechMessageTypeEnums.READBLOCK;
                        }
                        else if (wsService.settings.inMoveSentence)
                        {
                            speakType = WinSpeechMessageTypeEnums.READSENTENCE;
                        }
                        speakService.Speak(tbb.Text.Substring(
                            tbb.SelectionStart), speakType, Fenvitra.WinSpeech.Enums.BeepStyle.FirstInList, false);
                    }	
                    break;
                case Keys.F1:
                    // The selection is cleared before moving, so the caret lands at 0 with nothing
                    // selected.
                    tbb.SelectionLength = 0;
                    tbb.SelectionStart = 0;
                    speakService.Speak(resources.GetString("s_TextStart"),
                        WinSpeechMessageTypeEnums.INFORMATION,
                        BeepStyle.FirstInList);
                    break;
                case Keys.F2:
                    // Closes the form directly; no note is built on this path.
                    this.Close();
                    break;
                case Keys.F5:
                    RTBText.Focus();
                    break;
                case Keys.Space:
                    // Speaks the word just finished, unless the text before the caret already ends
                    // in sentence punctuation. "Hello world" splits into ["Hello", "world"] and
                    // "world" is spoken, while "Hi." returns without speaking.
                    String text = tbb.Text.Substring(0, tbb.SelectionStart).Trim();
                    if (text.Length == 0)
                    {
                        return;
                    }
                    char[] sepsStoppSentence = new char[] { '.', '?', '!' };
                    if (Array.IndexOf(sepsStoppSentence, text[text.Length - 1]) != -1)
                    {
                        return;
                    }
                    char[] seps = new char[] { '.', '?', '!', ' ' };
                    string[] arr = text.Split(seps);
                    string textString = arr[arr.Length - 1];
                    if (wsService.settings.inWord)
                    {
                        txtAcapitlet = new Text(arr[arr.Length - 1]);
                        if (wsService.settings.ActiveSpeech)
                            speakService.Speak(textString, WinSpeechMessageTypeEnums.NAMEORTIME, 
                                BeepStyle.NoBeep);
                    }
                    break;
                case Keys.Up:
                    break;
                case Keys.F3:
                    break;
                case Keys.F6:
                    break;
                case Keys.F7:
                    break;
            }
        }

        /// <summary>
        /// First of three key stages for the note text. It stops speech, records whether the key is
        /// a keypad command, and records what Delete or Backspace will remove; RTBText_KeyPress and
        /// RTBText_KeyUp use both values.
        /// </summary>
        private void RTBText_KeyDown(object sender, KeyEventArgs e)
        {
            if (wsService == null)
                return;

            if (braille != null)
            {
                if (braille.IsSpecialKey(e.KeyCode))
                {
                }
                else if (braille.IsInputChar(e.KeyCode))
                    braille.KeyDown(e.KeyCode);
                else
                    e.Handled = true;
            }
            RichTextBox rtb = (RichTextBox)sender;
            // Every key in the note text silences ongoing speech, whatever allowBreakSpeech says.
            wsService.StopAll();

            // True only with inSpeakNumber on and a key from the numeric keypad or one of the four
            // operator keys. KeyPress uses it to drop the character that key would type.
            numkeyPressed = wsService.settings.inSpeakNumber &&
                ((e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) || e.KeyCode == Keys.Multiply ||
                 e.KeyCode == Keys.Add || e.KeyCode == Keys.Subtract || e.KeyCode == Keys.Divide);

            switch (e.KeyCode)
            {
                case Keys.Delete:
                    // Delete removes the character at the caret; at the end of the text there is
                    // none, which is recorded as '\0'.
                    if (rtb.SelectionStart < rtb.Text.Length)
                        charDeleted = rtb.Text[rtb.SelectionStart];
                    else
                        charDeleted = '\0';
                    break;
                case Keys.Back:
                    // Backspace removes the character left of the caret; at position 0 there is
                    // none.
                    if (rtb.SelectionStart - 1 >= 0)
                        charDeleted = rtb.Text[rtb.SelectionStart - 1];
                    else
                        charDeleted = '\0';
                    // For nl-BE, RTBText_KeyUp removes the character by hand, so the text box
                    // must not delete it as well.
                    if (language == "nl-BE")
                        e.SuppressKeyPress = true;
                    break;
            }
        }

        /// <summary>
        /// Middle key stage for RTBText. It waits for speech to end and drops characters produced
        /// by keypad command keys. Sentence punctuation is inserted by hand so the finished
        /// sentence can be read back, and other characters get speech or sound feedback.
        /// </summary>
        private void RTBText_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (wsService == null)
                return;

            if (braille != null)
            {
                if (braille.UseNumberChars && braille.IsNumberChar(e.KeyChar))
                    return;
                else if (e.KeyChar != ' ')
                    e.Handled = true;
            }
            else
            {
                RichTextBox rtb = (RichTextBox)sender;

                // After StopAll, messages are pumped until speechDone turns true, so new feedback
                // does not overlap the old. The loop ends only when wsService reports completion.
                if (!wsService.speechDone)
                {
                    wsService.StopAll();
                    while (!wsService.speechDone)
                    {
                        Application.DoEvents();
                    }

                }

                Text txtAcapitlet = new Text("");
                switch (e.KeyChar)
                {
                    case '*':
                    case '+':
                    case '-':
                    case '/':
                        // The operator typed by a keypad command key is discarded and the flag
                        // reset, so the key acts only as a command in RTBText_KeyUp.
                        if (numkeyPressed)
                        {
                            e.Handled = true;
                            numkeyPressed = false;
                            return;
                        }
                        break;
                    case '!':
                    case '.':
                    case '?':
                        // The punctuation mark is inserted by hand and the event handled, so the
                        // text already contains it when its last section is taken. Modified is set
                        // explicitly after the Text assignment.
                        int index = rtb.SelectionStart;
                        rtb.Text = rtb.Text.Insert(index, e.KeyChar.ToString());
                        rtb.Modified = true;
                        rtb.SelectionStart = index + 1;
                        index++;
                        e.Handled = true;
                        txtAcapitlet = new Text(rtb.Text.Substring(0, rtb.SelectionStart).Trim());
                        Section section = txtAcapitlet.GetLastSection();
                        // With inSentence the last section of the text is read; otherwise, with
                        // inWord, only the last word is spoken.
                        if (wsService.settings.ActiveSpeech && wsService.settings.inSentence && section != null)
                            speakService.Speak(section.GetSectionText(), WinSpeechMessageTypeEnums.READLATESTSENTENCE,
                                Fenvitra.WinSpeech.Enums.BeepStyle.NoBeep);
                        else if (wsService.settings.ActiveSpeech && wsService.settings.inWord && section != null)
                        {
                            char[] seps = new char[] { '.', '?', '!', ' ', '\n' };
                            string[] arr = rtb.Text.Substring(0, rtb.SelectionStart).Trim().Split(seps);
                            // Walks back over empty entries left by trailing separators. "Go
                            // home." splits into ["Go", "home", ""], so i starts at 2, finds "",
                            // and then takes "home".
                            if (arr.Length > 0)
                            {
                                int i = arr.Length - 1;
                                string t = arr[i];
                                i--;
                                while (t.Trim() == "" && i >= 0)
                                {
                                    t = arr[i];
                                    i--;
                                }
                                speakService.Speak(t, WinSpeechMessageTypeEnums.NAMEORTIME, 
                                    Fenvitra.WinSpeech.Enums.BeepStyle.NoBeep);
                            }
                        }
                        return;
                    case ',':
                        break;
                }

                // A digit typed by a keypad key that acts as a command is dropped as well.
                if (char.IsDigit(e.KeyChar) && numkeyPressed)
                {
                    e.Handled = true;
                    numkeyPressed = false;
                    return;
                }
                String seps2 = "+-*/";
                // Feedback is given for commas, for operators, and for letters and digits when
                // ActiveSpeech is on. A comma or operator passes this check even with ActiveSpeech
                // off.
                if (!(e.KeyChar == ',' || (char.IsLetterOrDigit(e.KeyChar) && wsService.settings.ActiveSpeech) ||
                    seps2.IndexOf(e.KeyChar) != -1))
                    return;
                if (wsService.settings.inChar)
                {
                    string text = "";
                    // Upper-case letters get the s_Big prefix and a comma is replaced by its name.
                    // The whole resulting string is then spoken in upper case.
                    if (char.IsUpper(e.KeyChar))
                        text = resources.GetString("s_Big") + " ";
                    text += e.KeyChar.ToString();
                    if (e.KeyChar == ',')
                        text = resources.GetString("s_Comma");
                    speakService.Speak(text.ToUpper(), WinSpeechMessageTypeEnums.INCHAR,
                        BeepStyle.NoBeep);
                }
                else if (wsService.settings.inSoundF)
                {
                    // As in txtCaption_KeyPress, the character is inserted by hand before its
                    // sound plays, with the same "k_"/"m_" prefixes and nl-BE code names.
                    int pos = rtb.SelectionStart;
                    rtb.Text = rtb.Text.Insert(pos, e.KeyChar.ToString());
                    rtb.SelectionStart = pos + 1;
                    rtb.Refresh();	//update Controls
                    e.Handled = true;
                    String textString = FemaleSoundPath + "k_" + e.KeyChar + ".wav";
                    if (language == "nl-BE")
                    {
                        int first = (int)(char.ToUpper(e.KeyChar));
                        textString = FemaleSoundPath + first.ToString() + ".wav";
                    }
                    wmPlayer.Ctlcontrols.stop();
                    wmPlayer.URL = textString;
                    wmPlayer.Ctlcontrols.play();
                }
                else if (wsService.settings.inSoundM)
                {
                    int pos = rtb.SelectionStart;
                    rtb.Text = rtb.Text.Insert(pos, e.KeyChar.ToString());
                    rtb.SelectionStart = pos + 1;
                    rtb.Refresh();	//update Controls
                    e.Handled = true;
                    String textString = MaleSoundPath + "m_" + e.KeyChar + ".wav";
                    if (language == "nl-BE")
                    {
                        int first = (int)(char.ToUpper(e.KeyChar));
                        textString = MaleSoundPath + first.ToString() + ".wav";
                    }
                    wmPlayer.Ctlcontrols.stop();
                    wmPlayer.URL = textString;
                    wmPlayer.Ctlcontrols.play();
                }
            }
        }

        /// <summary>
        /// Last key stage for RTBText. It completes braille chords, then acts on navigation and
        /// command keys after the text box has moved the caret or changed the text. Ctrl
        /// combinations read lines, words or the rest of the text. Plain keys announce deletions,
        /// characters, words and lines, and the numeric keypad adds command keys when inSpeakNumber
        /// is on.
        /// </summary>
        private void RTBText_KeyUp(object sender, KeyEventArgs e)
        {
            if (wsService == null)
                return;

            RichTextBox rtb = (RichTextBox)sender;
            Text txtAcapitlet = null;

            if (braille != null)
            {
                if (braille.IsSpecialKey(e.KeyCode))
                {
                }
                else if (braille.IsInputChar(e.KeyCode))
                {
                    char c = braille.KeyUp(e.KeyCode);
                    if (c != 0)
                    {
                        int pos = rtb.SelectionStart;
                        rtb.Text = rtb.Text.Remove(pos, rtb.SelectionLength);
                        rtb.Text = rtb.Text.Insert(pos, c.ToString());
                        rtb.SelectionStart = pos + 1;

                        // Sentence punctuation from a braille chord reads back the sentence just
                        // finished instead of the character.
                        switch (c)
                        {
                            case '!':
                            case '.':
                            case '?':
                                txtAcapitlet = new Text(rtb.Text.Substring(0, rtb.SelectionStart).Trim());
                                Section section = txtAcapitlet.GetLastSection();
                                if (wsService.settings.ActiveSpeech && wsService.settings.inSentence && section != null)
                                {
                                    wsService.Speak(section.GetSectionText(),
                                        WinSpeechMessageTypeEnums.READLATESTSENTENCE, BeepStyle.NoBeep);
                                }
                                return;
                        }
                        if (!(char.IsLetter(c) && wsService.settings.ActiveSpeech))
                            return;
                        if (wsService.settings.inChar)
                        {
                            wsService.Speak(c.ToString(), WinSpeechMessageTypeEnums.INCHAR,
                                BeepStyle.NoBeep);
                        }
                        else if (wsService.settings.inSoundF)
                        {
                            String textString = FemaleSoundPath + "k_" + c + ".wav";
                            if (language == "nl-BE")
                            {
                                int first = (int)(char.ToUpper(c));
                                textString = FemaleSoundPath + first.ToString() + ".wav";
                            }
                            wmPlayer.Ctlcontrols.stop();
                            wmPlayer.URL = textString;
                            wmPlayer.Ctlcontrols.play();
                        }
                        else if (wsService.settings.inSoundM)
                        {
                            String textString = MaleSoundPath + "m_" + c + ".wav";
                            if (language == "nl-BE")
                            {
                                int first = (int)(char.ToUpper(c));
                                textString = MaleSoundPath + first.ToString() + ".wav";
                            }
                            wmPlayer.Ctlcontrols.stop();
                            wmPlayer.URL = textString;
                            wmPlayer.Ctlcontrols.play();
                        }
                    }
                }
                e.Handled = true;
            }

            // With Ctrl held, the text box has already moved by line or word, so the handler reads
            // what the caret now sits on.
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.Up:
                    case Keys.Down:
                        // Rows are always read with the first voice.
                        ChangeVoice(true);
                        string line = GetLine(rtb);
                        if (wsService.settings.ActiveSpeech && wsService.settings.inMoveRow)
                            wsService.Speak(line, WinSpeechMessageTypeEnums.READROW,
                                BeepStyle.NoBeep, true);
                        break;
                    case Keys.Left:
                    case Keys.Right:
                        string str = "";
                        // The next section of text after the caret gives the word length. If the
                        // word would reach past the end of the text, nothing is spoken.
                        if (rtb.SelectionStart == rtb.TextLength)
                            str = resources.GetString("s_TxtEnd1");
                        else
                            str = rtb.Text.Substring(rtb.SelectionStart);
                        txtAcapitlet = new Text(str);
                        Section section = txtAcapitlet.GetNextSection();
                        if (section == null)
                            return;
                        int length = section.getWordLength();
                        if (rtb.SelectionStart + length > rtb.Text.Length)
                        {
                            break;
                        }
                        txtAcapitlet = new Text(rtb.Text.Substring(rtb.SelectionStart, length));
                        WinSpeechMessageTypeEnums speakType = WinSpeechMessageTypeEnums.READWORDORCHAR;
                        // In block-word mode the word is selected while it is spoken; the
                        // selection is cleared again after the call.
                        if (wsService.settings.inMoveBlockWord)
                        {
                            speakType = WinSpeechMessageTypeEnums.READBOLDWORDORCHAR;
                            rtb.SelectionLength = length;
                        }
                        else
                            rtb.SelectionLength = 0;
                        if (wsService.settings.ActiveSpeech)
                            wsService.Speak(rtb.Text.Substring(
                                rtb.SelectionStart, length), speakType,
                                BeepStyle.NoBeep);
                        rtb.SelectionLength = 0;
                        break;
                    case Keys.F4:
                    case Keys.F8:
                        // speakType was declared in the Ctrl+Left/Right case above; C# lets later
                        // cases of the same switch assign it.
                        speakType = WinSpeechMessageTypeEnums.READSTRING;
                        if (wsService.settings.inMoveBlockSentence)
                        {
                            speakType = WinSpeechMessageTypeEnums.READBLOCK;
                        }
                        else if (wsService.settings.inMoveSentence)
                        {
                            speakType = WinSpeechMessageTypeEnums.READSENTENCE;
                        }
                        if (wsService.settings.ActiveSpeech)
                        {
                            speakService.SpeakText(rtb,
                            rtb.SelectionStart, speakType, Fenvitra.WinSpeech.Enums.BeepStyle.FirstInList, true);
                        }
                        
                        break;
                }
            }
            else
            {
                // Shift combinations produce no speech.
                if (e.Shift)
                {
                    return;
                }
                switch (e.KeyCode)
                {
                    case Keys.Delete:
                        // charDeleted was captured by RTBText_KeyDown; '\0' means the key removed
                        // nothing.
                        if (charDeleted == '\0')
                            return;
                        String text = "";
                        // For nl-BE, a fixed sound file plays first. A file named by the code of
                        // the deleted character is then appended to the player's playlist, so the
                        // two play one after the other.
                        if (language == "nl-BE")
                        {
                            if (wsService.settings.inSoundF)
                            {
                                text = FemaleSoundPath + "8.wav";
                                wmPlayer.Ctlcontrols.stop();
                                wmPlayer.URL = text;
                                wmPlayer.Ctlcontrols.play();
                                // Deleting 'x' appends the file "88.wav", the code of 'X'.
                                int first = (int)(char.ToUpper(charDeleted));
                                text = FemaleSoundPath + first.ToString() + ".wav";
                                wmPlayer.currentPlaylist.appendItem(wmPlayer.newMedia(text));
                            }
                            else
                            {
                                text = MaleSoundPath + "8.wav";
                                wmPlayer.Ctlcontrols.stop();
                                wmPlayer.URL = text;
                                wmPlayer.Ctlcontrols.play();
                                int first = (int)(char.ToUpper(charDeleted));
                                text = MaleSoundPath + first.ToString() + ".wav";
                                wmPlayer.currentPlaylist.appendItem(wmPlayer.newMedia(text));
                            }
                        }
                        else
                        {
                            // Other languages speak s_Del followed by the character, with names
                            // for space, period, exclamation mark and question mark. With a
                            // selection the literal "Stycke" is used.
                            text = resources.GetString("s_Del") + " ";
                            String ch = charDeleted.ToString();
                            if (rtb.SelectionLength > 0)
                                ch = "Stycke";
                            if (ch == " ")
                                text += resources.GetString("s_Space");
                            else if (ch == ".")
                                text += resources.GetString("s_Period");
                            else if (ch == "!")
                                text += resources.GetString("s_Emark");
                            else if (ch == "?")
                                text += resources.GetString("s_QMark");
                            else
                                text += ch;
                            if (wsService.settings.ActiveSpeech && wsService.settings.inEdit)
                                speakService.Speak(text, WinSpeechMessageTypeEnums.WORDORCHAR,
                                    Fenvitra.WinSpeech.Enums.BeepStyle.NoBeep);
                        }
                        break;
                    case Keys.Back:
                        // Backspace mirrors Delete, with s_BackSpace as the spoken prefix.
                        if (charDeleted == '\0')
                            return;
                        text = "";
                        if (language == "nl-BE")
                        {
                            if (wsService.settings.inSoundF)
                            {
                                text = FemaleSoundPath + "8.wav";
                                wmPlayer.Ctlcontrols.stop();
                                wmPlayer.URL = text;
                                wmPlayer.Ctlcontrols.play();
                                int first = (int)(char.ToUpper(charDeleted));
                                text = FemaleSoundPath + first.ToString() + ".wav";
                                wmPlayer.currentPlaylist.appendItem(wmPlayer.newMedia(text));
                            }
                            else
                            {
                                text = MaleSoundPath + "8.wav";
                                wmPlayer.Ctlcontrols.stop();
                                wmPlayer.URL = text;
                                wmPlayer.Ctlcontrols.play();
                                int first = (int)(char.ToUpper(charDeleted));
                                text = MaleSoundPath + first.ToString() + ".wav";
                                wmPlayer.currentPlaylist.appendItem(wmPlayer.newMedia(text));
                            }
                            // For nl-BE the backspace is carried out here by hand (RTBText_KeyDown
                            // kept the text box from doing it). This relies on the caret being past
                            // 0, which the '\0' check above ensures.
                            int pos = rtb.SelectionStart - 1;
                            rtb.Text = rtb.Text.Remove(pos, 1);
                            rtb.SelectionStart = pos;
                            e.Handled = true;
                        }
                        else
                        {
                            // Unlike Delete, the Backspace announcement does not check for a
                            // selection.
                            text = resources.GetString("s_BackSpace") + " ";
                            String ch = charDeleted.ToString();
                            if (ch == " ")
                                text += resources.GetString("s_Space");
                            else if (ch == ".")
                                text += resources.GetString("s_Period");
                            else if (ch == "!")
                                text += resources.GetString("s_Emark");
                            else if (ch == "?")
                                text += resources.GetString("s_QMark");
                            else
                                text += ch;
                            if (wsService.settings.ActiveSpeech && wsService.settings.inEdit)
                                speakService.Speak(text, WinSpeechMessageTypeEnums.WORDORCHAR,
                                    Fenvitra.WinSpeech.Enums.BeepStyle.NoBeep);
                        }
                        break;
                    case Keys.Up:
                    case Keys.Down:
                        // After Up or Down the caret is on a new row, which is read with the first
                        // voice.
                        ChangeVoice(true);
                        string line = GetLine(rtb);
                        if (wsService.settings.ActiveSpeech && wsService.settings.inMoveRow)
                            wsService.Speak(line, WinSpeechMessageTypeEnums.READROW,
                                BeepStyle.NoBeep, true);
                        break;
                    case Keys.Left:
                    case Keys.Right:
                    case Keys.NumPad1:
                    case Keys.NumPad2:
                    case Keys.NumPad3:
                        // NumPad1 to NumPad3 work only with inSpeakNumber on. NumPad1 and NumPad3
                        // move the caret one character left or right and NumPad2 keeps it; all
                        // three then announce the character at the caret, as the arrow keys do.
                        if (e.KeyCode != Keys.Left && e.KeyCode != Keys.Right)
                            if (!wsService.settings.inSpeakNumber)
                                return;
                        if (e.KeyCode == Keys.NumPad1 && rtb.SelectionStart > 0)
                            rtb.SelectionStart -= 1;
                        else if (e.KeyCode == Keys.NumPad3)
                            rtb.SelectionStart += 1;
                        if (rtb.SelectionStart == rtb.TextLength)
                            text = resources.GetString("s_TxtEnd1");
                        else
                            text = rtb.Text[rtb.SelectionStart].ToString();
                        if (text == " ")
                            text = resources.GetString("s_Space");
                        else if (text == @"\")
                            text = resources.GetString("s_Slash");
                        else if (text == ":")
                            text = resources.GetString("s_Kolon");
                        if (wsService.settings.ActiveSpeech && wsService.settings.inMoveChar)
                            wsService.Speak(text, WinSpeechMessageTypeEnums.ONCHAR, BeepStyle.NoBeep);
                        break;
                    case Keys.Multiply:
                        // Keypad * reads from the caret, with the same read-mode priority as
                        // Ctrl+F4.
                        if (!wsService.settings.inSpeakNumber)
                            return;
                        WinSpeechMessageTypeEnums speakType = WinSpeechMessageTypeEnums.READSTRING;
                        if (wsService.settings.inMoveBlockSentence)
                        {
                            speakType = WinSpeechMessageTypeEnums.READBLOCK;
                        }
                        else if (wsService.settings.inMoveSentence)
                        {
                            speakType = WinSpeechMessageTypeEnums.READSENTENCE;
                        }
                        if (wsService.settings.ActiveSpeech)
                        {
                            speakService.SpeakText(rtb,
                                rtb.SelectionStart, speakType, Fenvitra.WinSpeech.Enums.BeepStyle.FirstInList, true);
                        }
                        break;
                    case Keys.Subtract:
                        if (!wsService.settings.inSpeakNumber)
                            return;
                        // Moves the caret to the start of the current sentence: one past the last
                        // terminator before SelectionStart - 1. "Hi. Yo" with the caret at 6
                        // searches "Hi. Y", finds '.' at 2 and moves to 3. With no terminator
                        // LastIndexOfAny gives -1, so the caret goes to 0.
                        if (RTBText.SelectionStart <= 0)
                        {
                            speakService.Speak(resources.GetString("s_TextStart"), WinSpeechMessageTypeEnums.INFORMATION,
                                BeepStyle.FirstInList);
                        }
                        else
                        {
                            int index;
                            char[] seps = new char[] { '.', '!', '?' };
                            index = RTBText.Text.Substring(0, RTBText.SelectionStart - 1).LastIndexOfAny(seps) + 1;
                            if (index == -1)
                                RTBText.SelectionStart = 0;
                            else
                                RTBText.SelectionStart = index;
                            speakService.Speak(resources.GetString("s_MoveBack"), WinSpeechMessageTypeEnums.INFORMATION,
                                  BeepStyle.FirstInList);
                        }
                        break;
                    case Keys.F3:
                        // Repeats the latest announcement kept by speakService.
                        speakService.SpeakLatest();
                        break;
                    case Keys.Add:
                    case Keys.F4:
                    case Keys.F8:
                        // Keypad + needs inSpeakNumber, while F4 and F8 always work. At the end of
                        // the text only the end message is spoken.
                        if (e.KeyCode == Keys.Add)
                            if (!wsService.settings.inSpeakNumber)
                                return;
                        if (rtb.SelectionStart == rtb.TextLength)
                        {
                            speakService.Speak(resources.GetString("s_TxtEnd1"),
                                WinSpeechMessageTypeEnums.INFORMATION,
                                BeepStyle.NoBeep);
                        }
                        else
                        {
                            speakType = WinSpeechMessageTypeEnums.READSTRING;
                            if (wsService.settings.inMoveBlockSentence)
                            {
                                speakType = WinSpeechMessageTypeEnums.READBLOCK;
                            }
                            else if (wsService.settings.inMoveSentence)
                            {
                                speakType = WinSpeechMessageTypeEnums.READSENTENCE;
                            }
                            // This call reads RTBText rather than the sender and passes false as
                            // its last argument, where the Ctrl+F4/F8 path passes true.
                            speakService.SpeakText(RTBText,
                            RTBText.SelectionStart, speakType, Fenvitra.WinSpeech.Enums.BeepStyle.FirstInList, false);
                        }
                        break;
                    case Keys.F1:
                        ChangeVoice(true);
                        rtb.SelectionStart = 0;
                        speakService.Speak(resources.GetString("s_TextStart"),
                            WinSpeechMessageTypeEnums.INFORMATION,
                            BeepStyle.FirstInList);
                        break;
                    case Keys.F2:
                        ChangeVoice(true);
                        // btnCancel's DialogResult is Cancel, so PerformClick closes the dialog
                        // with that result.
                        btnCancel.PerformClick();
                        break;
                    case Keys.Enter:
                    case Keys.Space:
                        // For nl-BE a fixed sound file is played. Other languages speak the word
                        // just completed, as in the Space case of txtCaption_KeyUp, but here
                        // newlines also split words.
                        if (language == "nl-BE")
                        {
                            if (wsService.settings.inSoundF)
                            {
                                text = FemaleSoundPath + "32.wav";
                                wmPlayer.Ctlcontrols.stop();
                                wmPlayer.URL = text;
                                wmPlayer.Ctlcontrols.play();
                            }
                            else
                            {
                                text = MaleSoundPath + "32.wav";
                                wmPlayer.Ctlcontrols.stop();
                                wmPlayer.URL = text;
                                wmPlayer.Ctlcontrols.play();
                            }
                        }
                        else
                        {
                            text = rtb.Text.Substring(0, rtb.SelectionStart).Trim();
                            if (text.Length == 0)
                            {
                                return;
                            }
                            char[] sepsStopSentence = new char[] { '.', '?', '!' };
                            if (Array.IndexOf(sepsStopSentence, text[text.Length - 1]) != -1)
                            {
                                return;
                            }
                            char[] seps = new char[] { '.', '?', '!', ' ', '\n' };
                            string[] arr = text.Split(seps);
                            string textString = arr[arr.Length - 1];

                            if (wsService.settings.inWord)
                            {
                                txtAcapitlet = new Text(arr[arr.Length - 1]);
                                if (wsService.settings.ActiveSpeech)
                                    speakService.Speak(textString, WinSpeechMessageTypeEnums.NAMEORTIME, 
                                        Fenvitra.WinSpeech.Enums.BeepStyle.NoBeep);
                            }
                        }
                        break;
                    case Keys.F5:
                        ChangeVoice(true);
                        // F5 submits the note just as clicking OK does.
                        btnOK_MouseClick(btnOK, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                        break;
                    case Keys.F12:
                        {
                            // Toggles between the two voices and records the switch in the text.
                            // "\\" is inserted when returning to voice one and "//" when switching
                            // to voice two, the latter only if voice2 is configured. The caret
                            // then moves two characters on.
                            string addText = "";
                            if (wsService.SecondVoiceActive)
                            {
                                ChangeVoice(true);
                                addText = @"\\";
                            }
                            else if (wsService.settings.voice2.Trim() != "")
                            {
                                ChangeVoice(false);
                                addText = @"//";
                            }
                            int index = RTBText.SelectionStart;
                            RTBText.Text = RTBText.Text.Insert(index, addText);
                            RTBText.SelectionStart = index + 2;
                        }
                        break;
                    case Keys.NumPad0:
                        if (!wsService.settings.inSpeakNumber)
                            return;
                        {
                            // Spells the word around the caret. It runs from just after the last
                            // space before the caret (0 if none, since -1 + 1 = 0) to the next
                            // space after it, or to the end. "abc def" with the caret at 5 gives
                            // i1 = 4, i2 = 7, s = "def" and h = "d e f ".
                            int i1 = rtb.Text.Substring(0, rtb.SelectionStart).LastIndexOf(' ') + 1;
                            if (i1 == -1)
                                i1 = 0;
                            int i2 = rtb.Text.Substring(rtb.SelectionStart).IndexOf(' ');
                            if (i2 == -1)
                                i2 = rtb.Text.Length;
                            else
                                i2 += rtb.SelectionStart;
                            string s = rtb.Text.Substring(i1, i2 - i1);
                            string h = "";
                            for (int i = 0; i < s.Length; i++)
                                h += s[i] + " ";
                            speakService.Speak(h, WinSpeechMessageTypeEnums.READWORDINCHARS, Fenvitra.WinSpeech.Enums.BeepStyle.FirstInList);
                        }
                        break;
                    case Keys.NumPad4:
                    case Keys.NumPad5:
                    case Keys.NumPad6:
                        if (!wsService.settings.inSpeakNumber)
                            return;
                        if (e.KeyCode == Keys.NumPad4)
                        {
                            // Moves to the previous word start; if the caret is already at a word
                            // start, the search repeats before it. "ab cd" with the caret at 3
                            // first finds 3 itself, then searches "ab", finds no space and lands
                            // at 0.
                            int i1 = rtb.Text.Substring(0, rtb.SelectionStart).LastIndexOf(' ') + 1;
                            if (i1 == -1)
                                i1 = 0;
                            while (i1 == rtb.SelectionStart && i1 != 0)
                            {
                                i1 = rtb.Text.Substring(0, i1 - 1).LastIndexOf(' ') + 1;
                                if (i1 == -1)
                                    i1 = 0;
                            }
                            rtb.SelectionStart = i1;
                        }
                        else if (e.KeyCode == Keys.NumPad6)
                        {
                            // Moves just past the next space after the caret, or to the end of the
                            // text if there is none. NumPad5 leaves the caret where it is.
                            int i1 = rtb.Text.Substring(rtb.SelectionStart).IndexOf(' ');
                            if (i1 == -1)
                                i1 = rtb.Text.Length;
                            else
                                i1 += rtb.SelectionStart + 1;
                            rtb.SelectionStart = i1;
                        }
                        if (rtb.SelectionStart == rtb.TextLength)
                            text = resources.GetString("s_TxtEnd1");
                        else
                            text = rtb.Text.Substring(rtb.SelectionStart);
                        txtAcapitlet = new Text(text);
                        Section section = txtAcapitlet.GetNextSection();
                        if (section == null)
                            return;
                        int length = section.getWordLength();
                        if (rtb.SelectionStart + length > rtb.Text.Length)
                        {
                            break;
                        }
                        txtAcapitlet = new Text(rtb.Text.Substring(rtb.SelectionStart, length));
                        speakType = WinSpeechMessageTypeEnums.READWORDORCHAR;
                        if (wsService.settings.inMoveBlockWord)
                        {
                            speakType = WinSpeechMessageTypeEnums.READBOLDWORDORCHAR;
                            rtb.SelectionLength = length;
                        }
                        else
                            rtb.SelectionLength = 0;
                        if (wsService.settings.ActiveSpeech)
                            wsService.Speak(rtb.Text.Substring(
                                rtb.SelectionStart, length), speakType,
                                BeepStyle.NoBeep);
                        // Waits until the word has been spoken before clearing the selection, so a
                        // block-mode highlight stays visible while it is read.
                        while (!wsService.speechDone)
                        {
                            Application.DoEvents();
                        }
                        rtb.SelectionLength = 0;
                        break;
                    case Keys.NumPad7:
                    case Keys.NumPad8:
                    case Keys.NumPad9:
                        if (!wsService.settings.inSpeakNumber)
                            return;
                        ChangeVoice(true);
                        line = GetLine(rtb);
                        // NumPad8 reads the whole row, NumPad7 the part left of the caret and
                        // NumPad9 the part from the caret on.
                        if (e.KeyCode == Keys.NumPad7)
                            line = GetLineLeftOfIndex(rtb, rtb.SelectionStart);
                        else if (e.KeyCode == Keys.NumPad9)
                            line = Utilities.GetLineRightOfIndex(rtb, rtb.SelectionStart);
                        if (wsService.settings.ActiveSpeech && wsService.settings.inMoveRow)
                            wsService.Speak(line, WinSpeechMessageTypeEnums.READROW,
                                BeepStyle.NoBeep, true);
                        break;
                }
            }
        }

        #endregion WinSpeech IN EDIT

        /// <summary>
        /// Yearly repeat is the only style that enables the birthday and name fields; checking it
        /// also turns on cbShowAutomatic. Choosing another style disables those fields, but their
        /// values stay, and btnOK_MouseClick reads them either way.
        /// </summary>
        private void RBYearly_CheckedChanged(object sender, EventArgs e)
        {
            if(RBYearly.Checked)
                cbShowAutomatic.Checked = true;
            lblName.Enabled = txtName.Enabled = cbBirthDay.Enabled = nudBirthday.Enabled = RBYearly.Checked;
        }

        /// <summary>
        /// Starts the program at AudioRecorderPath maximized, with its own folder as working
        /// directory. If no file exists there, nothing happens.
        /// </summary>
        private void btnRecord_Click(object sender, EventArgs e)
        {
            String cmd = AudioRecorderPath;
            if(!File.Exists(cmd))
                return;
            ProcessStartInfo si = new ProcessStartInfo();
            si.FileName = cmd;
            si.Arguments = "";
            si.WindowStyle = ProcessWindowStyle.Maximized;
            FileInfo fi = new FileInfo(cmd);
            si.WorkingDirectory = fi.DirectoryName;
            Process.Start(si);
        }

        /// <summary>
        /// KeyPreview is on, so this sees every key before the focused control does and stops all
        /// speech first.
        /// </summary>
        private void frmNewN_KeyDown(object sender, KeyEventArgs e)
        {
            if (wsService == null)
                return; 
            
			wsService.StopAll();
        }

        /// <summary>
        /// Form-level shortcuts that run after the control's own handling: Escape cancels, and
        /// Enter submits only when btnOK has focus.
        /// </summary>
        private void frmNewN_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    btnCancel.PerformClick();
                    break;
                case Keys.Enter:
                    if (this.ActiveControl == btnOK)
                        btnOK_MouseClick(btnOK, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    break;
            }
        }

        /// <summary>
        /// Empty; btnCancel's DialogResult of Cancel closes the dialog by itself.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        #region Messages
        /// <summary>
        /// Puts the mouse pointer at the centre of a control, converting its client coordinates to
        /// screen coordinates. A 106 x 29 button gives the client point (53, 14).
        /// </summary>
        private static void MoveMouseCursor(Control ctrl)
        {
            Point p = ctrl.Location;
            p.X = ctrl.Width / 2;
            p.Y = ctrl.Height / 2;
            Cursor.Position = ctrl.PointToScreen(p);
        }
        #endregion

        #region Mouse
        /// <summary>
        /// The mouse pointer follows focus to the focused control, but only while a speech service
        /// is present.
        /// </summary>
        private void ControlEnter(object sender, EventArgs e)
        {
            if (wsService == null)
                return;

            MoveMouseCursor(ActiveControl);
        }
        /// <summary>
        /// Speaks a description of the focused control, not of the one under the pointer. Radio
        /// buttons are prefixed with s_Repeat2, and the media buttons and RTBText use their own
        /// resource texts instead of their captions.
        /// </summary>
        private void ControlMouseHover(object sender, EventArgs e)
        {
            if (wsService == null)
                return;

            if (!wsService.speechDone)
            {
                wsService.StopAll();
            }
            string text = "";
            if (ActiveControl is RadioButton)
                text += resources.GetString("s_Repeat2");
            text += ActiveControl.Text;
            if (ActiveControl == btnWAV)
                text = resources.GetString("s_AddWAV");
            if (ActiveControl == btnInsertPicturebook)
                text = resources.GetString("s_PbkIns");
            if (ActiveControl == btnMP3)
                text = resources.GetString("s_AddMP3");
            if (ActiveControl == RTBText)
                text = resources.GetString("s_TxtWin");
            speakService.Speak(text, WinSpeechMessageTypeEnums.INFORMATION,
                BeepStyle.NoBeep);
        }

        /// <summary>
        /// Any mouse press silences speech that is still running.
        /// </summary>
        private void ControlMouseDown(object sender, MouseEventArgs e)
        {
            if (wsService == null)
                return;

            if (!wsService.speechDone)
            {
                wsService.StopAll();
            }
        }

        // Helper solution to prevent NullPointerException
        private void ControlMouseEnter(object sender, EventArgs e)
        {
            // Moving the pointer onto a control silences speech that is still running.
            if (wsService == null)
                return;

            if (!wsService.speechDone)
            {
                wsService.StopAll();
            }
        }
        #endregion Mouse

        /// <summary>
        /// Get the file refrerred to in the text field,
        /// if it is is outside Lantaro then move it there
        /// </summary>
        /// <param name="file">the file in the text object</param>
        /// <param name="format">valid file types in the file dialog</param>
        /// <returns>the possibly new file</returns>
        private FileInfo GetLantaroFileInfo(FileInfo file, string path, string format)
        {
            // A file counts as inside when the base path appears anywhere in its folder, ignoring
            // case, or equals it. Otherwise the user may copy it into the base folder; the copy
            // keeps the original extension and overwrites an existing file. Saving "cat.png" as
            // "kitty.jpg" gives "kitty.png". Answering No or cancelling the save dialog returns
            // the original file.
            String dir = file.DirectoryName;
            if (file.DirectoryName[file.DirectoryName.Length - 1] != '\\')
                dir += @"\";
            if (dir.IndexOf(path, StringComparison.CurrentCultureIgnoreCase) == -1 &&
                string.Compare(dir, path, true) != 0)
            {
                if (MessageBox.Show(resources.GetString("s_TheFileIsOutsideLantaro"),
                    resources.GetString("s_Msge"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.InitialDirectory = path;
                    sfd.Filter = format;
                    sfd.FileName = file.Name;
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        Cursor temp = Cursor.Current;
                        Cursor.Current = Cursors.WaitCursor;
                        string newFileName = sfd.FileName.Substring(
                            0, sfd.FileName.LastIndexOf('.')) + file.Extension;
                        FileInfo newFile = new FileInfo(newFileName);
                        File.Copy(file.FullName, newFileName, true);
                        Cursor.Current = temp;
                        return newFile;
                    }
                }
            }
            return file;
        }

        /// <summary>
        /// Inserts a marker for a chosen picture book into RTBText at its current caret, after
        /// GetLantaroFileInfo may have copied the file into PictureBookFilePath. Unlike the sound
        /// markers, the name is cut at its first dot ("book.v2.pbk" gives "book"), and the marker
        /// has its own character after the bracket.
        /// </summary>
        private void btnInsertPicturebook_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.FileName = "";
            ofd.InitialDirectory = PictureBookFilePath;
            ofd.Filter = resources.GetString("s_NewPicturebookFormat");
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                int textBoxPos = RTBText.SelectionStart;
                FileInfo file = new FileInfo(ofd.FileName);
                file = GetLantaroFileInfo(file, PictureBookFilePath, resources.GetString("s_NewPicturebookFormat"));
                String dir = file.DirectoryName;
                if (file.DirectoryName[file.DirectoryName.Length - 1] != '\\')
                    dir += @"\";
                dir = Utilities.GetShortDirectory(dir, PictureBookFilePath);
                String toInsert = "[\xB9" + dir + file.Name.Substring(0, file.Name.IndexOf('.')) + "]";
                RTBText.Text = RTBText.Text.Insert(textBoxPos, toInsert);
                RTBText.SelectionStart = textBoxPos + toInsert.Length;
            }
        }

        /// <summary>
        /// Empty; the repeat style is read from the radio buttons only when the note is built.
        /// </summary>
        private void RBDaily_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Empty; the birthday state is read only when the note is built.
        /// </summary>
        private void cbBirthDay_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Validates the input, builds a new Note from the controls and closes with OK. Empty text
        /// is rejected unless the birthday box is checked. The message adds s_InfoWrong for every
        /// language except "fi".
        /// </summary>
        private void btnOK_MouseClick(object sender, MouseEventArgs e)
        {
            if (!cbBirthDay.Checked)
            {
                if (RTBText.Text.Trim() == "")
                {
                    CustomMessageBox2 cmb = new CustomMessageBox2(resources, language, wsService);
                    if (language == "fi")
                    {
                        cmb.ShowDialog(resources.GetString("s_CouldNotAddTask"),
                            CustomMessageBox2.CustomMessageBoxButtons.OK);
                    }
                    else
                    {
                        cmb.ShowDialog(resources.GetString("s_CouldNotAddTask") + ", " + resources.GetString("s_InfoWrong"),
                            CustomMessageBox2.CustomMessageBoxButtons.OK);
                    }
                    return;
                }
            }
            // Every note built here gets NoteType.school and an empty caption. RBOnce needs no
            // test, because none is the result when no other radio button is checked.
            NoteType noteType = NoteType.school;
            RepeatStyle repeatStyle = RepeatStyle.none;
            if (RBDaily.Checked)
                repeatStyle = RepeatStyle.daily;
            else if (RBWeekly.Checked)
                repeatStyle = RepeatStyle.weekly;
            else if (RBMonthly.Checked)
                repeatStyle = RepeatStyle.monthly;
            else if (RBYearly.Checked)
                repeatStyle = RepeatStyle.yearly;
            // The date comes from the Tag set by the constructor or the Note setter, so it is the
            // DateTime itself, not the displayed text.
            note = new Note((DateTime)lblDateVal.Tag, "", RTBText.Text, noteType, repeatStyle);
            note.ShowAutomatic = cbShowAutomatic.Checked;
            note.IsBirthday = cbBirthDay.Checked;
            // The spinner's range holds the year between 1850 and 2010, so the conversion cannot
            // overflow.
            note.Birthyear = Convert.ToInt32(nudBirthday.Value);
            note.Name = txtName.Text;
            // Setting DialogResult on a modal form closes it; the caller then reads Note.
            DialogResult = DialogResult.OK;
        }
    }
}
