/*
 * Serializable bundle of the four speaking parameters taken by ITTSService.Speak(ISpeakOptions):
 * text, beep style, speak-all flag and voice name. Every shorter constructor chains to the
 * four-argument one and fills each omitted value with a default: "" for text and voice, NoBeep,
 * and false.
 */
using Fenvitra.TextToSpeech.Enums;
using Fenvitra.TextToSpeech.Interfaces.General;

namespace Fenvitra.TextToSpeech.General
{
    [System.Serializable]
    public class SpeakOptions : ISpeakOptions
    {
        private BeepStyles beepStyle = BeepStyles.NoBeep;
        public BeepStyles BeepStyle
        {
            get
            {
                return beepStyle;
            }
            set
            {
                beepStyle = value;
            }
        }

        private bool speakAll = false;
        public bool SpeakAll
        {
            get
            {
                return speakAll;
            }
            set
            {
                speakAll = value;
            }
        }

        private string textToSpeak = "";
        public string TextToSpeak
        {
            get
            {
                return textToSpeak;
            }
            set
            {
                textToSpeak = value;
            }
        }

        private string voiceName = "";
        public string VoiceName
        {
            get
            {
                return voiceName;
            }
            set
            {
                voiceName = value;
            }
        }

        /// <summary>
        /// Yields all defaults: empty text, NoBeep, false, empty voice name.
        /// </summary>
        public SpeakOptions() : this("", BeepStyles.NoBeep, false, "")
        {
        }

        public SpeakOptions(string textToSpeak) : this(textToSpeak, BeepStyles.NoBeep, false, "")
        {
        }

        /// <summary>
        /// Example: ("abc", BeepStyles.Select) gives speakAll false and voiceName "".
        /// </summary>
        public SpeakOptions(string textToSpeak, BeepStyles beepStyle) : this(textToSpeak, beepStyle, false, "")
        {
        }

        public SpeakOptions(string textToSpeak, BeepStyles beepStyle, bool speakAll) : this(textToSpeak, beepStyle, speakAll, "")
        {
        }

        /// <summary>
        /// Overload resolution tells this apart from (string, BeepStyles) by the second argument's
        /// type, so beep and speak-all keep their defaults here.
        /// </summary>
        public SpeakOptions(string textToSpeak, string voiceName) : this(textToSpeak, BeepStyles.NoBeep, false, voiceName)
        {
        }

        /// <summary>
        /// Stores every argument as given, with no null or range checks, so a null text or voice
        /// name stays null.
        /// </summary>
        public SpeakOptions(string textToSpeak, BeepStyles beepStyle, bool speakAll, string voiceName)
        {
            this.beepStyle = beepStyle;
            this.speakAll = speakAll;
            this.textToSpeak = textToSpeak;
            this.voiceName = voiceName;
        }
    }
}
