/*
 * Builds the request messages for closing a position by agreement between a buyer and a seller,
 * and for querying the log of such closings. Each static method creates a request under a fixed
 * numeric code for the market held in RuntimeValues.ActiveMarketId, fills one row with numbered
 * fields, logs the message at debug level and returns it without sending it. Optional text fields
 * are written only when non-empty, so a blank value leaves its key absent rather than set to an
 * empty string.
 */
using System;
using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Agree
{
    public class AgreeCloseRequest
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(AgreeCloseRequest));

        public static Message AgreeClosePosition(string contractId, string goodId, float taxFee, string curId, long price, long num,
            string buyId, long buydepositNum, long buywreceiptNum,string buyDetail, long buyDepositRate, bool buyDepositRatio,
            string buyDepositWay, long buyPoundageRate, bool buyPoundageRatio, string sellId, long selldepositNum,
            long sellwreceiptNum,string sellDetail, long sellDepositRate, bool sellDepositRatio,
            string sellDepositWay, long sellPoundageRate, bool sellPoundageRatio, string remark
            )
        {
            // Code 878 marks the agreed-close request; the market id is read at call time, so a
            // market change between calls changes the target of the next message.
            Message message = Packet.CreateRequestMessage("878", RuntimeValues.ActiveMarketId);
            DataRow dr = message.NewRow();
            // Remark (key 25), buy detail (key 10) and sell detail (key 19) are skipped when null
            // or empty; every other key from 1 to 24 is always written below.
            if (!string.IsNullOrEmpty(remark))
            {
                dr.SetString("25", remark);
            }
            if (!string.IsNullOrEmpty(buyDetail))
            {
                dr.SetString("10", buyDetail);
            }
            if (!string.IsNullOrEmpty(sellDetail))
            {
                dr.SetString("19", sellDetail);
            }
            // Key numbering differs from AgreeOpenPosition: buy detail takes key 10 here, so buy
            // deposit rate moves to 11 and later keys shift, e.g. sell id is key 16 here but key
            // 14 in the open request.
            dr.SetString("1", contractId).SetString("2", goodId).SetFloat("3", taxFee).SetString("4", curId)
                .SetLong("5", price).SetLong("6", num).SetString("7", buyId).SetLong("8", buydepositNum)
                .SetLong("9", buywreceiptNum).SetLong("11", buyDepositRate).SetBool("12", buyDepositRatio).SetString("13", buyDepositWay)
                .SetLong("14", buyPoundageRate).SetBool("15", buyPoundageRatio).SetString("16", sellId)
                .SetLong("17", selldepositNum).SetLong("18", sellwreceiptNum).SetLong("20", sellDepositRate)
                .SetBool("21", sellDepositRatio).SetString("22", sellDepositWay).SetLong("23", sellPoundageRate)
                .SetBool("24", sellPoundageRatio);
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// Filters under keys 1 to 7 are each sent only when given; code 708 uses the same key
        /// layout as the open-log query under code 707.
        /// </summary>
        public static Message AgreeLogQuery(string contractId, string buyId, string buyNAME,
            string sellId, string sellName, DateTime? timeStart, DateTime? timeEnd, int curPosition, int perPage)
        {
            Message message = Packet.CreateRequestMessage("708", RuntimeValues.ActiveMarketId);
            DataRow dr = message.NewRow();
            if (!string.IsNullOrEmpty(contractId))
            {
                dr.SetString("1", contractId);
            }
            if (!string.IsNullOrEmpty(buyId))
            {
                dr.SetString("2", buyId);
            }
            if (!string.IsNullOrEmpty(buyNAME))
            {
                dr.SetString("3", buyNAME);
            }
            if (!string.IsNullOrEmpty(sellId))
            {
                dr.SetString("4", sellId);
            }
            if (!string.IsNullOrEmpty(sellName))
            {
                dr.SetString("5", sellName);
            }
            if (timeStart.HasValue)
            {
                dr.SetDate("6", timeStart.Value);
            }
            if (timeEnd.HasValue)
            {
                dr.SetDate("7", timeEnd.Value);
            }
            // Paging keys 8 and 9 are always written, even when zero.
            dr.SetInt("8", curPosition);
            dr.SetInt("9", perPage);
            logger.Debug(message.ToString());
            return message;
        }       
    }
}
