using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data.Trade;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.DORVITEC.Trade.Quotation;
using Menu = JALRITIA.DORVITEC.Manage.Runtime.Menu;

namespace JALRITIA.DORVITEC.Manage
{
    /// <summary>
    /// 首页：菜单、公告、行情
    /// </summary>
    public class FirstPageControl : DORVITECControl
    {
        private Panel menuPanel;
        private ListView bulletinListView;
        private TextBox bulletinTextBox;
        private ListView quotationListView;
        private List<TopMenu> topMenus = new List<TopMenu>();
        private TreeNode builtFirstNode;
        private QuotationClient quotationClient;

        /// <summary>
        /// 菜单结点
        /// </summary>
        public TreeNodeCollection Nodes { get; set; }

        /// <summary>
        /// 结点单击事件
        /// </summary>
        public event TreeNodeMouseClickEventHandler TreeNodeClick;

        /// <summary>
        /// 收到的公告
        /// </summary>
        public List<Bulletin.BulletinInfo> Bulletins { get; private set; }

        /// <summary>
        /// 公告保存格式：#{0}时间#{1}标题#{2}内容（以#开头的行开始一条，RuntimeValues 按此读回）
        /// </summary>
        public string FormatWriteBulletin
        {
            get { return "#{0}#{1}#{2}"; }
        }

        public FirstPageControl()
        {
            Bulletins = new List<Bulletin.BulletinInfo>();
            menuPanel = new Panel { Dock = DockStyle.Top, Height = 120 };
            menuPanel.Paint += MenuPanel_Paint;
            menuPanel.MouseMove += MenuPanel_MouseMove;
            menuPanel.MouseClick += MenuPanel_MouseClick;
            bulletinListView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, Name = "bulletinListView" };
            bulletinListView.Columns.Add("时间", 140);
            bulletinListView.Columns.Add("标题", 260);
            bulletinListView.SelectedIndexChanged += (s, e) =>
            {
                if (bulletinListView.SelectedItems.Count > 0)
                {
                    WriteBulletin(bulletinListView.SelectedItems[0].Tag as Bulletin.BulletinInfo);
                }
            };
            bulletinTextBox = new TextBox { Dock = DockStyle.Bottom, Height = 120, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Name = "bulletinTextBox" };
            quotationListView = new ListView { Dock = DockStyle.Right, Width = 420, View = View.Details, FullRowSelect = true, Name = "quotationListView" };
            foreach (string column in new[] { "合约", "最新价", "最高价", "最低价", "成交量", "时间" })
            {
                quotationListView.Columns.Add(column, 68);
            }
            GroupBox bulletinGroup = new GroupBox { Dock = DockStyle.Fill, Text = "公告" };
            bulletinGroup.Controls.Add(bulletinListView);
            bulletinGroup.Controls.Add(bulletinTextBox);
            Controls.Add(bulletinGroup);
            Controls.Add(quotationListView);
            Controls.Add(menuPanel);
        }

        #region 菜单
        /// <summary>
        /// 一级菜单各画一个六边形，图片取菜单的图标和选中图标
        /// </summary>
        private void BuildTopMenus()
        {
            TreeNode first = Nodes == null || Nodes.Count == 0 ? null : Nodes[0];
            if (first == builtFirstNode)
            {
                return;
            }
            builtFirstNode = first;
            topMenus.Clear();
            if (first == null)
            {
                return;
            }
            int x = 10;
            foreach (TreeNode node in Nodes)
            {
                Menu menu = node.Tag as Menu;
                if (menu == null || string.IsNullOrEmpty(menu.Icon) || string.IsNullOrEmpty(menu.SelectedIcon))
                {
                    continue;
                }
                try
                {
                    TopMenu top = new TopMenu(menu.Icon, menu.SelectedIcon, node.Name);
                    top.SetLocation(new Point(x, 10));
                    x += top.Width * 3 / 4 + 6;
                    topMenus.Add(top);
                }
                catch (Exception ex)
                {
                    Logger.Warn("首页菜单图片: " + ex.Message);
                }
            }
        }

        private TreeNode GetNode(TopMenu top)
        {
            return Nodes == null ? null : Nodes[top.MenuId];
        }

