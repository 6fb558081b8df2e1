/*
 * Builds the member trade query for the active market as message type 696 with a single body row.
 * Each filter is written under its own tag only when supplied, so omitted criteria are simply
 * absent from the row. The paging values are always sent.
 */
using System;
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Query
{
    /// <summary>
    /// 构造会员成交查询请求
    /// </summary>
    public class MemberTradeRequest
    {
        /// <summary>
        /// 构造会员成交查询请求,封装查询条件
        /// </summary>
        /// <param name="contractId">合约ID</param>
        /// <param name="memberId">会员ID</param>
        /// <param name="o_memberId">交易席位号</param>
        /// <param name="tradeType">交易类型</param>
        /// <param name="orderWay">委托类型</param>
        /// <param name="buySell">买卖方向</param>
        /// <param name="timeStart">交易起始时间</param>
        /// <param name="timeEnd">交易结束时间</param>
        /// <param name="priceLow">成交价格下限</param>
        /// <param name="priceUp">成交价格上限</param>
        /// <param name="dealNumLow">成交数量下限</param>
        /// <param name="dealNumUp">成交数量上限</param>
        /// <param name="curPosition">当前页位置</param>
        /// <param name="perPage">每页显示条目数</param>
        /// <returns>消息包</returns>
        public static Message MemberTradeQuery(string contractId, string memberId, string o_memberId, string tradeType, string orderWay, bool? buySell, DateTime? timeStart, DateTime? timeEnd, long? priceLow, long? priceUp, long? dealNumLow, long? dealNumUp, int curPosition, int perPage)
        {
            Message msg = Packet.CreateRequestMessage("696", RuntimeValues.ActiveMarketId);
            DataRow row = msg.NewRow();

            // Null and empty strings both count as no filter for tags 1 to 5.
            if (!string.IsNullOrEmpty(contractId))
            {
                row.SetString("1", contractId);
            }

            if (!string.IsNullOrEmpty(memberId))
            {
                row.SetString("2", memberId);
            }

            if (!string.IsNullOrEmpty(o_memberId))
            {
                row.SetString("3", o_memberId);
            }

            if (!string.IsNullOrEmpty(tradeType))
            {
                row.SetString("4", tradeType);
            }

            if (!string.IsNullOrEmpty(orderWay))
            {
                row.SetString("5", orderWay);
            }

            // A null direction omits tag 6 entirely; only a set value, true or false, is written.
            if (buySell.HasValue)
            {
                row.SetBool("6", buySell.Value);
            }

            // The start and end times go in tags 7 and 8 independently, so a one-sided range such
            // as only a start time can be sent.
            if (timeStart.HasValue)
            {
                row.SetDate("7", timeStart.Value);
            }

            if (timeEnd.HasValue)
            {
                row.SetDate("8", timeEnd.Value);
            }

            // Price bounds (tags 9 and 10) and quantity bounds (tags 11 and 12) are likewise
            // independent longs, each sent as given on its own.
            if (priceLow.HasValue)
            {
                row.SetLong("9", priceLow.Value);
            }

            if (priceUp.HasValue)
            {
                row.SetLong("10", priceUp.Value);
            }

            if (dealNumLow.HasValue)
            {
                row.SetLong("11", dealNumLow.Value);
            }

            if (dealNumUp.HasValue)
            {
                row.SetLong("12", dealNumUp.Value);
            }

            // Paging is always present. For example, curPosition 20 and perPage 10 write 20 under
            // tag 13 and 10 under tag 14.
            row.SetInt("13", curPosition).SetInt("14", perPage);
            logger.Debug(msg.ToString());
            return msg;
        }

        /// <summary>
        /// 获取日志对象
        /// </summary>
        public static Logger logger = LoggerManager.GetLogger(typeof(MemberTradeRequest));
    }
}
