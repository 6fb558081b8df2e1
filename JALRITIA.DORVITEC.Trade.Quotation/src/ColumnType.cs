using System;

namespace JALRITIA.DORVITEC.Trade.Quotation
{
    /// <summary>
    /// 列类型
    /// </summary>
    [Flags]
    public enum ColumnType
    {
        /// <summary>
        /// 价格列
        /// </summary>
        PRICE = 1 << 20,

        /// <summary>
        /// 数量列
        /// </summary>
        QTY = PRICE * 2,
    }
}
