/*
 * Read-only event data for a voice change: stream number, stream position and the new voice token.
 * The constructor is the only place values are set, and its parameters line up with
 * _ISpeechVoiceEvents_VoiceChangeEventHandler, so a handler can forward its arguments straight in.
 */
using Fenvitra.TextToSpeech.Interfaces.TTSEventArgs;
using SpeechLib;

namespace Fenvitra.TextToSpeech.TTSEventArgs
{
    public class SPVoice_VoiceChangedEventArgs : System.EventArgs, ISPVoice_VoiceChangedEventArgs
    {
        private int streamNumber;
        public int StreamNumber
        {
            get
            {
                return streamNumber;
            }
        }

        /// <summary>
        /// Held as object because SpeechLib hands the stream position over as a VARIANT.
        /// </summary>
        private object streamPosition;
        public object StreamPosition
        {
            get
            {
                return streamPosition;
            }
        }

        private SpObjectToken voiceObjectToken;
        public SpObjectToken VoiceObjectToken
        {
            get
            {
                return voiceObjectToken;
            }
        }

        /// <summary>
        /// Stores the references it receives, so StreamPosition and VoiceObjectToken are the
        /// caller's objects, not copies.
        /// </summary>
        public SPVoice_VoiceChangedEventArgs(int streamNumber, object streamPosition, SpObjectToken voiceObjectToken)
        {
            this.streamNumber = streamNumber;
            this.streamPosition = streamPosition;
            this.voiceObjectToken = voiceObjectToken;
        }
    }
}
