/*
 * Builds and decodes the three margin-call messages: a reminder query (service 681), a remark
 * query (682) and a remark add (683). For each message, a static request class writes its
 * parameters into one row of a new request for the active market. A converter turns the reply into
 * a PageResult or a response code. A response class handles the completion event on behalf of a
 * DORVITECControl. The response handlers read a DataEventArgs whose Data1 holds the result, Data2
 * a sequence number and Data3 a result code, and act only when the control still accepts that
 * sequence. Field keys are short numeric strings that repeat across message levels, so each class
 * keeps its own constant set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;

using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    /// <summary>
    /// 催金信息
    /// </summary>
    public class AskInfo
    {
        /// <summary>
        /// 催金实体
        /// </summary>
        public class AskEnt
        {
            /// <summary>
            /// Reminder record id, parsed from response key "1" of a group row and left null when
            /// that field is blank.
            /// </summary>
            public long? Id { get; set; }

            public string MemberId { get; set; }

            public string MemberName { get; set; }

            public string Degree { get; set; }

            /// <summary>
            /// The A-prefixed amounts are filled from response keys "5" to "10" (A/B shares) and
            /// the C-prefixed ones from "11" to "16" (C shares); every amount is a nullable long so
            /// a blank field stays null rather than becoming 0.
            /// </summary>
            public long? AAvlbFund { get; set; }

            public long? APositionOCCP { get; set; }

            public long? AFRZOrder { get; set; }

            public long? AFRZDelivery { get; set; }

            public long? AFRZRisk { get; set; }

            public long? ARealTimeBalance { get; set; }

            public long? CAvlbFund { get; set; }

            public long? CPositionOCCP { get; set; }

            public long? CFRZOrder { get; set; }

            public long? CFRZDelivery { get; set; }

            public long? CFRZRisk { get; set; }

            public long? CRealTimeBalance { get; set; }

            /// <summary>
            /// Operator is held as a number, parsed from key "98", not as a name string.
            /// </summary>
            public long? Operator { get; set; }

            /// <summary>
            /// Filled from key "99" through GetDate only when the field text is non-empty.
            /// </summary>
            public DateTime? OperatorTime { get; set; }
        }

        /// <summary>
        /// 催金信息查询请求
        /// </summary>
        public static class AskQueryRequest
        {
            /// <summary>
            /// 服务代码
            /// </summary>
            public const string MESSAGE_TYPE = "681";

            // 请求参数

            /// <summary>
            /// 会员编码
            /// </summary>
            public const string MEMBER_ID = "1";

            /// <summary>
            /// 会员名称
            /// </summary>
            public const string MEMBER_NAME = "2";

            /// <summary>
            /// 开始时间
            /// </summary>
            public const string TIME_START = "4";

            /// <summary>
            /// 结束时间
            /// </summary>
            public const string TIME_END = "5";

            /// <summary>
            /// 请求记录起始位置
            /// </summary>
            public const string START = "100";

            /// <summary>
            /// 分页记录数
            /// </summary>
            public const string LIMIT = "101";

            /// <summary>
            /// 发送报文
            /// </summary>
            /// <returns></returns>
            public static Message SendMessage(string memberId, string memberName, DateTime? startTime, DateTime? endTime, int start, int limit)
            {
                // The request is addressed to whichever market RuntimeValues reports as active
                // when this method runs, so a market switch between calls changes the target.
                Message request = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
                
                // Every query parameter goes into this single row; the converter later reads its
                // reply the same way from the first row.
                DataRow newRow = request.NewRow();
                // Member id and name are written unconditionally, even when null or empty, unlike
                // the optional time bounds below.
                newRow.SetString(MEMBER_ID, memberId);
                newRow.SetString(MEMBER_NAME, memberName);
                if (startTime != null)
                {
                    // The start bound is truncated to midnight, so any time of day on the chosen
                    // date matches from the day's beginning.
                    newRow.SetDate(TIME_START, ((DateTime)startTime).Date);
                }
                if (endTime != null)
                {
                    // The end bound is pushed to the last millisecond of its day: any time on a
                    // given day becomes midnight of the next day minus 1 ms, i.e. 23:59:59.999 of
                    // that same day, so records from the whole end day are included.
                    newRow.SetDate(TIME_END, ((DateTime)endTime).Date.AddDays(1).AddMilliseconds(-1));
                }
                // START and LIMIT use keys "100" and "101", the same keys AskQueryConvert reads
                // back from the reply header row, so paging values round-trip under matching keys.
                newRow.SetInt(START, start);
                newRow.SetInt(LIMIT, limit);

                // The full request is logged at debug level before it is returned; the caller is
                // the one that actually sends it.
                logger.Debug("催金信息查询请求：" + request.ToString());

                return request;
            }

            /// <summary>
            /// 日志打印器
            /// </summary>
            static Logger logger = LoggerManager.GetLogger(typeof(AskQueryRequest));
        }

        /// <summary>
        /// 催金信息查询响应
        /// </summary>
        public class AskQueryConvert : MessageConverter
        {
            // 响应参数

            /// <summary>
            /// 起始位置
            /// </summary>
            public const string START = "100";

            /// <summary>
            /// 分页记录数
            /// </summary>
            public const string LIMIT = "101";

            /// <summary>
            /// 记录总累计数
            /// </summary>
            public const string TOTAL_SIZE = "102";

            /// <summary>
            /// 历时数据组
            /// </summary>
            public const string LIST = "1";

            /// <summary>
            /// 催金记录ID
            /// </summary>
            public const string ID = "1";

            /// <summary>
            /// 会员编号
            /// </summary>
            public const string MEMBER_ID = "2";

            /// <summary>
            /// 会员名称
            /// </summary>
            public const string MEMBER_NAME = "3";

            /// <summary>
            /// 会员级别
            /// </summary>
            public const string DEGREE = "4";

            /// <summary>
            /// 其中：A/B股可用资金
            /// </summary>
            public const string A_AVLB_FUND = "5";

            /// <summary>
            /// A/B股持仓占用
            /// </summary>
            public const string A_POSITION_OCCP = "6";

            /// <summary>
            /// A/B股冻结申报
            /// </summary>
            public const string A_FRZ_ORDER = "7";

            /// <summary>
            /// A/B股冻结交收
            /// </summary>
            public const string A_FRZ_DELIVERY = "8";

            /// <summary>
            /// A/B股冻结风险
            /// </summary>
            public const string A_FRZ_RISK = "9";

            /// <summary>
            /// A/B股实时结余
            /// </summary>
            public const string A_REALTIME_BALANCE = "10";

            /// <summary>
            /// C股可用资金
            /// </summary>
            public const string C_AVLB_FUND = "11";

            /// <summary>
            /// C股持仓占用
            /// </summary>
            public const string C_POSITION_OCCP = "12";

            /// <summary>
            /// C股冻结申报
            /// </summary>
            public const string C_FRZ_ORDER = "13";

            /// <summary>
            /// C股冻结交收
            /// </summary>
            public const string C_FRZ_DELIVERY = "14";

            /// <summary>
            /// C股冻结风险
            /// </summary>
            public const string C_FRZ_RISK = "15";

            /// <summary>
            /// C股实时结余
            /// </summary>
            public const string C_REALTIME_BALANCE = "16";

            /// <summary>
            /// 操作员代码
            /// </summary>
            public const string OPERATOR = "98";

            /// <summary>
            /// 操作员时间
            /// </summary>
            public const string OPERATE_TIME = "99";

            #region MessageConverter 成员

            /// <summary>
            /// 将报文转换成催金信息
            /// </summary>
            /// <param name="message"></param>
            /// <returns></returns>
            object MessageConverter.Convert(Message message)
            {
                // The raw reply is logged before any parsing, so it is recorded even when the
                // method returns null.
                logger.Debug("催金信息查询响应：" + message.ToString());

                // An empty reply yields null, the same result as a reply with no records; callers
                // cannot tell the two apart.
                if (message.Count > 0)
                {
                    DataRow newRow = message[0];

                    // LIST ("1") is read from the header row while ID, also "1", is read from each
                    // group row, so the equal keys do not collide.
                    DataGroup group = newRow.GetGroup(LIST);
                    if (group != null && group.Count > 0)
                    {
                        // Paging values are read only when the group has records, so an empty page
                        // never produces a PageResult.
                        int start = newRow.GetInt(START);
                        int limit = newRow.GetInt(LIMIT);
                        int totalSize = newRow.GetInt(TOTAL_SIZE);
                        // The list is pre-sized to the group count because exactly one AskEnt is
                        // added per group row.
                        List<AskInfo.AskEnt> askList = new List<AskEnt>(group.Count);
                        foreach (DataRow dataRow in group)
                        {
                            AskInfo.AskEnt ent = new AskEnt();
                            // Each numeric field is first read as a string and parsed only when
                            // non-empty, leaving the nullable property null for blank fields
                            // instead of parsing an empty value.
                            if (!string.IsNullOrEmpty(dataRow.GetString(ID)))
                            {
                                ent.Id = dataRow.GetLong(ID);
                            }
                            // Text fields are copied as-is with no emptiness check, so they may
                            // hold empty strings where numeric fields would stay null.
                            ent.MemberId = dataRow.GetString(MEMBER_ID);
                            ent.MemberName = dataRow.GetString(MEMBER_NAME);
                            ent.Degree = dataRow.GetString(DEGREE);
                            if (!string.IsNullOrEmpty(dataRow.GetString(A_AVLB_FUND)))
                            {
                                ent.AAvlbFund = dataRow.GetLong(A_AVLB_FUND);
                            }
                            if (!string.IsNullOrEmpty(dataRow.GetString(A_POSITION_OCCP)))
                            {
                                ent.APositionOCCP = dataRow.GetLong(A_POSITION_OCCP);
                            }
                            if (!string.IsNullOrEmpty(dataRow.GetString(A_FRZ_ORDER)))
                            {
                                ent.AFRZOrder = dataRow.GetLong(A_FRZ_ORDER);
                            }
                            if (!string.IsNullOrEmpty(dataRow.GetString(A_FRZ_DELIVERY)))
                            {
                                ent.AFRZDelivery = dataRow.GetLong(A_FRZ_DELIVERY);
                            }
                            if (!string.IsNullOrEmpty(dataRow.GetString(A_FRZ_RISK)))
                            {
                                ent.AFRZRisk = dataRow.GetLong(A_FRZ_RISK);
                            }
                            if (!string.IsNullOrEmpty(dataRow.GetString(A_REALTIME_BALANCE)))
                            {
                                ent.ARealTimeBalance = dataRow.GetLong(A_REALTIME_BALANCE);
                            }
                            if (!string.IsNullOrEmpty(dataRow.GetString(C_AVLB_FUND)))
                            {
                                ent.CAvlbFund = dataRow.GetLong(C_AVLB_FUND);
                            }
                            if (!string.IsNullOrEmpty(dataRow.GetString(C_POSITION_OCCP)))
                            {
                                ent.CPositionOCCP = dataRow.GetLong(C_POSITION_OCCP);
                            }
                            if (!string.IsNullOrEmpty(dataRow.GetString(C_FRZ_ORDER)))
                            {
                                ent.CFRZOrder = dataRow.GetLong(C_FRZ_ORDER);
                            }
                            if (!string.IsNullOrEmpty(dataRow.GetString(C_FRZ_DELIVERY)))
                            {
                                ent.CFRZDelivery = dataRow.GetLong(C_FRZ_DELIVERY);
                            }
                            if (!string.IsNullOrEmpty(dataRow.GetString(C_FRZ_RISK)))
                            {
                                ent.CFRZRisk = dataRow.GetLong(C_FRZ_RISK);
                            }
                            if (!string.IsNullOrEmpty(dataRow.GetString(C_REALTIME_BALANCE)))
                            {
                                ent.CRealTimeBalance = dataRow.GetLong(C_REALTIME_BALANCE);
                            }
                            if (!string.IsNullOrEmpty(dataRow.GetString(OPERATOR)))
                            {
                                ent.Operator = dataRow.GetLong(OPERATOR);
                            }
                            if (!string.IsNullOrEmpty(dataRow.GetString(OPERATE_TIME)))
                            {
                                // The operate time goes through the same emptiness guard, but it
                                // is parsed with GetDate instead of GetLong.
                                ent.OperatorTime = dataRow.GetDate(OPERATE_TIME);
                            }

                            askList.Add(ent);
                        }
                        // The header paging values are passed through unchanged, so the page
                        // reports the server's start, limit and total rather than values computed
                        // from the list.
                        return new PageResult<AskEnt>(start, limit, totalSize, askList);
                    }
                }
                // Reached for an empty message, a missing group or an empty group.
                return null;
            }
            #endregion

            /// <summary>
            /// 日志打印器
            /// </summary>
            static Logger logger = LoggerManager.GetLogger(typeof(AskQueryConvert));
        }

        /// <summary>
        /// 催金信息查询响应
        /// </summary>
        public class AskQueryResponse
        {
            /// <summary>
            /// The control that owns the pending sequence numbers and that is re-enabled and used
            /// for UI marshalling when a reply arrives.
            /// </summary>
            private DORVITECControl Control { get; set; }

            /// <summary>
            /// 查询进度事件
            /// </summary>

            public Action<PageResult<AskEnt>> Report { get; set; }

            /// <summary>
            /// 查询成功响应事件
            /// </summary>
            public Action<PageResult<AskEnt>> Success { get; set; }
            /// <summary>
            /// 查询失败响应事件
            /// </summary>
            public Action<int> Fail { get; set; }

            /// <summary>
            /// 发送成功后的响应响应
            /// </summary>
            public AskQueryResponse(DORVITECControl control)
            {
                // The control is required: Response dereferences it on every call.
                Control = control;
            }

            /// <summary>
            /// A per-instance lock; it serialises only the scheduling of the re-enable call among
            /// threads sharing this handler, not the callbacks.
            /// </summary>
            private object initLoack = new object();

            /// <summary>
            /// 响应
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="arges"></param>
            public void Response(object sender, EventArgs arges)
            {
                // Data1 carries the converted result, Data2 the request's sequence number and
                // Data3 the result code, where 0 means success.
                DataEventArgs<object, long, int> reponse = arges as DataEventArgs<object, long, int>;

                // The value stored for the sequence is read before RemoveSequence runs. A missing
                // entry becomes 0, and any other value goes through ToString and int.Parse, so a
                // stored 1 yields process 1.
                int process = int.Parse(Control.GetSequence(reponse.Data2) == null ? "0" : Control.GetSequence(reponse.Data2).ToString());

                // Only when the control still holds this sequence and removes it is the reply
                // handled; a false result drops the reply with no callback at all.
                if (Control.RemoveSequence(reponse.Data2))
                {
                    // On a non-zero code the control is not re-enabled here, and only Fail is
                    // told.
                    if (reponse.Data3 == 0)
                    {
                        lock (initLoack)
                        {
                            // Enabling is marshalled through BeginInvoke so the control is touched
                            // on its own UI thread, whatever thread raised the event.
                            Control.BeginInvoke(new Action<object>((object o1) =>
                            {
                                Control.Enabled = true;
                            }), Control);
                        }
                        // The list stays null when Data1 is null or is not a PageResult of AskEnt,
                        // so both callbacks must accept null.
                        PageResult<AskEnt> list = null;
                        if (reponse.Data1 != null)
                        {
                            list = reponse.Data1 as PageResult<AskEnt>;
                        }

                        // A sequence value of 1 routes the page to Report through the UI thread;
                        // any other value, including a missing entry (0), goes to Success.
                        if (process == 1)
                        {
                            Control.BeginInvoke(new Action<object>((object o1) =>
                            {
                                if (Report != null)
                                {
                                    Report(list);
                                }
                            }), Control);
                        }
                        else
                        {
                            // Success is called synchronously on the thread that raised the event,
                            // unlike Report, so a handler that touches UI must marshal itself.
                            if (Success != null)
                            {
                                Success(list);
                            }
                        }
                    }
                    else
                    {
                        // Fail receives the raw non-zero result code from Data3.
                        if (Fail != null)
                        {
                            Fail(reponse.Data3);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 备注信息
        /// </summary>
        public class RemarkEnt
        {
            /// <summary>
            /// 催保证金记录ID
            /// </summary>
            public long? ReminderId { get; set; }

            /// <summary>
            /// 备注
            /// </summary>
            public string Remark { get; set; }

            /// <summary>
            /// 备注记录Id
            /// </summary>
            public long? Id { get; set; }
        }

        /// <summary>
        /// 备注信息查询请求
        /// </summary>
        public static class RemarkQueryRequest
        {
            /// <summary>
            /// 服务代码
            /// </summary>
            public const string MESSAGE_TYPE = "682";

            // 请求参数

            /// <summary>
            /// 催保证金记录ID
            /// </summary>
            public const string REMINDER_ID = "1";

            /// <summary>
            /// 请求记录起始位置
            /// </summary>
            public const string START = "2";

            /// <summary>
            /// 分页记录数
            /// </summary>
            public const string LIMIT = "3";

            /// <summary>
            /// 发送报文
            /// </summary>
            /// <returns></returns>
            public static Message SendMessage(long? id, int start, int limit)
            {
                // Same addressing as the reminder query: the request targets the currently active
                // market.
                Message request = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);

                DataRow newRow = request.NewRow();
                // The reminder id is omitted from the row when null rather than written as a
                // placeholder.
                if (id != null)
                {
                    newRow.SetLong(REMINDER_ID, (long)id);
                }
                // Paging keys here are "2" and "3", matching the START and LIMIT keys
                // RemarkQueryConvert reads from the reply.
                newRow.SetInt(START, start);
                newRow.SetInt(LIMIT, limit);

                // Logged before return; sending is left to the caller.
                logger.Debug("催金备注查询请求：" + request.ToString());

                return request;
            }

            /// <summary>
            /// 日志打印器
            /// </summary>
            static Logger logger = LoggerManager.GetLogger(typeof(RemarkQueryRequest));
        }

        /// <summary>
        /// 备注信息查询响应
        /// </summary>
        public class RemarkQueryConvert : MessageConverter
        {
            // 响应参数

            /// <summary>
            /// 起始位置
            /// </summary>
            public const string START = "2";

            /// <summary>
            /// 分页记录数
            /// </summary>
            public const string LIMIT = "3";

            /// <summary>
            /// 记录总累计数
            /// </summary>
            public const string TOTAL_SIZE = "1";

            /// <summary>
            /// 历时数据组
            /// </summary>
            public const string LIST = "4";

            /// <summary>
            /// 催保证金记录ID
            /// </summary>
            public const string REMINDER_ID = "1";

            /// <summary>
            /// 备注
            /// </summary>
            public const string REMARK = "2";

            /// <summary>
            /// 备注记录Id
            /// </summary>
            public const string ID = "3";

            #region MessageConverter 成员

            /// <summary>
            /// 将报文转换成备注信息
            /// </summary>
            /// <param name="message"></param>
            /// <returns></returns>
            object MessageConverter.Convert(Message message)
            {
                // Logged first so the raw reply is kept even when nothing is parsed.
                logger.Debug("催金备注信息查询响应：" + message.ToString());

                // Empty replies and empty groups both return null.
                if (message.Count > 0)
                {
                    DataRow newRow = message[0];

                    // LIST is "4" in the header row; TOTAL_SIZE and REMINDER_ID are both "1" but
                    // live at different levels, header and group row.
                    DataGroup group = newRow.GetGroup(LIST);
                    if (group != null && group.Count > 0)
                    {
                        // Unlike the request, the header's total count sits under key "1" while
                        // start and limit use "2" and "3".
                        int start = newRow.GetInt(START);
                        int limit = newRow.GetInt(LIMIT);
                        int totalSize = newRow.GetInt(TOTAL_SIZE);
                        // One RemarkEnt per group row, so the list is sized to the group count.
                        List<AskInfo.RemarkEnt> remarkList = new List<RemarkEnt>(group.Count);
                        foreach (DataRow dataRow in group)
                        {
                            AskInfo.RemarkEnt ent = new RemarkEnt();
                            // The remark text is copied unguarded, while the two ids below are
                            // parsed only when their text is non-empty.
                            ent.Remark = dataRow.GetString(REMARK);
                            if (!string.IsNullOrEmpty(dataRow.GetString(REMINDER_ID)))
                            {
                                ent.ReminderId = dataRow.GetLong(REMINDER_ID);
                            }
                            if (!string.IsNullOrEmpty(dataRow.GetString(ID)))
                            {
                                ent.Id = dataRow.GetLong(ID);
                            }

                            // Row order in the group is kept in the list.
                            remarkList.Add(ent);
                        }
                        // Paging values come straight from the reply header.
                        return new PageResult<RemarkEnt>(start, limit, totalSize, remarkList);
                    }
                }
                // Reached for an empty message or a missing or empty group.
                return null;
            }
            #endregion

            /// <summary>
            /// 日志打印器
            /// </summary>
            static Logger logger = LoggerManager.GetLogger(typeof(RemarkQueryConvert));
        }

        /// <summary>
        /// 备注信息查询响应
        /// </summary>
        public class RemarkQueryResponse
        {
            /// <summary>
            /// Control holding the pending sequences, re-enabled on a successful reply.
            /// </summary>
            private DORVITECControl Control { get; set; }

            /// <summary>
            /// 查询成功响应事件
            /// </summary>
            public Action<PageResult<RemarkEnt>> Success { get; set; }
            /// <summary>
            /// 查询失败响应事件
            /// </summary>
            public Action<int> Fail { get; set; }

            /// <summary>
            /// 发送成功后的响应响应
            /// </summary>
            public RemarkQueryResponse(DORVITECControl control)
            {
                // The control must be non-null because Response uses it unconditionally.
                Control = control;
            }

            /// <summary>
            /// Guards only the scheduling of the re-enable call among threads sharing this
            /// instance.
            /// </summary>
            private object initLoack = new object();

            /// <summary>
            /// 响应
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="arges"></param>
            public void Response(object sender, EventArgs arges)
            {
                // Same event layout as the reminder query: result in Data1, sequence in Data2,
                // code in Data3.
                DataEventArgs<object, long, int> reponse = arges as DataEventArgs<object, long, int>;

                // Unlike the reminder query, no sequence value is read first, so every accepted
                // reply goes to Success; there is no Report path.
                if (Control.RemoveSequence(reponse.Data2))
                {
                    // A zero code means success; otherwise the control stays disabled and Fail
                    // gets the code.
                    if (reponse.Data3 == 0)
                    {
                        lock (initLoack)
                        {
                            // Re-enabling is queued onto the control's UI thread with BeginInvoke.
                            Control.BeginInvoke(new Action<object>((object o) =>
                            {
                                Control.Enabled = true;
                            }), Control);
                        }
                        // The cast happens only when a Success handler exists; the page is null
                        // when Data1 is null or of another type.
                        if (Success != null)
                        {
                            PageResult<RemarkEnt> list = null;
                            if (reponse.Data1 != null)
                            {
                                list = reponse.Data1 as PageResult<RemarkEnt>;
                            }
                            // Called on the event's thread, not marshalled to the UI thread.
                            Success(list);
                        }
                    }
                    else
                    {
                        // Fail receives the non-zero result code unchanged.
                        if (Fail != null)
                        {
                            Fail(reponse.Data3);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 备注信息添加请求
        /// </summary>
        public static class RemarkAddRequest
        {
            /// <summary>
            /// 服务代码
            /// </summary>
            public const string MESSAGE_TYPE = "683";

            // 请求参数

            /// <summary>
            /// 催保证金记录ID
            /// </summary>
            public const string REMINDER_ID = "1";

            /// <summary>
            /// 备注
            /// </summary>
            public const string REMARK = "2";

            /// <summary>
            /// 发送报文
            /// </summary>
            /// <returns></returns>
            public static Message SendMessage(long? reminderId, string remark)
            {
                // The add request also goes to the active market at the time of the call.
                Message request = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);

                DataRow newRow = request.NewRow();
                // A null reminder id is left out of the row entirely.
                if (reminderId != null)
                {
                    newRow.SetLong(REMINDER_ID, (long)reminderId);
                }
                // An empty or null remark is not written, so the request may carry only the id, or
                // nothing.
                if (!string.IsNullOrEmpty(remark))
                {
                    newRow.SetString(REMARK, remark);
                }

                // Logs the request; the caller sends it.
                logger.Debug("添加催金备注信息请求：" + request.ToString());

                return request;
            }

            /// <summary>
            /// 日志打印器
            /// </summary>
            static Logger logger = LoggerManager.GetLogger(typeof(RemarkAddRequest));
        }

        /// <summary>
        /// 备注信息添加响应
        /// </summary>
        public class RemarkAddConvert : MessageConverter
        {

            #region MessageConverter 成员

            /// <summary>
            /// 将报文转换成添加结果
            /// </summary>
            /// <param name="message"></param>
            /// <returns></returns>
            object MessageConverter.Convert(Message message)
            {
                // The reply is logged before the row check.
                logger.Debug("添加催金备注信息响应：" + message.ToString());

                // Only the header's response code is returned, boxed as an int, when the reply has
                // rows; an empty reply gives null.
                if (message.Count > 0)
                {
                    return message.Header.GetInt(Packet.RESPONSE_CODE);
                }
                return null;
            }
            #endregion

            /// <summary>
            /// 日志打印器
            /// </summary>
            static Logger logger = LoggerManager.GetLogger(typeof(RemarkAddConvert));
        }

        /// <summary>
        /// 备注信息添加响应
        /// </summary>
        public class RemarkAddResponse
        {
            /// <summary>
            /// Control whose pending sequence is checked and which is re-enabled on success.
            /// </summary>
            private DORVITECControl Control { get; set; }

            /// <summary>
            /// 添加成功响应事件
            /// </summary>
            public Action<object> Success { get; set; }
            /// <summary>
            /// 添加失败响应事件
            /// </summary>
            public Action<int> Fail { get; set; }

            /// <summary>
            /// 发送成功后的响应响应
            /// </summary>
            public RemarkAddResponse(DORVITECControl control)
            {
                // Required, as Response dereferences it without a check.
                Control = control;
            }

            /// <summary>
            /// Serialises only the scheduling of the re-enable call for this instance.
            /// </summary>
            private object initLoack = new object();

            /// <summary>
            /// 响应
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="arges"></param>
            public void Response(object sender, EventArgs arges)
            {
                // Data1, the converter's response code, is never read here; the outcome rests on
                // Data3 alone.
                DataEventArgs<object, long, int> reponse = arges as DataEventArgs<object, long, int>;

                // A reply whose sequence the control does not hold is dropped silently.
                if (Control.RemoveSequence(reponse.Data2))
                {
                    // Zero in Data3 is success; any other value goes to Fail.
                    if (reponse.Data3 == 0)
                    {
                        lock (initLoack)
                        {
                            // The control is re-enabled on its own thread through BeginInvoke.
                            Control.BeginInvoke(new Action<object>((object o) =>
                            {
                                Control.Enabled = true;
                            }), Control);
                        }
                        if (Success != null)
                        {
                            // Success always receives null, since a successful add carries no
                            // result to pass on.
                            Success(null);
                        }
                    }
                    else
                    {
                        // Fail gets the non-zero code, and the control is left disabled.
                        if (Fail != null)
                        {
                            Fail(reponse.Data3);
                        }
                    }
                }
            }
        }

    }
}
