/*
 * Parses the reply that lists deposit reduction base records into DepositChangeSeq objects, one
 * per body row. Each holds an exchange id, a contract id and an integer detail sequence, and the
 * result is tagged with the message type.
 */
using System;
using System.Text;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    /// <summary>
    /// 获取保证金减免基数流水列表
    /// </summary>
    static class DepositChangeSeq_68
    {
        /// <summary>
        /// 获取保证金减免基数流水列表
        /// 响应数据解析器
        /// </summary>
        public class Response : IPacketParser<DepositChangeSeq[]>
        {
            //## 返回数据      
            const String EXCHANGE_ID = "1";    //交易所代码     	
            const String CONTRACT_ID = "2";    //合约代码       	
            const String SEQ = "3";             //持仓明细流水号   	

            public Dealer Dealer { get; private set; }

            public Response(Dealer dealer)
            {
                Dealer = dealer;
            }

            public IPacketResult<DepositChangeSeq[]> Parse(Message message)
            {
                message.ParseBody();
                PacketResult<DepositChangeSeq[]> ret = new PacketResult<DepositChangeSeq[]>(
                    message.MessageType(),
                    new DepositChangeSeq[message.Count]);

                // Bounded by the result array, which was sized from message.Count, so each row
                // fills the same index.
                for (int i = 0; i < ret.Result.Length; i++)
                {
                    DataRow row = message[i];
                    // SEQ is read as an integer, unlike the string detail sequences in the deal
                    // and order lists.
                    ret.Result[i] = new DepositChangeSeq(
                        row.GetString(EXCHANGE_ID),
                        row.GetString(CONTRACT_ID),
                        row.GetInt(SEQ));
                }

                return ret;
            }

            IPacketResult IPacketParser.Parse(Message message)
            {
                return this.Parse(message);
            }
        }
    }
}
