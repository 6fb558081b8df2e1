/*
 * Shows the client's orders that can still be cancelled in a checkbox list, filtered by contract,
 * buy/sell direction and client code, with totals of ordered and remaining lots; sends cancel
 * requests only for orders placed by the current operator. A local-parameter change resets the
 * filters and, when a client code is present, calls Init, which asks Datas.OrderItems for that
 * client's orders and rebuilds the list in OnOrderInit. OnOrderInit then resubscribes to the order
 * store's events, whose handlers apply the same filters and patch single rows and the totals. List
 * and label changes go through BeginInvoke on the list control, and OnInactive removes every
 * subscription and clears the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;

namespace JALRITIA.DORVITEC.Trade.Controls
{
    /// <summary>
    /// 报单撤销
    /// </summary>
    public partial class CancelPage : TradeControl
    {
        #region 字段

        //界面上显示的总委托数量,总剩余数量
        private long _totalOrderQtt;
        /// <summary>
        /// The two totals are set in OnOrderInit's queued rebuild and adjusted by the event
        /// handlers, and each change is copied into the matching label; OrderItems_Ordered adds to
        /// them on the raising thread before queuing, and the other handlers change them inside the
        /// queued update.
        /// </summary>
        private long _totalLeftQtt;

        //查询条件
        private bool? _buyDirection;
        /// <summary>
        /// Null means every contract: the first dropdown item is the plain string "全部", so the "as
        /// ContractInfo" cast in contractId_SelectedIndexChanged yields null for it.
        /// </summary>
        private ContractInfo _contractId;
        /// <summary>
        /// Null when no client item is selected; passed to Look in Init and matched with Equals
        /// against each order's ClientId.
        /// </summary>
        private string _clientId;

        /// <summary>
        /// Toggled by the select-all button; CreateItem copies it into each new row's Checked
        /// state, so rows that arrive later follow the current toggle. OnActive resets it to false.
        /// </summary>
        private bool selectedAll;

        //是否可以搜索
        private bool inited;

        #endregion

        public CancelPage()
        {
            InitializeComponent();

            // Gives column indices 5, 6 and 7 the list's number comparer rather than its default
            // one.
            orders.SetColumnComparer(orders.NumberComparer, 5, 6, 7);

            // The "全部" string item makes the cast in buyorsell_SelectedIndexChanged return null,
            // which means both directions.
            buyorsell.Items.Add("全部");
            buyorsell.Items.AddRange(new[]
            {
                new ComboBoxValue<bool>(true, "买"),
                new ComboBoxValue<bool>(false, "卖")
            });
            // Raises buyorsell_SelectedIndexChanged, but Init returns at once because inited is
            // still false at construction.
            buyorsell.SelectedIndex = 0;

            // Overrides the false value that InitializeComponent set.
            orders.IsAbsoluteUI = true;
        }

        protected override void OnActive(object sender, object messageSender, object datas, ControlEvents events)
        {
            base.OnActive(sender, messageSender, datas, events);

            // Each activation starts with select-all off, so rows created afterwards are
            // unchecked.
            selectedAll = false;

            // Only LocalChanged is subscribed here; the order-store events are subscribed later,
            // in OnOrderInit, after the first load.
            Datas.LocalChanged += OnLocalChanged;
        }

        protected override void OnInactive(object sender)
        {
            base.OnInactive(sender);

            // Removes all six order-store handlers that OnOrderInit adds, so an inactive page no
            // longer receives row updates.
            Datas.OrderItems.Canceling -= OrderItems_Canceling;
            Datas.OrderItems.Canceled -= OrderItems_Canceled;
            Datas.OrderItems.CancelFailed -= OrderItems_CancelFailed;
            Datas.OrderItems.OrderCancelBulletin -= OrderItems_OrderCancelBulletin;
            Datas.OrderItems.OrderDealBulletin -= OrderItems_OrderDealBulletin;
            Datas.OrderItems.Ordered -= OrderItems_Ordered;
            Datas.LocalChanged -= OnLocalChanged;

            // Clears the rows, but the totals and their labels keep their last values until the
            // next OnOrderInit.
            orders.ClearItems();
        }

        private void OnLocalChanged(object sender, DataEventArgs<LocalParams> e)
        {
            // The page stays disabled until OnOrderInit's queued rebuild enables it again; if the
            // new client code is empty, no rebuild is queued and the page stays disabled.
            orders.BeginInvoke(new MethodInvoker(() =>
            {
                this.Enabled = false;
            }));

            //关闭查询
            inited = false;

            //清除合同下拉框
            contractId.Items.Clear();
            // inited was cleared first, so the SelectedIndex change below runs
            // contractId_SelectedIndexChanged (setting _contractId to null) without starting a
            // query.
            contractId.Items.Add("全部");
            contractId.SelectedIndex = 0;

            //清除客户编码下拉框
            clientId.Items.Clear();

            if(!string.IsNullOrEmpty(e.Data.ClientId)) {
                // The client dropdown holds at most this one code.
                clientId.Items.Add(e.Data.ClientId);
                // Raises clientId_SelectedIndexChanged, which stores _clientId; its Init call
                // still returns early, and the single query comes from the explicit Init call
                // below, after inited is set.
                clientId.SelectedIndex = 0;

                //开启查询
                inited = true;

                //开始查询
                Init();
            }
        }

        #region IO方法

        /// <summary>
        /// 创建首个报单
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private ListViewItem CreateItem(OrderInfo info, int decimalPlaces)
        {
            // Subitems follow the designer's column order, and each one gets a Name so handlers
            // can reach it through SubItems["State"] and similar keys. The first subitem becomes
            // the item's own text in the checkbox column.
            ListViewItem item = new ListViewItem(new[]{
                new ListViewItem.ListViewSubItem() { Text = string.Empty, Name = "Checked" },
                new ListViewItem.ListViewSubItem() { Text = info.ClientId, Name = "ClientId" },
                new ListViewItem.ListViewSubItem() { Text = info.ContractId, Name = "ContractId" },
                new ListViewItem.ListViewSubItem() { Text = BuyOrSell.Parse(info.BuyDirection).Text, Name = "BuyDirection" },
                new ListViewItem.ListViewSubItem() { Text = new OrderTypes(info.OffsetFlag, info.OrderType).Text, Name = "OrderType" },
                new ListViewItem.ListViewSubItem() { Text = DepositReceiptType.Parse(info.DepositWay).Text, Name = "DepositWay" },
                new ListViewItem.ListViewSubItem() { Text = StringUtils.AsPrice(info.OrderPrice, decimalPlaces), Name = "OrderPrice" },
                new ListViewItem.ListViewSubItem() { Text = info.OrderQtt.ToString(), Name = "OrderQtt" },
                new ListViewItem.ListViewSubItem() { Text = info.LeftQtt.ToString(), Name = "LeftQtt" },
                new ListViewItem.ListViewSubItem() { Text = info.OrderId, Name = "OrderId" },
                new ListViewItem.ListViewSubItem() { Text = OrderStates.Parse(info.State), Name = "State" },
                new ListViewItem.ListViewSubItem() { Text = Datas.GetUserId(info.Operator), Name = "Operator" },
                new ListViewItem.ListViewSubItem() { Text = StringUtils.AsString(Datas.GetUserId(info.CancelOperator)), Name = "CancelOperator" },
                new ListViewItem.ListViewSubItem() { Text = StringUtils.AsTime(info.CancelTime), Name = "CancelTime" }}, 0);

            // Keying the row by OrderId is what lets orders.Items[orderId] in the event handlers
            // find it; a row with an empty OrderId cannot be found that way.
            item.Name = info.OrderId;
            item.Checked = selectedAll;
            // The OrderInfo kept in Tag is read later by the double-click and cancel-button
            // handlers for Operator, State and the cancel message.
            item.Tag = info;
            // Rows are coloured by direction, buy or sell.
            item.ForeColor = info.BuyDirection ? BuyOrSell.Buy.Color : BuyOrSell.Sell.Color;

            return item;
        }

        #endregion

        #region 界面初始化

        /// <summary>
        /// 显示报单
        /// </summary>
        private void Init()
        {
            // Blocks the queries started by dropdown changes while OnLocalChanged rebuilds the
            // dropdowns.
            if(!inited) return;

            // The loaded orders arrive in OnOrderInit through the callback; OnOrderInit marshals
            // every control change with BeginInvoke, so it does not assume it runs on the UI
            // thread.
            Datas.OrderItems.Look(_clientId, OnOrderInit);
        }

        private void OnOrderInit(ICollection<OrderInfo> orders)
        {
            // Keeps the page disabled until the rebuild below has been queued and has run.
            this.orders.BeginInvoke(new MethodInvoker(() =>
            {
                this.Enabled = false;
            }));

            // Removing every handler before the += calls at the end leaves exactly one
            // subscription each, however often Init runs for filter changes.
            Datas.OrderItems.Canceling -= OrderItems_Canceling;
            Datas.OrderItems.Canceled -= OrderItems_Canceled;
            Datas.OrderItems.CancelFailed -= OrderItems_CancelFailed;
            Datas.OrderItems.OrderCancelBulletin -= OrderItems_OrderCancelBulletin;
            Datas.OrderItems.OrderDealBulletin -= OrderItems_OrderDealBulletin;
            Datas.OrderItems.Ordered -= OrderItems_Ordered;

            //初始化执行提交量剩余量
            long totalOrderQtt = 0, totalLeftQtt = 0;

            //使用局部变量加速搜索过程

            //获得选择合同
            ContractInfo contractId = _contractId;

            //获得选择买卖方向
            bool? buyDirection = _buyDirection;

            //获得选择客户编码
            string clientId = _clientId;

            //显示列表
            List<ListViewItem> items = new List<ListViewItem>();

            //合同列表
            Dictionary<string, ContractInfo> cdic = new Dictionary<string, ContractInfo>();

            // The user setting is read once per rebuild; a null setting shows every operator's
            // orders.
            var set = UserSetData.GetUserSet(Datas.UserId);
            foreach(var order in orders) {
                if(set != null && set.IsShowMyselfOrder)
                {
                    // With "show my orders only" on, an order passes if the current operator
                    // placed it, if it has no OrderId yet, or if its OrderId starts with "F" in
                    // either case. OrderCancelBulletin and Ordered apply the same rule in reverse.
                    if (order.Operator == Datas.OperatorId || string.IsNullOrEmpty(order.OrderId) || order.OrderId.Substring(0, 1).ToUpper().Equals("F"))
                    {
                        // Only orders in the Calling or Called state are listed.
                        if (order.State == OrderState.Calling || order.State == OrderState.Called)
                        {
                            // Contracts are collected before the filters, so the contract dropdown
                            // offers every contract that has a listable order, even while one
                            // contract is selected. The key is ContractId alone, so the same code
                            // on two exchanges keeps the first contract found.
                            if (!cdic.ContainsKey(order.ContractId))
                            {
                                cdic[order.ContractId] = Datas.ContractItems[order.ExchangeId, order.ContractId];
                            }

                            // && binds tighter than ||, so this reads "no contract selected, or
                            // both ExchangeId and ContractId match".
                            if (contractId == null || contractId.ExchangeId.Equals(order.ExchangeId) && contractId.ContractId.Equals(order.ContractId))
                            {
                                if (buyDirection == null || buyDirection.Value == order.BuyDirection)
                                {
                                    if (clientId == null || clientId.Equals(order.ClientId))
                                    {
                                        // Example: with no filters, a Calling order of 5 lots with
                                        // 3 left and a Called order of 2 lots with 2 left give
                                        // totals of 7 and 5.
                                        totalOrderQtt += order.OrderQtt; totalLeftQtt += order.LeftQtt;

                                        items.Add(CreateItem(order, Datas.ContractItems[order.ExchangeId, order.ContractId].PriceDecimalPlaces));
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Same steps as the branch above, without the own-order rule.
                    if (order.State == OrderState.Calling || order.State == OrderState.Called)
                    {
                        if (!cdic.ContainsKey(order.ContractId))
                        {
                            cdic[order.ContractId] = Datas.ContractItems[order.ExchangeId, order.ContractId];
                        }

                        if (contractId == null || contractId.ExchangeId.Equals(order.ExchangeId) && contractId.ContractId.Equals(order.ContractId))
                        {
                            if (buyDirection == null || buyDirection.Value == order.BuyDirection)
                            {
                                if (clientId == null || clientId.Equals(order.ClientId))
                                {
                                    totalOrderQtt += order.OrderQtt; totalLeftQtt += order.LeftQtt;

                                    items.Add(CreateItem(order, Datas.ContractItems[order.ExchangeId, order.ContractId].PriceDecimalPlaces));
                                }
                            }
                        }
                    }
                }
            }

            // The item array is built off the UI queue; the whole swap runs as one queued call, so
            // the list, totals and labels change together.
            this.orders.BeginInvoke(new Action<ListViewItem[]>((o) =>
            {
                // Clearing first makes this a full replacement, so a filter change never leaves
                // rows from the previous query.
                this.orders.Items.Clear();
                this.orders.Items.AddRange(o);

                //读取总数量
                _totalOrderQtt = totalOrderQtt;
                _totalLeftQtt = totalLeftQtt;

                this.totalOrderQtt.Text = _totalOrderQtt.ToString();
                this.totalLeftQtt.Text = _totalLeftQtt.ToString();

                // Items.Contains compares by Equals, so a contract already in the dropdown from an
                // earlier rebuild is not added twice.
                foreach(var v in cdic.Values) {
                    if(!this.contractId.Items.Contains(v)) {
                        this.contractId.Items.Add(v);
                    }
                }

                this.Enabled = true;
            }), new object[] { items.ToArray() });

            // Handlers are added after the rebuild is queued; they queue their own updates on the
            // same control, so those updates run after the rebuild has filled the list.
            Datas.OrderItems.Ordered += OrderItems_Ordered;
            Datas.OrderItems.Canceling += OrderItems_Canceling;
            Datas.OrderItems.Canceled += OrderItems_Canceled;
            Datas.OrderItems.CancelFailed += OrderItems_CancelFailed;
            Datas.OrderItems.OrderCancelBulletin += OrderItems_OrderCancelBulletin;
            Datas.OrderItems.OrderDealBulletin += OrderItems_OrderDealBulletin;
        }

        /// <summary>
        ///     不允许调顺序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Orders_ColumnReordered(object sender, ColumnReorderedEventArgs e)
        {
            // Only the checkbox column, columnHeader0, is kept from being dragged; any other
            // column may still be reordered.
            e.Cancel = "columnHeader0".Equals(e.Header.Name);
        }

        #endregion

        #region 队列数据改变

        /// <summary>
        /// 撤单失败
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OrderItems_CancelFailed(object sender, DataEventArgs<OrderInfo> e)
        {
            //获得选择合同
            ContractInfo contractId = _contractId;

            //获得选择买卖方向
            bool? buyDirection = _buyDirection;

            //获得选择客户编码
            string clientId = _clientId;

            // Each handler tests the event's order against a snapshot of the three filters, the
            // same way OnOrderInit does.
            if (contractId == null || contractId.ExchangeId.Equals(e.Data.ExchangeId) && contractId.ContractId.Equals(e.Data.ContractId))
            {
                if (buyDirection == null || buyDirection.Value == e.Data.BuyDirection)
                {
                    if (clientId == null || clientId.Equals(e.Data.ClientId))
                    {
                        orders.BeginInvoke(new Action<OrderInfo>(order =>
                        {
                            //寻找报单
                            var item = orders.Items[order.OrderId];
                            if (item != null)
                            {
                                //更新报单状态
                                item.SubItems["State"].Text = OrderStates.Parse(order.State);
                                // A failed cancel clears the cancel operator that
                                // OrderItems_Canceling wrote into the row.
                                item.SubItems["CancelOperator"].Text = string.Empty;
                            }
                        }), e.Data);
                    }
                }
            }
        }

        /// <summary>
        /// 正在撤单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OrderItems_Canceling(object sender, DataEventArgs<OrderInfo[]> e)
        {
            //寻找匹配撤单
            List<OrderInfo> orders = new List<OrderInfo>();

            //获得选择合同
            ContractInfo contractId = _contractId;

            //获得选择买卖方向
            bool? buyDirection = _buyDirection;

            //获得选择客户编码
            string clientId = _clientId;

            // One Canceling event can carry several orders; only those matching the filters are
            // kept.
            foreach (var order in e.Data)
            {
                //过滤撤单信息
                if (contractId == null || contractId.ExchangeId.Equals(order.ExchangeId) && contractId.ContractId.Equals(order.ContractId))
                {
                    if (buyDirection == null || buyDirection.Value == order.BuyDirection)
                    {
                        if (clientId == null || clientId.Equals(order.ClientId))
                        {
                            orders.Add(order);
                        }
                    }
                }
            }

            // One BeginInvoke is queued per matching order; an order without a listed row is
            // skipped inside the queued call.
            if (orders.Count > 0)
            {
                foreach (var order in orders)
                {
                    this.orders.BeginInvoke(new Action<OrderInfo>(o =>
                    {
                        //寻找报单
                        var item = this.orders.Items[o.OrderId];
                        if (item != null)
                        {
                            //更新报单状态
                            item.SubItems["State"].Text = OrderStates.Parse(o.State);
                            // Shows who started the cancel; the cancel time is only filled when
                            // OrderItems_Canceled arrives.
                            item.SubItems["CancelOperator"].Text = StringUtils.AsString(Datas.GetUserId(order.CancelOperator));
                        }
                    }), order);
                }
            }
        }

        /// <summary>
        /// 撤单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OrderItems_Canceled(object sender, DataEventArgs<OrderInfo> e)
        {
            //获得选择合同
            ContractInfo contractId = _contractId;

            //获得选择买卖方向
            bool? buyDirection = _buyDirection;

            //获得选择客户编码
            string clientId = _clientId;

            if (contractId == null || contractId.ExchangeId.Equals(e.Data.ExchangeId) && contractId.ContractId.Equals(e.Data.ContractId))
            {
                if (buyDirection == null || buyDirection.Value == e.Data.BuyDirection)
                {
                    if (clientId == null || clientId.Equals(e.Data.ClientId))
                    {
                        orders.BeginInvoke(new Action<OrderInfo>(order =>
                        {
                            //寻找报单
                            var item = orders.Items[order.OrderId];
                            if (item != null)
                            {
                                //更新报单状态
                                item.SubItems["State"].Text = OrderStates.Parse(order.State);
                                item.SubItems["CancelOperator"].Text = StringUtils.AsString(Datas.GetUserId(order.CancelOperator));
                                // A completed cancel keeps the row in the list and only updates
                                // its state, cancel operator and cancel time.
                                item.SubItems["CancelTime"].Text = StringUtils.AsTime(order.CancelTime);
                            }
                        }), e.Data);
                    }
                }
            }
        }

        /// <summary>
        /// 成交通知
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OrderItems_OrderDealBulletin(object sender, DataEventArgs<OrderInfo> e)
        {
            //获得选择合同
            ContractInfo contractId = _contractId;

            //获得选择买卖方向
            bool? buyDirection = _buyDirection;

            //获得选择客户编码
            string clientId = _clientId;
            // No own-order check here: only rows already listed can be changed, and the lookup
            // below finds nothing for an order that is not shown.
            if (contractId == null || contractId.ExchangeId.Equals(e.Data.ExchangeId) && contractId.ContractId.Equals(e.Data.ContractId))
            {
                if (buyDirection == null || buyDirection.Value == e.Data.BuyDirection)
                {
                    if (clientId == null || clientId.Equals(e.Data.ClientId))
                    {
                        orders.BeginInvoke(new Action<OrderInfo>(order =>
                        {
                            //寻找报单
                            var item = orders.Items[order.OrderId];
                            if (item != null)
                            {
                                //更新报单状态
                                long order_left = order.LeftQtt;
                                // The remaining total drops by the lots just traded, taken as the
                                // row's shown LeftQtt minus the new value; for example 5 shown and
                                // 2 now left lowers it by 3. The shown text is a plain integer
                                // because CreateItem writes LeftQtt with long.ToString.
                                _totalLeftQtt -= long.Parse(item.SubItems["LeftQtt"].Text) - order_left;
                                totalLeftQtt.Text = _totalLeftQtt.ToString();

                                // A fully traded order leaves the list; its shown OrderQtt comes
                                // off the order total, and its remaining lots have already come
                                // off above.
                                if (order_left == 0)
                                {
                                    _totalOrderQtt -= long.Parse(item.SubItems["OrderQtt"].Text);
                                    totalOrderQtt.Text = _totalOrderQtt.ToString();
                                    item.Remove();
                                }
                                else
                                {
                                    item.SubItems["State"].Text = OrderStates.Parse(order.State);
                                    item.SubItems["LeftQtt"].Text = order_left.ToString();
                                }
                            }
                        }), e.Data);
                    }
                }
            }
        }

        /// <summary>
        /// 对方撤单通知，自己可能被TradeManager强行撤单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OrderItems_OrderCancelBulletin(object sender, DataEventArgs<OrderInfo> e)
        {
            var set = UserSetData.GetUserSet(Datas.UserId);
            if(set != null && set.IsShowMyselfOrder)
            {
                // Orders by other operators with a non-empty OrderId not starting with "F" were
                // never listed under this setting, so they are ignored.
                if (e.Data.Operator != Datas.OperatorId && !string.IsNullOrEmpty(e.Data.OrderId) && !e.Data.OrderId.Substring(0, 1).ToUpper().Equals("F"))
                {
                    return;
                }
            }

            //获得选择合同
            ContractInfo contractId = _contractId;

            //获得选择买卖方向
            bool? buyDirection = _buyDirection;

            //获得选择客户编码
            string clientId = _clientId;

            // The totals and labels change only in the queued update, and only for an order that
            // is listed.
            if (contractId == null || contractId.ExchangeId.Equals(e.Data.ExchangeId) && contractId.ContractId.Equals(e.Data.ContractId))
            {
                if (buyDirection == null || buyDirection.Value == e.Data.BuyDirection)
                {
                    if (clientId == null || clientId.Equals(e.Data.ClientId))
                    {
                        // The totals and labels change in the queued update, only for a listed
                        // order.
                        orders.BeginInvoke(new Action<OrderInfo>(order =>
                        {
                            //寻找报单
                            var item = orders.Items[order.OrderId];
                            if (item != null)
                            {
                                //移除报单
                                _totalOrderQtt -= order.OrderQtt; _totalLeftQtt -= order.LeftQtt;
                                totalOrderQtt.Text = _totalOrderQtt.ToString(); totalLeftQtt.Text = _totalLeftQtt.ToString();

                                item.Remove();
                            }
                        }), e.Data);
                    }
                }
            }
        }

        /// <summary>
        /// 插入报单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OrderItems_Ordered(object sender, DataEventArgs<OrderInfo> e)
        {
            //只显示自己的报单时,不插入他人的报单
            var set = UserSetData.GetUserSet(Datas.UserId);
            if(set != null && set.IsShowMyselfOrder)
            {
                // Same own-order rule as in OnOrderInit, so an order that the rebuild would hide
                // is not inserted live.
                if (e.Data.Operator != Datas.OperatorId && !string.IsNullOrEmpty(e.Data.OrderId) && !e.Data.OrderId.Substring(0, 1).ToUpper().Equals("F"))
                {
                    return;
                }
            }

            //获得选择合同
            ContractInfo contractId = _contractId;

            //获得选择买卖方向
            bool? buyDirection = _buyDirection;

            //获得选择客户编码
            string clientId = _clientId;

            //合同
            var instanceContractId = Datas.ContractItems[e.Data.ExchangeId, e.Data.ContractId];

            // Unlike OnOrderInit, no Calling/Called state check is made before inserting.
            if (contractId == null || contractId.ExchangeId.Equals(e.Data.ExchangeId) && contractId.ContractId.Equals(e.Data.ContractId))
            {
                if (buyDirection == null || buyDirection.Value == e.Data.BuyDirection)
                {
                    if (clientId == null || clientId.Equals(e.Data.ClientId))
                    {
                        // The totals change at once on the raising thread; the labels pick up the
                        // new values when the queued call runs.
                        _totalOrderQtt += e.Data.OrderQtt; _totalLeftQtt += e.Data.LeftQtt;

                        orders.BeginInvoke(new Action<ListViewItem>(item =>
                        {
                            totalOrderQtt.Text = _totalOrderQtt.ToString(); totalLeftQtt.Text = _totalLeftQtt.ToString();

                            // New orders go to the top of the list, while a rebuild keeps the
                            // order store's sequence.
                            orders.Items.Insert(0, item);

                            //添加合同到列表
                            if (!this.contractId.Items.Contains(instanceContractId))
                            {
                                // A contract first seen through a new order becomes selectable in
                                // the dropdown right away.
                                this.contractId.Items.Add(instanceContractId);
                            }
                        }), CreateItem(e.Data, Datas.ContractItems[e.Data.ExchangeId, e.Data.ContractId].PriceDecimalPlaces));
                    }
                }
            }
        }

        #endregion

        #region 界面事件

        /// <summary>
        ///     全选按钮回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectAllButton_Click(object sender, EventArgs e)
        {
            // The toggle applies to every row currently listed, whatever its checkbox state was
            // before.
            selectedAll = !selectedAll;
            foreach (var item in orders.Items.OfType<ListViewItem>())
            {
                item.Checked = selectedAll;
            }
        }

        /// <summary>
        /// 撤单消息发送
        /// </summary>
        /// <param name="cancelOrderIds"></param>
        private void DoCancelOrder(params string[] cancelOrderIds)
        {
            // The selected client code, which may be null, goes with the order IDs;
            // cancelButton_Click calls this once per order ID.
            Sender.CancelOrder(clientId.SelectedItem as string, null, null, cancelOrderIds);
        }
        
        /// <summary>
        ///     双击表格事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void orders_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // With nothing selected, this indexer throws, and the empty catch below turns the
                // double-click into a no-op; any other exception in the handler is swallowed the
                // same way.
                ListViewItem item = orders.SelectedItems[0];
                if (item != null)
                {
                    // Rows with an empty OrderId text cannot be cancelled and are skipped.
                    if (item.SubItems["OrderId"].Text.Length > 0)
                    {
                        var order = item.Tag as OrderInfo;

                        //判断是否自己下的申报单:不能撤销别人的申报单,及时操作员与投资者相同。
                        if (order.Operator == Datas.OperatorId)
                        {
                            // When the user setting asks for confirmation, a prompt naming the
                            // contract, price with unit, direction, order type and remaining lots
                            // is shown first.
                            if (UserSetData.GetUserSet (Datas.UserId).IsCheckOnCancel )
                            {
                                var form = FindForm();
                                string message = string.Format("是否撤销 合同{0},以{1}{2}{3}{4}剩余{5}手？", item.SubItems["ContractId"].Text, item.SubItems["OrderPrice"].Text, Datas.ContractItems[order.ExchangeId, order.ContractId].PriceUnit,
                                    order.BuyDirection ? "买入" : "卖出", new OrderTypes(order.OffsetFlag, order.OrderType).Text, item.SubItems["LeftQtt"].Text);
                                // Show returns the index of the pressed button; 1 is "否", and it
                                // is also passed as the last argument, so declining stops the
                                // cancel.
                                if (JALRITIA.DORVITEC.Controls.MessageBox.Show(form, message, "询问", MessageBoxIcon.Question, new[] { "是(&Y)", "否(&N)" }, 1) == 1)
                                {
                                    return;
                                }
                            }
                            DoCancelOrder(item.SubItems["OrderId"].Text); 
                        }
                        else
                        {
                            // Orders placed by other operators are refused with a warning instead
                            // of a request.
                            JALRITIA.DORVITEC.Controls.MessageBox.Show(FindForm(), "不能撤销非自己的申报单", "警告", MessageBoxIcon.Warning, new[] { "确定" });
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     撤单按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            //list
            List<string> cancelOrderIds = new List<string>();

            //被忽略的非自己报单数
            int unCancelCount = 0;

            foreach (ListViewItem item in orders.CheckedItems)
            {
                var order = item.Tag as OrderInfo;
                // Orders already cancelling, cancelled or removed are skipped without being
                // counted, judged by the OrderInfo in the row's Tag.
                if (order.State == OrderState.Canceling || order.State == OrderState.Canceled || order.State == OrderState.Removed)
                { continue; }
                // Checked rows with an empty OrderId are dropped without being counted.
                if (item.SubItems["OrderId"].Text.Length > 0)
                {
                    if (order.Operator == Datas.OperatorId)
                    {
                        cancelOrderIds.Add(order.OrderId);
                    }
                    else
                    {
                        // Other operators' orders are only counted, so the prompt can say how many
                        // were left out.
                        unCancelCount++;
                    }
                }
            }

            // When no own order is checked, nothing is sent and no prompt appears, even if other
            // operators' orders were left out.
            if (cancelOrderIds.Count > 0)
            {
                // Example: three own orders and one other checked give "是否撤销3条申报单？(1条非自己的报单被忽略)";
                // choosing button 1, "否", sends nothing.
                if (UserSetData.GetUserSet(Datas.UserId).IsCheckOnCancel)
                {
                    //消息框
                    if (JALRITIA.DORVITEC.Controls.MessageBox.Show(FindForm(),
                        string.Format("是否撤销{0}条申报单？{1}", cancelOrderIds.Count, (unCancelCount > 0) ? "(" + unCancelCount + "条非自己的报单被忽略)" : string.Empty),
                        "询问", MessageBoxIcon.Question, new[] { "是(&Y)", "否(&N)" }, 1) == 1)
                    {
                        return;
                    }
                }

                // One cancel request is sent per order ID, not one batch.
                foreach (string s in cancelOrderIds)
                {
                    DoCancelOrder(s);
                }
            }
        }

        /// <summary>
        ///     选择合同回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contractId_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The "全部" item is a string and becomes null, meaning all contracts; Init then runs
            // the query again with the new filter.
            _contractId = contractId.SelectedItem as ContractInfo;
            Init();
        }

        /// <summary>
        ///     选择买卖方向回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buyorsell_SelectedIndexChanged(object sender, EventArgs e)
        {
            var buyDirectionItem = buyorsell.SelectedItem as ComboBoxValue<bool>;
            // A null result from the cast, on "全部", clears the direction filter.
            _buyDirection = buyDirectionItem == null ? null : ((bool?)buyDirectionItem.Value);
            Init();
        }

        /// <summary>
        /// 选择客户编码回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void clientId_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Init passes this value to Look, so a client change reloads that client's orders
            // rather than filtering the rows already loaded.
            _clientId = clientId.SelectedItem as string;
            Init();
        }
        #endregion
    }
}
