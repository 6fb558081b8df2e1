/*
 * Converts a member position query response into a list of PositionInfo, one per body row, or null
 * when the header's response code is non-zero. No IsEmpty check is made, so a success response
 * without rows yields an empty list. Most fields come from the HFPTag constants in sequence. The
 * deposit total and the hedging fields use the literal keys "13" and "15" to "22". The constructor
 * takes its arguments by position, so Convert's read order and the parameter list must stay in
 * step.
 */
using System;
using System.Collections.Generic;
using System.Text;

using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Tag;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    public class MemberPositionResponse : MessageConverter
    {
        /// <summary>
        /// Values are set once by the constructor. ExchangeRate and TaxRate are doubles, and every
        /// other number is a long.
        /// </summary>
        public class PositionInfo
        {
            public string MemberId { get; private set; }
            public string ContractId { get; private set; }
            /// <summary>
            /// 买卖标志
            /// </summary>
            public bool BuyDirection { get; private set; }
            /// <summary>
            /// 持仓数
            /// </summary>
            public long PositionNum { get; private set; }
            /// <summary>
            /// 已结算持仓数
            /// </summary>
            public long CostNum { get; private set; }
            /// <summary>
            /// 合约定金持仓总量
            /// </summary>
            public long DepositTotalQtt { get; private set; }
            /// <summary>
            /// 合约定金持仓可用持仓量
            /// </summary>
            public long DepositAvailableQtt { get; private set; }
            /// <summary>
            /// 标准仓单明细可用持仓量
            /// </summary>
            public long WreceiptAvailableNum { get; private set; }
            /// <summary>
            /// 挂单量
            /// </summary>
            public long FrozenOrderNum { get; private set; }

            /// <summary>
            /// 冻结定金合计
            /// </summary>
            public long DepositSum { get; private set; }
            /// <summary>
            /// 买一卖一挂单最小价差
            /// </summary>
            public long MinDiffPrice { get; private set; }
            /// <summary>
            /// 最小下单量
            /// </summary>
            public long MinQtt { get; private set; }
            /// <summary>
            /// 最大下单量
            /// </summary>
            public long MaxQtt { get; private set; }

            /// <summary>
            /// The hedging policy id and name are read as strings from keys "15" and "16".
            /// </summary>
            public string HedgePolicyId{ get; private set; }
            public string HedgePolicyName{ get; private set; }
            public long HedgeDepositRate{ get; private set; }
            public long HedgeDepositReal{ get; private set; }
            public double ExchangeRate{ get; private set; }
            public double TaxRate{ get; private set; }
            public long HedgeBuyDepositSum { get; private set; }
            public long HedgeSellDepositSum { get; private set; }

            /// <summary>
            /// fundAvailableNum is stored in DepositAvailableQtt and buySell in BuyDirection, so
            /// positional callers must follow this parameter list rather than the property names.
            /// </summary>
            public PositionInfo(string memberId, string contractId, bool buySell, long positionNum,
                long costNum, long depositTotalQtt, long fundAvailableNum, long wreceiptAvailableNum,
                long frozenOrderNum, long depositSum, long minDiffPPrice, long minQtt, long maxQtt,
                string hedgePolicyId, string hedgePolicyName, long hedgeDepositRate, long hedgeDepositReal,
                double exchangeRate, double taxRate, long hedgeBuyDepositSum, long hedgeSellDepositSum)
            {
                this.MemberId = memberId;
                this.ContractId = contractId;
                this.BuyDirection = buySell;
                this.PositionNum = positionNum;
                this.CostNum = costNum;
                this.DepositTotalQtt = depositTotalQtt;
                this.DepositAvailableQtt = fundAvailableNum;
                this.WreceiptAvailableNum = wreceiptAvailableNum;
                this.FrozenOrderNum = frozenOrderNum;
                this.DepositSum = depositSum;
                this.MinDiffPrice = minDiffPPrice;
                this.MinQtt = minQtt;
                this.MaxQtt = maxQtt;
                this.HedgePolicyId = hedgePolicyId;
                this.HedgePolicyName = hedgePolicyName;
                this.HedgeDepositRate = hedgeDepositRate;
                this.HedgeDepositReal = hedgeDepositReal;
                this.ExchangeRate = exchangeRate;
                this.TaxRate = taxRate;
                this.HedgeBuyDepositSum = hedgeBuyDepositSum;
                this.HedgeSellDepositSum = hedgeSellDepositSum;
            }
        }

        public object Convert(Message message)
        {

            List<PositionInfo> positionInfoList = null;
            // Response code 0 is success. Any other code leaves the list null, so callers can tell
            // a failure from an empty result.
            if (message.Header.GetInt(Packet.RESPONSE_CODE) == 0)
            {
                // When key "19" is missing, ExchangeRate defaults to 1. When key "20" is missing,
                // TaxRate defaults to 1; otherwise its raw value is divided by 10000, so a raw
                // 1300 becomes 0.13. The default of 1 is not divided.
                positionInfoList = new List<PositionInfo>();
                foreach (DataRow row in message)
                {
                    // Arguments follow the constructor order. The sixth value comes from the
                    // literal key "13", although it sits between the reads of HFPTag.Tag5 and
                    // Tag6.
                    positionInfoList.Add(new PositionInfo(
                        row.GetString(HFPTag.Tag1),
                        row.GetString(HFPTag.Tag2),
                        row.GetBool(HFPTag.Tag3),
                        row.GetLong(HFPTag.Tag4),
                        row.GetLong(HFPTag.Tag5),
                        row.GetLong("13"),//定金合计
                        row.GetLong(HFPTag.Tag6),//资金可用量
                        row.GetLong(HFPTag.Tag7),//标准仓单可用
                        row.GetLong(HFPTag.Tag8),//挂单量
                        row.GetLong(HFPTag.Tag9),//定金
                        row.GetLong(HFPTag.Tag10),
                        row.GetLong(HFPTag.Tag11),//min
                        row.GetLong(HFPTag.Tag12),
                        row.GetString("15"),
                        row.GetString("16"),
                        row.GetLong("17"),
                        row.GetLong("18"),
                        row["19"]==null?1:row.GetDouble("19"),
                        row["20"] == null ? 1 : row.GetDouble("20")/10000,
                        row.GetLong("21"),
                        row.GetLong("22")));
                }
            }
            // Null means the response code was non-zero, and an empty list means success with no
            // rows.
            return positionInfoList;
        }
    }
}
