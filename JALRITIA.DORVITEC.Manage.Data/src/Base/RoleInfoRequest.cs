/*
 * Builds role-management request messages (types 153 to 158) for the active market and converts
 * the replies into role lists, per-id results and paged operator lists. Each request method
 * creates its message via Packet.CreateRequestMessage and writes rows keyed by numeric strings
 * that the matching converter reads back. It then logs the message and returns it.
 * RoleOperatorBindUnInfo carries one bind or unbind instruction into RoleOperatorBindUn, and
 * BindUnRoleOperatorResponse reports the outcome per operator and role. The only shared state is
 * each class's static logger.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Base
{
    #region 角色管理 153 --158
 
    /// <summary>
    /// 角色管理 153 --158
    /// </summary>
    public class RoleInfoRequest
    {
        private static JALRITIA.Logs.Logger logger =
            JALRITIA.Logs.LoggerManager.GetLogger(typeof(RoleInfoRequest));
        /// <summary>
        /// 新增角色
        /// </summary>
        public static Message RoleAdd(params string[] names)
        {
            // Each name becomes its own row in field 1, so RoleAdd("a", "b") sends two rows and
            // calling it with no arguments sends none.
            Message request = Packet.CreateRequestMessage("153", JALRITIA.DORVITEC.Manage.Runtime.RuntimeValues.ActiveMarketId);
            
            foreach (string name in names)
            {
                request.NewRow().SetString("1",name);
            }
            logger.Debug(request.ToString());
            return request;
        }

        /// <summary>
        /// 删除角色
        /// </summary>
        public static Message RoleDelete(List<string> RoleIds)
        {
            Message request = Packet.CreateRequestMessage("154", JALRITIA.DORVITEC.Manage.Runtime.RuntimeValues.ActiveMarketId);

            // Ids that fail long.TryParse are dropped silently, so the returned message holds one
            // row per valid id, possibly none.
            long id = 0;
            foreach (string col in RoleIds)
            {
                if (long.TryParse(col, out id))
                {
                    request.NewRow().SetLong("1",id);
                }
            }
            logger.Debug(request.ToString());
            return request;
        }

        /// <summary>
        /// 编辑角色信息
        /// </summary>
        public static Message RoleEdit(string roleId,string name)
        {
            Message request = Packet.CreateRequestMessage("155", JALRITIA.DORVITEC.Manage.Runtime.RuntimeValues.ActiveMarketId);
            
            long id;
            // When roleId does not parse, no row is written and the name is not sent either.
            if (long.TryParse(roleId, out id))
            {
                request.NewRow().SetLong("1",id)
                    .SetString("2",name);
            }
            logger.Debug(request.ToString());
            return request;
        }

        /// <summary>
        /// 查询所有角色
        /// </summary>
        public static Message RoleQuery(string roleName)
        {
            Message request = Packet.CreateRequestMessage("156", JALRITIA.DORVITEC.Manage.Runtime.RuntimeValues.ActiveMarketId);

            // A null or empty roleName leaves the message without rows; a non-empty name goes in
            // field 1.
            if (!string.IsNullOrEmpty(roleName))
            {
                request.NewRow()
                    .SetString("1",roleName);
            }
            logger.Debug(request.ToString());
            return request;
        }
        /// <summary>
        /// 查询角色下的操作员信息
        /// </summary>
        public static Message RoleOperatorQuery(string roleId,int type,int curPosition,int perPage,long? operatorId,string name,string account)
        {
            Message request = Packet.CreateRequestMessage("157", JALRITIA.DORVITEC.Manage.Runtime.RuntimeValues.ActiveMarketId);
            long id;
            // A row is always added, even when every filter is absent, so each optional field
            // below can be set on it independently.
            DataRow row = request.NewRow();
            // Role id, type and paging values in fields 1 to 4 are written only together and only
            // when roleId parses. With an unparseable roleId the row carries at most the optional
            // filters below.
            if (long.TryParse(roleId, out id))
            {
                row.SetLong("1", id).SetInt("2", type)
                    .SetInt("3", curPosition)
                    .SetInt("4",perPage);
            }
            // Fields 5, 6 and 7 are optional filters: operatorId is sent only when it has a value,
            // and name and account only when non-empty.
            if (operatorId.HasValue)
            {
                row.SetLong("5",operatorId.Value);
            }
            if (!string.IsNullOrEmpty(name))
            {
                row.SetString("6",name);
            }
            if (!string.IsNullOrEmpty(account))
            {
                row.SetString("7",account);
            }
            logger.Debug(request.ToString());
            return request;
        }


        /// <summary>
        /// 绑定解除角色和操作员的关系
        /// </summary>
        public static Message RoleOperatorBindUn(List<RoleOperatorBindUnInfo> infos)
        {
            Message request = Packet.CreateRequestMessage("158", JALRITIA.DORVITEC.Manage.Runtime.RuntimeValues.ActiveMarketId);

            // Each instruction becomes one row. The operator id goes in field 1 and the role id in
            // field 2, the reverse of the RoleOperatorBindUnInfo constructor's argument order.
            foreach (RoleOperatorBindUnInfo info in infos)
            {
                request.NewRow()
                    .SetLong("1",info.OperatorId)
                    .SetLong("2",info.RoleId)
                    .SetInt("3",info.OperateType);
            }
            logger.Debug(request.ToString());
            return request;
        }

        
    }


    /// <summary>
    /// Pairs one operator with one role for RoleOperatorBindUn. The setters are public, so values
    /// can still be changed after construction.
    /// </summary>
    public class RoleOperatorBindUnInfo
    {
        public long RoleId { get; set; }
        public long OperatorId { get; set; }
        /// <summary>
        /// 绑定为1，解绑为0
        /// </summary>
        public Int32 OperateType { get; set; }

        public RoleOperatorBindUnInfo(long roleId, long operatorId, Int32 type)
        {
            RoleId = roleId;
            OperatorId = operatorId;
            OperateType = type;
        }
    }

    //新增角色
    public class AddRoleInfoResponse : MessageConverter
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(AddRoleInfoResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // Adding roles gives the caller nothing; the reply is only logged.
            return null;
        }
    }
    //删除角色
    public class DeleteRoleInfoResponse : MessageConverter
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(DeleteRoleInfoResponse));

        public class DeleteResult
        {
            public DeleteResult(long id, int flag)
            {
                DelId = id;
                DelFlag = flag;
            }
            /// <summary>
            /// 删除的id
            /// </summary>
            public long DelId { get; private set; }
            /// <summary>
            /// 删除为0，不删除为1
            /// </summary>
            public int DelFlag { get; private set; }
        }

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            List<DeleteResult> result = null;
            // Results are built only for a non-zero response code, and a zero code returns null.
            // Each row supplies the id in field 1 and the flag in field 2.
            if (message.Header.GetInt(Packet.RESPONSE_CODE) != 0)
            {
                result = new List<DeleteResult>();
                foreach (DataRow row in message)
                {
                    result.Add(new DeleteResult(row.GetLong("1"), row.GetInt("2")));
                }
                
            }
            return result;
        }
    }
    //编辑角色
    public class EditRoleInfoResponse : MessageConverter
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(EditRoleInfoResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // As with AddRoleInfoResponse, the reply is only logged and null is returned.
            return null;
        }
    }
    //查询角色信息
    public class QueryRoleResponse : MessageConverter
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(QueryRoleResponse));
        public class RoleInfo
        {
            public RoleInfo(long id, string name)
            {
                Id = id;
                Name = name;
            }
            public long Id { get; private set; }
            public string Name { get; private set; }
        }

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // An empty reply gives null, not an empty list.
            if (message.IsEmpty)
            {
                return null;
            }
            List<RoleInfo> result=new List<RoleInfo>();
            foreach (DataRow row in message)
            {
                // Field 1 is the role id and field 2 the role name.
                result.Add(new RoleInfo(row.GetLong("1"), row.GetString("2")));
            }
            return result;
        }
    }
    //查询角色下的操作员
    public class QueryRoleOperatorResponse : MessageConverter
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(QueryRoleOperatorResponse));
        /// <summary>
        /// One operator entry as it appears in either group of the operator query reply; Roles is a
        /// single string taken from field 1.
        /// </summary>
        public class RoleOperatorInfo
        {
            public RoleOperatorInfo(string role, long id, string account, string name)
            {
                Roles = role;
                Id = id;
                Account = account;
                Name = name;
            }
            
            public string Roles { get; private set; }
            public long Id { get; private set; }
            public string Account { get; private set; }
            public string Name { get; private set; }
        }

        /// <summary>
        /// Holds a paged view of operators split into two groups read from the same reply row. The
        /// In values and inRole come from fields 1 to 4, and the Out values and outRole from fields
        /// 5 to 8. inRole and outRole are public fields, and Convert always fills them with lists,
        /// never null.
        /// </summary>
        public class RoleOperator
        {
            public RoleOperator(int inNum,int inCur,int inPer,List<RoleOperatorInfo> role1,int outNum,int outCur,int outPer,List<RoleOperatorInfo> role2)
            {
                InTotalNum = inNum;
                InCurPosition = inCur;
                InPerpage = inPer;
                inRole = role1;
                OutTotalNum = outNum;
                OutCurPosition = outCur;
                OutPerpage = outPer;
                outRole = role2;
            }
            public int InTotalNum { get; private set; }
            public int InCurPosition { get; private set; }
            public int InPerpage { get; private set; }
            public List<RoleOperatorInfo> inRole;
            public int OutTotalNum { get; private set; }
            public int OutCurPosition { get; private set; }
            public int OutPerpage { get; private set; }
            public List<RoleOperatorInfo> outRole;
        }

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            if (message.IsEmpty)
            {
                return null;
            }
            // Only the first row is read; any further rows in the reply are ignored.
            RoleOperator ro = null;
            DataRow row = message[0];
            List<RoleOperatorInfo> in1 = new List<RoleOperatorInfo>();
            // Group 4 holds the first operator list; a missing group leaves in1 empty rather than
            // null.
            DataGroup list1 = row.GetGroup("4");
            if (list1 != null)
            {
                foreach (DataRow ir in list1)
                {
                    // Within each group row, field 1 is the roles string, 2 the operator id, 3 the
                    // account and 4 the name, matching the RoleOperatorInfo constructor order.
                    in1.Add(new RoleOperatorInfo(ir.GetString("1"),
                       ir.GetLong("2"),
                       ir.GetString("3"),
                       ir.GetString("4")
                           ));
                }
            }
            {
                List<RoleOperatorInfo> out1 = new List<RoleOperatorInfo>();
                {
                    // Group 8 holds the second list and is read the same way as group 4.
                    DataGroup list = row.GetGroup("8");
                    if (list != null)
                    {
                        foreach (DataRow ir in list)
                        {
                            out1.Add(new RoleOperatorInfo(ir.GetString("1"),
                               ir.GetLong("2"),
                               ir.GetString("3"),
                               ir.GetString("4")
                                   ));
                        }
                    }
                    // The scalar fields bracket the groups: fields 1 to 3 sit before group 4 and 5
                    // to 7 before group 8. They are passed to RoleOperator in that same order.
                    ro = new RoleOperator(row.GetInt("1"), row.GetInt("2"), row.GetInt("3"), in1,
                        row.GetInt("5"), row.GetInt("6"), row.GetInt("7"), out1);
                }
            }
            return ro;
        }
    }

    public class BindUnRoleOperatorResponse : MessageConverter
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(BindUnRoleOperatorResponse));
        /// <summary>
        /// Outcome for one operator and role pair from a bind or unbind request.
        /// </summary>
        public class BinUnResult
        {
            public BinUnResult(long id, long roleId, int flag)
            {
                OperatorId = id;
                RoleId = roleId;
                Flag = flag;
            }
            /// <summary>
            /// 操作员Id
            /// </summary>
            public long OperatorId { get; private set; }
            /// <summary>
            /// 角色Id
            /// </summary>
            public long RoleId { get; private set; }
            /// <summary>
            /// 操作结果赋值为1：成功，0：失败（主要针对解绑的操作）
            /// </summary>
            public int Flag { get; private set; }
        }
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            List<BinUnResult> result = null;
            // A list is produced only when the header response code is non-zero, and null
            // otherwise. Each row gives operator id, role id and flag in fields 1 to 3, the same
            // field order as the request.
            if(message.Header.GetInt(Packet.RESPONSE_CODE)!=0)
            {
                result = new List<BinUnResult>();
                foreach (DataRow row in message)
                {
                    result.Add(new BinUnResult(row.GetLong("1"), row.GetLong("2"), row.GetInt("3")));
                }
            }
            return result;
        }
    }

    #endregion
}
