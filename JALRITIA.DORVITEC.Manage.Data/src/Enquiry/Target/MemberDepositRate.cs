/*
 * Builds a paged query for members' trading deposit against static equity and converts the reply
 * into a PageResult of MemberDepositRateInfo. Request.Query writes each non-empty text filter
 * under its own tag, plus the paging tags from TargetPublicTag. Response reads the reply only when
 * the header response code is zero, taking the paging values and a data group from each row and
 * mapping every group row to one member entry.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Target
{
    public static class MemberDepositRate
    {
        static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(MemberDepositRate));

        /// <summary>
        /// One member row. DepositRate is taken from the reply as sent; it is not computed here
        /// from Deposit and StaticRight.
        /// </summary>
        public class MemberDepositRateInfo
        {
            /// <summary>
            /// 会员代码
            /// </summary>
            public string MemberId { set; get; }

            /// <summary>
            /// 会员简称
            /// </summary>
            public string MemberName { set; get; }

            /// <summary>
            /// 开户时间
            /// </summary>
            public string OpenDay { set; get; }

            /// <summary>
            /// 实际交易保证金
            /// 即会员端交易保证金
            /// </summary>
            public long Deposit { set; get; }

            /// <summary>
            /// 静态权益
            /// </summary>
            public long StaticRight { set; get; }

            /// <summary>
            /// 交易保证金占静态权益比率
            /// </summary>
            public double DepositRate { set; get; }

        }

        /// <summary>
        /// 请求
        /// </summary>
        public static class Request
        {
            /// <summary>
            /// 发送查询请求
            /// </summary>
            /// <param name="memberId">会员代码</param>
            /// <param name="memberName">会员简称</param>
            /// <param name="startOpenDay">开始开户日期</param>
            /// <param name="endOpenDay">结束开户日期</param>
            public static Message Query(string memberId, string memberName, string startOpenDay, string endOpenDay, int start, int limit)
            {
                // Member id, name and both open-day bounds are each optional. A null or empty
                // value leaves its tag out, so only start and limit are sure to be present.
                Message message = Packet.CreateRequestMessage(MessageType.QUERY, RuntimeValues.ActiveMarketId);
                DataRow dr = message.NewRow();
                if (!string.IsNullOrEmpty(memberId))
                {
                    dr.SetString("1", memberId);
                }
                if (!string.IsNullOrEmpty(memberName))
                {
                    dr.SetString("2", memberName);
                }
                if (!string.IsNullOrEmpty(startOpenDay))
                {
                    dr.SetString("3", startOpenDay);
                }
                if (!string.IsNullOrEmpty(endOpenDay))
                {
                    dr.SetString("4", endOpenDay);
                }
                // The request paging tags differ from the response tags that Response reads back.
                dr.SetInt(TargetPublicTag.START_REQUEST, start);
                dr.SetInt(TargetPublicTag.LIMIT_REQUEST, limit);
                logger.Debug(message.ToString());
                return message;
            }
        }

        /// <summary>
        /// 返回
        /// </summary>
        public class Response : MessageConverter
        {
            /// <summary>
            /// 转换
            /// </summary>
            /// <param name="message"></param>
            /// <returns></returns>
            public object Convert(Message message)
            {
                logger.Debug(message.ToString()); ;
                PageResult<MemberDepositRateInfo> pageResult = null;
                IList<MemberDepositRateInfo> data = null;
                // A non-zero response code returns null.
                if (message.Header.GetInt(Packet.RESPONSE_CODE) == 0)
                {
                    // Each row overwrites pageResult, so only the page from the last row is kept;
                    // a reply with no rows gives null.
                    foreach (DataRow dr in message)
                    {
                        int start = dr.GetInt(TargetPublicTag.START_RESPONSE);
                        int limit = dr.GetInt(TargetPublicTag.LIMIT_RESPONSE);
                        int totalSize = dr.GetInt(TargetPublicTag.TOTAL_SIZE);
                        data = new List<MemberDepositRateInfo>();
                        DataGroup group = dr.GetGroup(TargetPublicTag.DATA_GROUP);
                        if (group != null)
                        {
                            foreach (DataRow group_dr in group)
                            {
                                // StaticRight is read from tag 7 and Deposit from tag 8, the
                                // reverse of their order in the class. Tags 3 to 5 are not read.
                                data.Add(new MemberDepositRateInfo
                                {
                                    MemberId = group_dr.GetString("1"),
                                    MemberName = group_dr.GetString("2"),
                                    OpenDay = group_dr.GetString("6"),
                                    StaticRight = group_dr.GetLong("7"),
                                    Deposit = group_dr.GetLong("8"),
                                    DepositRate = group_dr.GetDouble("9")
                                });
                            }
                        }
                        // With no data group, the page holds the paging values and an empty list.
                        pageResult = new PageResult<MemberDepositRateInfo>(start, limit, totalSize, data);
                    }
                }
                return pageResult;

            }
        }

        /// <summary>
        /// 消息类型
        /// </summary>
        public static class MessageType
        {
            public const string QUERY = "798";
        }
    }

}
