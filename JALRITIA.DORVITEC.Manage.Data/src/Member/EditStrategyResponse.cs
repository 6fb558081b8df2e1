/*
 * Converts the edit strategy reply. Success gives null; a non-zero code gives one ResultDetail per
 * row holding the strategy id (tag 1) and its error code (tag 5).
 */
using System;
using System.Collections.Generic;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    /// 修改方案应答
    public class EditStrategyResponse : MessageConverter
    {
        /// <summary>
        /// 日志
        /// </summary>
        public static Logger logger = LoggerManager.GetLogger(typeof(EditStrategyResponse));
 
        public object Convert(Message message)
        {
            logger.Debug("修改方案应答包:" + message.ToString());
            List<ResultDetail> info = null;
            // Inverted test: null means the edit went through.
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (code != 0)
            {
                info = new List<ResultDetail>();
                foreach (DataRow row in message)
                {
                    // Only tags 1 and 5 are read, even though StrategyRequest.EditStrategy sends
                    // tags 1 to 4.
                    info.Add(new ResultDetail(row.GetLong("1"),row.GetInt("5")));
                }
            }
            return info;
        }


        /// <summary>
        /// The id and error code of one strategy whose edit failed.
        /// </summary>
        public class ResultDetail
        {
            /// <summary>
            /// 方案ID
            /// </summary>
            public long Id { get; private set; }


            /// <summary>
            /// 出错码
            /// </summary>
            public int ErrorCode { get; private set; }

            public ResultDetail(long id, int errorCode)
            {
                Id = id;
                ErrorCode = errorCode;
            }
        }
    }
}
