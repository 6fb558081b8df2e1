// Stand-in for the exchange's servers: what each request gets. The code handles init, captcha, login,
// quotation address, ticket check and password change; every other type is a line of handlers*.txt
// (query / add / edit / delete / ack / refuse on an in-memory table), with the effects of Manage.cs after it.
// Not the project's code; a test host.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Utils;

namespace ExchangeServer
{
    static class Router
    {
        public const int LoginFailed = 11386;     // "获取操作员信息失败" in the client's result table
        public const int IllegalTicket = 11001;   // the trade client's "illegal ticket" code
        public const int Refused = -1;
        static readonly Random random = new Random();

        public static Message Handle(Session s, Message m)
        {
            string type = m.Header.GetString(Packet.MESSAGE_TYPE);
            Online.Seen(s);
            if (type == "1" || type == "1000")
                return Packet.CreateResponseMessage(m, 0);          // init handshake: same type, 749
            if (s.Role == "login" || s.Role == "auth")
            {
                switch (type)
                {
                    case "3": return Captcha(s, m);
                    case "2": return Login(s, m);
                    case "12": return QuotationAddress(m);
                    case "10": return ChangePassword(m);
                }
            }
            if (type == "4" && s.Role != "quotation")
                return TicketCheck(s, m);
            if (type == "10" && s.Role == "trade")                  // the trade client's auth connection is the gateway
                return ChangePassword(m);
            if (s.Role == "trade")
            {
                if (Bank.Handles(type)) return Bank.Handle(s, m, type);
                if (Allot.Handles(type)) return Allot.Handle(s, m, type);
                Message r = Trade.Handle(s, m, type);
                if (r != null || Trade.Handles(type)) return r;
            }
            if (s.Role == "quotation")
                return Quotation.Handle(s, m, type);
            HandlerLine h;
            if (Store.Handlers.TryGetValue(s.Role + "/" + type, out h))
                lock (Store.Lock)
                {
                    Message r = Table(h, m);
                    Manage.Effect(s, type, m, r);
                    return r;
                }
            Console.WriteLine("[{0}] no handler for type {1}", s.Role, type);
            return Packet.CreateResponseMessage(m, Refused);
        }

        static string Row0(Message m, string tag)
        {
            return m.IsEmpty ? null : m[0].GetString(tag);
        }

        /// <summary>Type 3: a PNG of a random code, Coder64 text in field 1 (Login's VerCode.ParseRequest).</summary>
        static Message Captcha(Session s, Message m)
        {
            const string digits = "23456789ABCDEFGHJKLMNPQRSTUVWXYZ";
            string code = "";
            for (int i = 0; i < 4; i++) code += digits[random.Next(digits.Length)];
            s.Captcha = code;
            byte[] png;
            using (Bitmap b = new Bitmap(72, 24))
            using (Graphics g = Graphics.FromImage(b))
            using (Font f = new Font(FontFamily.GenericMonospace, 14, FontStyle.Bold))
            using (MemoryStream ms = new MemoryStream())
            {
                g.Clear(Color.White);
                for (int i = 0; i < 6; i++)
                    g.DrawLine(Pens.LightGray, random.Next(72), random.Next(24), random.Next(72), random.Next(24));
                g.DrawString(code, f, Brushes.DarkBlue, 2, 1);
                b.Save(ms, ImageFormat.Png);
                png = ms.ToArray();
            }
            Console.WriteLine("captcha {0}", code);
            Message r = Packet.CreateResponseMessage(m, 0);
            r.NewRow().SetString("1", Encoding.UTF8.GetString(Coder64.Encode(png)));
            return r;
        }

