/*
 * Builds the request message of type "762" for a fund-in query against the active market.
 * FundInQueryTag names the row tags, and FundInQuery carries optional filters. Query copies only
 * the filters that are set into one new row, then always appends the paging values under tags
 * "100" and "101".
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using System;

using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    public class FundInQueryRequestType
    {
        public const String QUERY = "762";

    }

    public class FundInQueryTag
    {
        public const String OPEN_DAY_START = "7";
        public const String OPEN_DAY_END = "8";
        public const String IS_TOTAL = "9";
        public const String MARKET_PNAME = "10";
    }

    public class FundInQuery
    {
        public String OpenDayStart
        {
            set;
            get;
        }
        public String OpenDayEnd
        {
            set;
            get;
        }
        public bool? IsTotal
        {
            set;
            get;
        }
        public String MarketPName
        {
            set;
            get;
        }
    }

    public class FundInQueryRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(FundInQueryRequest));

        /// <summary> 
        /// 创建新的查询实例请求
        /// </summary>
        public static Message Query(FundInQuery queryInfo, int start, int end)
        {
            // The market id is read from RuntimeValues at call time, so the request follows
            // whichever market is active at that moment.
            Message msg = Packet.CreateRequestMessage(FundInQueryRequestType.QUERY, RuntimeValues.ActiveMarketId);
            DataRow dr = msg.NewRow();
            // A null queryInfo is allowed; the request then carries only the paging tags.
            if (queryInfo != null)
            {
                // Null or empty strings are skipped, so the tag is left out rather than sent
                // blank.
                if (!String.IsNullOrEmpty(queryInfo.OpenDayStart))
                {
                    dr.SetString(FundInQueryTag.OPEN_DAY_START, queryInfo.OpenDayStart);
                }
                if (!String.IsNullOrEmpty(queryInfo.OpenDayEnd))
                {
                    dr.SetString(FundInQueryTag.OPEN_DAY_END, queryInfo.OpenDayEnd);
                }
                if (queryInfo.IsTotal != null)
                {
                    // The nullable flag is sent as the string "1" or "0" rather than as a bool;
                    // false is still sent as "0", and only null omits the tag.
                    dr.SetString(FundInQueryTag.IS_TOTAL, ((bool)queryInfo.IsTotal) ? "1" : "0");
                }
                if (!String.IsNullOrEmpty(queryInfo.MarketPName))
                {
                    dr.SetString(FundInQueryTag.MARKET_PNAME, queryInfo.MarketPName);
                }
                
            }
            
            // Paging is written unconditionally, even when queryInfo is null.
            dr.SetInt("100", start);
            dr.SetInt("101", end);

            logger.Debug(msg.ToString());
            return msg;
        }
    }
}
