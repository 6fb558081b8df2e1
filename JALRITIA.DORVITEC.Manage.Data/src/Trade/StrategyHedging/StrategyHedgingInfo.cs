using System;

namespace JALRITIA.DORVITEC.Manage.Data.Trade.StrategyHedging
{
    /// <summary>
    /// 套保策略
    /// </summary>
    public class StrategyHedgingInfo
    {
        /// <summary>
        /// Every numeric field is nullable so that an unset value is kept apart from zero.
        /// </summary>
        public long? ID { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public String Name { get; set; }
        /// <summary>
        /// 套保比率
        /// </summary>
        public long? Rate { get; set; }
        /// <summary>
        /// 商品
        /// </summary>
        public String GoodID { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public String GoodName { get; set; }
        /// <summary>
        /// 授信额度
        /// </summary>
        public long? Limit { get; set; }
        /// <summary>
        /// 有效期
        /// </summary>
        public string Scope { get; set; }
        /// <summary>
        /// 交易员
        /// </summary>        
        public String MemberID { get; set; }
        /// <summary>
        /// 交易员名称
        /// </summary>
        public String MemberName { get; set; }
        /// <summary>
        /// 单位名称
        /// </summary>
        public String UnitName { get; set; }

    }
}
