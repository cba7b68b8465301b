/*
 * Defines enumerations for beep styles, print mode and program identifiers; each first member has
 * value zero and is an unset field's default.
 */
namespace Fenvitra
{
    public enum BeepStyle
    {
        NoBeep,
        FirstInList,
        InTheMiddleOfList,
        LastInList,
        DoubleFirstInList,
        DoubleInTheMiddleOfList,
        DoubleLastInList,
        SocialStory
    }

    public enum PrinterSettings
    {
        psPrintNormal,
        psPrintBraille
    }

    public enum FenvitraProgram
    {
        Lantaro,
        Bright3,
        Email3,
        BrightLight,
        Calendar3,
        VisionTest,
        PictureBookSA,
        RestReminder,
        BrailleCell,
        Bright4,
        Email4,
        ABCComputerExercises,
        TalkingClock,
        /// <summary>
        /// NotDefined sits mid-list, so its numeric value is 13, not the last.
        /// </summary>
        NotDefined,
        Diary,
        SkypeAlert,
        Quiz
    }
}
