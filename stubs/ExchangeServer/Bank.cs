// Stand-in for the exchange's bank-transfer gateway (the BankData messages 51, 72, 100-189 on the
// trade port). Not the project's code; a test host. What each type does is a line of
// tables/bankmessages.txt; the members' bank accounts are tables/bank.txt (password, signed state,
// money at the bank); fund in / out move money between the bank and the trade funds of trade55,
// are logged (110 lists them, 111 cancels an open fund out) and reviewed by the pushes 540 / 542.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using JALRITIA.Net;

namespace ExchangeServer
{
    static class Bank
    {
        const int Refused = -1;
        static long requestSeq, logSeq;
        static readonly Dictionary<string, string[]> vecodes = new Dictionary<string, string[]>();   // member -> code, apply seq
        static readonly Random random = new Random();

        static string S(Dictionary<string, object> r, string tag) { object v; return r != null && r.TryGetValue(tag, out v) ? v as string : null; }
        static long L(Dictionary<string, object> r, string tag) { long l; return long.TryParse(S(r, tag), out l) ? l : 0; }
        static string Tag(Dictionary<string, object> op, string column) { string t = S(op, column); return t == "-" ? null : t; }

        static Dictionary<string, object> Line(string type)
        {
            return Store.Get("bankmessages").FirstOrDefault(r => S(r, "type") == type);
        }

        public static bool Handles(string type)
        {
            lock (Store.Lock) return Line(type) != null;
        }

        public static Message Handle(Session s, Message m, string type)
        {
            if (s.User == null) return Packet.CreateResponseMessage(m, Router.IllegalTicket);
            lock (Store.Lock)
            {
                var op = Line(type);
                string member = s.User.MemberId, action = S(op, "action");
                var acct = Store.Get("bank").FirstOrDefault(r => S(r, "member") == member);
                DataRow req = m.IsEmpty ? null : m[0];
                Func<string, string> get = tag => tag == null || req == null ? null : req.GetString(tag);
                if (action == "currencies") return Rows(m, Store.Get("trade51"));
                if (action == "branches") return Branches(m, int.Parse(type) - 184);
                if (acct == null) return Reply(m, op, Refused, "未开通银行转账");
                if (Tag(op, "password") != null && get(Tag(op, "password")) != S(acct, "password")) return Reply(m, op, Refused, "密码错误");
                if (S(op, "vecode") == "y")
                {
                    string[] v;
                    if (!vecodes.TryGetValue(member, out v) || get("1") != v[0] || get("2") != v[1]) return Reply(m, op, Refused, "验证码错误");
                    vecodes.Remove(member);
                }
                switch (action)
                {
                    case "requestid": return Reply(m, op, 0, null, r => r.SetString("1", (++requestSeq).ToString()));
                    case "verify": return Reply(m, op, 0, null);
                    case "modify":
                    case "init":
                        acct["password"] = get("1");
                        foreach (var x in Store.Get("trade53").Where(x => S(x, "1") == member)) x["21"] = "0";
                        return Reply(m, op, 0, null);
                    case "vecode":
                        string code = random.Next(100000, 999999).ToString(), seq = (++requestSeq).ToString();
                        vecodes[member] = new[] { code, seq };
                        Console.WriteLine("vecode {0} {1}", member, code);
                        return Reply(m, op, 0, "验证码已发送", r => r.SetString("1", seq));
                    case "log": return Log(m, member);
                    case "cancel": return Cancel(m, member);
                    case "signinfo":
                        var info = Store.Get("trade53").FirstOrDefault(x => S(x, "1") == member);
                        return Reply(m, op, 0, null, r => r.SetString("1", S(acct, "clientid")).SetString("2", S(info, "3")).SetString("5", S(info, "10")).SetString("6", S(acct, "signed")));
                    case "signon":
                        if (S(acct, "signed") == "1") return Reply(m, op, Refused, "已签约");
                        acct["signed"] = "1";
                        if (string.IsNullOrEmpty(S(acct, "clientid"))) acct["clientid"] = member;
                        foreach (var x in Store.Get("trade53").Where(x => S(x, "1") == member)) x["16"] = S(acct, "clientid");
                        return Reply(m, op, 0, "签约成功", r => { if (Tag(op, "id") != null) r.SetString(Tag(op, "id"), S(acct, "clientid")); });
                }
                if (S(acct, "signed") != "1") return Reply(m, op, Refused, "未签约");
                if (Tag(op, "client") != null && get(Tag(op, "client")) != S(acct, "clientid")) return Reply(m, op, Refused, "客户编号错误");
                switch (action)
                {
                    case "signoff":
                        acct["signed"] = "0";
                        return Reply(m, op, 0, "解约成功");
                    case "query":
                        return Reply(m, op, 0, null, r => r.SetString("6", S(acct, "bankfund")).SetString("7", S(acct, "bankfund")));
                }
                bool isIn = action == "in" || (action == "inout" && get("16") == "1");
                long amount;
                long.TryParse(get(Tag(op, "amount")), out amount);
                string cur = get(Tag(op, "currency")) ?? S(Store.Get("trade51").FirstOrDefault(), "1");
                var fund = Store.Get("trade55").FirstOrDefault(x => S(x, "1") == member && S(x, "2") == cur);
                if (amount <= 0 || fund == null) return Reply(m, op, Refused, "金额或币种错误");
                if (isIn ? L(acct, "bankfund") < amount : L(fund, "3") < amount) return Reply(m, op, Refused, isIn ? "银行余额不足" : "可用资金不足");
                Move(acct, fund, isIn ? amount : -amount, isIn);
                var log = new Dictionary<string, object> { { "1", (++logSeq).ToString() }, { "2", Store.JavaMs(DateTime.Now).ToString() }, { "3", cur },
                    { "4", amount.ToString() }, { "5", isIn ? "1" : "2" }, { "6", isIn ? "-4" : "-1" }, { "7", get(Tag(op, "remark")) ?? "" }, { "member", member } };
                Store.Get("banklog").Add(log);
                if (isIn) Push("540", member, log, true);
                return Reply(m, op, 0, isIn ? "入金成功" : "出金申请已受理");
            }
        }

