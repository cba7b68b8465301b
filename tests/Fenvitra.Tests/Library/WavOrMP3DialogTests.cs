using System.Windows.Forms;
using Fenvitra.Dialogs;
using Xunit;

namespace Fenvitra.Tests.Library
{
    /// <summary>The dialog that asks whether a sound is a WAV or an MP3 file answers Yes (WAV) or No (MP3).</summary>
    public class WavOrMP3DialogTests
    {
        static DialogResult Answer(System.Action<WavOrMP3Dialog> act)
        {
            return Ui.Run(() =>
            {
                using (var dialog = new WavOrMP3Dialog(new Strings(), null, "/tmp/wav", "/tmp/mp3"))
                {
                    var timer = new Timer { Interval = 200 };
                    timer.Tick += (s, e) => { timer.Stop(); act(dialog); };
                    timer.Start();
                    var timeout = new Timer { Interval = 10000 };
                    timeout.Tick += (s, e) => { timeout.Stop(); dialog.Close(); };
                    timeout.Start();
                    DialogResult result = dialog.ShowDialog();
                    timeout.Stop();
                    return result;
                }
            });
        }

        static Button Find(Form form, string name) => (Button)form.Controls.Find(name, true)[0];

        [Fact]
        public void TheButtonsAnswerWavOrMP3()
        {
            Assert.Equal(DialogResult.Yes, Answer(d => Find(d, "btnWav").PerformClick()));
            Assert.Equal(DialogResult.No, Answer(d => Find(d, "btnMP3").PerformClick()));
            Assert.Equal("/tmp/wav", WavOrMP3Dialog.WavFilePath);
        }
    }
}
