/*
 * Builds the blacklist scheme query (type 1304) and save (type 1305) request messages for the
 * active market, parses their replies, and sends results to callbacks. A caller gets a message
 * from QueryRequest or SaveRequest. The reply then goes through QueryConvert or SaveConvert, and
 * the matching response object's Response handler gets event args that carry the converted object,
 * a sequence number and a result code. When a control is set, the handler re-enables it on its UI
 * thread before calling Success or Fail. Request and reply use the same keys: "1" for the list
 * group, with "2" for Type and "3" for IsCheck in each row.
 */
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;
using JALRITIA.Utils;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class BlackRosterConfig
    {
        /// <summary>
        /// One blacklist scheme row, holding its two fields as the raw strings read from or written
        /// to the message.
        /// </summary>
        public class BlackRosterConfigEnt
        {
            /// <summary>
            /// 错误类型（111失败/222超时/333成功）
            /// </summary>
            public string Type { get; set; }

            /// <summary>
            /// 录入是否校验（1校验/0不校验）
            /// </summary>
            public string IsCheck { get; set; }

        }

        /// <summary>
        /// 黑名单方案查询功能请求
        /// </summary>
        public static class QueryRequest
        {
            /// <summary>
            /// 黑白名单方案配置查询请求
            /// </summary>
            public const string MESSAGE_TYPE = "1304";

            public static Logs.Logger logger = Logs.LoggerManager.GetLogger(typeof(QueryRequest));

            /// <summary>
            /// Only builds and logs the message and returns it; the caller has to send it. It has
            /// no body rows, so it carries just the type and the active market id.
            /// </summary>
            public static JALRITIA.Net.Message SendMessage()
            {
                JALRITIA.Net.Message req = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);

                logger.Debug("黑名单方案查询请求：" + req);

                return req;
            }
        }

        /// <summary>
        /// 黑名单方案查询功能响应 MessageConverter
        /// </summary>
        public class QueryConvert : MessageConverter
        {
            /// <summary>
            /// 列表
            /// </summary>
            public const string LIST = "1";
            /// <summary>
            /// 错误类型 111失败/222超时/333成功
            /// </summary>
            public const string TYPE = "2";
            /// <summary>
            /// 录入是否校验 1校验/0不校验
            /// </summary>
            public const string IS_CHECK = "3";

            public Logs.Logger logger = Logs.LoggerManager.GetLogger(typeof(QueryConvert));

            /// <summary>
            /// Reads only the first row of the reply and expects the entries in its group "1". For
            /// example, a first row whose group holds two rows gives a two-item list. A reply with
            /// no rows, a missing group or an empty group gives null rather than an empty list.
            /// </summary>
            object MessageConverter.Convert(Net.Message message)
            {
                logger.Debug("黑名单方案查询响应：" + message);
                if (message.Count > 0)
                {

                    //解包
                    DataRow drsp = message[0];

                    DataGroup gsp = drsp.GetGroup(LIST);

                    if (gsp != null && gsp.Count > 0)
                    {
                        List<BlackRosterConfigEnt> blackRosterConfigList = new List<BlackRosterConfigEnt>();
                        // Each group row becomes one entry, in reply order; fields absent from a
                        // row are set to whatever GetString returns for a missing key.
                        foreach (DataRow rec in gsp)
                        {
                            BlackRosterConfigEnt blackRosterConfig = new BlackRosterConfigEnt();

                            blackRosterConfig.Type = rec.GetString(TYPE);//错误类型 111失败/222超时/333成功
                            blackRosterConfig.IsCheck = rec.GetString(IS_CHECK);//录入是否校验 1校验/0不校验

                            blackRosterConfigList.Add(blackRosterConfig);
                        }

                        return blackRosterConfigList;
                    }
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// 黑名单方案查询功能响应
        /// </summary>
        public class QueryResponse
        {
            /// <summary>
            /// Only this constructor sets Control; Success and Fail stay unset.
            /// </summary>
            public QueryResponse(DORVITECControl control)
            {
                Control = control;
            }

            /// <summary>
            /// Control stays unset here, so Response passes every reply to Success or Fail
            /// without a sequence check.
            /// </summary>
            public QueryResponse(Action<List<BlackRosterConfigEnt>> success, Action<int> fail)
            {
                Success = success;
                Fail = fail;
            }

            public Action<List<BlackRosterConfigEnt>> Success { get; set; }
            public Action<int> Fail { get; set; }
            private DORVITECControl Control { get; set; }

            /// <summary>
            /// This lock is per instance, so it orders the BeginInvoke posts made by one response
            /// object only.
            /// </summary>
            private object initLocker = new object();

            public void Response(object sender, EventArgs ea)
            {
                // Data1 is the converted reply, Data2 the request sequence number and Data3 the
                // result code.
                DataEventArgs<object, long, int> rea = ea as DataEventArgs<object, long, int>;
                // When a control is set, only a reply whose sequence it still holds is handled; a
                // reply already removed, or one not sent from this control, is ignored and calls
                // neither Success nor Fail.
                if (Control == null || Control.RemoveSequence(rea.Data2))
                {
                    if (Control != null)
                    lock (initLocker)
                    {
                        // BeginInvoke queues the re-enable on the control's own thread and returns
                        // at once, so Success or Fail may run before the control is enabled again.
                        Control.BeginInvoke(new Action<object>(o =>
                        {
                            Control.Enabled = true;
                        }), Control);
                    }
                    // A code of 0 means success; any other code, such as 5, goes to Fail(5) and
                    // the converted object is dropped.
                    if (rea.Data3 == 0)
                    {
                        // If the converter returned null (no rows or an empty list group) or
                        // another type, Success gets null. Handlers must allow for that.
                        List<BlackRosterConfigEnt> configs = rea.Data1 == null ? null : rea.Data1 as List<BlackRosterConfigEnt>;

                        if (Success != null)
                        {
                            Success(configs);
                        }
                    }
                    else
                    {
                        if (Fail != null)
                        {
                            Fail(rea.Data3);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 黑名单方案保存功能请求
        /// </summary>
        public static class SaveRequest
        {
            /// <summary>
            /// 黑白名单方案配置保存请求
            /// </summary>
            public const string MESSAGE_TYPE = "1305";
            /// <summary>
            /// 列表
            /// </summary>
            public const string LIST = "1";
            /// <summary>
            /// 错误类型 111失败/222超时/333成功
            /// </summary>
            public const string TYPE = "2";
            /// <summary>
            /// 录入是否校验 1校验/0不校验
            /// </summary>
            public const string IS_CHECK = "3";

            public static Logs.Logger logger = Logs.LoggerManager.GetLogger(typeof(SaveRequest));

            /// <summary>
            /// Adds a body row only when configs has at least one entry. With null or an empty
            /// list, the request carries just the type and market id.
            /// </summary>
            public static JALRITIA.Net.Message SendMessage(List<BlackRosterConfigEnt> configs)
            {
                JALRITIA.Net.Message req = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);

                //组包
                if (configs != null && configs.Count > 0)
                {
                    // The row comes from req.NewRow(), so it belongs to req; the group built below
                    // is attached to it under key "1".
                    DataRow drq = req.NewRow();

                    DataGroup gsp = new DataGroup();
                    // Writes Type and IsCheck as they stand, with no check of the documented
                    // values (111/222/333 and 1/0).
                    foreach (BlackRosterConfigEnt entity in configs)
                    {
                        DataRow r = new DataRow();
                        r.SetString(TYPE, entity.Type);
                        r.SetString(IS_CHECK, entity.IsCheck);

                        gsp.Add(r);
                    }
                    drq.SetGroup(LIST, gsp);
                }
                logger.Debug("黑名单方案保存请求：" + req.ToString());

                return req;
            }
        }

        /// <summary>
        /// 黑名单方案保存功能响应 MessageConverter
        /// </summary>
        public class SaveConvert : MessageConverter
        {
            private Logs.Logger logger = Logs.LoggerManager.GetLogger(typeof(SaveConvert));

            /// <summary>
            /// Logs the reply and returns null for every message, so a save reply gives its success
            /// callback no data.
            /// </summary>
            object MessageConverter.Convert(Net.Message message)
            {
                logger.Debug("黑名单方案保存响应：" + message);

                return null;
            }
        }

        /// <summary>
        /// 黑名单方案保存功能响应
        /// </summary>
        public class SaveResponse
        {
            /// <summary>
            /// Leaves Success and Fail unset; Response still checks the sequence and re-enables the
            /// control, but it then calls nothing.
            /// </summary>
            public SaveResponse(DORVITECControl control)
            {
                Control = control;
            }

            public SaveResponse(DORVITECControl control, Action<object> success, Action<int> fail)
            {
                this.Control = control;
                Success = success;
                Fail = fail;
            }

            public Action<object> Success { get; set; }
            public Action<int> Fail { get; set; }
            /// <summary>
            /// Both constructors take a control, and Response uses it directly for the sequence
            /// check and the re-enable.
            /// </summary>
            private DORVITECControl Control { get; set; }

            private object initLocker = new object();


            /// <summary>
            /// Handles a reply only when RemoveSequence accepts its sequence number. A reply whose
            /// sequence is already gone, such as a second delivery, calls neither Success nor Fail.
            /// </summary>
            public void Response(object sender, EventArgs ea)
            {
                DataEventArgs<object, long, int> rea = ea as DataEventArgs<object, long, int>;
                if (Control.RemoveSequence(rea.Data2))
                {
                    lock (initLocker)
                    {
                        Control.BeginInvoke(new Action<object>(o =>
                        {
                            Control.Enabled = true;
                        }), Control);
                    }
                    // Same result-code rule as the query handler: 0 calls Success with the
                    // converted object, and any other code is passed to Fail.
                    if (rea.Data3 == 0)
                    {
                        if (Success != null)
                        {
                            Success(rea.Data1);
                        }
                    }
                    else
                    {
                        if (Fail != null)
                        {
                            Fail(rea.Data3);
                        }
                    }
                }
            }
        }
    }
}
