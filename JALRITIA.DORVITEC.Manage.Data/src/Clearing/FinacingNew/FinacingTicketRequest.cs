/*
 * Builds outgoing request messages for ticket financing operations (adding, editing, deleting and
 * several kinds of query) without sending them. Each public method creates a Message through
 * Packet.CreateRequestMessage for the market in RuntimeValues.ActiveMarketId, fills one or more
 * rows keyed by numeric strings, logs the message at debug level and returns it to the caller. Add
 * and edit share GetFinacingMessage and write one row per ticket. Delete writes one row per id.
 * Each query writes a single filter row. Key "27" carries the bill id in every operation that
 * sends one.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew
{
    public class FinacingTicketRequest
    {
        /// <summary>
        /// One static logger is shared by all calls; each public method writes the finished message
        /// to it at debug level before returning.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(FinacingTicketRequest));

        /// <summary>
        /// Shared by AddRequest and EditRequest, which differ only in the message type code passed
        /// in. Each FinacingTicket becomes one row, and a property is written only when it has a
        /// value. An empty list yields a message with no rows; a null list throws when the foreach
        /// starts.
        /// </summary>
        private static Message GetFinacingMessage(List<FinacingTicket> infos, String messageType)
        {
            // The four trailing nulls are passed unchanged by every method in this class; only the
            // type code differs between operations.
            Message message = Packet.CreateRequestMessage(messageType, 
                RuntimeValues.ActiveMarketId, null, null, null, null);
            foreach (FinacingTicket model in infos)
            {
                // Each NewRow call adds a separate row, so the row order in the message follows
                // the order of the input list.
                DataRow row = message.NewRow();
                // Strings are skipped when null or "", so an empty string is never sent. For
                // example, MemberId "M1" with a null Remark gives key "1" = "M1" and no key "21".
                if (!String.IsNullOrEmpty(model.MemberId))
                {
                    row.SetString("1", model.MemberId);
                }
                if (!String.IsNullOrEmpty(model.TicketNo))
                {
                    row.SetString("2", model.TicketNo);
                }
                // Nullable numbers are cast to long only after the null check; a null Fund leaves
                // key "3" absent rather than sending 0.
                if (model.Fund != null)
                {
                    row.SetLong("3", (long)model.Fund);
                }
                // Dates follow the same pattern: the value is written only when present, so a null
                // Draft_Time leaves key "4" off the row.
                if (model.Draft_Time != null)
                {
                    row.SetDate("4", (System.DateTime)model.Draft_Time);
                }
                if (!String.IsNullOrEmpty(model.Drawer))
                {
                    row.SetString("5", model.Drawer);
                }
                if (!String.IsNullOrEmpty(model.DrawerName))
                {
                    row.SetString("6", model.DrawerName);
                }
                if (!String.IsNullOrEmpty(model.DrawerID))
                {
                    row.SetString("7", model.DrawerID);
                }
                if (!String.IsNullOrEmpty(model.DraweeName))
                {
                    row.SetString("8", model.DraweeName);
                }
                if (!String.IsNullOrEmpty(model.DraweeBankID))
                {
                    row.SetString("9", model.DraweeBankID);
                }
                if (!String.IsNullOrEmpty(model.DraweeBankAddress))
                {
                    row.SetString("10", model.DraweeBankAddress);
                }
                if (model.ExperidTime != null)
                {
                    row.SetDate("11", (System.DateTime)model.ExperidTime);
                }
                if (!String.IsNullOrEmpty(model.AgreementID))
                {
                    row.SetString("12", model.AgreementID);
                }
                if (!String.IsNullOrEmpty(model.PayeeName))
                {
                    row.SetString("13", model.PayeeName);
                }
                if (!String.IsNullOrEmpty(model.PayeeID))
                {
                    row.SetString("14", model.PayeeID);
                }
                if (!String.IsNullOrEmpty(model.PayeeBankName))
                {
                    row.SetString("15", model.PayeeBankName);
                }
                if (!String.IsNullOrEmpty(model.Recorder))
                {
                    row.SetString("16", model.Recorder);
                }
                if (!String.IsNullOrEmpty(model.Checker))
                {
                    row.SetString("17", model.Checker);
                }
                if (model.PledgeFund != null)
                {
                    row.SetLong("18", (long)model.PledgeFund);
                }
                if (model.MinMunFund != null)
                {
                    row.SetLong("19", (long)model.MinMunFund);
                }
                if (!String.IsNullOrEmpty(model.Endorsement))
                {
                    row.SetString("20", model.Endorsement);
                }
                if (!String.IsNullOrEmpty(model.Remark))
                {
                    row.SetString("21", model.Remark);
                }
                if (model.Operator != null)
                {
                    row.SetLong("22", (long)model.Operator);
                }
                if (model.OperatorTime != null)
                {
                    row.SetDate("23", (System.DateTime)model.OperatorTime);
                }
                if (model.CancleOperator != null)
                {
                    row.SetLong("24", (long)model.CancleOperator);
                }
                if (model.CancleOperatorTime != null)
                {
                    row.SetDate("25", (System.DateTime)model.CancleOperatorTime);
                }
                // Key "26" is never written here, and the bill id goes under "27", the same key
                // that DeleteRequest and the query methods use for the id.
                if (model.BillId != null)
                {
                    row.SetLong("27", (long)model.BillId);
                }
                // Pictures are sent as a nested group under key "28" only when the list is
                // non-null and has at least one entry, so an empty Pics list adds nothing to the
                // row.
                if (model.Pics != null && model.Pics.Count > 0)
                {
                    DataGroup dataGroup = new DataGroup();
                    foreach (TicketPics pic in model.Pics)
                    {
                        // Each picture becomes a row of the nested group, with its name under "1"
                        // and its PicBytes string under "2".
                        DataRow dataRow = dataGroup.NewRow();
                        dataRow.SetString("1", pic.PicName)
                            .SetString("2", pic.PicBytes);
                    }
                    row.SetGroup("28", dataGroup);
                }
            }
            return message;
        }

        /// <summary>
        /// 票据融资新增
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public static Message AddRequest(List<FinacingTicket> info)
        {
            // Uses the literal type code "1200". EditRequest goes through the same row builder
            // with "1201", so any field change in GetFinacingMessage affects both add and edit.
            Message message = GetFinacingMessage(info, "1200");
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 票据融资查询
        /// </summary>
        /// <param name="membetID"></param>
        /// <param name="ticketId"></param>
        /// <param name="ticketNo"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="startpage"></param>
        /// <param name="limitpage"></param>
        /// <returns></returns>
        public static Message QueryRequest(String membetID, long? ticketId, String ticketNo,
            DateTime? start, DateTime? end, int startpage, int limitpage)
        {
            // Unlike add and edit, the query builders take their type code from
            // FinacingTicketRequestType.
            Message message = Packet.CreateRequestMessage(FinacingTicketRequestType.QUERY, 
                RuntimeValues.ActiveMarketId, null, null, null, null);
            // A query sends exactly one row, holding every filter that was given; filters left
            // null or empty are omitted.
            DataRow dataRow = message.NewRow();
            if (!String.IsNullOrEmpty(membetID))
            {
                dataRow.SetString("1", membetID);
            }
            // The ticket id goes under "27", the key the add, edit and delete builders use for the
            // bill id.
            if (ticketId != null)
            {
                dataRow.SetLong("27", (long)ticketId);
            }
            if (!String.IsNullOrEmpty(ticketNo))
            {
                dataRow.SetString("2", ticketNo);
            }
            if (start != null)
            {
                // The start and end of the date range go under "4" and "5". Either bound may be
                // left out on its own.
                dataRow.SetDate("4", (System.DateTime)start);
            }
            if (end != null)
            {
                dataRow.SetDate("5", (System.DateTime)end);
            }

            // Paging values are always written, even when zero. For example, startpage 0 and
            // limitpage 20 send "100" = 0 and "101" = 20; the query responses read the same keys
            // back together with a total under "102".
            dataRow.SetInt("100", startpage);
            dataRow.SetInt("101", limitpage);
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 票据融资删除
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static Message DeleteRequest(List<Int64> ids)
        {
            // Delete carries no filter row, only the ids. The list [5, 9] gives two rows, each
            // holding one id under "27"; an empty list gives a message with no rows.
            Message message = Packet.CreateRequestMessage(FinacingTicketRequestType.DELETE,
                RuntimeValues.ActiveMarketId, null, null, null, null);
            foreach (Int64 id in ids)
            {
                DataRow dataRow = message.NewRow();
                dataRow.SetLong("27", id);
            }
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 票据融资修改
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public static Message EditRequest(List<FinacingTicket> info)
        {
            // Same builder as AddRequest but with type code "1201", so every ticket must carry all
            // the fields to be sent in its row.
            Message message = GetFinacingMessage(info, "1201");
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 历史信息查询
        /// </summary>
        /// <param name="membetID"></param>
        /// <param name="ticketId"></param>
        /// <param name="ticketNo"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="startcancle"></param>
        /// <param name="endcancle"></param>
        /// <param name="startpage"></param>
        /// <param name="limitpage"></param>
        /// <returns></returns>
        public static Message QueryHistoryRequest(String membetID, long? ticketId, String ticketNo,
            DateTime? start, DateTime? end, DateTime? startcancle, DateTime? endcancle, int startpage, int limitpage)
        {
            // Same filter layout as QueryRequest, with a second date range for the cancel time.
            Message message = Packet.CreateRequestMessage(FinacingTicketRequestType.QUERYHISTORY,
                RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow dataRow = message.NewRow();
            if (!String.IsNullOrEmpty(membetID))
            {
                dataRow.SetString("1", membetID);
            }
            if (ticketId != null)
            {
                dataRow.SetLong("27", (long)ticketId);
            }
            if (!String.IsNullOrEmpty(ticketNo))
            {
                dataRow.SetString("2", ticketNo);
            }
            if (start != null)
            {
                dataRow.SetDate("4", (System.DateTime)start);
            }
            if (end != null)
            {
                dataRow.SetDate("5", (System.DateTime)end);
            }
            // The bounds of the cancel-time range go under "30" and "31", separately from the
            // "4"/"5" range; each bound is optional.
            if (startcancle != null)
            {
                dataRow.SetDate("30", (System.DateTime)startcancle);
            }
            if (endcancle != null)
            {
                dataRow.SetDate("31", (System.DateTime)endcancle);
            }
            // As in the other list queries, paging is always sent under "100" and "101".
            dataRow.SetInt("100", startpage);
            dataRow.SetInt("101", limitpage);
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 记录查询
        /// </summary>
        /// <param name="membetID"></param>
        /// <param name="ticketId"></param>
        /// <param name="ticketNo"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="startpage"></param>
        /// <param name="limitpage"></param>
        /// <returns></returns>
        public static Message QueryRecordRequest(String membetID, long? ticketId, String ticketNo,
            DateTime? start, DateTime? end, int startpage, int limitpage)
        {
            // Same filters and paging keys as QueryRequest; only the type code QUERY_RECORD
            // differs.
            Message message = Packet.CreateRequestMessage(FinacingTicketRequestType.QUERY_RECORD,
                RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow dataRow = message.NewRow();
            if (!String.IsNullOrEmpty(membetID))
            {
                dataRow.SetString("1", membetID);
            }
            if (ticketId != null)
            {
                dataRow.SetLong("27", (long)ticketId);
            }
            if (!String.IsNullOrEmpty(ticketNo))
            {
                dataRow.SetString("2", ticketNo);
            }
            if (start != null)
            {
                dataRow.SetDate("4", (System.DateTime)start);
            }
            if (end != null)
            {
                dataRow.SetDate("5", (System.DateTime)end);
            }
            dataRow.SetInt("100", startpage);
            dataRow.SetInt("101", limitpage);
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 当前信息历史修改信息查询
        /// </summary>
        /// <param name="billId"></param>
        /// <returns></returns>
        public static Message QueryDetailRequest(String billId)
        {
            // The three detail queries send a single row that holds only the bill id. Here the id
            // is sent as a string under "27", whereas the list queries send a long under the same
            // key.
            Message message = Packet.CreateRequestMessage(FinacingTicketRequestType.QUERY_DETAIL,
                RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow dataRow = message.NewRow();
            // A null or empty billId leaves the row with no fields, but the empty row is still
            // added to the message.
            if (!String.IsNullOrEmpty(billId))
            {
                dataRow.SetString("27", billId);
            }
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 历史信息历史修改信息查询
        /// </summary>
        /// <param name="billId"></param>
        /// <returns></returns>
        public static Message QueryHistoryDetailRequest(String billId)
        {
            // Same layout as QueryDetailRequest, differing only in the QUERY_HISTORY_DETAIL type
            // code.
            Message message = Packet.CreateRequestMessage(
                FinacingTicketRequestType.QUERY_HISTORY_DETAIL, 
                RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow dataRow = message.NewRow();
            if (!String.IsNullOrEmpty(billId))
            {
                dataRow.SetString("27", billId);
            }
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 记录历史信息历史修改信息查询
        /// </summary>
        /// <param name="billId"></param>
        /// <returns></returns>
        public static Message QueryRecordDetailRequest(String billId)
        {
            // Same layout as the other detail queries, with the QUERY_RECORD_DETAIL type code.
            Message message = Packet.CreateRequestMessage(FinacingTicketRequestType.QUERY_RECORD_DETAIL,
                RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow dataRow = message.NewRow();
            if (!String.IsNullOrEmpty(billId))
            {
                dataRow.SetString("27", billId);
            }
            logger.Debug(message.ToString());
            return message;
        }
    }
}
