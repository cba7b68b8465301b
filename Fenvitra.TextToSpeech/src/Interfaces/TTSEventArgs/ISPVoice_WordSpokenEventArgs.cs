/*
 * Word-boundary data with the same four values as _ISpeechVoiceEvents_WordEventHandler, including
 * CharacterPosition and Length.
 */
namespace Fenvitra.TextToSpeech.Interfaces.TTSEventArgs
{
    public interface ISPVoice_WordSpokenEventArgs
    {
        int StreamNumber { get; }
        object StreamPosition { get; }
        int CharacterPosition { get; }
        int Length { get; }
    }
}
