namespace JALRITIA.DORVITEC.Trade
{
	/// <summary>
	/// Tracks progress of an incoming block: expected length against bytes received so far.
	/// </summary>
	public class DataParsingParams
	{
        /// <summary>
        /// 应接收到的数据长度
        /// </summary>
        public int DataLength { get; internal set; }

        /// <summary>
        /// 已接收到的数据的长度
        /// </summary>
        public int LengthReceived { get; internal set; }
    }
}
