using System;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Trade;
using JALRITIA.DORVITEC.Trade.Controls;

namespace EvvoVo.Trading.Strategy.Spread
{
    /// <summary>
    /// 套利插件入口, called by the trade client's key-chord extensions (DORVITEC.Extends.properties).
    /// The server's licence check (8801) comes first: only a reply with code 0 and an expiry date
    /// after the server's date opens the arbitrage window.
    /// </summary>
    public class ArbitrageStrategyEntry
    {
        public void Show(System.Windows.Forms.Form owner, ISender sender, IDatas datas, ControlEvents events)
        {
            EventHandler<JALRITIA.DataEventArgs<string, JALRITIA.Net.Message>> received = null;
            received = (s, e) =>
            {
                if (e.Data2.Header.GetString("35") != AuthenticateChecking.MESSAGE_TYPE)
                    return;
                datas.DataReceived -= received;
                AuthenticateChecking.ResponseData response = AuthenticateChecking.Parse(e.Data2);
                owner.BeginInvoke(new Action(() => OnChecked(response, owner, sender, datas, events)));
            };
            datas.DataReceived += received;
            datas.Send(AuthenticateChecking.Request(datas.MemberInfo.MemberId, datas.OperatorId.ToString()));
        }

        private void OnChecked(AuthenticateChecking.ResponseData response, System.Windows.Forms.Form owner, ISender sender, IDatas datas, ControlEvents events)
        {
            if (response.ReponseCode != 0 || !response.ExpiredDate.HasValue || response.ExpiredDate.Value <= datas.ServerTime)
            {
                ShowRefusal(owner, response.ReponseCode != 0 ? string.Format("套利授权验证失败({0})", response.ReponseCode)
                    : string.Format("套利授权已过期({0:yyyy-MM-dd})", response.ExpiredDate));
                return;
            }
            License license = new License(response.MemberId, response.Operator, response.ExpiredDate.Value);
            ServerTimeMonitor monitor = new ServerTimeMonitor(datas);
            ArbitrageStrategyFormRate form = new ArbitrageStrategyFormRate(sender, datas, events, owner, license);
            form.SetServerTimeMonitor(monitor);
            form.FormClosed += (s, e) => monitor.Stop();
            monitor.Start();
            form.Show(owner);
        }

        protected virtual void ShowRefusal(System.Windows.Forms.Form owner, string text)
        {
            MessageBox.Show(owner, text, "套利分析", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
