using System;
using System.Drawing;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Trade;

namespace EvvoVo.Trading.Strategy.Spread
{
    /// <summary>
    /// 资金栏 of the arbitrage window: one line with the account's main figures.
    /// </summary>
    public class AccountInfoControl : Label
    {
        private AccountInfo accountInfo;

        public AccountInfoControl()
        {
            this.TextAlign = ContentAlignment.MiddleLeft;
        }

        /// <summary>
        /// May be set from the data thread; the text is set on the UI thread.
        /// </summary>
        public AccountInfo AccountInfo
        {
            get { return accountInfo; }
            set
            {
                this.BeginInvoke(new Action<AccountInfo>(info =>
                {
                    this.Text = info == null ? string.Empty : string.Format("可用资金 {0}    占用资金 {1}    挂单冻结 {2}    当日平仓盈亏 {3}    当日手续费 {4}",
                        info.AvlbFund.AsMoney(), info.PositionOccp.AsMoney(), info.FrzOrder.AsMoney(), info.CnyBalance.AsMoney(), info.TradePoundage.AsMoney());
                }), accountInfo = value);
            }
        }
    }
}
