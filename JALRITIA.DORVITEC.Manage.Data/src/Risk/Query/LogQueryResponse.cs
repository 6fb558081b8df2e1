/*
 * Turns a paged log-query response into a PageResult of LogInfo records. The first row carries the
 * paging counts and, under group "4", one nested row per log entry, each mapped field by field
 * into an immutable LogInfo.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Query
{
    public class LogQueryResponse : MessageConverter
    {
        /// <summary>
        /// Read-only record: the setters are private, so the constructor fixes every value.
        /// </summary>
        public class LogInfo
        {
            public string OrderId { get; private set; }
            public string MemberId { get; private set; }
            public string MemberName { get; private set; }
            public string ContractId { get; private set; }
            public bool BuySell { get; private set; }
            public long Price { get; private set; }
            public long Num { get; private set; }
            public string Remark { get; private set; }
            public long Operator { get; private set; }
            public Nullable<DateTime> OperatTime { get; private set; }

            public LogInfo(string orderId, string memberId, string name, string contractId, bool buySell, long price, long num, string remark, long operatorId, Nullable<DateTime> time)
            {
                OrderId = orderId;
                MemberId = memberId;
                MemberName = name;
                ContractId = contractId;
                BuySell = buySell;
                Price = price;
                Num = num;
                Remark = remark;
                Operator = operatorId;
                OperatTime = time;
            }
        }

        public static Logger logger = LoggerManager.GetLogger(typeof(LogQueryResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // An empty message yields null, not an empty page.
            if (message.IsEmpty)
                return null;

            PageResult<LogInfo> result = null;

            DataGroup detail = message[0].GetGroup("4");
            // Stays null when group "4" is absent, and that null is passed into the PageResult
            // unchanged; an empty group gives an empty list instead.
            List<LogInfo> list = null;
            if (detail != null)
            {
                list = new List<LogInfo>();
                foreach (DataRow row in detail)
                {
                    // Field "99" is tested through the indexer first, so a missing time becomes an
                    // empty Nullable<DateTime> instead of reaching GetDate.
                    list.Add(new LogInfo(row.GetString("1")
                        , row.GetString("2"), row.GetString("3")
                        , row.GetString("4"), row.GetBool("5")
                        , row.GetLong("6"), row.GetLong("7")
                        , row.GetString("8"), row.GetLong("98")
                        , row["99"] == null ? new Nullable<DateTime>() : row.GetDate("99")));
                }
            }

            // Arguments follow the order ContractQueryResponse uses (position, page count, total),
            // so here field "2" is the position, "3" the page count and "1" the total.
            result = new PageResult<LogInfo>(message[0].GetInt("2"), message[0].GetInt("3")
                , message[0].GetInt("1"), list);

            return result;
        }
    }
}
