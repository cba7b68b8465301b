/*
 * Event data carrying one int, TextSpokenLength, set by the constructor and read-only afterwards;
 * the code places no range limit on it.
 */
using System;
using Fenvitra.TextToSpeech.Interfaces.TTSEventArgs;

namespace Fenvitra.TextToSpeech.TTSEventArgs
{
    public class SpeakCompletedEventArgs : EventArgs, ISpeakCompletedEventArgs
    {
        private int textSpokenLength;
        public int TextSpokenLength
        {
            get { return textSpokenLength; }
        }

        public SpeakCompletedEventArgs(int textSpokenLength)
        {
            this.textSpokenLength = textSpokenLength;
        }
    }
}
