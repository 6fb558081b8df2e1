/*
 * Builds request messages for member/client groups and for group membership, and converts the
 * matching replies. Each request method creates a message for the active market under its own
 * command code, adds rows for its items and writes fields under short numeric tags. In the group
 * and binding messages, "1" carries a group id, "2" a name or member id and "3" a remark. Each
 * method logs the message and returns it. The converter classes turn the replies into null, a list
 * of GroupInfo, or lists of per-item results carried by DeleteResult and BindUnResult.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.Utils;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class MemberGroupRequest
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(MemberGroupRequest));

        /// <summary>
        /// 增加会员/客户组请求包
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static Message AddGroup(string name, string remark)
        {
            Message msg = Packet.CreateRequestMessage("261", RuntimeValues.ActiveMarketId);
            DataGroup dataGroup = msg;
            DataRow dataRow = dataGroup.NewRow();
            dataRow.SetString("2", name).SetString("3", remark);
            logger.Debug("增加会员/客户组请求包:"+msg.ToString());
            return msg;
        }

        /// <summary>
        /// 查询会员/客户组请求包
        /// </summary>
        /// <returns></returns>
        public static Message QueryGroup(string id = null,string name = null,string remark = null)
        {
            Message msg = Packet.CreateRequestMessage("262", RuntimeValues.ActiveMarketId);
            DataGroup dataGroup = msg;
            DataRow dataRow = dataGroup.NewRow();
            if (!String.IsNullOrEmpty(name))
            {
                dataRow.SetString("2", name);
            }
            // id arrives as text. Null, empty or non-numeric text fails TryParse and leaves the id
            // filter out. For example, "12" adds 1=12, while "abc" adds nothing.
            if (long.TryParse(id,out long id_l))
            {
                dataRow.SetLong("1", id_l);
            }
            if (!String.IsNullOrEmpty(remark))
            {
                dataRow.SetString("3", remark);
            }
            logger.Debug("查询会员/客户组请求包:" + msg.ToString());
            return msg;
        }

        /// <summary>
        /// 修改会员/客户组请求包
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static Message EditGroup(long id,string name, string remark)
        {
            Message msg = Packet.CreateRequestMessage("263", RuntimeValues.ActiveMarketId);
            DataGroup dataGroup = msg;
            DataRow dataRow = dataGroup.NewRow();
            dataRow.SetLong("1", id).SetString("2", name).SetString("3", remark);
            logger.Debug("修改会员/客户组请求包:" + msg.ToString());
            return msg;
        }

        /// <summary>
        /// 删除会员/客户组请求包
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static Message DeleteGroup(List<long> ids)
        {
            Message msg = Packet.CreateRequestMessage("264", RuntimeValues.ActiveMarketId);
            DataGroup dataGroup = msg;
            foreach (var id in ids)
            {
                DataRow dataRow = dataGroup.NewRow();
                dataRow.SetLong("1", id);
            }
           
            logger.Debug("删除会员/客户组请求包:" + msg.ToString());
            return msg;
        }

        /// <summary>
        /// 绑定会员/客户组关系组包
        /// </summary>
        /// <param name="id"></param>
        /// <param name="members"></param>
        /// <returns></returns>
        public static Message GroupMemberBind(List<MemberGroupBindUnInfo> infos)
        {
            Message msg = Packet.CreateRequestMessage("265", RuntimeValues.ActiveMarketId);
            DataGroup dataGroup = msg;
            foreach (var info in infos)
            {
                DataRow dataRow = dataGroup.NewRow();
                // A GroupId that does not parse as a long is skipped, leaving a row with only the
                // member id. For example, ("3","M1") gives {1: 3, 2: M1}, while ("x","M1") gives
                // {2: M1}.
                if (long.TryParse(info.GroupId, out long groupId))
                {
                    dataRow.SetLong("1", groupId);
                }
                dataRow.SetString("2", info.MemberId);
            }

            logger.Debug("绑定会员/客户组请求包:" + msg.ToString());
            return msg;
        }

        /// <summary>
        /// 解绑会员/客户组关系组包
        /// </summary>
        /// <param name="id"></param>
        /// <param name="members"></param>
        /// <returns></returns>
        public static Message GroupMemberUn(List<MemberGroupBindUnInfo> infos)
        {
            Message msg = Packet.CreateRequestMessage("267", RuntimeValues.ActiveMarketId);
            DataGroup dataGroup = msg;
            foreach (var info in infos)
            {
                DataRow dataRow = dataGroup.NewRow();
                if (long.TryParse(info.GroupId,out long groupId))
                {
                    dataRow.SetLong("1", groupId);
                }
                
                dataRow.SetString("2", info.MemberId);
            }

            logger.Debug("解绑会员/客户组请求包:" + msg.ToString());
            return msg;
        }

        /// <summary>
        /// 会员/客户组关系查询请求包
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="type"></param>
        /// <param name="curPosition"></param>
        /// <param name="perPage"></param>
        /// <param name="memberId"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static Message GroupMemberQuery(long groupId,int? type,int curPosition,int perPage,string memberId,string name)
        {
            Message msg = Packet.CreateRequestMessage("266", RuntimeValues.ActiveMarketId);
            DataGroup dataGroup = msg;
            DataRow dataRow = dataGroup.NewRow();
            if (type != null)
            {
                dataRow.SetInt("2", type.Value);
            }
            dataRow.SetLong("1", groupId).SetInt("3", curPosition).SetInt("4", perPage);
            if (!String.IsNullOrEmpty(memberId))
            {
                dataRow.SetString("5", memberId);
            }
            if (!String.IsNullOrEmpty(name))
            {
                dataRow.SetString("6", name);
            }
            logger.Debug("会员/客户组与会员关系查询请求包:" + msg.ToString());
            return msg;
        }
    }

    /// <summary>
    /// 增加会员/客户组请求应答包
    /// </summary>
    public class AddMemberGroupResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(AddMemberGroupResponse));

        #region IAnswerConverter Members

        /// <summary>
        /// Only logs the reply; callers get null whatever the response code is.
        /// </summary>
        public Object Convert(Message message)
        {
            logger.Debug("增加会员/客户组应答包:" + message.ToString());
            return null;
        }

        #endregion
    }

    /// <summary>
    /// 查询会员/客户组请求应答包
    /// </summary>
    public class QueryMemberGroupResponse : MessageConverter
    {
        /// <summary>
        /// One group as read from a query reply. Its values are fixed by the constructor and cannot
        /// be changed from outside.
        /// </summary>
        public class GroupInfo
        {
            public long Id { get; private set; }
            public string Name { get; private set; }
            public string Remark { get; private set; }
            public GroupInfo(long id,string name,string remark)
            {
                this.Id = id;
                this.Name = name;
                this.Remark = remark;
            }

            /// <summary>
            /// A null or empty Name gives string.Empty, so ToString never returns null.
            /// </summary>
            public override string ToString()
            {
                if (!string.IsNullOrEmpty(Name))
                {
                    return Name;
                }
                return string.Empty;
            }
        }
        public static Logger logger = LoggerManager.GetLogger(typeof(QueryMemberGroupResponse));
        #region IAnswerConverter Members
        //查询会员/客户组组包
        //id
        //name
        //remark

        public Object Convert(Message message)
        {
            logger.Debug("查询会员/客户组应答包:" + message.ToString());
            // A reply with no rows gives null rather than an empty list. The response code is not
            // checked in this converter.
            if (message.IsEmpty) return null;
            List<GroupInfo> list = new List<GroupInfo>();
            foreach (DataRow dataRow in message)
            {
                // Each row maps to one GroupInfo in iteration order, built from "1" (id), "2"
                // (name) and "3" (remark).
                list.Add(new GroupInfo(
                    dataRow.GetLong("1")
                    , dataRow.GetString("2")
                    , dataRow.GetString("3")
                ));
            }
            return list;
        }

        #endregion
    }

    /// <summary>
    /// 修改会员/客户组请求应答包
    /// </summary>
    public class EditMemberGroupResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(EditMemberGroupResponse));

        #region IAnswerConverter Members

        /// <summary>
        /// Only logs the reply; callers get null whatever the response code is.
        /// </summary>
        public Object Convert(Message message)
        {
            logger.Debug("修改会员/客户组应答包:" + message.ToString());
            return null;
        }

        #endregion
    }

    /// <summary>
    /// 删除会员/客户组请求应答包
    /// </summary>
    public class DeleteMemberGroupResponse: MessageConverter
    {
        /// <summary>
        /// Per-id outcome from a delete reply, built from field "1" as DelId and field "2" as
        /// DelFlag.
        /// </summary>
        public class DeleteResult
        {
            public DeleteResult(long id,int flag)
            {
                this.DelId = id;
                this.DelFlag = flag;
            }
            /// <summary>
            /// delete id
            /// </summary>
            public long DelId { get; private set; }

            /// <summary>
            /// delete flag
            /// </summary>
            public int DelFlag { get; private set; }
        }

        public static Logger logger = LoggerManager.GetLogger(typeof(DeleteMemberGroupResponse));
        #region IAnswerConverter Members

        public Object Convert(Message message)
        {
            logger.Debug("删除会员/客户组应答包:"+message.ToString());
            List<DeleteResult> results = null;
            // A code of 0 returns null without reading any rows. Any other code returns one
            // DeleteResult per reply row, so callers must check for null before using the result.
            if (message.Header.GetInt(Packet.RESPONSE_CODE) != 0)
            {
                results = new List<DeleteResult>();
                foreach (DataRow row in message)
                {
                    results.Add(new DeleteResult(row.GetLong("1"), row.GetInt("2")));
                }
            }
            return results;
        }

        #endregion
    }

    /// <summary>
    /// Per-pair outcome in a bind reply: group id, member id and error code, read from fields "1",
    /// "2" and "3".
    /// </summary>
    public class BindUnResult
    {
        public long GroupId { get; private set; }
        public string MemberId { get; private set; }

        public int ErrorCode { get; private set; }

        public BindUnResult(long groupId,string memberId,int errorCode)
        {
            this.GroupId = groupId;
            this.MemberId = memberId;
            this.ErrorCode = errorCode;
        }
    }

    /// <summary>
    /// 绑定会员/客户组应答包
    /// </summary>
    public class BindMemberGroupResponse : MessageConverter
    {

        public static Logger logger = LoggerManager.GetLogger(typeof(BindMemberGroupResponse));
        #region IAnswerConverter Members

        public Object Convert(Message message)
        {
            logger.Debug("绑定会员/客户组应答包:"+message.ToString());
            List<BindUnResult> results = null;
            // Follows the same rule as the delete converter. Code 0 gives null, and any other code
            // gives one BindUnResult per row, so a reply with code 1 and two rows yields two
            // results.
            if (message.Header.GetInt(Packet.RESPONSE_CODE) != 0)
            {
                results = new List<BindUnResult>();
                foreach (DataRow row in message)
                {
                    results.Add(new BindUnResult(row.GetLong("1"), row.GetString("2"), row.GetInt("3")));
                }
            }
            return results;
        }

        #endregion
    }
}
