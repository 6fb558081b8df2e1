/*
 * A user control for setting up ratio-based spread strategies between an active and a passive
 * contract, and for showing their live ratios, positions and results. The user picks both
 * contracts and an integer leg ratio (qttA:qttB), which is reduced by its greatest common divisor
 * and stored per contract pair. Once both contracts and a positive ratio exist, _Show enables the
 * editing controls and starts position checking. OnActived subscribes to the strategy collection,
 * quotation and position feeds, and InActived removes the same handlers. Quotes become rounded
 * price ratios and tradable quantities that feed the labels and the SpreadRateChanged event, while
 * strategy events keep the list view and the running balance and fee totals in step. UI changes
 * made from feed handlers are posted with BeginInvoke.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Trade.Controls;
using JALRITIA.DORVITEC.Trade;

namespace EvvoVo.Trading.Strategy.Spread {
    public partial class StrategyControlRate : UserControl{

        /// <summary>
        /// InitializeComponent has to run first because it creates every control used below. The
        /// ratio boxes are hooked to LostFocus, not TextChanged, so a typed ratio takes effect only
        /// when focus leaves the box, and the handlers are not called on each keystroke.
        /// </summary>
        public StrategyControlRate() {
            InitializeComponent();

            qttA.LostFocus += new EventHandler(qttA_TextChanged);
            qttB.LostFocus += new EventHandler(qttB_TextChanged);

            // The ratio quantity labels start hidden in the designer and are shown here, and the
            // two caption labels are relabelled for ratios instead of spreads.
            buyqtt.Visible = true;
            sellQtt.Visible = true;
            label1.Text = "买比值";
            label2.Text = "卖比值";
            // Every editing control starts disabled; only _Show enables them, and only after both
            // contracts are chosen and both ratio sides are positive.
            panel5.Visible = false;
            listView.Enabled = false;
            loadStrategyButton.Enabled = false;
            saveStrategyButton.Enabled = false;
            addButton.Enabled = false;
            modifyButton.Enabled = false;
            deleteButton.Enabled = false;
            panel1.Enabled = false;
            panel5.Enabled = false;
            startButton.Enabled = false;

            // The checker is created here, but it gets its data source in OnActived and is only
            // started by _Show once both legs are known.
            positionChecking=new PositionChecking();

            isBuySpread.Items.AddRange(StrategyUtils.GetIsBuyRates());

            // One context menu is shared by the save and load buttons, and each of them clears it
            // before filling it again.
            cms = new ContextMenuStrip() { AutoSize=true};

            // These handlers enable the active contract row (panel2) only while the list view
            // holds no items, so the active leg can't be changed under existing strategies; the
            // check runs whenever a child control is added to or removed from the list view.
            listView.ControlAdded += new ControlEventHandler(listView_ControlAdded);
            listView.ControlRemoved += new ControlEventHandler(listView_ControlRemoved);
        }

        /// <summary>
        /// Recomputed on each removal of a child control of the list view; with zero items the
        /// active contract row is editable again.
        /// </summary>
        private void listView_ControlRemoved(object sender, ControlEventArgs e) {
            panel2.Enabled = listView.Items.Count <= 0;
        }

        /// <summary>
        /// Same rule as on removal: any item in the list locks the active contract row.
        /// </summary>
        private void listView_ControlAdded(object sender, ControlEventArgs e) {
            panel2.Enabled = listView.Items.Count <= 0;
        }

        #region Spread
        /// <summary>
        /// Raised synchronously by SpreadValue on the thread that delivered the quote, with the
        /// ratio, the rounded price ratios, their quantities and the first two book levels of both
        /// legs.
        /// </summary>
        public event SpreadRateChanged SpreadRateChanged;

        /// <summary>
        /// The last available fund passed to OnAvlbFundChanged. It is kept so that SpreadValue can
        /// replay the open-quantity calculation once quotes exist for a newly chosen pair.
        /// </summary>
        private long avlbFund;
        #endregion Spread

        #region datas,infos,quotationinfo
        IDatas datas;
        /// <summary>
        /// The strategy collection handed over in OnActived. It is the target of add, modify,
        /// remove, load, save and swap operations and the source of the list view events.
        /// </summary>
        StrategyInfoCollections strategys;

        /// <summary>
        /// The latest quote for each leg. OnQuotationChanged replaces them when a matching quote
        /// arrives, and the swap handler exchanges them.
        /// </summary>
        QuotationInfo activeQuotation;
        QuotationInfo passiveQuotation;

        /// <summary>
        /// Set from the contract combo boxes and set back to null during a swap. Every quote and
        /// position handler compares incoming ids against these.
        /// </summary>
        String activeExchangeId;
        String activeContractId;
        /// <summary>
        /// Active side of the leg ratio after reduction by the common divisor. Zero means the ratio
        /// isn't set, and every spread calculation is skipped until both sides are positive.
        /// </summary>
        Int32 activeQty;

        String passiveExchangeId;
        String passiveContractId;
        /// <summary>
        /// Passive side of the leg ratio. It is multiplied with active-leg quantities, and
        /// activeQty with passive-leg quantities, so that both legs are put on the same scale.
        /// </summary>
        Int32 passiveQty;
        #endregion datas,infos,quotationinfo

        ContextMenuStrip cms;

        PositionChecking positionChecking;

        IQuotationBuffer quotationBuffer;

        /// <summary>
        /// actived
        /// </summary>
        /// <param name="infos"></param>
        /// <param name="datas"></param>
        /// <param name="quotationBuffer"></param>
        public void OnActived(StrategyInfoCollections infos, IDatas datas, IQuotationBuffer quotationBuffer) {
            // The checker needs the data source before _Show can start it for the chosen
            // contracts.
            positionChecking.Datas = datas;

            strategys = infos;
            this.datas = datas;
            this.quotationBuffer = quotationBuffer;

            // Both combo boxes get the same contract array from the local exchange. The items are
            // added through BeginInvoke so the adding runs on the thread that owns the combo
            // boxes.
            ContractInfo[] validContracts = StrategyUtils.GetContracts(this.datas, this.datas.LocalExchange.ExchangeId);
            contractA.BeginInvoke(new Action<ContractInfo[]>((ContractInfo[] cs) => {
                contractA.Items.AddRange(cs);
            }), new object[] { validContracts });

            contractB.BeginInvoke(new Action<ContractInfo[]>((ContractInfo[] cs) => {
                contractB.Items.AddRange(cs);
            }), new object[] { validContracts });

            // InActived removes these same handlers. A newly built delegate with the same target
            // and method compares equal, so it unsubscribes the one added here.
            strategys.Added += new Action<StrategyInfo>(OnAdded);
            strategys.Changed += new Action<StrategyInfo>(OnChanged);
            strategys.Removed += new Action<string>(OnRemoved);

            strategys.BuyCanDoQttChanged += OnStrategyBuyCandoQttChanged;
            strategys.SellCanDoQttChanged += OnStrategySellCandoQttChanged;

            // Quotes go through OnQuotationChanged0 and positions through OnPositionItems_Changed;
            // both filter by the active and passive ids.
            this.datas.QuotaionItems.QuotationChanged += OnQuotationChanged0;
            this.datas.PositionItems.Changed += this.OnPositionItems_Changed;
        }

        /// <summary>
        /// Closes the position checker and removes every handler that OnActived added. It assumes
        /// OnActived ran first, because strategys and datas are set only there.
        /// </summary>
        public void InActived()
        {
            positionChecking.Close();

            strategys.Added -= new Action<StrategyInfo>(OnAdded);
            strategys.Changed -= new Action<StrategyInfo>(OnChanged);
            strategys.Removed -= new Action<string>(OnRemoved);

            strategys.BuyCanDoQttChanged -= OnStrategyBuyCandoQttChanged;
            strategys.SellCanDoQttChanged -= OnStrategySellCandoQttChanged;

            datas.QuotaionItems.QuotationChanged -= OnQuotationChanged0;
            datas.PositionItems.Changed -= this.OnPositionItems_Changed;
        }

        /// <summary>
        /// Routes a position update to the active or passive display by exchange and contract id.
        /// The active side is checked first and returns, so if both legs name the same contract
        /// only the active display changes. Positions for other contracts are ignored, and so is
        /// every position while the ids are still null, since Equals(null) is false.
        /// </summary>
        private void OnPositionItems_Changed(object sender, DataEventArgs<Position> e)
        {
            Position position = e.Data;

            if (position.ExchangeId.Equals(activeExchangeId) && position.ContractId.Equals(activeContractId))
            {
                UpdateActivePosition(position.BuyTotalQtt, position.BuyAvlbQtt, position.BuyTotalCost, position.SellTotalQttDpst, position.SellAvlbQttDpst, position.SellTotalCostDpst);
                return;
            }

            if (position.ExchangeId.Equals(passiveExchangeId) && position.ContractId.Equals(passiveContractId))
            {
                UpdatePassivePosition(position.BuyTotalQtt, position.BuyAvlbQtt, position.BuyTotalCost, position.SellTotalQttDpst, position.SellAvlbQttDpst, position.SellTotalCostDpst);
                return;
            }
        }

        /// <summary>
        /// Signature used to post six position values to the UI thread in one BeginInvoke call.
        /// </summary>
        private delegate void PositionInvoke(long buyPosition, long buyAvlbPosition, long buyCost, long sellPosition, long sellAvlbPosition, long sellCost);

        /// <summary>
        /// Shows the active leg's buy and sell positions as "available/total" and stores [cost,
        /// quantity] in each label's Tag so that the passive update can read it. It then recomputes
        /// the held spreads as active average cost minus passive average cost, pairing active long
        /// with passive short and active short with passive long. A spread label is left unchanged
        /// while the paired passive Tag is still null.
        /// </summary>
        public void UpdateActivePosition(long buyPosition, long buyAvlbPosition, long buyPositionCost, long sellPosition, long sellAvlbPosition, long sellPositionCost)
        {
            this.activeBuyPosition.BeginInvoke(new PositionInvoke((long buyQtt, long buyAvlbQtt, long buyCost, long sellQtt, long sellAvlbQtt, long sellCost) =>
            {
                if (buyQtt != 0)
                {
                    activeBuyPosition.Text = string.Format("{0}/{1}", buyAvlbQtt, buyQtt);
                }
                else
                {
                    activeBuyPosition.Text = string.Empty;
                }
                // The Tag holds [total cost, total quantity]; UpdatePassivePosition reads it to
                // compute average costs.
                activeBuyPosition.Tag = new Int64[] { buyCost, buyQtt };

                if (sellQtt != 0)
                {
                    activeSellPosition.Text = string.Format("{0}/{1}", sellAvlbQtt, sellQtt);
                }
                else
                {
                    activeSellPosition.Text = string.Empty;
                }
                activeSellPosition.Tag = new Int64[] { sellCost, sellQtt };

                // The active long is paired with the passive short. Example: active buy cost 10000
                // for 10 gives 1000; passive sell cost 4950 for 5 gives 990; the buy spread shows
                // 10 with four decimals.
                Int64[] passiveData = passiveSellPosition.Tag as Int64[];
                if (passiveData != null)
                {
                    // Both quantities must be non-zero to avoid dividing by zero; otherwise the
                    // spread is cleared.
                    if (buyQtt != 0 && passiveData[1] != 0)
                    {
                        this.positionBuySpread.Text = StrategyUtils.AsMoney((1.0 * buyCost / buyQtt - 1.0 * passiveData[0] / passiveData[1]), 4);
                    }
                    else
                    {
                        this.positionBuySpread.Text = string.Empty;
                    }
                }

                // The active short is paired with the passive long for the sell spread.
                passiveData = passiveBuyPosition.Tag as Int64[];
                if (passiveData != null)
                {
                    if (sellQtt != 0 && passiveData[1] != 0)
                    {
                        this.positionSellSpread.Text = StrategyUtils.AsMoney((1.0 * sellCost / sellQtt - 1.0 * passiveData[0] / passiveData[1]), 4);
                    }
                    else
                    {
                        this.positionSellSpread.Text = string.Empty;
                    }
                }
            }), new object[] { buyPosition, buyAvlbPosition, buyPositionCost, sellPosition, sellAvlbPosition, sellPositionCost });
        }

        /// <summary>
        /// Mirror of UpdateActivePosition for the passive leg. It stores [cost, quantity] Tags on
        /// the passive labels and recomputes both held spreads from the active Tags, so the spread
        /// labels stay current whichever leg changed last.
        /// </summary>
        public void UpdatePassivePosition(long buyPosition, long buyAvlbPosition, long buyPositionCost, long sellPosition, long sellAvlbPosition, long sellPositionCost)
        {
            this.passiveBuyPosition.BeginInvoke(new PositionInvoke((long buyQtt, long buyAvlbQtt, long buyCost, long sellQtt, long sellAvlbQtt, long sellCost) =>
            {
                if (buyQtt != 0)
                {
                    passiveBuyPosition.Text = string.Format("{0}/{1}", buyAvlbQtt, buyQtt);
                }
                else
                {
                    passiveBuyPosition.Text = string.Empty;
                }
                passiveBuyPosition.Tag = new Int64[] { buyCost, buyQtt };

                if (sellQtt != 0)
                {
                    passiveSellPosition.Text = string.Format("{0}/{1}", sellAvlbQtt, sellQtt);
                }
                else
                {
                    passiveSellPosition.Text = string.Empty;
                }
                passiveSellPosition.Tag = new Int64[] { sellCost, sellQtt };

                // The buy spread is the active long average minus this passive short average, the
                // same formula the active update uses.
                Int64[] activeData = activeBuyPosition.Tag as Int64[];
                if (activeData != null)
                {
                    if (sellQtt != 0 && activeData[1] != 0)
                    {
                        this.positionBuySpread.Text = StrategyUtils.AsMoney(1.0 * activeData[0] / activeData[1] - 1.0 * sellCost / sellQtt, 4);
                    }
                    else
                    {
                        this.positionBuySpread.Text = string.Empty;
                    }
                }

                // The sell spread is the active short average minus this passive long average.
                activeData = activeSellPosition.Tag as Int64[];
                if (activeData != null)
                {
                    if (buyQtt != 0 && activeData[1] != 0)
                    {
                        this.positionSellSpread.Text = StrategyUtils.AsMoney((1.0 * activeData[0] / activeData[1] - 1.0 * buyCost / buyQtt), 4);
                    }
                    else
                    {
                        this.positionSellSpread.Text = string.Empty;
                    }
                }
            }), new object[] { buyPosition, buyAvlbPosition, buyPositionCost, sellPosition, sellAvlbPosition, sellPositionCost });
        }

        /// <summary>
        /// Unwraps the event payload so that the contract and ratio handlers can call the same
        /// logic directly.
        /// </summary>
        void OnQuotationChanged0(object sender, DataEventArgs<QuotationInfo> e)
        {
            this.OnQuotationChanged(e.Data);
        }

        /// <summary>
        /// Updates the stored quote of whichever leg matches, then compares ratios and quantities
        /// from the quotes held before this call with those from the current quotes. SpreadValue is
        /// called only when a value changed. The snapshot has to be taken before the fields are
        /// replaced, or old and new would always be equal. A null info matches neither leg but
        /// still lets the comparison run.
        /// </summary>
        void OnQuotationChanged(QuotationInfo info)
        {
            QuotationInfo tempActiveInfo = activeQuotation;
            QuotationInfo tempPassiveInfo = passiveQuotation;
            bool quotationIsSame = false;
            if (info == null)
            {
                quotationIsSame = true;
            }
            else
            {
                if (info.ExchangeId.Equals(activeExchangeId) && info.ContractId.Equals(activeContractId))
                {
                    activeQuotation = info;
                    quotationIsSame = true;
                }
                if (info.ExchangeId.Equals(passiveExchangeId) && info.ContractId.Equals(passiveContractId))
                {
                    passiveQuotation = info;
                    quotationIsSame = true;
                }
            }

            // The LCM is computed before the ratio check. With a zero ratio side it returns 0, but
            // that value is only used inside the block below, which requires both sides to be
            // positive, so no division by zero happens.
            long tempLCM = LCM();
            if (quotationIsSame && activeQty > 0 && passiveQty > 0)
            {
                Console.WriteLine("----------here-----------");

                long newBuySpread = 0;
                long newBuySpreadQtt = 0;
                long newSellSpread = 0;
                long newSellSpreadQtt = 0;
                // When a leg had no earlier quote, the old values stay 0, so the first pair of
                // quotes always differs and reaches SpreadValue.
                if (tempActiveInfo != null && tempPassiveInfo != null)
                {
                    // The ratio is active price ×100 over passive price, rounded half up; the tiny
                    // extra above 0.5 keeps an exact .5 from rounding down through floating error.
                    // Example: 5025/5000 = 100.5 gives 101.
                    newBuySpread = (long)(tempActiveInfo.Sell[0][0] * 100.0 / tempPassiveInfo.Buy[0][0] + 0.50000001);
                    // The tradable size is the smaller leg size scaled onto the shared ratio
                    // basis, floored to a multiple of the ratio LCM. Example: ratio 2:3 with LCM
                    // 6, active ask size 10 gives 30, passive bid size 7 gives 14; min 14 floored
                    // to 12.
                    newBuySpreadQtt = Math.Min(tempActiveInfo.Sell[0][1] * passiveQty, tempPassiveInfo.Buy[0][1] * activeQty) / tempLCM * tempLCM;

                    newSellSpread = (long)(tempActiveInfo.Buy[0][0] * 100.0 / tempPassiveInfo.Sell[0][0] + 0.50000001);
                    newSellSpreadQtt = Math.Min(tempActiveInfo.Buy[0][1] * passiveQty, tempPassiveInfo.Sell[0][1] * activeQty) / tempLCM * tempLCM;
                }

                // From here on the current quotes are used, so the values below are the new state,
                // compared against the snapshot values above.
                tempActiveInfo = activeQuotation;
                tempPassiveInfo = passiveQuotation;
                if (tempActiveInfo != null && tempPassiveInfo != null)
                {
                    // Book levels are read as [level][0] = price and [level][1] = quantity; index
                    // 1 is the second level.
                    long activebuy0Price = tempActiveInfo.Buy[0][0];
                    long activebuy0Qtt = tempActiveInfo.Buy[0][1];
                    long activebuy1Price = tempActiveInfo.Buy[1][0];

                    long activeSell0Price = tempActiveInfo.Sell[0][0];
                    long activeSell0Qtt = tempActiveInfo.Sell[0][1];
                    long activeSell1Price = tempActiveInfo.Sell[1][0];

                    long passivebuy0Price = tempPassiveInfo.Buy[0][0];
                    long passivebuy0Qtt = tempPassiveInfo.Buy[0][1];

                    long passiveSell0Price = tempPassiveInfo.Sell[0][0];
                    long passiveSell0Qtt = tempPassiveInfo.Sell[0][1];

                    // The buy ratio pairs the active ask with the passive bid, and the sell ratio
                    // pairs the active bid with the passive ask, as in the snapshot block.
                    long newBuySpreadCompareValue = (long)(activeSell0Price * 100.0 / passivebuy0Price + 0.50000001);
                    long newBuySpreadCompareValueQtt = Math.Min(activeSell0Qtt * passiveQty, passivebuy0Qtt * activeQty) / tempLCM * tempLCM;

                    long newSellSpreadCompareValue = (long)(activebuy0Price * 100.0 / passiveSell0Price + 0.50000001);
                    long newSellSpreadCompareValueQtt = Math.Min(activebuy0Qtt * passiveQty, passiveSell0Qtt * activeQty) / tempLCM * tempLCM;

                    // A change in either direction is enough to publish both; the flags passed
                    // below tell which side actually changed.
                    if (newBuySpread != newBuySpreadCompareValue || newBuySpreadQtt != newBuySpreadCompareValueQtt ||
                        newSellSpread != newSellSpreadCompareValue || newSellSpreadQtt != newSellSpreadCompareValueQtt)
                    {
                        // Gap between the first and second passive bid prices, with the smaller of
                        // the two level sizes. Example: bids 5000 and 4990 give a gap of 10.
                        long passiveBuy1Price = passivebuy0Price - tempPassiveInfo.Buy[1][0];
                        long passiveBuy1Qtt = Math.Min(tempPassiveInfo.Buy[1][1], passivebuy0Qtt);

                        // Gap from the first to the second passive ask, computed upward since asks
                        // rise away from the top of the book.
                        long passiveSell1Price = tempPassiveInfo.Sell[1][0] - passiveSell0Price;
                        long passiveSell1Qtt = Math.Min(tempPassiveInfo.Sell[1][1], passiveSell0Qtt);

                        SpreadValue(
                            newBuySpreadCompareValue,
                            newBuySpreadCompareValueQtt,
                            (newBuySpread != newBuySpreadCompareValue || newBuySpreadQtt != newBuySpreadCompareValueQtt),
                            newSellSpreadCompareValue,
                            newSellSpreadCompareValueQtt,
                            (newSellSpread != newSellSpreadCompareValue || newSellSpreadQtt != newSellSpreadCompareValueQtt),

                            activebuy0Price, activebuy1Price, activeSell0Price, activeSell1Price,
                            passivebuy0Price, passiveSell0Price, passiveBuy1Price, passiveBuy1Qtt, passiveSell1Price, passiveSell1Qtt);
                    }
                }
            }
        }

        /// <summary>
        /// Publishes one ratio update. The first call after a contract change replays the stored
        /// fund through OnAvlbFundChanged, so open quantities are computed once quotes exist. The
        /// labels are then updated on the UI thread and the event is raised on the caller's thread.
        /// Parameters named ...1 and ...2 get the first and second book levels from
        /// OnQuotationChanged.
        /// </summary>
        private void SpreadValue(
            long buySpread, long buyQtt, bool buyHandicapChanged
            , long sellSpread, long sellQtt, bool sellHandicapChanged
            , long activeBuy1Price, long activeBuy2Price, long activeSell1Price, long activeSell2Price
            , long passiveBuy1Price, long passiveSell1Price, long passiveBuy21Price, long passiveBuy21MinQtt, long passiveSell21Price, long passiveSell21MinQtt) {
            // The flag is cleared before the call, so the replay runs once per contract change
            // even though every changed quote passes through here.
            if (needCountAvlbFundQtt)
            {
                needCountAvlbFundQtt = false;
                OnAvlbFundChanged(avlbFund);
            }

            this.BeginInvoke(new MethodInvoker(delegate { 
                buyprice.Text =StringUtils.AsMoney( buySpread);
                // A quantity of 0 is shown as "-" so that an empty side is distinguishable from a
                // small one.
                buyqtt.Text = buyQtt == 0 ? "-" : buyQtt.ToString();

                sellPrice.Text =StringUtils.AsMoney( sellSpread);
                this.sellQtt.Text = sellQtt == 0 ? "-" : sellQtt.ToString();
            }));

            if (SpreadRateChanged != null) {
                SpreadRateChanged(activeQty, passiveQty, 
                    buySpread, buyQtt, buyHandicapChanged,
                    sellSpread, sellQtt, sellHandicapChanged,                    
                    activeBuy1Price,activeBuy2Price, activeSell1Price, activeSell2Price,
                    passiveBuy1Price, passiveSell1Price, passiveBuy21Price, passiveBuy21MinQtt, passiveSell21Price, passiveSell21MinQtt);
            }
        }

        #region info_events
        /// <summary>
        /// Takes a removed strategy's balance and fee out of the running totals by parsing its
        /// displayed sub-item text back to storage units, updates the footer totals, then drops the
        /// item. Totals therefore depend on AsMoney text surviving the round-trip through
        /// Double.Parse and DisplayToStorage.
        /// </summary>
        void OnRemoved(string key) {
            listView.BeginInvoke(new Action<String>(delegate(String s) {
                ListViewItem item = listView.Items[s];

                #region item param
                Int64 pcnyBalance = StringUtils.DisplayToStorage(Double.Parse(item.SubItems["cnybalance"].Text));
                Int64 ppoundage = StringUtils.DisplayToStorage(Double.Parse(item.SubItems["poundage"].Text));
                #endregion item param


                #region all param
                // Net result in the footer is always balance minus fees, recomputed from both
                // totals.
                _totalCnyBalance -= pcnyBalance;
                _totalPoundage -= ppoundage;

                _poundage.Text = StringUtils.AsMoney(_totalPoundage);

                _cnybalance.Text = StringUtils.AsMoney(_totalCnyBalance);
                _cnybalance.ForeColor = ColorUtils.ForeColor(_totalCnyBalance);

                _balance.Text = StringUtils.AsMoney(_totalCnyBalance - _totalPoundage);
                _balance.ForeColor = ColorUtils.ForeColor(_totalCnyBalance - _totalPoundage);
                #endregion all param

                if (item != null) {
                    item.Remove();
                }
            }), new object[] { key });
        }
        /// <summary>
        /// Refreshes a strategy's row in place, looked up by key because CreateItem names each item
        /// after its key. It returns quietly if the row isn't there yet. Balance and fee totals are
        /// moved by the difference between the new values and the values the row last showed.
        /// </summary>
        void OnChanged(StrategyInfo s) {
            listView.BeginInvoke(new Action<StrategyInfo>(delegate(StrategyInfo info) {
                ListViewItem item = listView.Items[s.Key];
                if (item == null) {
                    return;
                }

                // Setting Checked raises ItemChecked, but listView_ItemChecked acts only when the
                // box differs from IsValid, and here the box is set from IsValid, so can-do
                // quantities aren't counted twice.
                item.Checked = info.IsValid;
                // Buy-direction strategies are drawn red and the rest green, the same as in
                // CreateItem.
                Color color = info.IsBuyDirection ? Color.Red: Color.Green;

                item.SubItems["strategy"].Text = info.ToString();
                item.SubItems["strategy"].ForeColor = color;

                item.SubItems["candoqtt"].Text = info.CanDoQtt + "/" + info.PlanQtt;
                item.SubItems["candoqtt"].ForeColor = color;

                item.SubItems["doneQtt"].Text = info.AllDoneQtt.ToString();
                item.SubItems["doneQtt"].ForeColor = color;

                item.SubItems["doneCount"].Text = info.DoneCount.ToString();
                item.SubItems["avgSpread"].Text = StrategyUtils.AsMoney(info.AverageDoneSpread, 4);
                // The colour value is 0 until something is done; for buy direction the sign is
                // flipped. Example: buy with target 100 and average 98 gives -1×(-2) = 2.
                item.SubItems["avgSpread"].ForeColor = ColorUtils.ForeColor(info.DoneCount == 0 ? 0 : (info.IsBuyDirection?-1:1)*(info.AverageDoneSpread - info.Spread));

                #region item param
                // Old values are read before they are overwritten below, since the deltas need
                // them. Example: row showed 12.00 and new balance is 15.00, so the total grows by
                // 3.00 in storage units.
                Int64 pcnyBalance = StringUtils.DisplayToStorage(Double.Parse(item.SubItems["cnybalance"].Text));
                Int64 ppoundage = StringUtils.DisplayToStorage(Double.Parse(item.SubItems["poundage"].Text));

                item.SubItems["cnybalance"].Text = StringUtils.AsMoney(info.CnyBalance);
                item.SubItems["cnybalance"].ForeColor = ColorUtils.ForeColor(info.CnyBalance);
                item.SubItems["poundage"].Text = StringUtils.AsMoney(info.Poundage);
                #endregion item param


                #region all param
                _totalCnyBalance += info.CnyBalance - pcnyBalance;
                _totalPoundage += info.Poundage - ppoundage;

                _poundage.Text = StringUtils.AsMoney(_totalPoundage);

                _cnybalance.Text = StringUtils.AsMoney(_totalCnyBalance);
                _cnybalance.ForeColor = ColorUtils.ForeColor(_totalCnyBalance);

                _balance.Text = StringUtils.AsMoney(_totalCnyBalance - _totalPoundage);
                _balance.ForeColor = ColorUtils.ForeColor(_totalCnyBalance - _totalPoundage);
                #endregion all param
            }), new object[] { s });
        }
        /// <summary>
        /// CreateItem runs inside the posted delegate because it also writes the footer labels and
        /// totals, which must only be touched on the UI thread.
        /// </summary>
        void OnAdded(StrategyInfo s) {
            listView.BeginInvoke(new Action<StrategyInfo>(delegate(StrategyInfo info) {
                ListViewItem item = CreateItem(info);
                listView.Items.Add(item);
            }), new object[] { s });
        }

        /// <summary>
        /// Running sums in storage units over all rows. They are changed only by CreateItem,
        /// OnChanged and OnRemoved, which all run on the UI thread.
        /// </summary>
        long _totalCnyBalance;
        long _totalPoundage;
        
        /// <summary>
        /// Adds the strategy to the running totals and builds its row. Sub-items are created in
        /// column order, and their Names are the keys OnChanged and OnRemoved use to find cells.
        /// The item Name is the strategy key for Items[key] lookups, and the Tag is the
        /// StrategyInfo read by the select, modify, delete and check handlers.
        /// </summary>
        ListViewItem CreateItem(StrategyInfo info) {
            #region all params
            _totalCnyBalance += info.CnyBalance;
            _totalPoundage += info.Poundage;

            _poundage.Text = StringUtils.AsMoney(_totalPoundage);

            _cnybalance.Text = StringUtils.AsMoney(_totalCnyBalance);
            _cnybalance.ForeColor = ColorUtils.ForeColor(_totalCnyBalance);

            _balance.Text = StringUtils.AsMoney(_totalCnyBalance - _totalPoundage);
            _balance.ForeColor = ColorUtils.ForeColor(_totalCnyBalance - _totalPoundage);
            #endregion all params

            Color color = info.IsBuyDirection ? Color.Red : Color.Green;
            ListViewItem item = new ListViewItem(new ListViewItem.ListViewSubItem[] { 
                    new ListViewItem.ListViewSubItem(){
                        // The first cell has no text; the column shows the item's checkbox, which
                        // mirrors IsValid.
                        Name="valid",
                        ForeColor = color,
                    },
                    new ListViewItem.ListViewSubItem(){
                        Text = info.ToString(),
                        Name="strategy",
                        ForeColor =color ,
                    },
                    new ListViewItem.ListViewSubItem(){
                        Text = info.CanDoQtt+"/"+info.PlanQtt,
                        Name="candoqtt",
                        ForeColor =color ,
                    },
                    new ListViewItem.ListViewSubItem(){
                        Text = info.AllDoneQtt.ToString(),
                        Name="doneQtt",
                        ForeColor = color,
                    },
                    new ListViewItem.ListViewSubItem(){
                        Text = StrategyUtils.AsMoney(info.AverageDoneSpread, 4 ),
                        Name = "avgSpread",
                        ForeColor = ColorUtils.ForeColor((info.DoneCount ==0 ? 0: (info.IsBuyDirection?-1:1)* (info.AverageDoneSpread - info.Spread))),
                    },
                    new ListViewItem.ListViewSubItem(){
                        Text = StringUtils.AsMoney(info.CnyBalance),
                        Name="cnybalance",
                        ForeColor = ColorUtils.ForeColor(info.CnyBalance),
                    },
                    new ListViewItem.ListViewSubItem(){
                        Text=StringUtils.AsMoney( info.Poundage) ,
                        Name = "poundage",
                    },
                    new ListViewItem.ListViewSubItem(){
                        Text = info.DoneCount.ToString(),
                        Name = "doneCount",
                    },                    
                }, 0);
            // UseItemStyleForSubItems must be false, or the per-cell ForeColor values set above
            // would be ignored.
            item.Name = info.Key;
            item.Tag = info;
            item.UseItemStyleForSubItems = false;
            return item;
        }
        #endregion info_events

        /// <summary>
        /// save strategy event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void saveStrategyButton_Click(object sender, EventArgs e) {
            // Shows an editable combo in the shared menu. Existing strategy files are listed only
            // when both contracts are selected; pressing Enter saves the collection under whatever
            // text is in the combo. A right-click menu on the combo deletes the file last selected
            // in it.
            cms.Items.Clear();

            ToolStripComboBox tscb = new ToolStripComboBox();
            ContractInfo contractInfoA=contractA.SelectedItem as ContractInfo;
            ContractInfo contractInfoB=contractB.SelectedItem as ContractInfo;

            if (contractInfoA!=null && contractInfoB != null)
            {
                DirectoryInfo rootDirInfo = StrategyInfoCollections.GetRootDirectoryInfo();
                List<ComboBoxValue<FileInfo>> cbvs = new List<ComboBoxValue<FileInfo>>();
                foreach (FileInfo tempFile in rootDirInfo.GetFiles()) {
                    cbvs.Add(new ComboBoxValue<FileInfo>(tempFile, tempFile.Name));
                }
                if (cbvs.Count > 0)
                {
                    tscb.Items.AddRange(cbvs.ToArray());
                }
            }
			// Enter saves under the combo's text, which may be a typed new name or an existing
			// file name, and then closes the menu.
			tscb.KeyDown += delegate(object ss, KeyEventArgs ee) {
				if (ee.KeyCode == Keys.Return)
				{
					strategys.Save((ss as ToolStripComboBox).Text);
					cms.Close();
				}
			};
            cms.Items.Add(tscb);
            #region delete menu
            ContextMenuStrip cms2 = new ContextMenuStrip();
            // The delete item finds its file through its own Tag, which the combo's selection
            // handler keeps current; with no Tag, nothing is deleted.
            ToolStripMenuItem tsmi0 = new ToolStripMenuItem("删除", null, delegate(Object ss, EventArgs ee) {
                FileInfo tempFileInfo = (ss as ToolStripMenuItem).Tag as FileInfo;
                if (tempFileInfo != null)
                {
                    tempFileInfo.Delete();
                }
            });
            cms2.Items.Add(tsmi0);
            // Only a selection change updates the Tag; typing a name leaves it pointing at the
            // last selected file.
            tscb.SelectedIndexChanged += delegate(Object ss, EventArgs ee) {
                tsmi0.Tag = (tscb.SelectedItem as ComboBoxValue<FileInfo>).Value;
            };
            tscb.ComboBox.ContextMenuStrip = cms2;
            // The first file is preselected after the handler is attached, so the delete item
            // already has a Tag before the user picks anything.
            if (tscb.Items.Count > 0)
            {
                tscb.SelectedIndex = 0;
            }
            #endregion delete menu

            cms.Show(saveStrategyButton, 0, 0);
        }

        /// <summary>
        /// Shows or hides the strategy editing surface and enables or disables contract selection
        /// together with it.
        /// </summary>
        public void ShowListView(Boolean show) {
            contractA.Enabled = show;
            contractB.Enabled = show;
            loadStrategyButton.Visible = show;
            saveStrategyButton.Visible = show;
            panel1.Visible = show;
            listView.Visible = show;
        }

        /// <summary>
        /// 读取策略
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void LoadStrategyToolStripItemClick(object sender, EventArgs e) {
            // The Tag is the [file, active contract, passive contract] array built in
            // loadStrategyButton_Click. The method loads strategies from the file for that pair,
            // then rebuilds the hedged position already held. The buy spread pairs the active long
            // with the passive short and the sell spread pairs the active short with the passive
            // long. Deal balances, fees and closing quantities for those sides are passed along
            // with it.
            ToolStripItem tsi = sender as ToolStripItem;

            Object[] objs = tsi.Tag as Object[];
            FileInfo fi = objs[0] as FileInfo;
            ContractInfo ci1 = objs[1] as ContractInfo;
            ContractInfo ci2 = objs[2] as ContractInfo;

            strategys.Load(fi.FullName, ci1.ExchangeId, ci1.ContractId, ci1.MinQtt, ci2.ExchangeId, ci2.ContractId, ci2.MinQtt,ci2.MinDiffPrice);

            #region 读取仓位
            long _maximumActivebuyQtt=0;
            long activeBuyAvlbQtt=0;
            double _activeBuyPositionCost=0;
            long _maximumActiveSellQtt=0;
            long activeSellAvlbQtt=0;
            double _activeSellPositionCost=0;

            long totalBuyPoundage = 0;
            long totalBuyBalance = 0;

            long totalSellPoundage = 0;
            long totalSellBalance = 0;

            long buyPostingCount = 0;
            long sellPostingCount = 0;

            // Positions are looked up under the member code of each leg's own exchange.
            String strategyMemberCode = datas.MemberInfo[ci1.ExchangeId];
            Position activePosition =datas.PositionItems[strategyMemberCode, ci1.ExchangeId, ci1.ContractId];

            String passiveMemberCode = datas.MemberInfo[ci2.ExchangeId];
            Position passivePosition=datas.PositionItems[passiveMemberCode, ci2.ExchangeId, ci2.ContractId];

            if (activePosition != null && passivePosition !=null) 
            {

                #region active
                // Hedged size is the smaller leg on the shared ratio basis. Example: ratio 2:3,
                // active long 4 gives 12, passive short 5 gives 10; min is 10, later divided by
                // passiveQty to give 3.
                _maximumActivebuyQtt = Math.Min(activePosition.BuyTotalQtt * passiveQty, passivePosition.SellTotalQttDpst * activeQty);
                // The today quantities are compared directly, without ratio scaling.
                activeBuyAvlbQtt = Math.Min(activePosition.BuyTotalQttToday, passivePosition.SellTotalQttDpstToday);
                _activeBuyPositionCost = 0;
                if (activePosition.BuyTotalQtt != 0 && passivePosition.SellTotalQttDpst != 0)
                {
                    // Held cost is the difference of average costs, computed only when both
                    // quantities are non-zero, else it stays 0.
                    _activeBuyPositionCost = 1.0 * activePosition.BuyTotalCost / activePosition.BuyTotalQtt - 1.0 * passivePosition.SellTotalCostDpst / passivePosition.SellTotalQttDpst;
                }
                _maximumActiveSellQtt = Math.Min(activePosition.SellTotalQttDpst * passiveQty, passivePosition.BuyTotalQtt * activeQty);
                activeSellAvlbQtt = Math.Min(activePosition.SellTotalQttDpstToday, passivePosition.BuyTotalQttToday);
                _activeSellPositionCost = 0;
                if (activePosition.SellTotalQttDpst != 0 && passivePosition.BuyTotalQtt != 0)
                {
                    _activeSellPositionCost = 1.0 * activePosition.SellTotalCostDpst / activePosition.SellTotalQttDpst - 1.0 * passivePosition.BuyTotalCost / passivePosition.BuyTotalQtt;
                }
                #endregion active


                #region active deal info
                Dictionary<String, Int64[]> map = new Dictionary<string, Int64[]>();
                // Deals are gathered under the active leg's member code. Each key is exchange,
                // contract and direction joined by '\0', so distinct ids can't run together; the
                // bool becomes its text form, matching the lookups below that append true or
                // false.
                datas.DealItems.Look(strategyMemberCode, delegate(ICollection<DealInfo> deals) {
                    foreach (DealInfo d in deals) {
                        Int64[] vs;
                        if (!map.TryGetValue(d.ExchangeId + '\0' + d.ContractId + '\0' + d.BuyDirection, out vs)) {
                            vs = new Int64[] {
                                0,
                                0,
                                0,
                            };
                            map[d.ExchangeId + '\0' + d.ContractId + '\0' + d.BuyDirection] = vs;
                        }
                        // Per key, slot 0 sums balance, slot 1 sums fees and slot 2 counts
                        // quantity from deals that aren't openings.
                        vs[0] += d.Balance;
                        vs[1] += d.Poundage;
                        if (d.OffsetFlag != OffsetFlag.Open) {
                            vs[2] += d.DealQtt;
                        }
                    }
                });

                totalBuyBalance = 0;
                totalBuyPoundage = 0;
                buyPostingCount = 0;
                Int64[] final = new Int64[4];
                // Buy-spread totals combine active buy deals with passive sell deals.
                if (map.TryGetValue(activePosition.ExchangeId + '\0' + activePosition.ContractId + '\0' + true, out final)) {
                    totalBuyPoundage += final[1];
                    totalBuyBalance += final[0];
                    buyPostingCount += final[2];
                }
                if (map.TryGetValue(passivePosition.ExchangeId + '\0' + passivePosition.ContractId + '\0' + false, out final)) {
                    totalBuyPoundage += final[1];
                    totalBuyBalance += final[0];
                    buyPostingCount += final[2];
                }


                totalSellBalance = 0;
                totalSellPoundage = 0;
                sellPostingCount = 0;
                // Sell-spread totals combine active sell deals with passive buy deals, the reverse
                // pairing of the buy side.
                if (map.TryGetValue(activePosition.ExchangeId + '\0' + activePosition.ContractId + '\0' + false, out final)) {
                    totalSellPoundage += final[1];
                    totalSellBalance += final[0];
                    sellPostingCount += final[2];
                }
                if (map.TryGetValue(passivePosition.ExchangeId + '\0' + passivePosition.ContractId + '\0' + true, out final)) {
                    totalSellPoundage += final[1];
                    totalSellBalance += final[0];
                    sellPostingCount += final[2];
                }
                #endregion

                // Maximum sizes are divided back by passiveQty with integer division before being
                // handed to the collection.
                strategys.LoadWidthPosition(true, _maximumActivebuyQtt/passiveQty, activeBuyAvlbQtt, _activeBuyPositionCost, buyPostingCount, totalBuyBalance, totalBuyPoundage,
                    _maximumActiveSellQtt/passiveQty, activeSellAvlbQtt, _activeSellPositionCost, sellPostingCount, totalSellBalance, totalSellPoundage);
            }
            #endregion 读取仓位
        }
        /// <summary>
        /// Needs both contracts; lists each file in the strategy root directory as a menu item
        /// carrying the file and both contracts for LoadStrategyToolStripItemClick.
        /// </summary>
        private void loadStrategyButton_Click(object sender, EventArgs e) {
            ContractInfo ci1 = contractA.SelectedItem as ContractInfo;
            ContractInfo ci2 = contractB.SelectedItem as ContractInfo;
            if (ci1 != null && ci2 != null) 
            {
                cms.Items.Clear();
                DirectoryInfo rootDirInfo = StrategyInfoCollections.GetRootDirectoryInfo();
                foreach (FileInfo tempFile in rootDirInfo.GetFiles()) {
                    ToolStripMenuItem tsmi = new ToolStripMenuItem(tempFile.Name, null, LoadStrategyToolStripItemClick) { Tag = new Object[] { tempFile, ci1, ci2 } };
                    cms.Items.Add(tsmi);
                }
                cms.Show(loadStrategyButton, 0, 0);
            }
        }

        /// <summary>
        /// Validates inputs in screen order and stops at the first bad one, opening the combo or
        /// focusing and selecting the text box. The comparison and direction come from label Tags
        /// set by isBuySpread_SelectedIndexChanged; if those are unset, nothing happens. Both
        /// minimum quantities must be positive.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e) {
            ContractInfo ci1 = contractA.SelectedItem as ContractInfo;
            if (ci1 == null) {
                contractA.DroppedDown = true;
                return;
            }

            ContractInfo ci2 = contractB.SelectedItem as ContractInfo;
            if (ci2 == null) {
                contractB.DroppedDown = true;
                return;
            }

            ComboBoxValue<Boolean> isbuySpread = isBuySpread.SelectedItem as ComboBoxValue<Boolean>;
            if (isbuySpread == null)
            {
                isBuySpread.DroppedDown = true;
                return;
            }

            ComboBoxValue<CompareUnit> cr = isLarge.Tag as ComboBoxValue<CompareUnit>;
            if (cr == null) {
                return;
            }
            double sp;
            if (!double.TryParse(spread.Text, out sp)) {
                spread.Focus();
                spread.SelectAll();
                return;
            }
            ComboBoxValue<bool> huld = isBuy.Tag as ComboBoxValue<bool>;
            if (huld == null) {
                return;
            }
            long qtt;
            if (!long.TryParse(planQtt.Text, out qtt)) {
                planQtt.Focus();
                planQtt.SelectAll();
                return;
            }

            long qttSell;
            if (!long.TryParse(planQttSell.Text, out qttSell))
            {
                planQttSell.Focus();
                planQttSell.SelectAll();
                return;
            }

            short jumpedPrices;
            if (!short.TryParse(passvn.Text, out jumpedPrices)) {
                passvn.Focus();
                passvn.SelectAll();
                return;
            }

            long activeMinDiffQty;
            if (!long.TryParse(minDiffQttTextBox.Text, out activeMinDiffQty) || activeMinDiffQty <= 0) {
                minDiffQttTextBox.Focus();
                minDiffQttTextBox.SelectAll();
                return;
            }

            long passiveMinDiffQty;
            if (!long.TryParse(minDiffQttSellTextBox.Text, out passiveMinDiffQty) || passiveMinDiffQty <= 0)
            {
                minDiffQttSellTextBox.Focus();
                minDiffQttSellTextBox.SelectAll();
                return;
            }

            // LCM
            long lcmMinDiffQtt = LCM(new long[] { activeQty, passiveQty, activeMinDiffQty, passiveMinDiffQty });

            // The plan quantity is the smaller leg total on the ratio basis, floored to the LCM of
            // the ratio and both minimum quantities. Example: ratio 2:3, minimums 1 and 1 give LCM
            // 6; inputs 10 and 10 give min(30, 20) = 20, floored to 18.
            StrategyInfo info = new StrategyInfo() {
                ActiveExchangeId = ci1.ExchangeId,
                ActiveContractId = ci1.ContractId,
                PassiveExchangeId=ci2.ExchangeId,
                PassiveContractId=ci2.ContractId,
                PassiveJumpPriceNum = jumpedPrices,
                IsBuySpread=isbuySpread.Value,
                Compare = cr.Value,
                Spread = StringUtils.DisplayToStorage(sp),
                IsBuyDirection = huld.Value,
                PlanQtt = Math.Min(qtt * passiveQty, qttSell * activeQty) / lcmMinDiffQtt * lcmMinDiffQtt,
                IsCloseOnly = this.closeOnly.Checked,
                MinDiffQtt = lcmMinDiffQtt,

                ActiveRateQty = activeQty,
                ActiveMinDiffQty = activeMinDiffQty,
                PassiveRateQty = passiveQty,
                PassiveMinDiffQty = passiveMinDiffQty,
            };
            // Reset runs on the new strategy before it is handed to the collection.
            info.Reset();
            strategys.Add(info);
        }

        /// <summary>
        /// Greatest common divisor by Euclid's method after swapping so that m ≥ n. n must be
        /// non-zero, since m % n would throw; the ratio handlers call it only with both values
        /// positive. Example: (4, 6) swaps to (6, 4), remainder 2, then (4, 2) divides evenly and
        /// returns 2.
        /// </summary>
        static int MD(int m, int n)
        {
            if (m < n)
            {
                int temp = m;
                m = n;
                n = temp;
            }
            for (int k = m % n; m % n != 0; m = n, n = k)//原理:公约数能整除被除数和除数
            {
                k = m % n;
            }
            return n;
        }

        /// <summary>
        /// LCM of the leg ratio alone, used to floor quote quantities in OnQuotationChanged.
        /// </summary>
        private long LCM()
        {
            return LCM(new long[] { activeQty, passiveQty });
        }

        /// <summary>
        /// Brute-force LCM: counts up from the smallest value and returns the first number
        /// divisible by every value. The product is always a common multiple, so it is returned if
        /// none is found below it. Example [2, 3]: 2 through 5 fail, the loop stops at 6 and
        /// returns 6. A zero value gives product 0 and returns 0. Time grows with the product.
        /// </summary>
        private static long LCM(long[] arr)
        {
            long product = 1;
            long findStart = long.MaxValue;
            foreach (long v in arr)
            {
                product *= v;
                findStart = Math.Min(findStart, v);
            }

            long i = findStart;
            for (; i < product; i++)
            {
                bool suceess = true;
                foreach (long v in arr)
                {
                    if (i % v != 0L)
                    {
                        suceess = false;
                        break;
                    }
                }
                if (suceess)
                {
                    return i;
                }
            }
            return i;
        }

        /// <summary>
        /// Edits the first selected strategy in place after the same validation as addButton_Click
        /// and does nothing without a selection. The collection's buy and sell can-do totals are
        /// kept consistent when direction, plan or close-only changes. Each adjustment uses the
        /// strategy's state at that point, so the order of steps below matters.
        /// </summary>
        private void modifyButton_Click(object sender, EventArgs e) {
            if (listView.SelectedItems.Count > 0) {
                StrategyInfo info = listView.SelectedItems[0].Tag as StrategyInfo;

                ContractInfo ci1 = contractA.SelectedItem as ContractInfo;
                if (ci1 == null) {
                    contractA.DroppedDown = true;
                    return;
                }

                ContractInfo ci2 = contractB.SelectedItem as ContractInfo;
                if (ci2 == null) {
                    contractB.DroppedDown = true;
                    return;
                }

                ComboBoxValue<Boolean> isbuySpread = isBuySpread.SelectedItem as ComboBoxValue<Boolean>;
                if (isbuySpread == null)
                {
                    isBuySpread.DroppedDown = true;
                    return;
                }

                ComboBoxValue<CompareUnit> cr = isLarge.Tag as ComboBoxValue<CompareUnit>;
                if (cr == null) {
                    return;
                }

                // 价差
                double sp;
                if (!double.TryParse(spread.Text, out sp)) {
                    spread.Focus();
                    spread.SelectAll();
                    return;
                }
                ComboBoxValue<bool> huld = isBuy.Tag as ComboBoxValue<bool>;
                if (huld == null) {
                    return;
                }
                // 报单量
                long qtt;
                if (!long.TryParse(planQtt.Text, out qtt)) {
                    planQtt.Focus();
                    planQtt.SelectAll();
                    return;
                }

                long qttSell;
                if (!long.TryParse(planQttSell.Text, out qttSell))
                {
                    planQttSell.Focus();
                    planQttSell.SelectAll();
                    return;
                }

                short jumpedPrices;
                if (!short.TryParse(passvn.Text, out jumpedPrices)) {
                    passvn.Focus();
                    passvn.SelectAll();
                    return;
                }

                long activeMinDiffQty;
                if (!long.TryParse(minDiffQttTextBox.Text, out activeMinDiffQty) || activeMinDiffQty <= 0) {
                    minDiffQttTextBox.Focus();
                    minDiffQttTextBox.SelectAll();
                    return;
                }

                long passiveMinDiffQty;
                if (!long.TryParse(minDiffQttSellTextBox.Text, out passiveMinDiffQty) || passiveMinDiffQty <= 0)
                {
                    minDiffQttSellTextBox.Focus();
                    minDiffQttSellTextBox.SelectAll();
                    return;
                }

                info.ActiveExchangeId = ci1.ExchangeId;
                info.ActiveContractId = ci1.ContractId;
                info.PassiveExchangeId = ci2.ExchangeId;
                info.PassiveContractId = ci2.ContractId;
                info.PassiveJumpPriceNum = jumpedPrices;

                // Switching direction moves the current can-do quantity from one side to the
                // other. Example: can-do 12 switched to buy adds 12 to buy and 12 is taken from
                // sell. It runs before close-only changes, so the old close-only flag is used.
                if (info.IsBuySpread != isbuySpread.Value)
                {
                    info.IsBuySpread = isbuySpread.Value;
                    long v = info.IsBuySpread ? info.CanDoQtt : -info.CanDoQtt;
                    strategys.CanDoQttPlusd(true, info.IsValid, info.IsCloseOnly, v);
                    strategys.CanDoQttPlusd(false, info.IsValid, info.IsCloseOnly, -v);
                }
                info.Compare = cr.Value;
                info.Spread = StringUtils.DisplayToStorage(sp);
                info.IsBuyDirection = huld.Value;

                long lcmMinDiffQtt = LCM(new long[] { activeQty, passiveQty, activeMinDiffQty, passiveMinDiffQty });
                // Same formula as in addButton_Click, so a plan can be compared and converted back
                // in listView_SelectedIndexChanged.
                long newPlanQtt = Math.Min(qtt * passiveQty, qttSell * activeQty) / lcmMinDiffQtt * lcmMinDiffQtt;
                if (info.PlanQtt != newPlanQtt)
                {
                    // Reset gets the can-do quantity shifted by the plan change, so it must run
                    // before PlanQtt is overwritten. Example: can-do 6, plan 18 to 24 resets to
                    // 12.
                    info.Reset(info.CanDoQtt + newPlanQtt - info.PlanQtt);
                    info.PlanQtt = newPlanQtt;
                }

                Boolean _closeOnly = this.closeOnly.Checked;
                if (info.IsCloseOnly != _closeOnly) {
                    info.IsCloseOnly = _closeOnly;
                    // Turning close-only on removes the can-do quantity and turning it off adds it
                    // back.
                    long v = info.IsCloseOnly ? -info.CanDoQtt : info.CanDoQtt;
                    strategys.CanDoQttPlusd(info.IsBuySpread, info.IsValid, false, v);
                }

                info.MinDiffQtt = lcmMinDiffQtt;
                info.ActiveMinDiffQty = activeMinDiffQty;
                info.PassiveMinDiffQty = passiveMinDiffQty;

                strategys.Modify(info);
            }
        }

        /// <summary>
        /// Keys are collected first, so the selection is fully enumerated before any removal; each
        /// Remove leads to OnRemoved dropping the row.
        /// </summary>
        private void deleteButton_Click(object sender, EventArgs e) {
            List<string> keys = new List<string>();
            foreach (ListViewItem item in listView.SelectedItems) {
                keys.Add((item.Tag as StrategyInfo).Key);
            }
            foreach (string key in keys) {
                strategys.Remove(key);
            }
        }

        /// <summary>
        /// Copies the first selected strategy back into the input controls. The direction combo is
        /// set first because its change handler rewrites the comparison and direction labels with
        /// defaults, which the next lines replace with this strategy's values.
        /// </summary>
        private void listView_SelectedIndexChanged(object sender, EventArgs e) {
            if (listView.SelectedItems.Count > 0) {
                StrategyInfo info = listView.SelectedItems[0].Tag as StrategyInfo;

                isBuySpread.SelectedItem = StrategyUtils.GetIsBuySpread(info.IsBuySpread);
                isLarge.Text = StrategyUtils.GetCompare(info.Compare).Text;
                isLarge.Tag = StrategyUtils.GetCompare(info.Compare);
                spread.Text = StringUtils.AsMoney(info.Spread);
                isBuy.Text = StrategyUtils.GetIsBuyRate(info.IsBuyDirection).Text;
                isBuy.Tag = StrategyUtils.GetIsBuyRate(info.IsBuyDirection);
                // Inverse of the plan formula. Example: plan 18 with ratio 2:3 shows 6 in planQtt
                // and 9 in planQttSell.
                planQtt.Text = (info.PlanQtt / passiveQty).ToString();
                planQttSell.Text = (info.PlanQtt / activeQty).ToString();
                this.closeOnly.Checked = info.IsCloseOnly;
                passvn.Text = info.PassiveJumpPriceNum.ToString();

                minDiffQttTextBox.Text = info.ActiveMinDiffQty.ToString();
                minDiffQttSellTextBox.Text = info.PassiveMinDiffQty.ToString();
            }
        }

        /// <summary>
        /// Reads the stored ratio for the current pair, active first and passive second, into the
        /// fields and boxes. The path joins the root directory's FullName, "..\\" and both contract
        /// ids. It returns false when the file is missing or has fewer than two lines, and
        /// Int32.Parse throws on text that isn't a number.
        /// </summary>
        private bool LoadRate()
        {
            String fip = StrategyInfoCollections.GetRootDirectoryInfo().FullName + "..\\" + activeContractId + "__" + passiveContractId;
            if (File.Exists(fip))
            {
                String[] content = File.ReadAllLines(fip);
                if (content.Length >= 2)
                {
                    this.activeQty = Int32.Parse(content[0]);
                    this.passiveQty = Int32.Parse(content[1]);
                    this.qttA.Text = activeQty.ToString();
                    this.qttB.Text = passiveQty.ToString();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the current ratio as two lines, active then passive, to the same path LoadRate
        /// reads.
        /// </summary>
        private void SaveRate()
        {
            String fip = StrategyInfoCollections.GetRootDirectoryInfo().FullName + "..\\" + activeContractId + "__" + passiveContractId;
            File.WriteAllLines(fip, new String[] { activeQty.ToString(), passiveQty.ToString() });
        }

        /// <summary>
        /// Enables the editing surface once both contracts are set and the ratio is positive. A
        /// positive ratio in memory is saved before loading, so it wins over the stored one; the
        /// file supplies the ratio only when none is set. It then raises ContractSelected, fills
        /// the minimum quantities from the contracts and restarts position checking for both legs.
        /// </summary>
        private void _Show()
        {
            if (activeExchangeId != null && activeContractId != null)
            {
                if (passiveExchangeId != null && passiveContractId != null)
                {
                    if (activeQty > 0 && passiveQty > 0)
                    {
                        SaveRate();
                    }

                    LoadRate();

                    if (activeQty > 0 && passiveQty > 0)
                    {
                        SaveRate();

                        listView.Enabled = true;
                        loadStrategyButton.Enabled = true;
                        saveStrategyButton.Enabled = true;
                        addButton.Enabled = true;
                        modifyButton.Enabled = true;
                        deleteButton.Enabled = true;
                        panel1.Enabled = true;
                        panel5.Enabled = true;
                        startButton.Enabled = true;

                        ContractInfo ci1 = datas.ContractItems[activeExchangeId, activeContractId];
                        ContractInfo ci2 = datas.ContractItems[passiveExchangeId, passiveContractId];
                        if (ContractSelected != null)
                        {
                            ContractSelected(new ContractInfo[] { ci1, ci2 });
                        }

                        // Every pass rewrites both minimum quantity boxes from the contracts'
                        // MinQtt, so earlier edits there are replaced.
                        minDiffQttTextBox.Text = ci1.MinQtt.ToString();
                        minDiffQttSellTextBox.Text = ci2.MinQtt.ToString();

                        // The checker is stopped before its contract list is replaced, then
                        // restarted with the active leg followed by the passive leg.
                        positionChecking.Stop();
                        positionChecking.Contracts.Clear();
                        positionChecking.Contracts.AddLast(new KeyValuePair<String, String>(activeExchangeId, activeContractId));
                        positionChecking.Contracts.AddLast(new KeyValuePair<String, String>(passiveExchangeId, passiveContractId));
                        positionChecking.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Adopts the new active contract and marks the fund count for a replay. It seeds the quote
        /// and position displays from current data rather than waiting for the next update, and
        /// refreshes the direction captions that include the contract id. The position is looked up
        /// under the first client id.
        /// </summary>
        private void contractA_SelectedIndexChanged(object sender, EventArgs e)
        {
            ContractInfo contractInfo = contractA.SelectedItem as ContractInfo;

            activeExchangeId = contractInfo.ExchangeId;
            activeContractId = contractInfo.ContractId;
            needCountAvlbFundQtt = true;

            QuotationInfo info = datas.QuotaionItems[contractInfo.ExchangeId, contractInfo.ContractId];
            if (info != null)
            {
                OnQuotationChanged(info);
            }

            Position position = datas.PositionItems[datas.MemberInfo.ClientIds[0], contractInfo.ExchangeId, contractInfo.ContractId];
            if (position != null)
            {
                OnPositionItems_Changed(this, new DataEventArgs<Position>(position));
            }

            isBuySpread_SelectedIndexChanged(sender, e);

            _Show();
        }

        /// <summary>
        /// Mirror of contractA_SelectedIndexChanged for the passive leg.
        /// </summary>
        private void contractB_SelectedIndexChanged(object sender, EventArgs e)
        {
            ContractInfo contractInfo = contractB.SelectedItem as ContractInfo;

            passiveExchangeId = contractInfo.ExchangeId;
            passiveContractId = contractInfo.ContractId;
            needCountAvlbFundQtt = true;
            
            QuotationInfo info = datas.QuotaionItems[contractInfo.ExchangeId, contractInfo.ContractId];
            if (info != null)
            {
                OnQuotationChanged(info);
            }

            Position position = datas.PositionItems[datas.MemberInfo.ClientIds[0], contractInfo.ExchangeId, contractInfo.ContractId];
            if (position != null)
            {
                OnPositionItems_Changed(this, new DataEventArgs<Position>(position));
            }

            isBuySpread_SelectedIndexChanged(sender, e);

            _Show();
        }

        /// <summary>
        /// Runs when the box loses focus. Text that fails to parse sets the ratio side to 0, which
        /// stops spread calculation. A valid ratio is reduced by its common divisor and written
        /// back to both boxes. Example: 4 and 6 become 2 and 3.
        /// </summary>
        private void qttB_TextChanged(object sender, EventArgs e)
        {
            Int32.TryParse(qttB.Text, out passiveQty);
            if (activeQty > 0 && passiveQty > 0)
            {
                int mdr = MD(activeQty, passiveQty);
                if (mdr != 1)
                {
                    activeQty = activeQty / mdr;
                    passiveQty = passiveQty / mdr;
                    this.qttA.Text = activeQty.ToString();
                    this.qttB.Text = passiveQty.ToString();
                }
            }
            OnQuotationChanged(null);
            _Show();
        }

        /// <summary>
        /// Same as qttB_TextChanged for the active side.
        /// </summary>
        private void qttA_TextChanged(object sender, EventArgs e)
        {
            Int32.TryParse(qttA.Text, out activeQty);
            if (activeQty > 0 && passiveQty > 0)
            {
                int mdr = MD(activeQty, passiveQty);
                if (mdr != 1)
                {
                    activeQty = activeQty / mdr;
                    passiveQty = passiveQty / mdr;
                    this.qttA.Text = activeQty.ToString();
                    this.qttB.Text = passiveQty.ToString();
                }
            }
            OnQuotationChanged(null);
            _Show();
        }


        /// <summary>
        /// Keeps IsValid in line with the checkbox and adds or removes the strategy's can-do
        /// quantity on its side when validity flips. Because nothing happens when they already
        /// agree, setting Checked from IsValid in OnChanged has no effect here.
        /// </summary>
        private void listView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            StrategyInfo info = e.Item.Tag as StrategyInfo;
            if (info.IsValid != e.Item.Checked)
            {
                info.IsValid = !info.IsValid;
                long v = info.IsValid ? info.CanDoQtt : -info.CanDoQtt;
                strategys.CanDoQttPlusd(info.IsBuySpread, true, info.IsCloseOnly, v);
            }
        }

        /// <summary>
        /// Each Checked assignment raises ItemChecked, so the can-do totals are updated through
        /// listView_ItemChecked.
        /// </summary>
        private void validAllButton_Click(object sender, EventArgs e)
        {
            foreach(ListViewItem listViewItem in listView.Items)
            {
                listViewItem.Checked=true;
            }
        }

        private void invalidAllButton_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem listViewItem in listView.Items)
            {
                listViewItem.Checked = false;
            }
        }

        /// <summary>
        /// Derives the comparison and both leg directions from the chosen spread direction; the
        /// comparison and passive direction use the opposite value. The Tags hold the ComboBoxValue
        /// objects read by add and modify. It is also called from the contract handlers, so the
        /// captions pick up the new contract ids.
        /// </summary>
        private void isBuySpread_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxValue<bool> value = isBuySpread.SelectedItem as ComboBoxValue<bool>;
            if (value != null)
            {
                isLarge.Tag = StrategyUtils.GetCompares(!value.Value);
                isLarge.Text = StrategyUtils.GetCompares(!value.Value).Text;
                isBuy.Tag = StrategyUtils.GetIsBuy(value.Value);
                isBuy.Text = StrategyUtils.GetIsBuy(value.Value).Text + activeContractId;
                isSell.Text = StrategyUtils.GetIsBuy(!value.Value).Text+ passiveContractId;
            }
        }

        /// <summary>
        /// Raised during a swap after the ids, quotes and ratio are exchanged but before the combo
        /// selections change.
        /// </summary>
        public event MethodInvoker Swap;

        /// <summary>
        /// These four methods forward a bulk close-only or validity change for one direction to the
        /// strategy collection.
        /// </summary>
        public void DoBuyCloseOnly(Boolean closeOnly)
        {
            this.strategys.BuyCloseOnly(closeOnly);
        }

        public void DoSellCloseOnly(Boolean closeOnly)
        {
            this.strategys.SellCloseOnly(closeOnly);
        }

        public void DoBuyValid(Boolean valid)
        {
            this.strategys.BuyValid(valid);
        }

        public void DoSellValid(Boolean valid)
        {
            this.strategys.SellValid(valid);
        }

        /// <summary>
        /// Stores the fund and, when both quotes exist, computes how many ratio bundles it can open
        /// in each direction. Each leg's deposit uses the other leg's ratio count. A buy spread
        /// buys active at its ask and sells passive at its bid, and a sell spread does the reverse.
        /// Without both quotes only the fund is stored, and SpreadValue replays it later.
        /// </summary>
        public void OnAvlbFundChanged(long avlbFund)
        {
            this.avlbFund = avlbFund;

            QuotationInfo tempActiveInfo=activeQuotation;
            QuotationInfo tempPassiveInfo = passiveQuotation;
            if (tempActiveInfo != null && tempPassiveInfo != null)
            {
                ContractInfo activeContract = datas.ContractItems[tempActiveInfo.ExchangeId, tempActiveInfo.ContractId];
                ContractInfo passiveContract = datas.ContractItems[tempPassiveInfo.ExchangeId, tempPassiveInfo.ContractId];

                Int64 activeBuyDeposit = TradingUtils.Deposit(tempActiveInfo.Sell[0][0], passiveQty, activeContract.DepositRate.Buy, activeContract.DepositRate.BuyRatio, activeContract.ExchangeRate);
                Int64 activeSellDeposit = TradingUtils.Deposit(tempActiveInfo.Buy[0][0], passiveQty, activeContract.DepositRate.Sell, activeContract.DepositRate.SellRatio, activeContract.ExchangeRate);

                Int64 passiveBuyDeposit = TradingUtils.Deposit(tempPassiveInfo.Buy[0][0], activeQty, passiveContract.DepositRate.Sell, passiveContract.DepositRate.SellRatio, passiveContract.ExchangeRate);
                Int64 passiveSellDeposit = TradingUtils.Deposit(tempPassiveInfo.Sell[0][0], activeQty, passiveContract.DepositRate.Buy, passiveContract.DepositRate.BuyRatio, passiveContract.ExchangeRate);

                long buyOpenQtt = 0;
                long sellOpenQtt = 0;

                long lcmMinDiffQtt = LCM(new long[] { activeQty, passiveQty });
                if (activeBuyDeposit + passiveBuyDeposit != 0)
                {
                    // The division is on longs and floors before scaling. Example: fund 100000
                    // over deposits 30000 gives 3, times LCM 6 gives 18. A zero deposit sum is
                    // skipped and leaves the quantity at 0.
                    buyOpenQtt = TradingUtils.RoundBy((Int64)(avlbFund / (activeBuyDeposit + passiveBuyDeposit) * lcmMinDiffQtt), lcmMinDiffQtt);
                }
                if (activeSellDeposit + passiveSellDeposit != 0)
                {
                    sellOpenQtt = TradingUtils.RoundBy((Int64)(avlbFund / (activeSellDeposit + passiveSellDeposit) * lcmMinDiffQtt), lcmMinDiffQtt);
                }

                this.BeginInvoke(new MethodInvoker(delegate() { 
                    avlbFundCanOpenBuy.Text=buyOpenQtt.ToString();
                    avlbFundCanOpenSell.Text=sellOpenQtt.ToString();
                }));
            }
        }

        /// <summary>
        /// Posts the collection's buy-side can-do total to its label on the UI thread; the sell
        /// handler below does the same for the sell side.
        /// </summary>
        void OnStrategyBuyCandoQttChanged(long qtt) {
            strategyCanOpenBuy.BeginInvoke(new Action<long>(delegate(Int64 o) {
                strategyCanOpenBuy.Text = o.ToString();
            }), new object[] { qtt });
        }
        void OnStrategySellCandoQttChanged(long qtt) {
            strategyCanOpenSell.BeginInvoke(new Action<long>(delegate(Int64 o) {
                strategyCanOpenSell.Text = o.ToString();
            }), new object[] { qtt });
        }

        /// <summary>
        /// Double-clicking either contract caption asks for confirmation and then swaps the active
        /// and passive legs. Quotes and ratio are exchanged by hand, Swap is raised, the combo
        /// selections are exchanged, and finally the collection swaps its strategies.
        /// </summary>
        private void OnActivePassiveExchangeClick(object sender, EventArgs e)
        {
            if (activeExchangeId != null && activeContractId != null && passiveExchangeId != null && passiveContractId != null)
            {
                DialogResult dr = MessageBox.Show("是否交换主被动合约(需确定无挂单)？", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    // The ids are cleared first, so while the first combo change fires, _Show
                    // finds the other leg unset and neither saves a ratio nor restarts checking
                    // for a half-swapped pair.
                    activeExchangeId = passiveContractId = passiveExchangeId = activeContractId = null;

                    QuotationInfo temp = activeQuotation;
                    activeQuotation = passiveQuotation;
                    passiveQuotation = temp;

                    Int32 tempQty = activeQty;
                    activeQty = passiveQty;
                    passiveQty = tempQty;
                    this.qttA.Text = activeQty.ToString();
                    this.qttB.Text = passiveQty.ToString();

                    if (Swap != null)
                    {
                        Swap();
                    }
                    
                    Object contract = contractA.SelectedItem;
                    Object conctractB = contractB.SelectedItem;
                    // Each assignment fires that combo's selection handler, which sets the new
                    // ids; _Show runs fully only after the second one.
                    contractA.SelectedItem = conctractB;
                    contractB.SelectedItem = contract;

                    strategys.Swap();
                }
            }
        }

        /// <summary>
        /// Raised by _Show with [active, passive] contracts each time it enables the surface.
        /// </summary>
        public event Action<ContractInfo[]> ContractSelected;

        /// <summary>
        /// Running state shown on the start button; toggled by clicks or set by SetStarted.
        /// </summary>
        bool started;

        public event StartRateButtonClicked StartRateChanged;

        /// <summary>
        /// Must run on the UI thread because it changes the button. It updates the text and colour
        /// for the state, then raises StartRateChanged synchronously.
        /// </summary>
        void SetStarted0(Boolean started) {
            this.started = started;
            this.startButton.Text = this.started ? "停止套利" : "启动套利";
            this.startButton.ForeColor = this.started ? Color.Red : Color.White;

            if (StartRateChanged != null) {
                StartRateChanged (this.started);
            }
        }
        /// <summary>
        /// Uses Invoke rather than BeginInvoke, so the caller waits until the state is applied and
        /// StartRateChanged has been raised.
        /// </summary>
        public void SetStarted(Boolean start){
            this.startButton.Invoke(new Action<Boolean>(delegate(Boolean s) {
                SetStarted0(s);
            }), new Object[] { start });
        }

        private void startButton_Click(object sender, EventArgs e)
        {
            SetStarted0(!started);
        }
    }
}
