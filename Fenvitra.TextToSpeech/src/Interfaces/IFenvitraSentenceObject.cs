/*
 * The base contract of text and file sentence parts: a type tag, the part's text and an int
 * StartPosition.
 */
using Fenvitra.TextToSpeech.Enums;

namespace Fenvitra.TextToSpeech.Interfaces
{
    public interface IFenvitraSentenceObject
    {
        FenvitraSentenceObjectTypeEnum Type { get; set; }
        string PlainText { get; set; }
        int StartPosition { get; set; }
    }
}
