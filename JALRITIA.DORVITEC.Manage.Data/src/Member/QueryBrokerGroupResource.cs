/*
 * Builds the request messages for broker and market-staff groups and converts their replies. The
 * five operations are add ("291"), query ("292"), edit ("293"), delete ("294") and changing which
 * members belong to a group ("295"). The group requests use field "1" for the group id, "2" for
 * the name, "3" for the type and "4" for the remark. The reply converters interpret the response
 * code in different ways: the add converter fills a list only on code 0, the delete and bind
 * converters fill a per-row error list only on a non-zero code, the query converter checks only
 * whether the message is empty, and the edit converter always returns null. Callers must therefore
 * read a null result according to which operation produced it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    /// <summary>
    /// 增加经纪人/市场人员组
    /// </summary>
    public class BrokerGroupRequest
    {
        /// <summary>
        /// One public static logger is shared by all the builders in this class.
        /// </summary>
        public static Logger logger = LoggerManager.GetLogger(typeof(BrokerGroupRequest));

        public static Message AddGroup(string name,string type, string remark)
        {
            Message message = Packet.CreateRequestMessage("291",RuntimeValues.ActiveMarketId);
            DataRow row = message.NewRow();
            // SetString returns the row, so the calls can be chained. All three values are written
            // even when they are null or empty.
            row.SetString("2", name).SetString("3", type).SetString("4", remark);

            logger.Debug("增加经纪人/市场人员组" + message.ToString());
            return message;
        }

        /// <summary>
        /// Every argument is optional, and only the non-empty ones become filters.
        /// </summary>
        public static Message QueryGroup(string id, string name, string type, string remark)
        {
            Message message = Packet.CreateRequestMessage("292", RuntimeValues.ActiveMarketId);
            DataRow row = message.NewRow();
            long groupId = 0;
            // An id that does not parse is silently dropped instead of rejected. For example,
            // "12a" sends no field "1", so the query runs without an id filter.
            if (!string.IsNullOrEmpty(id) && long.TryParse(id, out groupId))
            {
                row.SetLong("1", groupId);
            }
            if (!string.IsNullOrEmpty(name))
            {
                row.SetString("2", name);
            }
            if (!string.IsNullOrEmpty(type))
            {
                row.SetString("3", type);
            }
            if (!string.IsNullOrEmpty(remark))
            {
                row.SetString("4", remark);
            }

            logger.Debug("查询经纪人/市场人员组信息" + message.ToString());
            return message;
        }
        /// <summary>
        /// 修改经纪人/市场人员组信息
        /// </summary>
        public static Message EditGroup(long id, string name,string type, string remark)
        {
            Message message = Packet.CreateRequestMessage("293", RuntimeValues.ActiveMarketId);
            DataRow row = message.NewRow();
            // Writes the group id, the name and the remark into fields "1", "2" and "4".
            row.SetLong("1", id)
                .SetString("2", name)
                .SetString("4", remark);
            logger.Debug("修改经纪人/市场人员组信息请求包:" + message.ToString());
            return message;
        }

        public static Message DeleteGroup(long id, string type)
        {
            Message message = Packet.CreateRequestMessage("294", RuntimeValues.ActiveMarketId);
            DataRow row = message.NewRow();
            // The type goes into field "3", the same key that AddGroup and QueryGroup use for the
            // type.
            row.SetLong("1", id).SetString("3", type);

            logger.Debug("删除经纪人/市场人员组"+message.ToString());

            return message;
        }

        /// <summary>
        /// Describes one membership change, which becomes one row of the "295" request.
        /// </summary>
        public class MemberGroupBindUnInfo
        {
            public long? GroupId { get; set; }
            public string Type { get; set; }
            public string MemberId { get; set; }

            public MemberGroupBindUnInfo(long? groupId, string type, string memberId) 
            {
                this.GroupId = groupId;
                this.Type = type;
                this.MemberId = memberId;
            }
        }
        /// <summary>
        /// Each change adds its own row, so an empty list produces a message with no rows. A null
        /// list throws in the foreach.
        /// </summary>
        public static Message GroupMemberBindUn(List<MemberGroupBindUnInfo> changes) 
        {
            Message message = Packet.CreateRequestMessage("295", RuntimeValues.ActiveMarketId);
            DataRow row;
            foreach (MemberGroupBindUnInfo change in changes) 
            {
                row = message.NewRow();
                
                // A null GroupId leaves field "1" out of that row completely, instead of sending
                // 0.
                if (change.GroupId != null) 
                {
                    row.SetLong("1", change.GroupId.Value);                    
                }
                // In this request field "2" is the type and "3" is the member, which differs from
                // the group requests where "3" is the type.
                row.SetString("2", change.Type)
                    .SetString("3", change.MemberId);

            }
            logger.Debug("经纪人/市场人员名下会员与组关系变动请求包:" + message.ToString());
            return message;
        }
    }

    /// <summary>
    /// 增加经纪人信息响应
    /// </summary>
    public class AddBrokerGroupResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(AddBrokerGroupResponse));

        /// <summary>
        /// Wraps one id read from field "1" of an add reply row.
        /// </summary>
        public class AddResultId
        {
            public long ID {get;private set;}

            public AddResultId(long id) 
            {
                this.ID = id;
            }
        }

        public object Convert(Message message)
        {

            logger.Debug("增加经纪人/市场人员组应答包" + message.ToString());
            System.Collections.Generic.List<AddBrokerGroupResponse.AddResultId> ids = null;
            
            // On code 0 there is one AddResultId per reply row. On any other code the method
            // returns null.
            if (message.Header.GetInt(Packet.RESPONSE_CODE) == 0)
            {
                ids = new System.Collections.Generic.List<AddResultId>();
                foreach (DataRow row in message)
                {
                    ids.Add(new AddResultId(row.GetLong("1")));
                }
                
            }
            

            return ids;
        }
    }
    /// <summary>
    /// 查询经纪人信息响应
    /// </summary>
    public class QueryBrokerGroupResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(QueryBrokerGroupResponse));

        /// <summary>
        /// An immutable view of one query reply row. It reads the same keys, "1" to "4", that
        /// QueryGroup uses as filters.
        /// </summary>
        public class BrokerGroupInfo 
        {
            public long Id { get; private set; }
            public string Name { get; private set; }

            public string Type { get; private set; }


            public string Remark { get; private set; }

            public BrokerGroupInfo(long id, string name, string type, string remark) 
            {
                this.Id = id;
                this.Name = name;
                this.Type = type;
                this.Remark = remark;
            
            }
        }
        public object Convert(Message message)
        {

            logger.Debug("查询经纪人/市场人员组应答包" + message.ToString());
            // Only the emptiness check decides whether null is returned. The header response code
            // is not read here.
            if (message.IsEmpty)
            {
                return null;
            }
            System.Collections.Generic.List<BrokerGroupInfo> result = new System.Collections.Generic.List<BrokerGroupInfo>();
            foreach (DataRow row in message)
            {
                result.Add(new BrokerGroupInfo(row.GetLong("1"),
                row.GetString("2"), row.GetString("3"), row.GetString("4")));
            }
            return result;
        }
    }
    /// <summary>
    /// 修改经纪人/市场人员组信息响应
    /// </summary>
    public class EditBrokerGroupResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(EditBrokerGroupResponse));

        public object Convert(Message message)
        {

            logger.Debug("修改经纪人/市场人员组信息应答包:" + message.ToString());
            // The reply is only logged, and callers always get null.
            return null;
        }
    }

    public class DeleteBrokerGroupResponse : MessageConverter
    { 
        public static Logger logger = LoggerManager.GetLogger(typeof(DeleteBrokerGroupResponse));

        /// <summary>
        /// Pairs a group id with the error code from one row of a failed delete reply.
        /// </summary>
        public class Result
        {
            public long GroupId { get;private set; }
            public int ErrorCode { get; private set; }

            public Result(long groupId, int errorCode) 
            {
                this.GroupId = groupId;
                this.ErrorCode = errorCode;
            }
        }
        public object Convert(Message message)
        {
            logger.Debug("删除经纪人/市场人员组应答包" + message.ToString());
            System.Collections.Generic.List<Result> list = null;
            // The list is built only when the code is non-zero, so a successful delete returns
            // null and a failure returns one entry per reported group.
            if (message.Header.GetInt(Packet.RESPONSE_CODE) != 0) 
            {
                list = new System.Collections.Generic.List<Result>();
                foreach (DataRow row in message)
                {
                    list.Add(new Result(row.GetLong("1"), row.GetInt("2")));
                }

            }
            return list;
        }
    }
    /// <summary>
    /// 经纪人会员关系变动
    /// </summary>
    public class BindUnBrokerGroupResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(BindUnBrokerGroupResponse));

        public class Result
        {
            public long GroupId { get; private set; }
            public string MemberId { get; private set; }
            public string Type { get; private set; }
            public int ErrorCode { get; private set; }

            public Result(long groupId, string memberId, string type, int errorCode)
            {
                this.GroupId = groupId;
                this.MemberId = memberId;
                this.Type = type;
                this.ErrorCode = errorCode;
            }
        }
        public object Convert(Message message)
        {
            logger.Debug("经纪人/市场人员名下会员与组关系变动应答包:" + message.ToString());
            System.Collections.Generic.List<Result> list = null;
            // Uses the same rule as the delete reply: a non-zero code gives per-row results, and
            // success gives null.
            if (message.Header.GetInt(Packet.RESPONSE_CODE) != 0)
            {
                list = new System.Collections.Generic.List<Result>();
                foreach (DataRow row in message)
                {
                    // Reads the member from "3" and the type from "2", matching the request
                    // layout, and reads the error code from "4".
                    list.Add(new Result(row.GetLong("1"), row.GetString("3"), row.GetString("2"), row.GetInt("4")));
                }

            }
            return list;
        }
    }
}
