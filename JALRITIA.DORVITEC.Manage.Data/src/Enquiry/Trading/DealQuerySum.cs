using System;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading
{
    /// <summary>
    /// 成交查询请求对象
    /// </summary>
    public class DealQuerySum
    {     
        /// <summary>
        /// 查询类型（单选，按照SumTypes查询）
        /// </summary>
        public string SumType { get; set; }
        /// <summary>
        /// 成交时间
        /// </summary>
        public DateTime? DealTimeBegin { get; set; }
        /// <summary>
        /// 成交时间
        /// </summary>
        public DateTime? DealTimeEnd { get; set; }
        /// <summary>
        /// 包含下级
        /// </summary>
        public string IsIncludeSub { get; set; }       
        /// <summary>
        /// 会员代码
        /// </summary>
        public string MemberID { get; set; }
        /// <summary>
        /// 会员名称
        /// </summary>
        public string MemberName { get; set; }
        /// <summary>
        /// 合同号
        /// </summary>
        public string ContractID { get; set; }
        /// <summary>
        /// 商品代码
        /// </summary>
        public string GoodsId { get; set; }
    }
}
