using System;

namespace JALRITIA.DORVITEC.Trade.Controls
{
    /// <summary>
    /// 公告實體
    /// </summary>
    public class NoticeText
    {
        /// <summary>
        /// Time is when the notice takes effect and InvalidTime when it expires. Content is RTF
        /// markup when IsRtf is true, else plain text.
        /// </summary>
        public string Title;
        public DateTime Time;
        public string Content;
        public bool IsRtf;
        public DateTime InvalidTime;

        public NoticeText(string title, DateTime time, string content, bool isRtf, DateTime invalidTime)
        {
            Title = title;
            Time = time;
            Content = content;
            IsRtf = isRtf;
            this.InvalidTime = invalidTime;
        }
    }
}
