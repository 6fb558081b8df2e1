using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 商品集合, keyed by goods id.
    /// </summary>
    public class GoodsInfoCollections
    {
        private Dictionary<string, GoodsInfo> goodsMap = new Dictionary<string, GoodsInfo>();

        internal void Init(GoodsInfo[] infos)
        {
            lock (goodsMap)
            {
                foreach (GoodsInfo info in infos)
                {
                    goodsMap[info.GoodsId] = info;
                }
            }
        }

        internal void Clear()
        {
            lock (goodsMap)
            {
                goodsMap.Clear();
            }
        }

        public void Look(Action<ICollection<GoodsInfo>> action)
        {
            lock (goodsMap)
            {
                action(goodsMap.Values);
            }
        }

        public GoodsInfo this[string goodsId]
        {
            get
            {
                GoodsInfo ret;
                lock (goodsMap)
                {
                    goodsMap.TryGetValue(goodsId ?? string.Empty, out ret);
                }
                return ret;
            }
        }
    }
}
