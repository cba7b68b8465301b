/*
 * Simplified completion data holding only the spoken text's length.
 */
namespace Fenvitra.TextToSpeech.Interfaces.TTSEventArgs
{
    public interface ISpeakCompletedEventArgs
    {
        int TextSpokenLength { get; }
    }
}
