/*
 * Holds one mail contact as a serializable record of a name, an address and an optional picture
 * path. The picture itself is not stored. It is loaded from disk each time Image is read.
 */
using System;
using System.IO;

namespace Fenvitra.Mail
{
    [Serializable]
    public class Contact
    {
        public string Name;
        public string ImageFilename;
        public string Email;
        /// <summary>Index of the contact's picture in the mail window's image lists; -1 = no own picture.</summary>
        public int ImageIndex = -1;
        
        /// <summary>
        /// Sets Name and Email to empty strings and leaves ImageFilename null, so a default contact
        /// has no picture.
        /// </summary>
        public Contact()
        {
            Name = "";
            Email = "";
        }

        public Contact(string name, string email)
        {
            Name = name;
            Email = email;
        }

        public Contact(string name, string email, string imagefilename)
        {
            Name = name;
            Email = email;
            ImageFilename = imagefilename;
        }

        public System.Drawing.Image Image
        {
            get
            {
                // Returns null for a null or empty path or a missing file; otherwise every read
                // loads a new Image from the file.
                if (!string.IsNullOrEmpty(ImageFilename) && File.Exists(ImageFilename))
                    return System.Drawing.Image.FromFile(ImageFilename);
                return null;
            }
        }
    }
}
