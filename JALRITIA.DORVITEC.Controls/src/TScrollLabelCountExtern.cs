/*
 * Wraps a TScrollLabelCount with a small close panel docked on its right, and shows the close
 * panel only while there is text. Scroll settings, clicks and text events pass straight through to
 * the inner control, so handlers attached here get the inner TScrollLabelCount as sender. Clicking
 * the close panel, or the inner control raising ShowStoped, clears the text through Stop and then
 * raises this control's own ShowStoped with the wrapper as sender.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Timers;


namespace JALRITIA.DORVITEC.Controls
{

    public class TScrollLabelCountExtern : UserControl
    {
        #region 变量
        private TScrollLabelCount bulletin;
        private System.Windows.Forms.Panel btnClose;
        #endregion

        #region 构造函数
        public TScrollLabelCountExtern()
        {
            InitializeComponent();
            // The close image comes from the project resources and is centred in the 17 by 17
            // panel.
            btnClose.BackgroundImage = JALRITIA.DORVITEC.Properties.Resources.Cancel;
            btnClose.BackgroundImageLayout = ImageLayout.Center;

            btnClose.Click += (s, e) =>
            {
                //设置显示文本为空
                this.Stop();
                if (null != ShowStoped) ShowStoped(this, e);
            };

            // The inner control has already cleared itself. Clearing again through this control's
            // Text also hides the close panel.
            bulletin.ShowStoped += (s, e) =>
            {
                //设置显示文本为空
                this.Stop();
                if (null != ShowStoped) ShowStoped(this, e);
            };

            // Hidden until a non-empty Text is set.
            btnClose.Visible = false;
        }
        /// <summary>
        /// The close panel takes 17 pixels on the right and the scroller fills the rest, so 335 +
        /// 17 gives the width of 352.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClose = new System.Windows.Forms.Panel();
            this.bulletin = new JALRITIA.DORVITEC.Controls.TScrollLabelCount();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.Location = new System.Drawing.Point(335, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(17, 17);
            this.btnClose.TabIndex = 16;
            // 
            // bulletin
            // 
            this.bulletin.BackColor = System.Drawing.Color.Transparent;
            this.bulletin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bulletin.Interval = 16D;
            this.bulletin.Location = new System.Drawing.Point(0, 0);
            this.bulletin.Name = "bulletin";
            this.bulletin.Size = new System.Drawing.Size(335, 17);
            this.bulletin.TabIndex = 17;

            // 
            // TScrollLabelCountExtern
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(bulletin);
            this.Controls.Add(btnClose);
            this.Name = "TScrollLabelExtern";
            this.Size = new System.Drawing.Size(352, 17);
            this.ResumeLayout(false);
        }
        #endregion

        #region 重写属性

        /// <summary>
        /// 点击事件
        /// </summary>
        [Description("点击事件")]
        public new event EventHandler Click
        {
            // The add and remove accessors only pass the handler on to the inner control, and this
            // class stores no delegate of its own.
            add { this.bulletin.Click += value; }
            remove { this.bulletin.Click -= value; }
        }
        /// <summary>
        /// 双击事件
        /// </summary>
        [Description("双击事件")]
        public new event EventHandler DoubleClick
        {
            add { this.bulletin.DoubleClick += value; }
            remove { this.bulletin.DoubleClick -= value; }
        }
        /// <summary>
        /// 鼠标点击事件
        /// </summary>
        [Description("鼠标点击事件")]
        public new event MouseEventHandler MouseClick
        {
            add { this.bulletin.MouseClick += value; }
            remove { this.bulletin.MouseClick -= value; }
        }
        /// <summary>
        /// 鼠标双击事件
        /// </summary>
        [Description("鼠标双击事件")]
        public new event MouseEventHandler MouseDoubleClick
        {
            add { this.bulletin.MouseDoubleClick += value; }
            remove { this.bulletin.MouseDoubleClick -= value; }
        }
        /// <summary>
        /// 文本变化事件
        /// </summary>
        [Description("文本变化事件")]
        public new event EventHandler TextChanged
        {
            add { this.bulletin.TextChanged += value; }
            remove { this.bulletin.TextChanged -= value; }
        }
        /// <summary>
        /// The only event this class raises itself, after the text has been cleared.
        /// </summary>
        [Description("停止刷新事件")]
        public event EventHandler ShowStoped;

        [DefaultValue(16)]
        public double Interval
        {
            get { return this.bulletin.Interval; }
            set { this.bulletin.Interval = value; }
        }
        /// <summary>
        /// 每次移动的像素数。
        /// <para>大于0，则从右往左移动。</para>
        /// <para>小于0，则从左往右移动。</para>
        /// </summary>
        [DefaultValue(1)]
        [Description("Each move pixels. If grater than 0, that is move from right to left. If less than 0, that is move from left to right.")]
        public int EachPixels { get { return this.bulletin.EachPixels; } set { this.bulletin.EachPixels = value; } }

        /// <summary>
        /// 第二条出现在第一条结尾的间距距离。
        /// <para>小于0，则间距为控件宽度。</para>
        /// </summary>
        [Description("Second appears at the first end of the spacing distance. If less than 0, the spacing is the control width.")]
        [DefaultValue(-1)]
        public int ScrollSpacing
        {
            get { return this.bulletin.ScrollSpacing; }
            set { this.bulletin.ScrollSpacing = value; }
        }

        public override string Text
        {
            get { return this.bulletin.Text; }
            set
            {
                this.bulletin.Text = value;
                // A null or empty value hides the close panel, and any other text shows it.
                if (!string.IsNullOrEmpty(value))
                {
                    this.btnClose.Visible = true;
                }
                else
                {
                    this.btnClose.Visible = false;
                }
            }
        }
        #endregion


        /// <summary>
        /// 设置显示文本为空
        /// </summary>
        public void Stop()
        {
            // Invoke blocks the calling thread until the UI thread has cleared the text.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(Stop));
                return;
            }

            Text = string.Empty;

        }

    }
}
