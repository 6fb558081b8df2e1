/*
 * Converts the privilege query reply into a list of PrivelegeInfo, one per row. The fields use the
 * same tags 1 to 5 as MemberGroupPrivilege's requests.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class QueryPrivilegeResponse : MessageConverter
    {
        /// <summary>
        /// 日志
        /// </summary>
        public static Logger logger = LoggerManager.GetLogger(typeof(QueryPrivilegeResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // A message with no rows gives null rather than an empty list. The response code is
            // not checked here.
            if (message.IsEmpty)
            {
                return null;
            }
            List<PrivelegeInfo> info = new List<PrivelegeInfo>();
            foreach (DataRow row in message)
            {
                info.Add(new PrivelegeInfo(row.GetLong("1"), row.GetLong("2"), row.GetString("3"), row.GetString("4"), row.GetString("5")));
            }
            return info;
        }

        /// <summary>
        /// One group-to-privilege binding as returned by the query.
        /// </summary>
        public class PrivelegeInfo
        {
            public long GroupId { get; private set; }
            public long PrivilegeId { get; private set; }
            public string Type { get; private set;}
            public string ExchangeId { get; private set;}
            public string RefId { get; private set;}

            public PrivelegeInfo(long groupId, long privilegeId, string type, string exchangeId, string refId)
            {
                GroupId = groupId;
                PrivilegeId = privilegeId;
                Type = type;
                ExchangeId = exchangeId;
                RefId = refId;
            }
        }
    }
}
