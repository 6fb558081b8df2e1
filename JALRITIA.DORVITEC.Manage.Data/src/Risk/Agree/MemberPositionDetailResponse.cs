/*
 * Turns a position detail reply into a list with one PositionDetailInfo per row. Convert logs the
 * message, returns null for an empty message rather than an empty list, and otherwise walks every
 * top-level row, not a nested group, reading keys 1 to 5 of each.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Agree
{
    public class MemberPositionDetailResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(MemberPositionDetailResponse));
        /// <summary>
        /// Record of one detail sequence with its fund and receipt amounts, fixed at construction.
        /// </summary>
        public class PositionDetailInfo
        {
            public string MemberId { get; private set; }
            public string ContractId { get; private set; }
            public string DetailSeq { get; private set; }
            public long FundNum { get; private set; }
            public long WreceiptNum { get; private set; }

            public PositionDetailInfo(string memberId,string contractId,string detailSeq,
                long fundNum,long wreceiptNum
                )
            {
                this.MemberId = memberId;
                this.ContractId = contractId;
                this.DetailSeq = detailSeq;
                this.FundNum = fundNum;
                this.WreceiptNum = wreceiptNum;
            }
        }

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            List<PositionDetailInfo> result = null;
            if (message.IsEmpty)
            {
                return null;
            }
            result = new List<PositionDetailInfo>();
            foreach (DataRow dr in message)
            {
                // Key 1 is read as member id and key 2 as contract id; keys 4 and 5 give the fund
                // and receipt amounts.
                result.Add(new PositionDetailInfo(
                dr.GetString("1"),
                dr.GetString("2"),
                dr.GetString("3"),
                dr.GetLong("4"),
                dr.GetLong("5")
                ));
            }
            return result;
        }
    }
}
