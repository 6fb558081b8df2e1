/*
 * A ToolStrip used as a window title bar, holding an icon, a caption label, a hidden system-menu
 * button and minimize, maximize and close buttons, all built in InitializeComponent. The public
 * properties forward to those items. The click handlers act on the Form found with FindForm. Mouse
 * handling adds double-click maximize and, with CanMoveWindow, moving the window by pressing on
 * the bar.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Controls
{
    /// <summary>
    /// 提供窗体工具条的控件。
    /// </summary>
    public class WindowTopBar : ToolStrip
    {
        /// <summary>
        /// 初始化 <see cref="WindowTopBar"/>。
        /// </summary>
        public WindowTopBar()
        {
            InitializeComponent();
            // All three window buttons start visible; MinimizeBox, MaximizeBox and CloseableBox
            // only toggle Visible on the matching item.
            MinimizeBox = MaximizeBox = CloseableBox = true;
        }

        #region EXTRA

        /// <summary>
        /// 当前控件所在的窗体是否可以移动。
        /// </summary>
        [DefaultValue(false)]
        public bool CanMoveWindow { get; set; }

        /// <summary>
        /// 绘制下划线。
        /// </summary>
        [DefaultValue(false)]
        public bool BottomLine { get; set; }

        /// <summary>
        /// 获取系统菜单项集合。
        /// </summary>
        public ToolStripItemCollection SystemMenu
        {
            // Items added here form the drop-down that the icon opens; with none, the menu button
            // stays hidden.
            get { return systemMenu.DropDownItems; }
        }
        #endregion

        #region TEXT

        /// <summary>
        /// 获取或设置系统文字。
        /// </summary>
        public override string Text
        {
            // A null caption is reported as an empty string.
            get { return systemText.Text ?? ""; }
            set { systemText.Text = value; }
        }

        /// <summary>
        /// 系统文字款式。
        /// </summary>
        public Font TextFont
        {
            get { return systemText.Font; }
            set { systemText.Font = value; }
        }
        #endregion

        #region ICON
        /// <summary>
        /// 获取或设置窗体图标。
        /// </summary>
        public Image Image
        {
            get { return icon.BackgroundImage; }
            // The picture is the label's background image, stretched over the label's size, so
            // IconSize, IconWidth and IconHeight scale it; AutoSize is off, so those sizes are
            // kept.
            set { icon.BackgroundImage = value; }
        }

        /// <summary>
        /// 图标大小。
        /// </summary>
        public Size IconSize
        {
            get { return icon.Size; }
            set { icon.Size = value; }
        }

        /// <summary>
        /// 图标大小。
        /// </summary>
        public int IconWidth
        {
            get { return icon.Width; }
            set { icon.Width = value; }
        }

        /// <summary>
        /// 图标大小。
        /// </summary>
        public int IconHeight
        {
            get { return icon.Height; }
            set { icon.Height = value; }
        }

        /// <summary>
        /// 是否显示图标。
        /// </summary>
        public bool IconVisible
        {
            get { return icon.Visible; }
            set { icon.Visible = value; }
        }
        #endregion

        #region BOXS

        /// <summary>
        /// 最大化伸缩键。
        /// </summary>
        [DefaultValue(true)]
        public bool MaximizeBox
        {
            get { return maxBox.Visible; }
            // Besides hiding the button, turning this off also stops double-click maximizing,
            // which checks it.
            set { maxBox.Visible = value; }
        }

        /// <summary>
        /// 最大化伸缩键的图示。
        /// </summary>
        public Image MaximizeBoxImage
        {
            get { return maxBox.Image; }
            set { maxBox.Image = value; }
        }

        /// <summary>
        /// 最小化伸缩键。
        /// </summary>
        [DefaultValue(true)]
        public bool MinimizeBox
        {
            get { return minBox.Visible; }
            set { minBox.Visible = value; }
        }

        /// <summary>
        /// 最小化伸缩键图示。
        /// </summary>
        public Image MinimizeBoxImage
        {
            get { return minBox.Image; }
            set { minBox.Image = value; }
        }


        /// <summary>
        /// 关闭窗体键。
        /// </summary>
        [DefaultValue(true)]
        public bool CloseableBox
        {
            get { return closeBox.Visible; }
            set { closeBox.Visible = value; }
        }

        /// <summary>
        /// 关闭窗体键的图示。
        /// </summary>
        public Image CloseableBoxImage
        {
            get { return closeBox.Image; }
            set { closeBox.Image = value; }
        }


        #endregion

        #region COMPONENTS

        private ToolStripLabel icon;
        private ToolStripLabel systemText;
        private ToolStripButton minBox;
        private ToolStripButton maxBox;
        private ToolStripButton closeBox;
        private ToolStripDropDownButton systemMenu;


        /// <summary>
        /// Right-aligned items are laid out from the right edge in collection order, so the
        /// AddRange order puts close at the far right, then maximize, then minimize; the
        /// system-menu button stays invisible at the left.
        /// </summary>
        private void InitializeComponent()
        {
            icon = new ToolStripLabel();
            systemMenu = new ToolStripDropDownButton();
            systemText = new ToolStripLabel();
            minBox = new ToolStripButton();
            maxBox = new ToolStripButton();
            closeBox = new ToolStripButton();


            // 
            // icon
            // 
            icon.AutoToolTip = false;
            icon.AutoSize = false;
            icon.DisplayStyle = ToolStripItemDisplayStyle.Image;
            icon.BackgroundImageLayout = ImageLayout.Stretch;
            icon.Size = new Size(29, 29);
            icon.Padding = new Padding(0);
            icon.Margin = new Padding(0);
            icon.Click += Icon_Click;
            icon.BackColor = Color.Transparent;
            // 
            // systemMenu
            // 
            systemMenu.AutoToolTip = false;
            systemMenu.DisplayStyle = ToolStripItemDisplayStyle.Image;
            systemMenu.ImageTransparentColor = Color.Magenta;
            systemMenu.Name = "systemMenu";
            systemMenu.ShowDropDownArrow = false;
            systemMenu.Size = new Size(4, 22);
            systemMenu.Visible = false;
            systemMenu.DropDownOpening += SystemMenu_DropDownOpening;
            systemMenu.DropDownOpened += SystemMenu_DropDownOpened;
            systemMenu.Text = "toolStripDropDownButton1";
            // 
            // systemText
            // 
            systemText.DisplayStyle = ToolStripItemDisplayStyle.Text;
            systemText.Font = new Font("Microsoft YaHei UI", 14F);
            systemText.Name = "systemText";
            systemText.Size = new Size(148, 24);
            //
            // minBox
            // 
            minBox.AutoToolTip = false;
            minBox.AutoSize = false;
            minBox.Alignment = ToolStripItemAlignment.Right;
            minBox.DisplayStyle = ToolStripItemDisplayStyle.Image;
            minBox.Image = Properties.Resources.Min;
            minBox.ImageTransparentColor = Color.Magenta;
            minBox.Name = "minBox";
            minBox.Size = new Size(26, 26);
            minBox.Text = "toolStripButton1";
            minBox.Click += MinBox_Click;
            // 
            // maxBox
            // 
            maxBox.AutoToolTip = false;
            maxBox.AutoSize = false;
            maxBox.Alignment = ToolStripItemAlignment.Right;
            maxBox.DisplayStyle = ToolStripItemDisplayStyle.Image;
            maxBox.Image = Properties.Resources.Max;
            maxBox.ImageTransparentColor = Color.Magenta;
            maxBox.Name = "maxBox";
            maxBox.Size = new Size(26, 26);
            maxBox.Text = "toolStripButton1";
            maxBox.Click += MaxBox_Click;
            // 
            // closeBox
            // 
            closeBox.AutoToolTip = false;
            closeBox.AutoSize = false;
            closeBox.Alignment = ToolStripItemAlignment.Right;
            closeBox.DisplayStyle = ToolStripItemDisplayStyle.Image;
            closeBox.Image = Properties.Resources.Close;
            closeBox.ImageTransparentColor = Color.Magenta;
            closeBox.Name = "closeBox";
            closeBox.Size = new Size(26, 26);
            closeBox.Text = "toolStripButton1";
            closeBox.Click += CloseBox_Click;

            Padding = new Padding(0);
            GripStyle = ToolStripGripStyle.Hidden;
            BackColor = Color.Transparent;
            Dock = DockStyle.Top;
            Items.AddRange(new ToolStripItem[] {systemMenu,icon,systemText,closeBox,maxBox,minBox});
            ResumeLayout(false);
        }

        /// <summary>
        /// Opens the system menu from code, the same as clicking the icon.
        /// </summary>
        internal void OpenSystemMenu()
        {
            systemMenu.ShowDropDown();
        }

        /// <summary>
        /// The menu button is shown only while a drop-down with items opens and is hidden again
        /// once it is open, so the bar normally shows no menu button.
        /// </summary>
        private void SystemMenu_DropDownOpened(object sender, EventArgs e)
        {
            systemMenu.Visible = false;
        }

        private void SystemMenu_DropDownOpening(object sender, EventArgs e)
        {
            systemMenu.Visible = systemMenu.HasDropDownItems;
        }

        private void Icon_Click(object sender, EventArgs e)
        {
            systemMenu.ShowDropDown();
        }

        private void CloseBox_Click(object sender, EventArgs e)
        {
            // FindForm's result is used without a check, so this and the other window buttons
            // throw if the bar is not on a Form.
            FindForm().Close();
        }

        private void MaxBox_Click(object sender, EventArgs e)
        {
            var form = FindForm();
            // Toggles between maximized and normal; a minimized form is maximized.
            if (form.WindowState == FormWindowState.Maximized)
            {
                form.WindowState = FormWindowState.Normal;
            }
            else
            {
                form.WindowState = FormWindowState.Maximized;
            }
        }

        private void MinBox_Click(object sender, EventArgs e)
        {
            FindForm().WindowState = FormWindowState.Minimized;
        }

        #endregion

        /// <summary>
        /// 双击最大化。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // Clicks == 2 limits the toggle to the double-click itself, and it runs only while the
            // maximize button is shown.
            if (e.Button == MouseButtons.Left && e.Clicks == 2 && MaximizeBox)
            {
                MaxBox_Click(this, e);
            }
        }

        /// <summary>
        /// 按下左键。
        /// </summary>
        /// <param name="mea"></param>
        protected override void OnMouseDown(MouseEventArgs mea)
        {
            base.OnMouseDown(mea);
            // Only a single left press with CanMoveWindow, away from the icon and every button
            // (the window buttons and those added by AddTopWindowBarItem), passes the form to
            // Win32.FireWindowMove. The second press of a double-click does not.
            var pressedItem = GetItemAt(mea.Location);
            if (CanMoveWindow && mea.Button == MouseButtons.Left && mea.Clicks == 1
                && pressedItem != icon && !(pressedItem is ToolStripButton))
            {
                Win32.FireWindowMove(FindForm());
            }
        }

        /// <summary>
        /// 绘制控件。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            //画-
            if (!BottomLine)
            {
                // Without BottomLine, painting is clipped to leave out the last pixel row and
                // column, so whatever the base ToolStrip paints along the bottom and right edges,
                // such as a renderer's border line, is cut off; with BottomLine it is drawn.
                Rectangle oRect = new Rectangle(0, 0, Width - 1, Height - 1);
                e.Graphics.SetClip(oRect);
            }

            base.OnPaint(e);
        }
    }
}
