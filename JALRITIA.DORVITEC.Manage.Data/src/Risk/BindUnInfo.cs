using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    /// <summary>
    /// 会员与风控组绑定解绑操作参数封装类
    /// </summary>
    public class BindUnInfo
    {
        /// <summary>
        /// 组ID
        /// </summary>
        public long GroupId
        {
            get;
            private set;
        }

        /// <summary>
        /// 操作类型
        /// </summary>
        public int OperateType
        {
            get;
            private set;
        }

        /// <summary>
        /// 会员ID
        /// </summary>
        public string MemberId
        {
            get;
            private set;
        }

        /// <summary>
        /// 风控组管理构造函数
        /// </summary>
        /// <param name="id">组ID</param>
        /// <param name="type">操作类型</param>
        /// <param name="memberId">会员ID</param>
        public BindUnInfo(long id, int type, string memberId)
        {
            // Values are fixed at construction and the setters are private. Each instance
            // describes one bind or unbind of a member to a group, consumed by GroupMemberBindUn.
            GroupId = id;
            OperateType = type;
            MemberId = memberId;
        }
    }
}
