/*
 * Builds request messages that add, query, edit, delete, bind and unbind member groups and that
 * page through members inside or outside a group, and converts each reply. Every request method
 * creates a message for the active market, writes one row per item under the tags in
 * ClearingMemberGroupTag, logs it and returns it without sending. Each operation has a converter
 * that reads the header response code first. Add yields a new group id, query a list of groups,
 * delete per-id result codes and the member queries a PageResult; edit, bind and unbind return the
 * code itself. Both member queries share GroupMemberQueryResponse.GetMembersList.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Runtime;
using System;
using System.Collections.Generic;
using System.Text;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// Message type codes, one for each request builder below.
    /// </summary>
    public class ClearingMemberGroupRequestType
    {
        public const string GROUP_ADD = "457";
        public const string GROUP_QUERY = "458";
        public const string GROUP_EDIT = "459";
        public const string GROUP_DELETE = "460";
        public const string GROUP_BIND = "461";
        public const string GROUP_UNBIND = "462";
        public const string MEMBER_QUERY = "463";
        public const string NMEMBER_QUERY = "464";
    }

    /// <summary>
    /// Field tags. Several share a value: GROUP_ID and GROUP are "1", GROUP_NAME and MEMBER_ID are
    /// "2", and GROUP_REMARK, AGENT_ID and VALUE are "3". A tag's meaning therefore depends on the
    /// message type and nesting level where it is used.
    /// </summary>
    public class ClearingMemberGroupTag
    {
        public const string GROUP_ID = "1";
        public const string GROUP_NAME = "2";
        public const string GROUP_REMARK = "3";
        public const string MEMBER_ID = "2";
        public const string CURRENT_PAGE = "51";
        public const string PER_PAGE = "52";
        public const string TOTAL_SIZE = "53";
        public const string GROUP = "1";
        public const string AGENT_ID = "3";
        public const string FLAG = "40";
        public const string VALUE = "3";
    }

    /// <summary>
    /// Static builders. Callers send the returned message and pair it with the converter for the
    /// same operation.
    /// </summary>
    public class ClearingMemberGroupRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingMemberGroupRequest));
        /// <summary>
        /// 发送添加客户分组Request一步报文
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        public static Message ClearingMemberGroupAddRequest(ClearingMemberGroup group)
        {
            // Returns null instead of a message when there is no group or the group has no name,
            // so callers must check before sending. The ID is never sent here; the add converter
            // returns the id from the reply.
            if (group == null || string.IsNullOrEmpty(group.Name))
            {
                return null;
            }

            Message message = Packet.CreateRequestMessage(ClearingMemberGroupRequestType.GROUP_ADD, RuntimeValues.ActiveMarketId);

            DataRow fm = message.NewRow();
            // Remark is set even when it is empty or null, unlike in the edit and query requests.
            fm.SetString(ClearingMemberGroupTag.GROUP_NAME, group.Name).
                SetString(ClearingMemberGroupTag.GROUP_REMARK, group.Remark);

            logger.Debug(message.ToString());
            
            return message;
        }

        /// <summary>
        /// Name and remark act as optional filters. A null group sends a message with no row, and a
        /// group with neither field set sends one empty row.
        /// </summary>
        public static Message ClearingMemberGroupQueryRequest(ClearingMemberGroup group)
        {
            Message message = Packet.CreateRequestMessage(ClearingMemberGroupRequestType.GROUP_QUERY, RuntimeValues.ActiveMarketId);

            if (group != null)
            {
                DataRow fm = message.NewRow();
                if (!string.IsNullOrEmpty(group.Name))
                {
                    fm.SetString(ClearingMemberGroupTag.GROUP_NAME, group.Name);
                }

                if (!string.IsNullOrEmpty(group.Remark))
                {
                    fm.SetString(ClearingMemberGroupTag.GROUP_REMARK, group.Remark);
                }
            }

            logger.Debug(message.ToString());
            return message;
        }

        public static Message ClearingMemberGroupEditRequest(ClearingMemberGroup group)
        {
            // Editing needs both an existing ID and a name; otherwise null is returned and nothing
            // is built.
            if (group == null || string.IsNullOrEmpty(group.Name) || group.ID == null)
                return null;

            Message message = Packet.CreateRequestMessage(ClearingMemberGroupRequestType.GROUP_EDIT, RuntimeValues.ActiveMarketId);

            DataRow fm = message.NewRow();
            fm.SetLong(ClearingMemberGroupTag.GROUP_ID, group.ID.Value)
                .SetString(ClearingMemberGroupTag.GROUP_NAME, group.Name);

            // An empty remark is left out of the row rather than sent as an empty value.
            if (!string.IsNullOrEmpty(group.Remark))
            {
                fm.SetString(ClearingMemberGroupTag.GROUP_REMARK, group.Remark);
            }

            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// Writes one row per id in list order. A null or empty list gives a message with no rows,
        /// and duplicate ids give duplicate rows. The delete converter returns one result per reply
        /// row.
        /// </summary>
        public static Message ClearingMemberGroupDeleteRequest(List<long> groupIDs)
        {
            Message message = Packet.CreateRequestMessage(ClearingMemberGroupRequestType.GROUP_DELETE, RuntimeValues.ActiveMarketId);

            if (groupIDs != null)
            {
                foreach (var id in groupIDs)
                {
                    message.NewRow().SetLong(ClearingMemberGroupTag.GROUP_ID, id);
                }
            }

            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// members must not be null, and each member's GroupId must hold a value because its Value
        /// is read for every member. An empty list gives a message with no rows.
        /// </summary>
        public static Message ClearingMemberGroupBindRequest(List<ClearingMember> members)
        {
            Message message = Packet.CreateRequestMessage(ClearingMemberGroupRequestType.GROUP_BIND, RuntimeValues.ActiveMarketId);

            foreach (var item in members)
            {
                // Each row carries the group id, the member id and AgentClearingMember under tags
                // "1", "2" and "3".
                message.NewRow().SetLong(ClearingMemberGroupTag.GROUP_ID, item.GroupId.Value)
                .SetString(ClearingMemberGroupTag.MEMBER_ID, item.MemberId)
                .SetString(ClearingMemberGroupTag.AGENT_ID, item.AgentClearingMember);
            }

            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// Writes the same rows as the bind request under the unbind type, with the same
        /// preconditions on members and GroupId.
        /// </summary>
        public static Message ClearingMemberGroupUnbindRequest(List<ClearingMember> members)
        {
            Message message = Packet.CreateRequestMessage(ClearingMemberGroupRequestType.GROUP_UNBIND, RuntimeValues.ActiveMarketId);

            foreach (var item in members)
            {
                message.NewRow().SetLong(ClearingMemberGroupTag.GROUP_ID, item.GroupId.Value)
                .SetString(ClearingMemberGroupTag.MEMBER_ID, item.MemberId)
                .SetString(ClearingMemberGroupTag.AGENT_ID, item.AgentClearingMember);
            }

            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// The filter is sent only when both Flag and Value are non-empty. If either one is
        /// missing, neither is sent and the query is unfiltered. Paging values are passed through
        /// as given.
        /// </summary>
        public static Message GroupMemberQueryRequest(long groupID, int currentPage, int perPage, string Value, string Flag)
        {
            Message message = Packet.CreateRequestMessage(ClearingMemberGroupRequestType.MEMBER_QUERY, RuntimeValues.ActiveMarketId);

            DataRow fm = message.NewRow();
            fm.SetLong(ClearingMemberGroupTag.GROUP_ID, groupID);
            fm.SetInt(ClearingMemberGroupTag.CURRENT_PAGE, currentPage);
            fm.SetInt(ClearingMemberGroupTag.PER_PAGE, perPage);
            if (!string.IsNullOrEmpty(Flag) && !string.IsNullOrEmpty(Value))
            {
                fm.SetString(ClearingMemberGroupTag.VALUE, Value);
                fm.SetString(ClearingMemberGroupTag.FLAG, Flag);
            }

            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// Uses the same row layout as GroupMemberQueryRequest under the other member-query type;
        /// the reply is parsed by the same GetMembersList.
        /// </summary>
        public static Message GroupNMemberQueryRequest(long groupID, int currentPage, int perPage, string Value, string Flag)
        {
            Message message = Packet.CreateRequestMessage(ClearingMemberGroupRequestType.NMEMBER_QUERY, RuntimeValues.ActiveMarketId);

            DataRow fm = message.NewRow();
            fm.SetLong(ClearingMemberGroupTag.GROUP_ID, groupID);
            fm.SetInt(ClearingMemberGroupTag.CURRENT_PAGE, currentPage);
            fm.SetInt(ClearingMemberGroupTag.PER_PAGE, perPage);
            if (!string.IsNullOrEmpty(Flag) && !string.IsNullOrEmpty(Value))
            {
                fm.SetString(ClearingMemberGroupTag.VALUE, Value);
                fm.SetString(ClearingMemberGroupTag.FLAG, Flag);
            }

            logger.Debug(message.ToString());
            return message;
        }
    }

    /// <summary>
    /// Returns the new group id as a boxed long.
    /// </summary>
    public class ClearingMemberGroupAddResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingMemberGroupAddResponse));
        #region MessageConverter 成员

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int err = message.Header.GetInt(Packet.RESPONSE_CODE);

            // The result stays -1 when the code is non-zero or when a successful reply has no
            // rows, so callers should test for it; no error is logged in either case.
            long groupId = -1;
            if (err == 0)
            {
                // With several rows, the id from the last row is returned.
                foreach (var row in message)
                {
                    groupId = row.GetLong(ClearingMemberGroupTag.GROUP_ID);
                }
            }

            return groupId;
        }

        #endregion
    }

    public class ClearingMemberGroupQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingMemberGroupQueryResponse));

        #region MessageConverter 成员

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int err = message.Header.GetInt(Packet.RESPONSE_CODE);
            // Null signals an error, which is also logged; a successful reply with no rows gives
            // an empty list.
            List<ClearingMemberGroup> groupList = null;
            if (err == 0)
            {
                groupList = new List<ClearingMemberGroup>();
                ClearingMemberGroup group;
                foreach (var row in message)
                {
                    group = new ClearingMemberGroup();
                    // ID becomes non-null here, so groups from this list can be passed to the edit
                    // request.
                    group.ID = row.GetLong(ClearingMemberGroupTag.GROUP_ID);
                    group.Name = row.GetString(ClearingMemberGroupTag.GROUP_NAME);
                    group.Remark = row.GetString(ClearingMemberGroupTag.GROUP_REMARK);
                    groupList.Add(group);
                }
            }
            else
            {
                logger.Error("error code {0}",err);
            }

            return groupList;
        }

        #endregion
    }

    /// <summary>
    /// Returns the response code as a boxed int and logs an error only when the code is non-zero;
    /// the bind and unbind converters below work the same way.
    /// </summary>
    public class ClearingMemberGroupEditResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingMemberGroupEditResponse));
        #region MessageConverter 成员

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int err = message.Header.GetInt(Packet.RESPONSE_CODE);

            if (err != 0)
            {
                logger.Error("error code {0}", err);
            }
            
            return err;
        }

        #endregion
    }

    /// <summary>
    /// Returns null on a non-zero code. Otherwise it returns one DeleteResult per reply row,
    /// pairing the group id with that row's own code from tag "100", so a partial delete can be
    /// reported id by id.
    /// </summary>
    public class ClearingMemberGroupDeleteResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingMemberGroupDeleteResponse));
        #region MessageConverter 成员

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int err = message.Header.GetInt(Packet.RESPONSE_CODE);
            List<DeleteResult<long>> result = null;
            if (err == 0)
            {
                result = new List<DeleteResult<long>>();
                long id;
                int code;
                DeleteResult<long> deleteResult;
                foreach (var row in message)
                {
                    id = row.GetLong(ClearingMemberGroupTag.GROUP_ID);
                    code = row.GetInt("100");

                    deleteResult = new DeleteResult<long>
                    {
                        Id = id,
                        Code = code
                    };

                    result.Add(deleteResult);
                }
            }
            else
            {
                logger.Error("删除银行信息错误: {0}", err);
            }
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Returns the response code; non-zero codes are also logged as errors.
    /// </summary>
    public class ClearingMemberGroupBindResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingMemberGroupBindResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int err = message.Header.GetInt(Packet.RESPONSE_CODE);

            if (err != 0)
            {
                logger.Error("error code {0}", err);
            }

            return err;
        }
    }

    public class ClearingMemberGroupUnbindResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingMemberGroupUnbindResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int err = message.Header.GetInt(Packet.RESPONSE_CODE);

            if (err != 0)
            {
                logger.Error("error code {0}", err);
            }

            return err;
        }
    }

    public class GroupMemberQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(GroupMemberQueryResponse));

        /// <summary>
        /// Shared by both member-query converters. Returns null on a non-zero code, and also when a
        /// successful reply has no rows.
        /// </summary>
        public static PageResult<ClearingMember> GetMembersList(Message message)
        {
            int err = message.Header.GetInt(Packet.RESPONSE_CODE);
            PageResult<ClearingMember> pageList = null;
            if (err == 0)
            {
                // One list collects the members of every row, and each PageResult built below
                // refers to that same list.
                List<ClearingMember> memberList = new List<ClearingMember>();
                DataGroup groupGroup;
                ClearingMember member;
                int currentPage,perPage,totalSize;
                foreach (var row in message)
                {
                    // Member records are nested in a group under tag "1", and each one is built by
                    // ClearingMemberQueryByIDResponse.GetMemberInfo.
                    groupGroup = row.GetGroup(ClearingMemberGroupTag.GROUP);
                    if (groupGroup != null)
                    {
                        foreach (var group in groupGroup)
                        {
                            member = ClearingMemberQueryByIDResponse.GetMemberInfo(group);
                            memberList.Add(member);
                        }
                    }

                    // pageList is replaced on each row, so the returned page carries the paging
                    // values of the last row together with the members of every row. For example,
                    // two rows with 10 and 5 members give a list of 15.
                    currentPage = row.GetInt(ClearingMemberGroupTag.CURRENT_PAGE);
                    perPage = row.GetInt(ClearingMemberGroupTag.PER_PAGE);
                    totalSize = row.GetInt(ClearingMemberGroupTag.TOTAL_SIZE);
                    pageList = new PageResult<ClearingMember>(currentPage, perPage, totalSize, memberList);

                }
            }
            else
            {
                logger.Error("error: {0}", err);
            }
            return pageList;
        }

        #region MessageConverter 成员

        /// <summary>
        /// Logs the raw reply before parsing; GetMembersList itself does not log it.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            return GetMembersList(message);
        }

        #endregion
    }

    public class GroupNMemberQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingMemberGroupUnbindResponse));

        #region MessageConverter 成员

        /// <summary>
        /// Uses the same parsing as GroupMemberQueryResponse, through its static GetMembersList.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            return GroupMemberQueryResponse.GetMembersList(message);
        }

        #endregion
    }

    /// <summary>
    /// Group entity used both as request input and as query output.
    /// </summary>
    public class ClearingMemberGroup
    {
        /// <summary>
        /// Null until a query reply fills it. The add request ignores it and the edit request
        /// requires it.
        /// </summary>
        public long? ID
        { get; set; }

        public string Name
        { get; set; }

        public string Remark
        { get; set; }
    }
}
