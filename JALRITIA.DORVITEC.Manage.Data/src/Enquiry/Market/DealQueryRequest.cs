using System;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Market
{
    /// <summary>
    /// Builds the request messages for trade detail (782) and trade summary (783) queries against
    /// the active market.
    /// </summary>
    public class DealQueryRequest 
    {
        static Logger logger = LoggerManager.GetLogger(typeof(DealQueryRequest));

        /// <summary>
        /// 请求成交明细查询
        /// </summary>
        /// <param name="queryInfo">明细查询条件</param>
        /// <returns>分页请求</returns>
        public static Message QueryDetail(DealQueryDetail queryInfo, int start, int limit)
        {
            //请求包头
            Message message = Packet.CreateRequestMessage("782", RuntimeValues.ActiveMarketId);
            //body
            if (queryInfo != null)
            {
                // The body row is only added when conditions are given; a null queryInfo sends a
                // header-only message with no paging fields.
                DataRow dataRow = message.NewRow();
                // Each optional condition is written only when set, so an empty or null value
                // leaves its tag out of the row rather than sending an empty field.
                if (!string.IsNullOrEmpty( queryInfo.MemberIdStart))
                {
                    dataRow.SetString("21", queryInfo.MemberIdStart);
                }
                if (!string.IsNullOrEmpty(queryInfo.MemberIdEnd))
                {
                    dataRow.SetString("22", queryInfo.MemberIdEnd);
                }
                if (!string.IsNullOrEmpty(queryInfo.ShortName))
                {
                    dataRow.SetString("2", queryInfo.ShortName);
                }
                if (!string.IsNullOrEmpty(queryInfo.ContractId))
                {
                    dataRow.SetString("5", queryInfo.ContractId);
                }
                // Begin and end times are sent as date values here, while the summary query sends
                // them as yyyyMMdd strings.
                if (queryInfo.DealTimeBegin != null)
                {
                    dataRow.SetDate("23", (DateTime)queryInfo.DealTimeBegin);
                }
                if (queryInfo.DealTimeEnd != null)
                {
                    dataRow.SetDate("24", (DateTime)queryInfo.DealTimeEnd);
                }
                // Only null is skipped here, so an empty OffsetFlag is still sent as an empty
                // string.
                if (queryInfo.OffsetFlag != null)
                {
                    dataRow.SetString("7", queryInfo.OffsetFlag);
                }
                if (!string.IsNullOrEmpty( queryInfo.DealType))
                {
                    dataRow.SetString("8", queryInfo.DealType);
                }
                if (queryInfo.BuyDirection != null)
                {
                    dataRow.SetBool("6", (bool)queryInfo.BuyDirection);
                }
                if (!string.IsNullOrEmpty( queryInfo.IsIncludeSub))
                {
                    dataRow.SetString("30", queryInfo.IsIncludeSub);
                }
                if (!string.IsNullOrEmpty( queryInfo.BindMemberId))
                {
                    dataRow.SetString("31", queryInfo.BindMemberId);
                }
                if (!string.IsNullOrEmpty( queryInfo.BrokerId))
                {
                    dataRow.SetString("111", queryInfo.BrokerId);
                }
                // IsSingle is a plain bool and is always written, unlike the optional conditions
                // above.
                dataRow.SetBool("25", queryInfo.IsSingle);

                // Tags 100 and 101 carry the paging bounds as passed in; the reply echoes paging
                // back in tags 102 to 104.
                dataRow.SetInt("100", start);
                dataRow.SetInt("101", limit);
            }

            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 请求成交汇总
        /// </summary>
        /// <param name="queryInfo">明细查询条件</param>
        /// <returns>分页请求</returns>
        public static Message QuerySum(DealQuerySum queryInfo, int start, int limit)
        {
            //请求包头
            Message message = Packet.CreateRequestMessage("783", RuntimeValues.ActiveMarketId);
            //body
            if (queryInfo != null)
            {
                DataRow dataRow = message.NewRow();
                if (!string.IsNullOrEmpty( queryInfo.SumType))
                {
                    dataRow.SetString("19", queryInfo.SumType);
                }
                if (queryInfo.DealTimeBegin != null)
                {
                    // Sent as a yyyyMMdd string, e.g. 5 March 2024 becomes "20240305"; any time of
                    // day is dropped.
                    dataRow.SetString("20", ((DateTime)queryInfo.DealTimeBegin).ToString("yyyyMMdd"));
                }
                if (queryInfo.DealTimeEnd != null)
                {
                    dataRow.SetString("21", ((DateTime)queryInfo.DealTimeEnd).ToString("yyyyMMdd"));
                }
                if (!string.IsNullOrEmpty( queryInfo.IsIncludeSub))
                {
                    dataRow.SetString("27", queryInfo.IsIncludeSub);
                }
                if (!string.IsNullOrEmpty( queryInfo.BrokerId))
                {
                    dataRow.SetString("111", queryInfo.BrokerId);
                }

                dataRow.SetInt("100", start);
                dataRow.SetInt("101", limit);
            }

            logger.Debug(message.ToString());
            return message;
        }
    }
}
