/*
 * Drives the mail window through MailFixture the way a user would. Each test first sets up its
 * mails, files and settings, then opens the window. It then clicks buttons and presses keys on
 * controls found by name, and checks the controls, the local inbox, outbox, text and attachment
 * folders, and the server mailbox. Mails reach the server through Deliver as MimeKit messages, or
 * are written straight into a folder as Chilkat MIME text. A dialog is answered by handing
 * OnDialog a handler before the action that opens it, and private handlers and fields are reached
 * through Call and Field.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Chilkat;
using Fenvitra.Mail;
using MimeKit;
using Xunit;

namespace Fenvitra.Tests.Mail
{
    public class MailWindowTests
    {
        /// <summary>
        /// Builds a plain-text mail from Berit to the fixture's address. A null attachmentName
        /// gives a body with no attachment and leaves attachmentText unused. A name adds
        /// attachmentText as a UTF-8 file, and BodyBuilder then makes the body multipart, so
        /// callers can cast it to Multipart and add more parts.
        /// </summary>
        static MimeMessage MailFromBerit(string subject, string text, string attachmentName, string attachmentText)
        {
            var message = new MimeMessage();
            message.From.Add(new MailboxAddress("Berit", "berit@localhost"));
            message.To.Add(new MailboxAddress("", MailFixture.Address));
            message.Subject = subject;
            var body = new BodyBuilder { TextBody = text };
            if (attachmentName != null)
                body.Attachments.Add(attachmentName, Encoding.UTF8.GetBytes(attachmentText));
            message.Body = body.ToMessageBody();
            return message;
        }

        // Gets the headers, then the mail, which goes to the inbox folder and is shown.
        static void FetchAndRead(MailFixture mail)
        {
            mail.Click("btnGetMails");
            // Exactly one header must be listed, so callers deliver a single mail before calling
            // this.
            Assert.Equal(1, mail.Get<ListView>("lvGetMails").Items.Count);
            mail.Press("lvGetMails", 0, Keys.Return);
        }

        static void AssertInsideItsPanel(Control box)
        {
            // Bounds is in the parent's client coordinates, so containment means no edge of the
            // box is cut off by its panel; on failure the message shows both rectangles.
            Assert.True(box.Parent.ClientRectangle.Contains(box.Bounds), box.Bounds + " in " + box.Parent.ClientRectangle);
        }

        [Fact]
        public void GetsTheHeadersThenReadsTheMailAndSavesItsAttachment()
        {
            Ui.Run(() =>
            {
                using (var mail = new MailFixture())
                {
                    MimeMessage message = MailFromBerit("Hej på dig", "Rad ett\nRad två", "anteckning.txt", "Köp mjölk");
                    // A blank 40 by 30 JPEG is added as a second attachment, so the attachment
                    // list holds two rows and the picture viewer can be checked against that size.
                    var jpeg = new MemoryStream();
                    new Bitmap(40, 30).Save(jpeg, ImageFormat.Jpeg);
                    ((Multipart)message.Body).Add(new BodyBuilder().Attachments.Add("bild.jpg", jpeg.ToArray()));
                    MailFixture.Deliver(message);
                    mail.Open();
                    // This click only fetches headers: column 1 holds the subject, and column 3
                    // shows "+" for this mail, which carries attachments.
                    mail.Click("btnGetMails");
                    ListViewItem header = mail.Get<ListView>("lvGetMails").Items.Cast<ListViewItem>().Single();
                    Assert.Equal("Hej på dig", header.SubItems[1].Text);
                    Assert.Equal("+", header.SubItems[3].Text);

                    // Reading moves the mail: it becomes one file in the inbox folder, and the
                    // server mailbox is left empty.
                    mail.Press("lvGetMails", 0, Keys.Return);
                    Assert.Single(Directory.GetFiles(mail.Settings.InboxPath));
                    Assert.Empty(MailFixture.Mailbox());
                    Assert.Equal("Hej på dig", mail.Get<TextBox>("txtInboxSubject").Text);
                    Assert.Contains("Rad två", mail.Get<RichTextBox>("rtbInbox").Text);
                    AssertInsideItsPanel(mail.Get<RichTextBox>("rtbInbox"));
                    // Attachment rows show the file names without their extensions.
                    Assert.Equal(new[] { "anteckning", "bild" }, mail.Get<ListView>("lvInboxAttachedFiles").Items.Cast<ListViewItem>().Select(i => i.Text));

                    string shown = null;
                    // The handler is set before the Return that opens the viewer, and it copies
                    // what the viewer shows before closing it; row 0 is the text file and row 1 is
                    // the JPEG.
                    mail.OnDialog("frmShowAttachment", viewer =>
                    {
                        shown = viewer.Controls.Find("rtbText", true).Single().Text;
                        viewer.DialogResult = DialogResult.OK;
                    });
                    mail.Press("lvInboxAttachedFiles", 0, Keys.Return);
                    Assert.Equal("Köp mjölk", shown);
                    Size picture = Size.Empty;
                    mail.OnDialog("frmShowAttachment", viewer =>
                    {
                        picture = ((PictureBox)viewer.Controls.Find("pbPicture", true).Single()).Image.Size;
                        viewer.DialogResult = DialogResult.OK;
                    });
                    mail.Press("lvInboxAttachedFiles", 1, Keys.Return);
                    Assert.Equal(new Size(40, 30), picture);

                    // Saving writes the text attachment under its full name, with extension, into
                    // the text attachments folder.
                    mail.Click("btnReadSaveAttached");
                    Assert.Equal("Köp mjölk", File.ReadAllText(mail.Settings.AttachedTextFilesPath + "anteckning.txt"));
                    Assert.Empty(mail.Unexpected);
                }
            });
        }

        [Fact]
        public void AMailThatCannotBeSavedStaysOnTheServer()
        {
            Ui.Run(() =>
            {
                using (var mail = new MailFixture())
                {
                    MailFixture.Deliver(MailFromBerit("Hej", "Rad ett", null, null));
                    mail.Open();
                    // With the inbox folder removed, the fetched mail cannot be stored, and the
                    // test checks that the mail is then still on the server.
                    Directory.Delete(mail.Settings.InboxPath);
                    FetchAndRead(mail);
                    Assert.Single(MailFixture.Mailbox());
                }
            });
        }

        [Fact]
        public void AUsersTalkSettingsAreKeptInAFileOfTheirOwn()
        {
            Ui.Run(() =>
            {
                using (var mail = new MailFixture())
                {
                    mail.Open("anna");
                    // TalkSettingsFilename is static on the form class, so it is read without an
                    // instance and follows the user name given to Open.
                    Assert.Equal("anna.tlk", frmMainEmailWindow.TalkSettingsFilename);
                }
            });
        }

        [Fact]
        public void WritesToAContactAttachesAFileSendsItAndFindsItInTheOutbox()
        {
            Ui.Run(() =>
            {
                using (var mail = new MailFixture())
                {
                    // The contact and the file are created before Open, so the contact list and
                    // the file browser both find them.
                    mail.Settings.Contacts.Add(new Contact("Anna", MailFixture.Address));
                    File.WriteAllText(mail.Settings.AttachedFilesPath + "plan.txt", "Plan för veckan");
                    mail.Open();

                    mail.Click("btnWriteMail");
                    Assert.Equal("Anna", mail.Get<ListView>("lvSendToList").Items[0].Text);
                    mail.Press("lvSendToList", 0, Keys.Return);
                    // Choosing a contact puts its name, not its address, into the To box.
                    Assert.Equal("Anna", mail.Get<TextBox>("txtOutboxTo").Text);
                    AssertInsideItsPanel(mail.Get<RichTextBox>("rtbOutbox"));
                    mail.Get<ComboBox>("cbOutboxSubject").Text = "Möte på fredag";
                    mail.Get<RichTextBox>("rtbOutbox").Text = "Välkommen kl. 10";

                    // After selecting the row whose name starts with plan, the handler calls the
                    // browser's private double-click handler by reflection, as a double-click on
                    // that row would.
                    mail.OnDialog("frmEasyBrowser", browser =>
                    {
                        ListView files = (ListView)browser.Controls.Find("lvFiles", true).Single();
                        files.Items.Cast<ListViewItem>().First(i => i.Text.StartsWith("plan")).Selected = true;
                        browser.GetType().GetMethod("lvFiles_DoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(browser, new object[] { files, EventArgs.Empty });
                    });
                    mail.Click("btnWriteAttachFile");
                    // The attached list drops the extension of plan.txt.
                    Assert.Equal("plan", mail.Get<ListView>("lvOutboxAttachedFiles").Items.Cast<ListViewItem>().Single().Text);

                    mail.Click("btnWriteSend");
                    // The one mail is waited for before Single reads it; its attachment is then
                    // decoded from its transfer encoding and compared as UTF-8.
                    MailFixture.WaitForMailbox(1);
                    MimeMessage sent = MailFixture.Mailbox().Single();
                    Assert.Equal(MailFixture.Address, sent.To.Mailboxes.Single().Address);
                    Assert.Equal("Möte på fredag", sent.Subject);
                    var content = new MemoryStream();
                    ((MimePart)sent.Attachments.Single()).Content.DecodeTo(content);
                    Assert.Equal("Plan för veckan", Encoding.UTF8.GetString(content.ToArray()));

                    // The outbox is read back from its folder, with the Swedish letters intact.
                    mail.Click("btnOutbox");
                    // The row text is the recipient's contact name and column 1 is the subject.
                    // Return shows the sent body in the same rich text box used for read mails,
                    // and TrimEnd drops any line ends after the body.
                    ListViewItem row = mail.Get<ListView>("lvOutbox").Items.Cast<ListViewItem>().Single();
                    Assert.Equal("Anna", row.Text);
                    Assert.Equal("Möte på fredag", row.SubItems[1].Text);
                    mail.Press("lvOutbox", 0, Keys.Return);
                    Assert.Equal("Välkommen kl. 10", mail.Get<RichTextBox>("rtbInbox").Text.TrimEnd());
                    Assert.Empty(mail.Unexpected);
                }
            });
        }

        [Fact]
        public void RepliesToTheSenderOfTheMailBeingRead()
        {
            Ui.Run(() =>
            {
                using (var mail = new MailFixture())
                {
                    MailFixture.Deliver(MailFromBerit("Fråga", "Kommer du?", null, null));
                    mail.Open();
                    FetchAndRead(mail);
                    // The reply takes the subject with the prefix s_SV and quotes the text of the
                    // mail read behind >>.
                    mail.Click("btnReadReply");
                    Assert.Equal("s_SVFråga", mail.Get<ComboBox>("cbOutboxSubject").Text);
                    Assert.Contains(">>Kommer du?", mail.Get<RichTextBox>("rtbOutbox").Text);

                    // The send is checked through the outbox folder and the window's outboxMails
                    // ArrayList of Chilkat Email objects, whose first entry must be addressed to
                    // the sender of the mail read.
                    mail.Click("btnWriteSend");
                    Assert.Single(Directory.GetFiles(mail.Settings.OutboxPath));
                    Email reply = (Email)((ArrayList)mail.Field("outboxMails"))[0];
                    Assert.Equal("berit@localhost", reply.GetToAddr(0));
                    Assert.Empty(mail.Unexpected);
                }
            });
        }

        [Fact]
        public void DeletesMailsOnTheServerInTheInboxInTheOutboxAndWhileReadingOne()
        {
            Ui.Run(() =>
            {
                using (var mail = new MailFixture())
                {
                    MailFixture.Deliver(MailFromBerit("Ett", "1", null, null));
                    MailFixture.Deliver(MailFromBerit("Två", "2", null, null));
                    // Both mails are on the server before Open, so a single fetch lists two
                    // headers.
                    MailFixture.WaitForMailbox(2);
                    mail.Open();
                    mail.Click("btnGetMails");
                    ListView headers = mail.Get<ListView>("lvGetMails");
                    headers.Items[0].Selected = true;
                    // Deleting the selected header removes it from the list and its mail from the
                    // server, which leaves the other mail.
                    mail.Click("btnGetMailDelete");
                    Assert.Single(headers.Items);
                    Assert.Single(MailFixture.Mailbox());

                    // The remaining mail is read into the inbox folder and then deleted from the
                    // read view, which empties the folder.
                    mail.Press("lvGetMails", 0, Keys.Return);
                    mail.Click("btnReadMailDelete");
                    Assert.Empty(Directory.GetFiles(mail.Settings.InboxPath));

                    var stored = new Email();
                    stored.From = "berit@localhost";
                    stored.AddTo("", MailFixture.Address);
                    stored.Body = "3";
                    // A Chilkat mail written as MIME text into the inbox folder shows up in the
                    // inbox list once the view is left through Home and entered again.
                    File.WriteAllText(mail.Settings.InboxPath + "0.txt", stored.GetMime());
                    mail.Click("btnHome");
                    mail.Click("btnInbox");
                    Assert.Single(mail.Get<ListView>("lvInbox").Items);
                    // The confirmation box is answered Yes so that the delete goes through.
                    mail.OnDialog("CustomMessageBox", box => box.DialogResult = DialogResult.Yes);
                    mail.Click("btnInboxDelete");
                    Assert.Empty(mail.Get<ListView>("lvInbox").Items);
                    Assert.Empty(Directory.GetFiles(mail.Settings.InboxPath));

                    // Sent mails: one while reading it, the other in the outbox by the Delete key.
                    File.WriteAllText(mail.Settings.OutboxPath + "1.txt", stored.GetMime());
                    File.WriteAllText(mail.Settings.OutboxPath + "2.txt", stored.GetMime());
                    mail.Click("btnHome");
                    mail.Click("btnOutbox");
                    mail.Press("lvOutbox", 0, Keys.Return);
                    // Deleting while reading a sent mail removes one of the two files, and the
                    // Delete key on the remaining row removes the last one.
                    mail.Click("btnReadSentDelete");
                    Assert.Single(mail.Get<ListView>("lvOutbox").Items);
                    Assert.Single(Directory.GetFiles(mail.Settings.OutboxPath));
                    mail.Press("lvOutbox", 0, Keys.Delete);
                    Assert.Empty(mail.Get<ListView>("lvOutbox").Items);
                    Assert.Empty(Directory.GetFiles(mail.Settings.OutboxPath));
                    Assert.Empty(mail.Unexpected);
                }
            });
        }

        /// <summary>
        /// Fills the contact dialog and confirms it with OK. The address is typed as a local part
        /// and a domain in two boxes, which are saved as local@domain, for example anna.berg and
        /// localhost give anna.berg@localhost.
        /// </summary>
        static void FillContact(Form dialog, string name, string local, string domain)
        {
            dialog.Controls.Find("txtName", true).Single().Text = name;
            dialog.Controls.Find("txtEmailBeginning", true).Single().Text = local;
            dialog.Controls.Find("txtEmailEnd", true).Single().Text = domain;
            ((Button)dialog.Controls.Find("btnOK", true).Single()).PerformClick();
        }

        [Fact]
        public void AddsEditsAndNestsContactsAndSavesThem()
        {
            Ui.Run(() =>
            {
                using (var mail = new MailFixture())
                {
                    // The family list holds the cousins list, which holds Olle, so the contacts
                    // are nested two levels deep.
                    var family = new ContactList("Familjen");
                    var cousins = new ContactList("Kusiner");
                    cousins.AddToList(new Contact("Olle", "olle@localhost"));
                    family.Contacts.Add(cousins);
                    mail.Settings.Contacts.Add(family);
                    mail.Open();
                    mail.Click("btnWriteMail");
                    ListView contacts = mail.Get<ListView>("lvSendToList");

                    mail.OnDialog("frmNewContact", dialog => FillContact(dialog, "Anna", "anna", "localhost"));
                    mail.Click("btnSendToNewAddress");
                    // The new contact is listed before the existing Familjen list.
                    Assert.Equal(new[] { "Anna", "Familjen" }, contacts.Items.Cast<ListViewItem>().Select(i => i.Text));

                    // Edit acts on the selected row, so row 0 is selected before the dialog is
                    // filled with the new values.
                    contacts.Items[0].Selected = true;
                    mail.OnDialog("frmNewContact", dialog => FillContact(dialog, "Anna Berg", "anna.berg", "localhost"));
                    mail.Click("btnSendToEditContact");
                    Assert.Equal("Anna Berg", contacts.Items[0].Text);

                    // Into the family, into the cousins, then Back twice: to the family, then to the top.
                    mail.Press("lvSendToList", 1, Keys.Return);
                    mail.Press("lvSendToList", 0, Keys.Return);
                    Assert.Equal("Olle", contacts.Items[0].Text);
                    // Inside a list, row 1 follows the single entry and is Back: under Kusiner it
                    // leads to Familjen, and under Familjen it leads to the top.
                    mail.Press("lvSendToList", 1, Keys.Return);
                    Assert.Equal("Kusiner", contacts.Items[0].Text);
                    mail.Press("lvSendToList", 1, Keys.Return);
                    Assert.Equal("Anna Berg", contacts.Items[0].Text);

                    // A fresh EmailSettings loaded from the settings file shows that the edit and
                    // the nesting were written out: Contacts[1] is Familjen, its first entry is
                    // Kusiner, and Kusiner's first entry is Olle.
                    var saved = new EmailSettings();
                    saved.LoadSettings(mail.SettingsFile);
                    Assert.Equal("anna.berg@localhost", ((Contact)saved.Contacts[0]).Email);
                    Assert.Equal("Olle", ((Contact)((ContactList)((ContactList)saved.Contacts[1]).Contacts[0]).Contacts[0]).Name);
                    Assert.Empty(mail.Unexpected);
                }
            });
        }

        [Fact]
        public void SavesTheMailBeingReadAsText()
        {
            Ui.Run(() =>
            {
                using (var mail = new MailFixture())
                {
                    MailFixture.Deliver(MailFromBerit("Recept", "Två ägg", null, null));
                    mail.Open();
                    FetchAndRead(mail);
                    // OK keeps the proposed name, which is EMAIL0000 while the text folder holds
                    // no such file.
                    mail.OnDialog("frmSaveFile", dialog => ((Button)dialog.Controls.Find("btnOK", true).Single()).PerformClick());
                    mail.Click("btnReadMailSaveText");
                    // The saved file is read as UTF-16 (Encoding.Unicode) to match the encoding it
                    // is written in.
                    Assert.Equal("Två ägg", File.ReadAllText(mail.Settings.EmailAsTextPath + "EMAIL0000.txt", Encoding.Unicode).TrimEnd());
                    Assert.Empty(mail.Unexpected);
                }
            });
        }

        [Fact]
        public void SavingAsTextProposesTheNextFreeNameInATextFolderWithoutTrailingSeparator()
        {
            Ui.Run(() =>
            {
                using (var mail = new MailFixture())
                {
                    // The text folder is stored without its separator and EMAIL0000 is taken in it.
                    var stored = new Email();
                    stored.From = "berit@localhost";
                    stored.AddTo("", MailFixture.Address);
                    stored.Subject = "Recept";
                    stored.Body = "Två ägg";
                    // The mail is placed directly in the inbox folder and opened from the inbox
                    // list, not fetched from the server.
                    File.WriteAllText(mail.Settings.InboxPath + "0.txt", stored.GetMime());
                    File.WriteAllText(mail.Settings.EmailAsTextPath + "EMAIL0000.txt", "Gammalt");
                    mail.Settings.EmailAsTextPath = mail.Settings.EmailAsTextPath.TrimEnd('/');
                    mail.Open();
                    mail.Click("btnInbox");
                    mail.Press("lvInbox", 0, Keys.Return);
                    string proposed = null;
                    mail.OnDialog("frmSaveFile", dialog =>
                    {
                        proposed = dialog.Controls.Find("txtFilename", true).Single().Text;
                        // Cancel closes the dialog without saving, so only the proposed name is
                        // checked: EMAIL0000 is taken, so EMAIL0001 comes next.
                        dialog.DialogResult = DialogResult.Cancel;
                    });
                    mail.Click("btnReadMailSaveText");
                    Assert.Equal("EMAIL0001", proposed);
                    Assert.Empty(mail.Unexpected);
                }
            });
        }

        [Fact]
        public void PrintsTheMailBeingWrittenOnAsManyPagesAsItNeedsAndTheMailBeingRead()
        {
            Ui.Run(() =>
            {
                using (var mail = new MailFixture())
                {
                    var stored = new Email();
                    stored.From = "berit@localhost";
                    stored.AddTo("", MailFixture.Address);
                    stored.Subject = "Läst";
                    stored.Body = "Hej";
                    File.WriteAllText(mail.Settings.InboxPath + "0.txt", stored.GetMime());
                    stored.Subject = "Skickat";
                    // The same mail object is written to both folders with only the subject
                    // changed, so DocumentName tells which view printed.
                    File.WriteAllText(mail.Settings.OutboxPath + "0.txt", stored.GetMime());
                    mail.Settings.PrinterName = "Envelope";
                    mail.Open();
                    // With a PreviewPrintController the pages are rendered in memory instead of
                    // sent to a printer, and GetPreviewPageInfo returns one entry per page.
                    var document = (PrintDocument)mail.Field("printDocument");
                    var preview = new PreviewPrintController();
                    document.PrintController = preview;
                    mail.Get<ComboBox>("cbOutboxSubject").Text = "Kort";
                    mail.Get<RichTextBox>("rtbOutbox").Text = "Hej";
                    // The write view's print handler is called directly, with the form as sender.
                    mail.Call("btnWritePrint_Click", mail.Form, EventArgs.Empty);
                    Assert.Single(preview.GetPreviewPageInfo());

                    // A new controller for the second print keeps its page count apart from the
                    // first; 200 lines of text need more than one page.
                    preview = new PreviewPrintController();
                    document.PrintController = preview;
                    mail.Get<RichTextBox>("rtbOutbox").Text = string.Join("\n", Enumerable.Range(1, 200).Select(i => "Rad " + i));
                    mail.Call("btnWritePrint_Click", mail.Form, EventArgs.Empty);
                    Assert.True(preview.GetPreviewPageInfo().Length > 1);

                    // Print in the read and the sent-mail views prints the mail shown.
                    mail.Click("btnInbox");
                    mail.Press("lvInbox", 0, Keys.Return);
                    mail.Click("btnReadMailPrint");
                    // The document takes the subject of the mail printed as its name, and the
                    // short read mail fits on one page.
                    Assert.Equal("Läst", document.DocumentName);
                    Assert.Single(preview.GetPreviewPageInfo());
                    mail.Click("btnHome");
                    mail.Click("btnOutbox");
                    mail.Press("lvOutbox", 0, Keys.Return);
                    mail.Click("btnReadSentPrint");
                    Assert.Equal("Skickat", document.DocumentName);
                    Assert.Empty(mail.Unexpected);
                }
            });
        }

        [Fact]
        public void TypesBrailleChordsIntoTheMailBeingWritten()
        {
            Ui.Run(() =>
            {
                using (var mail = new MailFixture())
                {
                    mail.Settings.UseBraille = true;
                    mail.Open();
                    RichTextBox text = mail.Get<RichTextBox>("rtbOutbox");
                    text.Text = "Hej ";
                    text.SelectionStart = 4;
                    // Dots 1 and 2 (F and D) together are "b"; the letter comes when the last key is up.
                    foreach (Keys key in new[] { Keys.F, Keys.D })
                        mail.Call("RTB_KeyDown", text, new KeyEventArgs(key));
                    mail.Call("RTB_KeyUp", text, new KeyEventArgs(Keys.F));
                    // D is still down after F is released, so nothing has been typed yet.
                    Assert.Equal("Hej ", text.Text);
                    mail.Call("RTB_KeyUp", text, new KeyEventArgs(Keys.D));
                    Assert.Equal("Hej b", text.Text);
                    // The letter goes in at the caret, position 4, and the caret then moves to 5,
                    // just after it.
                    Assert.Equal(5, text.SelectionStart);
                    Assert.Empty(mail.Unexpected);
                }
            });
        }

        [Fact]
        public void ResendingFromTheOutboxAddressesTheRecipientAndTheSoundsButtonListsSounds()
        {
            Ui.Run(() =>
            {
                using (var mail = new MailFixture())
                {
                    var sent = new Email();
                    sent.From = MailFixture.Address;
                    sent.AddTo("", "berit@localhost");
                    sent.Subject = "Gammalt";
                    sent.Body = "Text";
                    File.WriteAllText(mail.Settings.OutboxPath + "sent.txt", sent.GetMime());
                    // Empty files are enough: one goes into the sound folder and one into the text
                    // folder, to show which folder the sound list reads.
                    File.WriteAllText(mail.Settings.AttachedSoundFilesPath + "hej.wav", "");
                    File.WriteAllText(mail.Settings.AttachedTextFilesPath + "brev.txt", "");
                    mail.Open();

                    mail.Click("btnOutbox");
                    mail.Get<ListView>("lvOutbox").Items[0].Selected = true;
                    // The KeyUp handler is called with row 0 selected. Resending puts the
                    // recipient's address into the To box's Tag, not into its text.
                    mail.Call("lvOutbox_KeyUp", mail.Get<ListView>("lvOutbox"), new KeyEventArgs(Keys.Return));
                    Assert.Equal("berit@localhost", mail.Get<TextBox>("txtOutboxTo").Tag);

                    mail.Click("btnHome");
                    mail.Click("btnAttachments");
                    mail.Click("btnSelectAttachmentSounds");
                    // Unlike the attachment lists, this list keeps the file extension, and
                    // brev.txt from the text folder is not listed.
                    Assert.Equal(new[] { "hej.wav" }, mail.Get<ListView>("lvSelectAttachment").Items.Cast<ListViewItem>().Select(i => i.Text));
                    Assert.Empty(mail.Unexpected);
                }
            });
        }

        [Fact]
        public void F6InTheTextInsertsAPhraseOfThePhraseList()
        {
            Ui.Run(() =>
            {
                using (var mail = new MailFixture())
                {
                    var phrases = new PhraseList();
                    phrases.Add(new PhraseListItem { Text = "Vi ses snart" });
                    // The phrase list is saved in the System sub-folder before Open, and
                    // UsePhraselist is turned on.
                    phrases.SavePhraseList(mail.Sub("System") + "PhraseList.txt");
                    mail.Settings.UsePhraselist = true;
                    mail.Open();
                    string listed = null;
                    mail.OnDialog("frmPhraseList", list =>
                    {
                        // The list box's Text is its selected phrase, here the only one, and OK
                        // then inserts it.
                        listed = list.Controls.Find("lbPhrases", true).Single().Text;
                        ((Button)list.Controls.Find("btnOK", true).Single()).PerformClick();
                    });
                    RichTextBox text = mail.Get<RichTextBox>("rtbOutbox");
                    mail.Call("RTB_KeyUp", text, new KeyEventArgs(Keys.F6));
                    Assert.Equal("Vi ses snart", listed);
                    // The phrase is inserted followed by one space.
                    Assert.Equal("Vi ses snart ", text.Text);
                    Assert.Empty(mail.Unexpected);
                }
            });
        }
    }
}
