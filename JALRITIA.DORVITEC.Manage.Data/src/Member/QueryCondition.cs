/*
 * Holds the filters and paging values for a member query, which QueryWChartMemberRequest copies
 * into a request row.
 */
using System;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class QueryCondition
    {
        public string MemberId { get; set; }

        public string FullName { get; set; }

        public string Status { get; set; }
        public DateTime? DateStart { get; set; }
        public DateTime? DateEnd { get; set; }
        public int Start { get; set; }

        public int Limit { get; set; }

    }
}
