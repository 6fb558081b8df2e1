/*
 * Converts a strategy group query reply into a list of GroupStrategyInfo, one per row. Tags 1 to 5
 * are read as id, strategy id, type, exchange and contract id, the same tags GroupStrategyRequest
 * uses for these fields.
 */
using JALRITIA.Net;
using JALRITIA.Logs;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class QueryGroupStrategyResponse : MessageConverter
    {
        #region MessageConverter 成员

        public object Convert(JALRITIA.Net.Message message)
        {
            logger.Debug(message.ToString());
            // An empty message gives null, not an empty list, so callers must check for null.
            if (message.IsEmpty)
            {
                return null;
            }

            List<GroupStrategyInfo> list = new List<GroupStrategyInfo>();

            foreach (JALRITIA.Net.DataRow data in (JALRITIA.Net.DataGroup)message)
            {
                list.Add(new GroupStrategyInfo(data.GetLong("1"), data.GetLong("2"), data.GetString("3"), data.GetString("4"), data.GetString("5")));

            }

            return list;
        }

        public static Logger logger = LoggerManager.GetLogger(typeof(QueryGroupStrategyResponse));

        public class GroupStrategyInfo
        {
        #region 属性
            public long Id { get; private set; }

            public long StrategyId { get; private set; }

            public string Type { get; private set; }

            public string ExchangeId { get; private set; }

            public string RefId { get; private set; }
        #endregion
            /// <summary>
            /// Values are set only here; the private setters keep each instance read-only to
            /// outside code.
            /// </summary>
            public GroupStrategyInfo(long id,long strategyId,string type, string exchange, string refid)
            {
                Id = id;
                StrategyId = strategyId;
                Type = type;
                ExchangeId = exchange;
                RefId = refid;
            }

        }
        #endregion
    }
}
