/*
 * Converts replies to the member fee rebate requests. The query reply becomes a PageResult of
 * MemberBackInfo built from a result group. The edit reply becomes just its response code, boxed
 * as an int.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    public partial class MemberBack
    {
        /// <summary>
        /// 会员手续费回退查询应答
        /// </summary>
        public class QueryResponse : MessageConverter
        {
            static Logger logger = LoggerManager.GetLogger(typeof(QueryResponse));
            public object Convert(Message message)
            {
                logger.Debug(message.ToString());
                PageResult<MemberBackInfo> pageResult = null;
                List<MemberBackInfo> resultList = null;
                int start = 0;
                int limit = 0;
                int totalSize = 0;
                // On a nonzero code nothing is read, but a PageResult is still returned, with 0,
                // 0, 0 and a null list.
                if ((message.Header.GetInt(Packet.RESPONSE_CODE)) == 0)
                {
                    foreach (DataRow dataRow in message)
                    {
                        start = dataRow.GetInt(Tag.START);
                        limit = dataRow.GetInt(Tag.LIMIT);
                        totalSize = dataRow.GetInt(Tag.TOTAL_SIZE);

                        // Only the first body row is read: paging comes from it, and if it has no
                        // result group the loop stops with the list still null.
                        DataGroup group = dataRow.GetGroup(Tag.GROUP_RESULT);
                        if (group == null) { break; }
                        MemberBackInfo temp;
                        // The list is created only once a group exists, so an empty group gives an
                        // empty list rather than null.
                        resultList = new List<MemberBackInfo>();
                        foreach(DataRow re in group)
                        {
                            temp = new MemberBackInfo();
                            temp.MemberId = re.GetString(Tag.MEMBER_ID);
                            temp.BackRate = re.GetLong(Tag.BACK_RATE);
                            resultList.Add(temp);
                        }
                        break;
                    }
                }
               
                pageResult = new PageResult<MemberBackInfo>(start , limit , totalSize ,resultList );
                return pageResult;
            }
        }

        /// <summary>
        /// 会员手续费回退设置应答
        /// </summary>
        public class EditResponse : MessageConverter
        {
            static Logger logger = LoggerManager.GetLogger(typeof(EditResponse));
            /// <summary>
            /// The caller receives the raw response code; no rows are read.
            /// </summary>
            public object Convert(Message message)
            {
                logger.Debug(message.ToString());
                return message.Header.GetInt(Packet.RESPONSE_CODE);
            }
        }
    }
}
