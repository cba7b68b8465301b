/*
 * Holds the colours, font, behaviour flags, language and answer column count used when questions
 * are shown, and stores them in a file. SaveSettings wraps the instance in a one-item ArrayList
 * for Utilities.SaveList. LoadSettings reads a list back with Utilities.LoadList and copies the
 * first item's fields into this instance, so existing references to it see the loaded values. Both
 * methods return false instead of throwing when anything fails.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;

namespace Fenvitra.Questions
{
    #region QuestionSettings
    [Serializable]
    public class QuestionSettings
    {
        private Color backColor = Color.White;
        private Color foreColor = System.Drawing.Color.Black;
        private Font font = new Font("Arial", 12.0f, FontStyle.Regular);
        private bool continueOnCorrect = false;
        private bool useFeedback = true;
        private bool messageAfterLast = false;
        private bool confirmWithF4 = false;
        /// <summary>
        /// OptionalField lets a serialized stream that lacks this field still deserialize. The
        /// field then keeps whatever value it had before its stored value would be read.
        /// </summary>
        [System.Runtime.Serialization.OptionalField]
        private bool includeIncorrectAnswerComments = false;
        [System.Runtime.Serialization.OptionalField]
        private ProgramLanguage language = null;
        [System.Runtime.Serialization.OptionalField]
        private bool showNavigationWindow = false;
        [System.Runtime.Serialization.OptionalField]
        private int noOfAnswerColumns = 1;

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }

        public Font Font
        {
            get { return font; }
            set { font = value; }
        }

        public bool ContinueOnCorrect
        {
            get { return continueOnCorrect; }
            set { continueOnCorrect = value; }
        }

        public bool UseFeedback
        {
            get { return useFeedback; }
            set { useFeedback = value; }
        }

        public bool MessageAfterLastQuestion
        {
            get { return messageAfterLast; }
            set { messageAfterLast = value; }
        }

        public bool ConfirmQuestionWithF4
        {
            get { return confirmWithF4; }
            set { confirmWithF4 = value; }
        }

        public bool IncludeIncorrectAnswerComments
        {
            get { return includeIncorrectAnswerComments; }
            set { includeIncorrectAnswerComments = value; }
        }

        public ProgramLanguage Language
        {
            get { return language; }
            set { language = value; }
        }

        public bool ShowNavigationWindow
        {
            get { return showNavigationWindow; }
            set { showNavigationWindow = value; }
        }

        public int NoOfAnswerColumns
        {
            get { return noOfAnswerColumns; }
            set { noOfAnswerColumns = value; }
        }

        public QuestionSettings()
        {
        }

        /// <summary>
        /// Field initializers do not run when the object is deserialized. Without this method, a
        /// stream without noOfAnswerColumns would leave it at 0 instead of 1. It runs before stored
        /// values are applied, so a saved value still overwrites the 1.
        /// </summary>
        [System.Runtime.Serialization.OnDeserializing]
        private void SetOptionalDefaults(System.Runtime.Serialization.StreamingContext context)
        {
            noOfAnswerColumns = 1;
        }

        /// <summary>
        /// Settings not passed here, such as the F4 confirmation flag and the column count, keep
        /// their field initializer defaults.
        /// </summary>
        public QuestionSettings(Color backgroundColor, Font font, Color foreColor, bool continueOnCorrect, bool useFeedback)
        {
            this.backColor = backgroundColor;
            this.font = font;
            this.foreColor = foreColor;
            this.continueOnCorrect = continueOnCorrect;
            this.useFeedback = useFeedback;
        }

        /// <summary>
        /// Any exception from SaveList gives false. The list wrapper matches the shape that
        /// LoadSettings reads back.
        /// </summary>
        public bool SaveSettings(string filename)
        {
            ArrayList l = new ArrayList();
            l.Add(this);
            try
            {
                Utilities.SaveList(filename, ref l);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true on success, and false if reading or casting throws.
        /// </summary>
        public bool LoadSettings(string filename)
        {
            ArrayList l = new ArrayList();
            try
            {
                Utilities.LoadList(filename, ref l);
                QuestionSettings settings = null;
                // An empty list leaves every current value unchanged but still returns true.
                if (l.Count > 0)
                {
                    // The cast comes before any field is copied. If the first item is not a
                    // QuestionSettings, the exception leaves this instance untouched and the
                    // method returns false.
                    settings = (QuestionSettings)l[0];
                    this.backColor = settings.backColor;
                    this.confirmWithF4 = settings.confirmWithF4;
                    this.continueOnCorrect = settings.continueOnCorrect;
                    // Font is a reference type, so this instance and the loaded object share the
                    // same Font object.
                    this.font = settings.font;
                    this.foreColor = settings.foreColor;
                    this.includeIncorrectAnswerComments = settings.includeIncorrectAnswerComments;
                    this.messageAfterLast = settings.messageAfterLast;
                    this.useFeedback = settings.useFeedback;
                    this.language = settings.language;
                    this.showNavigationWindow = settings.showNavigationWindow;
                    this.noOfAnswerColumns = settings.noOfAnswerColumns;
                }
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
 
    }
    #endregion
}
