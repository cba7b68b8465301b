// Stand-in for SAPI's SpVoice and SpObjectToken (the Microsoft Speech Object Library, COM): speaks through Debian's espeak-ng.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace SpeechLib
{
    public interface _ISpeechVoiceEvents_Event
    {
        event _ISpeechVoiceEvents_StartStreamEventHandler StartStream;
        event _ISpeechVoiceEvents_EndStreamEventHandler EndStream;
        event _ISpeechVoiceEvents_VoiceChangeEventHandler VoiceChange;
        event _ISpeechVoiceEvents_WordEventHandler Word;
        event _ISpeechVoiceEvents_PhonemeEventHandler Phoneme;
        event _ISpeechVoiceEvents_VisemeEventHandler Viseme;
    }

    [ComImport]
    [Guid("269316D8-57BD-11D2-9EEE-00C04F797396")]
    [CoClass(typeof(SpVoiceClass))]
    public interface SpVoice : ISpeechVoice, _ISpeechVoiceEvents_Event
    {
    }

    public interface SpObjectToken : ISpeechObjectToken
    {
    }

    /// <summary>
    /// One installed espeak-ng voice: its name is the description, its file the voice espeak-ng is given.
    /// </summary>
    public class SpVoiceToken : SpObjectToken
    {
        public readonly string Name;
        public readonly string File;

        public SpVoiceToken(string name, string file)
        {
            Name = name;
            File = file;
        }

        public string GetDescription(int Locale = 0)
        {
            return Name;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class SpVoiceTokens : ISpeechObjectTokens
    {
        readonly List<SpVoiceToken> tokens;

        public SpVoiceTokens(List<SpVoiceToken> tokens)
        {
            this.tokens = tokens;
        }

        public int Count
        {
            get { return tokens.Count; }
        }

        public SpObjectToken Item(int Index)
        {
            return tokens[Index];
        }

        public IEnumerator GetEnumerator()
        {
            return tokens.GetEnumerator();
        }
    }

    /// <summary>
    /// Speak(text, SVSFlagsAsync) returns at once; espeak-ng renders the text to a .wav file in the folder
    /// that FENVITRA_SPEECH_OUT names (else a temporary folder), then a Word event is raised for each word,
    /// spread over the length of the sound, and EndStream at its end. All events come from a Forms timer,
    /// so on the thread that speaks. Requests are queued as SAPI queues them; SVSFPurgeBeforeSpeak ends the
    /// current stream with its EndStream and drops the rest.
    /// </summary>
    public class SpVoiceClass : SpVoice
    {
        class VoiceStream
        {
            public int Number;
            public string Text;
            public SpVoiceToken Voice;
            public int Rate;
            public int Volume;
            public Process Engine;
            public double Milliseconds = -1;
            public DateTime Start;
            public MatchCollection Words;
            public int NextWord;
        }

        static List<SpVoiceToken> installedVoices;
        readonly System.Windows.Forms.Timer clock = new System.Windows.Forms.Timer();
        readonly Queue<VoiceStream> queue = new Queue<VoiceStream>();
        VoiceStream current;
        SpVoiceToken lastVoice;
        int streamCount;
        int rate;
        int volume = 100;

        public SpVoiceClass()
        {
            clock.Interval = 10;
            clock.Tick += delegate { Tick(); };
        }

        public event _ISpeechVoiceEvents_StartStreamEventHandler StartStream;
        public event _ISpeechVoiceEvents_EndStreamEventHandler EndStream;
        public event _ISpeechVoiceEvents_VoiceChangeEventHandler VoiceChange;
        public event _ISpeechVoiceEvents_WordEventHandler Word;
        /// <summary>
        /// In this stub Phoneme and Viseme are never raised, unlike SAPI, which raises them as it
        /// speaks.
        /// </summary>
        public event _ISpeechVoiceEvents_PhonemeEventHandler Phoneme;
        public event _ISpeechVoiceEvents_VisemeEventHandler Viseme;

        /// <summary>
        /// Starts as null here, so espeak-ng's own default voice is used, unlike SAPI, whose Voice
        /// gives the default voice's token before any is set.
        /// </summary>
        public SpObjectToken Voice { get; set; }

        /// <summary>SAPI's rate, -10 to 10; espeak-ng is given 175 words a minute times 3 to the power rate / 10.</summary>
        public int Rate
        {
            get { return rate; }
            set
            {
                if (value < -10 || value > 10) throw new ArgumentOutOfRangeException("Rate", value, "The rate lies between -10 and 10.");
                rate = value;
            }
        }

        public int Volume
        {
            get { return volume; }
            set
            {
                if (value < 0 || value > 100) throw new ArgumentOutOfRangeException("Volume", value, "The volume lies between 0 and 100.");
                volume = value;
            }
        }

        public static string OutputFolder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("FENVITRA_SPEECH_OUT");
                return string.IsNullOrEmpty(folder) ? Path.Combine(Path.GetTempPath(), "fenvitra-speech") : folder;
            }
        }

        /// <summary>
        /// Both attribute arguments are ignored, so every voice espeak-ng lists is returned, unlike
        /// SAPI, which filters the tokens by them.
        /// </summary>
        public ISpeechObjectTokens GetVoices(string RequiredAttributes = "", string OptionalAttributes = "")
        {
            if (installedVoices == null)
            {
                var voices = new List<SpVoiceToken>();
                // espeak-ng --voices: Pty Language Age/Gender VoiceName File Other Languages
                foreach (string line in RunEspeak("--voices").Split('\n'))
                {
                    string[] columns = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (columns.Length >= 5 && columns[0] != "Pty") voices.Add(new SpVoiceToken(columns[3], columns[4]));
                }
                installedVoices = voices;
            }
            return new SpVoiceTokens(installedVoices);
        }

        /// <summary>
        /// Every call returns at once, as if SVSFlagsAsync were set, unlike SAPI, which without
        /// that flag does not return until the text is spoken. No flag except SVSFPurgeBeforeSpeak
        /// is read.
        /// </summary>
        public int Speak(string Text, SpeechVoiceSpeakFlags Flags = SpeechVoiceSpeakFlags.SVSFDefault)
        {
            if ((Flags & SpeechVoiceSpeakFlags.SVSFPurgeBeforeSpeak) != 0)
            {
                queue.Clear();
                VoiceStream purged = current;
                current = null;
                if (purged != null)
                {
                    StopEngine(purged);
                    if (EndStream != null) EndStream(purged.Number, 0);
                }
            }
            if (Text == null) return 0;
            var stream = new VoiceStream { Number = ++streamCount, Text = Text, Voice = Voice as SpVoiceToken, Rate = rate, Volume = volume };
            queue.Enqueue(stream);
            if (current == null) StartNext();
            return stream.Number;
        }

        void StartNext()
        {
            if (queue.Count == 0)
            {
                clock.Stop();
                return;
            }
            current = queue.Dequeue();
            current.Words = Regex.Matches(current.Text, @"\S+");
            Directory.CreateDirectory(OutputFolder);
            string wavFile = Path.Combine(OutputFolder, "stream" + current.Number + ".wav");
            string voice = current.Voice != null ? " -v " + current.Voice.File : "";
            int wordsPerMinute = (int)(175 * Math.Pow(3, current.Rate / 10.0));
            try
            {
                current.Engine = StartEspeak("-b 1 --stdin" + voice + " -s " + wordsPerMinute + " -a " + current.Volume + " -w \"" + wavFile + "\"");
                current.Engine.StandardInput.Write(current.Text);
                current.Engine.StandardInput.Close();
            }
            catch (Exception)
            {
                // No engine: the stream has nothing to say and ends at once.
                current.Engine = null;
                current.Milliseconds = 0;
            }
            clock.Start();
        }

        void Tick()
        {
            VoiceStream stream = current;
            if (stream == null)
            {
                StartNext();
                return;
            }
            if (stream.Milliseconds < 0)
            {
                if (!stream.Engine.HasExited) return;
                stream.Milliseconds = WavMilliseconds(Path.Combine(OutputFolder, "stream" + stream.Number + ".wav"));
            }
            if (stream.Start == DateTime.MinValue)
            {
                stream.Start = DateTime.Now;
                if (StartStream != null) StartStream(stream.Number, 0);
                if (stream.Voice != null && stream.Voice != lastVoice && VoiceChange != null) VoiceChange(stream.Number, 0, stream.Voice);
                lastVoice = stream.Voice;
            }
            double elapsed = (DateTime.Now - stream.Start).TotalMilliseconds;
            while (current == stream && stream.NextWord < stream.Words.Count)
            {
                Match word = stream.Words[stream.NextWord];
                if (elapsed < stream.Milliseconds * word.Index / Math.Max(1, stream.Text.Length)) return;
                stream.NextWord++;
                if (Word != null) Word(stream.Number, word.Index, word.Index, word.Length);
            }
            if (current != stream || elapsed < stream.Milliseconds) return;
            current = null;
            if (EndStream != null) EndStream(stream.Number, stream.Text.Length);
            if (current == null) StartNext();
        }

        static void StopEngine(VoiceStream stream)
        {
            try
            {
                if (stream.Engine != null && !stream.Engine.HasExited) stream.Engine.Kill();
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>The length of a PCM .wav file from its byte rate and data size; 0 when there is none.</summary>
        static double WavMilliseconds(string file)
        {
            try
            {
                byte[] bytes = File.ReadAllBytes(file);
                int byteRate = BitConverter.ToInt32(bytes, 28);
                return byteRate > 0 ? (bytes.Length - 44) * 1000.0 / byteRate : 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        static Process StartEspeak(string arguments)
        {
            var info = new ProcessStartInfo("espeak-ng", arguments)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8,
                CreateNoWindow = true
            };
            Process process = Process.Start(info);
            process.StandardInput.AutoFlush = true;
            return process;
        }

        static string RunEspeak(string arguments)
        {
            try
            {
                Process process = StartEspeak(arguments);
                process.StandardInput.Close();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
