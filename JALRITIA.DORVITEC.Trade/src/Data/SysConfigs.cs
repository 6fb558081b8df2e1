using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 系统配置（67）: key/value settings.
    /// </summary>
    public class SysConfigs
    {
        /// <summary>
        /// Prefix of the balance settings; the most specific of
        /// BALANCE_CONFIG_{exchange}_{contract}, BALANCE_CONFIG_{exchange}_{goods},
        /// BALANCE_CONFIG_{exchange} and BALANCE_CONFIG applies.
        /// </summary>
        public const string BALANCE_CONFIG = "BALANCE_CONFIG";

        private Dictionary<string, string> configs = new Dictionary<string, string>();

        internal void Init(Dictionary<string, string> infos)
        {
            lock (configs)
            {
                foreach (var info in infos)
                {
                    configs[info.Key] = info.Value;
                }
            }
        }

        internal void Clear()
        {
            lock (configs)
            {
                configs.Clear();
            }
        }

        public string this[string key]
        {
            get
            {
                string ret;
                lock (configs)
                {
                    configs.TryGetValue(key ?? string.Empty, out ret);
                }
                return ret;
            }
        }

        /// <summary>
        /// 合约的盈亏算法配置, or null when none is set.
        /// </summary>
        public string BalanceConfig(string exchangeId, string goodsId, string contractId)
        {
            return this[BALANCE_CONFIG + "_" + exchangeId + "_" + contractId]
                ?? this[BALANCE_CONFIG + "_" + exchangeId + "_" + goodsId]
                ?? this[BALANCE_CONFIG + "_" + exchangeId]
                ?? this[BALANCE_CONFIG];
        }
    }
}
