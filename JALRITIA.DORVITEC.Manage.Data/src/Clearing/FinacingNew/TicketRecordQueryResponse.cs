/*
 * Converts a paged record list reply into a PageResult of TicketRecord. When the header response
 * code is 0, the first row of the message supplies the paging totals under keys 100 to 102 and a
 * group under key 1 whose rows each become one TicketRecord. The rows use the same key layout as
 * the single record detail query, including the nested pictures and the review fields. A nonzero
 * code returns null, while a missing row group still returns a page with an empty list.
 */
using JALRITIA.DORVITEC.Manage.Data.Base;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;
using System;
using System.Collections.Generic;
using System.Text;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew {
    public class TicketRecordQueryResponse : MessageConverter {

        /// <summary>
        /// The static logger is shared by all instances and writes each raw reply at debug level
        /// before parsing.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(TicketRecordQueryResponse));

        public object Convert(Message message) {
            logger.Debug(message.ToString());
            // Any response code other than 0 skips parsing, and the method returns null instead of
            // an empty page.
            int number = message.Header.GetInt(Packet.RESPONSE_CODE);
            PageResult<TicketRecord> result = null;
            if (number == 0) {
                List<TicketRecord> list = new List<TicketRecord>();
                // The paging values and the row group all come from the first row of the message,
                // never from the header.
                int totalCount = message[0].GetInt("100");
                int pageCount = message[0].GetInt("101");
                int pageIndex = message[0].GetInt("102");
                DataGroup group = message[0].GetGroup("1");
                // A null group skips the loop, so the result is still built from the totals with
                // an empty list.
                if (group != null) {
                    foreach (DataRow data in group) {
                        TicketRecord ticket = new TicketRecord();
                        ticket.BillId = data.GetLong("27");
                        ticket.MemberId = data.GetString("1");
                        ticket.MemberName = data.GetString("32");
                        ticket.TicketNo = data.GetString("2");
                        ticket.Fund = data.GetLong("3");
                        // Each optional field is checked through the indexer before its typed
                        // getter is called, so an absent value leaves the property null.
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
                        // Pictures come from the nested group under key 26 of each row. When it is
                        // absent or empty, Pics becomes an empty list.
                        DataGroup picsGroup = ((data["26"] == null) ? null : data.GetGroup("26"));
                        if (picsGroup != null && picsGroup.Count > 0) {
                            foreach (DataRow picsData in picsGroup) {
                                TicketPics pic = new TicketPics();
                                pic.PicName = picsData.GetString("1");
                                pic.PicBytes = picsData.GetString("2");
                                // Each picture copies the ticket number and bill id of its own
                                // record. For example, a record with two picture rows yields two
                                // entries tied to that record.
                                pic.TicketNo = ticket.TicketNo;
                                pic.BillId = ticket.BillId;
                                picList.Add(pic);
                            }
                        }
                        ticket.Pics = picList;
                        // Keys 28 to 31 fill the review fields in the same way as the record
                        // detail reply.
                        ticket.OperateType = data.GetString("28");
                        ticket.CheckStatus = data.GetString("29");
                        ticket.CheckOpinion = data.GetString("30");
                        ticket.CheckTime = (data["31"] == null) ? null : (DateTime?)data.GetDate("31");
                        list.Add(ticket);
                    }
                }
                // The page is built from the first row's totals and the parsed list, in the order
                // total count, page count, page index, list.
                result = new PageResult<TicketRecord>(totalCount, pageCount, pageIndex, list);
            }
            return result;
        }
    }
}
