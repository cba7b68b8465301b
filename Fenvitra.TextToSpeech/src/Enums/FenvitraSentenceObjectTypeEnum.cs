/*
 * Tags each sentence part as Text or Link; NotDefined (0) is the default value.
 */
namespace Fenvitra.TextToSpeech.Enums
{
    public enum FenvitraSentenceObjectTypeEnum
    {
        NotDefined = 0,
        Text = 1,
        Link = 2
    }
}
