/*
 * Builds request messages for warehouse receipt freeze work: a paged member holding query, a
 * receipt detail query, a paged freeze or unfreeze log query, and the freeze or unfreeze command
 * itself. Each method creates a message with its own request code and the active market ID, fills
 * the row from NewRow under numeric field keys, logs it through the shared logger and returns it
 * for the caller to send. Optional strings are written only when non-empty, and nullable filters
 * only when they have a value.
 */
using System;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Freeze
{
    /// <summary>
    /// 冻结或解冻仓单
    /// </summary>
    public class FrozenUnWreceiptRequest
    {
        public static Logger logger = LoggerManager.GetLogger(typeof (FrozenUnWreceiptRequest));

        #region 会员持仓信息查询
        /// <summary>
        /// 会员持仓信息查询
        /// </summary>
        /// <param name="memberId"></param>
        /// <param name="memberName"></param>
        /// <param name="goodId"></param>
        /// <param name="curPosition">当前请求位置</param>
        /// <param name="perPage">每页请求记录数</param>
        /// <returns></returns>
        public static Message MemberWreceiptQuery(string memberId, string memberName, string goodId, int curPosition,
                                                  int perPage)
        {
            Message message = Packet.CreateRequestMessage("670", RuntimeValues.ActiveMarketId, null, null, null, null);

            DataRow row = message.NewRow();
            // Member ID, name and goods ID are optional filters; an empty or null value leaves
            // fields "1", "2" or "3" out.
            if (!string.IsNullOrEmpty(memberId))
            {
                row.SetString("1",memberId);
            }
            if (!string.IsNullOrEmpty(memberName))
            {
                row.SetString("2",memberName);
            }
            if (!string.IsNullOrEmpty(goodId))
            {
                row.SetString("3",goodId);
            }
            // Position and page size are always written, to fields "4" and "5", through chained
            // setters.
            row.SetInt("4",curPosition).SetInt("5",perPage);

            FrozenUnWreceiptRequest.logger.Debug(message.ToString());
            return message;
        }
        #endregion

        #region 会员仓单明细查询
        /// <summary>
        /// 会员仓单明细查询
        /// </summary>
        /// <param name="memberId"></param>
        /// <param name="goodsId"></param>
        /// <returns></returns>
        public static Message MemberWreceiptDetailQuery(string memberId, string goodsId)
        {
            Message message = Packet.CreateRequestMessage("671",RuntimeValues.ActiveMarketId, null,
                                                          null, null, null);

            DataRow row = message.NewRow();
            // Both IDs are written as given, with no empty check, so this request always carries
            // fields "1" and "2".
            row.SetString("1", memberId).SetString("2", goodsId);

            FrozenUnWreceiptRequest.logger.Debug(message.ToString());
            return message;
        } 
        #endregion

        #region 冻结/解冻仓单日志查询
        /// <summary>
        /// 冻结/解冻仓单日志查询
        /// </summary>
        /// <param name="memberId"></param>
        /// <param name="memberName"></param>
        /// <param name="wreceiptId">仓单号</param>
        /// <param name="timeStart"></param>
        /// <param name="timeEnd"></param>
        /// <param name="operateType">操作类型 true 冻结 false 解冻</param>
        /// <param name="curPosition"></param>
        /// <param name="perPage"></param>
        /// <param name="goodsId"></param>
        /// <returns></returns>
        public static Message FrozenUnWreceiptLogQuery(string memberId, string memberName, string wreceiptId,
                                                       DateTime? timeStart, DateTime? timeEnd, bool? operateType,
                                                       int curPosition, int perPage, string goodsId)
        {
            Message message = Packet.CreateRequestMessage("705",RuntimeValues.ActiveMarketId, null, null, null, null);

            DataRow row = message.NewRow();
            if (!string.IsNullOrEmpty(memberId))
            {
                row.SetString("1",memberId);
            }
            if (!string.IsNullOrEmpty(memberName))
            {
                row.SetString("2", memberName);
            }
            if (!string.IsNullOrEmpty(wreceiptId))
            {
                row.SetString("3",wreceiptId);
            }
            // goodsId is the last parameter but goes to field "9", after the filters at "1" to "6"
            // and the paging at "7" and "8".
            if (!string.IsNullOrEmpty(goodsId))
            {
                row.SetString("9",goodsId);
            }
            // A null operateType leaves field "4" out; true or false is written as given.
            if (operateType != null)
            {
                row.SetBool("4",(bool) operateType);
            }
            // Each time bound is optional on its own, so a request may carry only a start in "5",
            // only an end in "6", both or neither.
            if (timeStart != null)
            {
                row.SetDate("5",(DateTime) timeStart);
            }
            if (timeEnd != null)
            {
                row.SetDate("6",(DateTime) timeEnd);
            }
            // Paging is always present, in fields "7" and "8".
            row.SetInt("7",curPosition).SetInt("8", perPage);

            FrozenUnWreceiptRequest.logger.Debug(message.ToString());
            return message;
        }
        #endregion

        #region 冻结或解冻仓单
        /// <summary>
        /// 冻结或解冻仓单
        /// </summary>
        /// <param name="memberId">会员ID</param>
        /// <param name="goodsId">商品Id</param>
        /// <param name="num">数量</param>
        /// <param name="seq">序列号自定义</param>
        /// <param name="remark">备注</param>
        /// <param name="operateType">操作类型 true 冻结 false 解冻</param>
        /// <returns></returns>
        public static Message FrozenUnWreceipt(string memberId, string goodsId, long num, string seq, string remark, bool operateType)
        {
            Message message = Packet.CreateRequestMessage("882",RuntimeValues.ActiveMarketId, null, null, null, null);

            DataRow row = message.NewRow();
            // seq is optional; an empty or null value leaves field "4" unset.
            if (!string.IsNullOrEmpty(seq))
            {
                row.SetString("4", seq);
            }
            if (!string.IsNullOrEmpty(remark))
            {
                row.SetString("5", remark);
            }

            // Member, goods, quantity and operation type are always written, to fields "1", "2",
            // "3" and "6", through setters that each return the row.
            row.SetString("1",memberId).SetString("2",goodsId).SetLong("3", num).SetString("5",remark)
                .SetBool("6",operateType);

            FrozenUnWreceiptRequest.logger.Debug(message.ToString());
            return message;
        } 
        #endregion
    }
}
