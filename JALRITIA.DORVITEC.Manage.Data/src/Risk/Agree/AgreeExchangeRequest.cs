/*
 * Builds two requests for the active market: a negotiated trade between a buyer and a seller
 * (879), and a paged query of the history of such trades (709). In the trade request, the buyer's
 * fields sit at keys 7 to 16 and the seller's at 17 to 26, with each seller key ten above its
 * buyer counterpart. Required values go in one chained call, and optional ones are added
 * afterwards only when present. Both methods only build and log the message.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using System;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Agree
{
    public class AgreeExchangeRequest
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(AgreeExchangeRequest));

        /// <summary>
        /// 协商成交
        /// </summary>
        public static JALRITIA.Net.Message AgreeExchangePosition(string contractId,
               string goodId,
               float taxFee,
               string curId,
               long price,
               long num,
               string buyId,
               bool buyOpen,
               long buydepositNum,
               long? buywreceiptNum,
               string buyDetail,
               long? buyDepositRate,
               bool? buyDepositRatio,
               string buyDepositWay,
               long buyPoundageRate,
               bool buyPoundageRatio,
               string sellId,
               bool sellOpen,
               long selldepositNum,
               long? sellwreceiptNum,
               string sellDetail,
               long? sellDepositRate,
               bool? sellDepositRatio,
               string sellDepositWay,
               long sellPoundageRate,
               bool sellPoundageRatio,
               string remark)
        {
            Message request = Packet.CreateRequestMessage(
                "879", RuntimeValues.ActiveMarketId);

            DataRow row = request.NewRow();
            // The required fields are the trade data at 1 to 6, then, for each side, the member
            // id, open flag, deposit number, and poundage rate and ratio. For example, buyOpen at
            // 8 pairs with sellOpen at 18.
            row.SetString("1", contractId)
                .SetString("2", goodId)
                .SetFloat("3", taxFee)
                .SetString("4", curId)
                .SetLong("5", price)
                .SetLong("6", num)
                .SetString("7", buyId)
                .SetBool("8", buyOpen)
                .SetLong("9", buydepositNum)
                .SetLong("15", buyPoundageRate)
                .SetBool("16", buyPoundageRatio)

                .SetString("17", sellId)
                .SetBool("18", sellOpen)
                .SetLong("19", selldepositNum)

                .SetLong("25", sellPoundageRate)
                .SetBool("26", sellPoundageRatio)
                ;

            // The nullable and string extras are written only when set or non-empty, so keys 10 to
            // 14 and 20 to 24 may be missing from the row.
            if (buywreceiptNum.HasValue)
                row.SetLong("10", buywreceiptNum.Value);
            if (sellwreceiptNum.HasValue)
                row.SetLong("20", sellwreceiptNum.Value);
            if (!string.IsNullOrEmpty(buyDepositWay))
                row.SetString("14", buyDepositWay);
            if (!string.IsNullOrEmpty(sellDepositWay))
                row.SetString("24", sellDepositWay);
            if (!string.IsNullOrEmpty(buyDetail))
                row.SetString("11", buyDetail);
            if (!string.IsNullOrEmpty(sellDetail))
                row.SetString("21", sellDetail);

            // Deposit rate and deposit ratio are checked separately, so either may be sent without
            // the other.
            if (buyDepositRate.HasValue)
                row.SetLong("12", buyDepositRate.Value);
            if (sellDepositRate.HasValue)
                row.SetLong("22", sellDepositRate.Value);
            if (buyDepositRatio.HasValue)
                row.SetBool("13", buyDepositRatio.Value);
            if (sellDepositRatio.HasValue)
                row.SetBool("23", sellDepositRatio.Value);

            // The remark at 27 is the only optional trade field outside both side ranges.
            if(!string.IsNullOrEmpty(remark))
                row.SetString("27", remark);

            logger.Debug(request.ToString());
            return request;
        }

        #region LogQuery
        /// <summary>
        /// 协商成交历史查询
        /// </summary>
        /// <param name="contractId">合同编号</param>
        /// <param name="buyId">买会员编号</param>
        /// <param name="buyNAME">买姓名</param>
        /// <param name="sellId">卖会员编号</param>
        /// <param name="sellName">卖姓名</param>
        /// <param name="timeStart">开始时间</param>
        /// <param name="timeEnd">结束时间</param>
        public static JALRITIA.Net.Message AgreeLogQuery(string contractId, string buyId, string buyNAME,
            string sellId, string sellName, DateTime? timeStart, DateTime? timeEnd, int curPosition, int perPage)
        {
            // The history query uses keys separate from the trade request: filters at 1 to 7, each
            // written only when set.
            Message request = Packet.CreateRequestMessage(
                "709", RuntimeValues.ActiveMarketId);

            DataRow row = request.NewRow();

            if (!string.IsNullOrEmpty(contractId))
                row.SetString("1", contractId);
            if (!string.IsNullOrEmpty(buyId))
                row.SetString("2", buyId);
            if (!string.IsNullOrEmpty(buyNAME))
                row.SetString("3", buyNAME);
            if (!string.IsNullOrEmpty(sellId))
                row.SetString("4", sellId);
            if (!string.IsNullOrEmpty(sellName))
                row.SetString("5", sellName);
            if (timeStart.HasValue)
                row.SetDate("6", timeStart.Value);
            if (timeEnd.HasValue)
                row.SetDate("7", timeEnd.Value);
            // Paging at 8 and 9 is always written, even with no filter, and
            // ExchangeLogQueryResponse reads the reply's own counts back.
            row.SetInt("8", curPosition)
               .SetInt("9", perPage);
            logger.Debug(request.ToString());
            return request;
        }
        #endregion
    }
}
