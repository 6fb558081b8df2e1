/*
 * Read-only group/member pair for bind and unbind requests; GroupId stays text and is parsed into
 * a number when the request is built.
 */
namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class MemberGroupBindUnInfo
    {
        public string GroupId { get; private set; }
        public string MemberId { get; private set; }

        public MemberGroupBindUnInfo(string id, string memberId)
        {
            this.GroupId = id;
            this.MemberId = memberId;
        }
    }
}
