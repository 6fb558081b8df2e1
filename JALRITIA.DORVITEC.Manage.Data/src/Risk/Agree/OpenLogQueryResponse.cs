/*
 * Turns a paged reply of agreed-open log entries into a PageResult of LogInfo records, in the same
 * way as the close-log converter but with a different field layout. Convert logs the raw message
 * and returns null when it is empty; otherwise it takes the entries from the nested group under
 * key 4 of the first row and passes that row's integers under keys 2, 3 and 1 to the PageResult
 * constructor. Each group row becomes one LogInfo fixed at construction.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Agree
{
    public class OpenLogQueryResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(OpenLogQueryResponse));
        /// <summary>
        /// One open-log entry. Compared with the close-log entry it adds buy and sell deposit rate
        /// and ratio and drops the detail sequences, so its data keys run 1 to 21 instead of 1 to
        /// 19.
        /// </summary>
        public class LogInfo
        {
            public string ContractId { get; private set; }
            public long Price { get; private set; }
            public long Num { get; private set; }
            public string BuyClientId { get; private set; }
            public string BuyClientName { get; private set; }
            public long BuyDepositNum { get; private set; }
            public long BuyWreceiptNum { get; private set; }
            public long BuyDepositRate { get; private set; }
            public bool BuyDepositRatio { get; private set; }
            public long BuyPoundageRate { get; private set; }
            public bool BuyPoundageRatio { get; private set; }
            public string SellClientId { get; private set; }
            public string SellClientName { get; private set; }
            public long SellDepositNum { get; private set; }
            public long SellWreceiptNum { get; private set; }
            public long SellDepositRate { get; private set; }
            public bool SellDepositRatio { get; private set; }
            public long SellPoundageRate { get; private set; }
            public bool SellPoundageRatio { get; private set; }
            public string Remark { get; private set; }
            public long Operator { get; private set; }
            /// <summary>
            /// Null when the row holds no value under key 99.
            /// </summary>
            public DateTime? OperatorTime { get; private set; }
            public bool IsSucess { get; private set; }
            public LogInfo(string contractId, long price, long num, string buyClientId, string buyClientName,
                long buyDepositNum, long buyWreceiptNum, long buyDepositRate,
                bool buyDepositRatio, long buyPoundageRate, bool buyPoundageRatio,
                string sellClientId, string sellClientName, long sellDepositNum,
                long sellWreceiptNum, long sellDepositRate, bool sellDepositRatio,
                long sellPoundageRate, bool sellPoundageRatio, string remark,long operatorId,
                DateTime? operatorTime, bool isSucess)
            {
                this.ContractId = contractId;
                this.Price = price;
                this.Num = num;
                this.BuyClientId = buyClientId;
                this.BuyClientName = buyClientName;
                this.BuyDepositNum = buyDepositNum;
                this.BuyWreceiptNum = buyWreceiptNum;
                this.BuyDepositRate = buyDepositRate;
                this.BuyDepositRatio = buyDepositRatio;
                this.BuyPoundageRate = buyPoundageRate;
                this.BuyPoundageRatio = buyPoundageRatio;
                this.SellClientId = sellClientId;
                this.SellClientName = sellClientName;
                this.SellDepositNum = sellDepositNum;
                this.SellWreceiptNum = sellWreceiptNum;
                this.SellDepositRate = sellDepositRate;
                this.SellDepositRatio = sellDepositRatio;
                this.SellPoundageRate = sellPoundageRate;
                this.SellPoundageRatio = sellPoundageRatio;
                this.Remark = remark;
                this.Operator = operatorId;
                this.OperatorTime = operatorTime;
                this.IsSucess = isSucess;
            }
        }

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            PageResult<LogInfo> result = null;
            if (message.IsEmpty)
            {
                return null;
            }
            // Only the first row is read; the entries live in its group under key 4.
            DataGroup dg = message[0].GetGroup("4");
            // With no group under key 4 this stays null and the PageResult receives a null list;
            // the paging integers are still read.
            List<LogInfo> li = null;
            if (dg != null)
            {
                li = new List<LogInfo>();
                foreach (DataRow dr in dg)
                {
                    // Data fields take keys 1 to 20 in order, remark being key 20; then key 98
                    // gives the operator, 99 the optional time and 21 the success flag, which is
                    // key 21 here but key 19 in the close log. Key 99 is tested for null before
                    // GetDate, so a missing time maps to null.
                    li.Add(new LogInfo(
                        dr.GetString("1"),
                        dr.GetLong("2"),
                        dr.GetLong("3"),
                        dr.GetString("4"),
                        dr.GetString("5"),
                        dr.GetLong("6"),
                        dr.GetLong("7"),
                        dr.GetLong("8"),
                        dr.GetBool("9"),
                        dr.GetLong("10"),
                        dr.GetBool("11"),
                        dr.GetString("12"),
                        dr.GetString("13"),
                        dr.GetLong("14"),
                        dr.GetLong("15"),
                        dr.GetLong("16"),
                        dr.GetBool("17"),
                        dr.GetLong("18"),
                        dr.GetBool("19"),
                        dr.GetString("20"),
                        dr.GetLong("98"),
                        (dr["99"] == null)?null:(DateTime?)(dr.GetDate("99")),
                        dr.GetBool("21")
                        ));
                }
            }
                // Built even when the list is null, so callers get the paging numbers with no
                // entries; the key order 2, 3, 1 matches the close-log converter.
                result = new PageResult<LogInfo>(
                message[0].GetInt("2"),
                message[0].GetInt("3"),
                message[0].GetInt("1"),
                li);
            return result;
        }
    }
}
