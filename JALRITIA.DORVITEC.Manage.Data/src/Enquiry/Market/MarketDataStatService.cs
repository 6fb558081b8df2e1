/*
 * Converts paged position replies into lists: by member, by contract, and by member and contract
 * together. The file also holds the plain classes those replies fill and a query holder. Each
 * converter checks the header response code and, only when it is zero, walks every row of the
 * message. It builds one result per row, or per nested buy or sell row, and wraps them with paging
 * numbers in a PageResult. A non-zero code is logged as an error and null is returned.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Data;

using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Market
{
    /// <summary>
    /// 根据交易账户查询持仓情况
    /// </summary>
    public class PositionQueryByMemberResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(PositionQueryByMemberResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int retCode = message.Header.GetInt(Packet.RESPONSE_CODE);

            PageResult<PositionQueryByMemberResult> result = null;
            List<PositionQueryByMemberResult> positionList = null;
            // Only code 0 counts as success. Any other value leaves result null, so callers need
            // to check for null.
            if (retCode == 0)
            {
                positionList = new List<PositionQueryByMemberResult>();
                int curPosition = 0;
                int perPage = 0;
                int totalPage = 0;
                // Every row carries paging keys "102" to "104", and each pass overwrites them, so
                // the page numbers come from the last row. An empty reply gives an empty list with
                // all three numbers still zero.
                foreach (DataRow dataRow in message)
                {
                    curPosition = dataRow.GetInt("102");
                    perPage = dataRow.GetInt("103");
                    totalPage = dataRow.GetInt("104");
                    PositionQueryByMemberResult temp = new PositionQueryByMemberResult();
                    temp.MemberId = dataRow.GetString("1");
                    temp.ContractId = dataRow.GetString("2");
                    // Key "3" is read as a bool, so each row holds one direction rather than
                    // separate buy and sell totals.
                    temp.BuyDirection = dataRow.GetBool("3");
                    temp.TotalQtt = dataRow.GetLong("4");
                    temp.FrzRisk = dataRow.GetLong("5");
                    temp.AveragePrice = dataRow.GetLong("6");
                    temp.DealPrice = dataRow.GetLong("7");
                    temp.RealTimeBalance = dataRow.GetLong("8");
                    temp.DepositSum = dataRow.GetLong("9");
                    // The keys read jump from "9" to "16", "17", "24" and "25"; the keys in
                    // between are not read.
                    temp.FrzDelivery = dataRow.GetLong("16");
                    temp.OpenDay = dataRow.GetString("17");
                    temp.OpenPrice = dataRow.GetLong("24");
                    temp.OpenBalance = dataRow.GetLong("25");
                    positionList.Add(temp);
                }
                result = new PageResult<PositionQueryByMemberResult>(curPosition, perPage, totalPage, positionList);
            }
            else
            {
                logger.Error("失败 code: {0}", retCode);
            }

            // The result is either null (failure code) or a page whose list is never null, even
            // when it is empty.
            return result;
        }
    }

    /// <summary>
    /// 根据合约查询持仓情况
    /// </summary>
    public class PositionQueryByContractResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(PositionQueryByContractResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int retCode = message.Header.GetInt(Packet.RESPONSE_CODE);
            PageResult<PositionQueryByContractResult> result = null;
            List<PositionQueryByContractResult> positionList = null;
            if (retCode == 0)
            {
                int curPosition = 0;
                int perPage = 0;
                int totalPage = 0;
                positionList = new List<PositionQueryByContractResult>();
                foreach (DataRow dataRow in message)
                {
                    curPosition = dataRow.GetInt("102");
                    perPage = dataRow.GetInt("103");
                    totalPage = dataRow.GetInt("104");
                    PositionQueryByContractResult temp = new PositionQueryByContractResult();
                    // Each row gives both sides of one contract: buy and sell volume and average
                    // price under keys "2" to "5", and the clearing average under "6".
                    temp.ContractId = dataRow.GetString("1");
                    temp.BuyVolumn = dataRow.GetLong("2");
                    temp.BuyAveragePrice = dataRow.GetLong("3");
                    temp.SellVolumn = dataRow.GetLong("4");
                    temp.SellAveragePrice = dataRow.GetLong("5");
                    temp.ClearingAveragePrice = dataRow.GetLong("6");
                    temp.OpenDay = dataRow.GetString("17");
                    positionList.Add(temp);
                }
                result = new PageResult<PositionQueryByContractResult>(curPosition, perPage, totalPage, positionList);
            }
            else
            {
                logger.Error("失败 code: {0}", retCode);
            }

            return result;
        }
    }

    /// <summary>
    /// 根据交易账户和合约查询持仓明细
    /// </summary>
    public class PositionQueryByMemberContractResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(PositionQueryByMemberContractResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int retCode = message.Header.GetInt(Packet.RESPONSE_CODE);

            PageResult<PositionDetail> result = null;
            List<PositionDetail> positionList = null;
            if (retCode == 0)
            {
                int curPosition = 0;
                int perPage = 0;
                int totalPage = 0;
                positionList = new List<PositionDetail>();
                foreach (DataRow dataRow in message)
                {
                    curPosition = dataRow.GetInt("102");
                    perPage = dataRow.GetInt("103");
                    totalPage = dataRow.GetInt("104");

                    // One reply row can expand into many details. Its buy group under "10" and its
                    // sell group under "11" each add one PositionDetail per nested row, with buys
                    // first. For example, a row with two buy rows and one sell row yields three
                    // entries: BUY, BUY, SELL.
                    DataGroup buyList = dataRow.GetGroup(PositionItemTag.BUY_LIST);
                    // A missing group is skipped, so a row that has neither group adds nothing to
                    // the list.
                    if (buyList != null)
                    {
                        foreach (DataRow buyRow in buyList)
                        {
                            PositionDetail temp = new PositionDetail();
                            temp.Direction = PositionDetail.BuyDirections.BUY;
                            temp.MemberId = buyRow.GetString(PositionItemTag.MEMBER_ID);
                            temp.Volumn = buyRow.GetLong(PositionItemTag.VOLUMN);
                            temp.BuyAvgPrice = buyRow.GetLong(PositionItemTag.BUY_PRICE_AVG);
                            positionList.Add(temp);
                        }
                    }

                    DataGroup sellList = dataRow.GetGroup(PositionItemTag.SELL_LIST);
                    if (sellList != null)
                    {
                        foreach (DataRow sellRow in sellList)
                        {
                            PositionDetail temp = new PositionDetail();
                            temp.Direction = PositionDetail.BuyDirections.SELL;
                            temp.MemberId = sellRow.GetString(PositionItemTag.MEMBER_ID);
                            temp.Volumn = sellRow.GetLong(PositionItemTag.VOLUMN);
                            // Sell rows read the same average-price key "3" and store it in
                            // BuyAvgPrice, so only Direction tells a sell price from a buy price.
                            temp.BuyAvgPrice = sellRow.GetLong(PositionItemTag.BUY_PRICE_AVG);
                            positionList.Add(temp);
                        }
                    }
                }
                // As in the other converters, the paging numbers come from the last outer row, not
                // from the nested rows.
                result = new PageResult<PositionDetail>(curPosition, perPage, totalPage, positionList);
            }
            else
            {
                logger.Error("失败 code: {0}", retCode);
            }

            return result;
        }
    }

    /// <summary>
    /// Holds filter values for a position query. Every field may be left unset except IsSingle: the
    /// strings may be null, and the dates and level id are nullable.
    /// </summary>
    public class PositionQuery
    {
        public String MemberIdBegin { get; set; }
        public String MemberIdEnd { get; set; }
        public String GoodsId { get; set; }
        public String ContractId { get; set; }

        public DateTime? OpenDayStart { get; set; }
        public DateTime? OpenDayEnd { get; set; }

        /// <summary>
        /// 会员等级
        /// </summary>
        public long? MemberLevelId { get; set; }

        public String ShortName { get; set; }

        public String IsIncludeSub { get; set; }
    
        public String BindMemberId { get; set; }

        public String BrokerId { get; set; }

        public String OpenDay { get; set; }

        public bool IsSingle { get; set; }
    }

    /// <summary>
    /// 根据会员号查询持仓情况结果类
    /// </summary>
    public class PositionQueryByMemberResult
    {
        public string MemberId { get; set; }

        public string ContractId { get; set; }

        public bool BuyDirection { get; set; }

        public long TotalQtt { get; set; }

        public long FrzRisk { get; set; }

        public long FrzDelivery { get; set; }

        /// <summary>
        /// Prices, balances and quantities are longs copied unchanged from the reply; no scaling is
        /// done in these converters.
        /// </summary>
        public long AveragePrice { get; set; }

        public long DealPrice { get; set; }

        public long RealTimeBalance { get; set; }

        public long DepositSum { get; set; }
        /// <summary>
        /// OpenDay is kept as the raw string from key "17", unlike the DateTime? date filters in
        /// PositionQuery.
        /// </summary>
        public string OpenDay { get; set; }
        public long OpenPrice { get; set; }
        public long OpenBalance { get; set; }
    }

    /// <summary>
    /// 根据合约查询
    /// </summary>
    public class PositionQueryByContractResult
    {
        public string ContractId { get; set; }
        public string MemberId { get; set; }
        public long BuyVolumn { get; set; }
        public long BuyAveragePrice { get; set; }
        public long SellVolumn { get; set; }

        public long SellAveragePrice { get; set; }

        public long ClearingAveragePrice { get; set; }
        public string OpenDay { get; set; }
    }

    /// <summary>
    /// Keys for the buy and sell groups and for the rows inside them. Inside a nested row the
    /// member id sits under "9", not under "1" as in the outer rows.
    /// </summary>
    public class PositionItemTag
    {
        public const string MEMBER_ID = "9";
        public const string VOLUMN = "2";
        public const string BUY_PRICE_AVG = "3";
        public const string BUY_LIST = "10";
        public const string SELL_LIST = "11";
    }

    public class PositionDetail
    {
        /// <summary>
        /// The direction is set from the group a nested row came from: BUY for "10" and SELL for
        /// "11".
        /// </summary>
        public enum BuyDirections
        {
            BUY, SELL
        }

        public string MemberId { get; set; }

        public long Volumn { get; set; }

        public long BuyAvgPrice { get; set; }

        public BuyDirections Direction { get; set; }
    }
}
