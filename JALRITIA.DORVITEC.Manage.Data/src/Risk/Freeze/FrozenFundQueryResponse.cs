using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Freeze
{
	/// <summary>
	/// 冻结解冻会员资金请求
	/// </summary>
	public class FrozenFundQueryResponse : MessageConverter
	{
		#region 解析冻结解冻会员资金

		public static Logger logger = LoggerManager.GetLogger(typeof(FrozenFundQueryResponse));
        /// <summary>
        /// 解析会员资金信息
        /// </summary>
        /// <param name="message">解析响应数据包</param>
        /// <returns></returns>
        public object Convert(Message message)
		{
			logger.Debug(message.ToString());
			// An empty reply returns null before any field is read.
			if (message.IsEmpty)
				return null;
			FrozenFundInfo info = null;
			if (message.IsEmpty)
				return null;
			// Only the first row is read: member id from field "1" and frozen amount from field
			// "2". Any later rows are ignored.
			info = new FrozenFundInfo(message[0].GetString("1"),
				message[0].GetLong("2"));
			return info;
		}

		/// <summary>
		/// 会员资金信息
		/// </summary>
		public class FrozenFundInfo
		{
			/// <summary>
			/// 实例化会员资金信息
			/// </summary>
			/// <param name="id">会员Id</param>
			public FrozenFundInfo(string id, long fund)
			{
				this.MemberId = id;
				this.FrozenFund = fund;
			}
			/// <summary>
			/// 会员Id
			/// </summary>
			public string MemberId { get; private set; }
			/// <summary>
			/// 冻结资金
			/// </summary>
			public long FrozenFund { get; private set; }
		}
		#endregion
	}
}
