/*
 * Shows one client's positions as a list with one row per exchange, contract and client, and a
 * totals row kept at the end. When local parameters change, OnLocalChanged resets the filter
 * combos and calls Init. Init asks the position store for a full snapshot, and OnPositionInit
 * rebuilds every row on the UI thread, re-sums the fourteen running total fields and only then
 * subscribes to per-position changes. Each change is filtered on the thread that raised it and
 * applied on the UI thread, either by creating a row or through UpdateItem, which moves the totals
 * by the difference from the old cell text; UpdateSumItem then repaints the totals row. Clicks on
 * quantity and open-average cells are forwarded as row-click events, and a button opens one
 * delivery window shared by all pages.
 */
namespace JALRITIA.DORVITEC.Trade.Controls
{
    using JALRITIA.DORVITEC.Controls;
    using JALRITIA.DORVITEC.Trade.Data;
    using static JALRITIA.DORVITEC.Trade.Datas;
    using JALRITIA.Utils;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;

    /// <summary>
    /// Position list for one client with a totals row kept last. It is filled by a full load and
    /// then kept current by per-position change events.
    /// </summary>
    public class PositionPage : TradeControl
    {
        private IContainer components;
        private System.Windows.Forms.ColumnHeader columnHeader18;
        private System.Windows.Forms.ColumnHeader columnHeader19;
        private System.Windows.Forms.ColumnHeader columnHeader20;
        private System.Windows.Forms.ColumnHeader columnHeader21;
        private System.Windows.Forms.ColumnHeader columnHeader22;
        /// <summary>
        /// Item 0 is a plain string and every later item is a ContractInfo added either by
        /// OnPositionInit or by the change delegate; within this class only OnLocalChanged removes
        /// entries.
        /// </summary>
        private System.Windows.Forms.ComboBox contractId;
        /// <summary>
        /// ALL by default. TODAY shows today's fields, and HISTORY shows the whole position minus
        /// today.
        /// </summary>
        private ShowTypes _showTypes;
        /// <summary>
        /// Null means no contract filter.
        /// </summary>
        private ContractInfo _contract;
        /// <summary>
        /// Client filter, and also the argument Init passes to Look. A null value lets rows of any
        /// client through the filters in OnPositionInit and PositionItems_Changed.
        /// </summary>
        private string _clientId;
        /// <summary>
        /// Set only once a client id has arrived from LocalChanged. Init does nothing while it is
        /// false.
        /// </summary>
        private bool inited;
        private System.Windows.Forms.Button btnDelivery;
        /// <summary>
        /// Position rows are named by ItemKey, so they can be found by key. After OnPositionInit
        /// has run and until OnInactive clears the list, the row named "SUM" sits at the last
        /// index.
        /// </summary>
        private JALRITIA.DORVITEC.Controls.DoubleBufferedListView positions;
        /// <summary>
        /// Holds at most one entry: the client id from the latest LocalChanged event that carried
        /// one.
        /// </summary>
        private System.Windows.Forms.ComboBox clientId;
        /// <summary>
        /// Its items are ComboBoxValue&lt;ShowTypes&gt; wrappers. The handler reads Value, so
        /// neither display text nor item order decides the mode, only which item is selected.
        /// </summary>
        private System.Windows.Forms.ComboBox showTypes;
        /// <summary>
        /// Running totals for the totals row. They are reset and re-summed by OnPositionInit, and
        /// moved by deltas in UpdateItem.
        /// </summary>
        private long buyTotalQtt;
        private long buyAvlbQtt;
        private long buyDeposit;
        private long buyBalance;
        private long sellQttDpst;
        private long sellAvlbQttDpst;
        private long sellDeposit;
        private long sellQttRcpt;
        private long sellAvlbQttRcpt;
        private long sellBalance;
        /// <summary>
        /// Freeze totals, summed from the per-row freeze values and shown in the BuyFrzDelivery and
        /// SellFrzDelivery cells of the totals row.
        /// </summary>
        private long buyFrzDelivery;
        private long sellFrzDelivery;
        /// <summary>
        /// Open-balance totals. Like the balances they are plain amounts, and they can be negative
        /// because each row's value is built from cost differences.
        /// </summary>
        private long buyOpenBalance;
        private long sellOpenBalance;
        /// <summary>
        /// Static, so every page shares one delivery window. Null means none is open.
        /// </summary>
        private static JALRITIA.DORVITEC.Controls.Form formDelivery;

        /// <summary>
        /// Builds the controls, then sets up sorting, the show-type choices and the list's
        /// IsAbsoluteUI flag. The list stays empty until a client id arrives through
        /// OnLocalChanged.
        /// </summary>
        public PositionPage()
        {
            // Must run first, because every following line uses the list or the combo that it
            // creates.
            this.InitializeComponent();
            // Columns 2 through 21 sort numerically. Columns 0 and 1, contract and client, keep
            // the list's default comparison.
            this.positions.SetColumnComparer(this.positions.NumberComparer, new int[] { 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 0x10, 0x11, 0x12, 0x13, 20, 0x15 });
            // Item 0 wraps ALL, so selecting index 0 below picks the same mode that the _showTypes
            // field already holds by default.
            this.showTypes.Items.AddRange(new ComboBoxValue<ShowTypes>[] { new ComboBoxValue<ShowTypes>(ShowTypes.ALL, "全部"), new ComboBoxValue<ShowTypes>(ShowTypes.TODAY, "今仓"), new ComboBoxValue<ShowTypes>(ShowTypes.HISTORY, "昨仓") });
            // This fires showTypes_SelectedIndexChanged, whose Init does nothing because inited is
            // still false.
            this.showTypes.SelectedIndex = 0;
            // Set after InitializeComponent, which assigns false, so this value is the one that
            // holds.
            this.positions.IsAbsoluteUI = true;
        }

        /// <summary>
        /// The '\0' separator keeps ("A", "BC") and ("AB", "C") from producing the same key. The
        /// result is used as ListViewItem.Name, so positions.Items[key] finds the row for one
        /// exchange, contract and client.
        /// </summary>
        private string ItemKey(string exchangeId, string contractId, string clientId) => 
            (exchangeId + '\0' + contractId + '\0' + clientId);

