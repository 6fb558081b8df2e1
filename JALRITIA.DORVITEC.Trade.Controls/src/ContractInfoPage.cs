/*
 * A WinForms page that shows the contracts of the local exchange in one list and the current
 * user's favourite contract codes in a narrow list on its right. While the page is active, two
 * data events rebuild both lists: CreateItem makes one row per contract, and the favourites are
 * reloaded from UserContractData. Favourites are edited by double-clicking, and Save writes the
 * whole list back after each edit. The handlers share three things: each contract row's Tag holds
 * its ContractInfo, each favourite row's Name holds its code, and the contract list's Cursor is
 * set by MouseMove and then read by Click to decide whether to open a link.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Trade.Data;

namespace JALRITIA.DORVITEC.Trade.Controls
{
    /// <summary>
    /// Lists the local exchange's contracts beside a per-user favourites list. Double-clicking a
    /// contract toggles it in favourites, and clicking the code of a contract with a link opens
    /// that link.
    /// </summary>
    public class ContractInfoPage
        : TradeControl
    {
        /// <summary>
        /// Designer container checked in Dispose; the child controls are held in the fields below.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Favourites, one column of contract codes; each row's Name is its code so it can be found
        /// by key.
        /// </summary>
        private DoubleBufferedListView userContracts;
        /// <summary>
        /// All contracts of the local exchange; each row's Tag is the ContractInfo it was built
        /// from.
        /// </summary>
        private DoubleBufferedListView contracts;

        public ContractInfoPage()
        {
            InitializeComponent();
            // Sort is called once, with 0 as the index of the favourites list's only column.
            this.userContracts.Sort(0);
        }

        protected override void Dispose(bool disposing)
        {
            // The controls in Controls are disposed by base.Dispose; only the designer container
            // needs freeing here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. A one-row header panel docked at the top has a stretching column over
        /// the contract list and a fixed 100-pixel column over the 100-pixel favourites list. The
        /// fill list is added to Controls first, so it is docked last and takes only the space left
        /// by the header and the right-hand list. The labels and headers are locals, and the
        /// sixteen headers are split as fifteen for contracts and one for favourites. The
        /// sell-deposit header keeps the default width. Only the contract list wires Click and
        /// MouseMove.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.userContracts = new DoubleBufferedListView();
            this.contracts = new DoubleBufferedListView();
            Label label1 = new Label();
            Label label2 = new Label();
            ColumnHeader columnHeader2 = new ColumnHeader();
            ColumnHeader columnHeader3 = new ColumnHeader();
            ColumnHeader columnHeader4 = new ColumnHeader();
            ColumnHeader columnHeader6 = new ColumnHeader();
            ColumnHeader columnHeader7 = new ColumnHeader();
            ColumnHeader columnHeader8 = new ColumnHeader();
            ColumnHeader columnHeader9 = new ColumnHeader();
            ColumnHeader columnHeader10 = new ColumnHeader();
            ColumnHeader columnHeader11 = new ColumnHeader();
            ColumnHeader columnHeader12 = new ColumnHeader();
            ColumnHeader columnHeader13 = new ColumnHeader();
            ColumnHeader columnHeader14 = new ColumnHeader();
            ColumnHeader columnHeader15 = new ColumnHeader();
            ColumnHeader columnHeader16 = new ColumnHeader();
            ColumnHeader columnHeader17 = new ColumnHeader();
            ColumnHeader columnHeader1 = new ColumnHeader();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.Dock = DockStyle.Fill;
            label1.Location = new Point(0, 0);
            label1.Margin = new Padding(0);
            label1.Name = "label1";
            label1.Size = new Size(400, 18);
            label1.TabIndex = 0;
            label1.Text = "所有合同(双击自选/取消自选)";
            label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            label2.Dock = DockStyle.Fill;
            label2.Location = new Point(400, 0);
            label2.Margin = new Padding(0);
            label2.Name = "label2";
            label2.Size = new Size(100, 18);
            label2.TabIndex = 1;
            label2.Text = "自选合同";
            label2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // columnHeader2
            // 
            columnHeader2.Name = "columnHeader2";
            columnHeader2.Text = "合同编码";
            columnHeader2.Width = 80;
            // 
            // columnHeader3
            // 
            columnHeader3.Name = "columnHeader3";
            columnHeader3.Text = "开始交易日";
            columnHeader3.Width = 120;
            // 
            // columnHeader4
            // 
            columnHeader4.Name = "columnHeader4";
            columnHeader4.Text = "最后交易日";
            columnHeader4.Width = 120;
            // 
            // columnHeader6
            // 
            columnHeader6.Name = "columnHeader6";
            columnHeader6.Text = "买入定金";
            columnHeader6.Width = 70;
            // 
            // columnHeader7
            // 
            columnHeader7.Name = "columnHeader7";
            columnHeader7.Text = "卖出定金";
            // 
            // columnHeader8
            // 
            columnHeader8.Name = "columnHeader8";
            columnHeader8.Text = "买开手续费";
            columnHeader8.Width = 80;
            // 
            // columnHeader9
            // 
            columnHeader9.Name = "columnHeader9";
            columnHeader9.Text = "卖开手续费";
            columnHeader9.Width = 80;
            // 
            // columnHeader10
            // 
            columnHeader10.Name = "columnHeader10";
            columnHeader10.Text = "买平手续费";
            columnHeader10.Width = 80;
            // 
            // columnHeader11
            // 
            columnHeader11.Name = "columnHeader11";
            columnHeader11.Text = "卖平手续费";
            columnHeader11.Width = 80;
            // 
            // columnHeader12
            // 
            columnHeader12.Name = "columnHeader12";
            columnHeader12.Text = "买平今手续费";
            columnHeader12.Width = 100;
            // 
            // columnHeader13
            // 
            columnHeader13.Name = "columnHeader13";
            columnHeader13.Text = "卖平今手续费";
            columnHeader13.Width = 100;
            // 
            // columnHeader14
            // 
            columnHeader14.Name = "columnHeader14";
            columnHeader14.Text = "最大申报数量";
            columnHeader14.Width = 100;
            // 
            // columnHeader15
            // 
            columnHeader15.Name = "columnHeader15";
            columnHeader15.Text = "最小申报数量";
            columnHeader15.Width = 100;
            // 
            // columnHeader16
            // 
            columnHeader16.Name = "columnHeader16";
            columnHeader16.Text = "当前价格上限";
            columnHeader16.Width = 100;
            // 
            // columnHeader17
            // 
            columnHeader17.Name = "columnHeader17";
            columnHeader17.Text = "当前价格下限";
            columnHeader17.Width = 100;
            // 
            // columnHeader1
            // 
            columnHeader1.Name = "columnHeader1";
            columnHeader1.Text = "自选合同";
            columnHeader1.Width = 80;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel1.Controls.Add(label2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(label1, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Top;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(500, 18);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // userContracts
            // 
            this.userContracts.Columns.AddRange(new ColumnHeader[] { columnHeader1 });
            this.userContracts.Dock = DockStyle.Right;
            this.userContracts.FullRowSelect = true;
            this.userContracts.GridLines = true;
            this.userContracts.IsAbsoluteUI = false;
            this.userContracts.Location = new Point(400, 18);
            this.userContracts.Margin = new Padding(0);
            this.userContracts.Name = "userContracts";
            this.userContracts.Size = new Size(100, 282);
            this.userContracts.SortBaseColumns = null;
            this.userContracts.TabIndex = 1;
            this.userContracts.UseCompatibleStateImageBehavior = false;
            this.userContracts.View = View.Details;
            this.userContracts.DoubleClick += new EventHandler(this.userContracts_DoubleClick);
            // 
            // contracts
            // 
            this.contracts.Columns.AddRange(new ColumnHeader[]
                                                {
                                                    columnHeader2,
                                                    columnHeader3,
                                                    columnHeader4,
                                                    columnHeader6,
                                                    columnHeader7,
                                                    columnHeader8,
                                                    columnHeader9,
                                                    columnHeader10,
                                                    columnHeader11,
                                                    columnHeader12,
                                                    columnHeader13,
                                                    columnHeader14,
                                                    columnHeader15,
                                                    columnHeader16,
                                                    columnHeader17
                                                });
            this.contracts.Dock = DockStyle.Fill;
            this.contracts.FullRowSelect = true;
            this.contracts.GridLines = true;
            this.contracts.IsAbsoluteUI = false;
            this.contracts.Location = new Point(0, 18);
            this.contracts.Margin = new Padding(0);
            this.contracts.Name = "contracts";
            this.contracts.Size = new Size(400, 282);
            this.contracts.SortBaseColumns = null;
            this.contracts.TabIndex = 2;
            this.contracts.UseCompatibleStateImageBehavior = false;
            this.contracts.View = View.Details;
            this.contracts.Click += new EventHandler(this.contracts_Click);
            this.contracts.DoubleClick += new EventHandler(this.contracts_DoubleClick);
            this.contracts.MouseMove += new MouseEventHandler(this.contracts_MouseMove);
            // 
            // ContractInfoPage
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.contracts);
            this.Controls.Add(this.userContracts);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new Padding(0);
            this.Name = "ContractInfoPage";
            this.Size = new Size(500, 300);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected override void OnActive(object sender, object messageSender, object datas, ControlEvents events)
        {
            // Base activation runs before the data handlers are attached.
            base.OnActive(sender, messageSender, datas, events);

            // Handlers are attached only while the page is active, so a hidden page does no
            // rebuilding. This method adds no rows itself; rows appear once one of these events is
            // raised.
            this.Datas.LocalChanged += OnLocalChanged;
            this.Datas.ContractDepositAndFeeChanged += OnContractDepositAndFeeChanged;
        }

        protected override void OnInactive(object sender)
        {
            // The favourites list keeps its rows while the page is inactive; only the contract
            // rows are cleared below.
            base.OnInactive(sender);

            // Detaching in the reverse order of OnActive. The contract rows are then dropped and
            // stay empty until the next event after reactivation.
            this.Datas.ContractDepositAndFeeChanged -= OnContractDepositAndFeeChanged;
            this.Datas.LocalChanged -= OnLocalChanged;

            //释放画面资源
            this.contracts.ClearItems();
        }

        /// <summary>
        /// Expects at least twelve digits laid out as yyyyMMddHHmm, with year at 0-3, month at 4-5,
        /// day at 6-7, hour at 8-9 and minute at 10-11. Seconds are always 0. Shorter text or
        /// non-digits throw, and CreateItem's catch then leaves that contract out of the list.
        /// </summary>
        private DateTime Parse(string time)
        {
            // A null string throws here. Characters after the twelfth are ignored.
            int year = int.Parse(time.Substring(0, 4));
            int month = int.Parse(time.Substring(4, 2));
            int day = int.Parse(time.Substring(6, 2));
            int hour = int.Parse(time.Substring(8, 2));
            int minute = int.Parse(time.Substring(10, 2));

            // A field that parses but is out of range, such as month 13 or minute 60, throws here
            // from the DateTime constructor.
            return new DateTime(year, month, day, hour, minute, 0);
        }

        /// <summary>
        /// Builds one contract row whose fifteen subitems follow the column order set in
        /// InitializeComponent, so adding or moving a column means changing both places. The
        /// subitem array is passed with image index 0, and its first entry becomes the item's own
        /// text. Returns null when building the subitems fails.
        /// </summary>
        private ListViewItem CreateItem(ContractInfo info)
        {
            // This lookup, like the font made below, sits outside the try, so an exception from
            // either reaches the event handler instead of dropping only this row.
            QuotationInfo quotation = this.Datas.QuotaionItems[info.ExchangeId, info.ContractId];
            Color color = this.ForeColor;
            Font font = this.Font;

            // Only rows whose Address holds a link get the blue underlined code cell; the other
            // cells keep the list's default style.
            if (CheckUrlShowEnable(info.Address))
            {
                color = Color.Blue;
                // A new Font is made for each linked row, with Underline added to whatever style
                // bits the page font already has.
                font = new Font(this.Font.FontFamily
                                , this.Font.Size
                                , FontStyle.Underline | this.Font.Style);
            }
            // Any exception while building the subitems is logged and null is returned, so one bad
            // contract drops only its own row. This includes bad dates and a failure reading the
            // quotation's limits.
            try
            {
                // For each deposit and fee cell, the Ratio flag of that side chooses rate
                // formatting or money formatting. Fees are read per kind from FeeRate: open, close
                // and close-today.
                ListViewItem item =
                    new ListViewItem(new ListViewItem.ListViewSubItem[]
                                         {
                                             new ListViewItem.ListViewSubItem()
                                                 {
                                                     // This subitem becomes the row's Text, and it is the
                                                     // only column where the hand cursor is shown.
                                                     Text = info.ContractId
                                                     , Name = "ContractId"
                                                     , ForeColor = color
                                                     , Font = font
                                                 }
                                             , new ListViewItem.ListViewSubItem()
                                                   {
                                                       Name = "BeginDay"
                                                       , Text = Parse(info.BeginDay).ToString("yyyy-MM-dd HH:mm")
                                                   }
                                             , new ListViewItem.ListViewSubItem()
                                                   {
                                                       Name = "EndDay"
                                                       , Text = Parse(info.EndDay).ToString("yyyy-MM-dd HH:mm")
                                                   }
                                             , new ListViewItem.ListViewSubItem()
                                                   {
                                                       Name = "BuyDeposit"
                                                       , Text = info.DepositRate.BuyRatio
                                                             ? StringUtils.DespositAsRate(info.DepositRate.Buy)
                                                             : StringUtils.DespositAsMoney(info.DepositRate.Buy)
                                                   }
                                             , new ListViewItem.ListViewSubItem()
                                                   {
                                                       Name = "SellDeposit"
                                                       , Text = info.DepositRate.SellRatio
                                                             ? StringUtils.DespositAsRate(info.DepositRate.Sell)
                                                             : StringUtils.DespositAsMoney(info.DepositRate.Sell)
                                                   }
                                             , new ListViewItem.ListViewSubItem()
                                                   {
                                                       Name = "BuyOpenPoundage"
                                                       , Text = info.FeeRate[ItemId.OpenPosition].BuyRatio
                                                             ? StringUtils.FeeAsRate(
                                                                 info.FeeRate[ItemId.OpenPosition].Buy)
                                                             : StringUtils.FeeAsMoney(
                                                                 info.FeeRate[ItemId.OpenPosition].Buy)
                                                   }
                                             , new ListViewItem.ListViewSubItem()
                                                   {
                                                       Name = "SellOpenPoundage"
                                                       , Text = info.FeeRate[ItemId.OpenPosition].SellRatio
                                                             ? StringUtils.FeeAsRate(
                                                                 info.FeeRate[ItemId.OpenPosition].Sell)
                                                             : StringUtils.FeeAsMoney(
                                                                 info.FeeRate[ItemId.OpenPosition].Sell)
                                                   }
                                             , new ListViewItem.ListViewSubItem()
                                                   {
                                                       Name = "BuyClosePoundage"
                                                       , Text = info.FeeRate[ItemId.ClosePosition].BuyRatio
                                                             ? StringUtils.FeeAsRate(
                                                                 info.FeeRate[ItemId.ClosePosition].Buy)
                                                             : StringUtils.FeeAsMoney(
                                                                 info.FeeRate[ItemId.ClosePosition].Buy)
                                                   }
                                             , new ListViewItem.ListViewSubItem()
                                                   {
                                                       Name = "SellClosePoundage"
                                                       , Text = info.FeeRate[ItemId.ClosePosition].SellRatio
                                                             ? StringUtils.FeeAsRate(
                                                                 info.FeeRate[ItemId.ClosePosition].Sell)
                                                             : StringUtils.FeeAsMoney(
                                                                 info.FeeRate[ItemId.ClosePosition].Sell)
                                                   }
                                             , new ListViewItem.ListViewSubItem()
                                                   {
                                                       Name = "BuyCloseTodayPoundage"
                                                       , Text = info.FeeRate[ItemId.CloseTodayPosition].BuyRatio
                                                             ? StringUtils.FeeAsRate(
                                                                 info.FeeRate[ItemId.CloseTodayPosition].Buy)
                                                             : StringUtils.FeeAsMoney(
                                                                 info.FeeRate[ItemId.CloseTodayPosition].Buy)
                                                   }
                                             , new ListViewItem.ListViewSubItem()
                                                   {
                                                       Name = "SellCloseTodayPoundage"
                                                       , Text = info.FeeRate[ItemId.CloseTodayPosition].SellRatio
                                                             ? StringUtils.FeeAsRate(
                                                                 info.FeeRate[ItemId.CloseTodayPosition].Sell)
                                                             : StringUtils.FeeAsMoney(
                                                                 info.FeeRate[ItemId.CloseTodayPosition].Sell)
                                                   }
                                             , new ListViewItem.ListViewSubItem()
                                                   {
                                                       Name = "MaxQtt"
                                                       , Text = info.MaxQtt.ToString()
                                                   }
                                             , new ListViewItem.ListViewSubItem()
                                                   {
                                                       Name = "MinQtt"
                                                       , Text = info.MinQtt.ToString()
                                                   }
                                             , new ListViewItem.ListViewSubItem()
                                                   {
                                                       Name = "FuseUpLimit"
                                                       , Text = StringUtils.AsPrice(quotation.FuseUpLimit,
                                                                                  info.PriceDecimalPlaces)
                                                   }
                                             , new ListViewItem.ListViewSubItem()
                                                   {
                                                       Name = "FuseDownLimit"
                                                       , Text = StringUtils.AsPrice(quotation.FuseDownLimit,
                                                                                  info.PriceDecimalPlaces)
                                                   }
                                         }, 0);

                // Tag is read back as ContractInfo by the click, double-click and mouse-move
                // handlers.
                item.Name = info.ContractId;
                item.Tag = info;
                // This must be false, or the item's own colour and font override the blue
                // underlined style set on the ContractId subitem.
                item.UseItemStyleForSubItems = false;

                return item;
            }
            catch (Exception e)
            {
                // Logged through the page's warning output; the caller skips the null result.
                this.Warn(e.Message, e);
            }

            return null;
        }

        /// <summary>
        /// Rebuilds both lists from the current local exchange. It is the common path for both data
        /// events.
        /// </summary>
        private void OnContractDepositAndFeeChanged(object sender, EventArgs e)
        {
            // Data events may arrive off the UI thread. For an EventHandler delegate with no
            // arguments, BeginInvoke supplies the control as sender and EventArgs.Empty.
            if (this.contracts.InvokeRequired)
            {
                // BeginInvoke queues the call and returns at once, so the rebuild happens later on
                // the UI thread.
                this.contracts.BeginInvoke(new EventHandler(OnContractDepositAndFeeChanged));
                // Returning here makes the rebuild run only once, in the queued call.
                return;
            }
            ExchangeInfo exchange = this.Datas.LocalExchange;
            // Contracts are fetched by the local exchange's id, so the list follows whichever
            // exchange is local at the time of the event.
            ContractInfo[] contracts = this.Datas.ContractItems[exchange.ExchangeId];

            // With no contracts for the local exchange, both lists keep whatever they showed
            // before.
            if (contracts == null)
            {
                return;
            }

            // Every change rebuilds all rows from scratch rather than updating them in place.
            this.contracts.Items.Clear();

            // Rows are added in the order of the array. Contracts for which CreateItem returned
            // null are skipped, so the list can have fewer rows than the array.
            foreach (ContractInfo contrat in contracts)
            {
                ListViewItem item = CreateItem(contrat);

                if (item != null)
                {
                    this.contracts.Items.Add(item);
                }
            }

            //显示所有自选合约
            string[] excontracts = UserContractData.Load(this.Datas.UserId, exchange.ExchangeId);
            // Favourites are reloaded from the store for this user and exchange. Every edit is
            // saved at once, so this discards nothing.
            this.userContracts.Items.Clear();

            foreach (string exContract in excontracts)
            {
                // Each favourite gets Name set to its code. This is the key used by the lookup and
                // RemoveByKey in contracts_DoubleClick, and the value Save writes.
                this.userContracts.Items.Add(new ListViewItem(new ListViewItem.ListViewSubItem[]
                {
                    new ListViewItem.ListViewSubItem()
                    {
                        Text = exContract
                    }
                },0){Name = exContract});
            }
        }

        private void OnLocalChanged(object sender, DataEventArgs<LocalParams> e)
        {
            // A change of local parameters reloads both lists, so they follow the current local
            // exchange. The event data is not used.
            OnContractDepositAndFeeChanged(this,new EventArgs());
        }

        /// <summary>
        /// Toggles each selected contract on its own, so a multi-row selection can add some codes
        /// and remove others in one double-click. Save runs even when nothing is selected, which
        /// rewrites the unchanged list.
        /// </summary>
        private void contracts_DoubleClick(object sender, EventArgs e)
        {
            foreach (ListViewItem item in this.contracts.SelectedItems)
            {
                // Every row comes from CreateItem, which always sets Tag to a ContractInfo.
                ContractInfo info = item.Tag as ContractInfo;

                //做Toggle 双击自选/取消自选
                if (this.userContracts.Items[info.ContractId]==null)
                {
                    // New favourites are appended after the rows already in the list.
                    this.userContracts.Items.Add(new ListViewItem(new ListViewItem.ListViewSubItem[]
                {
                    new ListViewItem.ListViewSubItem()
                    {
                        Text = info.ContractId
                    }
                },0){Name = info.ContractId});
                }
                else
                {
                    // RemoveByKey removes only the first row with this key, so a code loaded twice
                    // from the store needs two toggles to disappear.
                    this.userContracts.Items.RemoveByKey(info.ContractId);
                }
            }
            // The whole favourites list is written after every toggle, not only the rows that
            // changed.
            Save();
        }

        /// <summary>
        /// Removes every selected favourite. The contract list is not changed. Save runs even if
        /// nothing was selected.
        /// </summary>
        private void userContracts_DoubleClick(object sender, EventArgs e)
        {
            // Selected items are copied first, because removing them while enumerating
            // SelectedItems would change that collection during the loop.
            List<ListViewItem> listViews = new List<ListViewItem>();
            //双击取消选择
            foreach (ListViewItem selecteItem in this.userContracts.SelectedItems)
            {
                listViews.Add(selecteItem);
            }

            foreach (ListViewItem ex in listViews)
            {
                this.userContracts.Items.Remove(ex);
            }
            Save();
        }

        /// <summary>
        /// Writes the codes in the order they appear in the favourites list, replacing what was
        /// stored.
        /// </summary>
        private void Save()
        {
            List<string> contractIds = new List<string>();
            // Each row's Name is read, which is the code set when the row was added.
            foreach (ListViewItem item in this.userContracts.Items)
            {
                // Name is saved rather than Text. Both ways of adding a favourite set Name to the
                // contract code.
                contractIds.Add(item.Name);
            }
            // Favourites are stored per user and per exchange, using the exchange that is local
            // when saving.
            UserContractData.Write(this.Datas.UserId, this.Datas.LocalExchange.ExchangeId, contractIds.ToArray());
        }

        /// <summary>
        /// Opens a contract's link from a single click. A double-click also raises Click first, so
        /// double-clicking a linked code cell can open the link as well as toggle the favourite.
        /// </summary>
        private void contracts_Click(object sender, EventArgs e)
        {
            // A link is followed only when exactly one row is selected.
            ListViewItem item = this.contracts.SelectedItems!=null &&
                                this.contracts.SelectedItems.Count == 1
                                    ? this.contracts.SelectedItems[0]
                                    : null;

            if (item == null)
            {
                return;
            }

            // The Tag is always a ContractInfo, set in CreateItem.
            ContractInfo info = item.Tag as ContractInfo;

            if (this.contracts != null)
            {
                // Besides Process.Start, the checks inside can throw; all of these are reported in
                // the box below.
                try
                {
                    // The link opens only when the cursor is already the hand, meaning the last
                    // mouse move was over the code column of a linked row. Clicking other columns
                    // of the same row does nothing.
                    if (CheckUrlShowEnable(info.Address)
                        && Regex.IsMatch(info.Address, "^(?:" + REGX + ")$")
                        && this.contracts.Cursor == Cursors.Hand)
                    {
                        // The address is handed to explorer.exe to open. Any failure is shown to
                        // the user in a message box instead of being thrown.
                        System.Diagnostics.Process.Start("explorer.exe", info.Address);
                    }
                }
                catch (Exception ex)
                {
                    // Errors go to the library's message box with one button, so the click handler
                    // never throws.
                    JALRITIA.DORVITEC.Controls.MessageBox.Show(ex.Message, "错误", MessageBoxIcon.Error, new[] { "确定" });
                }
            }
        }

        /// <summary>
        /// Returns true when a link appears anywhere in the text. The null and empty check comes
        /// first because Regex.IsMatch throws on a null input.
        /// </summary>
        private bool CheckUrlShowEnable(string url)
        {
            return !string.IsNullOrEmpty(url) && Regex.IsMatch(url, REGX);
        }

        /// <summary>
        /// Keeps the contract list's cursor in step with the pointer on every move. The Click
        /// handler depends on this cursor, so a click opens a link only if the last move ended over
        /// a linked code cell.
        /// </summary>
        private void contracts_MouseMove(object sender, MouseEventArgs e)
        {
            // MousePosition is in screen coordinates, so it is converted to the list's client
            // coordinates before the hit test.
            Point ptMouse = MousePosition;
            Point pt = this.contracts.PointToClient(ptMouse);

            // Returns null over empty space below the last row, which falls through to the default
            // cursor.
            ListViewItem item = this.contracts.GetItemAt(pt.X, pt.Y);
            ContractInfo info = null;

            if (item != null && (info = item.Tag as ContractInfo) != null)
            {
                // The hand cursor is limited to the first column's width, measured from the list's
                // left edge, because only the ContractId subitem is styled as a link.
                if (CheckUrlShowEnable(info.Address)
                    && pt.X > 0 && pt.X < this.contracts.Columns[0].Width
                    && pt.Y > 0 && pt.Y < this.contracts.Height)
                {
                    this.contracts.Cursor = Cursors.Hand;

                    // Returning here skips the reset below, so the hand stays while the pointer
                    // remains over the code cell.
                    return;
                }
            }

            // Reached over any other cell, over rows without a link and over empty space, so the
            // hand never outlives the pointer leaving a linked code cell.
            this.contracts.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Unanchored, this pattern matches a link anywhere inside an address and decides the blue
        /// underline and the hand cursor. The click handler wraps it in ^(?:...)$, so an address
        /// with extra text around the link is drawn as a link but does not open.
        /// </summary>
        private static string REGX = @"(https?|ftp|file)://[-A-Za-z0-9+&@#/%?=~_|!:,.;]+[-A-Za-z0-9+&@#/%=~_|]"; 
    }
}
