/*
 * The kind of target an IFenvitraSentenceLink points to; NotDefined is 0.
 */
namespace Fenvitra.TextToSpeech.Enums
{
    public enum FenvitraSentenceLinkTypesEnum
    {
        NotDefined = 0,
        Http = 1,
        File = 2,
        Voice = 3
    }
}
