/*
 * Carries an ID, a binding-type code and a list of member IDs, and has no behaviour of its own.
 */
using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Trade.StrategyHedging
{
    public class UnBindMemberInfo
    {
        public long ID { get; set; }

        /// <summary>
        /// 绑定类型,12：套保细则授信额度、13：套保细则品种
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 会员编号列表
        /// </summary>
        public List<string> MemberIDS { get; set; }
    }
}
