/*
 * Builds outgoing delivery-matching request messages. Each static method creates a message for the
 * active market with Packet.CreateRequestMessage, fills rows with literal field keys, logs the
 * message at debug level and returns it; none of them sends it. MatchQuery and Match each fill one
 * top-level row, while Cancle adds one row per id. All three share the static logger.
 */
using System;
using System.Collections.Generic;
using JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement
{
    public class DeliveryMatch
    {
        /// <summary>
        ///   配对查询
        /// </summary>
        /// <param name="contractId">仓单合同编号</param>
        /// <param name="goodId">卡号或通知单</param>
        /// <param name="status">状态</param>
        /// <param name="cur">cur</param>
        /// <param name="perpage">页</param>
        public static Message MatchQuery(
            string contractId, string goodId, string status, int cur, int perpage,
            string buyId, string sellId, DateTime? timestart, DateTime? timeend)
        {
            // Each filter is written only when it is non-empty or has a value, so a missing filter
            // leaves its key out of the row instead of sending an empty field. Keys are set by
            // name, so setting "5" first does not affect layout.
            Message requestMessage = Packet.CreateRequestMessage("1121", RuntimeValues.ActiveMarketId);
            DataRow row = requestMessage.NewRow();

            if (!string.IsNullOrEmpty(status))
            {
                row.SetString("5", status);
            }
            if (!string.IsNullOrEmpty(contractId))
            {
                row.SetString("1", contractId);

            }
            if (!string.IsNullOrEmpty(goodId))
            {
                row.SetString("2", goodId);
            }
            if (!string.IsNullOrEmpty(buyId))
            {
                row.SetString("6", buyId);
            }
            if (!string.IsNullOrEmpty(sellId))
            {
                row.SetString("7", sellId);
            }
            if (timestart != null)
            {
                row.SetDate("8", timestart.Value);
            }
            if (timeend != null)
            {
                row.SetDate("9", timeend.Value);
            }
            // Paging is always written, even when cur or perpage is zero.
            row.SetInt("3", cur).SetInt("4", perpage);

            logger.Debug("交收匹配查询请求包" + requestMessage.ToString());

            return requestMessage;
        }

        /// <summary>
        ///  匹配确认
        /// </summary>
        public static Message Match(
            string contractId, long matchNum, double realNum, long price, string priceType,
            long agio, string buyId, string buyRate, bool buyRatio,
            string sellId, string sellRate, bool sellRatio, string remark,
            List<Clearing.Delivery.DeliveryMatchRequest.GoodMatchInfo> goodsInfo, string matchId
            )
        {
            Message requestMessage = Packet.CreateRequestMessage("1122", RuntimeValues.ActiveMarketId);

            // The cargo group is filled before the top row so it can be attached under "14". Each
            // goodsInfo item adds one row with ID, MatchNum and RealNum under "1" to "3". An empty
            // list attaches an empty group, and a null list throws in the foreach.
            DataGroup matchGroup=new DataGroup();
            foreach (var item in goodsInfo)
            {
                DataRow matchRow = matchGroup.NewRow();
                matchRow.SetString("1", item.ID).SetLong("2", item.MatchNum).SetDouble("3", item.RealNum);
            }

            DataRow row = requestMessage.NewRow();
            // Every argument is written unconditionally in one chain, and matchId goes under "99",
            // outside the "1" to "14" sequence.
            row
                .SetString("1",contractId)
                .SetLong("2",matchNum)
                .SetDouble("3",realNum)
                .SetLong("4",price)
                .SetString("5",priceType)
                .SetLong("6",agio)
                .SetString("7",buyId)
                .SetString("8",buyRate)
                .SetBool("9",buyRatio)
                .SetString("10",sellId)
                .SetString("11",sellRate)
                .SetBool("12",sellRatio)
                .SetString("13",remark)
                .SetString("99",matchId)
                .SetGroup("14",matchGroup)
                ;

            logger.Debug("匹配确认请求包" + requestMessage.ToString());

            return requestMessage;
        }
        /// <summary>
        ///  应邀撤销请求
        /// </summary>
        public static Message Cancle(List<long> ids)
        {
            // Each id becomes its own top-level row keyed "1". Three ids give three rows,
            // duplicates give duplicate rows, and an empty list gives a message with no rows.
            Message requestMessage = Packet.CreateRequestMessage("1124", RuntimeValues.ActiveMarketId);

            foreach (var id in ids)
            {
                DataRow row = requestMessage.NewRow();
                row.SetLong("1", id);
            }

            logger.Debug("应邀撤销请求包" + requestMessage.ToString());

            return requestMessage;

        }

        static private Logger logger = LoggerManager.GetLogger(typeof(DeliveryMatch));
    }
}
