/*
 * Request builders and reply converters for the automatic settlement screen, which covers log
 * queries, error detail, continuing settlement and stopping warnings. Each request class calls
 * Packet.CreateRequestMessage with its own message type and the active market, sets any fields in
 * one row, and logs the request. Each converter logs the raw reply first, then reads it. The two
 * query converters return a PageResult, or null when the reply has no rows. The settle and
 * stop-warning converters return either a string or a boxed int, so callers must check the type of
 * the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{ 
    #region 自动结算查询
    #region 自动结算查询日志信息
    /// <summary>
    /// Module Name      : 客户端程序 > 清算交收管理 > 自动结算日志
    /// Module Code      : JALRITIA.DORVITEC.Manage.Data
    /// Cording Date     : 2013-05-30
    /// </summary>
    #endregion

    public class AutomaticSettlementLog
    {
        #region 自动结算日志实体
        /// <summary>
        /// One entry of the settlement log. The Int64 fields stay 0 and the dates stay null
        /// whenever the converter finds the matching field empty.
        /// </summary>
        public class LogInfo
        {
            public String Openday { get; set; }

            public Int64 Seq { get; set; }

            public String ProcessDesc { get; set; }

            public DateTime? BeginTime { get; set; }

            public DateTime? EndTime { get; set; }

            public Int64 UseTime { get; set; }

            public Int64 Count { get; set; }

            public String Status { get; set; }

            public String Remark { get; set; }

            public Int64 ErrorSize { get; set; }
        }
        #endregion



        #region 查询自动结算日志请求
        /// <summary>
        /// 查询自动结算日志请求
        /// </summary>
        public class QueryLogResquest
        {
            /// <summary>
            /// Used only by SendMessage, to log the built request.
            /// </summary>
            private static readonly JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(QueryLogResquest));
            /// <summary>
            /// Selects the log query on the server. QueryLogConvert is the converter for its reply.
            /// </summary>
            public const String MESSAGE_TYPE = "1560";   //自动结算日志请求【交易类型】
            public const String OPENDAY = "1";    //交易日



            /// <summary>
            /// 自动结算日志请求报文
            /// </summary>
            /// <param name="openday"></param>
            /// <returns></returns>
            public static Message SendMessage(String openday)
            {
                Message request = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow headRow = request.NewRow();
                // The trading day is optional. When it is null or empty the field is left out
                // entirely rather than sent as an empty string.
                if (!string.IsNullOrEmpty(openday))
                {
                    headRow.SetString(OPENDAY, openday);
                }

                

                logger.Debug("自动结算日志请求包:"+request.ToString());
                return request;
            }
        }
        #endregion



        #region 自动结算日志响应
        /// <summary>
        /// 自动结算日志响应
        /// </summary>
        public class QueryLogConvert : MessageConverter
        {
            private static readonly JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(QueryLogConvert));
            public const String OPENDAY = "1";
            public const String SEQ = "2";
            public const String PROCESSDESC = "3";
            public const String BEGINTIME = "4";
            public const String ENDTIME = "5";
            public const String USETIME = "6";
            public const String COUNT = "7";
            public const String STATUS = "8";
            public const String REMARK = "9";
            public const String ERRORSIZE = "10";
            /// <summary>
            /// Unlike the detail reply, every row of this message is one log entry, not a head row
            /// with a group. The result is a single unpaged page: start 0, limit 0, total equal to
            /// the row count. For example, 3 rows give PageResult(0, 0, 3, list of 3). A reply with
            /// no rows returns null, so callers must handle null rather than an empty page.
            /// </summary>
            public object Convert(Message message)
            {
                logger.Debug("自动结算日志响应包:" + message.ToString());
                if (message.Count > 0)
                {
                    List<LogInfo> logs = new List<LogInfo>();
                    foreach (DataRow row in message)
                    {
                        LogInfo log = new LogInfo();
                        log.Openday = row.GetString(OPENDAY);
                        // Each numeric or date field is read as a string first and parsed only
                        // when non-empty. An absent value therefore leaves the default (0 or null)
                        // instead of being parsed.
                        if (!string.IsNullOrEmpty(row.GetString(SEQ)))
                        {
                            log.Seq = row.GetLong(SEQ);
                        }
                        log.ProcessDesc = row.GetString(PROCESSDESC);
                        if (!string.IsNullOrEmpty(row.GetString(BEGINTIME)))
                        {
                            log.BeginTime = row.GetDate(BEGINTIME);
                        }
                        if (!string.IsNullOrEmpty(row.GetString(ENDTIME)))
                        {
                            log.EndTime = row.GetDate(ENDTIME);
                        }
                        if (!string.IsNullOrEmpty(row.GetString(USETIME)))
                        {
                            log.UseTime = row.GetLong(USETIME);
                        }
                        if (!string.IsNullOrEmpty(row.GetString(COUNT)))
                        {
                            log.Count = row.GetLong(COUNT);
                        }
                        log.Status = row.GetString(STATUS);
                        log.Remark = row.GetString(REMARK);
                        if (!string.IsNullOrEmpty(row.GetString(ERRORSIZE)))
                        {
                            log.ErrorSize = row.GetLong(ERRORSIZE);
                        }
                        logs.Add(log);
                    }
                    return new PageResult<LogInfo>(0, 0, logs.Count, logs);
                }
                else
                {
                    return null;
                }
            }
        }
        #endregion
        #endregion

        #region 自动结算错误日志详情查询
        #region 自动结算日志详情信息
        /// <summary>
        /// One error-detail line for a settlement step. Numeric fields read 0 and RecordTime reads
        /// null when the reply leaves them empty.
        /// </summary>
        public class LogDetailInfo
        {
            public Int64 ID { get; set; }
            public String Openday { get; set; }

            public Int64 Seq { get; set; }

            public String ProcessDesc { get; set; }
            public Int64 Count { get; set; }
            public String ErrorDesc { get; set; }

            public DateTime? RecordTime { get; set; }
        }
        #endregion

        #region 自动结算日志详情请求
        /// <summary>
        /// 自动结算日志详情请求
        /// </summary>
        public class QueryLogDetailResquest
        {
            private static readonly JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(QueryLogDetailResquest));
            public const String MESSAGE_TYPE = "1561";   //自动结算日志详情请求【交易类型】

            public const String OPENDAY = "1";    //交易日
            public const String SEQ = "2";    //流水号
            /// <summary>
            /// The paging keys use 100 and 101, apart from the business fields 1 and 2, but they
            /// are written into the same head row.
            /// </summary>
            public const String START = "100";
            public const String LIMIT = "101";



            /// <summary>
            /// 自动结算日志详情请求报文
            /// </summary>
            /// <param name="openday"></param>
            /// <returns></returns>
            public static Message SendMessage(String openday, Int64 seq,int start,int limit)
            {
                Message request = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow headRow = request.NewRow();
                if (!string.IsNullOrEmpty(openday))
                {
                    headRow.SetString(OPENDAY, openday);
                }
                // Seq, start and limit are always written, even when zero. Only openday is
                // optional.
                headRow.SetLong(SEQ, seq);
                headRow.SetInt(START, start);
                headRow.SetInt(LIMIT, limit);
                logger.Debug("自动结算日志错误详情请求包:" + request.ToString());
                return request;
            }
        }
        #endregion

        #region 自动结算日志详情响应
        /// <summary>
        /// 自动结算日志详情响应
        /// </summary>
        public class QueryLogDetailConvert : MessageConverter
        {
            private static readonly JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(QueryLogDetailConvert));
            public const String ID = "1";
            public const String OPENDAY = "2";
            public const String SEQ = "3";
            public const String PROCESSDESC = "4";
            public const String COUNT = "5";
            public const String ERRORDESC = "6";
            public const String RECORDTIME = "7";
            public const String START = "100";
            public const String LIMIT = "101";
            public const String TOTAL_SIZE = "102";
            public const String LIST = "103";
            /// <summary>
            /// The head row message[0] carries the paging values under keys 100 to 102 and the
            /// entries under the LIST group. Each entry is parsed with the same empty-string guards
            /// as QueryLogConvert.
            /// </summary>
            public object Convert(Message message)
            {
                logger.Debug("自动结算错误日志详情响应包:" + message.ToString());
                if (message.Count > 0)
                {
                    List<LogDetailInfo> logs = new List<LogDetailInfo>();

                    DataRow row = message[0];
                    int start = row.GetInt(START);
                    int limit = row.GetInt(LIMIT);
                    int total = row.GetInt(TOTAL_SIZE);

                    foreach (DataRow r in row.GetGroup(LIST))
                    {
                        LogDetailInfo log = new LogDetailInfo();
                        if (!string.IsNullOrEmpty(r.GetString(ID)))
                        {
                            log.ID = r.GetLong(ID);
                        }
                        log.Openday = r.GetString(OPENDAY);
                        if (!string.IsNullOrEmpty(r.GetString(SEQ)))
                        {
                            log.Seq = r.GetLong(SEQ);
                        }
                        log.ProcessDesc = r.GetString(PROCESSDESC);
                        if (!string.IsNullOrEmpty(r.GetString(COUNT)))
                        {
                            log.Count = r.GetLong(COUNT);
                        }
                        log.ErrorDesc = r.GetString(ERRORDESC);
                        if (!string.IsNullOrEmpty(r.GetString(RECORDTIME)))
                        {
                            log.RecordTime = r.GetDate(RECORDTIME);
                        }
                        logs.Add(log);

                    }
                    // The paging values are returned exactly as the server sent them. For example,
                    // start=0, limit=10, total=37 with 10 entries gives a first page that reports
                    // 37 in total.
                    return new PageResult<LogDetailInfo>(start, limit, total, logs);
                }
                else
                {
                    // An empty reply yields null, not an empty PageResult.
                    return null;
                }
            }
        }
        #endregion
        #endregion

        #region 自动结算继续结算

        #region 自动结算继续结算请求
        /// <summary>
        /// 自动结算继续结算请求
        /// </summary>
        public class SettleResquest
        {
            private static readonly JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(SettleResquest));
            public const String MESSAGE_TYPE = "1562";   //自动结算继续结算请求【交易类型】

            public const String OPENDAY = "1";    //交易日

            /// <summary>
            /// 自动结算继续结算请求报文
            /// </summary>
            /// <param name="openday"></param>
            /// <returns></returns>
            public static Message SendMessage(String openday)
            {
                // Same pattern as QueryLogResquest: only the trading day is sent, and only when it
                // is non-empty.
                Message request = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow headRow = request.NewRow();
                if (!string.IsNullOrEmpty(openday))
                {
                    headRow.SetString(OPENDAY, openday);
                }

                

                logger.Debug("自动结算继续结算请求包:"+request.ToString());
                return request;
            }
        }
        #endregion

        #region 自动结算继续结算响应
        /// <summary>
        /// 自动结算继续结算响应
        /// </summary>
        public class SettleConvert : MessageConverter
        {
            private static readonly JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(SettleConvert));
            /// <summary>
            /// The return type depends on the reply. A non-empty field "1" in the first row is
            /// returned as a string. Otherwise the header response code is returned as an int. A
            /// reply with no rows returns an empty string.
            /// </summary>
            public object Convert(Message message)
            {
                logger.Debug("自动结算继续结算响应包:" + message.ToString());
                if (message.Count > 0)
                {
                    DataRow row= message[0];
                    if (!string.IsNullOrEmpty(row.GetString("1")))
                    {
                        return row.GetString("1");
                    }
                    else
                    {
                        // Reached only when field "1" is empty. The header response code then
                        // becomes the result, boxed as an int.
                        int iRet = message.Header.GetInt(Packet.RESPONSE_CODE);

                        return iRet;
                    }
                }
                else
                {
                    // An empty string, not null or an int, so callers comparing on type must allow
                    // for all three outcomes.
                    return "";
                }
            }
        }
        #endregion

        #endregion

        #region 停止发送短信报警

        #region 停止发送短信报警请求
        /// <summary>
        /// 停止发送短信报警请求
        /// </summary>
        public class StopWarnResquest
        {
            private static readonly JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(StopWarnResquest));
            public const String MESSAGE_TYPE = "1564";   //停止发送短信报警请求【交易类型】


            /// <summary>
            /// 停止发送短信报警请求报文
            /// </summary>
            /// <returns></returns>
            public static Message SendMessage()
            {
                Message request = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId, null, null, null, null);
                // A row is created but no business fields are set. The message type alone
                // identifies the request.
                DataRow headRow = request.NewRow();
                logger.Debug("停止发送短信报警请求包:" + request.ToString());
                return request;
            }
        }
        #endregion

        #region 停止发送短信报警响应
        /// <summary>
        /// 停止发送短信报警响应
        /// </summary>
        public class StopWarnConvert : MessageConverter
        {
            private static readonly JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(StopWarnConvert));
            /// <summary>
            /// Returns the header response code as an int when the reply has rows, and an empty
            /// string when it has none. The row data itself is not read.
            /// </summary>
            public object Convert(Message message)
            {
                logger.Debug("停止发送短信报警响应包:" + message.ToString());
                if (message.Count > 0)
                {
                    int iRet = message.Header.GetInt(Packet.RESPONSE_CODE);

                    return iRet;
                }
                else
                {
                    return "";
                }
            }
        }
        #endregion



        #endregion
    }
}
