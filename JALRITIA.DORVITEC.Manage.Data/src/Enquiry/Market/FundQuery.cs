using System;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Market
{
    /// <summary>
    /// 资金查询参数类
    /// </summary>
   public class FundQuery
    {
        /// <summary>
        /// 起始会员代码
        /// </summary>
        public string MemberIdBegin { get; set; }

        /// <summary>
        /// 结束会员代码
        /// </summary>
        public string MemberIdEnd { get; set; }

        /// <summary>
        /// 客户类型
        /// </summary>
        public string ShortName { get; set; }

        /// <summary>
        /// 注册日期起
        /// </summary>
        public DateTime? CreateTimeStart { get; set; }

        /// <summary>
        /// 注册日期止
        /// </summary>
        public DateTime? CreateTimeEnd { get; set; }

        /// <summary>
        /// 会员类型
        /// </summary>
        public long? MemberLevelId { get; set; }

        /// <summary>
        /// 是否合计
        /// </summary>
        public bool? IsTotal { get; set; }

        /// <summary>
        /// 是否分级分账户
        /// </summary>
        public string IsIncludeSub { get; set; }

        /// <summary>
        /// 绑定账户代码
        /// </summary>
        public string BindMemberId { get; set; }

        public string BrokerId { get; set; }

        /// <summary>
        /// 是否查询单条略过doNext
        /// </summary>
        public bool IsSingle { get; set; }
    }
}
