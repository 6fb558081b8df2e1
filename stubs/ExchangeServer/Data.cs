// Stand-in for the exchange's servers: settings, users, in-memory tables loaded from the plain text
// files beside the program. Not the project's code; a test host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using JALRITIA.Net;

namespace ExchangeServer
{
    class User
    {
        public string Id, Password, OperatorId, MemberId, Ticket;
        public readonly HashSet<string> ReadBulletins = new HashSet<string>();   // ids a management client was given
    }

    /// <summary>A table: rows of tag -> value (string, or DataGroup for a nested group).</summary>
    class Table : List<Dictionary<string, object>>
    {
        public long NextId()
        {
            long max = 0;
            foreach (var r in this)
            {
                object v; long l;
                if (r.TryGetValue("1", out v) && long.TryParse(v as string, out l) && l > max) max = l;
            }
            return max + 1;
        }
    }

    /// <summary>One handler line: role type action table keys shape paging [owns].</summary>
    class HandlerLine
    {
        public string Role, Type, Action, Table, Shape;
        public string[] Keys, ReqPaging, RepPaging;
        public List<string> Owns = new List<string>();   // edit: row tags the request replaces (a tag left out is cleared)
    }

    static class Store
    {
        public static readonly List<KeyValuePair<string, int>> Ports = new List<KeyValuePair<string, int>>();
        public static readonly Dictionary<string, string> Settings = new Dictionary<string, string>();
        public static readonly List<User> Users = new List<User>();
        public static readonly Dictionary<string, Table> Tables = new Dictionary<string, Table>();
        public static readonly Dictionary<string, HandlerLine> Handlers = new Dictionary<string, HandlerLine>();
        public static readonly object Lock = new object();

        static IEnumerable<string[]> Lines(string file)
        {
            foreach (string line in File.ReadAllLines(file))
            {
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
                yield return line.Split(new[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        public static void Load(string home)
        {
            foreach (string[] f in Lines(Path.Combine(home, "ports.txt")))
            {
                if (f[0] == "set") Settings[f[1]] = string.Join(" ", f.Skip(2));
                else Ports.Add(new KeyValuePair<string, int>(f[0], int.Parse(f[1])));
            }
            foreach (string[] f in Lines(Path.Combine(home, "users.txt")))
                Users.Add(new User { Id = f[0], Password = f[1], OperatorId = f[2], MemberId = f[3] });
            foreach (string file in new[] { "handlers.generated.txt", "handlers.txt" })
                foreach (string[] f in Lines(Path.Combine(home, file)))
                {
                    var h = new HandlerLine { Role = f[0], Type = f[1], Action = f[2], Table = f[3], Keys = f[4] == "-" ? new string[0] : f[4].Split(','), Shape = f[5] };
                    if (f[6] != "-")
                    {
                        string[] p = f[6].Split(':');
                        h.ReqPaging = p[0].Split(',');
                        h.RepPaging = p[1].Split(',');
                    }
                    if (f.Length > 7)
                        foreach (string[] r in f[7].Split(',').Select(x => x.Split('-')))
                            for (int i = int.Parse(r[0]); i <= int.Parse(r[r.Length - 1]); i++) h.Owns.Add(i.ToString());
                    Handlers[h.Role + "/" + h.Type] = h;
                }
            foreach (string file in Directory.GetFiles(Path.Combine(home, "tables"), "*.txt"))
                Tables[Path.GetFileNameWithoutExtension(file)] = LoadTable(file);
            Console.WriteLine("{0} users, {1} handler lines, {2} seed tables", Users.Count, Handlers.Count, Tables.Count);
        }

        /// <summary>Seed file: first line the tags, then one row a line, tab separated. "@today" etc. are computed, "[a,b]" is a group of ids.</summary>
        static Table LoadTable(string file)
        {
            Table t = new Table();
            string[] tags = null;
            foreach (string line in File.ReadAllLines(file))
            {
                if (line.Trim().Length == 0 || line.StartsWith("#")) continue;
                string[] f = line.Split('\t');
                if (tags == null) { tags = f; continue; }
                var row = new Dictionary<string, object>();
                for (int i = 0; i < tags.Length && i < f.Length; i++)
                    if (f[i].Length > 0) row[tags[i]] = f[i].StartsWith("[") ? (object)Ids(f[i]) : Value(f[i]);
                t.Add(row);
            }
            return t;
        }

        /// <summary>Seed value "[a,b]": a group of ids, a row each with the id in tag 1 (a member's client ids).</summary>
        static DataGroup Ids(string v)
        {
            DataGroup g = new DataGroup();
            foreach (string id in v.Trim('[', ']').Split(',')) g.NewRow().SetString("1", id);
            return g;
        }

        /// <summary>Computed seed values: @today (Java ms of today 00:00), @now, @day (yyyyMMdd), @lastday (previous weekday).</summary>
        public static string Value(string v)
        {
            switch (v)
            {
                case "@today": return JavaMs(DateTime.Today).ToString();
                case "@now": return JavaMs(DateTime.Now).ToString();
                case "@day": return OpenDay(0);
                case "@lastday": return OpenDay(1);
                default: return v;
            }
        }

        public static string OpenDay(int back)
        {
            DateTime d = DateTime.Today;
            while (d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday) d = d.AddDays(-1);
            for (int i = 0; i < back; i++)
                do d = d.AddDays(-1); while (d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday);
            return d.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
        }

        public static long JavaMs(DateTime t)
        {
            return JALRITIA.Utils.ToolUtils.CShapTicksToJavaMillisecond(t.Ticks);
        }

        public static Table Get(string name)
        {
            Table t;
            if (!Tables.TryGetValue(name, out t)) Tables[name] = t = new Table();
            return t;
        }

        public static int Port(string role)
        {
            foreach (var p in Ports) if (p.Key == role) return p.Value;
            return 0;
        }

        public static Dictionary<string, object> ToRow(DataRow r)
        {
            var d = new Dictionary<string, object>();
            foreach (var kv in r) d[kv.Key] = kv.Value;
            return d;
        }

        public static DataRow Fill(DataRow target, Dictionary<string, object> row)
        {
            foreach (var kv in row) target[kv.Key] = kv.Value;
            return target;
        }
    }
}
