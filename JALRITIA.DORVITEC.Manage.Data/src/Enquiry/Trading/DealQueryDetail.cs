using System;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading
{
    /// <summary>
    /// 成交查询请求对象
    /// </summary>
    public class DealQueryDetail
    {
        /// <summary>
        /// 开始会员号
        /// </summary>
        public string MemberIdStart { get; set; }
        /// <summary>
        /// 结束会员号
        /// </summary>
        public string MemberIdEnd { get; set; }
        /// <summary>
        /// 会员简称
        /// </summary>
        public string ShortName { get; set; }
        /// <summary>
        /// 合同ID
        /// </summary>
        public string ContractId { get; set; }
        /// <summary>
        /// 成交时间
        /// </summary>
        public DateTime? DealTimeBegin { get; set; }
        /// <summary>
        /// 成交时间
        /// </summary>
        public DateTime? DealTimeEnd { get; set; }
        /// <summary>
        /// 开平类型
        /// </summary>
        public string OffsetFlag { get; set; }
        /// <summary>
        /// 成交类型
        /// </summary>
        public string DealType { get; set; }
        /// <summary>
        /// 买卖方向
        /// </summary>
        public bool? BuyDirection { get; set; }
        
        /// <summary>
        /// 包含下级
        /// </summary>
        public string IsIncludeSub { get; set; }  

        /// <summary>
        /// 所属会员
        /// </summary>
        public string BindMemberId { get; set; }

        /// <summary>
        /// 单边/对边
        /// </summary>
        public bool IsSingle { get; set; }
    }
}
