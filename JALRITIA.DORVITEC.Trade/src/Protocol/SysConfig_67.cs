/*
 * Parses a message 67 reply into a dictionary of system configuration entries, one key/value pair
 * per body row.
 */
using System;
using System.Collections.Generic;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Net;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    static class SysConfig_67
    {
        public class Response : IPacketParser<Dictionary<String, String>>
        {
            public const String KEY = "1";
            public const String VALUE = "2";

            public Dealer Dealer { get; private set; }

            public Response(Dealer dealer)
            {
                this.Dealer = dealer;
            }

            public IPacketResult<Dictionary<string, string>> Parse(Message message)
            {
                // 消息体解析
                message.ParseBody();

                // 解析全局变量系统配置响应
                PacketResult<Dictionary<string, string>> result =
                    new PacketResult<Dictionary<string, string>>(
                        PacketUtils.MessageType(message),
                        new Dictionary<string, string>(message.Count));

                // Capacity is preset to the row count, so adding every row needs no resize.
                // Dictionary.Add throws on a repeated or null key, so such a reply makes Parse
                // fail rather than keep one value.
                foreach (DataRow row in message)
                {
                    result.Result.Add(row.GetString(KEY), row.GetString(VALUE));
                }

                return result;
            }

            /// <summary>
            /// Forwards to the typed Parse for callers holding only the non-generic interface.
            /// </summary>
            IPacketResult IPacketParser.Parse(Message message)
            {
                return Parse(message);
            }
        }
    }
}
