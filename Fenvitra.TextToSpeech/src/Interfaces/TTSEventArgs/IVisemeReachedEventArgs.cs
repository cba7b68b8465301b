/*
 * Simplified viseme data with plain int ids; VisemeReachedEventArgs implements it.
 */
namespace Fenvitra.TextToSpeech.Interfaces.TTSEventArgs
{
    public interface IVisemeReachedEventArgs
    {
        int Viseme { get; }
        int NextViseme { get; }
    }
}
