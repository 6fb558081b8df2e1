// Stand-in for the exchange's management services: the effects a table line can't say. After a handler
// line has answered (and only when it answered 0), a request of these types also changes other tables,
// so that the screen's next query shows what it did. Not the project's code; a test host.
using System;
using System.Collections.Generic;
using System.Linq;
using JALRITIA.Net;

namespace ExchangeServer
{
    static class Manage
    {
        static long L(Dictionary<string, object> r, string tag) { object v; long l; return r.TryGetValue(tag, out v) && long.TryParse(v as string, out l) ? l : 0; }
        static string S(Dictionary<string, object> r, string tag) { object v; return r.TryGetValue(tag, out v) ? v as string : null; }
        static void Add(Dictionary<string, object> r, string tag, long d) { r[tag] = (L(r, tag) + d).ToString(); }

        /// <summary>Runs under Store.Lock after the handler line of the type gave its reply.</summary>
        public static void Effect(Session s, string type, Message m, Message reply)
        {
            if (s.Role != "manage" || reply.Header.GetInt("749") != 0) return;
            // The members table holds the tags of the member replies (254, 252); the name lists read the full name (4)
            // as 2, and 523 as 5 with the bank (9) as 10.
            // 253 gives a member's client ids (market + member: the group 44 of its seed, add or edit) as group 3.
            if (type == "253" || type == "256" || type == "523")
                foreach (DataRow r in reply)
                    if (type == "523") r.SetString("5", r.GetString("4")).SetString("10", r.GetString("9"));
                    else if (type == "253") r.SetString("2", r.GetString("4")).SetGroup("3", r.GetGroup("44"));
                    else r.SetString("2", r.GetString("4"));
            if (type == "389")   // a trading strategy (1) with its name and its items (type 1 permission, 2 deposit, 3 fee) as groups 5, 6, 7
                foreach (DataRow r in reply)
                    foreach (var item in Store.Get("tradingstrategies").Where(x => S(x, "1") == r.GetString("1")))
                    {
                        int kind = (int)L(item, "3");
                        DataGroup g = new DataGroup();
                        foreach (var x in Store.Get(new[] { "permissions", "deposittiers", "feerates" }[kind - 1]).Where(x => S(x, "1") == S(item, "4")))
                            Store.Fill(g.NewRow(), x);
                        r.SetString("2", S(item, "2")).SetGroup((kind + 4).ToString(), g);
                    }
            if (type == "159") AddOperators(reply);
            if (type == "252")   // a member's operators (group 45, by id) with their account (2) and name (3)
                foreach (DataRow r in reply)
                    foreach (DataRow o in r.GetGroup("45") ?? new DataGroup())
                    {
                        var op = Store.Get("operators").FirstOrDefault(x => S(x, "1") == o.GetString("1"));
                        if (op != null) o.SetString("2", S(op, "2")).SetString("3", S(op, "3"));
                    }
            foreach (DataRow x in m)
            {
                var q = Store.ToRow(x);
                switch (type)
                {
                    case "532": FundAdjust(s, q); break;
                    case "885": ForceClose(q); break;
                    case "886":
                        foreach (var p in Store.Get("t679").Where(p => S(p, "1") == S(q, "1") && S(p, "3") == S(q, "2") && S(p, "4") != S(q, "4")))
                            Adjust(p, L(q, "6"), S(q, "3") == "1");
                        break;
                    case "887":
                        foreach (var p in Store.Get("t679").Where(p => S(p, "3") == S(q, "1")))
                        {
                            long n = Math.Min(L(p, "6"), L(p, "5")), dep = Math.Min(n, L(p, "8"));
                            Adjust(p, dep, true);
                            Adjust(p, n - dep, false);
                        }
                        break;
                    case "416":
                        // The management client's start-up query asks for the user's unread bulletins: each is given once, a pushed one counts as read.
                        DataGroup g = reply.IsEmpty ? null : reply[0].GetGroup("4");
                        for (int i = g == null ? 0 : g.Count - 1; i >= 0; i--)
                            if (s.User != null && !s.User.ReadBulletins.Add(g[i].GetString("5"))) g.RemoveAt(i);
                        break;
                    case "783":
                        // A summary ends with its total row, which the screen labels 合计.
                        var sums = reply.Where(r => r.GetString("19") != null).ToList();
                        if (sums.Count == 0) break;
                        DataRow total = reply.NewRow();
                        total.SetString("102", sums[0].GetString("102")).SetString("103", sums[0].GetString("103")).SetString("104", sums[0].GetString("104"));
                        for (int t = 7; t <= 18; t++) total.SetLong(t.ToString(), sums.Sum(r => r.GetLong(t.ToString())));
                        break;
                    case "162":
                        // Each operator comes with its roles (group 11: 1 role id, 2 name).
                        foreach (DataRow op in reply[0].GetGroup("4"))
                        {
                            DataGroup roles = new DataGroup();
                            foreach (var r in Store.Get("operatorroles").Where(r => S(r, "operator") == op.GetString("1")))
                                roles.NewRow().SetString("1", S(r, "1")).SetString("2", S(r, "2"));
                            op.SetGroup("11", roles);
                        }
                        break;
                    case "884":
                        // A cancelled order leaves the open orders of 658 (group 1 rows: 2 order id).
                        foreach (DataRow o in x.GetGroup("1") ?? new DataGroup())
                            Store.Get("t658").RemoveAll(r => S(r, "14") == o.GetString("2"));
                        break;
                    case "710": Online.Kick(S(q, "1")); break;
                    case "794": FeeSums(q, reply[0]); break;
                    case "792":
                        // Each rate of group 1 (1 member, 2 rate) replaces the member's row of 791, or is added.
                        foreach (DataRow r in x.GetGroup("1") ?? new DataGroup())
                        {
                            var back = Store.Get("memberbacks").FirstOrDefault(b => S(b, "1") == r.GetString("1"));
                            if (back == null) Store.Get("memberbacks").Add(back = new Dictionary<string, object>());
                            foreach (var kv in r) back[kv.Key] = kv.Value;
                        }
                        break;
                    case "331":
                        foreach (var c in Store.Get("t332").Where(c => S(c, "47") != null && S(c, "47") == S(q, "47")))
                            c["50"] = "1";
                        break;
                }
            }
        }

