/*
 * Helpers shared by the quiz tests. Strings stands in for the app's resource strings so that
 * screens show predictable text. QuizKit reaches into forms by reflection and answers dialogs:
 * Field and Call read private fields and invoke private handlers by name, and Key calls a key
 * handler with the form as sender. Answer and ChooseFile start a 50 ms WinForms timer before the
 * call that opens a modal dialog; the timer ticks on the UI message loop while that dialog is up,
 * finds it, disposes itself and acts once.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace Fenvitra.Tests.Quiz
{
    /// <summary>The language strings the screens ask for: each key's own name without "s_", file filters as such.</summary>
    class Strings : ResourceManager
    {
        public override string GetString(string name, CultureInfo culture)
        {
            switch (name)
            {
                // File filters keep their real form, because a dialog filter needs its "|" parts.
                case "s_formatPic": return "*.png;*.bmp;*.jpg";
                case "s_formatPic1": return "Pictures|*.png;*.bmp;*.jpg";
                case "s_FormatWav": return "Wav|*.wav";
                case "s_FormatMP3": return "Mp3|*.mp3";
            }
            // For example, "s_PlayAgain" gives "PlayAgain", and a name without the prefix comes
            // back unchanged.
            return name.StartsWith("s_") ? name.Substring(2) : name;
        }

        public override string GetString(string name)
        {
            return GetString(name, null);
        }
    }

    static class QuizKit
    {
        /// <summary>Every text the speech program got, joined in order.</summary>
        public static string Said(Fenvitra.Tests.Speech.FakeSpeechProgram program)
        {
            // Received texts are joined with single spaces, so tests check the end of the result
            // or what it contains.
            return string.Join(" ", program.Received.ConvertAll(r => r.Text));
        }

        public static string Png(string file, Color color)
        {
            // The image is 40 by 30 pixels, a 4:3 ratio that the TypeRight test relies on when it
            // checks the picture height.
            using (var bitmap = new Bitmap(40, 30))
            {
                using (var g = Graphics.FromImage(bitmap)) g.Clear(color);
                bitmap.Save(file, ImageFormat.Png);
            }
            return file;
        }

        public static string SaveList(string file, params object[] items)
        {
            ArrayList list = new ArrayList(items);
            // SaveList takes the list by ref, and the list holds the items in the order given.
            Utilities.SaveList(file, ref list);
            return file;
        }

        public static T Field<T>(object owner, string name)
        {
            // Walks up the base types so that fields declared on a parent form are found as well.
            for (Type type = owner.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null) return (T)field.GetValue(owner);
            }
        }

        public static void Call(object owner, string name, params object[] args)
        {
            // Only the runtime type is searched, unlike Field, and the method must be a non-public
            // instance method.
            owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
        }

        public static void Key(object form, string handler, Keys key)
        {
            Call(form, handler, form, new KeyEventArgs(key));
        }

        /// <summary>Chooses the file in the next file dialog (Mono's own form) once it is up.</summary>
        public static void ChooseFile(string file)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    // Mono's file dialog is recognised by the type name of its form.
                    if (form.GetType().Name == "DialogForm" && form.Visible)
                    {
                        // The timer is disposed before acting so that the tick runs only once.
                        timer.Dispose();
                        // Mono's file dialog: the name box is the upper of its two combo boxes, the types are below it.
                        ComboBox name = null;
                        Button open = null;
                        foreach (Control c in form.Controls)
                        {
                            // The top-most ComboBox is kept as the name box.
                            if (c.GetType() == typeof(ComboBox) && (name == null || c.Top < name.Top)) name = (ComboBox)c;
                            if (c is Button && c.Text == "Open") open = (Button)c;
                        }
                        name.Text = file;
                        open.PerformClick();
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>Answers the next modal dialog of type T, once it is up, by the given action.</summary>
        public static void Answer<T>(Action<T> answer) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    // Matches a visible form of type T or of a subclass of T.
                    if (form is T dialog && dialog.Visible)
                    {
                        timer.Dispose();
                        answer(dialog);
                        return;
                    }
                }
            };
            timer.Start();
        }
    }
}
