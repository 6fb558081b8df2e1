using System;

namespace JALRITIA.DORVITEC.Trade.Quotation
{
    /// <summary>
    /// 点击类别标志位，与RowType合并为ContractQuotationEventArgs.TypeCode
    /// </summary>
    [Flags]
    public enum MaskBit
    {
        /// <summary>
        /// 价格
        /// </summary>
        PRICEMask = ColumnType.PRICE,

        /// <summary>
        /// 数量
        /// </summary>
        QTTMask = ColumnType.QTY,
    }
}
