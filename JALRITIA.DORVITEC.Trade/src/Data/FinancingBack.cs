using System;

namespace JALRITIA.DORVITEC.Trade.Data
{
    class FinancingBack
    {
        /// <summary>
        /// 主键
        /// </summary>
        public Int64 Id { get; set; }
        /// <summary>
        /// 客户账号
        /// </summary>
        public String MemberId { get; set; }

        /// <summary>
        /// 融资项目Id
        /// </summary>
        public Int64 FinancingItemId { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public Int64 Amount { get; set; }

        /// <summary>
        /// 收支类型
        /// </summary>
        public String MonyType { get; set; }

        /// <summary>
        /// 货款币种
        /// </summary>
        public String CurId { get; set; }

        /// <summary>
        /// 手续费币种
        /// </summary>
        public String FeeCurId { get; set; }
    }
}
