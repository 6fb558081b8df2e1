/*
 * Builds outgoing request messages for financing warehouse-receipt records: adding and editing,
 * three paged query variants, deletion by ID, and three single-record detail lookups. Every public
 * method creates a message stamped with the currently active market ID, fills one or more data
 * rows keyed by numeric strings, logs the whole message at debug level and returns it unsent. Add
 * and edit share GetFinacingMessage and differ only in the message type code. The three query
 * methods share one field layout and differ only in the request type constant. Keys match those
 * the response converters read back, such as "10" for the receipt ID.
 */
using System.Collections.Generic;

using JALRITIA.Utils;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew
{
    /// <summary>
    /// 融资仓单相关请求
    /// </summary>
    public class FinacingCredentailsRequest
    {
        /// <summary>
        /// Shared by every method of the class; each built message, picture data included, is
        /// logged through it at debug level.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(FinacingCredentailsRequest));

        /// <summary>
        /// 生成报文 新增/修改
        /// </summary>
        /// <param name="infos"></param>
        /// <param name="messageType"></param>
        /// <returns></returns>
        static Message GetFinacingMessage(List<FinacingCredentails> infos, string messageType)
        {
            // One message carries the whole batch; its header market is read from the active
            // market at call time, independent of any per-row MarketID written below.
            Message message = Packet.CreateRequestMessage(
                messageType, Runtime.RuntimeValues.ActiveMarketId, null, null, null, null);

            // Each receipt becomes one row, in list order; an empty list yields a message with no
            // rows, and a null list throws when enumerated.
            foreach (var info in infos)
            {
                DataRow row = message.NewRow();
                // Null or empty strings and null nullable values are left unset rather than
                // written, so the receiving side sees those fields as absent; every optional field
                // below follows the same pattern.
                if (!string.IsNullOrEmpty(info.MemberId)) row.SetString("1", info.MemberId);
                if (!string.IsNullOrEmpty(info.CredentailsNo))
                    row.SetString("2", info.CredentailsNo);
                // Receipt weight goes under "5" as a double, whereas memo weight under "15" is
                // written as a long.
                if (info.Weight != null) row.SetDouble("5", info.Weight.Value);//标准重量
                if (info.Quantity != null)
                    row.SetLong("6", info.Quantity.Value);
                if (info.ExperidTime != null)
                    row.SetDate("7", info.ExperidTime.Value);
                if (!string.IsNullOrEmpty(info.MarketID)) row.SetString("3", info.MarketID);
                if (!string.IsNullOrEmpty(info.GoodsID)) row.SetString("4", info.GoodsID);
                if (info.Operator != null)
                    row.SetLong("8", info.Operator.Value);
                if (info.OperatorTime != null)
                    row.SetDate("9", info.OperatorTime.Value);
                // The receipt ID under "10" is the same key the query, delete and detail requests
                // use to address one receipt.
                if (info.CredentailId != null)
                    row.SetLong("10", info.CredentailId.Value);//仓单ID
                // Pictures go in a nested group under "11"; a null or empty list omits the group
                // entirely, and the query converters read an absent group back as an empty list.
                if (info.Pics != null && info.Pics.Count > 0)
                {
                    DataGroup g = new DataGroup();
                    foreach (CredentailsPics pic in info.Pics)
                    {
                        // Each picture writes its name and its data string without the null checks
                        // used elsewhere.
                        var r = g.NewRow();
                        r.SetString("1", pic.PicName);
                        r.SetString("2", pic.PicBytes);
                    }
                    row.SetGroup("11", g);
                }

                // Memos form a second nested group under "12"; keys inside its rows ("11" to "16")
                // belong to the memo rows and are unrelated to the parent row's keys of the same
                // name.
                if (info.Memos != null && info.Memos.Count > 0)
                {
                    DataGroup g = new DataGroup();
                    foreach (CredentailsMemo pic in info.Memos)
                    {
                        DataRow r = g.NewRow();
                        if (pic.MemoId != null)
                            r.SetLong("11", pic.MemoId.Value);
                        if (!string.IsNullOrEmpty(pic.WareHouseName)) 
                            r.SetString("12", pic.WareHouseName);
                        if (!string.IsNullOrEmpty(pic.Position)) r.SetString("13", pic.Position);
                        if (!string.IsNullOrEmpty(pic.Vnumber)) r.SetString("14", pic.Vnumber);
                        if (pic.Weight != null)
                            r.SetLong("15", pic.Weight.Value);
                        if (!string.IsNullOrEmpty(pic.Remark)) r.SetString("16", pic.Remark);
                    }
                    row.SetGroup("12", g);
                }

            }

            return message;
        }

        /// <summary>
        /// 新增仓单请求
        /// </summary>
        /// <param name="info"></param>        
        /// <returns></returns>
        public static Message AddRequest(List<FinacingCredentails> info)
        {
            // Same row layout as EditRequest; only the message type code passed to the shared
            // builder differs.
            Message message = GetFinacingMessage(info, "1205");
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 按条件查询记录请求
        /// </summary>        
        /// <param name="membetID"></param>
        /// <param name="CredentailsId"></param>
        /// <param name="CredentailsNo"></param>
        /// <param name="marketid"></param>
        /// <param name="goodid"></param>
        /// <param name="startpage">查询起始页</param>
        /// <param name="limitpage">起始页每页总量</param>
        /// <returns></returns>
        public static Message QueryRequest(string membetID, long? CredentailsId, string CredentailsNo, string marketid, string goodid, int startpage, int limitpage)
        {
            // The three query variants write this exact layout and differ only in the request type
            // constant.
            Message message = Packet.CreateRequestMessage(
                FinacingCredentailsRequestType.QUERY, Runtime.RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = message.NewRow();
            if (!string.IsNullOrEmpty(membetID))
                row.SetString("1", membetID);
            if (CredentailsId.HasValue)
                row.SetLong("10", CredentailsId.Value);
            if (!string.IsNullOrEmpty(CredentailsNo))
                row.SetString("2", CredentailsNo);
            if (!string.IsNullOrEmpty(marketid))
                row.SetString("3", marketid);
            if (!string.IsNullOrEmpty(goodid))
                row.SetString("4", goodid);
            // Paging fields are always written, even when zero; the query converters read them
            // back under the same keys, together with a total count under "102".
            row.SetInt("100", startpage);
            row.SetInt("101", limitpage);
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 按条件查询记录请求
        /// </summary>
        /// <param name="membetID"></param>
        /// <param name="CredentailsId"></param>
        /// <param name="CredentailsNo"></param>
        /// <param name="marketid"></param>
        /// <param name="goodid"></param>
        /// <param name="startpage">查询起始页</param>
        /// <param name="limitpage">查询页数</param>
        /// <returns></returns>
        public static Message QueryHistoryRequest(string membetID, long? CredentailsId, string CredentailsNo, string marketid, string goodid, int startpage, int limitpage)
        {
            // Same filters and paging keys as QueryRequest, sent under the history request type.
            Message message = Packet.CreateRequestMessage(
                FinacingCredentailsRequestType.QUERYHISTORY, Runtime.RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = message.NewRow();
            if (!string.IsNullOrEmpty(membetID))
                row.SetString("1", membetID);
            if (CredentailsId.HasValue)
                row.SetLong("10", CredentailsId.Value);
            if (!string.IsNullOrEmpty(CredentailsNo))
                row.SetString("2", CredentailsNo);
            if (!string.IsNullOrEmpty(marketid))
                row.SetString("3", marketid);
            if (!string.IsNullOrEmpty(goodid))
                row.SetString("4", goodid);
            row.SetInt("100", startpage);
            row.SetInt("101", limitpage);
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 按条件查询记录请求
        /// </summary>
        /// <param name="membetID"></param>
        /// <param name="CredentailsId"></param>
        /// <param name="CredentailsNo"></param>
        /// <param name="marketid"></param>
        /// <param name="goodid"></param>
        /// <param name="startpage">查询起始页</param>
        /// <param name="limitpage">查询页数</param>
        /// <returns></returns>
        public static Message QueryRecordRequest(string membetID, long? CredentailsId, string CredentailsNo, string marketid, string goodid, int startpage, int limitpage)
        {
            // Same filters and paging keys as QueryRequest, sent under the record request type.
            Message message = Packet.CreateRequestMessage(
                FinacingCredentailsRequestType.QUERY_RECORD, Runtime.RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = message.NewRow();
            if (!string.IsNullOrEmpty(membetID))
                row.SetString("1", membetID);
            if (CredentailsId.HasValue)
                row.SetLong("10", CredentailsId.Value);
            if (!string.IsNullOrEmpty(CredentailsNo))
                row.SetString("2", CredentailsNo);
            if (!string.IsNullOrEmpty(marketid))
                row.SetString("3", marketid);
            if (!string.IsNullOrEmpty(goodid))
                row.SetString("4", goodid);
            row.SetInt("100", startpage);
            row.SetInt("101", limitpage);
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 删除请求
        /// </summary>
        /// <param name="ids">多个仓单ID</param>
        /// <returns></returns>
        public static Message DeleteRequest(List<long> ids)
        {
            Message message = Packet.CreateRequestMessage(
                FinacingCredentailsRequestType.DELETE, Runtime.RuntimeValues.ActiveMarketId, null, null, null, null);
            // One row per ID, each holding only that ID under "10" as a long; duplicate IDs are
            // sent as repeated rows.
            foreach (var id in ids)
            {
                message.NewRow().SetLong("10", id);
            }
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 编辑仓单
        /// </summary>
        /// <param name="info"></param>        
        /// <returns></returns>
        public static Message EditRequest(List<FinacingCredentails> info)
        {
            // Shares the add layout, so any field added to GetFinacingMessage changes both add and
            // edit requests.
            Message message = GetFinacingMessage(info, "1206");
            logger.Debug(message.ToString());
            return message;
        }


        /// <summary>
        /// 查询明细
        /// </summary>
        /// <param name="CredentailsId"></param>
        /// <returns></returns>
        public static Message QueryDetailRequest(string CredentailsId)
        {
            Message message = Packet.CreateRequestMessage(
              FinacingCredentailsRequestType.QUERY_DETAIL, Runtime.RuntimeValues.ActiveMarketId, null, null, null, null);
            // The receipt ID under "10" is written as a string here, not as a long as in the other
            // requests; when it is null or empty the message still carries one row with no fields.
            DataRow row = message.NewRow();
            if (!string.IsNullOrEmpty(CredentailsId))
                row.SetString("10", CredentailsId);

            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 查询明细
        /// </summary>
        /// <param name="CredentailsId"></param>
        /// <returns></returns>
        public static Message QueryHistoryDetailRequest(string CredentailsId)
        {
            Message message = Packet.CreateRequestMessage(
              FinacingCredentailsRequestType.QUERY_HISTORY_DETAIL, Runtime.RuntimeValues.ActiveMarketId, null, null, null, null);
            // Same single-field layout as QueryDetailRequest under the history detail type.
            DataRow row = message.NewRow();
            if (!string.IsNullOrEmpty(CredentailsId))
                row.SetString("10", CredentailsId);

            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 查询操作记录明细
        /// </summary>
        /// <param name="CredentailsId"></param>
        /// <returns></returns>
        public static Message QueryRecordDetailRequest(string CredentailsId)
        {
            Message message = Packet.CreateRequestMessage(
              FinacingCredentailsRequestType.QUERY_RECORD_DETAIL, Runtime.RuntimeValues.ActiveMarketId, null, null, null, null);
            // Same single-field layout as QueryDetailRequest under the record detail type.
            DataRow row = message.NewRow();
            if (!string.IsNullOrEmpty(CredentailsId))
                row.SetString("10", CredentailsId);

            logger.Debug(message.ToString());
            return message;
        }
    }

}
