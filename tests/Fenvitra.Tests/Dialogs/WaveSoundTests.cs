using System.IO;
using Fenvitra.Media;
using Xunit;

namespace Fenvitra.Tests.Dialogs
{
    public class WaveSoundTests
    {
        /// <summary>A 100 ms stereo tone: 4410 frames of 4 bytes after the 44-byte header, whose sizes agree.</summary>
        [Fact]
        public void ToneIsAWholeWaveFile()
        {
            var sound = new WaveSound(1000, 3000, 100);
            byte[] file = ((MemoryStream)sound.WaveSoundStream).ToArray();
            var reader = new BinaryReader(new MemoryStream(file));
            Assert.Equal(44 + 4 * 4410, file.Length);
            Assert.Equal(0x46464952, reader.ReadInt32());
            Assert.Equal(file.Length - 8, reader.ReadInt32());
            reader.BaseStream.Position = 40;
            Assert.Equal(file.Length - 44, reader.ReadInt32());
            // The first frame is the tones' first samples, sin(0) on both channels.
            Assert.Equal(0, reader.ReadInt32());
            // The right channel's 3000 Hz tone has 300 periods in 100 ms: it rises through zero 299 times after the start.
            int rises = 0, last = 0;
            for (int i = 0; i < 4410; i++)
            {
                reader.BaseStream.Position = 46 + 4 * i;
                int right = reader.ReadInt16();
                if (last < 0 && right >= 0) rises++;
                last = right;
            }
            Assert.Equal(299, rises);
        }
    }
}
