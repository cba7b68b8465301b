/*
 * Tests TTSService on the shared UI thread from Ui, through one lazily made service whose five
 * beep files are silent 300 ms .wav files in a temp folder. Its SpeakCompleted and WordSpoken
 * events feed two static records, a completion count and a list of words. SpeakToEnd clears the
 * word list and the service's private fileToPlay, starts speech and pumps messages until the count
 * rises, so each test reads the words and the chosen beep of its own call. The service is shared
 * by every test, so whatever one test leaves playing can still be heard by the next.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Fenvitra.TextToSpeech;
using Fenvitra.TextToSpeech.Enums;
using Fenvitra.TextToSpeech.Exceptions;
using Fenvitra.TextToSpeech.General;
using Fenvitra.TextToSpeech.Interfaces.General;
using Fenvitra.TextToSpeech.Settings;
using Xunit;

namespace Fenvitra.Tests.TextToSpeech
{
    public class TTSServiceTests
    {
        // One service for the whole run, as the program has.
        static readonly string folder = Ui.TempFolder();
        /// <summary>
        /// Beep n is beeps[n - 1]; the beep style theory names its files by that 1-based number.
        /// </summary>
        static readonly string[] beeps = { Beep(1), Beep(2), Beep(3), Beep(4), Beep(5) };
        /// <summary>
        /// Read and reset by reflection: Played shows the file the service last chose, and
        /// SpeakToEnd blanks it so a check sees only the current call's choice.
        /// </summary>
        static readonly FieldInfo fileToPlay = typeof(TTSService).GetField("fileToPlay", BindingFlags.NonPublic | BindingFlags.Instance);
        /// <summary>
        /// Pairs of character position and length from WordSpoken, cleared per call, so Count is
        /// the words of one speech.
        /// </summary>
        static readonly List<(int Position, int Length)> words = new List<(int, int)>();
        /// <summary>
        /// Only ever rises; callers take it before speaking and wait for it to pass that value.
        /// </summary>
        static int completed;
        static TTSService service;

        /// <summary>Created on the UI thread by the first test that speaks.</summary>
        static TTSService tts
        {
            get
            {
                // Made on the first access, which every test makes inside Ui.Run, so the service
                // belongs to the UI thread; the handlers are added just once.
                if (service == null)
                {
                    service = new TTSService(beeps[0], beeps[1], beeps[2], beeps[3], beeps[4]);
                    service.SpeakCompleted += delegate { completed++; };
                    service.WordSpoken += (sender, e) => words.Add((e.CharacterPosition, e.Length));
                }
                return service;
            }
        }

        static string Beep(int number)
        {
            return Ui.SilentWav(Path.Combine(folder, "Beep" + number + ".wav"), 300);
        }

        static string Played
        {
            get { return (string)fileToPlay.GetValue(tts); }
        }

        /// <summary>Runs speech to its completion, then lets its beep end, and gives the words spoken.</summary>
        static int SpeakToEnd(System.Action speak)
        {
            int before = completed;
            words.Clear();
            fileToPlay.SetValue(tts, "");
            speak();
            // WaitFor pumps this thread's messages with DoEvents, which is how the completion
            // event arrives; it fails after 20 seconds.
            Ui.WaitFor(() => completed > before);
            return words.Count;
        }

        [Fact]
        public void AnotherServiceCreatedAndFinalizedLeavesThisOneSpeaking()
        {
            Ui.Run(() =>
            {
                TTSService first = tts;
                var other = new TTSService(beeps[0]);
                // The finalizer is called directly and then suppressed, so it runs exactly once
                // and not again later from the GC.
                typeof(TTSService).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(other, null);
                System.GC.SuppressFinalize(other);
                Assert.Equal(2, SpeakToEnd(() => first.Speak("Hello world.", BeepStyles.NoBeep)));
            });
        }

        [Fact]
        public void SpeaksTheFirstSentenceOrAllOfThem()
        {
            Ui.Run(() =>
            {
                // Without the last argument only "Hello world." is spoken, two words; with true
                // both sentences give four.
                Assert.Equal(2, SpeakToEnd(() => tts.Speak("Hello world. Second one.", BeepStyles.NoBeep)));
                Assert.Equal(4, SpeakToEnd(() => tts.Speak("Hello world. Second one.", BeepStyles.NoBeep, true)));
                Assert.False(tts.IsTalking);
            });
        }

        /// <summary>
        /// The numbers are the beep files after the speech and after a further 450 ms, 0 meaning
        /// none: DoubleFirstInList plays Beep3 and then Beep1, while a single style still shows its
        /// one file at the second check.
        /// </summary>
        [Theory]
        [InlineData(BeepStyles.FirstInList, 3, 0)]
        [InlineData(BeepStyles.InTheMiddleOfList, 2, 0)]
        [InlineData(BeepStyles.LastInList, 4, 0)]
        [InlineData(BeepStyles.DoubleFirstInList, 3, 1)]
        [InlineData(BeepStyles.DoubleInTheMiddleOfList, 2, 1)]
        [InlineData(BeepStyles.DoubleLastInList, 4, 1)]
        [InlineData(BeepStyles.NoBeep, 0, 0)]
        [InlineData(BeepStyles.SocialStory, 0, 0)]
        public void EachBeepStylePlaysItsFileAfterTheSpeech(BeepStyles style, int first, int second)
        {
            Ui.Run(() =>
            {
                SpeakToEnd(() => tts.Speak("Hi.", style));
                Assert.Equal(first == 0 ? "" : beeps[first - 1], Played);
                // 450 ms is longer than a 300 ms beep, so by then a double style has moved on to
                // its second file.
                Ui.Pump(450);
                Assert.Equal(second == 0 ? (first == 0 ? "" : beeps[first - 1]) : beeps[second - 1], Played);
                Ui.Pump(400);
                Assert.False(tts.IsTalking);
            });
        }

        [Fact]
        public void SpeaksATextBoxFromTheCaretSelectingEachWord()
        {
            Ui.Run(() =>
            {
                var form = new Form();
                var box = new TextBox { Text = "Skip this. Go to [Menu] now." };
                form.Controls.Add(box);
                form.Show();
                // "Skip this. " has 11 characters, so the caret starts on "Go" and the first
                // sentence is left out.
                box.SelectionStart = 11;
                var selected = new List<string>();
                Fenvitra.TextToSpeech.Interfaces.WordSpokenEventHandler record = (sender, e) => selected.Add(box.SelectedText);
                tts.WordSpoken += record;
                SpeakToEnd(() => tts.Speak(box, BeepStyles.NoBeep, true));
                tts.WordSpoken -= record;
                form.Close();
                // "[Menu]" is not among the selections: the bracketed word is never selected as a
                // spoken word.
                Assert.Equal(new[] { "Go", "to", "now." }, selected);
            });
        }

        [Fact]
        public void LinksPlayAClipSwitchTheVoiceAndSkipTheRest()
        {
            string clip = Ui.SilentWav(Path.Combine(folder, "clip.wav"), 400);
            var links = new List<IFenvitraSentenceLink>
            {
                new FenvitraSentenceLink("Clip", clip, FenvitraSentenceLinkTypesEnum.File),
                new FenvitraSentenceLink("Voice", "English_(America)", FenvitraSentenceLinkTypesEnum.Voice),
                new FenvitraSentenceLink("Web", "http://localhost/", FenvitraSentenceLinkTypesEnum.Http),
                new FenvitraSentenceLink("Missing", Path.Combine(folder, "missing.wav"), FenvitraSentenceLinkTypesEnum.File),
            };
            Ui.Run(() =>
            {
                var clips = new List<string>();
                Fenvitra.TextToSpeech.Interfaces.WordSpokenEventHandler record = (sender, e) => clips.Add(Played);
                tts.WordSpoken += record;
                // Only Go, then and end count as words; the bracketed names are handled as links
                // or skipped rather than spoken.
                int spoken = SpeakToEnd(() => tts.Speak("Go [Clip] then [Voice] [Web] [Unknown] [Missing] end", BeepStyles.NoBeep, links));
                tts.WordSpoken -= record;
                Assert.Equal(3, spoken);
                // The clip is not yet chosen at the first word and is still the played file at the
                // next two words.
                Assert.Equal(new[] { "", clip, clip }, clips);
                Assert.Equal("English_(America)", tts.ActiveVoiceName);
                Assert.False(tts.IsTalking);
            });
        }

        [Fact]
        public void ListsAndSetsVoices()
        {
            Ui.Run(() =>
            {
                Assert.Contains("English_(Great_Britain)", tts.GetVoiceNames());
                // The lower-case name is accepted, and ActiveVoiceName keeps the casing it was
                // given.
                tts.SetVoice("english_(great_britain)");
                Assert.Equal("english_(great_britain)", tts.ActiveVoiceName);
                // A failed SetVoice carries the name asked for and leaves the active voice as it
                // was.
                var error = Assert.Throws<VoiceNotFoundException>(() => tts.SetVoice("No such voice"));
                Assert.Equal("No such voice", error.VoiceName);
                Assert.Equal("english_(great_britain)", tts.ActiveVoiceName);
            });
        }

        [Fact]
        public void StopSpeechEndsSpeechAndBeeps()
        {
            Ui.Run(() =>
            {
                int before = completed;
                words.Clear();
                tts.Speak("One two three four five six seven eight nine ten.", BeepStyles.NoBeep);
                Ui.WaitFor(() => words.Count > 0);
                // StopSpeech raises completion before it returns, and fewer than the ten words
                // have been spoken.
                tts.StopSpeech();
                Assert.False(tts.IsTalking);
                Assert.True(completed > before);
                Assert.InRange(words.Count, 1, 9);

                // Stopped during the second file of a double beep.
                SpeakToEnd(() => tts.Speak("Hi.", BeepStyles.DoubleLastInList));
                // SpeakToEnd returns when the speech ends; the beeps follow, and Beep1 is the
                // second file of DoubleLastInList.
                Ui.WaitFor(() => Played == beeps[0]);
                tts.StopSpeech();
                Assert.False(tts.IsTalking);
            });
        }

        [Fact]
        public void NewSpeechDuringABeepKeepsTalking()
        {
            Ui.Run(() =>
            {
                SpeakToEnd(() => tts.Speak("Hi.", BeepStyles.FirstInList));
                int before = completed;
                // The FirstInList beep from the call before is still playing when this longer
                // sentence starts.
                tts.Speak("This sentence lasts longer than the beep does.", BeepStyles.NoBeep);
                Ui.Pump(500);
                Assert.True(completed == before && tts.IsTalking);
                Ui.WaitFor(() => completed > before);
            });
        }

        [Fact]
        public void SpeakLatestRepeatsTheWholeLatestRequest()
        {
            Ui.Run(() =>
            {
                SpeakToEnd(() => tts.Speak("One two. Three four.", BeepStyles.NoBeep, true));
                // SpeakLatest repeats the request with its all-sentences flag, so all four words
                // come again.
                Assert.Equal(4, SpeakToEnd(() => tts.SpeakLatest()));
            });
        }

        [Fact]
        public void SettingsAreSavedAndLoadedBack()
        {
            string file = Path.Combine(Ui.TempFolder(), "tts.dat");
            var settings = new TextToSpeechSettings(new TTSDataAccess())
            {
                Volume = 40, Speed = 3, DefaultVoice = "English_(America)", PlaySpeechCompletedSound = false,
                Voices = new List<string> { "a", "b" }, WAVPath = "/wav", SpeakMoveRow = false
            };
            settings.SaveToFile(file, true);
            var loaded = new TextToSpeechSettings(new TTSDataAccess());
            loaded.LoadFromFile(file);
            // SpeakMoveChar is never set, yet it comes back as true.
            Assert.Equal(new object[] { 40, 3, "English_(America)", false, "a,b", "/wav", false, true },
                new object[] { loaded.Volume, loaded.Speed, loaded.DefaultVoice, loaded.PlaySpeechCompletedSound,
                    string.Join(",", loaded.Voices), loaded.WAVPath, loaded.SpeakMoveRow, loaded.SpeakMoveChar });
            // Saving with false onto a file that already exists throws an IOException.
            Assert.Throws<IOException>(() => settings.SaveToFile(file, false));
        }
    }
}
