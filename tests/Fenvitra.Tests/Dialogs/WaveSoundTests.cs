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
            var sound = new WaveSound(1000, 2000, 100);
            byte[] file = ((MemoryStream)sound.WaveSoundStream).ToArray();
            var reader = new BinaryReader(new MemoryStream(file));
            Assert.Equal(44 + 4 * 4410, file.Length);
            Assert.Equal(0x46464952, reader.ReadInt32());
            Assert.Equal(file.Length - 8, reader.ReadInt32());
            reader.BaseStream.Position = 40;
            Assert.Equal(file.Length - 44, reader.ReadInt32());
            // The first frame is the tones' first samples, sin(0) on both channels.
            Assert.Equal(0, reader.ReadInt32());
        }
    }
}
