/*
 * Builds query, save and delete requests for blacklist entries and handles their replies, with one
 * Request, Convert and Response class per operation. Each Request creates a Message for the active
 * market with its own type code ("1302" query, "1301" save, "1303" delete). Each Convert turns a
 * reply into a value: a PageResult for query and null for save and delete. Each Response is an
 * event handler that acts only when its DORVITECControl removes the reply's sequence number; it
 * then re-enables the control and calls Success, Report, Import or Fail. BlackRosterEnt carries
 * entry fields in both directions.
 */
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.Utils;
using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class BlackRoster
    {
        public class BlackRosterEnt
        {
            public string Index { get; set; }
            public string ID { get; set; }
            public string Type { get; set; }
            public string Content { get; set; }
            public string Operator { get; set; }
            public DateTime? OperatorTime { get; set; }
        }
        public static class QueryRequest
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(BlackRoster.QueryRequest));

            /// <summary>
            /// Request keys here differ from the reply keys in QueryConvert: type and content go
            /// out as "1" and "2" but come back as "2" and "3".
            /// </summary>
            public const string MESSAGE_TYPE = "1302";
            //条目类型
            public const string TYPE = "1";
            //条目值
            public const string CONTENT = "2";
            //起始位置（默认0）
            public const string START = "100";
            //请求条数(0标识全量)
            public const string LIMIT = "101";

            /// <summary>
            /// blackRoster is read without a null check, so a caller must pass an instance; leaving
            /// Type and Content empty sends a query with paging only.
            /// </summary>
            public static Message SendMessage(BlackRosterEnt blackRoster, int start, int limit)
            {
                Message reqMsg = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
                DataRow reqDataRow = reqMsg.NewRow();
                if (!string.IsNullOrEmpty(blackRoster.Type))
                {
                    reqDataRow.SetString(TYPE, blackRoster.Type);
                }
                if (!string.IsNullOrEmpty(blackRoster.Content))
                {
                    reqDataRow.SetString(CONTENT, blackRoster.Content);
                }
                reqDataRow.SetInt(START, start);
                reqDataRow.SetInt(LIMIT, limit);
                logger.Debug("黑名单信息查询请求：" + reqMsg.ToString());
                return reqMsg;
            }
        }
        public class QueryConvert : MessageConverter
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(BlackRoster.QueryConvert));

            /// <summary>
            /// Reply paging sits under "100" to "102" on the first row. LIST can share key "1" with
            /// ID because ID is read from the child rows of that group.
            /// </summary>
            const string START = "100";
            const string LIMIT = "101";
            const string TOTAL_SIZE = "102";
            const string LIST = "1";
            //黑名单ID
            const string ID = "1";
            //条目类型
            const string TYPE = "2";
            //条目值
            const string CONTENT = "3";
            // 操作人
            const string OPERATOR = "4";
            // 操作时间
            const string OPERATOR_TIME = "5";

            /// <summary>
            /// Reachable only through a MessageConverter reference. Only the first row is read, and
            /// null comes back when the message has no rows or the list group is missing or empty,
            /// so an empty search yields null instead of a zero-total page.
            /// </summary>
            object MessageConverter.Convert(Message message)
            {
                logger.Debug("黑名单信息查询响应：" + message.ToString());
                if (message.Count > 0)
                {
                    DataRow dataRow = message[0];
                    DataGroup listGroup = dataRow.GetGroup(LIST);
                    if (listGroup != null && listGroup.Count > 0)
                    {
                        int start = dataRow.GetInt(START);
                        int limit = dataRow.GetInt(LIMIT);
                        int totalSize = dataRow.GetInt(TOTAL_SIZE);
                        var blackRosterList = new List<BlackRosterEnt>(listGroup.Count);
                        BlackRosterEnt blackRosterEnt;
                        foreach (DataRow record in listGroup)
                        {
                            blackRosterEnt = new BlackRosterEnt();
                            blackRosterEnt.ID = record.GetString(ID);
                            blackRosterEnt.Type = record.GetString(TYPE);
                            blackRosterEnt.Content = record.GetString(CONTENT);
                            blackRosterEnt.Operator = record.GetString(OPERATOR);
                            // OperatorTime stays null when the time text is empty; GetDate is
                            // called only when text is present.
                            if (!string.IsNullOrEmpty(record.GetString(OPERATOR_TIME)))
                            {
                                blackRosterEnt.OperatorTime = record.GetDate(OPERATOR_TIME);
                            }
                            blackRosterList.Add(blackRosterEnt);
                        }
                        return new PageResult<BlackRosterEnt>(start, limit, totalSize, blackRosterList);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Event handler for query replies that routes the page to Report or Success, depending on
        /// the value stored with the reply's sequence on Control.
        /// </summary>
        public class QueryResponse
        {
            DORVITECControl Control { get; set; }

            /// <summary>
            /// The lock is held only around the BeginInvoke call that queues the Enabled change,
            /// not while that change later runs.
            /// </summary>
            object initLoack = new object();

            public QueryResponse(DORVITECControl control)
            {
                Control = control;
            }

            /// <summary>
            /// Success is called directly inside Response, whereas Report is passed through
            /// Control.BeginInvoke.
            /// </summary>
            public Action<PageResult<BlackRosterEnt>> Success { get; set; }

            public Action<PageResult<BlackRosterEnt>> Report { get; set; }

            /// <summary>
            /// Receives the non-zero response code taken from Data3.
            /// </summary>
            public Action<int> Fail { get; set; }

            public void Response(object sender, EventArgs arges)
            {
                // Data2 is used as the sequence number and Data3 as the response code. Args of any
                // other type leave e null, and reading e.Data2 then throws.
                DataEventArgs<object, long, int> e = arges as DataEventArgs<object, long, int>;
                // The stored value is parsed as an int flag: null gives 0, a value whose text is
                // "1" picks Report, any other number picks Success, and text that is not a number
                // makes int.Parse throw. It is read before RemoveSequence runs.
                int isReport = int.Parse(Control.GetSequence(e.Data2) == null ? "0" : Control.GetSequence(e.Data2).ToString());
                // A reply whose sequence RemoveSequence does not accept is dropped: no callback
                // runs and the control is not re-enabled.
                if (Control.RemoveSequence(e.Data2))
                {
                    // Here the control is re-enabled only for code 0; on failure Fail runs and
                    // Enabled is left unchanged.
                    if (e.Data3 == 0)
                    {
                        lock (initLoack)
                        {
                            Control.BeginInvoke(new Action<object>(o =>
                            {
                                Control.Enabled = true;
                            }), Control);
                        }
                        PageResult<BlackRosterEnt> result = null;
                        if (e.Data1 != null)
                        {
                            // Data1 of any other type also gives null through the as-cast.
                            result = e.Data1 as PageResult<BlackRosterEnt>;
                        }
                        if (isReport == 1)
                        {
                            if (Report != null)
                            {
                                Control.BeginInvoke(new Action<object>(o =>
                                {
                                    Report(result);
                                }), Control);
                            }
                        }
                        else
                        {
                            if (Success != null)
                            {
                                Success(result);
                            }
                        }
                    }
                    else
                    {
                        if (Fail != null)
                        {
                            Fail(e.Data3);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds save requests. LIST and TYPE can both use key "1" because LIST sits on the top
        /// row and TYPE on each item row inside it.
        /// </summary>
        public static class SaveRequest
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(BlackRoster.SaveRequest));

            public const string MESSAGE_TYPE = "1301";
            //列表
            public const string LIST = "1";
            //条目类型
            public const string TYPE = "1";
            //条目值
            public const string CONTENT = "2";

            /// <summary>
            /// A LIST group is always attached, and it is empty when the list is null or empty.
            /// Type and Content are set even when empty, unlike in the query request, and a null
            /// element in the list throws.
            /// </summary>
            public static Message SendMessage(List<BlackRosterEnt> blackRosterList)
            {
                Message reqMsg = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
                DataRow reqDataRow = reqMsg.NewRow();
                DataGroup blackRosterListGroup = new DataGroup();
                if (blackRosterList != null && blackRosterList.Count > 0)
                {
                    DataRow blackRosterDataRow;
                    foreach (BlackRosterEnt blackRoster in blackRosterList)
                    {
                        blackRosterDataRow = new DataRow();
                        blackRosterDataRow.SetString(TYPE, blackRoster.Type);
                        blackRosterDataRow.SetString(CONTENT, blackRoster.Content);
                        blackRosterListGroup.Add(blackRosterDataRow);
                    }
                }
                reqDataRow.SetGroup(LIST, blackRosterListGroup);
                logger.Debug("保存黑名单信息请求：" + reqMsg.ToString());
                return reqMsg;
            }

            /// <summary>
            /// Wraps a single entry so it goes through the same list path.
            /// </summary>
            public static Message SendMessage(BlackRosterEnt blackRoster)
            {
                return SendMessage(new List<BlackRosterEnt>() { blackRoster });
            }
        }
        public class SaveConvert : MessageConverter
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(BlackRoster.SaveConvert));

            /// <summary>
            /// The save reply body is not read; only the log line is written and null is returned.
            /// </summary>
            object MessageConverter.Convert(Message message)
            {
                logger.Debug("保存黑名单信息响应：" + message.ToString());
                return null;
            }
        }

        /// <summary>
        /// Event handler for save replies: any non-null value stored with the sequence selects
        /// Import, and null selects Success.
        /// </summary>
        public class SaveResponse
        {
            DORVITECControl Control { get; set; }

            object initLock = new object();

            public SaveResponse(DORVITECControl control)
            {
                Control = control;
            }

            public Action<object> Import { get; set; }

            public Action<object> Success { get; set; }

            public Action<int> Fail { get; set; }

            public void Response(object sender, EventArgs args)
            {
                DataEventArgs<object, long, int> e = args as DataEventArgs<object, long, int>;
                object ObjectType = Control.GetSequence(e.Data2);
                if (Control.RemoveSequence(e.Data2))
                {
                    // Unlike the query and delete handlers, this one re-enables the control before
                    // the response code is checked, so it happens on failure too.
                    lock (initLock)
                    {
                        Control.BeginInvoke(new Action<object>(o =>
                        {
                            Control.Enabled = true;
                        }), Control);
                    }
                    if (e.Data3 == 0)
                    {
                        if (ObjectType != null)
                        {
                            if (Import != null)
                            {
                                Import(e.Data1);
                            }
                        }
                        else
                        {
                            if (Success != null)
                            {
                                Success(e.Data1);
                            }
                        }
                    }
                    else
                    {
                        if (Fail != null)
                        {
                            Fail(e.Data3);
                        }
                    }
                }
            }
        }

        public static class DeleteRequest
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(BlackRoster.DeleteRequest));

            /// <summary>
            /// ID "1" is read inside each item row, so it does not clash with LIST on the top row.
            /// </summary>
            public const string MESSAGE_TYPE = "1303";
            //列表
            public const string LIST = "1";
            //黑名单id
            public const string ID = "1";

            /// <summary>
            /// With a null or empty list no data row is added, so the message carries no LIST at
            /// all. Entries with an empty ID are skipped, and if all are skipped the row still
            /// carries an empty group.
            /// </summary>
            public static Message SendMessage(List<BlackRosterEnt> blackList)
            {
                Message reqMsg = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
                if (blackList != null && blackList.Count > 0)
                {
                    DataGroup blackListGroup = new DataGroup();
                    DataRow blackDataRow;
                    foreach (BlackRosterEnt blackRoster in blackList)
                    {
                        if (!string.IsNullOrEmpty(blackRoster.ID))
                        {
                            blackDataRow = new DataRow();
                            blackDataRow.SetString(ID, blackRoster.ID);
                            blackListGroup.Add(blackDataRow);
                        }
                    }
                    reqMsg.NewRow().SetGroup(LIST, blackListGroup);
                }
                logger.Debug("删除黑名单信息请求：" + reqMsg.ToString());
                return reqMsg;
            }
        }
        public class DeleteConvert : MessageConverter
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(BlackRoster.DeleteConvert));

            object MessageConverter.Convert(Message message)
            {
                logger.Debug("删除黑名单信息响应：" + message.ToString());
                return null;
            }
        }

        public class DeleteResponse
        {
            DORVITECControl Control { get; set; }

            object initLock = new object();

            public DeleteResponse(DORVITECControl control)
            {
                Control = control;
            }

            public Action<object> Success { get; set; }

            public Action<int> Fail { get; set; }

            /// <summary>
            /// No stored value is read here: the response code alone chooses Success or Fail, and
            /// the control is re-enabled only on code 0.
            /// </summary>
            public void Response(object sender, EventArgs args)
            {
                DataEventArgs<object, long, int> e = args as DataEventArgs<object, long, int>;
                if (Control.RemoveSequence(e.Data2))
                {
                    if (e.Data3 == 0)
                    {
                        lock (initLock)
                        {
                            Control.BeginInvoke(new Action<object>(o =>
                            {
                                Control.Enabled = true;
                            }), Control);
                        }
                        if (Success != null)
                        {
                            Success(e.Data1);
                        }
                    }
                    else
                    {
                        if (Fail != null)
                        {
                            Fail(e.Data3);
                        }
                    }
                }
            }
        }
    }
}
