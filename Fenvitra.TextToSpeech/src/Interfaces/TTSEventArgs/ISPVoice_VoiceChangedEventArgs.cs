/*
 * Voice-change event data. SPVoice_VoiceChangedEventArgs implements it with the matching SpeechLib
 * delegate's three values.
 */
using SpeechLib;

namespace Fenvitra.TextToSpeech.Interfaces.TTSEventArgs
{
    public interface ISPVoice_VoiceChangedEventArgs
    {
        int StreamNumber { get; }
        object StreamPosition { get; }
        SpObjectToken VoiceObjectToken { get; }
    }
}
