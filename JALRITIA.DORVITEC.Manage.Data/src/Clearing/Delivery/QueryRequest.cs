/*
 * Builds the request message for type "618" on the active market. The optional search filters and
 * the paging window become numbered fields of one criteria row, and the finished request is logged
 * at debug level before it is returned.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery
{
    /// <summary>
    /// 查询违约申报相关类
    /// </summary>
    public class QueryRequest
    {
        /// <summary>
        /// 违约查询
        /// </summary>
        /// <param name="contractId">原合同号</param>
        /// <param name="oppId">对手方会员号</param>
        /// <param name="oppName">对手方名称</param>
        /// <param name="id">会员号</param>
        /// <param name="name">会员名称</param>
        /// <param name="matchId">配对编号</param>
        /// <param name="status">状态</param>
        /// <param name="curPosition">开始行</param>
        /// <param name="perPage">显示行</param>
        /// <returns>请求消息</returns>
        public static Message IllegalQuery(string contractId, string oppId, string oppName, string id, string name,
            long? matchId, string status, int curPosition, int perPage)
        {
            // Only the message type and RuntimeValues.ActiveMarketId are passed here; the
            // remaining four arguments are left null.
            Message request = Packet.CreateRequestMessage("618", RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow criteria = request.NewRow();
            // Each text filter is written only when it is neither null nor empty, so a blank value
            // leaves its tag out of the row.
            if (!string.IsNullOrEmpty(contractId))
            {
                criteria.SetString("1", contractId);
            }
            if (!string.IsNullOrEmpty(oppId))
            {
                criteria.SetString("3", oppId);
            }
            if (!string.IsNullOrEmpty(oppName))
            {
                criteria.SetString("4", oppName);
            }
            if (!string.IsNullOrEmpty(id))
            {
                criteria.SetString("5", id);
            }
            if (!string.IsNullOrEmpty(name))
            {
                criteria.SetString("6", name);
            }
            if (!string.IsNullOrEmpty(status))
            {
                criteria.SetString("7", status);
            }
            // matchId is written as a long under tag "2" only when it has a value; tags "1" and
            // "3" to "7" carry the strings above.
            if (matchId != null)
            {
                criteria.SetLong("2", matchId.Value);
            }
            // Paging is always written, for example curPosition 40 and perPage 20 put 40 under tag
            // "8" and 20 under tag "9". Neither value is range-checked.
            criteria.SetInt("8", curPosition);
            criteria.SetInt("9", perPage);
            // The request is logged after every field is set, so the debug text shows the full
            // criteria.
            logger.Debug(request.ToString());
            return request;
        }

        /// <summary>
        /// This is a shared static logger. As a static field it is initialized before IllegalQuery
        /// first uses it, even though it is declared below the method.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(QueryRequest));
    }
}
