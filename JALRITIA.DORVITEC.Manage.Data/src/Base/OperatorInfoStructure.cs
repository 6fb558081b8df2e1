/*
 * Builds the request messages for managing operators and turns the matching reply messages back
 * into objects. Each static method of OperatorInfoRequest creates a Packet request for the active
 * market under one request code per action (159 add, 160 delete, 161 edit, 162 paged query, 170
 * query all). It then fills rows keyed by numeric string field tags, logs the message and returns
 * it. The response classes implement MessageConverter, and each Convert reads a reply into a list
 * of Result, a PageResult of OperatorInfoDetail, a list of the nested OperatorInfo, or null. A tag
 * number means different things in different actions: "2" is the alias in the add request but the
 * flag in the add reply.
 */
namespace JALRITIA.DORVITEC.Manage.Data.Base
{
    using System.Collections.Generic;
    using JALRITIA.Logs;
    using JALRITIA.Net;
    using JALRITIA.DORVITEC.Manage.Runtime;

    /// <summary>
    /// Per-operator outcome of an add or delete reply: ID comes from field "1" and Flag from field
    /// "2". Account, from field "3", is filled only by the add converter.
    /// </summary>
    public class Result
    {
        public long ID { get; set; }
        public string Account { get; set; }
        public int Flag { get; set; }
    }

