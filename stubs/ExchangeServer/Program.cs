// Stand-in for the exchange's servers (login, management services, trade gateway, quotation).
// Not the project's code: a test host for the clients. It listens on 127.0.0.1 only, on the ports of
// ports.txt; users in users.txt, handler lines in handlers*.txt, seed tables in tables/.
// Console commands (one line on stdin): bulletin [pop] <text> | kick [user] | state <contract> <state> | quit
using System;
using System.Collections.Generic;
using System.Linq;
using JALRITIA.Net;

namespace ExchangeServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            Store.Load(AppDomain.CurrentDomain.BaseDirectory);
            for (int i = 0; i < Store.Ports.Count; i++)
            {
                var p = Store.Ports[i];
                Store.Ports[i] = new KeyValuePair<string, int>(p.Key, Listener.Start(p.Key, p.Value));
            }
            Quotation.Start();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] f = line.Trim().Split(new[] { ' ' }, 2);
                switch (f[0])
                {
                    case "bulletin": Bulletin(f.Length > 1 ? f[1] : ""); break;
                    case "kick": Kick(f.Length > 1 ? f[1] : null); break;
                    case "state": Trade.MarketState(f.Length > 1 ? f[1] : ""); break;
                    case "quit": return;
                    case "": break;
                    default: Console.WriteLine("commands: bulletin [pop] <text> | kick [user] | state <contract> <state> | quit"); break;
                }
            }
            // stdin closed (started in the background): keep serving
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }

        /// <summary>Push 910 (1 id, 2 member, 3 title, 4 content, 5 style, 6 time) to every logged-in client;
        /// a management client gets it once, from the trade manager service F (port 17100 + 0xF), which answers its bulletin query 416.
        /// "pop <text>" sends the pop-up style (1), any other text the desktop message style (0).</summary>
        static void Bulletin(string text)
        {
            int style = text.StartsWith("pop ") ? 1 : 0;
            if (style == 1) text = text.Substring(4).Trim();
            long id;
            lock (Store.Lock)
            {
                Table t = Store.Get("bulletins");
                id = t.Count + 1;
                t.Add(new System.Collections.Generic.Dictionary<string, object> { { "5", id.ToString() }, { "6", text }, { "7", text }, { "8", Store.JavaMs(DateTime.Now).ToString() }, { "9", style.ToString() } });
            }
            foreach (Session s in Session.Where(x => x.User != null && ((x.Role == "manage" && x.Port % 100 == 0xF) || x.Role == "trade")))
            {
                if (s.Role == "manage") lock (Store.Lock) s.User.ReadBulletins.Add(id.ToString());
                Message m = Packet.CreateRequestMessage("910", null, null, null, null, null);
                m.NewRow().SetLong("1", id).SetString("2", s.User.MemberId).SetString("3", text.Length > 20 ? text.Substring(0, 20) : text)
                    .SetString("4", text).SetInt("5", style).SetLong("6", Store.JavaMs(DateTime.Now));
                s.Send(m);
            }
        }

        /// <summary>Push 8 (kicked out: 1 type) to the clients of one user, or of all users.</summary>
        static void Kick(string user)
        {
            foreach (Session s in Session.Where(x => x.User != null && x.Role != "login" && (user == null || x.User.Id == user)))
            {
                Message m = Packet.CreateRequestMessage("8", null, null, null, null, null);
                m.NewRow().SetInt("1", 2);
                s.Send(m);
            }
        }
    }
}
