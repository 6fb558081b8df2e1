/*
 * Shows a market-quotation panel: a tabbed set of quotation lists on the left and a
 * single-contract detail view on the right, all fed from one QuotationClient. On activation the
 * control subscribes to the client's QuotationChanged event and builds one tab per goods id from
 * the ContractClassify entries. Each incoming quotation is routed only to the list on the
 * currently selected tab and to the detail view when it matches the selected contract. The user's
 * chosen contracts are kept in a UserChoose store and shown on their own tab. Five small hidden
 * buttons float over the list area to change row height, font size and bold.
 */
using JALRITIA.DORVITEC.Controls;
using JALRITIA.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Trade.Quotation
{
    public partial class QuotationControl : DORVITECControl
    {
        #region 事件处理
        /// <summary>
        /// Raised after a list selection changes, carrying the client's current quotation for the
        /// selected row rather than the row's own tag object.
        /// </summary>
        public event EventHandler<DataEventArgs<QuotationInfo>> ListSelectedItemChanged;
        /// <summary>
        /// Forwards the detail view's ItemClicked with this control as sender.
        /// </summary>
        public event EventHandler<ContractQuotationEventArgs> ItemClicked;
        #endregion

        #region 属性
        /// <summary>
        /// Subscribed to in OnActive and unsubscribed in OnInactive and Dispose, so quotations
        /// arrive only while the control is active.
        /// </summary>
        public QuotationClient Client { get; private set; }
        #endregion

        /// <summary>
        /// 实例化
        /// </summary>
        /// <param name="ip">连接远程IP</param>
        /// <param name="port">连接远程端口</param>
        public QuotationControl(IPAddress ip, int port, Dictionary<string, bool > dicBrokerContract) : this(new QuotationClient(ip, port, 5),dicBrokerContract)
        {

        }

        /// <summary>
        /// Keyed by ContractClassify.Name; every read and write goes through a lock on this
        /// dictionary.
        /// </summary>
        private Dictionary<string, ContractClassify> contractClassifis = new Dictionary<string, ContractClassify>();

        /// <summary>
        /// The dictionary must hold an entry for every exchange id + "\0" + contract id pair that
        /// reaches a list, because every indexer lookup on it below throws on a missing key.
        /// </summary>
        public QuotationControl(QuotationClient client, Dictionary<string, bool> dicBrokerContract)
        {
            InitializeComponent();
            dicBrokerContracts = dicBrokerContract;
            this.Padding = new Padding(0);
            this.Margin = new Padding(0);

            //设置为显示增减自选线按钮
            quotations.AddUserChooseVisible = true;
            //设置为移除自选线
            userChooseQuotations.DeleteUserChooseVisible = true;

            // Holds the user's chosen contracts; the user-choose tab is filled from it on tab
            // selection.
            userChoose = new UserChoose();

            contractQuotation.ItemClicked += ContractQuotation_ItemClicked;

            Client = client;

            // The five tool buttons start hidden, are 16x16 and anchored bottom-right; the
            // OnActive mouse handler makes them visible.
            heightBigButton = new PictureBox() { BackgroundImage = Properties.Resources.Expand, BackgroundImageLayout = ImageLayout.Center, Anchor = AnchorStyles.Right | AnchorStyles.Bottom, Width = 16, Height = 16, Padding = new Padding(), Margin = new Padding(), Visible = false };
            heightBigButton.Parent = this;
            heightBigButton.Click += HeightBigButton_Click;
            this.Controls.Add(heightBigButton);
            // Index 0 puts the button at the top of the z-order, so it is drawn above the split
            // container that fills the control.
            Controls.SetChildIndex(heightBigButton, 0);

            heightSmallButton = new PictureBox() { BackgroundImage = Properties.Resources.Small, BackgroundImageLayout = ImageLayout.Center, Anchor = AnchorStyles.Right | AnchorStyles.Bottom, Width = 16, Height = 16, Padding = new Padding(), Margin = new Padding(), Visible = false };
            heightSmallButton.Parent = this;
            heightSmallButton.Click += HeightSmallButton_Click;
            this.Controls.Add(heightSmallButton);
            Controls.SetChildIndex(heightSmallButton, 0);

            fontAddButton = new PictureBox() { BackgroundImage = Properties.Resources.Enlarge, BackgroundImageLayout = ImageLayout.Center, Anchor = AnchorStyles.Right | AnchorStyles.Bottom, Width = 16, Height = 16, Padding = new Padding(), Margin = new Padding(), Visible = false };
            fontAddButton.Parent = this;
            fontAddButton.Click += FontAddButton_Click;
            this.Controls.Add(fontAddButton);
            Controls.SetChildIndex(fontAddButton, 0);

            fontMinusButton = new PictureBox() { BackgroundImage = Properties.Resources.Narrow, BackgroundImageLayout = ImageLayout.Center, Anchor = AnchorStyles.Right | AnchorStyles.Bottom, Width = 16, Height = 16, Padding = new Padding(), Margin = new Padding(), Visible = false };
            fontMinusButton.Parent = this;
            fontMinusButton.Click += FontMinusButton_Click;
            this.Controls.Add(fontMinusButton);
            Controls.SetChildIndex(fontMinusButton, 0);

            fontBoldButton = new PictureBox() { BackgroundImage = Properties.Resources.Bold, BackgroundImageLayout = ImageLayout.Center, Anchor = AnchorStyles.Right | AnchorStyles.Bottom, Width = 16, Height = 16, Padding = new Padding(), Margin = new Padding(), BackColor = Color.Transparent, Visible = false };
            fontBoldButton.Click += FontBoldButton_Click;
            this.Controls.Add(fontBoldButton);
            fontBoldButton.Parent = this;
            Controls.SetChildIndex(fontBoldButton, 0);



            // Places the buttons once now, then again on each resize of the list panel; the
            // designer hooks a second handler to the same event that moves miniSplit.
            ChangeLocation(this, new System.EventArgs());
            splitContainer.Panel1.SizeChanged += ChangeLocation;
        }
        private void ChangeLocation(object sender, System.EventArgs e)
        {
            // Buttons sit along the bottom-right of the list panel. Example with the splitter at X
            // 0, Panel1 440x296 and 16px buttons: heightBig X = 440-16-122 = 302, Y = 296-16-55 =
            // 225; the offsets 122, 99, 76, 53, 30 step by 23, leaving 7px between buttons.
            var middleX = splitContainer.Location.X + splitContainer.Panel1.Width;
            var middleY = splitContainer.Location.Y;
            this.heightBigButton.Location = new Point(middleX - this.heightBigButton.Width - 122, middleY + splitContainer.Panel1.Height - this.heightBigButton.Height - 55);
            this.heightSmallButton.Location = new Point(middleX - this.heightSmallButton.Width - 99, middleY + splitContainer.Panel1.Height - this.heightSmallButton.Height - 55);
            this.fontAddButton.Location = new Point(middleX - this.fontAddButton.Width - 76, middleY + splitContainer.Panel1.Height - this.fontAddButton.Height - 55);
            this.fontMinusButton.Location = new Point(middleX - this.fontMinusButton.Width - 53, middleY + splitContainer.Panel1.Height - this.fontMinusButton.Height - 55);
            this.fontBoldButton.Location = new Point(middleX - this.fontBoldButton.Width - 30, middleY + splitContainer.Panel1.Height - this.fontBoldButton.Height - 55);
        }
        private void HeightBigButton_Click(object sender, EventArgs e)
        {
            // Grows the whole control and the detail view by 2px per click.
            this.Height += 2;
            this.contractQuotation.Height += 2;
        }
        private void HeightSmallButton_Click(object sender, EventArgs e)
        {
            this.Height -= 2;
            this.contractQuotation.Height -= 2;
        }
        private void FontBoldButton_Click(object sender, EventArgs e)
        {
            // A null size argument means the size stays and only the bold state flips.
            ChangeFont(null, true);
        }

        private void FontMinusButton_Click(object sender, EventArgs e)
        {
            ChangeFont(false, false);
        }

        private void FontAddButton_Click(object sender, EventArgs e)
        {
            ChangeFont(true, false);
        }

        private void ContractQuotation_ItemClicked(object sender, ContractQuotationEventArgs e)
        {
            if (ItemClicked != null)
                ItemClicked(this, e);
        }

        /// <summary>
        /// add true adds 0.5pt, false removes 0.5pt, null leaves size alone; the result is applied
        /// to the split container and everything in it.
        /// </summary>
        private void ChangeFont(bool? add, bool bold)
        {
            // The current font is read from the split container, so every step builds on the font
            // that the last change applied there.
            var font = this.splitContainer.Font;
            Font font2 = null;
            if (add != null)
            {
                if (add == true)
                {
                    font2 = new Font(font.FontFamily, font.Size + 0.5f, font.Style);
                }
                else if (font.Size - 0.5f > 0)
                {
                    font2 = new Font(font.FontFamily, font.Size - 0.5f, font.Style);
                }
            }
            if (bold)
            {
                // When both a size change and bold are requested, the toggle works on the resized
                // font so neither change is lost.
                if (font2 != null)
                    font = font2;
                FontStyle fontStyle;
                // Bold toggles against the current style, e.g. Bold|Italic becomes Italic and
                // Regular becomes Bold; the button image is swapped to match.
                if ((font.Style & FontStyle.Bold) == FontStyle.Bold)
                {
                    fontStyle = font.Style & ~FontStyle.Bold;
                    fontBoldButton.BackgroundImage = Properties.Resources.B;
                }
                else
                {
                    fontStyle = font.Style | FontStyle.Bold;
                    fontBoldButton.BackgroundImage = Properties.Resources.Bold;
                }
                font2 = new Font(font.FontFamily, font.Size, fontStyle);
            }

            if (font2 != null)
                ChangeFont(this.splitContainer, font2);
        }

        /// <summary>
        /// Sets the font on the given control and recursively on all its descendants, so lists
        /// inside tabs follow the size and style change.
        /// </summary>
        private static void ChangeFont(Control c, Font font)
        {
            c.Font = font;
            foreach (Control cc in c.Controls)
            {
                ChangeFont(cc, font);
            }
        }

        /// <summary>
        /// 行情列表折叠
        /// </summary>
        public bool ListQuotationCollapsed
        {
            // Collapsing Panel1 hides the whole tabbed list area.
            get { return splitContainer.Panel1Collapsed; }
            set { splitContainer.Panel1Collapsed = value; }
        }

        /// <summary>
        /// 合约行情折叠，
        /// </summary>
        public bool ContractQuotationCollapsed
        {
            // Collapsing Panel2 hides the single-contract detail view.
            get { return splitContainer.Panel2Collapsed; }
            set { splitContainer.Panel2Collapsed = value; }
        }

        protected override void OnActive(object sender, object messageSender, object datas)
        {
            MouseEventHandler mouseMove = null;
            base.OnActive(sender, messageSender, datas);
            // Refreshes the selected tab from the client's latest data before live updates start.
            tabControl_SelectedIndexChanged(this, new EventArgs());

            foreach (TabPage item in tabControl.TabPages)
            {
                item.BackgroundImage = this.BackgroundImage;
            }

            // Paired with the unsubscribe in OnInactive and Dispose.
            this.Client.QuotationChanged += Client_QuotationChanged;
            // Goods tabs are built once here; afterwards SetContractClassifis rebuilds them itself
            // because shown is true.
            if (!goodsshown)
            {
                Goods();
            }
            shown = true;

            // The arrow image reflects whether the detail panel is collapsed: MiniLeft when
            // collapsed, MiniRight when shown.
            miniSplit.Image = splitContainer.Panel2Collapsed ? Properties.Resources.MiniLeft : Properties.Resources.MiniRight;

            foreach (TabPage tabPage in tabControl.TabPages)
            {
                // The first child of each tab page is its quotation list; one shared delegate is
                // hooked to every list.
                Control control = tabPage.Controls[0];

                if (mouseMove == null)
                {
                    mouseMove = (s, e) =>
                    {
                        // The pointer position is taken in this control's coordinates because the
                        // buttons are children of this control. The buttons appear while the
                        // pointer moves over the list inside any button's area, and hide when it
                        // moves over the list elsewhere.
                        var p = PointToClient(Control.MousePosition);
                        bool b = heightBigButton.Bounds.Contains(p) || heightSmallButton.Bounds.Contains(p)
                            || fontAddButton.Bounds.Contains(p) || fontMinusButton.Bounds.Contains(p) || fontBoldButton.Bounds.Contains(p);
                        heightBigButton.Visible = b;
                        heightSmallButton.Visible = b;
                        fontAddButton.Visible = b;
                        fontMinusButton.Visible = b;
                        fontBoldButton.Visible = b;
                    };
                }
                control.MouseMove += mouseMove;
            }
        }


        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Keeps the arrow image in step with the collapsed state when the control is shown
            // again.
            if (Visible)
                miniSplit.Image = splitContainer.Panel2Collapsed ? Properties.Resources.MiniLeft : Properties.Resources.MiniRight;
        }
        protected override void OnInactive(object sender)
        {
            base.OnInactive(sender);
            this.Client.QuotationChanged -= Client_QuotationChanged;
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected tab is cached so QuotationChanged can tell which list is on screen.
            selectedTab = tabControl.SelectedTab;
            var quotations = selectedTab.Controls[0] as Quotations;

            if (quotations == userChooseQuotations)
            {
                // Each stored entry is exchange id and contract id separated by '\0'; entries that
                // do not split into exactly two parts, or that the client has no quotation for,
                // are skipped.
                userChoose.ForEach((str) =>
                {
                    var keys = str.Split('\0');
                    if (keys.Length == 2)
                    {
                        var info = Client[keys[0], keys[1]];
                        if (info != null)
                        { 
                            info.IsBelongBroker = dicBrokerContracts[info.ExchangeId + "\0" + info.ContractId];
                            userChooseQuotations.SetQuotationInfo(info);
                        }
                    }
                });
            }
            else
            {
                // Other tabs are refreshed by replacing each row's data with the client's current
                // quotation for the same exchange and contract.
                foreach (ListViewItem item in quotations.Items)
                {
                    var info = item.Tag as QuotationInfo;
                    info = Client[info.ExchangeId, info.ContractId];
                    info.IsBelongBroker = dicBrokerContracts[info.ExchangeId + "\0" + info.ContractId];
                    quotations.SetQuotationInfo(info);
                }
            }
        }

        public void RefleshQuotation(QuotationInfo info)
        {
        }

        private void Client_QuotationChanged(object sender, DataEventArgs<QuotationInfo> e)
        {
            // Sets decimal places first so any list that shows this quotation formats prices
            // correctly.
            PriceDecimalPlaces(e.Data);
            // Updates go only to the list on the visible tab: the main list, a goods tab, or the
            // user-choose tab below.
            if (quotations.Parent == selectedTab)
            {
                e.Data.IsBelongBroker = dicBrokerContracts[e.Data.ExchangeId + "\0" + e.Data.ContractId];
                quotations.SetQuotationInfo(e.Data);
            }
            else if (selectedTab != userChooseQuotations.Parent)
            {
                var c = selectedTab.Controls[0] as Quotations;
                if (c != null)
                {
                    var tab = c.Parent as TabPage;
                    if (tab != null)
                    {
                        var name = ContractClassify.GetName(e.Data);

                        ContractClassify contractClassify;
                        lock (contractClassifis)
                            contractClassifis.TryGetValue(name, out contractClassify);
                        // A goods tab receives the quotation only when the contract's classify has
                        // a GoodsId equal to that tab's Name, which Goods sets to the GoodsId.
                        if (contractClassify != null && contractClassify.GoodsId.Equals(tab.Name))
                        {
                            e.Data.IsBelongBroker = dicBrokerContracts[e.Data.ExchangeId + "\0" + e.Data.ContractId];
                            c.SetQuotationInfo(e.Data);
                        }
                    }
                }
            }

            // If nothing is selected yet, the first contract to arrive becomes the detail view's
            // contract; later only that key updates it. Rows selected in a list set
            // selectionContract from item.Name, so matching needs item names in the same form as
            // UserChoose.Key.
            var key = UserChoose.Key(e.Data.ExchangeId, e.Data.ContractId);
            if (selectionContract == null)
                selectionContract = key;
            if (key.Equals(selectionContract))
            {
                contractQuotation.QuotationInfo = e.Data;
            }

            // The user-choose list is updated only for chosen contracts and only while its tab is
            // selected; tabControl_SelectedIndexChanged fills it when the tab is opened.
            if (userChoose.Contains(e.Data.ExchangeId, e.Data.ContractId) && (userChooseQuotations.Parent == selectedTab))
            {
                e.Data.IsBelongBroker = dicBrokerContracts[e.Data.ExchangeId + "\0" + e.Data.ContractId];
                userChooseQuotations.SetQuotationInfo(e.Data);
            }
        }

        /// <summary>
        /// Also hooked to Click on goods-tab lists; only the first selected row is used and nothing
        /// happens with no selection.
        /// </summary>
        private void quotations_SelectedIndexChanged(object sender, EventArgs e)
        {
            var quotations = sender as Quotations;
            if (quotations.SelectedItems.Count > 0)
            {
                var item = quotations.SelectedItems[0];

                selectionContract = item.Name;

                var info = item.Tag as QuotationInfo;
                // The detail view and event get the client's current object for the contract, not
                // the row's tag.
                info = Client[info.ExchangeId, info.ContractId];
                contractQuotation.QuotationInfo = info;
                if (ListSelectedItemChanged != null)
                {
                    ListSelectedItemChanged(this, new DataEventArgs<QuotationInfo>(info));
                }
            }
        }

        private void quotations_AddUserChoose(object sender, EventArgs e)
        {
            DataEventArgs<QuotationInfo> d = e as DataEventArgs<QuotationInfo>;
            if (d != null)
            {
                // Adding does nothing to the store if the pair is already present, but the row is
                // still pushed to the user-choose list.
                userChoose.AddIfNotExsit(d.Data.ExchangeId, d.Data.ContractId);
                d.Data.IsBelongBroker = dicBrokerContracts[d.Data.ExchangeId + "\0" + d.Data.ContractId];
                userChooseQuotations.SetQuotationInfo(d.Data);
            }
        }

        private void userChooseQuotations_DeleteUserChoose(object sender, EventArgs e)
        {
            DataEventArgs<QuotationInfo> d = e as DataEventArgs<QuotationInfo>;
            if (d != null)
            {
                // Removes the pair from the store so future refreshes and updates of the
                // user-choose tab skip it.
                userChoose.Remove(d.Data.ExchangeId, d.Data.ContractId);
            }
        }

        /// <summary>
        /// 价格小数位数
        /// </summary>
        private void PriceDecimalPlaces(QuotationInfo info)
        {
            // Contracts with no matching classify keep whatever decimal places they already had.
            var name = ContractClassify.GetName(info);
            ContractClassify contractClassify;
            lock (this.contractClassifis)
                this.contractClassifis.TryGetValue(name, out contractClassify);
            if (contractClassify != null)
            {
                info.PriceDecimalPlaces = contractClassify.PriceDecimalPlaces;
            }
        }


        public void SetContractClassifis(ContractClassify[] contractClassifis)
        {
            // Entries are merged by Name; a later item with the same Name replaces the earlier
            // one, and existing entries not in the array stay.
            lock (this.contractClassifis)
                foreach (var item in contractClassifis)
                {
                    this.contractClassifis[item.Name] = item;
                }
            // Before the first activation only the data is stored; OnActive builds the tabs later.
            if (shown)
                Goods();
        }


        private void Goods()
        {
            ContractClassify[] ccs;
            // The values are copied under the lock so the UI-thread work iterates a fixed
            // snapshot.
            lock (this.contractClassifis)
            {
                ccs = new ContractClassify[this.contractClassifis.Count];
                this.contractClassifis.Values.CopyTo(ccs, 0);
            }
            // Tab creation is posted to the UI thread with BeginInvoke and runs later, so
            // goodsshown is set before the tabs exist.
            tabControl.BeginInvoke(new Action<ContractClassify[]>((cc) =>
            {
                foreach (ContractClassify item in cc)
                {
                    // TabPages looks up by Name, so classifies sharing a GoodsId share one tab.
                    var tabpage = tabControl.TabPages[item.GoodsId];
                    if (tabpage == null)
                    {
                        tabpage = new TabPage()
                        {
                            Margin = new Padding(),
                            Padding = new Padding(),
                            Text = item.GoodsName,
                            Name = item.GoodsId,
                            Font = this.Font
                        };
                        var qs = new Quotations()
                        {
                            Margin = new Padding(),
                            Dock = DockStyle.Fill,
                            AddUserChooseVisible = true,
                            DeleteUserChooseVisible = false,
                            Font = this.Font
                        };
                        qs.Click += quotations_SelectedIndexChanged;
                        qs.SelectedIndexChanged += quotations_SelectedIndexChanged;
                        qs.AddUserChoose += quotations_AddUserChoose;
                        tabpage.Controls.Add(qs);
                        // New goods tabs go at index 1, right after the first tab, so the newest
                        // goods tab appears first among them.
                        tabControl.TabPages.Insert(1, tabpage);
                    }

                    // Seeds the tab with the classify's own contract if the client already has a
                    // quotation for it.
                    var quotationInfo = Client[item.ExchangeId, item.ContractId];
                    if (quotationInfo != null)
                    {
                        quotationInfo.IsBelongBroker = dicBrokerContracts[quotationInfo.ExchangeId + "\0" + quotationInfo.ContractId];
                        (tabpage.Controls[0] as Quotations).SetQuotationInfo(quotationInfo);
                    }
                }
            }), new object[] { ccs });
            goodsshown = true;
        }

        private void miniSplit_Click(object sender, EventArgs e)
        {
            // Toggles the detail panel and flips the arrow image to match.
            splitContainer.Panel2Collapsed = !splitContainer.Panel2Collapsed;
            miniSplit.Image = splitContainer.Panel2Collapsed ? Properties.Resources.MiniLeft : Properties.Resources.MiniRight;
        }
        private void splitContainer1_Panel1_SizeChanged(object sender, EventArgs e)
        {
            int add = 0;
            if (splitContainer.Panel2Collapsed)
            {
                // With the detail panel collapsed the handle moves 4px left so it stays inside the
                // visible area.
                add = (0 - 4);
            }
            // The handle is centred vertically on the list panel, e.g. height 296 and handle 35
            // gives Y = (296-35)/2 = 130 with integer division.
            miniSplit.Location = new Point(splitContainer.Panel1.Width + add, (splitContainer.Panel1.Height - miniSplit.Height) / 2);
        }
    }
}
