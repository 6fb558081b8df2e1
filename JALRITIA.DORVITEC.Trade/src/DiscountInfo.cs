using System;

namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// Values start at 1, so a default-initialised field of this enum matches neither named member.
    /// </summary>
    public enum ContractPriceType
    {
        ByHand = 0x01,
        ByVolume = 0x02,
        // Other name of the same value, used by the trade controls.
        Bulk = ByVolume,
    }
}

namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// Immutable outside the assembly except IsUsing, which has an internal setter so code in this
    /// assembly can switch which discount is active.
    /// </summary>
    public class DiscountInfo
    {
        #region 属性
        #region Key
        /// <summary>
        /// 商品品种
        /// </summary>
        /// <value>The key.</value>
        public string Key { get; private set; }
        #endregion

        #region Discount
        /// <summary>
        /// 手续费折扣
        /// </summary>
        /// <value>The discount.</value>
        public long Discount { get; private set; }
        #endregion

        #region EffectiveDays
        /// <summary>
        /// 有效天数
        /// </summary>
        /// <value>The effective days.</value>
        public long EffectiveDays { get; private set; }
        #endregion

        #region LeftDays
        /// <summary>
        /// 剩余天数
        /// </summary>
        /// <value>The left days.</value>
        public long LeftDays { get; private set; }
        #endregion

        #region MemberId
        /// <summary>
        /// 会员代码
        /// </summary>
        /// <value>The member id.</value>
        public string MemberId { get; private set; }
        #endregion

        #region ExchangeTime
        /// <summary>
        /// 折扣兑换的时间
        /// </summary>
        /// <value>The exchange time.</value>
        public DateTime ExchangeTime { get; private set; }
        #endregion

        #region IsUsing
        /// <summary>
        /// 是否是使用的折扣
        /// </summary>
        /// <value><c>true</c> if this instance is using; otherwise, <c>false</c>.</value>
        public bool IsUsing { get; internal set; }
        #endregion
        #endregion

        #region 构造
        /// <summary>
        /// No validation is done: LeftDays is not checked against EffectiveDays, and Discount is
        /// kept as a raw long whose scale is decided by the caller.
        /// </summary>
        public DiscountInfo(string key, long discount, long effectiveDays, long leftDays, string memberId, DateTime exchangeTime, bool isUsing)
        {
            this.Key = key;
            this.Discount = discount;
            this.EffectiveDays = effectiveDays;
            this.LeftDays = leftDays;
            this.MemberId = memberId;
            this.ExchangeTime = exchangeTime;
            // IsUsing is the only value that can change after construction, and only through its
            // internal setter.
            this.IsUsing = isUsing;
        }
        #endregion

    }
}
