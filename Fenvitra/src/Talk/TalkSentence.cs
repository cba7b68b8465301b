using System;

namespace Fenvitra.Talk {
    /// <summary>
    /// This class has three strings.
    /// Sentence is what computer reads out loud.
    /// Switch4 and Switch5 are meant to be extra information.
    /// For example, Switch4 can tell about what kind of speech we listen to and Switch5 can tell about the level of the speech.
    /// </summary>
    [Serializable()]
    public class TalkSentence {
        ///<summary>
        ///This string is what computer reads out loud.
        ///</summary>
        public string Sentence {
            get { return sentence; }
            set { sentence = value; }
        }

        ///<summary>
        ///For example by using this string you can tell what kind of speech it is.
        ///</summary>
        public string Switch4 {
            get { return switch4; }
            set { switch4 = value; }
        }
        
        ///<summary>
        ///For example by using this string you can tell the level of the speech.
        ///</summary>
        public string Switch5 {
            get { return switch5; }
            set { switch5 = value; }
        }
        
        /// <summary>
        /// The only constructor always overwrites these empty defaults, so a null argument stays
        /// null.
        /// </summary>
        private string sentence = "";
        private string switch4 = "";
        private string switch5 = "";

        public TalkSentence(string sentence, string switch4, string switch5) {
            this.sentence = sentence;
            this.switch4 = switch4;
            this.switch5 = switch5;
        }

        /// <summary>
        /// Only the sentence is returned, so Switch4 and Switch5 never appear here, and the result
        /// is null when the sentence was given as null.
        /// </summary>
        public override string ToString() {
            return sentence;
        }
    }
}
