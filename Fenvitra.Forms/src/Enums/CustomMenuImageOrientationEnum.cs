namespace Fenvitra.Forms.Enums
{
    /// <summary>
    /// Where a menu item's image sits beside its text.
    /// </summary>
    public enum CustomMenuImageOrientationEnum
    {
        Left,
        Top,
        Right,
        Bottom
    }
}
