/*
 * Turns the reply to the negotiated trade history query into a PageResult of LogInfo. Convert
 * takes the first row of the message and reads its nested record group under key "4" into one
 * LogInfo per record. It then wraps them with the paging counts from that same row. The reply's
 * record keys differ from the trade request's: buyer fields are at 4 to 13 and seller fields at 14
 * to 23. These are followed by remark, operator, operating time and the success flag.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Agree
{
    public class ExchangeLogQueryResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(ExchangeLogQueryResponse));

        #region Constract
        /// <summary>
        /// 协商成交对象=协商成交查询应答包设置的返回数据。
        /// </summary>
        public class LogInfo
        {
            public string ContractId { get; private set; }
            public long Price { get; private set; }
            public long Num { get; private set; }
            public string BuyClientId { get; private set; }
            public string BuyClientName { get; private set; }
            public bool BuyOpen { get; private set; }
            public long BuyDepositNum { get; private set; }
            public long BuyWreceiptNum { get; private set; }
            public string BuyDetailSeq { get; private set; }
            public long BuyDepositRate { get; private set; }
            public bool BuyDepositRatio { get; private set; }
            public long BuyPoundageRate { get; private set; }
            public bool BuyPoundageRatio { get; private set; }

            public string SellClientId { get; private set; }
            public string SellClientName { get; private set; }
            public bool SellOpen { get; private set; }
            public long SellDepositNum { get; private set; }
            public long SellWreceiptNum { get; private set; }
            public string SellDetailSeq { get; private set; }
            public long SellDepositRate { get; private set; }
            public bool  SellDepositRatio { get; private set; }
            public long SellPoundageRate{get;private set;}
            public bool SellPoundageRatio { get; private set; }
            public string Remark { get; private set; }
            public long Operator { get; private set; }
            public DateTime? OperatorTime { get; private set; }
            public bool IsSucess { get; private set; }

            /// <summary>
            /// The parameters run in record-key order: contract "1", price "2", Num "3", buyer "4"
            /// to "13", seller "14" to "23" and remark "24". They end with operator "98", time "99"
            /// and the flag at "25".
            /// </summary>
            public LogInfo(string contractId, long price, long num, string buyClientId,
                string buyClientName, bool buyOpen, long buyDepositNum, long buyWreceiptNum, string buyDetailSeq,
                long buyDepositRate, bool buyDepositRatio, long buyPoundageRate, bool buyPoundageRatio,

                string sellClientId, string sellClientName, bool sellOpen, long sellDepositNum, long sellWreceiptNum,
                string sellDetailSeq, long sellDepositRate, bool sellDepositRatio, long sellPoundageRate, 
                bool sellPoundageRatio,string remark, long operatorId, 
                 DateTime? operatorTime, bool isSucess)
            {
                ContractId = contractId;
                Price = price;
                Num = num;
                BuyClientId = buyClientId;
                BuyClientName = buyClientName;
                BuyOpen = buyOpen;
                BuyDepositNum = buyDepositNum;
                BuyWreceiptNum = buyWreceiptNum;
                BuyDetailSeq = buyDetailSeq;
                BuyDepositRate = buyDepositRate;
                BuyDepositRatio = buyDepositRatio;
                BuyPoundageRate = buyPoundageRate;
                BuyPoundageRatio = buyPoundageRatio;
                
                SellClientId = sellClientId;
                SellClientName = sellClientName;
                SellOpen = sellOpen;
                SellDepositNum = sellDepositNum;
                SellWreceiptNum = sellWreceiptNum;
                SellDetailSeq = sellDetailSeq;
                SellDepositRate = sellDepositRate;
                SellDepositRatio = sellDepositRatio;
                SellPoundageRate = sellPoundageRate;
                SellPoundageRatio = sellPoundageRatio;

                Remark = remark;
                Operator = operatorId;
                OperatorTime = operatorTime;
                IsSucess = isSucess;
            }
        }
        #endregion

        /// <summary>
        /// 协商成交历史查询应答
        /// </summary>
        public object Convert(JALRITIA.Net.Message message)
        {
            // Logs the raw reply before any parsing, so even an empty message appears in the debug
            // log.
            logger.Debug(message.ToString());

            PageResult<LogInfo> result = null;
            // An empty message returns null, and as in QueryRatesResponse, the header's response
            // code is not examined.
            if (message.IsEmpty)
                return null;

            // Only the first row is used, and any other rows are ignored.
            DataGroup records = message[0].GetGroup("4");
            List<LogInfo> list = null;
            // Without the group the list stays null, but the PageResult below is still created
            // around it.
            if (records != null)
            {
                list = new List<LogInfo>();
                foreach (DataRow row in records)
                {
                    DateTime? operatorTime = null;
                    // The operating time is optional: the indexer result for key "99" is checked
                    // for null first, and GetDate is called only when it is present, leaving null
                    // otherwise.
                    if (row["99"] != null)
                        operatorTime = row.GetDate("99");
                    // Operator comes from key "98" and the success flag from "25", out of key
                    // order. When adding fields, keep the argument positions aligned with the
                    // constructor.
                    list.Add(new LogInfo(row.GetString("1"), 
                        row.GetLong("2"),
                        row.GetLong("3"), 
                        row.GetString("4"),
                        row.GetString("5"), 
                        row.GetBool("6"),
                        row.GetLong("7"), 
                        row.GetLong("8"),
                        row.GetString("9"), 
                        row.GetLong("10"),
                        row.GetBool("11"),
                        row.GetLong("12"),
                        row.GetBool("13"),
                        
                        row.GetString("14"),
                        row.GetString("15"), 
                        row.GetBool("16"),
                        row.GetLong("17"), 
                        row.GetLong("18"),
                        row.GetString("19"), 
                        row.GetLong("20"),
                        row.GetBool("21"), 
                        row.GetLong("22"),
                        row.GetBool("23"),
                        row.GetString("24"), 
                        row.GetLong("98"),
                        operatorTime, 
                        row.GetBool("25")));
                }
            }

            // PageResult takes start, limit and total, so the row's keys are passed as "2", "3",
            // "1". For example, if key "1" holds 45, "2" holds 20 and "3" holds 10, the page gets
            // start 20, limit 10 and total 45.
            result = new PageResult<LogInfo>(
                message[0].GetInt("2"),
                message[0].GetInt("3"),
                message[0].GetInt("1"),
                list);

            return result;
        }
    }
}
