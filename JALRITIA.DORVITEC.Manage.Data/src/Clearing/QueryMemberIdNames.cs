/*
 * Builds the type 523 query for member ids and full names and converts its reply into a dictionary
 * keyed by member id. The nested Request class writes an optional member id and an optional full
 * name into one row. The nested Respone converter reads member id, trade member id, full name and
 * bank id from each reply row into MemberIdBankNames entries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing
{
    /// <summary>
    /// 客户名称与ID查询：523
    /// </summary>
    public class QueryMemberIdNames
    {
        public const string MESSAGE_TYPE = "523";
        private static JALRITIA.Logs.Logger logger =
            JALRITIA.Logs.LoggerManager.GetLogger(typeof(QueryMemberIdNames));

        public static class Request
        {
            // 会员号
            private const string MEMBER_ID = "1";
            // 会员全称
            private const string FULL_NAME = "5";

            public static Message Create(string id, string name)
            {
                Message msg = Packet.CreateRequestMessage(MESSAGE_TYPE, JALRITIA.DORVITEC.Manage.Runtime.RuntimeValues.ActiveMarketId, null, null, null, null);
                msg.NewRow().SetString(MEMBER_ID, DataUtil.EmptyToNull(id)).SetString(FULL_NAME, DataUtil.EmptyToNull(name));
                // If the message still reports itself empty after the row was filled, the row at
                // index 0 is removed so the request carries no rows at all.
                if (msg.IsEmpty)
                {
                    msg.RemoveAt(0);
                }
                logger.Debug("查询会员id和名字:" + msg.ToString());
                return msg;
            }
        }

        public class Respone : MessageConverter
        {
            private const string MEMBER_ID = "1";
            private const string TRADE_MEMBER_ID = "2";
            private const string FULL_NAME = "5";
            private const string BANK_ID = "10";
            #region IMessageConverter 成员

            /// <summary>
            /// 返回Dictionary<string, MemberIdBankNames> 类型
            /// </summary>
            public object Convert(Message message)
            {
                logger.Debug("查询会员id和名字应答包:" + message.ToString());
                // An empty reply yields an empty dictionary, never null.
                Dictionary<string, MemberIdBankNames> result = new Dictionary<string, MemberIdBankNames>();
                foreach (DataRow row in message)
                {
                    // Entries are keyed by member id. A later row with the same id replaces the
                    // earlier entry, so two rows with id "A" leave only the second.
                    result[row.GetString(MEMBER_ID)] = new MemberIdBankNames();
                    result[row.GetString(MEMBER_ID)].Name = row.GetString(FULL_NAME);
                    result[row.GetString(MEMBER_ID)].BankID = row.GetString(BANK_ID);
                    result[row.GetString(MEMBER_ID)].TradeMemberId = row.GetString(TRADE_MEMBER_ID);
                }
                return result;
            }

            #endregion
        }

        public class MemberIdBankNames
        {
            public string BankID { get; set; }
            public string Name { get; set; }
            public string TradeMemberId { get; set; }
        }
    }

}
