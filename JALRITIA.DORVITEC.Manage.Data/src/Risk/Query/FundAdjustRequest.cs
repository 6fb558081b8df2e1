/*
 * Builds a fund adjustment query request under type code "706" for the active market, adding each
 * filter only when it is supplied and always adding the paging fields.
 */
using System;

using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Query
{
    public class FundAdjustRequest
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(FundAdjustRequest));

        /// <summary>
        /// 资金调账查询
        /// </summary>
        /// <param name="memberId">会员号</param>
        /// <param name="timeStart">日期(起始)</param>
        /// <param name="timeEnd">日期(截至)</param>
        /// <param name="adjustLow">调账数量最小--adjustLow </param>
        /// <param name="adjustUp">调账数量最大--adjustUp</param>
        /// <returns></returns>
        public static Message FundAdjustQuery(string memberId,string memberName, DateTime? timeStart,
            DateTime? timeEnd, long? adjustLow, long? adjustUp,string type,int curPosition,int perPage)
        {

            Message message = Packet.CreateRequestMessage(
                "706",
                RuntimeValues.ActiveMarketId);

            DataRow bodyData = message.NewRow();

            // Null or empty strings and null values leave their key out entirely, so the message
            // carries no filter for them rather than an empty one.
            if (!String.IsNullOrEmpty(memberId))
                bodyData.SetString("1", memberId);
            if (!String.IsNullOrEmpty(memberName))
                bodyData.SetString("2", memberName);
            // The lower adjustment bound goes under key "4" and the upper under "3", the reverse
            // of parameter order.
            if (adjustLow != null)
                bodyData.SetLong("4", adjustLow.Value);
            if (adjustUp != null)
                bodyData.SetLong("3", adjustUp.Value);
            if (timeStart != null)
                bodyData.SetDate("5", (DateTime)timeStart);
            if (timeEnd != null)
                bodyData.SetDate("6", (DateTime)timeEnd);
            if (!String.IsNullOrEmpty(type))
                bodyData.SetString("9", type);

            // Paging is written unconditionally; curPosition and perPage are not range-checked
            // here.
            bodyData.SetInt("7", curPosition)
                    .SetInt("8", perPage);

            logger.Debug(message.ToString());

            return message;
        }
    }
}
