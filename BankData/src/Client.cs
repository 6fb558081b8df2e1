/*
 * Declares a client contract: a string-keyed message event, callbacks for fund movements and
 * client-id changes, and message sending.
 */
using JALRITIA;
using JALRITIA.Net;
using System;

namespace BankData
{
    public interface Client
    {
        event EventHandler<DataEventArgs<string, Message>> DataReceived;
        void OnFundInOut(string curId, bool isIn, long amt);
        void OnClientIdChanged(string clientId);
        long Send(Message message);
    }
}
