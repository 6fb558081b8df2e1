/*
 * Holds one per-row outcome from a response: the bill id, an error code and a bill number.
 */
using System;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew
{
    /// <summary>
    /// 返回结果
    /// </summary>
    public class Result
    {
        public Int64? BillID
        {
            get;
            set;
        }

        public int ErrorCode
        {
            get;
            set;
        }

        public String BillNo
        {
            get;
            set;
        }
    }
}
