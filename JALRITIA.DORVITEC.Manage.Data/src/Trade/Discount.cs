using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Trade {
    /// <summary>
    /// 折扣券
    /// </summary>
    public class Discount {

        #region 添加折扣券信息
        /// <summary>
        /// 折扣券实体
        /// </summary>
        public class DiscountEnt {
            /// <summary>
            /// 批号
            /// </summary>
            public String SessionId { get; set; }
            /// <summary>
            /// 开始使用时间
            /// </summary>
            public DateTime? StartTime { get; set; }
            /// <summary>
            /// 结束使用时间
            /// </summary>
            public DateTime? EndTime { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public String Remark { get; set; }
            /// <summary>
            /// 分用户
            /// </summary>
            public List<ContentEnt> Contents { get; set; }

            /// <summary>
            /// 内容实体
            /// </summary>
            public class ContentEnt {
                /// <summary>
                /// 折扣券面值
                /// </summary>
                public long? Discount { get; set; }
                /// <summary>
                /// 有效天数
                /// </summary>
                public long? EffectiveDays { get; set; }
                /// <summary>
                /// 数量
                /// </summary>
                public long? QTT { get; set; }
            }
        }


        /// <summary>
        /// 折扣券添加请求
        /// </summary>
        public static class AddRequest {
            /// <summary>
            /// Each nested class has its own logger, created once by the static initializer before
            /// the class is first used; SendMessage writes the full request text to it at Debug
            /// level.
            /// </summary>
            static Logger logger = LoggerManager.GetLogger(typeof(AddRequest));
            /// <summary>
            /// 添加折扣券消息类型
            /// </summary>
            public const string MESSAGE_TYPE = "1310";
            /// <summary>
            /// 批号
            /// </summary>
            public const string SESSION_ID = "1";
            /// <summary>
            /// 开始使用时间
            /// </summary>
            public const string START_USE_TIME = "2";
            /// <summary>
            /// 结束使用时间
            /// </summary>
            public const string END_USE_TIME = "3";
            /// <summary>
            /// 备注
            /// </summary>
            public const string REMARK = "4";
            /// <summary>
            /// 折扣券列表
            /// </summary>
            public const string LIST = "5";
            /// <summary>
            /// 折扣券面值
            /// </summary>
            public const string DISCOUNT = "1";
            /// <summary>
            /// 有效天数
            /// </summary>
            public const string EFFECTIVE_DAYS = "2";
            /// <summary>
            /// 数量
            /// </summary>
            public const string QTT = "3";

            /// <summary>
            /// 发送消息
            /// </summary>
            /// <param name="discount">折扣券实体</param>
            /// <returns></returns>
            public static Message SendMessage(DiscountEnt discount) {
                // This method only builds the request: it creates the type 1310 message for the
                // active market, fills it, logs it and returns it, and the caller does the
                // transmitting.
                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
                // Every batch-level field goes into this single top-level row, and the voucher
                // lines go into a nested group under LIST.
                DataRow row = message.NewRow();
                // SessionId and Remark are written whatever their value, while StartTime and
                // EndTime are written only when they hold a value, so an unset time leaves its
                // field code out of the row. The discount argument itself must not be null, since
                // reading discount.SessionId on null throws NullReferenceException.
                row.SetString(SESSION_ID, discount.SessionId);
                if (discount.StartTime != null) {
                    row.SetDate(START_USE_TIME, discount.StartTime.Value);
                }
                if (discount.EndTime != null) {
                    row.SetDate(END_USE_TIME, discount.EndTime.Value);
                }
                row.SetString(REMARK, discount.Remark);
                // The group is created and attached even when Contents is null or empty, so such a
                // request carries an empty list under LIST rather than having no list field at
                // all.
                DataGroup dGroup = new DataGroup();
                if (discount.Contents != null && discount.Contents.Count > 0) {
                    // Each entry becomes one group row, in list order. An entry must not be null,
                    // because reading content.Discount on a null entry throws
                    // NullReferenceException.
                    foreach (DiscountEnt.ContentEnt content in discount.Contents) {
                        // Inside a group row, codes 1, 2 and 3 name face value, valid days and
                        // quantity. They equal the top-level SESSION_ID, START_USE_TIME and
                        // END_USE_TIME codes only as strings, because they sit in the nested row.
                        // A null property leaves its code out: an entry with Discount 50,
                        // EffectiveDays null and QTT 10 gives a row holding only codes 1 and 3.
                        DataRow dRow = new DataRow();
                        if(content.Discount!=null){
                            dRow.SetLong(DISCOUNT, content.Discount.Value);
                        }
                        if(content.EffectiveDays!=null){
                            dRow.SetLong(EFFECTIVE_DAYS, content.EffectiveDays.Value);
                        }
                        if(content.QTT!=null){
                            dRow.SetLong(QTT, content.QTT.Value);
                        }
                        dGroup.Add(dRow);
                    }
                }
                // LIST is code 5. With both times set, the top-level row carries codes 1 through
                // 5.
                row.SetGroup(LIST, dGroup);

                // The whole message text, Remark and every voucher line included, is written to
                // the Debug log before the message is returned.
                logger.Debug("添加折扣券请求：" + message.ToString());
                return message;
            }

        }

        /// <summary>
        /// 折扣券添加响应
        /// </summary>
        public class AddResponse {
            /// <summary>
            /// hfp控件
            /// </summary>
            private Controls.DORVITECControl Control {
                get;
                set;
            }
            /// <summary>
            /// 构造方法
            /// </summary>
            /// <param name="control">hfp控件</param>
            public AddResponse(Controls.DORVITECControl control) {
                // The control given here is the one whose sequence table Response consults and
                // which it re-enables on success. The property is private and is assigned only in
                // this constructor.
                Control = control;
            }

            /// <summary>
            /// This per-instance lock object is taken only around queuing the re-enable call in
            /// Response. It serialises those BeginInvoke calls between threads entering Response on
            /// the same instance and guards no other state.
            /// </summary>
            private object initLoack = new object();
            /// <summary>
            /// 成功触发事件
            /// </summary>
            public Action<Object> Success {
                get;
                set;
            }
            /// <summary>
            /// 失败触发事件
            /// </summary>
            public Action<int> Fail {
                get;
                set;
            }

            /// <summary>
            /// 返回消息
            /// </summary>
            /// <param name="sender">发送者</param>
            /// <param name="arges">返回消息</param>
            public void Response(object sender, EventArgs arges) {
                // The argument must be a DataEventArgs<object, long, int>; any other type makes
                // response null, and the Data2 access below then throws NullReferenceException.
                // Data2 serves as the key into the control's sequence table, and Data3 is the
                // result code, with 0 treated as success.
                DataEventArgs<object, long, int> response = arges as DataEventArgs<object, long, int>;
                // Only replies for which RemoveSequence returns true are handled. When it returns
                // false the method does nothing further: no callback fires and the control's
                // Enabled state is left untouched.
                if (Control.RemoveSequence(response.Data2)) {
                    if (response.Data3 == 0) {
                        lock(initLoack){
                            // Re-enabling happens only on code 0 and is queued through the
                            // control's BeginInvoke rather than set inline; the lambda ignores its
                            // argument o and uses the captured Control. On a nonzero code the
                            // control is left as it was, so a Fail handler that wants it usable
                            // again has to enable it itself.
                            Control.BeginInvoke(new Action<object>(o => {
                                Control.Enabled = true;
                            }), Control);
                        }
                        // Success is invoked directly on the thread that called Response. For the
                        // add operation it always receives null, because the literal null is
                        // passed and Data1 is never read.
                        if (Success != null) {
                            Success(null);
                        }

                    } else {
                        // Fail receives the nonzero result code from Data3 unchanged, also on the
                        // calling thread.
                        if (Fail != null) {
                            Fail(response.Data3);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 添加转换
        /// </summary>
        public class AddConvert : MessageConverter {
            static Logger logger = LoggerManager.GetLogger(typeof(AddConvert));
            /// <summary>
            /// 转换
            /// </summary>
            /// <param name="message">AFIS通用消息</param>
            /// <returns></returns>
            Object MessageConverter.Convert(Message message) {
                // The add reply yields nothing here: after logging the message the converter
                // returns null whatever its content. Convert is an explicit interface
                // implementation, so it can only be reached through a MessageConverter reference,
                // not through an AddConvert-typed variable.
                logger.Debug("添加折扣券响应：" + message.ToString());
                return null;
            }
        }

        #endregion



        #region 折扣券信息查询

        /// <summary>
        /// 汇总面值
        /// </summary>
        public class GatherEnt {

            /// <summary>
            /// 批号
            /// </summary>
            public String SessionId { get; set; }
            /// <summary>
            /// 开始使用时间
            /// </summary>
            public DateTime? StartTime { get; set; }
            /// <summary>
            /// 结束使用时间
            /// </summary>
            public DateTime? EndTime { get; set; }
            /// <summary>
            /// 总数量
            /// </summary>
            public long? TotalQTT { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public String Remark { get; set; }
            /// <summary>
            /// 操作员ID
            /// </summary>
            public long? OperatorId { get; set; }
            /// <summary>
            /// 操作时间
            /// </summary>
            public DateTime? OperatorTime { get; set; }
            
        }


        /// <summary>
        /// 折扣券汇总查询请求
        /// </summary>
        public static class GatherQueryRequest {
            static Logger logger = LoggerManager.GetLogger(typeof(GatherQueryRequest));
            /// <summary>
            /// 折扣券汇总消息类型
            /// </summary>
            public const string MESSAGE_TYPE = "1311";
            /// <summary>
            /// 批号
            /// </summary>
            public const string SESSION_ID = "1";
            /// <summary>
            /// 开始启用时间-开始
            /// </summary>
            public const string START_USE_TIME_BEGIN = "2";
            /// <summary>
            /// 开始启用时间-结束
            /// </summary>
            public const string START_USE_TIME_END = "3";
            /// <summary>
            /// 结束启用时间-开始
            /// </summary>
            public const string END_USE_TIME_BEGIN = "4";
            /// <summary>
            /// 结束启用时间-结束
            /// </summary>
            public const string END_USE_TIME_END = "5";
            /// <summary>
            /// 起始序号
            /// </summary>
            public const string START = "100";
            /// <summary>
            /// 请求行数
            /// </summary>
            public const string LIMIT = "101";

            /// <summary>
            /// 发送消息
            /// </summary>
            /// <param name="sessionId">批号</param>
            /// <param name="sStartTime">开始启用时间-开始</param>
            /// <param name="sEndTime">开始启用时间-结束</param>
            /// <param name="eStartTime">结束启用时间-开始</param>
            /// <param name="eEndTime">结束启用时间-结束</param>
            /// <param name="start">起始序号</param>
            /// <param name="limit">请求行数</param>
            /// <returns></returns>
            public static Message SendMessage(String sessionId,DateTime? sStartTime,DateTime? sEndTime,DateTime? eStartTime,DateTime? eEndTime, int start, int limit) {
                // Builds, logs and returns a 1311 summary query without sending it. The batch
                // number is always written. Each of the four time bounds is optional, and its code
                // is left out of the row when the argument is null.
                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
                DataRow row = message.NewRow();
                row.SetString(SESSION_ID, sessionId);
                if (sStartTime.HasValue) {
                    // A lower bound is moved to the start of its day by .Date, which drops the
                    // time of day: an input at 15:30 is sent as 00:00:00.000 of that same day.
                    row.SetDate(START_USE_TIME_BEGIN, sStartTime.Value.Date);
                }
                if (sEndTime.HasValue) {
                    // An upper bound is moved to the last millisecond of its day. Date gives
                    // midnight, AddDays(1) moves to the next midnight and AddMilliseconds(-1)
                    // steps back, so 15:30 becomes 23:59:59.999 of the same day. Combined with the
                    // lower bound, each range spans whole inclusive days. On the last
                    // representable day, AddDays(1) throws ArgumentOutOfRangeException.
                    row.SetDate(START_USE_TIME_END, sEndTime.Value.Date.AddDays(1).AddMilliseconds(-1));
                }
                if (eStartTime.HasValue) {
                    // The end-use range follows the same rule: its lower bound is cut to midnight
                    // of its day.
                    row.SetDate(END_USE_TIME_BEGIN, eStartTime.Value.Date);
                }
                if (eEndTime.HasValue) {
                    // This applies the same end-of-day widening as the start-use upper bound, here
                    // to the end-use range.
                    row.SetDate(END_USE_TIME_END, eEndTime.Value.Date.AddDays(1).AddMilliseconds(-1));
                }
                // The paging values go under codes 100 and 101 unchanged, with no range check.
                // GatherQueryConvert reads the same two codes back from the reply, plus 102 for
                // the total.
                row.SetInt(START, start);
                row.SetInt(LIMIT, limit);

                logger.Debug("折扣券汇总信息查询请求：" + message.ToString());
                return message;
            }
        }

        /// <summary>
        /// 折扣券汇总查询响应
        /// </summary>
        public class GatherQueryResponse {
            /// <summary>
            /// DORVITECControl
            /// </summary>
            private Controls.DORVITECControl Control {
                get;
                set;
            }
            /// <summary>
            /// 构造实例
            /// </summary>
            /// <param name="control">DORVITECControl</param>
            public GatherQueryResponse(Controls.DORVITECControl control) {
                Control = control;
            }

            private object initLoack = new object();
            /// <summary>
            /// 成功事件
            /// </summary>
            public Action<PageResult<GatherEnt>> Success {
                get;
                set;
            }
            /// <summary>
            /// 导出事件
            /// </summary>
            public Action<PageResult<GatherEnt>> Export {
                get;
                set;
            }
            /// <summary>
            /// 失败事件
            /// </summary>
            public Action<int> Fail {
                get;
                set;
            }

            /// <summary>
            /// 客户端响应消息
            /// </summary>
            /// <param name="sender">消息事件</param>
            /// <param name="arges">事件参数</param>
            public void Response(object sender, EventArgs arges) {
                DataEventArgs<object, long, int> response = arges as DataEventArgs<object, long, int>;
                // The value stored for this key is captured before RemoveSequence runs on the same
                // key. It is turned into its string form, or null when GetSequence returns null;
                // GetSequence is called twice, once for the test and once for the value.
                string sequenceValue = Control.GetSequence(response.Data2) == null ? null : Control.GetSequence(response.Data2).ToString();
                // Replies for which RemoveSequence returns false are dropped with no callback and
                // no change to the control.
                if (Control.RemoveSequence(response.Data2)) {
                    if (response.Data3 == 0) {
                        lock (initLoack) {
                            Control.BeginInvoke(new Action<object>(o => {
                                Control.Enabled = true;
                            }), Control);
                        }
                        // The payload is cast with as, so a null Data1 and an object of another
                        // type both leave result null; Success or Export then gets null instead of
                        // a page. GatherQueryConvert itself returns null when the reply has no
                        // rows.
                        PageResult<GatherEnt> result = null;
                        if (response.Data1 != null) {
                            result = response.Data1 as PageResult<GatherEnt>;
                        }
                        // Only a stored value whose text is exactly "1" marks the reply for
                        // Export; any other value, including null or empty, takes the Success
                        // branch. When the value is "1" but no Export handler is set, neither
                        // handler runs, because the else branch is not reached.
                        if (!string.IsNullOrEmpty(sequenceValue) && sequenceValue.Equals("1")) {
                            if (Export != null) {
                                // Export is posted through the control's BeginInvoke, while
                                // Success runs directly on the calling thread. The return only
                                // leaves the method early, since nothing follows the if-else.
                                Control.BeginInvoke(new Action<object>(o => {
                                    Export(result);
                                }), Control);
                                return;
                            }
                        } else {
                            if (Success != null) {
                                Success(result);
                            }
                        }
                    } else {
                        // A nonzero code reaches Fail, and the control is not re-enabled on this
                        // path.
                        if (Fail != null) {
                            Fail(response.Data3);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 汇总转换
        /// </summary>
        public class GatherQueryConvert : MessageConverter {
            static Logger logger = LoggerManager.GetLogger(typeof(GatherQueryConvert));
            /// <summary>
            /// 起始序号
            /// </summary>
            public const string START = "100";
            /// <summary>
            /// 应答行数
            /// </summary>
            public const string LIMIT = "101";
            /// <summary>
            /// 总行数
            /// </summary>
            public const string TOTAL = "102";

            /// <summary>
            /// 列表
            /// </summary>
            public const string LIST = "1";
            /// <summary>
            /// 批号
            /// </summary>
            public const string SESSION_ID = "1";
            /// <summary>
            /// 开始启用时间
            /// </summary>
            public const string START_USE_TIME = "2";
            /// <summary>
            /// 结束启用时间
            /// </summary>
            public const string END_USE_TIME = "3";
            /// <summary>
            /// 总数量
            /// </summary>
            public const string TOTAL_QTT = "4";
            /// <summary>
            /// 备注
            /// </summary>
            public const string REMARK = "5";
            /// <summary>
            /// 操作员ID
            /// </summary>
            public const string OPERATOR_ID = "6";
            /// <summary>
            /// 操作时间
            /// </summary>
            public const string OPERATOR_TIME = "7";


            /// <summary>
            /// 转换
            /// </summary>
            /// <param name="message">AFIS通用消息</param>
            /// <returns></returns>
            Object MessageConverter.Convert(Message message) {
                // Only the first row of the reply is examined. It holds the paging values under
                // 100, 101 and 102 and the data rows in a group under LIST. A reply with no rows
                // gives null, not an empty page.
                logger.Debug("查询折扣券汇总信息响应：" + message.ToString());
                if (message.Count > 0) {
                    DataRow tRow = message[0];
                    int start = tRow.GetInt(START);
                    int limit = tRow.GetInt(LIMIT);
                    int total = tRow.GetInt(TOTAL);
                    // LIST is code 1 in the top row, and SESSION_ID is also code 1 but is read
                    // from each group row, so the two never collide.
                    DataGroup dGroup = tRow.GetGroup(LIST);
                    // The list is presized to the group's row count and filled in group order, one
                    // entity per group row.
                    List<GatherEnt> ents = new List<GatherEnt>(dGroup.Count);
                    foreach (DataRow dRow in dGroup) {
                        GatherEnt discount = new GatherEnt();
                        // SessionId and Remark are copied with no emptiness check, so whatever
                        // GetString returns is kept unchanged in the entity.
                        discount.SessionId = dRow.GetString(SESSION_ID);
                        // The start and end times are read only when the field's string form is
                        // non-empty. A missing or blank value leaves the nullable property null
                        // instead of being parsed.
                        if (!string.IsNullOrEmpty(dRow.GetString(START_USE_TIME))) {
                            discount.StartTime = dRow.GetDate(START_USE_TIME);
                        }
                        if (!string.IsNullOrEmpty(dRow.GetString(END_USE_TIME))) {
                            discount.EndTime = dRow.GetDate(END_USE_TIME);
                        }
                        if (!string.IsNullOrEmpty(TOTAL_QTT)) {
                            discount.TotalQTT = dRow.GetLong(TOTAL_QTT);
                        }
                        discount.Remark = dRow.GetString(REMARK);
                        if (!string.IsNullOrEmpty(OPERATOR_ID)) {
                            discount.OperatorId = dRow.GetLong(OPERATOR_ID);
                        }
                        if (!string.IsNullOrEmpty(OPERATOR_TIME)) {
                            discount.OperatorTime = dRow.GetDate(OPERATOR_TIME);
                        }
                        ents.Add(discount);
                    }
                    // The page carries the start, limit and total reported in the reply, not the
                    // values sent in the request.
                    return new PageResult<GatherEnt>(start, limit, total, ents);
                }
                return null;
            }
        }

        #endregion


        #region 折扣券明细信息查询


        /// <summary>
        /// 明细面值
        /// </summary>
        public class DetailEnt {

            /// <summary>
            /// 折扣券面值
            /// </summary>
            public long? Discount { get; set; }
            /// <summary>
            /// 有效天数
            /// </summary>
            public long? EffectiveDays { get; set; }
            /// <summary>
            /// 剩余有效天数
            /// </summary>
            public long? LeftEffectiveDays { get; set; }
            /// <summary>
            /// CDKEY
            /// </summary>
            public String CDKey { get; set; }
            /// <summary>
            /// 用户ID
            /// </summary>
            public String MemberId { get; set; }
            /// <summary>
            /// 使用时间
            /// </summary>
            public DateTime? UseTime { get; set; }
            /// <summary>
            /// 状态
            /// </summary>
            public String Status { get; set; }
            /// <summary>
            /// 抵消金额
            /// </summary>
            public long? DiscountAMT { get; set; }
        }


        /// <summary>
        /// 折扣券明细查询请求
        /// </summary>
        public static class DetailQueryRequest {
            static Logger logger = LoggerManager.GetLogger(typeof(DetailQueryRequest));
            /// <summary>
            /// 折扣券明细消息类型
            /// </summary>
            public const string MESSAGE_TYPE = "1312";
            /// <summary>
            /// 批号
            /// </summary>
            public const string SESSION_ID = "1";

            /// <summary>
            /// 起始序号
            /// </summary>
            public const string START = "100";
            /// <summary>
            /// 请求行数
            /// </summary>
            public const string LIMIT = "101";

            /// <summary>
            /// 发送消息
            /// </summary>
            /// <param name="sessionId">批号</param>
            /// <param name="start">起始序号</param>
            /// <param name="limit">请求行数</param>
            /// <returns></returns>
            public static Message SendMessage(String sessionId, int start, int limit) {
                // Builds, logs and returns a 1312 detail query for one batch without sending it.
                // There are no date filters: only the batch number and the paging values under
                // codes 100 and 101, written without checks.
                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
                DataRow row = message.NewRow();
                row.SetString(SESSION_ID, sessionId);
                row.SetInt(START, start);
                row.SetInt(LIMIT, limit);

                logger.Debug("折扣券明细信息查询请求：" + message.ToString());
                return message;
            }
        }


        /// <summary>
        /// 折扣券明细查询转换
        /// </summary>
        public class DetailQueryConvert : MessageConverter {
            static Logger logger = LoggerManager.GetLogger(typeof(DetailQueryConvert));
            /// <summary>
            /// 起始序号
            /// </summary>
            public const string START = "100";
            /// <summary>
            /// 应答行数
            /// </summary>
            public const string LIMIT = "101";
            /// <summary>
            /// 总行数
            /// </summary>
            public const string TOTAL = "102";

            /// <summary>
            /// 列表
            /// </summary>
            public const string LIST = "1";
            /// <summary>
            /// 折扣券面值
            /// </summary>
            public const string DISCOUNT = "1";
            /// <summary>
            /// 有效天数
            /// </summary>
            public const string EFFECTIVE_DAYS = "2";
            /// <summary>
            /// 剩余有效天数
            /// </summary>
            public const string LEFT_EFFECTIVE_DAYS = "3";
            /// <summary>
            /// CDKEY
            /// </summary>
            public const string CD_KEY = "4";
            /// <summary>
            /// 用户ID
            /// </summary>
            public const string MEMBER_ID = "5";
            /// <summary>
            /// 使用时间
            /// </summary>
            public const string USE_TIME = "6";
            /// <summary>
            /// 状态
            /// </summary>
            public const string STATUS = "7";
            /// <summary>
            /// 折扣金额
            /// </summary>
            public const string DISCOUNT_AMT = "8";
            /// <summary>
            /// 转换
            /// </summary>
            /// <param name="message">AFIS通用消息</param>
            /// <returns></returns>
            Object MessageConverter.Convert(Message message) {
                // The reply uses the same page layout as the summary reply: first row only, paging
                // under 100 to 102, list rows under code 1, and null when the reply holds no rows.
                logger.Debug("查询折扣券明细信息响应：" + message.ToString());
                if (message.Count > 0) {
                    DataRow tRow = message[0];
                    int start = tRow.GetInt(START);
                    int limit = tRow.GetInt(LIMIT);
                    int total = tRow.GetInt(TOTAL);
                    DataGroup dGroup = tRow.GetGroup(LIST);
                    List<DetailEnt> ents = new List<DetailEnt>(dGroup.Count);
                    foreach (DataRow dRow in dGroup) {
                        DetailEnt discount = new DetailEnt();
                        // Each numeric and date field here is read only when its string form is
                        // non-empty, so a blank value leaves the nullable property null. The LIST
                        // code 1 and DISCOUNT code 1 again belong to different rows.
                        if (!string.IsNullOrEmpty(dRow.GetString(DISCOUNT))) {
                            discount.Discount = dRow.GetLong(DISCOUNT);
                        }
                        if (!string.IsNullOrEmpty(dRow.GetString(EFFECTIVE_DAYS))) {
                            discount.EffectiveDays = dRow.GetLong(EFFECTIVE_DAYS);
                        }
                        if (!string.IsNullOrEmpty(dRow.GetString(LEFT_EFFECTIVE_DAYS))) {
                            discount.LeftEffectiveDays = dRow.GetLong(LEFT_EFFECTIVE_DAYS);
                        }
                        // CDKey, MemberId and Status are copied as strings without any check, and
                        // Status keeps the text exactly as GetString returns it.
                        discount.CDKey = dRow.GetString(CD_KEY);
                        discount.MemberId = dRow.GetString(MEMBER_ID);
                        if (!string.IsNullOrEmpty(dRow.GetString(USE_TIME))) {
                            discount.UseTime = dRow.GetDate(USE_TIME);
                        }
                        discount.Status = dRow.GetString(STATUS);
                        if (!string.IsNullOrEmpty(dRow.GetString(DISCOUNT_AMT))) {
                            discount.DiscountAMT = dRow.GetLong(DISCOUNT_AMT);
                        }

                        ents.Add(discount);
                    }
                    // DetailQueryResponse casts Data1 to exactly this type, PageResult<DetailEnt>,
                    // before passing it on to Success or Export.
                    return new PageResult<DetailEnt>(start, limit, total, ents);
                }
                return null;
            }
        }


        /// <summary>
        /// 折扣券明细查询响应
        /// </summary>
        public class DetailQueryResponse {
            /// <summary>
            /// DORVITECControl
            /// </summary>
            private Controls.DORVITECControl Control {
                get;
                set;
            }
            /// <summary>
            /// 构造实例
            /// </summary>
            /// <param name="control">DORVITECControl</param>
            public DetailQueryResponse(Controls.DORVITECControl control) {
                Control = control;
            }

            private object initLoack = new object();
            /// <summary>
            /// 成功事件
            /// </summary>
            public Action<PageResult<DetailEnt>> Success {
                get;
                set;
            }
            /// <summary>
            /// 导出事件
            /// </summary>
            public Action<PageResult<DetailEnt>> Export {
                get;
                set;
            }
            /// <summary>
            /// 失败事件
            /// </summary>
            public Action<int> Fail {
                get;
                set;
            }

            /// <summary>
            /// 客户端响应消息
            /// </summary>
            /// <param name="sender">消息事件</param>
            /// <param name="arges">事件参数</param>
            public void Response(object sender, EventArgs arges) {
                DataEventArgs<object, long, int> response = arges as DataEventArgs<object, long, int>;
                // Export versus Success is chosen from the text of the stored sequence value, as
                // in GatherQueryResponse; only the exact text "1" selects Export.
                string sequenceValue = Control.GetSequence(response.Data2) == null ? null : Control.GetSequence(response.Data2).ToString();
                if (Control.RemoveSequence(response.Data2)) {
                    if (response.Data3 == 0) {
                        lock (initLoack) {
                            // On code 0 the re-enable is queued before either handler is chosen,
                            // so the control is enabled even when neither handler is set.
                            Control.BeginInvoke(new Action<object>(o => {
                                Control.Enabled = true;
                            }), Control);
                        }
                        PageResult<DetailEnt> result = null;
                        if (response.Data1 != null) {
                            result = response.Data1 as PageResult<DetailEnt>;
                        }
                        if (!string.IsNullOrEmpty(sequenceValue) && sequenceValue.Equals("1")) {
                            if (Export != null) {
                                Control.BeginInvoke(new Action<object>(o => {
                                    Export(result);
                                }), Control);
                                return;
                            }
                        } else {
                            if (Success != null) {
                                Success(result);
                            }
                        }
                    } else {
                        // The control's Enabled state is not touched on a nonzero code; Fail alone
                        // is told, when it is set.
                        if (Fail != null) {
                            Fail(response.Data3);
                        }
                    }
                }
            }
        }

        #endregion








        #region 折扣券汇总报表查询


        /// <summary>
        /// 汇总面值
        /// </summary>
        public class GatherReportEnt {

            /// <summary>
            /// 批号
            /// </summary>
            public String SessionId { get; set; }
            /// <summary>
            /// 折扣券总额
            /// </summary>
            public long? TotalDiscount { get; set; }
            /// <summary>
            /// 总数量
            /// </summary>
            public long? TotalQTT { get; set; }
            /// <summary>
            /// 面值数量
            /// </summary>
            public long? QTT { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public String Remark { get; set; }
        }


        /// <summary>
        /// 折扣券汇总报表查询请求
        /// </summary>
        public static class GatherReportQueryRequest {
            static Logger logger = LoggerManager.GetLogger(typeof(GatherReportQueryRequest));
            /// <summary>
            /// 折扣券汇总消息类型
            /// </summary>
            public const string MESSAGE_TYPE = "1313";
            /// <summary>
            /// 批号
            /// </summary>
            public const string SESSION_ID = "1";
            /// <summary>
            /// 开始启用时间-开始
            /// </summary>
            public const string START_USE_TIME_BEGIN = "2";
            /// <summary>
            /// 开始启用时间-结束
            /// </summary>
            public const string START_USE_TIME_END = "3";
            /// <summary>
            /// 结束启用时间-开始
            /// </summary>
            public const string END_USE_TIME_BEGIN = "4";
            /// <summary>
            /// 结束启用时间-结束
            /// </summary>
            public const string END_USE_TIME_END = "5";
            /// <summary>
            /// 起始序号
            /// </summary>
            public const string START = "100";
            /// <summary>
            /// 请求行数
            /// </summary>
            public const string LIMIT = "101";

            /// <summary>
            /// 发送消息
            /// </summary>
            /// <param name="sessionId">批号</param>
            /// <param name="sStartTime">开始启用时间-开始</param>
            /// <param name="sEndTime">开始启用时间-结束</param>
            /// <param name="eStartTime">结束启用时间-开始</param>
            /// <param name="eEndTime">结束启用时间-结束</param>
            /// <param name="start">起始序号</param>
            /// <param name="limit">请求行数</param>
            /// <returns></returns>
            public static Message SendMessage(String sessionId, DateTime? sStartTime, DateTime? sEndTime, DateTime? eStartTime, DateTime? eEndTime, int start, int limit) {
                // The layout is identical to the 1311 summary request, differing only in message
                // type 1313: the same optional bounds widened to whole days and the same paging
                // codes 100 and 101.
                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
                DataRow row = message.NewRow();
                row.SetString(SESSION_ID, sessionId);
                if (sStartTime.HasValue) {
                    row.SetDate(START_USE_TIME_BEGIN, sStartTime.Value.Date);
                }
                if (sEndTime.HasValue) {
                    // For example, an upper bound at 08:00 on some day is sent as 23:59:59.999 of
                    // that day, so the bound covers the whole of that day.
                    row.SetDate(START_USE_TIME_END, sEndTime.Value.Date.AddDays(1).AddMilliseconds(-1));
                }
                if (eStartTime.HasValue) {
                    row.SetDate(END_USE_TIME_BEGIN, eStartTime.Value.Date);
                }
                if (eEndTime.HasValue) {
                    row.SetDate(END_USE_TIME_END, eEndTime.Value.Date.AddDays(1).AddMilliseconds(-1));
                }
                row.SetInt(START, start);
                row.SetInt(LIMIT, limit);

                logger.Debug("折扣券汇总信息报表查询请求：" + message.ToString());
                return message;
            }
        }

        /// <summary>
        /// 折扣券汇总报表查询转换
        /// </summary>
        public class GatherReportQueryConvert : MessageConverter {
            static Logger logger = LoggerManager.GetLogger(typeof(GatherReportQueryConvert));
            /// <summary>
            /// 起始序号
            /// </summary>
            public const string START = "100";
            /// <summary>
            /// 应答行数
            /// </summary>
            public const string LIMIT = "101";
            /// <summary>
            /// 总记录数
            /// </summary>
            public const string TOTAL = "102";

            /// <summary>
            /// 列表
            /// </summary>
            public const string LIST = "1";
            /// <summary>
            /// 批号
            /// </summary>
            public const string SESSION_ID = "1";
            /// <summary>
            /// 折扣券总额
            /// </summary>
            public const string TOTAL_DISCOUNT = "2";
            /// <summary>
            /// 总数量
            /// </summary>
            public const string TOTAL_QTT = "3";
            /// <summary>
            /// 面值数量
            /// </summary>
            public const string QTT = "4";
            /// <summary>
            /// 备注
            /// </summary>
            public const string REMARK = "5";


            /// <summary>
            /// 转换
            /// </summary>
            /// <param name="message">AFIS通用消息</param>
            /// <returns></returns>
            Object MessageConverter.Convert(Message message) {
                // Converts the summary report reply with the shared page layout; each group row
                // yields one GatherReportEnt.
                logger.Debug("查询折扣券汇总信息报表响应：" + message.ToString());
                if (message.Count > 0) {
                    DataRow tRow = message[0];
                    int start = tRow.GetInt(START);
                    int limit = tRow.GetInt(LIMIT);
                    int total = tRow.GetInt(TOTAL);
                    DataGroup dGroup = tRow.GetGroup(LIST);
                    List<GatherReportEnt> ents = new List<GatherReportEnt>(dGroup.Count);
                    foreach (DataRow dRow in dGroup) {
                        GatherReportEnt discount = new GatherReportEnt();
                        // SessionId and Remark are copied as strings, and the total amount, total
                        // quantity and per-face-value quantity are read with GetLong into nullable
                        // longs.
                        discount.SessionId = dRow.GetString(SESSION_ID);
                        if (!string.IsNullOrEmpty(TOTAL_DISCOUNT)) {
                            discount.TotalDiscount = dRow.GetLong(TOTAL_DISCOUNT);
                        }
                        if (!string.IsNullOrEmpty(TOTAL_QTT)) {
                            discount.TotalQTT = dRow.GetLong(TOTAL_QTT);
                        }
                        if (!string.IsNullOrEmpty(QTT)) {
                            discount.QTT = dRow.GetLong(QTT);
                        }
                        if (!string.IsNullOrEmpty(TOTAL_QTT)) {
                            discount.TotalQTT = dRow.GetLong(TOTAL_QTT);
                        }
                        discount.Remark = dRow.GetString(REMARK);
                        ents.Add(discount);
                    }
                    // Returned as PageResult<GatherReportEnt>, the exact type
                    // GatherReportQueryResponse casts Data1 to.
                    return new PageResult<GatherReportEnt>(start, limit, total, ents);
                }
                return null;
            }
        }


        /// <summary>
        /// 折扣券汇总报表查询响应
        /// </summary>
        public class GatherReportQueryResponse {
            /// <summary>
            /// DORVITECControl
            /// </summary>
            private Controls.DORVITECControl Control {
                get;
                set;
            }
            /// <summary>
            /// 构造实例
            /// </summary>
            /// <param name="control">DORVITECControl</param>
            public GatherReportQueryResponse(Controls.DORVITECControl control) {
                Control = control;
            }

            private object initLoack = new object();
            /// <summary>
            /// 成功事件
            /// </summary>
            public Action<PageResult<GatherReportEnt>> Success {
                get;
                set;
            }
            /// <summary>
            /// 导出事件
            /// </summary>
            public Action<PageResult<GatherReportEnt>> Export {
                get;
                set;
            }
            /// <summary>
            /// 失败事件
            /// </summary>
            public Action<int> Fail {
                get;
                set;
            }

            /// <summary>
            /// 客户端响应消息
            /// </summary>
            /// <param name="sender">消息事件</param>
            /// <param name="arges">事件参数</param>
            public void Response(object sender, EventArgs arges) {
                DataEventArgs<object, long, int> response = arges as DataEventArgs<object, long, int>;
                // Unlike the text comparison in the other query responses, the stored value is
                // parsed to an int. A null value becomes "0" and so 0, which selects Success. Text
                // that int.Parse cannot read throws FormatException before RemoveSequence runs, so
                // the key is not removed. Text such as " 1" or "01" parses to 1 and selects Export
                // here, where the string comparison would have rejected it.
                int sequenceValue = int.Parse(Control.GetSequence(response.Data2) == null ? "0" : Control.GetSequence(response.Data2).ToString());
                if (Control.RemoveSequence(response.Data2)) {
                    if (response.Data3 == 0) {
                        lock (initLoack) {
                            Control.BeginInvoke(new Action<object>(o => {
                                Control.Enabled = true;
                            }), Control);
                        }
                        PageResult<GatherReportEnt> result = null;
                        if (response.Data1 != null) {
                            result = response.Data1 as PageResult<GatherReportEnt>;
                        }
                        // For example, a stored value of 1 with an Export handler set posts
                        // Export(result) through BeginInvoke. With no Export handler set, nothing
                        // further runs for this reply, since Success sits in the other branch.
                        if (sequenceValue == 1) {
                            if (Export != null) {
                                Control.BeginInvoke(new Action<object>(o => {
                                    Export(result);
                                }), Control);
                                return;
                            }
                        } else {
                            if (Success != null) {
                                Success(result);
                            }
                        }
                    } else {
                        if (Fail != null) {
                            Fail(response.Data3);
                        }
                    }
                }
            }
        }

        #endregion



        #region 折扣券明细报表查询


        /// <summary>
        /// 明细面值
        /// </summary>
        public class DetailReportEnt {

            /// <summary>
            /// 用户ID
            /// </summary>
            public String MemberId { get; set; }
            /// <summary>
            /// 抵消金额
            /// </summary>
            public long? DiscountAMT { get; set; }
            /// <summary>
            /// 类别
            /// </summary>
            public long? Discount { get; set; }
            /// <summary>
            /// 使用时间
            /// </summary>
            public DateTime? UseTime { get; set; }
            /// <summary>
            /// CDKEY
            /// </summary>
            public String CDKey { get; set; }
            /// <summary>
            /// 启用时间
            /// </summary>
            public DateTime StartUseTime { get; set; }
            /// <summary>
            /// 过期时间
            /// </summary>
            public DateTime EndUseTime { get; set; }
            /// <summary>
            /// 有效天数
            /// </summary>
            public long EffectiveDays { get; set; }
        }


        /// <summary>
        /// 折扣券明细报表查询请求
        /// </summary>
        public static class DetailReportQueryRequest {
            static Logger logger = LoggerManager.GetLogger(typeof(DetailReportQueryRequest));
            /// <summary>
            /// 折扣券明细报表消息类型
            /// </summary>
            public const string MESSAGE_TYPE = "1314";
            /// <summary>
            /// 批号
            /// </summary>
            public const string SESSION_ID = "1";

            /// <summary>
            /// 起始序号
            /// </summary>
            public const string START = "100";
            /// <summary>
            /// 请求行数
            /// </summary>
            public const string LIMIT = "101";

            /// <summary>
            /// 发送消息
            /// </summary>
            /// <param name="sessionId">批号</param>
            /// <param name="start">起始序号</param>
            /// <param name="limit">请求行数</param>
            /// <returns></returns>
            public static Message SendMessage(String sessionId, int start, int limit) {
                // Builds, logs and returns a 1314 detail report query without sending it. Like the
                // 1312 detail query, it carries only the batch number and the paging values.
                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
                DataRow row = message.NewRow();
                row.SetString(SESSION_ID, sessionId);
                row.SetInt(START, start);
                row.SetInt(LIMIT, limit);

                logger.Debug("折扣券明细信息报表查询请求：" + message.ToString());
                return message;
            }
        }


        /// <summary>
        /// 折扣券明细报表查询转换
        /// </summary>
        public class DetailReportQueryConvert : MessageConverter {
            static Logger logger = LoggerManager.GetLogger(typeof(DetailReportQueryConvert));
            /// <summary>
            /// 起始序号
            /// </summary>
            public const string START = "100";
            /// <summary>
            /// 应答行数
            /// </summary>
            public const string LIMIT = "101";
            /// <summary>
            /// 总行数
            /// </summary>
            public const string TOTAL = "102";

            /// <summary>
            /// 列表
            /// </summary>
            public const string LIST = "1";
            /// <summary>
            /// 用户ID
            /// </summary>
            public const string MEMBER_ID = "1";
            /// <summary>
            /// 抵消金额
            /// </summary>
            public const string DISCOUNT_AMT = "2";
            /// <summary>
            /// 类别
            /// </summary>
            public const string DISCOUNT = "3";
            /// <summary>
            /// 使用时间
            /// </summary>
            public const string USE_TIME = "4";
            /// <summary>
            /// CDKEY
            /// </summary>
            public const string CD_KEY = "5";
            /// <summary>
            /// 启用时间
            /// </summary>
            public const string START_USE_TIME = "6";
            /// <summary>
            /// 过期时间
            /// </summary>
            public const string END_USE_TIME = "7";
            /// <summary>
            /// 有效天数
            /// </summary>
            public const string EFFECTIVE_DAYS = "8";
            /// <summary>
            /// 转换
            /// </summary>
            /// <param name="message">AFIS通用消息</param>
            /// <returns></returns>
            Object MessageConverter.Convert(Message message) {
                // Converts the detail report reply with the shared page layout. The row codes run
                // 1 to 8 in a different order from the 1312 detail reply: DISCOUNT is code 3 here
                // but code 1 there, and MEMBER_ID is 1 here but 5 there.
                logger.Debug("查询折扣券明细信息报表响应：" + message.ToString());
                if (message.Count > 0) {
                    DataRow tRow = message[0];
                    int start = tRow.GetInt(START);
                    int limit = tRow.GetInt(LIMIT);
                    int total = tRow.GetInt(TOTAL);
                    DataGroup dGroup = tRow.GetGroup(LIST);
                    List<DetailReportEnt> ents = new List<DetailReportEnt>(dGroup.Count);
                    foreach (DataRow dRow in dGroup) {
                        DetailReportEnt discount = new DetailReportEnt();
                        discount.MemberId = dRow.GetString(MEMBER_ID);
                        // The offset amount, face value and use time are optional, each read only
                        // when its string form is non-empty, so a blank value leaves the nullable
                        // property null.
                        if (!string.IsNullOrEmpty(dRow.GetString(DISCOUNT_AMT))) {
                            discount.DiscountAMT = dRow.GetLong(DISCOUNT_AMT);
                        }
                        if (!string.IsNullOrEmpty(dRow.GetString(DISCOUNT))) {
                            discount.Discount = dRow.GetLong(DISCOUNT);
                        }
                        if (!string.IsNullOrEmpty(dRow.GetString(USE_TIME))) {
                            discount.UseTime = dRow.GetDate(USE_TIME);
                        }
                        discount.CDKey = dRow.GetString(CD_KEY);

                        // The start-use time, end-use time and valid days are read unconditionally
                        // into non-nullable properties, so none of them can stay null in the
                        // entity; whatever GetDate and GetLong return for a row is stored
                        // unchanged.
                        discount.StartUseTime = dRow.GetDate(START_USE_TIME);
                        discount.EndUseTime = dRow.GetDate(END_USE_TIME);

                        discount.EffectiveDays = dRow.GetLong(EFFECTIVE_DAYS);

                        ents.Add(discount);
                    }
                    // DetailReportQueryResponse casts Data1 to exactly this type,
                    // PageResult<DetailReportEnt>.
                    return new PageResult<DetailReportEnt>(start, limit, total, ents);
                }
                return null;
            }
        }


        /// <summary>
        /// 折扣券明细报表查询响应
        /// </summary>
        public class DetailReportQueryResponse {
            /// <summary>
            /// DORVITECControl
            /// </summary>
            private Controls.DORVITECControl Control {
                get;
                set;
            }
            /// <summary>
            /// 构造实例
            /// </summary>
            /// <param name="control">DORVITECControl</param>
            public DetailReportQueryResponse(Controls.DORVITECControl control) {
                Control = control;
            }

            private object initLoack = new object();
            /// <summary>
            /// 导出事件
            /// </summary>
            public Action<PageResult<DetailReportEnt>> Export {
                get;
                set;
            }
            /// <summary>
            /// 成功事件
            /// </summary>
            public Action<PageResult<DetailReportEnt>> Success {
                get;
                set;
            }
            /// <summary>
            /// 失败事件
            /// </summary>
            public Action<int> Fail {
                get;
                set;
            }

            /// <summary>
            /// 客户端响应消息
            /// </summary>
            /// <param name="sender">消息事件</param>
            /// <param name="arges">事件参数</param>
            public void Response(object sender, EventArgs arges) {
                DataEventArgs<object, long, int> response = arges as DataEventArgs<object, long, int>;
                // This uses the same integer parse as GatherReportQueryResponse: null maps to 0
                // and the Success branch, a parsed 1 selects Export, and unparsable text throws
                // FormatException before RemoveSequence runs.
                int sequenceValue = int.Parse(Control.GetSequence(response.Data2) == null ? "0" : Control.GetSequence(response.Data2).ToString());
                if (Control.RemoveSequence(response.Data2)) {
                    if (response.Data3 == 0) {
                        // The lock is held only while the re-enable is queued, not while the
                        // handlers run below.
                        lock (initLoack) {
                            Control.BeginInvoke(new Action<object>(o => {
                                Control.Enabled = true;
                            }), Control);
                        }
                        PageResult<DetailReportEnt> result = null;
                        if (response.Data1 != null) {
                            result = response.Data1 as PageResult<DetailReportEnt>;
                        }
                        if (sequenceValue == 1) {
                            if (Export != null) {
                                Control.BeginInvoke(new Action<object>(o => {
                                    Export(result);
                                }), Control);
                                return;
                            }
                        } else {
                            if (Success != null) {
                                Success(result);
                            }
                        }
                    } else {
                        // Fail receives Data3 unchanged, so its argument is whatever nonzero
                        // result code the reply carried.
                        if (Fail != null) {
                            Fail(response.Data3);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
