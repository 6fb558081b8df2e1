/*
 * Builds a paged position query and turns its reply into totals plus a page of position rows.
 * PositionQuery writes each filter only when it is given and always writes the paging pair.
 * PositionQueryResponse.Convert then reads the reply's first row, where the paging numbers sit
 * under "1" to "3", the detail rows under group "4" and six totals under "5" to "10". It copies
 * all of these into one Info object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.DORVITEC.Manage.Base;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Query
{
    /// <summary>
    /// 仓位查询请求
    /// </summary>
    public class PositionRequest
    {
        #region Logger
        public static Logs.Logger logger = Logs.LoggerManager.GetLogger(typeof(PositionRequest));
        #endregion

        /// <summary>
        /// 仓位查询
        /// </summary>
        public static Message PositionQuery(string contractId, string memberId, string memberName, bool? buySell, int curPosition, int perPage)
        {
            // Code "698" marks the request kind. The filters are written in the order contract,
            // member id, member name, but under keys "3", "1" and "2", the same keys the reply
            // rows use for those fields.
            Message message = Packet.CreateRequestMessage("698", RuntimeValues.ActiveMarketId);

            DataRow dataRow = message.NewRow();

            if (!string.IsNullOrEmpty(contractId))
                dataRow.SetString("3", contractId);

            if (!string.IsNullOrEmpty(memberId))
                dataRow.SetString("1", memberId);

            if (!string.IsNullOrEmpty(memberName))
                dataRow.SetString("2", memberName);

            // buySell has three states: null leaves key "7" out, and true or false is sent as a
            // bool.
            if (buySell != null)
                dataRow.SetBool("7", buySell.Value);

            // Paging is always sent, under "8" and "9". The chained SetInt puts both values on the
            // same row.
            dataRow.SetInt("8", curPosition).SetInt("9", perPage);

            logger.Debug(message.ToString());

            return message;
        }
    }

    /// <summary>
    /// 仓位查询响应
    /// </summary>
    public class PositionQueryResponse : MessageConverter
    {
        #region Logger
        public static Logs.Logger logger = Logs.LoggerManager.GetLogger(typeof(PositionQueryResponse));
        #endregion

        /// <summary>
        /// 仓位信息
        /// </summary>
        public class Info
        {
            /// <summary>
            /// 分页信息
            /// </summary>
            public PageResult<PositionInfo> Page { get; set; }

            /// <summary>
            /// 买持仓余额合计
            /// </summary>
            public long BuyPosition { get; set; }

            /// <summary>
            /// 买持仓资金余额合计
            /// </summary>
            public long BuyFund { get; set; }

            /// <summary>
            /// 卖持仓余额合计
            /// </summary>
            public long SellPosition { get; set; }

            /// <summary>
            /// 卖持仓资金余额合计
            /// </summary>
            public long SellFund { get; set; }

            /// <summary>
            /// 总持仓余额合计
            /// </summary>
            public long TotalPosition { get; set; }

            /// <summary>
            /// 总持仓资金余额合计
            /// </summary>
            public long TotalFund { get; set; }
        }

        /// <summary>
        /// 仓位信息
        /// </summary>
        public class PositionInfo
        {
            /// <summary>
            /// 交易商姓名
            /// </summary>
            public string OfficeName { get; set; }

            /// <summary>
            /// 会员ID
            /// </summary>
            public string MemberId { get; set; }

            /// <summary>
            /// 交易商名称
            /// </summary>
            public string MemberName { get; set; }

            /// <summary>
            /// 合同ID
            /// </summary>
            public string ContractId { get; set; }

            /// <summary>
            /// 买卖方向
            /// </summary>
            public bool BuySell { get; set; }

            /// <summary>
            /// 持仓资金余额
            /// </summary>
            public long FundNum { get; set; }

            /// <summary>
            /// 履约保证金
            /// </summary>
            public long SecurityDeposit { get; set; }

            /// <summary>
            /// 持仓余额
            /// </summary>
            public long Num { get; set; }

            /// <summary>
            /// 持仓平均价格
            /// </summary>
            public long Balance { get; set; }

            /// <summary>
            /// 保证金支付方式
            /// </summary>
            public bool DepositWay { get; set; }
        }

        /// <summary>
        /// Returns null for an empty reply and otherwise always returns an Info. Its Page holds a
        /// null list when group "4" is missing, and its totals are read either way.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            if (message.IsEmpty) return null;

            Info info = new Info();

            PageResult<PositionInfo> pageResult = null;
            List<PositionInfo> positionInfoList = null;
            DataGroup dataGroup = message[0].GetGroup("4");
            if (dataGroup != null)
            {
                positionInfoList = new List<PositionInfo>();
                // Fields are read straight with GetString, GetBool and GetLong, with no
                // empty-string checks like those in DeliveryContract.QueryResponse.
                foreach (DataRow dr in dataGroup)
                {
                    PositionInfo positionInfo = new PositionInfo();
                    positionInfo.MemberId = dr.GetString("1");
                    positionInfo.MemberName = dr.GetString("2");
                    positionInfo.ContractId = dr.GetString("3");
                    positionInfo.BuySell = dr.GetBool("4");
                    positionInfo.DepositWay = dr.GetBool("5");
                    positionInfo.SecurityDeposit = dr.GetLong("6");
                    positionInfo.Num = dr.GetLong("7");
                    positionInfo.Balance = dr.GetLong("8");
                    positionInfo.FundNum = dr.GetLong("9");
                    // OfficeName comes from key "100", outside the "1" to "9" run that the other
                    // fields use.
                    positionInfo.OfficeName = dr.GetString("100");

                    positionInfoList.Add(positionInfo);
                }
            }

            // Start comes from "2", limit from "3" and total from "1", in the same argument order
            // as the other converters.
            pageResult = new PageResult<PositionInfo>(message[0].GetInt("2"),
                                                      message[0].GetInt("3"),
                                                      message[0].GetInt("1"), 
                                                      positionInfoList);
            info.Page = pageResult;
            // The six totals are read from the first row with GetLong, one key each from "5" to
            // "10": buy, sell and total, each as a position figure followed by a fund figure.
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
