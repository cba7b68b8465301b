/*
 * Drives WinSpeechService2 against a FakeSpeechProgram window and checks what it sends and where
 * it leaves the caret. The program's answers are either fed by hand through ProcessMessage, or
 * Answer 0 makes each section end at once. The tests cover reading a text box section by section
 * with the spoken word selected, splitting a message into sentences, and stopping all speech. They
 * also cover voice changes on request and at markers in the text, and the beeps and sound clips
 * played around a text. Private beep file names and the audio player are reached by reflection.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Fenvitra.Communication;
using Microsoft.DirectX.AudioVideoPlayback;
using Xunit;
using static Fenvitra.wsMessages;

namespace Fenvitra.Tests.Speech
{
    public class WinSpeechService2Tests
    {
        static WinSpeechService2 Service(FakeSpeechProgram program)
        {
            return new WinSpeechService2(IntPtr.Zero, program.Handle, "", null);
        }

        [Fact]
        public void SpeaksATextBoxFromTheCaretSectionBySectionAsTheSpeechProgramAnswers()
        {
            Ui.Run(() =>
            {
                using (var program = new FakeSpeechProgram())
                using (var box = new RichTextBox { Text = "Skip this. Hello there world. Second one! Third?" })
                using (var service = Service(program))
                {
                    // Caret 11 is the start of "Hello there world." after "Skip this. ". The fake
                    // takes the text (Answer 1) but never replies, so speech stays pending until
                    // the test feeds it answers.
                    service.SpeakText(box, 11, mMessages.wsIn_MoveBlockSentence, BeepStyle.NoBeep, true);
                    Assert.Equal(new[] { "Hello there world." }, program.Texts(mMessages.wsIn_MoveBlockSentence));
                    Assert.False(service.speechDone);

                    // The speech program says where it is in the section: the word there is selected.
                    service.ProcessMessage(FakeSpeechProgram.Reply(mMessages.wsOut_SpeechPosition, 6));
                    // Position 6 is an offset into the current section: "Hello " is 6 characters,
                    // so the word at 6 is "there".
                    Assert.Equal("there", box.SelectedText);

                    // While speaking all, a done sends the next section at once.
                    service.ProcessMessage(FakeSpeechProgram.Reply(mMessages.wsOut_SpeechDone, 1));
                    Assert.Equal(new[] { "Hello there world.", "Second one!" }, program.Texts(mMessages.wsIn_MoveBlockSentence));
                    service.ProcessMessage(FakeSpeechProgram.Reply(mMessages.wsOut_SpeechPosition, 0));
                    Assert.Equal("Second", box.SelectedText);

                    // The second done sends "Third?", and the third finds nothing left, so three
                    // texts were sent in all and the caret goes to the end of the box.
                    service.ProcessMessage(FakeSpeechProgram.Reply(mMessages.wsOut_SpeechDone, 1));
                    service.ProcessMessage(FakeSpeechProgram.Reply(mMessages.wsOut_SpeechDone, 1));
                    Assert.Equal(3, program.Received.Count);
                    Assert.True(service.speechDone);
                    Assert.Equal(box.TextLength, box.SelectionStart);
                }
            });
        }

        [Fact]
        public void WhenNothingTakesTheTextEachSectionEndsAtOnceAndSpeechIsDone()
        {
            Ui.Run(() =>
            {
                using (var program = new FakeSpeechProgram { Answer = 0 })
                using (var box = new RichTextBox { Text = "One. Two. Three." })
                using (var service = Service(program))
                {
                    // Answer 0 means no program took the text, so each sentence counts as done as
                    // soon as it is sent.
                    service.Speak("Hello. You there!", mMessages.wsInPgm_SpeakMessage, BeepStyle.NoBeep, true);
                    Ui.WaitFor(() => service.speechDone);
                    Assert.Equal(new[] { "Hello.", "You there!" }, program.Texts(mMessages.wsInPgm_SpeakMessage));

                    // Without speakAll only the sentence at the caret is read, and the caret goes on to the next one.
                    service.SpeakText(box, 5, mMessages.wsIn_MoveSentence, BeepStyle.NoBeep, false);
                    Ui.WaitFor(() => service.speechDone);
                    Assert.Equal(new[] { "Two." }, program.Texts(mMessages.wsIn_MoveSentence));
                    // "One. Two. " is 10 characters, so the caret stops at the start of "Three.".
                    Assert.Equal(10, box.SelectionStart);

                    // Nothing speakable after the caret (blanks and an empty marker): the caret goes to the end.
                    box.Text = "One.   []";
                    // Caret 4 leaves only three blanks and "[]". speechDone is already set when
                    // the call returns, without any pumping, and 9 is the text length.
                    service.SpeakText(box, 4, mMessages.wsIn_MoveSentence, BeepStyle.NoBeep, false);
                    Assert.True(service.speechDone);
                    Assert.Equal(9, box.SelectionStart);
                }
            });
        }

        [Fact]
        public void StopAllEndsTheSpeechAndTellsTheSpeechProgramToQuit()
        {
            Ui.Run(() =>
            {
                using (var program = new FakeSpeechProgram())
                using (var service = Service(program))
                {
                    service.Speak("One. Two.", mMessages.wsInPgm_SpeakMessage, BeepStyle.NoBeep, true);
                    // The program takes the first sentence but never replies, so speech is still
                    // running when StopAll comes.
                    Assert.False(service.speechDone);

                    service.StopAll();
                    Assert.True(service.speechDone);
                    Assert.True(service.speechAborted);
                    Assert.Equal(new[] { "Close" }, program.Texts(mMessages.wsInPgm_QuitAllSpeech));

                    // A late "done" of the stopped text does not go on with it.
                    service.ProcessMessage(FakeSpeechProgram.Reply(mMessages.wsOut_SpeechDone, 1));
                    // Pumping for 50 ms gives any queued work a chance to send the next sentence;
                    // only "One." may have been sent.
                    Ui.Pump(50);
                    Assert.Equal(new[] { "One." }, program.Texts(mMessages.wsInPgm_SpeakMessage));
                }
            });
        }

        [Fact]
        public void ChangesVoiceAsAskedAndAtTheVoiceMarkersOfAText()
        {
            Ui.Run(() =>
            {
                using (var program = new FakeSpeechProgram())
                using (var service = Service(program))
                {
                    service.ChangeVoice(2);
                    Assert.Equal(new[] { "Change to voice 2" }, program.Texts(mMessages.wsInPgm_ChangeToVoiceTwo));
                    // speechDone stays false until the program answers with wsOut_VoiceTwoActive.
                    Assert.False(service.speechDone);
                    service.ProcessMessage(FakeSpeechProgram.Reply(mMessages.wsOut_VoiceTwoActive, 1));
                    Assert.True(service.SecondVoiceActive);
                    Assert.True(service.speechDone);

                    // Nobody answers: the voice is taken as changed.
                    program.Answer = 0;
                    // In this text \\ turns to voice 1 and // to voice 2. The piece before each
                    // marker keeps its trailing blank and gets a period, giving "Mother says .".
                    service.Speak(@"Mother says \\ Father says // Mother again", mMessages.wsInPgm_SpeakMessage, BeepStyle.NoBeep, true);
                    Ui.WaitFor(() => service.speechDone);
                    // Received holds texts of every code, so the first entry is the earlier
                    // ChangeVoice(2) request.
                    Assert.Equal(new[] { "Change to voice 2", "Mother says .", "Change to voice 1", "Father says .", "Change to voice 2", "Mother again." },
                        program.Received.ConvertAll(r => r.Text));
                    Assert.True(service.SecondVoiceActive);
                }
            });
        }

        static void SetBeep(WinSpeechService2 service, int number, string file)
        {
            // The field name is built from the number, so 3 gives Beep3Filename.
            typeof(WinSpeechService2).GetField("Beep" + number + "Filename", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(service, file);
        }

        static double PlayedLength(WinSpeechService2 service)
        {
            // Duration is the length of the sound the player last loaded, in seconds.
            var player = (Audio)typeof(WinSpeechService2).GetField("audioPlayer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(service);
            return player.Duration;
        }

        [Fact]
        public void PlaysTheBeepsAndTheSoundClipsOfAText()
        {
            string folder = Ui.TempFolder();
            Ui.Run(() =>
            {
                using (var program = new FakeSpeechProgram { Answer = 0 })
                using (var service = Service(program))
                {
                    // Beep i is 100 times i ms long, so Beep2 lasts 200 ms and Beep4 400 ms.
                    for (int i = 1; i <= 5; i++) SetBeep(service, i, Ui.SilentWav(Path.Combine(folder, "Beep" + i + ".wav"), 100 * i));

                    // A numbered beep is played to its end before PlayBeep returns.
                    var clock = Stopwatch.StartNew();
                    service.PlayBeep(2);
                    // The lower bound of 180 ms, just under Beep2's 200 ms, shows the call blocked
                    // until the sound ended.
                    Assert.InRange(clock.ElapsedMilliseconds, 180, 5000);

                    // The continue sound after a text is the beep of its BeepStyle: last in list is Beep4.
                    service.settings.playContinueSound = true;
                    service.Speak("Done.", mMessages.wsInPgm_SpeakMessage, BeepStyle.LastInList);
                    Ui.WaitFor(() => service.speechDone);
                    // 0.4 s is Beep4's length, checked to two decimal places.
                    Assert.Equal(0.4, PlayedLength(service), 2);

                    // [clip] is played from the wave folder before the text goes on; a missing clip is passed over.
                    service.settings.playContinueSound = false;
                    Ui.SilentWav(Path.Combine(folder, "clip.wav"), 300);
                    service.DefaultWavPath = folder;
                    clock.Restart();
                    service.Speak("Listen [clip] and [missing] now.", mMessages.wsInPgm_SpeakMessage, BeepStyle.NoBeep);
                    Ui.WaitFor(() => service.speechDone);
                    // Only clip.wav exists, and it is 300 ms long; the lower bound of 280 ms shows
                    // the text waited for it.
                    Assert.InRange(clock.ElapsedMilliseconds, 280, 5000);
                    // Each clip marker splits the text, and the piece before it gets a period,
                    // whether or not the clip was found.
                    Assert.Equal(new[] { "Done.", "Listen .", "and .", "now." }, program.Texts(mMessages.wsInPgm_SpeakMessage));
                }
            });
        }
    }
}
