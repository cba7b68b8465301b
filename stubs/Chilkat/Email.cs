// Stand-in for Chilkat.Email (a commercial mail component): one mail, held as a MimeKit MimeMessage.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MimeKit;

namespace Chilkat
{
    /// <summary>
    /// Holds one mail as a MimeKit MimeMessage; setting Body or adding a file rebuilds the body as
    /// one UTF-8 plain text part, alone or first in a multipart/mixed followed by the attachments.
    /// </summary>
    public class Email : IDisposable
    {
        private MimeMessage message;

        // The POP3 server's unique id of the mail, set when it was fetched by a MailMan.
        internal string Uidl;

        public Email()
        {
            message = new MimeMessage();
            message.Date = DateTimeOffset.Now;
        }

        internal Email(MimeMessage message, string uidl)
        {
            this.message = message;
            Uidl = uidl;
        }

        internal MimeMessage Message
        {
            get { return message; }
        }

        public string From
        {
            get
            {
                MailboxAddress from = message.From.Mailboxes.FirstOrDefault();
                if (from == null) return "";
                return string.IsNullOrEmpty(from.Name) ? from.Address : from.Name + " <" + from.Address + ">";
            }
            set
            {
                message.From.Clear();
                MailboxAddress from;
                if (MailboxAddress.TryParse(value ?? "", out from))
                    message.From.Add(from);
            }
        }

        public string FromAddress
        {
            get
            {
                MailboxAddress from = message.From.Mailboxes.FirstOrDefault();
                return from == null ? "" : from.Address;
            }
            set
            {
                MailboxAddress from = message.From.Mailboxes.FirstOrDefault();
                string name = from == null ? "" : from.Name;
                message.From.Clear();
                message.From.Add(new MailboxAddress(name, value ?? ""));
            }
        }

        public string Subject
        {
            get { return message.Subject ?? ""; }
            set { message.Subject = value; }
        }

        /// <summary>
        /// Body can only be set in this stub, unlike Chilkat's Email.Body, which can also be read;
        /// setting it drops any HTML part and keeps only the attachments.
        /// </summary>
        public string Body
        {
            set { Rebuild(value, message.Attachments.ToList()); }
        }

        /// <summary>The charset of the plain text part, "" when there is none.</summary>
        public string Charset
        {
            get
            {
                TextPart text = TextBodyPart();
                return text == null ? "" : (text.ContentType.Charset ?? "us-ascii");
            }
        }

        public DateTime LocalDate
        {
            get { return message.Date.LocalDateTime; }
            set { message.Date = new DateTimeOffset(value); }
        }

        /// <summary>The date of the mail in UTC.</summary>
        public DateTime EmailDate
        {
            get { return message.Date.UtcDateTime; }
        }

        public int NumAttachments
        {
            get { return message.Attachments.Count(); }
        }

        public int NumTo
        {
            get { return message.To.Mailboxes.Count(); }
        }

        public string GetPlainTextBody()
        {
            return message.TextBody ?? "";
        }

        public byte[] GetMbPlainTextBody(string charset)
        {
            return Encoding.GetEncoding(charset).GetBytes(GetPlainTextBody());
        }

        public string GetAttachmentFilename(int index)
        {
            MimeEntity entity = message.Attachments.ElementAt(index);
            MimePart part = entity as MimePart;
            if (part != null)
                return part.FileName ?? "";
            return entity.ContentDisposition != null ? entity.ContentDisposition.FileName ?? "" : "";
        }

        public bool SetAttachmentFilename(int index, string filename)
        {
            MimePart part = message.Attachments.ElementAt(index) as MimePart;
            if (part == null) return false;
            part.FileName = filename;
            return true;
        }

        /// <summary>Writes the attachment's decoded content into the folder (made if missing), under its file name.</summary>
        public bool SaveAttachedFile(int index, string dirPath)
        {
            MimePart part = message.Attachments.ElementAt(index) as MimePart;
            if (part == null) return false;
            Directory.CreateDirectory(dirPath);
            using (FileStream fs = File.Create(Path.Combine(dirPath, part.FileName)))
                part.Content.DecodeTo(fs);
            return true;
        }

        public string GetToAddr(int index)
        {
            MailboxAddress to = message.To.Mailboxes.ElementAtOrDefault(index);
            return to == null ? "" : to.Address;
        }

        /// <summary>Adds a recipient; an address given as "Name &lt;address&gt;" is split into its parts.</summary>
        public bool AddTo(string friendlyName, string emailAddress)
        {
            MailboxAddress parsed;
            if (MailboxAddress.TryParse(emailAddress ?? "", out parsed))
                message.To.Add(new MailboxAddress(string.IsNullOrEmpty(friendlyName) ? parsed.Name : friendlyName, parsed.Address));
            else
                message.To.Add(new MailboxAddress(friendlyName, emailAddress ?? ""));
            return true;
        }

        /// <summary>Reads the file now and attaches its content under the file's name.</summary>
        public bool AddFileAttachment(string path)
        {
            MimePart part = new MimePart(MimeTypes.GetMimeType(path));
            part.Content = new MimeContent(new MemoryStream(File.ReadAllBytes(path)));
            part.ContentDisposition = new ContentDisposition(ContentDisposition.Attachment);
            part.ContentTransferEncoding = ContentEncoding.Base64;
            part.FileName = Path.GetFileName(path);
            List<MimeEntity> attachments = message.Attachments.ToList();
            attachments.Add(part);
            Rebuild(GetPlainTextBody(), attachments);
            return true;
        }

        /// <summary>Replaces the mail with one parsed from MIME text; throws FormatException when the text is not a mail.</summary>
        public bool SetFromMimeText(string mimeText)
        {
            // A text that is not a mail throws here, unlike Chilkat, whose methods report failure
            // by returning false.
            MimeMessage parsed = MimeMessage.Load(new MemoryStream(Encoding.UTF8.GetBytes(mimeText)));
            if (parsed.Headers.Count == 0 || (parsed.From.Count == 0 && parsed.To.Count == 0))
                throw new FormatException("The text is not a MIME mail.");
            message = parsed;
            Uidl = null;
            return true;
        }

        /// <summary>The whole mail as MIME text, encoded to 7-bit so it reads back alike in any code page.</summary>
        public string GetMime()
        {
            message.Prepare(EncodingConstraint.SevenBit);
            using (MemoryStream ms = new MemoryStream())
            {
                message.WriteTo(ms);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        /// <summary>
        /// Nothing is released in this stub, unlike Chilkat, whose Dispose frees the object's
        /// native memory.
        /// </summary>
        public void Dispose()
        {
        }

        private TextPart TextBodyPart()
        {
            return message.BodyParts.OfType<TextPart>().FirstOrDefault(t => t.IsPlain && !t.IsAttachment);
        }

        // Sets the body to the text alone, or to the text followed by the attachments.
        private void Rebuild(string text, List<MimeEntity> attachments)
        {
            TextPart body = new TextPart("plain");
            body.SetText("utf-8", text ?? "");
            if (attachments.Count == 0)
            {
                message.Body = body;
                return;
            }
            Multipart mixed = new Multipart("mixed");
            mixed.Add(body);
            foreach (MimeEntity attachment in attachments)
                mixed.Add(attachment);
            message.Body = mixed;
        }
    }
}
