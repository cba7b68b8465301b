using System;
using System.IO;

namespace Fenvitra.Media
{
	/// <summary>
	/// Writes 16-bit stereo PCM after a header slot that is reserved up front and filled in once
	/// the number of samples is known.
	/// </summary>
	public class WaveWriter
	{
		private BinaryWriter writer = null;
		private long startPosition = 0;
		private WaveHeader header = new WaveHeader();
		
		/// <summary>
		/// Initializes a new instance of the <see cref="WaveWriter"/> class.
		/// </summary>
		/// <param name="output">The stream to save the geneated sound into.</param>
		public WaveWriter(Stream output)
		{
			writer = new BinaryWriter(output);
			startPosition = writer.BaseStream.Position;

			header.Stereo = true;

			// Skips the 44 header bytes (header.Size is the RIFF chunk size, 8 less) so the
			// sample data lands after the header. The stream must be seekable.
			writer.BaseStream.Position += header.Size + 8;
		}

		/// <summary>
		/// Writes the wave-header to the stream.
		/// </summary>
		public void WriteHeader()
		{
			// Goes back to where the header starts; the stream is left at the header's end, not at
			// the end of the data.
			writer.BaseStream.Position = startPosition;

			header.WriteHeader(writer);
		}

		/// <summary>
		/// Saves the wave sound to a file.
		/// </summary>
		/// <param name="frequency1">The frequency of the left speaker 1-22050 Hertz.</param>
		/// <param name="frequency2">The frequency of the right speaker 1-22050 Hertz.</param>
		/// <param name="length">The lenght of the sound in milliseconds</param>
		/// <param name="volume">The volume, 0-16384 (about half max volume)</param>
		/// <remarks>Save standard 16 bit stereo PCM wave file, use 44.100 Hz sample rate.</remarks>
		public void SaveWaveSoundToFile(int frequency1, int frequency2, int length, int volume)
		{
			double sampleRate = 44100;
			
			// Period is number of samples until we are back at the same point in the cycle.
			double period1 = sampleRate / frequency1;
			double period2 = sampleRate / frequency2;

			// Example: 500 ms gives 44100*500/1000 = 22050 samples for each channel.
			int noOfSamples = (int) (sampleRate*length/1000);

			for (int i = 0; i < noOfSamples; ++i)
			{ 
				double signal1 = (double)(Math.Sin((i/period1)*2.0*Math.PI) * volume);
				// Clamping keeps a volume above 32767 from wrapping around in the Int16 cast.
				if (signal1 > (double)(Int16.MaxValue)) signal1 = (double)(Int16.MaxValue);
				if (signal1 < (double)(Int16.MinValue)) signal1 = (double)(Int16.MinValue);
				double signal2 = (double)(Math.Sin((i/period2)*2.0*Math.PI) * volume);
				if (signal2 > (double)(Int16.MaxValue)) signal2 = (double)(Int16.MaxValue);
				if (signal2 < (double)(Int16.MinValue)) signal2 = (double)(Int16.MinValue);  
				// write 16 bit mono PCM data to left and right channel.
				Write((Int16)(signal1), (Int16)(signal2));
			}
			WriteHeader();
		}

		/// <summary>
		/// Closes the stream.
		/// </summary>
		public void Close()
		{
			writer.Close();
		}

		/// <summary>
		/// Writes the PCM sound data to the channel.
		/// </summary>
		/// <param name="leftChannel">The left channel sound.</param>
		/// <param name="rightChannel">The right channel sound.</param>
		public void Write(Int16 leftChannel, Int16 rightChannel)
		{
			// The count is per stereo frame, so the header's data size comes from it.
			header.NoOfSamples++;
			writer.Write(leftChannel);
			writer.Write(rightChannel);
		}
	}
}
