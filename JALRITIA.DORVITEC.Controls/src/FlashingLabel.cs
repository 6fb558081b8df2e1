using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using Timer = System.Timers.Timer;

namespace JALRITIA.DORVITEC.Controls
{
    /// <summary>
    /// Label that flashes as <see cref="FlashingTextBox"/> does: a changed value is held and shown
    /// in FlashingColor, and after FlashingTime it is written in FlashEndColor.
    /// </summary>
    public class FlashingLabel : Label
    {
        private Timer timer;
        private double flashingTime = 500;
        private object flashingLocker = new object();
        private string setText;

        /// <summary>
        /// Static, so it switches flashing for every instance at once.
        /// </summary>
        public static bool IsFlashing = false;

        public FlashingLabel()
        {
            FlashingColor = Color.Red;
            FlashEndColor = Color.Black;
            timer = new Timer(flashingTime);
            timer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (flashingLocker)
            {
                timer.Stop();
                this.BeginInvoke(new EventHandler(
                    (s, ea) =>
                    {
                        this.ForeColor = FlashEndColor;
                        base.Text = s as string;
                    }), setText);
                setText = null;
                Flashing = false;
            }
        }

        [DefaultValue(500)]
        [Description("Unit is Millisecond")]
        public double FlashingTime
        {
            get { return flashingTime; }
            set
            {
                flashingTime = value;
                timer.Interval = flashingTime;
            }
        }

        public override string Text
        {
            set
            {
                lock (flashingLocker)
                {
                    // As in FlashingTextBox: a change from non-empty text (or a pending value) to
                    // another value flashes; anything else is written at once.
                    if (IsFlashing &&
                        ((setText == null && !string.IsNullOrEmpty(base.Text) && !base.Text.Equals(value))
                        || (!string.IsNullOrEmpty(setText) && !setText.Equals(value))))
                    {
                        setText = value;
                        if (!Flashing)
                        {
                            Flashing = true;
                            this.ForeColor = FlashingColor;
                            timer.Start();
                        }
                    }
                    else
                    {
                        base.Text = value;
                        if (this.ForeColor != FlashEndColor)
                            this.ForeColor = FlashEndColor;
                    }
                }
            }
            get { return base.Text; }
        }

        /// <summary>
        /// 是否正在闪烁
        /// </summary>
        public bool Flashing { get; private set; }

        [DefaultValue(typeof(Color), "Red")]
        public Color FlashingColor { set; get; }

        [DefaultValue(typeof(Color), "Black")]
        public Color FlashEndColor { set; get; }
    }
}
