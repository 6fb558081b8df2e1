/*
 * Holds one group tactic: the user group, exchange, tactic type, item id and privilege id. All are
 * set once by the internal constructor, and private setters leave outside code able only to read
 * them.
 */
using System;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.DORVITEC.Trade.Protocol;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade
{
    /// 组策略
    public class GroupTactics
    {
        /// 用户组
        public String GroupId { get; private set; }

        /// 交易所
        public String ExchangeId { get; private set; }

        /// 组策略类型
        public GroupPrivilegeType Type { get; private set; }

        /// 商品ID
        public String RefId { get; private set; }

        /// 权限ID
        public long PrivilegeId { get; private set; }

        /// <summary>
        /// GroupTacticsCollections uses RefId in its lookup key only for non-exchange types; for
        /// the exchange type the value is ignored there.
        /// </summary>
        internal GroupTactics(String groupId, String exchangeId, GroupPrivilegeType type, String refId, long privilegeId)
        {
            this.GroupId = groupId;
            this.ExchangeId = exchangeId;
            this.Type = type;
            this.RefId = refId;
            this.PrivilegeId = privilegeId;
        }
    }
}
