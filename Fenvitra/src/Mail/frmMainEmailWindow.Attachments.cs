/*
 * Handles keyboard control of the mail window and its text boxes, and the handling of email
 * attachments. The form-level KeyUp handler moves focus between the panels held in CurrentTopPanel
 * and CurrentBottomPanel. RTB_KeyUp reads text aloud through wsService and speakService, or plays
 * letter sound files through wmPlayer, and at the end of an inbox message it offers to open each
 * attachment and to reply. Other handlers save a received message's attachments to a folder per
 * sender and date, and fill lvSelectAttachment with files of one category. Most of them read
 * pgmSettings for configured keys and options, and wsService.settings for which speech events are
 * turned on.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Fenvitra.Communication;
using System.Resources;
using AxWMPLib;
using Fenvitra.Printing;
using System.IO;
using System.Timers;
using Chilkat;
using Fenvitra.Buttons;

namespace Fenvitra.Mail
{
    public partial class frmMainEmailWindow : Form
    {
        #region Form methods

        /// <summary>
        /// Form-wide KeyUp handler. Escape is always handled and pulls focus back to a toolbar
        /// button. All other keys act only while a Button has focus, so text boxes and list views
        /// keep their own arrow keys. Escape is not in an else branch, so after it moves focus the
        /// key is also compared against the button-navigation keys below.
        /// </summary>
        private void frmMain_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Control.Focus returns false when the control cannot take focus, for example when
                // it is disabled or hidden. focusSet records whether any attempt worked, so each
                // later fallback runs only if the earlier ones failed.
                bool focusSet = false;

                // Which button gets focus depends on the bottom panel shown: Reply when reading
                // inbox mail, Send when writing outbox mail, and otherwise the last control of the
                // top panel.
                if (CurrentBottomPanel == pnlInboxMail)
                {
                    focusSet = btnReadReply.Focus();
                }
                else if (CurrentBottomPanel == pnlOutboxMail)
                {
                    focusSet = btnWriteSend.Focus();
                }
                else if (CurrentTopPanel.Controls.Count > 0)
                    focusSet = CurrentTopPanel.Controls[CurrentTopPanel.Controls.Count - 1].Focus();

                // Fallback: walk the top panel from its last control to its first and stop at the
                // first one that accepts focus.
                if (focusSet == false)
                {
                    for (int i = CurrentTopPanel.Controls.Count - 1; i >= 0; i--)
                    {
                        Control c = CurrentTopPanel.Controls[i];
                        if (c.Focus())
                        {
                            focusSet = true;
                            break;
                        }
                    }
                }

                // If no top-panel control accepted focus (or the panel is empty), btnHome is used
                // as the last resort.
                if (!focusSet)
                    btnHome.Focus();
            }

            if (this.ActiveControl is Button)
            {
                // Left moves backward among buttons. btnBack is a special case and wraps into the
                // top panel at the first enabled control, scanning from index 0 upward.
                if (e.KeyCode == Keys.Left)
                {
                    if (this.ActiveControl == btnBack)
                    {
                        int i = 0;
                        bool focusSet = false;

                        while (i < CurrentTopPanel.Controls.Count)
                        {
                            if (CurrentTopPanel.Controls[i].Enabled)
                            {
                                CurrentTopPanel.Controls[i].Focus();
                                focusSet = true;
                                break;
                            }
                            i++;
                        }

                        // No enabled control was found in the top panel, so focus falls back to
                        // btnHome.
                        if (!focusSet)
                            btnHome.Focus();
                    }
                    else
                    {
                        // The arguments are forward=false, tabStopOnly=true, nested=false and
                        // wrap=false, so SelectNextControl returns false when the button is
                        // already the first tab stop in its container. Focus then jumps to btnHome
                        // from any container other than pnlHome, and to btnBack from inside
                        // pnlHome.
                        if (!this.ActiveControl.Parent.SelectNextControl(this.ActiveControl, false, true, false, false))
                        {
                            if (this.ActiveControl.Parent != pnlHome)
                                btnHome.Focus();
                            else
                                btnBack.Focus();
                        }
                    }
                }
                else if (e.KeyCode == pgmSettings.KeyDown || e.KeyCode == Keys.Down)
                {
                    // Down, or the configured down key, enters the bottom panel through its first
                    // control. A ListView gets focus only if it has items, and its first item is
                    // selected when nothing is selected yet.
                    if (CurrentBottomPanel.Controls.Count > 0)
                    {
                        if (CurrentBottomPanel.Controls[0] is ListView)
                        {
                            ListView lv = (ListView)CurrentBottomPanel.Controls[0];

                            if (lv.Items.Count > 0)
                                lv.Focus();

                            if (lv.SelectedItems.Count == 0 && lv.Items.Count > 0)
                                lv.Items[0].Selected = true;
                        }
                        else
                            CurrentBottomPanel.Controls[0].Focus();
                    }
                    else
                    {
                        // With an empty bottom panel, Down focuses btnExit. A second Down while
                        // btnExit already has focus clicks it, so leaving takes two presses.
                        if (btnExit.Focused)
                            btnExit.PerformClick();
                        else
                            btnExit.Focus();
                    }
                }
                else if (e.KeyCode == pgmSettings.KeyRepeat)
                {
                    // Repeats the most recent spoken message.
                    speakService.SpeakLatest();
                }
                else if (e.KeyCode == pgmSettings.KeyForward || e.KeyCode == Keys.Right)
                {
                    // Right mirrors Left. From btnHome focus jumps to the last enabled control of
                    // the top panel, scanning backward, and btnHome keeps focus if none is
                    // enabled.
                    if (this.ActiveControl == btnHome)
                    {
                        int i = CurrentTopPanel.Controls.Count - 1;
                        bool focusSet = false;

                        while (i >= 0)
                        {
                            if (CurrentTopPanel.Controls[i].Enabled)
                            {
                                CurrentTopPanel.Controls[i].Focus();
                                focusSet = true;
                                break;
                            }
                            i--;
                        }

                        if (!focusSet)
                            btnHome.Focus();
                    }
                    else
                    {
                        // Forward SelectNextControl without wrap returns false at the last tab
                        // stop. Focus then goes to btnBack when the button is outside pnlHome, and
                        // to btnHome inside it.
                        if (!this.ActiveControl.Parent.SelectNextControl(this.ActiveControl, true, true, false, false))
                        {
                            if (this.ActiveControl.Parent != pnlHome)
                                btnBack.Focus();
                            else
                                btnHome.Focus();
                        }
                    }
                }
                else if (e.KeyCode == pgmSettings.KeyConfirm || e.KeyCode == Keys.Return)
                {
                    // Clicking Send is followed by moving focus to btnGetMails, so the next
                    // keystroke does not land on the send button again.
                    if (this.ActiveControl == btnWriteSend)
                    {
                        ((Button)this.ActiveControl).PerformClick();
                        btnGetMails.Focus();
                    }
                    else if (this.ActiveControl is Button)
                        ((Button)this.ActiveControl).PerformClick();
                }
                else if (e.KeyCode == pgmSettings.KeyToggleKeyboard)
                {
                    // The Braille input flag is flipped and saved to SettingsFilename before the
                    // form's BrailleActivated property is set to the new value.
                    pgmSettings.BrailleActivated = !pgmSettings.BrailleActivated;
                    pgmSettings.SaveSettings(SettingsFilename);

                    BrailleActivated = pgmSettings.BrailleActivated;
                }
            }
        }
        #endregion

        #region Inbox methods

        /// <summary>
        /// Saves every attachment of the message shown in rtbInbox, whose Tag holds the Chilkat
        /// Email. Each file is written into a temporary folder and wrapped in an Attachment that
        /// records that path, then the whole array goes to SaveAttachments, and a confirmation is
        /// spoken. The wait cursor is shown while this runs. Nothing happens when the message has
        /// no attachments.
        /// </summary>
        private void btnReadSaveAttached_Click(object sender, EventArgs e)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            Email emailMessage = (Email)rtbInbox.Tag;

            if (emailMessage.NumAttachments > 0)
            {
                // The array is sized to NumAttachments and filled by index, so attachments[i]
                // always matches attachment i of the message.
                Attachment[] attachments = new Attachment[emailMessage.NumAttachments];

                for (int i = 0; i < emailMessage.NumAttachments; i++)
                {
                    attachments[i] = new Attachment(emailMessage.GetAttachmentFilename(i));

                    string tmpFileName = TempFilesPath + ToFolderName(emailMessage.FromAddress) + emailMessage.LocalDate.ToShortDateString() + "\\";

                    // Writes attachment i into that folder. The next line then builds the full
                    // path by appending the FileName the Attachment took from the attachment's
                    // file name.
                    emailMessage.SaveAttachedFile(i, tmpFileName);
                    attachments[i].TemporaryFileName = tmpFileName + attachments[i].FileName;
                }

                SaveAttachments(attachments);

                // Confirms the save aloud using the s_FileSave resource, at the speak-always
                // level.
                speakService.Speak(resources.GetString("s_FileSave"), wsMessages.mMessages.wsInPgm_SpeakAllways, BeepStyle.FirstInList);
            }

            Cursor.Current = oldCursor;
        }

        /// <summary>
        /// Turns any string into a single usable path segment. Every character in
        /// Path.GetInvalidFileNameChars is replaced by '_'. If the result is empty or made only of
        /// dots, its dots also become underscores, so "." or ".." cannot point at the current or
        /// parent folder; for example ".." becomes "__". Null and empty input both give an empty
        /// string.
        /// </summary>
        private static string ToFolderName(string name)
        {
            if (name == null)
                return "";

            char[] invalid = Path.GetInvalidFileNameChars();
            StringBuilder sb = new StringBuilder(name.Length);

            // Array.IndexOf over the invalid set costs one scan per character, which is small for
            // an email address.
            foreach (char ch in name)
                sb.Append(Array.IndexOf(invalid, ch) != -1 ? '_' : ch);

            string result = sb.ToString();
            if (result.Trim('.').Length == 0)
                result = result.Replace('.', '_');

            return result;
        }

        #endregion

        #region Attachment methods

        /// <summary>
        /// Refills lvSelectAttachment with the files in path whose extension occurs in the
        /// extensions string. Each item shows only the file name, keeps the full path in its Tag,
        /// and uses imageindex as its icon. The list is cleared first, so it only ever shows one
        /// category.
        /// </summary>
        private void FillSelectAttachmentList(string path, string extensions, int imageindex)
        {
            // BeginUpdate and EndUpdate stop the list from redrawing once per item while it is
            // cleared and refilled.
            lvSelectAttachment.BeginUpdate();
            lvSelectAttachment.Items.Clear();

            string[] fileNames = Directory.GetFiles(path);

            foreach (string f in fileNames)
            {
                FileInfo fi = new FileInfo(f);

                // The match is a case-insensitive substring search in the whole list, so
                // separators and spacing in the list do not matter. For example, "Report.DOCX"
                // gives ".DOCX", which is found in ".TXT; .DOC; .DOCX; .ODT; .RTF". A list
                // containing ".*" accepts every file.
                if (extensions.ToUpper().IndexOf(fi.Extension.ToUpper()) != -1 || extensions.ToUpper().IndexOf(".*") != -1)
                {
                    ListViewItem lvItem = new ListViewItem(fi.Name);
                    lvItem.ImageIndex = imageindex;
                    // The Tag keeps the full path, which later code needs to open the file, while
                    // the item text is only the name.
                    lvItem.Tag = f;

                    lvSelectAttachment.Items.Add(lvItem);
                }
            }

            lvSelectAttachment.EndUpdate();
        }

        /// <summary>
        /// Chooses a folder, an extension list and an icon index from the button that was pressed:
        /// texts use 2, sounds 1, pictures 0, and "other" uses 3 with ".*". It then either moves
        /// focus into the list or reports that the list is empty. A sender that matches none of the
        /// four buttons leaves the list as it was.
        /// </summary>
        private void SelectAttachmentsButtonClicked(object sender, bool moveMouseCur)
        {
            if (sender == btnSelectAttachmentsTexts)
                FillSelectAttachmentList(pgmSettings.AttachedTextFilesPath, ".txt; .doc; .docx; .odt; .rtf", 2);
            else if (sender == btnSelectAttachmentSounds)
                FillSelectAttachmentList(pgmSettings.AttachedSoundFilesPath, ".wav; .mp3", 1);
            else if (sender == btnSelectAttachmentsPictures)
                FillSelectAttachmentList(pgmSettings.AttachedImageFilesPath, ".bmp;.gif;.jpg;.wmf", 0);
            else if (sender == btnSelectAttachmentsOther)
                FillSelectAttachmentList(pgmSettings.AttachedOtherFilesPath, ".*", 3);

            // The list gets focus only when it has items and the caller asked for it through
            // moveMouseCur.
            if (lvSelectAttachment.Items.Count > 0)
            {
                if (moveMouseCur)
                    lvSelectAttachment.Focus();
            }
            else
            {
                // An empty category is announced and focus goes back to the button that was
                // pressed, so the user is not left on an empty list.
                speakService.Speak(resources.GetString("s_ThereAreNoSavedAttachmentsOfThatType"), wsMessages.mMessages.wsInPgm_SpeakAllways, BeepStyle.FirstInList);
                ((Control)sender).Focus();
            }
        }

        private void btnSelectAttachments_Click(object sender, EventArgs e)
        {
            // All category buttons share this handler. It passes the form's moveMouseCursor
            // setting through as the focus flag.
            SelectAttachmentsButtonClicked(sender, moveMouseCursor);
        }

        /// <summary>
        /// Sound button variant. Besides filling the list with .wav and .mp3 files, it switches
        /// both current panels to the attachment-selection pair and shows pnlBottom. When files
        /// exist it selects the first one, focuses the list and moves the mouse pointer to it
        /// through MoveMouseCursor. It says nothing when the list is empty.
        /// </summary>
        private void btnSelectAttachmentSounds_Click(object sender, EventArgs e)
        {
            FillSelectAttachmentList(pgmSettings.AttachedSoundFilesPath, ".wav; .mp3", 1);

            CurrentTopPanel = pnlTopSelectAttachments;
            CurrentBottomPanel = pnlSelectAttachment;

            pnlBottom.Visible = true;

            if (lvSelectAttachment.Items.Count > 0)
            {
                lvSelectAttachment.Items[0].Selected = true;
                lvSelectAttachment.Focus();
                MoveMouseCursor(this.ActiveControl);
            }
        }

        private void btnSelectAttachmentsPictures_Click(object sender, EventArgs e)
        {
        }

        #endregion

        #region Outbox methods

        #region speak text events
         //do all speaking here.

        public static string GetLine(TextBoxBase rtb)
        {
            // Returns the displayed line under the caret, not the logical line up to a newline.
            // The caret's pixel position gives its row, and the character indices at x=1 and at
            // the control's right edge on that row bound the substring. With word wrap on, a long
            // paragraph therefore gives only its visible row.
            Point pos; int start, end;

            //you get line number from caret position.
            pos = rtb.GetPositionFromCharIndex(rtb.SelectionStart);
            
            //since you get line number, you can get line start position, and next line start position.
            start = rtb.GetCharIndexFromPosition(new Point(1, pos.Y));
            end = rtb.GetCharIndexFromPosition(new Point(rtb.Width, pos.Y));

            //get selected text.
            return rtb.Text.Substring(start, end - start);
        }

        /// <summary>
        /// Shared KeyUp handler for the rich text boxes, including rtbInbox and rtbOutbox. It does
        /// nothing while wsService is still speaking, so keys released during speech are dropped.
        /// In Braille mode keys are first turned into characters. After that, Control combinations
        /// and plain keys choose what to read aloud, where to move focus, or which action to run.
        /// </summary>
        public void RTB_KeyUp(object sender, KeyEventArgs e)
        {
            if (wsService.speechDone)
            {
                TextBoxBase rtb = (TextBoxBase)sender;
                Text t = null;

                // In Braille mode, special keys are passed over here. Input keys go to
                // braille.KeyUp, and a '\0' result means there is no character to insert yet.
                if (pgmSettings.BrailleActivated)
                {
                    if (braille.IsSpecialKey(e.KeyCode))
                    {
                    }
                    else if (braille.IsInputChar(e.KeyCode))
                    {
                        char c = braille.KeyUp(e.KeyCode);
                        if (c != '\0')
                        {
                            // Setting Text resets the caret, so the index is saved first and
                            // restored past the new character. For example, text "ab" with the
                            // caret at 1 and no selection, plus 'x', gives "axb" with the caret at
                            // 2. A selection is replaced by the character.
                            int selectionIndex = ((TextBoxBase)sender).SelectionStart;
                            ((TextBoxBase)sender).Text = ((TextBoxBase)sender).Text.Remove(selectionIndex, ((TextBoxBase)sender).SelectionLength);
                            ((TextBoxBase)sender).Text = ((TextBoxBase)sender).Text.Insert(selectionIndex, c.ToString());
                            ((TextBoxBase)sender).SelectionStart = selectionIndex + 1;

                            switch (c)
                            {
                                // Sentence-ending punctuation reads back what was just finished:
                                // the whole last section when sentence echo is on, otherwise the
                                // last word when word echo is on. In both cases the handler
                                // returns here.
                                case '.':
                                case '?':
                                case '!':
                                    // The text before the caret is trimmed and parsed into
                                    // sections, and GetLastSection gives the sentence that was
                                    // just closed.
                                    t = new Text(rtb.Text.Substring(0, rtb.SelectionStart).Trim());
                                    Section s = t.GetLastSection();

                                    if (wsService.settings.ActiveSpeech && wsService.settings.inSentence && s != null)
                                    {
                                        wsService.Speak(s.GetSectionText(), wsMessages.mMessages.wsIn_Sentence, BeepStyle.NoBeep);
                                    }
                                    else if (wsService.settings.ActiveSpeech && wsService.settings.inWord && s != null)
                                    {
                                        char[] delimiter = { '.', '?', '!', ' ', '\n'};

                                        string[] splittedRebuiltText = (rtb.Text.Substring(0, rtb.SelectionStart).Trim()).Split(delimiter);

                                        if (splittedRebuiltText.Length > 0)
                                        {
                                            int index = splittedRebuiltText.Length - 1;
                                            string t1 = splittedRebuiltText[index];

                                            index--;
                                            while (t1.Trim() == "" && index >= 0)
                                            {
                                                t1 = splittedRebuiltText[index];
                                                index--;
                                            }

                                            wsService.Speak(t1, wsMessages.mMessages.wsIn_Word, BeepStyle.NoBeep);
                                        }
                                    }
                                    return;
                            }

                            // After the punctuation cases, only letters are echoed, and only while
                            // speech is active.
                            if (!char.IsLetter(c) || !wsService.settings.ActiveSpeech)
                                return;

                            // Letter echo uses the first mode that is on, in this order: spoken
                            // character, female sound file, male sound file.
                            if (wsService.settings.inChar)
                            {
                                wsService.Speak(c.ToString(), wsMessages.mMessages.wsIn_Char, BeepStyle.NoBeep);
                            }
                            else if (wsService.settings.inSoundF)
                            {
                                // The default female path is FemaleSoundPath, then "\k_", then the
                                // letter, then ".wav". For nl-BE the name is instead the character
                                // code of the uppercase letter, so 'a' gives 65 and the file
                                // "65.wav".
                                string soundPath = FemaleSoundPath + @"\k_" + c + ".wav";

                                if (language == "nl-BE")
                                {
                                    int c1 = (int)Char.ToUpper(c);
                                    soundPath = FemaleSoundPath + c1.ToString() + ".wav";
                                }

                                // A missing file is passed over without a message. The player is
                                // stopped before its URL changes, so a new letter cuts off the
                                // previous one.
                                if (File.Exists(soundPath))
                                {
                                    wmPlayer.Ctlcontrols.stop();
                                    wmPlayer.URL = soundPath;
                                    wmPlayer.Ctlcontrols.play();
                                }
                            }
                            else if (wsService.settings.inSoundM)
                            {
                                // Same scheme as the female voice, with MaleSoundPath and the
                                // "\m_" prefix.
                                string soundPath = MaleSoundPath + @"\m_" + c + ".wav";

                                if (language == "nl-BE")
                                {
                                    int c1 = (int)Char.ToUpper(c);
                                    soundPath = MaleSoundPath + c1.ToString() + ".wav";
                                }

                                if (File.Exists(soundPath))
                                {
                                    wmPlayer.Ctlcontrols.stop();
                                    wmPlayer.URL = soundPath;
                                    wmPlayer.Ctlcontrols.play();
                                }
                            }
                        }
                    }

                    // In Braille mode the key is marked handled once it has been processed.
                    e.Handled = true;
                }

                if (e.Control)
                {
                    switch (e.KeyCode)
                    {
                        // Ctrl+Up or Ctrl+Down reads the displayed line the caret is now on, if
                        // line echo is on.
                        case Keys.Up:
                        case Keys.Down:
                            string line = GetLine(rtb);
                            if (wsService.settings.ActiveSpeech && wsService.settings.inMoveRow)
                                //speak
                                wsService.Speak(line, wsMessages.mMessages.wsIn_MoveRow, BeepStyle.NoBeep, true);
                           break;
                        case Keys.Left:
                        case Keys.Right:
                            // Ctrl+Left or Ctrl+Right reads the word at the caret. At the end of
                            // the text the s_TxtEnd1 phrase is parsed instead. Its word length
                            // then runs past the text end, because the caret equals the length, so
                            // the break below skips speaking.
                            if (rtb.SelectionStart == rtb.TextLength)
                                line = resources.GetString("s_TxtEnd1");
                            else
                                line = rtb.Text.Substring(rtb.SelectionStart);

                            t = new Text(line);
                            Section section = t.GetNextSection();
                            if (section == null)
                                return;

                            // The first section of the text from the caret gives the length of the
                            // word to read and, in block mode, to select.
                            int wordLength = section.getWordLength();

                            if (rtb.SelectionStart + wordLength > rtb.Text.Length)
                                break;

                            t = new Text(rtb.Text.Substring(rtb.SelectionStart, wordLength));

                            wsMessages.mMessages speakType = wsMessages.mMessages.wsIn_MoveWord;

                            if (wsService.settings.inMoveBlockWord)
                            {
                                //block							
                                speakType = wsMessages.mMessages.wsIn_MoveBlockWord;

                                // In block-word mode the word stays selected while it is spoken,
                                // so it is highlighted on screen.
                                rtb.SelectionLength = wordLength;
                            }
                            else
                                rtb.SelectionLength = 0;

                            if (wsService.settings.ActiveSpeech)
                                wsService.Speak(rtb.Text.Substring(rtb.SelectionStart, wordLength), speakType, BeepStyle.NoBeep);
                            // Application.DoEvents keeps the window responsive until speech ends,
                            // so the selection stays visible for exactly that time. Other events
                            // can run during this wait.
                            while (!wsService.speechDone)
                                Application.DoEvents();

                            rtb.SelectionLength = 0;
                            break;
                    }

                    if (e.KeyCode == pgmSettings.KeyForward)
                    {
                        // Ctrl plus the forward key reads the sentence from the caret.
                        // Block-sentence mode wins over sentence mode, and position mode is the
                        // default. The last argument is true here, while the plain forward key
                        // passes false.
                        wsMessages.mMessages speakType = wsMessages.mMessages.wsIn_MovePositionSentence;

                        if (wsService.settings.inMoveBlockSentence)
                            speakType = wsMessages.mMessages.wsIn_MoveBlockSentence;
                        else if (wsService.settings.inMoveSentence)
                            speakType = wsMessages.mMessages.wsIn_MoveSentence;

                        if (wsService.settings.ActiveSpeech)
                        {
                            speakService.SpeakText((RichTextBox)rtb, rtb.SelectionStart, speakType, BeepStyle.FirstInList, true);
                        }
                    }

                    if (e.KeyCode == Keys.Return)
                    {
                        // Ctrl+Return in the outbox sends the message and moves focus to
                        // btnGetMails, like the confirm key.
                        if (rtb == rtbOutbox)
                        {
                            btnWriteSend.PerformClick();
                            btnGetMails.Focus();
                        }
                    }
                }
                else
                {
                    // Shift combinations are ignored, so extending a selection is not read aloud.
                    if (e.Shift)
                        return;

                    // The else-if chain checks Up, Down, Delete, Back, Left and Right before the
                    // configured keys. A configured key equal to one of those therefore never
                    // reaches its own branch, and Space is checked only after the forward, up and
                    // down keys.
                    string line = "";

                    if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                    {
                        line = GetLine(rtb);
                        if (wsService.settings.ActiveSpeech && wsService.settings.inMoveRow)
                            wsService.Speak(line, wsMessages.mMessages.wsIn_MoveRow, BeepStyle.NoBeep, true);
                    }
                    else if (e.KeyCode == Keys.Delete)
                    {
                        // Delete is announced only with speech and edit echo on, and only when the
                        // form field charDeleted holds a character; '\0' means there is nothing to
                        // announce.
                        if (!wsService.settings.ActiveSpeech || !wsService.settings.inEdit)
                            return;

                        if (charDeleted == '\0')
                            return;

                        line = "";

                        // For nl-BE the deleted character is played as two files in sequence:
                        // "8.wav" starts at once, and the uppercase character's code file is
                        // appended to the current playlist. The female folder is used when female
                        // sounds are on, and the male folder in every other case.
                        if (language == "nl-BE")
                        {
                            if (wsService.settings.inSoundF)
                            {
                                line = FemaleSoundPath + "8.wav";
                                wmPlayer.Ctlcontrols.stop();
                                wmPlayer.URL = line;
                                wmPlayer.Ctlcontrols.play();

                                int c = (int)Char.ToUpper(charDeleted);
                                line = FemaleSoundPath + c.ToString() + ".wav";
                                wmPlayer.currentPlaylist.appendItem(wmPlayer.newMedia(line));
                            }
                            else
                            {
                                line = MaleSoundPath + "8.wav";
                                wmPlayer.Ctlcontrols.stop();
                                wmPlayer.URL = line;
                                wmPlayer.Ctlcontrols.play();

                                int c = (int)Char.ToUpper(charDeleted);
                                line = MaleSoundPath + c.ToString() + ".wav";
                                wmPlayer.currentPlaylist.appendItem(wmPlayer.newMedia(line));
                            }
                        }
                        else
                        {
                            // Other languages speak the s_Del resource followed by the character.
                            // Space, period, exclamation mark and question mark are replaced by
                            // named resources. When a selection exists, the literal "Stycke" is
                            // spoken instead of the character.
                            line = resources.GetString("s_Del") + " ";

                            string deleted = charDeleted.ToString();

                            if (rtb.SelectionLength > 0)
                                deleted = "Stycke";

                            if (deleted == " ")
                                line += resources.GetString("s_Space");
                            else if (deleted == ".")
                                line += resources.GetString("s_Period");
                            else if (deleted == "!")
                                line += resources.GetString("s_Emark");
                            else if (deleted == "?")
                                line += resources.GetString("s_QMark");
                            else
                                line += deleted;

                            if (wsService.settings.ActiveSpeech && wsService.settings.inEdit)
                                speakService.Speak(line, wsMessages.mMessages.wsIn_Edit, BeepStyle.NoBeep);
                        }
                    }
                    else if (e.KeyCode == Keys.Back)
                    {
                        // Backspace follows the same rules as Delete, with s_BackSpace as the
                        // prefix and no selection case. For nl-BE the key is also marked handled.
                        if (!wsService.settings.ActiveSpeech || !wsService.settings.inEdit)
                            return;

                        if (charDeleted == '\0')
                            return;

                        line = "";

                        if (language == "nl-BE")
                        {
                            if (wsService.settings.inSoundF)
                            {
                                line = FemaleSoundPath + "8.wav";
                                wmPlayer.Ctlcontrols.stop();
                                wmPlayer.URL = line;
                                wmPlayer.Ctlcontrols.play();

                                int c = (int)Char.ToUpper(charDeleted);
                                line = FemaleSoundPath + c.ToString() + ".wav";
                                wmPlayer.currentPlaylist.appendItem(wmPlayer.newMedia(line));
                            }
                            else
                            {
                                line = MaleSoundPath + "8.wav";
                                wmPlayer.Ctlcontrols.stop();
                                wmPlayer.URL = line;
                                wmPlayer.Ctlcontrols.play();

                                int c = (int)Char.ToUpper(charDeleted);
                                line = MaleSoundPath + c.ToString() + ".wav";
                                wmPlayer.currentPlaylist.appendItem(wmPlayer.newMedia(line));
                            }
                            e.Handled = true;
                        }
                        else
                        {
                            line = resources.GetString("s_BackSpace") + " ";

                            string deleted = charDeleted.ToString();

                            if (deleted == " ")
                                line += resources.GetString("s_Space");
                            else if (deleted == ".")
                                line += resources.GetString("s_Period");
                            else if (deleted == "!")
                                line += resources.GetString("s_Emark");
                            else if (deleted == "?")
                                line += resources.GetString("s_QMark");
                            else
                                line += deleted;

                            if (wsService.settings.ActiveSpeech && wsService.settings.inEdit)
                                speakService.Speak(line, wsMessages.mMessages.wsIn_Edit, BeepStyle.NoBeep);
                        }
                    }
                    else if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
                    {
                        // After Left or Right the caret has already moved, because this runs on
                        // KeyUp, so the character now at the caret is read. At the end of the text
                        // the s_TxtEnd1 phrase is read instead. Space, backslash and colon are
                        // replaced by their resource names, s_Space, s_Slash and s_Kolon.
                        if (rtb.SelectionStart == rtb.TextLength)
                            line = resources.GetString("s_TxtEnd1");
                        else
                            line = rtb.Text[rtb.SelectionStart].ToString();

                        if (line == " ")
                            line = resources.GetString("s_Space");
                        else if (line == "\\")
                            line = resources.GetString("s_Slash");
                        else if (line == ":")
                            line = resources.GetString("s_Kolon");

                        if (wsService.settings.ActiveSpeech && wsService.settings.inMoveChar)
                            wsService.Speak(line, wsMessages.mMessages.wsIn_MoveChar, BeepStyle.NoBeep);
                    }
                    else if (e.KeyCode == pgmSettings.KeyRepeat)
                    {
                        speakService.SpeakLatest();
                    }
                    else if (e.KeyCode == pgmSettings.KeyToggleKeyboard)
                    {
                        pgmSettings.BrailleActivated = !pgmSettings.BrailleActivated;
                        pgmSettings.SaveSettings(SettingsFilename);

                        BrailleActivated = pgmSettings.BrailleActivated;
                    }
                    else if (e.KeyCode == pgmSettings.KeyForward)
                    {
                        // The forward key at the end of the text announces the end and waits for
                        // speech to finish. In rtbInbox it then runs the attachment and reply
                        // questions. In other boxes it moves focus to the last control of the top
                        // panel.
                        if (rtb.SelectionStart == rtb.TextLength)
                        {
                            speakService.Speak(resources.GetString("s_TxtEnd1"), wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList);

                            while (!wsService.speechDone)
                                Application.DoEvents();

                            if (rtb == rtbInbox)
                            {
                                #region ask to open attachments

                                // The attachment question runs only if it is enabled and the
                                // message has attached files. Each list item's Tag holds an
                                // Attachment, and each one is offered in turn with new dialog
                                // objects.
                                if (pgmSettings.AttachmentsQuestion)
                                {
                                    if (lvInboxAttachedFiles.Items.Count > 0)
                                    {
                                        for (int i = 0; i < lvInboxAttachedFiles.Items.Count; i++)
                                        {
                                            Attachment attachment = (Attachment)lvInboxAttachedFiles.Items[i].Tag;

                                            CustomMessageBox cmb = new CustomMessageBox(resources, language, wsService);
                                            frmShowAttachment fsa = new frmShowAttachment(resources, language, wsService,
                                                                                          SamiRecordedSoundsPath,
                                                                                          FemaleSoundPath, MaleSoundPath,
                                                                                          pgmSettings, FormSettingsPath);
                                            // The attachment viewer is set to close by itself once
                                            // its reading reaches the end of the text.
                                            fsa.CloseFormAfterReachingTextEnd = true;
                                            DialogResult res = DialogResult.No;

                                            // The question names the file type. An OTHER
                                            // attachment is offered only when its extension is
                                            // exactly ".pdf". Any other case leaves res at No, so
                                            // that file is passed over.
                                            switch (attachment.Type)
                                            {
                                                case Attachment.AttachmentType.TEXT:
                                                    res = cmb.ShowDialog(resources.GetString("s_TheAttachedFile") + ", " + attachment.Name +
                                                                         ", " + resources.GetString("s_IsATextFile") + "\n" + resources.GetString("s_OpenTheFile"),
                                                                         CustomMessageBox.CustomMessageBoxButtons.YESNOCANCEL);
                                                    break;
                                                case Attachment.AttachmentType.SOUND:
                                                    res = cmb.ShowDialog(resources.GetString("s_TheAttachedFile") + ", " + attachment.Name +
                                                                         ", " + resources.GetString("s_IsASoundFile") + "\n" + resources.GetString("s_OpenTheFile"),
                                                                         CustomMessageBox.CustomMessageBoxButtons.YESNOCANCEL);
                                                    break;
                                                case Attachment.AttachmentType.IMAGE:
                                                    res = cmb.ShowDialog(resources.GetString("s_TheAttachedFile") + ", " + attachment.Name +
                                                                         ", " + resources.GetString("s_IsAPictureFile") + "\n" + resources.GetString("s_OpenTheFile"),
                                                                         CustomMessageBox.CustomMessageBoxButtons.YESNOCANCEL);
                                                    break;
                                                case Attachment.AttachmentType.OTHER:
                                                    FileInfo fi = new FileInfo(attachment.FileName);
                                                    if(fi.Extension == ".pdf")
                                                        res = cmb.ShowDialog(resources.GetString("s_TheAttachedFile") + ", " + attachment.Name +
                                                                         ", " + resources.GetString("s_IsAPDFFile") + "\n" + resources.GetString("s_OpenTheFile"),
                                                                         CustomMessageBox.CustomMessageBoxButtons.YESNOCANCEL);
                                                    break;

                                            }

                                            // On Yes the saved FileName is opened if it exists,
                                            // otherwise the TemporaryFileName. PDFs go to
                                            // ExecutePDFFile and all other types to the viewer.
                                            // The viewer's second argument is true only when
                                            // lblInboxFrom shows the s_K_From resource text.
                                            if (res == DialogResult.Yes)
                                            {
                                                if (File.Exists(attachment.FileName))
                                                {
                                                    FileInfo fiAtt = new FileInfo(attachment.FileName);
                                                    if (fiAtt.Extension == ".pdf")
                                                    {
                                                        ExecutePDFFile(attachment.FileName);
                                                    }
                                                    else
                                                        if (lblInboxFrom.Text == resources.GetString("s_K_From"))
                                                            fsa.ShowDialog(attachment, true, false);
                                                        else
                                                            fsa.ShowDialog(attachment, false, false);
                                                }
                                                else if (File.Exists(attachment.TemporaryFileName))
                                                {
                                                    FileInfo fiAtt = new FileInfo(attachment.FileName);

                                                    if (fiAtt.Extension == ".pdf")
                                                        ExecutePDFFile(attachment.TemporaryFileName);
                                                    else
                                                        if (lblInboxFrom.Text == resources.GetString("s_K_From"))
                                                            fsa.ShowDialog(attachment, true, false);
                                                        else
                                                            fsa.ShowDialog(attachment, false, false);
                                                }
                                            }
                                            else if (res == DialogResult.Cancel)
                                                return;
                                        }
                                    }
                                }
                                #endregion

                                #region Ta emot möjligheten att svara på mail eller ej

                                // When enabled, the user is asked whether to reply. Yes clicks
                                // Reply. Otherwise Back is pressed, and the visible one of lvInbox
                                // or lvGetMails gets focus with its first item selected. If that
                                // list is empty, Back is pressed once more and btnGetMails gets
                                // focus.
                                if (pgmSettings.ReplyQuestion)
                                {
                                    CustomMessageBox cmb = new CustomMessageBox(resources, language, wsService);
                                    if (cmb.ShowDialog(resources.GetString("s_ReplyToEmail"), CustomMessageBox.CustomMessageBoxButtons.YESNO) == DialogResult.Yes)
                                        btnReadReply.PerformClick();
                                    else
                                    {
                                        btnBack.PerformClick();

                                        ListView lv = null;

                                        if (lvInbox.Visible) lv = lvInbox;
                                        else if (lvGetMails.Visible) lv = lvGetMails;

                                        if (lv != null)
                                        {
                                            if (lv.Items.Count == 0)
                                            {
                                                btnBack.PerformClick();
                                                btnGetMails.Focus();
                                            }
                                            else
                                            {
                                                lv.Items[0].Selected = true;
                                                lv.Focus();
                                            }
                                        }
                                    }
                                }
                                #endregion
                            }
                            else
                            {
                                if (CurrentTopPanel.Controls.Count > 0)
                                    CurrentTopPanel.Controls[CurrentTopPanel.Controls.Count - 1].Focus();
                            }
                        }
                        else
                        {
                            wsMessages.mMessages speakType = wsMessages.mMessages.wsIn_MovePositionSentence;

                            if (wsService.settings.inMoveBlockSentence)
                                speakType = wsMessages.mMessages.wsIn_MoveBlockSentence;
                            else if (wsService.settings.inMoveSentence)
                                speakType = wsMessages.mMessages.wsIn_MoveSentence;

                            // Away from the end, the forward key reads the sentence from the caret
                            // onward.
                            speakService.SpeakText((RichTextBox)rtb, rtb.SelectionStart, speakType, BeepStyle.FirstInList, false);
                        }
                    }
                    else if (e.KeyCode == pgmSettings.KeyUp)
                    {
                        // The configured up key works in two steps. Away from the start it moves
                        // the caret to position 0 and announces the start. At the start it leaves
                        // the box: in the inbox to the attached-files list (first item selected)
                        // or the date box, in the outbox to its attached-files list or the subject
                        // box, and elsewhere to the last control of the top panel.
                        if (rtb.SelectionStart == 0)
                        {
                            if (rtb == rtbInbox)
                            {
                                if (lvInboxAttachedFiles.Items.Count > 0)
                                {
                                    lvInboxAttachedFiles.Items[0].Selected = true;
                                    lvInboxAttachedFiles.Focus();
                                }
                                else
                                    txtInboxDate.Focus();
                            }
                            else if (rtb == rtbOutbox)
                                if (lvOutboxAttachedFiles.Items.Count > 0)
                                {
                                    lvOutboxAttachedFiles.Items[0].Selected = true;
                                    lvOutboxAttachedFiles.Focus();
                                }
                                else
                                    cbOutboxSubject.Focus();
                            else
                            {
                                if (CurrentTopPanel.Controls.Count > 0)
                                    CurrentTopPanel.Controls[CurrentTopPanel.Controls.Count - 1].Focus();
                            }
                        }
                        else
                        {
                            rtb.SelectionStart = 0;
                            speakService.Speak(resources.GetString("s_TextStart"), wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList);
                        }
                    }
                    else if (e.KeyCode == pgmSettings.KeyDown)
                    {
                        // The configured down key mirrors this. The first press jumps to the end
                        // and announces it, and a press at the end moves focus to the last control
                        // of the top panel.
                        if (rtb.SelectionStart == rtb.TextLength)
                        {
                            if (CurrentTopPanel.Controls.Count > 0)
                                CurrentTopPanel.Controls[CurrentTopPanel.Controls.Count - 1].Focus();
                        }
                        else
                        {
                            rtb.SelectionStart = rtb.TextLength;
                            speakService.Speak(resources.GetString("s_TxtEnd1"), wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList);
                        }
                    }
                    else if (e.KeyCode == Keys.Space)
                    {
                        // Space reads the word just typed: the text before the caret is trimmed
                        // and split on punctuation and spaces, and the last piece is spoken. For
                        // example, "see you" gives "you". Nothing is spoken if the text ends in .
                        // ? or !, because punctuation has already been handled.
                        line = rtb.Text.Substring(0, rtb.SelectionStart).Trim();

                        if (line.Length > 0)
                        {
                            char[] delimiterCheck = { '.', '?', '!' };
                            if (Array.IndexOf(delimiterCheck, line[line.Length - 1]) != -1)
                                return;

                            char[] delimiter = { '.', '?', '!', ' ' };

                            string[] rebuiltText = line.Split(delimiter);
                            line = rebuiltText[rebuiltText.Length - 1];
                            if (wsService.settings.inWord)
                            {
                                t = new Text(rebuiltText[rebuiltText.Length - 1]);

                                if (wsService.settings.ActiveSpeech)
                                    speakService.Speak(line, wsMessages.mMessages.wsIn_Word, BeepStyle.NoBeep);
                            }
                        }
                    }
                    else if (e.KeyCode == pgmSettings.KeyPhraselist)
                    {
                        // The phrase list works only when enabled in settings. A confirmed phrase
                        // is trimmed, given one trailing space and inserted at the caret without
                        // replacing any selection. The caret then moves after it; for example, "
                        // Thanks " becomes "Thanks " and the caret moves forward 7.
                        if (pgmSettings.UsePhraselist)
                        {
                            frmPhraseList frm = new frmPhraseList(resources, language, wsService, phraseList, false);
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                string text = frm.Phrase.Trim() + " ";
                                int pos = rtb.SelectionStart;

                                rtb.Text = rtb.Text.Insert(pos, text);
                                rtb.SelectionStart = pos + text.Length;
                                
                                if (wsService.settings.ActiveSpeech)
                                    wsService.Speak(text, wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList);
                            }
                        }
                    }
                    else if (e.KeyCode == pgmSettings.KeyConfirm)
                    {
                        // The confirm key sends only from the outbox box and then moves focus to
                        // btnGetMails.
                        if (rtb == rtbOutbox)
                        {
                            btnWriteSend.PerformClick();
                            btnGetMails.Focus();
                        }
                    }
                }
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Opens the file through Process.Start, with its own folder as the working directory, and
        /// blocks the calling thread until the started process exits. Start can return null when no
        /// new process is created, so WaitForExit is called only on a real process. Any exception
        /// is reported with the s_CouldNotStartProgram message, and a missing file does nothing.
        /// </summary>
        public void ExecutePDFFile(string filename)
        {
            if (File.Exists(filename))
            {
                try
                {
                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.FileName = filename;

                    FileInfo fi = new FileInfo(filename);
                    startInfo.WorkingDirectory = fi.DirectoryName;

                    Process p = Process.Start(startInfo);
                    if (p != null)
                        p.WaitForExit();
                }
                catch
                {
                    MessageBox.Show(resources.GetString("s_CouldNotStartProgram"));
                }
            }
        }
    }
}
