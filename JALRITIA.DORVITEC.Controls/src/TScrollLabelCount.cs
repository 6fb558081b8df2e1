/*
 * Scrolls one line of text across a panel using two copies of the text that follow each other, so
 * the text comes back in before the previous pass has fully left. A System.Timers.Timer ticks on a
 * pool thread, and each tick is sent to the UI thread, moves both labels by EachPixels and, once
 * the leading label is out of view, swaps the pair and repositions it through InitLocation.
 * Setting Text goes through SetText, which resets the pass counter and restarts the timer, and the
 * timer stops after RunCount passes. Clicks and text changes from the panel and from both labels
 * are raised again with the panel as sender.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Timers;


namespace JALRITIA.DORVITEC.Controls
{
    public class TScrollLabelCount : Panel
    {
        #region 静态属性

        /// <summary>
        /// Runs once for the type, so RunCount starts at 3 until some code assigns it.
        /// </summary>
        static TScrollLabelCount()
        {
            RunCount = 3;
        }

        /// <summary>
        /// Static, so the value is shared by every instance, including ones already scrolling,
        /// because Timer_Elapsed reads it at each swap.
        /// </summary>
        public static int RunCount { get; set; }
        #endregion

        #region 事件
        /// <summary>
        /// 点击事件
        /// </summary>
        [Description("点击事件")]
        public new event EventHandler Click;
        /// <summary>
        /// 双击事件
        /// </summary>
        [Description("双击事件")]
        public new event EventHandler DoubleClick;
        /// <summary>
        /// 鼠标点击事件
        /// </summary>
        [Description("鼠标点击事件")]
        public new event MouseEventHandler MouseClick;
        /// <summary>
        /// 鼠标双击事件
        /// </summary>
        [Description("鼠标双击事件")]
        public new event MouseEventHandler MouseDoubleClick;
        /// <summary>
        /// 文本变化事件
        /// </summary>
        [Description("文本变化事件")]
        public new event EventHandler TextChanged;
        /// <summary>
        /// 停止刷新事件
        /// </summary>
        [Description("停止刷新事件")]
        public event EventHandler ShowStoped;
        #endregion

        #region 字段
        /// <summary>
        /// label1 is always the leading copy and the one Text reads. Timer_Elapsed swaps the two
        /// references, so the fields trade controls after every pass.
        /// </summary>
        private Label label1;
        private Label label2;
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, which is why the tick and
        /// positioning code check InvokeRequired.
        /// </summary>
        private System.Timers.Timer timer;

        /// <summary>
        /// A negative value makes the gap between the two copies equal to the panel width (see
        /// InitLocation).
        /// </summary>
        private int scrollSpacing = -1;
        /// <summary>
        /// Counts the passes since the last SetText and is compared with the static RunCount.
        /// </summary>
        private int runCount;
        #endregion

        #region 构造函数
        public TScrollLabelCount()
        {
            // Double buffering cuts flicker, since the labels move on every tick.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
            EachPixels = 1;

            label1 = new Label();
            label2 = new Label();
            // A 16 ms interval gives about 62 moves a second. AutoReset keeps it firing until Stop
            // is called.
            timer = new System.Timers.Timer(16) { AutoReset = true };

            this.SuspendLayout();
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new Point(0, 0);
            label1.BorderStyle = BorderStyle.None;
            label1.Margin = new Padding(0, 0, 0, 0);

            // Each forwarder passes the panel as sender, so subscribers never see the inner
            // labels.
            label1.Click += (s, e) => { if (null != Click) Click(this, e); };
            label1.DoubleClick += (s, e) => { if (null != DoubleClick) DoubleClick(this, e); };
            label1.MouseClick += (s, e) => { if (null != MouseClick) MouseClick(this, e); };
            label1.MouseDoubleClick += (s, e) => { if (null != MouseDoubleClick) MouseDoubleClick(this, e); };
            // TextChanged is forwarded from both labels, so one SetText can raise it once for each
            // label.
            label1.TextChanged += (s, e) => { if (null != TextChanged) TextChanged(this, e); };

            //
            // label2
            //
            label2.AutoSize = true;
            label2.Location = new Point(250, 0);
            // Stays hidden until SetText has positioned it.
            label2.Visible = false;
            label2.BorderStyle = BorderStyle.None;
            label2.Margin = new Padding(0, 0, 0, 0);

            label2.Click += (s, e) => { if (null != Click) Click(this, e); };
            label2.DoubleClick += (s, e) => { if (null != DoubleClick) DoubleClick(this, e); };
            label2.MouseClick += (s, e) => { if (null != MouseClick) MouseClick(this, e); };
            label2.MouseDoubleClick += (s, e) => { if (null != MouseDoubleClick) MouseDoubleClick(this, e); };
            label2.TextChanged += (s, e) => { if (null != TextChanged) TextChanged(this, e); };

            //
            // TScrollLabelCount
            //
            this.Controls.Add(label1);
            this.Controls.Add(label2);
            this.ClientSize = new Size(200, 12);
            this.BackColor = Color.Transparent;
            this.ResumeLayout(false);

            //注册事件
            timer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);

            // Only the panel's own click events are hooked here, since Text is overridden to read
            // label1.
            base.Click += (s, e) => { if (null != Click) Click(this, e); };
            base.DoubleClick += (s, e) => { if (null != DoubleClick) DoubleClick(this, e); };
            base.MouseClick += (s, e) => { if (null != MouseClick) MouseClick(this, e); };
            base.MouseDoubleClick += (s, e) => { if (null != MouseDoubleClick) MouseDoubleClick(this, e); };

            // Either label's ShowStoped ends the display for the whole panel.
            label1.ShowStoped += new EventHandler(OnShowStoped);
            label2.ShowStoped += new EventHandler(OnShowStoped);
        }
        #endregion

        #region 方法
        protected override void Dispose(bool disposing)
        {
            // The timer is disposed only on explicit disposal, not from the finalizer path.
            if (disposing && null != timer) timer.Dispose();
            base.Dispose(disposing);
        }
        void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the tick on the UI thread without blocking the timer thread.
                this.BeginInvoke(new ElapsedEventHandler(Timer_Elapsed), sender, e);
                return;
            }

            // Both labels move by the same amount, so the gap between them stays fixed.
            label1.Left -= EachPixels;
            label2.Left -= EachPixels;

            // With a panel 200 wide, a label 80 wide and EachPixels 1, label1 starts at 200 and
            // the test passes after 280 ticks at Left -80. With EachPixels -1 it starts at -80 and
            // passes at Left 200.
            if ((EachPixels > 0 && label1.Left + label1.ClientSize.Width <= 0)
                || (EachPixels <= 0 && label1.Left - this.ClientSize.Width >= 0))
            {
                runCount++;

                Label label = label1;
                label1 = label2;
                label2 = label;

                // In that example label2 stands at 200 when label1 leaves, so after the swap
                // InitLocation puts the new leading label back where it already is and the scroll
                // has no jump.
                InitLocation();
                // With RunCount 3 the timer stops on the third swap. The copy is hidden and label1
                // stays at its start position outside the view.
                if (runCount >= RunCount)
                {
                    label2.Visible = false;
                    if (timer.Enabled)
                    {
                        timer.Stop();
                    }
                }
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Resizing while long text scrolls only repositions the labels. In any other case Text
            // is assigned again so that SetText runs and restarts the passes from zero.
            if (label1.Width > ClientSize.Width && timer.Enabled)
            {
                InitLocation();
                return;
            }
            Text = Text;
        }
        #endregion

        #region 属性

        [DefaultValue(16)]
        public double Interval
        {
            get { return timer.Interval; }
            set { timer.Interval = value; }
        }

        /// <summary>
        /// 每次移动的像素数。
        /// <para>大于0，则从右往左移动。</para>
        /// <para>小于0，则从左往右移动。</para>
        /// </summary>
        [DefaultValue(1)]
        [Description("Each move pixels. If grater than 0, that is move from right to left. If less than 0, that is move from left to right.")]
        public int EachPixels { get; set; }

        /// <summary>
        /// 第二条出现在第一条结尾的间距距离。
        /// <para>小于0，则间距为控件宽度。</para>
        /// </summary>
        [DefaultValue(-1)]
        [Description("Second appears at the first end of the spacing distance. If less than 0, the spacing is the control width.")]
        public int ScrollSpacing
        {
            get { return scrollSpacing; }
            set
            {
                // Repositions only when the value really changes.
                if (value != scrollSpacing)
                {
                    scrollSpacing = value;
                    InitLocation();
                }
            }
        }

        private void InitLocation()
        {
            if (label2.InvokeRequired)
            {
                label2.BeginInvoke(new MethodInvoker(InitLocation));
                return;
            }


            if (EachPixels > 0)
            {
                // Example: panel 200, label 80, spacing -1, so label1 is at 200 and label2 at 200
                // + 80 + 200 = 480, just entering from the right.
                label1.Left = ClientSize.Width;
                label2.Left = label1.Left
                            + label1.ClientSize.Width
                            + (scrollSpacing < 0 ? ClientSize.Width : scrollSpacing);
            }
            else
            {
                // Mirror image for left-to-right: label1 at -80 and label2 at -80 - 80 - 200 =
                // -360. EachPixels 0 also lands here, and then the labels never move.
                label1.Left = -label1.ClientSize.Width;
                label2.Left = label1.Left
                            - label1.ClientSize.Width
                            - (scrollSpacing < 0 ? ClientSize.Width : scrollSpacing);
            }
        }

        private void SetText(string text)
        {
            if (label1.InvokeRequired)
            {
                // The call is queued and not waited for, so reading Text right after, from another
                // thread, can return the old value.
                label1.BeginInvoke(new Action<string>(SetText), text);
                return;
            }

            label1.Text = text;
            if (!label1.Visible)
            {
                label1.Visible = true;
            }

            // A label with a width restarts scrolling from zero, with the copy given the same text
            // so both have the same size.
            if (label1.ClientSize.Width > 0)
            {
                timer.Stop();
                runCount = 0;
                label2.Text = text;
                InitLocation();
                label2.Visible = true;  //显示第二个
                timer.Start();
            }
            else if (timer.Enabled)
            {
                // A zero width while the timer runs: label1 is parked at the left edge, the copy
                // is hidden and both labels are stopped.
                timer.Stop();
                label1.Left = 0;
                label2.Visible = false;
                label1.Stop();
                label2.Stop();
            }
        }

        [Browsable(true)]
        public override string Text
        {
            get { return label1.Text; }
            set { SetText(value); }
        }

        public void Stop()
        {
            // Clears through SetText and then stops both inner labels.
            Text = string.Empty;
            label1.Stop();
            label2.Stop();
        }

        void OnShowStoped(object sender, EventArgs e)
        {
            this.Stop();
            if (null != ShowStoped) ShowStoped(this, e);
        }
        #endregion
        /// <summary>
        /// This nested Label hides System.Windows.Forms.Label inside the class, so label1 and
        /// label2 are FlashLabel instances, which supply Stop, ShowStoped and ShowTime.
        /// </summary>
        class Label : FlashLabel
        {
            public Label()
            {
                ShowTime = 300 * 1000;
            }
        }
    }
}
