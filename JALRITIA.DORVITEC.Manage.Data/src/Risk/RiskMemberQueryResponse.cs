/*
 * Turns a reply message into a page of member risk rows. Convert logs the message and returns null
 * when it is empty. Otherwise it reads each row of group "4" of the first record into a
 * RiskMemberInfo and wraps the list, with three integers from that first record, in a PageResult.
 * RiskMemberInfo is filled only through its constructor, so the positional mapping in Convert
 * decides which row key lands in which property.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    public class RiskMemberQueryResponse : MessageConverter
    {
        /// <summary>
        /// Static, so one logger is shared by every instance of this converter.
        /// </summary>
        public static Logger logger = LoggerManager.GetLogger(typeof(RiskMemberQueryResponse));
        /// <summary>
        /// Returns a PageResult of RiskMemberInfo, or null for an empty reply.
        /// </summary>
        public object Convert(Message message)
        {
            // Logs the whole message before the empty check, so empty replies are logged too.
            logger.Debug(message.ToString());
            // An empty reply returns null before message[0] is read, so no page object is built
            // for it.
            if (message.IsEmpty)
            {
                return null;
            }
            PageResult<RiskMemberInfo> pageDataTable = null;
            DataGroup dataGroup = message[0].GetGroup("4");
            // Stays null when the first record has no group "4"; the PageResult then receives a
            // null list rather than an empty one.
            List<RiskMemberInfo> resultList = null;
            if (dataGroup != null)
            {
                resultList = new List<RiskMemberInfo>();
                foreach (DataRow dataRow in dataGroup)
                {
                    // Arguments are positional, so keys 3 to 14 follow the constructor's parameter
                    // order: key 9 becomes Fund, key 12 FrozenDelivery, key 13 AbsBalance and key
                    // 14 DepRate, while key 100 becomes OfficeName. Since most parameters are
                    // long, reordering either side would shift values without a compile error.
                    resultList.Add(new RiskMemberInfo(
                        dataRow.GetString("1"),
                        dataRow.GetString("2"),
                        dataRow.GetLong("3"),
                        dataRow.GetLong("4"),
                        dataRow.GetLong("5"),
                        dataRow.GetLong("6"),
                        dataRow.GetLong("7"),
                        dataRow.GetLong("8"),
                        dataRow.GetLong("9"),
                        dataRow.GetLong("10"),
                        dataRow.GetLong("11"),
                        dataRow.GetLong("12"),
                        dataRow.GetLong("13"),
                        dataRow.GetLong("14"),
                        dataRow.GetString("100")));
                }
            }
            // The first record's keys are passed in the order 2, 3, 1, matching the PageResult
            // constructor's parameters rather than ascending key order.
            pageDataTable = new PageResult<RiskMemberInfo>(
                message[0].GetInt("2"),
                message[0].GetInt("3"),
                message[0].GetInt("1"),
                resultList);
            return pageDataTable;
        }

        /// <summary>
        /// Snapshot of one member row; setters are private, so values are fixed once the
        /// constructor runs.
        /// </summary>
        public class RiskMemberInfo
        {
            public string MemberId
            {
                get;
                private set;
            }
            public string MemberName
            {
                get;
                private set;
            }
            public long Degree
            {
                get;
                private set;
            }
            public long Balance
            {
                get;
                private set;
            }
            public long AbsBalance
            {
                get;
                private set;
            }
            public long AvailableFund
            {
                get;
                private set;
            }
            public long PositionOccp
            {
                get;
                private set;
            }
            public long FrozenOrder
            {
                get;
                private set;
            }
            public long FrozenRisk
            {
                get;
                private set;
            }
            public long FrozenDelivery
            {
                get;
                private set;
            }
            public long Fund
            {
                get;
                private set;
            }
            public long Fluctuation
            {
                get;
                private set;
            }
            public long SecurityDeposit
            {
                get;
                private set;
            }
            public long DepRate
            {
                get;
                private set;
            }
            public string OfficeName
            {
                get;
                private set;
            }
            /// <summary>
            /// Parameter order differs from the property declaration order, and financingfund is
            /// stored in Fund, so callers must follow this list, not the properties above.
            /// </summary>
            public RiskMemberInfo(
                string memberId,
                string memberName,
                long degree,
                long balance,
                long availableFund,
                long positionOccp,
                long frozenOrder,
                long frozenRisk,
                long financingfund,
                long fluctuation,
                long securityDeposit,
                long frozenDelivery,
                long absBalance,
                long depRate,
                string officeName)
            {
                this.MemberId = memberId;
                this.MemberName = memberName;
                this.Degree = degree;
                this.Balance = balance;
                this.AvailableFund = availableFund;
                this.PositionOccp = positionOccp;
                this.FrozenOrder = frozenOrder;
                this.FrozenRisk = frozenRisk;
                this.Fund = financingfund;
                this.Fluctuation = fluctuation;
                this.SecurityDeposit = securityDeposit;
                this.FrozenDelivery = frozenDelivery;
                this.AbsBalance = absBalance;
                this.DepRate = depRate;
                this.OfficeName = officeName;
            }
        }
    }
}
