/*
 * Builds the three paged position inquiries for the active market and converts their replies into
 * typed page results. PositionQueryRequest fills a request from a PositionQuery using one tag
 * class per request type. Each response converter checks the header response code, reads paging
 * values from the rows and maps the columns through the matching result-tag class. Tag numbers are
 * scoped to a request type, so the same name can carry a different number in each tag class. The
 * member-and-contract reply is flattened from per-row buy and sell groups into PositionDetail
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using DORVITECRunTimeValues = JALRITIA.DORVITEC.Manage.Runtime.RuntimeValues;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading
{
    /// <summary>
    /// Request-type codes passed to Packet.CreateRequestMessage; each builder in
    /// PositionQueryRequest uses exactly one of them.
    /// </summary>
    public class PositionQueryRequestType
    {
        public const String QUERY_BY_MEMBER = "756";
        public const String QUERY_BY_CONTRACT = "757";
        public const String QUERY_BY_MEMBER_CONTRACT = "758";
    }
    /// <summary>
    /// Request tags for the by-member inquiry; IS_INCLUDE_SUB is "21" here, while the contract and
    /// member-contract inquiries use "14" and "15", so tags cannot be shared across request types.
    /// </summary>
    public class PositionQueryByMemberTag
    {
        public const string MEMBER_ID_BEGIN = "10";
        public const string MEMBER_ID_END = "11";
        public const string CONTRACT_ID = "2";
        public const string OPEN_DAY_START = "12";
        public const string OPEN_DAY_END = "13";
        public const string MEMBER_LEVEL_ID = "14";
        public const string SHORT_NAME = "15";
        public const string IS_INCLUDE_SUB = "21";
        public const string BIND_MEMBER_ID = "22";
        public static string GOODS_ID = "17";
        public static string IS_SINGLE = "23";
        
    }
    /// <summary>
    /// This class and PositionQueryByMemberContractTag agree on GOODS_ID, CONTRACT_ID and OPEN_DAY
    /// and differ only in IS_INCLUDE_SUB.
    /// </summary>
    public class PositionQueryByContractTag
    {
        public const string GOODS_ID = "7";
        public const string CONTRACT_ID = "1";
        /// <summary>
        /// OPEN_DAY takes a single day, so the by-contract and member-contract requests filter on
        /// one open day rather than a range.
        /// </summary>
        public const string OPEN_DAY = "8";
        public const string IS_INCLUDE_SUB = "14";
    }
    public class PositionQueryByMemberContractTag
    {
        public const string GOODS_ID = "7";
        public const string CONTRACT_ID = "1";
        public const string OPEN_DAY = "8";
        public const string IS_INCLUDE_SUB = "15";
    }
    /// <summary>
    /// Column tags read from each by-member reply row by PositionQueryByMemberResponse.
    /// </summary>
    public class PositionQueryByMemberResultTag
    {
        public const string MEMBER_ID = "1";
        public const string CONTRACT_ID = "2";
        public const string BUY_DIRECTION = "3";
        public const string TOTAL_QTT = "4";
        public const string FRZ_RISK = "5";
        public const string AVERAGE_PRICE = "6";
        public const string DEAL_PRICE = "7";
        public const string REAL_TIME_BALANCE = "8";
        public const string DEPOSIT_SUM = "9";
        public const string FRZ_DELIVERY = "16";
        public const string OPENDAY = "17";
        public const string OPEN_PRICE = "24";
        public const string OPEN_BALANCE = "25";
    }
    /// <summary>
    /// Column tags for by-contract reply rows; CONTRACT_ID is "1" here but "2" in the by-member
    /// result tags.
    /// </summary>
    public class PositionQueryByContractResultTag
    {
        public const string CONTRACT_ID = "1";
        public const string MEMBER_ID = "9";
        public const string BUY_VOLUMN = "2";
        public const string BUY_AVERAGE_PRICE = "3";
        public const string SELL_VOLUMN = "4";
        public const string SELL_AVERAGE_PRICE = "5";
        public const string CLEARING_AVERAGE_PRICE = "6";
        public const string OPENDAY = "17";
    }
    /// <summary>
    /// Builds paged position inquiries for the active market from DORVITECRunTimeValues. Optional
    /// filters are written only when they are set, so a null or empty filter is left out of the
    /// row, not sent blank.
    /// </summary>
    public class PositionQueryRequest
    {
        /// <summary>
        /// Shared by the three builders to log each finished request at debug level.
        /// </summary>
        static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(PositionQueryRequest));
        /// <summary>
        /// Unlike the other two builders, this one adds the row only when queryInfo is not null, so
        /// a null query sends neither filters nor paging; the second paging value is named end but
        /// goes under the same "101" tag the others use for limit.
        /// </summary>
        public static Message QueryByMember(PositionQuery queryInfo, int start, int end)
        {
            Message msg = Packet.CreateRequestMessage(PositionQueryRequestType.QUERY_BY_MEMBER,
            DORVITECRunTimeValues.ActiveMarketId, null, null, null, null);
            if (queryInfo != null)
            {
                DataRow dr = msg.NewRow();
                if (!String.IsNullOrEmpty(queryInfo.MemberIdBegin))
                { dr.SetString(PositionQueryByMemberTag.MEMBER_ID_BEGIN, queryInfo.MemberIdBegin); }
                if (!String.IsNullOrEmpty(queryInfo.MemberIdEnd))
                { dr.SetString(PositionQueryByMemberTag.MEMBER_ID_END, queryInfo.MemberIdEnd); }
                if (!String.IsNullOrEmpty(queryInfo.ContractId))
                { dr.SetString(PositionQueryByMemberTag.CONTRACT_ID, queryInfo.ContractId); }
                // Open days are formatted as yyyyMMdd, so time of day is dropped and only the date
                // part is sent.
                if (queryInfo.OpenDayStart != null)
                { dr.SetString(PositionQueryByMemberTag.OPEN_DAY_START, queryInfo.OpenDayStart.Value.ToString("yyyyMMdd")); }
                if (queryInfo.OpenDayEnd != null)
                { dr.SetString(PositionQueryByMemberTag.OPEN_DAY_END, queryInfo.OpenDayEnd.Value.ToString("yyyyMMdd")); }
                // MemberLevelId is a nullable long sent through its Value with SetLong; null omits
                // the level filter.
                if (queryInfo.MemberLevelId != null)
                { dr.SetLong(PositionQueryByMemberTag.MEMBER_LEVEL_ID, queryInfo.MemberLevelId.Value); }
                if (!String.IsNullOrEmpty(queryInfo.ShortName))
                { dr.SetString(PositionQueryByMemberTag.SHORT_NAME, queryInfo.ShortName); }
                if (!String.IsNullOrEmpty(queryInfo.IsIncludeSub))
                { dr.SetString(PositionQueryByMemberTag.IS_INCLUDE_SUB, queryInfo.IsIncludeSub); }
                if (!String.IsNullOrEmpty(queryInfo.BindMemberId))
                { dr.SetString(PositionQueryByMemberTag.BIND_MEMBER_ID, queryInfo.BindMemberId); }

                if (!String.IsNullOrEmpty(queryInfo.GoodsId))
                { dr.SetString(PositionQueryByMemberTag.GOODS_ID, queryInfo.GoodsId); }

                // IsSingle is a plain bool and is always written, so the by-member request carries
                // it even when false.
                dr.SetBool(PositionQueryByMemberTag.IS_SINGLE, queryInfo.IsSingle);

                dr.SetInt("100", start);
                dr.SetInt("101", end);
            }
            logger.Debug(msg.ToString());
            return msg;
        }
        /// <summary>
        /// The row is created before the null check, so paging under "100" and "101" is sent even
        /// when queryInfo is null.
        /// </summary>
        public static Message QueryByContract(PositionQuery queryInfo, int start, int limit)
        {
            Message msg = Packet.CreateRequestMessage(PositionQueryRequestType.QUERY_BY_CONTRACT,
            DORVITECRunTimeValues.ActiveMarketId, null, null, null, null);
            DataRow dr = msg.NewRow();
            if (queryInfo != null)
            {
                if (!String.IsNullOrEmpty(queryInfo.GoodsId))
                { dr.SetString(PositionQueryByContractTag.GOODS_ID, queryInfo.GoodsId); }
                if (!String.IsNullOrEmpty(queryInfo.ContractId))
                { dr.SetString(PositionQueryByContractTag.CONTRACT_ID, queryInfo.ContractId); }
                // Only OpenDayStart is used, as the single OPEN_DAY value; OpenDayEnd, the member
                // range, level, short name and bind member are not sent by this builder.
                if (queryInfo.OpenDayStart != null)
                { dr.SetString(PositionQueryByContractTag.OPEN_DAY, queryInfo.OpenDayStart.Value.ToString("yyyyMMdd")); }
                if (!String.IsNullOrEmpty(queryInfo.IsIncludeSub))
                { dr.SetString(PositionQueryByContractTag.IS_INCLUDE_SUB, queryInfo.IsIncludeSub); }
            }
            dr.SetInt("100", start);
            dr.SetInt("101", limit);
            logger.Debug(msg.ToString());
            return msg;
        }
        /// <summary>
        /// OpenDay arrives as a separate string and is written unchanged, without the yyyyMMdd
        /// formatting used elsewhere, so whatever text the caller passes is sent as is;
        /// queryInfo.OpenDayStart is not read here.
        /// </summary>
        public static Message QueryByMemberContract(PositionQuery queryInfo, int start, int limit,String OpenDay)
        {
            Message msg = Packet.CreateRequestMessage(PositionQueryRequestType.QUERY_BY_MEMBER_CONTRACT,
            DORVITECRunTimeValues.ActiveMarketId, null, null, null, null);
            DataRow dr = msg.NewRow();
            if (queryInfo != null)
            {
                if (!String.IsNullOrEmpty(queryInfo.GoodsId))
                { dr.SetString(PositionQueryByMemberContractTag.GOODS_ID, queryInfo.GoodsId); }
                if (!String.IsNullOrEmpty(queryInfo.ContractId))
                { dr.SetString(PositionQueryByMemberContractTag.CONTRACT_ID, queryInfo.ContractId); }
                if (!String.IsNullOrEmpty(OpenDay))
                { dr.SetString(PositionQueryByMemberContractTag.OPEN_DAY, OpenDay); }
                if (!String.IsNullOrEmpty(queryInfo.IsIncludeSub))
                { dr.SetString(PositionQueryByMemberContractTag.IS_INCLUDE_SUB, queryInfo.IsIncludeSub); }
            }
            dr.SetInt("100", start);
            dr.SetInt("101", limit);
            logger.Debug(msg.ToString());
            return msg;
        }
    }
    /// <summary>
    /// Converts a by-member reply into a PageResult&lt;PositionQueryByMemberResult&gt;; like the
    /// other converters, it logs the code and returns null when the response code is not SUCCESS.
    /// </summary>
    public class PositionQueryByMemberResponse : MessageConverter
    {
        static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(PositionQueryByMemberResponse));
        public object Convert(Net.Message message)
        {
            logger.Debug(message.ToString());
            int ret;
            PageResult<PositionQueryByMemberResult> pr = null;
            List<PositionQueryByMemberResult> list = null;
            if ((ret = message.Header.GetInt(FieldId.RESPONSE_CODE)) == (int)RetCode.SUCCESS)
            {
                list = new List<PositionQueryByMemberResult>();
                int pageIndex = 0, pageSize = 0, pageCount = 0;
                // Each row gives one result, and the paging values are overwritten per row, so the
                // last row's values are kept; with no rows the page is 0, 0, 0 with an empty list.
                foreach (DataRow dr in message)
                {
                    //取出分页相关字段
                    pageIndex = dr.GetInt("102");
                    pageSize = dr.GetInt("103");
                    pageCount = dr.GetInt("104");
                    //取出明细字段
                    PositionQueryByMemberResult q = new PositionQueryByMemberResult();
                    q.MemberId = dr.GetString(PositionQueryByMemberResultTag.MEMBER_ID);
                    q.ContractId = dr.GetString(PositionQueryByMemberResultTag.CONTRACT_ID);
                    // BuyDirection is read as a bool here, while PositionDetail uses its own
                    // BuyDirections enum for direction.
                    q.BuyDirection = dr.GetBool(PositionQueryByMemberResultTag.BUY_DIRECTION);
                    q.TotalQtt = dr.GetLong(PositionQueryByMemberResultTag.TOTAL_QTT);
                    q.FrzRisk = dr.GetLong(PositionQueryByMemberResultTag.FRZ_RISK);
                    q.AveragePrice = dr.GetLong(PositionQueryByMemberResultTag.AVERAGE_PRICE);
                    q.DealPrice = dr.GetLong(PositionQueryByMemberResultTag.DEAL_PRICE);
                    q.RealTimeBalance = dr.GetLong(PositionQueryByMemberResultTag.REAL_TIME_BALANCE);
                    q.DepositSum = dr.GetLong(PositionQueryByMemberResultTag.DEPOSIT_SUM);
                    q.FrzDelivery = dr.GetLong(PositionQueryByMemberResultTag.FRZ_DELIVERY);
                    q.OpenDay = dr.GetString(PositionQueryByMemberResultTag.OPENDAY);
                    q.OpenPrice = dr.GetLong(PositionQueryByMemberResultTag.OPEN_PRICE);
                    q.OpenBalance = dr.GetLong(PositionQueryByMemberResultTag.OPEN_BALANCE);
                    list.Add(q);
                }
                // The list and paging are wrapped only after every row is read; a failure code
                // leaves pr null.
                pr = new PageResult<PositionQueryByMemberResult>(pageIndex, pageSize, pageCount, list);
            }
            else
            {
                logger.Error("失败 code: {0}", ret);
            }
            return pr;
        }
    }
    /// <summary>
    /// Converts a by-contract reply; each row yields one PositionQueryByContractResult with buy and
    /// sell volume and average prices.
    /// </summary>
    public class PositionQueryByContractResponse : MessageConverter
    {
        static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(PositionQueryByContractResponse));
        public object Convert(Net.Message message)
        {
            logger.Debug(message.ToString());
            int ret;
            PageResult<PositionQueryByContractResult> pr = null;
            List<PositionQueryByContractResult> list = null;
            if ((ret = message.Header.GetInt(FieldId.RESPONSE_CODE)) == (int)RetCode.SUCCESS)
            {
                int pageIndex = 0, pageSize = 0, pageCount = 0;
                list = new List<PositionQueryByContractResult>();
                foreach (DataRow dr in message)
                {
                    //取出分页相关字段
                    pageIndex = dr.GetInt("102");
                    pageSize = dr.GetInt("103");
                    pageCount = dr.GetInt("104");
                    //取出明细字段
                    PositionQueryByContractResult q = new PositionQueryByContractResult();
                    q.ContractId = dr.GetString(PositionQueryByContractResultTag.CONTRACT_ID);
                    q.BuyVolumn = dr.GetLong(PositionQueryByContractResultTag.BUY_VOLUMN);
                    q.BuyAveragePrice = dr.GetLong(PositionQueryByContractResultTag.BUY_AVERAGE_PRICE);
                    q.SellVolumn = dr.GetLong(PositionQueryByContractResultTag.SELL_VOLUMN);
                    q.SellAveragePrice = dr.GetLong(PositionQueryByContractResultTag.SELL_AVERAGE_PRICE);
                    q.ClearingAveragePrice = dr.GetLong(PositionQueryByContractResultTag.CLEARING_AVERAGE_PRICE);
                    q.OpenDay = dr.GetString(PositionQueryByContractResultTag.OPENDAY);
                    list.Add(q);
                }
                pr = new PageResult<PositionQueryByContractResult>(pageIndex, pageSize, pageCount, list);
            }
            else
            {
                logger.Error("失败 code: {0}", ret);
            }
            return pr;
        }
    }
    /// <summary>
    /// Converts a by-member-and-contract reply into a flat PageResult&lt;PositionDetail&gt;; each
    /// reply row may hold a buy group and a sell group of nested rows, and every nested row becomes
    /// one PositionDetail.
    /// </summary>
    public class PositionQueryByMemberContractResponse : MessageConverter
    {
        static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(PositionQueryByMemberContractResponse));
        public object Convert(Net.Message message)
        {
            logger.Debug(message.ToString());
            int ret;
            PageResult<PositionDetail> pr = null;
            List<PositionDetail> list = null;
            if ((ret = message.Header.GetInt(FieldId.RESPONSE_CODE)) == (int)RetCode.SUCCESS)
            {
                int pageIndex = 0, pageSize = 0, pageCount = 0;
                list = new List<PositionDetail>();
                // buyList and sellList are reassigned for each reply row and hold only the current
                // row's groups.
                DataGroup buyList = null;
                DataGroup sellList = null;
                foreach (DataRow dr in message)
                {
                    //取出分页相关字段
                    pageIndex = dr.GetInt("102");
                    pageSize = dr.GetInt("103");
                    pageCount = dr.GetInt("104");
                    //取出明细字段
                    buyList = dr.GetGroup(PositionItemTag.BUY_LIST);
                    // A group that comes back null is skipped, so a row with only buys or only
                    // sells still converts.
                    if (buyList != null)
                    {
                        foreach (DataRow drBuy in buyList)
                        {
                            PositionDetail pos = new PositionDetail();
                            // Direction comes from the group the nested row was in, not from a
                            // column; for a row with two buy entries and one sell entry, the list
                            // gets BUY, BUY, SELL in that order.
                            pos.Direction = PositionDetail.BuyDirections.BUY;
                            pos.MemberId = drBuy.GetString(PositionItemTag.MEMBER_ID);
                            pos.Volumn = drBuy.GetLong(PositionItemTag.VOLUMN);
                            pos.BuyAvgPrice = drBuy.GetLong(PositionItemTag.BUY_PRICE_AVG);
                            list.Add(pos);
                        }
                    }
                    sellList = dr.GetGroup(PositionItemTag.SELL_LIST);
                    if (sellList != null)
                    {
                        foreach (DataRow drSell in sellList)
                        {
                            PositionDetail pos = new PositionDetail();
                            pos.Direction = PositionDetail.BuyDirections.SELL;
                            pos.MemberId = drSell.GetString(PositionItemTag.MEMBER_ID);
                            pos.Volumn = drSell.GetLong(PositionItemTag.VOLUMN);
                            pos.BuyAvgPrice = drSell.GetLong(PositionItemTag.BUY_PRICE_AVG);
                            list.Add(pos);
                        }
                    }
                }
                // Paging comes from the reply rows, but the list holds the total of nested
                // entries, so its length can differ from the number of reply rows.
                pr = new PageResult<PositionDetail>(pageIndex, pageSize, pageCount, list);
            }
            else
            {
                logger.Error("失败 code: {0}", ret);
            }
            return pr;
        }
    }
    /// <summary>
    /// Criteria object shared by all three builders; each builder reads only the fields its request
    /// type uses, and unset strings or null dates are left out of the request.
    /// </summary>
    public class PositionQuery
    {
        /// <summary>
        /// 会员号[从]
        /// </summary>
        public String MemberIdBegin { get; set; }
        /// <summary>
        /// 会员号[到]
        /// </summary>
        public String MemberIdEnd { get; set; }
        /// <summary>
        /// 品种ID
        /// </summary>
        public String GoodsId { get; set; }
        /// <summary>
        /// 合约
        /// </summary>
        public String ContractId { get; set; }
        /// <summary>
        /// 开仓日[从]
        /// </summary>
        public Nullable<DateTime> OpenDayStart { get; set; }
        /// <summary>
        /// 开仓日[到]
        /// </summary>
        public Nullable<DateTime> OpenDayEnd { get; set; }
        /// <summary>
        /// 会员等级
        /// </summary>
        public Nullable<long> MemberLevelId { set; get; }
        /// <summary>
        /// 会员简称
        /// </summary>
        public String ShortName { get; set; }
        /// <summary>
        /// 是否包含下级会员
        /// </summary>
        public String IsIncludeSub { get; set; }
        /// <summary>
        /// 营业部ID
        /// </summary>
        public String BindMemberId { get; set; }

        /// <summary>
        /// Read only by QueryByMember, which always sends it.
        /// </summary>
        public bool IsSingle { get; set; }
    }
    /// <summary>
    /// One by-member position line as filled by PositionQueryByMemberResponse; amounts and prices
    /// are Int64 values taken as the server sends them.
    /// </summary>
    public class PositionQueryByMemberResult
    {
        /// <summary>
        /// 会员ID
        /// </summary>
        public String MemberId { get; set; }
        /// <summary>
        /// 合约ID
        /// </summary>
        public String ContractId { get; set; }
        /// <summary>
        /// 买授权标志
        /// </summary>
        public Boolean BuyDirection { get; set; }
        /// <summary>
        /// 总持仓量
        /// </summary>
        public Int64 TotalQtt { get; set; }
        /// <summary>
        /// 风险冻结保证金
        /// </summary>
        public Int64 FrzRisk { get; set; }
        /// <summary>
        /// 交割冻结保证金
        /// </summary>
        public Int64 FrzDelivery { get; set; }
        /// <summary>
        /// 持仓均价
        /// </summary>
        public Int64 AveragePrice { get; set; }
        /// <summary>
        /// 最新成交价
        /// </summary>
        public Int64 DealPrice { get; set; }
        /// <summary>
        /// 逐笔权益
        /// </summary>
        public Int64 RealTimeBalance { get; set; }
        /// <summary>
        /// 保证金合计
        /// </summary>
        public Int64 DepositSum { get; set; }
        /// <summary>
        /// 开仓日
        /// </summary>
        public String OpenDay { get; set; }
        /// <summary>
        /// 开仓价
        /// </summary>
        public Int64 OpenPrice { get; set; }
        /// <summary>
        /// 开仓价值
        /// </summary>
        public Int64 OpenBalance { get; set; }
    }
    /// <summary>
    /// One by-contract position line, filled by PositionQueryByContractResponse.
    /// </summary>
    public class PositionQueryByContractResult
    {
        /// <summary>
        /// 合约ID
        /// </summary>
        public String ContractId { get; set; }
        /// <summary>
        /// 会员ID
        /// </summary>
        public String MemberId { get; set; }
        /// <summary>
        /// 买持仓总量
        /// </summary>
        public Int64 BuyVolumn { get; set; }
        /// <summary>
        /// 买持均价
        /// </summary>
        public Int64 BuyAveragePrice { get; set; }
        /// <summary>
        /// 卖持仓总量
        /// </summary>
        public Int64 SellVolumn { get; set; }
        /// <summary>
        /// 卖持均价
        /// </summary>
        public Int64 SellAveragePrice { get; set; }
        /// <summary>
        /// 结算均价
        /// </summary>
        public Int64 ClearingAveragePrice { get; set; }
        /// <summary>
        /// 开仓日
        /// </summary>
        public String OpenDay { get; set; }
    }
    /// <summary>
    /// Tags for the nested buy and sell groups of a member-and-contract reply; BUY_LIST and
    /// SELL_LIST name the groups on the outer row, and the rest are columns of each nested row.
    /// </summary>
    public class PositionItemTag
    {
        public const string MEMBER_ID = "9";
        public const string VOLUMN = "2";
        public const string BUY_PRICE_AVG = "3";
        public const string BUY_LIST = "10";
        public const string SELL_LIST = "11";
    }
    /// <summary>
    /// One entry of the flattened member-and-contract result; Direction records which group it came
    /// from.
    /// </summary>
    public class PositionDetail
    {
        /// <summary>
        /// BUY is 0 and SELL is 1; the converter assigns these by group, so the numeric values
        /// matter only to code that stores or compares them as numbers.
        /// </summary>
        public enum BuyDirections
        {
            BUY = 0,
            SELL = 1
        }
        /// <summary>
        /// 会员ID
        /// </summary>
        public string MemberId { get; set; }
        /// <summary>
        /// 持仓量
        /// </summary>
        public Int64 Volumn { get; set; }
        /// <summary>
        /// 持仓均价
        /// </summary>
        public Int64 BuyAvgPrice { get; set; }
        /// <summary>
        /// 买入卖出方向
        /// </summary>
        public PositionDetail.BuyDirections Direction { get; set; }
    }
}
