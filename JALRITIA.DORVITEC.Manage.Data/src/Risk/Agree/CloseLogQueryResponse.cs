/*
 * Turns a paged reply of agreed-close log entries into a PageResult of LogInfo records. Convert
 * logs the raw message, returns null for an empty message, and otherwise reads everything from the
 * first row: the entries come from its nested group under key 4, and three integers under keys 1,
 * 2 and 3 go to the PageResult constructor. Each group row maps to one LogInfo, with the operator
 * under key 98 and the operation time under key 99 read apart from the numbered data fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Agree
{
    public class CloseLogQueryResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(CloseLogQueryResponse));

        /// <summary>
        /// One close-log entry whose values are fixed at construction by the private setters.
        /// Unlike the open-log entry it carries buy and sell detail sequences but no deposit rate
        /// or ratio.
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
            public string BuyDetailSeq { get; private set; }
            public long BuyPoundageRate { get; private set; }
            public bool BuyPoundageRatio { get; private set; }
            public string SellClientId { get; private set; }
            public string SellClientName { get; private set; }
            public long SellDepositNum { get; private set; }
            public long SellWreceiptNum { get; private set; }
            public string SellDetailSeq { get; private set; }
            public long SellPoundageRate { get; private set; }
            public bool SellPoundageRatio { get; private set; }
            public string Remark { get; private set; }
            public long Operator { get; private set; }
            /// <summary>
            /// Null when the reply row has no value under key 99.
            /// </summary>
            public DateTime? OperatorTime { get; private set; }
            public bool IsSucess { get; private set; }
            public LogInfo(string contractId, long price, long num, string buyClientId, string buyClientName,
                long buyDepositNum, long buyWreceiptNum, string buyDetailSeq,
                long buyPoundageRate, bool buyPoundageRatio,
                string sellClientId, string sellClientName, long sellDepositNum,
                long sellWreceiptNum, string sellDetailSeq, 
                long sellPoundageRate, bool sellPoundageRatio, string remark, long operatorId,
                DateTime? operatorTime, bool isSucess)
            {
                this.ContractId = contractId;
                this.Price = price;
                this.Num = num;
                this.BuyClientId = buyClientId;
                this.BuyClientName = buyClientName;
                this.BuyDepositNum = buyDepositNum;
                this.BuyWreceiptNum = buyWreceiptNum;
                this.BuyDetailSeq = buyDetailSeq;
                this.BuyPoundageRate = buyPoundageRate;
                this.BuyPoundageRatio = buyPoundageRatio;
                this.SellClientId = sellClientId;
                this.SellClientName = sellClientName;
                this.SellDepositNum = sellDepositNum;
                this.SellWreceiptNum = sellWreceiptNum;
                this.SellDetailSeq = sellDetailSeq;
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
            // Only the first row is read; any further top-level rows are ignored.
            DataGroup dg = message[0].GetGroup("4");
            // If the row has no group under key 4 this stays null, and the PageResult is built
            // with a null list rather than an empty one.
            List<LogInfo> li = null;
            if (dg != null)
            {
                li = new List<LogInfo>();
                foreach (DataRow dr in dg)
                {
                    // Constructor arguments follow keys 1 to 18, then 98 for the operator, 99 for
                    // the time and 19 for the success flag, so the success flag comes last despite
                    // its lower key. Key 99 is checked for null before GetDate, so a missing time
                    // becomes null instead of being read.
                    li.Add(new LogInfo(
                        dr.GetString("1"),
                        dr.GetLong("2"),
                        dr.GetLong("3"),
                        dr.GetString("4"),
                        dr.GetString("5"),
                        dr.GetLong("6"),
                        dr.GetLong("7"),
                        dr.GetString("8"),
                        dr.GetLong("9"),
                        dr.GetBool("10"),
                        dr.GetString("11"),
                        dr.GetString("12"),
                        dr.GetLong("13"),
                        dr.GetLong("14"),
                        dr.GetString("15"),
                        dr.GetLong("16"),
                        dr.GetBool("17"),
                        dr.GetString("18"),
                        dr.GetLong("98"),
                        (dr["99"] == null) ? null : (DateTime?)(dr.GetDate("99")),
                        dr.GetBool("19")
                        ));
                }
            }
            // The integers are passed in the order key 2, key 3, key 1, the same order
            // OpenLogQueryResponse uses; keep both converters alike when editing.
            result = new PageResult<LogInfo>(
            message[0].GetInt("2"),
            message[0].GetInt("3"),
            message[0].GetInt("1"),
            li);
            return result;
        }
    }
}
