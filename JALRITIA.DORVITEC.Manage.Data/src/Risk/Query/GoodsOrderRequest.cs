/*
 * Builds the order query request of type "721" for the active market in a single row. Each
 * non-empty string filter, and each nullable filter that has a value, is written under its own tag
 * from "1" to "11". The paging values under tags "12" and "13" are always set.
 */
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using System;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Query
{
    /// <summary>
    /// 委托查询请求应答
    /// </summary>
    public class GoodsOrderRequest
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(GoodsOrderRequest));
        /// <summary>
        /// 创建查询请求
        /// </summary>
        public static Message OrderQuery(
            String contractId,String memberId,String tradeType,String orderWay,bool?buySell,
            DateTime? timeStart,DateTime? timeEnd,long? priceLow,long? priceUp,long? dealNumLow,long? dealNumUp,
            int curPosition,int perPage
            )
        {
            Message msg = Packet.CreateRequestMessage(
                "721", RuntimeValues.ActiveMarketId);
            DataRow dr = msg.NewRow();
            // Null or empty strings leave their tag out of the request entirely.
            if (!String.IsNullOrEmpty(contractId))
            {
                dr.SetString("1", contractId);
            }
            if (!String.IsNullOrEmpty(memberId))
            {
                dr.SetString("2", memberId);
            }
            if (!String.IsNullOrEmpty(tradeType))
            {
                dr.SetString("3", tradeType);
            }
            if (!String.IsNullOrEmpty(orderWay))
            {
                dr.SetString("4",orderWay);
            }
            if (buySell.HasValue)
            {
                // The direction is sent with SetBool, whereas FundInQueryRequest sends its flag as
                // the string "1" or "0".
                dr.SetBool("5", buySell.Value);
            }
            if (timeStart.HasValue)
            {
                dr.SetDate("6",timeStart.Value);
            }
            if (timeEnd.HasValue)
            {
                dr.SetDate("7",timeEnd.Value);
            }
            // Lower and upper bounds go to separate tags ("8"/"9", and "10"/"11" for deal
            // numbers). Each bound is independent, and no check compares the lower value with the
            // upper one.
            if (priceLow.HasValue)
            {
                dr.SetLong("8",priceLow.Value);
            }
            if (priceUp.HasValue)
            {
                dr.SetLong("9",priceUp.Value);
            }
            if(dealNumLow.HasValue)
            {
                dr.SetLong("10",dealNumLow.Value);
            }
            if (dealNumUp.HasValue)
            {
                dr.SetLong("11",dealNumUp.Value);
            }
            // The calls are chained because SetInt returns the row. curPosition and perPage are
            // sent even when every filter is empty.
            dr.SetInt("12",curPosition).SetInt("13",perPage);
            logger.Debug(msg.ToString()); 
            return msg;
        }
    }
}
