/*
 * Builds the type 1405 reject request for the active market, with the sequence number in tag 1; a
 * null seq still adds an empty row, and the message is not logged.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    //代理商注销会员驳回请求
    public static class ReJectWChartMemberRequest
    {
        //请求交易类型
        public const string MESSAGE_TYPE = "1405";

        //代理商注册会员序列Tag
        public const string SEQ = "1";

        public static Message ReJectMessage(long? seq)
        {
            Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
            DataRow row = message.NewRow();

            if (seq != null)
            {
                row.SetLong(SEQ, (long)seq);
            }

            return message;

        }
    }
}
