/*
 * Input for editing a member's bank relation. MemberBankRelationRequest.Edit writes every property
 * into a type "498" request under the numbers in MemberBankRelationEditRequestTag, including
 * properties left null.
 */
namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    public class MemberBankRelationEdit
    {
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

        /// <summary>
        /// Sent under tag 13, the same number the query reply uses for the stored password.
        /// </summary>
        public string Password
        {
            get;
            set;
        }

        /// <summary>
        /// Extent1 to Extent6 go out as tags 14 to 19.
        /// </summary>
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
