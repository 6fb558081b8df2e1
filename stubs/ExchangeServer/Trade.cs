// Stand-in for the exchange's trade gateway: init data sets (51..70) from the seed tables, order 80
// with its reply, deal push 953 and other-terminal order push 951, cancel 81, server time 91, market
// state push 861. Positions (57/58) and funds (55) are computed from the deals, the resting orders
// and the rates of tables/rates.txt, the way JALRITIA.DORVITEC.Trade sums them. Not the project's code; a test host.
using System;
using System.Collections.Generic;
using System.Linq;
using JALRITIA.Net;

namespace ExchangeServer
{
    static class Trade
    {
        const int NotDeal = 1, PartDeal = 2, Dealed = 3, Canceled = 6;    // JALRITIA.DORVITEC.Trade.OrderState
        const int Open = 1;                                  // JALRITIA.DORVITEC.Trade.OffsetFlag
        const int PactOpen = 1, PactClose = 2;               // JALRITIA.DORVITEC.Trade.OperateType
        const string CloseToday = "1";                       // JALRITIA.DORVITEC.Trade.OrderType
        const int OrderRefused = -1;
        static long orderSeq, dealSeq;
        // The deal list (60) last: JALRITIA.DORVITEC.Trade takes the trade data as loaded with it and then values the
        // positions at the quotes already in, which needs the system settings (67) and the rates.
        static readonly string[] InitSets = { "51", "53", "52", "54", "55", "56", "57", "58", "59", "61", "62", "63", "64", "66", "67", "68", "69", "70", "60" };

        public static bool Handles(string type)
        {
            return type == "80" || type == "81" || type == "91";
        }

        public static Message Handle(Session s, Message m, string type)
        {
            if (s.User == null && Handles(type)) return Packet.CreateResponseMessage(m, Router.IllegalTicket);
            lock (Store.Lock)
            {
                switch (type)
                {
                    case "80": return Order(s, m);
                    case "81": return Cancel(s, m);
                    case "91":
                        {
                            Message r = Packet.CreateResponseMessage(m, 0);
                            r.NewRow().SetLong("1", Store.JavaMs(DateTime.Now));
                            return r;
                        }
                }
            }
            return null;
        }

        static string ClientId(User u) { return Exchange() + u.MemberId; }
        static string Exchange() { var t = Store.Get("trade52"); return t.Count > 0 ? t[0]["1"] as string : "001"; }
        static long L(Dictionary<string, object> r, string tag) { object v; long l; return r.TryGetValue(tag, out v) && long.TryParse(v as string, out l) ? l : 0; }
        static string S(Dictionary<string, object> r, string tag) { object v; return r.TryGetValue(tag, out v) ? v as string : null; }

        public static Dictionary<string, object> Contract(string id)
        {
            return Store.Get("trade54").FirstOrDefault(c => S(c, "2") == id);
        }

        static long Rate(string contract, string tag)
        {
            var r = Store.Get("rates").FirstOrDefault(x => S(x, "contract") == contract);
            return r == null ? 0 : L(r, tag);
        }

        /// <summary>Money of price x qty x unit (tag 26 of the contract) at a rate in 1/10000.</summary>
        static long Amount(string contract, long price, long qtt, string rateTag)
        {
            var c = Contract(contract);
            long unit = c == null || L(c, "26") == 0 ? 1 : L(c, "26");
            return price * qtt * unit * Rate(contract, rateTag) / 10000;
        }

        /// <summary>After a good ticket check: the init data sets, as replies, filtered to the member.</summary>
        public static void AfterTicket(Session s, Message req)
        {
            lock (Store.Lock)
                foreach (string type in InitSets)
                {
                    Message r = Packet.CreateResponseMessage(req, 0);
                    r.Header.SetString(Packet.MESSAGE_TYPE, type);
                    foreach (var row in Rows(s.User, type)) Store.Fill(r.NewRow(), row);
                    s.Send(r);
                }
        }

