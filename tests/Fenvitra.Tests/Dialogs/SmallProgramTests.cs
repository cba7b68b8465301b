/*
 * Drives three small programs: the recent-texts chooser, the mail screen's WAV recorder, and the
 * parrot that records and replays at a set speed. Each runs on a pipe speech service backed by
 * FakeSpeechProgram, and each key waits for speechDone before calling the form's private handler
 * by reflection. Ui.Pump lets real time pass while recording, and Seconds reads the length of the
 * WAV files written, so the checks cover keys, focus, spoken strings and actual audio length.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Fenvitra.Media;
using Fenvitra.Parrot;
using Fenvitra.Tests.Speech;
using Fenvitra.TextCreator;
using Fenvitra.WinSpeech.Communication;
using NAudio.Wave;
using Xunit;

namespace Fenvitra.Tests.Dialogs
{
    public class SmallProgramTests
    {
        /// <summary>
        /// Reads the WAV header through NAudio and returns its length in seconds.
        /// </summary>
        static double Seconds(string wav)
        {
            using (var reader = new WaveFileReader(wav))
                return reader.TotalTime.TotalSeconds;
        }

        /// <summary>The latest texts: the first is chosen and spoken, F1/F4 move round the list, Return (pressed in the list) takes the file.</summary>
        [Fact]
        public void LatestTextsChoosesAFile()
        {
            string[] files = { "/texts/a.txt", "/texts/b.txt", "/texts/c.txt" };
            Ui.Run(() =>
            {
                using (var program = new FakeSpeechProgram { ReplyDone = true })
                using (var service = new WinSpeechPipeServerService(null, program.Handle, "", null))
                {
                    var form = new frmLatestTexts2(files, new Dialog.Strings(), service, "en");
                    Dialog.Answer(f =>
                    {
                        var list = Dialog.Field<ListBox>(form, "lbTexts");
                        Action<string, Keys> key = (handler, k) =>
                        {
                            Ui.WaitFor(() => service.speechDone);
                            Dialog.Call(form, handler, list, new KeyEventArgs(k));
                        };
                        Assert.Equal(0, list.SelectedIndex);
                        Ui.WaitFor(() => service.speechDone);
                        // The first file is selected and announced when the form opens; its spoken
                        // text begins with a, from a.txt.
                        Assert.Contains(program.Received, r => r.Text.StartsWith("a"));
                        key("lbTexts_KeyUp", Keys.F1);
                        // F1 from index 0 wraps to 2; two F4 presses then go 2 → 0 → 1.
                        Assert.Equal(2, list.SelectedIndex);
                        key("lbTexts_KeyUp", Keys.F4);
                        key("lbTexts_KeyUp", Keys.F4);
                        Assert.Equal(1, list.SelectedIndex);
                        // A Return whose press came before the list had it does nothing.
                        key("lbTexts_KeyUp", Keys.Return);
                        Assert.True(form.Visible);
                        // A full press in the list takes the selected b.txt and closes with OK.
                        key("lbTexts_KeyDown", Keys.Return);
                        key("lbTexts_KeyUp", Keys.Return);
                    });
                    Assert.Equal(DialogResult.OK, form.ShowDialog());
                    Assert.Equal("/texts/b.txt", form.Filename);
                    form.Dispose();
                }
            });
        }

        /// <summary>The recorder of the mail screen (frmWavRecorder, on the v1 service): the confirm key records, stops, plays back and keeps the clip; the back key deletes it.</summary>
        [Fact]
        public void WavRecorderRecordsListensAndKeepsAClip()
        {
            string clip = Path.Combine(Ui.TempFolder(), "voice.wav");
            Ui.Run(() =>
            {
                using (var program = new FakeSpeechProgram { ReplyDone = true })
                using (var service = new WinSpeechPipeServerService(null, program.Handle, "", null))
                {
                    // The five keys passed are the screen's key set; the test uses F5 as the
                    // confirm key and F2 as the back key.
                    var recorder = new frmWavRecorder(clip, new Dialog.Strings(), "en", service, "", Keys.F1, Keys.F2, Keys.F3, Keys.F4, Keys.F5);
                    Dialog.Answer(f =>
                    {
                        Action confirm = () =>
                        {
                            Ui.WaitFor(() => service.speechDone);
                            Dialog.Call(recorder, "frmWavRecorder_KeyUp", recorder, new KeyEventArgs(Keys.F5));
                        };
                        // First confirm starts recording: s_OKBegin is spoken and focus moves to
                        // the stop button.
                        confirm();
                        Assert.Contains("s_OKBegin", program.Received.Select(r => r.Text.TrimEnd('.')));
                        Assert.Same(Dialog.Field<Button>(recorder, "btnStopRecording"), recorder.ActiveControl);
                        // Lets the recording run long enough for the clip to be at least 0.5
                        // seconds.
                        Ui.Pump(600);
                        // Second confirm stops the recording and writes the clip; focus moves to
                        // playback.
                        confirm();
                        Assert.True(Seconds(clip) >= 0.5);
                        Assert.Same(Dialog.Field<Button>(recorder, "btnPlayRecording"), recorder.ActiveControl);
                        // Third confirm plays the clip back; focus reaches OK when it ends, and
                        // s_Ready is spoken.
                        confirm();
                        Ui.WaitFor(() => recorder.ActiveControl == Dialog.Field<Button>(recorder, "btnOK"));
                        Assert.Contains("s_Ready", program.Received.Select(r => r.Text.TrimEnd('.')));
                        // Fourth confirm keeps the clip and closes with OK.
                        confirm();
                    });
                    Assert.Equal(DialogResult.OK, recorder.ShowDialog());
                    Assert.True(File.Exists(clip));
                    recorder.Dispose();

                    // The back key (F2) cancels as the Cancel button does: the clip is deleted.
                    var again = new frmWavRecorder(clip, new Dialog.Strings(), "en", service, "", Keys.F1, Keys.F2, Keys.F3, Keys.F4, Keys.F5);
                    // The clip left by the first recorder exists, so its deletion on F2 can be
                    // seen.
                    Dialog.Answer(f => Dialog.Call(again, "frmWavRecorder_KeyUp", again, new KeyEventArgs(Keys.F2)));
                    Assert.Equal(DialogResult.Cancel, again.ShowDialog());
                    Assert.False(File.Exists(clip));
                    again.Dispose();
                }
            });
        }

        /// <summary>
        /// The parrot starts at the saved speed, records with F5, plays the take back at that speed with the
        /// next F5, and saves it to a chosen file.
        /// </summary>
        [Fact]
        public void ParrotRecordsPlaysBackSlowerAndSaves()
        {
            string folder = Ui.TempFolder() + Path.DirectorySeparatorChar;
            string settings = Path.Combine(folder, "Parrot.dat");
            string saved = Path.Combine(folder, "kept.wav");
            // A saved SpeedFactor of 0.5 shows on the speed track bar as 50, the factor times 100.
            new ParrotSettings { SpeedFactor = 0.5 }.SaveSettings(settings);
            Ui.Run(() =>
            {
                using (var program = new FakeSpeechProgram { ReplyDone = true })
                using (var service = new WinSpeechPipeServerService(null, program.Handle, "", null))
                {
                    var parrot = new frmMainParrotWindow2(new Dialog.Strings(), "en", service, folder, folder, settings);
                    Assert.Equal(50, Dialog.Field<TrackBar>(parrot, "tbSpeed").Value);
                    // Shown without blocking, because the keys are sent directly instead of from a
                    // timer.
                    parrot.Show();
                    Action f5 = () =>
                    {
                        Ui.WaitFor(() => service.speechDone);
                        Dialog.Call(parrot, "frmMainParrotWindow_KeyUp", parrot, new KeyEventArgs(Keys.F5));
                    };
                    // First F5 starts a take, and the pump lets it record for a while.
                    f5();
                    Ui.Pump(600);
                    var clock = Stopwatch.StartNew();
                    // The second F5 stops the take and plays it back. The check below relies on
                    // this call returning only after playback ends.
                    f5();
                    // The first take is written to folder as rec000.wav.
                    double take = Seconds(Path.Combine(folder, "rec000.wav"));
                    Assert.True(take >= 0.5);
                    // Played back at half speed: twice the take's length.
                    Assert.True(clock.Elapsed.TotalSeconds >= 1.8 * take, clock.Elapsed.TotalSeconds + " s for " + take + " s");
                    Assert.Contains("s_ListenAgain", program.Received.Select(r => r.Text.TrimEnd('.')));

                    // Registered before the click because btnSave_Click shows a modal file dialog;
                    // SaveAs types the path and presses its Save button.
                    Dialog.Answer(d => Dialog.SaveAs(d, saved));
                    Dialog.Call(parrot, "btnSave_Click", parrot, EventArgs.Empty);
                    // The saved file has the take's own length (to three decimals), not the
                    // slowed-down playback length.
                    Assert.Equal(take, Seconds(saved), 3);
                    parrot.Close();
                    parrot.Dispose();
                }
            });
        }

        /// <summary>A sound file opened in the parrot, with nothing recorded, can be saved without an error.</summary>
        [Fact]
        public void ParrotSavesAfterOpeningAFileWithoutRecording()
        {
            string folder = Ui.TempFolder() + Path.DirectorySeparatorChar;
            // SilentWav returns the path of the file it wrote, used here as the file to open.
            string sound = Ui.SilentWav(Path.Combine(Ui.TempFolder(), "old.wav"), 300);
            Ui.Run(() =>
            {
                using (var program = new FakeSpeechProgram { ReplyDone = true })
                using (var service = new WinSpeechPipeServerService(null, program.Handle, "", null))
                {
                    var parrot = new frmMainParrotWindow2(new Dialog.Strings(), "en", service, folder, folder, Path.Combine(folder, "Parrot.dat"));
                    parrot.Show();
                    // The open dialog is answered with the same helper, which also presses an Open
                    // button.
                    Dialog.Answer(d => Dialog.SaveAs(d, sound));
                    Dialog.Call(parrot, "btnOpen_Click", parrot, EventArgs.Empty);
                    var save = Dialog.Field<Button>(parrot, "btnSave");
                    // Save becomes available once the opened sound is loaded.
                    Ui.WaitFor(() => save.Enabled);
                    Dialog.Answer(d => Dialog.SaveAs(d, Path.Combine(folder, "kept.wav")));
                    Dialog.Call(parrot, "btnSave_Click", parrot, EventArgs.Empty);
                    // After saving, Save is disabled again.
                    Assert.False(save.Enabled);
                    parrot.Close();
                    parrot.Dispose();
                }
            });
        }
    }
}
