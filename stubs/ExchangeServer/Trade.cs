// Stand-in for the exchange's trade gateway: init data sets, orders, cancels, deals and their pushes.
// Not the project's code; a test host.
using System;
using JALRITIA.Net;

namespace ExchangeServer
{
    static class Trade
    {
        public static bool Handles(string type) { return false; }
        public static Message Handle(Session s, Message m, string type) { return null; }
        public static void AfterTicket(Session s, Message m) { }
        public static void MarketState(string args) { }
    }
}
