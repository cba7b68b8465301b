using System;
using System.IO;
using System.Drawing;

namespace Fenvitra.Notes
{
    /// <summary>
    /// This class is used for informationentries that is stored in a CustomNote.
    /// This specific entry type contains only text and an image.
    /// </summary>
    [Serializable]
    public class ImageInformationEntry: TextInformationEntry
    {
        private string imagefile = "";
        public string Imagefile
        {
            get { return imagefile; }
            set { imagefile = value; }
        }

        /// <summary>
        /// The image itself.
        /// </summary>
        public Image Image
        {
            // Loads a new Image from disk on every read, so callers own each returned Image and
            // should dispose it.
            get
            {
                try
                {
                    if (File.Exists(imagefile))
                    {
                        // Image.FromFile keeps the file locked until the returned Image is
                        // disposed.
                        Image image = Image.FromFile(imagefile);
                        return image;
                    }
                }
                catch
                {
                }
                // Returns null when the file is missing or cannot be loaded; load errors are
                // swallowed rather than thrown.
                return null;

            }
        }

        public ImageInformationEntry(string caption, string info, string imagefile): base(caption, info)
        {
            // Must run after the base constructor, which has set the format to Text.
            Format = InformationFormat.Image;
            this.imagefile = imagefile;
        }
    }
}
