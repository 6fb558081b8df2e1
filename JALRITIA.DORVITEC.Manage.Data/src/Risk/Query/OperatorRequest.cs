/*
 * Builds the requests that remove operators by id, list online operators and list operator login
 * history, and converts the replies. Each of OperatorRequest's three static builders creates a
 * message with a fixed code for the active market. It writes the optional text and date filters
 * only when they are given, always writes the paging pair, and returns the message. The query
 * converters read only the reply's first row, where the paging numbers sit under keys "1" to "3"
 * and the detail rows under group "4". They wrap each detail row in an info object whose
 * properties are set only by its constructor. OnlineOutResponse only logs the reply.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.DORVITEC.Manage.Base;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Query
{
    /// <summary>
    /// 操作员信息请求
    /// </summary>
    public class OperatorRequest
    {
        #region Logger
        public static Logs.Logger logger = Logs.LoggerManager.GetLogger(typeof(OperatorRequest));
        #endregion

        /// <summary>
        /// 操作员剔除请求
        /// </summary>
        public static Message OnlineMemberOut(params long[] ids)
        {
            // This two-argument overload passes no operator id, unlike the delivery contract
            // builders. The code "710" only marks the request kind.
            Message message = Packet.CreateRequestMessage("710", RuntimeValues.ActiveMarketId);

            // Writes one row per id, each holding the id under key "1". No ids gives a message
            // with no rows, and duplicate ids give duplicate rows. An explicit null array throws
            // NullReferenceException here.
            foreach (long id in ids)
            {
                DataRow dataRow = message.NewRow();
                dataRow.SetLong("1", id);
            }

            logger.Debug(message.ToString());

            return message;
        }

        /// <summary>
        /// 在线操作员查询
        /// </summary>
        /// <param name="loginAccount">登录账号</param>
        /// <param name="loginType">登录方式</param>
        /// <param name="loginIp">登录ip</param>
        /// <param name="curPosition">起始位置</param>
        /// <param name="perPage">分页信息</param>
        public static Message OnlineMemberQuery(string loginAccount, string loginType, string loginIp, int curPosition, int perPage)
        {
            // Each text filter is written only when it is non-empty, so null and "" both mean no
            // filter. Keys "1" to "3" follow the parameter order.
            Message message = Packet.CreateRequestMessage("699", RuntimeValues.ActiveMarketId);

            DataRow dataRow = message.NewRow();

            if (!string.IsNullOrEmpty(loginAccount))
                dataRow.SetString("1", loginAccount);

            if (!string.IsNullOrEmpty(loginType))
                dataRow.SetString("2", loginType);

            if (!string.IsNullOrEmpty(loginIp))
                dataRow.SetString("3", loginIp);

            // curPosition and perPage are always sent, under "4" and "5". The second SetInt is
            // called on the value the first one returns, so both go on the same row.
            dataRow.SetInt("4", curPosition).SetInt("5", perPage);

            logger.Debug(message.ToString());

            return message;
        }

        /// <summary>
        /// 历史操作员查询
        /// </summary>
        /// <param name="loginAccount">登录账号</param>
        /// <param name="loginType">登录方式</param>
        /// <param name="loginIp">登录ip</param>
        /// <param name="timeStart">起始日期</param>
        /// <param name="timeEnd">终止日期</param>
        /// <param name="curPosition">起始位置</param>
        /// <param name="perPage">分页信息</param>
        public static Message OfflineMemberQuery(string loginAccount, string loginType, string loginIp, DateTime? timeStart, DateTime? timeEnd, int curPosition, int perPage)
        {
            // Uses the same text filters under keys "1" to "3" as the online query. It adds an
            // optional date range under "4" and "5" and moves paging to "6" and "7".
            Message message = Packet.CreateRequestMessage("700", RuntimeValues.ActiveMarketId);

            DataRow dataRow = message.NewRow();

            if (!string.IsNullOrEmpty(loginAccount))
                dataRow.SetString("1", loginAccount);

            if (!string.IsNullOrEmpty(loginType))
                dataRow.SetString("2", loginType);

            if (!string.IsNullOrEmpty(loginIp))
                dataRow.SetString("3", loginIp);

            // Each bound is sent only when it has a value, so either end of the range can be left
            // open. No check that timeStart precedes timeEnd is made here.
            if (timeStart != null)
                dataRow.SetDate("4", timeStart.Value);

            if (timeEnd != null)
                dataRow.SetDate("5", timeEnd.Value);

            dataRow.SetInt("6", curPosition).SetInt("7", perPage);

            logger.Debug(message.ToString());

            return message;
        }
    }

    /// <summary>
    /// 操作员剔除响应
    /// </summary>
    public class OnlineOutResponse : MessageConverter
    {
        #region Logger
        public static Logs.Logger logger = Logs.LoggerManager.GetLogger(typeof(OnlineOutResponse));
        #endregion

        /// <summary>
        /// Logs the reply and always returns null, whatever the response code. Callers therefore
        /// get neither a result nor an error signal from it.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            return null;
        }
    }

    public class OnlineQueryResponse : MessageConverter
    {
        #region Logger
        public static Logs.Logger logger = Logs.LoggerManager.GetLogger(typeof(OnlineQueryResponse));
        #endregion

        /// <summary>
        /// 在线操作员信息
        /// </summary>
        public class OnlineInfo
        {
            /// <summary>
            /// 登录账户
            /// </summary>
            public string LoginName { get; private set; }

            /// <summary>
            /// 姓名
            /// </summary>
            public string Name { get; private set; }

            /// <summary>
            /// 登录IP
            /// </summary>
            public string Ip { get; private set; }

            /// <summary>
            /// 登录方式
            /// </summary>
            public string Type { get; private set; }

            /// <summary>
            /// 登录时间
            /// </summary>
            public DateTime LoginTime { get; private set; }

            /// <summary>
            /// 报盘更新时间
            /// </summary>
            public DateTime UpdateTime { get; private set; }

            /// <summary>
            /// 客户端版本
            /// </summary>
            public string ClientVersion { get; private set; }

            /// <summary>
            /// 协议版本
            /// </summary>
            public string ProtocolVersion { get; private set; }

            /// <summary>
            /// 操作员id
            /// </summary>
            public long ID { get; private set; }

            /// <summary>
            /// 在线操作员信息
            /// </summary>
            public OnlineInfo(string loginName, string name, string ip, string type, DateTime time, DateTime updateTime, string clientVersion, string protocolVersion, long id)
            {
                // The properties have private setters and are assigned only here, so an OnlineInfo
                // keeps the values of the row it was built from.
                this.LoginName = loginName;
                this.Name = name;
                this.Ip = ip;
                this.Type = type;
                this.LoginTime = time;
                this.UpdateTime = updateTime;
                this.ClientVersion = clientVersion;
                this.ProtocolVersion = protocolVersion;
                this.ID = id;
            }
        }

        /// <summary>
        /// Returns null for an empty reply and otherwise always returns a PageResult. When group
        /// "4" is missing, the page is still built, with a null list rather than an empty one;
        /// DeliveryContract.QueryResponse returns null in that case instead.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            if (message.IsEmpty) return null;

            PageResult<OnlineInfo> pageResult = null;
            // All data comes from the first row: the total under "1", start under "2", limit under
            // "3", and the operator rows as nested group "4".
            DataGroup dataGroup = message[0].GetGroup("4");
            List<OnlineInfo> onlineInfoList = null;
            if (dataGroup != null)
            {
                onlineInfoList = new List<OnlineInfo>();
                foreach (DataRow dr in dataGroup)
                {
                    // Row keys "1" to "9" map in order onto the constructor parameters. The id is
                    // read last, as a long, from "9".
                    onlineInfoList.Add(new OnlineInfo(dr.GetString("1"),
                                                      dr.GetString("2"),
                                                      dr.GetString("3"),
                                                      dr.GetString("4"),
                                                      dr.GetDate("5"),
                                                      dr.GetDate("6"),
                                                      dr.GetString("7"),
                                                      dr.GetString("8"),
                                                      dr.GetLong("9")));
                }
            }
            // The arguments go in the order start, limit, total and list, the same order
            // DeliveryContract.QueryResponse uses, so the keys are read as "2", "3", "1".
            pageResult = new PageResult<OnlineInfo>(message[0].GetInt("2"),
                                                      message[0].GetInt("3"),
                                                      message[0].GetInt("1"),
                                                      onlineInfoList);
            return pageResult;
        }
    }

    public class OfflineQueryResponse : MessageConverter
    {
        #region Logger
        public static Logs.Logger logger = Logs.LoggerManager.GetLogger(typeof(OfflineQueryResponse));
        #endregion

        /// <summary>
        /// 历史操作员信息
        /// </summary>
        public class OfflineInfo
        {
            /// <summary>
            /// 历史操作员id
            /// </summary>
            public long ID { get; private set; }

            /// <summary>
            /// 登录账户
            /// </summary>
            public string LoginName { get; private set; }

            /// <summary>
            /// 姓名
            /// </summary>
            public string Name { get; private set; }

            /// <summary>
            /// 剔除时间
            /// </summary>
            public DateTime OffTime { get; private set; }

            /// <summary>
            /// 剔除原因
            /// </summary>
            public string OffReason { get; private set; }

            /// <summary>
            /// 登录IP
            /// </summary>
            public string Ip { get; private set; }

            /// <summary>
            /// 登录方式
            /// </summary>
            public string Type { get; private set; }

            /// <summary>
            /// 登录时间
            /// </summary>
            public DateTime LoginTime { get; private set; }

            /// <summary>
            /// 报盘更新时间
            /// </summary>
            public DateTime UpdateTime { get; private set; }

            /// <summary>
            /// 客户端版本
            /// </summary>
            public string ClientVersion { get; private set; }

            /// <summary>
            /// 协议版本
            /// </summary>
            public string ProtocolVersion { get; private set; }

            /// <summary>
            /// 历史操作员信息
            /// </summary>
            public OfflineInfo(string loginName, string name, DateTime offTime, string offReason, string ip, string type, DateTime time, DateTime updateTime, string clientVersion, string protocolVersion, long id)
            {
                // Although ID is declared first, id is the last constructor parameter, and the
                // converter fills it from key "11".
                this.LoginName = loginName;
                this.Name = name;
                this.OffTime = offTime;
                this.OffReason = offReason;
                this.Ip = ip;
                this.Type = type;
                this.LoginTime = time;
                this.UpdateTime = updateTime;
                this.ClientVersion = clientVersion;
                this.ProtocolVersion = protocolVersion;
                this.ID = id;
            }
        }

        /// <summary>
        /// Follows the same rules as OnlineQueryResponse.Convert: null for an empty reply, and
        /// otherwise a PageResult whose list is null when group "4" is missing.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            if (message.IsEmpty) return null;

            PageResult<OfflineInfo> pageResult = null;
            DataGroup dataGroup = message[0].GetGroup("4");
            List<OfflineInfo> offlineInfoList = null;
            if (dataGroup != null)
            {
                offlineInfoList = new List<OfflineInfo>();
                foreach (DataRow dr in dataGroup)
                {
                    // Row keys "1" to "11" follow the constructor's parameter order, so offTime
                    // and offReason sit at "3" and "4" and the id at "11". Inserting a parameter
                    // would shift every later key.
                    offlineInfoList.Add(new OfflineInfo(dr.GetString("1"),
                                                      dr.GetString("2"),
                                                      dr.GetDate("3"),
                                                      dr.GetString("4"),
                                                      dr.GetString("5"),
                                                      dr.GetString("6"),
                                                      dr.GetDate("7"),
                                                      dr.GetDate("8"),
                                                      dr.GetString("9"),
                                                      dr.GetString("10"),
                                                      dr.GetLong("11")));
                }
            }
            // Start comes from "2", limit from "3" and total from "1", placed in the start, limit,
            // total order the other converters use.
            pageResult = new PageResult<OfflineInfo>(message[0].GetInt("2"),
                                                      message[0].GetInt("3"),
                                                      message[0].GetInt("1"),
                                                      offlineInfoList);
            return pageResult;
        }
    }
}
