// Stand-in for Managed DirectX 9's Microsoft.DirectX.AudioVideoPlayback.Audio (Windows only): NAudio reads the file's length; the position runs on the clock.
using System;
using System.Diagnostics;
using System.IO;
using NAudio.Wave;

namespace Microsoft.DirectX
{
}

namespace Microsoft.DirectX.AudioVideoPlayback
{
	/// <summary>
	/// One clip at a time: Open hands the file to NAudio for its length, Play starts the clock,
	/// CurrentPosition is the time played (in seconds) up to Duration, where playing ends.
	/// </summary>
	public class Audio
	{
		readonly Stopwatch clock = new Stopwatch();
		double duration;
		bool stopped = true;

		public Audio(string fileName, bool autoRun)
		{
			Open(fileName, autoRun);
		}

		public void Open(string fileName, bool autoRun)
		{
			clock.Reset();
			stopped = true;
			duration = ReadDuration(fileName);
			if (autoRun) Play();
		}

		public void Play()
		{
			stopped = false;
			clock.Start();
		}

		public void Stop()
		{
			clock.Reset();
			stopped = true;
		}

		/// <summary>Seconds played, up to Duration.</summary>
		public double CurrentPosition
		{
			get { return Math.Min(clock.Elapsed.TotalSeconds, duration); }
		}

		/// <summary>Length of the clip in seconds.</summary>
		public double Duration
		{
			get { return duration; }
		}

		public bool Playing
		{
			get { return !stopped && clock.Elapsed.TotalSeconds < duration; }
		}

		public bool Stopped
		{
			get { return stopped || clock.Elapsed.TotalSeconds >= duration; }
		}

		public bool Paused
		{
			get { return false; }
		}

		/// <summary>Attenuation in hundredths of a decibel, -10000 (silent) to 0 (full level).</summary>
		public int Volume { get; set; }

		static double ReadDuration(string fileName)
		{
			if (!File.Exists(fileName)) throw new FileNotFoundException("Could not open the file.", fileName);
			if (Path.GetExtension(fileName).ToLowerInvariant() == ".mp3")
			{
				using (Mp3FileReader reader = new Mp3FileReader(fileName, format => new LengthOnlyMp3Decompressor(format)))
					return reader.TotalTime.TotalSeconds;
			}
			using (WaveFileReader reader = new WaveFileReader(fileName))
				return reader.TotalTime.TotalSeconds;
		}

		/// <summary>
		/// The MP3 reader asks for a frame decoder (ACM, a Windows codec); only the frame table is
		/// needed for the length, so this one names the PCM format and decodes nothing.
		/// </summary>
		class LengthOnlyMp3Decompressor : IMp3FrameDecompressor
		{
			readonly WaveFormat outputFormat;

			public LengthOnlyMp3Decompressor(WaveFormat mp3Format)
			{
				outputFormat = new WaveFormat(mp3Format.SampleRate, 16, mp3Format.Channels);
			}

			public WaveFormat OutputFormat
			{
				get { return outputFormat; }
			}

			public int DecompressFrame(Mp3Frame frame, byte[] dest, int destOffset)
			{
				return 0;
			}

			public void Reset()
			{
			}

			public void Dispose()
			{
			}
		}
	}
}
