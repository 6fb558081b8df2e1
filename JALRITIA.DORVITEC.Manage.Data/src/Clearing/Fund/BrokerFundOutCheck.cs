using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Fund
{
    /// <summary>
    /// 经纪公司出金: 具体请求包
    /// </summary>
    public class BrokerFundOutCheck
    {
        /// <summary>
        /// Message type for checking a broker withdrawal: it changes the state of an existing
        /// deposit/withdrawal instruction.
        /// </summary>
        public const string MESSAGE_TYPE = "536";
        /// <summary>
        /// 组装请求包的方法
        /// </summary>
        public static class Request
        {
            private const string ID = "1";
            private const string STATE = "8";


            private static Logger logger = LoggerManager.GetLogger(typeof(Request));

            /// <summary>
            /// 方法：小单位的资金，计算中是int64类型，
            /// </summary>
            /// <param name="id">出入金指令id,int64</param>
            /// <param name="state">操作后的状态,string,参考9</param>
            /// <returns></returns>
            public static Message Create(long id, string state)
            {
                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);

                // Tag "1" is the instruction id and tag "8" the new state.
                message.NewRow().SetLong(ID, id).SetString(STATE, state);
                logger.Debug(message.ToString());
                return message;
            }
        }
    }
}
