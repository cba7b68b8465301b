// Stand-in for WMPLib, the Windows Media Player type library (play states, media, playlist, controls).
using System;
using System.Collections.Generic;
using System.IO;
using NAudio.Wave;

namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsUndefined = 0,
        wmppsStopped = 1,
        wmppsPlaying = 3,
        wmppsMediaEnded = 8
    }

    public interface IWMPMedia
    {
        string name { get; }
        string sourceURL { get; }
        /// <summary>Length in seconds; 0 when the file cannot be read.</summary>
        double duration { get; }
    }

    public interface IWMPPlaylist
    {
        int count { get; }
        void appendItem(IWMPMedia pIWMPMedia);
    }

    public interface IWMPControls
    {
        void play();
        void stop();
    }

    /// <summary>A media file; its length is read from the file with NAudio.</summary>
    class WMPMedia : IWMPMedia
    {
        readonly string url;
        double? seconds;

        public WMPMedia(string url)
        {
            this.url = url ?? "";
        }

        public string name
        {
            get { return Path.GetFileNameWithoutExtension(url); }
        }

        public string sourceURL
        {
            get { return url; }
        }

        public double duration
        {
            get
            {
                if (seconds == null)
                    seconds = ReadLength(url).TotalSeconds;
                return seconds.Value;
            }
        }

        static TimeSpan ReadLength(string file)
        {
            try
            {
                if (string.Equals(Path.GetExtension(file), ".mp3", StringComparison.OrdinalIgnoreCase))
                {
                    // The frame table gives the length; no decoder (ACM is Windows only) is needed for it.
                    using (var reader = new Mp3FileReader(file, format => new LengthOnlyDecompressor(format)))
                        return reader.TotalTime;
                }
                using (var reader = new AudioFileReader(file))
                    return reader.TotalTime;
            }
            catch (Exception)
            {
                // Missing or unreadable files (and kinds NAudio cannot read here) end at once.
                return TimeSpan.Zero;
            }
        }

        sealed class LengthOnlyDecompressor : IMp3FrameDecompressor
        {
            readonly WaveFormat format;

            public LengthOnlyDecompressor(WaveFormat mp3Format)
            {
                format = new WaveFormat(mp3Format.SampleRate, mp3Format.Channels);
            }

            public WaveFormat OutputFormat
            {
                get { return format; }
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

    class WMPPlaylist : IWMPPlaylist
    {
        internal readonly List<IWMPMedia> items = new List<IWMPMedia>();

        public int count
        {
            get { return items.Count; }
        }

        public void appendItem(IWMPMedia pIWMPMedia)
        {
            items.Add(pIWMPMedia);
        }
    }
}
