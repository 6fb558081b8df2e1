/*
 * Converts the reply to a goods position query into an `Info` object. `Info` holds a page of
 * per-member positions together with market-wide buy, sell and total sums. `Convert` returns null
 * for an empty message. Otherwise it reads everything from the first row: position rows from group
 * "4", and paging and totals from that row's own keys. The header response code is not read in
 * this converter.
 */
using System;
using System.Collections.Generic;
using System.Text;

using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
namespace JALRITIA.DORVITEC.Manage.Data.Risk.Query
{
    public class GoodsPositionQueryResponse : MessageConverter
    {
        /// <summary>
        /// One row of group "4". `BuySell` and `DepositWay` are read as booleans, and all amounts
        /// and counts as longs.
        /// </summary>
        public class PositionInfo
        {
            public string MemberId { get; set; }
            public string MemberName { get; set; }
            public string ContractId { get; set; }
            public bool BuySell { get; set; }
            public long FundNum { get; set; }
            public long SecurityDeposit{get;set;}
            public long Num{get;set;}
            public long Balance { get; set; }
            public bool DepositWay { get; set; }
            
        }

        /// <summary>
        /// The object returned by `Convert`. `Page` carries the listed rows, and the six sums are
        /// read from the first row of the message, outside the group.
        /// </summary>
        public class Info
        {
            public PageResult<PositionInfo> Page { get; set; }
            /// <summary>
            /// 全部买持仓量
            /// </summary>
            public long BuyPosition { get; set; }
            /// <summary>
            /// 全部买持仓资金
            /// </summary>
            public long BuyFund { get; set; }
            /// <summary>
            /// 全部卖持仓量
            /// </summary>
            public long SellPosition { get; set; }
            /// <summary>
            /// 全部卖持仓资金
            /// </summary>
            public long SellFund { get; set; }
            /// <summary>
            /// 全部持仓量
            /// </summary>
            public long TotalPosition { get; set; }
            /// <summary>
            /// 全部持仓资金
            /// </summary>
            public long TotalFund { get; set; }



        }

        public static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(GoodsPositionQueryResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            if (message.IsEmpty)
            {
                return null;
            }
            Info info = new Info();
            PageResult<PositionInfo> res = null;
            List<PositionInfo> infoList = null;
            // When group "4" is absent, `infoList` stays null and the page is built with a null
            // list rather than an empty one.
            DataGroup group = message[0].GetGroup("4");
            if (group != null)
            {
                infoList = new List<PositionInfo>();
                foreach (DataRow row in group)
                {
                    infoList.Add(new PositionInfo()
                    {
                        MemberId = row.GetString("1"),
                        MemberName = row.GetString("2"),
                        ContractId = row.GetString("3"),
                        BuySell = row.GetBool("4"),
                        DepositWay = row.GetBool("5"),
                        SecurityDeposit = row.GetLong("6"),
                        Num = row.GetLong("7"),
                        Balance = row.GetLong("8"),
                        FundNum = row.GetLong("9"),

                    });
                }
            }
            // Key "2" is passed as the current position, "3" as the page size and "1" as the total
            // count. This is the same constructor order used for the ticket record page.
            res = new PageResult<PositionInfo>(message[0].GetInt("2"),
                message[0].GetInt("3"), message[0].GetInt("1"), infoList);
            info.Page = res;

            // Keys "5" to "10" hold the buy, sell and total sums and are read even when the group
            // is missing.
            info.BuyPosition = message[0].GetLong("5");
            info.BuyFund = message[0].GetLong("6");
            info.SellPosition = message[0].GetLong("7");
            info.SellFund = message[0].GetLong("8");
            info.TotalPosition = message[0].GetLong("9");
            info.TotalFund = message[0].GetLong("10");
            
            return info;
        }
    }
}
