/*
 * Shows a list of trade deals with four filter combos and running totals of quantity, closing
 * profit and fee. When the local parameters change, the filters are reset and, if a client id is
 * given, the page asks for that client's deals, builds the matching rows and posts the rows,
 * totals and newly seen contracts to the list view's thread. Only after that first load does the
 * page listen for live deals, and each one passes the same filters before it is inserted with its
 * amounts added to the totals. Every combo change runs a full reload, but only once the inited
 * flag is set, so resets do not trigger loads. Deactivating the page detaches both handlers and
 * clears the rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Trade.Data;
using System.ComponentModel;

namespace JALRITIA.DORVITEC.Trade.Controls
{
    /// <summary>
    /// The filter fields are written by the combo handlers and read by both the full load and the
    /// live handler. The total fields are written by both of those paths.
    /// </summary>
    public class DealsPage : TradeControl
    {
        /// <summary>
        /// Setting SelectedIndex on the two combos raises their change handlers, which store null
        /// filters and call Init. The inited flag is still false at that point, so nothing loads.
        /// </summary>
        public DealsPage()
        {
            // This must run first, because it creates deals and every combo that the lines below
            // use.
            this.InitializeComponent();
            // Columns 8 to 11 are price, quantity, closing profit and fee, and they are sorted
            // numerically rather than as text.
            this.deals.SetColumnComparer(this.deals.NumberComparer, 8, 9, 10, 11);

            // "全部" is a plain string, so the handler's cast yields null, which means no buy/sell
            // filter.
            this.buyorsell.Items.Add("全部");
            this.buyorsell.Items.AddRange(new ComboBoxValue<bool>[] {
                new ComboBoxValue<bool>(true, "买"),
                new ComboBoxValue<bool>(false, "卖")
            });
            this.buyorsell.SelectedIndex = 0;

            this.openClose.Items.Add("全部");
            this.openClose.Items.AddRange(new ComboBoxValue<int>[] { 
                new ComboBoxValue<int>(1, "开仓"),
                new ComboBoxValue<int>(2, "平仓"),
                new ComboBoxValue<int>(3, "平今")
            });
            this.openClose.SelectedIndex = 0;

            // This is set after InitializeComponent, so it replaces the designer's IsAbsoluteUI =
            // false.
            deals.IsAbsoluteUI = true;
        }

        /// <summary>
        /// Only LocalChanged is subscribed here. Dealed is attached only after the first full load
        /// completes.
        /// </summary>
        protected override void OnActive(object sender, object messageSender, object datas, ControlEvents events)
        {
            base.OnActive(sender, messageSender, datas, events);
            ((IUserData)this.Datas).LocalChanged += new EventHandler<DataEventArgs<LocalParams>>(this.OnLocalChanged);
        }

        protected override void OnInactive(object sender)
        {
            // Both handlers are removed so an inactive page gets no updates, and its rows are
            // dropped.
            base.OnInactive(sender);
            ((IUserData)this.Datas).DealItems.Dealed -= new EventHandler<DataEventArgs<DealInfo>>(DealItems_Dealed);
            ((IUserData)this.Datas).LocalChanged -= new EventHandler<DataEventArgs<LocalParams>>(this.OnLocalChanged);
            deals.ClearItems();
        }

        private void OnLocalChanged(object sender, DataEventArgs<LocalParams> e)
        {
            // The page stays disabled until a reload finishes. If ClientId is null, no reload runs
            // and the page remains disabled.
            deals.BeginInvoke(new MethodInvoker(() =>
            {
                this.Enabled = false;
            }));

            // Clearing inited makes the SelectedIndexChanged events raised by the combo resets
            // below update the filter fields without reloading. The single reload happens only
            // when a client id is present.
            this.inited = false;

            this.contractId.Items.Clear();
            this.contractId.Items.Add("全部");
            // Selecting the "全部" string leaves _contract null through the handler's cast, so the
            // filter covers all contracts.
            this.contractId.SelectedIndex = 0;

            // With no client id, the client combo keeps its old items, _clientId keeps its old
            // value and inited stays false. Later combo changes then do not reload either.
            if (e.Data.ClientId != null)
            {
                this.clientId.Items.Clear();
                this.clientId.Items.Add(e.Data.ClientId);
                // Selecting the id fires clientId_SelectedIndexChanged, which stores it in
                // _clientId. inited is set only after this, so that event does not start a second
                // load alongside the Init call below.
                this.clientId.SelectedIndex = 0;

                this.inited = true;
                Init();
            }
        }

        /// <summary>
        /// contract must not be null, because its PriceDecimalPlaces formats the price.
        /// </summary>
        private ListViewItem CreateItem(DealInfo info, ContractInfo contract)
        {
            // The twelve sub-items must stay in the same order as the designer's twelve columns
            // and the comparer indexes set in the constructor. Adding or moving one means moving
            // those too. The trailing 0 is the image index.
            ListViewItem item = new ListViewItem(new ListViewItem.ListViewSubItem[] { 
                new ListViewItem.ListViewSubItem(){ Text = info.DealId, Name = "DealId"},
                new ListViewItem.ListViewSubItem(){ Text = info.OrderId, Name = "OrderId"},
                new ListViewItem.ListViewSubItem(){ Text = StringUtils.AsTime(info.DealTime), Name = "DealTime"},
                new ListViewItem.ListViewSubItem(){ Text = info.ClientId, Name = "ClientId"},
                new ListViewItem.ListViewSubItem(){ Text = info.ContractId, Name = "ContractId"},
                new ListViewItem.ListViewSubItem(){ Text = BuyOrSell.Parse(info.BuyDirection).Text, Name = "BuyDirection"},
                new ListViewItem.ListViewSubItem(){ Text = new OrderTypes(info.OffsetFlag, info.DealType, info.OperateType).Text, Name = "DealType"},
                new ListViewItem.ListViewSubItem(){ Text = DepositReceiptType.Parse(info.Receipt == 0).Text, Name = "DepositWay"},
                new ListViewItem.ListViewSubItem(){ Text = StringUtils.AsPrice(info.DealPrice, contract.PriceDecimalPlaces), Name = "DealPrice"},
                new ListViewItem.ListViewSubItem(){ Text = info.DealQtt.ToString(), Name = "DealQtt"},
                new ListViewItem.ListViewSubItem(){ Text = StringUtils.AsMoney(info.Balance), Name = "Balance"},
                new ListViewItem.ListViewSubItem(){ Text = StringUtils.AsMoney(info.Poundage),Name="Poundage" }
            }, 0);

            // Row colour follows the trade direction, using the same colours as BuyOrSell.
            item.ForeColor = (info.BuyDirection) ? BuyOrSell.Buy.Color : BuyOrSell.Sell.Color;

            return item;
        }

        /// <summary>
        /// Asks for the deals of _clientId, read at call time, with OnDealInfoInit as the callback.
        /// This does nothing until OnLocalChanged has seen a client id, and again after a
        /// LocalChanged that carries none.
        /// </summary>
        private void Init()
        {
            if (this.inited)
            {
                ((IUserData)this.Datas).DealItems.Look(_clientId, this.OnDealInfoInit);
            }
        }

        private void OnDealInfoInit(ICollection<DealInfo> infos)
        {
            // The Dealed handler is removed before the rebuild and added back only after the UI
            // update is queued, so repeated reloads never leave it attached twice. Removing a
            // handler that is not attached has no effect.
            deals.BeginInvoke(new MethodInvoker(() =>
            {
                this.Enabled = false;
            }));

            ((IUserData)this.Datas).DealItems.Dealed -= new EventHandler<DataEventArgs<DealInfo>>(DealItems_Dealed);
            // Rows that pass every filter, added to the list view in a single AddRange.
            List<ListViewItem> buff = new List<ListViewItem>();

            // The filters are copied once so the whole pass uses one consistent set even if a
            // combo changes while it runs.
            ContractInfo contract = this._contract;
            string client = this._clientId;
            bool? buyorsell = this._buyorsell;
            int? openClose = this._openClose;

            // These are totals of the matching rows only. With deals of 3 and 5 lots passing and
            // one of 4 lots filtered out, dealQtt ends at 8.
            long dealQtt = 0;
            long balance = 0;
            long poundage = 0;
            // Contracts seen in this pass, keyed by ContractId, are added to the contract combo
            // after the rows.
            Dictionary<string, ContractInfo> cdic = new Dictionary<string, ContractInfo>();

            //获取我的成交设置
            UserSet userset = UserSetData.GetUserSet(((IUserData)this.Datas).UserId);

            // With the own-deals setting on, a deal is shown only if its order is found for that
            // client and that order's Operator equals the current OperatorId. Deals with an empty
            // OrderId, or an OrderId starting with "F" or "f", skip this check and are always
            // kept.
            foreach (DealInfo info in infos)
            {
                //只显示我的报单
                if (userset != null && userset.IsShowMyselfDeal && !string.IsNullOrEmpty(info.OrderId)
                    && !info.OrderId.Substring(0, 1).ToUpper().Equals("F"))
                {
                    // IsShow is read as soon as Look returns, so this check depends on Look
                    // running the callback synchronously.
                    bool IsShow = false;

                    ((IUserData)this.Datas).OrderItems.Look(info.ClientId, orderinfos =>
                    {
                        foreach (OrderInfo orderinfo in orderinfos)
                        {
                            if (info.OrderId.Equals(orderinfo.OrderId))
                            {
                                if (orderinfo.Operator != ((IUserData)this.Datas).OperatorId)
                                {
                                    break;
                                }

                                IsShow = true;
                                break;
                            }
                        }
                    });

                    if (!IsShow)
                    {
                        continue;
                    }
                }

                // Keyed by ContractId alone, so if two exchanges share an id, the first one seen
                // is the one offered in the contract combo. Contracts are gathered before the
                // other filters run, so the combo lists every contract that passed the own-deals
                // check.
                if (!cdic.ContainsKey(info.ContractId))
                {
                    cdic[info.ContractId] = ((IUserData)this.Datas).ContractItems[info.ExchangeId, info.ContractId];
                }

                // The contract filter requires both ExchangeId and ContractId to match.
                if (contract == null || (contract.ExchangeId.Equals(info.ExchangeId) && contract.ContractId.Equals(info.ContractId)))
                {
                    // A null client, as when the client combo holds no string item, lets every
                    // client through.
                    if (client == null || client.Equals(info.ClientId))
                    {
                        if (!buyorsell.HasValue || buyorsell.Value == info.BuyDirection)
                        {
                            // Combo values 1, 2 and 3 are compared against (int)OffsetFlag.Open,
                            // Close and CloseToday, so they must stay equal to those enum values.
                            // Value 2 matches Close or CloseToday deals of type COVERED, and value
                            // 3 matches Close or CloseToday deals of type UNCOVERED, so the 平今
                            // choice does not select on CloseToday alone.
                            if (!openClose.HasValue
                                || (info.OffsetFlag == OffsetFlag.Open && openClose.Value == (int)OffsetFlag.Open)
                                || (((info.OffsetFlag == OffsetFlag.Close ||
                                    info.OffsetFlag == OffsetFlag.CloseToday) &&
                                    info.DealType == OrderType.COVERED) && openClose.Value == (int)OffsetFlag.Close)
                                    || ((info.OffsetFlag == OffsetFlag.Close ||
                                    info.OffsetFlag == OffsetFlag.CloseToday) &&
                                    info.DealType == OrderType.UNCOVERED) && openClose.Value == (int)OffsetFlag.CloseToday
                                )
                            {
                                dealQtt += info.DealQtt;
                                balance += info.Balance;
                                poundage += info.Poundage;
                                // The contract is looked up again here rather than read from cdic,
                                // so the row uses the entry for this deal's own exchange.
                                buff.Add(CreateItem(info,
                                    ((IUserData)this.Datas).ContractItems[info.ExchangeId, info.ContractId]));
                            }
                        }
                    }
                }
            }

            // Totals are summed off the UI thread but are stored and shown only on it. The live
            // handler also adds to them only on the UI thread, so both kinds of writes go through
            // one thread.
            this.deals.BeginInvoke(new Action<ListViewItem[]>((o) =>
            {
                // Clearing and refilling in one UI callback replaces the rows of any earlier load,
                // so a reload does not append duplicates.
                deals.Items.Clear();
                // Totals are overwritten, not added to, so each reload resets the base that live
                // deals add onto.
                this._totalDealQtt = dealQtt;
                this._totalBalance = balance;
                this._totalPoundage = poundage;
                this.totalDealQtt.Text = _totalDealQtt.ToString();
                this.totalBalance.Text = StringUtils.AsMoney(this._totalBalance);
                this.totalPoundage.Text = StringUtils.AsMoney(this._totalPoundage);
                deals.Items.AddRange(o);
                // The contract combo is cleared only in OnLocalChanged, so across reloads it gains
                // contracts not yet listed. Contains relies on ContractInfo's Equals. Adding items
                // leaves the current selection unchanged, so no reload is triggered.
                foreach (ContractInfo co in cdic.Values)
                {
                    if (!this.contractId.Items.Contains(co))
                    {
                        this.contractId.Items.Add(co);
                    }
                }
                // Re-enables the page that OnLocalChanged and the start of this method disabled.
                this.Enabled = true;
            }), new object[] { buff.ToArray() });

            ((IUserData)this.Datas).DealItems.Dealed += new EventHandler<DataEventArgs<DealInfo>>(DealItems_Dealed);
        }

        /// <summary>
        /// Handles one live deal with the same own-deals check and filters as OnDealInfoInit,
        /// reading the filter fields when the deal arrives. Unlike the full load, its contract
        /// reaches the contract combo only if the deal passes every filter.
        /// </summary>
        void DealItems_Dealed(object sender, DataEventArgs<DealInfo> e)
        {
            //只显示我的报单
            UserSet userset = UserSetData.GetUserSet(((IUserData)this.Datas).UserId);
            // The own-deals rule matches the full load: the order lookup is skipped for an empty
            // OrderId or one starting with "F" or "f". Otherwise the deal is dropped unless its
            // order is found under the current operator.
            if (userset != null && userset.IsShowMyselfDeal && !string.IsNullOrEmpty(e.Data.OrderId) && !e.Data.OrderId.Substring(0, 1).ToUpper().Equals("F"))
            {
                bool IsShow = false;

                ((IUserData)this.Datas).OrderItems.Look(e.Data.ClientId, orderinfos =>
                {
                    foreach (OrderInfo orderinfo in orderinfos)
                    {
                        if (e.Data.OrderId.Equals(orderinfo.OrderId))
                        {
                            if (orderinfo.Operator != ((IUserData)this.Datas).OperatorId)
                            {
                                break;
                            }

                            IsShow = true;
                            break;
                        }
                    }
                });

                if (!IsShow)
                {
                    return;
                }
            }

            ContractInfo contract = this._contract;
            string client = this._clientId;
            bool? buyorsell = this._buyorsell;
            int? openClose = this._openClose;

            DealInfo info = e.Data;
            // contractinfo is captured for the combo update. The row itself is built from a second
            // lookup of the same key.
            ContractInfo contractinfo = ((IUserData)this.Datas).ContractItems[e.Data.ExchangeId, e.Data.ContractId];

            if (contract == null || (contract.ExchangeId.Equals(info.ExchangeId) && contract.ContractId.Equals(info.ContractId)))
            {
                if (client == null || client.Equals(info.ClientId))
                {
                    if (!buyorsell.HasValue || buyorsell.Value == info.BuyDirection)
                    {
                        if (!openClose.HasValue || (
                            (info.OffsetFlag == OffsetFlag.Open && openClose.Value == (int)OffsetFlag.Open)
                            || (((info.OffsetFlag == OffsetFlag.Close ||
                                info.OffsetFlag == OffsetFlag.CloseToday) &&
                                info.DealType == OrderType.COVERED) && openClose.Value == (int)OffsetFlag.Close)
                                || ((info.OffsetFlag == OffsetFlag.Close ||
                                info.OffsetFlag == OffsetFlag.CloseToday) &&
                                info.DealType == OrderType.UNCOVERED) && openClose.Value == (int)OffsetFlag.CloseToday
                            ))
                        {
                            // Live totals add onto the last full reload. For example, 10 lots
                            // loaded plus a new 2-lot deal shows 12. The new row goes at the top.
                            deals.BeginInvoke(new Action<ListViewItem>((item) =>
                            {
                                // This runs on the list view's thread, the same thread that sets
                                // the base totals in OnDealInfoInit.
                                _totalDealQtt += e.Data.DealQtt;
                                _totalBalance += e.Data.Balance;
                                _totalPoundage += e.Data.Poundage;
                                this.totalDealQtt.Text = _totalDealQtt.ToString();
                                this.totalBalance.Text = StringUtils.AsMoney(_totalBalance);
                                this.totalPoundage.Text = StringUtils.AsMoney(_totalPoundage);
                                deals.Items.Insert(0, item);
                                if (!this.contractId.Items.Contains(contractinfo))
                                {
                                    this.contractId.Items.Add(contractinfo);
                                }
                            }), CreateItem(info, ((IUserData)this.Datas).ContractItems[e.Data.ExchangeId, e.Data.ContractId]));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer container when it exists. Handlers on the shared data are detached
        /// in OnInactive, not here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.openClose = new System.Windows.Forms.ComboBox();
            this.buyorsell = new System.Windows.Forms.ComboBox();
            this.clientId = new System.Windows.Forms.ComboBox();
            this.contractId = new System.Windows.Forms.ComboBox();
            this.deals = new JALRITIA.DORVITEC.Controls.DoubleBufferedListView();
            this.ordersTotal = new System.Windows.Forms.Panel();
            this.totalPoundage = new JALRITIA.DORVITEC.Controls.FlashingLabel();
            this.totalBalance = new JALRITIA.DORVITEC.Controls.FlashingLabel();
            this.totalDealQtt = new JALRITIA.DORVITEC.Controls.FlashingLabel();
            ColumnHeader columnHeader1 = new ColumnHeader();
            ColumnHeader columnHeader2 = new ColumnHeader();
            ColumnHeader columnHeader3 = new ColumnHeader();
            ColumnHeader columnHeader4 = new ColumnHeader();
            ColumnHeader columnHeader5 = new ColumnHeader();
            ColumnHeader columnHeader6 = new ColumnHeader();
            ColumnHeader columnHeader7 = new ColumnHeader();
            ColumnHeader columnHeader8 = new ColumnHeader();
            ColumnHeader columnHeader9 = new ColumnHeader();
            ColumnHeader columnHeader10 = new ColumnHeader();
            ColumnHeader columnHeader11 = new ColumnHeader();
            Panel panel1 = new Panel();
            Label label5 = new Label();
            Label label6 = new Label();
            Label label2 = new Label();
            Label label1 = new Label();
            Label label3 = new Label();
            Label label4 = new Label();
            Label label7 = new Label();
            ColumnHeader columnHeader12 = new ColumnHeader();
            panel1.SuspendLayout();
            this.ordersTotal.SuspendLayout();
            this.SuspendLayout();
            // 
            // columnHeader1
            // 
            columnHeader1.Name = "columnHeader1";
            columnHeader1.Text = "成交号";
            columnHeader1.Width = 142;
            // 
            // columnHeader2
            // 
            columnHeader2.Name = "columnHeader2";
            columnHeader2.Text = "委托单号";
            columnHeader2.Width = 142;
            // 
            // columnHeader3
            // 
            columnHeader3.Name = "columnHeader3";
            columnHeader3.Text = "成交时间";
            // 
            // columnHeader4
            // 
            columnHeader4.Name = "columnHeader4";
            columnHeader4.Text = "客户编码";
            columnHeader4.Width = 100;
            // 
            // columnHeader5
            // 
            columnHeader5.Name = "columnHeader5";
            columnHeader5.Text = "合同代码";
            columnHeader5.Width = 80;
            // 
            // columnHeader6
            // 
            columnHeader6.Name = "columnHeader6";
            columnHeader6.Text = "买/卖";
            // 
            // columnHeader7
            // 
            columnHeader7.Name = "columnHeader7";
            columnHeader7.Text = "开仓/平仓";
            columnHeader7.Width = 80;
            // 
            // columnHeader8
            // 
            columnHeader8.Name = "columnHeader8";
            columnHeader8.Text = "定金/仓单";
            columnHeader8.Width = 80;
            // 
            // columnHeader9
            // 
            columnHeader9.Name = "columnHeader9";
            columnHeader9.Text = "成交价格";
            // 
            // columnHeader10
            // 
            columnHeader10.Name = "columnHeader10";
            columnHeader10.Text = "数量(手)";
            // 
            // columnHeader11
            // 
            columnHeader11.Name = "columnHeader11";
            columnHeader11.Text = "平仓盈亏";
            // 
            // panel1
            // 
            panel1.Controls.Add(this.openClose);
            panel1.Controls.Add(label5);
            panel1.Controls.Add(this.buyorsell);
            panel1.Controls.Add(label6);
            panel1.Controls.Add(this.clientId);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(this.contractId);
            panel1.Controls.Add(label1);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Margin = new System.Windows.Forms.Padding(0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(500, 25);
            panel1.TabIndex = 6;
            // 
            // openClose
            // 
            this.openClose.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.openClose.FormattingEnabled = true;
            this.openClose.Location = new System.Drawing.Point(448, 0);
            this.openClose.Margin = new System.Windows.Forms.Padding(0);
            this.openClose.Name = "openClose";
            this.openClose.Size = new System.Drawing.Size(50, 25);
            this.openClose.TabIndex = 3;
            this.openClose.TabStop = false;
            this.openClose.SelectedIndexChanged += new System.EventHandler(this.openClose_SelectedIndexChanged);
            // 
            // label5
            // 
            label5.Location = new System.Drawing.Point(408, 0);
            label5.Margin = new System.Windows.Forms.Padding(0);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(40, 25);
            label5.TabIndex = 2;
            label5.Text = "开/平";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buyorsell
            // 
            this.buyorsell.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.buyorsell.FormattingEnabled = true;
            this.buyorsell.Location = new System.Drawing.Point(354, 0);
            this.buyorsell.Margin = new System.Windows.Forms.Padding(0);
            this.buyorsell.Name = "buyorsell";
            this.buyorsell.Size = new System.Drawing.Size(50, 25);
            this.buyorsell.TabIndex = 1;
            this.buyorsell.TabStop = false;
            this.buyorsell.SelectedIndexChanged += new System.EventHandler(this.buyorsell_SelectedIndexChanged);
            // 
            // label6
            // 
            label6.Location = new System.Drawing.Point(314, 0);
            label6.Margin = new System.Windows.Forms.Padding(0);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(40, 25);
            label6.TabIndex = 0;
            label6.Text = "买/卖";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // clientId
            // 
            this.clientId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.clientId.FormattingEnabled = true;
            this.clientId.Location = new System.Drawing.Point(202, 0);
            this.clientId.Margin = new System.Windows.Forms.Padding(0);
            this.clientId.Name = "clientId";
            this.clientId.Size = new System.Drawing.Size(110, 25);
            this.clientId.TabIndex = 1;
            this.clientId.TabStop = false;
            this.clientId.SelectedIndexChanged += new System.EventHandler(this.clientId_SelectedIndexChanged);
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(142, 0);
            label2.Margin = new System.Windows.Forms.Padding(0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(60, 25);
            label2.TabIndex = 0;
            label2.Text = "客户编码";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // contractId
            // 
            this.contractId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.contractId.FormattingEnabled = true;
            this.contractId.Location = new System.Drawing.Point(60, 0);
            this.contractId.Margin = new System.Windows.Forms.Padding(0);
            this.contractId.Name = "contractId";
            this.contractId.Size = new System.Drawing.Size(80, 25);
            this.contractId.TabIndex = 1;
            this.contractId.TabStop = false;
            this.contractId.SelectedIndexChanged += new System.EventHandler(this.contractId_SelectedIndexChanged);
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(0, 0);
            label1.Margin = new System.Windows.Forms.Padding(0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(60, 25);
            label1.TabIndex = 0;
            label1.Text = "合同代码";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            label3.Location = new System.Drawing.Point(166, 0);
            label3.Margin = new System.Windows.Forms.Padding(0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(80, 18);
            label3.TabIndex = 0;
            label3.Text = "平仓盈亏：";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            label4.Location = new System.Drawing.Point(0, 0);
            label4.Margin = new System.Windows.Forms.Padding(0);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(80, 18);
            label4.TabIndex = 0;
            label4.Text = "成交数量：";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            label7.Location = new System.Drawing.Point(334, 0);
            label7.Margin = new System.Windows.Forms.Padding(0);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(80, 18);
            label7.TabIndex = 2;
            label7.Text = "手续费：";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // columnHeader12
            // 
            columnHeader12.Name = "columnHeader12";
            columnHeader12.Text = "手续费";
            // 
            // deals
            // 
            this.deals.AllowColumnReorder = true;
            this.deals.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader1,
            columnHeader2,
            columnHeader3,
            columnHeader4,
            columnHeader5,
            columnHeader6,
            columnHeader7,
            columnHeader8,
            columnHeader9,
            columnHeader10,
            columnHeader11,
            columnHeader12});
            this.deals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deals.FullRowSelect = true;
            this.deals.GridLines = true;
            this.deals.IsAbsoluteUI = false;
            this.deals.Location = new System.Drawing.Point(0, 25);
            this.deals.Margin = new System.Windows.Forms.Padding(0);
            this.deals.Name = "deals";
            this.deals.ShowItemToolTips = true;
            this.deals.Size = new System.Drawing.Size(500, 257);
            this.deals.TabIndex = 7;
            this.deals.TabStop = false;
            this.deals.UseCompatibleStateImageBehavior = false;
            this.deals.View = System.Windows.Forms.View.Details;
            // 
            // ordersTotal
            // 
            this.ordersTotal.Controls.Add(this.totalPoundage);
            this.ordersTotal.Controls.Add(label7);
            this.ordersTotal.Controls.Add(this.totalBalance);
            this.ordersTotal.Controls.Add(this.totalDealQtt);
            this.ordersTotal.Controls.Add(label3);
            this.ordersTotal.Controls.Add(label4);
            this.ordersTotal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ordersTotal.Location = new System.Drawing.Point(0, 282);
            this.ordersTotal.Margin = new System.Windows.Forms.Padding(0);
            this.ordersTotal.Name = "ordersTotal";
            this.ordersTotal.Size = new System.Drawing.Size(500, 18);
            this.ordersTotal.TabIndex = 8;
            // 
            // totalPoundage
            // 
            this.totalPoundage.FlashingTime = 500;
            this.totalPoundage.ForeColor = System.Drawing.Color.Black;
            this.totalPoundage.Location = new System.Drawing.Point(414, 0);
            this.totalPoundage.Margin = new System.Windows.Forms.Padding(0);
            this.totalPoundage.Name = "totalPoundage";
            this.totalPoundage.Size = new System.Drawing.Size(86, 18);
            this.totalPoundage.TabIndex = 3;
            this.totalPoundage.Text = "0";
            this.totalPoundage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // totalBalance
            // 
            this.totalBalance.FlashingTime = 500;
            this.totalBalance.ForeColor = System.Drawing.Color.Black;
            this.totalBalance.Location = new System.Drawing.Point(246, 0);
            this.totalBalance.Margin = new System.Windows.Forms.Padding(0);
            this.totalBalance.Name = "totalBalance";
            this.totalBalance.Size = new System.Drawing.Size(86, 18);
            this.totalBalance.TabIndex = 1;
            this.totalBalance.Text = "0";
            this.totalBalance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // totalDealQtt
            // 
            this.totalDealQtt.FlashingTime = 500;
            this.totalDealQtt.ForeColor = System.Drawing.Color.Black;
            this.totalDealQtt.Location = new System.Drawing.Point(80, 0);
            this.totalDealQtt.Margin = new System.Windows.Forms.Padding(0);
            this.totalDealQtt.Name = "totalDealQtt";
            this.totalDealQtt.Size = new System.Drawing.Size(86, 18);
            this.totalDealQtt.TabIndex = 1;
            this.totalDealQtt.Text = "0";
            this.totalDealQtt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DealsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.deals);
            this.Controls.Add(panel1);
            this.Controls.Add(this.ordersTotal);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DealsPage";
            this.Size = new System.Drawing.Size(500, 300);
            panel1.ResumeLayout(false);
            this.ordersTotal.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private IContainer components;
        private DoubleBufferedListView deals;
        private ComboBox buyorsell;
        private ComboBox clientId;
        private ComboBox contractId;
        private Panel ordersTotal;
        private FlashingLabel totalBalance;
        private FlashingLabel totalDealQtt;
        private ComboBox openClose;
        private FlashingLabel totalPoundage;
        /// <summary>
        /// Running totals shown in the bottom labels. Each full reload sets them and each live deal
        /// adds to them, both on the UI thread.
        /// </summary>
        private long _totalDealQtt;
        private long _totalBalance;
        private long _totalPoundage;

        /// <summary>
        /// Current filters, where null means no filter. The combo handlers write them, and both the
        /// full load and the live handler copy them before use.
        /// </summary>
        private ContractInfo _contract;
        private string _clientId;
        private bool? _buyorsell;//null全部
        private int? _openClose;//null全部 1开 2平 3平今

        /// <summary>
        /// Gate for Init. It is false until OnLocalChanged has a client id, and it is cleared at
        /// the start of each OnLocalChanged so the combo resets there do not reload.
        /// </summary>
        private bool inited;

        private void contractId_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any item that is not a ContractInfo, such as "全部", clears the contract filter.
            this._contract = this.contractId.SelectedItem as ContractInfo;
            // Any filter change reloads the whole list through Init rather than hiding rows that
            // are already shown.
            Init();
        }

        private void buyorsell_SelectedIndexChanged(object sender, EventArgs e)
        {
            // true means buy and false means sell, compared against DealInfo.BuyDirection in both
            // the load and the live handler.
            this._buyorsell = (this.buyorsell.SelectedItem as ComboBoxValue<bool>)?.Value;
            Init();
        }

        private void openClose_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._openClose = (this.openClose.SelectedItem as ComboBoxValue<int>)?.Value;
            Init();
        }

        private void clientId_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any item that is not a string clears the client filter.
            this._clientId = this.clientId.SelectedItem as string;
            // When OnLocalChanged selects the new client, inited is still false, so that selection
            // only records the id.
            Init();
        }
    }
}
