/*
 * A sentence part that carries an IFenvitraSentenceLink. Its text and start position go to the
 * base class, tagged as Link.
 */
using Fenvitra.TextToSpeech.Interfaces.General;
using Fenvitra.TextToSpeech.Enums;

namespace Fenvitra.TextToSpeech.General
{
    public class FenvitraSentenceLinkObject : FenvitraSentenceObject, IFenvitraSentenceLinkObject
    {
        /// <summary>
        /// Starts as null, and the constructor stores whatever link it is given, so a null link
        /// stays null.
        /// </summary>
        private IFenvitraSentenceLink link = null;
        public IFenvitraSentenceLink Link
        {
            get
            {
                return link;
            }
            set
            {
                link = value;
            }
        }

        /// <summary>
        /// Example: ("here", 4, link) yields PlainText "here", StartPosition 4 and Type Link.
        /// </summary>
        public FenvitraSentenceLinkObject(string plainText, int startPosition, IFenvitraSentenceLink link)
            :
            base(plainText, startPosition, FenvitraSentenceObjectTypeEnum.Link)
        {
            this.link = link;
        }
    }
}
