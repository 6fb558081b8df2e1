// Stand-in for the Windows Media Player COM library (WMPLib), which needs Windows COM.
// Only the members that Sound of the trade controls uses. A media item is a file; playItem plays it through
// System.Media.SoundPlayer (WAV) and raises PlayStateChange with wmppsTransitioning, wmppsPlaying
// and, after the sound's length (whether or not a device plays it), wmppsStopped, as the real player does.
// Mono's SoundPlayer never ends a play without an audio device, so the play is stopped at that length.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsUndefined = 0,
        wmppsStopped = 1,
        wmppsPaused = 2,
        wmppsPlaying = 3,
        wmppsScanForward = 4,
        wmppsScanReverse = 5,
        wmppsBuffering = 6,
        wmppsWaiting = 7,
        wmppsMediaEnded = 8,
        wmppsTransitioning = 9,
        wmppsReady = 10,
        wmppsReconnecting = 11,
        wmppsLast = 12,
    }

    public delegate void _WMPOCXEvents_PlayStateChangeEventHandler(int NewState);

    public interface IWMPMedia
    {
        string sourceURL { get; }
    }

    public interface IWMPPlaylist
    {
        IWMPMedia this[int lIndex] { get; }
    }

    public interface IWMPControls
    {
        void playItem(IWMPMedia pIWMPMedia);
    }

    public interface IWMPSettings
    {
        bool autoStart { get; set; }
    }

    public class WindowsMediaPlayer
    {
        private class Media : IWMPMedia
        {
            public string sourceURL { get; set; }
        }

        private class Playlist : IWMPPlaylist
        {
            public readonly List<IWMPMedia> Items = new List<IWMPMedia>();
            public IWMPMedia this[int lIndex] { get { return Items[lIndex]; } }
        }

        private class Settings : IWMPSettings
        {
            public bool autoStart { get; set; } = true;
        }

        private class Controls : IWMPControls
        {
            private readonly WindowsMediaPlayer player;
            public Controls(WindowsMediaPlayer player) { this.player = player; }
            public void playItem(IWMPMedia pIWMPMedia) { player.Start(pIWMPMedia); }
        }

        private readonly Playlist list = new Playlist();
        private readonly object locker = new object();
        private System.Media.SoundPlayer sound;
        private string url = string.Empty;

        public event _WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange;

        public WindowsMediaPlayer()
        {
            settings = new Settings();
            controls = new Controls(this);
        }

        public IWMPSettings settings { get; private set; }
        public IWMPControls controls { get; private set; }
        public IWMPPlaylist currentPlaylist { get { return list; } }

        /// <summary>Setting the URL makes it the one item of the current playlist (Sound turns autoStart off and plays it itself).</summary>
        public string URL
        {
            get { return url; }
            set
            {
                url = value ?? string.Empty;
                list.Items.Clear();
                if (url.Length > 0)
                {
                    list.Items.Add(new Media() { sourceURL = url });
                }
            }
        }

        public void close()
        {
            lock (locker)
            {
                if (sound != null) sound.Stop();
                sound = null;
            }
        }

        private void Start(IWMPMedia media)
        {
            var p = new System.Media.SoundPlayer(media.sourceURL);
            lock (locker) sound = p;
            new Thread(() =>
            {
                Raise(WMPPlayState.wmppsTransitioning);
                Raise(WMPPlayState.wmppsPlaying);
                try { p.Play(); }
                catch { }
                Thread.Sleep(Length(media.sourceURL));
                p.Stop();
                Raise(WMPPlayState.wmppsStopped);
            }) { IsBackground = true }.Start();
        }

        /// <summary>Milliseconds of a WAV file (its data chunk over the byte rate of its fmt chunk); 0 for any other file.</summary>
        private static int Length(string file)
        {
            try
            {
                byte[] b = File.ReadAllBytes(file);
                int rate = 0;
                for (long i = 12; i + 8 <= b.Length; i += 8 + (BitConverter.ToUInt32(b, (int)i + 4) + 1L) / 2 * 2)
                {
                    string id = Encoding.ASCII.GetString(b, (int)i, 4);
                    if (id == "fmt ") rate = BitConverter.ToInt32(b, (int)i + 16);
                    if (id == "data" && rate > 0) return (int)(BitConverter.ToUInt32(b, (int)i + 4) * 1000L / rate);
                }
            }
            catch { }
            return 0;
        }

        private void Raise(WMPPlayState state)
        {
            var h = PlayStateChange;
            if (h != null) h((int)state);
        }
    }
}
