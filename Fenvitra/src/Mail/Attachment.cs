/*
 * Describes one attached file, identified by its path. The constructor stores the path, takes a
 * display name from the file name without its last extension, and sorts the file into a coarse
 * category by extension. FileName and TemporaryFileName can be changed later, but Name and Type
 * are set only at construction and are not recomputed.
 */
using System;
using System.IO;

namespace Fenvitra.Mail {
    public class Attachment {
        private string name;
        private string fileName;
        private string temporaryFileName;
        private AttachmentType type;

        public enum AttachmentType {
		    TEXT, SOUND, IMAGE, OTHER
	    }

        public string Name {
            get { return name; }
        }

        public string FileName {
            get { return fileName;}
            set { fileName = value;}
        }
        public string TemporaryFileName {
            get { return temporaryFileName;}
            set{temporaryFileName = value;}
        }
        public AttachmentType Type {
            get { return type;}
        }

        public Attachment(string fileName) {
            this.fileName = fileName;
            System.IO.FileInfo fi = new System.IO.FileInfo(fileName);
            int dotIndex = fi.Name.LastIndexOf('.');
            // Only the last dot is cut, so "report.final.pdf" gives "report.final"; a file name
            // with no dot is kept whole.
            this.name = dotIndex >= 0 ? fi.Name.Substring(0, dotIndex) : fi.Name;
            type = GetAttachmentType(fi);       
        }

        private AttachmentType GetAttachmentType(FileInfo fi) {
            // FileInfo.Extension includes the leading dot and is lowercased here, so "Photo.JPG"
            // yields ".jpg" and is classed as IMAGE.
            switch (fi.Extension.ToLower()) {
                case ".txt":
                case ".rtf":
                case ".doc":
                case ".docx":
                case ".odt":
                    type = AttachmentType.TEXT;
                    break;
                case ".wav":
                case ".mp3":
                    type = AttachmentType.SOUND;
                    break;
                case ".bmp":
                case ".jpg":
                case ".gif":
                case ".wmf":
                case ".jpeg":
                    type = AttachmentType.IMAGE;
                    break;
                // Unlisted extensions, or files with no extension, fall back to OTHER.
                default :
                    type = AttachmentType.OTHER;
                    break;
            }
            return type;
        }
    }
}
