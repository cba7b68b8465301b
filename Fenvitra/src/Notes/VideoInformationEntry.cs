using System;

namespace Fenvitra.Notes
{
    /// <summary>
    /// This class is used for informationentries that is stored in a CustomNote.
    /// This specific entry type contains a videofile (mpg).
    /// </summary>
    [Serializable]
    public class VideoInformationEntry: InformationEntry
    {
        private string videofile = "";
        public string Videofile
        {
            get { return videofile; }
            set { videofile = value; }
        }

        /// <summary>
        /// Stores only the path to the video file; the file is neither opened nor checked here.
        /// </summary>
        public VideoInformationEntry(string caption, string videofile) : base(caption, InformationFormat.Video)
        {
            this.videofile = videofile;
        }
    }
}
