/*
 * Requests and reply converters for trading permission strategies, plus the tag table and data
 * class they share. TradingPermissionTag fixes the wire tag for each PermissionStrategy field. The
 * add (371) and edit (373) requests both go through one builder that writes those tags, while
 * query and delete use request types from TradingTagInfo. On the reply side, add and delete return
 * the row ID or -1, edit returns the response code itself, and query returns a list of
 * PermissionStrategy objects or null.
 */
using System;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Trade.Strategy
{
    /// <summary>
    /// 自营交易控制策略权限标记
    /// </summary>
    public class TradingPermissionTag
    {
        /// <summary>
        /// ID字段对應的tag
        /// </summary>
        public const string ID = "1";

        /// <summary>
        /// 名称字段对应的tag
        /// </summary>
        public const string NAME = "2";

        /// <summary>
        /// 限仓量字段对应的tag
        /// </summary>
        public const string LIMIT = "3";

        /// <summary>
        /// 买开仓允许标志对應的tag
        /// </summary>
        public const string BUY_OPEN = "4";

        /// <summary>
        /// 卖开仓允许标志对应的tag
        /// </summary>
        public const string SELL_OPEN = "5";

        /// <summary>
        /// 卖开仓保证金允许标志对應的tag
        /// </summary>
        public const string SELL_OPEN_DEPOSIT = "6";

        /// <summary>
        /// 买平仓允许标志对應的tag
        /// </summary>
        public const string BUY_CLOSE = "7";

        /// <summary>
        /// 买平仓保证金允许标志对應的tag
        /// </summary>
        public const string BUY_CLOSE_DEPOSIT = "8";

        /// <summary>
        /// 卖平仓允许标志对應的tag
        /// </summary>
        public const string SELL_CLOSE = "9";

        /// <summary>
        /// 买平当日仓允许标志对应的tag
        /// </summary>
        public const string BUY_CLOSE_TODAY = "10";

        /// <summary>
        /// 买平当日仓保证金允许标志对应的tag
        /// </summary>
        public const string BUY_CLOSE_TODAY_DEPOSIT = "11";

        /// <summary>
        /// 卖平当日仓允许标志对應的tag
        /// </summary>
        public const string SELL_CLOSE_TODAY = "12";
    }

    /// <summary>
    /// 交易权限请求消息
    /// </summary>
    public class TradingPermissionRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(TradingPermissionRequest));

        /// <summary>
        /// 构造权限策略请求消息
        /// </summary>
        private static Message GetPermissionStrategyMessage(string messageType, PermissionStrategy permission)
        {
            // A null strategy or null name returns null without building a message, so the public
            // add and edit calls can return null too.
            if (permission == null || permission.Name == null)
            {
                return null;
            }

            // The message type is passed straight through, so the only type-specific step is the
            // ID check below.
            Message msg = Packet.CreateRequestMessage(messageType, RuntimeValues.ActiveMarketId);
            DataRow row = msg.NewRow();
            // Only the edit type 373 carries the ID. An add (371) leaves tag 1 out, and
            // TradingPermissionAddResponse reads the new ID from the reply's tag 1.
            if (messageType.Equals("373"))
            {
                row.SetLong(TradingPermissionTag.ID, permission.ID);
            }
            row.SetString(TradingPermissionTag.NAME, permission.Name);
            // A null limit omits tag 3 rather than sending zero.
            if (permission.Limit != null)
            {
                row.SetLong(TradingPermissionTag.LIMIT, permission.Limit.Value);
            }
            // The six plain allow flags are always sent as true or false; their order here does
            // not matter, since each goes to its own tag.
            row.SetBool(TradingPermissionTag.BUY_OPEN, permission.BuyOpen);
            row.SetBool(TradingPermissionTag.SELL_CLOSE, permission.SellClose);
            row.SetBool(TradingPermissionTag.SELL_CLOSE_TODAY, permission.SellCloseToday);
            row.SetBool(TradingPermissionTag.SELL_OPEN, permission.SellOpen);
            row.SetBool(TradingPermissionTag.BUY_CLOSE, permission.BuyClose);
            row.SetBool(TradingPermissionTag.BUY_CLOSE_TODAY, permission.BuyCloseToday);
            // The three deposit flags are nullable and written only when set, so null and false
            // stay distinct on the wire.
            if (permission.SellOpenDeposit != null)
            {
                row.SetBool(TradingPermissionTag.SELL_OPEN_DEPOSIT, permission.SellOpenDeposit.Value);
            }

            if (permission.BuyCloseDeposit != null)
            {
                row.SetBool(TradingPermissionTag.BUY_CLOSE_DEPOSIT, permission.BuyCloseDeposit.Value);
            }

            if (permission.BuyCloseTodayDeposit != null)
            {
                row.SetBool(TradingPermissionTag.BUY_CLOSE_TODAY_DEPOSIT, permission.BuyCloseTodayDeposit.Value);
            }

            logger.Debug(msg.ToString());
            return msg;
        }

        /// <summary>
        /// 增加权限策略请求
        /// </summary>
        /// <param name="permission">权限策略</param>
        /// <returns>请求信息</returns>
        public static Message TradingPermissionAddRequest(PermissionStrategy permission)
        {
            // Add requests use type 371 and pass through the shared builder, so they return null
            // for a missing strategy or name.
            return GetPermissionStrategyMessage("371", permission);
        }

        /// <summary>
        /// 通过ID查询权限策略请求
        /// </summary>
        /// <param name="permissionID">权限策略ID</param>
        /// <returns>请求信息</returns>
        public static Message TradingPermissionQueryByIDRequest(long permissionID)
        {
            // Uses the same request type as querying all; the only difference is this row with the
            // ID under tag 1.
            Message msg = Packet.CreateRequestMessage(TradingTagInfo.TradingPermissionRequestType.QUERY, RuntimeValues.ActiveMarketId);
            DataRow row = msg.NewRow();
            row.SetLong(TradingPermissionTag.ID, permissionID);
            logger.Debug(msg.ToString());
            return msg;
        }

        /// <summary>
        /// 查询全部权限策略请求
        /// </summary>
        /// <returns>请求信息</returns>
        public static Message TradingPermissionQueryAllRequest()
        {
            // There is no body row, so no ID filter is sent.
            Message msg = Packet.CreateRequestMessage(TradingTagInfo.TradingPermissionRequestType.QUERY, RuntimeValues.ActiveMarketId);
            logger.Debug(msg.ToString());
            return msg;
        }

        /// <summary>
        /// 修改权限策略请求
        /// </summary>
        /// <param name="permission">权限策略</param>
        /// <returns>请求信息</returns>
        public static Message TradingPermissionEditRequest(PermissionStrategy permission)
        {
            // Edit uses type 373, the one value for which the builder adds the ID tag.
            return GetPermissionStrategyMessage("373", permission);
        }

        /// <summary>
        /// 删除权限策略请求
        /// </summary>
        /// <param name="permissionID">权限策略ID</param>
        /// <returns>请求信息</returns>
        public static Message TradingPermissionDeleteRequest(long permissionID)
        {
            // Deletes by ID alone under tag 1, using the delete type from TradingTagInfo.
            Message msg = Packet.CreateRequestMessage(TradingTagInfo.TradingPermissionRequestType.DELETE, RuntimeValues.ActiveMarketId);
            DataRow row = msg.NewRow();
            row.SetLong(TradingPermissionTag.ID, permissionID);
            logger.Debug(msg.ToString());
            return msg;
        }
    }

    /// <summary>
    /// 增加交易权限应答消息
    /// </summary>
    public class TradingPermissionAddResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(TradingPermissionAddResponse));

        /// <summary>
        /// 增加交易权限应答消息
        /// </summary>
        /// <param name="message">交易权限应答消息</param>
        /// <returns>成功:权限策略ID,失败:-1</returns>
        public object Convert(Message message)
        {
            // The reply is logged in full before the code is checked.
            logger.Debug(message.ToString());
            // -1 is the failure value; it also remains when a zero code arrives with no rows.
            long result = -1;
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (code == 0)
            {
                // Each row overwrites result, so with several rows the last row's ID is returned;
                // for example, rows with IDs 5 then 8 return 8.
                foreach (DataRow dataRow in message)
                {
                    result = dataRow.GetLong(TradingPermissionTag.ID);
                }
            }
            else
            {
                // A nonzero code is logged at error level, and -1 is returned.
                logger.Error("code: {0}", code);
            }

            return result;
        }
    }

    /// <summary>
    /// 删除交易权限应答消息
    /// </summary>
    public class TradingPermissionDeleteResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(TradingPermissionDeleteResponse));

        /// <summary>
        /// 删除交易权限应答消息
        /// </summary>
        /// <param name="message">交易权限应答消息</param>
        /// <returns>成功:权限策略ID,失败:-1</returns>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // Same shape as the add converter: -1 unless a zero code brings at least one row, in
            // which case the last row's ID is returned.
            long result = -1;
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (code == 0)
            {
                foreach (DataRow dataRow in message)
                {
                    result = dataRow.GetLong(TradingPermissionTag.ID);
                }
            }
            else
            {
                // The failure code is logged, but only -1 is returned, not the code itself.
                logger.Error("code: {0}", code);
            }

            return result;
        }
    }

    /// <summary>
    /// 修改交易权限应答消息
    /// </summary>
    public class TradingPermissionEditResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(TradingPermissionEditResponse));

        /// <summary>
        /// 修改交易权限应答消息
        /// </summary>
        /// <param name="message">交易权限应答消息</param>
        /// <returns>成功:0,失败:错误码</returns>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // The header code is returned boxed as an int, 0 for success; nonzero codes are also
            // logged as errors.
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (code != 0)
            {
                logger.Error("code: {0}", code);
            }

            return code;
        }
    }

    /// <summary>
    /// 查询交易权限应答消息
    /// </summary>
    public class TradingPermissionQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(TradingPermissionQueryResponse));

        /// <summary>
        /// 查询交易权限应答消息
        /// </summary>
        /// <param name="message">交易权限应答消息</param>
        /// <returns>成功:List[权限策略],失败:null</returns>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // A zero code gives a list, empty when there are no rows; any other code gives null
            // without an error log.
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (code == 0)
            {
                List<PermissionStrategy> result = new List<PermissionStrategy>();
                PermissionStrategy permission;
                foreach (DataRow row in message)
                {
                    // A new object is created for each row, so list entries never share state.
                    permission = new PermissionStrategy();
                    permission.ID = row.GetLong(TradingPermissionTag.ID);
                    permission.Name = row.GetString(TradingPermissionTag.NAME);
                    // The indexer is checked before reading, so an absent limit tag leaves Limit
                    // null.
                    if (row[TradingPermissionTag.LIMIT] != null)
                    {
                        permission.Limit = row.GetLong(TradingPermissionTag.LIMIT);
                    }

                    // The plain allow flags are read unconditionally, matching the request builder
                    // that always writes them.
                    permission.BuyOpen = row.GetBool(TradingPermissionTag.BUY_OPEN);
                    permission.SellClose = row.GetBool(TradingPermissionTag.SELL_CLOSE);
                    permission.SellCloseToday = row.GetBool(TradingPermissionTag.SELL_CLOSE_TODAY);
                    permission.SellOpen = row.GetBool(TradingPermissionTag.SELL_OPEN);
                    permission.BuyClose = row.GetBool(TradingPermissionTag.BUY_CLOSE);
                    permission.BuyCloseToday = row.GetBool(TradingPermissionTag.BUY_CLOSE_TODAY);
                    // Deposit flags are read only when their tag is present, keeping null distinct
                    // from false, as on the request side.
                    if (row[TradingPermissionTag.SELL_OPEN_DEPOSIT] != null)
                    {
                        permission.SellOpenDeposit = row.GetBool(TradingPermissionTag.SELL_OPEN_DEPOSIT);
                    }

                    if (row[TradingPermissionTag.BUY_CLOSE_DEPOSIT] != null)
                    {
                        permission.BuyCloseDeposit = row.GetBool(TradingPermissionTag.BUY_CLOSE_DEPOSIT);
                    }

                    if (row[TradingPermissionTag.BUY_CLOSE_TODAY_DEPOSIT] != null)
                    {
                        permission.BuyCloseTodayDeposit = row.GetBool(TradingPermissionTag.BUY_CLOSE_TODAY_DEPOSIT);
                    }

                    result.Add(permission);
                }

                // The list is returned even when empty; a null result, not an empty one, marks a
                // nonzero code.
                return result;
            }

            return null;
        }
    }

    /// <summary>
    /// 自营交易控制策略权限数据封装类
    /// </summary>
    public class PermissionStrategy
    {
        /// <summary>
        /// 权限策略ID
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// 权限策略名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 限仓量
        /// </summary>
        public long? Limit { get; set; }

        /// <summary>
        /// 买开仓允许标志
        /// </summary>
        public bool BuyOpen { get; set; }

        /// <summary>
        /// 卖开仓允许标志
        /// </summary>
        public bool SellOpen { get; set; }

        /// <summary>
        /// 卖开仓保证金允许标志
        /// </summary>
        public bool? SellOpenDeposit { get; set; }

        /// <summary>
        /// 买平仓允许标志
        /// </summary>
        public bool BuyClose { get; set; }

        /// <summary>
        /// 买平仓保证金允许标志
        /// </summary>
        public bool? BuyCloseDeposit { get; set; }

        /// <summary>
        /// 卖平仓允许标志
        /// </summary>
        public bool SellClose { get; set; }

        /// <summary>
        /// 买平当日仓允许标志
        /// </summary>
        public bool BuyCloseToday { get; set; }

        /// <summary>
        /// 买平当日仓保证金允许标志
        /// </summary>
        public bool? BuyCloseTodayDeposit { get; set; }

        /// <summary>
        /// 卖平当日仓允许标志
        /// </summary>
        public bool SellCloseToday { get; set; }
    }
}
