using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Trade.Data;

namespace JALRITIA.DORVITEC.Trade.Controls
{
    /// <summary>
    /// 仓单汇总: 每个商品一行, 随仓单变化刷新
    /// </summary>
    public class ReceiptsPage : TradeControl
    {
        private DoubleBufferedListView receipts;

        public ReceiptsPage()
        {
            receipts = new DoubleBufferedListView()
            {
                Dock = DockStyle.Fill,
                View = View.Details,
                FullRowSelect = true,
                GridLines = true,
                HideSelection = false,
                MultiSelect = false,
            };
            foreach (string text in new string[] { "商品", "总量", "可用", "委托冻结", "风险冻结", "持仓占用", "交收冻结", "已交收" })
                receipts.Columns.Add(text, text.Length > 2 ? 80 : 60, HorizontalAlignment.Right);
            receipts.Columns[0].TextAlign = HorizontalAlignment.Left;
            Controls.Add(receipts);
            Margin = new Padding(0);
            Name = "ReceiptsPage";
            Size = new System.Drawing.Size(500, 300);
        }

        protected override void OnActive(object sender, object messageSender, object datas, ControlEvents events)
        {
            base.OnActive(sender, messageSender, datas, events);
            Datas.ReceiptItems.Look(OnReceiptInit);
        }

        protected override void OnInactive(object sender)
        {
            base.OnInactive(sender);
            Datas.ReceiptItems.Changed -= OnReceiptChanged;
            receipts.Items.Clear();
        }

        private void OnReceiptInit(ICollection<ReceiptInfo> infos)
        {
            List<ListViewItem> items = new List<ListViewItem>();
            foreach (ReceiptInfo info in infos)
                items.Add(CreateItem(info));
            Action fill = delegate
            {
                receipts.Items.Clear();
                receipts.Items.AddRange(items.ToArray());
                Datas.ReceiptItems.Changed += OnReceiptChanged;
            };
            if (receipts.IsHandleCreated) receipts.BeginInvoke(fill); else fill();
        }

        private void OnReceiptChanged(object sender, DataEventArgs<ReceiptInfo> e)
        {
            Action update = delegate
            {
                ListViewItem item = receipts.Items[e.Data.GoodsId];
                if (item == null)
                    receipts.Items.Add(CreateItem(e.Data));
                else
                    SetItem(item, e.Data);
            };
            if (receipts.IsHandleCreated) receipts.BeginInvoke(update); else update();
        }

        private ListViewItem CreateItem(ReceiptInfo info)
        {
            ListViewItem item = new ListViewItem(new string[8]) { Name = info.GoodsId };
            SetItem(item, info);
            return item;
        }

        private void SetItem(ListViewItem item, ReceiptInfo info)
        {
            GoodsInfo goods = Datas.GoodsItems[info.GoodsId];
            item.SubItems[0].Text = goods == null ? info.GoodsId : goods.GoodsName;
            item.SubItems[1].Text = info.TotalQtt.ToString();
            item.SubItems[2].Text = info.AvlbQtt.ToString();
            item.SubItems[3].Text = info.FrzOrder.ToString();
            item.SubItems[4].Text = info.FrzRisk.ToString();
            item.SubItems[5].Text = info.PositionOccp.ToString();
            item.SubItems[6].Text = info.FrzDelivery.ToString();
            item.SubItems[7].Text = info.DeliveriedQtt.ToString();
            item.Tag = info;
        }
    }
}
