using System;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    /// <summary>
    /// 会员子要素联系方式信息。只是为了用在查询界面，所以这个部分内容这样处理，先保存一份在界面里，
    /// 再根据换行符去拼具体内容。暂时为了满足需求，不考虑系统扩展型。
    /// </summary>
    public class MemberSlaveInfo
    {
        /// <summary>
        /// 联系方式类型
        /// </summary>
        /// <value>The type.</value>
        public string Type { get; set; }

        /// <summary>
        /// 联系方式数据
        /// </summary>
        /// <value>The data.</value>
        public string Data { get; set; }

        /// <summary>
        /// 联系人姓名
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }
    }
}
