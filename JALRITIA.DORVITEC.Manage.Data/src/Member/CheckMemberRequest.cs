/*
 * Builds the request messages for reviewing member registrations on the active market. Check sends
 * a review decision (type 334), ApplyID asks for a member code to be allocated (type 335), and
 * QueryCheckMember pages through registrations (type 333). Each method only builds and logs its
 * message and then returns it unsent.
 */
using System;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class CheckMemberRequest
    {
        public static Message Check(string name, string id, int status)
        {
            Message message = Packet.CreateRequestMessage("334", RuntimeValues.ActiveMarketId);
            DataRow row = message.NewRow();
            // Name and status are always set, and the id under key 2 is added only when it is
            // non-empty, so a review without an id sends just keys 1 and 3.
            row.SetString("1", name).
                SetInt("3", status);
            if (!string.IsNullOrEmpty(id))
            {
                row.SetString("2", id);
            }

            logger.Debug("审核注册会员请求包:" + message.ToString());
            return message;
        }

        public static Message ApplyID()
        {
            // No row is added, so this request carries only its header.
            Message message = Packet.CreateRequestMessage("335", RuntimeValues.ActiveMarketId);
            logger.Debug("自动分配会员编码请求包:" + message.ToString());
            return message;
        }

        public static Message QueryCheckMember(DateTime? start,
            DateTime? end, int? status, string registername, string memberid, int type,int curposition, int perpage)
        {
            Message message = Packet.CreateRequestMessage("333", RuntimeValues.ActiveMarketId);
            DataRow row = message.NewRow();
            if (!string.IsNullOrEmpty(registername))
            {
                row.SetString("4", registername);
            }
            if (!string.IsNullOrEmpty(memberid))
            {
                row.SetString("5", memberid);
            }
            // The nullable date and status filters are sent only when they have a value, while
            // type, position and page size are always sent.
            if (start != null)
            {
                row.SetDate("1", (DateTime)start);
            }
            if (end != null)
            {
                row.SetDate("2", (DateTime)end);
            }
            if (status != null)
            {
                row.SetInt("3", (int)status);
            }
            row.SetInt("6", type);
            row.SetInt("100", curposition).
                SetInt("101", perpage);

            logger.Debug("查询待审核会员请求包:" + message.ToString());
            return message;

        }
        public static Logger logger = LoggerManager.GetLogger(typeof(CheckMemberRequest));
    }
}
