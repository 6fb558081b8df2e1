/*
 * Turns a paged member search reply into a PageResult of MemberInfo: the list comes from group 4
 * of the first row, and the paging numbers come from fields 2, 3 and 1 of that row, in that
 * argument order.
 */
using System;
using System.Collections.Generic;
using System.Text;

using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Freeze
{
    /// <summary>
    /// 会员查询响应
    /// </summary>
    public class MemberQueryResponse : MessageConverter
    {
        public static JALRITIA.Logs.Logger logger = LoggerManager.GetLogger(typeof(MemberQueryResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            PageResult<MemberInfo> result = null;
            // An empty message gives null rather than an empty page.
            if (message.IsEmpty)
            {
                return null;
            }
            DataGroup memberInfos = message[0].GetGroup("4");
            List<MemberInfo> infos = null;

            // When group 4 is absent the page is still built, but with a null list instead of an
            // empty one.
            if (memberInfos != null)
            {
                infos = new List<MemberInfo>();
                foreach (DataRow infoRow in memberInfos)
                {
                    // Fields map by position: 1 id, 2 name, 3 level, 4 status, 98 operator id;
                    // field 99 is read as a date only when present, so a missing time becomes
                    // null.
                    infos.Add(new MemberInfo(
                        infoRow.GetString("1"),
                        infoRow.GetString("2"),
                        infoRow.GetLong("3"),
                        infoRow.GetBool("4"),
                        infoRow.GetLong("98"),
                        infoRow["99"] != null ? (DateTime?)infoRow.GetDate("99") : null
                        ));
                }
            }
            result = new PageResult<MemberInfo>(message[0].GetInt("2"),
                message[0].GetInt("3"),
                message[0].GetInt("1"), infos);
            return result;
        }

        //会员信息
        public class MemberInfo
        {
            /// <summary>
            /// Values are set once here; the private setters keep them read-only afterwards.
            /// </summary>
            public MemberInfo(string id, string name, long level, bool status, long operatorId, DateTime? time)
            {
                ID = id;
                Name = name;
                Level = level;
                Status = status;
                OperatorId = operatorId;
                OperatorTime = time;
            }

            public string ID { get; private set; }//会员代码
            public string Name { get; private set; }//会员名称
            public long Level { get; private set; }//会员级别
            public bool Status { get; private set; }//会员状态
            public long OperatorId { get; private set; }//修改冻结状态请求ID
            public DateTime? OperatorTime { get; private set; }//修改冻结状态时间
        }
    }
}
