/*
 * Plain data holder for one allotment history record; it has no behaviour, and every property can
 * be read and written freely.
 */
using System;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Fund
{
    public class AllotHistoryInfo
    {
        public string MemberId{ get; set; }
        public string MemberName{ get; set; }
        public string CurId{ get; set; }
        public string  Type{ get; set; }
        public long Amount { get; set; }
        public long AmountLeft { get; set; }
        public long AdjustRate { get; set; }
        /// <summary>
        /// Nullable, so a record can carry no time at all.
        /// </summary>
        public DateTime? AllotTme { get; set; }
        public long OperatorId { get; set; }
        public string OfficeName { get; set; }
    }
}
