/*
 * Contract for a contact entry: name, handle, shortcut key and image, all readable and writable.
 * SkypeContact implements it.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Fenvitra.Skype.Interfaces.General
{
    public interface ISkypeContact
    {
        #region Properties
        string Name
        {
            get;
            set;
        }
        string SkypeHandle
        {
            get;
            set;
        }
        Keys ShortCut
        {
            get;
            set;
        }
        Image Image
        {
            get;
            set;
        }
        #endregion
    }
}
