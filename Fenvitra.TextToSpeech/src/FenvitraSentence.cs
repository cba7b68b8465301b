/*
 * Splits a sentence string into an ordered list of plain-text parts and bracketed link parts, each
 * tagged with its start position in the text. Each bracketed name is looked up in the link list
 * given to the constructor. The constructor stores the text and links before splitting, so the
 * lookup sees the supplied links. The parts list is filled once and exposed through a getter-only
 * property.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Fenvitra.TextToSpeech.Interfaces;
using Fenvitra.TextToSpeech.Interfaces.General;
using Fenvitra.TextToSpeech.General;

namespace Fenvitra.TextToSpeech
{
    public class FenvitraSentence: IFenvitraSentence
    {
        private string fullText = "";
        public string FullText
        {
            get { return fullText; }
            set { fullText = value; }
        }

        private List<IFenvitraSentenceObject> sentenceParts = new List<IFenvitraSentenceObject>();
        public List<IFenvitraSentenceObject> SentenceParts
        {
            get { return sentenceParts; }
        }

        private List<IFenvitraSentenceLink> links = new List<IFenvitraSentenceLink>();
        public List<IFenvitraSentenceLink> Links
        {
            get { return links; }
        }

        public FenvitraSentence(string fullText, List<IFenvitraSentenceLink> links)
        {
            this.fullText = fullText;
            this.links = links;
            SplitSentenceIntoObjects(fullText);
        }

        private void SplitSentenceIntoObjects(string sentenceText)
        {
            // insideLink tracks an open '['; currentObject accumulates characters of the part
            // being built; currentPosition is that part's start index.
            bool insideLink = false;
            char currentChar = ' ';
            string currentObject = "";
            int currentPosition = 0;
            for (int i = 0; i < sentenceText.Length; i++)
            {
                currentChar = sentenceText[i];
                currentObject += currentChar.ToString();
                // A '[' met while already inside a link is only accumulated, so "[a[b]" yields the
                // link name "a[b".
                if (currentChar == '[' && !insideLink)
                {
                    insideLink = true;
                    // Text before the '[' is emitted without the bracket. For "Hi [Bob] there"
                    // this adds "Hi " at 0, then the link "[Bob]" at 3 and the trailing " there"
                    // at 8.
                    if (currentObject.Length > 1)
                    {
                        sentenceParts.Add(new FenvitraSentenceTextObject(currentObject.Substring(0, currentObject.Length - 1), currentPosition, new SpeakOptions(currentObject)));
                    }
                    currentObject = "[";
                    currentPosition = i;
                }
                else if (currentChar == ']' & insideLink)
                {
                    insideLink = false;   
                    // Strips the surrounding brackets to get the name; "[]" gives an empty name.
                    string sentenceName = currentObject.Substring(1, currentObject.Length - 2);
                    // An unmatched name still produces a link part, holding a null link.
                    sentenceParts.Add(new FenvitraSentenceLinkObject(currentObject, currentPosition, GetLinkFromName(sentenceName)));
                    currentObject = "";
                    currentPosition = i + 1;
                }
            }
            // Leftover text is kept, including an unclosed '[' with everything after it.
            if (currentObject.Length > 0)
            {
                sentenceParts.Add(new FenvitraSentenceTextObject(currentObject, currentPosition, new SpeakOptions(currentObject)));
            }
        }

        /// <summary>
        /// Case-insensitive match on Name; the first match wins, and a null list or no match
        /// returns null.
        /// </summary>
        private IFenvitraSentenceLink GetLinkFromName(string name)
        {
            if (links == null)
                return null;

            foreach (var link in links)
                if (string.Compare(link.Name, name, true) == 0)
                    return link;

            return null;
        }
    }
}