        private void MenuPanel_Paint(object sender, PaintEventArgs e)
        {
            BuildTopMenus();
            foreach (TopMenu top in topMenus)
            {
                top.DrawImage(e.Graphics);
                TreeNode node = GetNode(top);
                if (node != null)
                {
                    SizeF size = e.Graphics.MeasureString(node.Text, Font);
                    e.Graphics.DrawString(node.Text, Font, Brushes.Black, top.Location.X + (top.Width - size.Width) / 2, top.Location.Y + (top.Height - size.Height) / 2);
                }
            }
        }

        private void MenuPanel_MouseMove(object sender, MouseEventArgs e)
        {
            foreach (TopMenu top in topMenus)
            {
                if (top.OnMouseMove(e.Location))
                {
                    menuPanel.Invalidate();
                }
            }
        }

        private void MenuPanel_MouseClick(object sender, MouseEventArgs e)
        {
            foreach (TopMenu top in topMenus)
            {
                TreeNode node = GetNode(top);
                if (!top.IsLight || node == null)
                {
                    continue;
                }
                if (node.Nodes.Count == 0)
                {
                    OnTreeNodeClick(this, new TreeNodeMouseClickEventArgs(node, e.Button, e.Clicks, e.X, e.Y));
                }
                else
                {
                    // The children slide out beside the hexagon.
                    SlideMenu slideMenu = SlideMenu.Create(menuPanel.PointToScreen(new Point(top.Location.X + top.Width, top.Location.Y)), node.Nodes, true);
                    slideMenu.TreeNodeClick += OnTreeNodeClick;
                    slideMenu.Show(FindForm());
                }
                break;
            }
        }

        private void OnTreeNodeClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (TreeNodeClick != null)
            {
                TreeNodeClick(sender, e);
            }
        }
        #endregion

        #region 公告
        /// <summary>
        /// 加入公告列表
        /// </summary>
        public void AddBulletin(Bulletin.BulletinInfo bulletin)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<Bulletin.BulletinInfo>(AddBulletin), bulletin);
                return;
            }
            Bulletins.Add(bulletin);
            ListViewItem item = new ListViewItem(bulletin.Time.HasValue ? bulletin.Time.Value.ToString("yyyy-MM-dd HH:mm:ss") : "") { Tag = bulletin };
            item.SubItems.Add(bulletin.Title);
            bulletinListView.Items.Insert(0, item);
        }

        /// <summary>
        /// 显示公告内容
        /// </summary>
        public void WriteBulletin(Bulletin.BulletinInfo bulletin)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<Bulletin.BulletinInfo>(WriteBulletin), bulletin);
                return;
            }
            bulletinTextBox.Text = string.Format("{0}  {1}\r\n\r\n{2}", bulletin.Time.HasValue ? bulletin.Time.Value.ToString("yyyy-MM-dd HH:mm:ss") : "", bulletin.Title, bulletin.Content);
        }
        #endregion

        #region 行情
        /// <summary>
        /// 连接行情服务器(QuotationConn)，登录后显示推送的行情
        /// </summary>
        public void InitQuotation()
        {
            if (quotationClient != null)
            {
                quotationClient.Close();
            }
            quotationListView.Items.Clear();
            foreach (QuotationConnectionAddress address in RuntimeValues.QuotationConnectionAddress)
            {
                // The first address is used, as MemberRiskControl does.
                quotationClient = new QuotationClient(IPAddress.Parse(address.IP), address.Port, 1) { UserId = RuntimeValues.UserId };
                quotationClient.QuotationChanged += QuotationClient_QuotationChanged;
                quotationClient.Connect();
                break;
            }
        }

        private void QuotationClient_QuotationChanged(object sender, Trade.Quotation.DataEventArgs<QuotationInfo> e)
        {
            QuotationInfo quote = e.Data;
            if (!IsHandleCreated)
            {
                return;
            }
            string[] texts = { quote.ContractId, quote.New.ToString(), quote.High.ToString(), quote.Low.ToString(), quote.Volume.ToString(), quote.DateTime.ToString() };
            BeginInvoke(new Action(() =>
            {
                ListViewItem item = quotationListView.Items[quote.ContractId];
                if (item == null)
                {
                    item = quotationListView.Items.Add(quote.ContractId, quote.ContractId, -1);
                    for (int i = 1; i < texts.Length; i++)
                    {
                        item.SubItems.Add("");
                    }
                }
                for (int i = 1; i < texts.Length; i++)
                {
                    item.SubItems[i].Text = texts[i];
                }
            }));
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && quotationClient != null)
            {
                quotationClient.Close();
            }
            base.Dispose(disposing);
        }
    }
}
