using JALRITIA.DORVITEC.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Trade.Quotation
{
    /// <summary>
    /// 行情列表
    /// One row per contract: Name is UserChoose.Key(exchange, contract), Tag is the latest
    /// QuotationInfo. The context menu raises AddUserChoose / DeleteUserChoose with a
    /// DataEventArgs&lt;QuotationInfo&gt; of the selected row.
    /// </summary>
    public class Quotations : DoubleBufferedListView
    {
        #region 事件处理
        public event EventHandler<EventArgs> AddUserChoose;
        public event EventHandler<EventArgs> DeleteUserChoose;
        #endregion

        /// <summary>
        /// 列：代码、名称、最新、涨跌、涨幅、买价、买量、卖价、卖量、现量、成交量、持仓量、开盘、最高、最低、昨收、均价
        /// </summary>
        private static readonly string[] COLUMNS = { "代码", "名称", "最新", "涨跌", "涨幅", "买价", "买量", "卖价", "卖量", "现量", "成交量", "持仓量", "开盘", "最高", "最低", "昨收", "均价" };

        private bool addUserChooseVisible;
        private bool deleteUserChooseVisible;
        private ToolStripMenuItem addUserChooseItem;
        private ToolStripMenuItem deleteUserChooseItem;

        /// <summary>
        /// 颜色
        /// </summary>
        public IColors Colors { get; set; }

        /// <summary>
        /// 显示"加入自选"
        /// </summary>
        public bool AddUserChooseVisible
        {
            get { return addUserChooseVisible; }
            set { addUserChooseVisible = value; }
        }

        /// <summary>
        /// 显示"删除自选"
        /// </summary>
        public bool DeleteUserChooseVisible
        {
            get { return deleteUserChooseVisible; }
            set { deleteUserChooseVisible = value; }
        }

        public Quotations()
        {
            Colors = new DefaultColors();
            BackColor = Color.Black;
            View = View.Details;
            FullRowSelect = true;
            OwnerDraw = true;
            MultiSelect = false;
            foreach (var text in COLUMNS)
            {
                Columns.Add(text, text.Length > 2 ? 70 : 60, HorizontalAlignment.Right);
            }
            Columns[0].TextAlign = HorizontalAlignment.Left;
            Columns[1].TextAlign = HorizontalAlignment.Left;

            addUserChooseItem = new ToolStripMenuItem("加入自选");
            addUserChooseItem.Click += (s, e) => FireUserChoose(AddUserChoose, false);
            deleteUserChooseItem = new ToolStripMenuItem("删除自选");
            deleteUserChooseItem.Click += (s, e) => FireUserChoose(DeleteUserChoose, true);
            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Items.AddRange(new ToolStripItem[] { addUserChooseItem, deleteUserChooseItem });
            // Shows only the enabled entries, and only over a selected row. Decided from the flags:
            // Visible of an item not yet shown reads false under Mono.
            ContextMenuStrip.Opening += (s, e) =>
            {
                bool selected = SelectedItems.Count > 0;
                addUserChooseItem.Visible = addUserChooseVisible && selected;
                deleteUserChooseItem.Visible = deleteUserChooseVisible && selected;
                e.Cancel = !(addUserChooseVisible && selected) && !(deleteUserChooseVisible && selected);
            };
        }

        /// <summary>
        /// Raises the event for the selected row; a delete also takes the row out of this list.
        /// </summary>
        private void FireUserChoose(EventHandler<EventArgs> handler, bool remove)
        {
            if (SelectedItems.Count == 0) return;
            var item = SelectedItems[0];
            var info = item.Tag as QuotationInfo;
            if (remove)
            {
                Items.Remove(item);
            }
            if (handler != null && info != null)
            {
                handler(this, new DataEventArgs<QuotationInfo>(info));
            }
        }

        /// <summary>
        /// Adds or refreshes the row of the quote's contract. Callable from any thread: off the UI
        /// thread (or with IsAbsoluteUI) the update is queued through BeginInvoke.
        /// </summary>
        public void SetQuotationInfo(QuotationInfo info)
        {
            if (IsAbsoluteUI || InvokeRequired)
            {
                BeginInvoke(new Action<QuotationInfo>(Set), info);
            }
            else
            {
                Set(info);
            }
        }

        private void Set(QuotationInfo info)
        {
            var key = UserChoose.Key(info.ExchangeId, info.ContractId);
            var item = Items[key];
            if (item == null)
            {
                item = new ListViewItem(new string[COLUMNS.Length]) { Name = key, UseItemStyleForSubItems = false };
                Items.Add(item);
            }
            item.Tag = info;

            int dp = info.PriceDecimalPlaces;
            long bp = info.BasePrice;
            // Contracts of the own broker are shown in gold.
            Color name = Colors[info.IsBelongBroker == true ? JALRITIA.DORVITEC.Trade.Quotation.Colors.Gold : JALRITIA.DORVITEC.Trade.Quotation.Colors.White];
            Color white = Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.White];
            Color now = XColors.Get(Colors, bp, info.New);
            bool change = bp != 0 && info.New != 0;
            long[] buy = info.Buy != null && info.Buy.Length > 0 ? info.Buy[0] : new long[2];
            long[] sell = info.Sell != null && info.Sell.Length > 0 ? info.Sell[0] : new long[2];

            SetText(item, 0, info.ContractId, name);
            SetText(item, 1, info.ContractName, name);
            SetText(item, 2, Price(info.New, dp), now);
            SetText(item, 3, change ? MoneyTransfer.AsPrice(info.New - bp, dp) : "-", now);
            SetText(item, 4, change ? (1.0 * (info.New - bp) / bp).ToString("P") : "-", now);
            SetText(item, 5, Price(buy[0], dp), XColors.Get(Colors, bp, buy[0]));
            SetText(item, 6, Qtt(buy[1]), white);
            SetText(item, 7, Price(sell[0], dp), XColors.Get(Colors, bp, sell[0]));
            SetText(item, 8, Qtt(sell[1]), white);
            SetText(item, 9, Qtt(info.Qtt), now);
            SetText(item, 10, Qtt(info.Volume), white);
            SetText(item, 11, Qtt(info.Position), XColors.Get(Colors, info.LastPosition, info.Position));
            SetText(item, 12, Price(info.Open, dp), XColors.Get(Colors, bp, info.Open));
            SetText(item, 13, Price(info.High, dp), XColors.Get(Colors, bp, info.High));
            SetText(item, 14, Price(info.Low, dp), XColors.Get(Colors, bp, info.Low));
            SetText(item, 15, Price(info.LastClose, dp), white);
            SetText(item, 16, Price(info.Average, dp), XColors.Get(Colors, bp, info.Average));
        }

        /// <summary>
        /// Zero means no value and is shown as "-", as in ContractQuotation.
        /// </summary>
        private static string Price(long price, int decimalPlaces)
        {
            return price == 0 ? "-" : MoneyTransfer.AsPrice(price, decimalPlaces);
        }

        private static string Qtt(long qtt)
        {
            return qtt == 0 ? "-" : qtt.ToString();
        }

        private static void SetText(ListViewItem item, int index, string text, Color color)
        {
            var sub = item.SubItems[index];
            if (sub.Text != text) sub.Text = text;
            if (sub.ForeColor != color) sub.ForeColor = color;
        }

        #region 绘制
        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // In Details view the cells are drawn by OnDrawSubItem.
            e.DrawDefault = View != View.Details;
            base.OnDrawItem(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            using (var back = new SolidBrush(e.Item.Selected ? Color.FromArgb(64, 64, 64) : BackColor))
            {
                e.Graphics.FillRectangle(back, e.Bounds);
            }
            var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix
                | (e.Header.TextAlign == HorizontalAlignment.Right ? TextFormatFlags.Right : TextFormatFlags.Left);
            TextRenderer.DrawText(e.Graphics, e.SubItem.Text, Font, e.Bounds, e.SubItem.ForeColor, flags);
            base.OnDrawSubItem(e);
        }
        #endregion
    }
}
