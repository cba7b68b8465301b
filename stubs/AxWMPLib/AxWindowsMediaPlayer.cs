// Stand-in for AxWMPLib.AxWindowsMediaPlayer, the Windows Media Player ActiveX control (Windows only).
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WMPLib;

namespace AxWMPLib
{
    /// <summary>
    /// A plain control that plays its playlist in time: each item is "playing" for its file's length on a
    /// Forms timer, then the next item follows; after the last one the player is stopped. Setting URL
    /// replaces the playlist with that file and starts it, as the real player does by default.
    /// </summary>
    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        readonly Timer clock = new Timer();
        WMPPlaylist playlist = new WMPPlaylist();
        int index;
        WMPPlayState state = WMPPlayState.wmppsUndefined;

        public AxWindowsMediaPlayer()
        {
            clock.Tick += delegate { MediaEnded(); };
            Ctlcontrols = new PlayerControls(this);
        }

        public IWMPControls Ctlcontrols { get; private set; }

        public AxHost.State OcxState { get; set; }

        public string uiMode { get; set; } = "full";

        public bool stretchToFit { get; set; }

        public WMPPlayState playState
        {
            get { return state; }
        }

        public IWMPPlaylist currentPlaylist
        {
            get { return playlist; }
        }

        public string URL
        {
            get { return playlist.count > 0 ? playlist.items[index].sourceURL : ""; }
            set
            {
                Stop();
                playlist = new WMPPlaylist();
                index = 0;
                if (!string.IsNullOrEmpty(value))
                {
                    playlist.appendItem(newMedia(value));
                    Play();
                }
            }
        }

        public IWMPMedia newMedia(string bstrURL)
        {
            return new WMPMedia(bstrURL);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        void Play()
        {
            if (state == WMPPlayState.wmppsPlaying || playlist.count == 0)
                return;
            Start();
        }

        void Start()
        {
            state = WMPPlayState.wmppsPlaying;
            clock.Interval = Math.Max(1, (int)(playlist.items[index].duration * 1000));
            clock.Start();
        }

        void Stop()
        {
            clock.Stop();
            state = WMPPlayState.wmppsStopped;
        }

        void MediaEnded()
        {
            clock.Stop();
            if (index + 1 < playlist.count)
            {
                index++;
                Start();
            }
            else
            {
                index = 0;
                state = WMPPlayState.wmppsStopped;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                clock.Dispose();
            base.Dispose(disposing);
        }

        class PlayerControls : IWMPControls
        {
            readonly AxWindowsMediaPlayer player;

            public PlayerControls(AxWindowsMediaPlayer player)
            {
                this.player = player;
            }

            public void play()
            {
                player.Play();
            }

            public void stop()
            {
                player.Stop();
            }
        }
    }
}
