/*
 * A named link string, tagged with a FenvitraSentenceLinkTypesEnum kind such as Http or File.
 */
using Fenvitra.TextToSpeech.Enums;

namespace Fenvitra.TextToSpeech.Interfaces.General
{
    public interface IFenvitraSentenceLink
    {
        string Link { get; set; }
        string Name { get; set; }
        FenvitraSentenceLinkTypesEnum Type { get; set; }
    }
}
