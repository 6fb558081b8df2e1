/*
 * Turns a response message into a list of MemberFundRecord objects. It logs the message, reads the
 * response code from the header, and only when that code is 0 walks every top-level row, opens the
 * row's nested group under key "56", and builds one record per nested row. Values from the outer
 * row are copied onto each record built from its group. A nonzero code yields null, while a zero
 * code always yields a list, which may be empty.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// Supplies the Convert method declared by MessageConverter and has no other state than the
    /// shared logger.
    /// </summary>
    public class MemberFundQueryResponse : MessageConverter
    {
        /// <summary>
        /// Callers must tell two outcomes apart: null means a nonzero response code, and an empty
        /// list means success with no fund rows.
        /// </summary>
        public object Convert(Message message)
        {
            // Logging runs before the code check, so failed responses are written to the debug log
            // too.
            logger.Debug(message.ToString());

            int retCode = message.Header.GetInt(Packet.RESPONSE_CODE);
            // Stays null on any nonzero code, because the list is only created inside the success
            // branch.
            List<MemberFundRecord> list = null;
            if(retCode == 0)
            {
                list = new List<MemberFundRecord>();
                foreach(DataRow row in message)
                {
                    // A top-level row without group "56" adds no records and raises no error.
                    DataGroup group = row.GetGroup("56");
                    if(group != null)
                    {
                        foreach(DataRow fundRow in group)
                        {
                            MemberFundRecord record = new MemberFundRecord();
                            // Start, Limit and TotalSize come from the outer row, not the fund
                            // row, so an outer row whose group holds three fund rows gives three
                            // records with the same three values.
                            record.Start = row.GetInt("54");
                            record.Limit = row.GetInt("55");
                            record.TotalSize = row.GetInt("53");
                            record.OpenDay = fundRow.GetString("1");
                            record.MemberId = fundRow.GetString("2");
                            record.FullName = fundRow.GetString("3");
                            record.AccountName = fundRow.GetString("4");
                            record.BankId = fundRow.GetLong("5");
                            record.BankName = fundRow.GetString("6");
                            record.BankAccount = fundRow.GetString("7");
                            record.MemberLevelId = fundRow.GetLong("8");
                            record.MemberLevelName = fundRow.GetString("9");
                            record.CurId = fundRow.GetString("10");
                            record.CurName = fundRow.GetString("11");
                            // Keys "12" to "50" map in order to Item1 to Item39, so Item n reads
                            // key n + 11; for example, Item10 reads "21".
                            record.Item1 = fundRow.GetLong("12");
                            record.Item2 = fundRow.GetLong("13");
                            record.Item3 = fundRow.GetLong("14");
                            record.Item4 = fundRow.GetLong("15");
                            record.Item5 = fundRow.GetLong("16");
                            record.Item6 = fundRow.GetLong("17");
                            record.Item7 = fundRow.GetLong("18");
                            record.Item8 = fundRow.GetLong("19");
                            record.Item9 = fundRow.GetLong("20");
                            record.Item10 = fundRow.GetLong("21");
                            record.Item11 = fundRow.GetLong("22");
                            record.Item12 = fundRow.GetLong("23");
                            record.Item13 = fundRow.GetLong("24");
                            record.Item14 = fundRow.GetLong("25");
                            record.Item15 = fundRow.GetLong("26");
                            record.Item16 = fundRow.GetLong("27");
                            record.Item17 = fundRow.GetLong("28");
                            record.Item18 = fundRow.GetLong("29");
                            record.Item19 = fundRow.GetLong("30");
                            record.Item20 = fundRow.GetLong("31");
                            record.Item21 = fundRow.GetLong("32");
                            record.Item22 = fundRow.GetLong("33");
                            record.Item23 = fundRow.GetLong("34");
                            record.Item24 = fundRow.GetLong("35");
                            record.Item25 = fundRow.GetLong("36");
                            record.Item26 = fundRow.GetLong("37");
                            record.Item27 = fundRow.GetLong("38");
                            record.Item28 = fundRow.GetLong("39");
                            record.Item29 = fundRow.GetLong("40");
                            record.Item30 = fundRow.GetLong("41");
                            record.Item31 = fundRow.GetLong("42");
                            record.Item32 = fundRow.GetLong("43");
                            record.Item33 = fundRow.GetLong("44");
                            record.Item34 = fundRow.GetLong("45");
                            record.Item35 = fundRow.GetLong("46");
                            record.Item36 = fundRow.GetLong("47");
                            record.Item37 = fundRow.GetLong("48");
                            record.Item38 = fundRow.GetLong("49");
                            record.Item39 = fundRow.GetLong("50");
                            // The sequence jumps here: Item40 to Item42 are not set, and Item43
                            // reads key "56" from the fund row, the same key that names the group
                            // on the outer row.
                            record.Item43 = fundRow.GetLong("56");
                            record.Item44 = fundRow.GetLong("61");
                            record.Item45 = fundRow.GetLong("62");
                            // Records are added in message order, outer row first and then fund
                            // row.
                            list.Add(record);
                        }
                    }
                }
            }

            return list;
        }
        /// <summary>
        /// The logger is static, so every instance shares it.
        /// </summary>
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(MemberFundQueryResponse));
    }
}
