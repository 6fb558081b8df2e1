/*
 * Plays a prompt sound from a file under the user's home directory through a Windows Media Player
 * object. Play starts playback off the calling thread and sets IsPlaying; Close shuts the player
 * and clears the flag. PlayStateChange raises Playing on a transition and, on stop, calls Close
 * before raising Played. A lock on the instance guards the flag.
 */
using System;
using System.IO;

using JALRITIA.DORVITEC.Trade.Data;

namespace JALRITIA.DORVITEC.Trade.Controls
{
	/// <summary>
	/// 提示声音播放
	/// </summary>
	public partial class Sound
	{
		public string FileLocation { get; private set; }
		EventHandler playing, played;

		/// <summary>
		/// 播放状态改变时发生
		/// </summary>
		public event EventHandler Playing
		{
			add { playing += value; }
			remove { playing -= value; }
		}

		/// <summary>
		/// 播放完毕后发生
		/// </summary>
		public event EventHandler Played
		{
			add { played += value; }
			remove { played -= value; }
		}

		public bool Mute { get; set; }
		private WMPLib.WindowsMediaPlayer Player;

		/// <summary>
		/// 是否正在播放
		/// </summary>
		public bool IsPlaying { get; private set; }

		public Sound(string relativeFileName, bool mute)
		{
			// When the file does not exist CreatePlayer is skipped, so Play returns false while
			// Player is null.
			var file = new FileInfo(UserConfig.HOME + (FileLocation = relativeFileName));
			if (file.Exists)
				CreatePlayer(file);
			Mute = mute;
		}

		/// <summary>
		/// 是开始播放
		/// 可能会被静音而无法播放
		/// </summary>
		public bool Play()
		{
			lock (this)
				if (!Mute && !IsPlaying && Player != null)
				{
					IsPlaying = true;
					// BeginInvoke queues playback on a thread-pool thread so Play returns at once;
					// playItem errors are swallowed and IsPlaying stays true until Close.
					new EventHandler(delegate
					{
						try { Player.controls.playItem(Player.currentPlaylist[0]); }
						catch { }
					}).BeginInvoke(this, new EventArgs(), null, null);
					return true;
				}
			return false;
		}

		public void Close()
		{
			lock (this)
			{
				if (Player != null)
					Player.close();
				IsPlaying = false;
			}
		}

		private void PlayStateChange(int NewState)
		{
			try
			{
				WMPLib.WMPPlayState sta = (WMPLib.WMPPlayState)NewState;
				switch (sta)
				{
					case WMPLib.WMPPlayState.wmppsTransitioning:
						if (playing != null) playing(this, new EventArgs());
						break;
					case WMPLib.WMPPlayState.wmppsStopped:    /// 停止
						// Close takes the same lock again; Monitor locks are re-entrant, so this
						// does not deadlock.
						lock (this) Close();
						if (played != null) played(this, new EventArgs());
						break;
				}
			}
			catch { }
		}
	}
}
