/*
 * Raw viseme event data mirroring _ISpeechVoiceEvents_VisemeEventHandler. Viseme ids are
 * SpeechVisemeType values SVP_0 to SVP_21, i.e. 0 to 21.
 */
using SpeechLib;

namespace Fenvitra.TextToSpeech.Interfaces.TTSEventArgs
{
    public interface ISPVoice_VisemeReachedEventArgs
    {
        int StreamNumber { get; }
        object StreamPosition { get; }
        int Duration { get; }
        SpeechVisemeType NextVisemeId { get; }
        SpeechVisemeFeature Feature { get; }
        SpeechVisemeType CurrentVisemeId { get; }
    }
}
