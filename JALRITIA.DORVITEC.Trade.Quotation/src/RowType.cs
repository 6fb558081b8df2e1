using System;

namespace JALRITIA.DORVITEC.Trade.Quotation
{
    /// <summary>
    /// 行类型
    /// </summary>
    [Flags]
    public enum RowType
    {
        /// <summary>
        /// 买
        /// </summary>
        BUY = 0x00000001,
        /// <summary>
        /// 卖
        /// </summary>
        SELL = 0x00000004,
        /// <summary>
        /// 当前价
        /// </summary>
        NEW = 0x00000008,

        /// <summary>
        /// 最高价
        /// </summary>
        HIGHEST = 0x00000010,
        /// <summary>
        /// 最低价
        /// </summary>
        LOWEST = 0x00000020,

        /// <summary>
        /// 涨停价
        /// </summary>
        UP = 0x00000040,
        /// <summary>
        /// 跌停价
        /// </summary>
        DOWN = 0x00000080,

        /// <summary>
        /// 均价
        /// </summary>
        AVERAGE = 0x00000100
    }
}
