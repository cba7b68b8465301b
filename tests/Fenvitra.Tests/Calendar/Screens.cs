using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace Fenvitra.Tests.Calendar
{
    /// <summary>
    /// The program's strings as the calendar screens look them up: every "s_*" key gives its own name, so a test
    /// can see which text a screen shows.
    /// </summary>
    class KeyStrings : ResourceManager
    {
        public override string GetString(string name) { return name; }
        public override string GetString(string name, CultureInfo culture) { return name; }
    }

    /// <summary>Reaches a screen's controls and handlers as its designer wires them.</summary>
    static class Screens
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Any);
                if (field != null) return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static void Set(object owner, string name, object value)
        {
            owner.GetType().GetField(name, Any).SetValue(owner, value);
        }

        /// <summary>Raises the control's Click (or a menu item's), which runs the handlers the designer hooked to it.</summary>
        public static void Click(object owner, string name)
        {
            object control = Get<object>(owner, name);
            control.GetType().GetMethod("OnClick", Any, null, new[] { typeof(EventArgs) }, null).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>A left mouse click on the named control, for handlers hooked to MouseClick.</summary>
        public static void MouseClick(object owner, string name)
        {
            object control = Get<object>(owner, name);
            typeof(Control).GetMethod("OnMouseClick", Any).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
        }

        /// <summary>Raises the form's KeyDown/KeyUp as a key press does; returns the event arguments.</summary>
        public static KeyEventArgs Key(Control control, string method, Keys key)
        {
            var e = new KeyEventArgs(key);
            typeof(Control).GetMethod(method, Any).Invoke(control, new object[] { e });
            return e;
        }

        /// <summary>A key typed on a control with a handle: the key-down, character and key-up messages in turn.</summary>
        public static void Type(Control control, Keys key, char character)
        {
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", Any);
            foreach (int message in new[] { 0x100, 0x102, 0x101 })
            {
                IntPtr code = message == 0x102 ? (IntPtr)character : (IntPtr)(int)key;
                wndProc.Invoke(control, new object[] { Message.Create(control.Handle, message, code, (IntPtr)1) });
            }
        }

        /// <summary>
        /// Runs answer on the next visible form of type T (a dialog opened by the code under test) and closes it if
        /// answer leaves it open, so no modal dialog outlives the test.
        /// </summary>
        public static void WhenShown<T>(Action<T> answer) where T : Form
        {
            WhenShown(f => f is T, f => answer((T)f));
        }

        /// <summary>The same for the message boxes of MessageBox.Show (Mono shows them as forms); gives their text.</summary>
        public static void WhenMessageShown(Action<string> answer)
        {
            WhenShown(f => f.GetType().Name.Contains("MessageBox"), f => answer(MessageText(f)));
        }

        static string MessageText(Control control)
        {
            string text = control is Form ? "" : control.Text;
            foreach (FieldInfo field in control.GetType().GetFields(Any))
                if (field.FieldType == typeof(string) && field.Name.ToLower().Contains("msg"))
                    text += field.GetValue(control);
            foreach (Control child in control.Controls)
                text += MessageText(child);
            return text;
        }

        static void WhenShown(Func<Form, bool> wanted, Action<Form> answer)
        {
            var timer = new Timer { Interval = 50 };
            DateTime end = DateTime.Now.AddSeconds(20);
            timer.Tick += delegate
            {
                if (DateTime.Now > end) { timer.Stop(); timer.Dispose(); return; }
                foreach (Form form in Application.OpenForms)
                {
                    if (!form.Visible || !wanted(form)) continue;
                    timer.Stop();
                    timer.Dispose();
                    try { answer(form); }
                    finally { if (form.Visible && form.DialogResult == DialogResult.None) form.Close(); }
                    return;
                }
            };
            timer.Start();
        }
    }
}
