/*
 * Builds three margin-call request messages for the active market: a member margin-call search
 * (681), a page of one margin call's log entries (682) and a new log entry (683). Each method
 * creates the message, adds one row, writes its fields, logs the message at debug level and
 * returns it unsent.
 */
using System;

using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    /// <summary>
    /// 追加保证金请求定义
    /// </summary>
    public class AskDepositRequest
    {
        public static JALRITIA.Logs.Logger logger = LoggerManager.GetLogger(typeof(AskDepositRequest));
        /// <summary>
        /// 会员追加保证金查询
        /// </summary>
        /// <param name="memberId"></param>
        /// <param name="memberName"></param>
        /// <param name="timeStart"></param>
        /// <param name="timeEnd"></param>
        /// <returns></returns>
        public static Message MemberAskFundQuery(string memberId, string memberName, DateTime? timeStart, DateTime? timeEnd)
        {
            Message query = Packet.CreateRequestMessage("681", RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = query.NewRow();
            // Empty filters are left out of the row rather than sent as empty strings; the time
            // bounds below go in through SetDate, not as yyyyMMdd text.
            if (!string.IsNullOrEmpty(memberId))
            {
                row.SetString("1", memberId);
            }
            if (!string.IsNullOrEmpty(memberName))
            {
                row.SetString("2", memberName);
            }
            if (timeStart != null)
            {
                row.SetDate("3", timeStart.Value);
            }
            if (timeEnd != null)
            {
                row.SetDate("4", timeEnd.Value);
            }
            logger.Debug(query.ToString());
            return query;
        }

        /// <summary>
        /// 会员追加保证金日志查询
        /// </summary>
        /// <param name="reminderId"></param>
        /// <param name="curPosition"></param>
        /// <param name="perPage"></param>
        /// <returns></returns>
        public static Message MemberAskFundLogQuery(long reminderId,int curPosition, int perPage)
        {
            Message query = Packet.CreateRequestMessage("682", RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = query.NewRow();
            // Each setter returns the row, so the reminder id and both paging values go on in one
            // chained call; all three are always written.
            row.SetLong("1", reminderId).SetInt("2", curPosition).SetInt("3", perPage);
            logger.Debug(query.ToString());
            return query;
        }

        /// <summary>
        /// 追加保证金日志添加
        /// </summary>
        /// <param name="reminderId"></param>
        /// <param name="remark"></param>
        /// <returns></returns>
        public static Message AskFundLogAdd(long reminderId, string remark)
        {
            Message query = Packet.CreateRequestMessage("683", RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = query.NewRow();
            // The remark is optional and omitted when empty; the reminder id below is written
            // whatever the remark.
            if (!string.IsNullOrEmpty(remark))
            {
                row.SetString("2", remark);
            }
            row.SetLong("1", reminderId);
            logger.Debug(query.ToString());
            return query;
        }
    }
}
