/*
 * Converts a member funds query response into a list of MemberInfo, with one entry per body row.
 * An empty message returns null, and so does a non-zero response code. Each row's fields
 * HFPTag.Tag2 through Tag16 map by position onto the MemberInfo constructor, so the order of the
 * GetX calls in Convert must match the parameter order.
 */
using System;
using System.Collections.Generic;
using System.Text;

using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Tag;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    public class MemberInfoResponse : MessageConverter
    {
        /// <summary>
        /// Read-only record of one member's funds. Amounts are kept as longs, as received, and only
        /// Risk is a double.
        /// </summary>
        public class MemberInfo
        {
            /// <summary>
            /// GroupId has no constructor parameter, so every instance built by Convert keeps its
            /// default value of 0.
            /// </summary>
            public long GroupId { get; private set;}

            public string MemberId { get; private set; }

            public string MemberName { get; private set; }

            public string CurId { get; private set; }

            public long PositionOccp { get; private set; }

            public long Total{ get; private set; }

            public long AvailableFund { get; private set; }

            public long FrozenOrder { get; private set; }

            public long FrozenRisk { get; private set; }

            public long FrozenDelivery { get; private set; }

            public long RealBalance { get; private set; }

            public double Risk { get; private set; }

            public long CancleAvailableFund { get; private set; }

            public long InFund { get; private set; }

            public long OutFund { get; private set; }

            public long AbsoluteBalance { get; private set; }

            /// <summary>
            /// Each parameter is assigned one-to-one to a property, except that balance goes to
            /// RealBalance and cancleFund goes to CancleAvailableFund.
            /// </summary>
            public MemberInfo(string memberId, string memberName, string curId, long positionOccp, long total,
                long availableFund, long frozenOrder, long frozenRisk, long frozenDelivery, long balance,
                double risk, long cancleFund, long inFund, long outFund, long absoluteBalance)
            {
                this.MemberId = memberId;
                this.MemberName = memberName;
                this.CurId = curId;
                this.PositionOccp = positionOccp;
                this.Total = total;
                this.AvailableFund = availableFund;
                this.FrozenOrder = frozenOrder;
                this.FrozenRisk = frozenRisk;
                this.FrozenDelivery = frozenDelivery;
                this.RealBalance = balance;
                this.Risk = risk;
                this.CancleAvailableFund = cancleFund;
                this.InFund = inFund;
                this.OutFund = outFund;
                this.AbsoluteBalance = absoluteBalance;
            }
        }

        public object Convert(Message message)
        {
            if (message.IsEmpty)
            {
                return null;
            }
            List<MemberInfo> memberInfoList = null;
            if (message.Header.GetInt(Packet.RESPONSE_CODE) == 0)
            {
                memberInfoList = new List<MemberInfo>();
                // HFPTag.Tag1 is not read: memberId starts the mapping at Tag2. Tag12 is read as a
                // double for Risk, and every other numeric field is read as a long.
                foreach (DataRow row in message)
                {
                    memberInfoList.Add(new MemberInfo(
                        row.GetString(HFPTag.Tag2),
                        row.GetString(HFPTag.Tag3),
                        row.GetString(HFPTag.Tag4),
                        row.GetLong(HFPTag.Tag5),
                        row.GetLong(HFPTag.Tag6),
                        row.GetLong(HFPTag.Tag7),
                        row.GetLong(HFPTag.Tag8),
                        row.GetLong(HFPTag.Tag9),
                        row.GetLong(HFPTag.Tag10),
                        row.GetLong(HFPTag.Tag11),
                        row.GetDouble(HFPTag.Tag12),
                        row.GetLong(HFPTag.Tag13),
                        row.GetLong(HFPTag.Tag14),
                        row.GetLong(HFPTag.Tag15),
                        row.GetLong(HFPTag.Tag16)));
                }
            }
            return memberInfoList;



        }

  }
}
