/*
 * Picks a display colour by comparing a price with a base price. It gives white when they are
 * equal or the price is zero, red above, and green below.
 */
using System.Drawing;

using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.Trade.Quotation
{
    static class XColors
    {
        public static Color Get(IColors colors, long basePrie, long nowPrice)
        {
            if (nowPrice == basePrie || nowPrice == 0)
            {
                return colors[Colors.White];
            }

            if (nowPrice > basePrie)
            {
                return colors[Colors.Red];
            }

            return colors[Colors.Green];
        }
    }
}
