/*
 * Static builders for clearing request messages: fund, wreceipt and position queries by member,
 * the replacement log query, the replacement itself, and the clearing member name lookup. Each
 * method creates a request for a fixed message number and for the market in
 * RuntimeValues.ActiveMarketId at call time. It then fills one data row with the conditions, logs
 * the message at debug level and returns it without sending. Nothing is cached, so every call
 * yields a new message.
 */
using System;
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt
{
    /// <summary>
    /// 置换网络请求包构建工具类
    /// </summary>
    public class WreceiptReplaceRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(WreceiptReplaceRequest));
        /// <summary>
        /// 构建会员资金信息查询请求包
        /// </summary>
        /// <returns></returns>
        public static Message MemberFundQuery(string memberId)
        {
            //根据消息编号和市场编号返回一个请求包结构对象
            Message RequestMessage = Packet.CreateRequestMessage("608", RuntimeValues.ActiveMarketId);

            //返回一个数据行结构,设置查询条件值
            var row = RequestMessage.NewRow();
            // The member ID goes under tag "1"; no null or empty check is made here.
            row.SetString("1", memberId);

            logger.Debug("会员资金查询请求包:" + RequestMessage.ToString());
            return RequestMessage;
        }
        /// <summary>
        /// 构建会员仓单信息查询请求包
        /// </summary>
        /// <param name="contractId"></param>
        /// <param name="memberId"></param>
        /// <returns></returns>
        public static Message MemberWreceiptQuery(string contractId,string memberId)
        {
            Message RequestMessage = Packet.CreateRequestMessage("609", RuntimeValues.ActiveMarketId);

            var row = RequestMessage.NewRow();
            // Tag "1" stays the member ID across these requests, with the contract under "2".
            row.SetString("2", contractId).SetString("1", memberId);

            logger.Debug("会员仓单查询请求包:" + RequestMessage.ToString());
            return RequestMessage;
        }
        /// <summary>
        /// 构建会员持仓信息查询请求包
        /// </summary>
        /// <param name="contractId"></param>
        /// <param name="memberId"></param>
        /// <returns></returns>
        public static Message MemberPositionQuery(string contractId, string memberId)
        {
            Message RequestMessage = Packet.CreateRequestMessage("610", RuntimeValues.ActiveMarketId);

            var row = RequestMessage.NewRow();
            row.SetString("2", contractId).SetString("1", memberId);

            logger.Debug("会员持仓查询请求包:" + RequestMessage.ToString());
            return RequestMessage;
        }
        /// <summary>
        /// 置换记录查询请求包
        /// </summary>
        /// <param name="timeStart"></param>
        /// <param name="timeEnd"></param>
        /// <param name="curPosition"></param>
        /// <param name="perPage"></param>
        /// <returns></returns>
        public static Message ReplaceLogQuery(DateTime? timeStart, DateTime? timeEnd, int curPosition, int perPage)
        {
            Message RequestMessage = Packet.CreateRequestMessage("611", RuntimeValues.ActiveMarketId);

            var row = RequestMessage.NewRow();
            // Either date bound may be omitted: a null bound leaves its tag unset instead of
            // writing a default date.
            if (timeStart != null)
                row.SetDate("1", timeStart.Value);
            if (timeEnd != null)
                row.SetDate("2", timeEnd.Value);
            // The paging values under "3" and "4" are always written, even when both dates are
            // absent.
            row.SetInt("3", curPosition).SetInt("4", perPage);

            logger.Debug("置换记录查询请求包:" + RequestMessage.ToString());
            return RequestMessage;
        }
        /// <summary>
        /// 资金仓单置换请求包
        /// </summary>
        /// <param name="memberId"></param>
        /// <param name="type"></param>
        /// <param name="contractId"></param>
        /// <param name="num"></param>
        /// <param name="remark"></param>
        /// <returns></returns>
        public static Message Repalce(string memberId, bool type, string contractId, long num, string remark)
        {
            Message RequestMessage = Packet.CreateRequestMessage("862", RuntimeValues.ActiveMarketId);

            var row = RequestMessage.NewRow();
            // The remark under tag "5" is written only when it has text, so null and an empty
            // string both leave the tag out.
            if (!string.IsNullOrEmpty(remark))
                row.SetString("5", remark);
            // The bool type goes under "2" and num, as a long, under "4"; member and contract keep
            // tags "1" and "3".
            row.SetString("1", memberId).SetBool("2", type).
                SetString("3", contractId).SetLong("4", num);

            logger.Debug("置换请求包:" + RequestMessage.ToString());
            return RequestMessage;
        }
        /// <summary>
        /// 结算会员户名查询请求包
        /// </summary>
        /// <param name="memberId"></param>
        /// <returns></returns>
        public static Message ClearingNameRequest(string memberId)
        {
            // Uses message number "622" with the same one-row layout as MemberFundQuery: the
            // member ID under "1".
            Message RequestMessage = Packet.CreateRequestMessage("622", RuntimeValues.ActiveMarketId);

            var row = RequestMessage.NewRow();
            row.SetString("1", memberId);

            logger.Debug("结算会员名称请求包:" + RequestMessage.ToString());
            return RequestMessage;
        }
    }
}
