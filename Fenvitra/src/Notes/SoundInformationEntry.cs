using System;

namespace Fenvitra.Notes
{
    /// <summary>
    /// This class is used for informationentries that is stored in a CustomNote.
    /// This specific entry type contains a Soundfile (mp3).
    /// </summary>
    [Serializable]
    public class SoundInformationEntry: InformationEntry
    {
        private string soundfile = "";
        public string Soundfile
        {
            get { return soundfile; }
            set { soundfile = value; }
        }

        /// <summary>
        /// Stores only the path to the sound file; the file is neither opened nor checked here.
        /// </summary>
        public SoundInformationEntry(string caption, string soundfile): base(caption, InformationFormat.Sound)
        {
            this.soundfile = soundfile;
        }
    }
}
