/*
 * Builds request messages for the settlement member strategy group operations: add (321), delete
 * (322), query (323), name lookup (324) and the market operator tree (325). Each method creates a
 * request for RuntimeValues.ActiveMarketId and fills at most one row. It then logs the message at
 * debug level and returns it without sending it. Add, delete and query use the same row tags: 1
 * group id, 2 strategy id, 3 type, 4 exchange, 5 contract id; query also writes 6 for the group
 * level.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class GroupStrategyRequest
    {
        #region 结算会员策略组新增请求
        /// <summary>
        /// 结算会员策略组新增请求
        /// </summary>
        /// <param name="groupId">结算会员策略组Id</param>
        /// <param name="strategyId">风控策略Id</param>
        /// <param name="type">风控参数</param>
        /// <param name="exchange">交易所Id</param>
        /// <param name="redId">合约Id</param>
        /// <returns>消息</returns>
        public static Message AddGroupStrategy(long groupId, long strategyId, string type, string exchange, string redId)
        {
            Message msg = Packet.CreateRequestMessage("321", RuntimeValues.ActiveMarketId);
            DataRow row = msg.NewRow();

            // Every field is written unconditionally, so a null or empty type, exchange or redId
            // is passed to SetString as it is.
            row.SetLong("1", groupId).SetLong("2", strategyId).SetString("4", exchange).SetString("3", type).SetString("5", redId);
            logger.Debug(msg.ToString());
            return msg;
        }
        #endregion

        #region 结算会员策略组删除请求
        /// <summary>
        /// 结算会员策略组删除请求
        /// </summary>
        /// <param name="groupId">结算会员策略组Id</param>
        /// <param name="strategyId">风控策略Id</param>
        /// <param name="type">风控参数</param>
        /// <param name="exchange">交易所Id</param>
        /// <param name="refId">合约Id</param>
        /// <returns>消息</returns>
        public static Message DeleteGroupStrategy(long groupId, long strategyId, string type, string exchange,string refId)
        {
            Message msg = Packet.CreateRequestMessage("322", RuntimeValues.ActiveMarketId);
            DataRow row = msg.NewRow();
            // Unlike AddGroupStrategy, tag 5 is left out when refId is null or empty; the other
            // four fields are always written.
            if (!string.IsNullOrEmpty(refId))
            {
                row.SetString("5", refId);
            }
            row.SetLong("1", groupId).SetLong("2", strategyId).SetString("4", exchange).SetString("3", type);
            logger.Debug(msg.ToString());
            return msg;
        }
        #endregion

        #region 结算会员策略组查询请求
        /// <summary>
        /// 结算会员策略组查询请求
        /// </summary>
        /// <param name="groupId">结算会员策略组Id</param>
        /// <param name="strategyId">风控策略Id</param>
        /// <param name="type">风控参数</param>
        /// <param name="exchange">交易所Id</param>
        /// <param name="redId">合约Id</param>
        /// <param name="groupType">结算会员级别</param>
        /// <returns>消息</returns>
        public static Message QueryGroupStrategy(string groupId, string strategyId, string type, string exchange, string redId, string groupType)
        {
            Message msg = Packet.CreateRequestMessage("323", RuntimeValues.ActiveMarketId);
            DataRow row = msg.NewRow();
            // id is reused: each TryParse overwrites it, and a tag is written only when its own
            // parse succeeds. A null, empty or non-numeric text such as "abc" leaves the tag out,
            // while "42" is sent as 42.
            long id;
            if (long.TryParse(groupId, out id))
            {
                row.SetLong("1", id);
            }
            if (long.TryParse(strategyId, out id))
            {
                row.SetLong("2", id);
            }
            // The text filters are optional and are left out when null or empty.
            if (!string.IsNullOrEmpty(exchange))
            {
                row.SetString("4", exchange);
            }
            if (!string.IsNullOrEmpty(type))
            {
                row.SetString("3", type);
            }
            if (!string.IsNullOrEmpty(redId))
            {
                row.SetString("5", redId);
            }

            // groupType is always written, even when null or empty, unlike the filters above.
            row.SetString("6", groupType);
            logger.Debug(msg.ToString());
            return msg;
        }
        #endregion

        #region 查询名称
        /// <summary>
        /// 查询ID对应的名称
        /// </summary>
        /// <param name="groupId">结算会员策略组Id</param>
        /// <param name="type">请求数据类型</param>
        /// <returns>消息</returns>
        public static Message QueryName(long groupId, string type)
        {
            Message msg = Packet.CreateRequestMessage("324", RuntimeValues.ActiveMarketId);
            // The single row is created and filled in one chain, and both fields are always sent.
            msg.NewRow().SetLong("1", groupId).SetString("2", type);
            logger.Debug(msg.ToString());
            return msg;
        }
        #endregion

        #region 交易所操作员树查询请求
        /// <summary>
        /// 交易所操作员树查询请求
        /// </summary>
        /// <returns>消息</returns>
        public static Message QueryMarketTreeView()
        {
            // Adds no row; the request carries only what Packet.CreateRequestMessage puts in it
            // for the active market.
            Message msg = Packet.CreateRequestMessage("325", RuntimeValues.ActiveMarketId);
            logger.Debug(msg.ToString());
            return msg;
        }
        #endregion

        /// <summary>
        /// Static initialisation sets the logger before any static method reads it, so its place at
        /// the end of the class does not matter.
        /// </summary>
        public static Logger logger = LoggerManager.GetLogger(typeof(GroupStrategyRequest));
    }
}
