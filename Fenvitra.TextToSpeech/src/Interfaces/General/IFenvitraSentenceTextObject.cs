/*
 * A text sentence part carrying its own ISpeakOptions; FenvitraSentenceTextObject implements it.
 */
namespace Fenvitra.TextToSpeech.Interfaces.General
{
    public interface IFenvitraSentenceTextObject : IFenvitraSentenceObject
    {
        ISpeakOptions SpeakOptions { get; set; }
    }
}
