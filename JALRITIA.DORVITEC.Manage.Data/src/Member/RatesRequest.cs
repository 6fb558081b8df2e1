/*
 * Builds the four fee-rate request messages for the active market: add (301), edit (302), delete
 * (303) and query (304). All of them use the same field keys for a rate: the id at "1", then name
 * at "2" through unit at "9". The matching converters in Response.cs read replies with those keys.
 * Each method only creates and logs the message, and sending is left to the caller.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using System.Collections.Generic;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.DORVITEC.Manage.Data;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class RatesRequest
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(RatesRequest));

        /// <summary>
        /// 增加费率
        /// </summary>
        /// <param name="name">费率名称</param>
        /// <param name="itemId">收费项目代码</param>
        /// <param name="buy">买方费率</param>
        /// <param name="buyRatio">买方是否为比率</param>
        /// <param name="sell">卖方费率</param>
        /// <param name="sellRatio">卖方是否为比率</param>
        /// <param name="value">交易金额</param>
        /// <param name="unit">收费单位</param>
        public static JALRITIA.Net.Message AddRates(string name, long itemId, long buy, bool buyRatio, long sell, bool sellRatio, long value, string unit)
        {
            // Unlike QueryRates, every argument is written with no null or empty checks, and no id
            // key "1" is set.
            Message request = Packet.CreateRequestMessage("301", RuntimeValues.ActiveMarketId);
            DataRow row = request.NewRow();
            row.SetString("2", name)
                .SetLong("3", itemId)
                .SetLong("4", buy)
                .SetBool("5", buyRatio)
                .SetLong("6", sell)
                .SetBool("7", sellRatio)
                .SetLong("8", value)
                .SetString("9", unit);
            logger.Debug("增加费率请求包:" + request.ToString());
            return request;
        }

        /// <summary>
        /// 编辑费率
        /// </summary>
        /// <param name="id">费率id</param>
        /// <param name="name">费率名称</param>
        /// <param name="itemId">收费项目代码</param>
        /// <param name="buy">买方费率</param>
        /// <param name="buyRatio">买方是否为比率</param>
        /// <param name="sell">卖方费率</param>
        /// <param name="sellRatio">卖方是否为比率</param>
        /// <param name="value">交易金额</param>
        /// <param name="unit">收费单位</param>
        public static JALRITIA.Net.Message EditRates(long id, string name, long itemId, long buy, bool buyRatio, long sell, bool sellRatio, long value, string unit)
        {
            Message request = Packet.CreateRequestMessage("302", RuntimeValues.ActiveMarketId);
            DataRow row = request.NewRow();
            // Same layout as AddRates, plus the rate id under key "1".
            row.SetLong("1", id)
                .SetString("2", name)
                .SetLong("3", itemId)
                .SetLong("4", buy)
                .SetBool("5", buyRatio)
                .SetLong("6", sell)
                .SetBool("7", sellRatio)
                .SetLong("8", value)
                .SetString("9", unit);
            logger.Debug("修改费率请求包:" + request.ToString());
            return request;
        }

        /// <summary>
        /// 删除费率
        /// </summary>
        /// <param name="ids">费率id数组</param>
        public static JALRITIA.Net.Message DeleteRates(List<long> ids)
        {
            // One message carries every id, and each id gets its own row with only key "1" set, so
            // three ids give three rows. An empty list yields a message with no rows, and a null
            // list throws at the foreach.
            Message request = Packet.CreateRequestMessage("303", RuntimeValues.ActiveMarketId);
            foreach (long id in ids)
            {
                DataRow row = request.NewRow();
                row.SetLong("1", id);
            }
            logger.Debug("删除费率请求包:" + request.ToString());
            return request;
        }

        /// <summary>
        /// 查询费率
        /// </summary>
        /// <param name="id">费率编号</param>
        /// <param name="itemId">收费项目代码</param>
        /// <param name="name">费率名称</param>
        public static JALRITIA.Net.Message QueryRates(string id, string name, string itemId,
            long? buy, bool? buyRatio, long? sell, bool? sellRatio, long? value, string unit,int curposition,int perpage)
        {
            Message request = Packet.CreateRequestMessage("304", RuntimeValues.ActiveMarketId);
            DataRow row = request.NewRow();
            long res;
            // id and itemId arrive as text and are sent as longs only if long.TryParse succeeds.
            // Null, empty or non-numeric text such as "abc" leaves the key out, while "12" writes
            // 12. res is reused for both parses.
            if (long.TryParse(id, out res))
                row.SetLong("1", res);
            if (!string.IsNullOrEmpty(name))
                row.SetString("2", name);
            if (long.TryParse(itemId, out res))
                row.SetLong("3", res);
            // Nullable filters are written only when they hold a value, so a false buyRatio or
            // sellRatio is still sent because HasValue is true.
            if (buy.HasValue)
                row.SetLong("4", buy.Value);
            if (sell.HasValue)
                row.SetLong("6", sell.Value);
            if (value.HasValue)
                row.SetLong("8", value.Value);
            if (!string.IsNullOrEmpty(unit))
                row.SetString("9", unit);
            if (buyRatio.HasValue)
                row.SetBool("5", buyRatio.Value);
            if (sellRatio.HasValue)
                row.SetBool("7", sellRatio.Value);
            // Paging goes in on every call under keys "11" and "12", even when no filter was set.
            // QueryRatesResponse reads the reply's position and page size back from its own keys.
            row.SetInt("11", curposition)
                .SetInt("12", perpage);
            logger.Debug("查询费率请求包:" + request.ToString());
            return request;
        }
    }
}
