/*
 * Builds the strategy requests: add ("311"), edit ("312"), delete ("313"), query ("314") and rate
 * query ("315"). Add, edit and delete write one row per item, so an empty list gives a message
 * with no rows. Both queries write a single row holding only the conditions that parse or are
 * non-empty, plus paging in tags "6" and "7".
 */
using System;
using System.Collections.Generic;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class StrategyRequest
    {
        /// <summary>
        /// 日志
        /// </summary>
        public static Logger logger = LoggerManager.GetLogger(typeof(StrategyRequest));
        /// <summary>
        /// The Id is not sent, only name, type and ref id.
        /// </summary>
        public static Message AddStrategy(List<StrategyDetail> infos)
        {
            //创建消息包
            Message message = Packet.CreateRequestMessage("311", RuntimeValues.ActiveMarketId, null, null, null, null);
            foreach (var info in infos)
            {
                //创建数据区域
                DataRow data = message.NewRow();
                //填充请求条件
                data.SetString("2", info.Name)
                    .SetString("3", info.Type)
                    .SetLong("4", info.RefId);
            }

            logger.Debug("增加方案:" + message.ToString());
            return message;
        }

        /// <summary>
        /// Unlike AddStrategy, this sends the Id under tag "1" so each row names the strategy it
        /// changes.
        /// </summary>
        public static Message EditStrategy(List<StrategyDetail> infos)
        {
            //创建消息包
            Message message = Packet.CreateRequestMessage("312", RuntimeValues.ActiveMarketId, null, null, null, null);
            foreach (var info in infos)
            {
                DataRow data = message.NewRow();
                data.SetLong("1", info.Id)
                    .SetString("2", info.Name)
                    .SetString("3", info.Type)
                    .SetLong("4", info.RefId);
            }

            logger.Debug("修改方案:" + message.ToString());
            return message;
        }

        /// <summary>
        /// One row per id with only tag "1".
        /// </summary>
        public static Message DeleteStrategy(List<long> ids)
        {
            //创建消息包
            Message message = Packet.CreateRequestMessage("313", RuntimeValues.ActiveMarketId, null, null, null, null);
            foreach (var id in ids)
            {
                DataRow data = message.NewRow();
                data.SetLong("1", id);
            }

            logger.Debug("删除方案:" + message.ToString());
            return message;
        }

        /// <summary>
        /// The numbers come in as text and are sent only if they parse. For example, curPosition
        /// "20" writes 20 under tag "6", while null or "abc" leaves it out. The row is created even
        /// when every condition is missing.
        /// </summary>
        public static Message QueryStrategy(string id, string name, string type, string refId, string curPosition, string perPage)
        {
            Message message = Packet.CreateRequestMessage("314", RuntimeValues.ActiveMarketId, null, null, null, null);

            DataRow row = message.NewRow();
            long tmp;
            // Int64.TryParse returns false for null, so a null id simply omits the field.
            if (Int64.TryParse(id, out tmp))
            {
                row.SetLong("1", tmp);
            }

            if (!String.IsNullOrEmpty(name))
            {
                row.SetString("2", name);
            }

            if (!String.IsNullOrEmpty(type))
            {
                row.SetString("3", type);
            }

            if (Int64.TryParse(refId, out tmp))
            {
                row.SetLong("4", tmp);
            }

            //分页
            int p;
            if (Int32.TryParse(curPosition, out p))
            {
                row.SetInt("6", p);
            }
            if (Int32.TryParse(perPage, out p))
            {
                row.SetInt("7", p);
            }

            logger.Debug("查询方案:" + message.ToString());
            return message;
        }

        /// <summary>
        /// Same id and paging handling as QueryStrategy, with no name, type or ref id conditions.
        /// </summary>
        public static Message QueryStrategyRate(string id, string curPosition, string perPage)
        {
            Message message = Packet.CreateRequestMessage("315", RuntimeValues.ActiveMarketId, null, null, null, null);

            DataRow row = message.NewRow();
            long tmp;
            if(Int64.TryParse(id, out tmp)){
                row.SetLong("1", tmp);
            }
            //分页
            int p;
            if (Int32.TryParse(curPosition, out p))
            {
                row.SetInt("6", p);
            }
            if (Int32.TryParse(perPage, out p))
            {
                row.SetInt("7", p);
            }

            logger.Debug("查询方案费率信息:" + message.ToString());
            return message;
        }
    }
}
