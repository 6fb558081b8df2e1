/*
 * Converters that turn risk-control group replies into typed results: group lists, delete and
 * bind/unbind result lists, and a paged view of members inside and outside a group. Each Convert
 * first logs the raw message through its class's static logger, then checks the header response
 * code. The query converters build results only when the code is zero and return null otherwise.
 * The delete and bind/unbind converters do the opposite: they read rows only for a nonzero code,
 * so a zero code yields null. The add and edit converters return null whatever the reply holds.
 */
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using System.Collections.Generic;
using System;
using System.Text;

namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    /// <summary>
    /// 风控组管理响应解析类，用于将相应包转化为有用风控组信息
    /// </summary>
    public class QueryGroupResponse : MessageConverter
    {
        /// <summary>
        /// One logger per converter class, shared by all of its instances.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(QueryGroupResponse));

        /// <summary>
        /// 风控组查询响应信息体
        /// </summary>
        public class GroupInfo
        { 
            /// <summary>
            /// 组ID
            /// </summary>
            public long GroupId
            {
                get;
                private set;
            }

            /// <summary>
            /// 组名称
            /// </summary>
            public string GroupName
            {
                get;
                private set;
            }

            /// <summary>
            /// 组备注
            /// </summary>
            public string Remark
            {
                get;
                private set;
            }

            /// <summary>
            /// 风控组查询响应信息体构造函数
            /// </summary>
            /// <param name="groupId">组ID</param>
            /// <param name="name">组名称</param>
            /// <param name="remark">组备注</param>
            public GroupInfo(long groupId, string name, string remark)
            {
                // All three properties have private setters, so these values are fixed here and a
                // GroupInfo cannot be changed after parsing.
                GroupId = groupId;
                GroupName = name;
                Remark = remark;
            }

            /// <summary>
            /// 界面显示ToString
            /// </summary>
            /// <returns>界面显示名称</returns>
            public override string ToString()
            {
                // The display text is the group name alone; a null or empty name yields an empty
                // string, and the ID and remark never appear.
                if (!string.IsNullOrEmpty(GroupName))
                {
                    return GroupName;
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        
        /// <summary>
        /// 风控组管理查询响应解析函数
        /// </summary>
        /// <param name="message">响应包</param>
        /// <returns>响应包解析后的信息</returns>
        public object Convert(Message message)
        {
            logger.Debug("风控组查询应答包" + message);
            // An empty message yields null before the response code is read.
            if (message.IsEmpty)
            {
                return null;
            }

            List<GroupInfo> infoList = null;
            // Only a zero code builds a list; any other code returns null, the same value an empty
            // message gives.
            if (message.Header.GetInt(Packet.RESPONSE_CODE) == 0)
            {
                infoList = new List<GroupInfo>();
                // A zero code with no rows gives an empty list, which differs from the null a
                // nonzero code gives.
                foreach (DataRow row in message)
                {
                    // Each row maps tag 1 to the group ID, tag 2 to the name and tag 3 to the
                    // remark, and rows keep their reply order.
                    infoList.Add(new GroupInfo(row.GetLong("1"), row.GetString("2"), row.GetString("3")));
                }
            }
            return infoList;
        }
    }

    /// <summary>
    /// 风控组管理增加风控组响应解析类
    /// </summary>
    public class AddGroupResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(AddGroupResponse));

        /// <summary>
        /// 风控组管理增加风控组响应解析函数
        /// </summary>
        /// <param name="message">响应包</param>
        /// <returns>空</returns>
        public object Convert(Message message)
        {
            // The reply is only logged; null is returned whatever the response code or rows hold.
            logger.Debug("风控组增加应答包" + message);
            return null;
        }
    }

    /// <summary>
    /// 风控组管理删除风控组响应解析类
    /// </summary>
    public class DeleteGroupResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(DeleteGroupResponse));

        /// <summary>
        /// 风控组管理删除风控组返回结果
        /// </summary>
        public class ResultInfo
        {

            /// <summary>
            /// 组ID
            /// </summary>
            public long GroupId
            {
                get;
                private set;
            }

            /// <summary>
            /// 错误码
            /// </summary>
            public int ErrorCode
            {
                get;
                private set;
            }

            /// <summary>
            /// 删除结果构造函数
            /// </summary>
            /// <param name="id">组ID</param>
            /// <param name="code">错误码</param>
            public ResultInfo(long id, int code)
            {
                // Private setters fix the group ID and error code once the result is built.
                GroupId = id;
                ErrorCode = code;
            }
        }

        /// <summary>
        /// 风控组管理删除风控组响应解析函数
        /// </summary>
        /// <param name="message">响应包</param>
        /// <returns>响应包解析后的信息</returns>
        public object Convert(Message message)
        {
            logger.Debug("风控组删除应答包" + message);
            // Unlike the query converter, there is no empty-message check here; the header code
            // alone decides what is returned.
            List<ResultInfo> result = null;
            // A nonzero code means the reply lists per-group results, each row giving the group ID
            // (tag 1) and error code (tag 2); a zero code returns null.
            if (message.Header.GetInt(Packet.RESPONSE_CODE) != 0)
            {
                result = new List<ResultInfo>();
                // A nonzero code with no rows yields an empty list, not null.
                foreach(DataRow row in message)
                {
                    result.Add(new ResultInfo(row.GetLong("1"), row.GetInt("2")));
                }
            }
            return result;
        }
    }

    /// <summary>
    /// 风控组管理修改风控组响应解析类
    /// </summary>
    public class EditGroupResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(EditGroupResponse));

        /// <summary>
        /// 风控组管理修改风控组响应解析函数
        /// </summary>
        /// <param name="message">响应包</param>
        /// <returns>空</returns>
        public object Convert(Message message)
        {
            // As with adding, the reply is only logged and null is returned regardless of its
            // content.
            logger.Debug("风控组修改应答包" + message);
            return null;
        }
    }

    /// <summary>
    /// 风控组管理风控组会员查询响应解析类
    /// </summary>
    public class GroupMemberQueryResponse : MessageConverter
    {
       private static Logger logger = LoggerManager.GetLogger(typeof(GroupMemberQueryResponse));

        /// <summary>
        /// 会员组成员信息结构
        /// </summary>
        public class GroupMemberInfo
        {
            /// <summary>
            /// 风控组Id
            /// </summary>
            public long GroupId
            {
                get;
                private set;
            }

            /// <summary>
            /// 会员Id
            /// </summary>
            public string MemberId
            {
                get;
                private set;
            }

            /// <summary>
            /// 会员名称
            /// </summary>
            public string MemberName
            {
                get;
                private set;
            }

            /// <summary>
            /// 会员级别
            /// </summary>
            public long MemberLevel
            {
                get;
                private set;
            }

            /// <summary>
            /// 持仓占用
            /// </summary>
            public long PositionOccp
            {
                get;
                private set;
            }

            /// <summary>
            /// 可用资金
            /// </summary>
            public long AvailableFund
            {
                get;
                private set;
            }

            /// <summary>
            /// 风险度
            /// </summary>
            public long Risk
            {
                get;
                private set;
            }

            /// <summary>
            /// 会员组成员信息构造函数
            /// </summary>
            /// <param name="groupId">风控组ID</param>
            /// <param name="memberId">会员ID</param>
            /// <param name="memberName">会员名称</param>
            /// <param name="level">会员级别</param>
            /// <param name="positionOccp">持仓占用</param>
            /// <param name="fund">可用资金</param>
            /// <param name="risk">风险度</param>
            public GroupMemberInfo(long groupId, string memberId, string memberName, long level, long positionOccp, long fund, long risk)
            {
                // All seven values are stored as given; the numeric fields are the raw longs from
                // the reply, with no scaling applied here.
                GroupId = groupId;
                MemberId = memberId;
                MemberName = memberName;
                MemberLevel = level;
                PositionOccp = positionOccp;
                AvailableFund = fund;
                Risk = risk;
            }
        }

        /// <summary>
        /// 组成员关系结构
        /// </summary>
        public class GroupList
        {
            /// <summary>
            /// 组内成员
            /// </summary>
            public List<GroupMemberInfo> InList;
            /// <summary>
            /// 组内成员总数目
            /// </summary>
            public int InTotalSize
            {
                get;
                private set;
            }
            /// <summary>
            /// 组内成员当前位置
            /// </summary>
            public int InCurPosition
            {
                get;
                private set;
            }
            /// <summary>
            /// 组内成员分页
            /// </summary>
            public int InPerPage
            {
                get;
                private set;
            }

            /// <summary>
            /// 组外成员
            /// </summary>
            public List<GroupMemberInfo> OutList;
            /// <summary>
            /// 组外成员总数目
            /// </summary>
            public int OutTotalSize
            {
                get;
                private set;
            }
            /// <summary>
            /// 组外成员当前位置
            /// </summary>
            public int OutCurPosition
            {
                get;
                private set;
            }
            /// <summary>
            /// 组外成员分页
            /// </summary>
            public int OutPerPage
            {
                get;
                private set;
            }

            /// <summary>
            /// 组成员关系构造函数
            /// </summary>
            /// <param name="inTotal">组内成员总数目</param>
            /// <param name="inCur">组内成员当前页数</param>
            /// <param name="inPerPage">组内成员分页大小</param>
            /// <param name="listIn">组内成员表</param>
            /// <param name="listOut">组外成员表</param>
            /// <param name="outTotal">组外成员总数目</param>
            /// <param name="outCur">组外成员当前页数</param>
            /// <param name="outPerPage">组外成员分页大小</param>
            public GroupList(int inTotal, int inCur, int inPerPage, List<GroupMemberInfo> listIn,
                List<GroupMemberInfo> listOut, int outTotal, int outCur, int outPerPage)
            {
                // The parameter order matters: the in-group list comes after the three in-group
                // counts, while the out-of-group list comes before the three out-of-group counts.
                // The converter below passes them in exactly that order.
                InTotalSize = inTotal;
                InCurPosition = inCur;
                InPerPage = inPerPage;
                InList = listIn;
                OutTotalSize = outTotal;
                OutCurPosition = outCur;
                OutPerPage = outPerPage;
                OutList = listOut;
            }
        }
        /// <summary>
        /// 风控组管理风控组会员查询响应解析函数
        /// </summary>
        /// <param name="message">响应包</param>
        /// <returns>GroupList类型</returns>
        public object Convert(Message message)
        {
            // The raw reply is logged before any checks, so even rejected replies appear in debug
            // output.
            logger.Debug("风控组与会员关系查询应答包" + message);
            // An empty message returns null before the header is read.
            if (message.IsEmpty)
            {
                return null;
            }

            GroupList result = null;
            // Only a zero code builds a GroupList; otherwise null is returned.
            if (message.Header.GetInt(Packet.RESPONSE_CODE) == 0)
            {
                if (message.IsEmpty)
                {
                    return null;
                }

                // All data sits in the first body row. Tags 1 to 3 hold the in-group total,
                // current position and page size, and tag 4 holds the in-group member group. Tags
                // 5 to 7 hold the same three counts for members outside the group, and tag 8 holds
                // their member group.
                DataGroup list = message[0].GetGroup("4");
                List<GroupMemberInfo> MemList = null;
                // A missing tag 4 group leaves the in-group list null rather than empty, so
                // consumers of GroupList have to handle null lists; the same holds for tag 8
                // below.
                if (list != null)
                {
                    MemList = new List<GroupMemberInfo>();
                    foreach (DataRow row in list)
                    {
                        // Member rows use tags 1 to 7 in constructor order: group ID, member ID,
                        // member name, level, position occupied, available fund and risk.
                        MemList.Add(new GroupMemberInfo(row.GetLong("1"), row.GetString("2")
                            , row.GetString("3"), row.GetLong("4")
                            , row.GetLong("5"), row.GetLong("6"),
                            row.GetLong("7")));
                    }                
                }

                List<GroupMemberInfo> NomemList = null;
                DataGroup noList = message[0].GetGroup("8");
                if (noList != null)
                {
                    NomemList = new List<GroupMemberInfo>();
                    foreach (DataRow row in noList)
                    {    
                        // Out-of-group rows use the same seven-tag layout as in-group rows.
                        NomemList.Add(new GroupMemberInfo(row.GetLong("1"), row.GetString("2")
                            , row.GetString("3"), row.GetLong("4")
                            , row.GetLong("5"), row.GetLong("6"),
                            row.GetLong("7")));
                    }                
                }
                // The paging counts come from the same first row as the two groups. For example,
                // tags 1, 2 and 3 holding 25, 0 and 10 give InTotalSize 25, InCurPosition 0 and
                // InPerPage 10.
                result = new GroupList(message[0].GetInt("1"),
                    message[0].GetInt("2"), message[0].GetInt("3"),
                    MemList, NomemList, message[0].GetInt("5"), 
                    message[0].GetInt("6"),message[0].GetInt("7"));
            }
            return result;
        }
    }

    /// <summary>
    /// 风控组管理风控组会员绑定解绑响应解析类
    /// </summary>
    public class BindUnResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(BindUnResponse));

        /// <summary>
        /// 风控组绑定解绑结果
        /// </summary>
        public class Result
        {
            /// <summary>
            /// 风控组Id
            /// </summary>
            public long GroupId
            {
                get;
                private set;
            }

            /// <summary>
            /// 会员Id
            /// </summary>
            public string MemberId
            {
                get;
                private set;
            }

            /// <summary>
            /// 错误码
            /// </summary>
            public int ErrorCode
            {
                get;
                private set;
            }

            /// <summary>
            /// 风控组绑定解绑结果构造函数
            /// </summary>
            /// <param name="groupId">风控组ID</param>
            /// <param name="memberId">会员ID</param>
            /// <param name="errorCode">错误码</param>
            public Result(long groupId, string memberId, int errorCode)
            {
                GroupId = groupId;
                MemberId = memberId;
                ErrorCode = errorCode;
            }
        }

        /// <summary>
        /// 风控组管理风控组会员绑定解绑响应解析函数
        /// </summary>
        /// <param name="message">响应包</param>
        /// <returns>绑定解绑结果列表</returns>
        public object Convert(Message message)
        {
            // As in the delete converter, there is no empty-message check, and a zero code returns
            // null.
            logger.Debug("风控组与会员绑定解绑应答包" + message);
            List<Result> list = null;
            // A nonzero code makes each row a per-member result; a nonzero code with no rows gives
            // an empty list.
            if (message.Header.GetInt(Packet.RESPONSE_CODE) != 0)
            {
                list = new List<Result>();
                foreach (DataRow row in message)
                {
                    // Tags 1 and 2 carry the group ID and member ID, in the same layout
                    // GroupMemberBindUn writes. Tag 3 here is read as the error code rather than
                    // the operate type.
                    list.Add(new Result(row.GetLong("1"), row.GetString("2"), row.GetInt("3")));
                }
            }
            return list;
        }
    }
}
