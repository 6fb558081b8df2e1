namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Market
{
    /// <summary>
    /// A single member entry with its parent code, which can be used to build a hierarchy.
    /// </summary>
    public class BrokerIdName
    {
        /// <summary>
        /// 会员代码
        /// </summary>
        public string BrokerId { get; set; }
        /// <summary>
        /// 会员名称
        /// </summary>
        public string BrokerName { get; set; }/// <summary>
        /// 上级会员代码
        /// </summary>
        public string FatherBrokerId { get; set; }
        
    }
}
