/*
 * Raw phoneme event data. Its six properties match, in order, the parameters of
 * _ISpeechVoiceEvents_PhonemeEventHandler in SpeechLib.
 */
using SpeechLib;

namespace Fenvitra.TextToSpeech.Interfaces.TTSEventArgs
{
    public interface ISPVoice_PhonemeReachedEventArgs
    {
        int StreamNumber { get; }
        object StreamPosition { get; }
        int Duration { get; }
        short NextPhoneId { get; }
        SpeechVisemeFeature Feature { get; }
        short CurrentPhoneId { get; }
    }
}
