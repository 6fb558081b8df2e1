using System;

namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// 交易计算。Prices and money are stored with two implied decimals; a ratio rate is in
    /// hundredths of a percent (25 = 0.25%), as FeeRate prints it, and a fixed rate is an amount
    /// per lot in storage units.
    /// </summary>
    public static class TradingUtils
    {
        /// <summary>
        /// 保证金: price x qtt x rate for a ratio, qtt x rate for a fixed amount, then converted with
        /// the exchange rate and rounded.
        /// </summary>
        public static long Deposit(long price, long qtt, long rate, bool ratio, double exchangeRate)
        {
            double d = ratio ? price * (double)qtt * rate / 10000 : (double)qtt * rate;
            return Convert.ToInt64(d * exchangeRate);
        }

        /// <summary>
        /// 保证金, counted on the open price or on the position price as the deposit type says.
        /// </summary>
        public static long Deposit(long openPrice, long positionPrice, long qtt, long rate, bool ratio, DepositCountType type, double exchangeRate)
        {
            return Deposit(type == DepositCountType.OpenPrice ? openPrice : positionPrice, qtt, rate, ratio, exchangeRate);
        }

        /// <summary>
        /// 持仓价相对开仓价的盈亏: (positionPrice - openPrice) x qtt, negated for the sell side. A
        /// bulk-priced contract counts EachUnit units per lot at PriceToEach units per price.
        /// </summary>
        public static long Balance(long openPrice, long positionPrice, long qtt, bool buyDirection, ContractPriceType type, double eachUnit, double priceToEach)
        {
            double b = (positionPrice - openPrice) * (double)qtt * (buyDirection ? 1 : -1);
            if (type == ContractPriceType.ByVolume && priceToEach != 0)
            {
                b = b * eachUnit / priceToEach;
            }
            return Convert.ToInt64(b);
        }

        /// <summary>
        /// Rounds down to a multiple of step; a step of 0 or less leaves the value.
        /// </summary>
        public static long RoundBy(long value, long step)
        {
            return step > 0 ? value / step * step : value;
        }

        /// <summary>
        /// Puts a price on the grid initPrice + n x minDiffPrice, rounding to the nearest step.
        /// </summary>
        public static long RoundBy(long price, long initPrice, long minDiffPrice)
        {
            if (minDiffPrice <= 0)
                return price;
            return initPrice + (long)Math.Round((price - initPrice) / (double)minDiffPrice, MidpointRounding.AwayFromZero) * minDiffPrice;
        }

        /// <summary>
        /// 熔断涨跌停价: basePrice +/- fuse percent, kept on the price grid (up rounded down, down
        /// rounded up, so both stay inside the band).
        /// </summary>
        public static void CountFuseUpDown(long basePrice, int fuse, long minDiffPrice, out long up, out long down)
        {
            long range = basePrice * fuse / 100;
            up = basePrice + range;
            down = basePrice - range;
            if (minDiffPrice > 0)
            {
                up = up / minDiffPrice * minDiffPrice;
                down = (down + minDiffPrice - 1) / minDiffPrice * minDiffPrice;
            }
            if (down < 0) down = 0;
        }
    }
}
