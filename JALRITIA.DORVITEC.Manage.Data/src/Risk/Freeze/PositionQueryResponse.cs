/*
 * Converts two position query replies into objects. PositionQueryResponse reads paging numbers
 * from the first row and builds a PageResult of PositionInfo from that row's group "4".
 * PositionDetailQueryResponse has no paging: it treats each top-level row of the message as one
 * record and returns a plain List of PositionDetailInfo. Both converters log the raw message and
 * return null for an empty one. Each constructor argument is taken from a fixed numeric key, so
 * reordering arguments changes which property receives which key.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;

using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Utils;
using JALRITIA.DORVITEC.Manage.Data;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Freeze
{
    public class PositionQueryResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(PositionQueryResponse));

        public Object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // An empty reply gives null rather than an empty page.
            if (message.IsEmpty)
            {
                return null;
            }

            PageResult<PositionInfo> result = null;
            DataGroup group = null;
            List<PositionInfo> positionList = null;

            group = message[0].GetGroup("4");
            // A missing group "4" leaves positionList null; the PageResult is still built with
            // that null list and the paging values of row 0.
            if (group != null)
            {
                positionList = new List<PositionInfo>();
                foreach (DataRow row in group)
                {
                    // Keys "1" to "9" map in order to the constructor: "1" is the member id, "2"
                    // the member name, "3" the contract id, and so on through "9" for the today
                    // quantity.
                    positionList.Add(new PositionInfo(row.GetString("1"), row.GetString("2"), row.GetString("3"), row.GetBool("4"), row.GetBool("5"), row.GetLong("6"), row.GetLong("7"), row.GetLong("8"),row.GetLong("9")));
                }
            }

            // The three paging ints from row 0 are passed in the order "2", "3", "1".
            result = new PageResult<PositionInfo>(message[0].GetInt("2"), message[0].GetInt("3"), message[0].GetInt("1"), positionList);

            return result;
        }


        /// <summary>
        /// Immutable snapshot of one position row; properties have private setters and are set only
        /// in the constructor.
        /// </summary>
        public class PositionInfo
        {
            public string MemberId { get; private set; }
            public string MemberName { get; private set; }
            public string ContractId { get; private set; }
            public bool BuySell { get; private set; }
            public bool DepositWay { get; private set; }
            public long TotalQty { get; private set; }
            /// <summary>
            /// Filled from the availabelQty parameter, key "7".
            /// </summary>
            public long AvaliableQty { get; private set; }
            /// <summary>
            /// Filled from key "8".
            /// </summary>
            public long FrozenRisk { get; private set; }
            public long TodayQty { get; private set; }

            public PositionInfo(string memberId, string memberName, string contractId, bool buySell, bool depositWay, long totalQty, long availabelQty,long frozenRisk,long todayQty)
            {
                MemberId = memberId;
                MemberName = memberName;
                ContractId = contractId;
                BuySell = buySell;
                DepositWay = depositWay;
                TotalQty = totalQty;
                AvaliableQty = availabelQty;
                FrozenRisk = frozenRisk;
                TodayQty = todayQty;
            }
        }

    }

    public class PositionDetailQueryResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(PositionDetailQueryResponse));

        public Object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // An empty reply gives null rather than an empty list.
            if (message.IsEmpty)
            {
                return null;
            }

            List<PositionDetailInfo> list = new List<PositionDetailInfo>();
            // Iterates the message's rows directly, not a group as PositionQueryResponse does, so
            // each row of the reply becomes one record.
            foreach (DataRow row in message)
            {
                // Keys "1" to "19" map in order to the constructor; "17" is optional and becomes a
                // null DealTime when it holds no value, "19" is read as a double, and the rest as
                // string, bool or long.
                list.Add(new PositionDetailInfo(row.GetString("1"), row.GetString("2"), row.GetString("3"), row.GetBool("4"), row.GetBool("5"),
                    row.GetLong("6"), row.GetLong("7"), row.GetLong("8"), row.GetLong("9"), row.GetLong("10"), row.GetBool("11"), row.GetLong("12"), row.GetLong("13"), row.GetLong("14"), row.GetBool("15"), row.GetString("16"),
                    row["17"]!=null?row.GetDate("17"):(DateTime?)null,row.GetLong("18"),row.GetDouble("19")));
            }

            // Returns a List, not a page result, so callers of the two converters receive
            // different shapes.
            return list;
        }


        /// <summary>
        /// Immutable record of one position detail row, set only through the constructor.
        /// </summary>
        public class PositionDetailInfo
        {
            /// <summary>
            /// Holds the detailSeq argument, key "1".
            /// </summary>
            public string DetailAeq { get; private set; }
            public string MemberId { get; private set; }
            public string ContractId { get; private set; }
            public bool BuySell { get; private set; }
            public bool DepositWay { get; private set; }
            /// <summary>
            /// Filled from the price parameter, key "6".
            /// </summary>
            public long OpenPrice { get; private set; }
            public long PositionPrice { get; private set; }
            public long DealQty { get; private set; }
            public long LeftQty { get; private set; }
            public long DepositRate { get; private set; }
            /// <summary>
            /// Read from key "11" as a bool.
            /// </summary>
            public bool DepositRatio { get; private set; }
            public long FrozenSpecify { get; private set; }
            public long FrozenRisk { get; private set; }
            public long FrozenDelivery { get; private set; }
            public bool IsToday { get; private set; }
            public string Type { get; private set; }
            /// <summary>
            /// Null when key "17" holds no value.
            /// </summary>
            public DateTime? DealTime { get; private set; }
            public long Deposit { get; private set; }
            /// <summary>
            /// The only double property, read from key "19".
            /// </summary>
            public double ExchangeRate { get; private set; }

            public PositionDetailInfo(string detailSeq, string memberId, string contractId, bool buySell, bool depositWay,
                long price, long positionPrice, long dealQty, long leftQty, long depositRate, bool depositRatio, long frozenSpecify, long frozenRisk, long frozenDelivery, bool isToday, string type, 
                DateTime? dealTime, long deposit,double exchangeRate)
            {
                DetailAeq = detailSeq;
                MemberId = memberId;
                ContractId = contractId;
                BuySell = buySell;
                DepositWay = depositWay;
                OpenPrice = price;
                PositionPrice = positionPrice;
                DealQty = dealQty;
                LeftQty = leftQty;
                DepositRate = depositRate;
                DepositRatio = depositRatio;
                FrozenSpecify = frozenSpecify;
                FrozenRisk = frozenRisk;
                FrozenDelivery = frozenDelivery;
                IsToday = isToday;
                Type = type;
                DealTime = dealTime;
                Deposit = deposit;
                ExchangeRate = exchangeRate;
            }
        }
    }
}
