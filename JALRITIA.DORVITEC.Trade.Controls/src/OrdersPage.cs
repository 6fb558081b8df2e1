/*
 * Shows one client's orders in a list view, narrowed by five filter boxes, with a footer of four
 * quantity totals. A change of local parameters resets the filters and calls Init, which asks
 * OrderItems.Look for the client's orders. OnOrderInit builds the rows and totals, posts them to
 * the list's thread with BeginInvoke, and then subscribes to eight live order events. Each live
 * handler copies the filter fields, tests the incoming order against them, and queues a patch to
 * the row found by its key, adjusting the running totals where the event changes quantities. A row
 * is keyed by Seqeunce from the moment Ordering inserts it until Ordered renames it to its
 * OrderId, so the order of these events decides which lookups succeed.
 */
using JALRITIA.DORVITEC.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Trade.Controls
{
    /// <summary>
    /// Lists a client's orders with filters for contract, client, direction, open/close and state.
    /// It keeps running totals of ordered, dealt, remaining and cancelled quantity, which live
    /// order events adjust in place.
    /// </summary>
    public class OrdersPage : TradeControl
    {
        /// <summary>
        /// Container that Dispose releases when it is set.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// The order grid. Handlers find its rows by name through Items[key], so each row's Name
        /// must stay equal to its OrderId or, before acknowledgement, its Seqeunce.
        /// </summary>
        private DoubleBufferedListView orders;
        /// <summary>
        /// Footer label for remaining quantity. Its text is rewritten from _totalLeftQtt each time
        /// that field changes.
        /// </summary>
        private FlashingLabel totalLeftQtt;
        /// <summary>
        /// Bottom-docked panel that holds the four total labels and their captions.
        /// </summary>
        private Panel ordersTotal;
        private FlashingLabel totalOrderQtt;
        /// <summary>
        /// Client filter box. It holds a single client string, added by OnLocalChanged, and has no
        /// "全部" entry.
        /// </summary>
        private ComboBox clientId;
        /// <summary>
        /// Contract filter box. It holds the "全部" string at index 0, followed by ContractInfo
        /// objects added by loads and by Ordering.
        /// </summary>
        private ComboBox contractId;
        private FlashingLabel totalDealQtt;
        /// <summary>
        /// Open/close filter box. Its values 1, 2 and 3 are the codes tested by the open/close
        /// expression in every filter check.
        /// </summary>
        private ComboBox openClose;
        /// <summary>
        /// Direction filter box. It holds "全部" and then ComboBoxValue&lt;bool&gt; entries, where
        /// true is buy.
        /// </summary>
        private ComboBox buyorsell;
        /// <summary>
        /// State filter box. It holds "全部" and then the ComboBoxValue&lt;OrderState&gt; entries
        /// listed in the constructor.
        /// </summary>
        private ComboBox orderState;
        private FlashingLabel canceledQtt;

        /// <summary>
        /// Running ordered total. A load sets it outright, and Ordered adds to it when a new order
        /// is acknowledged. It is written only inside BeginInvoke callbacks, so only on the list's
        /// thread.
        /// </summary>
        private long _totalOrderQtt = 0;
        /// <summary>
        /// Running dealt total. A load sets it, and each deal bulletin adds the drop in a row's
        /// remaining quantity.
        /// </summary>
        private long _totalDealQtt = 0;
        /// <summary>
        /// Running remaining total. Loads, Ordered, deal bulletins and cancel bulletins all change
        /// it.
        /// </summary>
        private long _totalLeftQtt = 0;
        /// <summary>
        /// Running cancelled total. A load sets it, and each cancel bulletin adds the row's
        /// remainder.
        /// </summary>
        private long _canceledQtt = 0;

        /// <summary>
        /// Contract filter. Null means every contract; otherwise an order must match both its
        /// ExchangeId and its ContractId.
        /// </summary>
        private ContractInfo _contract = null;
        /// <summary>
        /// Client filter. Null means no client filter. After OnLocalChanged it holds the single
        /// client in the client box.
        /// </summary>
        private string _clientId = null;
        /// <summary>
        /// Direction filter. Null means both directions; otherwise it is compared with each order's
        /// BuyDirection.
        /// </summary>
        private bool? _buyorsell = null;
        /// <summary>
        /// Open/close filter. Null means all; otherwise it holds 1, 2 or 3, as described at the
        /// open/close test.
        /// </summary>
        private int? _openClose = null;
        /// <summary>
        /// State filter. Null means all; otherwise an order's State must equal it.
        /// </summary>
        private OrderState? _orderState = null;

        /// <summary>
        /// Gate for Init. It stays false until OnLocalChanged has a client, so SelectedIndexChanged
        /// events raised in the constructor or during a reset only record their filter and load
        /// nothing.
        /// </summary>
        private bool inited = false;

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then hands the rest to the
        /// base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// Lays out a top-docked filter panel, a bottom-docked totals panel and a list that fills
        /// the rest. The order in which columns are added to the list fixes the indices 7 to 10
        /// that the constructor sorts numerically.
        /// </summary>
        private void InitializeComponent()
        {
            this.orderState = new ComboBox();
            this.openClose = new ComboBox();
            this.buyorsell = new ComboBox();
            this.clientId = new ComboBox();
            this.contractId = new ComboBox();
            this.orders = new DoubleBufferedListView();
            this.totalLeftQtt = new FlashingLabel();
            this.ordersTotal = new Panel();
            this.totalDealQtt = new FlashingLabel();
            this.canceledQtt = new FlashingLabel();
            this.totalOrderQtt = new FlashingLabel();

            ColumnHeader columnHeader45 = new ColumnHeader
            {
                Name = "columnHeader1",
                Text = "委托单号",
                Width = 142
            };
            ColumnHeader columnHeader46 = new ColumnHeader
            {
                Name = "columnHeader2",
                Text = "委托时间",
                Width = 130
            };
            ColumnHeader columnHeader51 = new ColumnHeader
            {
                Name = "columnHeader3",
                Text = "客户编码",
                Width = 100
            };
            ColumnHeader columnHeader53 = new ColumnHeader
            {
                Name = "columnHeader4",
                Text = "合同代码",
                Width = 80
            };
            ColumnHeader columnHeader60 = new ColumnHeader
            {
                Name = "columnHeader5",
                Text = "买/卖"
            };
            ColumnHeader columnHeader62 = new ColumnHeader
            {
                Name = "columnHeader6",
                Text = "开仓/平仓",
                Width = 80
            };
            ColumnHeader columnHeader63 = new ColumnHeader
            {
                Name = "columnHeader7",
                Text = "定金/仓单",
                Width = 80
            };
            ColumnHeader columnHeader49 = new ColumnHeader
            {
                Name = "columnHeader8",
                Text = "委托价格"
            };
            ColumnHeader columnHeader50 = new ColumnHeader
            {
                Name = "columnHeader9",
                Text = "数量(手)"
            };
            Label label3 = new Label
            {
                Location = new System.Drawing.Point(0, 18),
                Margin = new Padding(0),
                Name = "label3",
                Size = new System.Drawing.Size(80, 18),
                TabIndex = 0,
                Text = "剩余数量：",
                TextAlign = System.Drawing.ContentAlignment.MiddleRight
            };
            Label label4 = new Label
            {
                Location = new System.Drawing.Point(0, 0),
                Margin = new Padding(0),
                Name = "label4",
                Size = new System.Drawing.Size(80, 18),
                TabIndex = 0,
                Text = "申报数量：",
                TextAlign = System.Drawing.ContentAlignment.MiddleRight
            };
            Panel panel1 = new Panel();
            Label label8 = new Label
            {
                Location = new System.Drawing.Point(144, 26),
                Margin = new Padding(0),
                Name = "label8",
                Size = new System.Drawing.Size(60, 25),
                TabIndex = 6,
                Text = "报单状态",
                TextAlign = System.Drawing.ContentAlignment.MiddleRight
            };
            Label label6 = new Label
            {
                Location = new System.Drawing.Point(0, 26),
                Margin = new Padding(0),
                Name = "label6",
                Size = new System.Drawing.Size(60, 25),
                TabIndex = 6,
                Text = "开/平",
                TextAlign = System.Drawing.ContentAlignment.MiddleRight
            };
            Label label7 = new Label
            {
                Location = new System.Drawing.Point(314, 0),
                Margin = new Padding(0),
                Name = "label7",
                Size = new System.Drawing.Size(40, 25),
                TabIndex = 4,
                Text = "买/卖",
                TextAlign = System.Drawing.ContentAlignment.MiddleRight
            };
            Label label2 = new Label
            {
                Location = new System.Drawing.Point(144, 0),
                Margin = new Padding(0),
                Name = "label2",
                Size = new System.Drawing.Size(60, 25),
                TabIndex = 0,
                Text = "客户编码",
                TextAlign = System.Drawing.ContentAlignment.MiddleRight
            };
            Label label1 = new Label
            {
                Location = new System.Drawing.Point(0, 0),
                Margin = new Padding(0),
                Name = "label1",
                Size = new System.Drawing.Size(60, 25),
                TabIndex = 0,
                Text = "合同代码",
                TextAlign = System.Drawing.ContentAlignment.MiddleRight
            };
            ColumnHeader columnHeader47 = new ColumnHeader
            {
                Name = "columnHeader10",
                Text = "剩余数量(手)",
                Width = 80
            };
            ColumnHeader columnHeader48 = new ColumnHeader
            {
                Name = "columnHeader11",
                Text = "撤单数量"
            };
            Label label5 = new Label
            {
                Location = new System.Drawing.Point(167, 0),
                Margin = new Padding(0),
                Name = "label5",
                Size = new System.Drawing.Size(80, 18),
                TabIndex = 2,
                Text = "成交数量：",
                TextAlign = System.Drawing.ContentAlignment.MiddleRight
            };
            ColumnHeader columnHeader52 = new ColumnHeader
            {
                Name = "columnHeader12",
                Text = "状态",
                Width = 100
            };
            ColumnHeader columnHeader58 = new ColumnHeader
            {
                Name = "columnHeader13",
                Text = "操作员",
            };
            ColumnHeader columnHeader59 = new ColumnHeader
            {
                Name = "columnHeader14",
                Text = "撤单操作员",
                Width = 100
            };
            ColumnHeader columnHeader61 = new ColumnHeader
            {
                Name = "columnHeader15",
                Text = "撤单时间"
            };
            Label label9 = new Label
            {
                Location = new System.Drawing.Point(168, 18),
                Margin = new Padding(0),
                Name = "label9",
                Size = new System.Drawing.Size(80, 18),
                TabIndex = 0,
                Text = "撤单数量：",
                TextAlign = System.Drawing.ContentAlignment.MiddleRight
            };
            panel1.SuspendLayout();
            this.ordersTotal.SuspendLayout();
            this.SuspendLayout();
            // 
            // orderState
            // 
            orderState.DropDownStyle = ComboBoxStyle.DropDownList;
            orderState.FormattingEnabled = true;
            orderState.Location = new System.Drawing.Point(204, 26);
            orderState.Margin = new Padding(0);
            orderState.Name = "orderState";
            orderState.Size = new System.Drawing.Size(110, 25);
            orderState.TabIndex = 7;
            orderState.TabStop = false;
            orderState.SelectedIndexChanged += orderState_SelectedIndexChanged;
            // 
            // openClose
            // 
            openClose.DropDownStyle = ComboBoxStyle.DropDownList;
            openClose.FormattingEnabled = true;
            openClose.Location = new System.Drawing.Point(60, 26);
            openClose.Margin = new Padding(0);
            openClose.Name = "openClose";
            openClose.Size = new System.Drawing.Size(80, 25);
            openClose.TabIndex = 7;
            openClose.TabStop = false;
            openClose.SelectedIndexChanged += openClose_SelectedIndexChanged;
            // 
            // buyorsell
            // 
            buyorsell.DropDownStyle = ComboBoxStyle.DropDownList;
            buyorsell.FormattingEnabled = true;
            buyorsell.Location = new System.Drawing.Point(354, 0);
            buyorsell.Margin = new Padding(0);
            buyorsell.Name = "buyorsell";
            buyorsell.Size = new System.Drawing.Size(50, 25);
            buyorsell.TabIndex = 5;
            buyorsell.TabStop = false;
            buyorsell.SelectedIndexChanged += buyorsell_SelectedIndexChanged;
            // 
            // clientId
            // 
            clientId.DropDownStyle = ComboBoxStyle.DropDownList;
            clientId.FormattingEnabled = true;
            clientId.Location = new System.Drawing.Point(204, 0);
            clientId.Margin = new Padding(0);
            clientId.Name = "clientId";
            clientId.Size = new System.Drawing.Size(110, 25);
            clientId.TabIndex = 1;
            clientId.TabStop = false;
            clientId.SelectedIndexChanged += clientId_SelectedIndexChanged;
            // 
            // contractId
            // 
            contractId.DropDownStyle = ComboBoxStyle.DropDownList;
            contractId.FormattingEnabled = true;
            contractId.Location = new System.Drawing.Point(60, 0);
            contractId.Margin = new Padding(0);
            contractId.Name = "contractId";
            contractId.Size = new System.Drawing.Size(80, 25);
            contractId.TabIndex = 1;
            contractId.TabStop = false;
            contractId.SelectedIndexChanged += contractId_SelectedIndexChanged;
            // 
            // orders
            // 
            orders.AllowColumnReorder = true;
            orders.Columns.AddRange(new ColumnHeader[] {
            columnHeader45,
            columnHeader46,
            columnHeader51,
            columnHeader53,
            columnHeader60,
            columnHeader62,
            columnHeader63,
            columnHeader49,
            columnHeader50,
            columnHeader47,
            columnHeader48,
            columnHeader52,
            columnHeader58,
            columnHeader59,
            columnHeader61});
            orders.Dock = DockStyle.Fill;
            orders.FullRowSelect = true;
            orders.GridLines = true;
            orders.IsAbsoluteUI = false;
            orders.Location = new System.Drawing.Point(0, 50);
            orders.Margin = new Padding(0);
            orders.Name = "orders";
            orders.ShowItemToolTips = true;
            orders.Size = new System.Drawing.Size(500, 214);
            orders.TabIndex = 4;
            orders.TabStop = false;
            orders.UseCompatibleStateImageBehavior = false;
            orders.View = View.Details;
            // 
            // totalLeftQtt
            // 
            totalLeftQtt.FlashingTime = 500D;
            totalLeftQtt.ForeColor = System.Drawing.Color.Black;
            totalLeftQtt.Location = new System.Drawing.Point(80, 18);
            totalLeftQtt.Margin = new Padding(0);
            totalLeftQtt.Name = "totalLeftQtt";
            totalLeftQtt.Size = new System.Drawing.Size(86, 18);
            totalLeftQtt.TabIndex = 1;
            totalLeftQtt.Text = "0";
            totalLeftQtt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ordersTotal
            // 
            this.ordersTotal.Controls.Add(totalDealQtt);
            this.ordersTotal.Controls.Add(label5);
            this.ordersTotal.Controls.Add(canceledQtt);
            this.ordersTotal.Controls.Add(totalLeftQtt);
            this.ordersTotal.Controls.Add(label9);
            this.ordersTotal.Controls.Add(totalOrderQtt);
            this.ordersTotal.Controls.Add(label3);
            this.ordersTotal.Controls.Add(label4);
            this.ordersTotal.Dock = DockStyle.Bottom;
            this.ordersTotal.Location = new System.Drawing.Point(0, 264);
            this.ordersTotal.Margin = new Padding(0);
            this.ordersTotal.Name = "ordersTotal";
            this.ordersTotal.Size = new System.Drawing.Size(500, 36);
            this.ordersTotal.TabIndex = 5;
            // 
            // totalDealQtt
            // 
            totalDealQtt.FlashingTime = 500D;
            totalDealQtt.ForeColor = System.Drawing.Color.Black;
            totalDealQtt.Location = new System.Drawing.Point(247, 0);
            totalDealQtt.Margin = new Padding(0);
            totalDealQtt.Name = "totalDealQtt";
            totalDealQtt.Size = new System.Drawing.Size(86, 18);
            totalDealQtt.TabIndex = 3;
            totalDealQtt.Text = "0";
            totalDealQtt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // canceledQtt
            // 
            canceledQtt.FlashingTime = 500D;
            canceledQtt.ForeColor = System.Drawing.Color.Black;
            canceledQtt.Location = new System.Drawing.Point(248, 18);
            canceledQtt.Margin = new Padding(0);
            canceledQtt.Name = "canceledQtt";
            canceledQtt.Size = new System.Drawing.Size(86, 18);
            canceledQtt.TabIndex = 1;
            canceledQtt.Text = "0";
            canceledQtt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // totalOrderQtt
            // 
            totalOrderQtt.FlashingTime = 500D;
            totalOrderQtt.ForeColor = System.Drawing.Color.Black;
            totalOrderQtt.Location = new System.Drawing.Point(80, 0);
            totalOrderQtt.Margin = new Padding(0);
            totalOrderQtt.Name = "totalOrderQtt";
            totalOrderQtt.Size = new System.Drawing.Size(86, 18);
            totalOrderQtt.TabIndex = 1;
            totalOrderQtt.Text = "0";
            totalOrderQtt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            panel1.Controls.Add(orderState);
            panel1.Controls.Add(label8);
            panel1.Controls.Add(openClose);
            panel1.Controls.Add(label6);
            panel1.Controls.Add(buyorsell);
            panel1.Controls.Add(label7);
            panel1.Controls.Add(clientId);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(contractId);
            panel1.Controls.Add(label1);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Margin = new Padding(0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(500, 50);
            panel1.TabIndex = 3;
            // 
            // OrdersPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(orders);
            this.Controls.Add(this.ordersTotal);
            this.Controls.Add(panel1);
            this.Margin = new Padding(0);
            this.Name = "OrdersPage";
            this.Size = new System.Drawing.Size(500, 300);
            panel1.ResumeLayout(false);
            this.ordersTotal.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Builds the controls and fills the three fixed filter boxes, each with a "全部" entry at
        /// index 0 that stands for no filter.
        /// </summary>
        public OrdersPage()
        {
            // Must run first, because every box and the list used below are created there.
            this.InitializeComponent();

            // Columns 7 to 10 (price, quantity, remaining, cancelled) sort numerically instead of
            // as text.
            this.orders.SetColumnComparer(this.orders.NumberComparer, 7, 8, 9, 10);

            //买/卖
            this.buyorsell.Items.Add("全部");
            // Each ComboBoxValue pairs a filter value with its display text, and the selection
            // handler reads back only Value.
            this.buyorsell.Items.AddRange(new ComboBoxValue<bool>[] { new ComboBoxValue<bool>(true, "买"), new ComboBoxValue<bool>(false, "卖") });
            // Selecting index 0 raises the handler, which sets the filter to null. Init does
            // nothing yet because inited is still false.
            this.buyorsell.SelectedIndex = 0;

            //开仓，平仓，平今
            this.openClose.Items.Add("全部");
            // The integers here are the codes the open/close test compares against: 1 open, 2
            // close with FlatPosition, 3 close with CloseToday.
            this.openClose.Items.AddRange(new ComboBoxValue<int>[] {
                new ComboBoxValue<int>(1, "开仓"),
                new ComboBoxValue<int>(2, "平仓"),
                new ComboBoxValue<int>(3, "平今") });
            // Starts at "全部", so the open/close filter begins as null.
            this.openClose.SelectedIndex = 0;

            //报单状态
            this.orderState.Items.Add("全部");
            // Only these states can be chosen as a filter. An order in any other state is shown
            // only while "全部" is selected.
            this.orderState.Items.AddRange(
                new ComboBoxValue<OrderState>[] { 
                    new ComboBoxValue<OrderState>(OrderState.NoTrade, "未成交"),
                    new ComboBoxValue<OrderState>(OrderState.PartTrade, "部分成交"),
                    new ComboBoxValue<OrderState>(OrderState.AllTraded, "完全成交"),
                    new ComboBoxValue<OrderState>(OrderState.Canceled, "已撤单"),
                    new ComboBoxValue<OrderState>(OrderState.Unknown, "待申报处理"),
                    new ComboBoxValue<OrderState>(OrderState.CancelPrepared, "待撤单处理"),
                    new ComboBoxValue<OrderState>(OrderState.CancelSubmitted, "撤单处理中"),
                });
            // Starts at "全部", so the state filter begins as null and every state is shown.
            this.orderState.SelectedIndex = 0;

            this.orders.IsAbsoluteUI = true;
        }

        /// <summary>
        /// Activation adds only the LocalChanged subscription. The list stays empty until that
        /// event supplies a client and a load completes.
        /// </summary>
        protected override void OnActive(object sender, object messageSender, object datas, ControlEvents events)
        {
            // The base class runs first, since this.Datas is used right after it.
            base.OnActive(sender, messageSender, datas, events);
            // Only the local-parameter event is subscribed here. Order events are subscribed after
            // the first load in OnOrderInit.
            this.Datas.LocalChanged += this.OnLocalChanged;
        }

        /// <summary>
        /// Called when the page is deactivated. It mirrors OnActive and the subscriptions made by
        /// the last load.
        /// </summary>
        protected override void OnInactive(object sender)
        {
            base.OnInactive(sender);

            // Detaches every handler attached in OnOrderInit and LocalChanged, then empties the
            // list, so an inactive page receives no updates.
            this.Datas.OrderItems.Ordering -= this.OrderItems_Ordering;
            this.Datas.OrderItems.OrderFailed -= this.OrderItems_OrderFailed;
            this.Datas.OrderItems.Ordered -= this.OrderItems_Ordered;
            this.Datas.OrderItems.Canceling -= this.OrderItems_Canceling;
            this.Datas.OrderItems.CancelFailed -= this.OrderItems_CancelFailed;
            this.Datas.OrderItems.Canceled -= this.OrderItems_Canceled;
            this.Datas.OrderItems.OrderDealBulletin -= this.OrderItems_OrderDealBulletin;
            this.Datas.OrderItems.OrderCancelBulletin -= this.OrderItems_OrderCancelBulletin;

            this.Datas.LocalChanged -= this.OnLocalChanged;

            // Only the rows are cleared. The total fields and footer labels keep their values
            // until the next load overwrites them.
            this.orders.ClearItems();
        }

        /// <summary>
        /// Resets every client-dependent part of the page to the ClientId in the new local
        /// parameters and starts a fresh load.
        /// </summary>
        private void OnLocalChanged(object sender, DataEventArgs<LocalParams> e)
        {
            // BeginInvoke runs the disable on the list's thread, whichever thread raised the
            // event. It is queued before Init runs, so it comes ahead of the enable that
            // OnOrderInit queues.
            this.orders.BeginInvoke((MethodInvoker)(() =>
            {
                this.Enabled = false;
            }));

            // inited is cleared before the boxes are reset, so the SelectedIndexChanged events
            // raised by clearing them and by setting SelectedIndex do not start a load. Only the
            // explicit Init below loads.
            this.inited = false;

            // Drops the previous client's contracts. The next load refills the box from the new
            // client's orders.
            this.contractId.Items.Clear();
            // Restores the "全部" entry so that index 0 can be selected.
            this.contractId.Items.Add("全部");
            // Selecting "全部" makes the contract handler reset _contract to null, which drops the
            // contract filter.
            this.contractId.SelectedIndex = 0;

            // Emptied so that the new client becomes the only entry.
            this.clientId.Items.Clear();

            // With an empty ClientId the client box stays empty, inited stays false and nothing is
            // loaded, so the page remains disabled.
            if (!string.IsNullOrEmpty(e.Data.ClientId))
            {
                // The new client becomes the only entry, so every load after this filters on
                // exactly this client.
                this.clientId.Items.Add(e.Data.ClientId);
                // The clientId handler stores this value in _clientId while inited is still false,
                // so the Init call below loads with the new client.
                this.clientId.SelectedIndex = 0;

                // Set only after both boxes are reset and _clientId holds the new value. A load
                // therefore never starts with a half-reset filter set.
                this.inited = true;

                this.Init();
            }
        }

        /// <summary>
        /// Shared reload entry for OnLocalChanged and all five filter handlers. The result comes
        /// back through the OnOrderInit callback passed to Look.
        /// </summary>
        private void Init()
        {
            if (this.inited)
            {
                // Every filter change reloads the whole list for the current client through
                // OnOrderInit.
                this.Datas.OrderItems.Look(this._clientId, this.OnOrderInit);
            }
        }

        /// <summary>
        /// Builds one row from an order. decimalPlaces sets how many decimals the price cell shows.
        /// </summary>
        private ListViewItem CreateItem(OrderInfo info, int decimalPlaces)
        {
            // Fifteen cells in the same order as the designer's columns. Each cell is named so
            // that handlers can address it with SubItems["Name"] rather than by index.
            ListViewItem item = new ListViewItem(new ListViewItem.ListViewSubItem[] {
                new ListViewItem.ListViewSubItem() { Text = StringUtils.AsString(info.OrderId), Name = "OrderId" },
                new ListViewItem.ListViewSubItem() { Text = StringUtils.AsDateTime(info.OrderTime), Name = "OrderTime" },
                new ListViewItem.ListViewSubItem() { Text = info.ClientId, Name = "ClientId" },
                new ListViewItem.ListViewSubItem() { Text = info.ContractId, Name = "ContractId" },
                new ListViewItem.ListViewSubItem() { Text = BuyOrSell.Parse(info.BuyDirection).Text, Name = "BuyDirection" },
                new ListViewItem.ListViewSubItem() { Text = new OrderTypes(info.OffsetFlag, info.OrderType).Text, Name = "OrderType" },
                new ListViewItem.ListViewSubItem() { Text = DepositReceiptType.Parse(info.DepositWay).Text, Name = "DepositWay" },
                new ListViewItem.ListViewSubItem() { Text = StringUtils.AsPrice(info.OrderPrice, decimalPlaces), Name = "OrderPrice" },
                new ListViewItem.ListViewSubItem() { Text = info.OrderQtt.ToString(), Name = "OrderQtt" },
                new ListViewItem.ListViewSubItem() { Text = info.LeftQtt.ToString(), Name = "LeftQtt" },
                new ListViewItem.ListViewSubItem() { Text = StringUtils.AsString(info.State == OrderState.Canceled ? info.LeftQtt.ToString() : null), Name = "CancelQtt" },
                new ListViewItem.ListViewSubItem() { Text = OrderStates.Parse(info.State), Name = "State" },
                new ListViewItem.ListViewSubItem() { Text = this.Datas.GetUserId(info.Operator), Name = "Operator" },
                new ListViewItem.ListViewSubItem() { Text = StringUtils.AsString(this.Datas.GetUserId(info.CancelOperator)), Name = "CancelOperator" },
                new ListViewItem.ListViewSubItem() { Text = StringUtils.AsTime(info.CancelTime), Name = "CancelTime" }
            }, 0);
            // Rows are keyed by OrderId, or by Seqeunce while OrderId is null. Ordered and
            // OrderFailed look a row up by Seqeunce, and every other handler looks it up by
            // OrderId.
            item.Name = info.OrderId == null ? info.Seqeunce : info.OrderId;
            // Row colour follows direction: buy or sell colour.
            item.ForeColor = info.BuyDirection ? BuyOrSell.Buy.Color : BuyOrSell.Sell.Color;
            return item;
        }

        /// <summary>
        /// Rebuilds every row and total from a full order list, then subscribes to live order
        /// events. Handlers are removed first so that repeated loads, one per filter change, never
        /// attach them twice.
        /// </summary>
        private void OnOrderInit(ICollection<OrderInfo> orders)
        {
            this.Datas.OrderItems.Ordering -= this.OrderItems_Ordering;
            this.Datas.OrderItems.OrderFailed -= this.OrderItems_OrderFailed;
            this.Datas.OrderItems.Ordered -= this.OrderItems_Ordered;
            this.Datas.OrderItems.Canceling -= this.OrderItems_Canceling;
            this.Datas.OrderItems.CancelFailed -= this.OrderItems_CancelFailed;
            this.Datas.OrderItems.Canceled -= this.OrderItems_Canceled;
            this.Datas.OrderItems.OrderDealBulletin -= this.OrderItems_OrderDealBulletin;
            this.Datas.OrderItems.OrderCancelBulletin -= this.OrderItems_OrderCancelBulletin;

            // The page stays disabled while rows are rebuilt. It is re-enabled in the queued
            // update below.
            this.orders.BeginInvoke((MethodInvoker)(() =>
            {
                this.Enabled = false;
            }));

            // Totals are summed into locals and copied to the fields only inside the queued
            // callback. The fields therefore change on the list's thread in a single step.
            long totalOrderQtt = 0;
            long totalDealQtt = 0;
            long totalLeftQtt = 0;
            long canceledQtt = 0;

            // The filter fields are copied once so that every order in this pass is tested against
            // the same filter set.
            ContractInfo contract = this._contract;
            string clientId = this._clientId;
            bool? buyorsell = this._buyorsell;
            int? openClose = this._openClose;
            OrderState? orderState = this._orderState;

            // Rows are built off the list and added in one AddRange inside the callback.
            List<ListViewItem> items = new List<ListViewItem>();

            // One entry per ContractId for the contract box. It is keyed by ContractId alone, so
            // when two exchanges share a code, the first order met supplies the entry.
            Dictionary<string, ContractInfo> cdic = new Dictionary<string, ContractInfo>();
            // Read once per load. Null turns off the own-orders rule for every order in this pass.
            UserSet userSet = UserSetData.GetUserSet(this.Datas.UserId);

            foreach (OrderInfo order in orders)
            {
                // The own-orders setting applies only when a user set exists and IsShowMyselfOrder
                // is on. Even then, orders with an empty OrderId, or one starting with "F" or "f",
                // are always shown. The event handlers apply the same rule in its negated form as
                // an early return.
                if ((userSet == null || !userSet.IsShowMyselfOrder || order.Operator == this.Datas.OperatorId) || (string.IsNullOrEmpty(order.OrderId) || order.OrderId.Substring(0, 1).ToUpper().Equals("F")))
                {
                    // Contracts are collected before the contract filter below, so the contract
                    // box keeps listing every contract even while one is selected.
                    if (!cdic.ContainsKey(order.ContractId))
                    {
                        cdic[order.ContractId] = this.Datas.ContractItems[order.ExchangeId, order.ContractId];
                    }

                    // A contract matches only when both ExchangeId and ContractId are equal.
                    if (contract == null || (contract.ExchangeId.Equals(order.ExchangeId) && contract.ContractId.Equals(order.ContractId)))
                    {
                        // Client match uses string Equals on ClientId, so it is case-sensitive.
                        if (clientId == null || clientId.Equals(order.ClientId))
                        {
                            // true selects buy orders and false selects sell orders, compared
                            // directly with BuyDirection.
                            if (!buyorsell.HasValue || buyorsell.Value == order.BuyDirection)
                            {
                                // An exact match on State. A row loaded under one state filter can
                                // later change state through a live event and stay in the list.
                                if (!orderState.HasValue || orderState.Value == order.State)
                                {
                                    // Filter values match the open/close box. 1 is Open. 2 is
                                    // CloseOrLocal or CloseTodayOrLocal with FlatPosition. 3 is
                                    // the same flags with CloseToday.
                                    if (!openClose.HasValue || (order.OffsetFlag == OffsetFlag.Open && openClose.Value == 1 ||
                                        (order.OffsetFlag == OffsetFlag.CloseOrLocal || order.OffsetFlag == OffsetFlag.CloseTodayOrLocal) && order.OrderType == OrderType.FlatPosition && openClose.Value == 2 ||
                                        (order.OffsetFlag == OffsetFlag.CloseOrLocal || order.OffsetFlag == OffsetFlag.CloseTodayOrLocal) && order.OrderType == OrderType.CloseToday && openClose.Value == 3))
                                    {
                                        totalOrderQtt += order.OrderQtt;
                                        // Dealt is ordered minus remaining, and a cancelled
                                        // order's remainder counts as cancelled rather than
                                        // remaining. For example, an order of 10 with 4 left and
                                        // state Canceled adds 10 ordered, 6 dealt, 4 cancelled and
                                        // 0 remaining.
                                        totalDealQtt += order.OrderQtt - order.LeftQtt;
                                        // Splits the remainder between the remaining and cancelled
                                        // totals according to the order's state.
                                        if (order.State == OrderState.Canceled)
                                        {
                                            canceledQtt += order.LeftQtt;
                                        }
                                        else
                                        {
                                            totalLeftQtt += order.LeftQtt;
                                        }
                                        // The contract is looked up again by exchange and code to
                                        // get PriceDecimalPlaces for the price cell.
                                        items.Add(this.CreateItem(order, this.Datas.ContractItems[order.ExchangeId, order.ContractId].PriceDecimalPlaces));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The array is wrapped in an object[] so BeginInvoke passes it as the single argument.
            // Array covariance would otherwise spread the items out as separate arguments.
            this.orders.BeginInvoke((Action<ListViewItem[]>)(o =>
            {
                // Replaces every row at once, including any row that Ordering inserted before this
                // callback ran.
                this.orders.Items.Clear();
                this.orders.Items.AddRange(o);

                // The running totals restart from this load's sums. Later live events adjust them
                // from here.
                this._totalOrderQtt = totalOrderQtt;
                this._totalDealQtt = totalDealQtt;
                this._totalLeftQtt = totalLeftQtt;
                this._canceledQtt = canceledQtt;

                // Footer labels are refreshed from the new totals.
                this.totalOrderQtt.Text = this._totalOrderQtt.ToString();
                this.totalDealQtt.Text = this._totalDealQtt.ToString();
                this.totalLeftQtt.Text = this._totalLeftQtt.ToString();
                this.canceledQtt.Text = this._canceledQtt.ToString();

                // Adds the contracts seen in this load to the contract box. Items.Contains
                // compares with Equals, so reused ContractInfo objects are not listed twice.
                foreach (ContractInfo info in cdic.Values)
                {
                    // Adds only contracts not already listed, so repeated loads keep one entry per
                    // contract.
                    if (!this.contractId.Items.Contains(info))
                    {
                        // New contracts are appended after the existing ones, so "全部" stays at
                        // index 0.
                        this.contractId.Items.Add(info);
                    }
                }

                // The page is re-enabled in the same queued call that writes the rows and totals,
                // so it is never enabled while showing stale data.
                this.Enabled = true;
            }), new object[] { items.ToArray() });

            // Subscribed after the rebuild is queued. An event arriving from now on queues its
            // patch behind the rebuild, so the patch finds the new rows.
            this.Datas.OrderItems.Ordering += this.OrderItems_Ordering;
            this.Datas.OrderItems.OrderFailed += this.OrderItems_OrderFailed;
            this.Datas.OrderItems.Ordered += this.OrderItems_Ordered;
            this.Datas.OrderItems.Canceling += this.OrderItems_Canceling;
            this.Datas.OrderItems.CancelFailed += this.OrderItems_CancelFailed;
            this.Datas.OrderItems.Canceled += this.OrderItems_Canceled;
            this.Datas.OrderItems.OrderDealBulletin += this.OrderItems_OrderDealBulletin;
            this.Datas.OrderItems.OrderCancelBulletin += this.OrderItems_OrderCancelBulletin;

        }

        /// <summary>
        /// Handles a cancel confirmation. It fills the row's cancel cells and state and moves the
        /// row's remainder into the cancelled total.
        /// </summary>
        private void OrderItems_OrderCancelBulletin(object sender, DataEventArgs<OrderInfo> e)
        {
            var userSet = UserSetData.GetUserSet(this.Datas.UserId);
            // The negated form of the load's own-orders test. With the setting on, another
            // operator's order whose OrderId is non-empty and does not start with F is ignored.
            if (userSet != null && userSet.IsShowMyselfOrder && e.Data.Operator != this.Datas.OperatorId && !string.IsNullOrEmpty(e.Data.OrderId) && !e.Data.OrderId.Substring(0, 1).ToUpper().Equals("F"))
            {
                return;
            }

            // Filters are copied when the event arrives, not when the queued update runs, so a
            // filter change in between does not affect this event's test.
            ContractInfo contract = this._contract;
            string clientId = this._clientId;
            bool? buyorsell = this._buyorsell;
            int? openClose = this._openClose;
            OrderState? orderState = this._orderState;

            OrderInfo order = e.Data;
            if ((contract == null || (contract.ExchangeId.Equals(order.ExchangeId) && contract.ContractId.Equals(order.ContractId))))
            {
                if (clientId == null || clientId.Equals(order.ClientId))
                {
                    if (!buyorsell.HasValue || buyorsell.Value == order.BuyDirection)
                    {
                        if (!orderState.HasValue || orderState.Value == order.State)
                        {
                            if (!openClose.HasValue || (order.OffsetFlag == OffsetFlag.Open && openClose.Value == 1 ||
                                (order.OffsetFlag == OffsetFlag.CloseOrLocal || order.OffsetFlag == OffsetFlag.CloseTodayOrLocal) && order.OrderType == OrderType.FlatPosition && openClose.Value == 2 ||
                                (order.OffsetFlag == OffsetFlag.CloseOrLocal || order.OffsetFlag == OffsetFlag.CloseTodayOrLocal) && order.OrderType == OrderType.CloseToday && openClose.Value == 3))
                            {
                                // The order is passed as the BeginInvoke argument and reaches the
                                // lambda as order1.
                                this.orders.BeginInvoke((Action<OrderInfo>)(order1 =>
                                {
                                    // Rows that were filtered out at load are not in the list, so
                                    // their bulletins change neither rows nor totals.
                                    ListViewItem item = this.orders.Items[order1.OrderId];
                                    if (item != null)
                                    {
                                        // Example: an order of 10 with 4 left adds 4 to cancelled
                                        // and, unless ForceCancel is set, takes 4 from remaining,
                                        // leaving that row's dealt part of 6 untouched.
                                        long leftQtt = order1.LeftQtt;

                                        // The cancelled quantity is the remainder at the moment of
                                        // cancelling.
                                        item.SubItems["CancelQtt"].Text = leftQtt.ToString();
                                        item.SubItems["State"].Text = OrderStates.Parse(order1.State);
                                        item.SubItems["CancelOperator"].Text = StringUtils.AsString(this.Datas.GetUserId(order1.CancelOperator));
                                        item.SubItems["CancelTime"].Text = StringUtils.AsTime(order1.CancelTime);

                                        // Added to the running field, so a second bulletin for the
                                        // same row adds its remainder again.
                                        _canceledQtt += leftQtt;
                                        this.canceledQtt.Text = _canceledQtt.ToString();

                                        // A cancel always adds the remainder to the cancelled
                                        // total, but remaining is reduced only when ForceCancel is
                                        // false.
                                        if (!order1.ForceCancel)
                                        {
                                            _totalLeftQtt -= leftQtt;
                                            this.totalLeftQtt.Text = _totalLeftQtt.ToString();
                                        }
                                    }
                                }), order);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles a fill report. It moves the newly filled amount from remaining to dealt and
        /// refreshes the row's remaining quantity and state.
        /// </summary>
        private void OrderItems_OrderDealBulletin(object sender, DataEventArgs<OrderInfo> e)
        {
            var userSet = UserSetData.GetUserSet(this.Datas.UserId);
            // The same own-orders test as in the other bulletin handlers.
            if (userSet != null && userSet.IsShowMyselfOrder && e.Data.Operator != this.Datas.OperatorId && !string.IsNullOrEmpty(e.Data.OrderId) && !e.Data.OrderId.Substring(0, 1).ToUpper().Equals("F"))
            {
                return;
            }

            ContractInfo contract = this._contract;
            string clientId = this._clientId;
            bool? buyorsell = this._buyorsell;
            int? openClose = this._openClose;
            OrderState? orderState = this._orderState;

            OrderInfo order = e.Data;
            if ((contract == null || (contract.ExchangeId.Equals(order.ExchangeId) && contract.ContractId.Equals(order.ContractId))))
            {
                if (clientId == null || clientId.Equals(order.ClientId))
                {
                    if (!buyorsell.HasValue || buyorsell.Value == order.BuyDirection)
                    {
                        if (!orderState.HasValue || orderState.Value == order.State)
                        {
                            if (!openClose.HasValue || (order.OffsetFlag == OffsetFlag.Open && openClose.Value == 1 ||
                                (order.OffsetFlag == OffsetFlag.CloseOrLocal || order.OffsetFlag == OffsetFlag.CloseTodayOrLocal) && order.OrderType == OrderType.FlatPosition && openClose.Value == 2 ||
                                (order.OffsetFlag == OffsetFlag.CloseOrLocal || order.OffsetFlag == OffsetFlag.CloseTodayOrLocal) && order.OrderType == OrderType.CloseToday && openClose.Value == 3))
                            {
                                this.orders.BeginInvoke((Action<OrderInfo>)(order1 =>
                                {
                                    // The lookup uses OrderId only, so a row still keyed by
                                    // Seqeunce because Ordered has not yet arrived is not found,
                                    // and the fill does not change the totals.
                                    ListViewItem item = this.orders.Items[order1.OrderId];
                                    if (item != null)
                                    {
                                        // The change in remaining quantity since this row was last
                                        // updated, read back from the LeftQtt cell. For example, a
                                        // cell showing 10 and a new LeftQtt of 7 give q = 3, so
                                        // dealt rises by 3 and remaining falls by 3. The cell must
                                        // still hold the old value here, so this read has to come
                                        // before the cell is rewritten below.
                                        long q = long.Parse(item.SubItems["LeftQtt"].Text) - order1.LeftQtt;

                                        // Dealt and remaining move by the same q, so their sum
                                        // stays fixed by each fill.
                                        this._totalDealQtt += q;
                                        this._totalLeftQtt -= q;
                                        this.totalDealQtt.Text = this._totalDealQtt.ToString();
                                        this.totalLeftQtt.Text = this._totalLeftQtt.ToString();

                                        // Written after the totals, so the next bulletin measures
                                        // its change from this value.
                                        item.SubItems["LeftQtt"].Text = order1.LeftQtt.ToString();
                                        item.SubItems["State"].Text = OrderStates.Parse(order1.State);
                                    }
                                }), order);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reports that an order has been cancelled. It updates only the state and the cancel
        /// operator and time; totals are left to OrderCancelBulletin.
        /// </summary>
        private void OrderItems_Canceled(object sender, DataEventArgs<OrderInfo> e)
        {
            var userSet = UserSetData.GetUserSet(this.Datas.UserId);
            // The same own-orders test as in the other handlers.
            if (userSet != null && userSet.IsShowMyselfOrder && e.Data.Operator != this.Datas.OperatorId && !string.IsNullOrEmpty(e.Data.OrderId) && !e.Data.OrderId.Substring(0, 1).ToUpper().Equals("F"))
            {
                return;
            }

            ContractInfo contract = this._contract;
            string clientId = this._clientId;
            bool? buyorsell = this._buyorsell;
            int? openClose = this._openClose;
            OrderState? orderState = this._orderState;

            OrderInfo order = e.Data;
            if ((contract == null || (contract.ExchangeId.Equals(order.ExchangeId) && contract.ContractId.Equals(order.ContractId))))
            {
                if (clientId == null || clientId.Equals(order.ClientId))
                {
                    if (!buyorsell.HasValue || buyorsell.Value == order.BuyDirection)
                    {
                        if (!orderState.HasValue || orderState.Value == order.State)
                        {
                            if (!openClose.HasValue || (order.OffsetFlag == OffsetFlag.Open && openClose.Value == 1 ||
                                (order.OffsetFlag == OffsetFlag.CloseOrLocal || order.OffsetFlag == OffsetFlag.CloseTodayOrLocal) && order.OrderType == OrderType.FlatPosition && openClose.Value == 2 ||
                                (order.OffsetFlag == OffsetFlag.CloseOrLocal || order.OffsetFlag == OffsetFlag.CloseTodayOrLocal) && order.OrderType == OrderType.CloseToday && openClose.Value == 3))
                            {
                                this.orders.BeginInvoke((Action<OrderInfo>)(order1 =>
                                {
                                    // The row is found by OrderId, so only acknowledged rows are
                                    // updated.
                                    ListViewItem item = this.orders.Items[order1.OrderId];
                                    if (item != null)
                                    {
                                        // The state text comes from OrderStates.Parse, as in
                                        // CreateItem.
                                        item.SubItems["State"].Text = OrderStates.Parse(order1.State);

                                        item.SubItems["CancelOperator"].Text = StringUtils.AsString(this.Datas.GetUserId(order1.CancelOperator));
                                        item.SubItems["CancelTime"].Text = StringUtils.AsTime(order1.CancelTime);
                                    }
                                }), order);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reports a rejected cancel. Unlike most other handlers it has no own-orders check, so
        /// only the row lookup limits which orders it reaches.
        /// </summary>
        private void OrderItems_CancelFailed(object sender, DataEventArgs<OrderInfo> e)
        {
            ContractInfo contract = this._contract;
            string clientId = this._clientId;
            bool? buyorsell = this._buyorsell;
            int? openClose = this._openClose;
            OrderState? orderState = this._orderState;

            OrderInfo order = e.Data;
            if ((contract == null || (contract.ExchangeId.Equals(order.ExchangeId) && contract.ContractId.Equals(order.ContractId))))
            {
                if (clientId == null || clientId.Equals(order.ClientId))
                {
                    if (!buyorsell.HasValue || buyorsell.Value == order.BuyDirection)
                    {
                        if (!orderState.HasValue || orderState.Value == order.State)
                        {
                            if (!openClose.HasValue || (order.OffsetFlag == OffsetFlag.Open && openClose.Value == 1 ||
                                (order.OffsetFlag == OffsetFlag.CloseOrLocal || order.OffsetFlag == OffsetFlag.CloseTodayOrLocal) && order.OrderType == OrderType.FlatPosition && openClose.Value == 2 ||
                                (order.OffsetFlag == OffsetFlag.CloseOrLocal || order.OffsetFlag == OffsetFlag.CloseTodayOrLocal) && order.OrderType == OrderType.CloseToday && openClose.Value == 3))
                            {
                                this.orders.BeginInvoke((Action<OrderInfo>)(order1 =>
                                {
                                    ListViewItem item = this.orders.Items[order1.OrderId];
                                    if (item != null)
                                    {
                                        // Shows the state the order returned to after the cancel
                                        // was refused.
                                        item.SubItems["State"].Text = OrderStates.Parse(order1.State);

                                        // A failed cancel clears the cancel operator and time set
                                        // while the cancel was pending.
                                        item.SubItems["CancelOperator"].Text = string.Empty;
                                        item.SubItems["CancelTime"].Text = string.Empty;
                                    }
                                }), order);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Receives a batch of orders entering cancellation. Each order is filtered separately, and
        /// the orders that pass are patched in one queued call.
        /// </summary>
        private void OrderItems_Canceling(object sender, DataEventArgs<OrderInfo[]> e)
        {
            ContractInfo contract = this._contract;
            string clientId = this._clientId;
            bool? buyorsell = this._buyorsell;
            int? openClose = this._openClose;
            OrderState? orderState = this._orderState;

            // Collects the orders that pass all filters. Those that fail are dropped without any
            // change to the list.
            List<OrderInfo> list = new List<OrderInfo>();
            foreach (OrderInfo order in e.Data)
            {
                // The user set is read again for each order, and the own-orders rule is applied
                // per order, as in the initial load.
                var userSet = UserSetData.GetUserSet(this.Datas.UserId);
                if ((userSet == null || !userSet.IsShowMyselfOrder || order.Operator == this.Datas.OperatorId) || (string.IsNullOrEmpty(order.OrderId) || order.OrderId.Substring(0, 1).ToUpper().Equals("F")))
                {
                    if ((contract == null || (contract.ExchangeId.Equals(order.ExchangeId) && contract.ContractId.Equals(order.ContractId))))
                    {
                        if (clientId == null || clientId.Equals(order.ClientId))
                        {
                            if (!buyorsell.HasValue || buyorsell.Value == order.BuyDirection)
                            {
                                if (!orderState.HasValue || orderState.Value == order.State)
                                {
                                    if (!openClose.HasValue || (order.OffsetFlag == OffsetFlag.Open && openClose.Value == 1 ||
                                        (order.OffsetFlag == OffsetFlag.CloseOrLocal || order.OffsetFlag == OffsetFlag.CloseTodayOrLocal) && order.OrderType == OrderType.FlatPosition && openClose.Value == 2 ||
                                        (order.OffsetFlag == OffsetFlag.CloseOrLocal || order.OffsetFlag == OffsetFlag.CloseTodayOrLocal) && order.OrderType == OrderType.CloseToday && openClose.Value == 3))
                                    {
                                        list.Add(order);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Nothing is queued when no order in the batch passes.
            if (list.Count > 0)
            {
                // The array is wrapped in an object[] for the same reason as in OnOrderInit.
                this.orders.BeginInvoke((Action<OrderInfo[]>)(orders =>
                {
                    foreach (OrderInfo order in orders)
                    {
                        // The lookup uses OrderId, so only rows already renamed by Ordered are
                        // found.
                        ListViewItem item = this.orders.Items[order.OrderId];
                        if (item != null)
                        {
                            item.SubItems["State"].Text = OrderStates.Parse(order.State);
                            // The cancel time is not set here. Canceled or the cancel bulletin
                            // fills it in later.
                            item.SubItems["CancelOperator"].Text = StringUtils.AsString(this.Datas.GetUserId(order.CancelOperator));
                        }
                    }
                }), new object[] { list.ToArray() });
            }
        }

        /// <summary>
        /// Handles the acknowledgement of a submitted order. It counts the pending row into the
        /// totals once and renames the row to its new OrderId.
        /// </summary>
        private void OrderItems_Ordered(object sender, DataEventArgs<OrderInfo> e)
        {
            var userSet = UserSetData.GetUserSet(this.Datas.UserId);
            // The same own-orders test as in the other handlers.
            if (userSet != null && userSet.IsShowMyselfOrder && e.Data.Operator != this.Datas.OperatorId && !string.IsNullOrEmpty(e.Data.OrderId) && !e.Data.OrderId.Substring(0, 1).ToUpper().Equals("F"))
            {
                return;
            }

            ContractInfo contract = this._contract;
            string clientId = this._clientId;
            bool? buyorsell = this._buyorsell;
            int? openClose = this._openClose;
            OrderState? orderState = this._orderState;

            OrderInfo order = e.Data;
            if ((contract == null || (contract.ExchangeId.Equals(order.ExchangeId) && contract.ContractId.Equals(order.ContractId))))
            {
                if (clientId == null || clientId.Equals(order.ClientId))
                {
                    if (!buyorsell.HasValue || buyorsell.Value == order.BuyDirection)
                    {
                        if (!orderState.HasValue || orderState.Value == order.State)
                        {
                            if (!openClose.HasValue || (order.OffsetFlag == OffsetFlag.Open && openClose.Value == 1 ||
                                (order.OffsetFlag == OffsetFlag.CloseOrLocal || order.OffsetFlag == OffsetFlag.CloseTodayOrLocal) && order.OrderType == OrderType.FlatPosition && openClose.Value == 2 ||
                                (order.OffsetFlag == OffsetFlag.CloseOrLocal || order.OffsetFlag == OffsetFlag.CloseTodayOrLocal) && order.OrderType == OrderType.CloseToday && openClose.Value == 3))
                            {
                                this.orders.BeginInvoke((Action<OrderInfo>)(order1 =>
                                {
                                    // Until acknowledged, a row is keyed by Seqeunce, so that key
                                    // is tried first and OrderId is the fallback.
                                    ListViewItem item = this.orders.Items[order1.Seqeunce];
                                    // Falls back to OrderId when no row carries the sequence key,
                                    // for example a row built by a load after the order was
                                    // acknowledged.
                                    if (item == null)
                                    {
                                        item = this.orders.Items[order1.OrderId];
                                    }
                                    if (item != null)
                                    {
                                        // Ordering inserted the row without touching the totals,
                                        // so the full quantity is added to both ordered and
                                        // remaining only here, once the order is acknowledged.
                                        // Rows built by a load were already counted there.
                                        if (item.Tag != null)
                                        {
                                            // Cleared so that a second acknowledgement for the
                                            // same row does not count it again.
                                            item.Tag = null;
                                            // Example: an acknowledged order for 5 raises both
                                            // ordered and remaining by 5, while dealt stays
                                            // unchanged until a deal bulletin arrives.
                                            this._totalOrderQtt += order1.OrderQtt;
                                            this._totalLeftQtt += order1.OrderQtt;
                                            this.totalOrderQtt.Text = this._totalOrderQtt.ToString();
                                            this.totalLeftQtt.Text = this._totalLeftQtt.ToString();
                                        }

                                        // Renames the row from its Seqeunce key to its OrderId so
                                        // that later deal and cancel bulletins can find it.
                                        item.Text = item.Name = order1.OrderId;
                                        // The order time and cancel fields are taken from the
                                        // acknowledgement, replacing the values from submission.
                                        item.SubItems["OrderTime"].Text = StringUtils.AsDateTime(order1.OrderTime);
                                        item.SubItems["State"].Text = OrderStates.Parse(order1.State);
                                        item.SubItems["CancelOperator"].Text = StringUtils.AsString(this.Datas.GetUserId(order1.CancelOperator));
                                        item.SubItems["CancelTime"].Text = StringUtils.AsTime(order1.CancelTime);
                                    }
                                }), order);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles a rejected submission by removing the pending row. Like CancelFailed, it has no
        /// own-orders check.
        /// </summary>
        private void OrderItems_OrderFailed(object sender, DataEventArgs<OrderInfo> e)
        {
            ContractInfo contract = this._contract;
            string clientId = this._clientId;
            bool? buyorsell = this._buyorsell;
            int? openClose = this._openClose;
            OrderState? orderState = this._orderState;

            OrderInfo order = e.Data;
            if ((contract == null || (contract.ExchangeId.Equals(order.ExchangeId) && contract.ContractId.Equals(order.ContractId))))
            {
                if (clientId == null || clientId.Equals(order.ClientId))
                {
                    if (!buyorsell.HasValue || buyorsell.Value == order.BuyDirection)
                    {
                        if (!orderState.HasValue || orderState.Value == order.State)
                        {
                            if (!openClose.HasValue || (order.OffsetFlag == OffsetFlag.Open && openClose.Value == 1 ||
                                (order.OffsetFlag == OffsetFlag.CloseOrLocal || order.OffsetFlag == OffsetFlag.CloseTodayOrLocal) && order.OrderType == OrderType.FlatPosition && openClose.Value == 2 ||
                                (order.OffsetFlag == OffsetFlag.CloseOrLocal || order.OffsetFlag == OffsetFlag.CloseTodayOrLocal) && order.OrderType == OrderType.CloseToday && openClose.Value == 3))
                            {
                                this.orders.BeginInvoke((Action<OrderInfo>)(order1 =>
                                {
                                    // The lookup uses Seqeunce only, since a rejected order's row
                                    // was inserted by Ordering under that key.
                                    ListViewItem item = this.orders.Items[order1.Seqeunce];
                                    if (item != null)
                                    {
                                        // Ordering added nothing to the totals for this row, so
                                        // removing it needs no total adjustment.
                                        item.Remove();
                                    }
                                }), order);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows a newly submitted order at the top of the list before it is acknowledged, without
        /// counting it in the totals yet.
        /// </summary>
        private void OrderItems_Ordering(object sender, DataEventArgs<OrderInfo> e)
        {
            var userSet = UserSetData.GetUserSet(this.Datas.UserId);
            // The same own-orders test as in the other handlers.
            if (userSet != null && userSet.IsShowMyselfOrder && e.Data.Operator != this.Datas.OperatorId && !string.IsNullOrEmpty(e.Data.OrderId) && !e.Data.OrderId.Substring(0, 1).ToUpper().Equals("F"))
            {
                return;
            }

            ContractInfo contract = this._contract;
            string clientId = this._clientId;
            bool? buyorsell = this._buyorsell;
            int? openClose = this._openClose;
            OrderState? orderState = this._orderState;

            OrderInfo order = e.Data;
            // This local is the order's own contract, not the filter field of the same name. It is
            // added to the contract box when missing.
            ContractInfo _contract = this.Datas.ContractItems[order.ExchangeId, order.ContractId];
            if ((contract == null || (contract.ExchangeId.Equals(order.ExchangeId) && contract.ContractId.Equals(order.ContractId))))
            {
                if (clientId == null || clientId.Equals(order.ClientId))
                {
                    if (!buyorsell.HasValue || buyorsell.Value == order.BuyDirection)
                    {
                        if (!orderState.HasValue || orderState.Value == order.State)
                        {
                            if (!openClose.HasValue || (order.OffsetFlag == OffsetFlag.Open && openClose.Value == 1 ||
                                (order.OffsetFlag == OffsetFlag.CloseOrLocal || order.OffsetFlag == OffsetFlag.CloseTodayOrLocal) && order.OrderType == OrderType.FlatPosition && openClose.Value == 2 ||
                                (order.OffsetFlag == OffsetFlag.CloseOrLocal || order.OffsetFlag == OffsetFlag.CloseTodayOrLocal) && order.OrderType == OrderType.CloseToday && openClose.Value == 3))
                            {
                                // The new row goes to the top. CreateItem keys it by Seqeunce
                                // while OrderId is null, so Ordered or OrderFailed can find it
                                // later.
                                ListViewItem item = this.CreateItem(order, this.Datas.ContractItems[order.ExchangeId, order.ContractId].PriceDecimalPlaces);
                                // Marks the row as not yet counted in the totals.
                                item.Tag = true;
                                // The row is built on the calling thread and inserted on the
                                // list's thread.
                                this.orders.BeginInvoke((Action<ListViewItem>)(i =>
                                {
                                    // Index 0 keeps the newest submission at the top, whatever the
                                    // list's sort.
                                    this.orders.Items.Insert(0, i);
                                    // Keeps the contract box in step with contracts first seen
                                    // through a new order.
                                    if (!this.contractId.Items.Contains(_contract))
                                    {
                                        // The contract is appended after "全部", so index 0 still
                                        // means no contract filter.
                                        this.contractId.Items.Add(_contract);
                                    }
                                }), item);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records the selected contract as the contract filter and reloads the list.
        /// </summary>
        private void contractId_SelectedIndexChanged(object sender, EventArgs e)
        {
            // "全部" is a plain string, so the cast yields null and the contract filter is removed.
            this._contract = this.contractId.SelectedItem as ContractInfo;

            // While inited is false, as during OnLocalChanged's reset, this call only records the
            // filter and loads nothing.
            this.Init();
        }

        /// <summary>
        /// Records the direction filter and reloads the list.
        /// </summary>
        private void buyorsell_SelectedIndexChanged(object sender, EventArgs e)
        {
            // "全部" is not a ComboBoxValue, so the cast yields null and direction is not filtered.
            this._buyorsell = (this.buyorsell.SelectedItem as ComboBoxValue<bool>)?.Value;

            this.Init();
        }

        /// <summary>
        /// Records the open/close filter and reloads the list.
        /// </summary>
        private void openClose_SelectedIndexChanged(object sender, EventArgs e)
        {
            // null when "全部" is selected, otherwise 1, 2 or 3 as used by the open/close test.
            this._openClose = (this.openClose.SelectedItem as ComboBoxValue<int>)?.Value;

            this.Init();
        }

        /// <summary>
        /// Records the state filter and reloads the list.
        /// </summary>
        private void orderState_SelectedIndexChanged(object sender, EventArgs e)
        {
            // null when "全部" is selected, which shows every state.
            this._orderState = (this.orderState.SelectedItem as ComboBoxValue<OrderState>)?.Value;

            this.Init();
        }

        /// <summary>
        /// Records the client filter and reloads the list.
        /// </summary>
        private void clientId_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The client box holds only strings. A null selection leaves _clientId null, which
            // disables the client filter.
            this._clientId = (string)this.clientId.SelectedItem;

            // During OnLocalChanged this runs while inited is false, so OnLocalChanged's own Init
            // performs the single load.
            this.Init();
        }
    }
}
