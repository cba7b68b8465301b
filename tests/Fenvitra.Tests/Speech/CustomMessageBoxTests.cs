/*
 * Tests the message boxes on the UI thread against FakeSpeechProgram, driving their private
 * handlers by reflection. Show starts a timer before the modal ShowDialog, so the user's part runs
 * from inside the box's modal loop. A failure there closes the box with Abort and is rethrown
 * after ShowDialog returns. The test then checks which button's result came back and what texts
 * the speech program received.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Fenvitra.Communication;
using Fenvitra.Forms.GUI;
using Fenvitra.WinSpeech.Communication;
using Xunit;
using static Fenvitra.wsMessages;

namespace Fenvitra.Tests.Speech
{
    public class CustomMessageBoxTests
    {
        static void Call(Form box, string handler, object e, object sender = null)
        {
            // The sender defaults to the box itself, as for the box's own key events.
            typeof(frmCustomMessageBox).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new[] { sender ?? box, e });
        }

        static Button Button(Form box, string name)
        {
            return (Button)typeof(frmCustomMessageBox).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
        }

        /// <summary>Shows the box and, once it is up, runs the user's part on it (a failing part closes the box).</summary>
        static DialogResult Show(Form box, Func<DialogResult> show, Action<Form> user)
        {
            Exception error = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // Ticks can come before the box is shown, so nothing is done until it is visible.
                if (!box.Visible) return;
                // Stopping first makes the user's part run once, even though it pumps the modal
                // loop itself.
                timer.Stop();
                try { user(box); }
                catch (Exception e) { error = e; box.DialogResult = DialogResult.Abort; }
            };
            timer.Start();
            DialogResult result = show();
            timer.Dispose();
            if (error != null) throw new Exception("the user's part failed", error);
            return result;
        }

        [Fact]
        public void SpeaksThroughTheSpeechProgramAndAnswersTheButtonChosenByKeys()
        {
            Ui.Run(() =>
            {
                using (var program = new FakeSpeechProgram())
                using (var service = new WinSpeechService2(IntPtr.Zero, program.Handle, "", null))
                using (var box = new CustomMessageBox(null, "sv", service))
                {
                    DialogResult result = Show(box, () => box.ShowDialog("Save changes?", CustomMessageBox.CustomMessageBoxButtons.YESNO), b =>
                    {
                        // The first hover reads the message and the button; the speech program is still speaking.
                        Call(b, "btnMouseHover", EventArgs.Empty, Button(b, "btnYes"));
                        Assert.False(service.speechDone);
                        // A key breaks the speech only where the settings allow it.
                        Call(b, "CustomMessageBox_KeyDown", new KeyEventArgs(Keys.Right));
                        Assert.False(service.speechDone);
                        service.settings.allowBreakSpeech = true;
                        Call(b, "CustomMessageBox_KeyDown", new KeyEventArgs(Keys.Right));
                        Assert.True(service.speechDone);
                        Call(b, "CustomMessageBox_KeyUp", new KeyEventArgs(Keys.Right));
                        // Right moved the choice from the hovered Yes to No, so Return answers No.
                        Call(b, "CustomMessageBox_KeyDown", new KeyEventArgs(Keys.Return));
                        Call(b, "CustomMessageBox_KeyUp", new KeyEventArgs(Keys.Return));
                    });
                    Assert.Equal(DialogResult.No, result);
                    // The message text is the first text the program was asked to speak.
                    Assert.Equal("Save changes?", program.Texts(mMessages.wsInPgm_SpeakMessage)[0]);
                    Assert.Equal(new[] { "Close" }, program.Texts(mMessages.wsInPgm_QuitAllSpeech));
                }
            });
        }

        [Fact]
        public void CustomMessageBox2PlaysTheRecordedMessageInsteadOfTheText()
        {
            Ui.Run(() =>
            {
                using (var program = new FakeSpeechProgram { Answer = 0 })
                using (var service = new WinSpeechPipeServerService(null, program.Handle, "", null))
                using (var box = new CustomMessageBox2(null, "nl-BE", service))
                {
                    // With a recording name set, the box asks for the recording, and the message
                    // text is never sent.
                    box.SamiTextFilename = "[s_PlayAgain]";
                    DialogResult result = Show(box, () => box.ShowDialog("Play again?", CustomMessageBox.CustomMessageBoxButtons.YESNO), b =>
                    {
                        Call(b, "btnMouseHover", EventArgs.Empty, Button(b, "btnYes"));
                        // Wait until playback is over before choosing Yes.
                        Ui.WaitFor(() => service.speechDone);
                        Button(b, "btnYes").PerformClick();
                    });
                    Assert.Equal(DialogResult.Yes, result);
                    Assert.DoesNotContain(program.Received, r => r.Text.Contains("Play again"));
                    // Exactly one request: the recording alone, with no spoken text added for the
                    // hovered button.
                    Assert.Single(program.Received);
                }
            });
        }
    }
}
