/*
 * Holds permission policies looked up by an id and a privilege type. infos maps a combined key to
 * its policy, and keyIndex lists every key stored for each id, so Init can drop all of an id's old
 * entries before adding the new ones. All three operations take the same private lock object.
 */
using System;
using System.Collections.Generic;
using JALRITIA.DORVITEC.Trade.Protocol;

namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 权限策略信息集合
    /// </summary>
    class PrivilegePolicyCollections
    {
        private Dictionary<String, PrivilegePolicy> infos;
        private Dictionary<Int64, List<String>> keyIndex;

        public PrivilegePolicyCollections()
        {
            infos = new Dictionary<string, PrivilegePolicy>();
            keyIndex = new Dictionary<long, List<string>>();
        }

        /// <summary>
        /// Joins the id and the numeric type value with a NUL character, e.g. id 42 with a type
        /// whose value is 3 gives "42\03"; the separator keeps id 4 with type 23 ("4\023") apart
        /// from id 42 with type 3.
        /// </summary>
        private String GetKey(Int64 id, PrivilegeType type)
        {
            return String.Format("{0}\0{1}", id, (int)type);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="data"></param>
        public void Init(PrivilegePolicy[] data)
        {
            lock (locker)
            {
                List<String> removeKeys = new List<string>();
                List<Int64> removeIds = new List<Int64>();
                List<String> keys;
                // Ids present in the new data replace everything held for them: their keys are
                // gathered first and removed afterwards, so a type missing from the update does
                // not linger. Ids not in data are kept as they are.
                foreach (PrivilegePolicy info in data)
                {
                    if (keyIndex.TryGetValue(info.Id, out keys))
                    {
                        removeKeys.AddRange(keys);
                        removeIds.Add(info.Id);
                    }
                }

                if (removeKeys.Count > 0)
                {
                    foreach (String key in removeKeys)
                    {
                        infos.Remove(key);
                    }
                    foreach (Int64 id in removeIds)
                    {
                        keyIndex.Remove(id);
                    }
                }

                foreach (PrivilegePolicy info in data)
                {
                    if (!keyIndex.TryGetValue(info.Id, out keys))
                    {
                        keys = new List<string>();
                        keyIndex[info.Id] = keys;
                    }

                    // Within one data array, a repeated id and type overwrites the earlier policy.
                    String key = GetKey(info.Id, info.Type);
                    keys.Add(key);
                    infos[key] = info;
                }
            }
        }

        /// <summary>
        /// 清空
        /// </summary>
        public void Clear()
        {
            lock (locker)
            {
                infos.Clear();
                keyIndex.Clear();
            }
        }

        object locker = new object();
        /// <summary>
        /// 取值
        /// </summary>
        /// <param name="id"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public PrivilegePolicy this[Int64 id, PrivilegeType type]
        {
            get
            {
                lock (locker)
                {
                    PrivilegePolicy ret;
                    infos.TryGetValue(GetKey(id, type), out ret);

                    return ret;
                }
            }
        }
    }
}
