using System;

namespace JALRITIA.DORVITEC.Manage.Data.Trade
{
    /// <summary>
    /// Contract extended with the audit fields and conversion factor returned by the valid-or-held
    /// query.
    /// </summary>
    public class ValidOrPositionContract : Contract
    {
        /// <summary>
        /// 操作者
        /// </summary>
        public string Operator { set; get; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime? OperateTime { set; get; }

        /// <summary>
        /// 折合系数
        /// </summary>
        public double? PriceToEach { set; get; }

        /// <summary>
        /// 交割日期
        /// </summary>
        public DateTime? DeliveryDate { set; get; }
        
    }
}
