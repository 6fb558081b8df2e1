using System;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// 保证金优惠策略
    /// </summary>
    public class ClearingMemberGroupStrategy
    {
        ///<summary>保证金优惠分组号  Optional</summary>
        public long? GroupID { get; set; }
        ///<summary>优惠方案ID  Optional</summary>
        public long? ProvilegeID { get; set; }
        ///<summary>关联类型 1.席位分组 2.会员  Optional</summary>
        public string Type { get; set; }
        ///<summary>市场代码  Optional</summary>
        public string ExchangeID { get; set; }
        ///<summary>关联序号  Optional</summary>
        public string RefID { get; set; }
    }
}
