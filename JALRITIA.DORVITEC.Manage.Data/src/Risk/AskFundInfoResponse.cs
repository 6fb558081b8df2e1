/*
 * Builds two outgoing risk request messages and reads the reply to them.
 * FundRiskRequest.MemberInfoQuery fills one row of a message created with code "674", writing each
 * filter only when it has a value, plus the two paging integers. FundRiskRequest.AskFundInfo turns
 * a list of AskFundDetail snapshots into a nested DataGroup under key "1" of a message created
 * with code "675". AskFundInfoResponse converts the reply into per-member ResultInfo entries. Each
 * builder logs the finished message at debug level and returns it without sending it.
 */
using System;
using System.Collections.Generic;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;
namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    /// <summary>
    /// 会员风险资金信息
    /// </summary>
    public class AskFundDetail 
    {
        /// <summary>
        /// Copies the eight values into properties with private setters and validates none of them,
        /// so a null id or negative amounts pass through unchanged.
        /// </summary>
        public AskFundDetail(string id,double degree,long availableFund,long positionOccp,long freOrder,long frzDelivery,long frzRisk,long balance)
        {
            MemberId = id;
            Degree = degree;
            AvailableFund = availableFund;
            PositionOccp = positionOccp;
            FrozenOrder = freOrder;
            FrozenDelivery = frzDelivery;
            FrozenRisk = frzRisk;
            Balance = balance;
        }
        /// <summary>
        /// 会员编号
        /// </summary>
        public string MemberId { get; private set; }
        /// <summary>
        /// 风险度
        /// </summary>
        public double Degree { get; private set; }
        /// <summary>
        /// 可用资金
        /// </summary>
        public long AvailableFund { get; private set; }
        /// <summary>
        /// 持仓占用
        /// </summary>
        public long PositionOccp { get; private set; }
        /// <summary>
        /// 委托占用
        /// </summary>
        public long FrozenOrder { get; private set; }
        /// <summary>
        /// 交割冻结
        /// </summary>
        public long FrozenDelivery { get; private set; }
        /// <summary>
        /// 风险冻结
        /// </summary>
        public long FrozenRisk { get; private set; }
        /// <summary>
        /// 结余
        /// </summary>
        public long Balance { get; private set; }
    }
    /// <summary>
    /// 会员风险查询请求
    /// </summary>
    public class FundRiskRequest
    {
        /// <summary>
        /// A null or empty string, or a null groupId, leaves its key out of the row, so only the
        /// filters the caller set are sent. For example, memberId "M1" with every other filter null
        /// yields a row holding key "1" plus keys "8" and "9".
        /// </summary>
        public static JALRITIA.Net.Message MemberInfoQuery(long? groupId, string memberId, string memberName, string riskFormula, string type, string nValue, string unit,
            int curPosition, int perPage)
        {
            Message message = Packet.CreateRequestMessage("674", RuntimeValues.ActiveMarketId);
            DataRow row = message.NewRow();
            if (!string.IsNullOrEmpty(memberId))
                row.SetString("1", memberId);
            if (!string.IsNullOrEmpty(memberName))
                row.SetString("2", memberName);
            if (groupId.HasValue)
                row.SetLong("3", groupId.Value);
            if (!string.IsNullOrEmpty(riskFormula))
                row.SetString("4", riskFormula);
            if (!string.IsNullOrEmpty(type))
                row.SetString("5", type);
            if (!string.IsNullOrEmpty(nValue))
                row.SetString("6", nValue);
            if (!string.IsNullOrEmpty(unit))
                row.SetString("7", unit);
            // The paging values are written unconditionally, so keys "8" and "9" are present even
            // when they are zero.
            row.SetInt("8", curPosition).SetInt("9", perPage);
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// Each detail becomes one row of the group, with Balance under key "3" and the other
        /// amounts under keys "4" to "8". An empty list still attaches an empty group, and a null
        /// list throws at the foreach.
        /// </summary>
        public static Message AskFundInfo(List<AskFundDetail> info, string remark)
        {
            Message message = Packet.CreateRequestMessage("675", RuntimeValues.ActiveMarketId);

            DataGroup group = new DataGroup();
            foreach(AskFundDetail detail in info)
            {
                group.NewRow().SetString("1", detail.MemberId).SetDouble("2", detail.Degree).SetLong("4", detail.AvailableFund).SetLong("5", detail.PositionOccp)
                    .SetLong("6", detail.FrozenOrder).SetLong("7", detail.FrozenDelivery).SetLong("8", detail.FrozenRisk).SetLong("3", detail.Balance);
            }
            // The group and the optional remark share the message's single top-level row, under
            // keys "1" and "2".
            DataRow row = message.NewRow();
            if (!string.IsNullOrEmpty(remark))
                row.SetString("2", remark);
            row.SetGroup("1", group);
            logger.Debug(message.ToString());
            return message;
        }
        /// <summary>
        /// Static initialization assigns this logger before either method reads it, even though it
        /// is declared after them.
        /// </summary>
        public static Logger logger = LoggerManager.GetLogger(typeof(FundRiskRequest));
    }
    /// <summary>
    /// 会员风险应答
    /// </summary>
    public class AskFundInfoResponse:MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(AskFundInfoResponse));
        /// <summary>
        /// Returns null when the header's response code is zero. For any other code it returns one
        /// ResultInfo per row, with key "1" as the member id and key "2" as the error code, so
        /// callers must check for null first.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            List<ResultInfo> result = null;
            if (message.Header.GetInt(Packet.RESPONSE_CODE)!=0)
            {
                result = new List<ResultInfo>();
                foreach (DataRow row in message)
                {
                    result.Add(new ResultInfo(row.GetString("1"), row.GetInt("2")));
                }
            }
            return result;
        }
        public class ResultInfo
        {
            public ResultInfo(string memberId, int code)
            {
                MemberId = memberId;
                ErrorCode = code;
            }
            /// <summary>
            /// 会员编号
            /// </summary>
            public string MemberId { get; private set; }
            /// <summary>
            /// 错误代码
            /// </summary>
            public int ErrorCode { get; private set; }
        }
    }
}
