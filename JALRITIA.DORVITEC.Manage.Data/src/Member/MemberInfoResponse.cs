/*
 * Turns a reply message into a list of member ID and name pairs. Convert reads fields "1" and "2"
 * from each top-level row of the message and wraps them in MemberInfo objects, which display as
 * "name[id]".
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    /// <summary>
    /// 查询经纪人/市场人员名下会员应答包
    /// </summary>
    public class MemberInfoResponse:MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(MemberInfoResponse));
        /// <summary>
        /// 经纪人或市场人员名下会员信息
        /// </summary>
        public class MemberInfo
        {
            /// <summary>
            /// 会员ID
            /// </summary>
            public string ID { get; set; }
            /// <summary>
            /// 会员名称
            /// </summary>
            public string NAME { get; set; }

            public override string ToString()
            {
                // A member with no name displays as an empty string even when it has an ID; with
                // NAME "A" and ID "7" the result is "A[7]".
                if (!string.IsNullOrEmpty(NAME))
                {
                    return NAME + "[" + ID + "]";
                }
                return string.Empty;
            }
        }
        public object Convert(Message message)
        {
            logger.Debug("查询经纪人/市场人员名下会员信息应答包:" + message.ToString());
            // 应答FieldMap
            List<MemberInfo> memberInfoList = null; ;

            // Rows are read only when the header's response code is 0; any other code leaves the
            // list null, so callers get null rather than an empty list.
            if (message.Header.GetInt(Packet.RESPONSE_CODE) == 0)
            {
                memberInfoList = new List<MemberInfo>();

                foreach (DataRow row in message)
                {
                    memberInfoList.Add(new MemberInfo()
                    {
                        ID = row.GetString("1"),
                        NAME = row.GetString("2")
                    });
                }
            }

            return memberInfoList;
        }

    }
}
