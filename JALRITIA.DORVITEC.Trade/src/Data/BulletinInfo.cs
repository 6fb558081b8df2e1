using System;

namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// Normal is 0, so an uninitialised value means a scrolling bulletin.
    /// </summary>
    public enum BulletinType
    {
        /// <summary>
        /// 滚动公告
        /// </summary>
        Normal = 0x00,
        
        /// <summary>
        /// 弹出公告
        /// </summary>
        Pop = 0x01
    }
    /// <summary>
    /// All values are read-only outside the assembly except InvalidTime, which code in this
    /// assembly can change after construction, for example to end a bulletin early.
    /// </summary>
    public class BulletinInfo
    {
        #region 属性
        #region Id
        /// <summary>
        /// 公告标识
        /// </summary>
        /// <value>The id.</value>
        public long Id { get; private set; }
        #endregion
        #region Title
        /// <summary>
        /// 公告的标题
        /// </summary>
        /// <value>The title.</value>
        public string Title { get; private set; }
        #endregion
        #region Context
        /// <summary>
        /// 公告的内容
        /// </summary>
        /// <value>The context.</value>
        public string Context { get; private set; }
        #endregion
        #region Type
        /// <summary>
        /// 公告类型
        /// </summary>
        public BulletinType Type { get; private set; }
        #endregion
        #region EffectiveTime
        /// <summary>
        /// 公告生效时间
        /// </summary>
        /// <value>The effective time.</value>
        public DateTime EffectiveTime { get; private set; }
        #endregion
        #region InvalidTime
        /// <summary>
        /// 公告失效时间或已失效
        /// </summary>
        /// <value>The invalid time.</value>
        public DateTime InvalidTime { get; internal set; }
        #endregion
        #endregion

        #region 构造
        /// <summary>
        /// The constructor does not check that EffectiveTime comes before InvalidTime, or that the
        /// title or content is non-null.
        /// </summary>
        public BulletinInfo(long id, string title, string context, BulletinType type, DateTime effectiveTime, DateTime invalidTime)
        {
            this.Id = id;
            this.Title = title;
            this.Context = context;
            this.Type = type;
            this.EffectiveTime = effectiveTime;
            this.InvalidTime = invalidTime;
        }
        #endregion

    }
}
