/*
 * Lists the names of voices installed for System.Speech, using one SpeechSynthesizer shared for
 * the static class's lifetime.
 */
using System.Collections.Generic;
using System.Speech.Synthesis;

namespace Fenvitra.TextToSpeech
{
    public static class HelperMethods
    {
        private static SpeechSynthesizer synth = new SpeechSynthesizer();

        public static List<string> GetInstalledVoices()
        {
            var retval = new List<string>();
            foreach (var voice in synth.GetInstalledVoices())
                retval.Add(voice.VoiceInfo.Name);
            return retval;
        }
    }
}
