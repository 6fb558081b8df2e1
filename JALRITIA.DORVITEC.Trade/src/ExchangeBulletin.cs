using System;

namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// 交易所公告推送（910）的一行。
    /// </summary>
    public class ExchangeBulletin
    {
        public long Id { get; private set; }
        public string MemberId { get; private set; }
        public string Title { get; private set; }
        public string Context { get; private set; }
        public BulletinDisplayStyle Style { get; private set; }
        public DateTime EffectiveTime { get; private set; }

        internal ExchangeBulletin(long id, string memberId, string title, string context, BulletinDisplayStyle style, DateTime effectiveTime)
        {
            Id = id;
            MemberId = memberId;
            Title = title;
            Context = context;
            Style = style;
            EffectiveTime = effectiveTime;
        }
    }
}
