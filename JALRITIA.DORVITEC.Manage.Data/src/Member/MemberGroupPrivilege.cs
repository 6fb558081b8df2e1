/*
 * Builds the member group privilege requests: bind ("271"), unbind ("272") and query ("273"). All
 * three use one row with the same layout: 1 group id, 2 privilege id, 3 type, 4 exchange id, 5 ref
 * id. Bind and unbind write all five fields as given. The query writes only the conditions that
 * parse or are non-empty.
 */
using System;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class MemberGroupPrivilege
    {
        /// <summary>
        /// 日志
        /// </summary>
        public static Logger logger = LoggerManager.GetLogger(typeof(MemberGroupPrivilege));

        /// <summary>
        /// Null strings are passed to SetString unchecked, so what goes out then depends on
        /// DataRow.
        /// </summary>
        public static Message BindPrivilege(long groupId, long privilegeId, string type, string exchangeId, string refId)
        {
            //创建消息包
            Message message = Packet.CreateRequestMessage("271", RuntimeValues.ActiveMarketId, null, null, null, null);
            //创建数据区域
            DataRow data = message.NewRow();
            data.SetLong("1", groupId)
                .SetLong("2", privilegeId)
                .SetString("3", type)
                .SetString("4", exchangeId)
                .SetString("5", refId);

            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// Same layout as BindPrivilege; only the message type differs.
        /// </summary>
        public static Message UnBindPrivilege(long groupId, long privilegeId, string type, string exchangeId, string refId)
        {
            //创建消息包
            Message message = Packet.CreateRequestMessage("272", RuntimeValues.ActiveMarketId, null, null, null, null);
            //创建数据区域
            DataRow data = message.NewRow();
            data.SetLong("1", groupId)
                .SetLong("2", privilegeId)
                .SetString("3", type)
                .SetString("4", exchangeId)
                .SetString("5", refId);

            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// The ids come in as text. For example, "12" sends 12 under tag "1", while "" or "x"
        /// leaves the tag out, so a bad id silently drops that filter.
        /// </summary>
        public static Message QueryPrivilege(string groupId, string privilegeId, string type, string exchangeId, string refId)
        {
            Message message = Packet.CreateRequestMessage("273", RuntimeValues.ActiveMarketId, null, null, null, null);

            DataRow row = message.NewRow();
            // Shared by both TryParse calls; each success writes it out before the next parse
            // overwrites it.
            long tmp;
            //填充请求条件
            if (groupId != null && Int64.TryParse(groupId, out tmp))
            {
                row.SetLong("1", tmp);
            }

            if (privilegeId != null && Int64.TryParse(privilegeId, out tmp))
            {
                row.SetLong("2", tmp);
            }

            // Null or empty text conditions are omitted.
            if (!String.IsNullOrEmpty(type))
            {
                row.SetString("3", type);
            }

            if (!String.IsNullOrEmpty(exchangeId))
            {
                row.SetString("4", exchangeId);
            }

            if (!String.IsNullOrEmpty(refId))
            {
                row.SetString("5", refId);
            }

            logger.Debug(message.ToString());
            return message;
        }
    }
}
