// Stand-in for NAudio's WaveOut, which plays through winmm.dll (a Windows sound device that Mono lacks).
using System;

namespace NAudio.Wave
{
    /// <summary>
    /// Takes the clip from the real AudioFileReader and plays it for its length on a Forms timer, so
    /// PlaybackStopped comes on the playing thread when the length has passed, or at once from Stop().
    /// </summary>
    public class WaveOut : IWavePlayer
    {
        readonly System.Windows.Forms.Timer clock = new System.Windows.Forms.Timer();
        TimeSpan length;
        PlaybackState playbackState = PlaybackState.Stopped;

        public WaveOut()
        {
            clock.Tick += delegate { Finish(); };
        }

        public event EventHandler<StoppedEventArgs> PlaybackStopped;

        public PlaybackState PlaybackState
        {
            get { return playbackState; }
        }

        public float Volume { get; set; } = 1f;

        public void Init(IWaveProvider waveProvider)
        {
            WaveStream stream = waveProvider as WaveStream;
            length = stream != null ? stream.TotalTime - stream.CurrentTime : TimeSpan.Zero;
        }

        public void Play()
        {
            playbackState = PlaybackState.Playing;
            clock.Interval = Math.Max(1, (int)length.TotalMilliseconds);
            clock.Start();
        }

        public void Pause()
        {
            clock.Stop();
            playbackState = PlaybackState.Paused;
        }

        public void Stop()
        {
            if (playbackState != PlaybackState.Stopped) Finish();
        }

        void Finish()
        {
            clock.Stop();
            playbackState = PlaybackState.Stopped;
            if (PlaybackStopped != null) PlaybackStopped(this, new StoppedEventArgs());
        }

        public void Dispose()
        {
            clock.Stop();
        }
    }
}
