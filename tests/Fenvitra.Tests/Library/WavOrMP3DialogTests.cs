/*
 * Answer shows the dialog modally on the UI thread and acts on it from a timer, because ShowDialog
 * blocks until the dialog closes. The test checks that the WAV button answers Yes and the MP3
 * button answers No. It then drives the dialog by keys, with a speech service connected to a fake
 * speech program.
 */
using System.Windows.Forms;
using Fenvitra.Communication;
using Fenvitra.Dialogs;
using Fenvitra.Tests.Dialogs;
using Fenvitra.Tests.Speech;
using Fenvitra.TextToSpeech.Interfaces;
using Xunit;

namespace Fenvitra.Tests.Library
{
    /// <summary>The dialog that asks whether a sound is a WAV or an MP3 file answers Yes (WAV) or No (MP3).</summary>
    public class WavOrMP3DialogTests
    {
        static DialogResult Answer(System.Action<WavOrMP3Dialog> act, ITTSService tts = null)
        {
            return Ui.Run(() =>
            {
                using (var dialog = new WavOrMP3Dialog(new Strings(), tts, "/tmp/wav", "/tmp/mp3"))
                {
                    // The 200 ms timer runs the action on the dialog's own message loop once it is
                    // showing; the timer is stopped first so the action runs only once.
                    var timer = new Timer { Interval = 200 };
                    timer.Tick += (s, e) => { timer.Stop(); act(dialog); };
                    timer.Start();
                    // If an action leaves the dialog open, this closes it after 10 s so the test
                    // cannot hang.
                    var timeout = new Timer { Interval = 10000 };
                    timeout.Tick += (s, e) => { timeout.Stop(); dialog.Close(); };
                    timeout.Start();
                    DialogResult result = dialog.ShowDialog();
                    // Stopped once ShowDialog returns, so it cannot tick after the dialog is
                    // disposed.
                    timeout.Stop();
                    return result;
                }
            });
        }

        /// <summary>
        /// Searches nested controls too and takes the first match; it throws if no control has that
        /// name.
        /// </summary>
        static Button Find(Form form, string name) => (Button)form.Controls.Find(name, true)[0];

        [Fact]
        public void TheButtonsAnswerWavOrMP3()
        {
            Assert.Equal(DialogResult.Yes, Answer(d => Find(d, "btnWav").PerformClick()));
            Assert.Equal(DialogResult.No, Answer(d => Find(d, "btnMP3").PerformClick()));
            // WavFilePath is static and holds the wav folder given to the dialog's constructor.
            Assert.Equal("/tmp/wav", WavOrMP3Dialog.WavFilePath);
            // By keys: F4 moves from WAV to MP3, then Return answers MP3.
            var program = Ui.Run(() => new FakeSpeechProgram { Answer = 0 });
            var service = Ui.Run(() => new WinSpeechService2(System.IntPtr.Zero, program.Handle, "", null));
            Assert.Equal(DialogResult.No, Answer(d =>
            {
                Dialog.Call(d, "WavOrMP3Dialog_KeyUp", d, new KeyEventArgs(Keys.F4));
                // Return is sent only after the service reports speechDone, so the F4 step's
                // speech has finished first.
                Ui.WaitFor(() => service.speechDone);
                Dialog.Call(d, "WavOrMP3Dialog_KeyUp", d, new KeyEventArgs(Keys.Return));
            }, new WinSpeechTTSService(service)));
            // Disposed on the UI thread, where both objects were created.
            Ui.Run(() => { service.Dispose(); program.Dispose(); });
        }
    }
}
