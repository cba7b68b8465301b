/*
 * Synthesizes a two-channel sine tone at 44100 samples per second into an in-memory stream, one
 * frequency per channel, exposed through WaveSoundStream. Sample pairs go through WaveWriter, and
 * WriteHeader is called only after every sample is written.
 */
using System;
using System.IO;

namespace Fenvitra.Media
{
    public class WaveSound
    {
        private MemoryStream waveSoundStream = new MemoryStream();
        
        public Stream WaveSoundStream
        {
            get { return waveSoundStream; }
        }
        
        public WaveSound(int frequency1, int frequency2) : this(frequency1, frequency2, 1000, 5000) { }
        public WaveSound(int frequency1, int frequency2, int length) :this(frequency1, frequency2, length, 5000) { }

        /// <param name="frequency1">Frequency for left speaker</param>
        /// <param name="frequency2">Frequency for right speaker</param>
        /// <param name="length">Length of sound (in milliseconds)</param>
        public WaveSound(int frequency1, int frequency2, int length, int volume)
        {
            WaveWriter writer = new WaveWriter(waveSoundStream);

            // Samples per cycle: 440 Hz gives about 100.2. A frequency of 0 gives infinity, so i /
            // wavelength is always 0 and that channel stays silent.
            double wavelength1 = 44100.0 / frequency1;
            double wavelength2 = 44100.0 / frequency2;

            // With the default length of 1000 ms this is 44100 samples. With 250 ms it is 11025.
            int numSamples = 44100 * length / 1000;

            for (int i = 0; i < numSamples; i++)
            {
                double d1 = Math.Sin(i / wavelength1 * 2 * Math.PI) * volume;
                // Sin stays within -1..1, so clamping only changes anything when volume exceeds
                // 32767. It keeps the short cast in range.
                if (d1 > short.MaxValue) d1 = short.MaxValue;
                if (d1 < short.MinValue) d1 = short.MinValue;
                double d2 = Math.Sin(i / wavelength2 * 2 * Math.PI) * volume;
                if (d2 > short.MaxValue) d2 = short.MaxValue;
                if (d2 < short.MinValue) d2 = short.MinValue;
                writer.Write((short)d1, (short)d2);
            }
            writer.WriteHeader();
        }
        
        ~WaveSound()
        {
            waveSoundStream.Dispose();
            waveSoundStream.Close();
        }
    }
}
