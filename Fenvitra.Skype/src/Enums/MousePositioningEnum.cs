/*
 * Where the mouse pointer goes on a call event; IEasySkypeSettings keeps one choice per event
 * kind.
 */
namespace Fenvitra.Skype.Enums
{
    public enum MousePositioningEnum : int
    {
        NotDefined = 0,
        DoNothing = 1,
        MoveToAnswer = 2,
        MoveToOk = 3,
        MoveToCancel = 4,
        MoveToAnswerThenBack = 5,
        MoveToOkThenBack = 6,
        MoveToCancelThenBack = 7,
    }
}
