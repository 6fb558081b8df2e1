/*
 * Turns a margin-call search reply into a plain list of AskFundInfo, one per row of the message,
 * with no paging. Each row carries an id, the member code and name, and a risk value. It also
 * holds two parallel sets of six amounts, the Ask-prefixed set and the plain set. Last come the
 * operator id and the time of the last change.
 */
using System;
using System.Collections.Generic;
using System.Text;

using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    /// <summary>
    /// 会员追加保证金查询响应
    /// </summary>
    public class MemberAskFundQueryResponse : MessageConverter
    {
        public static JALRITIA.Logs.Logger logger = LoggerManager.GetLogger(typeof(MemberAskFundQueryResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // An empty message returns null, so callers see null rather than an empty list when
            // nothing matched.
            if (message.IsEmpty)
            {
                return null;
            }
            List<AskFundInfo> infos =  new List<AskFundInfo>();

            // Unlike the paged replies, the entries are the message's own rows rather than a
            // nested group.
            foreach (DataRow row in message)
            {
                // Arguments are positional: field 4 is the risk value, fields 5 to 10 fill the
                // Ask-prefixed amounts, 11 to 16 fill the plain amounts in the same order, and 98
                // gives the operator id; field 99 is read as a date only when present.
                infos.Add(new AskFundInfo(row.GetLong("1"),
                                  row.GetString("2"),
                                  row.GetString("3"),
                                  row.GetLong("4"),
                                  row.GetLong("5"),
                                  row.GetLong("6"),
                                  row.GetLong("7"),
                                  row.GetLong("8"),
                                  row.GetLong("9"),
                                  row.GetLong("10"),
                                  row.GetLong("11"),
                                  row.GetLong("12"),
                                  row.GetLong("13"),
                                  row.GetLong("14"),
                                  row.GetLong("15"),
                                  row.GetLong("16"),
                                  row.GetLong("98"),
                                  row["99"] != null ? (DateTime?)row.GetDate("99") : null
                                  ));
            }
            return infos;
        }

        //追加保证金信息
        public class AskFundInfo
        {
            /// <summary>
            /// The long amounts are stored exactly as read from the row, with no conversion.
            /// </summary>
            public AskFundInfo(long id, string memberId, string memberName, long risk, long askAvailableFund,
                                  long askPositionOccp, long askFrozenOrder, long askFrozenDelivery,
                                  long askFrozenRisk, long askBalance, long availableFund, long positionOccp,
                                  long frozenOrder, long frozenDelivery, long frozenRisk, long balance,long operatorId,DateTime? time)
            {
                Id = id;
                MemberId = memberId;
                MemberName = memberName;
                Risk = risk;
                AskAvailableFund = askAvailableFund;
                AskPositionOccp = askPositionOccp;
                AskFrozenOrder = askFrozenOrder;
                AskFrozenDelivery = askFrozenDelivery;
                AskFrozenRisk = askFrozenRisk;
                // The askBalance and balance parameters land in AskRealBalance and RealBalance, so
                // the names differ between the constructor and the properties.
                AskRealBalance = askBalance;
                AvailableFund = availableFund;
                PositionOccp = positionOccp;
                FrozenOrder = frozenOrder;
                FrozenDelivery = frozenDelivery;
                FrozenRisk = frozenRisk;
                RealBalance = balance;
                OperatorId = operatorId;
                OperatorTime = time;
            }

            public long Id { get; private set; }//量化指标ID            
            public string MemberId { get; private set; }//会员代码
            public string MemberName { get; private set; }//会员名称
            public long Risk { get; private set; }//会员风险度门限
            
            //成员值            
            public long AskAvailableFund { get; private set; }
            public long AskPositionOccp { get; private set; }
            public long AskFrozenOrder { get; private set; }
            public long AskFrozenDelivery { get; private set; }
            public long AskFrozenRisk { get; private set; }
            public long AskRealBalance { get; private set; }
            
            //会员值
            public long AvailableFund { get; private set; }
            public long PositionOccp { get; private set; }
            public long FrozenOrder { get; private set; }
            public long FrozenDelivery { get; private set; }
            public long FrozenRisk { get; private set; }
            public long RealBalance { get; private set; }

            //操作员信息
            public long OperatorId { get; private set; }
            /// <summary>
            /// OperatorTime is null whenever the reply row had no field 99.
            /// </summary>
            public DateTime? OperatorTime { get; private set; }
        }

    }
}
