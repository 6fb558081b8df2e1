using System;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading
{
    /// <summary>
    /// A single trade row from a detail reply; fields are filled from DealQueryDetailResultTag.
    /// </summary>
    public class DealQueryDetailResult
    {
        /// <summary>
        /// 成交会员代码
        /// </summary>
        public string MemberId { get; set; }
        /// <summary>
        /// 成交会员名称
        /// </summary>
        public string ShortName { get; set; }
        /// <summary>
        /// 对手成交会员代码
        /// </summary>
        public string OppMemberId { get; set; }
        /// <summary>
        /// 对手成交会员名称
        /// </summary>
        public string OppShortName { get; set; }
        /// <summary>
        /// 合同代码
        /// </summary>
        public string ContractId { get; set; }
        /// <summary>
        /// 买卖方向
        /// </summary>
        public bool BuyDirection { get; set; }
        /// <summary>
        /// 开平方向
        /// </summary>
        public string OffsetFlag { get; set; }
        /// <summary>
        /// 成交类型
        /// </summary>
        public string DealType { get; set; }
        /// <summary>
        /// 成交价格
        /// </summary>
        public Int64 DealPrice { get; set; }
        /// <summary>
        /// 成交数量
        /// </summary>
        public Int64 DealQtt { get; set; }
        /// <summary>
        /// 委托价格
        /// </summary>
        public Int64 OrderPrice { get; set; }
        /// <summary>
        /// 对手委托价格
        /// </summary>
        public Int64 OppOrderPrice { get; set; }
        /// <summary>
        /// 手续费
        /// </summary>
        public Int64 poundage { get; set; }
        /// <summary>
        /// 交收手续费
        /// </summary>
        public Int64 clearingPoundage { get; set; }
        /// <summary>
        /// 成交时间
        /// </summary>
        public DateTime? DealTime { get; set; }
        /// <summary>
        /// 成交序号
        /// </summary>
        public string DealId { get; set; }
        /// <summary>
        /// 委托时间
        /// </summary>
        public DateTime? OrderTime { get; set; }
        /// <summary>
        /// 委托编号
        /// </summary>
        public string OrderId { get; set; }
        /// <summary>
        /// 对手委托时间
        /// </summary>
        public DateTime? OppOrderTime { get; set; }
        /// <summary>
        /// 对手委托编号
        /// </summary>
        public string OppOrderId { get; set; }

        /// <summary>
        /// 开仓价格
        /// </summary>
        public long OpenPrice { get; set; }

        /// <summary>
        /// 持仓价格
        /// </summary>
        public long PositionPrice { get; set; }

        /// <summary>
        /// 平仓盈亏
        /// </summary>
        public long Receipt { get; set; }

        /// <summary>
        /// 交易余额
        /// </summary>
        public long Balance { get; set; }

        /// <summary>
        /// 结算汇率
        /// </summary>
        public double ExchangeRate { get; set; }
    }
}
