/*
 * Carries the data of one spoken word as read-only values: the constructor sets all four, and the
 * properties only read them back.
 */
using System;
using Fenvitra.TextToSpeech.Interfaces.TTSEventArgs;

namespace Fenvitra.TextToSpeech.TTSEventArgs
{
    /// <summary>
    /// Mirrors the SAPI word event; CharacterPosition is relative to the part being spoken.
    /// </summary>
    public class SPVoice_WordSpokenEventArgs : EventArgs, ISPVoice_WordSpokenEventArgs
    {
        private int streamNumber;
        public int StreamNumber
        {
            get { return streamNumber; }
        }

        /// <summary>
        /// The value is kept as the object it arrives as; nothing here converts it.
        /// </summary>
        private object streamPosition;
        public object StreamPosition
        {
            get { return streamPosition; }
        }

        private int characterPosition;
        public int CharacterPosition
        {
            get { return characterPosition; }
        }

        /// <summary>
        /// Together with CharacterPosition, this marks the word in the text. For "good day", the
        /// second word gives position 5 and length 3.
        /// </summary>
        private int length;
        public int Length
        {
            get { return length; }
        }

        public SPVoice_WordSpokenEventArgs(int streamNumber, object streamPosition, int characterPosition, int length)
        {
            this.streamNumber = streamNumber;
            this.streamPosition = streamPosition;
            this.characterPosition = characterPosition;
            this.length = length;
        }
    }
}
