/*
 * Declares seven string constants that name clearing-member request codes; the values run from 451
 * to 455, then 522 and 524.
 */
namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    public class ClearingMemberRequestType
    {

        public const string MEMBER_ADD         = "451";

        public const string MEMBER_QUERY_BY_RANGE = "452";

        public const string MEMBER_QUERY_BY_ID  = "453";

        public const string MEMBER_EDIT        = "454";

        public const string MEMBER_LEVEL_QUERY = "455";

        public const string MEMBER_TREE_QUERY = "522";

        public const string MEMBER_QUERY_BY_TRADEID = "524";
    }
}
