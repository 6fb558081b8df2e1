// Stand-in for the Windows Media Player COM library (WMPLib), which needs Windows COM.
// Only the members that 022 Sound uses. A media item is a file; playItem plays it on a
// background thread through System.Media.SoundPlayer (WAV) and raises PlayStateChange with
// wmppsTransitioning, wmppsPlaying, wmppsMediaEnded and wmppsStopped, as the real player does.
using System;
using System.Collections.Generic;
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
        int count { get; }
        IWMPMedia this[int lIndex] { get; }
        void appendItem(IWMPMedia pIWMPMedia);
        void clear();
    }

    public interface IWMPControls
    {
        void play();
        void stop();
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
            public int count { get { return Items.Count; } }
            public IWMPMedia this[int lIndex] { get { return Items[lIndex]; } }
            public void appendItem(IWMPMedia pIWMPMedia) { Items.Add(pIWMPMedia); }
            public void clear() { Items.Clear(); }
        }

        private class Settings : IWMPSettings
        {
            public bool autoStart { get; set; } = true;
        }

        private class Controls : IWMPControls
        {
            private readonly WindowsMediaPlayer player;
            public Controls(WindowsMediaPlayer player) { this.player = player; }
            public void play() { if (player.list.count > 0) playItem(player.list[0]); }
            public void stop() { player.Stop(); }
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
        public WMPPlayState playState { get; private set; }

        /// <summary>Setting the URL makes it the one item of the current playlist.</summary>
        public string URL
        {
            get { return url; }
            set
            {
                url = value ?? string.Empty;
                list.clear();
                if (url.Length > 0)
                {
                    list.appendItem(new Media() { sourceURL = url });
                    if (settings.autoStart) controls.play();
                }
            }
        }

        public IWMPMedia newMedia(string bstrMedia)
        {
            return new Media() { sourceURL = bstrMedia };
        }

        public void close()
        {
            lock (locker)
            {
                if (sound != null) sound.Stop();
                sound = null;
                playState = WMPPlayState.wmppsUndefined;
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
                try { p.PlaySync(); }
                catch { }
                bool current;
                lock (locker) current = sound == p;
                if (current) Raise(WMPPlayState.wmppsMediaEnded);
                Raise(WMPPlayState.wmppsStopped);
            }) { IsBackground = true }.Start();
        }

        private void Stop()
        {
            lock (locker)
            {
                if (sound != null) sound.Stop();
                sound = null;
            }
        }

        private void Raise(WMPPlayState state)
        {
            playState = state;
            var h = PlayStateChange;
            if (h != null) h((int)state);
        }
    }
}
