/*
 * A Text-tagged sentence part that carries its own ISpeakOptions. Its text and start position go
 * to the base class.
 */
using Fenvitra.TextToSpeech.Interfaces.General;
using Fenvitra.TextToSpeech.Enums;

namespace Fenvitra.TextToSpeech.General
{
    public class FenvitraSentenceTextObject : FenvitraSentenceObject, IFenvitraSentenceTextObject
    {
        /// <summary>
        /// This default instance only survives until the constructor runs, because the constructor
        /// replaces it.
        /// </summary>
        private ISpeakOptions speakOptions = new SpeakOptions();
        public ISpeakOptions SpeakOptions
        {
            get
            {
                return speakOptions;
            }
            set
            {
                speakOptions = value;
            }
        }

        public FenvitraSentenceTextObject(string plainText, int startPosition, ISpeakOptions speakOptions)
            :
            base(plainText, startPosition, FenvitraSentenceObjectTypeEnum.Text)
        {
            // A null argument therefore leaves SpeakOptions null, not empty.
            this.speakOptions = speakOptions;
        }
    }
}
