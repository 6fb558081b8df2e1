using System;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Market
{
    /// <summary>
    /// Filter values for an order query; nullable times let either end of the order-time range be
    /// left open.
    /// </summary>
    public class OrderQuery
    {
        /// <summary>
        /// 硅碳客户代码开始
        /// </summary>
        public string MemberIdStart { set; get; }
        /// <summary>
        /// 硅碳客户代码结束
        /// </summary>
        public string MemberIdEnd { set; get; }
        public string ShortName { set; get; }
        public string ContractId { set; get; }
        /// <summary>
        /// A null bound leaves that end of the order-time range unset.
        /// </summary>
        public DateTime? OrderTimeBegin { set; get; }
        public DateTime? OrderTimeEnd { set; get; }
        /// <summary>
        /// 开平仓标志
        /// </summary>
        public string OffsetFlag { set; get; }
        /// <summary>
        /// 订单类型
        /// </summary>
        public string OrderType { set; get; }
        /// <summary>
        /// 状态
        /// </summary>
        public string State { set; get; }
        /// <summary>
        /// 包含下级客户
        /// </summary>
        public string IsIncludeSub { set; get; }
        /// <summary>
        /// 指定客户代码
        /// </summary>
        public string BindMemberId { set; get; }
        /// <summary>
        /// 经纪商选择
        /// </summary>
        public string BrokerId { set; get; }
    }
}
