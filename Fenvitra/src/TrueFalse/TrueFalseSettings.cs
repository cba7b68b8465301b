/*
 * Serializable settings for a true/false exercise: the sound files for correct and incorrect
 * answers, plus flags for which prompts are spoken, whether the feedback sound plays and whether a
 * navigation window is shown.
 */
using System;
using System.Runtime.Serialization;

namespace Fenvitra.TrueFalse
{
    [Serializable()]
    public class TrueFalseSettings
    {
        private string correctSound;
        private string incorrectSound;
        #region Properties
        public string CorrectSound
        {
            get { return correctSound; }
            set { correctSound = value; }
        }

        public string IncorrectSound
        {
            get { return incorrectSound; }
            set { incorrectSound = value; }
        }

        /// <summary>
        /// OptionalField lets data saved before these fields existed still deserialize; such a
        /// field then keeps its type default, false, because neither initializers nor constructors
        /// run during deserialization.
        /// </summary>
        [OptionalField()]
        private bool speakStatementIs = true;
        public bool SpeakStatementIs
        {
            get { return speakStatementIs; }
            set { speakStatementIs = value; }
        }

        [OptionalField()]
        private bool speakAnswer = true;
        public bool SpeakAnswer
        {
            get { return speakAnswer; }
            set { speakAnswer = value; }
        }

        [OptionalField()]
        private bool speakYouWere = true;
        public bool SpeakYouWere
        {
            get { return speakYouWere; }
            set { speakYouWere = value; }
        }

        [OptionalField()]
        private bool playFeedbackSound = true;
        public bool PlayFeedbackSound
        {
            get { return playFeedbackSound; }
            set { playFeedbackSound = value; }
        }

        [OptionalField()]
        private bool showNavigationWindow = false;
        public bool ShowNavigationWindow
        {
            get { return showNavigationWindow; }
            set { showNavigationWindow = value; }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// The sound paths are taken as given; the flags keep their initializer values, with
        /// speaking and feedback on and the navigation window off.
        /// </summary>
        public TrueFalseSettings(string correctSound, string incorrectSound)
        {
            this.correctSound = correctSound;
            this.incorrectSound = incorrectSound;
        }
        #endregion
    }
}
