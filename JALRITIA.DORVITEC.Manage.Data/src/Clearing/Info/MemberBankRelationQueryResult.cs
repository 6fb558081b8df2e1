/*
 * One bank relation from the query reply, together with the paging values of the page it arrived
 * in. MemberBankRelationQueryResponse fills every property and copies Start, Limit and TotalSize
 * from the enclosing reply row, so all results from one page share those values.
 */
using System;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    public class MemberBankRelationQueryResult
    {
        /// <summary>
        /// Start and Limit are read from reply fields 52 and 53, not copied from the
        /// MemberBankRelationQuery that was sent.
        /// </summary>
        public int Start
        {
            get;
            set;
        }

        public int Limit
        {
            get;
            set;
        }

        public int TotalSize
        {
            get;
            set;
        }

        /// <summary>
        /// Null when the reply row had an absent or empty bank id. In the same way, SignTime and
        /// UnSignTime stay null when their fields are empty.
        /// </summary>
        public long? BankId
        {
            get;
            set;
        }

        public string BankName
        {
            get;
            set;
        }

        public string MemberId
        {
            get;
            set;
        }

        public string MemberName
        {
            get;
            set;
        }

        public string BankMemberId
        {
            get;
            set;
        }

        public string ToAccountName
        {
            get;
            set;
        }

        public string ToAccount
        {
            get;
            set;
        }

        public string ToClientId
        {
            get;
            set;
        }

        public DateTime? SignTime
        {
            get;
            set;
        }

        public string SignFrom
        {
            get;
            set;
        }

        public DateTime? UnSignTime
        {
            get;
            set;
        }

        public string UnSignFrom
        {
            get;
            set;
        }

        public string Password
        {
            get;
            set;
        }

        public string Extent1
        {
            get;
            set;
        }

        public string Extent2
        {
            get;
            set;
        }

        public string Extent3
        {
            get;
            set;
        }

        public string Extent4
        {
            get;
            set;
        }

        public string Extent5
        {
            get;
            set;
        }

        public string Extent6
        {
            get;
            set;
        }
    }
}
