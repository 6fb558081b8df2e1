/*
 * Field numbers for the query reply.
 */
namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    public class MemberBankRelationQueryResponseTag
    {
        /// <summary>
        /// Numbers 1 to 19 are read from each nested relation row.
        /// </summary>
        public const string BANK_ID = "1";
        public const string BANK_NAME = "2";
        public const string MEMBER_ID = "3";
        public const string MEMBER_NAME = "4";
        public const string BANK_MEMBER_ID = "5";
        public const string TO_ACCOUNT_NAME = "6";
        public const string TO_ACCOUNT = "7";
        public const string TO_CLIENT_ID = "8";
        public const string SIGN_TIME = "9";
        public const string SIGN_FROM = "10";
        public const string UNSIGN_TIME = "11";
        public const string UNSIGN_FROM = "12";
        public const string TO_PASSWORD = "13";
        public const string EXTENT_1 = "14";
        public const string EXTENT_2 = "15";
        public const string EXTENT_3 = "16";
        public const string EXTENT_4 = "17";
        public const string EXTENT_5 = "18";
        public const string EXTENT_6 = "19";

        /// <summary>
        /// Numbers 51 to 53 are paging values and 54 is the nested group. All four are read from
        /// the enclosing top-level row rather than from the relation rows.
        /// </summary>
        public const string TOTAL_SIZE = "51";
        public const string START = "52";
        public const string LIMIT = "53";
        public const string GROUP = "54";
    }
}
