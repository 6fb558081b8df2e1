/*
 * Holds one privilege: its id, name, type and related id, set by the internal constructor and
 * exposed through read-only properties.
 */
using System;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.DORVITEC.Trade.Protocol;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade
{
    /// 特权信息
    public class PrivilegePolicy
    {
        /// 特权ID（从1000开始）
        public long Id { get; private set; }

        /// 特权名称
        public String Name { get; private set; }

            /// 特权类型
            public PrivilegeType Type { get; private set; }

            /// 关联ID
            public long RefId { get; private set; }

        /// <summary>
        /// No range check is made here, so the ids are kept exactly as the caller passes them.
        /// </summary>
        internal PrivilegePolicy(long id, String name, PrivilegeType type, long refId)
        {
            this.Id = id;
            this.Name = name;
            this.Type = type;
            this.RefId = refId;
        }
    }
}