    /// <summary>
    /// 操作员请求类
    /// </summary>
    public class OperatorInfoRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(OperatorInfoRequest));
        /// <summary>
        /// 操作员新增
        /// </summary>
        public static Message OperatorAdd(List<OperatorInfoDetail> list)
        {
            // Code "159" is the add action. Every detail in the list becomes its own row in this
            // one message, so a batch of three operators produces three rows.
            Message msg = Packet.CreateRequestMessage("159", RuntimeValues.ActiveMarketId);

            foreach (OperatorInfoDetail info in list)
            {
                DataRow dr = msg.NewRow();
                // The operator id is not sent, and numbering starts with the account in "1".
                // Session timeout goes to "8" and status to "9", whatever order the setters are
                // chained in.
                dr.SetString("1", info.QueryAccount)
                    .SetString("2", info.QueryName)
                    .SetString("3", info.QueryPassWord)
                    .SetString("4", info.QueryType)
                    .SetBool("5", info.QueryIsCa)
                    .SetBool("6", info.QueryIsMac)
                    .SetString("7", info.QueryMacAddress)
                    .SetString("9", info.QueryStatus)
                    .SetLong("8", info.QuerySession);
               // Roles travel as a nested group under field "10", one row per role, each holding
               // only the role id in "1". QueryRole is enumerated directly, so every detail needs
               // a non-null role list. An empty list still attaches an empty group.
               DataGroup group = new DataGroup();
               foreach (RoleInfo roleInfo in info.QueryRole)
               {
                   group.NewRow().SetLong("1", roleInfo.RoleId);
               }
               dr.SetGroup("10", group);
            }
            // Logs only the header, unlike the delete and query builders, which log the whole
            // message.
            logger.Debug(msg.Header.ToString());
            return msg;
        }
        
        /// <summary>
        /// 操作员删除
        /// </summary>
        public static Message OperatorDelete(List<long> operatorId)
        {
            // Code "160" puts each id in its own row, alone in field "1". An empty list yields a
            // message with no rows.
            Message msg = Packet.CreateRequestMessage("160", RuntimeValues.ActiveMarketId);

             foreach(long Id in operatorId)
            {
                DataRow dr = msg.NewRow();
                dr.SetLong("1", Id);
            }
            logger.Debug(msg.ToString());
            return msg;
        }

        /// <summary>
        /// 操作员修改
        /// </summary>
        public static Message OperatorEdit(string OperatorId, string loginName, string loginAlias,string passWord, string type,
			bool is_Ca, bool is_Mac, string mac_Add, string sessionTime,string status,params long[] roleIds)
        {
            // Code "161" edits one operator in a single row. The id takes "1", so every later
            // field sits one number higher than in the add request.
            Message msg = Packet.CreateRequestMessage("161", RuntimeValues.ActiveMarketId);
            DataRow dr = msg.NewRow();

            long id=0;
            long session=0;

            // Both the id and the session timeout must parse as long. If either fails, none of
            // fields 1–3 and 5–10 is written, yet the password and role group below are still
            // added. For example, OperatorId "12" with sessionTime "30" writes id 12 and session
            // 30, while sessionTime "" skips this whole block.
            if (long.TryParse(OperatorId, out id) && long.TryParse(sessionTime, out session))
            {
                dr.SetLong("1", id)
                .SetString("2", loginName)
                .SetString("3", loginAlias)
                .SetString("5", type)
                .SetBool("6", is_Ca)
                .SetBool("7", is_Mac)
                .SetString("8", mac_Add)
                .SetLong("9", session)
				.SetString("10",status);
            }
            // A null or empty password leaves field "4" unset, so the request carries no password
            // value.
            if (!string.IsNullOrEmpty(passWord))
            {
                dr.SetString("4", passWord);
            }
            // Role ids go into group "11", one row each. With no roleIds passed, params supplies
            // an empty array and an empty group is still attached.
            DataGroup group = new DataGroup();
            foreach (long roleId in roleIds)
            {
                group.NewRow().SetLong("1", roleId);
            }
            dr.SetGroup("11", group);
            logger.Debug(msg.Header.ToString());
            return msg;
        }

        /// <summary>
        /// 查询
        /// </summary>
        public static Message OperatorQuery(string loginName, string loginAlias, string type, string status, int curPosition, int perPage)
        {
			// Code "162" is the paged operator query.
			Message msg = Packet.CreateRequestMessage("162", RuntimeValues.ActiveMarketId);
            DataRow dr = msg.NewRow();
            // Account and alias filters are sent only when non-empty. Type, status and the two
            // paging ints are always written, even when type or status is null.
            if (!string.IsNullOrEmpty(loginName))
                dr.SetString("1", loginName);
            if (!string.IsNullOrEmpty(loginAlias))
                dr.SetString("2", loginAlias);
			dr.SetString("3", type)
                .SetString("4",status)
                .SetInt("5",curPosition)
                .SetInt("6",perPage);

            logger.Debug(msg.ToString());
            return msg;
        }

        /// <summary>
        /// 查询所有操作员
        /// </summary>
        public static Message OperatorQueryAll(long? id, string type)
        {
            // Code "170" lists operators, optionally narrowed by id in "1" and type in "2". With
            // both absent the row is empty.
            Message msg = Packet.CreateRequestMessage("170", RuntimeValues.ActiveMarketId);
            DataRow dr = msg.NewRow();
            if(id != null)
                dr.SetLong("1", (long)id);
            if(!string.IsNullOrEmpty(type))
                dr.SetString("2", type);
            logger.Debug(msg.ToString());
            return msg;
        }
    }

    /// <summary>
    /// 操作员新增信息响应类
    /// </summary>
    public class AddOperatorInfoResponse:MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(AddOperatorInfoResponse));
        /// <summary>
        /// 返回操作员新增结果
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            List<Result> result = null;
            result = new List<Result>();
            // Builds one Result per reply row without checking the response code. Field "2" is
            // read as the flag and "3" as the account.
            foreach (DataRow row in message)
            {
                result.Add(new Result { ID = row.GetLong("1"),Account = row.GetString("3"), Flag = row.GetInt("2")});
            }
            return result;
        }
    }

    /// <summary>
    /// 操作员删除信息响应类
    /// </summary>
    public class DeleteoOperatorInfoResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(DeleteoOperatorInfoResponse));
        /// <summary>
        /// 返回操作员删除结果
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            List<Result> result = null;
            // The list is built only when the header's response code is non-zero; a zero code
            // returns null. Each row then supplies the id in "1" and the flag in "2".
            if (message.Header.GetInt(Packet.RESPONSE_CODE) != 0)
            {
                result = new List<Result>();
                foreach (DataRow row in message)
                {
                    result.Add(new Result { ID = row.GetLong("1"), Flag = row.GetInt("2") });
                }
            }
            return result;
        }
    }

    /// <summary>
    /// 操作员修改信息响应类
    /// </summary>
    public class EditOperatorInfoResponse:MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(EditOperatorInfoResponse));
        /// <summary>
        /// 返回操作员修改结果
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // The edit reply is only logged, and callers always get null.
            return null;
        }
    }

    /// <summary>
    /// 操作员查询信息响应类
    /// </summary>
    public class QueryOperatorInfoResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(QueryOperatorInfoResponse));
        /// <summary>
        /// 得到查询结果
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.Header.ToString());
            // An empty reply returns null rather than an empty page.
            if (message.IsEmpty) return null;

            PageResult<OperatorInfoDetail> result = null;
            // The whole page sits in the first row. The operators are a group under "4", and the
            // paging values are in "1", "2" and "3".
            DataRow row = message[0];
            DataGroup groupOPer = row.GetGroup("4");
            List<OperatorInfoDetail> listOperator = new List<OperatorInfoDetail>();
            List<RoleInfo> listRoleInfo; 
            foreach (DataRow rowOp in groupOPer)
            {
                // A fresh role list is made for each operator and filled from that operator's
                // group "11" (id "1", name "2"), so no two details share a list.
                listRoleInfo = new List<RoleInfo>();
                DataGroup dsGroup = rowOp.GetGroup("11");
                foreach (DataRow rowRole in dsGroup)
                {
                    listRoleInfo.Add(new RoleInfo(rowRole.GetLong("1"),rowRole.GetString("2")));
                }
                // Reply fields "1" through "10" feed the constructor in order, from id to status.
                // Roles come from "11" and the member id from "12", and the password is read back
                // from "4".
                listOperator.Add(new OperatorInfoDetail(rowOp.GetLong("1"), rowOp.GetString("2"),
                    rowOp.GetString("3"), rowOp.GetString("4"), 
                    rowOp.GetString("5"), rowOp.GetBool("6"), rowOp.GetBool("7"),
                    rowOp.GetString("8"), rowOp.GetLong("9"), rowOp.GetString("10"),
                    listRoleInfo,rowOp.GetString("12")));
            }
            // Paging values are passed in the order "2", "3", "1", not in field order.
            result = new PageResult<OperatorInfoDetail>(row.GetInt("2"), row.GetInt("3"),
                row.GetInt("1"), listOperator);
            return result;
        }
    }

    /// <summary>
    /// 查询所有操作员响应类
    /// </summary>
    public class QueryOperatorInfoAllResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(QueryOperatorInfoAllResponse));

        /// <summary>
        /// Slim operator entry for the query-all reply. ToString gives the account, while sorting
        /// orders entries by QueryName.
        /// </summary>
        public class OperatorInfo: System.IComparable<OperatorInfo>
        {
            public long QueryId { get; set; }
            public string QueryAccount { get; set; }
            public string QueryName { get; set; }

            /// <summary> 
            /// ToString做定制化处理 
            /// </summary>  
            public override string ToString()
            {
                if (!string.IsNullOrEmpty(this.QueryAccount))
                {
                    return this.QueryAccount;
                }
                return string.Empty;
            }

            public int CompareTo(OperatorInfo info)
            {
                // Uses string.CompareTo on QueryName, which is culture-sensitive and needs this
                // entry's QueryName to be non-null.
                return this.QueryName.CompareTo(info.QueryName);
            }

        }


        /// <summary>
        /// 得到查询结果
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            if (message.IsEmpty) return null;

            List<OperatorInfo> listOperator = new List<OperatorInfo>();
            // Unlike the paged query, each reply row here is one operator: id in "1", account in
            // "2" and name in "3".
            foreach (DataRow rowOp in message)
            {
                listOperator.Add(new OperatorInfo { QueryId = rowOp.GetLong("1"), QueryAccount = rowOp.GetString("2"), QueryName = rowOp.GetString("3") });
            }
            return listOperator;
        }
    }
}
