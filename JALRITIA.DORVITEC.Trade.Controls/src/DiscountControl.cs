using System;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;

namespace JALRITIA.DORVITEC.Trade.Controls
{
    /// <summary>
    /// 折扣券信息: 会员的手续费折扣券列表 (品种, 折扣, 有效天数, 剩余天数, 兑换时间, 是否使用中).
    /// No message of the trade protocol carries the coupons, so the list stays empty.
    /// </summary>
    public class DiscountControl : TradeControl
    {
        private DoubleBufferedListView discounts;

        public DiscountControl()
        {
            discounts = new DoubleBufferedListView()
            {
                Dock = DockStyle.Fill,
                View = View.Details,
                FullRowSelect = true,
                GridLines = true,
                HideSelection = false,
            };
            foreach (string text in new string[] { "商品品种", "手续费折扣", "有效天数", "剩余天数", "兑换时间", "状态" })
                discounts.Columns.Add(text, 90);
            discounts.Columns[4].Width = 140;
            Controls.Add(discounts);
            Margin = new Padding(0);
            Name = "DiscountControl";
            Size = new System.Drawing.Size(600, 370);
        }
    }
}
