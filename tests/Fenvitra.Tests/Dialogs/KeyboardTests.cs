using System;
using System.Linq;
using System.Windows.Forms;
using Fenvitra.SwitchSend;
using Xunit;

namespace Fenvitra.Tests.Dialogs
{
    public class KeyboardTests
    {
        /// <summary>
        /// Keys chosen on the on-screen keyboard become the switch's key codes on OK: letters their
        /// letter codes, punctuation the codes of its own keys (not Delete, Print Screen, Right arrow).
        /// </summary>
        [Fact]
        public void ChosenKeysBecomeTheSwitchKeyCodes()
        {
            Ui.Run(() =>
            {
                var keyboard = new frmKeyboard(new Dialog.Strings());
                var keys = Dialog.Field<frmKeyboard.KeyboardButton[]>(keyboard, "btnKeys");
                foreach (string key in new[] { "h", ".", ",", "'", "{CTRL}" })
                    Dialog.Call(keyboard, "keyboardButtonClick", keys.Last(k => k.sendData == key), EventArgs.Empty);
                Dialog.Call(keyboard, "btnOK_Click", keyboard, EventArgs.Empty);
                Assert.Equal("h.,'+{CTRL}", keyboard.GetSwitchText(0));
                Assert.Equal("1+72+190+188+191+17", keyboard.GetSwitchValue(0));
                Assert.Equal("2", keyboard.GetSwitchValue(1));
                keyboard.Dispose();
            });
        }
    }
}
