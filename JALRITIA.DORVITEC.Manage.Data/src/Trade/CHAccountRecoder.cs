/*
 * Queries account fund records for a member and day range and turns the reply into a paged list.
 * Request.Query sends message type "422" on the active market with only the non-empty filters plus
 * the paging start and limit. When the header response code is 0, Response.Convert reads paging
 * from "102" to "104" and one CHAccountRecoderInfo per child row of group "110"; otherwise it
 * returns null.
 */
using System;
using JALRITIA.Net;
using System.Collections.Generic;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Trade
{
    public static class CHAccountRecoder
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(CHAccountRecoder));

        //应答结果集
        public class CHAccountRecoderInfo
        {
            //交易日
            public string OpenDay { get; set; }
            //账户编码
            public string MemberId { get; set; }
            //账户名称
            public string MemberName { get; set; }
            //资金金额（单位：分）
            public long Fund { get; set; }
            //操作时间
            public DateTime? OperateTime { get; set; }
        }

        /// <summary>
        /// 查询请求
        /// </summary>
        public static class Request
        {
            //请求
            public static Message Query(string memberId, string type,
                string startOpenDay, string endOpenDay, int start, int limit)
            {
                Message req = Packet.CreateRequestMessage(MessageType.QUERY, RuntimeValues.ActiveMarketId);
                DataRow row = req.NewRow();
                // Empty filters are omitted entirely, so passing null for every string sends a
                // query with paging alone.
                if (!string.IsNullOrEmpty(memberId))
                {
                    row.SetString("1", memberId);
                }
                if (!string.IsNullOrEmpty(type))
                {
                    row.SetString("2", type);
                }
                if (!string.IsNullOrEmpty(startOpenDay))
                {
                    row.SetString("3", startOpenDay);
                }
                if (!string.IsNullOrEmpty(endOpenDay))
                {
                    row.SetString("4", endOpenDay);
                }
                // Start and limit are always sent, even when zero.
                row.SetInt("100", start);
                row.SetInt("101", limit);
                logger.Debug(req.ToString());
                return req;
            }
        }

        /// <summary>
        /// 查询应答
        /// </summary>
        public class Response : MessageConverter
        {
            public object Convert(Message message)
            {
                logger.Debug(message.ToString());
                PageResult<CHAccountRecoderInfo> result = null;
                List<CHAccountRecoderInfo> infos = null;
                // Any non-zero response code, or a message without rows, returns null rather than
                // an empty page.
                if (message.Header.GetInt(Packet.RESPONSE_CODE) == 0)
                {
                    // The list is recreated for each row and result is overwritten, so only the
                    // last row's records and totals survive.
                    foreach (DataRow row in message)
                    {
                        int start = row.GetInt("102");
                        int limit = row.GetInt("103");
                        int totalSize = row.GetInt("104");
                        infos = new List<CHAccountRecoderInfo>();
                        // Records come from group "110"; when it is missing, the page holds an
                        // empty list with the reply's totals.
                        DataGroup group = row.GetGroup("110");
                        if (group != null)
                        {
                            foreach (DataRow childRow in group)
                            {
                                // OperateTime is converted with GetDate only when field "5" is
                                // present and stays null otherwise; Fund keeps the raw integer in
                                // fen, so 12345 means 123.45.
                                infos.Add(
                                    new CHAccountRecoderInfo
                                    {
                                        OpenDay = childRow.GetString("1"),
                                        MemberId = childRow.GetString("2"),
                                        MemberName = childRow.GetString("3"),
                                        Fund = childRow.GetLong("4"),
                                        OperateTime = childRow["5"] != null ? (DateTime?)childRow.GetDate("5") : null
                                    });
                            }
                        }
                        result = new PageResult<CHAccountRecoderInfo>(start, limit, totalSize, infos);
                    }
                }
                return result;
            }
        }

        //消息类型
        public static class MessageType
        {
            //普通查询
            public const string QUERY = "422";
        }
    }
}
