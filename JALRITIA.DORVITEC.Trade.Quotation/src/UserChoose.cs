/*
 * Keeps a set of chosen exchange and contract pairs and persists it to a text file beside the
 * application. The constructor creates the data directory and loads existing keys, and Dispose
 * writes the current keys back, one per line. The dictionary's values are always null, so it works
 * as a set. Every member that touches it takes the dictionary's lock.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace JALRITIA.DORVITEC.Trade.Quotation
{
    class UserChoose : IDisposable
    {
        const string FILE_NAME = @"data/quotations/choose";

        private string fullName;
        private Dictionary<string, object> dic = new Dictionary<string, object>();
        public UserChoose()
        {
            var file = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + FILE_NAME);
            if (!file.Directory.Exists)
            {
                file.Directory.Create();
            }

            this.fullName = file.FullName;
            if (file.Exists)
            {
                var contractIdList = File.ReadAllLines(this.fullName);
                foreach (var id in contractIdList)
                {
                    // Blank lines are skipped, so an empty line in the file never becomes a key.
                    if (id.Length > 0)
                    {
                        this.dic[id] = null;
                    }
                }
            }
        }

        private void Save()
        {
            lock (this.dic)
            {
                // The keys are copied into an array under the lock, so the file matches a single
                // state of the set.
                var keys = new string[this.dic.Count];
                this.dic.Keys.CopyTo(keys, 0);
                File.WriteAllLines(this.fullName, keys);
            }
        }

        public void Dispose()
        {
            this.Save();
        }

        public static string Key(string exchangeId, string contractId)
        {
            // For example, Key("A", "B") gives "A\0B". The '\0' separator keeps ("AB", "C") and
            // ("A", "BC") as different keys.
            return exchangeId + '\0' + contractId;
        }

        public void AddIfNotExsit(string exchangeId, string contractId)
        {
            var key = Key(exchangeId, contractId);
            lock (this.dic)
            {
                this.dic[key] = null;
            }
        }

        public void Remove(string exchangeId, string contractId)
        {
            var key = Key(exchangeId, contractId);
            lock (this.dic)
            {
                this.dic.Remove(key);
            }
        }

        public bool Contains(string exchangeId, string contractId)
        {
            var key = Key(exchangeId, contractId);
            lock (this.dic)
            {
                return this.dic.ContainsKey(key);
            }
        }

        /// <summary>参数是 exchangeId+'\0'+contractId</summary>
        public void ForEach(Action<string> action)
        {
            lock (this.dic)
            {
                foreach (var id in this.dic.Keys)
                {
                    // The action runs while the lock is held. It must not add or remove entries,
                    // because changing the dictionary while its keys are enumerated throws.
                    action(id);
                }
            }
        }
    }
}
