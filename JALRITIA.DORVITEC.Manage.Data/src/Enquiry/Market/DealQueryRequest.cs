/*
 * Builds the two paged deal-inquiry requests for the active market, one for individual deals and
 * one for summaries. Each static method creates a request header from a request-type constant and
 * RuntimeValues.ActiveMarketId. Only when a criteria object is given does it add a single row
 * holding the set filters plus the paging values. It then logs the finished message at debug level
 * and returns it. Filters left unset are left out of the row rather than sent empty, and the tag
 * numbers come from DealQueryDetailTag and DealQuerySumTag.
 */
using System;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Market
{
    /// <summary>
    /// Holds no instance state; both builders are static and independent, so they can be called in
    /// any order.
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
            Message message = Packet.CreateRequestMessage(DealQueryRequestType.QUERY_DETAIL, RuntimeValues.ActiveMarketId);
            //body
            if (queryInfo != null)
            {
                // The row is created only inside the null check, so a null queryInfo yields a
                // header-only message with no filters and no start or limit.
                DataRow dataRow = message.NewRow();
                if (!string.IsNullOrEmpty( queryInfo.MemberIdStart))
                {
                    dataRow.SetString(DealQueryDetailTag.MEMBER_ID_START, queryInfo.MemberIdStart);
                }
                if (!string.IsNullOrEmpty(queryInfo.MemberIdEnd))
                {
                    dataRow.SetString(DealQueryDetailTag.MEMBER_ID_END, queryInfo.MemberIdEnd);
                }
                if (!string.IsNullOrEmpty(queryInfo.ShortName))
                {
                    dataRow.SetString(DealQueryDetailTag.SHORT_NAME, queryInfo.ShortName);
                }
                if (!string.IsNullOrEmpty(queryInfo.ContractId))
                {
                    dataRow.SetString(DealQueryDetailTag.CONTRACT_ID, queryInfo.ContractId);
                }
                // DealTimeBegin and DealTimeEnd are cast to DateTime only after the null test and
                // are sent with SetDate, keeping the full date-time, whereas QuerySum reduces its
                // dates to a day string.
                if (queryInfo.DealTimeBegin != null)
                {
                    dataRow.SetDate(DealQueryDetailTag.DEAL_TIME_BEGIN, (DateTime)queryInfo.DealTimeBegin);
                }
                if (queryInfo.DealTimeEnd != null)
                {
                    dataRow.SetDate(DealQueryDetailTag.DEAL_TIME_END, (DateTime)queryInfo.DealTimeEnd);
                }
                // OffsetFlag is tested for null only, not emptiness, so an empty string is still
                // written under OFFSET_FLAG while the other string filters skip it.
                if (queryInfo.OffsetFlag != null)
                {
                    dataRow.SetString(DealQueryDetailTag.OFFSET_FLAG, queryInfo.OffsetFlag);
                }
                if (!string.IsNullOrEmpty( queryInfo.DealType))
                {
                    dataRow.SetString(DealQueryDetailTag.DEAL_TYPE, queryInfo.DealType);
                }
                // BuyDirection is compared with null before the cast to bool, so a missing value
                // leaves the direction out instead of sending false.
                if (queryInfo.BuyDirection != null)
                {
                    dataRow.SetBool(DealQueryDetailTag.BUY_DIRECTION, (bool)queryInfo.BuyDirection);
                }
                if (!string.IsNullOrEmpty( queryInfo.IsIncludeSub))
                {
                    dataRow.SetString(DealQueryDetailTag.IS_INCLUDE_SUB, queryInfo.IsIncludeSub);
                }
                if (!string.IsNullOrEmpty( queryInfo.BindMemberId))
                {
                    dataRow.SetString(DealQueryDetailTag.BIND_MEMBER_ID, queryInfo.BindMemberId);
                }
                if (!string.IsNullOrEmpty( queryInfo.BrokerId))
                {
                    dataRow.SetString(DealQueryDetailTag.BROKER_ID, queryInfo.BrokerId);
                }
                // IsSingle is written unconditionally, so every detail row carries it, false
                // included.
                dataRow.SetBool(DealQueryDetailTag.IS_SINGLE, queryInfo.IsSingle);

                // start goes under tag "100" and limit under "101"; QuerySum and the position
                // builders write their paging under the same two tags.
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
            Message message = Packet.CreateRequestMessage(DealQueryRequestType.QUERY_SUM, RuntimeValues.ActiveMarketId);
            //body
            if (queryInfo != null)
            {
                // As in QueryDetail, a null queryInfo produces no row, so no paging is sent
                // either.
                DataRow dataRow = message.NewRow();
                if (!string.IsNullOrEmpty( queryInfo.SumType))
                {
                    dataRow.SetString(DealQuerySumTag.SUM_TYPE, queryInfo.SumType);
                }
                if (queryInfo.DealTimeBegin != null)
                {
                    // Summary dates are formatted as yyyyMMdd strings, so any time of day is
                    // dropped, and two values on the same calendar day send the same eight digits.
                    dataRow.SetString(DealQuerySumTag.DEAL_TIME_BEGIN, ((DateTime)queryInfo.DealTimeBegin).ToString("yyyyMMdd"));
                }
                if (queryInfo.DealTimeEnd != null)
                {
                    dataRow.SetString(DealQuerySumTag.DEAL_TIME_END, ((DateTime)queryInfo.DealTimeEnd).ToString("yyyyMMdd"));
                }
                if (!string.IsNullOrEmpty( queryInfo.IsIncludeSub))
                {
                    dataRow.SetString(DealQuerySumTag.IS_INCLUDE_SUB, queryInfo.IsIncludeSub);
                }
                if (!string.IsNullOrEmpty( queryInfo.BrokerId))
                {
                    dataRow.SetString(DealQuerySumTag.BROKER_ID, queryInfo.BrokerId);
                }

                dataRow.SetInt("100", start);
                dataRow.SetInt("101", limit);
            }

            logger.Debug(message.ToString());
            return message;
        }
    }
}
