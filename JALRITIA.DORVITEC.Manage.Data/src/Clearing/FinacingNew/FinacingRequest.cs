/*
 * Builds outgoing financing request messages for the active market. Each static method creates a
 * message with one FinacingRequestType code through Packet.CreateRequestMessage and fills DataRow
 * fields keyed by FinacingTag. It then logs the whole message at debug level and returns it
 * without sending it. Optional text fields are written only when non-empty, and optional numbers
 * and dates only when they have a value, so an omitted input is missing from the row rather than
 * sent as empty or zero.
 */
using System;
using System.Collections.Generic;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;


namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew
{
    public  class FinacingRequest
    {
        /// <summary>
        /// Shared by every builder here; each method logs its finished message through it just
        /// before returning.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(FinacingRequest));
        /// <summary>
        /// 创建添加融资请求报文
        /// </summary>
        /// <param name="infos"></param>
        /// <returns></returns>
        public static Message AddRequest(List<FinacingInfo> infos)
        {
            Message request = Packet.CreateRequestMessage(FinacingRequestType.ADD, RuntimeValues.ActiveMarketId);
            DataRow row;
            foreach (FinacingInfo info in infos)
            {
                // Each FinacingInfo gets its own row, so an empty list gives a message with no
                // rows at all.
                row = request.NewRow();

                // Only member, currency, amount, type and remark are sent. ID, dates, status and
                // operator fields of FinacingInfo play no part in an add request.
                if (!string.IsNullOrEmpty(info.MemberId))
                {
                    row.SetString(FinacingTag.MEMBER_ID, info.MemberId);
                }
                if (!string.IsNullOrEmpty(info.CurID))
                {
                    row.SetString(FinacingTag.CUR_ID, info.CurID);
                }
                // Amount is nullable, so a null value leaves AMOUNT off the row instead of sending
                // 0.
                if (info.Amount != null)
                {
                    row.SetLong(FinacingTag.AMOUNT, info.Amount.Value);
                }
                if (!string.IsNullOrEmpty(info.FinacingType))
                {
                    row.SetString(FinacingTag.TYPE, info.FinacingType);
                }
                if (!string.IsNullOrEmpty(info.Remark))
                {
                    row.SetString(FinacingTag.REMARK, info.Remark);
                }
            }
            logger.Debug(request.ToString());
            return request;
        }

        /// <summary>
        /// 创建融资查询请求报文
        /// </summary>
        /// <param name="membetID">会员ID</param>
        /// <param name="startpage">起始位置</param>
        /// <param name="limitpage">限制数</param>
        /// <returns></returns>
        public static Message QueryRequest(string membetID, string curid,
                    string ftype, string status, DateTime? start,
                    DateTime? end, int startpage, int limitpage)
        {
            // Unlike AddRequest, the query always uses a single row, carrying every filter and the
            // paging values together.
            Message request = Packet.CreateRequestMessage(FinacingRequestType.QUERY, RuntimeValues.ActiveMarketId);
            DataRow row = request.NewRow();
            if (!string.IsNullOrEmpty(membetID))
            {
                row.SetString(FinacingTag.MEMBER_ID, membetID);
            }
            if (!string.IsNullOrEmpty(ftype))
            {
                row.SetString(FinacingTag.TYPE, ftype);
            }
            if (!string.IsNullOrEmpty(status))
            {
                row.SetString(FinacingTag.STATUS, status);
            }
            if (!string.IsNullOrEmpty(curid))
            {
                row.SetString(FinacingTag.CUR_ID, curid);
            }
            if (start.HasValue)
            {
                // TIME_START and TIME_END use tags 6 and 7, which on query result rows carry
                // FINANCING_DAY and REDEEM_DAY.
                row.SetDate(FinacingTag.TIME_START, start.Value);
            }
            if (end.HasValue)
            {
                row.SetDate(FinacingTag.TIME_END, end.Value);
            }
            // Paging is written unconditionally. For example, startpage 20 and limitpage 10 set
            // START=20 and LIMIT=10 on the row.
            row.SetInt(FinacingTag.START, startpage);
            row.SetInt(FinacingTag.LIMIT, limitpage);

            logger.Debug(request.ToString());
            return request;
        }

        /// <summary>
        /// 创建删除融资请求报文
        /// </summary>
        /// <param name="ids">融资ID</param>
        /// <returns></returns>
        public static Message DeleteRequest(List<long> ids, string remark)
        {
            Message request = Packet.CreateRequestMessage(FinacingRequestType.DELETE, RuntimeValues.ActiveMarketId);
            DataRow row = request.NewRow();
            // The IDs go into a nested group with one group row per ID under tag ID, and the group
            // hangs off the outer row under GROUP. For example, ids {5, 9} give two group rows.
            // Duplicates are sent as given, and an empty list still attaches an empty group.
            DataGroup group = new DataGroup();
            foreach (long item in ids)
            {
                group.NewRow().SetLong(FinacingTag.ID, item);
            }
            row.SetGroup(FinacingTag.GROUP, group);
            if (!string.IsNullOrEmpty(remark))
            {
                row.SetString(FinacingTag.REMARK, remark);
            }

            logger.Debug(request.ToString());
            return request;
        }

        /// <summary>
        /// 创建编辑融资请求报文
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static Message EditRequest(long id, long amount, string remark)
        {
            Message request = Packet.CreateRequestMessage(FinacingRequestType.EDIT, RuntimeValues.ActiveMarketId);
            DataRow row = request.NewRow();
            // SetLong returns the row, so the calls chain. ID and amount are always written; the
            // remark is written only when non-empty.
            row.SetLong(FinacingTag.ID, id)
                .SetLong(FinacingTag.AMOUNT, amount);
            if (!string.IsNullOrEmpty(remark))
            {
                row.SetString(FinacingTag.REMARK, remark);
            }
            logger.Debug(request.ToString());
            return request;
        }

        /// <summary>
        /// Uses the MEMBER_FUND code and applies the same three optional filters as QueryRequest,
        /// but has no dates or paging.
        /// </summary>
        public static Message QueryFundRequest(string membetID, string curid,
                    string ftype)
        {
            Message request = Packet.CreateRequestMessage(FinacingRequestType.MEMBER_FUND, RuntimeValues.ActiveMarketId);
            DataRow row = request.NewRow();
            if (!string.IsNullOrEmpty(membetID))
            {
                row.SetString(FinacingTag.MEMBER_ID, membetID);
            }
            if (!string.IsNullOrEmpty(ftype))
            {
                row.SetString(FinacingTag.TYPE, ftype);
            }
            if (!string.IsNullOrEmpty(curid))
            {
                row.SetString(FinacingTag.CUR_ID, curid);
            }
            logger.Debug(request.ToString());
            return request;
        }

        
    }
}
