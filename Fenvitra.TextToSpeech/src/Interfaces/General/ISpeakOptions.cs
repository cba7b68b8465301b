/*
 * The four parameters of one Speak call. SpeakOptions implements them with empty-string, NoBeep
 * and false defaults.
 */
using Fenvitra.TextToSpeech.Enums;

namespace Fenvitra.TextToSpeech.Interfaces.General
{
    public interface ISpeakOptions
    {
        BeepStyles BeepStyle { get; set; }
        string VoiceName { get; set; }
        string TextToSpeak { get; set; }
        bool SpeakAll { get; set; }
    }
}
