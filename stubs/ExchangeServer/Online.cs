// Stand-in for the exchange's servers: who is logged in. A client is online from its ticket check (the trade gateway,
// or service F of a management client) until its connection closes. Table "online" holds the clients as 699 replies
// them, table "offline" the ended sessions as 700 replies them; 710 ends the sessions of an operator. Not the
// project's code; a test host.
using System;
using System.Collections.Generic;
using System.Linq;
using JALRITIA.Net;

namespace ExchangeServer
{
    static class Online
    {
        const string Normal = "1", Forced = "3";          // Manage.Data's DataUtil.OperatorOffReason
        const int ForceOut = 3;                            // push 8: JALRITIA.DORVITEC.Trade.ForceOutType.ForceOut
        static readonly Dictionary<Session, Dictionary<string, object>> rows = new Dictionary<Session, Dictionary<string, object>>();

        /// <summary>699 row: 1 account, 2 name, 3 ip, 4 login way (1 CS client), 5 login time, 6 last request, 9 operator id.</summary>
        public static void LoggedIn(Session s)
        {
            if (s.Role != "trade" && !(s.Role == "manage" && s.Port % 100 == 0xF)) return;
            lock (Store.Lock)
            {
                var op = Store.Get("operators").FirstOrDefault(o => o["1"] as string == s.User.OperatorId);
                string now = Store.JavaMs(DateTime.Now).ToString();
                var row = new Dictionary<string, object> { { "1", s.User.Id }, { "3", s.Ip }, { "4", "1" }, { "5", now }, { "6", now }, { "9", s.User.OperatorId } };
                if (op != null && op.ContainsKey("3")) row["2"] = op["3"];
                Closed(s, Normal);
                rows[s] = row;
                Store.Get("online").Add(row);
            }
        }

        public static void Seen(Session s)
        {
            lock (Store.Lock)
                if (rows.ContainsKey(s)) rows[s]["6"] = Store.JavaMs(DateTime.Now).ToString();
        }

        /// <summary>The session ended: its row moves to 700's table (1 account, 2 name, 3 off time, 4 reason, 5 ip, 6 way, 7 login, 8 last request, 11 id).</summary>
        public static void Closed(Session s, string reason)
        {
            lock (Store.Lock)
            {
                Dictionary<string, object> r;
                if (!rows.TryGetValue(s, out r)) return;
                rows.Remove(s);
                Store.Get("online").Remove(r);
                var off = new Dictionary<string, object> { { "3", Store.JavaMs(DateTime.Now).ToString() }, { "4", reason } };
                string[] map = { "1", "1", "2", "2", "3", "5", "4", "6", "5", "7", "6", "8", "9", "11" };
                for (int i = 0; i < map.Length; i += 2) if (r.ContainsKey(map[i])) off[map[i + 1]] = r[map[i]];
                Store.Get("offline").Add(off);
            }
        }

        /// <summary>710 (1 operator id): each client of the operator gets push 8 (forced out) and its session ends.</summary>
        public static void Kick(string operatorId)
        {
            foreach (Session s in rows.Keys.Where(x => x.User.OperatorId == operatorId).ToList())
            {
                Message m = Packet.CreateRequestMessage("8", null, null, null, null, null);
                m.NewRow().SetInt("1", ForceOut);
                s.Send(m);
                Closed(s, Forced);
                s.Close();
            }
        }
    }
}
