/*
 * Filter and paging input for MemberBankRelationRequest.Query. A null BankId, or a null or empty
 * string, is left out of the request. Start and Limit are always sent, so if they are never set
 * they go out as 0 and 0.
 */
namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    public class MemberBankRelationQuery
    {
        /// <summary>
        /// Nullable so that having no bank filter can be told apart from a bank id of 0.
        /// </summary>
        public long? BankId
        {
            get;
            set;
        }

        public string MemberId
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
