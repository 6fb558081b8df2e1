/*
 * Field numbers for the single row of the edit request.
 */
namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    public class MemberBankRelationEditRequestTag
    {
        public const string MEMBER_ID = "1";
        public const string BANK_MEMBER_ID = "2";
        public const string TO_ACCOUNT_NAME = "3";
        public const string TO_ACCOUNT = "4";
        public const string TO_CLIENT_ID = "5";
        /// <summary>
        /// The numbers jump from 5 to 13 here, so the password and the extents use the same numbers
        /// as in the query reply.
        /// </summary>
        public const string TO_PASSWORD = "13";
        public const string EXTENT_1 = "14";
        public const string EXTENT_2 = "15";
        public const string EXTENT_3 = "16";
        public const string EXTENT_4 = "17";
        public const string EXTENT_5 = "18";
        public const string EXTENT_6 = "19";
    }
}
