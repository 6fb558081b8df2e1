/*
 * Builds the risk-control group requests for the active market: query (651), member query (652),
 * add (653), delete (654), edit (655) and member bind/unbind (656). Each method creates the
 * request, fills body rows with tagged fields and logs it before returning; none of them sends it.
 */
using System.Collections.Generic;
using JALRITIA.Net;
using JALRITIA.Utils;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    /// <summary>
    /// 风控组信息请求包
    /// </summary>
    public class RiskGroupInfoRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(RiskGroupInfoRequest));

        /// <summary>
        /// 用于查询风控组信息的请求包
        /// </summary>
        /// <param name="name">风控组名称，如果为空，则不按组名称查询</param>
        /// <returns>包括用于查询的信息</returns>
        public static Message GroupQuery(string name = null)
        {
            Message msg = Packet.CreateRequestMessage("651", RuntimeValues.ActiveMarketId);
            
            // With no name the message has no body row, so no name filter is sent.
            if (!string.IsNullOrEmpty(name))
            {
                DataRow row = msg.NewRow();
                row.SetString("1", name);
            }
            logger.Debug("风控组查询请求包" + msg);

            return msg;
        }

        /// <summary>
        /// 增加风控组请求包
        /// </summary>
        /// <param name="name">待增加风控组名称</param>
        /// <param name="remark">_风控组备注</param>
        /// <returns>请求包</returns>
        public static Message GroupAdd(string name, string remark)
        {
            Message msg = Packet.CreateRequestMessage("653", RuntimeValues.ActiveMarketId);
            DataRow row = msg.NewRow();
            // The name is always written, even if null or empty; only the remark is optional.
            row.SetString("1", name);
            if (!string.IsNullOrEmpty(remark))
            {
                row.SetString("2", remark);
            }
            logger.Debug("风控组增加请求包" + msg);

            return msg;
        }

        /// <summary>
        /// 删除风控组请求包
        /// </summary>
        /// <param name="GroupIds">待删除风控组ID</param>
        /// <returns>请求包</returns>
        public static Message GroupDelete(List<long> GroupIds)
        {
            Message msg = Packet.CreateRequestMessage("654", RuntimeValues.ActiveMarketId);
            // Each ID gets its own body row, with the ID under tag 1. An empty list gives a
            // message with no rows, and a null list throws when enumerated.
            foreach (long item in GroupIds)
            {
                DataRow row = msg.NewRow();
                row.SetLong("1", item);

            }
            logger.Debug("风控组删除请求包" + msg.ToString());
            return msg;
        }

        /// <summary>
        /// 风控组修改请求包
        /// </summary>
        /// <param name="groupId">待修改风控组Id</param>
        /// <param name="GroupName">修改后风控组名称</param>
        /// <param name="GroupRemark">修改后风控组备注</param>
        /// <returns>请求包</returns>
        public static Message GroupEdit(long groupId, string GroupName, string GroupRemark)
        {
            Message msg = Packet.CreateRequestMessage("655", RuntimeValues.ActiveMarketId);
            DataRow row = msg.NewRow();
            row.SetLong("1", groupId).SetString("2", GroupName);
            // A missing remark is sent as an empty string rather than omitted, so tag 3 is always
            // present in an edit.
            if (string.IsNullOrEmpty(GroupRemark))
            {
                GroupRemark = "";
            }
                row.SetString("3", GroupRemark);
          
            logger.Debug("风控组修改请求包" + msg);

            return msg;
        }

        /// <summary>
        /// 风控组查看会员组成员情况包
        /// </summary>
        /// <param name="groupId">待查询风控组ID</param>
        /// <param name="type">查询会员类型</param>
        /// <param name="curPosition">当前显示未分页位置</param>
        /// <param name="perPage">未分页一页数目</param>
        /// <param name="name">可选，查询会员名称</param>
        /// <param name="id">可选，查询会员代码</param>
        /// <returns>未填充会员信息的请求包</returns>
        public static Message GroupMemberQuery(long groupId, bool? type, int curPosition, int perPage, string name, string id)       
        {
            Message msg = Packet.CreateRequestMessage("652", RuntimeValues.ActiveMarketId);
            DataRow row = msg.NewRow();
            // Tags are set out of numeric order. Only tags 1, 3 and 4 are always sent; the member
            // type (2), member ID (5) and member name (6) appear only when given.
            if(type!=null)
            {
                row.SetBool("2", (bool)type);
            }
            if (!string.IsNullOrEmpty(name))
            {
                row.SetString("6", name);
            }
            if(!string.IsNullOrEmpty(id))
            {
                row.SetString("5", id);
            }
            
            // These three fields are written last but on the same row, for example group 7,
            // position 0 and page size 20.
            row.SetLong("1", groupId).SetInt("3", curPosition).SetInt("4", perPage);
            logger.Debug("风控组与会员关系查询请求包" + msg);

            return msg;
        }

        /// <summary>
        /// 风控组与会员绑定解绑请求包
        /// </summary>
        /// <param name="list">待绑定解绑信息列表</param>
        /// <returns>请求包信息</returns>
        public static Message GroupMemberBindUn(List<BindUnInfo> list)
        {
            Message msg = Packet.CreateRequestMessage("656", RuntimeValues.ActiveMarketId);
            DataRow row;

            // Each BindUnInfo becomes its own row, with group ID under tag 1, member ID under tag
            // 2 and operate type under tag 3, so several pairs can be bound or unbound in one
            // request.
            foreach (BindUnInfo item in list)
            {
                row = msg.NewRow();
                row.SetString("2", item.MemberId).SetLong("1", item.GroupId).SetInt("3", item.OperateType);
               
            }

            logger.Debug("风控组与会员绑定解绑请求包" + msg);

            return msg;
        }
    }
}
