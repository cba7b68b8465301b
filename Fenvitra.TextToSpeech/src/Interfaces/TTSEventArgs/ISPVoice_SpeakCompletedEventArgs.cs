/*
 * End-of-stream data, matching the two parameters of _ISpeechVoiceEvents_EndStreamEventHandler.
 */
namespace Fenvitra.TextToSpeech.Interfaces.TTSEventArgs
{
    public interface ISPVoice_SpeakCompletedEventArgs
    {
        int StreamNumber { get; }
        object StreamPosition { get; }
    }
}
