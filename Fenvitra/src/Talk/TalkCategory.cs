using System;
using System.Collections;
using System.Windows.Forms;

namespace Fenvitra.Talk
{
    /// <summary>
    /// A Talk category is a collection of related sentences.
    /// </summary>
    public class TalkCategory {

        private ArrayList sentences = new ArrayList();
        private string name ="";
        private string filename = "";
        

        public string Name{
            get { return this.name;}
            // Null or blank names are ignored and the previous name is kept; the constructor
            // assigns directly, so it can still set a null or blank name.
            set {if (value != null && value.Trim() !="") this.name = value;} 
        }
        /// <summary>
        /// The filename of the category holding this collection of
        /// sentences. 
        /// </summary>
        public string Filename {
            get { return this.filename;}
            set { this.filename = value; }
        }

        public TalkCategory(string name) {
            this.name = name;
        }

        /// <summary>
        /// Adds a sentence to this category's collection
        /// </summary>
        /// <param name="sentence">The sentence object to add</param>
        public void Add(TalkSentence sentence) {
            sentences.Add(sentence);
        }
        /// <summary>
        /// Replaces one sentence with a new sentence
        /// </summary>
        /// <param name="oldSentence">The sentence object to replace</param>
        /// <param name="newSentence">The new sentence</param>
        /// <returns>whether it succeeded</returns>
        public bool Replace(TalkSentence oldSentence, TalkSentence newSentence) {
            // Only the first match is replaced, found through Equals, and the list is left
            // unchanged when none is found.
            int index = sentences.IndexOf(oldSentence);
            if (index == -1) return false;
            else {
                sentences[index] = newSentence;
                return true;
            }
        }

        public  TalkSentence Get(int index) {
            // An out-of-range index gives null instead of throwing.
            if (index < 0 || index >= sentences.Count) return null;
            return (TalkSentence) sentences[index] ;
        }

        public TalkSentence[] GetSentences() {
            // Callers get null rather than an empty array when there are no sentences, so they
            // must check for null before looping.
            if (sentences.Count == 0) return null;            
            TalkSentence[] ts = new TalkSentence[sentences.Count];
            for (int i=0; i < sentences.Count; i++) 
                ts[i] = (TalkSentence) sentences[i];
            return ts;
        }

        /// <summary>
        /// Return the category name as the string representation.
        /// </summary>
        /// <returns>The name of this category</returns>
        public override string ToString() {
            return this.name;
        }
        /// <summary>
        /// Saves this category and its sentences to a file. 
        /// </summary>
        /// <param name="filename">The name of the file to save at</param>
        public bool SaveCategory(string filename) {
            // Passing the field by ref lets the call assign a different list to it.
            bool success  = Utilities.SaveList(filename, ref this.sentences);
            if (success) this.filename = filename; //remember where to save
            return success;
        }
        /// <summary>
        /// Loads a previously-saved category from a file
        /// </summary>
        /// <param name="filename">The file containing the sentences</param>
        /// <returns>whether it succeeded</returns>
        public bool LoadCategory(string filename) {
            bool success = Utilities.LoadList(filename, ref this.sentences);
            // On failure Filename keeps its previous value.
            if (success) this.filename = filename; 
            return success;
        }
    }
}
