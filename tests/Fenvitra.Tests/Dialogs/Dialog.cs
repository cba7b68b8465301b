using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace Fenvitra.Tests.Dialogs
{
    /// <summary>
    /// Drives the shared dialogs from the test's UI thread: reaches their controls, answers a modal dialog
    /// from a timer once it is up, and stands in for the program's string table.
    /// </summary>
    static class Dialog
    {
        public static T Field<T>(object owner, string name)
        {
            Type type = owner.GetType();
            while (type != null)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null) return (T)field.GetValue(owner);
                type = type.BaseType;
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            Type type = owner.GetType();
            while (type != null)
            {
                foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    if (m.Name == method && m.GetParameters().Length == args.Length)
                        return m.Invoke(owner, args);
                type = type.BaseType;
            }
            throw new MissingMethodException(owner.GetType().Name, method);
        }

        /// <summary>
        /// Runs answer on the first modal form shown after this call, then makes sure it closes: a form
        /// still open a few seconds later is cancelled, so no test leaves a dialog open.
        /// </summary>
        public static void Answer(Action<Form> answer)
        {
            int before = Application.OpenForms.Count;
            Timer timer = new Timer { Interval = 50 };
            Form answered = null;
            DateTime giveUp = DateTime.Now.AddSeconds(20);
            timer.Tick += delegate
            {
                if (answered == null)
                {
                    if (DateTime.Now > giveUp)
                        timer.Dispose();
                    if (DateTime.Now > giveUp || Application.OpenForms.Count <= before || !Application.OpenForms[Application.OpenForms.Count - 1].Visible)
                        return;
                    answered = Application.OpenForms[Application.OpenForms.Count - 1];
                    giveUp = DateTime.Now.AddSeconds(5);
                    try { answer(answered); }
                    catch (Exception e)
                    {
                        Console.WriteLine("The dialog's answer failed: " + e);
                        answered.DialogResult = DialogResult.Abort;
                    }
                }
                else if (!answered.Visible)
                {
                    timer.Dispose();
                }
                else if (DateTime.Now > giveUp)
                {
                    answered.DialogResult = DialogResult.Abort;
                }
            };
            timer.Start();
        }

        /// <summary>Types the file name into a (Mono) file dialog and presses its Save or Open button.</summary>
        public static void SaveAs(Form fileDialog, string file)
        {
            Control[] all = All(fileDialog).ToArray();
            all.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
            all.OfType<Button>().First(b => b.Text.Replace("&", "") == "Save" || b.Text.Replace("&", "") == "Open").PerformClick();
        }

        static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                    yield return grandChild;
            }
        }

        /// <summary>
        /// The program's strings: each name gives itself back, so a test can see which one was shown; the
        /// file formats (s_Format...) are file dialog filters.
        /// </summary>
        public class Strings : ResourceManager
        {
            public override string GetString(string name) { return name.StartsWith("s_Format") ? name + "|*.*" : name; }
            public override string GetString(string name, CultureInfo culture) { return GetString(name); }
        }
    }
}
