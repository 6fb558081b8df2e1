/*
 * Maps the sign of a number, or a buy flag, to a display color: positive values and buys give red,
 * negative values and sells give green, and exactly zero gives black.
 */
using System.Drawing;

namespace EvvoVo.Trading.Strategy
{
    public static class ColorUtils
    {
        public static Color ForeColor(double v)
        {
            if (v > 0)
            {
                return Color.Red;
            }
            else if (v < 0)
            {
                return Color.Green;
            }
            else
            {
                return Color.Black;
            }
        }

        public static Color ForeColor(bool buy)
        {
            if (buy)
            {
                return Color.Red;
            }
            else
            {
                return Color.Green;
            }
        }
    }
}
