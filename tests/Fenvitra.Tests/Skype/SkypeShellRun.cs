using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Fenvitra.Skype.General;
using Fenvitra.Skype.GUIs;
using Fenvitra.Skype.Interfaces.General;
using Fenvitra.Skype.Settings;
using Fenvitra.Skype.UserControls;
using Xunit;

namespace Fenvitra.Tests.Skype
{
    /// <summary>
    /// Runs the program from its start, Program.Main, on the shared UI thread (in place of the thread's
    /// loop; the Skype client object, made once, raises its events there), with the settings
    /// file a test writes where Program looks for it: &lt;Personal&gt;\ICanSkype\Settings\. A settings
    /// file the user had there is put back afterwards.
    /// The Skype stand-in follows a control file that the test writes to as the other side.
    /// </summary>
    sealed class SkypeShellRun : IDisposable
    {
        public static readonly string ControlFile;
        static readonly string appFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ICanSkype");
        public static readonly string SettingsFile = Path.Combine(appFolder, "Settings", "EasySkypeSettings.dat");
        public static readonly string AvatarsFolder = Path.Combine(appFolder, "SkypeAvatars");
        static readonly MethodInfo main = Assembly.Load("SkypeShell").EntryPoint;
        // The program's speech services stay referenced: a finalized one clears the voice they share.
        static readonly List<object> services = new List<object>();

        readonly byte[] userSettings;
        readonly bool hadAppFolder;
        volatile bool ended;

        static SkypeShellRun()
        {
            ControlFile = Path.Combine(Ui.TempFolder(), "skype-control.txt");
            File.WriteAllText(ControlFile, "");
            Environment.SetEnvironmentVariable("SKYPE4COM_CONTROL", ControlFile);
        }

        /// <summary>Runs a body on the UI thread, where the program runs.</summary>
        public static void Run(Action body)
        {
            Ui.Run(body);
        }

        public static T Run<T>(Func<T> body)
        {
            return Ui.Run(body);
        }

        public SkypeShellRun(EasySkypeSettings settings, params string[] args)
        {
            hadAppFolder = Directory.Exists(appFolder);
            if (File.Exists(SettingsFile))
                userSettings = File.ReadAllBytes(SettingsFile);
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
            if (settings != null)
                settings.SaveToFile(SettingsFile, true);
            else
                File.Delete(SettingsFile);
            Ui.RunProgram(delegate
            {
                try { main.Invoke(null, new object[] { args }); }
                finally { ended = true; }
            });
            Until(() => Window != null && Window.Visible);
            services.Add(Field<object>(Window, "tts"));
        }

        public bool Ended
        {
            get { return ended; }
        }

        /// <summary>The main window (read on the UI thread).</summary>
        public static frmEasySkypeContacts Window
        {
            get { return Application.OpenForms.OfType<frmEasySkypeContacts>().FirstOrDefault(); }
        }

        public static frmEasySkypeDialog Dialog
        {
            get { return Application.OpenForms.OfType<frmEasySkypeDialog>().FirstOrDefault(); }
        }

        public ContactsMenu Menu
        {
            get { return Field<ContactsMenu>(Window, "contactsMenu1"); }
        }

        /// <summary>What the program said last.</summary>
        public string Spoken
        {
            get { return Run(() => Field<string>(Field<object>(Window, "tts"), "latestStringSpoken")); }
        }

        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>Waits, from the test thread, until the condition holds on the UI thread.</summary>
        public static void Until(Func<bool> condition, int milliseconds = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!Run(condition))
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(20);
            }
        }

        /// <summary>The other side of the call: a line for the Skype stand-in.</summary>
        public static void Other(string line)
        {
            File.AppendAllText(ControlFile, line + "\n");
        }

        /// <summary>Raises a control's own event method (OnClick, OnMouseClick, OnKeyUp...).</summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        /// <summary>Clicks a contact's tile as the mouse does.</summary>
        public void ClickTile(string name)
        {
            Run(() =>
            {
                Control tile = Tiles().First(c => ((ISkypeContact)c.Tag).Name == name);
                Raise(tile, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            });
        }

        /// <summary>The tiles the menu shows (their Tag is the contact).</summary>
        public IEnumerable<Control> Tiles()
        {
            Control contacts = Menu.Controls.Find("pnlContacts", true)[0];
            return contacts.Controls.Cast<Control>().Where(c => c.Tag is ISkypeContact);
        }

        public void Key(Keys key)
        {
            Run(() => Raise(Window, "OnKeyUp", new KeyEventArgs(key)));
        }

        /// <summary>Acts on (closes) a modal box that the next step opens, from a timer on the program's
        /// thread; the timer is given back to be disposed if the box never opens.</summary>
        public static System.Windows.Forms.Timer WhenOpen<T>(Action<T> act) where T : Form
        {
            return Run(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += delegate
                {
                    T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (form == null)
                        return;
                    timer.Dispose();
                    act(form);
                };
                timer.Start();
                return timer;
            });
        }

        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>Clicks a picture box of a window (its own Click event).</summary>
        public static void Click(Control owner, string pictureBox)
        {
            Run(() => Raise(Field<Control>(owner, pictureBox), "OnClick", EventArgs.Empty));
        }

        /// <summary>Starts SkypeShell.exe as a second process of this user and waits for its end.</summary>
        public static TimeSpan StartAnother(params string[] args)
        {
            // CodeBase: the runner loads a shadow copy, without the assemblies beside it.
            string exe = new Uri(Assembly.Load("SkypeShell").CodeBase).LocalPath;
            var start = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")));
            start.UseShellExecute = false;
            Stopwatch watch = Stopwatch.StartNew();
            using (Process process = Process.Start(start))
            {
                Assert.True(process.WaitForExit(30000), "the second start did not end");
                Assert.Equal(0, process.ExitCode);
            }
            return watch.Elapsed;
        }

        public static SkypeContact Contact(string name, string handle, Keys shortCut, bool picture = true)
        {
            return new SkypeContact(name, handle, picture ? new Bitmap(40, 30) : null, shortCut);
        }

        public static EasySkypeSettings Settings(params ISkypeContact[] contacts)
        {
            var settings = new EasySkypeSettings();
            settings.SkypeContacts.AddRange(contacts);
            settings.CloseProgramMode = Fenvitra.Enums.CloseProgramModeEnum.CloseWithoutConfirmaion;
            settings.CloseComputerMode = Fenvitra.Enums.CloseComputerModeEnum.DontClose;
            settings.TopMost = false;
            return settings;
        }

        public void Dispose()
        {
            // The calls end first: their status events come to the program before it closes.
            if (!ended)
                Run(() => SkypeService.Instance.CancelCurrentCall());
            if (!ended)
                Run(() => Window?.Close());
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!ended && DateTime.Now < end)
                Thread.Sleep(20);
            Assert.True(ended, "the program did not end");
            if (userSettings != null)
                File.WriteAllBytes(SettingsFile, userSettings);
            else if (!hadAppFolder)
                Directory.Delete(appFolder, true);
            else
                File.Delete(SettingsFile);
        }
    }
}
