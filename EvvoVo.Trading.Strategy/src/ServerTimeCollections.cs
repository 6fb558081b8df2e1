/*
 * Keeps a named schedule of actions keyed by time-of-day strings, compared as text. Every entry
 * sits in a dictionary, and entries whose time had not yet passed when added are also queued in a
 * list sorted by time. CheckTime drains that queue up to a given time. Add and Delete keep the two
 * collections in step, each under its own lock, and Save and Load write and read the dictionary as
 * a text file named after Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using JALRITIA.DORVITEC.Trade.Data;

namespace EvvoVo.Trading.Strategy
{
    public class ServerTimeCollections
    {
        /// <summary>
        /// One scheduled action: each nullable part is either unset or an enum value, plus two
        /// clear flags.
        /// </summary>
        public class Value
        {
            public ServerTimeStates? ServerTimeState { get; internal set; }
            public CloseTypes? CloseType { get; internal set; }
            public Valids? Valid { get; internal set; }
            public bool IsClearInvalidOrder { get; internal set; }
            public bool IsClearDeal { get; internal set; }

            /// <summary>
            /// Link back to this value's entry in the run queue, so Delete can unlink it directly
            /// without searching.
            /// </summary>
            internal LinkedListNode<KeyValuePair<string, Value>> Node { get; set; }

            /// <summary>
            /// Joins the set parts with ", ", ending with the labels of whichever clear flags are
            /// on, and returns "-" when nothing is set.
            /// </summary>
            public override string ToString()
            {
                var sb = new StringBuilder();

                if (this.ServerTimeState != null)
                    sb.Append(this.ServerTimeState.Value.GetState());

                if (this.CloseType != null)
                {
                    if (sb.Length > 0) sb.Append(", ");
                    sb.Append(this.CloseType.Value.GetCloseType());
                }

                if (this.Valid != null)
                {
                    if (sb.Length > 0) sb.Append(", ");
                    sb.Append(this.Valid.Value.GetValid());
                }

                if (this.IsClearInvalidOrder)
                {
                    if (sb.Length > 0) sb.Append(", ");
                    sb.Append("清除无效报单");
                }
                if (this.IsClearDeal)
                {
                    if (sb.Length > 0) sb.Append(", ");
                    sb.Append("清除成交");
                }

                if (sb.Length == 0)
                    sb.Append("-");

                return sb.ToString();
            }
        }
        /// <summary>
        /// Every entry by time, whether or not it is still queued; this is what Save persists.
        /// </summary>
        private Dictionary<string, Value> alldatas;
        /// <summary>
        /// Pending entries in ascending time order; CheckTime consumes them from the front.
        /// </summary>
        private LinkedList<KeyValuePair<string, Value>> rundatas;

        public string Name { get; set; }

        public ServerTimeCollections()
        {
            this.alldatas = new Dictionary<string, Value>();
            this.rundatas = new LinkedList<KeyValuePair<string, Value>>();
        }

        public bool ContainsKey(string key)
        {
            lock (this.alldatas)
                return this.alldatas.ContainsKey(key);
        }

        /// <summary>
        /// Removes and returns every queued value whose time is at or before the given time, oldest
        /// first. With "09:30:00" and "10:00:00" queued, CheckTime("09:45:00") returns the first
        /// and leaves the second.
        /// </summary>
        public List<Value> CheckTime(string time)
        {
            var clist = new List<Value>();

            LinkedListNode<KeyValuePair<string, Value>> node;
            lock (this.rundatas)
            {
                while ((node = this.rundatas.First) != null)
                {
                    // The queue is sorted, so the first later time ends the scan.
                    if (time.CompareTo(node.Value.Key) < 0) break;
                    clist.Add(node.Value.Value);
                    this.rundatas.RemoveFirst();
                }
            }

            return clist;
        }

        /// <summary>
        /// Creates a value and stores it under the time. It is queued only if that time is not
        /// before the current clock.
        /// </summary>
        public Value Add(string time, ServerTimeStates? state, CloseTypes? type, Valids? valid, bool clearOrder, bool clearDeal)
        {
            var value = new Value() { ServerTimeState = state, CloseType = type, Valid = valid, IsClearInvalidOrder = clearOrder, IsClearDeal = clearDeal };
            // Drops any previous entry for this time from both collections first, so a reused time
            // never leaves a stale queued node.
            this.Delete(time);

            var now = DateTime.Now;
            var ntime = now.ToString("HH:mm:ss");
            // At 14:00:00, adding "13:00:00" stores the entry but does not queue it, so CheckTime
            // will not return it.
            if (ntime.CompareTo(time) <= 0)
            {
                lock (this.rundatas)
                {
                    var isAdd = false;
                    for (LinkedListNode<KeyValuePair<string, Value>> node = this.rundatas.First; node != null; node = node.Next)
                    {
                        var entry = node.Value;

                        // Inserts before the first queued time that is not earlier, keeping
                        // ascending order: "09:45:00" goes before "10:00:00".
                        if (entry.Key.CompareTo(time) >= 0)
                        {
                            value.Node = this.rundatas.AddBefore(node, new KeyValuePair<string, Value>(time, value));
                            isAdd = true;
                            break;
                        }
                    }

                    // No later time is queued, so the new entry goes at the end.
                    if (!isAdd)
                    {
                        value.Node = this.rundatas.AddLast(new KeyValuePair<string, Value>(time, value));
                    }
                }
            }

            lock (this.alldatas)
            {
                // Reusing a time replaces the stored value; any older queued node for that time
                // was already unlinked from the run list above.
                this.alldatas[time] = value;
            }

            return value;
        }

        /// <summary>
        /// Removes the entry for the time from the dictionary and, if it is still queued, from the
        /// run queue.
        /// </summary>
        public void Delete(string time)
        {
            Value value;
            lock (this.alldatas)
            {
                if (this.alldatas.TryGetValue(time, out value))
                    this.alldatas.Remove(time);
            }

            if (value != null && value.Node != null)
            {
                lock (this.rundatas)
                {
                    // A node already taken by CheckTime or dropped by Load's Clear no longer
                    // belongs to this list.
                    if (value.Node.List == this.rundatas)
                        this.rundatas.Remove(value.Node);
                }
            }
        }

        /// <summary>
        /// Runs the action under the dictionary lock; the action must not add or delete entries,
        /// since that changes the collection being enumerated.
        /// </summary>
        public void ForEachAll(Action<KeyValuePair<string, Value>> action)
        {
            lock (this.alldatas)
            {
                foreach (var entry in this.alldatas)
                {
                    action(entry);
                }
            }
        }

        /// <summary>
        /// Same rule as ForEachAll, applied to the run queue.
        /// </summary>
        public void ForEachRunning(Action<KeyValuePair<string, Value>> action)
        {
            lock (this.rundatas)
            {
                foreach (var entry in this.rundatas)
                {
                    action(entry);
                }
            }
        }

        /// <summary>
        /// Renames the file only when it exists and the target name is free; Name itself is left
        /// unchanged here.
        /// </summary>
        public void Swap(string name)
        {
            var newName = this.GetFileName(name);
            if (!File.Exists(newName) && File.Exists(this.GetFileName()))
            {
                File.Move(this.GetFileName(), newName);
            }
        }

        /// <summary>
        /// Builds the path under the strategy controls folder and creates the folder if it is
        /// missing, even when only reading.
        /// </summary>
        private string GetFileName(string name)
        {
            var fileName = UserConfig.HOME + @"Strategy\Controls\" + name;

            var dirInfo = new FileInfo(fileName).Directory;
            if (!dirInfo.Exists)
            {
                dirInfo.Create();
            }

            return fileName;
        }

        private string GetFileName()
        {
            return GetFileName(this.Name);
        }

        public void Save()
        {
            StringBuilder sb = new StringBuilder();

            lock (this.alldatas)
            {
                foreach (var entry in this.alldatas)
                {
                    // One line per entry: time, the three enums as integers or "-", then the two
                    // flags as 1 or 0, e.g. "09:30:00 1 - 2 0 1".
                    sb.Append(string.Format(@"{0} {1} {2} {3} {4} {5}
", entry.Key
    , entry.Value.ServerTimeState != null ? ((int)entry.Value.ServerTimeState.Value).ToString() : "-"
    , entry.Value.CloseType != null ? ((int)entry.Value.CloseType.Value).ToString() : "-"
    , entry.Value.Valid != null ? ((int)entry.Value.Valid.Value).ToString() : "-"
    , (entry.Value.IsClearInvalidOrder ? "1" : "0")
    , (entry.Value.IsClearDeal ? "1" : "0"
    )));
                }
            }

            File.WriteAllText(this.GetFileName(), sb.ToString());
        }

        /// <summary>
        /// Replaces both collections with the file's entries, re-adding each through Add so
        /// queueing follows the current clock.
        /// </summary>
        public void Load()
        {
            try
            {
                // A missing or unreadable file throws here, before anything is cleared, so the
                // current entries stay.
                string[] lines = File.ReadAllLines(this.GetFileName());
                lock (this.alldatas)
                {
                    this.alldatas.Clear();
                }
                lock (this.rundatas)
                {
                    this.rundatas.Clear();
                }

                foreach (var line in lines)
                {
                    var strs = line.Split(' ');
                    // Lines with fewer than four fields are skipped. A bad number aborts the rest
                    // of the file and keeps the entries added so far.
                    if (strs.Length >= 4)
                    {
                        ServerTimeStates? state = null;
                        CloseTypes? type = null;
                        Valids? valid = null;

                        bool clearOrder = false, clearDeal = false;

                        if (!string.Equals(strs[1], "-"))
                            state = (ServerTimeStates)int.Parse(strs[1]);
                        if (!string.Equals(strs[2], "-"))
                            type = (CloseTypes)int.Parse(strs[2]);
                        if (!string.Equals(strs[3], "-"))
                            valid = (Valids)int.Parse(strs[3]);

                        // Lines with only four or five fields load with both clear flags off.
                        if (strs.Length >= 6)
                        {
                            clearOrder = "1".Equals(strs[4]);
                            clearDeal = "1".Equals(strs[5]);
                        }

                        this.Add(strs[0], state, type, valid, clearOrder, clearDeal);
                    }
                }
            }
            catch
            {
            }
        }
    }
}
