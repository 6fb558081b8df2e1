/*
 * Builds the two member fee rebate request messages for the active market. One is a paged query,
 * optionally narrowed to one member; the other is an edit that sends a list of member rates as a
 * group.
 */
using System;
using System.Collections.Generic;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    public partial class MemberBack
    {
        /// <summary>
        /// 会员手续费回退查询请求
        /// </summary>
        public static class Request
        {
            static Logger logger = LoggerManager.GetLogger(typeof(Request));

            /// <summary>
            /// 查询
            /// </summary>
            public static Message Query(int start, int limit , string memberId)
            {
                Message message = Packet.CreateRequestMessage(MessageType.QUERY, RuntimeValues.ActiveMarketId);
                DataRow dataRow = message.NewRow();
                // memberId must not be null, since Trim is called on it. A whitespace-only id is
                // left out, while any other id is sent untrimmed.
                if (!string.IsNullOrEmpty(memberId.Trim()))
                {
                    dataRow.SetString(Tag.MEMBER_ID, memberId);
                }
                // The limit argument is written under PAGE_END.
                dataRow.SetInt(Tag.PAGE_START, start);
                dataRow.SetInt(Tag.PAGE_END, limit);
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// 设置
            /// </summary>
            public static Message Edit(List<MemberBack.MemberBackInfo> list)
            {
                Message message = Packet.CreateRequestMessage(MessageType.EDIT, RuntimeValues.ActiveMarketId);
                DataRow dataRow = message.NewRow();
                // A null or empty list still produces a message, just with an empty body row and
                // no group.
                if (list != null && list.Count > 0)
                {
                    DataGroup group = new DataGroup();
                    for (int i = 0; i < list.Count; i++)
                    {
                        // Adds one group row per entry; for example, two entries give two rows,
                        // each holding MEMBER_ID and BACK_RATE.
                        group.NewRow().SetString(Tag.MEMBER_ID, list[i].MemberId).SetLong(Tag.BACK_RATE, list[i].BackRate);
                    }
                    dataRow.SetGroup(Tag.GROUP, group);
                }
                logger.Debug(message.ToString());
                return message;
            }
        }
    }
}
