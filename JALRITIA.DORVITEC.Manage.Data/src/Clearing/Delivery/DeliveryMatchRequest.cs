/*
 * Builds outgoing request messages for the active market, with one static factory per request
 * code, each filling a single content row keyed by numeric string tags and logging the result at
 * debug level before returning it. Query builders leave out a tag whose filter argument is null or
 * empty, so the row holds only the filters actually given, while paging values and match details
 * are always written. DeliveryMatch also nests a group of per-goods rows under one tag. The
 * methods only build and return messages and keep no state apart from the shared static logger.
 */
using System;
using System.Collections.Generic;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery
{
    public class DeliveryMatchRequest
    {
        /// <summary>
        /// Contract, buyer and seller tags "1" to "3" are each written only when non-empty; with
        /// all three empty the row carries no fields.
        /// </summary>
        public static Message MemberPositionQuery(string contractId, string buyId, string sellId)
        {
            Message request = Packet.CreateRequestMessage("613", RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow content = request.NewRow();
            if (!string.IsNullOrEmpty(contractId))
                content.SetString("1", contractId);
            if (!string.IsNullOrEmpty(buyId))
                content.SetString("2", buyId);
            if (!string.IsNullOrEmpty(sellId))
                content.SetString("3", sellId);

            logger.Debug("会员持仓查询请求包" + request.ToString());
            return request;
        }

        /// <summary>
        /// Unlike the other queries, every tag is written unconditionally, so a null contract or
        /// member id still reaches SetString; tags "3" and "4" carry the paging position and page
        /// size.
        /// </summary>
        public static Message MemberWreceiptQuery(string contractId, string memberId, int curPosition, int perPage)
        {
            Message request = Packet.CreateRequestMessage("614", RuntimeValues.ActiveMarketId, null, null, null, null);
            request.NewRow()
                .SetString("1", contractId)
                .SetString("2", memberId)
                .SetInt("3", curPosition)
                .SetInt("4", perPage);
            logger.Debug("会员仓单及货单查询请求包"+request.ToString());
            return request;
        } 

        /// <summary>
        /// Optional filters are written only when given; paging tags "10" and "11" are always
        /// written last, after optional tags "12" to "15", so a call with every filter null still
        /// yields a row holding just the two paging values.
        /// </summary>
        public static Message MatchQuery(string contractId, string buyId, string buyName, string sellId, string sellName, long? matchId, long? status, DateTime? timeStart,
         DateTime? timeEnd, int curPosition, int perPage,bool? selected,DateTime? endTimeStart, DateTime? endTimeEnd, bool? isCash)
        {
            Message request = Packet.CreateRequestMessage("615", RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow content = request.NewRow();
            if(!string.IsNullOrEmpty(contractId))
                content.SetString("1", contractId);
            if (!string.IsNullOrEmpty(buyId))
                content.SetString("2", buyId);
            if (!string.IsNullOrEmpty(buyName))
                content.SetString("3", buyName);
            if (!string.IsNullOrEmpty(sellId))
                content.SetString("4", sellId);
            if (!string.IsNullOrEmpty(sellName))
                content.SetString("5", sellName);
            if (matchId != null)
                content.SetLong("6", matchId.Value);
            if (status != null)
                content.SetLong("7", status.Value);
            if (timeStart != null)
                content.SetDate("8", timeStart.Value);
            if (timeEnd != null)
                content.SetDate("9", timeEnd.Value);
            if (selected != null)
                content.SetBool("12", selected.Value);
            if (endTimeStart != null)
                content.SetDate("13", endTimeStart.Value);
            if (endTimeEnd != null)
                content.SetDate("14", endTimeEnd.Value);
            if (isCash != null)
                content.SetBool("15", isCash.Value);
            content.SetInt("10", curPosition).SetInt("11", perPage);
            logger.Debug("匹配单及货单查询请求包"+request.ToString());
            return request;
        }

        /// <summary>
        /// The goods group is filled before the main row so it can be attached as tag "14"; an
        /// empty goodsInfo list gives an empty group, while a null list throws when the foreach
        /// starts.
        /// </summary>
        public static Message DeliveryMatch(string contractId, long matchNum, double realNum, long price, string priceType, long agio,
            string buyId, string buyRate, bool buyRatio, string sellId, string sellRate, bool sellRatio, string remark, List<GoodMatchInfo> goodsInfo)
        {
            Message request = Packet.CreateRequestMessage("872", RuntimeValues.ActiveMarketId, null, null, null, null);

            DataGroup group = new DataGroup();
            foreach (GoodMatchInfo goodInfo in goodsInfo)
            {
                // Each GoodMatchInfo becomes one row: ID as tag "1", MatchNum as "2" and RealNum
                // as "3".
                group.NewRow()
                .SetString("1", goodInfo.ID)
                .SetLong("2", goodInfo.MatchNum)
                .SetDouble("3", goodInfo.RealNum);
            }
            request.NewRow()
                .SetString("1", contractId)
                .SetLong("2", matchNum)
                .SetDouble("3", realNum)
                .SetLong("4", price)
                .SetString("5", priceType)
                .SetLong("6", agio)
                .SetString("7", buyId)
                .SetString("8", buyRate)
                .SetBool("9", buyRatio)
                .SetString("10", sellId)
                .SetString("11", sellRate)
                .SetBool("12", sellRatio)
                .SetString("13", remark)
                .SetGroup("14", group);
            logger.Debug("交收匹配请求包" + request.ToString());
            return request;
        }

        /// <summary>
        /// Contract id in tag "1" and type in tag "2" are both written, even when null or empty.
        /// </summary>
        public static Message ClearingPrice(string contractId, string type)
        {
            Message request = Packet.CreateRequestMessage("620", RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow content = request.NewRow();
            content.SetString("1", contractId);
            content.SetString("2", type);
            logger.Debug("结算/交收价格请求包" + request.ToString());
            return request;
        }

        /// <summary>
        /// Contract id is always written; buyer and seller ids go in tags "2" and "3" only when
        /// non-empty.
        /// </summary>
        public static Message ContractPoundage(string contractId, string buyId, string sellId)
        {
            Message request = Packet.CreateRequestMessage("621", RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow content = request.NewRow();
            content.SetString("1",contractId);
            if(!string.IsNullOrEmpty(buyId))
                content.SetString("2",buyId);
            if (!string.IsNullOrEmpty(sellId))
                content.SetString("3", sellId);
            logger.Debug("合约手续费请求包" + request.ToString());
            return request;
        }

        /// <summary>
        /// Static logger shared by every factory method, initialized before its first access.
        /// </summary>
        static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(DeliveryMatchRequest));
        /// <summary>
        /// Input record for DeliveryMatch: one goods entry with its id, its matched quantity as a
        /// long and its actual quantity as a double, set by the constructor but still publicly
        /// settable.
        /// </summary>
        public class GoodMatchInfo
        {
            public string ID { get; set; }
            public long MatchNum { get; set; }
            public double RealNum { get; set; }
            public GoodMatchInfo(string id, long matchNum, double realNum)
            {
                ID = id;
                MatchNum = matchNum;
                RealNum = realNum;
            }
        }
    }
}
