/*
 * Builds outgoing request messages for two member queries. Each method creates a message with a
 * fixed request code and RuntimeValues.ActiveMarketId, fills the row from NewRow with its
 * arguments under numeric field keys, logs the message and returns it without sending it. Optional
 * string arguments that are null or empty are left out of the row, so the field is absent rather
 * than blank.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    /// <summary>
    /// 查询会员手续费请求包
    /// </summary>
    public class MemberPoundageInfoRequest
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(MemberPoundageInfoRequest));
        #region 查询市场人员/经纪人名下会员请求包
        /// <summary>
        /// 查询市场人员/经纪人名下会员请求包
        /// </summary>
        /// <param name="id">市场人员/经纪人ID</param>
        ///<param name="type">类型.1经纪人，2市场人员</param>
        /// <returns></returns>
        public static Message QueryMemberInfo(string id, string type)
        {

            // The market comes from RuntimeValues.ActiveMarketId at call time, so the request
            // targets whichever market is active when this runs.
            Message message = Packet.CreateRequestMessage("274",RuntimeValues.ActiveMarketId,
                                                          null,
                                                          null, null,null);
            DataRow row = message.NewRow();
            // An empty id and a null id are treated alike: field "1" is simply not set.
            if (!string.IsNullOrEmpty(id))
            {
                row.SetString("1", id);
            }
            if (!string.IsNullOrEmpty(type))
            {
                row.SetString("2",type);
            }

            logger.Debug("查询市场人员/经纪人名下会员请求包:" + message.ToString());

            return message;
        }
        #endregion

        #region 查询经纪人/市场人员名下会员信息请求包
        /// <summary>
        /// 查询经纪人/市场人员名下会员信息请求包
        /// </summary>
        /// <param name="memberType">当前用户 1.经纪人，2.市场人员</param>
        /// <param name="brokerid">经纪人ID//为空则查询所有经纪人</param>
        /// <param name="memberId">会员ID</param>
        /// <param name="marketid">市场人员ID</param>
        /// <param name="type">查看类型：1.会员，2.商品</param>
        /// <param name="refId">会员或商品ID</param>
        /// <param name="start">当前页面位置，第一页为0</param>
        /// <param name="limit">每页查询行数</param>
        /// <returns></returns>
        public static Message QueryMemberPoundageInfo( string memberType,string brokerid, string memberId,
                                                      string marketid, string type, string refId, int start, int limit)
        {
            Message message = Packet.CreateRequestMessage("275", RuntimeValues.ActiveMarketId,
                                                          null,
                                                          null, null,null);
            DataRow row = message.NewRow();
            
            // SetString is called for memberType whatever its value, unlike the optional strings
            // that follow, so field "2" is always present in this request.
            row.SetString("2", memberType);

            // Field keys do not follow argument order: brokerid goes to "1", memberId to "3", type
            // to "4", marketid to "5" and refId to "6".
            if (!string.IsNullOrEmpty(brokerid))
            {
                row.SetString("1", brokerid);
            }
            if (!string.IsNullOrEmpty(memberId))
            {
                row.SetString("3", memberId);
            }
            if (!string.IsNullOrEmpty(marketid))
            {
                row.SetString("5", marketid);
            }
            if (!string.IsNullOrEmpty(type))
            {
                row.SetString("4",type);
            }
            if (!string.IsNullOrEmpty(refId))
            {
                row.SetString("6",refId);
            }
            // Paging values are always written, and SetInt returns the row so the calls chain;
            // start 20 with limit 10 puts 20 in field "7" and 10 in field "8".
            row.SetInt("7",start).SetInt("8",limit);

            logger.Debug("查询市场人员/经纪人名下会员手续费请求包:" + message.ToString());

            return message;
        }
        #endregion
    }
}
