namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    public partial class MemberBack
    {
        /// <summary>
        /// 手续费回退设置实体
        /// </summary>
        public class MemberBackInfo
        {
            /// <summary>
            /// 会员代码
            /// </summary>
            public string MemberId { set; get; }
            /// <summary>
            /// 回退比例
            /// </summary>
            public long BackRate { set; get; }

        }
    }
}