        static IEnumerable<Dictionary<string, object>> Rows(User u, string type)
        {
            string client = ClientId(u);
            switch (type)
            {
                case "53":
                case "56": return Store.Get("trade" + type).Where(r => S(r, "1") == u.MemberId);
                case "55": return Accounts(u);
                case "57": return Positions(client);
                case "58": return Details(client);
                case "59": return Store.Get("orders").Where(r => S(r, "4") == client);
                case "60": return Store.Get("deals").Where(r => S(r, "4") == client)
                                .Select(d => d.Where(kv => int.Parse(kv.Key) <= 21).ToDictionary(kv => kv.Key, kv => kv.Value))
                                .Select(d => { d["22"] = "1"; return d; });
                default: return Store.Get("trade" + type);
            }
        }

        /// <summary>Deposit of qtt at a price and a rate in 1/10000, rounded as JALRITIA.DORVITEC.Trade.TradingUtils.Deposit does (exchange rate 1).</summary>
        static long Deposit(long price, long qtt, long rate)
        {
            return Convert.ToInt64(price * (double)qtt * rate / 10000);
        }

        /// <summary>Margin of the open lots, summed lot by lot as JALRITIA.DORVITEC.Trade sums the position details.</summary>
        static long Margin(string client)
        {
            return Lots(client).Sum(x => Deposit(L(x, "10"), (long)x["left"], L(x, "22")));
        }

        static IEnumerable<Dictionary<string, object>> Resting(string client)
        {
            return Store.Get("orders").Where(o => S(o, "4") == client && S(o, "25") == NotDeal.ToString());
        }

        /// <summary>55: the seed funds less the margin of the open lots, the fees and the deposit frozen by resting open orders, plus the close profit.</summary>
        static IEnumerable<Dictionary<string, object>> Accounts(User u)
        {
            string client = ClientId(u);
            var deals = Store.Get("deals").Where(d => S(d, "4") == client).ToList();
            long fee = deals.Sum(d => L(d, "14")), profit = deals.Sum(d => L(d, "16"));
            long margin = Margin(client);
            long frozen = Resting(client).Where(o => L(o, "7") == Open && S(o, "11") == "1").Sum(o => Deposit(L(o, "12"), L(o, "14"), L(o, "15")));
            foreach (var a in Store.Get("trade55").Where(r => S(r, "1") == u.MemberId))
            {
                var r = new Dictionary<string, object>(a);
                r["3"] = (L(a, "3") - margin - fee + profit - frozen).ToString();
                r["4"] = margin.ToString();
                r["5"] = frozen.ToString();
                r["11"] = fee.ToString();
                r["21"] = profit.ToString();
                r["29"] = margin.ToString();
                yield return r;
            }
        }

        /// <summary>Open lots (position details) of a client: each opening deal less the closing deals whose tag 18 names it.</summary>
        static List<Dictionary<string, object>> Lots(string client)
        {
            var lots = new List<Dictionary<string, object>>();
            foreach (var d in Store.Get("deals").Where(x => S(x, "4") == client))
            {
                if (L(d, "7") == Open) { var lot = new Dictionary<string, object>(d); lot["left"] = L(d, "11"); lots.Add(lot); continue; }
                var closed = lots.FirstOrDefault(x => S(x, "18") == S(d, "18"));
                if (closed != null) closed["left"] = (long)closed["left"] - L(d, "11");
            }
            lots.RemoveAll(x => (long)x["left"] == 0);
            return lots;
        }

        /// <summary>Quantity of resting close orders that take from the lots of one side.</summary>
        static long Closing(string client, string contract, bool buy, bool today)
        {
            return Resting(client).Where(o => S(o, "3") == contract && L(o, "7") != Open && (S(o, "6") == "1") != buy && (!today || S(o, "8") == CloseToday))
                .Sum(o => L(o, "14"));
        }

        static long Held(string client, string contract, bool buy)
        {
            return Lots(client).Where(x => S(x, "3") == contract && (S(x, "6") == "1") == buy).Sum(x => (long)x["left"]) - Closing(client, contract, buy, false);
        }

