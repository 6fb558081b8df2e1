/*
 * Builds request messages for the active market's position and freeze screens: a member position
 * query, a position detail query, a freeze/unfreeze log query and a freeze/unfreeze operation.
 * Each static method creates a message with its own fixed request code and
 * RuntimeValues.ActiveMarketId, adds one data row and fills it by numeric string keys. It then
 * writes the message to the debug log and returns it. Optional filters that are null or empty are
 * left out of the row, while paging and required values are always written.
 */
using System;
using JALRITIA.Net;

using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Utils;
using JALRITIA.DORVITEC.Manage.Data;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Freeze
{
    public class FrozenUnGoodsRequest
    {
        /// <summary>
        /// Shared by every method here; each built message is logged at debug level before it is
        /// returned.
        /// </summary>
        public static Logger logger = LoggerManager.GetLogger(typeof(FrozenUnGoodsRequest));

        /// <summary>
        /// 发送：会员持仓查询
        /// </summary>
        public static Message MemberPositionInfo(string memberId, string memberName, string contractId, bool? buySell, int curPosition, int perPage)
        {
            // Request code 667 for the active market; the four trailing arguments are passed as
            // null.
            Message msg = Packet.CreateRequestMessage("667", RuntimeValues.ActiveMarketId,null,null,null,null);
            DataRow row = msg.NewRow();
            // Empty strings count as absent, so a blank member id is omitted rather than sent as
            // an empty value.
            if (!string.IsNullOrEmpty(memberId))
            {
                row.SetString("2", memberId);
            }
            if (!string.IsNullOrEmpty(memberName))
            {
                row.SetString("3", memberName);
            }
            if (!string.IsNullOrEmpty(contractId))
            {
                row.SetString("1", contractId);
            }
            // Direction is a tri-state filter: null leaves key "4" unset, while true or false is
            // unwrapped and written.
            if (buySell != null)
            {
                row.SetBool("4", (bool)buySell);
            }

            // Paging values are written unconditionally, even when zero.
            row.SetInt("5", curPosition).SetInt("6", perPage);

            logger.Debug(msg.ToString());
            return msg;
        }

        /// <summary>
        /// 发送：持仓明细查询
        /// </summary>
        public static Message PositionDetailQuery(string contractId, string memberId, bool buySell, bool depositWay)
        {

            // Every field here is written without null checks, so a null contractId or memberId is
            // passed straight to SetString.
            Message msg = Packet.CreateRequestMessage("668", RuntimeValues.ActiveMarketId,null,null,null,null);

            msg.NewRow().SetString("1", contractId)
                .SetString("2", memberId).SetBool("3", buySell)
                .SetBool("4", depositWay);

            logger.Debug(msg.ToString());
            return msg;
        }


        /// <summary>
        /// 发送：冻结解冻日志查询
        /// </summary>
        public static Message FrozenUnPositionLogQuery(string contractId, string memberId, string memberName, DateTime? timeStart, DateTime? timeEnd, bool? operateType, int curPosition, int perPage)
        {
            Message msg = Packet.CreateRequestMessage("704", RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = msg.NewRow();
            if (!string.IsNullOrEmpty(contractId))
            {
                row.SetString("1", contractId);
            }
            if (!string.IsNullOrEmpty(memberId))
            {
                row.SetString("2", memberId);
            }
            if (!string.IsNullOrEmpty(memberName))
            {
                row.SetString("3", memberName);
            }
            if (operateType != null)
            {
                row.SetBool("6", (bool)operateType);
            }

            // The start is cut to midnight, so a start of 15:30 matches from 00:00 of that day.
            if (timeStart != null)
            {
                row.SetDate("4", ((DateTime)timeStart).Date);
            }
            if (timeEnd != null)
            {
                // The end moves to the last millisecond of its own day: 15:30 becomes next
                // midnight minus 1 ms, which is 23:59:59.999, so the whole end day is included.
                row.SetDate("5", ((DateTime)timeEnd).AddDays(1).Date.AddMilliseconds(-1));
            }

            row.SetInt("7", curPosition).SetInt("8", perPage);

            logger.Debug(msg.ToString());
            return msg;
        }

        /// <summary>
        /// 发送：冻结解冻操作
        /// </summary>
        public static Message FrozenUnPosition(string contractId, string memberId,bool buySell,bool deposit,long num,string seq,string remark,bool operateType,bool? isToday)
        {
            Message msg = Packet.CreateRequestMessage("881", RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = msg.NewRow();

            // Key "9" is only sent with a sequence; when seq is null or empty, isToday is ignored
            // even if it has a value.
            if (!string.IsNullOrEmpty(seq))
            {
                row.SetString("6", seq);

                if (isToday != null)
                {
                    row.SetBool("9", (bool)isToday);
                }
            }

            if (!string.IsNullOrEmpty(remark))
            {
                row.SetString("7", remark);
            }

            // Required fields are written after the optional ones; num goes out as a long under
            // key "5".
            row.SetString("1", contractId).SetString("2", memberId).SetBool("3", buySell).SetBool("4", deposit).SetLong("5", num).SetBool("8", operateType);

            logger.Debug(msg.ToString());
            return msg;
        }
        
    }
}
