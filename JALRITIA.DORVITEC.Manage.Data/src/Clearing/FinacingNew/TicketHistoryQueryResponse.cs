/*
 * Turns a history query response into a page of FinacingTicket objects. When the header response
 * code is 0, the paging values and the ticket group come from the first row, and each row of the
 * group is mapped back onto the same numeric keys the request builders use. Nested picture groups
 * become TicketPics lists. Any non-zero code returns null instead of a page.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using System;
using System.Collections.Generic;
using System.Text;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew
{
    public class TicketHistoryQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(TicketHistoryQueryResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int ret = message.Header.GetInt(Packet.RESPONSE_CODE);
            PageResult<FinacingTicket> pageResult = null;
            // A non-zero code skips all parsing and returns a null PageResult, so callers must
            // check for null before using the page.
            if (ret == 0)
            {
                List<FinacingTicket> list = new List<FinacingTicket>();

                // Paging comes back under the keys the request sent, "100" and "101", plus a total
                // row count under "102", all read from the first row of the message.
                int startpage = message[0].GetInt("100");
                int perpage = message[0].GetInt("101");
                int rowall = message[0].GetInt("102");
                // The tickets sit in a nested group under "1". When the group is missing, the page
                // is still built, with an empty list and the paging values.
                DataGroup dataGroup = message[0].GetGroup("1");
                if (dataGroup != null)
                {
                    foreach (DataRow dataRow in dataGroup)
                    {
                        FinacingTicket ticket = new FinacingTicket();
                        // MemberName is read from "32", a key the request builders never write, so
                        // it is only ever filled from responses.
                        ticket.BillId = dataRow.GetLong("27");
                        ticket.MemberId = dataRow.GetString("1");
                        ticket.MemberName = dataRow.GetString("32");
                        ticket.TicketNo = dataRow.GetString("2");
                        ticket.Fund = dataRow.GetLong("3");
                        // Optional dates and numbers are checked for presence first, so a missing
                        // key becomes null instead of going through GetDate or GetLong.
                        ticket.Draft_Time = dataRow["4"] != null ? 
                            dataRow.GetDate("4") : (DateTime?)null;
                        ticket.Drawer = dataRow.GetString("5");
                        ticket.DrawerName = dataRow.GetString("6");
                        ticket.DrawerID = dataRow.GetString("7");
                        ticket.DraweeName = dataRow.GetString("8");
                        ticket.DraweeBankID = dataRow.GetString("9");
                        ticket.DraweeBankAddress = dataRow.GetString("10");
                        ticket.ExperidTime = dataRow["11"] != null ? 
                            dataRow.GetDate("11") : (DateTime?)null;
                        ticket.AgreementID = dataRow.GetString("12");
                        ticket.PayeeName = dataRow.GetString("13");
                        ticket.PayeeID = dataRow.GetString("14");
                        ticket.PayeeBankName = dataRow.GetString("15");
                        ticket.Recorder = dataRow.GetString("16");
                        ticket.Checker = dataRow.GetString("17");
                        ticket.PledgeFund = dataRow["18"] != null ? 
                            dataRow.GetLong("18") : (Int64?)null;
                        ticket.MinMunFund = dataRow["19"] != null ? 
                            dataRow.GetLong("19") : (Int64?)null;
                        ticket.Endorsement = dataRow.GetString("20");
                        ticket.Remark = dataRow.GetString("21");
                        ticket.Operator = dataRow["22"] != null ? 
                            dataRow.GetLong("22") : (Int64?)null;
                        ticket.OperatorTime = dataRow["23"] != null ? 
                            dataRow.GetDate("23") : (DateTime?)null;
                        ticket.CancleOperator = dataRow["24"] != null ? 
                            dataRow.GetLong("24") : (Int64?)null;
                        ticket.CancleOperatorTime = dataRow["25"] != null ? 
                            dataRow.GetDate("25") : (DateTime?)null;

                        List<TicketPics> picsList = new List<TicketPics>();
                        // Pictures come back under "26", while the add and edit request sends them
                        // under "28".
                        DataGroup picGroup = dataRow["26"] == null ? null : 
                            dataRow.GetGroup("26");
                        if (picGroup != null && picGroup.Count>0)
                        {
                            foreach (DataRow dataRow1 in picGroup)
                            {
                                TicketPics pics = new TicketPics();
                                pics.PicName = dataRow1.GetString("1");
                                pics.PicBytes = dataRow1.GetString("2");
                                // Each picture is stamped with its parent ticket's number and bill
                                // id, so it can be traced back to the ticket without the parent.
                                pics.TicketNo = ticket.TicketNo;
                                pics.BillId = ticket.BillId;
                                picsList.Add(pics);
                            }
                        }
                        // Pics is always set to a list, which is empty when no picture group came
                        // back, so it is never null after this converter runs.
                        ticket.Pics = picsList;
                        list.Add(ticket);
                    }
                }
                // The values from the response are passed straight through. For example, 0, 20, 57
                // and a 20-ticket list give a page that reports 57 rows in total.
                pageResult = new PageResult<FinacingTicket>(startpage, perpage, rowall, list);
            }
            return pageResult;
        }
    }
}
