/*
 * Keeps scheduled text-message jobs keyed by a time-of-day string; each job names the mobiles to
 * send to and the DoingType actions. Add stores every job in a dictionary. A job whose time is
 * still later than the current clock is also linked into a list sorted by time. Check takes due
 * jobs off that list, and Remove drops a job from both. Save writes the failed-mobile list and all
 * jobs to a file named after Name, and Load rebuilds the state by replaying Add. Times are
 * compared as strings, so ordering holds only for zero-padded times in the same HH:mm:ss form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using JALRITIA.DORVITEC.Trade.Data;

namespace EvvoVo.Trading.Strategy
{
    /// <summary>
    /// One scheduled job. Node links it into the pending list while it waits and is null once Check
    /// has taken it.
    /// </summary>
    public class Value
    {
        public string Time { get; set; }
        public DoingType[] DoingTypes { get; set; }
        public string[] Mobiles { get; set; }

        /// <summary>
        /// Puts a comma before each entry, then drops the first character: ["a","b"] gives ",a,b",
        /// which becomes "a,b". A null array or an empty array gives an empty string.
        /// </summary>
        public string MobileString
        {
            get
            {
                string[] ss = Mobiles;
                if (ss != null)
                {
                    var sb = new System.Text.StringBuilder();
                    foreach (var s in ss)
                    {
                        sb.Append(",");
                        sb.Append(s);
                    }
                    if (sb.Length > 0)
                    {
                        sb.Remove(0, 1);
                    }
                    return sb.ToString();
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Joins the numeric enum values the same way, for example "1,2". This is the form Save
        /// writes and Load parses back with int.Parse.
        /// </summary>
        public string DoingTypeValue
        {
            get
            {
                DoingType[] dts = DoingTypes;
                if (dts != null)
                {
                    var sb = new System.Text.StringBuilder();
                    foreach (var dt in dts)
                    {
                        sb.Append(",");
                        sb.Append((int)dt);
                    }
                    if (sb.Length > 0)
                    {
                        sb.Remove(0, 1);
                    }
                    return sb.ToString();
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Only SendFund and SendPosition add a label. Other values are skipped without adding a
        /// comma, so no stray separators appear.
        /// </summary>
        public string DoingTypeString
        {
            get
            {
                DoingType[] dts = DoingTypes;
                if (dts != null)
                {
                    var sb = new System.Text.StringBuilder();
                    foreach (var dt in dts)
                    {
                        switch (dt)
                        {
                            case DoingType.SendFund:
                                sb.Append(",");
                                sb.Append("发送资金");
                                break;
                            case DoingType.SendPosition:
                                sb.Append(",");
                                sb.Append("发送持仓");
                                break;
                            default:
                                break;
                        }
                    }
                    if (sb.Length > 0)
                    {
                        sb.Remove(0, 1);
                    }
                    return sb.ToString();
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Lets Remove and Check unlink the job in constant time without searching the list.
        /// </summary>
        public LinkedListNode<Value> Node { get; internal set; }

        public override string ToString()
        {
            return string.Format("向手机【{0}】发送 {1}", MobileString, DoingTypeString);
        }
    }

    public class SMSCollections
    {
        /// <summary>
        /// Holds every job keyed by its time, so two jobs cannot share a time. A duplicate makes
        /// Add throw ArgumentException.
        /// </summary>
        private Dictionary<string, Value> datas = new Dictionary<string, Value>();
        /// <summary>
        /// Holds only jobs not yet dispatched, in ascending Time order. It has its own lock,
        /// separate from the lock on datas.
        /// </summary>
        private LinkedList<Value> runing = new LinkedList<Value>();

        /// <summary>
        /// Filled from the first line of the saved file. Readers lock on the list itself.
        /// </summary>
        public List<string> ErrorMobile { get; private set; }

        public SMSCollections()
        {
            ErrorMobile = new List<string>();
        }

        public string ErrorMobileString
        {
            get
            {
                lock (ErrorMobile)
                {
                    var sb = new System.Text.StringBuilder();
                    foreach (var s in ErrorMobile)
                    {
                        sb.Append(',');
                        sb.Append(s);
                    }
                    if (sb.Length > 0)
                    {
                        sb.Remove(0, 1);
                    }
                    return sb.ToString();
                }
            }
        }

        public string Name { get; set; }

        public bool Contains(string time)
        {
            lock (datas)
            {
                return datas.ContainsKey(time);
            }
        }

        /// <summary>
        /// The mobiles string is split on commas. A time equal to or earlier than now is stored but
        /// never queued, so Check never returns it. Insertion goes before the first node with a
        /// later time, which keeps equal times in arrival order: with 09:00 and 10:00 queued, 09:30
        /// goes before 10:00.
        /// </summary>
        public Value Add(string time, string mobiles, params DoingType[] types)
        {
            var value = new Value
            {
                Mobiles = mobiles.Split(',') ,
                DoingTypes = types,
                Time = time,
            };

            if (time.CompareTo(System.DateTime.Now.ToString("HH:mm:ss")) > 0)
            {
                lock (runing)
                {
                    bool inserted = false;
                    for (var v = runing.First; v != null; v = v.Next)
                    {
                        if (v.Value.Time.CompareTo(time) > 0)
                        {
                            value.Node = runing.AddBefore(v, value);
                            inserted = true;
                            break;
                        }
                    }
                    if (!inserted)
                    {
                        value.Node = runing.AddLast(value);
                    }
                }
            }
            lock (datas)
            {
                datas.Add(time, value);
            }
            return value;
        }

        public Value Remove(string time)
        {
            Value value;
            lock (datas)
            {
                if (datas.TryGetValue(time, out value))
                {
                    datas.Remove(time);
                }
            }
            if (value != null && value.Node != null)
            {
                lock (runing)
                {
                    runing.Remove(value.Node);
                }
            }

            return value;
        }

        /// <summary>
        /// Walks from the head and collects jobs with Time at or before the given time. Because the
        /// list is sorted, the walk stops at the first later job. The jobs are unlinked in a second
        /// pass, because a removed node's Next becomes null and would end the walk early. Node is
        /// cleared so a later Remove does not try to unlink the job again.
        /// </summary>
        public Value[] Check(string time)
        {
            List<Value> values = new List<Value>();
            lock (runing)
            {
                for (var v = runing.First; v != null; v = v.Next)
                {
                    if (v.Value.Time.CompareTo(time) > 0)
                    {
                        break;
                    }
                    values.Add(v.Value);
                }

                foreach (Value v in values)
                {
                    runing.Remove(v.Node);
                    v.Node = null;
                }
            }


            return values.ToArray();
        }

        /// <summary>
        /// Copies the values first, so a callback can Add or Remove on the same thread without
        /// breaking the loop. The lock is held for all callbacks, which blocks other threads on
        /// datas until they finish.
        /// </summary>
        public void Foreach(Action<Value> action)
        {
            lock (datas)
            {
                var vs = new Value[datas.Count];
                datas.Values.CopyTo(vs, 0);

                for (int i = 0; i < vs.Length; i++)
                {
                    action(vs[i]);
                }
            }
        }

        /// <summary>
        /// Renames the current file to the SMS_ file for namePrefix only if that target does not
        /// exist yet. Otherwise it does nothing.
        /// </summary>
        public void Swap(string namePrefix)
        {
            string name = GetFileName(namePrefix);
            if (!File.Exists(name))
            {
                File.Move(GetFileName(), name);
            }
        }

        /// <summary>
        /// Creates the directory as a side effect, so callers can write to the path right away.
        /// </summary>
        string GetFileName(string namePrefix)
        {
            string name = UserConfig.HOME + "Strategy\\Controls\\SMS_" + namePrefix;
            var d = new FileInfo(name).Directory;
            if (!d.Exists)
            {
                d.Create();
            }
            return name;
        }

        string GetFileName()
        {
            return GetFileName(Name);
        }

        /// <summary>
        /// Writes the comma-joined error mobiles on the first line, then one line per job as "time
        /// types mobiles". Load splits each line on spaces, so a space inside a field would break
        /// parsing.
        /// </summary>
        public void Save()
        {
            var sb = new StringBuilder(ErrorMobileString);
            sb.Append("\r\n");
            lock (datas)
            {
                foreach (var v in datas.Values)
                {
                    sb.Append(string.Format("{0} {1} {2}\r\n", v.Time, v.DoingTypeValue, v.MobileString));
                }
            }

            File.WriteAllText(GetFileName(), sb.ToString());
        }

        /// <summary>
        /// State is cleared only after the file has been read, so a missing file leaves the current
        /// state as it was. Every exception is swallowed, so a bad line partway through leaves only
        /// some jobs loaded.
        /// </summary>
        public void Load()
        {
            try
            {
                string[] ss = File.ReadAllLines(GetFileName());
                lock (datas)
                {
                    datas.Clear();
                }
                lock (runing)
                {
                    runing.Clear();
                }
                lock (ErrorMobile)
                {
                    ErrorMobile.Clear();
                    // An empty first line still adds one empty-string entry.
                    ErrorMobile.AddRange(ss[0].Split(','));
                }
                for (int i = 1; i < ss.Length; i++)
                {
                    var s = ss[i].Split(' ');
                    // Lines with fewer than three fields are skipped, and any extra fields are
                    // ignored.
                    if (s.Length >= 3)
                    {
                        var ts = s[1].Split(',');
                        var dts = new DoingType[ts.Length];
                        for (int k = 0; k < ts.Length; k++)
                        {
                            dts[k] = (DoingType)int.Parse(ts[k]);
                        }
                        // Replaying Add means jobs whose time has already passed are stored again
                        // but not queued.
                        this.Add(s[0], s[2], dts);
                    }
                }

            }
            catch
            {
            }

        }

    }
}
