/*
 * Holds one serializable typing task: a sentence, the paths of its sound and feedback files, a
 * feedback text and an optional image path. The two Name properties return the bare file name only
 * when the file exists on disk, and otherwise return the stored string unchanged. Fields marked
 * OptionalField may be missing from older serialized data without failing deserialization.
 */
using System;
using System.Drawing;
using System.IO;

namespace Fenvitra
{
    [Serializable]
    public class TypeRightTask
    {
        #region instance properties
        private string sentence = "";
        public string Sentence
        {
            get { return sentence; }
            set { sentence = value; }
        }

        private string sentenceSound = "";
        public string SentenceSoundFilename
        {
            get { return sentenceSound; }
            set { sentenceSound = value; }
        }
        public string SentenceSoundName
        {
            get
            {
                if (File.Exists(sentenceSound))
                {
                    FileInfo fi = new FileInfo(sentenceSound);
                    // Only the last extension is removed, so "a.b.wav" gives "a.b". A name that has
                    // no dot is returned whole.
                    return Path.GetFileNameWithoutExtension(fi.Name);
                }
                else return sentenceSound;
            }
        }

        private string feedBackSound = "";
        public string FeedBackSoundFilename
        {
            get { return feedBackSound; }
            set { feedBackSound = value; }
        }
        /// <summary>
        /// Follows the same rule as SentenceSoundName, applied to the feedback sound path.
        /// </summary>
        public string FeedBackSoundName
        {
            get
            {
                if (File.Exists(feedBackSound))
                {
                    FileInfo fi = new FileInfo(feedBackSound);
                    return Path.GetFileNameWithoutExtension(fi.Name);
                }
                else return feedBackSound;
            }
        }

        [System.Runtime.Serialization.OptionalField]
        private string feedBack = "";
        public string FeedBack
        {
            get { return feedBack; }
            set { feedBack = value; }
        }

        // added this for the Practice
        [System.Runtime.Serialization.OptionalField]
        private string imageFilename = "";
        public string ImageFilename
        {
            get { return imageFilename; }
            set { imageFilename = value; }
        }
        /// <summary>
        /// Loads a new Image from disk on every get, so the caller owns its disposal, and GDI+
        /// keeps the file locked while the image is alive.
        /// </summary>
        public Image Image
        {
            get
            {
                try
                {
                    if (File.Exists(imageFilename))
                    {
                        Image image = Image.FromFile(imageFilename);
                        return image;
                    }
                }
                catch { }
                return null;
            }
        }
        #endregion

        #region constructors
        /// <summary>
        /// Both shorter constructors chain to the full one, filling every missing argument with an
        /// empty string.
        /// </summary>
        public TypeRightTask(): this("", "", "")
        {}
        public TypeRightTask(string sentence, string sentenceSoundFilename, string feedback) : this(sentence, sentenceSoundFilename, feedback, "")
        {}

        public TypeRightTask(string sentence, string sentenceSoundFilename, string feedback, string imageFilename)
        {
            this.sentence = sentence;
            this.sentenceSound = sentenceSoundFilename;
            this.FeedBack = feedback;
            this.ImageFilename = imageFilename;
        }
        #endregion
    }
}
