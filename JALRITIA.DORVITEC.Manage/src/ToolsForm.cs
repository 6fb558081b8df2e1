using System;
using System.Drawing;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Manage.Data;
using static JALRITIA.DORVITEC.Controls.StatusBarExtend;

namespace JALRITIA.DORVITEC.Manage
{
    /// <summary>
    /// 工具：各服务的连接状态与网络延时
    /// </summary>
    public class ToolsForm : Controls.Form
    {
        private Sender sender;
        private System.Windows.Forms.TabControl tabControl;
        private ListView networkListView;
        private Timer timer;

        public ToolsForm(Datas datas, Sender sender, int selectedIndex)
        {
            this.sender = sender;
            Text = "工具";
            Size = new Size(560, 320);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MaximizeBox = false;
            MinimizeBox = false;
            networkListView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, Name = "networkListView" };
            networkListView.Columns.Add("服务", 120);
            networkListView.Columns.Add("地址", 140);
            networkListView.Columns.Add("上行延时(ms)", 90);
            networkListView.Columns.Add("下行延时(ms)", 90);
            networkListView.Columns.Add("状态", 100);
            TabPage networkPage = new TabPage("网络状态");
            networkPage.Controls.Add(networkListView);
            tabControl = new System.Windows.Forms.TabControl { Dock = DockStyle.Fill };
            tabControl.TabPages.Add(networkPage);
            tabControl.SelectedIndex = Math.Min(selectedIndex, tabControl.TabPages.Count - 1);
            Controls.Add(tabControl);
            Controls.SetChildIndex(tabControl, 0);
            timer = new Timer { Interval = 1000 };
            timer.Tick += (s, e) => RefreshNetwork();
        }

        /// <summary>
        /// 每个需连接的服务一行，延时取自发送者的网络状态
        /// </summary>
        private void RefreshNetwork()
        {
            networkListView.BeginUpdate();
            networkListView.Items.Clear();
            foreach (var address in sender.NeedConnectAddress.Values)
            {
                NetworkDelay delay;
                lock (sender.NetDelay)
                {
                    delay = sender.NetDelay[address.Name];
                }
                ListViewItem item = new ListViewItem(address.Name);
                item.SubItems.Add(address.IPAddress + ":" + address.Port);
                item.SubItems.Add(delay == null ? "" : (delay.UpDelay / TimeSpan.TicksPerMillisecond).ToString());
                item.SubItems.Add(delay == null ? "" : (delay.DownDelay / TimeSpan.TicksPerMillisecond).ToString());
                item.SubItems.Add(delay == null ? "未连接" : delay.Desc ?? "正常");
                networkListView.Items.Add(item);
            }
            networkListView.EndUpdate();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            RefreshNetwork();
            timer.Start();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            timer.Stop();
            // The dialog is kept and shown again on the next click.
            base.OnFormClosing(e);
        }
    }
}