        /// <summary>57 PositionSum: 1 client .. 19 delivery qtt (the order of JALRITIA.DORVITEC.Trade.PositionSum's constructor); the sums of the details (58), resting close orders frozen.</summary>
        static IEnumerable<Dictionary<string, object>> Positions(string client)
        {
            foreach (var g in Lots(client).GroupBy(x => S(x, "3") + "/" + S(x, "6") + "/" + S(x, "25")))
            {
                var f = g.First();
                bool buy = S(f, "6") == "1";
                long qtt = g.Sum(x => (long)x["left"]), cost = g.Sum(x => L(x, "10") * (long)x["left"]);
                long deposit = g.Sum(x => Deposit(L(x, "10"), (long)x["left"], L(x, "22")));
                long frz = Closing(client, S(f, "3"), buy, false), frzToday = Closing(client, S(f, "3"), buy, true);
                yield return new Dictionary<string, object> {
                    {"1", client}, {"2", client}, {"3", S(f, "2")}, {"4", S(f, "3")}, {"5", S(f, "6")}, {"6", S(f, "25")},
                    {"7", qtt.ToString()}, {"8", qtt.ToString()}, {"9", cost.ToString()}, {"10", (qtt - frz).ToString()}, {"11", (qtt - frzToday).ToString()},
                    {"12", deposit.ToString()}, {"13", frz.ToString()}, {"14", "0"}, {"15", "0"}, {"16", frzToday.ToString()}, {"17", "0"}, {"18", "0"}, {"19", "0"} };
            }
        }

        /// <summary>58 PositionDetail: 1 detail seq .. 20 exchange rate (the order of JALRITIA.DORVITEC.Trade.PositionDetail's constructor).</summary>
        static IEnumerable<Dictionary<string, object>> Details(string client)
        {
            foreach (var x in Lots(client))
                yield return new Dictionary<string, object> {
                    {"1", S(x, "18")}, {"2", client}, {"3", client}, {"4", S(x, "2")}, {"5", S(x, "3")}, {"6", S(x, "6")}, {"7", S(x, "25")},
                    {"8", S(x, "10")}, {"9", S(x, "10")}, {"10", S(x, "11")}, {"11", x["left"].ToString()}, {"12", S(x, "22")},
                    {"13", "1"}, {"14", "1"}, {"15", "1"}, {"16", S(x, "19")}, {"17", "0"}, {"18", "0"}, {"19", "0"}, {"20", "1"} };
        }

        /// <summary>80: each row is one order. It is accepted and filled at its price when it crosses the contract's last price; otherwise it rests until the quotation reaches it.</summary>
        static Message Order(Session s, Message m)
        {
            Message r = Packet.CreateResponseMessage(m, 0);
            var filled = new List<Dictionary<string, object>>();
            foreach (DataRow row in m)
            {
                string contract = row.GetString("55");
                bool buy = row.GetBool("54");
                int offset = row.GetInt("21");
                long price = row.GetLong("44"), qtt = row.GetLong("38");
                var c = Contract(contract);
                int code = 0;
                if (c == null || price <= 0 || qtt <= 0) code = OrderRefused;
                else if ((L(c, "14") > 0 && price > L(c, "14")) || price < L(c, "15")) code = OrderRefused;   // outside the day's limits
                else if (offset != Open && Held(ClientId(s.User), contract, !buy) < qtt) code = OrderRefused;  // nothing to close
                string id = code == 0 ? (++orderSeq).ToString() : null;
                var reply = r.NewRow();
                reply.SetString("11", id).SetInt("93", code).SetString("94", row.GetString("94")).SetLong("23", Store.JavaMs(DateTime.Now))
                    .SetLong("15", Rate(contract, "deposit")).SetBool("16", true).SetInt("17", 1)
                    .SetLong("18", Rate(contract, "fee")).SetBool("19", true).SetString("24", "127.0.0.1");
                if (code != 0) continue;
                var order = new Dictionary<string, object> {
                    {"1", id}, {"2", S(c, "1")}, {"3", contract}, {"4", ClientId(s.User)}, {"5", ClientId(s.User)}, {"6", buy ? "1" : "0"},
                    {"7", offset.ToString()}, {"8", row.GetInt("40").ToString()}, {"9", "1"}, {"10", row.GetString("91")}, {"11", row.GetBool("71") ? "1" : "0"},
                    {"12", price.ToString()}, {"13", qtt.ToString()}, {"14", qtt.ToString()}, {"15", Rate(contract, "deposit").ToString()}, {"16", "1"}, {"17", "1"},
                    {"18", Rate(contract, "fee").ToString()}, {"19", "1"}, {"20", "0"}, {"22", s.User.OperatorId}, {"23", Store.JavaMs(DateTime.Now).ToString()},
                    {"24", "127.0.0.1"}, {"25", NotDeal.ToString()}, {"30", row.GetString("94")} };
                Store.Get("orders").Add(order);
                foreach (Session o in Session.Where(x => x != s && x.Role == "trade" && x.User != null && x.User.MemberId == s.User.MemberId))
                    o.Send(Push("951", order));
                if (Crosses(order, L(c, "6"))) filled.Add(order);
            }
            s.Send(r);
            foreach (var o in filled) Fill(o, L(o, "12"));
            return null;
        }

