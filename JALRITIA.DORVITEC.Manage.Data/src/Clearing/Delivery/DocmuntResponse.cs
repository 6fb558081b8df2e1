/*
 * Turns the replies to the delivery query and create requests into plain objects.
 * DocumnetQueryResponse reads a page of match records, each with a nested list of goods, and wraps
 * them in a PageResult. DocumentResponse turns every row into a match id and error code pair. Both
 * log the packet first and return null for an empty message, so callers must check for null before
 * casting the result.
 */
using System;
using System.Collections.Generic;
using System.Text;

using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery
{
    public class DocumnetQueryResponse : MessageConverter
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(DocumnetQueryResponse));
        public object Convert(Message message)
        {
            logger.Debug("提货凭证查询应答包:" + message.ToString());
            if (message.IsEmpty)
            {
                return null;
            }
            PageResult<DocMatchInfo> result = null;
            List<DocMatchInfo> docMatchInfos = null;
            // Records sit in a nested group under field 4 of the first row. If that group is
            // missing, the page is still built, but with a null list rather than an empty one.
            DataGroup matchs = message[0].GetGroup("4");
            if (matchs != null)
            {
                docMatchInfos = new List<DocMatchInfo>();
                foreach (DataRow row in matchs)
                {
                    // A fresh goods list is made for each record, so a record without group 12
                    // gets an empty list, never null.
                    List<GoodsInfo> goodsInfos=new List<GoodsInfo>();
                    DataGroup goods = row.GetGroup("12");
                    if (goods != null)
                    foreach (DataRow row1 in goods)
                    {
                        goodsInfos.Add(new GoodsInfo(row1.GetString("1"),
                            row1.GetString("2"), row1.GetString("3"),
                            row1.GetString("4"), row1.GetDouble("5"),
                            row1.GetLong("6"), row1.GetString("7")));
                    }
                    // Fields map in constructor order from 1 to 11, then the goods list from group
                    // 12, then 98 as operator id, 99 as operator time, and 13 and 14 as the buy
                    // and sell poundage. Field 99 is read only when present; otherwise the time is
                    // null.
                    docMatchInfos.Add(new DocMatchInfo(row.GetString("1"),
                        row.GetString("2"), row.GetLong("3"), row.GetString("4"),
                        row.GetLong("5"), row.GetBool("6"), row.GetString("7"),
                        row.GetLong("8"), row.GetBool("9"), row.GetLong("10"),
                        row.GetString("11"), goodsInfos, row.GetLong("98"), 
                        row["99"] != null?row.GetDate("99"):(DateTime?)null,
                        row.GetLong("13"), row.GetLong("14")));
                }
            }
            // The arguments are fields 2, 3 and then 1 of the first row, in that order rather than
            // field order. They are read even when the record group was absent.
            result = new PageResult<DocMatchInfo>(message[0].GetInt("2"),
                message[0].GetInt("3"), message[0].GetInt("1"),
                docMatchInfos);
            return result;
        }

        /// <summary>
        /// One delivery match record. The first eleven values are read-only after construction,
        /// while GoodInfo, OperatorId, OperateorTime and the two poundage values are public fields
        /// that any caller can overwrite.
        /// </summary>
        public class DocMatchInfo
        {
            public string DocId { get; private set; }
            public string ContractId { get; private set; }
            public long MatchId { get; private set; }
            public string BuyId { get; private set; }
            public long BuyRate { get; private set; }
            public bool BuyRatio { get; private set; }
            public string SellId { get; private set; }
            public long SellRate { get; private set; }
            public bool SellRatio { get; private set; }
            public long Status { get; private set; }
            public string Remark { get; private set; }
            public List<GoodsInfo> GoodInfo;
            public long OperatorId;
            public DateTime? OperateorTime;
            public long BuyPoundage;
            public long SellPoundage;

            public DocMatchInfo(string docId, string contractId, long matchId, string buyId, long buyRate, bool buyRatio, string sellId, long sellRate, bool sellRatio,
                long status, string remark, List<GoodsInfo> goodInfo, long operatorId, DateTime? operatorTime, long buyPoundage, long sellPoundage)
            {
                this.DocId = docId;
                this.ContractId = contractId;
                this.MatchId = matchId;
                this.BuyId = buyId;
                this.BuyRate = buyRate;
                this.BuyRatio = buyRatio;
                this.SellId = sellId;
                this.SellRate = sellRate;
                this.SellRatio = sellRatio;
                this.Status = status;
                this.Remark = remark;
                this.GoodInfo = goodInfo;
                this.OperatorId = operatorId;
                this.OperateorTime = operatorTime;
                this.BuyPoundage = buyPoundage;
                this.SellPoundage = sellPoundage;
            }
        }

        /// <summary>
        /// One goods line of a match record, built from fields 1 to 7 of a row in group 12. RealNum
        /// is read as a double, while MatchNum is a long.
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
            public GoodsInfo(string id, string specf, string no, string originArea, double num, long matchNum,string remark)
            {
                this.CargoId = id;
                this.Specification = specf;
                this.BrandNo = no;
                this.OriginArea = originArea;
                this.RealNum = num;
                this.MatchNum = matchNum;
                this.Remark = remark;
            }
        }

    }

    public class DocumentResponse : MessageConverter
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(DocumentResponse));
        /// <summary>
        /// Each row of the reply yields one Result, with the match id from field 1 and the error
        /// code from field 2. A reply of three rows gives three results in row order.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug("生成提单应答包:" + message.ToString());
            List<Result> results = null;
            if (message.IsEmpty)
            {
                return null;
            }
            results = new List<Result>();
            foreach (DataRow row in message)
            {
                results.Add(new Result
                {
                    MatchId = row.GetLong("1"),
                    ErrorCode = row.GetInt("2")
                });
            }
            return results;
        }

        /// <summary>
        /// A plain settable pair. ErrorCode is copied as received and is not interpreted here.
        /// </summary>
        public class Result
        {
            public long MatchId
            {
                get;
                set;
            }

            public int ErrorCode
            {
                get;
                set;
            }
        }
    }
}
