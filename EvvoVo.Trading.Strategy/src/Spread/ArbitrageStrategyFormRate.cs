/*
 * Runs a two-contract spread arbitrage window. Quote changes from the strategy control are matched
 * against the strategies in sinfos, and when running, orders are placed on each strategy's active
 * contract; deals that sinfos flags are followed by an order on the passive contract in the
 * opposite direction. sinfos holds the strategy state and is fed every order, failure, cancel and
 * deal event that OnShown subscribes and OnClosed unsubscribes. A locked dictionary of pending
 * orders blocks new triggers until every pending order has fully dealt, failed or been cancelled.
 * Log lines, the run spinner and server-time commands are marshalled to the UI thread with
 * BeginInvoke.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;

using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Trade;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.DORVITEC.Trade.Controls;
using JALRITIA.Utils;

namespace EvvoVo.Trading.Strategy.Spread
{
    /// <summary>
    /// 套利
    /// </summary>
    public partial class ArbitrageStrategyFormRate : JALRITIA.DORVITEC.Controls.Form
    {
        /// <summary>
        /// Strategy state shared by the spread, order, cancel and deal handlers; each handler
        /// reports its event here and acts on what it returns.
        /// </summary>
        private StrategyInfoCollections sinfos;
        private ISender sender;
        private IDatas datas;
        private ControlEvents events;
        private System.Windows.Forms.Form mainForm;
        private License license;
        private string clientId;

        /// <summary>
        /// Set by the strategy control's start button; while false, triggers are only logged and no
        /// orders are sent.
        /// </summary>
        private bool runOrder = false;
        private SystemMenuCollections systemMenus;

        /// <summary>
        /// Pair name in the form "A÷B", built from the two selected contract ids and reversed by
        /// OnSwap.
        /// </summary>
        private string nameText;

        /// <summary>
        /// These flags choose which kinds of event are written to the run log; the constructor sets
        /// them all to true.
        /// </summary>
        private bool showTrigger;
        private bool showActiveOrder;
        private bool showPassiveOrder;
        private bool showActiveDeal;
        private bool showPassiveDeal;
        private bool showPassiveCloseDeal;
        /// <summary>
        /// Ticks every 100 ms once OnShown starts it, driving the spinner after the run label.
        /// </summary>
        private System.Timers.Timer stateBarTimer;
        private string printDateTimeFormat = "HH:mm:ss.fff";

        public ArbitrageStrategyFormRate(ISender sender, IDatas datas, ControlEvents events, System.Windows.Forms.Form mainForm, License license)
        {
            // Controls must exist before the title, icon and colours below are assigned to them.
            InitializeComponent();

            showTrigger = showActiveOrder = showPassiveOrder = showActiveDeal = showPassiveDeal = showPassiveCloseDeal = true;
            
            this.Text = "套利分析";
            this.sender = sender;
            this.datas = datas;
            this.events = events;
            this.mainForm = mainForm;
            this.license = license;

            // Created empty here; the strategy control receives it in OnShown through OnActived.
            this.sinfos = new StrategyInfoCollections();

            // Adds a separator and a "关于" entry to the window's system menu; OnLoad installs them
            // and WndProc routes messages for them.
            this.systemMenus = new SystemMenuCollections();
            this.systemMenus.AddSeparator();
            this.systemMenus.Add("关于", this.OnAbout);

            this.Padding = new System.Windows.Forms.Padding(2);
            this.ShowIcon = true;
            // mainForm must be a JALRITIA.DORVITEC.Controls.Form; the as-casts here are dereferenced
            // without a check.
            this.Icon = (mainForm as JALRITIA.DORVITEC.Controls.Form).Icon;
            ((System.Windows.Forms.Form)this).Icon = mainForm.Icon;
            this.TopWindowBackgroundImage = (mainForm as JALRITIA.DORVITEC.Controls.Form).TopWindowBackgroundImage;
            this.TopWindowBackgroundImageLayout = (mainForm as JALRITIA.DORVITEC.Controls.Form).TopWindowBackgroundImageLayout;

            System.Windows.Forms.Control formBackGroundControl = mainForm as JALRITIA.DORVITEC.Controls.Form;
            this.BackColor = formBackGroundControl.BackColor;
            this.BackgroundImage = formBackGroundControl.BackgroundImage;
            this.BackgroundImageLayout = formBackGroundControl.BackgroundImageLayout;

            // Not started here; OnShown attaches the Elapsed handler and starts it.
            stateBarTimer = new System.Timers.Timer(100d) { AutoReset = true };
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after base loading, so the window handle exists when the system menu entries
            // are added.
            Win32.InitSystemMenu(this, this.systemMenus);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // Every message goes through base handling first, then is handed with systemMenus to
            // Win32.OnWndProc, the counterpart of InitSystemMenu in OnLoad.
            Win32.OnWndProc(this.systemMenus, ref m);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The first client id of the member is used for every order and cancel this window
            // sends.
            this.clientId = datas.MemberInfo.ClientIds[0];
            // Passes sinfos, datas and the main window as a quotation buffer to the strategy
            // control.
            this.strategyControl.OnActived(this.sinfos, this.datas, this.mainForm as IQuotationBuffer);
            this.datas.AccountItems.AccountChanged += this.OnAccountChanged;
            // Seeds the account display and available fund for the current exchange before any
            // AccountChanged event arrives.
            AccountInfo accountInfo = this.datas.AccountItems[this.datas.LocalExchange.CurId];
            this.accountInfoControl.AccountInfo = accountInfo;
            this.strategyControl.OnAvlbFundChanged(accountInfo.AvlbFund);
            // Subscriptions are made on show and removed one for one in OnClosed, so a closed
            // window stops receiving order and deal events.
            this.datas.OrderItems.Ordered += this.OnOrdered;
            this.datas.OrderItems.OrderFailed += this.OnOrderFailed;
            this.datas.OrderItems.OrderCancelBulletin += this.OnOrderCancelBulletin;
            this.datas.DealItems.Dealed += this.OnDealed;

            this.strategyControl.ContractSelected += OnContractSelected;
            this.strategyControl.Swap += this.OnSwap;
            this.serverTimeLabel.OnShown();

            // The timer's Elapsed event runs on a thread-pool thread, which is why its handler
            // updates the label through BeginInvoke.
            stateBarTimer.Elapsed += stateBarTimer_Elapsed;
            stateBarTimer.Start();
        }

        protected override void OnClosed(EventArgs e)
        {
            this.serverTimeLabel.OnClosed();
            // Detaches everything attached in OnShown and stops the timer before base closing.
            this.strategyControl.InActived();
            this.datas.OrderItems.Ordered -= this.OnOrdered;
            this.datas.OrderItems.OrderFailed -= this.OnOrderFailed;
            this.datas.OrderItems.OrderCancelBulletin -= this.OnOrderCancelBulletin;
            this.datas.DealItems.Dealed -= this.OnDealed;
            this.strategyControl.ContractSelected -= OnContractSelected;
            this.strategyControl.Swap -= this.OnSwap;
            this.datas.AccountItems.AccountChanged -= this.OnAccountChanged;
            stateBarTimer.Elapsed -= stateBarTimer_Elapsed;
            stateBarTimer.Stop();
            base.OnClosed(e);
        }

        private void OnAccountChanged(object sender, DataEventArgs<AccountInfo> e)
        {
            this.accountInfoControl.AccountInfo = e.Data;
            // lastAccountInfo is not set in OnShown, so the first change always pushes the fund;
            // later changes push only when AvlbFund differs. Example: fund 1000 then 1000 again
            // pushes once.
            if ((lastAccountInfo == null) || (lastAccountInfo.AvlbFund != e.Data.AvlbFund))
            {
                this.strategyControl.OnAvlbFundChanged((lastAccountInfo = e.Data).AvlbFund);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
            {
                // Escape closes the window, which runs OnClosed and its unsubscriptions.
                this.Close();
            }
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Clear entry of the log's context menu.
            this.runlogTextBox.Clear();
        }

        private void OnSwap()
        {
            // Needs nameText set by OnContractSelected; for example "A÷B" is split into A and B
            // and sent to the label as "B÷A".
            string[] names = nameText.Split('÷');
            this.serverTimeLabel.Swap(names[1] + "÷" + names[0]);
        }

        private void OnContractSelected(ContractInfo[] infos)
        {
            // Only the first two contracts are used, as active ÷ passive, and the title and
            // server-time label both show that pair.
            this.Text = "套利分析 " + (this.nameText = infos[0].ContractId + "÷" + infos[1].ContractId);
            this.serverTimeLabel.SetNameText(nameText);
            this.serverTimeLabel.Load();
        }

        /// <summary>
        /// Pending orders with their remaining quantity. A key is the order's sequence until
        /// OnOrdered rekeys it to the exchange order id. Every access holds this dictionary's lock,
        /// and a non-empty dictionary stops strategyControl_SpreadChanged from triggering.
        /// </summary>
        private Dictionary<string, long> orders = new Dictionary<string, long>();
        private void WaitOrderIn(string seq, long leftQtt)
        {
            lock (orders)
            {
                this.orders[seq] = leftQtt;
                // The count is read under the lock and passed in, so the label shows the size at
                // the moment of the change; zero is shown as empty text.
                needWaitCount.BeginInvoke(new Action<int>(i => { needWaitCount.Text = i == 0 ? string.Empty : i.ToString(); }), this.orders.Count);                
            }
        }

        /// <summary>
        /// Subtracts each deal from the remaining quantity and drops the order only when it reaches
        /// exactly zero. Example: 5 left, deal 2 leaves 3; a later deal of 3 removes it and
        /// refreshes the count.
        /// </summary>
        private void WaitOrderDealed(string orderId, long dealQtt)
        {
            long leftQtt;
            lock (orders)
            {
                if (this.orders.TryGetValue(orderId, out leftQtt))
                {
                    leftQtt -= dealQtt;
                    if (leftQtt == 0)
                    {
                        this.orders.Remove(orderId);
                        needWaitCount.BeginInvoke(new Action<int>(i => { needWaitCount.Text = i == 0 ? string.Empty : i.ToString(); }), this.orders.Count);
                    }
                    else { this.orders[orderId] = leftQtt; }
                }
            }
        }

        /// <summary>
        /// Removes an order whose submission failed, keyed by its sequence, and refreshes the
        /// pending count.
        /// </summary>
        private void WaitOrderFailed(string seq)
        {
            lock (orders)
            {
                this.orders.Remove(seq);
                needWaitCount.BeginInvoke(new Action<int>(i => { needWaitCount.Text = i == 0 ? string.Empty : i.ToString(); }), this.orders.Count);                                
            }
        }
        /// <summary>
        /// Moves the pending quantity from the sequence key to the order id, so later deal and
        /// cancel events, which carry the order id, find it; the count is unchanged, so the label
        /// is not refreshed.
        /// </summary>
        private void WaitOrderOrdered(string seq, string orderId)
        {
            long leftQtt;
            lock (orders)
            {
                if (this.orders.TryGetValue(seq, out leftQtt))
                {
                    this.orders.Remove(seq);
                    this.orders[orderId] = leftQtt;
                }
            }
        }

        /// <summary>
        /// Removes a cancelled order by order id, dropping any quantity it still had pending.
        /// </summary>
        private void WaitOrderCanceled(string orderId)
        {
            lock (orders)
            {
                this.orders.Remove(orderId);
                needWaitCount.BeginInvoke(new Action<int>(i => { needWaitCount.Text = i == 0 ? string.Empty : i.ToString(); }), this.orders.Count);
            }
        }

        private void strategyControl_SpreadChanged(long activeRateQty, long passiveRateQty, long buySpread, long buyQtt, bool buyHandicapChanged, long sellSpread, long sellQtt, bool sellHandicapChanged, long activeBuy1Price, long activeBuy2Price, long activeSell1Price, long activeSell2Price, long passiveBuyPrice, long passiveSellPrice, long passiveBuy21Price, long passiveBuy21MinQtt, long passiveSell21Price, long passiveSell21MinQtt)
        {
            // No strategy is evaluated while any order is still pending.
            lock (orders) { if (orders.Count > 0) { return; } }
            // A side with zero quantity at the quote is passed as null, so sinfos gets no spread
            // for that side.
            List<StrategyInfo> tmp = sinfos.OnSpreadChanged(buyQtt == 0 ? null : (long?)buySpread, sellQtt == 0 ? null : (long?)sellSpread);
            foreach (var info in tmp)
            {
                if (info.IsBuySpread)
                {
                    // A strategy acts only when the quote for its own side changed in this update.
                    if (!buyHandicapChanged) { continue; }
                }
                else
                {
                    if (!sellHandicapChanged) { continue; }
                }
                long activeQtt;
                if (info.IsBuySpread)
                {
                    activeQtt = buyQtt;
                }
                else
                {
                    activeQtt = sellQtt;
                }
                if (activeQtt > 0)
                {
                    if (showTrigger)
                    {
                        // The log shows the smaller of the strategy's available quantity and the
                        // quote quantity as the tradable amount.
                        long tmpQtt = Math.Min(info.CanDoQtt, activeQtt);
                        PrintLog(string.Format("触发策略:\"{0}\", 触发价差{1}, 策略可套利量{2}，触发数量{3}", info.ToString(), (info.IsBuySpread ? buySpread : sellSpread).AsMoney(), tmpQtt, activeQtt));
                    }
                    if (this.runOrder)
                    {
                        // Quantity is converted to active-leg lots by integer division: 10 at a
                        // ratio of 2 gives 5, while 7 gives 3. The price is taken across the book,
                        // the first sell level when buying and the first buy level when selling,
                        // and CanDoQtt scaled the same way is passed as a limit. The callback
                        // records each order in sinfos and the pending dictionary.
                        long qtt = activeQtt / passiveRateQty;
                        OrderTypes orderType = info.IsCloseOnly ? OrderTypes.PassiveClose : OrderTypes.Passive;
                        OrderUtils.Order(orderType, this.sender, this.datas, clientId, this.datas.ContractItems[info.ActiveExchangeId, info.ActiveContractId],
                            info.IsBuyDirection, info.IsBuyDirection ? activeSell1Price : activeBuy1Price, ref qtt,
                            info.CanDoQtt / passiveRateQty, info.ActiveMinDiffQty,
                            (order) => { this.sinfos.OnActiveOrdering(info, order.Seqeunce, order.OrderQtt, order.OffsetFlag == OffsetFlag.Open); WaitOrderIn(order.Seqeunce, order.OrderQtt); });
                        // The qtt left by Order, scaled back by the ratio, replaces the side's
                        // quote quantity, so later strategies on the same side in this loop use
                        // the new figure.
                        activeQtt = qtt * passiveRateQty;
                        if (info.IsBuySpread)
                        {
                            buyQtt = activeQtt;
                        }
                        else
                        {
                            sellQtt = activeQtt;
                        }
                    }
                }
            }
        }

        private void PrintLog(string text)
        {
            // Callers may be on non-UI threads; BeginInvoke queues the append on the text box's
            // thread with a millisecond timestamp and a CRLF.
            this.runlogTextBox.BeginInvoke(new Action<string>((str) => { this.runlogTextBox.AppendText(str); }), string.Format("[{0}] {1}\r\n", DateTime.Now.ToString(this.printDateTimeFormat), text));
        }

        private void PrintOrder(string contractId, long price, bool isBuy, OffsetFlag flag, OrderType type, long qtt, string orderId)
        {
            this.PrintLog(string.Format("{0}以{1}元{2}{3} {4}手,报单号:{5}...", contractId, price.AsMoney(), StrategyUtils.GetIsBuy(isBuy), StrategyUtils.GetOrderType(flag, type), qtt, orderId));
        }

        private void PrintCancel(string orderId, long cancelQtt)
        {
            this.PrintLog(string.Format("{0}撤单{1}手.", orderId, cancelQtt));
        }

        private void PrintDeal(string contractId, long price, bool isBuy, OffsetFlag flag, OrderType type, long qtt, long poundage, long cnybalance, string orderId, long? spread, string acrossTime, string slippage)
        {
            // Profit and loss is shown only for non-open flags, and the spread part only when a
            // spread value is given, with its direction text from the opposite of isBuy.
            this.PrintLog(string.Format("{0}以{1}元{2}{3} {4}手,手续费:{5}{6}{7}{8}{9}{10}.报单：{11} {12}{13}",
                contractId, price.AsMoney(), StrategyUtils.GetIsBuy(isBuy), StrategyUtils.GetOrderType(flag, type), qtt, poundage.AsMoney(),
                flag == OffsetFlag.Open ? string.Empty : string.Format("盈亏:{0} ", cnybalance.AsMoney()),
                spread.HasValue ? " " : string.Empty,
                spread.HasValue ? StrategyUtils.GetIsBuySpread(!isBuy).Text : string.Empty,
                spread.HasValue ? spread.Value.AsMoney() : string.Empty,
                spread.HasValue ? " " : string.Empty,
                orderId, acrossTime, slippage));
        }

        private void OnOrderFailed(object sender, DataEventArgs<OrderInfo> e)
        {
            // Failures without a sequence are ignored; a pending entry is removed only when sinfos
            // returns true.
            if (e.Data.Seqeunce != null)
            {
                var value = this.sinfos.OnOrderFailed(e.Data.Seqeunce);
                if (value.HasValue && value.Value) { WaitOrderFailed(e.Data.Seqeunce); }
            }
        }

        private void OnOrdered(object sender, DataEventArgs<OrderInfo> e)
        {
            if (e.Data.Seqeunce != null)
            {
                // The rekey runs before sinfos is told, so the pending entry already has the order
                // id when a deal for it arrives.
                this.WaitOrderOrdered(e.Data.Seqeunce, e.Data.OrderId);
            }
            bool isPrint = false;
            bool isActive;
            if (isActive = this.sinfos.OnOrdered(e.Data.Seqeunce, e.Data.OrderId, e.Data.OrderQtt, ref isPrint))
            {
                // An order that sinfos reports as active is cancelled as soon as it is
                // acknowledged; the cancel bulletin then clears it from the pending dictionary.
                OrderUtils.CancelOrder(this.sender, this.clientId, e.Data.OrderId);
            }
            if (isPrint)
            {
                if ((isActive && this.showActiveOrder) || (!isActive && this.showPassiveOrder))
                {
                    this.PrintOrder(e.Data.ContractId, e.Data.OrderPrice, e.Data.BuyDirection, e.Data.OffsetFlag, e.Data.OrderType, e.Data.OrderQtt, e.Data.OrderId);
                }
            }
        }

        private void OnOrderCancelBulletin(object sender, DataEventArgs<OrderInfo> e)
        {
            bool isPrint = false;
            bool isActive;
            // Only cancels that sinfos treats as active release the pending entry; isPrint, set by
            // sinfos, decides whether anything is logged.
            if (isActive = this.sinfos.OnActiveCanceled(e.Data.OrderId, e.Data.OffsetFlag == OffsetFlag.Open, ref isPrint))
            {
                this.WaitOrderCanceled(e.Data.OrderId);
            }
            if (isPrint)
            {
                if ((isActive && this.showActiveOrder) || (!isActive && this.showPassiveOrder))
                {
                    // LeftQtt is logged as the cancelled quantity.
                    this.PrintCancel(e.Data.OrderId, e.Data.LeftQtt);
                }
            }
        }

        private void OnDealed(object sender, DataEventArgs<DealInfo> e)
        {
            // Deals without an order id cannot be matched to a strategy and are skipped.
            if (e.Data.OrderId == null)
            {
                return;
            }
            bool logFlag = false;
            long subQtt = 0;
            long? spread = null;
            bool realPrint = false;
            long balance = e.Data.Balance;
            DateTime secondTime = new DateTime(0);
            bool isPassive;
            // sinfos updates the strategy from the deal and returns through ref values the spread
            // or quantity, the log flag, an adjusted balance and a reference time, and through
            // isPassive whether the passive leg must now be ordered.
            StrategyInfo info = this.sinfos.OnDealed(e.Data.OrderId, e.Data.DealPrice, e.Data.DealQtt, e.Data.Poundage, e.Data.Balance, e.Data.OffsetFlag == OffsetFlag.Open, true, ref subQtt, ref logFlag, ref balance, ref secondTime, out isPassive);
            if (isPassive)
            {
                realPrint = true;
                ContractInfo contractInfo = this.datas.ContractItems[info.PassiveExchangeId, info.PassiveContractId];
                QuotationInfo quotationInfo = this.datas.QuotaionItems[contractInfo.ExchangeId, contractInfo.ContractId];
                // The passive price crosses the book by PassiveJumpPriceNum ticks and is clamped
                // to the day's limits. Example: buy price 10000, tick 5, 2 ticks gives 9990.
                long price = info.IsBuyDirection ? quotationInfo.Buy[0][0] - contractInfo.MinDiffPrice * info.PassiveJumpPriceNum : quotationInfo.Sell[0][0] + contractInfo.MinDiffPrice * info.PassiveJumpPriceNum;
                if (price > quotationInfo.UpLimit) { price = quotationInfo.UpLimit; }
                else if (price < quotationInfo.DownLimit) { price = quotationInfo.DownLimit; }
                // Quantity is carried in NeedDo between deals so partial lots are not lost.
                // Example: deal 3, PassiveRateQty 2, ActiveRateQty 1, PassiveMinDiffQty 4: NeedDo
                // 6, qtt 6/1/4*4 = 4, NeedDo keeps 2.
                info.NeedDo += e.Data.DealQtt * info.PassiveRateQty;
                long qtt = info.NeedDo / info.ActiveRateQty / info.PassiveMinDiffQty * info.PassiveMinDiffQty;
                info.NeedDo = info.NeedDo - qtt * info.ActiveRateQty;

                // The deal's balance per lot is handed to sinfos with the deal price and time when
                // the passive order is placed.
                double balancePer = (double)e.Data.Balance / e.Data.DealQtt;
                // The passive order takes the direction opposite to this deal; its callback
                // registers it in sinfos and in the pending dictionary.
                OrderUtils.Order(OrderTypes.Auto, this.sender, datas, clientId, contractInfo, !e.Data.BuyDirection, price, qtt,
                    (order) => { this.sinfos.OnPassiveOrdering(info, order.Seqeunce , order.OrderPrice, order.LeftQtt, e.Data.DealPrice , balancePer, e.Data.DealTime); WaitOrderIn(order.Seqeunce, order.LeftQtt); });
            }
            else { spread = subQtt; }
            if (logFlag)
            {
                // Deals that started a passive order log under showActiveDeal; the rest log under
                // showPassiveDeal, or under showPassiveCloseDeal when they close a position.
                if ((realPrint && this.showActiveDeal) || (!realPrint && (this.showPassiveDeal || e.Data.OffsetFlag != OffsetFlag.Open && this.showPassiveCloseDeal)))
                {
                    // For these deals the time since the reference time from sinfos is shown in
                    // milliseconds.
                    string acrossTime = realPrint ? string.Empty : (e.Data.DealTime - secondTime).TotalMilliseconds + "ms";
                    string slippage = string.Empty;
                    if (spread.HasValue && spread.Value != info.Spread)
                    {
                        // Slippage is the strategy spread minus the achieved spread, sign-flipped
                        // for sell spreads. Example: spread 50 against 40 on a buy spread gives
                        // +10 at three decimals.
                        long tmpSpread = (info.Spread - spread.Value) * (info.IsBuySpread ? 1 : -1);
                        slippage = string.Format("滑点：{0}{1}", tmpSpread > 0 ? "+" : string.Empty, StrategyUtils.AsMoney(tmpSpread, 3));
                    }
                    this.PrintDeal(e.Data.ContractId, e.Data.DealPrice, e.Data.BuyDirection, e.Data.OffsetFlag, e.Data.DealType, e.Data.DealQtt, e.Data.Poundage, this.showActiveDeal ? e.Data.Balance : balance, e.Data.OrderId, spread, acrossTime, slippage.ToString());
                }
            }
            // Runs for every deal with an order id, whatever was logged.
            this.WaitOrderDealed(e.Data.OrderId, e.Data.DealQtt);
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // The default file name is the window title, "运行日志" and the current time to the
            // second.
            this.saveFileDialog.FileName = this.Text + "运行日志" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt";
            this.saveFileDialog.ShowDialog(this);
        }

        private void saveFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs only after the user confirms a file name, and writes the whole log text to it.
            System.IO.File.WriteAllText(this.saveFileDialog.FileName, this.runlogTextBox.Text);
        }

        private void OnAbout()
        {

        }

        public void SetServerTimeMonitor(ServerTimeMonitor monitor)
        {
            // Hands the server time monitor to the status bar label.
            this.serverTimeLabel.SetServerTime(monitor);
        }

        private void serverTimeLabel_ServerTimeStateChanged(ServerTimeCollections.Value obj)
        {
            // The label's event may come from another thread, so the changes are queued on the
            // window's thread. Each part of the value is nullable and applied only when set.
            this.BeginInvoke(new Action<ServerTimeCollections.Value>((s) =>
            {
                if (s.ServerTimeState != null)
                {
                    // Only the START state starts the strategy control; any other state stops it.
                    this.strategyControl.SetStarted(s.ServerTimeState == ServerTimeStates.START);
                }
                if (s.CloseType != null)
                {
                    switch (s.CloseType.Value)
                    {
                        case CloseTypes.BUY_CLOSE_ONLY: this.strategyControl.DoBuyCloseOnly(true); break;
                        case CloseTypes.BUY_AUTO: this.strategyControl.DoBuyCloseOnly(false); break;
                        case CloseTypes.SELL_CLOSE_ONLY: this.strategyControl.DoSellCloseOnly(true); break;
                        case CloseTypes.SELL_AUTO: this.strategyControl.DoSellCloseOnly(false); break;
                        // The ALL values apply the same setting to both sides.
                        case CloseTypes.ALL_CLOSE_ONLY: this.strategyControl.DoBuyCloseOnly(true); this.strategyControl.DoSellCloseOnly(true); break;
                        case CloseTypes.ALL_AUTO: this.strategyControl.DoBuyCloseOnly(false); this.strategyControl.DoSellCloseOnly(false); break;
                    }
                }
                if (s.Valid != null)
                {
                    switch (s.Valid.Value)
                    {
                        case Valids.BUY_VALID: this.strategyControl.DoBuyValid(true); break;
                        case Valids.BUY_INVALID: this.strategyControl.DoBuyValid(false); break;
                        case Valids.SELL_VALID: this.strategyControl.DoSellValid(true); break;
                        case Valids.SELL_INVALID: this.strategyControl.DoSellValid(false); break;
                        case Valids.ALL_VALID: this.strategyControl.DoBuyValid(true); this.strategyControl.DoSellValid(true); break;
                        case Valids.ALL_INVALID: this.strategyControl.DoBuyValid(false); this.strategyControl.DoSellValid(false); break;
                    }
                }
                if (s.IsClearInvalidOrder)
                {
                    // The server can order the same clearing that the two clear buttons below
                    // perform.
                    this.datas.OrderItems.ClearInvaid();
                }
                if (s.IsClearDeal)
                {
                    this.datas.DealItems.Clear();
                }
            }), obj);
        }

        private void clearInvalidButton_Click(object sender, EventArgs e)
        {
            // Drops invalid orders from the shared order list.
            this.datas.OrderItems.ClearInvaid();
        }

        private void clearDealButton_Click(object sender, EventArgs e)
        {
            // Empties the shared deal list.
            this.datas.DealItems.Clear();
        }

        private void strategyControl_StartChanged(bool started)
        {
            // Turns order placement in strategyControl_SpreadChanged on or off, and sets the label
            // text the timer animates.
            this.runOrder = started;
            runLabelText = runOrder ? "套利运行中" : string.Empty;
        }

        /// <summary>
        /// Eight spinner frames, one per 100 ms tick, so a full cycle takes 0.8 s.
        /// </summary>
        private static readonly string[] runLabelSps = new string[] { "\\", "|", "/", "—", "\\", "|", "/", "—" };
        private void stateBarTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            int c;
            // The current frame is taken before the index advances and wraps from 7 back to 0; the
            // index advances even when the label is not updated.
            c = runLabelCount;
            runLabelCount++;
            if (runLabelCount >= runLabelSps.Length) { runLabelCount = 0; }
            if (string.IsNullOrEmpty(runLabelText)) { return; }
            // Elapsed runs on a thread-pool thread, so the label is written through BeginInvoke.
            runLabel.BeginInvoke(new Action<int>((count) => { runLabel.Text = runLabelText + runLabelSps[count]; }), c);
        }
        /// <summary>
        /// Last account whose available fund was sent to the strategy control.
        /// </summary>
        private AccountInfo lastAccountInfo;
        /// <summary>
        /// Run label text without its spinner; empty when not running.
        /// </summary>
        private string runLabelText;
        /// <summary>
        /// Next spinner frame, kept in 0 to 7 by the wrap in stateBarTimer_Elapsed.
        /// </summary>
        private int runLabelCount = 0;
    }
}
