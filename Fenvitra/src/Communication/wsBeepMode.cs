/*
 * Two beep choices; NoBeep is zero, the default for unset fields.
 */
namespace Fenvitra.Communication
{
    public enum wsBeepMode
    {
        NoBeep,
        SingleBeep
    }
}