        /// <summary>532 (1 member, 2 currency, 3 fund, 4 remark, 5 type): a history row for 533 and the member's funds of 665.</summary>
        static void FundAdjust(Session s, Dictionary<string, object> q)
        {
            var member = Store.Get("members").FirstOrDefault(x => S(x, "1") == S(q, "1"));
            var fund = Store.Get("memberfunds").FirstOrDefault(x => S(x, "1") == S(q, "1") && S(x, "3") == S(q, "2"));
            var h = new Dictionary<string, object> { { "8", Store.JavaMs(DateTime.Now).ToString() } };
            string[] map = { "1", "1", "2", "3", "5", "4", "3", "5", "4", "6" };
            for (int i = 0; i < map.Length; i += 2) if (S(q, map[i]) != null) h[map[i + 1]] = S(q, map[i]);
            string name = member != null ? S(member, "4") : fund != null ? S(fund, "2") : null;
            if (name != null) h["2"] = name;
            if (s.User != null) h["7"] = s.User.OperatorId;
            Store.Get("fundadjusts").Add(h);
            if (fund == null) return;
            Add(fund, "4", L(q, "3"));
            Add(fund, "13", L(q, "3"));
        }

        /// <summary>794 (1 bank, 2-3 first and last day, 4 "1": one row a bank, its days summed): group 1 rebuilt from poundagesums (1 day, 2 bank, 3 fee), paged as the line did.</summary>
        static void FeeSums(Dictionary<string, object> q, DataRow head)
        {
            var sums = Store.Get("poundagesums").Where(p => (S(q, "1") == null || S(p, "2") == S(q, "1"))
                && string.CompareOrdinal(S(p, "1"), S(q, "2") ?? "") >= 0 && (S(q, "3") == null || string.CompareOrdinal(S(p, "1"), S(q, "3")) <= 0)).ToList();
            if (S(q, "4") == "1")
                sums = sums.GroupBy(p => S(p, "2")).Select(b => new Dictionary<string, object> { { "2", b.Key }, { "3", b.Sum(p => L(p, "3")).ToString() } }).ToList();
            DataGroup g = new DataGroup();
            foreach (var p in sums.Skip(head.GetInt("100")).Take(head.GetInt("101"))) Store.Fill(g.NewRow(), p);
            head.SetGroup("1", g);
            head.SetInt("102", sums.Count);
        }

        /// <summary>159 (1 account, 2 name, 3 password, 4 type ... 10 roles): an operator row of 162/170 (1 id, then the request's
        /// tags one up); its reply row gives the id (1), the result (2) and the account (3), as Manage.Data's AddOperatorInfoResponse reads them.</summary>
        static void AddOperators(Message reply)
        {
            Table ops = Store.Get("operators");
            foreach (DataRow r in reply)
            {
                var op = new Dictionary<string, object> { { "1", ops.NextId().ToString() } };
                foreach (var kv in r) op[(int.Parse(kv.Key) + 1).ToString()] = kv.Value;
                ops.Add(op);
                r.SetString("3", r.GetString("1")).SetString("1", S(op, "1")).SetInt("2", 0);
            }
        }

        /// <summary>885 (1 member, 2 contract, 3 deposit, 4 close direction, 6 quantity): the closed side of 661 shrinks.</summary>
        static void ForceClose(Dictionary<string, object> q)
        {
            bool buy = S(q, "4") == "1";
            long n = L(q, "6");
            foreach (var p in Store.Get("t661").Where(p => S(p, "1") == S(q, "1") && S(p, "2") == S(q, "2") && (S(p, "3") == "1") != buy))
            {
                Add(p, "4", -n);
                foreach (string tag in S(q, "3") == "1" ? new[] { "13", "6" } : new[] { "7" }) Add(p, tag, -n);
            }
        }

        /// <summary>886/887 on a 679 row: n more adjusted (9), n less held (5) and to adjust (6), from deposit (8) or receipts (7).</summary>
        static void Adjust(Dictionary<string, object> p, long n, bool deposit)
        {
            Add(p, "9", n);
            Add(p, "5", -n);
            Add(p, deposit ? "8" : "7", -n);
            p["6"] = Math.Max(0, L(p, "6") - n).ToString();
        }
    }
}
