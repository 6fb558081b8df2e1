/*
 * Builds and decodes the bind, unbind and query messages for margin-privilege group strategies.
 * Each request builder creates a request message tagged with the active market and adds one row
 * whose tags 1 to 5 mirror the fields of ClearingMemberGroupStrategy. Each response converter
 * reads the header response code and treats zero as success. The bind and unbind responses return
 * that code, while the query response turns every returned row back into a
 * ClearingMemberGroupStrategy.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;
using System;
using System.Collections.Generic;
using System.Text;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// 保证金优惠策略请求
    /// </summary>
    public class ClearingMemberGroupStrategyRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingMemberGroupStrategyRequest));
        /// <summary>
        /// 绑定
        /// </summary>
        /// <param name="strategy"></param>
        /// <returns></returns>
        public static Message BindRequest(ClearingMemberGroupStrategy strategy)
        {
            // The caller's ExchangeID is overwritten with the active market before it is written,
            // so the passed object is changed. GroupID and ProvilegeID must be set, because
            // reading .Value on a null long? throws InvalidOperationException.
            Message message = Packet.CreateRequestMessage(ClearingMemberGroupStrategyRequestType.BIND, RuntimeValues.ActiveMarketId);
            DataRow group = message.NewRow();
            strategy.ExchangeID = RuntimeValues.ActiveMarketId;
            group.SetLong("1", strategy.GroupID.Value)
                .SetLong("2", strategy.ProvilegeID.Value)
                .SetString("3", strategy.Type)
                .SetString("4", strategy.ExchangeID)
                .SetString("5", strategy.RefID);
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 解绑
        /// </summary>
        /// <param name="strategy"></param>
        /// <returns></returns>
        public static Message UnbindRequest(ClearingMemberGroupStrategy strategy)
        {
            // Same row layout and preconditions as BindRequest; the two requests differ only in
            // message type.
            Message message = Packet.CreateRequestMessage(ClearingMemberGroupStrategyRequestType.UNBIND, RuntimeValues.ActiveMarketId);
            DataRow group = message.NewRow();
            strategy.ExchangeID = RuntimeValues.ActiveMarketId;
            group.SetLong("1", strategy.GroupID.Value)
                .SetLong("2", strategy.ProvilegeID.Value)
                .SetString("3", strategy.Type)
                .SetString("4", strategy.ExchangeID)
                .SetString("5", strategy.RefID);
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="strategy"></param>
        /// <returns></returns>
        public static Message QueryRequest(ClearingMemberGroupStrategy strategy)
        {
            Message message = Packet.CreateRequestMessage(ClearingMemberGroupStrategyRequestType.QUERY, RuntimeValues.ActiveMarketId);
            // A null strategy yields a message with no row, and so with no filter fields at all.
            if (strategy != null)
            {
                // Only filled-in fields are written: GroupID 7 with everything else empty gives a
                // row holding just tag 1. ExchangeID is not read here, so tag 4 never appears in a
                // query row and the market goes only through the message's market argument.
                DataRow group = message.NewRow();
                if (strategy.GroupID != null)
                {
                    group.SetLong("1", strategy.GroupID.Value);
                }
                if (strategy.ProvilegeID != null)
                {
                    group.SetLong("2", strategy.ProvilegeID.Value);
                }
                if (!string.IsNullOrEmpty(strategy.Type))
                {
                    group.SetString("3", strategy.Type);
                }
                if (!string.IsNullOrEmpty(strategy.RefID))
                {
                    group.SetString("5", strategy.RefID);
                }
            }
            logger.Debug(message.ToString());
            return message;
        }
    }

    #region Response
    /// <summary>
    /// 绑定响应
    /// </summary>
    public class ClearingMemberGroupStrategyBindResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingMemberGroupStrategyBindResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // The response code comes from the header, not from a row. A nonzero code is logged as
            // an error and still returned, boxed as an int, so the caller must check it.
            int ret = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (ret != 0)
            {
                logger.Error("error: {0}", ret);
            }
            return ret;
        }
    }

    /// <summary>
    /// 解绑响应
    /// </summary>
    public class ClearingMemberGroupStrategyUnbindResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingMemberGroupStrategyUnbindResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // Same handling as the bind response: a nonzero header code is logged, then returned.
            int ret = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (ret != 0)
            {
                logger.Error("error: {0}", ret);
            }
            return ret;
        }

    }

    /// <summary>
    /// 查询响应
    /// </summary>
    public class ClearingMemberGroupStrategyQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingMemberGroupStrategyQueryResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int ret = message.Header.GetInt(Packet.RESPONSE_CODE);
            // The list stays null unless the code is zero, so callers can tell a failed query
            // (null) from a successful one with no rows (empty list).
            List<ClearingMemberGroupStrategy> list = null;
            if (ret == 0)
            {
                list = new List<ClearingMemberGroupStrategy>();
                // Each row becomes one strategy, read by the same tags the requests write,
                // including tag 4 for the market.
                foreach(DataRow row in message)
                {
                    ClearingMemberGroupStrategy strategy = new ClearingMemberGroupStrategy();
                    strategy.GroupID = row.GetLong("1");
                    strategy.ProvilegeID = row.GetLong("2");
                    strategy.Type = row.GetString("3");
                    strategy.RefID = row.GetString("5");
                    strategy.ExchangeID = row.GetString("4");
                    list.Add(strategy);
                }
            }
            else
            {
                logger.Error("error: {0}", ret);
            }
            return list;
        }
    }
    #endregion

}
