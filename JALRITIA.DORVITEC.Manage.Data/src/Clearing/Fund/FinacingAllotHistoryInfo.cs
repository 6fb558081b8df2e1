using System;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Fund
{
    /// <summary> 净头寸历史
    /// 
    /// </summary>
    public class FinacingAllotHistoryInfo
    {
        /// <summary> 会员Id
        /// 
        /// </summary>
        public string MemberId { get; set; }
             /// <summary> 会员名称
        /// 
        /// </summary>
        public string MemberName { get; set; }
     
        /// <summary> 单位名称
        /// 
        /// </summary>
        public string UnitName { get; set; }
          /// <summary> 币种
        /// 
        /// </summary>
        public string CurId { get; set; }
        /// <summary> 类型
        /// 
        /// </summary>
        public string Type { get; set; }

        /// <summary> 比例
        /// 
        /// </summary>
        public long  Rate { get; set; }

        /// <summary> 可以分配的金额
        /// 
        /// </summary>
        public long  AvaAmount{ get; set; }

        /// <summary> 已经分配的金额
        /// 
        /// </summary>
        public long  AlreadyAmount{ get; set; }

        /// <summary> 操作人员Id
        /// 
        /// </summary>
        public long OperatorId { get; set; }

        /// <summary> 操作时间
        /// 
        /// </summary>
        public DateTime OperatorTime { get; set; }
    }
}
