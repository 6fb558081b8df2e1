using System;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Trade.Controls
{
    /// <summary>
    /// 交收申报: 显示交收申报网页, 带后退/前进/刷新/主页按钮
    /// </summary>
    public class DeliveryDeclarePage : UserControl
    {
        private WebBrowser browser;
        private ToolStrip tools;

        /// <summary>
        /// 主页地址, "主页"按钮回到这里
        /// </summary>
        public string Home { get; set; }

        public DeliveryDeclarePage()
        {
            browser = new WebBrowser() { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };
            tools = new ToolStrip() { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
            tools.Items.Add("后退", null, (s, e) => browser.GoBack());
            tools.Items.Add("前进", null, (s, e) => browser.GoForward());
            tools.Items.Add("刷新", null, (s, e) => browser.Refresh());
            tools.Items.Add("主页", null, (s, e) => { if (!string.IsNullOrEmpty(Home)) browser.Navigate(Home); });
            Controls.Add(browser);
            Controls.Add(tools);
            Name = "DeliveryDeclarePage";
        }

        /// <summary>
        /// 在指定框架中打开地址, 框架名为空时在本页打开
        /// </summary>
        public void Navigate(string url, string targetFrameName)
        {
            if (string.IsNullOrEmpty(targetFrameName))
                browser.Navigate(url);
            else
                browser.Navigate(url, targetFrameName);
        }
    }
}
