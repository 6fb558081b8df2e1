/*
 * Plain settable properties for one order row; nothing here fills or checks them.
 */
using System;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Market
{
    public class OrderQueryResult 
    {
        public string ContractId { set; get; }
        public string MemberId { set; get; }
        public string ShortName { set; get; }
        /// <summary>
        /// 买卖方向
        /// </summary>
        public bool BuyDirection { set; get; }
        /// <summary>
        /// 开平仓标志
        /// </summary>
        public string OffsetFlag { set; get; }
        /// <summary>
        /// The price and both quantities are whole numbers held as long.
        /// </summary>
        public long OrderPrice { set; get; }
        public long OrderQtt { set; get; }
        public long DealQtt { set; get; }
        /// <summary>
        /// 订单类型
        /// </summary>
        public string OrderType { set; get; }
        /// <summary>
        /// 状态
        /// </summary>
        public string State { set; get; }
        /// <summary>
        /// Both times are nullable and stay null until set.
        /// </summary>
        public DateTime? OrderTime { set; get; }
        public DateTime? ChancelTime { set; get; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderId { set; get; }
    }
}
