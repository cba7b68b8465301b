using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Fenvitra.SwitchSend;
using Xunit;

namespace Fenvitra.Tests.Dialogs
{
    public class SwitchSendTests
    {
        static frmSwitchSend Open(string folder)
        {
            return new frmSwitchSend(new Dialog.Strings(), "en", Path.Combine(folder, "SwitchSend.xml"), folder, folder);
        }

        /// <summary>Chooses keys for switch 1 on the on-screen keyboard, as the "choose keys" button does.</summary>
        static void ChooseKeys(frmSwitchSend form, params string[] keys)
        {
            Dialog.Answer(keyboard =>
            {
                var buttons = Dialog.Field<frmKeyboard.KeyboardButton[]>(keyboard, "btnKeys");
                Dialog.Field<TextBox>(keyboard, "txtSwitch1").Text = "";
                foreach (string key in keys)
                    Dialog.Call(keyboard, "keyboardButtonClick", buttons.Last(b => b.sendData == key), EventArgs.Empty);
                Dialog.Field<Button>(keyboard, "btnOK").PerformClick();
            });
            Dialog.Call(form, "btnChooseKeys_Click", form, EventArgs.Empty);
        }

        static Label Value(Form form, int number)
        {
            return Dialog.Field<Label>(form, "lblSwitchValue" + number);
        }

        /// <summary>
        /// Keys chosen for a switch are saved in a switch file and come back from it; a press of the switch
        /// then highlights it and holds a single key until it is let go, and the public SwitchPressed sends
        /// the same key codes.
        /// </summary>
        [Fact]
        public void ChosenKeysAreSavedLoadedAndPressedBySwitches()
        {
            string folder = Ui.TempFolder();
            string file = Path.Combine(folder, "keys.sws");
            Ui.Run(() =>
            {
                var form = Open(folder);
                ChooseKeys(form, "{CTRL}", "c");
                Assert.Equal("{CTRL}+c", Value(form, 1).Text);
                Assert.Equal("1+17+67", Value(form, 1).Tag);
                Dialog.Call(form, "SaveFile", file);
                form.ShutDown();
                form.Dispose();

                var loaded = Open(folder);
                loaded.LoadFile(file);
                Assert.Equal("{CTRL}+c", Value(loaded, 1).Text);
                Assert.Equal("1+17+67", Value(loaded, 1).Tag);
                loaded.SwitchPressed(1);
                // A switch without keys sends nothing.
                loaded.SwitchPressed(2);

                ChooseKeys(loaded, "{SHIFT}");
                Ui.Pump(Convert.ToInt32(Dialog.Field<NumericUpDown>(loaded, "nudDelayTime").Value) + 50);
                Dialog.Call(loaded, "SwitchDown", 0);
                var shapes = Dialog.Field<CustomShape[]>(loaded, "switches");
                Assert.Equal(Color.White, shapes[0].BackColor);
                Assert.True(Dialog.Field<bool>(loaded, "switchDown"));
                Assert.Equal((short)16, Dialog.Field<short>(loaded, "switchDownValue"));
                Dialog.Call(loaded, "SwitchUp", 0);
                Assert.False(Dialog.Field<bool>(loaded, "switchDown"));
                Assert.NotEqual(Color.White, shapes[0].BackColor);

                // A switch with a key sequence types it into the window in front.
                ChooseKeys(loaded, "h", "i");
                using (var front = new Form())
                {
                    var box = new TextBox();
                    front.Controls.Add(box);
                    front.Show();
                    Utilities.BringFormToFront(front.Handle);
                    box.Focus();
                    Ui.Pump(Convert.ToInt32(Dialog.Field<NumericUpDown>(loaded, "nudDelayTime").Value) + 50);
                    Dialog.Call(loaded, "SwitchDown", 0);
                    Dialog.Call(loaded, "SwitchUp", 0);
                    Ui.WaitFor(() => box.Text == "hi", 5000);
                }
                loaded.ShutDown();
                loaded.Dispose();
            });
        }

        /// <summary>"New" empties the switches: no key codes of the old file are pressed or saved any more.</summary>
        [Fact]
        public void NewForgetsTheOldKeys()
        {
            string folder = Ui.TempFolder();
            Ui.Run(() =>
            {
                var form = Open(folder);
                ChooseKeys(form, "a");
                Dialog.Call(form, "SaveFile", Path.Combine(folder, "old.sws"));
                Dialog.Call(form, "mnuNew_Click", form, EventArgs.Empty);
                Dialog.Call(form, "SaveFile", Path.Combine(folder, "new.sws"));
                string[] lines = File.ReadAllLines(Path.Combine(folder, "new.sws"));
                Assert.Equal(new[] { "", "", "", "", "" }, lines.Skip(1).Take(5));
                Assert.Equal(new[] { "1", "2", "3", "4", "5" }, lines.Skip(6).Take(5));
                form.ShutDown();
                form.Dispose();
            });
        }

        /// <summary>Quitting from the tray menu with unsaved keys and a port chosen asks to save them; Cancel keeps the program open.</summary>
        [Fact]
        public void CancelInTheSaveQuestionKeepsTheProgramOpen()
        {
            string folder = Ui.TempFolder();
            Ui.Run(() =>
            {
                var form = Open(folder);
                form.Show();
                ChooseKeys(form, "a");
                var ports = Dialog.Field<ComboBox>(form, "cbPorts");
                // A port that no machine here has: choosing it shows the open error, and it stays chosen.
                Dialog.Answer(box => box.DialogResult = DialogResult.OK);
                ports.SelectedIndex = ports.Items.Add("COM9");
                string asked = null;
                Dialog.Answer(box =>
                {
                    asked = box.Text;
                    box.DialogResult = DialogResult.Cancel;
                });
                Dialog.Call(form, "mnuClose_Click", form, EventArgs.Empty);
                Assert.Equal("s_ChangesFound", asked);
                Assert.True(form.Visible);
                ports.SelectedIndex = 0;
                form.ShutDown();
                form.Dispose();
            });
        }
    }
}