        /// <summary>
        /// Disposes the component container only on an explicit dispose. base.Dispose runs in both
        /// paths so the control's own cleanup always happens.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 25-pixel strip docked at the top and a list that fills the rest of the 500 by
        /// 300 control, so the list starts at y 25 with height 275. In the strip, label1 spans x 0
        /// to 60, contractId 60 to 140, label2 144 to 204, clientId 204 to 314, label3 318 to 358
        /// and showTypes 358 to 408. The hidden button spans 425 to 500 and is anchored right. Each
        /// of the 22 columns takes its sub-item index from its place in the AddRange array;
        /// DisplayIndex only moves it on screen. The list is added before the panel, so the docked
        /// panel claims its strip first.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnDelivery = new System.Windows.Forms.Button();
            this.showTypes = new System.Windows.Forms.ComboBox();
            this.clientId = new System.Windows.Forms.ComboBox();
            this.contractId = new System.Windows.Forms.ComboBox();
            this.positions = new JALRITIA.DORVITEC.Controls.DoubleBufferedListView();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader22 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.ColumnHeader columnHeader10 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.ColumnHeader columnHeader11 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader columnHeader1 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader columnHeader2 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader columnHeader3 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader columnHeader4 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader columnHeader5 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader columnHeader6 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader columnHeader7 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader columnHeader8 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader columnHeader9 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.Panel panel1 = new System.Windows.Forms.Panel();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.ColumnHeader columnHeader12 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader columnHeader13 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader columnHeader14 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader columnHeader15 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader columnHeader16 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader columnHeader17 = new System.Windows.Forms.ColumnHeader();
            panel1.SuspendLayout();
            base.SuspendLayout();
            label1.Location = new System.Drawing.Point(0, 0);
            label1.Margin = new System.Windows.Forms.Padding(0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(60, 0x19);
            label1.TabIndex = 0;
            label1.Text = "合同代码";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            columnHeader10.DisplayIndex = 10;
            columnHeader10.Name = "columnHeader10";
            columnHeader10.Text = "卖出占用资金";
            columnHeader10.Width = 100;
            label2.Location = new System.Drawing.Point(0x90, 0);
            label2.Margin = new System.Windows.Forms.Padding(0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(60, 0x19);
            label2.TabIndex = 0;
            label2.Text = "客户编码";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            columnHeader11.DisplayIndex = 12;
            columnHeader11.Name = "columnHeader11";
            columnHeader11.Text = "定金卖持仓均价";
            columnHeader11.Width = 100;
            columnHeader1.Name = "columnHeader1";
            columnHeader1.Text = "合同代码";
            columnHeader1.Width = 70;
            columnHeader2.Name = "columnHeader2";
            columnHeader2.Text = "客户编码";
            columnHeader2.Width = 100;
            columnHeader3.Name = "columnHeader3";
            columnHeader3.Text = "买入持仓";
            columnHeader4.Name = "columnHeader4";
            columnHeader4.Text = "买入可转";
            columnHeader4.Width = 70;
            columnHeader5.Name = "columnHeader5";
            columnHeader5.Text = "买入占用资金";
            columnHeader5.Width = 100;
            columnHeader6.Name = "columnHeader6";
            columnHeader6.Text = "买持仓均价";
            columnHeader6.Width = 80;
            columnHeader7.DisplayIndex = 7;
            columnHeader7.Name = "columnHeader7";
            columnHeader7.Text = "买入账面价差";
            columnHeader7.Width = 100;
            columnHeader8.DisplayIndex = 8;
            columnHeader8.Name = "columnHeader8";
            columnHeader8.Text = "定金卖出";
            columnHeader9.DisplayIndex = 9;
            columnHeader9.Name = "columnHeader9";
            columnHeader9.Text = "卖出可转";
            panel1.Controls.Add(this.btnDelivery);
            panel1.Controls.Add(this.showTypes);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(this.clientId);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(this.contractId);
            panel1.Controls.Add(label1);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Margin = new System.Windows.Forms.Padding(0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(500, 0x19);
            panel1.TabIndex = 6;
            this.btnDelivery.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnDelivery.Location = new System.Drawing.Point(0x1a9, 0);
            this.btnDelivery.Name = "btnDelivery";
            this.btnDelivery.Size = new System.Drawing.Size(0x4b, 0x19);
            this.btnDelivery.TabIndex = 4;
            this.btnDelivery.Text = "交收申报";
            this.btnDelivery.UseVisualStyleBackColor = true;
            this.btnDelivery.Visible = false;
            this.btnDelivery.Click += new System.EventHandler(this.btnDelivery_Click);
            this.showTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.showTypes.FormattingEnabled = true;
            this.showTypes.Location = new System.Drawing.Point(0x166, 0);
            this.showTypes.Margin = new System.Windows.Forms.Padding(0);
            this.showTypes.Name = "showTypes";
            this.showTypes.Size = new System.Drawing.Size(50, 0x19);
            this.showTypes.TabIndex = 3;
            this.showTypes.TabStop = false;
            this.showTypes.SelectedIndexChanged += new System.EventHandler(this.showTypes_SelectedIndexChanged);
            label3.Location = new System.Drawing.Point(0x13e, 0);
            label3.Margin = new System.Windows.Forms.Padding(0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(40, 0x19);
            label3.TabIndex = 2;
            label3.Text = "显示";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.clientId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.clientId.FormattingEnabled = true;
            this.clientId.Location = new System.Drawing.Point(0xcc, 0);
            this.clientId.Margin = new System.Windows.Forms.Padding(0);
            this.clientId.Name = "clientId";
            this.clientId.Size = new System.Drawing.Size(110, 0x19);
            this.clientId.TabIndex = 1;
            this.clientId.TabStop = false;
            this.clientId.SelectedIndexChanged += new System.EventHandler(this.clientId_SelectedIndexChanged);
            this.contractId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.contractId.FormattingEnabled = true;
            this.contractId.Location = new System.Drawing.Point(0x3c, 0);
            this.contractId.Margin = new System.Windows.Forms.Padding(0);
            this.contractId.Name = "contractId";
            this.contractId.Size = new System.Drawing.Size(80, 0x19);
            this.contractId.TabIndex = 1;
            this.contractId.TabStop = false;
            this.contractId.SelectedIndexChanged += new System.EventHandler(this.contractId_SelectedIndexChanged);
            columnHeader12.DisplayIndex = 13;
            columnHeader12.Name = "columnHeader12";
            columnHeader12.Text = "仓单卖出";
            columnHeader13.DisplayIndex = 14;
            columnHeader13.Name = "columnHeader13";
            columnHeader13.Text = "仓单可转";
            columnHeader14.DisplayIndex = 0x10;
            columnHeader14.Name = "columnHeader14";
            columnHeader14.Text = "仓单卖持仓均价";
            columnHeader14.Width = 100;
            columnHeader15.DisplayIndex = 0x11;
            columnHeader15.Name = "columnHeader15";
            columnHeader15.Text = "卖出账面价差";
            columnHeader15.Width = 100;
            columnHeader16.DisplayIndex = 0x12;
            columnHeader16.Name = "columnHeader16";
            columnHeader16.Text = "买入交收冻结";
            columnHeader16.Width = 100;
            columnHeader17.DisplayIndex = 0x13;
            columnHeader17.Name = "columnHeader17";
            columnHeader17.Text = "卖出交收冻结";
            columnHeader17.Width = 100;
            this.positions.AllowColumnReorder = true;
            this.positions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3, columnHeader4, columnHeader5, this.columnHeader18, columnHeader6, this.columnHeader21, columnHeader7, columnHeader8, columnHeader9, columnHeader10, this.columnHeader19, columnHeader11, columnHeader12, columnHeader13, this.columnHeader20, columnHeader14, this.columnHeader22, columnHeader15, columnHeader16, columnHeader17 });
            this.positions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.positions.FullRowSelect = true;
            this.positions.GridLines = true;
            this.positions.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.positions.IsAbsoluteUI = false;
            this.positions.Location = new System.Drawing.Point(0, 0x19);
            this.positions.Margin = new System.Windows.Forms.Padding(0);
            this.positions.Name = "positions";
            this.positions.ShowItemToolTips = true;
            this.positions.Size = new System.Drawing.Size(500, 0x113);
            this.positions.SortBaseColumns = null;
            this.positions.TabIndex = 7;
            this.positions.TabStop = false;
            this.positions.UseCompatibleStateImageBehavior = false;
            this.positions.View = System.Windows.Forms.View.Details;
            this.positions.MouseClick += new System.Windows.Forms.MouseEventHandler(this.positions_MouseClick);
            this.columnHeader18.Name = "columnHeader18";
            this.columnHeader18.Text = "买开仓均价";
            this.columnHeader18.Width = 80;
            this.columnHeader21.DisplayIndex = 20;
            this.columnHeader21.Name = "columnHeader21";
            this.columnHeader21.Text = "买入开仓价差";
            this.columnHeader21.Width = 100;
            this.columnHeader19.DisplayIndex = 11;
            this.columnHeader19.Name = "columnHeader19";
            this.columnHeader19.Text = "定金卖开仓均价";
            this.columnHeader19.Width = 100;
            this.columnHeader20.DisplayIndex = 15;
            this.columnHeader20.Name = "columnHeader20";
            this.columnHeader20.Text = "仓单卖开仓均价";
            this.columnHeader20.Width = 100;
            this.columnHeader22.DisplayIndex = 0x15;
            this.columnHeader22.Name = "columnHeader22";
            this.columnHeader22.Text = "卖出开仓价差";
            this.columnHeader22.Width = 100;
            base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(this.positions);
            base.Controls.Add(panel1);
            base.Margin = new System.Windows.Forms.Padding(0);
            base.Name = "PositionPage";
            base.Size = new System.Drawing.Size(500, 300);
            panel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Resets both filter combos for the new local parameters and, when a client id is present,
        /// loads that client's positions. The show-type selection is not touched, so the chosen
        /// mode survives a change of client.
        /// </summary>
        private void OnLocalChanged(object sender, DataEventArgs<LocalParams> e)
        {
            // Queued on the UI thread, so the page is disabled only once the message loop runs.
            // OnPositionInit enables it again.
            this.positions.BeginInvoke(new System.Windows.Forms.MethodInvoker(() => {
                this.Enabled = false;
            }));
            // Init does nothing until a client id has been received.
            this.inited = false;
            // Entries from an earlier client are dropped here, so the combo restarts with only the
            // all-contracts entry until the next snapshot adds contracts again.
            this.contractId.Items.Clear();
            this.contractId.Items.Add("全部");
            // Selecting the "全部" string fires contractId_SelectedIndexChanged. That handler casts
            // the item with "as ContractInfo", which yields null, and null means no contract
            // filter. Its Init is a no-op here because inited was just cleared.
            this.contractId.SelectedIndex = 0;
            // The previous client entry is removed. A new one is added below only when the event
            // carries a client id.
            this.clientId.Items.Clear();
            // With no client id, the client combo stays empty and no positions are loaded.
            if (e.Data.ClientId != null)
            {
                this.clientId.Items.Add(e.Data.ClientId);
                // Setting SelectedIndex raises clientId_SelectedIndexChanged while inited is still
                // false, so that handler only stores _clientId and its Init does nothing. The
                // explicit Init below then loads the rows exactly once. If inited were set before
                // this line, the positions would be loaded twice.
                this.clientId.SelectedIndex = 0;
                this.inited = true;
                // Requests the snapshot that OnPositionInit applies. When ClientId is null this
                // line is never reached, so the Enabled = false queued above is not undone by this
                // event.
                this.Init();
            }
        }

        /// <summary>
        /// Callback from PositionItems.Look. It rebuilds every row and the totals on the UI thread.
        /// </summary>
        private void OnPositionInit(ICollection<Position> infos)
        {
            // The object argument only satisfies the Action<object> signature; the delegate
            // ignores it. All list and combo changes in this method happen inside this delegate,
            // on the thread that owns the list.
            this.positions.BeginInvoke(new System.Action<object>(delegate (object o) {
                // Incremental updates are detached while the list is rebuilt, so UpdateItem cannot
                // adjust totals that are being reset and re-summed. They are re-attached at the
                // end, after the totals row exists.
                base.Datas.PositionItems.Changed -= new EventHandler<DataEventArgs<Position>>(this.PositionItems_Changed);
                // Keeps the user from clicking stale rows during the rebuild. If OnLocalChanged
                // already disabled the page, this changes nothing.
                this.Enabled = false;
                // Running totals are zeroed because CreateItem adds each row's values into them.
                this.buyTotalQtt = this.buyAvlbQtt = this.buyDeposit = this.buyBalance = this.sellQttDpst = this.sellAvlbQttDpst = 0L;
                this.sellDeposit = this.sellQttRcpt = this.sellAvlbQttRcpt = this.sellBalance = this.buyFrzDelivery = this.sellFrzDelivery = 0L;
                // Together with the two statements above, this resets all fourteen total fields:
                // six, six and then two.
                this.buyOpenBalance = this.sellOpenBalance = 0L;
                // Rows are collected first and added with one AddRange after Clear, so the old
                // rows are replaced in a single pass instead of being edited one by one.
                List<System.Windows.Forms.ListViewItem> list = new List<System.Windows.Forms.ListViewItem>();
                // The filter state is copied once, so the whole rebuild uses one consistent set of
                // filters.
                ContractInfo info = this._contract;
                string str = this._clientId;
                ShowTypes showTypes = this._showTypes;
                // Keyed by contract id alone. If two exchanges list the same contract id, only the
                // ContractInfo of the first position met is kept. For example, positions on
                // exchanges A and B, both for contract "X1", yield a single combo entry taken from
                // A.
                Dictionary<string, ContractInfo> dictionary = new Dictionary<string, ContractInfo>();
                // Every position's contract is collected, including those the filter below skips.
                // This way the contract combo offers all contracts the client holds, not only the
                // ones currently shown. The dictionary is keyed by contract id alone.
                foreach (Position position in infos)
                {
                    if (!dictionary.ContainsKey(position.ContractId))
                    {
                        dictionary[position.ContractId] = base.Datas.ContractItems[position.ExchangeId, position.ContractId];
                    }
                    // A row is skipped when a contract is selected and this position is on another
                    // exchange or contract, when a client is selected and it differs, or when all
                    // three all-time quantities are zero.
                    if (((info != null) && (!position.ExchangeId.Equals(info.ExchangeId) || !position.ContractId.Equals(info.ContractId)))
                        || ((str != null) && !str.Equals(position.ClientId))
                        || ((position.BuyTotalQtt == 0L) && (position.SellTotalQttDpst == 0L) && (position.SellTotalQttRcpt == 0L)))
                    {
                        continue;
                    }
                    System.Windows.Forms.ListViewItem item = this.CreateItem(position, showTypes);
                    if (item != null)
                    {
                        list.Add(item);
                    }
                }
                // The totals row is always added last. PositionItems_Changed inserts new rows at
                // Count - 1, and positions_MouseClick ignores the last index, so both depend on
                // the totals row staying at the end.
                list.Add(this.CreateSumItem());
                // Clear also removes the old SUM row. Its replacement is already the last element
                // of the list built above.
                this.positions.Items.Clear();
                this.positions.Items.AddRange(list.ToArray());
                // The contract combo only grows. Entries from earlier loads are kept, and Contains
                // prevents duplicates.
                foreach (ContractInfo contract in dictionary.Values)
                {
                    // Contains compares with ContractInfo's Equals. Whether a contract from a
                    // later load counts as already present therefore depends on how that type
                    // defines equality.
                    if (!this.contractId.Items.Contains(contract))
                    {
                        this.contractId.Items.Add(contract);
                    }
                }
                this.Enabled = true;
                // The handler is removed at the top of this delegate and added back here, so
                // repeated loads leave exactly one subscription made by this method.
                base.Datas.PositionItems.Changed += new EventHandler<DataEventArgs<Position>>(this.PositionItems_Changed);
            }), new object());
        }

        /// <summary>
        /// Local parameter changes, such as the client id, drive the initial load.
        /// </summary>
        protected override void OnActive(object sender, object messageSender, object datas, ControlEvents events)
        {
            base.OnActive(sender, messageSender, datas, events);
            // Only LocalChanged is subscribed here. The Changed subscription for positions is
            // added later by OnPositionInit, after the first snapshot has been applied.
            base.Datas.LocalChanged += new EventHandler<DataEventArgs<LocalParams>>(this.OnLocalChanged);
        }

        /// <summary>
        /// Both subscriptions are removed and the rows cleared, so an inactive page receives no
        /// updates.
        /// </summary>
        protected override void OnInactive(object sender)
        {
            base.OnInactive(sender);
            base.Datas.PositionItems.Changed -= new EventHandler<DataEventArgs<Position>>(this.PositionItems_Changed);
            base.Datas.LocalChanged -= new EventHandler<DataEventArgs<LocalParams>>(this.OnLocalChanged);
            // Removes all rows, including SUM. The running total fields keep their values until
            // the next OnPositionInit zeroes them.
            this.positions.ClearItems();
        }

        /// <summary>
        /// Applies a single position change to its row and to the totals.
        /// </summary>
        private void PositionItems_Changed(object sender, DataEventArgs<Position> e)
        {
            System.Action<Position> action = null;
            // The filters are read from the fields when the event arrives, on whichever thread
            // raised it, not when the UI delegate later runs.
            ContractInfo info = this._contract;
            string str = this._clientId;
            ShowTypes showTypes = this._showTypes;
            // The contract is looked up here on the calling thread and captured for the UI-thread
            // delegate below.
            ContractInfo c = base.Datas.ContractItems[e.Data.ExchangeId, e.Data.ContractId];
            // With a contract selected, the contract must match; with a client selected, the client
            // must match too.
            if (((info == null) || (info.ExchangeId.Equals(e.Data.ExchangeId) && info.ContractId.Equals(e.Data.ContractId))) && ((str == null) || str.Equals(e.Data.ClientId)))
            {
                // The list is copied to a local only so BeginInvoke can be called on it; the
                // delegate itself reads this.positions.
                DoubleBufferedListView positions = this.positions;
                if (action == null)
                {
                    action = delegate (Position p) {
                        try
                        {
                            // Looks up the row by key, which is the Name that CreateItem set. With
                            // the ListView string indexer, a missing key yields null instead of
                            // throwing, and that null leads to the create branch.
                            System.Windows.Forms.ListViewItem item = this.positions.Items[this.ItemKey(p.ExchangeId, p.ContractId, p.ClientId)];
                            if (item == null)
                            {
                                // A row that is not in the list yet is added only when the
                                // position holds a nonzero quantity.
                                if ((p.BuyTotalQtt != 0L) || (p.SellTotalQttDpst != 0L) || (p.SellTotalQttRcpt != 0L))
                                {
                                    // CreateItem also adds this position's values to the running
                                    // totals, and UpdateSumItem below then shows the new sums.
                                    item = this.CreateItem(p, showTypes);
                                    if (item != null)
                                    {
                                        // c was looked up for e.Data's exchange and contract, the
                                        // same position that p refers to. This way the combo gains
                                        // the contract of each newly inserted row.
                                        if (!contractId.Items.Contains(c))
                                        {
                                            contractId.Items.Add(c);
                                        }
                                        // New rows are inserted just before the totals row so that
                                        // it remains the last item.
                                        this.positions.Items.Insert(this.positions.Items.Count - 1, item);
                                    }
                                }
                            }
                            else
                            {
                                // UpdateItem moves the totals by the change in each cell. It may
                                // also remove the row when all three quantities for this show type
                                // are zero.
                                this.UpdateItem(item, p, showTypes);
                            }
                            // The totals row is refreshed after either branch, so it reflects
                            // whatever UpdateItem or CreateItem just added.
                            this.UpdateSumItem();

                        }
                        catch { }
                    };
                }
                // The update is marshalled to the UI thread. The show type captured above is used,
                // not the one current when the delegate runs.
                positions.BeginInvoke(action, e.Data);
            }
        }

        /// <summary>
        /// Builds one row for the chosen show type and adds its values into the running totals.
        /// Returns null while the running quantity totals are all zero.
        /// </summary>
        private System.Windows.Forms.ListViewItem CreateItem(Position info, ShowTypes showType)
        {
            // The position's contract must be found in ContractItems, because its price type
            // decides the scaling below.
            ContractInfo contract = base.Datas.ContractItems[info.ExchangeId, info.ContractId];
            // For bulk-priced contracts, quantities are scaled by EachUnit; other contracts use 1.
            // A zero EachUnit falls back to 1 so the average-price divisions never divide by zero.
            long eachUnit = (contract.ContractPriceType == ContractPriceType.Bulk) ? ((long)contract.EachUnit) : 1L;
            if (eachUnit == 0L)
            {
                eachUnit = 1L;
            }
            // An average price is cost * priceToEach / (eachUnit * qty), rounded by Convert.ToInt64 to the
            // nearest integer, with halves going to the even neighbour. For example, a bulk
            // contract with EachUnit 100, PriceToEach 2.0, cost 50000 and qty 10 gives 50000 * 2.0
            // / (100 * 10) = 100. A non-bulk contract with the same cost and qty gives 5000.
            double priceToEach = (contract.ContractPriceType == ContractPriceType.Bulk) ? contract.PriceToEach : 1.0;
            // Every value starts at zero. An average whose quantity guard fails therefore shows as
            // zero, and the values skipped by the switch stay at zero too.
            long buyQtt = 0L;
            long buyAvlbQtt = 0L;
            long deposit = 0L;
            long balance = 0L;
            long buyAvgPrice = 0L;
            long sellQttDpst = 0L;
            long sellAvlbQttDpst = 0L;
            long sellDeposit = 0L;
            long sellQttRcpt = 0L;
            long sellAvlbQttRcpt = 0L;
            long sellAvgPriceDpst = 0L;
            long sellBalance = 0L;
            long buyFrzDelivery = 0L;
            long sellAvgPriceRcpt = 0L;
            long sellFrzDelivery = 0L;
            long buyOpenAvgPrice = 0L;
            long sellDpstOpenAvg = 0L;
            long sellRcptOpenAvg = 0L;
            long buyOpenBalance = 0L;
            long sellOpenBalance = 0L;
            // The three branches compute the same set of twenty values. They use today's fields,
            // whole-minus-today differences, or whole-position fields. ALL is handled by the
            // default branch, so any value other than TODAY or HISTORY also gets whole-position
            // numbers.
            switch (showType)
            {
                case ShowTypes.TODAY:
                    buyQtt = info.BuyTotalQttToday;
                    buyAvlbQtt = info.BuyAvlbQttToday;
                    deposit = info.BuyDepositToday;
                    balance = info.BuyBalanceToday;
                    // The buy open balance is (cost - open cost) + balance. For example, cost
                    // 50000, open cost 48000 and balance 1200 give 3200.
                    buyOpenBalance = (info.BuyTotalCostToday - info.BuyTotalCostOpenToday) + balance;
                    if (info.BuyTotalQttToday != 0L)
                    {
                        buyAvgPrice = Convert.ToInt64(((1.0 * info.BuyTotalCostToday) * priceToEach) / (eachUnit * info.BuyTotalQttToday));
                    }
                    buyFrzDelivery = info.BuyFrzDeliveryToday;
                    sellQttDpst = info.SellTotalQttDpstToday;
                    sellAvlbQttDpst = info.SellAvlbQttDpstToday;
                    sellDeposit = info.SellDepositToday;
                    if (info.SellTotalQttDpstToday != 0L)
                    {
                        sellAvgPriceDpst = Convert.ToInt64(((1.0 * info.SellTotalCostDpstToday) * priceToEach) / (eachUnit * info.SellTotalQttDpstToday));
                    }
                    sellQttRcpt = info.SellTotalQttRcptToday;
                    sellAvlbQttRcpt = info.SellAvlbQttRcptToday;
                    // The sell balance adds the receipt and deposit balances. For example, 500 and
                    // 300 give 800.
                    sellBalance = info.SellBalanceRcptToday + info.SellBalanceDpstToday;
                    // On the sell side the cost difference is reversed: (open cost - cost) +
                    // balance, summed over the deposit and receipt legs. For example, open cost
                    // 50000, cost 48000 and balance 800 give 2800.
                    sellOpenBalance = ((info.SellTotalCostDpstOpenToday - info.SellTotalCostDpstToday) + (info.SellTotalCostRcptOpenToday - info.SellTotalCostRcptToday)) + sellBalance;
                    if (info.SellTotalQttRcptToday != 0L)
                    {
                        sellAvgPriceRcpt = Convert.ToInt64(((1.0 * info.SellTotalCostRcptToday) * priceToEach) / (eachUnit * info.SellTotalQttRcptToday));
                    }
                    // On the sell side only the receipt leg supplies a delivery freeze; no
                    // deposit-leg freeze is read.
                    sellFrzDelivery = info.SellFrzDeliveryRcptToday;
                    if (info.BuyTotalQttToday != 0L)
                    {
                        // The open average divides the open cost by the same quantity as the
                        // ordinary average. For example, an open cost of 48000 over a quantity of
                        // 10 on a non-bulk contract gives 4800, next to the 5000 ordinary average.
                        buyOpenAvgPrice = Convert.ToInt64(((1.0 * info.BuyTotalCostOpenToday) * priceToEach) / (eachUnit * info.BuyTotalQttToday));
                    }
                    if (info.SellTotalQttDpstToday != 0L)
                    {
                        sellDpstOpenAvg = Convert.ToInt64(((1.0 * info.SellTotalCostDpstOpenToday) * priceToEach) / (eachUnit * info.SellTotalQttDpstToday));
                    }
                    if (info.SellTotalQttRcptToday != 0L)
                    {
                        sellRcptOpenAvg = Convert.ToInt64(((1.0 * info.SellTotalCostRcptOpenToday) * priceToEach) / (eachUnit * info.SellTotalQttRcptToday));
                    }
                    break;

                case ShowTypes.HISTORY:
                    // HISTORY is always the whole-position value minus the today value. For
                    // example, BuyTotalQtt 30 with BuyTotalQttToday 10 shows 20.
                    buyQtt = info.BuyTotalQtt - info.BuyTotalQttToday;
                    buyAvlbQtt = info.BuyAvlbQtt - info.BuyAvlbQttToday;
                    deposit = info.BuyDeposit - info.BuyDepositToday;
                    balance = info.BuyBalance - info.BuyBalanceToday;
                    // Both costs are reduced to their history part before the difference is taken.
                    // For example, cost 80000 with 30000 today and open cost 76000 with 29000
                    // today give 50000 - 47000 = 3000, and the history balance is added to that.
                    buyOpenBalance = ((info.BuyTotalCost - info.BuyTotalCostToday) - (info.BuyTotalCostOpen - info.BuyTotalCostOpenToday)) + balance;
                    // The guard keeps the denominator, the whole quantity minus today's, from
                    // being zero.
                    if (info.BuyTotalQtt != info.BuyTotalQttToday)
                    {
                        buyAvgPrice = Convert.ToInt64(((1.0 * (info.BuyTotalCost - info.BuyTotalCostToday)) * priceToEach) / (eachUnit * (info.BuyTotalQtt - info.BuyTotalQttToday)));
                    }
                    buyFrzDelivery = info.BuyFrzDelivery - info.BuyFrzDeliveryToday;
                    sellQttDpst = info.SellTotalQttDpst - info.SellTotalQttDpstToday;
                    sellAvlbQttDpst = info.SellAvlbQttDpst - info.SellAvlbQttDpstToday;
                    sellDeposit = info.SellDeposit - info.SellDepositToday;
                    if (info.SellTotalQttDpst != info.SellTotalQttDpstToday)
                    {
                        sellAvgPriceDpst = Convert.ToInt64(((1.0 * (info.SellTotalCostDpst - info.SellTotalCostDpstToday)) * priceToEach) / (eachUnit * (info.SellTotalQttDpst - info.SellTotalQttDpstToday)));
                    }
                    sellQttRcpt = info.SellTotalQttRcpt - info.SellTotalQttRcptToday;
                    sellAvlbQttRcpt = info.SellAvlbQttRcpt - info.SellAvlbQttRcptToday;
                    sellBalance = (info.SellBalanceRcpt - info.SellBalanceRcptToday) + (info.SellBalanceDpst - info.SellBalanceDpstToday);
                    // This is the TODAY sell formula applied to the whole-minus-today costs of
                    // both legs: open cost minus cost for deposit, plus the same for receipt, plus
                    // the history sell balance.
                    sellOpenBalance = ((((info.SellTotalCostDpstOpen - info.SellTotalCostDpstOpenToday) - (info.SellTotalCostDpst - info.SellTotalCostDpstToday)) + (info.SellTotalCostRcptOpen - info.SellTotalCostRcptOpenToday)) - (info.SellTotalCostRcpt - info.SellTotalCostRcptToday)) + sellBalance;
                    if (info.SellTotalQttRcpt != info.SellTotalQttRcptToday)
                    {
                        sellAvgPriceRcpt = Convert.ToInt64(((1.0 * (info.SellTotalCostRcpt - info.SellTotalCostRcptToday)) * priceToEach) / (eachUnit * (info.SellTotalQttRcpt - info.SellTotalQttRcptToday)));
                    }
                    sellFrzDelivery = info.SellFrzDeliveryRcpt - info.SellFrzDeliveryRcptToday;
                    // This guard uses greater-than, unlike the not-equal guards above it. A
                    // negative history quantity therefore leaves the open average at zero, while
                    // the ordinary average is still computed from the negative quantity.
                    if (info.BuyTotalQtt > info.BuyTotalQttToday)
                    {
                        buyOpenAvgPrice = Convert.ToInt64(((1.0 * (info.BuyTotalCostOpen - info.BuyTotalCostOpenToday)) * priceToEach) / (eachUnit * (info.BuyTotalQtt - info.BuyTotalQttToday)));
                    }
                    if (info.SellTotalQttDpst > info.SellTotalQttDpstToday)
                    {
                        sellDpstOpenAvg = Convert.ToInt64(((1.0 * (info.SellTotalCostDpstOpen - info.SellTotalCostDpstOpenToday)) * priceToEach) / (eachUnit * (info.SellTotalQttDpst - info.SellTotalQttDpstToday)));
                    }
                    if (info.SellTotalQttRcpt > info.SellTotalQttRcptToday)
                    {
                        sellRcptOpenAvg = Convert.ToInt64(((1.0 * (info.SellTotalCostRcptOpen - info.SellTotalCostRcptOpenToday)) * priceToEach) / (eachUnit * (info.SellTotalQttRcpt - info.SellTotalQttRcptToday)));
                    }
                    break;

                default:
                    buyQtt = info.BuyTotalQtt;
                    buyAvlbQtt = info.BuyAvlbQtt;
                    deposit = info.BuyDeposit;
                    balance = info.BuyBalance;
                    // For whole-position values, the buy side takes cost minus open cost, while
                    // the sell side below takes open cost minus cost.
                    buyOpenBalance = (info.BuyTotalCost - info.BuyTotalCostOpen) + balance;
                    if (info.BuyTotalQtt != 0L)
                    {
                        buyAvgPrice = Convert.ToInt64(((1.0 * info.BuyTotalCost) * priceToEach) / (eachUnit * info.BuyTotalQtt));
                    }
                    buyFrzDelivery = info.BuyFrzDelivery;
                    sellQttDpst = info.SellTotalQttDpst;
                    sellAvlbQttDpst = info.SellAvlbQttDpst;
                    sellDeposit = info.SellDeposit;
                    if (info.SellTotalQttDpst != 0L)
                    {
                        sellAvgPriceDpst = Convert.ToInt64(((1.0 * info.SellTotalCostDpst) * priceToEach) / (eachUnit * info.SellTotalQttDpst));
                    }
                    sellQttRcpt = info.SellTotalQttRcpt;
                    sellAvlbQttRcpt = info.SellAvlbQttRcpt;
                    sellBalance = info.SellBalanceRcpt + info.SellBalanceDpst;
                    sellOpenBalance = ((info.SellTotalCostDpstOpen - info.SellTotalCostDpst) + (info.SellTotalCostRcptOpen - info.SellTotalCostRcpt)) + sellBalance;
                    if (info.SellTotalQttRcpt != 0L)
                    {
                        sellAvgPriceRcpt = Convert.ToInt64(((1.0 * info.SellTotalCostRcpt) * priceToEach) / (eachUnit * info.SellTotalQttRcpt));
                    }
                    sellFrzDelivery = info.SellFrzDeliveryRcpt;
                    if (info.BuyTotalQtt != 0L)
                    {
                        buyOpenAvgPrice = Convert.ToInt64(((1.0 * info.BuyTotalCostOpen) * priceToEach) / (eachUnit * info.BuyTotalQtt));
                    }
                    if (info.SellTotalQttDpst != 0L)
                    {
                        sellDpstOpenAvg = Convert.ToInt64(((1.0 * info.SellTotalCostDpstOpen) * priceToEach) / (eachUnit * info.SellTotalQttDpst));
                    }
                    if (info.SellTotalQttRcpt != 0L)
                    {
                        sellRcptOpenAvg = Convert.ToInt64(((1.0 * info.SellTotalCostRcptOpen) * priceToEach) / (eachUnit * info.SellTotalQttRcpt));
                    }
                    break;
            }
            // Only quantities, deposits, balances and freezes are summed. Average prices are not
            // additive, so the totals row shows "-" for them.
            this.buyTotalQtt += buyQtt;
            this.buyAvlbQtt += buyAvlbQtt;
            this.buyDeposit += deposit;
            this.buyBalance += balance;
            this.sellQttDpst += sellQttDpst;
            this.sellAvlbQttDpst += sellAvlbQttDpst;
            this.sellDeposit += sellDeposit;
            this.sellQttRcpt += sellQttRcpt;
            this.sellAvlbQttRcpt += sellAvlbQttRcpt;
            this.sellBalance += sellBalance;
            this.buyFrzDelivery += buyFrzDelivery;
            this.sellFrzDelivery += sellFrzDelivery;
            // Open balances are summed like the other amounts, while the per-unit averages are
            // left out of the totals.
            this.buyOpenBalance += buyOpenBalance;
            this.sellOpenBalance += sellOpenBalance;
            // This tests the running totals after this row was added, not the row's own
            // quantities. Null is returned only while all three running quantity totals are still
            // zero. The totals above have been updated either way.
            if ((this.buyTotalQtt != 0L) || (this.sellQttDpst != 0L) || (this.sellQttRcpt != 0L))
            {
                // The sub-item order must match the column order in InitializeComponent.
                // positions_MouseClick also selects actions by sub-item index, so reordering these
                // entries changes which clicks fire.
                return new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = info.ContractId }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = info.ClientId, Name = "ClientId" }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = buyQtt.ToString(), Name = "BuyQtt", ForeColor = BuyOrSell.Buy.Color }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = buyAvlbQtt.ToString(), Name = "BuyCnyableQtt", ForeColor = BuyOrSell.Buy.Color }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = StringUtils.AsMoney(deposit), Name = "BuyDeposit", ForeColor = BuyOrSell.Buy.Color }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = StringUtils.AsMoney(buyOpenAvgPrice), Name = "BuyAvgPriceOpen", ForeColor = BuyOrSell.Buy.Color }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = StringUtils.AsMoney(buyAvgPrice), Name = "BuyAvgPrice", ForeColor = BuyOrSell.Buy.Color }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = StringUtils.AsMoney(buyOpenBalance), Name = "BuyOpenBalance", Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold | this.Font.Style) }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = StringUtils.AsMoney(balance), Name = "BuyBalance", Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold | this.Font.Style) }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = sellQttDpst.ToString(), Name = "SellQttDpst", ForeColor = BuyOrSell.Sell.Color }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = sellAvlbQttDpst.ToString(), Name = "SellCnyableQttDpst", ForeColor = BuyOrSell.Sell.Color }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = StringUtils.AsMoney(sellDeposit), Name = "SellDeposit", ForeColor = BuyOrSell.Sell.Color }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = StringUtils.AsMoney(sellDpstOpenAvg), Name = "SellAvgPriceDpstOpen", ForeColor = BuyOrSell.Sell.Color }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = StringUtils.AsMoney(sellAvgPriceDpst), Name = "SellAvgPriceDpst", ForeColor = BuyOrSell.Sell.Color }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = sellQttRcpt.ToString(), Name = "SellQttRcpt", ForeColor = BuyOrSell.Sell.Color }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = sellAvlbQttRcpt.ToString(), Name = "SellCnyableQttRcpt", ForeColor = BuyOrSell.Sell.Color }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = StringUtils.AsMoney(sellRcptOpenAvg), Name = "SellAvgPriceRcptOpen", ForeColor = BuyOrSell.Sell.Color }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = StringUtils.AsMoney(sellAvgPriceRcpt), Name = "SellAvgPriceRcpt", ForeColor = BuyOrSell.Sell.Color }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = StringUtils.AsMoney(sellOpenBalance), Name = "SellOpenBalance", Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold | this.Font.Style) }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = StringUtils.AsMoney(sellBalance), Name = "SellBalance", Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold | this.Font.Style) }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = buyFrzDelivery.ToString(), Name = "BuyFrzDelivery", Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold | this.Font.Style) }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = sellFrzDelivery.ToString(), Name = "SellFrzDelivery", Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold | this.Font.Style) } }, 0) { Name = this.ItemKey(info.ExchangeId, info.ContractId, info.ClientId), UseItemStyleForSubItems = false, Tag = info };
            }
            // A null result makes OnPositionInit skip the row and makes the change delegate insert
            // nothing.
            return null;
        }

        /// <summary>
        /// The totals row is named "SUM", which is how UpdateSumItem finds it. Average-price cells
        /// show "-".
        /// </summary>
        private System.Windows.Forms.ListViewItem CreateSumItem()
        {
            // The sub-item names match those in CreateItem, so UpdateSumItem can reach the same
            // cells by name. This row sets no Tag, no key from ItemKey and no buy or sell colours.
            return new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = "合计", Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold | this.Font.Style) }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = "-", Name = "ClientId" }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = this.buyTotalQtt.ToString(), Name = "BuyQtt" }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = this.buyAvlbQtt.ToString(), Name = "BuyCnyableQtt" }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = StringUtils.AsMoney(this.buyDeposit), Name = "BuyDeposit" }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = "-", Name = "BuyAvgPriceOpen" }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = "-", Name = "BuyAvgPrice" }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = StringUtils.AsMoney(this.buyOpenBalance), Name = "BuyOpenBalance" }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = StringUtils.AsMoney(this.buyBalance), Name = "BuyBalance" }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = this.sellQttDpst.ToString(), Name = "SellQttDpst" }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = this.sellAvlbQttDpst.ToString(), Name = "SellCnyableQttDpst" }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = StringUtils.AsMoney(this.sellDeposit), Name = "SellDeposit" }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = "-", Name = "SellAvgPriceDpstOpen" }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = "-", Name = "SellAvgPriceDpst" }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = this.sellQttRcpt.ToString(), Name = "SellQttRcpt" }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = this.sellAvlbQttRcpt.ToString(), Name = "SellCnyableQttRcpt" }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = "-", Name = "SellAvgPriceRcptOpen" }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = "-", Name = "SellAvgPriceRcpt" }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = StringUtils.AsMoney(this.sellOpenBalance), Name = "SellOpenBalance" }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = StringUtils.AsMoney(this.sellBalance), Name = "SellBalance" }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = this.buyFrzDelivery.ToString(), Name = "BuyFrzDelivery" }, 
            new System.Windows.Forms.ListViewItem.ListViewSubItem { Text = this.sellFrzDelivery.ToString(), Name = "SellFrzDelivery" } }, 0) { Name = "SUM" };
        }

        /// <summary>
        /// Requests the client's positions, which arrive asynchronously in OnPositionInit. Every
        /// filter change reloads them in full.
        /// </summary>
        private void Init()
        {
            if (this.inited)
            {
                // OnPositionInit is passed as the callback. No result of Look is used here; the
                // rows change only when the callback runs.
                base.Datas.PositionItems.Look(this._clientId, new Action<ICollection<Position>>(this.OnPositionInit));
            }
        }

        /// <summary>
        /// Recomputes one row for the chosen show type and moves the running totals by the
        /// difference from the row's previous cell values.
        /// </summary>
        private void UpdateItem(System.Windows.Forms.ListViewItem item, Position info, ShowTypes showType)
        {
            // The scaling is the same as in CreateItem: bulk contracts use EachUnit, with zero
            // replaced by 1, and PriceToEach, while other contracts use 1 and 1.0.
            ContractInfo contract = base.Datas.ContractItems[info.ExchangeId, info.ContractId];
            long eachUnit = (contract.ContractPriceType == ContractPriceType.Bulk) ? ((long)contract.EachUnit) : 1L;
            if (eachUnit == 0L)
            {
                eachUnit = 1L;
            }
            double priceToEach = (contract.ContractPriceType == ContractPriceType.Bulk) ? contract.PriceToEach : 1.0;
            long buyQtt = 0L;
            long buyAvlbQtt = 0L;
            long deposit = 0L;
            long balance = 0L;
            long buyAvgPrice = 0L;
            long sellQttDpst = 0L;
            long sellAvlbQttDpst = 0L;
            long sellDeposit = 0L;
            long sellQttRcpt = 0L;
            long sellAvlbQttRcpt = 0L;
            long sellAvgPriceDpst = 0L;
            long sellBalance = 0L;
            long buyFrzDelivery = 0L;
            long sellAvgPriceRcpt = 0L;
            long sellFrzDelivery = 0L;
            long buyOpenAvgPrice = 0L;
            long sellDpstOpenAvg = 0L;
            long buyOpenBalance = 0L;
            long sellOpenBalance = 0L;
            long sellRcptOpenAvg = 0L;
            // The switch repeats CreateItem's computation term for term. A row updated here
            // therefore shows the same numbers that a full reload in the same mode would produce.
            switch (showType)
            {
                case ShowTypes.TODAY:
                    buyQtt = info.BuyTotalQttToday;
                    buyAvlbQtt = info.BuyAvlbQttToday;
                    deposit = info.BuyDepositToday;
                    balance = info.BuyBalanceToday;
                    buyOpenBalance = (info.BuyTotalCostToday - info.BuyTotalCostOpenToday) + balance;
                    if (info.BuyTotalQttToday != 0L)
                    {
                        buyAvgPrice = Convert.ToInt64(((1.0 * info.BuyTotalCostToday) * priceToEach) / (eachUnit * info.BuyTotalQttToday));
                    }
                    buyFrzDelivery = info.BuyFrzDeliveryToday;
                    sellQttDpst = info.SellTotalQttDpstToday;
                    sellAvlbQttDpst = info.SellAvlbQttDpstToday;
                    sellDeposit = info.SellDepositToday;
                    if (info.SellTotalQttDpstToday != 0L)
                    {
                        sellAvgPriceDpst = Convert.ToInt64(((1.0 * info.SellTotalCostDpstToday) * priceToEach) / (eachUnit * info.SellTotalQttDpstToday));
                    }
                    sellQttRcpt = info.SellTotalQttRcptToday;
                    sellAvlbQttRcpt = info.SellAvlbQttRcptToday;
                    sellBalance = info.SellBalanceRcptToday + info.SellBalanceDpstToday;
                    sellOpenBalance = ((info.SellTotalCostDpstOpenToday - info.SellTotalCostDpstToday) + (info.SellTotalCostRcptOpenToday - info.SellTotalCostRcptToday)) + sellBalance;
                    if (info.SellTotalQttRcptToday != 0L)
                    {
                        sellAvgPriceRcpt = Convert.ToInt64(((1.0 * info.SellTotalCostRcptToday) * priceToEach) / (eachUnit * info.SellTotalQttRcptToday));
                    }
                    sellFrzDelivery = info.SellFrzDeliveryRcptToday;
                    if (info.BuyTotalQttToday != 0L)
                    {
                        buyOpenAvgPrice = Convert.ToInt64(((1.0 * info.BuyTotalCostOpenToday) * priceToEach) / (eachUnit * info.BuyTotalQttToday));
                    }
                    if (info.SellTotalQttDpstToday != 0L)
                    {
                        sellDpstOpenAvg = Convert.ToInt64(((1.0 * info.SellTotalCostDpstOpenToday) * priceToEach) / (eachUnit * info.SellTotalQttDpstToday));
                    }
                    if (info.SellTotalQttRcptToday != 0L)
                    {
                        sellRcptOpenAvg = Convert.ToInt64(((1.0 * info.SellTotalCostRcptOpenToday) * priceToEach) / (eachUnit * info.SellTotalQttRcptToday));
                    }
                    break;

                case ShowTypes.HISTORY:
                    buyQtt = info.BuyTotalQtt - info.BuyTotalQttToday;
                    buyAvlbQtt = info.BuyAvlbQtt - info.BuyAvlbQttToday;
                    deposit = info.BuyDeposit - info.BuyDepositToday;
                    balance = info.BuyBalance - info.BuyBalanceToday;
                    buyOpenBalance = ((info.BuyTotalCost - info.BuyTotalCostToday) - (info.BuyTotalCostOpen - info.BuyTotalCostOpenToday)) + balance;
                    if (info.BuyTotalQtt != info.BuyTotalQttToday)
                    {
                        buyAvgPrice = Convert.ToInt64(((1.0 * (info.BuyTotalCost - info.BuyTotalCostToday)) * priceToEach) / (eachUnit * (info.BuyTotalQtt - info.BuyTotalQttToday)));
                    }
                    buyFrzDelivery = info.BuyFrzDelivery - info.BuyFrzDeliveryToday;
                    sellQttDpst = info.SellTotalQttDpst - info.SellTotalQttDpstToday;
                    sellAvlbQttDpst = info.SellAvlbQttDpst - info.SellAvlbQttDpstToday;
                    sellDeposit = info.SellDeposit - info.SellDepositToday;
                    if (info.SellTotalQttDpst != info.SellTotalQttDpstToday)
                    {
                        sellAvgPriceDpst = Convert.ToInt64(((1.0 * (info.SellTotalCostDpst - info.SellTotalCostDpstToday)) * priceToEach) / (eachUnit * (info.SellTotalQttDpst - info.SellTotalQttDpstToday)));
                    }
                    sellQttRcpt = info.SellTotalQttRcpt - info.SellTotalQttRcptToday;
                    sellAvlbQttRcpt = info.SellAvlbQttRcpt - info.SellAvlbQttRcptToday;
                    sellBalance = (info.SellBalanceRcpt - info.SellBalanceRcptToday) + (info.SellBalanceDpst - info.SellBalanceDpstToday);
                    sellOpenBalance = ((((info.SellTotalCostDpstOpen - info.SellTotalCostDpstOpenToday) - (info.SellTotalCostDpst - info.SellTotalCostDpstToday)) + (info.SellTotalCostRcptOpen - info.SellTotalCostRcptOpenToday)) - (info.SellTotalCostRcpt - info.SellTotalCostRcptToday)) + sellBalance;
                    if (info.SellTotalQttRcpt != info.SellTotalQttRcptToday)
                    {
                        sellAvgPriceRcpt = Convert.ToInt64(((1.0 * (info.SellTotalCostRcpt - info.SellTotalCostRcptToday)) * priceToEach) / (eachUnit * (info.SellTotalQttRcpt - info.SellTotalQttRcptToday)));
                    }
                    sellFrzDelivery = info.SellFrzDeliveryRcpt - info.SellFrzDeliveryRcptToday;
                    if (info.BuyTotalQtt > info.BuyTotalQttToday)
                    {
                        buyOpenAvgPrice = Convert.ToInt64(((1.0 * (info.BuyTotalCostOpen - info.BuyTotalCostOpenToday)) * priceToEach) / (eachUnit * (info.BuyTotalQtt - info.BuyTotalQttToday)));
                    }
                    if (info.SellTotalQttDpst > info.SellTotalQttDpstToday)
                    {
                        sellDpstOpenAvg = Convert.ToInt64(((1.0 * (info.SellTotalCostDpstOpen - info.SellTotalCostDpstOpenToday)) * priceToEach) / (eachUnit * (info.SellTotalQttDpst - info.SellTotalQttDpstToday)));
                    }
                    if (info.SellTotalQttRcpt > info.SellTotalQttRcptToday)
                    {
                        sellRcptOpenAvg = Convert.ToInt64(((1.0 * (info.SellTotalCostRcptOpen - info.SellTotalCostRcptOpenToday)) * priceToEach) / (eachUnit * (info.SellTotalQttRcpt - info.SellTotalQttRcptToday)));
                    }
                    break;

                default:
                    buyQtt = info.BuyTotalQtt;
                    buyAvlbQtt = info.BuyAvlbQtt;
                    deposit = info.BuyDeposit;
                    balance = info.BuyBalance;
                    buyOpenBalance = (info.BuyTotalCost - info.BuyTotalCostOpen) + balance;
                    if (info.BuyTotalQtt != 0L)
                    {
                        buyAvgPrice = Convert.ToInt64(((1.0 * info.BuyTotalCost) * priceToEach) / (eachUnit * info.BuyTotalQtt));
                    }
                    buyFrzDelivery = info.BuyFrzDelivery;
                    sellQttDpst = info.SellTotalQttDpst;
                    sellAvlbQttDpst = info.SellAvlbQttDpst;
                    sellDeposit = info.SellDeposit;
                    if (info.SellTotalQttDpst != 0L)
                    {
                        sellAvgPriceDpst = Convert.ToInt64(((1.0 * info.SellTotalCostDpst) * priceToEach) / (eachUnit * info.SellTotalQttDpst));
                    }
                    sellQttRcpt = info.SellTotalQttRcpt;
                    sellAvlbQttRcpt = info.SellAvlbQttRcpt;
                    sellBalance = info.SellBalanceRcpt + info.SellBalanceDpst;
                    sellOpenBalance = ((info.SellTotalCostDpstOpen - info.SellTotalCostDpst) + (info.SellTotalCostRcptOpen - info.SellTotalCostRcpt)) + sellBalance;
                    if (info.SellTotalQttRcpt != 0L)
                    {
                        sellAvgPriceRcpt = Convert.ToInt64(((1.0 * info.SellTotalCostRcpt) * priceToEach) / (eachUnit * info.SellTotalQttRcpt));
                    }
                    sellFrzDelivery = info.SellFrzDeliveryRcpt;
                    if (info.BuyTotalQtt != 0L)
                    {
                        buyOpenAvgPrice = Convert.ToInt64(((1.0 * info.BuyTotalCostOpen) * priceToEach) / (eachUnit * info.BuyTotalQtt));
                    }
                    if (info.SellTotalQttDpst != 0L)
                    {
                        sellDpstOpenAvg = Convert.ToInt64(((1.0 * info.SellTotalCostDpstOpen) * priceToEach) / (eachUnit * info.SellTotalQttDpst));
                    }
                    if (info.SellTotalQttRcpt != 0L)
                    {
                        sellRcptOpenAvg = Convert.ToInt64(((1.0 * info.SellTotalCostRcptOpen) * priceToEach) / (eachUnit * info.SellTotalQttRcpt));
                    }
                    break;
            }
            // Totals are kept by delta: the new value minus the value parsed back from the cell
            // text. For example, a cell showing 10 with a new value of 15 adds 5 to buyTotalQtt.
            // Every cell touched here must therefore hold text that long.Parse or
            // StringUtils.FromMoney can read back.
            this.buyTotalQtt += buyQtt - long.Parse(item.SubItems["BuyQtt"].Text);
            item.SubItems["BuyQtt"].Text = buyQtt.ToString();
            this.buyAvlbQtt += buyAvlbQtt - long.Parse(item.SubItems["BuyCnyableQtt"].Text);
            item.SubItems["BuyCnyableQtt"].Text = buyAvlbQtt.ToString();
            // Money cells are read back with FromMoney, the counterpart of the AsMoney used to
            // write them. Quantity and freeze cells are plain ToString output, so long.Parse reads
            // them.
            this.buyDeposit += deposit - StringUtils.FromMoney(item.SubItems["BuyDeposit"].Text);
            item.SubItems["BuyDeposit"].Text = StringUtils.AsMoney(deposit);
            // Average-price cells are overwritten without any delta, because the SUM row shows "-"
            // for them and keeps no total.
            item.SubItems["BuyAvgPrice"].Text = StringUtils.AsMoney(buyAvgPrice);
            this.buyOpenBalance += buyOpenBalance - StringUtils.FromMoney(item.SubItems["BuyOpenBalance"].Text);
            item.SubItems["BuyOpenBalance"].Text = StringUtils.AsMoney(buyOpenBalance);
            this.buyBalance += balance - StringUtils.FromMoney(item.SubItems["BuyBalance"].Text);
            item.SubItems["BuyBalance"].Text = StringUtils.AsMoney(balance);
            this.sellQttDpst += sellQttDpst - long.Parse(item.SubItems["SellQttDpst"].Text);
            item.SubItems["SellQttDpst"].Text = sellQttDpst.ToString();
            this.sellAvlbQttDpst += sellAvlbQttDpst - long.Parse(item.SubItems["SellCnyableQttDpst"].Text);
            item.SubItems["SellCnyableQttDpst"].Text = sellAvlbQttDpst.ToString();
            this.sellDeposit += sellDeposit - StringUtils.FromMoney(item.SubItems["SellDeposit"].Text);
            item.SubItems["SellDeposit"].Text = StringUtils.AsMoney(sellDeposit);
            item.SubItems["SellAvgPriceDpst"].Text = StringUtils.AsMoney(sellAvgPriceDpst);
            this.sellQttRcpt += sellQttRcpt - long.Parse(item.SubItems["SellQttRcpt"].Text);
            item.SubItems["SellQttRcpt"].Text = sellQttRcpt.ToString();
            this.sellAvlbQttRcpt += sellAvlbQttRcpt - long.Parse(item.SubItems["SellCnyableQttRcpt"].Text);
            item.SubItems["SellCnyableQttRcpt"].Text = sellAvlbQttRcpt.ToString();
            item.SubItems["SellAvgPriceRcpt"].Text = StringUtils.AsMoney(sellAvgPriceRcpt);
            this.sellOpenBalance += sellOpenBalance - StringUtils.FromMoney(item.SubItems["SellOpenBalance"].Text);
            item.SubItems["SellOpenBalance"].Text = StringUtils.AsMoney(sellOpenBalance);
            this.sellBalance += sellBalance - StringUtils.FromMoney(item.SubItems["SellBalance"].Text);
            item.SubItems["SellBalance"].Text = StringUtils.AsMoney(sellBalance);
            this.buyFrzDelivery += buyFrzDelivery - long.Parse(item.SubItems["BuyFrzDelivery"].Text);
            item.SubItems["BuyFrzDelivery"].Text = buyFrzDelivery.ToString();
            this.sellFrzDelivery += sellFrzDelivery - long.Parse(item.SubItems["SellFrzDelivery"].Text);
            item.SubItems["SellFrzDelivery"].Text = sellFrzDelivery.ToString();
            // The open-average cells are written last. They have no totals to adjust.
            item.SubItems["BuyAvgPriceOpen"].Text = StringUtils.AsMoney(buyOpenAvgPrice);
            item.SubItems["SellAvgPriceDpstOpen"].Text = StringUtils.AsMoney(sellDpstOpenAvg);
            item.SubItems["SellAvgPriceRcptOpen"].Text = StringUtils.AsMoney(sellRcptOpenAvg);
            // Removal looks at the quantities for the current show type. Creation filters on the
            // all-time quantities instead. A row can therefore leave the list under TODAY or
            // HISTORY while its position still has holdings.
            if (((buyQtt == 0L) && (sellQttDpst == 0L)) && (sellQttRcpt == 0L))
            {
                // Remove detaches the row from the list. A later change for the same key then
                // finds nothing and goes through the create path, which requires a nonzero
                // all-time quantity.
                item.Remove();
            }
            else
            {
                // The Tag is refreshed, so positions_MouseClick passes on the latest Position
                // object instead of the one from when the row was created.
                item.Tag = info;
            }
        }

        /// <summary>
        /// Expects the "SUM" row to exist, which holds after OnPositionInit has run.
        /// </summary>
        private void UpdateSumItem()
        {
            // The string indexer finds the row by Name. A position row can never be named "SUM",
            // because ItemKey always inserts two '\0' characters.
            System.Windows.Forms.ListViewItem item = this.positions.Items["SUM"];
            // Only the cells that carry totals are rewritten. The "-" cells and the label cell
            // stay as CreateSumItem set them.
            item.SubItems["BuyQtt"].Text = this.buyTotalQtt.ToString();
            item.SubItems["BuyCnyableQtt"].Text = this.buyAvlbQtt.ToString();
            item.SubItems["BuyDeposit"].Text = StringUtils.AsMoney(this.buyDeposit);
            item.SubItems["BuyOpenBalance"].Text = StringUtils.AsMoney(this.buyOpenBalance);
            item.SubItems["BuyBalance"].Text = StringUtils.AsMoney(this.buyBalance);
            item.SubItems["SellQttDpst"].Text = this.sellQttDpst.ToString();
            item.SubItems["SellCnyableQttDpst"].Text = this.sellAvlbQttDpst.ToString();
            item.SubItems["SellDeposit"].Text = StringUtils.AsMoney(this.sellDeposit);
            item.SubItems["SellQttRcpt"].Text = this.sellQttRcpt.ToString();
            item.SubItems["SellCnyableQttRcpt"].Text = this.sellAvlbQttRcpt.ToString();
            item.SubItems["SellOpenBalance"].Text = StringUtils.AsMoney(this.sellOpenBalance);
            item.SubItems["SellBalance"].Text = StringUtils.AsMoney(this.sellBalance);
            item.SubItems["BuyFrzDelivery"].Text = this.buyFrzDelivery.ToString();
            item.SubItems["SellFrzDelivery"].Text = this.sellFrzDelivery.ToString();
        }

        /// <summary>
        /// Runs both for user choices and for the programmatic selection made in OnLocalChanged.
        /// Init turns it into a reload only when inited is true.
        /// </summary>
        private void contractId_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The "全部" entry is a string, so the cast yields null, meaning all contracts.
            this._contract = this.contractId.SelectedItem as ContractInfo;
            this.Init();
        }

        private void showTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each item in this combo is a ComboBoxValue<ShowTypes> added by the constructor, so
            // Value gives the chosen mode directly.
            this._showTypes = (this.showTypes.SelectedItem as ComboBoxValue<ShowTypes>).Value;
            this.Init();
        }

        private void clientId_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting an item stores its client id and reloads the positions.
            this._clientId = this.clientId.SelectedItem as string;
            this.Init();
        }

        /// <summary>
        /// Turns a click on a quantity or open-average cell into a row-click event that carries the
        /// row's Position and whether the TODAY view is shown.
        /// </summary>
        private void positions_MouseClick(object sender, MouseEventArgs e)
        {
            // Row clicks are forwarded only when the user's position-linkage setting is on.
            if ((null == base.Datas) || !UserSetData.GetUserSet(base.Datas.UserId).IsPositionLinkage)
            {
                return;
            }
            // GetItemAt returns null for a click on empty space below the rows, and then nothing
            // is raised.
            System.Windows.Forms.ListViewItem itemAt = this.positions.GetItemAt(e.X, e.Y);
            if (itemAt != null)
            {
                if (this.positions.Items.IndexOf(itemAt) == (this.positions.Items.Count - 1))
                {
                    // The last row is the totals row, which has no Position in its Tag.
                    return;
                }
                System.Windows.Forms.ListViewItem.ListViewSubItem subItemAt = itemAt.GetSubItemAt(e.X, e.Y);
                // The index is the sub-item's position as built in CreateItem. Columns dragged to
                // a new place on screen keep this index. Case 2 and 3 are BuyQtt and
                // BuyCnyableQtt, 5 is BuyAvgPriceOpen, 9 and 10 are SellQttDpst and
                // SellCnyableQttDpst, 12 is SellAvgPriceDpstOpen, 14 and 15 are SellQttRcpt and
                // SellCnyableQttRcpt, and 16 is SellAvgPriceRcptOpen. Any other cell raises no
                // event.
                int index = itemAt.SubItems.IndexOf(subItemAt);
                // Only TODAY is reported as true; ALL and HISTORY both report false.
                bool isToday = this._showTypes == ShowTypes.TODAY;
                PositionClickEventArgs args = null;
                switch (index)
                {
                    // The three flags follow the cell. The first is true only for buy cells, the
                    // second is false only for receipt cells, and the third is true only for
                    // open-average cells.
                    case 2:
                    case 3:
                        args = new PositionClickEventArgs(itemAt.Tag as Position, true, true, false, isToday, e);
                        break;

                    case 5:
                        args = new PositionClickEventArgs(itemAt.Tag as Position, true, true, true, isToday, e);
                        break;

                    case 9:
                    case 10:
                        args = new PositionClickEventArgs(itemAt.Tag as Position, false, true, false, isToday, e);
                        break;

                    case 12:
                        args = new PositionClickEventArgs(itemAt.Tag as Position, false, true, true, isToday, e);
                        break;

                    case 14:
                    case 15:
                        args = new PositionClickEventArgs(itemAt.Tag as Position, false, false, false, isToday, e);
                        break;

                    case 16:
                        args = new PositionClickEventArgs(itemAt.Tag as Position, false, false, true, isToday, e);
                        break;
                }
                if (args != null)
                {
                    // ControlEvents passes the click on to whatever listens for row clicks. Cells
                    // outside the cases above leave args null and raise nothing.
                    base.ControlEvents.FirePositionRowClicked(this, args);
                }
            }
        }

        /// <summary>
        /// One delivery window is shared by all PositionPage instances through the static field. A
        /// second click only restores it from minimized.
        /// </summary>
        private void btnDelivery_Click(object sender, EventArgs e)
        {
            // Exceptions raised while building or restoring the window are caught below and not
            // passed on to the caller.
            try
            {
                if (formDelivery == null)
                {
                    // The new window is 1200 by 800 and centred on screen. Later clicks reuse this
                    // same instance until FormClosed clears the field.
                    formDelivery = new JALRITIA.DORVITEC.Controls.Form();
                    formDelivery.Height = 800;
                    formDelivery.Width = 1200;
                    formDelivery.Padding = new System.Windows.Forms.Padding(3);
                    formDelivery.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                    formDelivery.Text = string.Format("交收申报[交易员:{0}]", base.Datas.UserId);
                    // The size limit, icon and background settings are copied from the form that
                    // hosts this page. If that host is not a JALRITIA.DORVITEC.Controls.Form, an
                    // as-cast below yields null and the member access throws into the catch.
                    formDelivery.MaximumSize = this.FindForm().MaximumSize;

                    (formDelivery as JALRITIA.DORVITEC.Controls.Form).Icon = (this.FindForm() as JALRITIA.DORVITEC.Controls.Form).Icon;
                    ((System.Windows.Forms.Form)formDelivery).Icon = this.FindForm().Icon;
                    formDelivery.BackgroundImage = (base.FindForm() as JALRITIA.DORVITEC.Controls.Form).BackgroundImage;
                    formDelivery.BackgroundImageLayout = (base.FindForm() as JALRITIA.DORVITEC.Controls.Form).BackgroundImageLayout;
                    formDelivery.TopWindowBackgroundImageLayout = (this.FindForm() as JALRITIA.DORVITEC.Controls.Form).TopWindowBackgroundImageLayout;
                    formDelivery.TopWindowBackgroundImage = (this.FindForm() as JALRITIA.DORVITEC.Controls.Form).TopWindowBackgroundImage;
                    // Clearing the field on close makes the next click build a new window.
                    formDelivery.FormClosed += (ss, ee) =>
                    {
                        formDelivery = null;
                    };
                    // Tag remembers the last non-minimized state so that a restore returns to
                    // maximized or normal as it was.
                    formDelivery.SizeChanged += (ss, ee) =>
                    {
                        if (formDelivery.WindowState != System.Windows.Forms.FormWindowState.Minimized)
                        {
                            formDelivery.Tag = formDelivery.WindowState;
                        }
                    };

                    // The panel is anchored on all four sides instead of docked, so it keeps its
                    // 3-pixel margins and its gap below the title bar when the window is resized.
                    var pan = new System.Windows.Forms.Panel();
                    pan.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
                    // The panel starts below the custom title bar. Its width subtracts 6 for the
                    // 3-pixel padding on each side, and its height subtracts the bar height plus 3
                    // at the bottom.
                    pan.Location = new System.Drawing.Point(3, formDelivery.TopWindowBarHeight);
                    // With the 1200 by 800 window, the width works out to 1200 - 6 = 1194.
                    pan.Size = new System.Drawing.Size(formDelivery.Size.Width - 6, formDelivery.Size.Height - formDelivery.TopWindowBarHeight - 3);
                    // The page fills the panel. Both its Home and its first navigation use the
                    // address built from TradeConfig.DeliveryDeclareURL.
                    var page = new DeliveryDeclarePage();
                    page.Dock = System.Windows.Forms.DockStyle.Fill;
                    // The operator id and ticket travel in the query string of both the home
                    // address and the first navigation.
                    page.Home = TradeConfig.DeliveryDeclareURL + string.Format("?operatorId={0}&ticket={1}", base.Datas.OperatorId, base.Datas.Ticket);
                    pan.Controls.Add(page);
                    formDelivery.Controls.Add(pan);
                    page.Navigate(TradeConfig.DeliveryDeclareURL + string.Format("?operatorId={0}&ticket={1}", base.Datas.OperatorId, base.Datas.Ticket), string.Empty);
                    // Show is modeless, so the main window stays usable while the delivery window
                    // is open.
                    formDelivery.Show();
                }
                else
                {
                    // A window that is open but not minimized is left unchanged; it is neither
                    // activated nor brought to the front.
                    if (formDelivery.WindowState == System.Windows.Forms.FormWindowState.Minimized)
                    {
                        if (formDelivery.Tag != null)
                        {
                            // Tag holds the state saved by the SizeChanged handler. For example,
                            // it is Maximized if the window was maximized before it was minimized.
                            formDelivery.WindowState = (System.Windows.Forms.FormWindowState)formDelivery.Tag;
                        }
                        else
                        {
                            // Normal is used when no state has been saved in Tag yet.
                            formDelivery.WindowState = System.Windows.Forms.FormWindowState.Normal;
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// The delivery button is hidden by default and shown only when set here.
        /// </summary>
        public bool DeliveryButtonVisble
        {
            get
            {
                return this.btnDelivery.Visible;
            }
            set
            {
                // Only visibility changes here; the click handler is attached in
                // InitializeComponent whether or not the button is shown.
                this.btnDelivery.Visible = value;
            }
        }

        /// <summary>
        /// ALL matches combo index 0 and the field's default value.
        /// </summary>
        private enum ShowTypes
        {
            ALL,
            /// <summary>
            /// TODAY rows use the ...Today fields of Position directly. Row clicks report it as the
            /// only mode with the today flag set.
            /// </summary>
            TODAY,
            HISTORY
        }
    }
}
