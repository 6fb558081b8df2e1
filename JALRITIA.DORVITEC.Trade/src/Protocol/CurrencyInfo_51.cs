/*
 * Turns a currency-list reply into a CurrencyInfo array with one entry per body row. Each field is
 * read from the row by its numeric string key, and the array is returned together with the message
 * type.
 */
using JALRITIA.Net;
using JALRITIA.DORVITEC.Trade.Data;
namespace JALRITIA.DORVITEC.Trade.Protocol
{
	/// <summary>
	/// 货币信息
	/// JALRITIA.DORVITEC_TRADE.PROTOCOL.PLATFORM_FUNCTION_51
	/// </summary>
	internal static class CurrencyInfo_51
	{
		/// <summary>
		/// 获取货币信息请求
		/// </summary>
		public class Response : IPacketParser<CurrencyInfo[]>
		{
			/// <summary>
			/// 货币ID
			/// </summary>
			private const string CUR_ID = "1";
			/// <summary>
			/// 货币名称
			/// </summary>
			private const string CUR_NAME = "2";
			/// <summary>
			/// 货币单位
			/// </summary>
			private const string CUR_UNIT = "3";
			/// <summary>
			/// 货币简写
			/// </summary>
			private const string CUR_AB = "4";
			/// <summary>
			/// 国家
			/// </summary>
			private const string NATION = "5";
			/// <summary>
			/// 国家简写
			/// </summary>
			private const string NATION_AB = "6";
			/// <summary>
			/// 汇率  
			/// </summary>
			private const string EXCHANGE_RATE = "7";
			/// <summary>
			/// 最后一次成功查询汇率
			/// </summary>
			private const string EXCHANGE_RATE_LAST = "8";

			public Dealer Dealer { get; private set; }
			public Response(Dealer dealer)
			{
				this.Dealer = dealer;
			}

			public IPacketResult<CurrencyInfo[]> Parse(JALRITIA.Net.Message message)
			{
				// The body is parsed first, because Count and row indexing below read from it.
				message.ParseBody();
				// The array is sized from the row count, so a reply with no rows yields an empty
				// array rather than null.
				PacketResult<CurrencyInfo[]> infos = new PacketResult<CurrencyInfo[]>(
                    PacketUtils.MessageType(message), 
                    new CurrencyInfo[message.Count]
                    );
				for (int i = 0; i < infos.Result.Length; i++)
				{
					var row = message[i];
					// Both rates are read as double, while every other field is a string.
					infos.Result[i] = new CurrencyInfo(
						curId: row.GetString(CUR_ID),
						curName: row.GetString(CUR_NAME),
						curUnit: row.GetString(CUR_UNIT),
						curAb: row.GetString(CUR_AB),
						nation: row.GetString(NATION),
						nationAb: row.GetString(NATION_AB),
						exchangeRate: row.GetDouble(EXCHANGE_RATE),
						exchangeRateLast: row.GetDouble(EXCHANGE_RATE_LAST)
                    );
				}
				return infos;
			}

			/// <summary>
			/// The non-generic interface member forwards to the typed Parse, so callers holding
			/// only IPacketParser get the same result.
			/// </summary>
			IPacketResult IPacketParser.Parse(Message message)
			{
				return this.Parse(message);
			}
		}
	}
}
