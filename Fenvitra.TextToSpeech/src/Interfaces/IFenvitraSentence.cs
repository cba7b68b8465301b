/*
 * A sentence as full text plus its parts and links. Both lists are get-only, so callers fill them
 * in place.
 */
using System.Collections.Generic;
using Fenvitra.TextToSpeech.Interfaces.General;

namespace Fenvitra.TextToSpeech.Interfaces
{
    public interface IFenvitraSentence
    {
        string FullText { get; set; }
        List<IFenvitraSentenceObject> SentenceParts { get; }
        List<IFenvitraSentenceLink> Links { get; }
    }
}