        /// <summary>Money from the bank into the trade funds (negative: back to the bank). A fund in counts in 9
        /// (当日入金), a fund out waits in 28 (待出资金) and its cancel takes it back from there (JALRITIA.DORVITEC.Trade's AccountInfo_55).</summary>
        static void Move(Dictionary<string, object> acct, Dictionary<string, object> fund, long amount, bool isIn)
        {
            string tag = isIn ? "9" : "28";
            acct["bankfund"] = (L(acct, "bankfund") - amount).ToString();
            fund["3"] = (L(fund, "3") + amount).ToString();
            fund[tag] = (L(fund, tag) + (isIn ? amount : -amount)).ToString();
        }

        static Message Reply(Message m, Dictionary<string, object> op, int code, string text, Action<DataRow> fill = null)
        {
            Message r = Packet.CreateResponseMessage(m, code);
            DataRow row = r.NewRow();
            if (Tag(op, "code") != null) row.SetString(Tag(op, "code"), code == 0 ? "0000" : "9999");
            if (Tag(op, "message") != null && text != null) row.SetString(Tag(op, "message"), text);
            if (fill != null) fill(row);
            return r;
        }

        static Message Rows(Message m, IEnumerable<Dictionary<string, object>> rows)
        {
            Message r = Packet.CreateResponseMessage(m, 0);
            foreach (var x in rows) Store.Fill(r.NewRow(), x);
            return r;
        }

        /// <summary>185-188 (level 1-4): provinces, cities of a province, banks of a city, branches of a bank.</summary>
        static Message Branches(Message m, int level)
        {
            string[] filter = new[] { "1", "2", "3" }.Take(level - 1).ToArray(), tags = level == 4 ? new[] { "1", "2", "3", "4", "5" } : new[] { "1", "2", "3" }.Take(level).ToArray();
            var rows = Store.Get("bankbranches").Where(x => filter.All(t => S(x, t) == (m.IsEmpty ? null : m[0].GetString(t))))
                .Select(x => tags.ToDictionary(t => t, t => x[t])).GroupBy(x => string.Join("/", x.Values)).Select(g => g.First());
            return Rows(m, rows);
        }

        /// <summary>110: the member's fund log, filtered by 1 type, 2 state, 3 start and 4 end (Java ms).</summary>
        static Message Log(Message m, string member)
        {
            DataRow q = m.IsEmpty ? m.NewRow() : m[0];
            long start = q["3"] == null ? long.MinValue : q.GetLong("3"), end = q["4"] == null ? long.MaxValue : q.GetLong("4");
            return Rows(m, Store.Get("banklog").Where(x => S(x, "member") == member && (q["1"] == null || S(x, "5") == q.GetString("1"))
                && (q["2"] == null || S(x, "6") == q.GetString("2")) && L(x, "2") >= start && L(x, "2") < end)
                .Select(x => x.Where(kv => kv.Key != "member").ToDictionary(kv => kv.Key, kv => kv.Value)));
        }

        /// <summary>111: an open fund out (state -1) is cancelled (-2), its money goes back and push 542 returns it to the client.</summary>
        static Message Cancel(Message m, string member)
        {
            Message r = Packet.CreateResponseMessage(m, 0);
            foreach (DataRow row in m)
            {
                var log = Store.Get("banklog").FirstOrDefault(x => S(x, "1") == row.GetString("1") && S(x, "member") == member);
                bool ok = log != null && S(log, "5") == "2" && S(log, "6") == "-1";
                if (ok)
                {
                    log["6"] = "-2";
                    Move(Store.Get("bank").First(x => S(x, "member") == member), Store.Get("trade55").First(x => S(x, "1") == member && S(x, "2") == S(log, "3")), L(log, "4"), false);
                    Push("542", member, log, false);
                }
                r.NewRow().SetString("1", row.GetString("1")).SetString("2", ok ? "撤销成功" : "不能撤销");
            }
            return r;
        }

        /// <summary>Review push a moment after the reply: 540 fund in passed (8 true), 542 fund out cancelled (5 -fund, 8 state -2).</summary>
        static void Push(string type, string member, Dictionary<string, object> log, bool isIn)
        {
            var info = Store.Get("trade53").FirstOrDefault(x => S(x, "1") == member);
            Message p = Packet.CreateRequestMessage(type, null, null, null, null, null);
            p.NewRow().SetString("1", S(log, "1")).SetString("2", member).SetString("3", S(info, "5") ?? "0").SetString("4", S(log, "5"))
                .SetLong("5", isIn ? L(log, "4") : -L(log, "4")).SetString("6", S(log, "3")).SetString("7", S(log, "7")).SetString("8", isIn ? "1" : "-2");
            ThreadPool.QueueUserWorkItem(o =>
            {
                Thread.Sleep(300);
                foreach (Session t in Session.Where(x => x.Role == "trade" && x.User != null && x.User.MemberId == member)) t.Send(p);
            });
        }
    }
}
