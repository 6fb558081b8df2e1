/*
 * Shows a TreeNodeCollection as a form of hand-drawn items stacked vertically, one per node.
 * Create sets the screen position and nodes, and OnLoad measures each node into a SlideMenuItem
 * before the mouse handlers read them. Hovering an item whose node has children opens a child
 * SlideMenu beside it, linked through ParentSlideMenu and with its TreeNodeClick wired to this
 * menu's handler, so a leaf click passes up to the top menu's subscribers. Closing a menu closes
 * its open child, which closes its own in turn.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using JALRITIA.DORVITEC.Controls;

namespace JALRITIA.DORVITEC.Manage
{
    /// <summary>
    /// 幻灯菜单项
    /// </summary>
    class SlideMenuItem
    {
        /// <summary>
        /// 顶部间隔
        /// </summary>
        public int TopBar{get;internal set;}

        /// <summary>
        /// 结点
        /// </summary>
        public TreeNode Node
        {
            get;
            private set;
        }

        /// <summary>
        /// 幻灯菜单项位置
        /// </summary>
        public Rectangle Rectangle { get; internal set; }
        /// <summary>
        /// 幻灯菜单窗体
        /// </summary>
        public SlideMenu SlideMenu { get; set; }

        /// <summary>
        /// 初始化幻灯菜单项
        /// </summary>
        /// <param name="node">结点</param>
        /// <param name="rect">位置</param>
        public SlideMenuItem(TreeNode node, Rectangle rect, int topBar)
        {
            Node = node;
            Rectangle = rect;
            // topBar is the y of the first item in the owning menu, the same for every item, and
            // is subtracted when a child menu is placed so its first item lines up with this one.
            TopBar = topBar;
        }
    }

    /// <summary>
    /// 幻灯菜单窗体
    /// </summary>
    class SlideMenu : BaseForm
    {
        /// <summary>
        /// Win32 AnimateWindow flag values, cast to AnimateWindowFlags when the constructor sets
        /// the show and close animations.
        /// </summary>
        const int AW_HOR_POSITIVE = 0x00000001;
        const int AW_HOR_NEGATIVE = 0x00000002;
        const int AW_HIDE = 0x00010000;
        const int AW_SLIDE = 0x00040000;

        //幻灯菜单的项
        private SlideMenuItem[] menus;
        /// <summary>
        /// Item drawn highlighted, redrawn plain when another item is hovered.
        /// </summary>
        private SlideMenuItem selectedItem;
        /// <summary>
        /// Item whose child menu is open; a menu keeps at most one, and ClearItem closes it.
        /// </summary>
        private SlideMenuItem childShow;
        /// <summary>
        /// 菜单相对于屏幕的位置
        /// </summary>
        public Point Point { get; set; }
        /// <summary>
        /// 所有结点
        /// </summary>
        public TreeNodeCollection Nodes
        {
            get;
            set;
        }
        /// <summary>
        /// 父级幻灯菜单
        /// </summary>
        public SlideMenu ParentSlideMenu { get; private set; }
        /// <summary>
        /// 结点单击事件
        /// </summary>
        public event TreeNodeMouseClickEventHandler TreeNodeClick;
        /// <summary>
        /// 初始化幻灯菜单窗体
        /// </summary>
        /// <param name="top"></param>
        private SlideMenu(bool top)
        {

            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();

            BackgroundImage = Properties.Resources.Skin_BigMenuBack;
            BackgroundImageLayout = ImageLayout.Stretch;
            TransparencyKey = SystemColors.Control;
            DoubleBuffered = true;

            Resizeable = false;
            ShowInTaskbar = false;
            Font = new Font("Microsoft YaHei", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));

            // A top-level menu slides in from right to left and slides out to the right; a child
            // menu, created with top false, does the reverse.
            if (top)
            {
                WindowAnimateShowType = (AnimateWindowFlags)(AW_SLIDE | AW_HOR_NEGATIVE);
                WindowAnimateCloseType = (AnimateWindowFlags)(AW_SLIDE | AW_HIDE | AW_HOR_POSITIVE);
            }
            else
            {
                WindowAnimateShowType = (AnimateWindowFlags)(AW_SLIDE | AW_HOR_POSITIVE);
                WindowAnimateCloseType = (AnimateWindowFlags)(AW_SLIDE | AW_HIDE | AW_HOR_NEGATIVE);
            }
        }

        /// <summary>
        /// Scales a height by a fixed ratio with Convert.ToInt32 rounding to nearest, e.g. 308
        /// gives 31.7 and returns 32.
        /// </summary>
        private int GetY_Top(int height)
        {
            return Convert.ToInt32(height * 0.10294117647058823);
        }
        /// <summary>
        /// 绘制菜单项,主要显示指定位置的某种图片
        /// </summary>
        /// <param name="item"></param>
        /// <param name="selected"></param>
        private void DrawMenuItem(SlideMenuItem item, bool selected)
        {
            // Takes SelectedImageKey when highlighted, otherwise ImageKey, from the ImageList of
            // the node's TreeView, so every node must belong to a TreeView that has an ImageList.
            Image img = item.Node.TreeView.ImageList.Images[selected ? item.Node.SelectedImageKey : item.Node.ImageKey];

            Graphics g;
            using (g = CreateGraphics())
            {
                // The white ellipse over the item's rectangle covers the earlier drawing before
                // the icon goes at its top-left corner and the text just right of the icon.
                g.FillEllipse(Brushes.White, item.Rectangle);
                BackgroundImage = BackgroundImage;

                g.DrawImage(img, new Point(item.Rectangle.X, item.Rectangle.Y));
                g.DrawString(item.Node.Text, Font, Brushes.Black, new Point(item.Rectangle.X + img.Width, item.Rectangle.Y));
            }
        }

        /// <summary>
        /// 窗体大小重新自调
        /// 菜单项重新绘制到窗体内
        /// </summary>
        /// <param name="e">事件参数</param>
        protected override void OnLoad(EventArgs e)
        {
            // y is kept as every item's TopBar while y1 advances down the stack.
            int x = 10;
            int y = 30;

            ClientSize = new Size(212, 308);

            using (Graphics g = CreateGraphics())
            {
                menus = new SlideMenuItem[Nodes.Count];

                int y1 = y;
                foreach (TreeNode node in Nodes)
                {
                    Image img = node.TreeView.ImageList.Images[node.ImageKey];
                    SizeF size = g.MeasureString(node.Text, Font);

                    // Example: text measuring 40 × 17 and a 16 × 16 icon give a 56 × 17 rectangle
                    // at (10, 30), and the next item starts at y 47.
                    int width = (int)size.Width + img.Width;
                    int height = Math.Max((int)size.Height, img.Height);
                    SlideMenuItem item = new SlideMenuItem(node, new Rectangle(x, y1, width, height), y);
                    // Items are stored by node.Index, so menus[i] belongs to Nodes[i].
                    menus[node.Index] = item;
                    y1 += height;
                }
            }
            // Location is set from Point before base.OnLoad, and items are drawn only after it,
            // once menus is complete.
            Location = Point;
            base.OnLoad(e);

            //绘制到窗体上
            foreach (SlideMenuItem item in menus)
                DrawMenuItem(item, false);
        }
        /// <summary>
        /// 创建幻灯菜单窗体
        /// </summary>
        /// <param name="p">窗体位置</param>
        /// <param name="nodes">菜单的结点</param>
        /// <returns></returns>
        public static SlideMenu Create(Point p, TreeNodeCollection nodes,bool top)
        {
            return new SlideMenu(top){ Point = new Point(p.X,p.Y), Nodes = nodes };
        }
        /// <summary>
        /// 子菜单点击时,结点单击事件触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SlideMenus_TreeNodeClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // For a child menu this event is wired to its parent's handler, so invoking it first
            // runs the parent's handler, which raises the parent's own event; the outermost
            // subscribers thus see the click before any menu in the chain closes.
            if (TreeNodeClick != null)
                TreeNodeClick.Invoke(sender, e);

            // Clearing the close animation on this menu and every ancestor lets the whole chain
            // close without sliding.
            this.WindowAnimateCloseType = 0;
            SlideMenu parent = this;
            while((parent = parent.ParentSlideMenu) != null)
                parent.WindowAnimateCloseType = 0;

            Close();
        }
        /// <summary>
        /// 鼠标点击时触发结点事件
        /// </summary>
        /// <param name="e">事件参数</param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            // Only the first item under the pointer counts, and an item whose node has children
            // ignores clicks, since hovering it opens its child menu instead.
            foreach (SlideMenuItem menu in menus)
            {
                if (menu.Rectangle.Contains(e.Location))
                {
                    if (menu.Node.Nodes.Count != 0) break;//存在子菜单不调用

                    //触发结点事件
                    SlideMenus_TreeNodeClick(this, new TreeNodeMouseClickEventArgs(menu.Node, e.Button, e.Clicks, e.X, e.Y));
                    break;
                }
            }
            base.OnMouseClick(e);
        }
        /// <summary>
        /// 鼠标移动时重绘一次
        /// </summary>
        /// <param name="e">事件参数</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            #region "绘制"
            foreach (SlideMenuItem menu in menus)
            {
                Rectangle rect = menu.Rectangle;
                if (rect.Contains(e.Location))
                {
                    // If this item's child menu is already open, nothing is redrawn or reopened,
                    // so moving within it never creates a second child.
                    if (menu.SlideMenu != null) break;//存在子菜单不调用

                    if (selectedItem != menu)
                    {
                        if (selectedItem != null)
                            DrawMenuItem(selectedItem, false);
                        DrawMenuItem(menu, true);
                    }
                    selectedItem = menu;
                    // The hovered item's own node is used.
                    TreeNode child = menu.Node;
                    if (child.Nodes != null && child.Nodes.Count != 0)
                    {//存在子菜单显示
                        // The child sits 16 pixels inside this menu's right edge with its first
                        // item level with the hovered one: Point (100, 200), Width 212, item Y 47
                        // and TopBar 30 give (296, 217).
                        SlideMenu childMenu = SlideMenu.Create(new Point(Width - 16 + Point.X, menu.Rectangle.Y + Point.Y - menu.TopBar), child.Nodes, false);
                        childMenu.ParentSlideMenu = this;
                        childMenu.TreeNodeClick += new TreeNodeMouseClickEventHandler(SlideMenus_TreeNodeClick);
                        menu.SlideMenu = childMenu;
                        // ClearItem runs after menu.SlideMenu is set but before childShow is
                        // updated, so it closes the previously hovered item's child, not the new
                        // one.
                        ClearItem();
                        childShow = menu;
                        childMenu.Show(this);
                    }
                    else //其他项,不存在子菜单隐藏
                        ClearItem();
                    break;
                }
            }
            #endregion

            base.OnMouseMove(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Any key closes the menu after the base handling runs.
            Close();
        }

        /// <summary>
        /// Closing the child raises its OnFormClosed, which clears its own child, so the whole open
        /// chain below this menu closes; the references are reset so hovering the item can open it
        /// again.
        /// </summary>
        void ClearItem()
        {
            if (childShow != null)
            {
                if (childShow.SlideMenu != null)
                {
                    childShow.SlideMenu.Close();
                    childShow.SlideMenu = null;
                }
                childShow = null;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            ClearItem();
            base.OnFormClosed(e);
        }
    }
}
