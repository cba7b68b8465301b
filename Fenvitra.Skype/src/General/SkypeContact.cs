/*
 * Holds one contact for the menu: display name, Skype handle, shortcut key and image. ToString
 * gives the name.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using Fenvitra.Skype.Interfaces.General;

namespace Fenvitra.Skype.General
{
    /// <summary>
    /// Marks the type for runtime serialization; every field, the Image included, must then be
    /// serializable.
    /// </summary>
    [Serializable()]
    public class SkypeContact : ISkypeContact
    {
        #region Property fields
        /// <summary>
        /// Defaults are empty strings, Keys.None and no image; both constructors overwrite all
        /// four.
        /// </summary>
        private string name = "";
        private string skypeHandle = "";
        private Keys shortCut = Keys.None;
        private Image image = null;
        #endregion Property fields

        #region Properties
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
            }
        }
        public string SkypeHandle
        {
            get { return skypeHandle; }
            set
            {
                skypeHandle = value;
            }
        }
        public Keys ShortCut
        {
            get { return shortCut; }
            set { shortCut = value; }
        }
        public Image Image
        {
            get { return image; }
            set { image = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Chains to the full constructor with no image and Keys.None as the shortcut.
        /// </summary>
        public SkypeContact(string name, string skypeHandle)
            : this(name, skypeHandle, null, Keys.None)
        {
        }
        #endregion Constructors

        public SkypeContact(string name, string skypeHandle, Image image, Keys shortCut)
        {
            this.name = name;
            this.skypeHandle = skypeHandle;
            this.image = image;
            this.shortCut = shortCut;
        }

        /// <summary>
        /// Controls that show items by ToString, such as ListBox, display the contact's name.
        /// </summary>
        public override string ToString()
        {
            return name;
        }


    }
}
