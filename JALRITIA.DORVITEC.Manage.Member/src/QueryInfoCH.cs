/*
 * Plain data holder for a member id, name and status.
 */
namespace JALRITIA.DORVITEC.Manage.Member
{
    class QueryInfoCH
    {
        public  string memberIdCH = string.Empty;
        public string memberNameCH = string.Empty;
        /// <summary>
        /// Nullable, but starts as true rather than null.
        /// </summary>
        public bool? status = true;
    }
}
