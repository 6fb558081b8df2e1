/*
 * String flag values: "2" includes sub members and "1" excludes them.
 */
namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Market
{
    public class QueryConstants
    {
        public const string INCLUDE_SUB_MEMBER = "2";
        public const string EXCLUDE_SUB_MEMBER = "1";

    }
}
