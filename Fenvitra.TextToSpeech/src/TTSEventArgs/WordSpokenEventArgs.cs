/*
 * Carries the character position and length of a spoken word as event data, with both values set
 * only by the constructor, read-only afterwards and not range-checked.
 */
using System;
using Fenvitra.TextToSpeech.Interfaces.TTSEventArgs;

namespace Fenvitra.TextToSpeech.TTSEventArgs
{
    public class WordSpokenEventArgs : EventArgs, IWordSpokenEventArgs
    {
        private int characterPosition;
        private int length;

        public int CharacterPosition { get { return characterPosition; } }
        public int Length { get { return length; } }

        public WordSpokenEventArgs(int characterPosition, int length)
        {
            this.characterPosition = characterPosition;
            this.length = length;
        }
    }
}
