// Stand-in for the exchange's fund adjust/allot on the trade port (JALRITIA.DORVITEC.Trade's AdjustAllotQuery_126, AdjustAllot_127,
// AllotPlanSave_128; the plan delete 129 is a line of handlers.txt). Not the project's code; a test host.
// The members' adjustments to allot are tables/allot.txt, one row a type; their plans are tables/allotplans.txt,
// kept in the shape 127/128 send them. An allot moves rate % of what is left of each type into the member's
// trade funds (trade55: 3 available, 24 adjusted) and pushes 532, which JALRITIA.DORVITEC.Trade.AccountInfo.OnAdjuest books.
using System.Collections.Generic;
using System.Linq;
using JALRITIA.Net;

namespace ExchangeServer
{
    static class Allot
    {
        static string S(Dictionary<string, object> r, string tag) { object v; return r != null && r.TryGetValue(tag, out v) ? v as string : null; }
        static long L(Dictionary<string, object> r, string tag) { long l; return long.TryParse(S(r, tag), out l) ? l : 0; }

        public static bool Handles(string type)
        {
            return type == "126" || type == "127" || type == "128";
        }

        public static Message Handle(Session s, Message m, string type)
        {
            if (s.User == null) return Packet.CreateResponseMessage(m, Router.IllegalTicket);
            lock (Store.Lock)
            {
                var q = m.IsEmpty ? new Dictionary<string, object>() : Store.ToRow(m[0]);
                if (type == "126") return Query(m, q);
                if (type == "127" && !Move(q)) return Packet.CreateResponseMessage(m, Router.Refused);
                if (type == "128" || S(q, "9") == "1") Save(q);
                return Packet.CreateResponseMessage(m, 0);
            }
        }

        /// <summary>The rate of a type in a plan (1 member, 2 currency, 4 by total, 7 total rate, group 8 {1 type, 4 rate}).</summary>
        static long Rate(Dictionary<string, object> plan, string type)
        {
            if (plan == null) return 0;
            if (S(plan, "4") == "1") return L(plan, "7");
            object g;
            DataRow r = plan.TryGetValue("8", out g) && g is DataGroup ? ((DataGroup)g).FirstOrDefault(x => x.GetString("1") == type) : null;
            return r == null ? 0 : r.GetLong("4");
        }

        static Dictionary<string, object> Plan(string member, string currency)
        {
            return Store.Get("allotplans").FirstOrDefault(x => S(x, "1") == member && S(x, "2") == currency);
        }

        /// <summary>126 (1 member, 2 currency): a row a member and currency, 5 total and 6 left, group 8 by type, and its plan (4, 7, 9).</summary>
        static Message Query(Message m, Dictionary<string, object> q)
        {
            Message r = Packet.CreateResponseMessage(m, 0);
            var rows = Store.Get("allot").Where(x => (S(q, "1") == null || S(x, "member") == S(q, "1")) && (S(q, "2") == null || S(x, "currency") == S(q, "2")));
            foreach (var g in rows.GroupBy(x => S(x, "member") + "/" + S(x, "currency")))
            {
                string member = S(g.First(), "member"), currency = S(g.First(), "currency");
                var plan = Plan(member, currency);
                DataRow row = r.NewRow();
                row.SetString("1", member).SetString("2", S(Store.Get("trade53").FirstOrDefault(x => S(x, "1") == member), "3")).SetString("3", currency)
                    .SetLong("5", g.Sum(x => L(x, "amount"))).SetLong("6", g.Sum(x => L(x, "left")));
                if (plan != null) row.SetString("4", S(plan, "4")).SetString("7", S(plan, "7")).SetString("9", S(plan, "9"));
                DataGroup detail = new DataGroup();
                foreach (var x in g)
                    detail.NewRow().SetString("1", S(x, "type")).SetString("2", S(x, "amount")).SetString("3", S(x, "left")).SetLong("4", Rate(plan, S(x, "type")));
                row.SetGroup("8", detail);
            }
            return r;
        }

        /// <summary>127: rate % of what is left of each type goes into the member's funds; push 532 (1 member, 2 currency, 3 fund, 4 remark) tells its clients.
        /// A rate that would move more than is left of its type refuses the whole allot (false).</summary>
        static bool Move(Dictionary<string, object> q)
        {
            var fund = Store.Get("trade55").FirstOrDefault(x => S(x, "1") == S(q, "1") && S(x, "2") == S(q, "2"));
            if (fund == null) return true;
            var types = Store.Get("allot").Where(x => S(x, "member") == S(q, "1") && S(x, "currency") == S(q, "2")).ToList();
            if (types.Any(x => Rate(q, S(x, "type")) > 100)) return false;
            long sum = 0;
            foreach (var x in types)
            {
                long part = L(x, "left") * Rate(q, S(x, "type")) / 100;
                x["left"] = (L(x, "left") - part).ToString();
                sum += part;
            }
            if (sum == 0) return true;
            fund["3"] = (L(fund, "3") + sum).ToString();
            fund["24"] = (L(fund, "24") + sum).ToString();
            Message p = Packet.CreateRequestMessage("532", null, null, null, null, null);
            p.NewRow().SetString("1", S(q, "1")).SetString("2", S(q, "2")).SetLong("3", sum).SetString("4", "资金调整分配");
            foreach (Session t in Session.Where(x => x.Role == "trade" && x.User != null && x.User.MemberId == S(q, "1"))) t.Send(p);
            return true;
        }

        /// <summary>128, and 127 with 9 set: the plan as sent replaces the member's plan of that currency.</summary>
        static void Save(Dictionary<string, object> q)
        {
            var plans = Store.Get("allotplans");
            plans.RemoveAll(x => S(x, "1") == S(q, "1") && S(x, "2") == S(q, "2"));
            plans.Add(q);
        }
    }
}
