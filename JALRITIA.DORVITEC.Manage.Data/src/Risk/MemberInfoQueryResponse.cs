using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    public class MemberInfoQueryResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(MemberInfoQueryResponse));

        /// <summary>
        /// One row of group "4" in the reply. The setters are private, so values are fixed after
        /// construction.
        /// </summary>
        public class MemberInfo
        {
            public String MemberId { get; private set; }
            public String MemberName { get; private set; }
            public long AvailableFund { get; private set; }
            public long PositionOccp { get; private set; }
            public long RealBalance { get; private set; }
            public long AbsBalance { get; private set; }
            public long SAvailableFund { get; private set; }
            public long SPositionOccp { get; private set; }
            public long SBalance { get; private set; }
            public long FrozenOrder { get; private set; }
            public long FrozenRisk { get; private set; }
            public long RealRisk { get; private set; }
            public long Risk { get; private set; }

            public MemberInfo(String memberId, String memberName, long availableFund, long positionOccp, long realbalance, long absBalance, long sfund, long soccp, long sbalance, long frozenOrder, long frozenRisk, long realRisk, long risk)
            {
                MemberId = memberId;
                MemberName = memberName;
                AvailableFund = availableFund;
                PositionOccp = positionOccp;
                RealBalance = realbalance;
                AbsBalance = absBalance;
                SAvailableFund = sfund;
                SPositionOccp = soccp;
                SBalance = sbalance;
                FrozenOrder = frozenOrder;
                FrozenRisk = frozenRisk;
                RealRisk = realRisk;
                Risk = risk;
            }
        }

        /// <summary>
        /// Returns null for an empty message or a non-zero header "749". On success the PageResult
        /// holds a null list when group "4" is absent.
        /// </summary>
        public Object Convert(Message message)
        {
            logger.Debug(message.ToString());

            if (message.IsEmpty)
            {
                return null;
            }

            PageResult<MemberInfo> ret = null;

            if (message.Header.GetInt(Packet.RESPONSE_CODE) == 0)
            {
                DataGroup infos = message[0].GetGroup("4");

                List<MemberInfo> recordsList = null;

                if (infos != null)
                {
                    recordsList = new List<MemberInfo>();

                    foreach (DataRow record in infos)
                    {
                        // Tag "13" is the sixth argument and lands in AbsBalance. Tags "6" to "12"
                        // follow it, so SAvailableFund is "6" and Risk is "12". Keep this
                        // positional order matched to the constructor.
                        recordsList.Add(new MemberInfo(
                            record.GetString("1"),
                            record.GetString("2"),
                            record.GetLong("3"),
                            record.GetLong("4"),
                            record.GetLong("5"),
                            record.GetLong("13"), 
                            record.GetLong("6"),
                            record.GetLong("7"),
                            record.GetLong("8"),
                            record.GetLong("9"),
                            record.GetLong("10"),
                            record.GetLong("11"),
                            record.GetLong("12")
                           ));
                    }
                }

                // Tags "2", "3" and "1" are passed in that order, the same as
                // MorbidMemberQueryResponse.
                ret = new PageResult<MemberInfo>(message[0].GetInt("2"),
                                   message[0].GetInt("3"),
                                   message[0].GetInt("1"),
                                    recordsList);
            }

            return ret;
        }
    }
}
