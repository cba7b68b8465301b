/*
 * Simplified word data: the WordSpoken values without stream number or stream position.
 */
namespace Fenvitra.TextToSpeech.Interfaces.TTSEventArgs
{
    public interface IWordSpokenEventArgs
    {
        int CharacterPosition { get; }
        int Length { get; }
    }
}
