/*
 * Turns a fund adjustment reply message into a page of AdjustLog entries. Convert reads only the
 * first record of the message: each row of its group "4" becomes one AdjustLog, and the record's
 * fields "1", "2" and "3" go into the PageResult with that list. AdjustLog only holds values, set
 * once through its constructor. An empty message yields null instead of a page.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Query
{
    /// <summary>
    /// 资金调整应答
    /// </summary>
    public class FundAdjustResponse : MessageConverter
    {
        /// <summary>
        /// Static logger shared by every instance; Convert uses it to write each incoming message
        /// at debug level.
        /// </summary>
        public static Logger logger = LoggerManager.GetLogger(typeof(FundAdjustResponse));
        
        /// <summary>
        /// 转换应答数据
        /// </summary>
        /// <param name="message">响应消息</param>
        /// <returns>资金调整列表</returns>
        public object Convert(JALRITIA.Net.Message message)
        {
            // The message is logged before the empty check, so empty replies are logged too.
            logger.Debug(message.ToString());
            // Callers must handle a null result as well as a page.
            if (message.IsEmpty)
            {
                return null;
            }
            
            PageResult<AdjustLog> page = null;
            // If the first record has no group "4", logs stays null and the page below is still
            // built, holding a null list rather than an empty one.
            DataGroup group = message[0].GetGroup("4");
            List<AdjustLog> logs = null;
            if (group != null)
            {
                logs = new List<AdjustLog>();
                foreach (DataRow row in group)
                {
                    // Row fields map by position: "1" member id, "2" member name, "3" currency,
                    // "4" amount, "5" reason, "9" type, "98" operator, "99" time, "100" office.
                    // Field "99" is checked for null before GetDate is called, so a missing time
                    // becomes a null OperatorTime.
                    logs.Add(new AdjustLog(row.GetString("1"),
                                            row.GetString("2"),
                                            row.GetString("3"),
                                            row.GetLong("4"),
                                            row.GetString("5"),
                                            row.GetString("9"),
                                            row.GetLong("98"),
                                            row["99"] == null ? null : new DateTime?(row.GetDate("99")),
                                            row.GetString("100")));
                }
            }
            // Fields "2" and "3" are passed as the first two PageResult arguments and field "1" as
            // the third. These counts are read even when no rows were found.
            page = new PageResult<AdjustLog>(message[0].GetInt("2"), message[0].GetInt("3"), message[0].GetInt("1"), logs);

            return page;
        }

        
        /// <summary>
        /// 调整资金日志实体
        /// </summary>
        public class AdjustLog
        {
            /// <summary>
            /// 会员代码
            /// </summary>
            public string MemberId { private set; get; }

            /// <summary>
            /// 会员名称
            /// </summary>
            public string MemberName { private set; get; }

            /// <summary>
            /// 币种
            /// </summary>
            public string CurName { private set; get; }

            /// <summary>
            /// 资金调整额
            /// </summary>
            public long Fund { private set; get; }

            /// <summary>
            /// 调资原因
            /// </summary>
            public string Remark { private set; get; }

            /// <summary>
            /// 调资类型
            /// </summary>
            public string Type { private set; get; }

            /// <summary>
            /// 操作员代码
            /// </summary>
            public long Operator { private set; get; }

            /// <summary>
            /// 操作时间
            /// </summary>
            public DateTime? OperatorTime { private set; get; }

            /// <summary>
            /// 经营单位
            /// </summary>
            public string OfficeName { private set; get; }

            /// <summary>
            /// 初始化资金调整日志
            /// </summary>
            /// <param name="memberId">会员代码</param>
            /// <param name="memberName">会员名称</param>
            /// <param name="fund">调资金额</param>
            /// <param name="remark">调资原因</param>
            /// <param name="type">调资类型</param>
            /// <param name="operatorId">调资操作员</param>
            /// <param name="operatorTime">操作时间</param>
            public AdjustLog(string memberId, string memberName, string curName, long fund, string remark, string type, long operatorId, DateTime? operatorTime, string officeName)
            {
                // The setters are private, so these assignments are the only place the values are
                // set; operatorId is stored as Operator.
                this.OfficeName = officeName;
                this.MemberId = memberId;
                this.MemberName = memberName;
                this.CurName = curName;
                this.Fund = fund;
                this.Remark = remark;
                this.Type = type;
                this.Operator = operatorId;
                this.OperatorTime = operatorTime;
            }
        }
    }
}
