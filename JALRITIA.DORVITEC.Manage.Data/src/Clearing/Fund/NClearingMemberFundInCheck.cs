/*
 * Builds fund requests for three operations, each class with its own MESSAGE_TYPE code.
 * NClearingMemberFundInCheck and BrokerFundInCheck send a record id with a state string, and
 * BrokerFundOutApply sends a manual fund-out application for a member. Each Create call builds a
 * one-row request for the active market id and logs it. BrokerFundOutApply also has a converter
 * that reads the id from the reply's first row.
 */
using System;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Fund
{
    /// <summary>
    /// 会员资金入金信息卡
    /// </summary>
    public class NClearingMemberFundInCheck
    {
        /// <summary>
        /// Class-level static so that Request.Create can use it; its log category is the nested
        /// Request type.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(Request));

        public const string MESSAGE_TYPE = "544";

        public static class Request
        {
            private const string ID = "1";
            private const string STATE = "8";

            /// <summary>
            /// Writes id as a long under tag 1 and state under tag 8, the same layout
            /// BrokerFundInCheck uses with a different message type.
            /// </summary>
            public static Message Create(long id, string state)
            {
                Message request = Packet.CreateRequestMessage(MESSAGE_TYPE, Runtime.RuntimeValues.ActiveMarketId);
                DataRow row = request.NewRow();
                row.SetLong(ID, id).SetString(STATE, state);

                logger.Debug(request.ToString());

                return request;
            }
        }
    }
    /// <summary>
    /// 机构资金入金信息卡
    /// </summary>
    public class BrokerFundInCheck
    {
        public const string MESSAGE_TYPE = "538";

        public static class Request
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(Request));

            private const string ID = "1";
            private const string STATE = "8";

            public static Message Create(long id, string state)
            {
                Message request = Packet.CreateRequestMessage(MESSAGE_TYPE, Runtime.RuntimeValues.ActiveMarketId);
                DataRow row = request.NewRow();
                row.SetLong(ID, id).SetString(STATE, state);

                logger.Debug(request.ToString());

                return request;
            }
        }
    }
    /// <summary>
    /// 机构资金手动出金申请
    /// </summary>
    public class BrokerFundOutApply
    {
        public const string MESSAGE_TYPE = "535";

        public static class Request
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(Request));

            private const string MEMBER_ID = "2";
            private const string TYPE = "4";
            private const string FUND = "5";
            private const string CUR_ID = "6";
            private const string REMARK = "7";
            private const string STYLE = "9";

            /// <summary>
            /// All six values go into one row with no null checks; amount is the only numeric
            /// field, written as a long under tag 5.
            /// </summary>
            public static Message Create(string memberId, string type, long amount, string curId,
                string remark, string style)
            {
                Message request = Packet.CreateRequestMessage(MESSAGE_TYPE, Runtime.RuntimeValues.ActiveMarketId);
                DataRow row = request.NewRow();
                row.SetString(MEMBER_ID, memberId).SetString(TYPE, type).SetLong(FUND, amount).SetString(CUR_ID, curId)
                    .SetString(REMARK, remark).SetString(STYLE, style);
                
                logger.Debug(request.ToString());
                return request;
            }
        }

        public class Response : MessageConverter
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(Response));

            private const string ID = "1";

            /// <summary>
            /// Returns null for an empty reply, otherwise the first row's tag-1 value boxed as a
            /// long; the response code is not read.
            /// </summary>
            public object Convert(Message message)
            {
                if (message.IsEmpty)
                {
                    return null;
                }
                return message[0].GetLong(ID);
            }
        }
    }
}
