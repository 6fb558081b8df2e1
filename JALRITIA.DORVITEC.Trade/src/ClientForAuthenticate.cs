/*
 * Runs a short-lived connection for one authentication request, either a login or a password
 * change. Connect creates a new client, attaches the request's AuthBaseData to the socket through
 * ActionAttr, and routes each connection-stage event back to that object's status callback. When
 * the connection reports ConnectInited the request is sent, and the first data message received is
 * passed to the caller's handler before the client is closed. Events that find no AuthBaseData on
 * the socket are ignored.
 */
using JALRITIA.Net;
using JALRITIA.Utils;
using System;
using System.Net;
using JALRITIA.DORVITEC.Trade.Protocol;

namespace JALRITIA.DORVITEC.Trade
{
    static class ClientForAuthenticate
    {
        /// <summary>
        /// The sender must be a Net.Client; with any other sender the cast yields null and Close
        /// throws.
        /// </summary>
        static void Close(object sender)
        {
            (sender as Net.Client).Close();
        }

        /// <summary>
        /// Event senders come in two shapes: the Net.Client itself, whose socket is then looked up
        /// by the session id from the event data, or the socket directly.
        /// </summary>
        static SocketStandard GetClient(object sender, string sessionId)
        {
            Net.Client client = sender as Net.Client;
            if (client == null)
            {
                return sender as SocketStandard;
            }
            else
            {
                return (sender as Net.Client)[sessionId];
            }
        }

        /// <summary>
        /// Returns null for a missing socket or one whose ActionAttr is not an AuthBaseData, which
        /// makes every event handler below skip the event.
        /// </summary>
        static AuthBaseData GetAuthBaseData(SocketStandard client)
        {
            if (client != null)
            {
                return client.ActionAttr as AuthBaseData;
            }
            return null;
        }

        static void Connect(AuthBaseData d, Action<AuthBaseData> connInited, Action<DataEventArgs<AuthBaseData,Message>> dataReceived)         
        {
            var client = new Net.Client();
            client.Connecting += (s, e) =>
            {
                var data = GetAuthBaseData(GetClient(s, e.Data));
                if (data != null)
                {
                    data.FireMessage(BoxMessage.ConnectingA);
                }
            };
            client.Connected += (s, e) =>
            {
                var data = GetAuthBaseData(GetClient(s, e.Data));
                if (data != null)
                {
                    data.FireMessage(BoxMessage.ConnectedA);
                }
            };
            client.ConnectFailed += (s, e) =>
            {
                var data = GetAuthBaseData(GetClient(s, e.Data));
                if (data != null)
                {
                    data.FireMessage(BoxMessage.ConnectFailedA);
                }
            };
            client.ConnectIniting += (s, e) =>
            {
                var data = GetAuthBaseData(GetClient(s, e.Data));
                if (data != null)
                {
                    data.FireMessage(BoxMessage.ConnectInitingA);
                }
            };
            // Unlike the earlier events, the session id comes from Data1; after reporting the
            // status this calls connInited, which is where the request is actually sent.
            client.ConnectInited += (s, e) =>
            {
                var data = GetAuthBaseData(GetClient(s, e.Data1));
                if (data != null)
                {
                    data.FireMessage(BoxMessage.ConnectInitedA);
                    connInited(data);
                }
            };
            // The client is closed right after the first message for a known socket is handed to
            // dataReceived, which ends the exchange.
            client.DataReceived += (s, e) =>
            {
                var data = GetAuthBaseData(GetClient(s, e.Data1));
                if (data != null)
                {
                    dataReceived(new DataEventArgs<AuthBaseData, Message>(data, e.Data2));
                    Close(s);
                }
            };
            // The completion callback attaches e.Data2 to the socket as ActionAttr and records the
            // socket on d, so the event handlers above can find the request state; d is passed as
            // the last argument.
            client.Connect(d.IP, d.Port, null, (s, e) =>
            {
                var client1 = s as SocketStandard;
                client1.ActionAttr = e.Data2;
                d.Client = client1;

            }, d);
        }        

        /// <summary>
        /// 这个函数，连接通讯服务器，获得ticket
        /// </summary>
        public static void Login(IPAddress ip, int port, string userId, string password, string language, string version, Action<BoxMessage> resultHandler, Action<IPacketResult<LoginResponse>> response)
        {            
            AuthenticateData data = new AuthenticateData
            {
                IP = ip,
                Port = port,
                UserId = userId,
                Password = password,
                Language = language,
                Version = version,
                ResultHandler = resultHandler
            };
            
            Connect(data, d =>
            {
                (d as AuthenticateData).Send();
            }, e =>
            {                
                // Replies of any other message type are only logged, yet the DataReceived handler
                // still closes the connection, so in that case no login result reaches
                // resultHandler or response.
                if (e.Data2.MessageType() == MessageType.Login)
                {
                    AuthenticateData authData = e.Data1 as AuthenticateData;
                    if (authData != null)
                    {
                        var result = Protocol.Login_2.Response.Parse(e.Data2);
                        if (result.IsSuccess)
                        {
                            data.FireMessage(BoxMessage.LoginSuccessA);
                        }
                        else
                        {
                            data.FireMessage(BoxMessage.LoginFailedA);
                        }
                        // response is optional; the parsed result is passed on whether or not the
                        // login succeeded, and on failure its Result is null.
                        if (response != null)
                        {
                            response(result);
                        }
                    }
                }
                else
                {
                    System.Console.WriteLine("NO Parser**********ReLogin*********************"+e.Data2.MessageType());
                }
            });
        }

        public static void ChangePassword(IPAddress ip, int port, string ticket, long operatorId, string oldPasswd, string newPasswd, Action<BoxMessage> resultHandler)
        {
            PasswordData data = new PasswordData
            {
                IP = ip,
                Port = port,
                Ticket = ticket,
                OperatorId = operatorId,
                OldPassword = oldPasswd,
                NewPassword = newPasswd,
                ResultHandler = resultHandler
            };
            // Same flow as Login, but the outcome is reported only as ChangePasswordSuccess or
            // ChangePasswordFail through resultHandler; there is no result callback.
            Connect(data, d =>
            {
                (d as PasswordData).Send();
            }, e =>
            {
                if (e.Data2.MessageType() == MessageType.ChangePassword)
                {
                    PasswordData pData = e.Data1 as PasswordData;
                    if (pData != null)
                    {
                        // The body must be parsed before ResponseCode is read; a code of 0 counts
                        // as success.
                        e.Data2.ParseBody();
                        if (e.Data2.ResponseCode() == 0)
                        {
                            data.FireMessage(BoxMessage.ChangePasswordSuccess);
                        }
                        else
                        {
                            data.FireMessage(BoxMessage.ChangePasswordFail);
                        }
                    }
                }
                else
                {
                    System.Console.WriteLine("NO Parser************ChangePassword*******************" + e.Data2.MessageType());
                }
            });
        }

        class PasswordData : AuthBaseData
        {
            public string Ticket { get; set; }
            public long OperatorId { get; set; }
            public string OldPassword { get; set; }
            public string NewPassword { get; set; }

            public void Send()
            {
                // Passes no before-pack callback, so unlike the login request no extra status
                // message accompanies this one.
                Send(Protocol.ChangePassword_10.Request.Create(Ticket, OperatorId, OldPassword, NewPassword), null);
            }
        }
    }
}
