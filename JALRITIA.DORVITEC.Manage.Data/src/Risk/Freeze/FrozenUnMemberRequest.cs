/*
 * Builds the request messages for the freeze screens on the active market: a paged organization
 * search (672), a paged member search (673) and a freeze-state change (883) for one organization
 * or member. Each method adds one row, writes optional filters only when they are given, logs the
 * message and returns it for the caller to send.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.DORVITEC.Manage.Data;

using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Freeze
{
    /// <summary>
    /// 冻结机构查询请求定义
    /// </summary>
    public class FrozenUnMemberRequest
    {
        public static JALRITIA.Logs.Logger logger = LoggerManager.GetLogger(typeof(FrozenUnMemberRequest));

        /// <summary>
        /// 机构查询
        /// </summary>
        /// <param name="operatorId"></param>
        /// <param name="operatorName"></param>
        /// <param name="curPosition"></param>
        /// <param name="perPage"></param>
        /// <returns></returns>
        public static Message OperatorQuery(long? operatorId,string operatorName, int curPosition, int perPage)
        {
            Message request = Packet.CreateRequestMessage("672", RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = request.NewRow();
            if (operatorId != null)
            {
                // The cast unwraps the nullable id, which the check above has shown to have a
                // value.
                row.SetLong("1", (long)operatorId);
            }
            if (!string.IsNullOrEmpty(operatorName))
            {
                row.SetString("2", operatorName);
            }
            // Paging values are written unconditionally, even when both filters were left out.
            row.SetInt("3", curPosition).SetInt("4", perPage);
            logger.Debug(request.ToString());
            return request;
        }

        /// <summary>
        /// 会员查询
        /// </summary>
        /// <param name="memberId"></param>
        /// <param name="memberName"></param>
        /// <param name="curPosition"></param>
        /// <param name="perPage"></param>
        /// <returns></returns>
        public static Message MemberQuery(string memberId, string memberName, int curPosition, int perPage)
        {
            Message request = Packet.CreateRequestMessage("673", RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = request.NewRow();
            if (!string.IsNullOrEmpty(memberId))
            {
                row.SetString("1", memberId);
            }
            if (!string.IsNullOrEmpty(memberName))
            {
                row.SetString("2", memberName);
            }
            row.SetInt("3", curPosition).SetInt("4", perPage);
            logger.Debug(request.ToString());
            return request;
        }


        /// <summary>
        /// 冻结机构
        /// </summary>
        /// <param name="Id">机构,会员Id</param>
        /// <param name="memberType">true:机构,false:会员</param>
        /// <returns></returns>
        public static Message FrozenUnMember(string Id,string remark, bool operateType, bool memberType)
        {
            // Unlike the two searches, this request carries no paging values.
            Message request = Packet.CreateRequestMessage("883", RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = request.NewRow();
            if (!string.IsNullOrEmpty(remark))
            {
                row.SetString("2", remark);
            }
            // Id and both flags are always written, unlike the optional remark above; per the
            // parameter docs, memberType true targets an organization and false a member.
            row.SetString("1", Id).SetBool("3", operateType).SetBool("4", memberType);
            logger.Debug(request.ToString());
            return request;
        }
    }
}
