using System;
using System.IO;

namespace JALRITIA.DORVITEC.Trade.Controls
{
	public partial class Sound
	{
		/// <summary>
		/// 创建播放器, 把声音文件作为播放列表的唯一一项, 不自动播放
		/// </summary>
		private void CreatePlayer(FileInfo file)
		{
			Player = new WMPLib.WindowsMediaPlayer();
			Player.settings.autoStart = false;
			Player.URL = file.FullName;
			Player.PlayStateChange += new WMPLib._WMPOCXEvents_PlayStateChangeEventHandler(PlayStateChange);
		}
	}
}
