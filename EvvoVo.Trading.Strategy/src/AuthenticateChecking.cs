/*
 * Builds the "8801" authentication request carrying a member id and an operator, and turns the
 * reply into a ResponseData. Request and Parse use the same field keys, defined once as constants,
 * so both sides of the exchange agree. The reply's response code comes from header field "749",
 * and the other values come from the first body row.
 */
using System;
using System.Text;
using JALRITIA.Net;

namespace EvvoVo.Trading.Strategy
{
    public static class AuthenticateChecking
    {
        public class ResponseData
        {
            public int ReponseCode { get; internal set; }
            public string MemberId { get; internal set; }
            public string Operator { get; internal set; }
            public DateTime? ExpiredDate { get; internal set; }
        }
        #region 定义消息字段

        public const string MESSAGE_TYPE = "8801";
        public const string MEMBER_ID = "1";
        public const string OPERATOR = "2";
        public const string EXPIRED_DATE = "3";

        #endregion

        public static Message Request(string memberId, string @operator)
        {
            Message msg = Packet.CreateRequestMessage(MESSAGE_TYPE, null, null, null, null, null);
            msg.NewRow().SetString(MEMBER_ID, memberId)
                .SetString(OPERATOR, @operator);

            return msg;
        }

        #region 解析响应消息体

        public static ResponseData Parse(Message message)
        {
            // The body has to be parsed before the header and rows below can be read.
            message.ParseBody();

            int reponseCode = message.Header.GetInt("749");

            string memberId = string.Empty;
            string op = string.Empty;
            DateTime? expitod = null;
            // An empty body still gives a result: the code from the header, empty strings and a
            // null expiry date.
            if (message.Count > 0)
            {
                memberId = message[0].GetString(MEMBER_ID);
                op = message[0].GetString(OPERATOR);
                // A row without the expiry field gives a null ExpiredDate. GetDate is called only
                // when the field exists.
                expitod = message[0][EXPIRED_DATE] == null ? null : new DateTime?(message[0].GetDate(EXPIRED_DATE));
            }

            return new ResponseData()
            {
                ReponseCode = reponseCode,
                MemberId = memberId,
                Operator = op,
                ExpiredDate = expitod
            };
        }

        #endregion
    }
}
