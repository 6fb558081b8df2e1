/*
 * Data holders for member deposit limits: one member's figures from a reply, and the filter and
 * paging conditions for requesting them.
 */
using System;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class MemberDepositLimit
    {
        public string MemberId { get; set; }

        public string FullNmae { get; set; }

        public Int64? FundTotal { get; set; }

        public Int64? FundLeft { get; set; }

        public Int64? Fund { get; set; }
    }

    /// <summary>
    /// Start and Limit are always sent; the two nullable fund bounds only when set.
    /// </summary>
    public class LimitQueryCondition
    {
        public string MemberId { get; set; }

        public string FullName { get; set; }

        public int Start { get; set; }

        public int Limit { get; set; }

        public Int64? MinFundTotal { get; set; }

        public Int64? MaxFundTotal { get; set; }
    }
}
