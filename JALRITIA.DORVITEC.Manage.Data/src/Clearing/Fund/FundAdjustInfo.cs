/*
 * Two data holders for fund adjustments. FundAdjustRequestInfo carries the five fields that
 * FundAdjust.Request.Create writes into each row, and FundAdjustInfo holds the same fields plus
 * Sequence and Index.
 */
using System;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Fund
{
    public class FundAdjustInfo
    {
        public long Sequence { get; set; }

        public int Index { get; set; }

        public string ClearingID { get; set; }
        public string CurID { get; set; }
        public string TypeID { get; set; }
        public long Fund { get; set; }
        public string Remark { get; set; }
    }

    public class FundAdjustRequestInfo
    {
        public string ClearingID { get; set; }
        public string CurID { get; set; }
        public string TypeID { get; set; }
        public long Fund { get; set; }
        public string Remark { get; set; }
    }
}
