using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Fenvitra.Communication;
using Fenvitra.Mail;
using MailKit.Net.Pop3;
using MimeKit;
using Xunit;

namespace Fenvitra.Tests.Mail
{
    /// <summary>A resource manager whose every string is its own key, so tests can compare texts.</summary>
    class KeyResources : ResourceManager
    {
        public override string GetString(string name) { return name; }
        public override string GetString(string name, CultureInfo culture) { return name; }
    }

    /// <summary>
    /// One mail window on the local mail server (tests/mail-server.sh: SMTP 127.0.0.1:25, POP3
    /// 127.0.0.1:110, user fenvitra): its folders in a temp folder, its settings file, the server's
    /// mailbox emptied first. Runs on the UI thread under the Swedish culture the program is made for.
    /// </summary>
    class MailFixture : IDisposable
    {
        public const string User = "fenvitra";
        public const string Address = "fenvitra@localhost";

        public readonly string Folder = Ui.TempFolder();
        public readonly EmailSettings Settings = new EmailSettings();
        public string SettingsFile { get { return Path.Combine(Folder, "Email.dat"); } }
        public string Temp { get { return Path.Combine(Folder, "Temp") + "/"; } }
        public frmMainEmailWindow Form;
        CultureInfo culture;
        System.Windows.Forms.Timer closer;

        public MailFixture()
        {
            EmptyMailbox();
            Settings.ServerPOP3 = "127.0.0.1";
            Settings.PortPOP3 = 110;
            Settings.UserNamePOP3 = User;
            Settings.PasswordPOP3 = User;
            Settings.ServerSMTP = "127.0.0.1";
            Settings.PortSMTP = 25;
            Settings.EmailAddress = Address;
            Settings.InboxPath = Sub("Inbox");
            Settings.OutboxPath = Sub("Outbox");
            Settings.AttachedFilesPath = Sub("Attached");
            Settings.AttachedTextFilesPath = Sub("Attached/Texts");
            Settings.AttachedSoundFilesPath = Sub("Attached/Sounds");
            Settings.AttachedImageFilesPath = Sub("Attached/Pictures");
            Settings.AttachedOtherFilesPath = Sub("Attached/Other");
            Settings.EmailAsTextPath = Sub("Texts");
            Settings.TextsToAttachPath = Sub("Texts");
            Settings.Contacts = new ArrayList();
            Settings.Subjects = new ArrayList();
            Directory.CreateDirectory(Temp);
        }

        public string Sub(string name)
        {
            string path = Path.Combine(Folder, name);
            Directory.CreateDirectory(path);
            return path + "/";
        }

        /// <summary>Saves the settings and opens the mail window (on the UI thread), for a user if one is named.</summary>
        public frmMainEmailWindow Open(string user = null)
        {
            Settings.SaveSettings(SettingsFile);
            culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("sv-SE");
            string system = Sub("System");
            Form = new frmMainEmailWindow(new KeyResources(), "sv-SE", new WinSpeechService2(IntPtr.Zero, IntPtr.Zero),
                system, system, system, system, system, system, system, Sub("Attached"), Sub("FormSettings"),
                Temp, SettingsFile, new BrailleService(), user ?? "");
            Form.Show();
            OnDialog("", null);
            return Form;
        }

        public T Get<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true).Single();
        }

        public void Click(string button)
        {
            Get<Button>(button).PerformClick();
        }

        /// <summary>Calls one of the window's own handlers, as its controls do.</summary>
        public void Call(string method, params object[] args)
        {
            typeof(frmMainEmailWindow).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Single(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(Form, args);
        }

        /// <summary>Selects a row of a list and gives the list the key, as the user does.</summary>
        public void Press(string list, int row, Keys key)
        {
            ListView lv = Get<ListView>(list);
            lv.Items[row].Selected = true;
            typeof(frmMainEmailWindow).GetMethod("LV_KeyUp", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Form, new object[] { lv, new KeyEventArgs(key) });
        }

        public object Field(string name)
        {
            return typeof(frmMainEmailWindow).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
        }

        /// <summary>
        /// While a dialog whose type has the given name opens, runs the action on it (which closes
        /// it). Any other modal dialog is closed with Cancel, so no test is left waiting.
        /// </summary>
        public void OnDialog(string typeName, Action<Form> action)
        {
            expectedDialog = typeName;
            dialogAction = action;
            if (closer != null) return;
            closer = new System.Windows.Forms.Timer { Interval = 50 };
            closer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (open == Form || !open.Visible || !open.Modal) continue;
                    if (open.GetType().Name == expectedDialog) dialogAction(open);
                    else
                    {
                        Unexpected.Add(open.GetType().Name + ": " + open.Text);
                        open.DialogResult = DialogResult.Cancel;
                    }
                }
            };
            closer.Start();
        }

        /// <summary>Dialogs that opened though no test step expected them (closed with Cancel).</summary>
        public readonly System.Collections.Generic.List<string> Unexpected = new System.Collections.Generic.List<string>();
        string expectedDialog;
        Action<Form> dialogAction;

        /// <summary>Sends a mail to the test user straight to the SMTP server and waits until POP3 has it.</summary>
        public static void Deliver(MimeMessage message)
        {
            using (var smtp = new MailKit.Net.Smtp.SmtpClient())
            {
                smtp.Connect("127.0.0.1", 25, MailKit.Security.SecureSocketOptions.None);
                smtp.Send(message);
                smtp.Disconnect(true);
            }
            WaitForMailbox(1);
        }

        public static MimeMessage[] Mailbox()
        {
            using (var pop = new Pop3Client())
            {
                pop.Connect("127.0.0.1", 110, MailKit.Security.SecureSocketOptions.None);
                pop.Authenticate(User, User);
                MimeMessage[] all = Enumerable.Range(0, pop.Count).Select(i => pop.GetMessage(i)).ToArray();
                pop.Disconnect(true);
                return all;
            }
        }

        public static void WaitForMailbox(int count)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (Mailbox().Length < count)
            {
                Assert.True(DateTime.Now < end, "the mail did not arrive");
                Thread.Sleep(100);
            }
        }

        static void EmptyMailbox()
        {
            using (var pop = new Pop3Client())
            {
                pop.Connect("127.0.0.1", 110, MailKit.Security.SecureSocketOptions.None);
                pop.Authenticate(User, User);
                if (pop.Count > 0) pop.DeleteMessages(0, pop.Count);
                pop.Disconnect(true);
            }
        }

        public void Dispose()
        {
            if (closer != null) closer.Dispose();
            if (Form != null)
            {
                Form.Dispose();
                Thread.CurrentThread.CurrentCulture = culture;
            }
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
