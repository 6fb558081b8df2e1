/*
 * Builds one TicketRecord, a ticket plus its review data, from a record detail reply. When the
 * header response code is 0, the first data row fills the inherited ticket fields, the picture
 * list from group 26, and then the review fields under keys 28 to 31. A nonzero code or a reply
 * without rows returns null. The ticket part of the row uses the same key layout as the plain
 * detail query.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using System;
using System.Collections.Generic;
using System.Text;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew {
    public class TicketRecordDetailQueryResponse : MessageConverter {

        /// <summary>
        /// The static logger is shared by all instances and records each incoming message at debug
        /// level.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(TicketRecordDetailQueryResponse));

        public object Convert(Message message) {
            logger.Debug(message.ToString());
            // Only a response code of 0 leads to a parsed record; otherwise the method returns
            // null.
            int number = message.Header.GetInt(Packet.RESPONSE_CODE);
            TicketRecord ticket = null;
            if (number == 0) {
                foreach (DataRow data in message) {
                    ticket = new TicketRecord();
                    ticket.BillId = data.GetLong("27");
                    ticket.MemberId = data.GetString("1");
                    ticket.MemberName = data.GetString("32");
                    ticket.TicketNo = data.GetString("2");
                    ticket.Fund = data.GetLong("3");
                    // Optional values are read only when the indexer finds them, so a missing date
                    // or number becomes null on the record.
                    ticket.Draft_Time = (data["4"] == null) ? null : (DateTime?)data.GetDate("4");
                    ticket.Drawer = data.GetString("5");
                    ticket.DrawerName = data.GetString("6");
                    ticket.DrawerID = data.GetString("7");
                    ticket.DraweeName = data.GetString("8");
                    ticket.DraweeBankID = data.GetString("9");
                    ticket.DraweeBankAddress = data.GetString("10");
                    ticket.ExperidTime = (data["11"] == null) ? null : (DateTime?)data.GetDate("11");
                    ticket.AgreementID = data.GetString("12");
                    ticket.PayeeName = data.GetString("13");
                    ticket.PayeeID = data.GetString("14");
                    ticket.PayeeBankName = data.GetString("15");
                    ticket.Recorder = data.GetString("16");
                    ticket.Checker = data.GetString("17");
                    ticket.PledgeFund = (data["18"] == null) ? null : (long?)data.GetLong("18");
                    ticket.MinMunFund = (data["19"] == null) ? null : (long?)data.GetLong("19");
                    ticket.Endorsement = data.GetString("20");
                    ticket.Remark = data.GetString("21");
                    ticket.Operator = (data["22"] == null) ? null : (long?)data.GetLong("22");
                    ticket.OperatorTime = (data["23"] == null) ? null : (DateTime?)data.GetDate("23");
                    ticket.CancleOperator = (data["24"] == null) ? null : (long?)data.GetLong("24");
                    ticket.CancleOperatorTime = (data["25"] == null) ? null : (DateTime?)data.GetDate("25");
                    List<TicketPics> picList = new List<TicketPics>();
                    // An absent or empty picture group under key 26 still leaves Pics set to an
                    // empty list.
                    DataGroup picsGroup = ((data["26"] == null) ? null : data.GetGroup("26"));
                    if (picsGroup != null && picsGroup.Count > 0) {
                        foreach (DataRow picsData in picsGroup) {
                            TicketPics pic = new TicketPics();
                            pic.PicName = picsData.GetString("1");
                            pic.PicBytes = picsData.GetString("2");
                            // Pictures inherit TicketNo and BillId from this record, so keys 2 and
                            // 27 must be read before the loop runs.
                            pic.TicketNo = ticket.TicketNo;
                            pic.BillId = ticket.BillId;
                            picList.Add(pic);
                        }
                    }
                    ticket.Pics = picList;
                    // Keys 28 to 30 hold the operation type, review status and review opinion; key
                    // 31 is an optional review time that stays null when absent.
                    ticket.OperateType = data.GetString("28");
                    ticket.CheckStatus = data.GetString("29");
                    ticket.CheckOpinion = data.GetString("30");
                    ticket.CheckTime = (data["31"] == null) ? null : (DateTime?)data.GetDate("31");
                    // Only the first row becomes the record; later rows are skipped.
                    break;
                }
            }
            return ticket;
        }
    }
}
