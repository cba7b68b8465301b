/*
 * Handles the buttons, hover speech and mail actions of the main e-mail window, which moves
 * between views by swapping a top and a bottom panel and announces controls through the speech
 * services. Received and sent mails are kept in inboxMails and outboxMails as pairs, each Email
 * followed by the path of its file, and the delete handlers remove both entries of a pair along
 * with the file and the list item. Server work uses Chilkat's MailMan with the POP3 settings from
 * pgmSettings: GetMailHeadersCK fills lvGetMails with header Emails, DeleteMailCK removes one from
 * the server, and GetMailsCK copies all mails, writing each to a numbered file through SaveMailCK
 * before deleting it on the server. Contact pictures are appended to both image lists so one index
 * serves both, settings are saved after each contact change, and UpdateFormFromSettings applies
 * them after the settings dialog.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Chilkat;

using Fenvitra.Buttons;
using Fenvitra.Mail;
using Fenvitra.Media;

namespace Fenvitra.Mail
{
    public partial class frmMainEmailWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// save the content of the inbox or outbox textbox
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="rtb"></param>
        private void SaveText(string fileName, RichTextBox rtb)
        {
            // Both are declared outside the try so the finally block can close whichever of them
            // was actually created before a failure.
            FileStream fs = null;
            StreamWriter sw = null;

            try
            {
                // FileMode.Create overwrites an existing file of that name, so saving twice to one
                // name keeps only the latest text.
                fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                // The text is written as Unicode, so characters beyond the system code page in the
                // box survive the save.
                sw = new StreamWriter(fs, System.Text.Encoding.Unicode);
                sw.Write(rtb.Text);
            }
            catch (Exception e)
            {
                // A failed open or write is reported to the user and not rethrown, so the caller
                // cannot tell success from failure.
                MessageBox.Show(e.Message, resources.GetString("s_CouldNotSaveFile"));
            }
            finally
            {
                // The writer is closed before the stream because closing it flushes its buffered
                // text into the stream; closing the stream first would leave that text unwritten.
                if (sw != null)
                    sw.Close();

                if (fs != null)
                    fs.Close();
            }
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // All speech is stopped first so nothing keeps talking while dialogs appear or the
            // window goes away.
            wsService.StopAll();
            speakService.StopAll();
            // Window layout and program settings are saved before any confirmation, so they are
            // stored even when the user then cancels the close.
            Utilities.SaveFormSettings(FormSettingsPath + "Email" + this.Name + ".dat", this);
            pgmSettings.SaveSettings(SettingsFilename);
            // Without advanced settings the window closes with no confirmation and no computer
            // shutdown, going straight to the temp folder cleanup.
            if (pgmSettings.UseAdvancedSettings)
            {
                CustomMessageBox customMessageBox = new CustomMessageBox(resources, language, wsService);
                customMessageBox.SamiRecordedSoundsPath = SamiRecordedSoundsPath;

                switch (pgmSettings.CloseProgramSetting)
                {
                    case EmailSettings.CloseSetting.cpsConfirmClose:
                        // Only for the nl-BE language is the prompt given a recorded sound file,
                        // wrapped in square brackets as the speech code expects.
                        if (language == "nl-BE")
                            customMessageBox.SamiTextFilename = "[" + SamiRecordedSoundsPath + "s_DoYouWantToExit.wav]";

                        if (customMessageBox.ShowDialog(resources.GetString("s_DoYouWantToExit") + "?",
                            CustomMessageBox.CustomMessageBoxButtons.YESNO) != DialogResult.Yes)
                        {
                            // Setting Cancel keeps the window open, and the return also skips the
                            // shutdown choice and the temp folder cleanup below.
                            e.Cancel = true;
                            return;
                        }
                        break;
                    case EmailSettings.CloseSetting.cpsCloseInstantly:
                        break;
                }

                // The computer shutdown setting is checked only after the program close was
                // allowed, so a cancelled close never shuts the computer down.
                if (pgmSettings.CloseComputerSetting == EmailSettings.CloseSetting.cpsCloseInstantly)
                {
                    Utilities.ShutdownComputer();
                }

                else if (pgmSettings.CloseComputerSetting == EmailSettings.CloseSetting.cpsConfirmClose)
                {
                    if (customMessageBox.ShowDialog(resources.GetString("s_Q_ComputerClose"), CustomMessageBox.CustomMessageBoxButtons.YESNO) == DialogResult.Yes)
                        Utilities.ShutdownComputer();
                }
            }

            //delete all files from temp folder
            string[] fileEntries = Directory.GetFileSystemEntries(TempFilesPath);
            // Folders are deleted recursively with their contents and plain files one by one,
            // emptying the temp folder that holds items such as the recorded reply sound.
            foreach (string fileName in fileEntries)
            {
                if (Directory.Exists(fileName))
                    Directory.Delete(fileName, true);
                else
                    File.Delete(fileName);
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so leaving through this button passes through the same
            // saving, confirmation and cleanup as closing the window.
            Close();
        }
        /// <summary>
        /// When the mouse hovers a certain control,
        /// tell what the control can do
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ControlMouseHover(object sender, EventArgs e)
        {
            // If an announcement is still running it is stopped, and the loop pumps window
            // messages until the speech service reports it done, so the new tooltip does not
            // overlap the old one.
            if (!wsService.speechDone)
            {
                wsService.StopAll();
                while(!wsService.speechDone)
                {
                    Application.DoEvents();
                }
            }

            //speak the tooltip text
            string tooltip = toolTip.GetToolTip((Control)sender);

            //check if there is a recorded sound for this control
            if (language == "nl-BE")
            {
                string samiFile;
                // The control's Tag names its recorded sound; an .mp3 is looked for first and a
                // .wav only when no .mp3 exists, and the two are wrapped with different opening
                // markers for the speech service.
                samiFile = SamiRecordedSoundsPath + (String)((Control)sender).Tag + ".mp3";
                if (File.Exists(samiFile))
                    tooltip = "[³" + samiFile + "]";
                else
                {
                    samiFile = SamiRecordedSoundsPath + (String)((Control)sender).Tag + ".wav";
                    if (File.Exists(samiFile))
                        tooltip = "[" + samiFile + "]";
                }
            }

            // mailSent is a one-shot flag: the first hover after a mail was sent prefixes the
            // tooltip with the sent and start-page messages, updates the status label and clears
            // the flag.
            if (mailSent)
            {
                tooltip = tooltip.Insert(0, resources.GetString("s_MailSent") + ", " +
                    resources.GetString("s_StartPage") + ", ");
                mailSent = false;
                lblStatus.Text = resources.GetString("s_Status") + ": " +
                    resources.GetString("s_MailSent");
            }

            speakService.Speak(tooltip, wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList);
        }

        private void ControlMouseEnter(object sender, EventArgs e)
        {
            // Entering another control cuts off the announcement still running for the previous
            // one.
            if (!wsService.speechDone)
                wsService.StopAll();
        }

        private void ControlEnter(object sender, EventArgs e)
        {
            // Keyboard focus moving to a control also moves the mouse pointer onto it, keeping
            // pointer and focus together.
            MoveMouseCursor(this.ActiveControl);
        }

        private void btnWriteMail_Click(object sender, EventArgs e)
        {
            // The contact list is refilled each time the write view opens, so it reflects contacts
            // added or deleted since the last visit.
            FillContactList(null);

            CurrentTopPanel = pnlTopSendToList;
            CurrentBottomPanel = pnlSendToList;
            pnlBottom.Visible = true;

            // With contacts present the first one is selected, and focus and pointer move only
            // when moveMouseCursor is set; with an empty list focus always goes to the new-address
            // button.
            if (lvSendToList.Items.Count > 0)
            {
                lvSendToList.Items[0].Selected = true;
                if (moveMouseCursor)
                {
                    lvSendToList.Focus();
                    MoveMouseCursor(this.ActiveControl);
                }
            }
            else
            {
                btnSendToNewAddress.Focus();
                MoveMouseCursor(this.ActiveControl);
            }
        }

        /// <summary>
        /// Copies the current pgmSettings onto the window: view style, font and colours for all
        /// lists and text boxes, which buttons are visible, the braille options and the navigation
        /// panel.
        /// </summary>
        private void UpdateFormFromSettings()
        {
            //list views
            lvGetMails.View = lvInbox.View = lvOutbox.View = lvSendToList.View = pgmSettings.ViewStyle;

            // Chained assignment gives every list, text box and the subject box the same editor
            // font, and the colour lines below do the same for fore and back colours.
            lvSendToList.Font = lvGetMails.Font = lvInbox.Font = lvInboxAttachedFiles.Font = lvOutbox.Font = lvOutboxAttachedFiles.Font = lvSelectAttachment.Font = rtbInbox.Font = rtbOutbox.Font = pgmSettings.EditorFont;
            cbOutboxSubject.Font = pgmSettings.EditorFont;

            lvSendToList.ForeColor = lvGetMails.ForeColor = lvInbox.ForeColor = lvInboxAttachedFiles.ForeColor = lvOutbox.ForeColor = lvOutboxAttachedFiles.ForeColor = lvSelectAttachment.ForeColor = rtbInbox.ForeColor = rtbOutbox.ForeColor = pgmSettings.EditorForeColor;
            cbOutboxSubject.ForeColor = pgmSettings.EditorForeColor;

            lvSendToList.BackColor = lvGetMails.BackColor = lvInbox.BackColor = lvInboxAttachedFiles.BackColor = lvOutbox.BackColor = lvOutboxAttachedFiles.BackColor = lvSelectAttachment.BackColor = rtbInbox.BackColor = rtbOutbox.BackColor = pgmSettings.EditorBackColor;
            cbOutboxSubject.BackColor = pgmSettings.EditorBackColor;

            //buttons
            btnWriteMail.Visible = btnReadReply.Visible = pgmSettings.ShowWriteMailButton;
            btnInbox.Visible = btnGetAllMails.Visible = pgmSettings.ShowInboxButton;
            btnOutbox.Visible = pgmSettings.ShowOutboxButton;
            btnOutboxDelete.Visible = pgmSettings.ShowOutboxDeleteButton;
            btnOutboxAdress.Visible = pgmSettings.ShowOutboxSaveAddressButton;
            btnWriteAttachFile.Visible = pgmSettings.ShowWriteAttachButton;
            btnAttachments.Visible = btnReadSaveAttached.Visible = pgmSettings.ShowAttachmentsButton;
            btnReadMailSaveText.Visible = pgmSettings.ShowSaveMailToTextButton;
            btnGetMailAddress.Visible = pgmSettings.ShowGetMailSaveAddressButton;
            btnGetMailDelete.Visible = pgmSettings.ShowGetMailDeleteButton;
            btnInboxAddress.Visible = pgmSettings.ShowInboxSaveAddressButton;
            btnInboxDelete.Visible = pgmSettings.ShowInboxDeleteButton;
            btnReadSentDelete.Visible = pgmSettings.ShowReadSentDeleteButton;
            btnReadMailDelete.Visible = pgmSettings.ShowReadMailDeleteButton;
            btnSendToDelete.Visible = pgmSettings.ShowSendToDeleteButton;
            btnSendToNewAddress.Visible = pgmSettings.ShowSendToNewAddressButton;
            btnSendToEditContact.Visible = pgmSettings.ShowSendToEditContactButton;
            btnWriteAddText.Visible = pgmSettings.ShowWriteAddTextButton;

            if (pgmSettings.ShowPrinterButton)
            {
                // Print buttons appear only when both the option is on and a printer name is set;
                // a name of only spaces trims to empty and keeps them hidden.
                btnReadSentPrint.Visible = btnReadMailPrint.Visible = btnWritePrint.Visible = pgmSettings.PrinterName.Trim() != "";
            }
            else
                btnReadSentPrint.Visible = btnReadMailPrint.Visible = btnWritePrint.Visible = false;

            if (pgmSettings.ShowBraillePrinterButton)
            {
                // The braille print buttons follow the same rule with the braille printer name.
                btnReadSentBraille.Visible = btnReadMailPrintBraille.Visible = btnWritePrintBraille.Visible = pgmSettings.BraillePrinterName.Trim() != "";
            }
            else
                btnReadSentBraille.Visible = btnReadMailPrintBraille.Visible = btnWritePrintBraille.Visible = false;

            //close options
            ctxMenu.Enabled = !pgmSettings.HideSettings;
            BrailleActivated = pgmSettings.BrailleActivated;
            braille.UseNumberChars = pgmSettings.UseNumbers;

            // The speech service may not exist yet when this runs, so it is reloaded only when
            // present.
            if (wsService != null)
                wsService.ReloadSettings();

            pnlNavigation.Visible = pgmSettings.ShowNavigationWindow;
            // The navigation panel takes the form's back colour rather than the editor colours set
            // above.
            pnlNavigation.BackColor = this.BackColor;
        }

        private void mnuSettings_Click(object sender, EventArgs e)
        {
            // The settings dialog gets the settings file name, and after OK the settings are
            // reloaded from that file before being applied, so the window shows what the dialog
            // stored.
            frmSettings frm = new frmSettings(resources, language, SettingsFilename, wsService, TalkSettingsFilename);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                pgmSettings.LoadSettings(SettingsFilename);
                UpdateFormFromSettings();
            }
        }

        private void btnGetMailDelete_Click(object sender, EventArgs e)
        {
            // Only the first selected mail is handled; without a selection nothing happens.
            if (lvGetMails.SelectedItems.Count > 0)
            {
                // The wait cursor is shown during the server round trip and the previous cursor
                // restored after it.
                Cursor oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                Email email = (Email)lvGetMails.SelectedItems[0].Tag;
                // The list item is removed only when the server reports the delete succeeded, so a
                // failed delete leaves the mail listed.
                if (DeleteMailCK(email))
                    lvGetMails.SelectedItems[0].Remove();
                Cursor.Current = oldCursor;
                speakService.Speak(resources.GetString("s_MailDeleted1"), wsMessages.mMessages.wsInPgm_SpeakAllways, BeepStyle.FirstInList);
            }
        }

        /// <summary>
        /// Opens its own MailMan with the POP3 settings and deletes one mail on the server; on
        /// failure the error is shown, the session ended, and a second error shown if ending fails,
        /// then false is returned.
        /// </summary>
        private bool DeleteMailCK(Email email)
        {
            MailMan mailman = new MailMan();
            mailman.UnlockComponent("CHILKAT_UNLOCK_CODE");
            mailman.MailHost = pgmSettings.ServerPOP3;
            mailman.PopUsername = pgmSettings.UserNamePOP3;
            mailman.PopPassword = pgmSettings.PasswordPOP3;
            mailman.PopSsl = pgmSettings.UseSSLPOP3;
            mailman.MailPort = pgmSettings.PortPOP3;
            bool success = mailman.DeleteEmail(email);
            if (!success)
            {
                MessageBox.Show(mailman.LastErrorText);
                success = mailman.Pop3EndSession();
                if (!success)
                {
                    MessageBox.Show(mailman.LastErrorText);
                }
                return false;
            }
            else
            {
                // On success the result of ending the session is not used; true is returned in any
                // case.
                success = mailman.Pop3EndSession();
                return true;
            }
        }

        /// <summary>
        /// An address counts as saved when GetContactFromEmail finds a contact for it.
        /// </summary>
        private bool MailAddressExists(string address)
        {
            if (GetContactFromEmail(address) != null)
                return true;

            return false;
        }

        /// <summary>
        /// load all contacts in listview
        /// </summary>
        private void LoadContactList()
        {
            // A missing contact list becomes an empty one, so later code can add to
            // pgmSettings.Contacts without a null check.
            if (pgmSettings.Contacts == null)
                pgmSettings.Contacts = new ArrayList();

            for (int i = 0; i < pgmSettings.Contacts.Count; i++)
            {
                // Entries that are not Contact objects are skipped.
                if (pgmSettings.Contacts[i] is Contact)
                {
                    Contact contact = (Contact)pgmSettings.Contacts[i];
                    if (contact.Image != null)
                    {
                        // Each picture is added to both the large and small image lists so the
                        // same index points to it in either view; with 3 images already in the
                        // lists, this contact gets index 3.
                        LargeContactImages.Images.Add(contact.Image);
                        SmallContactImages.Images.Add(contact.Image);
                        contact.ImageIndex = LargeContactImages.Images.Count - 1;
                    }
                }
            }
        }

        private void btnAddress_Click(object sender, EventArgs e)
        {
            ListView lv;
            // One handler serves the save-address buttons of the header, inbox and outbox lists;
            // the sender picks which list the selected mail comes from.
            if (sender == btnGetMailAddress)
                lv = lvGetMails;
            else if (sender == btnInboxAddress)
                lv = lvInbox;
            else if (sender == btnOutboxAdress)
                lv = lvOutbox;
            else
                return;

            if (lv.SelectedItems.Count > 0)
            {
                Email email = (Email)lv.SelectedItems[0].Tag;
                string address = email.FromAddress;
                // For a sent mail the sender is the user, so the first recipient's address is
                // saved instead of the From address.
                if(sender == btnOutboxAdress)
                    address = email.GetToAddr(0);

                // An address that is already a contact is only announced as saved, and no new
                // contact is made.
                if (MailAddressExists(address))
                {
                    CustomMessageBox customMessageBox = new CustomMessageBox(resources, language, wsService);
                    customMessageBox.SamiRecordedSoundsPath = SamiRecordedSoundsPath;
                    customMessageBox.ShowDialog(resources.GetString("s_AdrAlreadysaved"), CustomMessageBox.CustomMessageBoxButtons.OK);
                    return;
                }

                frmNewContact frm = new frmNewContact(resources, language, wsService,
                    SamiRecordedSoundsPath, FemaleSoundPath, MaleSoundPath, speakService, pgmSettings, braille);
                // The new-contact dialog opens with the address filled in.
                if (frm.ShowDialog(address) == DialogResult.OK)
                {
                    // With no contact list opened the contact goes to the top of the settings
                    // contacts, otherwise to the top of the current list.
                    if(currentContactList == null)
                        pgmSettings.Contacts.Insert(0, frm.NewContact);
                    else
                        currentContactList.InsertIntoList(0, frm.NewContact);

                    // The list item shows the new contact's name in place of the address from then
                    // on.
                    lv.SelectedItems[0].Text = frm.NewContact.Name;
                    if (frm.NewContact.Image != null)
                    {
                        // The picture goes into both image lists so the new last index is valid
                        // for both views and is stored on the contact too.
                        SmallContactImages.Images.Add(frm.NewContact.Image);
                        LargeContactImages.Images.Add(frm.NewContact.Image);
                        lv.SelectedItems[0].ImageIndex = LargeContactImages.Images.Count - 1;
                        frm.NewContact.ImageIndex = lv.SelectedItems[0].ImageIndex;
                    }
                    else
                        lv.SelectedItems[0].ImageIndex = 0;

                    // The settings are saved at once so the new contact survives a crash.
                    pgmSettings.SaveSettings(SettingsFilename);
                }
            }
        }

        private void btnInboxDelete_Click(object sender, EventArgs e)
        {
            if (lvInbox.SelectedItems.Count > 0)
            {
                CustomMessageBox customMessageBox = new CustomMessageBox(resources, language, wsService);
                // The mail is deleted for any result other than No.
                if (customMessageBox.ShowDialog(resources.GetString("s_Q_MailDel"), CustomMessageBox.CustomMessageBoxButtons.YESNO) == DialogResult.No)
                    return;

                Email email = (Email)lvInbox.SelectedItems[0].Tag;
                // The selected Email is found in inboxMails, and the entry after it is the path of
                // its saved file.
                int k, i = inboxMails.IndexOf(email);
                string filename = (string)inboxMails[i + 1];
                File.Delete(filename);
                //Remove the filename
                inboxMails.Remove(filename);

                //Remove the email
                inboxMails.Remove(email);

                // The position is taken before removal to choose the next selection: with 3 items
                // and the last (k = 2) deleted, 2 remain and item 1 is selected; deleting the only
                // item (k = 0) moves focus to the delete button.
                k = lvInbox.SelectedItems[0].Index;
                lvInbox.SelectedItems[0].Remove();
                if (k < lvInbox.Items.Count)
                    lvInbox.Items[k].Selected = true;
                else if (k == 0)
                    btnInboxDelete.Focus();
                else
                    lvInbox.Items[k - 1].Selected = true;
                
                speakService.Speak(resources.GetString("s_MailDeleted1"), wsMessages.mMessages.wsInPgm_SpeakAllways, BeepStyle.FirstInList);
            }
        }

        private void btnOutboxDelete_Click(object sender, EventArgs e)
        {
            if (lvOutbox.SelectedItems.Count > 0)
            {
                CustomMessageBox customMessageBox = new CustomMessageBox(resources, language, wsService);
                if (customMessageBox.ShowDialog(resources.GetString("s_Q_MailDel"), CustomMessageBox.CustomMessageBoxButtons.YESNO) != DialogResult.Yes)
                    return;

                // outboxMails holds the same pairs as inboxMails: the Email, then its file.
                int k, i = outboxMails.IndexOf(lvOutbox.SelectedItems[0].Tag);
                // The file is deleted before the pair is removed, as the path is read from the
                // entry after the mail.
                File.Delete((string)outboxMails[i + 1]);
                // Removing the two entries from i on drops the mail and its filename together.
                outboxMails.RemoveRange(i, 2);
                k = lvOutbox.SelectedItems[0].Index;
                lvOutbox.SelectedItems[0].Remove();
                if (k < lvOutbox.Items.Count)
                    lvOutbox.Items[k].Selected = true;
                else if (k == 0)
                    btnOutboxDelete.Focus();
                else
                    lvOutbox.Items[k - 1].Selected = true;

                speakService.Speak(resources.GetString("s_MailDeleted1"), wsMessages.mMessages.wsInPgm_SpeakAllways, BeepStyle.FirstInList);
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            Panel p;
            //show previous panel
            if (previousBottomPanel.Count > 0)
            {
                // previousBottomPanel and previousTopPanel are used as stacks: the last entry is
                // the panel to return to and is removed when used.
                p = (Panel)previousBottomPanel[previousBottomPanel.Count - 1];
                if(CurrentBottomPanel != pnlMain)
                {
                    pnlBottom.Visible = true;
                }
                previousBottomPanel.RemoveAt(previousBottomPanel.Count - 1);
                // The fields are set directly here, with the current panel hidden and the previous
                // one shown in its place.
                currentBottomPanel.Visible = false;
                currentBottomPanel = p;
                currentBottomPanel.Visible = true;
            }

            if (previousTopPanel.Count > 0)
            {
                p = (Panel)previousTopPanel[previousTopPanel.Count - 1];
                previousTopPanel.RemoveAt(previousTopPanel.Count - 1);
                currentTopPanel.Visible = false;
                currentTopPanel = p;
                currentTopPanel.Visible = true;
            }

            // Every view except the main panel needs the bottom area visible.
            if(CurrentBottomPanel != pnlMain)
                pnlBottom.Visible = true;

            // The top panel's Tag holds the text spoken to announce the view reached.
            String s = (string)CurrentTopPanel.Tag;
            speakService.Speak(s,
                wsMessages.mMessages.wsInPgm_SpeakAllways, BeepStyle.FirstInList);
        }

        private void btnAttachments_Click(object sender, EventArgs e)
        {
            // Only switches to the attachment choice views; the attachments are handled there.
            CurrentTopPanel = pnlTopSelectAttachments;
            CurrentBottomPanel = pnlSelectAttachment;
            pnlBottom.Visible = true;
        }

        private void btnWritePrint_Click(object sender, EventArgs e)
        {
            // A print-only Email is built from the compose fields, so a mail not yet sent can be
            // printed.
            Email email = new Email();

            // txtOutboxTo.Tag holds the plain recipient address, while the text box may show a
            // contact name, so the address is used for both name and address.
            email.AddTo((string)txtOutboxTo.Tag, (string)txtOutboxTo.Tag);
            email.Subject = cbOutboxSubject.Text;
            email.From = pgmSettings.EmailAddress;
            email.LocalDate = DateTime.Now;
            email.Body = rtbOutbox.Text;

            PrintMail(email);
        }

        // Print in the read and sent-mail views prints the mail shown.
        private void btnReadMailPrint_Click(object sender, EventArgs e)
        {
            // rtbInbox.Tag holds the Email that is being shown.
            PrintMail((Email)rtbInbox.Tag);
        }

        private void btnReadMailDelete_Click(object sender, EventArgs e)
        {
            // Deletes the shown mail's file, removes its mail-and-filename pair, then refreshes
            // the inbox list before going back to it.
            int i = inboxMails.IndexOf(rtbInbox.Tag);
            string filename = (string)inboxMails[i + 1];
            File.Delete(filename);
            //Remove the filename
            inboxMails.Remove(filename);
            //Remove the email
            inboxMails.Remove(rtbInbox.Tag);
            // The list is refilled before going back so the view returned to no longer shows the
            // deleted mail.
            FillInboxList();
            btnBack.PerformClick();
            speakService.Speak(resources.GetString("s_MailDeleted1"), wsMessages.mMessages.wsInPgm_SpeakAllways, BeepStyle.FirstInList);
        }

        private void btnReadSentDelete_Click(object sender, EventArgs e)
        {
            // Sent mails are shown in rtbInbox too, so its Tag is looked up in outboxMails to
            // delete a sent mail's file and pair.
            int i = outboxMails.IndexOf(rtbInbox.Tag);
            File.Delete((string)outboxMails[i + 1]);
            outboxMails.RemoveRange(i, 2);
            FillOutboxList();
            btnBack.PerformClick();
            speakService.Speak(resources.GetString("s_MailDeleted1"), wsMessages.mMessages.wsInPgm_SpeakAllways, BeepStyle.FirstInList);
        }

        private void btnReply_Click(object sender, EventArgs e)
        {
            // Nothing is replied to when no mail is shown.
            if (rtbInbox.Tag == null)
                return;

            string filename;
            Fenvitra.Media.frmWavRecorder frmWav;
            Cursor c;

            // With sound mail on, the reply is recorded and sent at once; otherwise a text reply
            // opens in the write view for editing.
            if (pgmSettings.UseSoundMail)
            {
                // The recording goes into the temp folder, which is emptied when the window
                // closes.
                filename = TempFilesPath + @"\Mail.wav";
                frmWav = new Fenvitra.Media.frmWavRecorder(filename, resources, language,
                    wsService, SamiRecordedSoundsPath, Keys.F1, Keys.F2, Keys.F3, Keys.F4, Keys.F5);
                frmWav.OkButtonToolTip = resources.GetString("s_Send");
                if (frmWav.ShowDialog() == DialogResult.OK)
                {
                    c = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;

                    //fill the outbox boxes
                    rtbOutbox.Text = ((Email)rtbInbox.Tag).GetPlainTextBody();

                    //attach the recorded speach file
                    string msg = pgmSettings.PredefinedText;
                    // The reply is the predefined text, a blank line and each original line
                    // prefixed with >>; predefined "Thanks" and body lines "Hi" and "Bye" give
                    // "Thanks\n\n>>Hi\n>>Bye\n".
                    msg += "\n\n";
                    for (int i = 0; i < rtbOutbox.Lines.Length; i++)
                        msg += ">>" + rtbOutbox.Lines[i] + "\n";

                    Email email = new Email();

                    email.From = pgmSettings.EmailAddress;
                    // txtInboxFrom.Tag holds the sender's plain address, used as the reply
                    // recipient with an empty name.
                    email.AddTo("", (string)txtInboxFrom.Tag);
                    // The subject is the reply prefix resource followed by the original subject.
                    email.Subject = resources.GetString("s_SV") + txtInboxSubject.Text;
                    email.Body = msg;
                    email.AddFileAttachment(filename);

                    SendMail(email);
                    // The Email is disposed right after sending, since it is only needed for this
                    // one send.
                    email.Dispose();
                    email = null;

                    Cursor.Current = c;
                    // After sending, the window returns to its start view.
                    btnHome.PerformClick();
                }
            }
            else
            {
                // The compose fields are filled as a reply: recipient address in both Text and
                // Tag, prefixed subject and the quoted original body.
                txtOutboxTo.Text = (string)txtInboxFrom.Tag;
                txtOutboxTo.Tag = txtInboxFrom.Tag;
                cbOutboxSubject.Text = resources.GetString("s_SV") + txtInboxSubject.Text;
                rtbOutbox.Text = ((Email)rtbInbox.Tag).GetPlainTextBody();

                string msg = pgmSettings.PredefinedText;
                msg += "\n\n";
                for (int i = 0; i < rtbOutbox.Lines.Length; i++)
                    msg += ">>" + rtbOutbox.Lines[i] + "\n";

                rtbOutbox.Text = msg;
                // The caret goes to the start, in front of the predefined text, so the user types
                // above the quoted mail.
                rtbOutbox.SelectionStart = 0;


                //clear the attachmentslist
                lvOutboxAttachedFiles.Items.Clear();

                // The write view opens with an empty attachment list, since attachments of the
                // received mail are not carried over.
                CurrentBottomPanel = pnlOutboxMail;
                CurrentTopPanel = pnlTopWriteMail;
                rtbOutbox.Focus();
            }
        }


        /// <summary>
        /// Download mails from server by receiving all
        /// </summary>
        private void GetMailsCK()
        {
            // inboxMails holds two entries per mail, so half its count is the number of mails; 6
            // entries give 3.
            int index = inboxMails.Count / 2;

            MailMan mailman = new MailMan();
            bool success = mailman.UnlockComponent("CHILKAT_UNLOCK_CODE");
            mailman.MailHost = pgmSettings.ServerPOP3;
            mailman.PopUsername = pgmSettings.UserNamePOP3;
            mailman.PopPassword = pgmSettings.PasswordPOP3;
            mailman.PopSsl = pgmSettings.UseSSLPOP3;
            mailman.MailPort = pgmSettings.PortPOP3;

            // Copies every mail on the server into a bundle, ends the session when the copy
            // succeeds, and shows the error text when it fails.
            mailman.Pop3BeginSession();

            EmailBundle bundle = mailman.CopyMail();
            if(bundle == null)
            {
                MessageBox.Show(mailman.LastErrorText);
            }
            else
            {
                lblStatus.Text = resources.GetString("s_Status") + ": " + resources.GetString("s_MailReceived");
                // The status is painted at once, before the loop holds up the window.
                this.Refresh();
                // Loop over the mail objects in the bundle:
                for (int i = 0; i < bundle.MessageCount; i++)
                {
                    Email email = bundle.GetEmail(i);
                    // Each mail is written to disk before it is deleted from the server, and a mail
                    // that could not be saved stays on the server.
                    if (SaveMailCK(i, email, pgmSettings.InboxPath))
                        mailman.DeleteEmail(email);
                }

                // Disconnect from the POP3 server.
                mailman.Pop3EndSession();
            }
        }

        /// <summary>
        /// Looks for the first unused numbered file name in path, starting at 0 whatever index the
        /// caller passes; with 0.txt and 1.txt present the mail goes to 2.txt. path is joined
        /// directly, so it must end with a separator.
        /// </summary>
        private bool SaveMailCK(int index, Email email, string path)
        {
            index = 0;
            string filename = path + index.ToString() + ".txt";
            while(File.Exists(filename))
            {
                index++;
                filename = path + index.ToString() + ".txt";
            }
            return SaveMailCK(filename, email);
        }

        /// <summary>
        /// Writes the mail to the file; false when it could not be written (the error is shown).
        /// </summary>
        private bool SaveMailCK(string filename, Email email)
        {
            TextWriter tw = null;
            FileStream fs = null;
            try
            {
                fs = new FileStream(filename, FileMode.Create, FileAccess.Write);
                // The mail's full MIME text is written in the system default encoding.
                tw = new StreamWriter(fs, Encoding.Default);
                tw.Write(email.GetMime());
            }
            catch(Exception sve)
            {
                MessageBox.Show(sve.Message, "Fel vid lagring av mail.");
                // Returning from the catch still runs the finally block, so the file is closed
                // before false is returned.
                return false;
            }
            finally
            {
                if (tw != null)
                    tw.Close();
                if (fs != null)
                    fs.Close();
            }
            return true;
        }

        /// <summary>
        /// Fills lvGetMails with the headers of the mails on the server, oldest first; false when
        /// the component cannot be unlocked or no headers came back, after telling the user.
        /// </summary>
        private bool GetMailHeadersCK()
        {
            MailMan mailman = new MailMan();
            bool success = mailman.UnlockComponent("CHILKAT_UNLOCK_CODE");
            if (success != true)
            {
                MessageBox.Show("CHILKAT licens är fel");
                return false;
            }

            mailman.MailHost = pgmSettings.ServerPOP3;
            mailman.PopUsername = pgmSettings.UserNamePOP3;
            mailman.PopPassword = pgmSettings.PasswordPOP3;
            mailman.PopSsl = pgmSettings.UseSSLPOP3;
            mailman.MailPort = pgmSettings.PortPOP3;
            mailman.ConnectTimeout = 60000;

            mailman.Pop3BeginSession();
            // Each Email in the bundle is stored in a list item's Tag, and the delete and
            // save-address buttons read it from there.
            EmailBundle bundle = mailman.GetAllHeaders(1);

            if (bundle == null)
            {
                CustomMessageBox customMessageBox = new CustomMessageBox(resources, language, wsService);
                customMessageBox.ShowDialog(resources.GetString("s_CouldNotConnectToIncomingMailServer"), 
                    CustomMessageBox.CustomMessageBoxButtons.OK);
                return false;
            }
            bool sortDescending = false;
            // A false argument sorts the headers in ascending date order, oldest mail first.
            bundle.SortByDate(sortDescending);

            // BeginUpdate and EndUpdate keep the list from repainting for each added item.
            lvGetMails.BeginUpdate();
            lvGetMails.Items.Clear();
            Email email = null;
            for (int i = 0; i <= bundle.MessageCount - 1; i++)
            {
                 email = bundle.GetEmail(i);

                 // A known sender is shown by contact name and picture, an unknown one by the From
                 // text; image 0 is used when there is no picture.
                 Contact contact = GetContactFromEmail(email.FromAddress);
                 ListViewItem item;

                 if (contact != null)
                 {
                     item = new ListViewItem(contact.Name);

                     if (contact.ImageIndex != -1)
                         item.ImageIndex = contact.ImageIndex;
                     else
                         item.ImageIndex = 0;
                 }
                 else
                 {
                     item = new ListViewItem(email.From);
                     item.ImageIndex = 0;
                 }

                 // The columns after the name are subject, short date, a "+" when the mail has
                 // attachments, and the full From text.
                 item.SubItems.Add(email.Subject);
                 item.SubItems.Add(email.LocalDate.ToShortDateString());
                 if (email.NumAttachments > 0)
                     item.SubItems.Add("+");
                 else
                     item.SubItems.Add("");
                 item.SubItems.Add(email.From);
                 item.Tag = email;
                 lvGetMails.Items.Add(item);
            }
            lvGetMails.EndUpdate();

            mailman.Pop3EndSession();

            return true;
        }

        private void SaveAttachments(Attachment[] attachments)
        {
            // Copies each attachment from its temporary file to the folder for its type and sets
            // its FileName to that target path.
            foreach (Attachment attachment in attachments)
            {
                string filePath = "";
                // A type matching none of these cases leaves filePath empty, so the bare file name
                // is used as a relative path.
                switch (attachment.Type)
                {
                    case Attachment.AttachmentType.TEXT:
                        filePath = pgmSettings.AttachedTextFilesPath;
                        break;
                    case Attachment.AttachmentType.SOUND:
                        filePath = pgmSettings.AttachedSoundFilesPath;
                        break;
                    case Attachment.AttachmentType.IMAGE:
                        filePath = pgmSettings.AttachedImageFilesPath;
                        break;
                    case Attachment.AttachmentType.OTHER:
                        filePath = pgmSettings.AttachedOtherFilesPath;
                        break;
                }

                attachment.FileName = filePath + Path.GetFileName(attachment.FileName);
                // An existing file is replaced only after the user confirms, by deleting it and
                // then copying the temporary file to its place.
                if (File.Exists(attachment.FileName))
                {
                    CustomMessageBox customMessageBox = new CustomMessageBox(resources, language, wsService);
                    if (customMessageBox.ShowDialog(resources.GetString("s_Q_FileExists") + "\n" + attachment.FileName) ==
                        DialogResult.Yes)
                    {
                        File.Delete(attachment.FileName);
                        File.Copy(attachment.TemporaryFileName, attachment.FileName);
                        speakService.Speak(resources.GetString("s_Deleted"), wsMessages.mMessages.wsInPgm_SpeakAllways, BeepStyle.FirstInList);
                    }
                }
                else
                {
                    // The folder is created only in this branch; when the file already exists its
                    // folder is there too.
                    if (!Directory.Exists(filePath))
                        Directory.CreateDirectory(filePath);

                    File.Copy(attachment.TemporaryFileName, attachment.FileName);
                }
            }
        }

        private void btnSendToDelete_Click(object sender, EventArgs e)
        {
            if (lvSendToList.SelectedItems.Count > 0)
            {
                // The list entry whose text equals the back resource string cannot be deleted.
                if (String.Compare(lvSendToList.SelectedItems[0].Text, resources.GetString("s_Back")) == 0)
                    return;

                CustomMessageBox customMessageBox = new CustomMessageBox(resources, language, wsService);
                if (customMessageBox.ShowDialog(resources.GetString("s_DeleteEmailContact"), CustomMessageBox.CustomMessageBoxButtons.YESNO) != DialogResult.Yes)
                    return;

                // The contact is removed from the settings contacts when no contact list is open,
                // otherwise from the current list.
                if(currentContactList == null)
                    pgmSettings.Contacts.Remove(lvSendToList.SelectedItems[0].Tag);
                else
                    currentContactList.RemoveFromList(lvSendToList.SelectedItems[0].Tag);

                // The next selection follows the same rule as the inbox delete: the item now at k,
                // else the one above, or the delete button when the list became empty.
                int k = lvSendToList.SelectedItems[0].Index;
                lvSendToList.SelectedItems[0].Remove();
                if (k < lvSendToList.Items.Count)
                    lvSendToList.Items[k].Selected = true;
                else if (k == 0)
                    btnSendToDelete.Focus();
                else
                    lvSendToList.Items[k - 1].Selected = true;

                speakService.Speak(resources.GetString("s_Deleted"), wsMessages.mMessages.wsInPgm_SpeakAllways, BeepStyle.FirstInList);
            }
        }

        private void btnSendToNewAddress_Click(object sender, EventArgs e)
        {
            frmNewContact frm = new frmNewContact(resources, language, wsService, SamiRecordedSoundsPath,
                FemaleSoundPath, MaleSoundPath, speakService, pgmSettings, braille);
            if (frm.ShowDialog() == DialogResult.OK)
            {

                // The list item shows the name and address and keeps the contact in its Tag, which
                // the delete handler uses to remove it.
                ListViewItem item = new ListViewItem(frm.NewContact.Name);
                item.SubItems.Add(frm.NewContact.Email);
                item.Tag = frm.NewContact;
                if (frm.NewContact.Image != null)
                {
                    // The picture goes into both image lists so one index serves both views.
                    SmallContactImages.Images.Add(frm.NewContact.Image);
                    LargeContactImages.Images.Add(frm.NewContact.Image);
                    item.ImageIndex = LargeContactImages.Images.Count - 1;
                    frm.NewContact.ImageIndex = item.ImageIndex;
                }
                else
                    item.ImageIndex = 0;

                // The contact and its item are both put at the top so the list order matches the
                // contact order; settings are then saved.
                if (currentContactList == null)
                {
                    pgmSettings.Contacts.Insert(0, frm.NewContact);
                    lvSendToList.Items.Insert(0, item);
                }
                else
                {
                    currentContactList.InsertIntoList(0, frm.NewContact);
                    lvSendToList.Items.Insert(0, item);
                }
                pgmSettings.SaveSettings(SettingsFilename);
            }
        }

        private void lvOutbox_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Return or F5 opens the selected sent mail in the write view for resending or
                // editing.
                case Keys.Return:
                case Keys.F5:
                    if (lvOutbox.SelectedItems.Count > 0)
                    {
                        Email email = (Email)lvOutbox.SelectedItems[0].Tag;

                        //Search the contact list
                        Contact contact = GetContactFromEmail(email.GetToAddr(0));
                        // The To box shows the contact's name when the address belongs to a
                        // contact, while its Tag keeps the plain address used when sending.
                        if (contact != null)
                            txtOutboxTo.Text = contact.Name;
                        else
                            txtOutboxTo.Text = email.GetToAddr(0);

                        txtOutboxTo.Tag = email.GetToAddr(0);
                        cbOutboxSubject.Text = email.Subject;
                        rtbOutbox.Text = email.GetPlainTextBody();
                        // rtbOutbox.Tag keeps the opened Email, and the old attachment list is
                        // cleared before the write view shows.
                        rtbOutbox.Tag = email;
                        lvOutboxAttachedFiles.Items.Clear();
                        CurrentTopPanel = pnlTopWriteMail;
                        CurrentBottomPanel = pnlOutboxMail;
                    }
                    break;
            }
        }
    }
}
