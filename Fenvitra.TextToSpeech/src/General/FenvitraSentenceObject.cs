/*
 * Holds a piece of plain text with its start position and an object type as a mutable record
 * behind IFenvitraSentenceObject, and each property reads or writes its backing field without
 * checks.
 */
using System;
using Fenvitra.TextToSpeech.Interfaces;
using Fenvitra.TextToSpeech.Enums;

namespace Fenvitra.TextToSpeech.General
{
    public class FenvitraSentenceObject : IFenvitraSentenceObject
    {
        private String plainText = "";
        private int startPosition = -1;
        private FenvitraSentenceObjectTypeEnum type = FenvitraSentenceObjectTypeEnum.NotDefined;

        public String PlainText { get { return plainText; } set { plainText = value; } }
        public int StartPosition { get { return startPosition; } set { startPosition = value; } }
        public FenvitraSentenceObjectTypeEnum Type { get { return type; } set { type = value; } }

        /// <summary>
        /// Chains to the full constructor with type NotDefined, so ("Hello", 6) gives PlainText
        /// "Hello", StartPosition 6 and Type NotDefined.
        /// </summary>
        public FenvitraSentenceObject(String plainText, int startPosition) : this(plainText, startPosition, FenvitraSentenceObjectTypeEnum.NotDefined) { }

        public FenvitraSentenceObject(String plainText, int startPosition, FenvitraSentenceObjectTypeEnum type)
        {
            this.plainText = plainText;
            this.startPosition = startPosition;
            this.type = type;
        }
    }
}
