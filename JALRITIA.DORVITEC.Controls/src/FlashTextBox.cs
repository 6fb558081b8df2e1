/*
 * A TextBox that wipes its text a set time after it was last given non-empty text. The
 * FlashEnabled setter owns the System.Timers.Timer, creating or disposing it, and setting Text
 * restarts it. Its Elapsed handler runs off the UI thread, so it posts the clearing back to the
 * control with BeginInvoke and writes base.Text, which skips the override's restart logic.
 * ShowTime and FlashEnabled take timerLocker while they touch the timer.
 */
using System;
using System.ComponentModel;
using System.Timers;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Controls
{
    /// <summary>
    /// 文字输出一段时间后自动清除的文本框。
    /// </summary>
    public class FlashTextBox : TextBox
    {
        //时效控制器
        private System.Timers.Timer timer;

        //刷新状态
        private bool flashEnabled;

        //计时器的线程锁
        private object timerLocker = new object();

        //显示时长
        private int showTime = 10000;

        /// <summary>
        /// 初始化 <see cref="FlashTextBox"/> 对象。
        /// </summary>
        public FlashTextBox()
        {
            // Creates the timer with the 10000 ms default interval; it is not started until Text
            // is set.
            FlashEnabled = true;
        }

        /// <summary>
        /// 释放资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            //用户调用 dispose 进行释放 ( 该方式可以同时释放托管和非托管资源 )
            if (disposing && (timer != null))
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }

        #region PROPERTIES
        /// <summary>
        /// 获取或设置文字刷新时间（单位：毫秒）。
        /// </summary>
        [Description("Text show times. Unit ms."), DefaultValue(10000)]
        public int ShowTime
        {
            get { return showTime; }
            set
            {
                lock (timerLocker)
                {
                    showTime = value;
                    if (timer != null)
                    {
                        // The interval of the existing timer is changed in place; with
                        // FlashEnabled off there is no timer, and the value is used the next time
                        // one is created.
                        timer.Interval = value;
                    }
                }
            }
        }

        /// <summary>
        /// 是否在刷新间隔时间后自动清除文字。
        /// </summary>
        [DefaultValue(true)]
        public bool FlashEnabled
        {
            get { return flashEnabled; }
            set
            {
                flashEnabled = value;
                lock (timerLocker)
                {
                    //如果计时器是开启的，停止并释放
                    if (timer != null)
                    {
                        // Any old timer is dropped first, so turning FlashEnabled off leaves timer
                        // null, and turning it on again starts from a new, stopped timer.
                        timer.Dispose();
                        timer = null;
                    }
                    //如果刷新状态启用，开启计时器，并转存文字
                    if (flashEnabled)
                    {
                        timer = new System.Timers.Timer(ShowTime);
                        timer.Elapsed += Timer_Elapsed;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 清除文字。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            //清除文字是跨线程的，需要执行匿名方法
            //设置主线程
            BeginInvoke(new EventHandler((s, ea) => { base.Text = string.Empty; }));
        }

        /// <summary>
        /// 获取或设置文字。
        /// </summary>
        public override string Text
        {
            get
            {
                //不跨线程内存同步
                return base.Text;
            }
            set
            {
                //快速设置文字
                base.Text = value;
                //根据时效状态设置计时器
                if (FlashEnabled && !string.IsNullOrEmpty(value))
                {
                    // Stop then Start restarts the countdown, so each new non-empty text gets the
                    // full ShowTime; empty text neither starts nor stops it.
                    timer.Stop(); //重设计时器时间间隔
                    timer.Start(); //重设计时器时间间隔
                }
            }
        }
    }
}