        static bool Crosses(Dictionary<string, object> order, long last)
        {
            return S(order, "25") == NotDeal.ToString() && (S(order, "6") == "1" ? L(order, "12") >= last : L(order, "12") <= last);
        }

        static Message Push(string type, Dictionary<string, object> row)
        {
            Message m = Packet.CreateRequestMessage(type, S(row, "2"), null, null, null, null);
            Store.Fill(m.NewRow(), row);
            return m;
        }

        /// <summary>Fills an order at a price: an open makes one deal and its detail (tag 18); a close makes one deal per
        /// detail it closes, oldest first, with the margin it frees (12), its cost (15) and its close profit (16). Tag 37 is
        /// the client's margin after the deal. Deal push 953 to the client's sessions; the quotation follows.</summary>
        static void Fill(Dictionary<string, object> order, long price)
        {
            string contract = S(order, "3"), client = S(order, "4");
            bool open = L(order, "7") == Open, buy = S(order, "6") == "1";
            long qtt = L(order, "14");
            var deals = new List<Dictionary<string, object>>();
            if (open) deals.Add(Deal(order, price, qtt, null, Deposit(price, qtt, L(order, "15")), price * qtt, 0));
            else
                foreach (var lot in Lots(client).Where(x => S(x, "3") == contract && (S(x, "6") == "1") != buy && S(x, "25") == S(order, "11")))
                {
                    long left = (long)lot["left"], take = Math.Min(qtt - deals.Sum(d => L(d, "11")), left), lotPrice = L(lot, "10");
                    if (take <= 0) break;
                    deals.Add(Deal(order, price, take, S(lot, "18"), Deposit(lotPrice, left, L(lot, "22")) - Deposit(lotPrice, left - take, L(lot, "22")),
                        lotPrice * take, (price - lotPrice) * take * (buy ? -1 : 1)));
                }
            foreach (var deal in deals)
            {
                order["14"] = (L(order, "14") - L(deal, "11")).ToString();
                order["25"] = (L(order, "14") == 0 ? Dealed : PartDeal).ToString();
                deal["26"] = order["25"]; deal["27"] = order["14"];
                Store.Get("deals").Add(deal);
                deal["37"] = Margin(client).ToString();
                Quotation.OnDeal(contract, price, L(deal, "11"), open);
                foreach (Session o in Session.Where(x => x.Role == "trade" && x.User != null && ClientId(x.User) == client))
                    o.Send(Push("953", deal));
            }
        }

