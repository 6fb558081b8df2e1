/*
 * Defines the option sets used by the strategy code. OrderTypes chooses how OrderUtils divides a
 * quantity into close and open orders.
 */
namespace EvvoVo.Trading.Strategy
{
    public enum CloseTypes
    {
        BUY_CLOSE_ONLY = 0,
        BUY_AUTO = 1,
        SELL_CLOSE_ONLY = 2,
        SELL_AUTO = 3,
        ALL_CLOSE_ONLY = 4,
        ALL_AUTO = 5,
    }

    public enum CompareUnit
    {
        GREATER_EQUAL = 1,
        LESS_EQUAL = 3,
    }

    public enum DoingType
    {
        SendFund = 0,
        SendPosition = 1,
    }

    internal enum OrderTypes
    {
        OpenOnly = 0,
        CloseOnly = 1,
        Auto = 2,
        /// <summary>
        /// PassiveClose and Passive are aliases that share the values of CloseOnly and Auto, so any
        /// code that compares against those values treats them the same way.
        /// </summary>
        PassiveClose = CloseOnly,
        Passive = Auto,
    }

    public enum ServerTimeStates
    {
        START = 0,
        STOP = 1,
    }

    public enum Valids
    {
        BUY_VALID = 0,
        BUY_INVALID = 1,
        SELL_VALID = 2,
        SELL_INVALID = 3,
        ALL_VALID = 4,
        ALL_INVALID = 5,
    }
}
