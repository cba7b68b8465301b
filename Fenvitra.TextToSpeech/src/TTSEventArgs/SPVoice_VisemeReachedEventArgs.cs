/*
 * Read-only event data for SAPI's viseme event: stream number and position, duration, the next and
 * current viseme as SpeechVisemeType, and the feature flags. The constructor stores every value
 * once; StreamPosition stays an untyped object that callers must cast.
 */
using System;
using Fenvitra.TextToSpeech.Interfaces.TTSEventArgs;
using SpeechLib;

namespace Fenvitra.TextToSpeech.TTSEventArgs
{
    public class SPVoice_VisemeReachedEventArgs : EventArgs, ISPVoice_VisemeReachedEventArgs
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

        private int duration;
        public int Duration
        {
            get { return duration; }
        }

        private SpeechVisemeType nextVisemeId;
        public SpeechVisemeType NextVisemeId
        {
            get { return nextVisemeId; }
        }

        private SpeechVisemeFeature feature;
        public SpeechVisemeFeature Feature
        {
            get { return feature; }
        }

        private SpeechVisemeType currentVisemeId;
        public SpeechVisemeType CurrentVisemeId
        {
            get { return currentVisemeId; }
        }

        /// <summary>
        /// The next viseme comes before the feature flags and the current viseme comes last, so
        /// swapping the two SpeechVisemeType arguments still compiles but reverses them.
        /// </summary>
        public SPVoice_VisemeReachedEventArgs(int streamNumber, object streamPosition, int duration, SpeechVisemeType nextVisemeId, SpeechVisemeFeature feature, SpeechVisemeType currentVisemeId)
        {
            this.streamNumber = streamNumber;
            this.streamPosition = streamPosition;
            this.duration = duration;
            this.nextVisemeId = nextVisemeId;
            this.feature = feature;
            this.currentVisemeId = currentVisemeId;
        }
    }
}
