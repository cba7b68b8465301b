/*
 * Lists the four display states a button can be in.
 */
namespace Fenvitra.Buttons
{
    public enum BtnState
    {
        Inactive,
        Normal,
        MouseOver,
        Pushed
    }
}
