/*
 * Holds one playable track as a serializable pair of file path and display text, and derives a
 * short name from the path.
 */
using System;

namespace Fenvitra.CDPlayer
{
    [Serializable()]
    public class CDTrack
    {
        private string filename;
        private string presentation;

        #region Properties
        public string Filename
        {
            get { return filename; }
            set { filename = value; }
        }

        public string Presentation
        {
            get { return presentation; }
            set { presentation = value; }
        }

        public string Name
        {
            get
            {
                // A blank or whitespace-only path is returned unchanged, so FileInfo never sees
                // it.
                if (filename.Trim() == "")
                    return filename;

                System.IO.FileInfo f = new System.IO.FileInfo(filename);
                // Cuts at the first dot, so a path such as C:\music\song.live.mp3 yields "song"; a
                // name with no dot is returned whole.
                int dot = f.Name.IndexOf('.');
                if (dot < 0)
                    return f.Name;
                return f.Name.Substring(0, dot);
            }
        }

        #endregion

        #region Constructors
        public CDTrack()
        {
        }

        public CDTrack(string filename, double durat)
        {
            this.filename = filename;
            this.presentation = presentation;
        }
        #endregion
    }
}
