/*
 * Turns the reply to the pending-member query into a PageResult of CheckMemberInfo. Only an empty
 * message yields null. The header response code is not inspected, so paging values are read from
 * the first row whatever the outcome. Member entries come from the group under key 110 of that
 * row.
 */
using System.Collections.Generic;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class QueryCheckMemberResponse : MessageConverter
    {
        public object Convert(Message message)
        {
            logger.Debug("查询待审核会员应答包:" + message.ToString());
            PageResult<CheckMemberInfo> result = null;
            if (message.IsEmpty)
            {
                return null;
            }
            DataRow header = message[0];
            // When group 110 is absent, dataset stays null and the page is built with a null list
            // rather than an empty one.
            DataGroup body = header.GetGroup("110");

            List<CheckMemberInfo> dataset = null;

            if (body != null)
            {
                dataset = new List<CheckMemberInfo>();

                foreach (DataRow group in body)
                {
                    // BankID is the only nullable number: it is read as a long only when key 6 is
                    // present and is otherwise left null. Keys 9 to 11 are not read, and the
                    // pictures come from keys 8, 12 and 13.
                    dataset.Add(new CheckMemberInfo()
                    {
                        RegisterName = group.GetString("1"),
                        MemberId = group.GetString("2"),
                        MemberName = group.GetString("3"),
                        PhoneNum = group.GetString("4"),
                        IDNum = group.GetString("5"),
                        BankID = group["6"] != null ? (long?)group.GetLong("6") : null,
                        BankAccountID = group.GetString("7"),
                        Pic1 = group.GetString("8"),
                        Pic2 = group.GetString("12"),
                        Pic3 = group.GetString("13"),
                        Status = group.GetInt("14"),
                    });
                }
            }

            // Paging comes from keys 102, 103 and 104 of the first row, passed in start, limit,
            // total order.
            result = new PageResult<CheckMemberInfo>(header.GetInt("102"), header.GetInt("103"),
 header.GetInt("104"), dataset);

            return result;
        }

        public class CheckMemberInfo
        {
            public string RegisterName { set; get; }
            public string MemberId { set; get; }
            public string MemberName { set; get; }
            public string PhoneNum { set; get; }
            public string IDNum { set; get; }
            public string BankAccountID { set; get; }
            public long? BankID { set; get; }
            public string Pic1 { set; get; }
            public string Pic2 { set; get; }
            public string Pic3 { set; get; }
            public int Status { set; get; }
        }

        public static Logger logger = LoggerManager.GetLogger(typeof(QueryCheckMemberResponse));
    }
}