        /// <summary>Type 2: user, password and captcha against users.txt; reply as Login's Login.ParseResponse reads it.</summary>
        static Message Login(Session s, Message m)
        {
            string name = Row0(m, "1"), pwd = Row0(m, "2"), code = Row0(m, "3");
            User u = Store.Users.FirstOrDefault(x => x.Id == name);
            // The login window needs the captcha it was shown; the trade client's re-login at the
            // authentication server sends "#1#" instead.
            bool codeOk = s.Role == "auth" ? code == "#1#" || (s.Captcha != null && string.Equals(code, s.Captcha, StringComparison.OrdinalIgnoreCase))
                                           : s.Captcha != null && string.Equals(code, s.Captcha, StringComparison.OrdinalIgnoreCase);
            s.Captcha = null;
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(pwd) || string.IsNullOrEmpty(code) || u == null || u.Password != pwd || !codeOk)
                return Packet.CreateResponseMessage(m, LoginFailed);
            lock (Store.Lock) u.Ticket = Guid.NewGuid().ToString("N");
            s.User = u;
            Message r = Packet.CreateResponseMessage(m, 0);
            r.Header.SetString(Packet.MEMBER_ID, u.MemberId);
            r.NewRow().SetString("1", u.Ticket).SetString("2", u.OperatorId)
                .SetString("3", "127.0.0.1").SetString("4", Store.Port("trade").ToString())
                .SetString("5", Store.OpenDay(0)).SetString("6", Store.OpenDay(1));
            return r;
        }

        /// <summary>Type 12: the quotation server's address.</summary>
        static Message QuotationAddress(Message m)
        {
            Message r = Packet.CreateResponseMessage(m, 0);
            r.NewRow().SetString("1", "127.0.0.1").SetString("2", Store.Port("quotation").ToString());
            return r;
        }

        /// <summary>Type 10: 1 ticket, 2 operator id, 3 old password, 4 new password.</summary>
        static Message ChangePassword(Message m)
        {
            lock (Store.Lock)
            {
                User u = Store.Users.FirstOrDefault(x => x.Ticket != null && x.Ticket == Row0(m, "1"));
                if (u == null || u.Password != Row0(m, "3") || string.IsNullOrEmpty(Row0(m, "4")))
                    return Packet.CreateResponseMessage(m, LoginFailed);
                u.Password = Row0(m, "4");
                return Packet.CreateResponseMessage(m, 0);
            }
        }

        /// <summary>Type 4: a ticket given by a login on this server (any field of the first row).</summary>
        static Message TicketCheck(Session s, Message m)
        {
            User u = null;
            lock (Store.Lock)
                if (!m.IsEmpty)
                    foreach (var kv in m[0])
                        u = u ?? Store.Users.FirstOrDefault(x => x.Ticket != null && x.Ticket.Equals(kv.Value as string));
            if (u == null)
                return Packet.CreateResponseMessage(m, IllegalTicket);
            s.User = u;
            Message r = Packet.CreateResponseMessage(m, 0);
            r.NewRow().SetString("1", u.Ticket).SetString("2", u.OperatorId);
            Online.LoggedIn(s);
            if (s.Role == "trade") Trade.AfterTicket(s, m);
            return r;
        }

        static bool Matches(Dictionary<string, object> row, Message m, string[] keys)
        {
            foreach (string key in keys)
            {
                string[] w = key.Split('~');                 // "9~6~7": request tag 9 found in row tag 6 or 7
                if (w.Length > 1)
                {
                    string word = Row0(m, w[0]);
                    if (!string.IsNullOrEmpty(word) && !w.Skip(1).Any(t => row.ContainsKey(t) && ((row[t] as string) ?? "").Contains(word)))
                        return false;
                    continue;
                }
                // "2=3": request tag 2 against row tag 3; "7<=17" / "8>=17": request tag 7 at most, 8 at least row tag 17 (numbers)
                string[] k = key.Split('=');
                char bound = k[0].Length > 0 && "<>".IndexOf(k[0][k[0].Length - 1]) >= 0 ? k[0][k[0].Length - 1] : '=';
                string want = Row0(m, k[0].TrimEnd('<', '>')), tag = k[k.Length - 1], have = row.ContainsKey(tag) ? row[tag] as string : null;
                DataGroup own = row.ContainsKey(tag) ? row[tag] as DataGroup : null;   // the row's group of ids (tag 1): the request's is one of them
                long a, b;
                DataGroup any = m.IsEmpty ? null : m[0].GetGroup(k[0]);   // a group of ids (tag 1): the row's is one of them
                if (any != null && any.Count > 0 && !any.Any(x => x.GetString("1") == have))
                    return false;
                if (string.IsNullOrEmpty(want)) continue;
                // a comma list "B0001,B0002" matches any of its ids
                if (bound == '=' ? !want.Split(',').Any(w => w == have || own != null && own.Any(x => x.GetString("1") == w))
                                 : !(long.TryParse(want, out a) && long.TryParse(have, out b) && (bound == '<' ? a <= b : a >= b)))
                    return false;
            }
            return true;
        }

