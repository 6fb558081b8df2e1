/*
 * Field numbers for the query request row. They differ from the reply's numbers for the same data;
 * for example, member id is 2 here but 3 in MemberBankRelationQueryResponseTag, so the two classes
 * cannot be swapped.
 */
namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    public class MemberBankRelationQueryRequestTag
    {
        public const string BANK_ID = "1";
        public const string MEMBER_ID = "2";
        public const string BANK_MEMBER_ID = "3";
        public const string TO_ACCOUNT_NAME = "4";
        public const string TO_ACCOUNT = "5";
        public const string TO_CLIENT_ID = "6";
        public const string START = "7";
        public const string LIMIT = "8";
        public const string EXTENT_1 = "14";
        public const string EXTENT_2 = "15";
        public const string EXTENT_3 = "16";
        public const string EXTENT_4 = "17";
        public const string EXTENT_5 = "18";
        public const string EXTENT_6 = "19";
    }
}
