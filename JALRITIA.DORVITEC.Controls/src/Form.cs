using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Controls
{
    /// <summary>
    /// 本地窗体，声明窗体动画的标志。
    /// </summary>
    public class NativeControls : System.Windows.Forms.Form
    {
        /// <summary>
        /// AnimateWindow 的标志，值同 <see cref="Win32"/> 的 AW_ 常数。
        /// </summary>
        [Flags]
        public enum AnimateWindowFlags
        {
            AW_HOR_POSITIVE = Win32.AW_HOR_POSITIVE,
            AW_HOR_NEGATIVE = Win32.AW_HOR_NEGATIVE,
            AW_VER_POSITIVE = Win32.AW_VER_POSITIVE,
            AW_VER_NEGATIVE = Win32.AW_VER_NEGATIVE,
            AW_CENTER = Win32.AW_CENTER,
            AW_HIDE = Win32.AW_HIDE,
            AW_ACTIVATE = Win32.AW_ACTIVATE,
            AW_SLIDE = Win32.AW_SLIDE,
            AW_BLEND = Win32.AW_BLEND
        }
    }

    /// <summary>
    /// 无边框窗体，顶部为 <see cref="WindowTopBar"/> 窗体工具条。
    /// </summary>
    public class Form : NativeControls
    {
        private WindowTopBar topWindowBar;
        private Dictionary<object, object> sequences = new Dictionary<object, object>();

        /// <summary>
        /// 在 Load 之前发生。
        /// </summary>
        public event EventHandler Loading;

        /// <summary>
        /// 初始化 <see cref="Form"/>。
        /// </summary>
        public Form()
        {
            topWindowBar = new WindowTopBar();
            topWindowBar.CanMoveWindow = true;
            topWindowBar.AutoSize = false;
            topWindowBar.Height = 29;
            FormBorderStyle = FormBorderStyle.None;
            CanSaveAttribute = true;
            Resizeable = true;
            WindowAnimateDelay = 200;
            Controls.Add(topWindowBar);
        }

        #region ATTRIBUTES

        /// <summary>
        /// 是否保存窗体属性。
        /// </summary>
        public bool CanSaveAttribute { get; set; }

        /// <summary>
        /// 无边框时是否可以拖动边缘改变大小。
        /// </summary>
        public bool Resizeable { get; set; }

        /// <summary>
        /// 显示窗体时的动画。
        /// </summary>
        public AnimateWindowFlags WindowAnimateShowType { get; set; }

        /// <summary>
        /// 关闭窗体时的动画。
        /// </summary>
        public AnimateWindowFlags WindowAnimateCloseType { get; set; }

        /// <summary>
        /// 动画时间，单位毫秒。
        /// </summary>
        [DefaultValue(200)]
        public int WindowAnimateDelay { get; set; }

        #endregion

        #region TOP WINDOW BAR

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; topWindowBar.Text = value; }
        }

        public new Icon Icon
        {
            get { return base.Icon; }
            set
            {
                base.Icon = value;
                topWindowBar.Image = value == null ? null : value.ToBitmap();
            }
        }

        public new bool MaximizeBox
        {
            get { return base.MaximizeBox; }
            set { base.MaximizeBox = topWindowBar.MaximizeBox = value; }
        }

        public new bool MinimizeBox
        {
            get { return base.MinimizeBox; }
            set { base.MinimizeBox = topWindowBar.MinimizeBox = value; }
        }

        public bool CloseableBox
        {
            get { return topWindowBar.CloseableBox; }
            set { topWindowBar.CloseableBox = value; }
        }

        public bool IconVisible
        {
            get { return topWindowBar.IconVisible; }
            set { topWindowBar.IconVisible = value; }
        }

        public Size IconSize
        {
            get { return topWindowBar.IconSize; }
            set { topWindowBar.IconSize = value; }
        }

        public int IconWidth
        {
            get { return topWindowBar.IconWidth; }
            set { topWindowBar.IconWidth = value; }
        }

        public int IconHeight
        {
            get { return topWindowBar.IconHeight; }
            set { topWindowBar.IconHeight = value; }
        }

        public Image TopWindowBackgroundImage
        {
            get { return topWindowBar.BackgroundImage; }
            set { topWindowBar.BackgroundImage = value; }
        }

        public ImageLayout TopWindowBackgroundImageLayout
        {
            get { return topWindowBar.BackgroundImageLayout; }
            set { topWindowBar.BackgroundImageLayout = value; }
        }

        public bool TopWindowBarVisible
        {
            get { return topWindowBar.Visible; }
            set { topWindowBar.Visible = value; }
        }

        public int TopWindowBarHeight
        {
            get { return topWindowBar.Height; }
            set { topWindowBar.Height = value; }
        }

        public int TopWindowBarWidth
        {
            get { return topWindowBar.Width; }
            set { topWindowBar.Width = value; }
        }

        public Size TopWindowBarSize
        {
            get { return topWindowBar.Size; }
            set { topWindowBar.Size = value; }
        }

        /// <summary>
        /// 向窗体工具条添加项目。
        /// </summary>
        public void AddTopWindowBarItem(ToolStripItem item)
        {
            topWindowBar.Items.Add(item);
        }

        #endregion

        #region SEQUENCES

        /// <summary>
        /// 值集合。
        /// </summary>
        public void AddSequence(object key, object value)
        {
            lock (sequences) sequences[key] = value;
        }

        /// <summary>
        /// 从集合中移除指定 key，不存在时返回 false。
        /// </summary>
        public bool RemoveSequence(object key)
        {
            bool b;
            lock (sequences) b = sequences.Remove(key);
            return b;
        }

        #endregion

        #region SHOW/CLOSE

        protected override void OnLoad(EventArgs e)
        {
            if (Loading != null) Loading(this, e);
            base.OnLoad(e);
        }

        protected override void SetVisibleCore(bool value)
        {
            // The show animation runs once the handle exists and before the window is shown.
            if (value && !Visible && WindowAnimateShowType != 0 && !DesignMode)
            {
                Animate(WindowAnimateShowType);
            }
            base.SetVisibleCore(value);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (WindowAnimateCloseType != 0 && Visible)
            {
                Animate(WindowAnimateCloseType | AnimateWindowFlags.AW_HIDE);
            }
            base.OnFormClosed(e);
        }

        /// <summary>
        /// 执行窗体动画。user32 AnimateWindow 不存在时（如 Mono）返回 false，窗体直接显示或关闭。
        /// </summary>
        private bool Animate(AnimateWindowFlags flags)
        {
            try
            {
                return Win32.AnimateWindow(Handle, WindowAnimateDelay, (int)flags);
            }
            catch (EntryPointNotFoundException)
            {
                return false;
            }
            catch (DllNotFoundException)
            {
                return false;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Windows closes a borderless window on Alt+F4; Mono leaves that to a window manager.
            if (keyData == (Keys.Alt | Keys.F4))
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region RESIZE

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == Win32.WM_NCHITTEST && Resizeable && WindowState == FormWindowState.Normal)
            {
                // The outer five pixels of the borderless window act as its sizing border.
                Point p = PointToClient(new Point(m.LParam.ToInt32() & 0xFFFF, m.LParam.ToInt32() >> 16));
                const int borderWidth = 5;
                bool left = p.X <= borderWidth, right = p.X >= ClientSize.Width - borderWidth, top = p.Y <= borderWidth, bottom = p.Y >= ClientSize.Height - borderWidth;
                if (top && left) m.Result = (IntPtr)Win32.HTTOPLEFT;
                else if (top && right) m.Result = (IntPtr)Win32.HTTOPRIGHT;
                else if (bottom && left) m.Result = (IntPtr)Win32.HTBOTTOMLEFT;
                else if (bottom && right) m.Result = (IntPtr)Win32.HTBOTTOMRIGHT;
                else if (left) m.Result = (IntPtr)Win32.HTLEFT;
                else if (right) m.Result = (IntPtr)Win32.HTRIGHT;
                else if (top) m.Result = (IntPtr)Win32.HTTOP;
                else if (bottom) m.Result = (IntPtr)Win32.HTBOTTOM;
            }
        }

        #endregion
    }
}
