/*
 * Splits a position query reply into buyer and seller lists of MemberPositionInfo, returned as a
 * two-element object array with buyers at index 0 and sellers at index 1. Every row of the message
 * is read, unlike converters that look only at the first row, and the boolean tag "4" decides the
 * side.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery;
namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery
{
    public class MemberPositionQueryResponse:MessageConverter
    {
        #region MessageConverter 成员

        public object Convert(Message message)
        {
            logger.Debug("会员持仓查询应答包" + message.ToString());
            if (message.IsEmpty)
            {
                return null;
            }
            List<MemberPositionInfo> conBuymemberListList = null;
            List<MemberPositionInfo> conSellmemberListList = null;
            conBuymemberListList = new List<MemberPositionInfo>();
            conSellmemberListList = new List<MemberPositionInfo>();
            foreach (DataRow conRow in message)
            {
                // True sends the row to the buy list and false to the sell list; both lists start
                // empty, so a side with no rows comes back as an empty list, not null.
                if (conRow.GetBool("4"))
                {
                    conBuymemberListList.Add(new MemberPositionInfo(conRow.GetString("1"), conRow.GetString("2"), conRow.GetString("3"), conRow.GetLong("5"), conRow.GetLong("6")));
                }
                else
                {
                    conSellmemberListList.Add(new MemberPositionInfo(conRow.GetString("1"), conRow.GetString("2"), conRow.GetString("3"), conRow.GetLong("5"), conRow.GetLong("6")));
                }
            }
            return new object[] { conBuymemberListList, conSellmemberListList };
        }
        #endregion

        static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(MemberPositionQueryResponse));

        /// <summary>
        /// Position entry filled from tags "1", "2", "3", "5" and "6", in that order; tag "4" is
        /// used only to choose the side.
        /// </summary>
        public class MemberPositionInfo
        {
            public string ContractId { get; private set; }
            public string MemberId { get; private set; }
            public string MemberName { get; private set; }
            public long FundNum { get; private set; }
            public long WreceiptNum { get; private set; }

            public MemberPositionInfo(string contractId, string memberId, string memberName, long fundNum, long wreceiptNum)
            {
                ContractId = contractId;
                MemberId = memberId;
                MemberName = memberName;
                FundNum = fundNum;
                WreceiptNum = wreceiptNum;
            }
        }
    }
}
