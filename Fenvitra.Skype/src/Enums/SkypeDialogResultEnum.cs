/*
 * Choices a call dialog can return; 0 means none is set.
 */
namespace Fenvitra.Skype.Enums
{
    public enum SkypeDialogResultEnum : int
    {
        NotDefined = 0,
        AnswerIncommingCall = 1,
        AbortIncommingCall = 2,
        AbortOutgoingCall = 3,
        EndCall = 4,
    }
}
