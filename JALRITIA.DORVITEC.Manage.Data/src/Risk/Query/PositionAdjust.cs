/*
 * Builds and decodes the paged position adjustment enquiry, message type 679. Request.Create
 * writes the contract, multiple and paging values into one row. Response.Convert parses the reply
 * body, reads the paging numbers from its first row, and maps that row's nested list into
 * PositionInfo items. PositionInfo setters are internal, so only code in this assembly fills them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Query
{
    public class PositionAdjust
    {
        public const String MESSAGE_TYPE = "679";

        public class PositionInfo
        {
            public String MemberId { get; internal set; }
            public String MemberName { get; internal set; }
            public String ContractId { get; internal set; }
            public Boolean BuyDirection { get; internal set; }
            public Int64 PositionNum { get; internal set; }
            public Int64 ReceiptAvlb { get; internal set; }
            public Int64 DepositAvlb { get; internal set; }
            public Int64 AdjustNum { get; internal set; }
            public Int64 AlreadyAdjust { get; internal set; }

        }

        /// <summary>
        /// Unlike the delivery and broker requests, paging here uses keys "3" and "4" in the same
        /// row as the criteria.
        /// </summary>
        public static class Request
        {
            #region 字段
            private const String CONTRACT_ID = "1";
            private const String MULTIPLE = "2";
            private const String CUR_POSITION = "3";
            #endregion

            #region 分页
            private const String PER_PAGE = "4";
            #endregion

            public static Message Create(String contractId, String multiple, int start, int limit)
            {
                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
                DataRow row = message.NewRow();
                // All four values are written unconditionally, and null strings are passed on as
                // given.
                row.SetInt(CUR_POSITION, start);
                row.SetInt(PER_PAGE, limit);
                row.SetString(CONTRACT_ID, contractId);
                row.SetString(MULTIPLE, multiple);
                return message;
            }

        }

        /// <summary>
        /// Keys "1" to "4" are read from the top-level row and "1" to "9" from rows inside the LIST
        /// group. The same key therefore names different fields by level: "1" is TOTAL_SIZE above
        /// and MEMBER_ID below.
        /// </summary>
        public class Response : MessageConverter
        {
            #region 响应字段
            private const String TOTAL_SIZE = "1";
            private const String START = "2";
            private const String LIMIT = "3";
            private const String LIST = "4";

            private const String MEMBER_ID = "1";
            private const String MEMBER_NAME = "2";
            private const String CONTRACT_ID = "3";
            private const String BUY_DIRECTION = "4";
            private const String POSITION_NUM = "5";
            private const String ADJUST_NUM = "6";
            private const String RECEPIT_AVLB = "7";
            private const String DEPOSIT_AVLB = "8";
            private const String ALREADY_ADJUST = "9";
            #endregion

            public Object Convert(Message message)
            {
                // The body must be parsed before IsEmpty and indexing are used.
                message.ParseBody();
                // An empty reply yields null, while a reply with no list yields an empty page that
                // keeps its paging numbers.
                if (message.IsEmpty)
                {
                    return null;
                }
                // Only the first row is read, and any further top-level rows are ignored.
                int start = message[0].GetInt(START);
                int limit = message[0].GetInt(LIMIT);
                int totalSize = message[0].GetInt(TOTAL_SIZE);
                DataGroup group = message[0].GetGroup(LIST);
                if (group == null)
                {
                    return new PageResult<PositionInfo>(start, limit, totalSize, new List<PositionInfo>());
                }

                // Capacity is set to the group size, since every row becomes one item.
                List<PositionInfo> positions = new List<PositionInfo>(group.Count);
                foreach (DataRow row in group)
                {
                    positions.Add(new PositionInfo()
                    {
                        MemberId = row.GetString(MEMBER_ID),
                        MemberName = row.GetString(MEMBER_NAME),
                        ContractId = row.GetString(CONTRACT_ID),
                        BuyDirection = row.GetBool(BUY_DIRECTION),
                        PositionNum = row.GetLong(POSITION_NUM),
                        ReceiptAvlb = row.GetLong(RECEPIT_AVLB),
                        AdjustNum = row.GetLong(ADJUST_NUM),
                        DepositAvlb = row.GetLong(DEPOSIT_AVLB),
                        AlreadyAdjust = row.GetLong(ALREADY_ADJUST),
                    });
                }

                return new PageResult<PositionInfo>(start, limit, totalSize, positions);
            }
        }
    }
}
