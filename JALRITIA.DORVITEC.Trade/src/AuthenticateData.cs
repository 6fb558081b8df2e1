/*
 * Carries the state of one authentication connection: the target address and port, the socket once
 * connected, and a callback that receives BoxMessage status codes. The login subclass builds its
 * request from stored credentials and fires ReLoginA from the callback it hands to the socket's
 * Send.
 */
using JALRITIA.Net;
using System;
using System.Net;

namespace JALRITIA.DORVITEC.Trade
{
    class AuthBaseData
    {
        public SocketStandard Client { get; set; }
        public IPAddress IP { get; set; }
        public int Port { get; set; }
        public Action<BoxMessage> ResultHandler { get; set; }
        public void FireMessage(BoxMessage message)
        {
            // ResultHandler must be set before this is called; BeginInvoke runs the handler
            // asynchronously, so the caller does not wait for it.
            ResultHandler.BeginInvoke(message, null, null);
        }

        protected void Send(Message message, Net.BeforePack before)
        {            
            Client.Send(message, before, null, null);
        }
    }

    class AuthenticateData : AuthBaseData
    {                    
        public string UserId { get; set; }        
        public string Password { get; set; }
        public string Language { get; set; }
        public string Version { get; set; }

        public void Send()
        {
            Send(Protocol.Login_2.Request.Create(UserId,Password, Language, Version), (seq, msg) =>
            {
                FireMessage(BoxMessage.ReLoginA);
                return true;
            });
        }        
    }
}
