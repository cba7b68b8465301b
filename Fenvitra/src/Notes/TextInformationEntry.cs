using System;

namespace Fenvitra.Notes
{
    /// <summary>
    /// This class is used for informationentries that is stored in a CustomNote.
    /// This specific entrytyype contains only plain text.
    /// </summary>
    [Serializable]
    public class TextInformationEntry: InformationEntry
    {
        private string info = "";
        public string Info
        {
            get { return info; }
            set { info = value; }
        }

        /// <summary>
        /// Sets the format to Text through the base constructor; subclasses may override it
        /// afterwards.
        /// </summary>
        public TextInformationEntry(string caption, string info): base(caption, InformationFormat.Text)
        {
            this.info = info;
        }
    }
}
