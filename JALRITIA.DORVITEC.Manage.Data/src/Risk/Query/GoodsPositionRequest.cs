/*
 * Builds the goods position query request, message type "723", for the active market. Each text
 * filter is written only when non-empty, and `buySell` only when non-null, so an omitted filter
 * leaves its key out of the row. The paging values are always written, under keys "8" and "9".
 */
using JALRITIA.DORVITEC.Manage;
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
namespace JALRITIA.DORVITEC.Manage.Data.Risk.Query
{
    public class GoodsPositionRequest
    {
        public static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(GoodsPositionRequest));
        /// <summary>
        /// 商品持仓查询
        /// </summary>
        /// <param name="memberId">会员编码</param>
        /// <param name="memberName">会员名称</param>
        /// <param name="contractId">商品编号</param>
        /// <param name="buySell">方向</param>
        /// <param name="curPosition">分页当前位置</param>
        /// <param name="perPage">每页数量</param>
        public static Message PositionQuery(string contractId, string memberId, string memberName, bool? buySell, int curPosition, int perPage)
        {
            Message msg = Packet.CreateRequestMessage("723", RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = msg.NewRow();
            if (!string.IsNullOrEmpty(contractId))
            {
                row.SetString("3", contractId);
            }
            if (!string.IsNullOrEmpty(memberId))
            {
                row.SetString("1", memberId);
            }
            if (!string.IsNullOrEmpty(memberName))
            {
                row.SetString("2", memberName);
            }
            if (buySell != null)
            {
                row.SetBool("7", buySell.Value);
            }
            // `SetInt` returns an object that accepts the next `SetInt`, so both paging values are
            // written in one chained statement.
            row.SetInt("8", curPosition).SetInt("9", perPage);
            logger.Debug(msg.ToString());
            return msg;
        }

    }
}
