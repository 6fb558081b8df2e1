/*
 * Converts the strategy query reply into a StrategyInfo. The first row acts as a page header: tags
 * 1 to 3 give total, position and page size. Its group "4" holds one row per strategy, read into
 * StrategyDetail.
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
    public class QueryStrategyResponse : MessageConverter
    {
        /// <summary>
        /// 日志
        /// </summary>
        public static Logger logger = LoggerManager.GetLogger(typeof(QueryStrategyResponse));

        public object Convert(Message message)
        {
            logger.Debug("查询方案应答包" + message.ToString());
            StrategyInfo info = null;
            // No rows gives null.
            if (message.IsEmpty)
            {
                return null;
            }
            // Only the first row is read; any other top-level row is ignored.
            DataRow header = message[0];
            DataGroup detail = header.GetGroup("4");
            // Stays null when the header has no group "4", so StrategyInfo.detail can be null.
            List<StrategyDetail> feedings = null;
            if (detail != null)
            {
                feedings = new List<StrategyDetail>();
                foreach (DataRow row in detail)
                {
                    // Same tags 1 to 4 that StrategyRequest uses for id, name, type and ref id.
                    feedings.Add(new StrategyDetail(row.GetLong("1"), row.GetString("2"), row.GetString("3"), row.GetLong("4")));
                }
            }
            info = new StrategyInfo(header.GetInt("1"), header.GetInt("2"), header.GetInt("3"), feedings);
            return info;
        }

        public class StrategyInfo
        {
            /// <summary>
            /// 总数量
            /// </summary>
            public int TotalNum { get; private set; }
            /// <summary>
            /// 当前位置
            /// </summary>
            public int CurPosition { get; private set; }
            /// <summary>
            /// 每页大小
            /// </summary>
            public int PerPage { get; private set; }
            /// <summary>
            /// 方案明细
            /// </summary>
            public List<StrategyDetail> detail { get; private set; }

            /// <summary>
            /// The arguments are stored in order: total, position, page size, details.
            /// </summary>
            public StrategyInfo(int num, int cur, int perpage, List<StrategyDetail> info)
            {
                TotalNum = num;
                CurPosition = cur;
                PerPage = perpage;
                detail = info;
            }
        }
    }
}
