/*
 * A Label that paints its own text with double buffering. The text is always drawn at the top-left
 * corner, so the base label's text drawing and alignment are not used. Setting Text repaints the
 * control at once, but only after its window handle exists.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Trade.Quotation
{
    public class DrawingLabel : Label
    {

        public DrawingLabel()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint |
     ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.HighSpeed ;
            // base.OnPaint is not called, so this single DrawString is the only text output. The
            // background is still painted separately by OnPaintBackground.
            e.Graphics.DrawString(Text, Font, new SolidBrush(ForeColor), new PointF(0,0));
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                // Invalidate needs a window handle. Before one exists, the first paint will show
                // the new text anyway.
                if (this.IsHandleCreated)
                    Invalidate();
            }
        }
    }
}
