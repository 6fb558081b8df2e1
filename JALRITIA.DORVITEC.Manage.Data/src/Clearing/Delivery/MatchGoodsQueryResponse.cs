/*
 * Decodes a paged match query reply into a PageResult of MatchInfo records, each carrying its own
 * list of GoodsInfo entries. Only the first row of the message is read: its tag "4" holds the
 * group of match rows, and tags "1" to "3" supply the paging figures. Each match row nests its
 * goods rows under tag "34", so decoding runs two loops deep, building the goods first and then
 * the match around them. Both record classes have private setters filled once by their
 * constructors, except MatchInfo.GoodInfo, which is a public field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery
{
    public class MatchGoodsQueryResponse : MessageConverter
    {
        #region MessageConverter 成员

        public object Convert(Message message)
        {
            logger.Debug("匹配单及货单查询应答包" + message.ToString());
            if (message.IsEmpty)
            {
                return null;
            }
            // Both stay null unless rows are present, so an empty group produces a PageResult
            // whose list is null rather than empty, and callers must expect that.
            List<MatchInfo> matchInfoList = null;
            PageResult<MatchInfo> matchInfoResult = null;
            DataGroup group = message[0].GetGroup("4");
            if (!group.IsEmpty)
            {
                matchInfoList = new List<MatchInfo>();
                foreach (DataRow row in group)
                {
                    // A fresh goods list is made for each match row and filled from that row's tag
                    // "34" group, so goods never carry over between matches.
                    List<GoodsInfo> goodInfoList = new List<GoodsInfo>();
                    DataGroup goodGroup = row.GetGroup("34");
                    foreach (DataRow goodRow in goodGroup)
                    {
                        goodInfoList.Add(new GoodsInfo(goodRow.GetString("1"), goodRow.GetString("2"), goodRow.GetString("3"), goodRow.GetString("4"),
                            goodRow.GetDouble("5"), goodRow.GetLong("6"), goodRow.GetString("7")));
                    }
                    // Arguments are positional: argument n comes from tag n, from "1" for MatchId
                    // through "39" for SellPoundage, with tag "34" replaced by the goods list
                    // built above. For example, tag "8" feeds the price parameter stored as
                    // MatchPrice, and tag "16" feeds realPay stored as BuyRealPament. Tags "29",
                    // "31" and "33" are checked through the indexer first and become null DateTime
                    // values when absent instead of being read with GetDate.
                    matchInfoList.Add(new MatchInfo(row.GetLong("1"), row.GetLong("2"), row.GetString("3"), row.GetString("4"), row.GetBool("5"),
                        row.GetLong("6"), row.GetDouble("7"), row.GetLong("8"), row.GetString("9"), row.GetLong("10"), row.GetString("11"), row.GetString("12"),
                        row.GetLong("13"), row.GetBool("14"), row.GetLong("15"), row.GetLong("16"), row.GetString("17"), row.GetString("18"),
                        row.GetLong("19"), row.GetBool("20"), row.GetLong("21"), row.GetLong("22"), row.GetLong("23"), row.GetLong("24"),
                        row.GetString("25"), row.GetLong("26"), row.GetString("27"), row.GetLong("28"),
                        row["29"] == null ? (DateTime?)null : row.GetDate("29"), row.GetLong("30"),
                        row["31"] == null ? (DateTime?)null : row.GetDate("31"), row.GetLong("32"),
                        row["33"] == null ? (DateTime?)null : row.GetDate("33"), goodInfoList, row.GetLong("35"), row.GetString("36"), row.GetLong("37"),row.GetLong("38"),row.GetLong("39")));
                }
            }
            // PageResult gets tag "2", then tag "3", then tag "1", then the list; the tag order
            // differs from the parameter order, so keep this mapping when changing either side.
            matchInfoResult = new PageResult<MatchInfo>(message[0].GetInt("2"), message[0].GetInt("3"), message[0].GetInt("1"), matchInfoList);
            return matchInfoResult;
        }
        #endregion

        /// <summary>
        /// Static logger shared by every Convert call on this type.
        /// </summary>
        static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(MatchGoodsQueryResponse));

        /// <summary>
        /// One match record as read from a reply row; GoodInfo is a public mutable field holding
        /// the same list object the converter built, while every other member has a private setter.
        /// </summary>
        public class MatchInfo
        {
            public List<GoodsInfo> GoodInfo;
            public long MatchId { get; private set; }
            public long StatusId { get; private set; }
            public string Status { get; private set; }
            public string ContractId { get; private set; }
            public bool IsAhead { get; private set; }
            public long MatchQty { get; private set; }
            public double RealQty { get; private set; }
            public long MatchPrice { get; private set; }
            public string PriceType { get; private set; }
            public long Agio { get; private set; }
            public string BuyId { get; private set; }
            public string BuyName { get; private set; }
            public long BuyRate { get; private set; }
            public bool BuyRatio { get; private set; }
            public long BuyPayment { get; private set; }
            public long BuyRealPament { get; private set; }
            public string SellId { get; private set; }
            public string SellName { get; private set; }
            public long SellRate { get; private set; }
            public bool SellRatio { get; private set; }
            public long SellGot { get; private set; }
            public long SellRealGot { get; private set; }
            public long QualityFee { get; private set; }
            public long DelayFee { get; private set; }
            public string InvoiceNo { get; private set; }
            public long TaxFee { get; private set; }
            public string Remark { get; private set; }
            public long MatchOperatorId { get; private set; }
            public DateTime? MatchTime { get; private set; }
            public long DoingOperatorId { get; private set; }
            public DateTime? DoingTime { get; private set; }
            public long CloseOperatorId { get; private set; }
            public DateTime? CloseTime { get; private set; }
            public long IlllegalId { get; private set; }
            public string IlllegalStatus { get; private set; }
            public long EachUnit { get; private set; }
            public long BuyPoundage { get; private set; }
            public long SellPoundage { get; private set; }

            /// <summary>
            /// Parameters follow tag order one to one, which is what lets the converter pass row
            /// values positionally; reordering parameters of the same type would silently shift
            /// which tag fills which property.
            /// </summary>
            public MatchInfo(long matchId, long statusId, string status, string contractId, bool isAhead, long matchQty, double realQty,
                long price, string priceType, long agio, string buyId, string buyName, long buyRate, bool buyRatio, long buyPayment, long realPay,
                string sellId, string sellName, long sellRate, bool sellRatio, long sellGot, long sellRealGot,
                long qualityFee, long delayFee, string invoiceNo, long taxFee, string remark, long matchOperatorId, DateTime? matchTime,
                long doingOperatorId, DateTime? doingTime, long closeOperatorId, DateTime? closeTime, List<GoodsInfo> goodInfo, long illegalId,
                string illegalstatus, long eachUnit,long buyPoundage,long sellPoundage)
            {
                MatchId = matchId;
                StatusId = statusId;
                Status = status;
                ContractId = contractId;
                IsAhead = isAhead;
                MatchQty = matchQty;
                RealQty = realQty;
                MatchPrice = price;
                PriceType = priceType;
                Agio = agio;
                BuyId = buyId;
                BuyName = buyName;
                BuyRate = buyRate;
                BuyRatio = buyRatio;
                BuyPayment = buyPayment;
                BuyRealPament = realPay;
                SellId = sellId;
                SellName = sellName;
                SellRate = sellRate;
                SellRatio = sellRatio;
                SellGot = sellGot;
                SellRealGot = sellRealGot;
                QualityFee = qualityFee;
                DelayFee = delayFee;
                InvoiceNo = invoiceNo;
                TaxFee = taxFee;
                Remark = remark;
                MatchOperatorId = matchOperatorId;
                MatchTime = matchTime;
                DoingOperatorId = doingOperatorId;
                DoingTime = doingTime;
                CloseOperatorId = closeOperatorId;
                CloseTime = closeTime;
                GoodInfo = goodInfo;
                IlllegalId = illegalId;
                IlllegalStatus = illegalstatus;
                EachUnit = eachUnit;
                BuyPoundage = buyPoundage;
                SellPoundage = sellPoundage;
            }
        }

        /// <summary>
        /// Goods entry inside a match: tags "1" to "7" of a goods row fill CargoId, Specification,
        /// BrandNo, OriginArea, RealNum, MatchNum and Remark, in that order.
        /// </summary>
        public class GoodsInfo
        {
            public string CargoId { get; private set; }
            public string Specification { get; private set; }
            public string BrandNo { get; private set; }
            public string OriginArea { get; private set; }
            public double RealNum { get; private set; }
            public long MatchNum { get; private set; }
            public string Remark { get; private set; }
            public GoodsInfo(string id, string specf, string no, string originArea, double num, long matchNum, string remark)
            {
                CargoId = id;
                Specification = specf;
                BrandNo = no;
                OriginArea = originArea;
                RealNum = num;
                MatchNum = matchNum;
                Remark = remark;
            }
        }
    }
}
