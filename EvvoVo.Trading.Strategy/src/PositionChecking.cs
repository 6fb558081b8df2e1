/*
 * Every two seconds, the timer sums position figures for the configured contracts under the first
 * client id. It builds a text report of unfilled close orders and of any net buy/sell imbalance.
 * Once the report has been non-empty on three consecutive checks, it is sent by SMS to the mobile
 * list, unless it equals the last report sent. Start runs the timer only after CanRun, Datas,
 * Mobiles and Contracts are all set, and Stop pauses it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Timers;
using JALRITIA.DORVITEC.Trade;

namespace EvvoVo.Trading.Strategy
{
    /// <summary>
    /// 持仓检查
    /// </summary>
    internal class PositionChecking
    {
        private Timer timer;
        private string clientId;
        private bool started;
        private int count;
        private StringBuilder lastSend;

        public IDatas Datas { get; set; }

        /// <summary>
        /// 合约
        /// </summary>
        public LinkedList<KeyValuePair<string, string>> Contracts { get; private set; }

        /// <summary>
        /// 是否可以运行
        /// </summary>
        public bool CanRun {get;set;}

        public PositionChecking()
        {
            CanRun = false;
            Contracts = new LinkedList<KeyValuePair<string, string>>();
            timer = new Timer { AutoReset = true, Interval = 2000 };
            timer.Elapsed += OnElapsed;
        }

        /// <summary>
        /// 启动持仓检查
        /// </summary>
        public void Start()
        {
            lock (this)
            {
                // Starting twice is ignored through the started flag, and the lock keeps Start and
                // Stop from interleaving.
                if (CanRun && !started && (Mobiles != null && Mobiles.Count > 0 && Datas != null && Contracts.Count > 0))
                {
                    // The client id is captured once here, so a later change to the member's
                    // client ids takes effect only after Stop and Start.
                    clientId = Datas.MemberInfo.ClientIds[0];
                    timer.Start();
                    started = true;
                }
            }
        }

        public void Stop()
        {
            lock (this)
            {
                if (started)
                {
                    timer.Stop();
                    started = false;
                }
            }
        }

        public void Close()
        {
            timer.Close();
        }

        /// <summary>
        /// 获取或设置手机号码列表
        /// </summary>
        public List<string> Mobiles { get; set; }

        /// <summary>
        /// 持仓查询
        /// </summary>
        private void OnElapsed(object sender, ElapsedEventArgs e)
        {
            var builder = new StringBuilder();
            long totalBuyCost = 0, totalBuyQtt = 0, totalSellCost = 0, totalSellQtt = 0;
            Position position;
            foreach (var item in Contracts)
            {
                position = Datas.PositionItems[clientId, item.Key, item.Value];
                totalBuyCost += position.BuyTotalCost;
                totalBuyQtt += position.BuyTotalQtt;
                totalSellCost += position.SellTotalCostDpst;
                totalSellQtt += position.SellTotalQttDpst;
                // Total minus available quantity counts lots already tied up by pending close
                // orders, for example 5 total and 3 available reports 2 lots.
                if (position.BuyTotalQtt != position.BuyAvlbQtt)
                {
                    builder.Append(string.Format("{0}有{1}手{2}平报单已挂单未成交。\r\n", position.ContractId, position.BuyTotalQtt - position.BuyAvlbQtt, "买"));
                }
                if (position.SellTotalQttDpst != position.SellAvlbQttDpst)
                {
                    builder.Append(string.Format("{0}有{1}手{2}平报单已挂单未成交。\r\n", position.ContractId, position.SellTotalQttDpst - position.SellAvlbQttDpst, "卖"));
                }
            }

            if (totalBuyQtt != totalSellQtt)
            {
                // The average price uses the larger side, so its divisor is never zero: buying 5
                // lots for 5000 against 3 sold reports buy side 2 lots at 1000.
                builder.Append(string.Format("持仓不平，{0}仓：{1}手 均价：{2}\r\n", totalBuyQtt > totalSellQtt ? "买" : "卖", System.Math.Abs(totalBuyQtt - totalSellQtt), totalBuyQtt > totalSellQtt ? StrategyUtils.AsMoney(1D * totalBuyCost / totalBuyQtt, 3) : StrategyUtils.AsMoney(1D * totalSellCost / totalSellQtt, 3)));
            }
            if (builder.Length > 0)
            {
                builder.Insert(0, Datas.MemberInfo.MemberId + "\r\n");
                // count tracks consecutive non-empty checks, and any clean check resets it.
                count++;
            }
            else
            {
                count = 0;
            }
            string[] mobiles;
            lock (Mobiles)
            {
                mobiles = Mobiles.ToArray();
            }
            if (mobiles.Length > 0 && count >= 3 && !builder.Equals(lastSend))
            {
                // Resetting count means a later, different report also needs three more
                // consecutive checks before it is sent.
                count = 0;
                SMS.SendAsync<object>(null, null, builder.ToString(), Mobiles.ToArray());
                lastSend = builder;
            }
        }
    }
}
