using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    public class MorbidMemberQueryResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(MorbidMemberQueryResponse));

        /// <summary>
        /// One row of group "4" in the reply. The setters are private, so values are fixed once the
        /// object is built.
        /// </summary>
        public class MorbidMemberInfo
        {
            public String MemberId { get; private set; }
            public long TotalRight { get; private set; }
            public long RiskDegree { get; private set; }
            public long ConveryAvailableFund { get; private set; }
            public long FrozenRisk { get; private set; }
            public long Liabilities { get; private set; }
            public long AppendDeposit { get; private set; }
            public long ExceptAvailableFund { get; private set; }
            public long ExceptDeposit { get; private set; }
            public long ExceptDeffPrice { get; private set; }
            public long ExceptAbsDeffPrice { get; private set; }
            public long CurAvailableFund { get; private set; }
            public long CurDeposit { get; private set; }
            public long CurDeffPrice { get; private set; }
            public long CurAbsDeffPrice { get; private set; }

            /// <summary>
            /// Parameters are matched by position, not by tag number. See Convert for how the tags
            /// line up.
            /// </summary>
            public MorbidMemberInfo(String id, long right, long risk, long converyAvailableFund, long frozenRisk, long liabilities, long appendDeposit, long exceptAvailableFund, long exceptOcctDeposit, long exceptBalance,long absExceptBalance, long curAvailableFund, long curOcctDeposit, long curBalance, long abscurBalance)
            {
                MemberId = id;
                TotalRight = right;
                RiskDegree = risk;
                ConveryAvailableFund = converyAvailableFund;
                FrozenRisk = frozenRisk;
                Liabilities = liabilities;
                AppendDeposit = appendDeposit;
                ExceptAvailableFund = exceptAvailableFund;
                ExceptDeposit = exceptOcctDeposit;
                ExceptDeffPrice = exceptBalance;
                ExceptAbsDeffPrice = absExceptBalance;
                CurAvailableFund = curAvailableFund;
                CurDeposit = curOcctDeposit;
                CurDeffPrice = curBalance;
                CurAbsDeffPrice = abscurBalance;

            }
        }

        /// <summary>
        /// Returns null for an empty message or a non-zero header "749". Otherwise it returns a
        /// PageResult. When group "4" is absent, that result holds a null list rather than an empty
        /// one.
        /// </summary>
        public Object Convert(Message message)
        {
            logger.Debug(message.ToString());

            PageResult<MorbidMemberInfo> ret = null;

            if (message.IsEmpty)
            {
                return ret;
            }

            if (message.Header.GetInt(Packet.RESPONSE_CODE) == 0)
            {
                // Paging fields and the member group are all read from the first row only.
                DataGroup infos = message[0].GetGroup("4");

                List<MorbidMemberInfo> recordsList = null;

                if (infos != null)
                {
                    recordsList = new List<MorbidMemberInfo>();

                    foreach (DataRow record in infos)
                    {
                        // Tag "14" is passed eleventh and lands in ExceptAbsDeffPrice. Tags "11"
                        // to "13" shift one place, so "11" becomes CurAvailableFund and "15"
                        // becomes CurAbsDeffPrice. The argument order decides the mapping, so keep
                        // it in step with the constructor.
                        recordsList.Add(new MorbidMemberInfo(
                            record.GetString("1"),
                            record.GetLong("2"),
                            record.GetLong("3"),
                            record.GetLong("4"),
                            record.GetLong("5"),
                            record.GetLong("6"),
                            record.GetLong("7"),
                            record.GetLong("8"),
                            record.GetLong("9"),
                            record.GetLong("10"),
                            record.GetLong("14"),
                            record.GetLong("11"),
                            record.GetLong("12"),
                            record.GetLong("13"),
                            record.GetLong("15")

                           ));
                    }
                }

                // The constructor receives tags "2", "3" and "1", in that order rather than tag
                // order.
                ret = new PageResult<MorbidMemberInfo>(message[0].GetInt("2"),
                                   message[0].GetInt("3"),
                                   message[0].GetInt("1"),
                                    recordsList);

            }

            return ret;
        }
    }
}
