namespace Fenvitra.Forms.Interfaces.Menues
{
    /// <summary>
    /// An item of a CustomMenu (CustomMenuItem is one).
    /// </summary>
    public interface ICustomMenuItem
    {
    }
}
