/*
 * Parses the reply to a member risk warning query into a page of MemberWarningInfo records.
 * Convert first checks the response code in the header. On zero it reads the paging counts and the
 * group of warning rows from the first row; on any other code it logs the code and returns null.
 */
using System.Collections.Generic;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Warning
{
	/// <summary>
	/// Converter for the warning query reply. It returns null for an empty message or a non-zero
	/// response code.
	/// </summary>
	public class MemberWarningQuery : MessageConverter
	{
		#region 接受解析

		public static Logger logger = LoggerManager.GetLogger(typeof(MemberWarningQuery));
        public object Convert(Message message)
		{
			logger.Debug(message.ToString());
			if (message.IsEmpty)
				return null;
			// The response code is read from the header, not the body, and is only consulted after
			// the empty check.
			int errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);
			PageResult<MemberWarningInfo> results = null;
			if (errorCode == 0)
			{
				// Warning rows sit in group "4". A missing group leaves the list null while the
				// page is still built.
				DataGroup group = message[0].GetGroup("4");
				List<MemberWarningInfo> infos = null;
				if (group != null)
				{
					infos = new List<MemberWarningInfo>();
					foreach (DataRow item in group)
					{
						// Each row maps keys "1" to "12" positionally onto the constructor. The
						// order is the member id, three longs, then four long-and-flag pairs
						// starting at keys "5" and "6".
						infos.Add(new MemberWarningInfo(item.GetString("1"),
							item.GetLong("2"), item.GetLong("3"),
							item.GetLong("4"), item.GetLong("5"),item.GetBool("6"),
							item.GetLong("7"), item.GetBool("8"),
							item.GetLong("9"), item.GetBool("10"),
							item.GetLong("11"), item.GetBool("12")));
					}
				}
				// Paging values are keys "2", "3" and "1", in the same order the fund listing
				// uses.
				results = new PageResult<MemberWarningInfo>(message[0].GetInt("2"),
					message[0].GetInt("3"),
					message[0].GetInt("1"), infos);
			}
			else
			{
				// A failure is only logged, so callers see null, the same as for an empty message.
				logger.Error("error:{0}", errorCode);
			}
			return results;
		}

		/// <summary>
		/// 风险预警信息
		/// </summary>
		public class MemberWarningInfo
		{
            /// <summary>
            /// availabelNum and availableNumRatio are stored in AvailableFund and
            /// AvailableFundRatio. The other arguments map to properties with matching names.
            /// </summary>
            public MemberWarningInfo(string id, long maxDelegate, long maxDealNum, long dealFre, long dealTotal,
                bool dealTotalRatio, long delegateTotal, bool delegateTotalRatio, long availabelNum,
                bool availableNumRatio, long totalFund, bool totalFundRatio)
			{
				this.MemberId = id;
				this.MaxDelegate = maxDelegate;
				this.MaxDealNum = maxDealNum;
				this.DealFre = dealFre;
                this.DealTotal = dealTotal;
                this.DealTotalRatio = dealTotalRatio;
				this.DelegateTotal = delegateTotal;
                this.DelegateTotalRatio = delegateTotalRatio;
				this.AvailableFund = availabelNum;
                this.AvailableFundRatio = availableNumRatio;
				this.TotalFund = totalFund;
                this.TotalFundRatio = totalFundRatio;
			}
            /// <summary>
            /// 会员Id
            /// </summary>
            public string MemberId { get; private set; }

            /// <summary>
            /// 最大委托数
            /// </summary>
            public long MaxDelegate { get; private set; }

            /// <summary>
            /// 最大成交数
            /// </summary>
            public long MaxDealNum { get; private set; }

            /// <summary>
            /// 成交频率
            /// </summary>
            public long DealFre { get; private set; }

            /// <summary>
            /// 成交在途
            /// </summary>
            public long DealTotal { get; private set; }

            /// <summary>
            /// 成交在途占比
            /// </summary>
            public bool DealTotalRatio { get; private set; }

            /// <summary>
            /// 委托在途总量
            /// </summary>
            public long DelegateTotal { get; private set; }

            /// <summary>
            /// 委托阈值占比
            /// </summary>
            public bool DelegateTotalRatio { get; private set; }

            /// <summary>
            /// 可用资金
            /// </summary>
            public long AvailableFund { get; private set; }

            /// <summary>
            /// 可用资金百分比阈值
            /// </summary>
            public bool AvailableFundRatio { get; private set; }

            /// <summary>
            /// 总资金
            /// </summary>
            public long TotalFund { get; private set; }

            /// <summary>
            /// 总资金百分比阈值
            /// </summary>
            public bool TotalFundRatio { get; private set; }
		}

		#endregion
	}
}
