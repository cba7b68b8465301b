/*
 * Ten beep styles, valued 0 (NoBeep) to 9 (Soft), used by SpeakOptions and the ITTSService.Speak
 * overloads.
 */
namespace Fenvitra.TextToSpeech.Enums
{
    public enum BeepStyles : int
    {
        NoBeep,
        FirstInList,
        InTheMiddleOfList,
        LastInList,
        DoubleFirstInList,
        DoubleInTheMiddleOfList,
        DoubleLastInList,
        SocialStory,
        Select,
        Soft
    }
}