        /// <summary>A table line: query (filtered by the key tags, paged), add, edit, delete, ack or refuse.</summary>
        public static Message Table(HandlerLine h, Message m)
        {
            Table t = Store.Get(h.Table);
            switch (h.Action)
            {
                case "refuse":
                    {
                        Message no = Packet.CreateResponseMessage(m, Refused);
                        if (!m.IsEmpty) Store.Fill(no.NewRow(), Store.ToRow(m[0]));
                        return no;
                    }
                case "add":
                    {
                        var row = m.IsEmpty ? new Dictionary<string, object>() : Store.ToRow(m[0]);
                        string key = h.Keys.Length > 0 ? h.Keys[0] : null;
                        if (key != null && (!row.ContainsKey(key) || (row[key] as string) == "" || (row[key] as string) == "0"))
                            row[key] = t.NextId().ToString();
                        if (key != null && t.Any(x => x.ContainsKey(key) && Equals(x[key], row[key])))
                            return Packet.CreateResponseMessage(m, Refused);
                        t.Add(row);
                        Message r = Packet.CreateResponseMessage(m, 0);
                        Store.Fill(r.NewRow(), row);
                        return r;
                    }
                case "edit":
                case "delete":
                    {
                        var hit = t.Where(x => Matches(x, m, h.Keys)).ToList();
                        if (hit.Count == 0 || h.Keys.Length == 0)
                            return Packet.CreateResponseMessage(m, Refused);
                        foreach (var x in hit)
                        {
                            if (h.Action == "delete") t.Remove(x);
                            else
                            {
                                foreach (string tag in h.Owns) x.Remove(tag);
                                foreach (var kv in m[0]) x[kv.Key] = kv.Value;
                            }
                        }
                        Message r = Packet.CreateResponseMessage(m, 0);
                        Store.Fill(r.NewRow(), Store.ToRow(m[0]));
                        return r;
                    }
                case "query":
                    return Query(h, t, m);
                default:
                    {
                        Message r = Packet.CreateResponseMessage(m, 0);
                        foreach (DataRow x in m) Store.Fill(r.NewRow(), Store.ToRow(x));
                        if (r.IsEmpty) r.NewRow();
                        return r;
                    }
            }
        }

        static Message Query(HandlerLine h, Table t, Message m)
        {
            var all = t.Where(x => Matches(x, m, h.Keys)).ToList();
            int start = 0, limit = all.Count;
            if (h.ReqPaging != null && h.ReqPaging[0] != "-")
            {
                int v;
                if (int.TryParse(Row0(m, h.ReqPaging[0]), out v) && v > 0) start = v;
                if (int.TryParse(Row0(m, h.ReqPaging[1]), out v) && v > 0) limit = v;
                if (start >= all.Count) start = Math.Max(0, all.Count - limit);
            }
            var page = all.Skip(start).Take(limit).ToList();
            Message r = Packet.CreateResponseMessage(m, 0);
            Action<DataRow> paging = row =>
            {
                if (h.RepPaging == null) return;
                row.SetInt(h.RepPaging[0], start).SetInt(h.RepPaging[1], limit).SetInt(h.RepPaging[2], all.Count);
            };
            if (h.Shape.StartsWith("group:"))
            {
                DataRow head = r.NewRow();
                paging(head);
                DataGroup g = new DataGroup();
                foreach (var x in page) Store.Fill(g.NewRow(), x);
                head.SetGroup(h.Shape.Substring(6), g);
            }
            else
            {
                foreach (var x in page) paging(Store.Fill(r.NewRow(), x));
                if (r.IsEmpty && h.Shape == "rows") paging(r.NewRow());
            }
            return r;
        }
    }
}
