/*
 * Simplified phoneme data that carries phonemes as strings, unlike
 * ISPVoice_PhonemeReachedEventArgs.
 */
namespace Fenvitra.TextToSpeech.Interfaces.TTSEventArgs
{
    public interface IPhonemeReachedEventArgs
    {
        string Phoneme { get; }
        string NextPhoneme { get; }
    }
}
