/*
 * A WinForms quick-order panel. The user picks a contract, a price (a preset or a typed number), a
 * quantity, an open or close mode and a deposit or receipt guarantee, and the buy and sell buttons
 * send orders. OnActive subscribes to order responses, quotation updates, local parameter changes
 * and clicks from other panels, and OnInactive removes the same handlers. Quotation updates only
 * store the newest matching QuotationInfo; a 200 ms timer pushes it to both price buttons on the
 * UI thread when it differs from the last one shown. The fields exchange, contract and price, set
 * through AutoMark and the price combo, decide which quotation is tracked and which price each
 * button shows. DoOrderClicked turns the inputs into one or more OrderInfo requests, can ask for
 * confirmation, sends them and lists the result codes in the mark box.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Trade.Data;
using System.Timers;
using System.Drawing;
using System.ComponentModel;

namespace JALRITIA.DORVITEC.Trade.Controls
{
    public partial class FastOrderControl : TradeControl
    {
        /// <summary>
        /// Minimum gap between two accepted order clicks, measured in DateTime ticks of 100 ns. The
        /// default of 500000000 / 1000 = 500000 ticks is 50 ms.
        /// </summary>
        [Description("Unit Ticks"), DefaultValue(500000000L / 1000)]
        public long MinOrderDelim { get; set; }

        public FastOrderControl()
        {
            // Set before InitializeComponent, so the throttle in DoOrderClicked has its default
            // even if the designer never assigns the property.
            this.MinOrderDelim = 500000000 / 1000;
            InitializeComponent();
            // The guarantee list holds the DepositReceiptType values themselves, not text.
            // DoOrderClicked and OnPositionRowClicked compare SelectedItem with DEPOSIT and
            // RECEIPT using ==, and index 0 makes DEPOSIT the default.
            depositReceipt.Items.AddRange(new DepositReceiptType[] { DepositReceiptType.DEPOSIT, DepositReceiptType.RECEIPT });
            depositReceipt.SelectedIndex = 0;

            // Preset order here matches the PriceType enum. Each item carries its PriceType, which
            // orderPrice_SelectedIndexChanged stores in the price field.
            orderPrice.Items.AddRange(new ComboBoxValue<PriceType>[] {
                new ComboBoxValue<PriceType>(PriceType.OppPrice,"对手价"),
                new ComboBoxValue<PriceType>(PriceType.ThisPrice,"挂单价"),
                new ComboBoxValue<PriceType>(PriceType.HighPrice,"涨停价"),
                new ComboBoxValue<PriceType>(PriceType.LowPrice,"跌停价"),
                new ComboBoxValue<PriceType>(PriceType.NowPrice,"最新价")
            });
            // NumberOnly is off while the first preset is selected.
            orderPrice.NumberOnly = false;
            // Index 0 selects the opposite-price preset. This raises
            // orderPrice_SelectedIndexChanged, which sets price and runs AutoMark; no contract is
            // in the list yet, so AutoMark only finds a null selection.
            orderPrice.SelectedIndex = 0;
            // From here on, typed characters are filtered by OnKeyPress, and OnTextChanged
            // normalises the text.
            orderPrice.NumberOnly = true;
        }

        /// <summary>
        /// Every handler below casts Datas to IUserData, so the control only works when activated
        /// with such data. Each subscription made here has a matching removal in OnInactive.
        /// </summary>
        protected override void OnActive(object sender, object messageSender, object datas, ControlEvents events)
        {
            base.OnActive(sender, messageSender, datas, events);
            UserSetData.GetUserSet((this.Datas as IUserData).UserId);
            (this.Datas as IUserData).OrderItems.OrderResponsed += new EventHandler<DataEventArgs<OrderResponse[]>>(OnOrderResponsed);
            (this.Datas as IUserData).OrderItems.CancelResponsed += new EventHandler<DataEventArgs<CancelOrderResponse[]>>(OnCancelResponsed);
            (this.Datas as IUserData).LocalChanged += new EventHandler<DataEventArgs<LocalParams>>(OnLocalChanged);
            // Position rows clicked in another panel fill in the contract, quantity and guarantee
            // here (see OnPositionRowClicked).
            this.ControlEvents.PositionRowClicked += new EventHandler<PositionClickEventArgs>(OnPositionRowClicked);
            UserContractData.UserContractChanged += new EventHandler<DataEventArgs<string[]>>(OnUserContractChanged);
            (this.Datas as IUserData).QuotaionItems.QuotationChanged += new EventHandler<DataEventArgs<QuotationInfo>>(QuotaionItems_QuotationChanged);
            // Clicks on a quotation panel's price or quantity cells feed into
            // OnContractQuotationItemClicked, which acts only while the user's linkage setting is
            // on.
            this.ControlEvents.ContractQuotationItemClicked += new EventHandler<ContractQuotationEventArgs>(OnContractQuotationItemClicked);
            this.ControlEvents.QuotationRowClicked += new EventHandler<DataEventArgs<ContractInfo>>(ControlEvents_QuotationRowClicked);
        }

        /// <summary>
        /// Removing with freshly created delegates works because delegate equality compares target
        /// and method, not instance. The removals run in reverse order of OnActive.
        /// </summary>
        protected override void OnInactive(object sender)
        {
            base.OnInactive(sender);
            this.ControlEvents.QuotationRowClicked -= new EventHandler<DataEventArgs<ContractInfo>>(ControlEvents_QuotationRowClicked);
            this.ControlEvents.ContractQuotationItemClicked -= new EventHandler<ContractQuotationEventArgs>(OnContractQuotationItemClicked);
            (this.Datas as IUserData).QuotaionItems.QuotationChanged -= new EventHandler<DataEventArgs<QuotationInfo>>(QuotaionItems_QuotationChanged);
            UserContractData.UserContractChanged -= new EventHandler<DataEventArgs<string[]>>(OnUserContractChanged);
            this.ControlEvents.PositionRowClicked -= new EventHandler<PositionClickEventArgs>(OnPositionRowClicked);
            (this.Datas as IUserData).LocalChanged -= new EventHandler<DataEventArgs<LocalParams>>(OnLocalChanged);
            (this.Datas as IUserData).OrderItems.OrderResponsed -= new EventHandler<DataEventArgs<OrderResponse[]>>(OnOrderResponsed);
            (this.Datas as IUserData).OrderItems.CancelResponsed -= new EventHandler<DataEventArgs<CancelOrderResponse[]>>(OnCancelResponsed);
        }

        /// <summary>
        /// Builds one numbered line per response and plays the success or failure sound for each.
        /// The finished text replaces the whole mark box through BeginInvoke, so the UI control is
        /// touched only on its own thread. Example: codes 0 and 5 give "1. 报单成功.[id]" then "2.
        /// 报单失败：" followed by the text Resources gives for code 5.
        /// </summary>
        private void OnOrderResponsed(object sender, DataEventArgs<OrderResponse[]> e)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < e.Data.Length; i++)
            {
                OrderResponse info = e.Data[i];
                sb.Append(i + 1);
                sb.Append(". ");
                // Result code 0 means success; any other code is turned into text by
                // Resources.GetResultCode.
                if (info.ResultCode == 0)
                {
                    sb.Append("报单成功.[" + info.OrderId + "]");
                    SoundData.Get((this.Datas as IUserData).UserId).OrderSuccessSound.Play();
                }
                else
                {
                    sb.Append("报单失败：" + Resources.GetResultCode(info.ResultCode));
                    SoundData.Get((this.Datas as IUserData).UserId).OrderFailSound.Play();
                }
                sb.AppendLine();
            }

            // The string is passed as the delegate argument, so the lambda does not read the
            // StringBuilder after this method returns.
            mark.BeginInvoke(new Action<string>((string s) =>
            {
                mark.Text = s;
            }), sb.ToString());
        }

        /// <summary>
        /// Same numbered layout as OnOrderResponsed, but for cancel results, and no sound is
        /// played.
        /// </summary>
        private void OnCancelResponsed(object sender, DataEventArgs<CancelOrderResponse[]> e)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < e.Data.Length; i++)
            {
                CancelOrderResponse info = e.Data[i];
                sb.Append(i + 1);
                sb.Append(". ");
                if (info.ResultCode == 0)
                {
                    sb.Append("撤单指令发送成功.[" + info.OrderId + "]");
                }
                else
                {
                    sb.Append("报单失败：" + Resources.GetResultCode(info.ResultCode));
                }
                sb.AppendLine();
            }

            // Marshals the finished text to mark's thread; the whole box is replaced, not appended
            // to.
            mark.BeginInvoke(new Action<string>((string s) =>
            {
                mark.Text = s;
            }), sb.ToString());
        }

        // 行情实时更新
        private void QuotaionItems_QuotationChanged(object sender, DataEventArgs<QuotationInfo> e)
        {
            // Also reached directly from AutoMark with a lookup that may return null. In that case
            // the buttons are left unchanged.
            if (e.Data == null)
                return;
            // Only quotations for the selected exchange and contract count, and only while a price
            // preset is chosen. With a typed price (price null), incoming quotes never overwrite
            // the buttons.
            if (exchange != null && contract != null && exchange.ExchangeId.Equals(e.Data.ExchangeId) && contract.ContractId.Equals(e.Data.ContractId) && price != null)
            {
                // Only the newest quotation is kept. Updates arriving between two timer ticks
                // overwrite each other, and the timer shows only the last one.
                refleshQuotationInfo = e.Data;
                // The timer is created on the first matching quotation and then keeps running.
                // Later quotations only replace refleshQuotationInfo.
                if (!IsQuotationTimerInited)
                    InitQuotationTimer();
            }
        }

        /// <summary>
        /// Compares only the first two columns of each row and walks l1's rows. The QuotationInfo
        /// overload calls it only after checking that both arrays have the same length.
        /// </summary>
        private static bool Equals(long[][] l1, long[][] l2)
        {
            for (int i = 0; i < l1.Length; i++)
            {
                if (l1[i][0] != l2[i][0] || l1[i][1] != l2[i][1])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Two nulls are equal and one null is unequal; otherwise selected fields are compared.
        /// </summary>
        private static bool Equals(QuotationInfo q1, QuotationInfo q2)
        {
            bool result = false;
            if (q1 == null && q2 != null)
                result = false;
            else if (q1 != null && q2 == null)
                result = false;
            else if (q1 == null && q2 == null)
                result = true;
            else
            {
                // Cheap scalar and length checks run first, and the depth arrays only when they
                // pass. Fields not listed, such as FuseUpLimit and FuseDownLimit, do not count, so
                // a change in those alone does not refresh the buttons.
                result = q1.ExchangeId.Equals(q2.ExchangeId) && q1.ContractId.Equals(q2.ContractId) && q1.Buy.Length == q2.Buy.Length && q1.Sell.Length == q2.Sell.Length && q1.New == q2.New && q1.Qtt == q2.Qtt && q1.Volume == q2.Volume && q1.Position == q2.Position;
                if (result)
                    result = Equals(q1.Buy, q2.Buy) && Equals(q1.Sell, q2.Sell);
            }
            return result;
        }

        // 5 times / s
        private void InitQuotationTimer()
        {
            // Drops any earlier timer first, so at most one timer is raising Elapsed for this
            // control.
            DisposeQuotationTimer();
            refleshQuotationTimer = new System.Timers.Timer();
            // 200 ms gives at most five button refreshes a second, however fast quotations arrive.
            refleshQuotationTimer.Interval = 200;
            // System.Timers.Timer raises Elapsed on a thread-pool thread, which is why the handler
            // marshals the work with BeginInvoke.
            refleshQuotationTimer.Elapsed += new ElapsedEventHandler(refleshQuotationTimer_Elapsed);
            refleshQuotationTimer.Start();
            // QuotaionItems_QuotationChanged reads this flag, so it stops creating new timers once
            // one is running.
            IsQuotationTimerInited = true;
        }

        private void DisposeQuotationTimer()
        {
            // With no timer yet, the call does nothing and the flag keeps its value.
            if (refleshQuotationTimer != null)
            {
                refleshQuotationTimer.Elapsed -= new ElapsedEventHandler(refleshQuotationTimer_Elapsed);
                refleshQuotationTimer.Stop();
                refleshQuotationTimer.Dispose();
                // Once the flag is reset, the next matching quotation creates a new timer.
                IsQuotationTimerInited = false;
            }
        }

        /// <summary>
        /// True while refleshQuotationTimer exists and runs.
        /// </summary>
        private bool IsQuotationTimerInited = false;
        private System.Timers.Timer refleshQuotationTimer;

        /// <summary>
        /// refleshQuotationInfo is the latest matching quote written by the quotation handler.
        /// nowRefleshQuotation is the last quote handed to the UI.
        /// </summary>
        private QuotationInfo refleshQuotationInfo;
        private QuotationInfo nowRefleshQuotation;

        /// <summary>
        /// Runs on a timer thread. It hands a quote to the UI only when one exists, the window
        /// handle is there and the quote differs in value from the last one pushed.
        /// </summary>
        private void refleshQuotationTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Action<QuotationInfo> action = null;
            // IsHandleCreated guards BeginInvoke, which needs a window handle. The value
            // comparison stops an unchanged quote from repainting the buttons every 200 ms.
            if (refleshQuotationInfo != null && IsHandleCreated && !Equals(refleshQuotationInfo, nowRefleshQuotation))
            {
                // Recorded before the UI work runs, so the next tick compares against this quote
                // even if the queued delegate has not run yet.
                nowRefleshQuotation = refleshQuotationInfo;
                if (nowRefleshQuotation != null)
                {
                    if (action == null)
                    {
                        action = (QuotationInfo q) =>
                        {
                            // price is read when the delegate runs on the UI thread, not when it
                            // was queued. A preset changed in between is the one that counts.
                            if (price != null)
                            {
                                switch (price.Value)
                                {
                                    // The opposite price: buy shows the best sell level
                                    // (Sell[0][0]) and sell shows the best buy level. A level of 0
                                    // becomes null, which later makes DoOrderClicked refuse with
                                    // "无价格".
                                    case PriceType.OppPrice:
                                        buyButton.Value = q.Sell[0][0] == 0L ? new long?() : q.Sell[0][0];
                                        sellButton.Value = q.Buy[0][0] == 0L ? new long?() : q.Buy[0][0];
                                        break;
                                    // The same-side price: each button shows the best level on its
                                    // own side, with 0 again shown as no price.
                                    case PriceType.ThisPrice:
                                        buyButton.Value = q.Buy[0][0] == 0L ? new long?() : q.Buy[0][0];
                                        sellButton.Value = q.Sell[0][0] == 0L ? new long?() : q.Sell[0][0];
                                        break;
                                    // Limit presets copy the fuse limits to both buttons as they
                                    // are, without the zero-to-null rule.
                                    case PriceType.HighPrice:
                                        buyButton.Value = sellButton.Value = q.FuseUpLimit;
                                        break;
                                    case PriceType.LowPrice:
                                        buyButton.Value = sellButton.Value = q.FuseDownLimit;
                                        break;
                                    // Any other preset, in practice the latest price, shows q.New
                                    // on both buttons. New = 0 gives null on both.
                                    default:
                                        {
                                            var value = q.New == 0 ? new long?() : q.New;
                                            sellButton.Value = buyButton.Value = value;
                                        }
                                        break;
                                }
                            }
                        };
                    }
                    // Control.BeginInvoke queues the delegate with the quote as its argument. The
                    // timer thread does not wait for it.
                    BeginInvoke(action, nowRefleshQuotation);
                }
            }
        }

        /// <summary>
        /// Ignored while the contract is locked. A null contract selects the placeholder at index
        /// 0; otherwise the given ContractInfo object is selected.
        /// </summary>
        private void ControlEvents_QuotationRowClicked(object sender, DataEventArgs<ContractInfo> e)
        {
            if (!contractLock.Checked)
            {
                if (e.Data == null)
                {
                    contractId.SelectedIndex = 0;
                }
                else
                {
                    contractId.SelectedItem = e.Data;
                }
            }
        }

        // 打开指定的合同
        private void OnPositionRowClicked(object sender, PositionClickEventArgs e)
        {
            // Three branches: a buy-side position, a deposit-way sell position and otherwise a
            // receipt-way sell position. Each acts only when PriceOrQtt is false. Each fills the
            // contract and the available quantity, and switches the mode to close unless auto is
            // on. Example: BuyAvlbQtt 3 gives quantity "3" with DEPOSIT.
            if (e.IsBuyDirection)// buy
            {
                if (!e.PriceOrQtt)
                {
                    Position pos = e.Position;
                    long value = pos.BuyAvlbQtt;
                    // A position with nothing available does nothing. While locked, only a
                    // position of the already selected contract is taken; the check compares the
                    // ContractInfo objects by reference.
                    if (value > 0 &&
                        (!contractLock.Checked ||
                            (contractLock.Checked &&
                                contractId.SelectedItem == (this.Datas as IUserData).ContractItems[
                                        pos.ExchangeId, pos.ContractId]
                            )
                        )
                    )
                    {
                        // Selecting the contract runs AutoMark through SelectedIndexChanged before
                        // the quantity and guarantee below are filled in.
                        contractId.SelectedItem = (this.Datas as IUserData).ContractItems[
                                        pos.ExchangeId, pos.ContractId
                                    ];
                        orderQtt.Text = value.ToString();
                        depositReceipt.SelectedItem = DepositReceiptType.DEPOSIT;
                        // In auto mode the radios are disabled, and DoOrderClicked chooses open or
                        // close itself, so they are left alone.
                        if (!auto.Checked)
                            close.Checked = true;
                    }
                }
            }
            else if (e.IsDepositWay)// sell and open
            {
                if (!e.PriceOrQtt)
                {
                    Position pos = e.Position;
                    // The deposit-side sellable quantity is used, and the guarantee is forced to
                    // DEPOSIT below.
                    long value = pos.SellAvlbQttDpst;
                    if (value > 0 &&
                        (!contractLock.Checked ||
                            (contractLock.Checked &&
                                contractId.SelectedItem == (this.Datas as IUserData).ContractItems[
                                        pos.ExchangeId, pos.ContractId
                                    ]
                            )
                        )
                    )
                    {
                        contractId.SelectedItem = (this.Datas as IUserData).ContractItems[
                                        pos.ExchangeId, pos.ContractId
                                    ];
                        orderQtt.Text = value.ToString();
                        depositReceipt.SelectedItem = DepositReceiptType.DEPOSIT;
                        if (!auto.Checked)
                            close.Checked = true;
                    }
                }
            }
            else// sell and close
            {
                if (!e.PriceOrQtt)
                {
                    Position pos = e.Position;
                    // The receipt-side sellable quantity is used, and the guarantee is set to
                    // RECEIPT.
                    long value = pos.SellAvlbQttRcpt;
                    if (value > 0)
                    {
                        if (!contractLock.Checked ||
                            (contractLock.Checked &&
                                contractId.SelectedItem == (this.Datas as IUserData).ContractItems[
                                        pos.ExchangeId, pos.ContractId
                                    ]
                            )
                        )
                        {
                            contractId.SelectedItem = (this.Datas as IUserData).ContractItems[
                                        pos.ExchangeId, pos.ContractId
                                    ];
                            orderQtt.Text = value.ToString();
                            if (!auto.Checked)
                                close.Checked = true;
                            // Set last here, after the mode, which matters only to handlers that
                            // read these controls while they change.
                            depositReceipt.SelectedItem = DepositReceiptType.RECEIPT;
                        }
                    }
                }
            }
        }

        // 本地参数变化，加载合同和客户编码，并自动选择上次选定的合同
        private void OnLocalChanged(object sender, DataEventArgs<LocalParams> e)
        {
            // The client list is rebuilt on the UI thread with just this client id. A null id
            // leaves it empty.
            clientId.BeginInvoke(new Action<string>((string id) =>
            {
                clientId.Items.Clear();
                if (id != null)
                {
                    clientId.Items.Add(id);
                    clientId.SelectedItem = id;
                }
            }), e.Data.ClientId);

            // Loaded on the calling thread and captured by the lambda. An empty list means no
            // filter: every contract of the exchange is shown.
            List<string> contractIds = new List<string>(
                UserContractData.Load(
                    (this.Datas as IUserData).UserId,
                    e.Data.ExchangeInfo.ExchangeId
                )
            );

            // The ContractInfo[] is wrapped in an object[]. Passed bare, array covariance would
            // make BeginInvoke treat it as the whole argument list.
            contractId.BeginInvoke(new Action<ContractInfo[]>((ContractInfo[] o) =>
            {
                contractId.Items.Clear();
                // The placeholder string always sits at index 0, and other handlers reset to it
                // with SelectedIndex = 0. Code reading the selection uses "as ContractInfo", so
                // the placeholder reads as null.
                contractId.Items.Add("请选择合同");
                // Holds every contract received, including those filtered out of the list. It is
                // used to find the fresh object for the previously chosen contract.
                Dictionary<string, ContractInfo> dict = new Dictionary<string, ContractInfo>();
                if (o != null)
                {
                    foreach (ContractInfo c in o)
                    {
                        if (contractIds.Count > 0)
                        {
                            if (contractIds.Contains(c.ContractId))
                                contractId.Items.Add(c);
                        }
                        else
                        {
                            contractId.Items.Add(c);
                        }
                        // The "\0" separator keeps exchange "A" with contract "BC" apart from
                        // exchange "AB" with contract "C".
                        dict[c.ExchangeId + "\0" + c.ContractId] = c;
                    }
                }
                // contract is the last contract AutoMark recorded. With none, the placeholder is
                // selected.
                if (contract == null)
                {
                    contractId.SelectedIndex = 0;
                }
                else
                {
                    ContractInfo item;
                    // The same contract arrives as a new ContractInfo object, so it is matched by
                    // key and the new object is selected.
                    if (dict.TryGetValue(contract.ExchangeId + "\0" + contract.ContractId, out item))
                    {
                        contractId.SelectedItem = item;
                    }
                    else
                    {
                        if (contractLock.Checked)
                        {
                            // The lock is cleared before the placeholder is chosen. The lock
                            // handler only acts while a ContractInfo is selected, so this order
                            // re-enables the contract box.
                            contractLock.Checked = false;
                            contractId.SelectedIndex = 0;
                        }
                    }
                }
            }), new object[] { e.Data.Contracts });
        }

        // 用户选定合同变化
        private void OnUserContractChanged(object sender, DataEventArgs<string[]> e)
        {
            // An empty id list means no filter, as in OnLocalChanged.
            List<string> contractIds = new List<string>(e.Data);

            contractId.BeginInvoke(new Action<ContractInfo[]>((ContractInfo[] o) =>
            {
                // Captured before Clear. If that contract is filtered out, the placeholder is
                // selected, else it is selected again; the comparison is by reference.
                ContractInfo c = contractId.SelectedItem as ContractInfo;
                // Clear also drops the selection. The object captured above is restored at the end
                // if it is still listed.
                contractId.Items.Clear();
                contractId.Items.Add("请选择合同");
                if (o != null)
                {
                    foreach (ContractInfo oo in o)
                    {
                        if (contractIds.Count > 0)
                        {
                            if (contractIds.Contains(oo.ContractId))
                                contractId.Items.Add(oo);
                            else if (c == oo)
                                contractId.SelectedIndex = 0;
                        }
                        else
                        {
                            contractId.Items.Add(oo);
                        }
                    }
                    // Reselects by reference. A contract removed by the filter stays on the
                    // placeholder set in the loop.
                    if (c != null && contractId.Items.Contains(c))
                        contractId.SelectedItem = c;
                }
            }), new object[] { (this.Datas as IUserData).ContractItems[(this.Datas as IUserData).LocalExchange.ExchangeId] });
        }

        // 合同选定，导致其他栏目改变
        private void contractId_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also called from orderPrice_SelectedIndexChanged, so changing the price preset
            // refreshes the buttons and hints in the same way.
            AutoMark();
        }

        // 合同选定时，自动注入数据
        private void AutoMark()
        {
            // The placeholder string, or no selection, gives null here.
            ContractInfo info = contractId.SelectedItem as ContractInfo;
            // Without Datas there is nothing to look up, but the focused box's hint callback below
            // still runs.
            if (this.Datas != null)
            {
                if (info != null)
                {
                    // Locking is offered only while a real contract is selected.
                    contractLock.Enabled = true;
                    // exchange and contract are what QuotaionItems_QuotationChanged filters on, so
                    // they must be set before the call below.
                    exchange = (this.Datas as IUserData).ExchangeItems[info.ExchangeId];
                    contract = info;
                    // Both buttons format their values with the contract's own number of decimal
                    // places.
                    buyButton.ContractPriceDecimalPlaces = sellButton.ContractPriceDecimalPlaces = info.PriceDecimalPlaces;
                    // Pushes the current stored quote through the normal handler, so the buttons
                    // update without waiting for the next market update.
                    QuotaionItems_QuotationChanged(this, new DataEventArgs<QuotationInfo>(
                        (this.Datas as IUserData).QuotaionItems[info.ExchangeId, info.ContractId]
                    ));
                }
                else
                {
                    contractLock.Enabled = false;
                }
                // Other panels are told about every change, including a switch to the placeholder
                // (null).
                this.ControlEvents.FireContractSelected(this, new DataEventArgs<ContractInfo>(info));
            }
            // Runs the hint callback installed by whichever of the price or quantity box last got
            // focus. It stays null until one of them has.
            if (contractChangeEvent != null)
                contractChangeEvent(info);
        }

        /// <summary>
        /// When the selection is not a preset, the text is a typed price. price is cleared so the
        /// timer stops overwriting the buttons. Text that parses is converted to storage units and
        /// shown on both buttons; other text leaves them unchanged.
        /// </summary>
        private void OrderPrice_TextChanged(object sender, EventArgs e)
        {
            if (!(orderPrice.SelectedItem is ComboBoxValue<PriceType>))
            {
                price = null;
                orderPrice.DroppedDown = false;
                double d;
                if (Double.TryParse(orderPrice.Text, out d))
                    sellButton.Value = buyButton.Value = StringUtils.DisplayToStorage(d);
            }
        }

        /// <summary>
        /// SelectedItem can be a preset or null (OnPriceUpDown and linkage set it to null), so
        /// price becomes null for typed prices.
        /// </summary>
        private void orderPrice_SelectedIndexChanged(object sender, EventArgs e)
        {
            price = orderPrice.SelectedItem as ComboBoxValue<PriceType>;
            contractId_SelectedIndexChanged(sender, e);
        }

        private void OrderPrice_MouseClick(object sender, EventArgs e)
        {
            // Clicking the box opens the preset list, as does MouseDown below.
            orderPrice.DroppedDown = true;
        }

        private void OrderPrice_GotFocus(object sender, EventArgs e)
        {
            // Installs the price hint as the contract-change callback, so later contract switches
            // refresh it, and runs it once for the current contract.
            contractChangeEvent = (ContractInfo info) =>
            {
                if (info == null)
                {
                    // Without a contract the input limits are reset: 3 decimals and the widest
                    // range. The long bounds are converted to the box's double properties.
                    orderPrice.Decimals = 3;
                    orderPrice.MinValue = long.MinValue;
                    orderPrice.MaxValue = long.MaxValue;
                }
                else
                {
                    // MinDiffPrice is kept in storage units and converted for display, like the
                    // fuse limits below.
                    double minDiff = StringUtils.StorageToDisplay(info.MinDiffPrice);
                    QuotationInfo q = (this.Datas as IUserData).QuotaionItems[info.ExchangeId, info.ContractId];
                    // With no quotation yet there is no price range, and the hint is left as it is.
                    if (q == null)
                        return;
                    // The hint shows the fuse-limit range and the price tick in display units,
                    // replacing the mark text.
                    StringBuilder s = new StringBuilder("价格范围：");
                    s.Append(StringUtils.StorageToDisplay(q.FuseDownLimit));
                    s.Append(" - ");
                    s.Append(StringUtils.StorageToDisplay(q.FuseUpLimit));
                    s.Append("\r\n最小变动价格：");
                    s.Append(minDiff);
                    mark.Text = s.ToString();
                }
            };
            contractChangeEvent(contractId.SelectedItem as ContractInfo);
        }

        private void orderQtt_GotFocus(object sender, EventArgs e)
        {
            // Installs the quantity hint in place of the price hint. Without a contract the mark
            // box is left unchanged.
            contractChangeEvent = (ContractInfo info) =>
            {
                if (info != null)
                {
                    StringBuilder s = new StringBuilder();
                    s.Append("最大申报数量：");
                    s.Append(info.MaxQtt);
                    s.Append("\r\n最小申报数量：");
                    s.Append(info.MinQtt);
                    mark.Text = s.ToString();
                }
            };
            // Runs the hint once at once for the current selection.
            contractChangeEvent(contractId.SelectedItem as ContractInfo);
        }

        /// <summary>
        /// The hint callback of the box that last got focus. It persists after focus leaves, so
        /// contract switches keep updating that hint.
        /// </summary>
        private Action<ContractInfo> contractChangeEvent;

        private bool CheckPriceValid(ContractInfo info)
        {
            // Text that does not parse counts as valid, including empty text and preset names such
            // as "对手价", and so does any price while the contract has no quotation yet. The range
            // is inclusive: DownLimit <= p <= UpLimit.
            QuotationInfo q = (this.Datas as IUserData).QuotaionItems[info.ExchangeId, info.ContractId];
            double price;
            if (q != null && Double.TryParse(orderPrice.Text, out price))
            {
                // The check uses UpLimit and DownLimit, while the hint and OnPriceUpDown use the
                // Fuse limits.
                long p = StringUtils.DisplayToStorage(price);
                if (!(p <= q.UpLimit && p >= q.DownLimit))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Only checked when a contract is selected. Focus goes back before the text is cleared,
        /// and the cleared text then passes through OrderPrice_TextChanged as a typed value.
        /// </summary>
        private void OrderPrice_LostFocus(object sender, EventArgs e)
        {
            ContractInfo info = contractId.SelectedItem as ContractInfo;
            if (info != null)
            {
                if (!CheckPriceValid(info))
                {
                    orderPrice.Focus();
                    orderPrice.Text = string.Empty;
                    mark.AppendText("\r\n价格超出范围");
                }
            }
        }

        private void OnContractQuotationItemClicked(object sender, ContractQuotationEventArgs e)
        {
            UserSet us = UserSetData.GetUserSet((this.Datas as IUserData).UserId);
            // Linkage is a per-user setting; when it is off, clicks from the quotation panel are
            // ignored.
            if (!us.IsQotationLinkage)
                return;
            try
            {
                // The contract is looked up on the local exchange by the clicked id. Any exception
                // here or in the queued work is swallowed, so a failed linkage leaves the form as
                // it was.
                ContractInfo info = (this.Datas as IUserData).ContractItems[(this.Datas as IUserData).LocalExchange.ExchangeId, e.ContractId];
                if (info != null)
                {
                    Action<ContractInfo> action = null;
                    if (action == null)
                    {
                        action = (ContractInfo c) =>
                        {
                            try
                            {
                                // The lock only guards the contract. The price or quantity below
                                // is applied even while another contract stays selected.
                                if (!contractLock.Checked)
                                    contractId.SelectedItem = c;
                                // Codes with bit 20 set (1 << 20 | 1 = 1048577 and the rest of
                                // that group) fill the price, and codes with bit 21 fill the
                                // quantity. Any other code only changes the contract.
                                int typeCode = e.TypeCode;
                                long v = e.Value;
                                switch (typeCode)
                                {
                                    // price
                                    case 1 << 20 | 1:
                                    case 1 << 20 | 4:
                                    case 1 << 20 | 8:
                                    case 1 << 20 | 16:
                                    case 1 << 20 | 32:
                                    case 1 << 20 | 64:
                                    case 1 << 20 | 128:
                                    case 1 << 20 | 256:
                                        // price and the selection are cleared before the text is
                                        // set, so OrderPrice_TextChanged treats the text as a
                                        // typed price and sets both buttons.
                                        price = null;
                                        orderPrice.SelectedItem = null;
                                        // The clicked value is in storage units and is formatted
                                        // with the contract's decimal places.
                                        orderPrice.Text = StringUtils.AsPrice(v, c.PriceDecimalPlaces);
                                        break;
                                    // qtt
                                    case 1 << 21 | 1:
                                    case 1 << 21 | 4:
                                    case 1 << 21 | 8:
                                        orderQtt.Text = v.ToString();
                                        break;
                                }
                            }
                            catch (Exception) { }
                        };
                    }
                    // The lambda runs on the UI thread with the looked-up contract as its
                    // argument.
                    BeginInvoke(action, info);
                }
            }
            catch (Exception)
            {
            }
        }

        private void contractLock_CheckedChanged(object sender, EventArgs e)
        {
            // Only acts while a real contract is selected. Checking disables the contract box and
            // unchecking enables it again.
            if (contractId.SelectedItem is ContractInfo)
                contractId.Enabled = !((sender as CheckBox).Checked);
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            // The auto box turns off the manual open, close and close-today choices, because
            // DoOrderClicked then chooses them from the position.
            open.Enabled = close.Enabled = closeToday.Enabled = !(sender as CheckBox).Checked;
        }

        // up = true, down = false
        private void OnQttUpDown(bool up)
        {
            // The step is the contract's MinQtt, or 1 without a contract.
            ContractInfo info = contractId.SelectedItem as ContractInfo;
            long v = info == null ? 1 : info.MinQtt;
            long old;
            // Empty or unparsable text counts as 0.
            Int64.TryParse(orderQtt.Text, out old);
            if (up)
                old += v;
            else
                old -= v;
            // With a contract, a down step never drops below MinQtt. Example: MinQtt 5, "5" down
            // gives 0 and is raised to 5. "100" up with MaxQtt 100 gives 105 and is capped at 100.
            if (old < 0)
                old = 0;
            if (info != null)
            {
                if (up && old > info.MaxQtt)
                    old = info.MaxQtt;
                if (!up && old < info.MinQtt)
                    old = info.MinQtt;
            }
            // 0 is shown as empty text, which happens only without a contract, for example "1"
            // stepped down.
            orderQtt.Text = old == 0 ? string.Empty : old.ToString();
        }

        /// <summary>
        /// The third picture box steps the quantity up; the fourth steps it down.
        /// </summary>
        private void pictureBox3_Click(object sender, EventArgs e)
        {
            OnQttUpDown(true);
        }

        private void pictureBox4_Click(object sender, EventArgs e)
        {
            OnQttUpDown(false);
        }

        /// <summary>
        /// The arrow keys in the quantity box do the same as the step pictures.
        /// </summary>
        private void orderQtt_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Up: pictureBox3_Click(sender, e); break;
                case Keys.Down: pictureBox4_Click(sender, e); break;
            }
        }

        /// <summary>
        /// The first picture box steps the price up by one tick; the second steps it down.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            OnPriceUpDown(true);
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            OnPriceUpDown(false);
        }

        /// <summary>
        /// Picks a starting price, snaps it to the contract's tick grid, moves it one tick, then
        /// switches the box to a typed price. It clamps to the fuse limits and writes the result to
        /// the box and both buttons.
        /// </summary>
        private void OnPriceUpDown(bool up)
        {
            ContractInfo info = contractId.SelectedItem as ContractInfo;
            // v is one tick in storage units, or 1 storage unit without a contract.
            long v = info == null ? 1 : info.MinDiffPrice;
            QuotationInfo q = info == null ? null : (this.Datas as IUserData).QuotaionItems[info.ExchangeId, info.ContractId];
            long originalPrice;
            if (price == null)
            {
                double p;
                // A typed price starts from its own value. Unparsable text falls back to the
                // latest price, or BasePrice when the latest is 0.
                if (Double.TryParse(orderPrice.Text, out p))
                {
                    originalPrice = StringUtils.DisplayToStorage(p);
                }
                else
                {
                    // Without a quotation there is no starting point, and nothing changes.
                    if (q == null)
                        return;
                    originalPrice = q.New;
                    if (originalPrice == 0)
                        originalPrice = q.BasePrice;
                }
            }
            else
            {
                if (q == null)
                    return;
                // The limit presets start from their limit. The other presets start from the
                // latest price, not from the book level shown on the buttons.
                switch (price.Value)
                {
                    case PriceType.HighPrice:
                        originalPrice = q.FuseUpLimit;
                        break;
                    case PriceType.LowPrice:
                        originalPrice = q.FuseDownLimit;
                        break;
                    case PriceType.NowPrice:
                        originalPrice = q.New;
                        if (originalPrice == 0)
                            originalPrice = q.BasePrice;
                        break;
                    case PriceType.OppPrice:
                    case PriceType.ThisPrice:
                        originalPrice = q.New;
                        if (originalPrice == 0)
                            originalPrice = q.BasePrice;
                        break;
                    default:
                        originalPrice = q.New;
                        if (originalPrice == 0)
                            originalPrice = q.BasePrice;
                        break;
                }
            }
            // Snaps the start to the grid given by InitPrice and MinDiffPrice before stepping, so
            // the result stays on that grid.
            if (info != null)
                originalPrice = TradingUtils.RoundBy(originalPrice, info.InitPrice, info.MinDiffPrice);
            if (up)
                originalPrice += v;
            else
                originalPrice -= v;

            // Stepping always turns the price into a typed one. Clearing the selection raises
            // orderPrice_SelectedIndexChanged, and the Text set below raises
            // OrderPrice_TextChanged.
            price = null;
            orderPrice.SelectedItem = null;
            if (info == null)
            {
                // 如果合同为空，则表示临时价格
                orderPrice.Text = StringUtils.AsMoney(originalPrice);
            }
            else
            {
                // The clamp applies only in the direction of movement and only with a quotation.
                // With FuseUpLimit 1000 and tick 5, 1000 stepped up stays 1000.
                if (q != null && up && originalPrice > q.FuseUpLimit)
                    originalPrice = q.FuseUpLimit;
                // Example: FuseDownLimit 500, tick 5, 500 stepped down gives 495 and is raised
                // back to 500.
                if (q != null && !up && originalPrice < q.FuseDownLimit)
                    originalPrice = q.FuseDownLimit;
                // Formatted with the contract's decimal places, so the box shows the clamped
                // value.
                orderPrice.Text = StringUtils.AsPrice(originalPrice, info.PriceDecimalPlaces);
            }
            // The buttons get the exact storage value, not a value parsed back from the formatted
            // text.
            sellButton.Value = buyButton.Value = originalPrice;
        }

        private void orderPrice_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // The inner ComboBox marks Up and Down as handled, so these keys step the price
                // instead of moving through the presets.
                case Keys.Up: OnPriceUpDown(true); break;
                case Keys.Down: OnPriceUpDown(false); break;
            }
        }

        private void orderPrice_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressing the mouse in the box also opens the preset list.
            orderPrice.DroppedDown = true;
        }

        private bool CheckQttValid(ContractInfo info)
        {
            long q;
            // Text that does not parse counts as valid here. DoOrderClicked rejects empty text
            // separately.
            if (Int64.TryParse(orderQtt.Text, out q))
            {
                // Valid means MinQtt <= q <= MaxQtt and a whole multiple of MinQtt. Example:
                // MinQtt 2, MaxQtt 10 accepts 6 and rejects 7 and 12.
                if (!(q <= info.MaxQtt && q >= info.MinQtt && q % info.MinQtt == 0))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Ticks of the last accepted click. It starts at 0, so the first click always passes the
        /// throttle.
        /// </summary>
        private long lastOrderTime;

        private void DoOrderClicked(object sender, EventArgs e)
        {
            long currentOrderTime = DateTime.Now.Ticks;
            // A click inside the MinOrderDelim window is dropped silently.
            if (currentOrderTime - lastOrderTime < MinOrderDelim)
                return;
            // Manual mode rejects buying to open with a receipt guarantee, and selling to close or
            // close today with one. These rejections happen before lastOrderTime is updated, so
            // they do not start the throttle window.
            if (!auto.Checked)
            {
                if (sender == buyButton)
                {
                    if (open.Checked && depositReceipt.SelectedItem == DepositReceiptType.RECEIPT)
                    {
                        mark.Text = "不能买开仓单";
                        depositReceipt.DroppedDown = true;
                        SoundData.Get((this.Datas as IUserData).UserId).OrderFailSound.Play();
                        return;
                    }
                }
                else if (sender == sellButton)
                {
                    if (close.Checked || closeToday.Checked)
                    {
                        if (depositReceipt.SelectedItem == DepositReceiptType.RECEIPT)
                        {
                            mark.Text = "不能卖平仓单";
                            depositReceipt.DroppedDown = true;
                            SoundData.Get((this.Datas as IUserData).UserId).OrderFailSound.Play();
                            return;
                        }
                    }
                }
            }
            // Recorded before the contract, quantity and price checks, so a click that fails them
            // still starts the window.
            lastOrderTime = currentOrderTime;
            ContractInfo info = contractId.SelectedItem as ContractInfo;
            if (info == null)
            {
                contractId.Focus();
                contractId.DroppedDown = true;
                SoundData.Get((this.Datas as IUserData).UserId).OrderFailSound.Play();
                return;
            }
            // Empty text is caught here, because CheckQttValid accepts text that does not parse.
            if (orderQtt.Text.Length == 0 || !CheckQttValid(info))
            {
                orderQtt.Focus();
                mark.Text = "\r\n申报数量超出范围";
                SoundData.Get((this.Datas as IUserData).UserId).OrderFailSound.Play();
                return;
            }
            // The order price is the value shown on the clicked button, from a preset quote or a
            // typed price. null means no usable price.
            long? p = (sender as Button).Value;
            if (p == null)
            {
                mark.Text = "无价格";
                SoundData.Get((this.Datas as IUserData).UserId).OrderFailSound.Play();
                return;
            }
            long val = (sender as Button).Value.Value;
            long q = Int64.Parse(orderQtt.Text);
            // The member id is looked up per exchange, and auto mode uses it with the exchange and
            // contract to find the position.
            string member = (this.Datas as IUserData).MemberInfo[info.ExchangeId];
            List<OrderInfo> orders = new List<OrderInfo>();

            // 根据不同的订单下不同的仓位
            if (auto.Checked)
            {
                // Auto mode closes the opposite position first, today's part before older
                // holdings, then opens with the rest. Example: buy 10 with SellAvlbQttDpstToday 3
                // and SellAvlbQttDpst 5 gives close-today 3, close 2 and open 5.
                Position position = (this.Datas as IUserData).PositionItems[member, info.ExchangeId, info.ContractId];
                if (position != null)
                {
                    // 平仓
                    if (sender == buyButton)
                    {
                        if (depositReceipt.SelectedItem == DepositReceiptType.DEPOSIT)// 买
                        {
                            if (position.SellAvlbQttDpstToday > 0 && q > 0)
                            {
                                long max = Math.Min(position.SellAvlbQttDpstToday, q);
                                q -= max;
                                // The arguments follow the manual call below: contract, member,
                                // buy direction, offset, order type, deposit flag, price,
                                // quantity.
                                orders.Add(Sender.CreateOrderRequest(info, member, true, OffsetFlag.C, OrderType.CLOSE_TODAY, true, val, max));
                            }
                            // The older part is the total available minus today's.
                            if (position.SellAvlbQttDpst - position.SellAvlbQttDpstToday > 0 && q > 0)
                            {
                                long max = Math.Min(position.SellAvlbQttDpst - position.SellAvlbQttDpstToday, q);
                                q -= max;
                                orders.Add(Sender.CreateOrderRequest(info, member, true, OffsetFlag.C, OrderType.NORMAL, true, val, max));
                            }
                        }
                        else// 卖
                        {
                            // A receipt buy only closes receipt sell positions. The remainder is
                            // not opened, because opening below needs DEPOSIT.
                            if (position.SellAvlbQttRcptToday > 0 && q > 0)
                            {
                                long max = Math.Min(position.SellAvlbQttRcptToday, q);
                                q -= max;
                                orders.Add(Sender.CreateOrderRequest(info, member, true, OffsetFlag.C, OrderType.CLOSE_TODAY, false, val, max));
                            }
                            if (position.SellAvlbQttRcpt - position.SellAvlbQttRcptToday > 0 && q > 0)
                            {
                                long max = Math.Min(position.SellAvlbQttRcpt - position.SellAvlbQttRcptToday, q);
                                q -= max;
                                orders.Add(Sender.CreateOrderRequest(info, member, true, OffsetFlag.C, OrderType.NORMAL, false, val, max));
                            }
                        }
                    }
                    else
                    {
                        // A deposit sell closes buy positions, today's first. A receipt sell
                        // closes nothing and opens its whole quantity below.
                        if (depositReceipt.SelectedItem == DepositReceiptType.DEPOSIT)// 卖（平）
                        {
                            if (position.BuyAvlbQttToday > 0 && q > 0)
                            {
                                long max = Math.Min(position.BuyAvlbQttToday, q);
                                q -= max;
                                orders.Add(Sender.CreateOrderRequest(info, member, false, OffsetFlag.C, OrderType.CLOSE_TODAY, true, val, max));
                            }
                            if (position.BuyAvlbQtt - position.BuyAvlbQttToday > 0 && q > 0)
                            {
                                long max = Math.Min(position.BuyAvlbQtt - position.BuyAvlbQttToday, q);
                                q -= max;
                                orders.Add(Sender.CreateOrderRequest(info, member, false, OffsetFlag.C, OrderType.NORMAL, true, val, max));
                            }
                        }
                    }
                }
                // Whatever the closing orders did not use is opened.
                if (q > 0)
                {
                    // 开仓
                    if (sender == buyButton)
                    {
                        if (depositReceipt.SelectedItem == DepositReceiptType.DEPOSIT)// 买
                        {
                            // A buy with a receipt guarantee adds no open order. If nothing was
                            // closed either, the list stays empty and the click ends silently.
                            orders.Add(Sender.CreateOrderRequest(info, member, true, OffsetFlag.O, OrderType.NORMAL, true, val, q));
                        }
                    }
                    else
                    {
                        if (depositReceipt.SelectedItem == DepositReceiptType.DEPOSIT)// 卖开
                        {
                            orders.Add(Sender.CreateOrderRequest(info, member, false, OffsetFlag.O, OrderType.NORMAL, true, val, q));
                        }
                        else// 卖
                        {
                            orders.Add(Sender.CreateOrderRequest(info, member, false, OffsetFlag.O, OrderType.NORMAL, false, val, q));
                        }
                    }
                }
            }
            else
            {
                OffsetFlag flag;
                OrderType type;
                // Manual mode sends a single order, with offset and type taken from the checked
                // radio.
                if (open.Checked)
                {
                    flag = OffsetFlag.O;
                    type = OrderType.NORMAL;
                }
                else if (close.Checked)
                {
                    flag = OffsetFlag.C;
                    type = OrderType.NORMAL;
                }
                else if (closeToday.Checked)
                {
                    flag = OffsetFlag.C;
                    type = OrderType.CLOSE_TODAY;
                }
                else
                {
                    // With no radio checked, nothing is sent.
                    return;
                }
                orders.Add(Sender.CreateOrderRequest(info, member, sender == buyButton, flag, type, (depositReceipt.SelectedItem as DepositReceiptType).IsDeposit, val, q));
            }

            // Auto mode can produce no order at all, and then nothing is sent or shown.
            if (orders.Count == 0)
                return;
            // 确认
            bool next = true;
            // When confirmation is on, one message lists the contract and price from the first
            // order, which all orders share, and each order's direction, type and quantity joined
            // by "、".
            UserSet us = UserSetData.GetUserSet((this.Datas as IUserData).UserId);
            if (us.IsCheckOnOrder)
            {
                StringBuilder s = new StringBuilder(string.Format("合同{0}: 以价格{1}{2}", orders[0].ContractId,
                    StringUtils.AsPrice(orders[0].OrderPrice, info.PriceDecimalPlaces), info.PriceUnit));
                string f = " {0}{1} {2}手";
                bool first = true;
                foreach (OrderInfo v in orders)
                {
                    if (first)
                        first = false;
                    else
                        s.Append("、");
                    s.Append(string.Format(f, v.BuyDirection ? "买入" : "卖出", new OrderTypes(v.OffsetFlag, v.OrderType).Text, v.OrderQtt));
                }
                // Button index 1 is the second button, "取消", which cancels the whole batch.
                if (JALRITIA.DORVITEC.Controls.MessageBox.Show(FindForm(), s.ToString(),
                    "询问", MessageBoxIcon.Question, new string[] { "确认", "取消" }, 1) == 1)
                    next = false;
            }
            if (next)
            {
                mark.Text = "报单发送中...";
                List<int> results = new List<int>();
                foreach (OrderInfo o in orders)
                {
                    // Orders are sent one after another, and each result code is kept. A failure
                    // does not stop the later orders.
                    results.Add(Sender.Order(o, null, null));
                }
                // 是否清除报单量
                if (!us.IsKeepOrderQtt)
                    orderQtt.Text = string.Empty;
                // Clears the sending text; the numbered lines below list each order's result, 0
                // meaning it was sent.
                mark.Text = string.Empty;
                int j = 0;
                foreach (int result in results)
                {
                    if (result != 0)
                    {
                        mark.AppendText(++j + ". " + Resources.GetResultCode(result) + "\r\n");
                        SoundData.Get((this.Datas as IUserData).UserId).OrderFailSound.Play();
                    }
                    else
                    {
                        mark.AppendText(++j + ". 报单发送成功\r\n");
                    }
                }
            }
        }

        /// <summary>
        /// exchange and contract are set by AutoMark and filter incoming quotations. price is the
        /// chosen preset, or null while a typed price is in effect.
        /// </summary>
        private ExchangeInfo exchange;
        private ContractInfo contract;
        private ComboBoxValue<PriceType> price;

        /// <summary>
        /// 订货价格按钮
        /// </summary>
        private class Button : System.Windows.Forms.Button
        {
            /// <summary>
            /// A buy or sell button that draws the current price in its top third and its caption
            /// below a rule. It is double-buffered to avoid flicker at up to five updates a second.
            /// </summary>
            public Button()
                : base()
            {
                DoubleBuffered = true;
                SetStyle(
                    ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer,
                    true
                );
                UpdateStyles();
                // Both fonts start as the control's font until the designer sets TopFont and
                // BottomFont.
                topFont = base.Font;
                bottomFont = base.Font;
            }

            private string topText;
            [DefaultValue((string)null)]
            public string TopText
            {
                get { return topText; }
                set
                {
                    // Each property setter calls Refresh, so the button repaints at once.
                    topText = value;
                    Refresh();
                }
            }

            private System.Drawing.Font topFont;
            public System.Drawing.Font TopFont
            {
                get { return topFont; }
                set
                {
                    topFont = value;
                    Refresh();
                }
            }

            private string bottomText;
            [DefaultValue((string)null)]
            public string BottomText
            {
                get { return bottomText; }
                set
                {
                    bottomText = value;
                    Refresh();
                }
            }

            private System.Drawing.Font bottomFont;
            public System.Drawing.Font BottomFont
            {
                get { return bottomFont; }
                set
                {
                    bottomFont = value;
                    Refresh();
                }
            }

            /// <summary>
            /// Draws over the standard button. Example: Height 56 gives a top band of 18.67 px, a
            /// rule at about y 19.67, and the caption centred in the band below. Text is centred
            /// horizontally by its measured width.
            /// </summary>
            protected override void OnPaint(PaintEventArgs pevent)
            {
                base.OnPaint(pevent);
                var size = pevent.Graphics.MeasureString(TopText, TopFont);
                float height = ClientSize.Height / 3f, y;
                System.Drawing.RectangleF r = new System.Drawing.RectangleF(
                    (Width - size.Width) / 2, (height - size.Height) / 2 + 2,
                    ClientSize.Width, height
                );
                pevent.Graphics.DrawString(TopText, TopFont, new System.Drawing.SolidBrush(ForeColor), r);
                pevent.Graphics.DrawLine(
                    new System.Drawing.Pen(ForeColor),
                    new System.Drawing.PointF(4, height + 1),
                    new System.Drawing.PointF(ClientSize.Width - 5, height + 1)
                );
                size = pevent.Graphics.MeasureString(BottomText, BottomFont);
                y = height;
                // The second band starts at y and is twice as tall as the first, so together they
                // fill the client height.
                height = 2 * ClientSize.Height / 3f;
                r = new System.Drawing.RectangleF(
                    (Width - size.Width) / 2, y + (height - size.Height) / 2 + 2,
                    ClientSize.Width, y + height
                );
                pevent.Graphics.DrawString(BottomText, BottomFont, new System.Drawing.SolidBrush(ForeColor), r);
            }

            /// <summary>
            /// Decimal places used when the price is formatted into TopText, set from the contract
            /// in AutoMark.
            /// </summary>
            public int ContractPriceDecimalPlaces { get; set; }

            private long? value;
            [DefaultValue((string)null)]
            public long? Value
            {
                get { return value; }
                set
                {
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        // The assignment expression stores the value and passes it to AsPrice in
                        // one step, so TopText and Value always change together.
                        TopText = StringUtils.AsPrice(this.value = value, ContractPriceDecimalPlaces);
                    }));
                }
            }
        }

        /// <summary>
        /// 数字输入控件
        /// </summary>
        private class ComboBox : System.Windows.Forms.ComboBox
        {
            /// <summary>
            /// A ComboBox whose free text acts as a numeric field when NumberOnly is on. OnKeyPress
            /// filters keystrokes and OnTextChanged normalises the result.
            /// </summary>
            public ComboBox()
                : base()
            {
                DoubleBuffered = true;
                SetStyle(
                    ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer,
                    true
                );
                UpdateStyles();

                NumberOnly = true;
                MaxLength = 15;
                DecimalEnabled = true;
                Decimals = 2;
                NegativeEnabled = true;
                MinValue = Double.MinValue;
                MaxValue = Double.MaxValue;
                ImeMode = ImeMode.Disable;
            }

            /// <summary>
            /// Whatever IME mode is assigned, the base receives Disable, so the IME stays off.
            /// </summary>
            protected override ImeMode ImeModeBase
            {
                get
                {
                    return base.ImeModeBase;
                }
                set
                {
                    base.ImeModeBase = ImeMode.Disable;
                }
            }

            [Description("获取或设置是否允许小数"), DefaultValue(true)]
            public bool DecimalEnabled { get; set; }

            [Description("获取或设置小数位数"), DefaultValue(2)]
            public int Decimals { get; set; }

            [Description("获取或设置是否允许负数"), DefaultValue(true)]
            public bool NegativeEnabled { get; set; }

            [DefaultValue(Double.MinValue)]
            public double MinValue { get; set; }

            [DefaultValue(Double.MaxValue)]
            public double MaxValue { get; set; }

            [DefaultValue(true)]
            public bool NumberOnly { get; set; }

            /// <summary>
            /// Decides whether one typed character may go in at the caret position SelectionStart,
            /// judged against the current Text.
            /// </summary>
            private bool AllowedChar(char c)
            {
                switch (c)
                {
                    // A dot is refused when decimals are off, when the text already has one, in
                    // front of a leading minus sign, or right next to a minus sign.
                    case '.':
                        if (DecimalEnabled)
                        {
                            // 只能有一个小数点
                            if (Text.Contains("."))
                                return false;
                            // 小数点不能在0位
                            if (Text.StartsWith("-") && SelectionStart == 0)
                                return false;
                            // 小数点左右不能有负号
                            if (SelectionStart - 1 >= 0 && Text[SelectionStart - 1] == '-')
                                return false;
                            // The character after the caret is Text[SelectionStart], so this index
                            // looks one place further on.
                            if (SelectionStart + 1 < Text.Length && Text[SelectionStart + 1] == '-')
                                return false;
                        }
                        else
                        {
                            return false;
                        }
                        break;
                    case '-':
                        // A minus sign is allowed only once and only at position 0, and only while
                        // NegativeEnabled is on.
                        if (NegativeEnabled)
                        {
                            // 只能有一个负号
                            if (Text.StartsWith("-"))
                                return false;
                            // 负号只能在0位
                            if (SelectionStart != 0)
                                return false;
                        }
                        else
                        {
                            return false;
                        }
                        break;
                    default:
                        // Digits may not go in front of a leading minus sign. After the dot, the
                        // number of digits is limited by Decimals.
                        if (Char.IsDigit(c))
                        {
                            // 数字不能再负号之后
                            if (Text.StartsWith("-") && SelectionStart == 0)
                                return false;
                            // 小数点后只能输入指定位数
                            string s = Text;
                            // The dot position decides whether the caret is in the fraction part.
                            int index = s.IndexOf('.');
                            // The substring includes the dot. With Decimals 2, ".2" lets one more
                            // digit through and ".23" blocks the next one; digits before the dot are free.
                            if (index != -1 && SelectionStart > index && DecimalEnabled && Decimals >= 0)
                            {
                                s = s.Substring(index);
                                if (s.Length > Decimals)
                                    return false;
                            }
                        }
                        else if (!Char.IsControl(c))// 特殊字符，例如ctrl+c,ctrl+v的代表控制键，不禁用
                            return false;
                        break;
                }
                return true;
            }

            protected override void OnKeyDown(KeyEventArgs e)
            {
                // Up and Down are marked handled before the KeyDown event is raised. The native
                // list keeps its selection, and the control's own handlers still see the keys.
                e.Handled = e.KeyCode == Keys.Up || e.KeyCode == Keys.Down;
                base.OnKeyDown(e);
            }

            /// <summary>
            /// With NumberOnly off, for example while the constructor selects the first preset, any
            /// character passes.
            /// </summary>
            protected override void OnKeyPress(KeyPressEventArgs e)
            {
                if (!NumberOnly)
                    return;
                // Control characters such as backspace are always allowed here.
                e.Handled = !AllowedChar(e.KeyChar);
                if (!Char.IsControl(e.KeyChar))
                {
                    // Simulates the insert at the caret. If the new text parses to a value outside
                    // MinValue..MaxValue, the key is dropped. Example: MaxValue 100, typing "0"
                    // after "100" gives 1000, which is refused.
                    string n = Text;
                    n = n.Insert(SelectionStart, e.KeyChar.ToString());
                    double v;
                    if (!String.IsNullOrEmpty(n) && Double.TryParse(n, out v))
                    {
                        if (v > MaxValue || v < MinValue)
                        {
                            e.Handled = true;
                        }
                    }
                }
            }

            /// <summary>
            /// Set just before this class writes Text itself. The re-entered call returns without
            /// raising TextChanged, so listeners see one change per edit.
            /// </summary>
            private bool nodochange;

            /// <summary>
            /// Normalises typed text. A leading dot gets a 0 in front, and text that does not parse
            /// is cleared. The value is rounded to Decimals, and a typed dot and zeros that
            /// rounding dropped are put back.
            /// </summary>
            protected override void OnTextChanged(EventArgs e)
            {
                // The label of a selected preset, such as "对手价", is not a number and is left as it is.
                if (!NumberOnly || (SelectedItem != null && Text.Equals(GetItemText(SelectedItem))))
                {
                    base.OnTextChanged(e);
                    return;
                }
                if (nodochange)
                {
                    nodochange = false;
                    return;
                }
                base.OnTextChanged(e);
                string t = Text;
                int key = SelectionStart;
                // Example: ".5" becomes "0.5", and the caret moves one place right to allow for
                // the added digit.
                if (Text.StartsWith("."))
                {
                    key = SelectionStart + 1;
                    t = "0" + Text;
                }
                // A lone "-" is left alone so the user can go on typing a negative number.
                if (DecimalEnabled && !String.IsNullOrEmpty(t) && !t.Equals("-"))
                {
                    string v = t;
                    int index = v.IndexOf('.');
                    double n = 0;
                    if (!Double.TryParse(t, out n))
                    {
                        // Clearing re-enters OnTextChanged with empty text, which is left as it
                        // is.
                        Text = string.Empty;
                        return;
                    }
                    // Example with Decimals 2: "1.234" rounds to "1.23". "3." gives "3", and the
                    // block below puts the dot back, giving "3.".
                    t = Math.Round(n, Decimals).ToString("G");
                    if (Decimals > 0 && index != -1 && !t.Contains("."))
                    {
                        v = v.Substring(index);
                        if (v.Length > Decimals)
                            v = v.Substring(0, Decimals);
                        // Pads with as many zeros as were typed, up to the limit. Example: "3.0"
                        // becomes "3" after rounding and is restored to "3.0".
                        t += "." + new string('0', v.Length - 1);
                    }
                }
                // The text is written back only when it changed, and the caret goes back to where
                // it was.
                if (!t.Equals(Text))
                {
                    nodochange = true;
                    Text = t;
                    SelectionStart = key;
                }
            }
        }

        /// <summary>
        /// The order matches the preset list built in the constructor. OnPriceUpDown and the quote
        /// timer branch on these values.
        /// </summary>
        private enum PriceType
        {
            OppPrice, // 对手价
            ThisPrice,// 同向价
            HighPrice,// 涨停价
            LowPrice, // 跌停价
            NowPrice, // 最新价
        }
    }
}
