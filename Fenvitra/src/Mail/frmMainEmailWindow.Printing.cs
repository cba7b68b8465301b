using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Chilkat;

namespace Fenvitra.Mail
{
    /// <summary>
    /// Members the other parts of the mail window call and no part defines: the phrase list, the
    /// window title per panel, printing, list speech, the braille key-down half, saving a mail
    /// as text and editing a contact.
    /// </summary>
    public partial class frmMainEmailWindow
    {
        private PhraseList phraseList = new PhraseList();

        /// <summary>
        /// The program's title followed by the name of the view, which SetStrings keeps in the
        /// top panel's Tag.
        /// </summary>
        private string GetWindowTitleFromPanel(Panel panel)
        {
            string title = resources.GetString("s_C_EPInfo");
            if (panel != null && panel.Tag is string && (string)panel.Tag != "")
                title += " - " + (string)panel.Tag;
            return title;
        }

        /// <summary>
        /// Prints the mail on the printer named in the settings (the default printer when no
        /// installed printer has that name): the from, to, date and subject lines, then the text.
        /// </summary>
        private void PrintMail(Email email)
        {
            mailToPrint = email;
            textLeftToPrint = new System.Text.StringBuilder();
            textLeftToPrint.AppendLine(resources.GetString("s_K_From") + " " + email.From);
            for (int i = 0; i < email.NumTo; i++)
                textLeftToPrint.AppendLine(resources.GetString("s_K_To") + " " + email.GetToAddr(i));
            textLeftToPrint.AppendLine(resources.GetString("s_K_Sent") + " " + email.LocalDate.ToString());
            textLeftToPrint.AppendLine(resources.GetString("s_K_Subject") + " " + email.Subject);
            textLeftToPrint.AppendLine();
            textLeftToPrint.Append(email.GetPlainTextBody());
            printPageNumber = 1;
            foreach (string installed in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                if (installed == pgmSettings.PrinterName)
                    printDocument.PrinterSettings.PrinterName = installed;
            printDocument.DocumentName = email.Subject;
            printDocument.Print();
        }

        /// <summary>
        /// Fills one page with as much of the text left as fits in the margins, in the editor
        /// font, and asks for another page while text is left.
        /// </summary>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            Font font = pgmSettings.EditorFont ?? this.Font;
            string text = textLeftToPrint.ToString();
            int charsFitted, linesFilled;
            e.Graphics.MeasureString(text, font, e.MarginBounds.Size, StringFormat.GenericTypographic, out charsFitted, out linesFilled);
            e.Graphics.DrawString(text.Substring(0, charsFitted), font, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);
            textLeftToPrint.Remove(0, charsFitted);
            printPageNumber++;
            e.HasMorePages = textLeftToPrint.Length > 0 && charsFitted > 0;
        }

        /// <summary>
        /// Speaks the selected row of a list (its text and the text of its columns) and keeps it
        /// in view; speech still running is stopped first.
        /// </summary>
        private void LV_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView lv = (ListView)sender;
            if (lv.SelectedItems.Count == 0)
                return;

            if (!wsService.speechDone)
                wsService.StopAll();

            ListViewItem item = lv.SelectedItems[0];
            lv.EnsureVisible(item.Index);
            string speakStr = item.Text;
            for (int i = 1; i < item.SubItems.Count; i++)
                if (item.SubItems[i].Text.Trim() != "")
                    speakStr += ", " + item.SubItems[i].Text;
            speakService.Speak(speakStr, wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList);
        }

        /// <summary>
        /// Like ControlMouseHover, but also says the subject that is in the box.
        /// </summary>
        private void cbOutboxSubject_MouseHover(object sender, EventArgs e)
        {
            if (!wsService.speechDone)
                wsService.StopAll();
            speakService.Speak(toolTip.GetToolTip(cbOutboxSubject) + ", " + cbOutboxSubject.Text,
                wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList);
        }

        /// <summary>
        /// Runs while SendMail waits for the server: says "please wait" once.
        /// </summary>
        private void SpeakSendMailThread()
        {
            speakService.Speak(resources.GetString("s_Wait1"), wsMessages.mMessages.wsInPgm_SpeakAllways, BeepStyle.NoBeep);
        }

        /// <summary>
        /// The list-row form of MoveMouseCursor(Control), with the same one-shot rule.
        /// </summary>
        public void MoveMouseCursor(ListViewItem item)
        {
            if (this.moveMouseCursor)
            {
                Utilities.MoveMouseCursor(item);
            }
            moveMouseCursor = false;
        }

        /// <summary>
        /// Key-down half of the text boxes: keeps the char that Delete or Backspace removes, for
        /// RTB_KeyUp to speak, and hands a braille key to the braille chord.
        /// </summary>
        private void RTB_KeyDown(object sender, KeyEventArgs e)
        {
            TextBoxBase rtb = (TextBoxBase)sender;
            charDeleted = '\0';
            if (e.KeyCode == Keys.Delete && rtb.SelectionStart < rtb.TextLength)
                charDeleted = rtb.Text[rtb.SelectionStart];
            else if (e.KeyCode == Keys.Back && rtb.SelectionStart > 0)
                charDeleted = rtb.Text[rtb.SelectionStart - 1];

            if (pgmSettings.BrailleActivated && braille.IsInputChar(e.KeyCode))
            {
                braille.KeyDown(e.KeyCode);
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Saves the text of the mail being read to a file that frmSaveFile proposes.
        /// </summary>
        private void btnReadMailSaveText_Click(object sender, EventArgs e)
        {
            frmSaveFile frm = new frmSaveFile(resources, language, wsService, pgmSettings, speakService, SamiRecordedSoundsPath);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                SaveText(frm.Filename, rtbInbox);
                speakService.Speak(resources.GetString("s_FileSave"), wsMessages.mMessages.wsInPgm_SpeakAllways, BeepStyle.FirstInList);
            }
        }

        /// <summary>
        /// Edits the selected contact in frmNewContact; the changed contact takes the old one's
        /// place in its list and the settings are saved.
        /// </summary>
        private void btnSendToEditContact_Click(object sender, EventArgs e)
        {
            if (lvSendToList.SelectedItems.Count == 0 || !(lvSendToList.SelectedItems[0].Tag is Contact))
                return;

            Contact old = (Contact)lvSendToList.SelectedItems[0].Tag;
            frmNewContact frm = new frmNewContact(resources, language, wsService, SamiRecordedSoundsPath,
                FemaleSoundPath, MaleSoundPath, speakService, pgmSettings, braille);
            if (frm.ShowDialog(old) == DialogResult.OK)
            {
                System.Collections.ArrayList list = currentContactList == null ? pgmSettings.Contacts : currentContactList.Contacts;
                list[list.IndexOf(old)] = frm.NewContact;
                frm.NewContact.ImageIndex = old.ImageIndex;
                if (frm.NewContact.Image != null && frm.NewContact.ImageFilename != old.ImageFilename)
                {
                    SmallContactImages.Images.Add(frm.NewContact.Image);
                    LargeContactImages.Images.Add(frm.NewContact.Image);
                    frm.NewContact.ImageIndex = LargeContactImages.Images.Count - 1;
                }
                pgmSettings.SaveSettings(SettingsFilename);
                FillContactList(currentContactList);
            }
        }
    }
}
