/*
 * Sends scheduled SMS reports for one pair of contracts, an active leg and a passive leg, from a
 * check box that gates the sending. SetContract names and loads the settings collection, and
 * OnActived then starts a repeating 5-second timer over the data source. On each tick, while the
 * box is checked, the settings collection is asked which entries are due at the current clock
 * time. For each due entry, the handler builds one message from fund and/or position sections and
 * sends it to that entry's mobiles. InActived detaches the handler and closes the timer; the
 * context menu opens the settings dialog over the same collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Timers;
using System.Windows.Forms;

using JALRITIA.DORVITEC.Trade;
using JALRITIA.DORVITEC.Trade.Controls;
using JALRITIA.DORVITEC.Trade.Data;

namespace EvvoVo.Trading.Strategy
{
    public class SMSControl : CheckBox
    {
        /// <summary>
        /// SMS settings for the current contract pair; its Name is the pair key, Load fills it, and
        /// Check returns the entries due at a given time.
        /// </summary>
        private SMSCollections datas;
        private System.Timers.Timer timer;
        IDatas idatas;
        /// <summary>
        /// Exchange and contract ids set by SetContract; they form the settings key and select the
        /// two position records read by the timer.
        /// </summary>
        string activeExchangeId;
        string activeContractId;
        string passiveExchangeId;
        string passiveContractId;
        string clientId;
        private IContainer components;

        public SMSControl()
            : base()
        {
            this.datas = new SMSCollections();
            this.InitializeComponent();
            this.Text = "发送短信";
        }

        /// <summary>
        /// Needs a MemberInfo with at least one client id, because the first one is used for every
        /// position lookup. Each call builds and starts a new auto-resetting timer with a 5000 ms
        /// interval.
        /// </summary>
        public void OnActived(IDatas idatas)
        {
            this.idatas = idatas;
            this.clientId = this.idatas.MemberInfo.ClientIds[0];
            this.timer = new System.Timers.Timer
            {
                Interval = 5000,
                AutoReset = true
            };
            this.timer.Elapsed += this.OnTimer_Elapsed;
            this.timer.Start();
        }

        public void Swap()
        {
            // Passes the pair key with its halves exchanged, so "A_a-P_p" (active first) becomes
            // "P_p-A_a".
            this.datas.Swap(string.Format("{0}_{1}-{2}_{3}",
                this.passiveExchangeId, this.passiveContractId, this.activeExchangeId, this.activeContractId));
        }

        public void SetContract(string activeExchangeId, string activeContractId, string passiveExchangeId, string passiveContractId)
        {
            this.activeExchangeId = activeExchangeId;
            this.activeContractId = activeContractId;
            this.passiveExchangeId = passiveExchangeId;
            this.passiveContractId = passiveContractId;
            // The key is "exchange_contract-exchange_contract", active leg first; Load runs only
            // after the name is set.
            this.datas.Name = string.Format("{0}_{1}-{2}_{3}",
                this.activeExchangeId, this.activeContractId, this.passiveExchangeId, this.passiveContractId);
            this.datas.Load();
        }

        public void InActived()
        {
            // Needs OnActived to have run first, since the timer is created only there.
            this.timer.Elapsed -= this.OnTimer_Elapsed;
            this.timer.Close();
        }

        public string SMSName
        {
            get { return this.datas.Name; }
        }

        public List<string> ErrorMobiles
        {
            get { return this.datas.ErrorMobile; }
        }

        private void OnSMSControlMenuClick(object sender, EventArgs e)
        {
            // The dialog gets the same collection the timer reads, and ShowDialog blocks until it
            // closes.
            SMSForm form = new SMSForm(this.datas);
            form.ShowDialog(this);
        }

        /// <summary>
        /// Copy of Checked, refreshed on every CheckedChanged; the Elapsed handler reads this copy
        /// instead of the control property.
        /// </summary>
        private bool ischecked;
        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            this.ischecked = (base.Checked);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ContextMenuStrip menus = new System.Windows.Forms.ContextMenuStrip(this.components);
            System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            menus.SuspendLayout();
            this.SuspendLayout();
            // 
            // menus
            // 
            menus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripMenuItem1});
            menus.Name = "menus";
            menus.Size = new System.Drawing.Size(125, 26);
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new System.Drawing.Size(124, 22);
            toolStripMenuItem1.Text = "短信设置";
            toolStripMenuItem1.Click += new EventHandler(OnSMSControlMenuClick);
            this.ContextMenuStrip = menus;
            menus.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void OnTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (!ischecked)
            {
                return;
            }
            // The time is passed as a 24-hour string such as "09:30:05"; each returned entry
            // carries its DoingTypes and target mobiles.
            var times = this.datas.Check(DateTime.Now.ToString("HH:mm:ss"));
            bool isout = false;
            foreach (var time in times)
            {
                // The account callback is created at most once per entry and reused if SendFund
                // appears again, so repeats append to the same builder.
                Action<ICollection<AccountInfo>> fn = null;
                StringBuilder sb = new StringBuilder();
                foreach (DoingType doingType in time.DoingTypes)
                {
                    switch (doingType)
                    {
                        case DoingType.SendFund:
                            sb.Append("【资金】\r\n");
                            // The callback appends one block per AccountInfo it receives, looking
                            // up the currency name through the concrete Datas type.
                            this.idatas.AccountItems.Look(fn ?? (fn = n =>
                            {
                                foreach (AccountInfo info in n)
                                {
                                    // Own funds are TotalFundStatic minus AdjustFund; net income
                                    // is CnyBalance minus TradePoundage.
                                    sb.Append(string.Format("〖{0}〗\r\n可用资金：{1}\r\n自有资金：{2}\r\n手续费：{3}\r\n净收益：{4}\r\n", 
                                        (idatas as Datas).CurrencyItems[info.CurId].CurName,
                                        info.AvlbFund.AsMoney(),
                                        (info.TotalFundStatic-info.AdjustFund).AsMoney(),
                                        info.TradePoundage.AsMoney(),
                                        (info.CnyBalance-info.TradePoundage).AsMoney()));
                                }
                            }));
                            break;

                        case DoingType.SendPosition:
                            sb.Append(string.Format("【持仓{0}-{1}】\r\n", this.activeContractId, this.passiveContractId));
                            // Tracks whether any position line was written, so an empty position
                            // section still gets a "-" line.
                            isout = false;

                            // A missing position record leaves its four values at zero, which
                            // turns off every branch that depends on it.
                            var pa = this.idatas.PositionItems[this.clientId, activeExchangeId, activeContractId];
                            var pp = this.idatas.PositionItems[this.clientId, passiveExchangeId, passiveContractId];

                            long bac = 0;
                            long bav = 0;
                            long sac = 0;
                            long sav = 0;

                            long bpc = 0;
                            long bpv = 0;
                            long spc = 0;
                            long spv = 0;


                            if (pa != null)
                            {
                                bac = pa.BuyTotalQtt;
                                bav = pa.BuyTotalCost;
                                sac = pa.SellTotalQttDpst;
                                sav = pa.SellTotalCostDpst;
                            }
                            if (pp != null)
                            {
                                bpc = pp.BuyTotalQtt;
                                bpv = pp.BuyTotalCost;
                                spc = pp.SellTotalQttDpst;
                                spv = pp.SellTotalCostDpst;
                            }

                            //买报价持仓
                            if (bac > 0 && spc > 0)
                            {
                                // A buy spread pairs active buys with passive sells and is as
                                // large as the smaller side. The spread is the average active buy
                                // cost minus the average passive sell cost. For example, bav=5000,
                                // bac=5, spv=2970, spc=3 gives size 3 and spread 1000-990=10. Both
                                // counts are positive here, so the divisions are defined.
                                isout = true;
                                sb.Append(string.Format("买价差持仓：{0}\r\n", Math.Min(bac, spc)));
                                //持仓价差：活跃合约平均价 - 被动合约平均价
                                sb.Append(string.Format("持仓价差：{0}\r\n", StrategyUtils.AsMoney(
                                    ((double)bav / bac) - ((double)spv / spc), 4)));
                            }

                            //卖报价持仓
                            if (sac > 0 && bpc > 0)
                            {
                                // Mirror of the buy spread: active sells paired with passive buys.
                                isout = true;
                                sb.Append(string.Format("卖价差持仓：{0}\r\n", Math.Min(sac, bpc)));
                                //持仓价差：活跃合约平均价 - 被动合约平均价
                                sb.Append(string.Format("持仓价差：{0}\r\n", StrategyUtils.AsMoney(
                                    ((double)sav / sac) - ((double)bpv / bpc),4)));
                            }

                            //净持买仓
                            if (bac > spc)
                            {
                                // Any unmatched active buys are reported as a net long on the
                                // active contract, with the average active buy cost; with bac=5
                                // and spc=3 this is 2. Equal counts produce no line.
                                isout = true;
                                sb.Append(string.Format("{0}净持买仓：{1}[{2}]\r\n", activeContractId,
                                    (bac - spc), StrategyUtils.AsMoney(((double)bav / bac), 3)));
                            }
                            else if (bac < spc)
                            {
                                // Unmatched passive sells are reported as a net short on the
                                // passive contract, with the average passive sell cost.
                                isout = true;
                                sb.Append(string.Format("{0}净持卖仓：{1}[{2}]\r\n", passiveContractId,
                                    (spc - bac), StrategyUtils.AsMoney(((double)spv / spc), 3)));
                            }

                            //净持卖仓
                            if (sac > bpc)
                            {
                                // Same matching for the sell spread: an excess of active sells is
                                // a net short on the active contract.
                                isout = true;
                                sb.Append(string.Format("{0}净持卖仓：{1}[{2}]\r\n", activeContractId,
                                    (sac - bpc), StrategyUtils.AsMoney(((double)sav / sac), 3)));
                            }
                            else if (sac < bpc)
                            {
                                // An excess of passive buys is a net long on the passive contract.
                                isout = true;
                                sb.Append(string.Format("{0}净持买仓：{1}[{2}]\r\n", passiveContractId,
                                    (bpc - sac), StrategyUtils.AsMoney(((double)bpv / bpc), 3)));
                            }

                            if (!isout)
                            {
                                sb.Append(string.Format("-\r\n"));
                            }
                            break;
                    }
                }
                if (sb.Length > 0)
                {
                    // The member id heads the message; it is added only when some section was
                    // written, so entries with no handled DoingType send nothing.
                    sb.Insert(0, this.idatas.MemberInfo.MemberId + "\r\n");
                    // One message per due entry, sent to all of that entry's mobiles.
                    SMS.SendAsync<object>(null, null, sb.ToString(), time.Mobiles);
                }
            }
        }
    }
}
