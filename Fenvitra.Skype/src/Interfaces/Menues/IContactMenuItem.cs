/*
 * Contract for a contact menu entry: its shown text and its image.
 */
using System.Drawing;


namespace Fenvitra.Skype.Interfaces.Menues
{
    public interface IContactMenuItem
    {
        string Presentation
        {
            get;
            set;
        }
        Image Image
        {
            get;
            set;
        }
    }
}
