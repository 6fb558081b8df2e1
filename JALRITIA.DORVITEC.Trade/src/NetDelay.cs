using System;

namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// One measured round trip, in .NET ticks, as Datas.DelayCount splits it.
    /// </summary>
    public class NetDelay
    {
        public DateTime Time { get; private set; }
        public long GatewayHold { get; private set; }
        public long Up { get; private set; }
        public long Down { get; private set; }
        public long Delay { get; private set; }
        public long RoundTrip { get; private set; }

        public NetDelay(DateTime time, long gatewayHold, long up, long down, long delay, long roundTrip)
        {
            Time = time;
            GatewayHold = gatewayHold;
            Up = up;
            Down = down;
            Delay = delay;
            RoundTrip = roundTrip;
        }
    }
}
