/*
 * Enumerates program-closing modes; an uninitialized value equals NotDefined (zero).
 */
namespace Fenvitra.Enums
{
    public enum CloseProgramModeEnum
    {
        NotDefined=0,

        CloseAfterConfirmation=1, 


        CloseWithoutConfirmaion=2,

        EnsureThatSkypeIsClosed=3
    }
}