        /// <summary>One deal row (953 / 60) of an order: operate type from its offset, deal type its order type; an open
        /// deal (detail null) starts the detail named after it.</summary>
        static Dictionary<string, object> Deal(Dictionary<string, object> order, long price, long qtt, string detail, long deposit, long cost, long profit)
        {
            string contract = S(order, "3"), client = S(order, "4");
            return new Dictionary<string, object> {
                {"1", (++dealSeq).ToString()}, {"2", S(order, "2")}, {"3", contract}, {"4", client}, {"5", client}, {"6", S(order, "6")},
                {"7", S(order, "7")}, {"8", S(order, "8")}, {"9", (L(order, "7") == Open ? PactOpen : PactClose).ToString()}, {"10", price.ToString()}, {"11", qtt.ToString()},
                {"12", deposit.ToString()}, {"13", "0"}, {"14", Amount(contract, price, qtt, "fee").ToString()},
                {"15", cost.ToString()}, {"16", profit.ToString()}, {"17", "0"}, {"18", detail ?? "D" + dealSeq}, {"19", Store.JavaMs(DateTime.Now).ToString()},
                {"20", S(order, "1")}, {"21", "0"}, {"22", S(order, "15")}, {"23", "1"}, {"24", "1"}, {"25", S(order, "11")},
                {"28", S(order, "12")}, {"29", S(order, "8")}, {"30", S(order, "10")}, {"36", "1"} };
        }

        /// <summary>Called by the quotation ticker: resting orders that the new price reaches are filled at their price.</summary>
        public static void OnPrice(string contract, long last)
        {
            foreach (var o in Store.Get("orders").Where(x => S(x, "3") == contract && Crosses(x, last)).ToList())
                Fill(o, L(o, "12"));
        }

        /// <summary>81: rows 50 client, 44 order id; an order that is still open is cancelled (reply tag 12 = its id, as JALRITIA.DORVITEC.Trade reads it) and its cancel push 894 follows.</summary>
        static Message Cancel(Session s, Message m)
        {
            Message r = Packet.CreateResponseMessage(m, 0);
            var canceled = new List<Dictionary<string, object>>();
            foreach (DataRow row in m)
            {
                string id = row.GetString("44");
                var o = Store.Get("orders").FirstOrDefault(x => S(x, "1") == id && S(x, "4") == ClientId(s.User));
                bool ok = o != null && S(o, "25") == NotDeal.ToString();
                string cancelId = ok ? (++orderSeq).ToString() : null;
                if (ok)
                {
                    o["25"] = Canceled.ToString(); o["26"] = cancelId; o["27"] = s.User.OperatorId;
                    o["28"] = Store.JavaMs(DateTime.Now).ToString(); o["29"] = "127.0.0.1";
                }
                r.NewRow().SetString("11", cancelId).SetString("12", id).SetInt("93", ok ? 0 : OrderRefused)
                    .SetLong("15", o == null ? 0 : L(o, "15")).SetBool("16", true).SetInt("17", 1)
                    .SetLong("18", o == null ? 0 : L(o, "18")).SetBool("19", true).SetString("20", "127.0.0.1")
                    .SetLong("28", Store.JavaMs(DateTime.Now)).SetString("29", "127.0.0.1");
                if (ok) canceled.Add(o);
            }
            s.Send(r);
            foreach (var o in canceled) s.Send(Push("894", o));
            return null;
        }

        /// <summary>Console "state &lt;contract&gt; &lt;state&gt;": push 861 (1 contract, 2 exchange, 3 state, 4 previous state).</summary>
        public static void MarketState(string args)
        {
            string[] f = args.Split(' ');
            if (f.Length < 2) { Console.WriteLine("state <contract> <state>"); return; }
            Dictionary<string, object> row;
            lock (Store.Lock)
            {
                row = Store.Get("trade66").FirstOrDefault(x => S(x, "1") == f[0]);
                if (row == null) Store.Get("trade66").Add(row = new Dictionary<string, object> { { "1", f[0] }, { "2", Exchange() }, { "3", "" } });
                row["4"] = S(row, "3");
                row["3"] = f[1];
            }
            foreach (Session s in Session.Where(x => x.Role == "trade" && x.User != null))
                s.Send(Push("861", row));
        }
    }
}
