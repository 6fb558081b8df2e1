/*
 * Property-only record filled once per row by the ReceiptCancel_860 parser; the quantities are
 * longs except RealNum, which is a double.
 */
using System;

namespace JALRITIA.DORVITEC.Trade.Data
{
    class ReceiptCancel
    {
        public string WreceiptId { get; set; }
        public string GoodsId { get; set; }
        public Int64 RegisterNum { get; set; }
        public Int64 AvailableNum { get; set; }
        public Double RealNum { get; set; }
        public String Remark { get; set; }
    }
}
