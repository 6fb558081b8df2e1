/*
 * Holds group tactics in a dictionary guarded by one lock, keyed by exchange, tactic type and
 * reference id. Init replaces the whole set, and the indexers read single entries. Look runs a
 * caller's action while holding the same lock, so several reads inside it see one consistent set.
 */
using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Trade.Data
{
    class GroupTacticsCollections
    {
        private Dictionary<String, GroupTactics> keyMap;
        private Object locker = new Object();

        public GroupTacticsCollections()
        {
            keyMap = new Dictionary<String, GroupTactics>();
        }

        /// <summary>
        /// Builds the composite key with NUL separators and the type's integer value. Exchange-type
        /// entries ignore id, so for exchange "E" both Init and lookups produce "E\0&lt;type&gt;\0"
        /// whatever RefId holds, while other types append id.
        /// </summary>
        private String GetKey(String exchangeId, GroupPrivilegeType type, String id)
        {
            return type == GroupPrivilegeType.Exchange
                ? exchangeId + "\0" + (int)type + "\0"
                : exchangeId + "\0" + (int)type + "\0" + id;
        }

        public void Init(GroupTactics[] data)
        {
            lock (locker)
            {
                keyMap.Clear();
                foreach (GroupTactics gt in data)
                {
                    // Indexer assignment rather than Add means a later entry with the same key
                    // replaces the earlier one instead of throwing.
                    keyMap[GetKey(gt.ExchangeId, gt.Type, gt.RefId)] = gt;
                }
            }
        }

        public void Clear()
        {
            lock (locker)
            {
                keyMap.Clear();
            }
        }

        public GroupTactics this[String exchangeId, GroupPrivilegeType type, String id]
        {
            get
            {
                GroupTactics tactics;
                lock (locker)
                {
                    // A missing key leaves tactics null, and the indexer returns that null.
                    keyMap.TryGetValue(GetKey(exchangeId, type, id), out tactics);
                }
                return tactics;
            }
        }

        public GroupTactics this[String exchangeId]
        {
            get
            {
                GroupTactics tactics;
                lock (locker)
                {
                    // The nested indexer takes the same lock again; Monitor locks are re-entrant
                    // on one thread, so this does not block.
                    tactics = this[exchangeId, GroupPrivilegeType.Exchange, null];
                }
                return tactics;
            }
        }

        internal int Count
        {
            get { return keyMap.Count; }
        }

        internal void Look(Action<GroupTacticsCollections> action)
        {
            lock (locker)
            {
                action(this);
            }
        }
    }
}
