/*
 * Event data pairing the current phoneme with the next one as strings; the constructor fixes both,
 * they are exposed read-only, and neither is checked for null or empty.
 */
using System;
using Fenvitra.TextToSpeech.Interfaces.TTSEventArgs;

namespace Fenvitra.TextToSpeech.TTSEventArgs
{
    public class PhonemeReachedEventArgs : EventArgs, IPhonemeReachedEventArgs
    {
        private string phoneme;
        public string Phoneme
        {
            get { return phoneme; }
        }

        private string nextPhoneme;
        public string NextPhoneme
        {
            get { return nextPhoneme; }
        }

        public PhonemeReachedEventArgs(string phoneme, string nextPhoneme)
        {
            this.phoneme = phoneme;
            this.nextPhoneme = nextPhoneme;
        }
    }
}
