/*
 * Read-only event data for a finished SAPI speak stream: the stream number and the stream
 * position, the latter kept as the untyped object received. The constructor sets both once.
 */
using System;
using Fenvitra.TextToSpeech.Interfaces.TTSEventArgs;

namespace Fenvitra.TextToSpeech.TTSEventArgs
{
    public class SPVoice_SpeakCompletedEventArgs : EventArgs, ISPVoice_SpeakCompletedEventArgs
    {
        private int streamNumber;
        public int StreamNumber
        {
            get { return streamNumber; }
        }

        private object streamPosition;
        public object StreamPosition
        {
            get { return streamPosition; }
        }


        public SPVoice_SpeakCompletedEventArgs(int streamNumber, object streamPosition)
        {
            this.streamNumber = streamNumber;
            this.streamPosition = streamPosition;
        }
    }
}
