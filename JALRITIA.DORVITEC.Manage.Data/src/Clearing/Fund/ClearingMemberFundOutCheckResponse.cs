/*
 * Two request builders for the review step of a clearing member's fund withdrawal. Each builds a
 * message of its own type and puts the withdrawal id and review state into one data row. The two
 * differ only in message type and in where the logger is declared. Neither sets an operator id in
 * the header.
 */
using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.DORVITEC.Manage.Data.Member;
using JALRITIA.DORVITEC.Manage.Data.Clearing.Info;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Fund
{
    /// <summary>
    /// 结算会员出金复审请求(2012-3-3 合约管理改造 新增)
    /// </summary>
    public class NClearingMemberFundOutCheck
    {
        public const string MESSAGE_TYPE = "546";      //请求消息类型        
        /// <summary>
        /// Declared on the outer class but named after the nested Request type; only that Request's
        /// Create uses it.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(NClearingMemberFundOutCheck.Request));

        /// <summary>
        /// 结算会员出金复审发送请求Request
        /// </summary>
        public static class Request
        {
            //请求消息字段含义
            private const string ID = "1";   //出金编号              Y
            private const string STATE = "8";   //复审状态 1-拒绝 3-复审通过  Y

            /// <summary>
            /// 创建会员出金复审发起请求包
            /// </summary>
            public static Message Create(long id, string state)
            {
                //请求包
                Message request = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId, null, null, null, null);

                //明细包 
                DataRow cash = request.NewRow();
                // The row carries just these two fields; state is passed through as given, with no
                // check against the allowed values.
                cash.SetLong(ID, id);
                cash.SetString(STATE, state);

                logger.Debug(request.ToString());
                return request;
            }
        }
    }

    /// <summary>
    /// 结算会员出金复审
    /// </summary>
    public class ClearingMemberFundOutCheck
    {
        /// <summary>
        /// Same row layout as the class above; only the message type differs, so the server side
        /// decides how the two are handled.
        /// </summary>
        public const string MESSAGE_TYPE = "542";      //请求消息类型

        /// <summary>
        /// 结算会员出金复审发送请求Request
        /// </summary>
        public static class Request
        {
            //请求消息字段含义
            private const string ID = "1";   //出金编号              Y
            private const string STATE = "8";   //复审状态 1-拒绝 3-复审通过  Y
            /// <summary>
            /// Here the logger lives inside Request itself.
            /// </summary>
            private static Logger logger = LoggerManager.GetLogger(typeof(ClearingMemberFundOutCheck.Request));

            /// <summary>
            /// 创建会员出金复审发起请求包
            /// </summary>
            public static Message Create(long id, string state)
            {
                //请求包
                Message request = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId, null, null, null, null);

                //明细包 
                DataRow cash = request.NewRow();
                cash.SetLong(ID, id);
                // Each call logs the request at debug level and returns it unsent.
                cash.SetString(STATE, state);

                logger.Debug(request.ToString());
                return request;
            }
        }
    }
}
