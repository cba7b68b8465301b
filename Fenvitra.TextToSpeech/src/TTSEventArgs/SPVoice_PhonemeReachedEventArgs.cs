/*
 * Read-only event data holding the six values of SAPI's SpVoice Phoneme event: stream number and
 * position, duration, next and current phone IDs, and the viseme feature flags. The constructor
 * stores each argument as given, and nothing can change them later.
 */
using System;
using Fenvitra.TextToSpeech.Interfaces.TTSEventArgs;
using SpeechLib;

namespace Fenvitra.TextToSpeech.TTSEventArgs
{
    public class SPVoice_PhonemeReachedEventArgs : EventArgs, ISPVoice_PhonemeReachedEventArgs
    {
        private int streamNumber;
        public int StreamNumber
        {
            get { return streamNumber; }
        }

        /// <summary>
        /// Kept as the untyped object passed in; callers must cast it themselves.
        /// </summary>
        private object streamPosition;
        public object StreamPosition
        {
            get { return streamPosition; }
        }

        private int duration;
        public int Duration
        {
            get { return duration; }
        }

        private short nextPhoneId;
        public short NextPhoneId
        {
            get { return nextPhoneId; }
        }

        private SpeechVisemeFeature feature;
        public SpeechVisemeFeature Feature
        {
            get { return feature; }
        }

        private short currentPhoneId;
        public short CurrentPhoneId
        {
            get { return currentPhoneId; }
        }

        public SPVoice_PhonemeReachedEventArgs(int streamNumber, object streamPosition, int duration, short nextPhoneId, SpeechVisemeFeature feature, short currentPhoneId)
        {
            this.streamNumber = streamNumber;
            this.streamPosition = streamPosition;
            this.duration = duration;
            this.nextPhoneId = nextPhoneId;
            this.feature = feature;
            this.currentPhoneId = currentPhoneId;
        }
    }
}
