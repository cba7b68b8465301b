// Stand-in for Chilkat.MailMan (a commercial POP3/SMTP component): POP3 and SMTP through MailKit.
using System;
using MailKit.Net.Pop3;
using MailKit.Net.Smtp;
using MailKit.Security;

namespace Chilkat
{
    public class MailMan
    {
        private Pop3Client pop3;
        private SmtpClient smtp;

        public string MailHost { get; set; } = "";
        public int MailPort { get; set; } = 110;
        public string PopUsername { get; set; } = "";
        public string PopPassword { get; set; } = "";
        public bool PopSsl { get; set; }

        public string SmtpHost { get; set; } = "";
        public int SmtpPort { get; set; } = 25;
        public string SmtpUsername { get; set; } = "";
        public string SmtpPassword { get; set; } = "";
        public string SmtpAuthMethod { get; set; } = "";
        public bool SmtpSsl { get; set; }
        public bool StartTLS { get; set; }

        /// <summary>Seconds to wait for a server.</summary>
        public int ConnectTimeout { get; set; } = 30;

        public string LastErrorText { get; private set; } = "";

        /// <summary>
        /// MailKit needs no licence, so there is nothing to unlock: the code is not checked and
        /// the call succeeds.
        /// </summary>
        public bool UnlockComponent(string unlockCode)
        {
            return true;
        }

        public bool Pop3BeginSession()
        {
            if (pop3 != null && pop3.IsAuthenticated) return true;
            try
            {
                pop3 = new Pop3Client();
                pop3.Timeout = ConnectTimeout * 1000;
                pop3.ServerCertificateValidationCallback = (s, c, h, e) => true;
                pop3.Connect(MailHost, MailPort, PopSsl ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.None);
                pop3.Authenticate(PopUsername, PopPassword);
                return true;
            }
            catch (Exception e)
            {
                return Fail(e);
            }
        }

        /// <summary>Ends the POP3 session; mails marked for deletion are deleted now.</summary>
        public bool Pop3EndSession()
        {
            if (pop3 == null) return true;
            try
            {
                if (pop3.IsConnected) pop3.Disconnect(true);
                return true;
            }
            catch (Exception e)
            {
                return Fail(e);
            }
            finally
            {
                pop3.Dispose();
                pop3 = null;
            }
        }

        /// <summary>
        /// Every mail on the POP3 server with its unique id. The mails are fetched whole (the
        /// number of body lines is not limited), so their attachments can be counted.
        /// </summary>
        public EmailBundle GetAllHeaders(int numBodyLines)
        {
            return CopyMail();
        }

        /// <summary>Every mail on the POP3 server; nothing is deleted.</summary>
        public EmailBundle CopyMail()
        {
            if (!Pop3BeginSession()) return null;
            try
            {
                EmailBundle bundle = new EmailBundle();
                var uids = pop3.GetMessageUids();
                for (int i = 0; i < pop3.Count; i++)
                    bundle.Add(new Email(pop3.GetMessage(i), uids[i]));
                return bundle;
            }
            catch (Exception e)
            {
                Fail(e);
                return null;
            }
        }

        /// <summary>The whole mail that has the unique id of the given one, fetched again from the server; null if it is gone.</summary>
        public Email GetFullEmail(Email email)
        {
            if (!Pop3BeginSession()) return null;
            try
            {
                int index = pop3.GetMessageUids().IndexOf(email.Uidl);
                if (index < 0)
                {
                    LastErrorText = "The mail is no longer on the server.";
                    return null;
                }
                return new Email(pop3.GetMessage(index), email.Uidl);
            }
            catch (Exception e)
            {
                Fail(e);
                return null;
            }
        }

        /// <summary>Deletes the mail with the given one's unique id on the POP3 server and ends the session, so the deletion takes effect at once.</summary>
        public bool DeleteEmail(Email email)
        {
            if (!Pop3BeginSession()) return false;
            try
            {
                int index = pop3.GetMessageUids().IndexOf(email.Uidl);
                if (index < 0)
                {
                    LastErrorText = "The mail is no longer on the server.";
                    return false;
                }
                pop3.DeleteMessage(index);
                return Pop3EndSession();
            }
            catch (Exception e)
            {
                return Fail(e);
            }
        }

        /// <summary>Sends the mail by SMTP; the connection stays open for further mails until CloseSmtpConnection.</summary>
        public bool SendEmail(Email email)
        {
            try
            {
                if (smtp == null || !smtp.IsConnected)
                {
                    smtp = new SmtpClient();
                    smtp.Timeout = ConnectTimeout * 1000;
                    smtp.ServerCertificateValidationCallback = (s, c, h, e) => true;
                    SecureSocketOptions options = SmtpSsl ? SecureSocketOptions.SslOnConnect
                        : StartTLS ? SecureSocketOptions.StartTls : SecureSocketOptions.None;
                    smtp.Connect(SmtpHost, SmtpPort, options);
                    if (!string.IsNullOrEmpty(SmtpUsername))
                    {
                        if (!string.IsNullOrEmpty(SmtpAuthMethod))
                            smtp.AuthenticationMechanisms.RemoveWhere(m => !m.Equals(SmtpAuthMethod, StringComparison.OrdinalIgnoreCase));
                        smtp.Authenticate(SmtpUsername, SmtpPassword);
                    }
                }
                smtp.Send(email.Message);
                return true;
            }
            catch (Exception e)
            {
                return Fail(e);
            }
        }

        public bool CloseSmtpConnection()
        {
            if (smtp == null) return true;
            try
            {
                if (smtp.IsConnected) smtp.Disconnect(true);
                return true;
            }
            catch (Exception e)
            {
                return Fail(e);
            }
            finally
            {
                smtp.Dispose();
                smtp = null;
            }
        }

        private bool Fail(Exception e)
        {
            LastErrorText = e.Message;
            return false;
        }
    }
}
