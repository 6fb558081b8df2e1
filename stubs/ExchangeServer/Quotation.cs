// Stand-in for the exchange's quotation server: init 1000, login 1001, then pushes 1006 for the
// contracts of tables/trade54.txt. Each tick moves a contract's last price by at most one minimum
// step (tag 31) inside its limits, from its last price (tag 6) and from the deals of the gateway.
// Not the project's code; a test host.
using System;
using System.Collections.Generic;
using System.Threading;
using JALRITIA.Net;

namespace ExchangeServer
{
    static class Quotation
    {
        class Quote { public long Open, High, Low, Last, LastClose, Volume, Amount, Position, Current; }
        static readonly Dictionary<string, Quote> quotes = new Dictionary<string, Quote>();
        static readonly Random random = new Random();
        static long seq;
        static Timer timer;

        static long L(Dictionary<string, object> r, string tag) { object v; long l; return r.TryGetValue(tag, out v) && long.TryParse(v as string, out l) ? l : 0; }

        static Quote Get(Dictionary<string, object> c)
        {
            Quote q;
            string id = c["2"] as string;
            if (!quotes.TryGetValue(id, out q))
            {
                long p = L(c, "6");
                quotes[id] = q = new Quote { Open = p, High = p, Low = p, Last = p, LastClose = p };
            }
            return q;
        }

        public static void Start()
        {
            int ms;
            if (!Store.Settings.ContainsKey("quoteMs") || !int.TryParse(Store.Settings["quoteMs"], out ms)) ms = 1000;
            timer = new Timer(o => Tick(), null, ms, ms);
        }

        public static Message Handle(Session s, Message m, string type)
        {
            if (type == "1001")
            {
                s.QuotationOn = true;
                Message r = Packet.CreateResponseMessage(m, 0);
                lock (Store.Lock)
                    foreach (var c in Store.Get("trade54")) r.NewRow().SetString("3", c["2"] as string);
                return r;
            }
            return Packet.CreateResponseMessage(m, Router.Refused);
        }

        /// <summary>A deal of the gateway: the last price, volume and open interest follow it.</summary>
        public static void OnDeal(string contract, long price, long qtt, bool open)
        {
            var c = Trade.Contract(contract);
            if (c == null) return;
            Quote q = Get(c);
            Move(c, q, price);
            q.Volume += qtt; q.Current = qtt; q.Amount += price * qtt; q.Position += open ? qtt : -qtt;
        }

        static void Move(Dictionary<string, object> c, Quote q, long price)
        {
            long up = L(c, "14"), down = L(c, "15");
            if (up > 0) price = Math.Min(price, up);
            if (down > 0) price = Math.Max(price, down);
            q.Last = price;
            q.High = Math.Max(q.High, price);
            q.Low = Math.Min(q.Low, price);
            c["6"] = price.ToString();
        }

        static void Tick()
        {
            var push = new List<Message>();
            lock (Store.Lock)
            {
                foreach (var c in Store.Get("trade54"))
                {
                    Quote q = Get(c);
                    long step = Math.Max(1, L(c, "31"));
                    Move(c, q, q.Last + step * random.Next(-1, 2));
                    Trade.OnPrice(c["2"] as string, q.Last);
                    push.Add(Message(c, q));
                }
            }
            foreach (Session s in Session.Where(x => x.Role == "quotation" && x.QuotationOn))
                foreach (Message m in push) s.Send(m);
        }

        /// <summary>1006: 0 time, 1 seq, 2 HHmmss, 3 contract, 4 market, 5..22 prices and sizes, 11/12/21/22 + level: depth.</summary>
        static Message Message(Dictionary<string, object> c, Quote q)
        {
            long step = Math.Max(1, L(c, "31"));
            DateTime now = DateTime.Now;
            Message m = Packet.CreateRequestMessage("1006", c["1"] as string, null, null, null, c["2"] as string);
            DataRow r = m.NewRow();
            r.SetLong("0", Store.JavaMs(now)).SetLong("1", Interlocked.Increment(ref seq)).SetString("2", now.ToString("HHmmss"))
                .SetString("3", c["2"] as string).SetString("4", c["1"] as string)
                .SetLong("5", q.Open).SetLong("6", q.High).SetLong("7", q.Low).SetLong("8", q.Last).SetLong("9", q.LastClose)
                .SetLong("10", q.Volume == 0 ? q.Last : q.Amount / q.Volume).SetLong("11", q.Volume).SetLong("12", q.Amount)
                .SetLong("13", q.Position).SetLong("14", q.Current).SetInt("15", 0).SetInt("16", 0)
                .SetLong("17", L(c, "15")).SetLong("18", L(c, "14")).SetLong("19", q.LastClose).SetString("20", c["3"] as string)
                .SetLong("21", q.LastClose).SetLong("22", q.Position);
            for (int level = 1; level <= 5; level++)
            {
                string l = level.ToString("00000");
                r.SetLong("11" + l, q.Last - step * level).SetLong("12" + l, 10 * level)
                 .SetLong("21" + l, q.Last + step * level).SetLong("22" + l, 10 * level);
            }
            return m;
        }
    }
}
