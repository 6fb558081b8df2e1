/*
 * Request type codes: "498" edits a member bank relation and "499" queries one.
 */
namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    public class MemberBankRelationType
    {
        public const string EDIT = "498";
        public const string QUERY = "499";
    }
}
