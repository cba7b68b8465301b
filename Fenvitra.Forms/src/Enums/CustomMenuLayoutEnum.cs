namespace Fenvitra.Forms.Enums
{
    /// <summary>
    /// Whether a menu's items follow each other downwards or sideways.
    /// </summary>
    public enum CustomMenuLayoutEnum
    {
        Vertical,
        Horizontal
    }
}
