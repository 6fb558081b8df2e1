using JALRITIA.DORVITEC.Trade;
using JALRITIA.DORVITEC.Trade.Data;

namespace EvvoVo.Trading.Strategy.Spread
{
    /// <summary>
    /// StartButtonClicked and StartRateButtonClicked have identical signatures, so one method can
    /// subscribe to both.
    /// </summary>
    public delegate void StartButtonClicked(bool started);
    /// <summary>
    /// SpreadRateChanged below repeats the SpreadChanged parameters after two leading ratio
    /// quantities, so edits to one list usually belong in both.
    /// </summary>
    public delegate void StartRateButtonClicked(bool started);

    /// <summary>
    /// 报价改变
    /// </summary>
    /// <param name="buySpread">价差</param>
    /// <param name="buyQtt">买量</param>
    /// <param name="buyHandicapChanged">买量盘面变化</param>
    /// <param name="sellSpread">价差</param>
    /// <param name="sellQtt">卖量</param>
    /// <param name="sellHandicapChanged">卖量盘面变化</param>
    /// <param name="passiveBuyPrice">被买价</param>
    /// <param name="passiveSellPrice">被卖价</param>
    public delegate void SpreadChanged(long buySpread, long buyQtt, bool buyHandicapChanged,
        long sellSpread, long sellQtt, bool sellHandicapChanged,
        long activeBuy1Price,long activeBuy2Price,long activeSell1Price,long activeSell2Price,
        long passiveBuyPrice, long passiveSellPrice,
        long passiveBuy21Price,long passiveBuy21MinQtt,
        long passiveSell21Price,long passiveSell21MinQtt);

    /// <summary>
    /// 报价改变
    /// </summary>
    /// <param name="activeRateQty">主比例数量</param>
    /// <param name="passiveRateQty">被比例数量</param>
    /// <param name="buySpread">价差</param>
    /// <param name="buyQtt">买量</param>
    /// <param name="buyHandicapChanged">买量盘面变化</param>
    /// <param name="sellSpread">价差</param>
    /// <param name="sellQtt">卖量</param>
    /// <param name="sellHandicapChanged">卖量盘面变化</param>
    /// <param name="passiveBuyPrice">被买价</param>
    /// <param name="passiveSellPrice">被卖价</param>
    public delegate void SpreadRateChanged(long activeRateQty, long passiveRateQty,long buySpread, long buyQtt, bool buyHandicapChanged,
        long sellSpread, long sellQtt, bool sellHandicapChanged,
        long activeBuy1Price, long activeBuy2Price, long activeSell1Price, long activeSell2Price,
        long passiveBuyPrice, long passiveSellPrice,
        long passiveBuy21Price, long passiveBuy21MinQtt,
        long passiveSell21Price, long passiveSell21MinQtt);
}
