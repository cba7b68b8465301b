namespace Fenvitra.Communication
{
    /// <summary>
    /// Same fields as Fenvitra.wsSettings but a separate type, so values cannot be assigned across
    /// the two without copying field by field.
    /// </summary>
    public struct wsSettings
    {
        public bool ActiveSpeech;
        public bool inChar;
        public bool inSoundM;
        public bool inSoundF;
        public bool inWord;
        public bool inSentence;
        public bool inEdit;
        public bool inMoveChar;
        public bool inMoveWord;
        public bool inMoveBlockWord;
        public bool inMoveRow;
        public bool inMoveSentence;
        public bool inMovePositionSentence;
        public bool inMoveBlockSentence;
        public bool inMove;
        public bool inSpeakMessage;
        public bool inSpeakMenu;
        public bool inSpeakNumber;
        public bool playContinueSound;
        public bool allowBreakSpeech;
        public string voice1;
        public string voice2;
        public int speed;
        public int volume;
    }
}
