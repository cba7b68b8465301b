/*
 * An exception that carries a voice name next to the usual message and inner exception; the
 * constructor sets VoiceName, and the public setter can overwrite it later.
 */
using System;

namespace Fenvitra.TextToSpeech.Exceptions
{
    public class VoiceNotFoundException : Exception
    {
        private string voiceName = "";
        public string VoiceName
        {
            get { return voiceName; }
            set { voiceName = value; }
        }

        public VoiceNotFoundException(string voiceName, string message, Exception innerException)
            : base(message, innerException)
        {
            this.voiceName = voiceName;
        }
    }
}
