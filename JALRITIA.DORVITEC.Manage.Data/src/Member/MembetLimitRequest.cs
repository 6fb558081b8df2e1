/*
 * Builds the four limit request messages under the active market: system limit edit and query, and
 * member limit edit and query. Each uses its own literal message type and writes fields under
 * fixed keys. Each method logs the built message at debug level and returns it without sending it.
 */
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class MembetLimitRequest
    {
        public static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(MembetLimitRequest));
        /// <summary>
        /// 修改系统限制
        /// </summary>
        public static Message EditSysLimit(long notice, long dealmax, long funinmax,bool all)
        {
            Message request = Packet.CreateRequestMessage("338", RuntimeValues.ActiveMarketId);
            DataRow row = request.NewRow();
            // The setters chain, so all four values go into one row: key 1 carries notice, key 2
            // the deal maximum, key 3 the fund-in maximum and key 4 the flag.
            row.SetLong("1", notice).SetLong("2", dealmax).SetLong("3", funinmax).SetBool("4", all);
            logger.Debug("修改系统限制请求包:" + request);
            return request;
        }
        /// <summary>
        /// 查询系统限制
        /// </summary>
        public static Message QuerySysLimit()
        {
            // No row is added, so the request carries only what CreateRequestMessage puts in it.
            Message request = Packet.CreateRequestMessage("337", RuntimeValues.ActiveMarketId);

            logger.Debug("查询微盘系统限制请求包:" + request);
            return request;
        }
        /// <summary>
        /// 修改会员限制
        /// </summary>
        public static Message EditMemberLimit(string id, long dealleft, long funinleft)
        {
            Message request = Packet.CreateRequestMessage("339", RuntimeValues.ActiveMarketId);
            DataRow row = request.NewRow();
            // Setter order does not matter because fields are keyed: id still lands under key 1
            // even though it is written second.
            row.SetLong("2", dealleft).SetString("1", id).SetLong("3", funinleft);
            logger.Debug("修改会员限制请求包:" + request);
            return request;
        }
        /// <summary>
        /// 查询会员限制
        /// </summary>
        public static Message QueryMemberLimit(string id, string name, int curposition, int perpage)
        {
            Message request = Packet.CreateRequestMessage("336", RuntimeValues.ActiveMarketId);
            DataRow row = request.NewRow();
            // Name and id are optional filters and are left out when empty. Paging under keys 100
            // and 101 is always sent; for example, curposition 0 and perpage 15 write 0 and 15.
            if (!string.IsNullOrEmpty(name))
                row.SetString("2", name);
            if (!string.IsNullOrEmpty(id))
                row.SetString("1", id);
            row.SetInt("100", curposition).SetInt("101", perpage);
            logger.Debug("查询微盘会员限制请求包:" + request);
            return request;
        }
    }
}
