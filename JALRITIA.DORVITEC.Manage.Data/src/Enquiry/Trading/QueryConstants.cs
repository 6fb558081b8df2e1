/*
 * String codes for sub-member inclusion: "2" to include, "1" to exclude.
 */
namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading {
    public class QueryConstants {
        public const string INCLUDE_SUB_MEMBER = "2";
        public const string EXCLUDE_SUB_MEMBER = "1";

    }
}
