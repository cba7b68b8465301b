/*
 * Runs the mail screens of the main form with the Chilkat library: keyboard navigation over its
 * list views, opening received, sent and downloaded mails, fetching them over POP3, sending over
 * SMTP, and storing and reloading mail files from the inbox and outbox folders. LV_KeyUp is the
 * central dispatcher, and the list the key came from decides whether a mail is shown, an
 * attachment opened, a recipient chosen or mails fetched. inboxMails and outboxMails share one
 * layout, an Email at each even index followed by its file path, so Count/2 is the number of mails
 * and every loader, sorter and index calculation steps by two. Screens switch by assigning
 * CurrentTopPanel and CurrentBottomPanel, and labels, tags and lists filled while a mail is opened
 * are read again when its attachments are opened.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using Chilkat;

using Fenvitra;
using Fenvitra.Media;
using Fenvitra.Printing;
using Fenvitra.Buttons;


namespace Fenvitra.Mail
{
	public partial class frmMainEmailWindow : Form
	{
        /// <summary>
        /// Keys come from pgmSettings, so each branch compares against a configured key, except
        /// Return and Delete. Up and Forward step the selection and leave the list at its edges.
        /// Down wraps to the first item in ordinary lists. Confirm opens the selected item in a way
        /// chosen by which list raised the event. Any other key selects the first item when nothing
        /// is selected, so later navigation has a selection to work from.
        /// </summary>
        private void LV_KeyUp(object sender, KeyEventArgs e)
        {
            // Several list views share this handler, and the reference comparisons against the
            // sender below pick the behaviour for each.
            ListView LV = (ListView)sender;
            int index; //next index
            if (e.KeyCode == pgmSettings.KeyUp)
            {
                if (LV.SelectedItems.Count > 0)
                {
                    index = LV.SelectedItems[0].Index - 1;
                    // Moving up from the first item leaves the list. The attachment lists go back
                    // to the field above them, the recipient list goes to Back, and other lists go
                    // to the last control of the current top panel, or to Back when that panel is
                    // empty.
                    if (index < 0)
                    {
                        if (LV == lvInboxAttachedFiles)
                            txtInboxDate.Focus();
                        else if (LV == lvOutboxAttachedFiles)
                            cbOutboxSubject.Focus();
                        else if (LV == lvSendToList)
                        {
                            btnBack.Focus();
                        }
                        else if (CurrentTopPanel.Controls.Count > 0)
                            CurrentTopPanel.Controls[CurrentTopPanel.Controls.Count - 1].Focus();
                        else btnBack.Focus();
                    }
                    else
                    {
                        LV.Items[index].Selected = true;
                    }
                }
                else if (CurrentTopPanel.Controls.Count > 0)
                    CurrentTopPanel.Controls[CurrentTopPanel.Controls.Count - 1].Focus();
            }
            else if (e.KeyCode == pgmSettings.KeyDown)
            {
                // Down in an attachment list jumps to the mail body below it instead of stepping
                // through the files.
                if (LV == lvInboxAttachedFiles)
                    rtbInbox.Focus();
                else if (LV == lvOutboxAttachedFiles)
                    rtbOutbox.Focus();
                else
                    if (LV.SelectedItems.Count > 0)
                    {
                        // Other lists wrap: with 5 items and item 4 selected, index becomes 5,
                        // equals Items.Count and is reset to 0. With nothing selected, Down does
                        // nothing.
                        index = LV.SelectedItems[0].Index + 1;
                        if (index >= LV.Items.Count) index = 0;
                       
                        LV.Items[index].Selected = true;
                    }
            }
            else if (e.KeyCode ==  pgmSettings.KeyRepeat) //repeat text
            {
                // Repeats the last spoken text and leaves the list unchanged.
                speakService.SpeakLatest();
            }
            else if (e.KeyCode == pgmSettings.KeyForward)
            {
                    if (LV.SelectedItems.Count > 0)
                    {
                        // Unlike Down, Forward does not wrap. After the last item, where index
                        // equals Items.Count, focus leaves the list. On every other step the mouse
                        // pointer is also moved onto the new item.
                        index = LV.SelectedItems[0].Index + 1;
                        if (index == LV.Items.Count)
                        {
                            if (CurrentTopPanel.Controls.Count > 0)
                            {
                                CurrentTopPanel.Controls[CurrentTopPanel.Controls.Count - 1].Focus();
                            }
                            else
                            {
                                btnBack.Focus();
                            }
                        }
                        else
                        {
                            LV.Items[index].Selected = true;
                            MoveMouseCursor(LV.Items[index]);
                        }
                    }
            }
            else if (e.KeyCode == pgmSettings.KeyConfirm || e.KeyCode == Keys.Return)
            {
                if (LV.SelectedItems.Count > 0)
                {
                    // Opening a received mail fills the shared reading panel. lblInboxFrom gets
                    // the From caption, and that caption later tells the attachment viewer that
                    // this is an inbox mail.
                    if (LV == lvInbox) //from list Inbox
                    {
                        Email email = (Email)LV.SelectedItems[0].Tag;
                        Contact contact = GetContactFromEmail(email.FromAddress);
                        lblInboxFrom.Text = resources.GetString("s_K_From");
                        if (contact != null)
                            txtInboxFrom.Text = contact.Name;
                        else
                            txtInboxFrom.Text = email.From;
                        txtInboxFrom.Tag = email.From;
                        txtInboxSubject.Text = email.Subject;
                        rtbInbox.Text = email.GetPlainTextBody();
                        // The body is first taken as the library decodes it. For a mail whose
                        // charset is utf-8 (compared ignoring case), the body is fetched again as
                        // raw bytes, decoded as UTF-8, and replaces the first text.
                        if (string.Compare(email.Charset, "utf-8", true) == 0)
                        {
                            byte[] b = email.GetMbPlainTextBody(email.Charset);
                            rtbInbox.Text = System.Text.Encoding.UTF8.GetString(b);
                        }
                        txtInboxDate.Text = email.LocalDate.ToShortDateString();
                        lvInboxAttachedFiles.Items.Clear();
                        // Each attachment is renamed inside the mail when its name holds
                        // characters not allowed in file names. It is then saved into a folder
                        // named from the temporary path, the sanitized sender address and the
                        // short date, so the viewer can open it from disk.
                        for (int i = 0; i < email.NumAttachments; i++)
                        {
                            string attachmentName = email.GetAttachmentFilename(i);
                            string fileName = ToFileNamePart(attachmentName);
                            if (fileName != attachmentName) email.SetAttachmentFilename(i, fileName);
                            Attachment att = new Attachment(fileName);
                            ListViewItem lvi = new ListViewItem(att.Name);
                            lvi.Tag = att;
                            // The trailing backslash is needed because SaveAttachedFile takes a
                            // directory, while TemporaryFileName is built from that same string by
                            // plain concatenation.
                            string path = TempFilesPath + ToFileNamePart(email.FromAddress) + email.LocalDate.ToShortDateString();
                            path += "\\";
                            email.SaveAttachedFile(i, path);
                            att.TemporaryFileName = path + att.FileName;
                            // Image index follows the attachment type: 0 image, 1 sound, 2 text, 3
                            // other. The same mapping is repeated wherever attachment items are
                            // built.
                            switch (att.Type)
                            {
                                case Attachment.AttachmentType.IMAGE: lvi.ImageIndex = 0; break;
                                case Attachment.AttachmentType.SOUND: lvi.ImageIndex = 1; break;
                                case Attachment.AttachmentType.TEXT: lvi.ImageIndex = 2; break;
                                case Attachment.AttachmentType.OTHER: lvi.ImageIndex = 3; break;
                            }
                            lvInboxAttachedFiles.Items.Add(lvi);
                        }
                        rtbInbox.Tag = email;
                        // The attachment list is reachable with Tab, and the save button is
                        // enabled, only when the mail has at least one attachment.
                        lvInboxAttachedFiles.TabStop = btnReadSaveAttached.Enabled = lvInboxAttachedFiles.Items.Count > 0;
                        CurrentTopPanel = pnlTopReadMail;
                        CurrentBottomPanel = pnlInboxMail;
                        rtbInbox.Focus();
                    }
                    else if (LV == lvOutbox) //from list Outbox
                    {
                        // A sent mail reuses the same reading panel, but the caption becomes To
                        // and the first recipient is shown, replaced by a contact name when one
                        // matches.
                        Email email = (Email)LV.SelectedItems[0].Tag;
                        Contact contact = GetContactFromEmail(email.GetToAddr(0));
                        lblInboxFrom.Text = resources.GetString("s_K_To");
                        if (contact != null)
                            txtInboxFrom.Text = contact.Name;
                        else
                            txtInboxFrom.Text = email.GetToAddr(0);
                        txtInboxFrom.Tag = email.GetToAddr(0);
                        txtInboxSubject.Text = email.Subject;
                        rtbInbox.Text = email.GetPlainTextBody();
                        txtInboxDate.Text = email.LocalDate.ToShortDateString();
                        lvInboxAttachedFiles.Items.Clear();
                        for (int i = 0; i < email.NumAttachments; i++)
                        {
                            // Attachments of sent mails are not written to disk here.
                            // TemporaryFileName is only set so the viewer can look for a file that
                            // is already there.
                            Attachment att = new Attachment(email.GetAttachmentFilename(i));
                            att.TemporaryFileName = TempFilesPath + email.FromAddress + email.LocalDate.ToShortDateString() + att.FileName;
                            ListViewItem lvi = new ListViewItem(att.Name);
                            lvi.Tag = att;
                            
                            switch (att.Type)
                            {
                                case Attachment.AttachmentType.IMAGE: lvi.ImageIndex = 0; break;
                                case Attachment.AttachmentType.SOUND: lvi.ImageIndex = 1; break;
                                case Attachment.AttachmentType.TEXT: lvi.ImageIndex = 2; break;
                                case Attachment.AttachmentType.OTHER: lvi.ImageIndex = 3; break;
                            }
                            lvInboxAttachedFiles.Items.Add(lvi);
                        }
                        lvInboxAttachedFiles.TabStop = btnReadSaveAttached.Enabled = lvInboxAttachedFiles.Items.Count > 0;
                        rtbInbox.Tag = email;
                        // The sent-mail top panel is used, and focus starts on the subject rather
                        // than the body.
                        CurrentTopPanel = pnlTopReadSentMail;
                        CurrentBottomPanel = pnlInboxMail;
                        txtInboxSubject.Focus();
                    }
                    else if (LV == lvSelectAttachment)
                    {
                        // In this list each item's Tag holds a file path string rather than an
                        // Attachment. A path that no longer exists is skipped without a message.
                        string filename = (string)LV.SelectedItems[0].Tag;
                        if (File.Exists(filename))
                        {
                            Attachment att = new Attachment(filename);
                            FileInfo fi = new FileInfo(att.FileName);
                            // The extension test is an exact, case-sensitive match, so only files
                            // ending in lowercase .pdf go to ExecutePDFFile. Everything else opens
                            // in frmShowAttachment.
                            if (fi.Extension == ".pdf")
                                ExecutePDFFile(att.FileName);
                            else
                            {
                                frmShowAttachment showAttachment = new frmShowAttachment(resources, language, wsService, SamiRecordedSoundsPath, FemaleSoundPath, MaleSoundPath, pgmSettings, FormSettingsPath);
                                // An Abort result from the viewer means the user chose delete: the
                                // file is removed from disk, the deletion is spoken, and its list
                                // item is removed.
                                if (showAttachment.ShowDialog(att, false, true) == DialogResult.Abort)
                                {
                                    File.Delete(att.FileName);
                                    speakService.Speak(resources.GetString("s_Deleted"), wsMessages.mMessages.wsInPgm_SpeakAllways, BeepStyle.FirstInList);
                                    LV.SelectedItems[0].Remove();
                                }
                            }
                        }
                        // Focus stays in the list while it has items. Once the last one is
                        // deleted, focus moves to the texts button instead.
                        if (lvSelectAttachment.Items.Count > 0)
                            lvSelectAttachment.Focus();
                        else
                            btnSelectAttachmentsTexts.Focus();
                    }
                    else if (LV == lvGetMails)
                    {
                        // The inbox is loaded before fetching only to count the mails already
                        // stored. With 8 list entries (4 mails), newIndex is 4 and the fetched
                        // mail is saved with index 5.
                        LoadMailsCK(inboxMails, pgmSettings.InboxPath);
                        Cursor prevCursor = Cursor.Current;
                        Cursor.Current = Cursors.WaitCursor;
                        int newIndex = inboxMails.Count/2;
                        //load mail from server into inbox
                        Email email = (Email)lvGetMails.SelectedItems[0].Tag;
                        GetMailCK(email, newIndex + 1);
                        lvGetMails.SelectedItems[0].Remove();
                        //reload mail from inbox
                        LoadMailsCK(inboxMails, pgmSettings.InboxPath);
                        if (inboxMails.Count > 0)
                        {
                            for (int i = 0; i < inboxMails.Count; i += 2) 
                                if (email.LocalDate == ((Email)inboxMails[i]).LocalDate && email.FromAddress == ((Email)inboxMails[i]).FromAddress) 
                                    email = ((Email)inboxMails[i]);
                            Contact contact = GetContactFromEmail(email.FromAddress);
                            lblInboxFrom.Text = resources.GetString("s_K_From");
                            if (contact != null)
                                txtInboxFrom.Text = contact.Name;
                            else
                                txtInboxFrom.Text = email.From;
                            txtInboxFrom.Tag = email.From;
                            txtInboxSubject.Text = email.Subject;
                            rtbInbox.Text = email.GetPlainTextBody();
                            txtInboxDate.Text = email.LocalDate.ToShortDateString();
                            lvInboxAttachedFiles.Items.Clear();
                            for (int i = 0; i < email.NumAttachments; i++)
                            {
                                string attachmentName = email.GetAttachmentFilename(i);
                                string fileName = ToFileNamePart(attachmentName);
                                if (fileName != attachmentName) email.SetAttachmentFilename(i, fileName);
                                Attachment att = new Attachment(fileName);
                                ListViewItem lvi = new ListViewItem(att.Name);
                                lvi.Tag = att;
                                
                                string path = TempFilesPath + ToFileNamePart(email.FromAddress) + email.LocalDate.ToShortDateString();
                                path += "\\";
                                email.SaveAttachedFile(i, path);
                                att.TemporaryFileName = path + att.FileName;
                                switch (att.Type)
                                {
                                    case Attachment.AttachmentType.IMAGE: lvi.ImageIndex = 0; break;
                                    case Attachment.AttachmentType.SOUND: lvi.ImageIndex = 1; break;
                                    case Attachment.AttachmentType.TEXT: lvi.ImageIndex = 2; break;
                                    case Attachment.AttachmentType.OTHER: lvi.ImageIndex = 3; break;
                                }
                                lvInboxAttachedFiles.Items.Add(lvi);
                            }
                            lvInboxAttachedFiles.TabStop = btnReadSaveAttached.Enabled = lvInboxAttachedFiles.Items.Count > 0;
                            rtbInbox.Tag = email;
                            // btnInbox.PerformClick switches to the inbox first. The panel
                            // assignments after it then replace that view with the reading panels
                            // for the new mail.
                            btnInbox.PerformClick();
                            CurrentTopPanel = pnlTopReadMail;
                            CurrentBottomPanel = pnlInboxMail;
                            rtbInbox.Focus();
                        }
                        // The cursor is restored even when the reloaded inbox is empty and nothing
                        // is shown.
                        Cursor.Current = prevCursor;
                    }
                    else if (LV == lvInboxAttachedFiles)
                    {
                        // The attachment is looked for first at its own FileName, then at
                        // TemporaryFileName, where inbox attachments were saved on opening. If
                        // neither file exists, nothing opens.
                        Attachment att = (Attachment)LV.SelectedItems[0].Tag;
                        if (File.Exists(att.FileName))
                        {
                            FileInfo fi = new FileInfo(att.FileName);
                            if (fi.Extension == ".pdf")
                                ExecutePDFFile(att.FileName);
                            else
                            {
                                frmShowAttachment showAttachment = new frmShowAttachment(resources, language, wsService, SamiRecordedSoundsPath, FemaleSoundPath, MaleSoundPath, pgmSettings, FormSettingsPath);
                                // The From or To caption set when the mail was opened decides
                                // whether the viewer treats this as an inbox attachment or a sent
                                // one.
                                if (lblInboxFrom.Text == resources.GetString("s_K_From"))
                                    showAttachment.ShowDialog(att, true, false);//inbox
                                else
                                    showAttachment.ShowDialog(att, false, false); //outbox
                            }
                        }
                        else if (File.Exists(att.TemporaryFileName))
                        {
                            FileInfo fi = new FileInfo(att.TemporaryFileName);
                            if (fi.Extension == ".pdf")
                                ExecutePDFFile(att.TemporaryFileName);
                            else
                            {
                                frmShowAttachment showAttachment = new frmShowAttachment(resources, language, wsService, SamiRecordedSoundsPath, FemaleSoundPath, MaleSoundPath, pgmSettings, FormSettingsPath);
                                if (lblInboxFrom.Text == resources.GetString("s_K_From"))
                                    showAttachment.ShowDialog(att, true, false);//inbox
                                else
                                    showAttachment.ShowDialog(att, false, false); //outbox
                            }
                        }
                        // After the dialog, the pointer and the selection-changed handling are run
                        // again for the attachment list so its state is refreshed.
                        MoveMouseCursor(lvInboxAttachedFiles);
                        LV_SelectedIndexChanged(lvInboxAttachedFiles, new EventArgs());
                    }
                    else if (LV == lvSendToList) //Send To
                    {
                        // Items in the send list carry either a Contact, which selects a
                        // recipient, or a ContactList, which is opened as a sub list.
                        if (lvSendToList.SelectedItems[0].Tag is Contact)
                        {
                            Contact contact = (Contact)lvSendToList.SelectedItems[0].Tag;
                            txtOutboxTo.Text = contact.Name;
                            // The visible text is the contact's name, while the Tag keeps the
                            // address. btnWriteSend_Click reads the recipient address from this
                            // Tag.
                            txtOutboxTo.Tag = contact.Email;
                            
                            // With sound mail on, the user records a message instead of writing
                            // one. After OK, the recording is sent at once as an attachment with
                            // the predefined subject and text, and the form goes home. Cancelling
                            // the recorder sends nothing.
                            if (pgmSettings.UseSoundMail)
                            {
                                
                                // The same file name in the temporary folder is used for every
                                // recording.
                                string recordingFilename = TempFilesPath + "\\Mail.wav";
                                frmWavRecorder recorder = new frmWavRecorder(recordingFilename, resources, language, wsService, SamiRecordedSoundsPath, Keys.F1, Keys.F2, Keys.F3, Keys.F4, Keys.F5);
                                recorder.OkButtonToolTip = resources.GetString("s_Send");
                                if (recorder.ShowDialog() == DialogResult.OK)
                                {
                                    Cursor prevCursor = Cursor.Current;
                                    Cursor.Current = Cursors.WaitCursor;
                                    Email email = new Email();
                                    email.From = pgmSettings.EmailAddress;
                                    email.AddTo(contact.Name, contact.Email);
                                    email.Subject = pgmSettings.PredefinedSubject;
                                    email.Body = pgmSettings.PredefinedText;
                                    email.AddFileAttachment(recordingFilename);

                                    SendMail(email);
                                    email.Dispose();
                                    email = null;
                                    Cursor.Current = prevCursor;
                                    btnHome.PerformClick();
                                }
                            }
                            else
                            {
                                // Without sound mail the write panel is prepared: the body is
                                // preset to the predefined text, the optional buttons are shown
                                // per settings, and the attachment list is emptied.
                                rtbOutbox.Text = pgmSettings.PredefinedText;
                                btnWriteAttachFile.Visible = pgmSettings.ShowWriteAttachButton;
                                btnWriteAddText.Visible = pgmSettings.ShowWriteAddTextButton;
                                btnWriteSend.Visible = true;

                                lvOutboxAttachedFiles.Items.Clear();
                                CurrentBottomPanel = pnlOutboxMail;
                                CurrentTopPanel = pnlTopWriteMail;

                                // The subject box is cleared first. A non-blank predefined subject
                                // is then selected, and when it is not yet in the box it is also
                                // added to the saved subject list. Items.Add returns the new
                                // item's position, which is then selected.
                                cbOutboxSubject.SelectedIndex = -1;
                                if (!string.IsNullOrEmpty(pgmSettings.PredefinedSubject))
                                {
                                    if (pgmSettings.PredefinedSubject.Trim() != "")
                                    {
                                        index = cbOutboxSubject.Items.IndexOf(pgmSettings.PredefinedSubject);
                                        if (index == -1)
                                        {
                                            pgmSettings.Subjects.Add(pgmSettings.PredefinedSubject);
                                            index = cbOutboxSubject.Items.Add(pgmSettings.PredefinedSubject);
                                        }
                                        cbOutboxSubject.SelectedIndex = index;
                                    }
                                    else cbOutboxSubject.SelectedIndex = -1;
                                }

                                cbOutboxSubject.Focus();
                                // When the pointer is not being moved onto controls, the hover
                                // handler is called directly so the subject box still gets its
                                // hover handling.
                                if (!moveMouseCursor)
                                {
                                    cbOutboxSubject_MouseHover(cbOutboxSubject, new EventArgs());
                                }
                            }
                        }
                        else
                        {
                             // A ContactList tag refills this same list with its members. The
                             // first member is selected when there are any; otherwise focus goes
                             // to the new-address button and the pointer follows it.
                             FillContactList((ContactList) lvSendToList.SelectedItems[0].Tag); // SendToList
                             if (lvSendToList.Items.Count > 0)
                             {
                                 lvSendToList.Items[0].Selected = true;
                                 lvSendToList.Focus();
                             }
                             else
                             {
                                 btnSendToNewAddress.Focus();
                                 MoveMouseCursor(this.ActiveControl);
                             }
                        }
                    }
                }
            }
            else if (e.KeyCode == pgmSettings.KeyToggleKeyboard) //change keyboard
            {
                // The Braille keyboard setting is flipped, saved to disk at once, and then applied
                // through the form's BrailleActivated property.
                pgmSettings.BrailleActivated = !pgmSettings.BrailleActivated;
                pgmSettings.SaveSettings(SettingsFilename);
                BrailleActivated = pgmSettings.BrailleActivated;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // Delete removes a pending attachment straight from the write list. In the other
                // lists it triggers the matching delete button, so that button's handling applies.
                if (LV == lvOutboxAttachedFiles)
                {
                    if (lvOutboxAttachedFiles.SelectedItems.Count > 0)
                        lvOutboxAttachedFiles.Items.Remove(lvOutboxAttachedFiles.SelectedItems[0]);
                }
                else if (LV == lvSendToList)
                    btnSendToDelete.PerformClick();
                else if (LV == lvOutbox)
                    btnOutboxDelete.PerformClick();
                else if (LV == lvInbox)
                    btnInboxDelete.PerformClick();
            }
            else if (LV.SelectedItems.Count == 0)
                if (LV.Items.Count > 0)
                    LV.Items[0].Selected = true;
        }

        private void lvSendToList_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Searches a contact list depth first. Entries that are not Contact are cast to nested
        /// ContactList objects and searched recursively. The first contact whose address equals the
        /// given one, ignoring case, is returned, or null when none does.
        /// </summary>
        private Contact GetContactFromEmail(string email, ContactList list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                object contact = list.Get(i);
                if (contact is Contact)
                {
                    Contact c = (Contact)contact;
                    if (string.Compare(c.Email, email, true) == 0)
                        return c;
                }
                else
                {
                    Contact found = GetContactFromEmail(email, (ContactList)contact);
                    if (found != null) return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Runs the same search as the overload above, starting from the top-level contacts in
        /// pgmSettings. It resolves a mail address to a contact so the reading panel can show a
        /// name instead of the raw address.
        /// </summary>
        private Contact GetContactFromEmail(string email)
        {
            for (int i = 0; i < pgmSettings.Contacts.Count; i++)
            {
                if (pgmSettings.Contacts[i] is Contact)
                {
                    Contact c = (Contact)pgmSettings.Contacts[i];
                    if (string.Compare(c.Email, email, true) == 0)
                        return c;
                }
                else
                {
                    Contact c = GetContactFromEmail(email, (ContactList)pgmSettings.Contacts[i]);
                    if (c != null) return c;
                }
            }
            return null;
        }

        private void lvGetMails_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Only headers are fetched first. When GetMailHeadersCK returns false, everything else is
        /// skipped and only the cursor is restored. With headers present, AlwaysGetMails downloads
        /// them all and opens the inbox; otherwise the header list is shown for the user to pick
        /// from.
        /// </summary>
        private void btnGetMails_Click(object sender, EventArgs e)
        {
            Cursor prevCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            bool result = GetMailHeadersCK();
            if (result)
            {
                if (lvGetMails.Items.Count > 0)
                {
                    if (pgmSettings.AlwaysGetMails)
                    {
                        btnGetAllMails_Click(btnGetAllMails, new EventArgs());
                        btnInbox.PerformClick();
                    }
                    else
                    {
                        CurrentTopPanel = pnlTopGetMails;
                        CurrentBottomPanel = pnlGetMails;
                        pnlBottom.Visible = true;
                        lvGetMails.Focus();
                    }
                }
                else
                {
                    // Before announcing that there is no mail, current speech is stopped. The loop
                    // then pumps window messages until the speech service reports it is done, so
                    // the message is spoken only after earlier speech has ended.
                    wsService.StopAll();
                    while (!wsService.speechDone)
                    {
                        Application.DoEvents();
                    }
                    lblStatus.Text = resources.GetString("s_Status") + ": " + resources.GetString("s_NoMails");
                    speakService.Speak(resources.GetString("s_NoMails"), wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList);
                }
            }
            Cursor.Current = prevCursor;
        }

        private void btnGetAllMails_Click(object sender, EventArgs e)
        {
            Cursor prevCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            if (lvGetMails.Items.Count == 0) return;

            // New mails are numbered after the stored ones: with 3 mails in inboxMails (6
            // entries), the headers get indexes 4, 5 and 6 in list order. The count comes from the
            // last LoadMailsCK call, not a fresh read of the folder.
            int indexBegin = inboxMails.Count / 2;
            for (int i = 0; i < lvGetMails.Items.Count; i++)
            {
                Email email = (Email)lvGetMails.Items[i].Tag;
                GetMailCK(email, indexBegin + i + 1);
            }

            // When this runs from btnGetMails_Click with AlwaysGetMails set, the caller opens the
            // inbox itself. Back is pressed only when the user fetched from the header list.
            if (!pgmSettings.AlwaysGetMails) btnBack.PerformClick();
            Cursor.Current = prevCursor;
        }

        /// <summary>
        /// Fetches one full mail over POP3, stores it under the given index in the inbox folder,
        /// and then deletes it on the server. The server copy is removed only when the full mail came
        /// back and SaveMailCK has written it.
        /// </summary>
        private void GetMailCK(Email email, int index)
        {
            // A new MailMan and a new POP3 session are created for every mail fetched.
            MailMan mailMan = new MailMan();
            mailMan.UnlockComponent("CHILKAT_UNLOCK_CODE");
            //	Set the POP3 server's hostname:
            mailMan.MailHost = pgmSettings.ServerPOP3;
            mailMan.PopUsername = pgmSettings.UserNamePOP3;
            mailMan.PopPassword = pgmSettings.PasswordPOP3;
            mailMan.PopSsl = pgmSettings.UseSSLPOP3;
            mailMan.MailPort = pgmSettings.PortPOP3;

            //	Connect and login to the POP3 server.
            mailMan.Pop3BeginSession();
            // GetFullEmail uses the header-only Email to download the full message. Null means the
            // download failed: its error text is shown and nothing is saved or deleted.
            Email emailOld = mailMan.GetFullEmail(email);
            if (emailOld == null)
            {
                MessageBox.Show(mailMan.LastErrorText);
            }
            else
            {
                lblStatus.Text = resources.GetString("s_Status") + ": " + resources.GetString("s_MailReceived");
                // Refresh repaints the form so the status text appears before the save runs.
                this.Refresh();
                if (SaveMailCK(index, emailOld, pgmSettings.InboxPath))
                    mailMan.DeleteEmail(emailOld);
                //	Disconnect from the POP3 server.
                mailMan.Pop3EndSession();
            }
        }
      
        /// <summary>
        /// Fills list with Email and path pairs for every entry in the folder, then sorts them
        /// newest first; a missing folder leaves the list empty. Each file is read whole in the
        /// system default encoding and parsed as MIME text. An exception from any file shows a
        /// message and stops the loop, leaving the pairs read so far unsorted.
        /// </summary>
        private void LoadMailsCK(System.Collections.ArrayList list, string path)
        {
            list.Clear();
            if (!Directory.Exists(path)) return;

            FileStream fs = null;
            TextReader tr = null;
            string[] Files = Directory.GetFileSystemEntries(path);
            try
            {
                foreach (string f in Files)
                {
                    fs = File.Open(f, FileMode.Open);
                    tr = new StreamReader(fs, System.Text.Encoding.Default);
                    string str = tr.ReadToEnd();
                    tr.Close();
                    fs.Close();
                    Email mail = new Email();
                    mail.SetFromMimeText(str);
                    list.Add(mail);
                    list.Add(f);
                }
                SortMailListByDate(ref list);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Fel vid hämtning av mail.");
            }
            finally
            {
                // The reader and stream are closed again here in case an exception came between
                // opening them and the explicit Close calls.
                if (tr != null) tr.Close();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// Sorts the pair list in place, newest EmailDate first. Each Email slot is compared with
        /// every later one, and both the Email and its path are swapped whenever the later mail is
        /// newer. Dates 1, 3, 2 become 3, 1, 2 after the first outer pass and 3, 2, 1 after the
        /// second.
        /// </summary>
        private void SortMailListByDate(ref System.Collections.ArrayList mailList)
        {
            for (int i = 0; i < mailList.Count; i += 2)
            {
                for (int j = i + 2; j < mailList.Count; j += 2)
                {
                    if (((Chilkat.Email)mailList[i]).EmailDate < ((Chilkat.Email)mailList[j]).EmailDate)
                    {
                        Chilkat.Email temp = (Chilkat.Email)mailList[i];
                        string s = (string)mailList[i + 1];
                        mailList[i] = mailList[j];
                        mailList[i + 1] = mailList[j + 1];
                        mailList[j] = temp;
                        mailList[j + 1] = s;
                    }
                }
            }
            
        }

        /// <summary>
        /// Loads outboxMails the way LoadMailsCK loads the inbox. A file that fails MIME parsing is
        /// read a second time as a line-based record: sender, recipient, local date, subject,
        /// attachment count, that many attachment paths, and the rest as body.
        /// </summary>
        private void LoadOutboxMails()
        {
            outboxMails.Clear();
            FileStream fs = null;
            TextReader tr = null;
            if (!Directory.Exists(pgmSettings.OutboxPath)) return;
            string[] Files = Directory.GetFileSystemEntries(pgmSettings.OutboxPath);
            try
            {
                foreach (string f in Files)
                {
                    Email mail = new Email();
                    fs = File.Open(f, FileMode.Open);
                    tr = new StreamReader(fs, System.Text.Encoding.Default);
                    string str = tr.ReadToEnd();
                    tr.Close();
                    fs.Close();
                    try
                    {
                        mail.SetFromMimeText(str);
                        outboxMails.Add(mail);
                        outboxMails.Add(f);
                    }
                    catch (Exception)//probably voice recording...
                    {
                        fs = File.Open(f, FileMode.Open);
                        tr = new StreamReader(fs, System.Text.Encoding.Default);
                        mail.FromAddress = tr.ReadLine();
                        string toaddr = tr.ReadLine();
                        mail.AddTo(toaddr, toaddr);
                        // Convert.ToDateTime and Convert.ToInt32 throw on malformed lines. Such an
                        // exception reaches the outer catch and ends loading of the remaining
                        // files.
                        mail.LocalDate = Convert.ToDateTime(tr.ReadLine());
                        mail.Subject = tr.ReadLine();
                        int numAtt = Convert.ToInt32(tr.ReadLine());
                        for (int i = 0; i < numAtt; i++)
                        {
                            mail.AddFileAttachment(tr.ReadLine());
                        }
                        mail.Body = tr.ReadToEnd();

                        outboxMails.Add(mail);
                        outboxMails.Add(f);
                        tr.Close();
                        fs.Close();
                    }

                }
                SortMailListByDate(ref outboxMails);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Fel vid hämtning av mail.");
            }
            finally
            {
                if (tr != null) tr.Close();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// The outbox is reread from disk each time it is opened, so outboxMails matches the
        /// folder. Focus and the pointer move to the list only when it has mails.
        /// </summary>
        private void btnOutbox_Click(object sender, EventArgs e)
        {
            LoadOutboxMails();
            FillOutboxList();
            CurrentTopPanel = pnlTopOutbox;
            CurrentBottomPanel = pnlOutbox;
            pnlBottom.Visible = true;
            if (lvOutbox.Items.Count > 0)
            {
                lvOutbox.Focus();
                MoveMouseCursor(this.ActiveControl);
            }
        }

        /// <summary>
        /// Every window message is passed to the speech service first. The finally block makes sure
        /// the base form still processes the message if the service throws, though the exception
        /// still propagates.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                if (wsService != null) wsService.ProcessMessage(m);
            }
            finally
            {
                base.WndProc(ref m);
            }
        } 

        /// <summary>
        /// Sends through SMTP with the settings in pgmSettings and, on success, records the mail in
        /// outboxMails and writes it to the outbox folder. Returns false when the mail has no
        /// recipient, the library cannot be unlocked, or sending fails; a failed send also shows a
        /// dialog.
        /// </summary>
        public bool SendMail(Email email)
        {
            if (email.NumTo == 0) return false;

            MailMan mailMan = new MailMan();
            if (!mailMan.UnlockComponent("CHILKAT_UNLOCK_CODE"))
            {
                MessageBox.Show("Kunde inte skicka, fel i CHILKAT licens");
                return false;
            }

            mailMan.SmtpHost = pgmSettings.ServerSMTP;
            mailMan.SmtpPort = pgmSettings.PortSMTP;
            // User name and password are set only when login authentication is on, and then the
            // LOGIN method is used.
            if (pgmSettings.AuthenticateLoginSMTP)
            {
                mailMan.SmtpUsername = pgmSettings.UserNameSMTP;
                mailMan.SmtpPassword = pgmSettings.PasswordSMTP;
                mailMan.SmtpAuthMethod = "LOGIN";
            }
            mailMan.SmtpSsl = pgmSettings.UseSSLSMTP;
            mailMan.StartTLS = pgmSettings.UseTLSSMTP;

            // A second thread speaks while SendEmail blocks this one. That thread is aborted on
            // both the failure path and the success path.
            System.Threading.Thread speakEmailServerThread = new System.Threading.Thread(new System.Threading.ThreadStart(SpeakSendMailThread));
            speakEmailServerThread.Start();

            if (!mailMan.SendEmail(email))
            {
                CustomMessageBox myMsgBox = new CustomMessageBox(resources, language, wsService);
                myMsgBox.ShowDialog(resources.GetString("s_CouldNotSendEmail"), CustomMessageBox.CustomMessageBoxButtons.OK);
                speakEmailServerThread.Abort();
                return false;
            }
            mailMan.CloseSmtpConnection();
            speakEmailServerThread.Abort();
            //	Mail should have been sent at this time..
            mailSent = true;
            // The outbox file name joins the sender address, short date, short time and .txt.
            // Every colon becomes a space because colons are not allowed in Windows file names, so
            // a time shown as 14:05 becomes 14 05.
            string s = email.FromAddress + email.LocalDate.ToShortDateString() + email.LocalDate.ToShortTimeString() + ".txt";
            s = pgmSettings.OutboxPath + s.Replace(':', ' ');
            outboxMails.Add(email);
            outboxMails.Add(s);
            // A non-blank subject that is not yet known is added both to the saved subject list
            // and to the subject box, so it can be chosen for later mails.
            if (email.Subject.Trim() != "")
            {
                if (!pgmSettings.Subjects.Contains(email.Subject))
                {
                    pgmSettings.Subjects.Add(email.Subject);
                    cbOutboxSubject.Items.Add(email.Subject);
                }
            }
            SaveMailCK(s, email);

            return true;
        }

        /// <summary>
        /// Builds the mail from the write panel: the recipient address comes from txtOutboxTo.Tag
        /// with an empty display name, and each pending attachment is added by its FileName. The
        /// subject is cleared and the form goes home only when SendMail succeeds; otherwise the
        /// written mail stays on screen.
        /// </summary>
        private void btnWriteSend_Click(object sender, EventArgs e)
        {
            Cursor prevCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            Email email = new Email();
            email.From = pgmSettings.EmailAddress;
            email.AddTo("", (string)txtOutboxTo.Tag);
            email.Subject = cbOutboxSubject.Text; 
            email.Body = rtbOutbox.Text;
            for (int i = 0; i < lvOutboxAttachedFiles.Items.Count; i++)
            {
                Attachment att = (Attachment)lvOutboxAttachedFiles.Items[i].Tag;
                email.AddFileAttachment(att.FileName);
            }

            if (SendMail(email))
            {
                cbOutboxSubject.Text = "";
                btnHome.PerformClick();
            }
            Cursor.Current = prevCursor;
        }

        private void btnWriteAttachFile_Click(object sender, EventArgs e)
        {
            // When no attachment folder is configured, the browser starts at the root of the drive
            // the program runs from.
            string path = pgmSettings.AttachedFilesPath;
            if (path == null) path = Directory.GetDirectoryRoot(Application.StartupPath);
            frmEasyBrowser file = new frmEasyBrowser(resources, language, wsService, path);
            if (file.ShowDialog() == DialogResult.OK)
            {
                Attachment att = new Attachment(file.Filename);
                ListViewItem lvi = new ListViewItem(att.Name);
                lvi.Tag = att;
                switch (att.Type)
                {
                    case Attachment.AttachmentType.IMAGE: lvi.ImageIndex = 0; break;
                    case Attachment.AttachmentType.SOUND: lvi.ImageIndex = 1; break;
                    case Attachment.AttachmentType.TEXT: lvi.ImageIndex = 2; break;
                    case Attachment.AttachmentType.OTHER: lvi.ImageIndex = 3; break;
                }
                lvOutboxAttachedFiles.Items.Add(lvi);
            }
            // The list takes part in Tab order only when it holds at least one attachment. This is
            // reset even when the dialog was cancelled.
            lvOutboxAttachedFiles.TabStop = lvOutboxAttachedFiles.Items.Count > 0;
        }

        /// <summary>
        /// Replaces each character listed by Path.GetInvalidFileNameChars with an underscore and
        /// keeps every other character and the length; on Windows a:b/c becomes a_b_c. Null is
        /// returned unchanged, so callers can pass values that may be missing.
        /// </summary>
        private static string ToFileNamePart(string name)
        {
            if (name == null) return null;
            char[] invalid = Path.GetInvalidFileNameChars();
            System.Text.StringBuilder sb = new System.Text.StringBuilder(name.Length);
            foreach (char c in name)
                sb.Append(Array.IndexOf(invalid, c) >= 0 ? '_' : c);
            return sb.ToString();
        }

        /// <summary>
        /// Drops every NUL character from the string, so H\0i becomes Hi. Null is passed through,
        /// which keeps the end-of-file signal of ReadLine for the loop in btnWriteAddText_Click.
        /// </summary>
        private string GetStringFromUnicodeString(string unicodeString)
        {
            if (unicodeString == null) return null;
            string s = "";
            for (int i = 0; i < unicodeString.Length; i++)
            {
                if (unicodeString[i] != 0)
                    s += unicodeString[i];
            }
            return s;
        }

        private void btnWriteAddText_Click(object sender, EventArgs e)
        {
            // The browser is limited to .txt files in the configured texts folder.
            frmEasyBrowser file = new frmEasyBrowser(resources, language, wsService, pgmSettings.TextsToAttachPath);
            file.Extension = "*.txt";
            if (file.ShowDialog() == DialogResult.OK)
            {
                TextReader tr = null;
                try
                {
                    tr = new StreamReader(file.Filename, System.Text.Encoding.Default);
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    // Lines are joined with a single \n between them and no trailing newline. The
                    // result is appended to whatever the body already holds, and an empty file
                    // adds nothing.
                    String line = GetStringFromUnicodeString(tr.ReadLine());
                    if (line != null)
                    {
                        sb.Append(line);
                        line = GetStringFromUnicodeString(tr.ReadLine());
                    }
                    while (line != null)
                    {
                        sb.Append("\n" + line);
                        line = GetStringFromUnicodeString(tr.ReadLine());
                    }
                    tr.Close();
                    rtbOutbox.AppendText(sb.ToString());
                }
                catch (Exception)
                {
                    // Any failure while reading is reported in a message box. For the nl-BE
                    // language the box is also pointed at a recorded sound file under
                    // SamiRecordedSoundsPath.
                    CustomMessageBox myMsgBox = new CustomMessageBox(resources, language, wsService);
                    myMsgBox.SamiRecordedSoundsPath = SamiRecordedSoundsPath;
                    if (language == "nl-BE") myMsgBox.SamiTextFilename = "[³" + SamiRecordedSoundsPath + "s_CouldNotLoadFile.mp3]";
                    myMsgBox.ShowDialog(resources.GetString("s_CouldNotLoadFile"), CustomMessageBox.CustomMessageBoxButtons.OK);
                }
                finally
                {
                    if (tr != null) tr.Close();
                }
            }
        }
    
        
    }
}
