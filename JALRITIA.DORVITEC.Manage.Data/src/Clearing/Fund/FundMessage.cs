/*
 * Builds a paged query for withdrawal (出金) messages and turns the reply into a page of MessageEnt
 * records. QueryRequest puts the start row and row limit into a single request row. QueryConvert
 * reads the same start and limit tags back from the reply's first row, along with the total count
 * and a list group, and wraps the entries in a PageResult. QueryResponse is an event handler: it
 * checks the reply's sequence number against a DORVITECControl, then passes the PageResult to
 * Success when the result code is zero, or passes the code to Fail otherwise.
 */
using System;
using System.Collections.Generic;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Fund
{
    public class FundMessage
    {
        /// <summary>
        /// One withdrawal entry. Amount, Operator and OperatorTime stay null when the reply leaves
        /// their fields empty.
        /// </summary>
        public class MessageEnt
        {
            /// <summary>
            /// 会员代码
            /// </summary>
            public string MemberId { set; get; }

            /// <summary>
            /// 出金金额
            /// </summary>
            public long? Amount { set; get; }

            /// <summary>
            /// 操作者
            /// </summary>
            public long? Operator { set; get; }

            /// <summary>
            /// 操作时间
            /// </summary>
            public DateTime? OperatorTime { set; get; }
        }

        /// <summary>
        /// Builds and returns the request message; nothing in this class transmits it.
        /// </summary>
        public static class QueryRequest
        {
            public const string MESSAGE_TYPE = "478";

            /// <summary>
            /// These are the same tag values that QueryConvert reads start and limit from in the
            /// reply.
            /// </summary>
            public const string START = "100";
            public const string LIMIT = "101";

            /// <summary>
            /// Adds one row to a request for the active market and writes both paging values as
            /// ints, for example start 0 and limit 20.
            /// </summary>
            public static Message SendMessage(int start, int limit)
            {
                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
                DataRow row = message.NewRow();
                row.SetInt(START, start);
                row.SetInt(LIMIT, limit);
                logger.Debug("出金消息请求：" + message);
                return message;
            }
            /// <summary>
            /// The static initializer runs before SendMessage first reads the logger, so the logger
            /// is set by the time it is used.
            /// </summary>
            static Logger logger = LoggerManager.GetLogger(typeof(QueryRequest));
        }

        /// <summary>
        /// 查询转换
        /// </summary>
        public class QueryConvert : MessageConverter
        {
            /// <summary>
            /// 起始行数
            /// </summary>
            public const string START = "100";

            /// <summary>
            /// 请求行数
            /// </summary>
            public const string LIMIT = "101";

            /// <summary>
            /// 记录总数
            /// </summary>
            public const string TOTAL_SIZE = "102";

            /// <summary>
            /// 消息列表
            /// </summary>
            public const string LIST = "1";

            /// <summary>
            /// 会员代码
            /// </summary>
            public const string MEMBER_ID = "1";

            /// <summary>
            /// 出金金额
            /// </summary>
            public const string AMOUNT = "2";

            /// <summary>
            /// 操作时间
            /// </summary>
            public const string OPERATOR_TIME = "3";

            /// <summary>
            /// 操作人
            /// </summary>
            public const string OPERATOR = "4";

            static Logger logger = LoggerManager.GetLogger(typeof(QueryConvert));

            /// <summary>
            /// Implemented explicitly, so it is reachable only through a MessageConverter
            /// reference. Returns null when the reply has no rows or its list group is missing or
            /// empty, so callers see null rather than an empty page.
            /// </summary>
            object MessageConverter.Convert(Message message)
            {
                logger.Debug("出金消息响应：" + message);
                if (message.Count > 0)
                {
                    // Only the first row is read; it holds the paging values and the list of
                    // entries.
                    DataRow dataRow = message[0];
                    DataGroup list = dataRow.GetGroup(LIST);
                    if (list != null && list.Count > 0)
                    {
                        // The paging values are passed unchanged into the PageResult.
                        int start = dataRow.GetInt(START);
                        int limit = dataRow.GetInt(LIMIT);
                        int totalSize = dataRow.GetInt(TOTAL_SIZE);
                        // Sized to the group count so that a full page needs no growth.
                        IList<MessageEnt> data = new List<MessageEnt>(list.Count);
                        // An exception while reading any entry ends the loop with no log. The
                        // PageResult is still built from the entries added before it.
                        try
                        {
                            foreach (DataRow dr in list)
                            {
                                MessageEnt ent = new MessageEnt();
                                ent.MemberId = dr.GetString(MEMBER_ID);
                                // Each numeric or date field is parsed only when its string form
                                // is non-empty, so an absent value leaves the nullable property
                                // null.
                                if (!string.IsNullOrEmpty(dr.GetString(AMOUNT)))
                                {
                                    ent.Amount = dr.GetLong(AMOUNT);
                                }
                                if (!string.IsNullOrEmpty(dr.GetString(OPERATOR)))
                                {
                                    ent.Operator = dr.GetLong(OPERATOR);
                                }
                                if (!string.IsNullOrEmpty(dr.GetString(OPERATOR_TIME)))
                                {
                                    ent.OperatorTime = dr.GetDate(OPERATOR_TIME);
                                }
                                data.Add(ent);
                            }
                        }
                        catch (Exception)
                        {
                        }
                        return new PageResult<MessageEnt>(start, limit, totalSize, data);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Routes a reply event to the Success and Fail callbacks set by the caller. The control
        /// supplies the sequence check and is re-enabled when a reply succeeds.
        /// </summary>
        public class QueryResponse
        {
            /// <summary>
            /// Per-instance lock, held only while the re-enable action is queued.
            /// </summary>
            object initLoack = new object();

            DORVITECControl Control { set; get; }
            public QueryResponse(DORVITECControl control)
            {
                this.Control = control;
            }

            public Action<PageResult<MessageEnt>> Success { set; get; }
            public Action<int> Fail { set; get; }

            /// <summary>
            /// Expects arges to carry the converted result in Data1, the sequence number in Data2
            /// and the result code in Data3.
            /// </summary>
            public void Response(object sender, EventArgs arges)
            {
                DataEventArgs<object, long, int> data = arges as DataEventArgs<object, long, int>;
                // Replies for which RemoveSequence returns false are ignored and trigger no
                // callback.
                if (this.Control.RemoveSequence(data.Data2))
                {
                    if (data.Data3 == 0)
                    {
                        lock (initLoack)
                        {
                            // Enabled is set through the control's BeginInvoke rather than
                            // directly. Success below is called directly on the thread that raised
                            // the event.
                            this.Control.BeginInvoke(new Action<object>((o) =>
                            {
                                Control.Enabled = true;
                            }), Control);
                        }
                        if (this.Success != null)
                        {
                            // first stays null when Data1 is null or is not a
                            // PageResult<MessageEnt>, for example when QueryConvert returned null
                            // for an empty list. Success still receives that null.
                            PageResult<MessageEnt> first = null;
                            if (data.Data1 != null)
                            {
                                first = data.Data1 as PageResult<MessageEnt>;
                            }
                            
                            this.Success(first);
                        }
                    }
                    else if (this.Fail != null)
                    {
                        // Fail receives the non-zero result code as is.
                        this.Fail(data.Data3);
                    }

                }
            }
        }
    }
}
