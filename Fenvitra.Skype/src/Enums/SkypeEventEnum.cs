/*
 * Kinds of call situation; 0, NotDefined, is the default value.
 */
namespace Fenvitra.Skype.Enums
{
    public enum SkypeEventEnum : int
    {
        NotDefined = 0,
        IncommingCall = 1,
        OutgoingCall = 2,
        CallInProgress = 3,
    }
}
