/*
 * Runs a dialog that collects a contact's name, a mail address split into the parts before and
 * after "@", and an optional picture file; on OK it builds a Contact that callers read through
 * NewContact. Callers can prefill the fields through ShowDialog(string), ShowDialog(Contact) or
 * the NewContact setter, and each of these splits the address at the first "@". Key handlers move
 * focus between fields using the keys configured in EmailSettings. When a WinSpeechService2 is
 * supplied, typing, deleting and hovering are voiced through SpeakService or played as per-letter
 * sound files. With braille active, the text boxes take characters from BrailleService instead of
 * from ordinary key presses. The picture is scaled to fit pnlPicture whenever it changes or the
 * panel resizes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Fenvitra.Communication;


namespace Fenvitra.Mail
{
    public partial class frmNewContact : Form
    {
        /// <summary>
        /// Supplies every caption and spoken label; the constructor calls SetStrings at once, so
        /// this must be set before construction ends.
        /// </summary>
        public ResourceManager resources;
        /// <summary>
        /// When null, the text-box key handlers and the mouse handlers skip all speech and braille
        /// work; the short constructor passes null.
        /// </summary>
        public WinSpeechService2 wsService;

        private string language;
        private SpeakService speakService;
        /// <summary>
        /// Prefix put directly before per-letter file names such as "k_a.wav", so it needs a
        /// trailing directory separator for the files to resolve inside the folder.
        /// </summary>
        public string FemaleSoundPath = "";
        /// <summary>
        /// Male counterpart of FemaleSoundPath, used with "m_" file names in the same way.
        /// </summary>
        public string MaleSoundPath = "";
        /// <summary>
        /// Static, so each dialog constructed overwrites the value seen by every instance.
        /// </summary>
        public static string SamiRecordedSoundsPath;

        /// <summary>
        /// Written only by the NewContact setter or by a successful OK click; ShowDialog(Contact)
        /// fills the fields but leaves this field unchanged.
        /// </summary>
        private Contact contact;

        /// <summary>
        /// Replaced by the constructor argument; supplies the navigation key codes and the
        /// BrailleActivated flag read by the key handlers.
        /// </summary>
        private EmailSettings pgmSettings = new EmailSettings();
        private BrailleService braille = null;
        /// <summary>
        /// Set when Enter goes down in a text box; txt_KeyUp ignores an Enter release until then,
        /// so an Enter whose press no text box saw does not advance focus.
        /// </summary>
        bool enterKeyDown = false;
        
        /// <summary>
        /// Gives a dialog with no speech service, sound paths, SpeakService or braille by chaining
        /// to the full constructor with nulls and empty strings.
        /// </summary>
        public frmNewContact(ResourceManager resources, string language, EmailSettings settings)
            : this(resources, language, null, "", "", "", null, settings, null) { }

        public frmNewContact(ResourceManager resources, string language, WinSpeechService2 wsService, 
            string samiRecordedSoundsPath, string femaleSoundPath, string maleSoundPath,
            SpeakService speakService, EmailSettings settings, BrailleService braille)
        {
            this.resources = resources;
            this.language = language;
            this.wsService = wsService;
            frmNewContact.SamiRecordedSoundsPath = samiRecordedSoundsPath;
            this.FemaleSoundPath = femaleSoundPath;
            this.MaleSoundPath = maleSoundPath;
            this.speakService = speakService;
            this.pgmSettings = settings;
            this.braille = braille;
            
            // The controls must exist before SetStrings writes their captions.
            InitializeComponent();

            SetStrings();
        }

        /// <summary>
        /// Overwrites the designer captions with localized strings; the email label gets its
        /// trailing colon appended here.
        /// </summary>
        private void SetStrings()
        {
            this.Text = resources.GetString("s_NewContact");
            lblName.Text = resources.GetString("s_K_Name");
            lblEmail.Text = resources.GetString("s_Email") + ":";
            lblImage.Text = resources.GetString("s_K_Pic");
            btnOK.Text = resources.GetString("s_U_OK");
            btnCancel.Text = resources.GetString("s_U_Cancel");
        }

        /// <summary>
        /// Splits the width left after 16 pixels and the "@" label evenly between the two address
        /// boxes, then places "@" right after the first box and the second box right after "@".
        /// Example: Width 476 and lblAt.Width 25 give (476-16-25)/2 = 217 for each box.
        /// </summary>
        private void frmContacts_Resize(object sender, EventArgs e)
        {
            int width = (this.Width - 16 - lblAt.Width) / 2;
            txtEmailBeginning.Width = txtEmailEnd.Width = width;
            lblAt.Left = txtEmailBeginning.Left + txtEmailBeginning.Width;
            txtEmailEnd.Left = lblAt.Left + lblAt.Width;
        }

        /// <summary>
        /// The getter returns the contact built by OK or assigned through the setter. The setter
        /// stores the contact and copies it into the fields.
        /// </summary>
        public Contact NewContact
        {
            get { return contact; }
            set
            {
                contact = value;
                txtName.Text = contact.Name;
                // Splits at the first "@", so "a@b@c" gives "a" and "b@c"; an address with no "@"
                // leaves both address boxes as they were.
                int indexOfAt = contact.Email.IndexOf('@');
                if (indexOfAt != -1)
                {
                    txtEmailBeginning.Text = contact.Email.Substring(0, indexOfAt);
                    txtEmailEnd.Text = contact.Email.Substring(indexOfAt + 1);
                }
                txtImage.Text = contact.ImageFilename;
                // File.Exists is false for a null or empty path, so a contact without a picture
                // clears the picture box.
                if (File.Exists(txtImage.Text))
                    pbPicture.Image = Image.FromFile(txtImage.Text);
                else
                    pbPicture.Image = null;
                UpdateImage();
            }
        }

        /// <summary>
        /// Prefills only the two address boxes, splitting at the first "@", then shows the dialog
        /// modally.
        /// </summary>
        public DialogResult ShowDialog(string email)
        {
            int indexOfAt = email.IndexOf('@');
            if (indexOfAt != -1)
            {
                txtEmailBeginning.Text = email.Substring(0, indexOfAt);
                txtEmailEnd.Text = email.Substring(indexOfAt + 1);
            }
            return ShowDialog();
        }

        /// <summary>
        /// Fills the fields from contact without storing it, so after OK the result is still read
        /// from NewContact; a null contact shows the dialog as it is.
        /// </summary>
        public DialogResult ShowDialog(Contact contact)
        {
            if (contact != null)
            {
                txtName.Text = contact.Name;
                int indexOfAt = contact.Email.IndexOf('@');
                if (indexOfAt != -1)
                {
                    txtEmailBeginning.Text = contact.Email.Substring(0, indexOfAt);
                    txtEmailEnd.Text = contact.Email.Substring(indexOfAt + 1);
                }
                txtImage.Text = contact.ImageFilename;

                // Contact.Image is null for a missing file, and SetImage then leaves the box at
                // its full-area size.
                pbPicture.Image = contact.Image;
                
                UpdateImage();
            }
            return ShowDialog();
        }

        /// <summary>
        /// Checks the trimmed name, then the first address part, then the second, showing a message
        /// and focusing the first empty one. Only when all three are filled is a Contact built and
        /// DialogResult set to OK, which closes the dialog. btnOK carries no DialogResult of its
        /// own, so a failed check keeps the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtName.Text.Trim() == "")
            {
                MessageBox.Show(resources.GetString("s_NameCanNotBeEmpty")
                    ,resources.GetString("s_CouldNotAddContact"));
                txtName.Focus();
            }
            else if (txtEmailBeginning.Text.Trim() == "")
            {
                MessageBox.Show(resources.GetString("s_InfoWrong"),
                    resources.GetString("s_CouldNotAddContact"));
                txtEmailBeginning.Focus();
            }
            else if (txtEmailEnd.Text.Trim() == "")
            {
                MessageBox.Show(resources.GetString("s_InfoWrong"),
                    resources.GetString("s_CouldNotAddContact"));
                txtEmailEnd.Focus();
            }
            else
            {
                // The picture path is kept only if the file exists. The address is rejoined as
                // trimmed first part + "@" + trimmed second part.
                if(File.Exists(txtImage.Text))
                    contact = new Contact(txtName.Text.Trim(), txtEmailBeginning.Text.Trim() + "@" + txtEmailEnd.Text.Trim(), txtImage.Text);
                else
                    contact = new Contact(txtName.Text.Trim(), txtEmailBeginning.Text.Trim() + "@" + txtEmailEnd.Text.Trim());

                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Fits the picture box inside pnlPicture with a 10-pixel margin, keeps the image's aspect
        /// ratio and centres the box along the axis that has room left. It first fits to the full
        /// width and, if that makes the box too tall, fits to the full height instead. Example: a
        /// 440x159 panel gives a 420x139 area; a 200x100 image (ratio 2) would be 210 high, so it
        /// becomes 278x139 at left 10+(420-278)/2 = 81, top 10.
        /// </summary>
        private void SetImage()
        {
            // Resets the box to the full available area first, so each fit starts from the panel
            // size and not from the previous fitted size.
            pbPicture.Width = pnlPicture.Width - 20;
            pbPicture.Height = pnlPicture.Height - 20;

            // Without an image the box keeps the full-area size and its current location.
            if (pbPicture.Image == null)
                return;

            double picRatio = Convert.ToDouble(pbPicture.Image.Width) / Convert.ToDouble(pbPicture.Image.Height);

            double tmpWidth = pbPicture.Width;
            double tmpHeight = tmpWidth / picRatio;
            // Centres vertically in the width-first case. Example: a 400x100 image in a 420x139
            // area becomes 420x105 with top 10+(139-105)/2 = 27.
            double tmpTop = 10 + Convert.ToDouble(pbPicture.Height - tmpHeight) / 2;
            double tmpLeft = 10;

            if (tmpHeight > pbPicture.Height)
            {
                tmpHeight = pbPicture.Height;
                tmpWidth = tmpHeight * picRatio;
                tmpTop = 10;
                tmpLeft = 10 + (pbPicture.Width - tmpWidth) / 2;
            }

            // The int casts truncate, so the final size can be up to one pixel smaller than
            // computed.
            pbPicture.Location = new Point((int)tmpLeft, (int)tmpTop);
            pbPicture.Width = (int)tmpWidth;
            pbPicture.Height = (int)tmpHeight;
        }

        private void UpdateImage()
        {
            SetImage();
        }

        /// <summary>
        /// Opens a file picker in the application folder, using the filter string from resources.
        /// On OK the path goes into txtImage and the image is loaded and fitted; cancelling leaves
        /// the current picture.
        /// </summary>
        private void btnBrowseImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = Application.StartupPath;
            dlg.Filter = resources.GetString("s_formatPic1");
           
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtImage.Text = dlg.FileName;
                pbPicture.Image = Image.FromFile(dlg.FileName);
                UpdateImage();
            }
        }

        /// <summary>
        /// pnlPicture is anchored on all sides, so resizing the form resizes it and this refits the
        /// picture.
        /// </summary>
        private void pnlPicture_Resize(object sender, EventArgs e)
        {
            SetImage();
        }

        /// <summary>
        /// Centres the mouse pointer on control. It adds the offsets of each parent and stops
        /// before the top-level one, because PointToScreen converts from the form's client area.
        /// Example: btnOK at (144,3) in pnlBottom at (0,330) in pnlMain at (0,0) gives (144,333),
        /// plus half of 149x30, so (218,348).
        /// </summary>
        public void MoveMouseCursor(Control control)
        {
            Point newMousePos = control.Location;
            for (Control parent = control.Parent; parent.Parent != null; parent = parent.Parent)
            {
                newMousePos.X += parent.Left;
                newMousePos.Y += parent.Top;
            }
            newMousePos.X += control.Width/2;
            newMousePos.Y += control.Height/2;
            Cursor.Position = PointToScreen(newMousePos);
        }

        /// <summary>
        /// Moves the pointer to the focused control and, if speech is available, speaks the
        /// localized field label followed by a comma and the current text when that text is not
        /// blank.
        /// </summary>
        private void txtName_Enter(object sender, EventArgs e)
        {
            MoveMouseCursor(this.ActiveControl);
            
            if (speakService == null)
                return;

            string speakText = resources.GetString("s_Name");
            if (txtName.Text.Trim() != "")
                speakText += "," + txtName.Text;

            speakService.Speak(speakText, wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList);
        }

        /// <summary>
        /// Same pattern as txtName_Enter, but it speaks only the label, never the path text.
        /// </summary>
        private void txtImage_Enter(object sender, EventArgs e)
        {
            MoveMouseCursor(this.ActiveControl);

            if (speakService == null)
                return;

            speakService.Speak(resources.GetString("s_Pic"), wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList);
        }

        /// <summary>
        /// Speaks the button's own caption, which SetStrings localized.
        /// </summary>
        private void BTN_Enter(object sender, EventArgs e)
        {
            MoveMouseCursor(this.ActiveControl);

            if (speakService == null)
                return;

            speakService.Speak(((Button)sender).Text, wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList);
        }

        /// <summary>
        /// Speaks the first-part label, with the current text appended after a comma when it is not
        /// blank.
        /// </summary>
        private void txtEmailBeginning_Enter(object sender, EventArgs e)
        {
            MoveMouseCursor(this.ActiveControl);

            if (speakService == null)
                return;

            string speakText = resources.GetString("s_EmailFirstPart");
            if (txtEmailBeginning.Text.Trim() != "")
                speakText += "," + txtEmailBeginning.Text;
            speakService.Speak(speakText, wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList);
        }

        /// <summary>
        /// Speaks the second-part label, with the current text appended after a comma when it is
        /// not blank.
        /// </summary>
        private void txtEmailEnd_Enter(object sender, EventArgs e)
        {
            MoveMouseCursor(this.ActiveControl);

            if (speakService == null)
                return;

            string speakText = resources.GetString("s_EmailSecondPart");
            if (txtEmailEnd.Text.Trim() != "")
                speakText += "," + txtEmailEnd.Text;
            speakService.Speak(speakText, wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList);
        }

        /// <summary>
        /// Moves the pointer to the browse button and speaks its localized label.
        /// </summary>
        private void btnBrowseImage_Enter(object sender, EventArgs e)
        {
            MoveMouseCursor(this.ActiveControl);

            if (speakService == null)
                return;

            speakService.Speak(resources.GetString("s_Browse"), wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList);
        }

        /// <summary>
        /// Maps the configured keys for the browse button: back goes to txtImage, down goes to
        /// Cancel, repeat re-speaks, forward goes to OK, and confirm or Enter opens the file
        /// picker.
        /// </summary>
        private void btnBrowseImage_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == pgmSettings.KeyUp) // tillbaka
            {
                txtImage.Focus();
            }
            else if (e.KeyCode == pgmSettings.KeyDown) // framåt
            {
                btnCancel.Focus();
            }
            else if (e.KeyCode == pgmSettings.KeyRepeat) // läs igen
            {
                if (speakService == null)
                    return;

                speakService.SpeakLatest();
            }
            else if (e.KeyCode == pgmSettings.KeyForward) // nästa
            {
                btnOK.Focus();
            }
            else if (e.KeyCode == pgmSettings.KeyConfirm || e.KeyCode == Keys.Enter) // ok
            {
                btnBrowseImage.PerformClick();
            }
        }

        /// <summary>
        /// Shared by OK and Cancel. The down key moves to Cancel, and when Cancel already has focus
        /// it cancels the dialog. Confirm or Enter clicks whichever button raised the event.
        /// </summary>
        private void BTN_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == pgmSettings.KeyUp) // tillbaka
            {
                txtImage.Focus();
            }
            else if (e.KeyCode == pgmSettings.KeyDown) // framåt
            {
                if (this.ActiveControl == btnCancel)
                    DialogResult = DialogResult.Cancel;
                else
                btnCancel.Focus();
            }
            else if (e.KeyCode == pgmSettings.KeyRepeat) // läs igen
            {
                if (speakService == null)
                    return;

                speakService.SpeakLatest();
            }
            else if (e.KeyCode == pgmSettings.KeyForward) // nästa
            {
                // Wraps within pnlBottom, so with its two buttons forward alternates between OK
                // and Cancel.
                pnlBottom.SelectNextControl(this.ActiveControl, true, true, false, true);
            }
            else if (e.KeyCode == pgmSettings.KeyConfirm || e.KeyCode == Keys.Enter) // ok
            {
                ((Button)sender).PerformClick();
            }
        }

        /// <summary>
        /// Puts focus in the name field once the form is visible; ControlEnter then moves the
        /// pointer there.
        /// </summary>
        private void frmNewContact_Shown(object sender, EventArgs e)
        {
            txtName.Focus();
        }
        
        #region mouse hover
        /// <summary>
        /// A click on any wired control interrupts speech that is still running.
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

        private void ControlMouseEnter(object sender, EventArgs e)
        {
            if (wsService == null)
                return;

            if (!wsService.speechDone)
                wsService.StopAll();
        }

        /// <summary>
        /// Stops running speech, then speaks the localized string named by the control's Tag,
        /// adding a text box's non-blank content after a comma. Every control wired to this handler
        /// has a Tag set in InitializeComponent.
        /// </summary>
        private void ControlMouseHover(object sender, EventArgs e)
        {
            if (wsService == null)
                return;

            if (!wsService.speechDone)
            {
                wsService.StopAll();
            }
            string speakText = resources.GetString((string)((Control)sender).Tag);
            if (sender is TextBox)
            {
                if (((TextBox)sender).Text.Trim() != "")
                    speakText += "," + ((TextBox)sender).Text;
            }
            speakService.Speak(speakText, wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList);
        }
        #endregion mouse hover

        /// <summary>
        /// Every focusable control is wired here, so the mouse pointer follows keyboard focus.
        /// </summary>
        private void ControlEnter(object sender, EventArgs e)
        {
            MoveMouseCursor(this.ActiveControl);
        }

        /// <summary>
        /// Returning false for plain Enter skips the form's default dialog-key handling and leaves
        /// Enter to the controls' key handlers, which move focus or click.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Enter)
                return false;
            else
                return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// KeyPreview is on, so Escape from any control clicks Cancel, whose DialogResult closes
        /// the dialog.
        /// </summary>
        private void frmNewContact_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    btnCancel.PerformClick();
                    break;
            }
        }

        /// <summary>
        /// Shared key-up handler for the four text boxes. With braille active, an input key can
        /// yield a character that is inserted at the caret and possibly voiced. After that the
        /// navigation keys apply: space speaks the word just finished, back and forward step
        /// through pnlMain, down jumps to Cancel, repeat re-speaks, and confirm or Enter moves on,
        /// ending at OK.
        /// </summary>
        private void txt_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && !enterKeyDown)
                return;

            if (wsService == null)
                return;

            TextBoxBase txtCurrent = (TextBoxBase)sender;
            Text txt = null;

            if (pgmSettings.BrailleActivated && braille != null)
            {
                if (braille.IsSpecialKey(e.KeyCode))
                {

                }
                else if (braille.IsInputChar(e.KeyCode))
                {
                    char c = braille.KeyUp(e.KeyCode);
                    // A '\0' result inserts nothing.
                    if (c != '\0')
                    {
                        // Replaces the selection with c and puts the caret after it: "abcd" with
                        // "bc" selected and c = 'x' becomes "axd" with the caret at 2.
                        int selStart = ((TextBoxBase)sender).SelectionStart;
                        ((TextBoxBase)sender).Text = ((TextBoxBase)sender).Text.Remove(selStart, ((TextBoxBase)sender).SelectionLength);
                        ((TextBoxBase)sender).Text = ((TextBoxBase)sender).Text.Insert(selStart, c.ToString());
                        ((TextBoxBase)sender).SelectionStart = selStart + 1;

                        // let the character be spoken as well
                        if (!char.IsLetter(c) || !wsService.settings.ActiveSpeech)
                            return;

                        // With inChar set, the letter is spoken. Otherwise the female or male
                        // sound setting picks a per-letter wav file, passed in square brackets.
                        // For "nl-BE" the file is named by the upper-case character code, so 'a'
                        // gives 65.wav instead of k_a.wav.
                        if (wsService.settings.inChar)
                        {
                            speakService.Speak(c.ToString(), wsMessages.mMessages.wsIn_Char, BeepStyle.NoBeep);
                        }
                        else
                        {
                            if (wsService.settings.inSoundF)
                            {
                                string speakFile = "[" + FemaleSoundPath + "k_" + c + ".wav]";
                                if (language == "nl-BE")
                                {
                                    int asciiVal = (int)char.ToUpper(c);

                                    speakFile = "[" + FemaleSoundPath + asciiVal + ".wav]";
                                }
                                speakService.Speak(speakFile, wsMessages.mMessages.wsIn_SoundFemale, BeepStyle.NoBeep);
                            }
                            else if (wsService.settings.inSoundM)
                            {
                                string speakFile = "[" + MaleSoundPath + "m_" + c + ".wav]";
                                if (language == "nl-BE")
                                {
                                    int asciiVal = (int)char.ToUpper(c);

                                    speakFile = "[" + MaleSoundPath + asciiVal + ".wav]";
                                }
                                speakService.Speak(speakFile, wsMessages.mMessages.wsIn_SoundMale, BeepStyle.NoBeep);
                            }
                        }
                    }
                }

                // i want to handle the input on my own
                e.Handled = true;
            }

            // While speech runs and interruption is not allowed, the navigation keys below are
            // ignored as well.
            if (!wsService.speechDone && !wsService.settings.allowBreakSpeech)
                return;

            // Speaks the last word before the caret, unless the trimmed text is empty or ends in
            // '.', '?' or '!'. Example: "Hello wor " with the caret at the end trims to "Hello
            // wor" and speaks "wor".
            if (e.KeyCode == Keys.Space)
            {
                string curText = txtCurrent.Text.Substring(0, txtCurrent.SelectionStart).Trim();
                if (curText.Length == 0)
                    return;

                char[] seps = { '.', '?', '!' };
                if (Array.IndexOf(seps, curText[curText.Length - 1]) != -1)
                    return;

                char[] seps2 = { '.', '?', '!', ' ' };
                string[] words = curText.Split(seps2);
                string word = words[words.Length - 1];

                if (wsService.settings.inWord)
                {
                    txt = new Text(words[words.Length - 1]);
                    if(wsService.settings.ActiveSpeech)
                        speakService.Speak(word, wsMessages.mMessages.wsIn_Word, BeepStyle.NoBeep);
                }
            }
            else if (e.KeyCode == pgmSettings.KeyUp)
            {
                // From txtImage, back jumps straight to the second address box; the other boxes
                // step to the previous control in pnlMain without wrapping.
                if (sender == txtImage)
                    txtEmailEnd.Focus();
                else
                    pnlMain.SelectNextControl(this.ActiveControl, false, true, false, false);
            }
            else if (e.KeyCode == pgmSettings.KeyDown)
            {
                btnCancel.Focus();
            }
            else if (e.KeyCode == pgmSettings.KeyForward)
            {
                // At the last control in pnlMain there is no next control, so focus falls to OK.
                if (!pnlMain.SelectNextControl(this.ActiveControl, true, true, false, false))
                    btnOK.Focus();
            }
            else if (e.KeyCode == pgmSettings.KeyRepeat)
            {
                speakService.SpeakLatest();
            }
            else if (e.KeyCode == pgmSettings.KeyConfirm || e.KeyCode == Keys.Enter)
            {
                bool result = pnlMain.SelectNextControl(this.ActiveControl, true, true, false, false);

                if (!result)
                    btnOK.Focus();
            }
        }

        /// <summary>
        /// Records Enter presses for txt_KeyUp. In braille mode it passes input keys to
        /// BrailleService and swallows keys that are neither special nor input. It then stops or
        /// blocks running speech and voices Delete and Backspace edits before they happen.
        /// </summary>
        private void txt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                enterKeyDown = true;

            if (wsService == null)
                return;


            if (pgmSettings.BrailleActivated && braille != null)
            {
                if (braille.IsSpecialKey(e.KeyCode))
                {

                }
                else if (braille.IsInputChar(e.KeyCode))
                    braille.KeyDown(e.KeyCode);
                else
                {
                    e.Handled = true;
                }
            }

            TextBoxBase txtCurrent = (TextBoxBase)sender;

            // If speech is still running, a key stops it only when allowBreakSpeech is on or the
            // key is Ctrl; otherwise the key is swallowed. When no speech is running, StopAll is
            // still called.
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

            switch (e.KeyCode)
            {
                // Announces the character after the caret, or a fixed word when text is selected,
                // and says nothing at the end of the text. Space and period are read by their
                // localized names.
                case Keys.Delete:
                    string thisText = resources.GetString("s_Del") + " ";
                    if (txtCurrent.SelectionStart == txtCurrent.TextLength)
                        return;
                    string delChar = txtCurrent.Text[txtCurrent.SelectionStart].ToString();
                    if (txtCurrent.SelectionLength > 0)
                        delChar = "Stycke";
                    if (delChar == " ") thisText += resources.GetString("s_Space");
                    else if (delChar == ".") thisText += resources.GetString("s_Period");
                    else thisText += delChar;
                    if (wsService.settings.ActiveSpeech && wsService.settings.inEdit)
                        speakService.Speak(thisText, wsMessages.mMessages.wsIn_Edit, BeepStyle.NoBeep);
                    break;
                // For "nl-BE" the edit is voiced as two sound files: a fixed first file, then the
                // file named by the upper-case code of the character before the caret. The code
                // then removes that character itself and marks the key handled. When inSoundF is
                // off, the male files are used whatever inSoundM says.
                case Keys.Back:
                    thisText = "";
                    if (language == "nl-BE")
                    {
                        if (wsService.settings.inSoundF)
                        {
                            thisText = "[" + FemaleSoundPath + "8.wav]";
                            // At the start of the text there is nothing before the caret, so
                            // nothing is played or removed.
                            if ((txtCurrent.SelectionStart - 1) < 0)
                                return;
                            int asciiVal = (int)char.ToUpper(txtCurrent.Text[txtCurrent.SelectionStart - 1]);

                            thisText = thisText + "[" + FemaleSoundPath + asciiVal + ".wav]";
                            speakService.Speak(thisText, wsMessages.mMessages.wsIn_SoundFemale, BeepStyle.NoBeep);
                        }
                        else
                        {
                            thisText = "[" + MaleSoundPath + "8.wav]";
                            if ((txtCurrent.SelectionStart - 1) < 0)
                                return;
                            int asciiVal = (int)char.ToUpper(txtCurrent.Text[txtCurrent.SelectionStart - 1]);

                            thisText = thisText + "[" + MaleSoundPath + asciiVal + ".wav]";
                            speakService.Speak(thisText, wsMessages.mMessages.wsIn_SoundMale, BeepStyle.NoBeep);
                        }
                        // Example: "abc" with the caret at 3 becomes "ab" with the caret at 2.
                        int selStart = txtCurrent.SelectionStart - 1;
                        txtCurrent.Text = txtCurrent.Text.Remove(selStart, 1);
                        txtCurrent.SelectionStart = selStart;
                        e.Handled = true;
                    }
                    else
                    {
                        // Other languages speak a localized backspace word plus the character
                        // before the caret, naming space, period, '!' and '?' by localized words.
                        thisText = resources.GetString("s_BackSpace") + " ";
                        if ((txtCurrent.SelectionStart - 1) < 0)
                            return;
                        string backChar = txtCurrent.Text[txtCurrent.SelectionStart - 1].ToString();
                        if (backChar == " ") thisText += resources.GetString("s_Space");
                        else if (backChar == ".") thisText += resources.GetString("s_Period");
                        else if (backChar == "!") thisText += resources.GetString("s_Emark");
                        else if (backChar == "?") thisText += resources.GetString("s_QMark");
                        else thisText += backChar;
                        if (wsService.settings.ActiveSpeech && wsService.settings.inEdit)
                            speakService.Speak(thisText, wsMessages.mMessages.wsIn_Edit, BeepStyle.NoBeep);
                    }
                    break;
            }
        }

        /// <summary>
        /// Drops the carriage return so Enter inserts nothing. In braille mode it suppresses every
        /// character except space and, when enabled, number characters, because txt_KeyUp inserts
        /// the braille characters. Otherwise sentence marks, and letters in sound-file mode, are
        /// inserted here by hand so they can be voiced.
        /// </summary>
        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                e.Handled = true;

            // this speaks the letter also

            if (wsService == null)
                return;

            if (pgmSettings.BrailleActivated && braille != null)
            {
                if (braille.UseNumberChars && braille.IsNumberChar(e.KeyChar))
                    return;

                if (e.KeyChar != ' ')
                    e.Handled = true;
            }
            else
            {
                // i can't check the chars using e.KeyData, because this event handles the key_press not the key_down
                // so the key has already been changed into what the pressed key gives in the current keyboard setting

                TextBoxBase txtCurrent = (TextBoxBase)sender;

                // Typing is blocked while speech runs unless interruption is allowed.
                if (!wsService.speechDone)
                {
                    if (!wsService.settings.allowBreakSpeech)
                    {
                        e.Handled = true;
                        return;
                    }
                }

                Text txt = new Text("");
                // read full stops, exc.
                switch (e.KeyChar)
                {
                    // Inserts the mark at the caret and marks the key handled. It then speaks the
                    // last section of the text up to the caret when sentence reading is on, or
                    // else its last non-empty word when word reading is on.
                    case '.':
                    case '?':
                    case '!':
                        int selStart = txtCurrent.SelectionStart;

                        txtCurrent.Text = txtCurrent.Text.Insert(selStart, e.KeyChar.ToString());
                        txtCurrent.Modified = true;

                        txtCurrent.SelectionStart = selStart + 1;
                        selStart++;

                        e.Handled = true;

                        txt = new Text(txtCurrent.Text.Substring(0, txtCurrent.SelectionStart).Trim());

                        Section s = txt.GetLastSection();
                        if (wsService.settings.ActiveSpeech && wsService.settings.inSentence && s != null)
                            speakService.Speak(s.GetSectionText(), wsMessages.mMessages.wsIn_Sentence, BeepStyle.NoBeep);
                        else if (wsService.settings.ActiveSpeech && wsService.settings.inWord)
                        {
                            if (s != null)
                            {
                                // Example: "See you later." splits into "See", "you", "later" and
                                // a trailing empty entry; the loop skips the empty entry and
                                // speaks "later".
                                char[] sep = { '.', '?', '!', ' ', '\n' };
                                string[] words = txtCurrent.Text.Substring(0, txtCurrent.SelectionStart).Trim().Split(sep);
                                if (words.Length > 0)
                                {
                                    int i = words.Length - 1;
                                    string theWord = words[i];
                                    i--;

                                    while (theWord.Trim() == "" && i >= 0)
                                    {
                                        theWord = words[i];
                                        i--;
                                    }

                                    speakService.Speak(theWord, wsMessages.mMessages.wsIn_Word, BeepStyle.NoBeep);
                                }
                            }
                        }

                        break;
                    default:
                        // Only letters are voiced. In a sound-file mode the letter replaces the
                        // selection by hand and the matching wav file plays through the hidden
                        // media player if it exists, after stopping any file still playing.
                        if (char.IsLetter(e.KeyChar) && wsService.settings.ActiveSpeech)
                        {
                            if (wsService.settings.inChar)
                            {
                                speakService.Speak(e.KeyChar.ToString(), wsMessages.mMessages.wsIn_Char, BeepStyle.NoBeep);
                            }
                            else
                            {
                                if (wsService.settings.inSoundF)
                                {
                                    int selStart2 = txtCurrent.SelectionStart;

                                    txtCurrent.Text = txtCurrent.Text.Remove(selStart2, txtCurrent.SelectionLength);
                                    txtCurrent.Text = txtCurrent.Text.Insert(selStart2, e.KeyChar.ToString());
                                    txtCurrent.Modified = true;

                                    txtCurrent.SelectionStart = selStart2 + 1;
                                    txtCurrent.Refresh();

                                    e.Handled = true;

                                    // Same naming as the braille path, but the bare path is passed
                                    // to File.Exists and the player with no brackets.
                                    string speakFile = FemaleSoundPath + "k_" + e.KeyChar + ".wav";
                                    if (language == "nl-BE")
                                    {
                                        int asciiVal = (int)char.ToUpper(e.KeyChar);
                                        speakFile = FemaleSoundPath + asciiVal + ".wav";
                                    }
                                    if (File.Exists(speakFile))
                                    {

                                        wmPlayer.Ctlcontrols.stop();
                                        wmPlayer.URL = speakFile;
                                        wmPlayer.Ctlcontrols.play();
                                    }
                                }
                                else if (wsService.settings.inSoundM)
                                {
                                    int selStart2 = txtCurrent.SelectionStart;

                                    txtCurrent.Text = txtCurrent.Text.Remove(selStart2, txtCurrent.SelectionLength);
                                    txtCurrent.Text = txtCurrent.Text.Insert(selStart2, e.KeyChar.ToString());
                                    txtCurrent.Modified = true;

                                    txtCurrent.SelectionStart = selStart2 + 1;
                                    txtCurrent.Refresh();

                                    e.Handled = true;


                                    string speakFile = MaleSoundPath + "m_" + e.KeyChar + ".wav";
                                    if (language == "nl-BE")
                                    {
                                        int asciiVal = (int)char.ToUpper(e.KeyChar);
                                        speakFile = MaleSoundPath + asciiVal + ".wav";
                                    }
                                    if (File.Exists(speakFile))
                                    {
                                        wmPlayer.Ctlcontrols.stop();
                                        wmPlayer.URL = speakFile;
                                        wmPlayer.Ctlcontrols.play();
                                    }
                                }
                            }
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// On explicit disposal, releases the component container if one exists, then lets the base
        /// form clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
