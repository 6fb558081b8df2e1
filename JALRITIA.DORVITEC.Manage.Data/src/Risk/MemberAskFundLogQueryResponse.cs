/*
 * Turns a paged margin-call log reply into a PageResult of LogInfo, reading the entries from group
 * 4 of the first row and the page numbers from its fields 2, 3 and 1. An empty reply gives null.
 */
using System;
using System.Collections.Generic;
using System.Text;

using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    /// <summary>
    /// 会员追加保证金日志查询响应
    /// </summary>
    public class MemberAskFundLogQueryResponse : MessageConverter
    {
        public static JALRITIA.Logs.Logger logger = LoggerManager.GetLogger(typeof(MemberAskFundLogQueryResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            if (message.IsEmpty)
            {
                return null;
            }

            PageResult<LogInfo> result = null;
            DataGroup logInfos = message[0].GetGroup("4");
            List<LogInfo> infos = null;

            if (logInfos != null)
            {
                infos = new List<LogInfo>();
                foreach (DataRow logInfoRow in logInfos)
                {
                    // Field 1 goes to the constructor's id parameter, which becomes ReminderId,
                    // and field 3 becomes LogId; a missing group leaves the list null.
                    infos.Add(new LogInfo(
                        logInfoRow.GetLong("1"),
                        logInfoRow.GetString("2"),
                        logInfoRow.GetLong("3")
                        ));
                }
            }
            result = new PageResult<LogInfo>(message[0].GetInt("2"),
                message[0].GetInt("3"),
                message[0].GetInt("1"), infos);
            return result;
        }

        //日志信息
        public class LogInfo
        {
            /// <summary>
            /// The parameter order differs from the property order: the first argument is the
            /// reminder id and the last is the log id.
            /// </summary>
            public LogInfo(long id, string remark, long logId)
            {
                LogId = logId;
                ReminderId = id;
                Remark = remark;
            }

            public long LogId { get; private set; }//会计日志ID
            public long ReminderId { get; private set; }//量化指标ID
            public string Remark { get; private set; }//消息
        }
    }
}
