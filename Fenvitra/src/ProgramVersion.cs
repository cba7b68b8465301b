/*
 * Parses a dotted three-part version string, increments the chosen segment and zeroes the segments
 * below it, then rebuilds the text with the middle and minor parts padded to two digits. The
 * constructor stamps the creation time and stores the note before calling SetVersionNumber, whose
 * result ToString returns.
 */
using System;

namespace Fenvitra
{
    [Serializable]
    public class ProgramVersion
    {
        private int majorSegment;
        private int middleSegment;
        private int minorSegment;
        private DateTime dateCreated;
        public int MajorSegment { get { return majorSegment; } }
        public int MiddleSegment { get { return middleSegment; } }
        public int MinorSegment { get { return minorSegment; } }
        public string VersionNumber { get { return versionNumber; } }
        public string VersionInformation { get { return versionInformation; } }
        /// <summary>
        /// The only constructor always replaces this default through SetVersionNumber.
        /// </summary>
        private string versionNumber = "1.00.00";
        private string versionInformation = "";
        public DateTime DateCreated { get { return dateCreated; } }

        public ProgramVersion(string currentVersion, Segment segmentChange, string versionInformation)
        {
            this.dateCreated = DateTime.Now;
            // Fewer than three parts throw on indexing, and non-numeric parts throw in
            // Convert.ToInt32; parts after the third are ignored.
            string[] version = currentVersion.Split('.');
            this.majorSegment = Convert.ToInt32(version[0]);
            this.middleSegment = Convert.ToInt32(version[1]);
            this.minorSegment = Convert.ToInt32(version[2]);
            // For example, "1.09.05" with MiddleSegment gives 1, 10, 0, formatted as "1.10.00".
            switch (segmentChange)
            {
                case ProgramVersion.Segment.MajorSegment:
                    this.majorSegment++;
                    this.middleSegment = this.minorSegment = 0;
                    break;
                case ProgramVersion.Segment.MiddleSegment:
                    this.middleSegment++;
                    this.minorSegment = 0;
                    break;
                case ProgramVersion.Segment.MinorSegment:
                    this.minorSegment++;
                    break;
            }
            this.versionInformation = versionInformation;
            this.SetVersionNumber();
        }

        /// <summary>
        /// Only values below 10 get a leading zero, so 100 prints as three digits; the major part
        /// is never padded.
        /// </summary>
        public void SetVersionNumber()
        {
            this.versionNumber = this.majorSegment + ".";
            if (this.middleSegment < 10)
            {
                this.versionNumber += "0";
            }
            this.versionNumber += this.middleSegment.ToString() + ".";
            if (this.minorSegment < 10)
            {
                this.versionNumber += "0";
            }
            this.versionNumber += this.minorSegment.ToString();
        }
        public override string ToString()
        {
            return this.VersionNumber;
        }

        public enum Segment
        {
            MinorSegment,
            MiddleSegment,
            MajorSegment
        }
    }
}
