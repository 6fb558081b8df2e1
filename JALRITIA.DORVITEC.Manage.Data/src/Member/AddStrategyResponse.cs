/*
 * Converts the add strategy reply. The header code decides the outcome: success gives null, and a
 * failure gives one ResultDetail per row with its error code.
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
    public class AddStrategyResponse : MessageConverter
    {
        /// <summary>
        /// 日志
        /// </summary>
        public static Logger logger = LoggerManager.GetLogger(typeof(AddStrategyResponse));

        public object Convert(Message message)
        {
            logger.Debug("增加方案应答包:" + message.ToString());
            List<ResultDetail> info = null;
            // The list is built only when the code is non-zero, so a caller must treat null as
            // success.
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (code != 0)
            {
                info = new List<ResultDetail>();
                foreach (DataRow row in message)
                {
                    // Tags 2 to 4 match what StrategyRequest.AddStrategy sends. Tag 1 is the
                    // strategy id and tag 5 is that row's error code.
                    info.Add(new ResultDetail(row.GetLong("1"), row.GetString("2"), row.GetString("3"), row.GetLong("4"), row.GetInt("5")));
                }
            }
            return info;
        }

        /// <summary>
        /// One row of a failed add: the strategy fields as echoed in the reply plus its error code.
        /// </summary>
        public class ResultDetail
        {
            /// <summary>
            /// 方案ID
            /// </summary>
            public long Id { get; private set; }

            /// <summary>
            /// 方案名称
            /// </summary>
            public string Name { get; private set; }

            /// <summary>
            /// 方案类型
            /// </summary>
            public string Type { get; private set; }

            /// <summary>
            /// 方案引用ID
            /// </summary>
            public long RefId { get; private set; }

            /// <summary>
            /// 出错码
            /// </summary>
            public int ErrorCode { get; private set; }

            public ResultDetail(long id, string name, string type, long refId, int errorCode)
            {
                Id = id;
                Name = name;
                Type = type;
                RefId = refId;
                ErrorCode = errorCode;
            }
        }
    }
}
