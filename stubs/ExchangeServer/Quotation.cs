// Stand-in for the exchange's quotation server: login 1001, pushes 1006. Not the project's code; a test host.
using System;
using JALRITIA.Net;

namespace ExchangeServer
{
    static class Quotation
    {
        public static void Start() { }

        public static Message Handle(Session s, Message m, string type)
        {
            if (type == "1001")
            {
                s.QuotationOn = true;
                return Packet.CreateResponseMessage(m, 0);
            }
            return Packet.CreateResponseMessage(m, Router.Refused);
        }
    }
}
