/*
 * Builds an order query request under type code "697" for the active market, adding each supplied
 * filter under its own key and always adding the paging fields "12" and "13".
 */
using System;

using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Query
{
    public class OrderRequest
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(OrderRequest));

        public static Message OrderQuery(string contractId, string memberId, string tradeType, 
            string orderWay, bool? buySell, DateTime? timeStart, DateTime? timeEnd, long? priceLow, 
            long? priceUp, long? dealNumLow, long? dealNumUp,int curPosition,int perPage)
        {

            Message message = Packet.CreateRequestMessage(
                "697",
                RuntimeValues.ActiveMarketId);


            DataRow bodyData = message.NewRow();
            // Each string filter is written only when non-null and non-empty, so an empty string
            // means no filter, not a match on empty.
            if (!String.IsNullOrEmpty(contractId))
                bodyData.SetString("1", contractId);

            if (!String.IsNullOrEmpty(memberId))
                bodyData.SetString("2", memberId);

            if (!String.IsNullOrEmpty(tradeType))
                bodyData.SetString("3", tradeType);

            if (!String.IsNullOrEmpty(orderWay))
                bodyData.SetString("4", orderWay);

            // buySell is nullable so that null leaves direction unfiltered.
            if (buySell != null)
                bodyData.SetBool("5", buySell.Value);

            if (timeStart != null)
                bodyData.SetDate("6", (DateTime)timeStart);

            if (timeEnd != null)
                bodyData.SetDate("7", (DateTime)timeEnd);

            // Price and deal-count bounds are written independently, so a range may be open at
            // either end.
            if (priceLow!=null)
                bodyData.SetLong("8",priceLow.Value);

            if(priceUp!=null)
                bodyData.SetLong("9",priceUp.Value);

            if (dealNumLow!=null)
                bodyData.SetLong("10",dealNumLow.Value);

            if(dealNumUp!=null)
                bodyData.SetLong("11",dealNumUp.Value);

            // Written always, without range checks.
            bodyData.SetInt("12", curPosition)
                    .SetInt("13", perPage);

            logger.Debug(message.ToString());

            return message;
        }
    }
}
