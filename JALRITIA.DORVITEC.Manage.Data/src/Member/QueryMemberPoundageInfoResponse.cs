/*
 * Parses a paged reply of member fee settings into MemberPoundageInfo objects. Convert returns
 * null for an empty message; otherwise, when the header response code is 0, it walks the rows of
 * group "4" in the first row and copies each into one MemberPoundageInfo. Whatever the response
 * code, it then builds a PageResult from integer fields "2", "3" and "1" of the first row together
 * with the list, which stays null when the code is not 0.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
	/// <summary>
	/// 查询经纪人/市场人员名下会员手续费信息应答包
	/// </summary>
	public class QueryMemberPoundageInfoResponse:MessageConverter
	{
        public static Logger logger = LoggerManager.GetLogger(typeof(QueryMemberPoundageInfoResponse));
        /// <summary>
        /// 经纪人或市场人员名下会员手续费信息
        /// </summary>
        public class MemberPoundageInfo
        {
			/// <summary>
			/// 经纪人メID
			/// </summary>
			public string BrokerID{ get; set; }
			/// <summary>
			/// 经纪人メ名称
			/// </summary>
			public string BrokerName{ get; set; }
			/// <summary>
			/// 会员メID
			/// </summary>
			public string MemberID{ get; set; }
			/// <summary>
			/// 类型
			/// </summary>
			public string Type{ get; set; }
			/// <summary>
			/// 市场メID
			/// </summary>
			public string MarketID{ get; set; }
			/// <summary>
			/// 会员メ或商品メID
			/// </summary>
			public string RefID{ get; set; }
			/// <summary>
			/// 买开仓手续费
			/// </summary>
			public long BuyOpenPoundage{ get; set; }
			/// <summary>
			/// 买开仓手续费比例
			/// </summary>
			public bool BuyOpenPoundageRatio{ get; set; }
			/// <summary>
			/// 卖开仓手续费
			/// </summary>
			public long SellOpenPoundage{ get; set; }
			/// <summary>
			/// 卖开仓手续费比例
			/// </summary>
			public bool SellOpenPoundageRatio{ get; set; }
			/// <summary>
			/// 买平今手续费
			/// </summary>
			public long BuyCloseTodayPoundage{ get; set; }
			/// <summary>
			/// 买平今手续费比例
			/// </summary>
			public bool BuyCloseTodayPoundageRatio{ get; set; }
			/// <summary>
			/// 卖平今手续费
			/// </summary>
			public long SellCloseTodayPoundage{ get; set; }
			/// <summary>
			/// 卖平今手续费比例
			/// </summary>
			public bool SellCloseTodayPoundageRatio{ get; set; }
			/// <summary>
			/// 买平仓手续费
			/// </summary>
			public long BuyClosePoundage{ get; set; }
			/// <summary>
			/// 买平仓手续费比例
			/// </summary>
			public bool BuyClosePoundageRatio{ get; set; }
			/// <summary>
			/// 卖平仓手续费
			/// </summary>
			public long SellClosePoundage{ get; set; }
			/// <summary>
			/// 卖平仓手续费比例
			/// </summary>
			public bool SellClosePoundageRatio{ get; set; }
			/// <summary>
			/// 买交割手续费
			/// </summary>
			public long BuyDelivery{ get; set; }
			/// <summary>
			/// 买交割手续费比例
			/// </summary>
			public bool BuyDeliveryRatio{ get; set; }
			/// <summary>
			/// 卖交割手续费
			/// </summary>
			public long SellDelivery{ get; set; }
			/// <summary>
			/// 卖交割手续费比例
			/// </summary>
			public bool SellDeliveryRatio{ get; set; }
			/// <summary>
			/// 买存储费
			/// </summary>
			public long BuyRate{ get; set; }
			/// <summary>
			/// 买存储费比例
			/// </summary>
			public bool BuyRateRatio{ get; set; }
			/// <summary>
			/// 卖存储费
			/// </summary>
			public long SellRate{ get; set; }
			/// <summary>
			/// 卖存储费比例
			/// </summary>
			public bool SellRateRatio{ get; set; }

		}
        public object Convert(Message message)
        {
            logger.Debug("查询经纪人/市场人员名下会员手续费信息应答包:" + message.ToString());
            // The IsEmpty check comes before any use of message[0], so an empty reply returns null
            // instead of reaching the group and page reads below.
            if (message.IsEmpty) return null;

            PageResult<MemberPoundageInfo> pageResult = null;
            List<MemberPoundageInfo> memberPoundageInfoList = null;
            // 应答FieldMap
            if (message.Header.GetInt(Packet.RESPONSE_CODE) == 0)
            {
                memberPoundageInfoList = new List<MemberPoundageInfo>();
                // Fee rows are nested in group "4" of the first row rather than being top-level
                // rows of the message.
                DataGroup dataGroup = message[0].GetGroup("4");

                foreach(DataRow row in dataGroup)
                {
                    // Keys run in pairs, the amount at an even key and its flag at the next odd
                    // key, from "6"/"7" for buy open to "24"/"25" for sell storage; the broker
                    // name is read from "26", after all the pairs, while "1" to "5" hold the IDs
                    // and type.
                    memberPoundageInfoList.Add(new MemberPoundageInfo()
                    {
                        BrokerID=row.GetString("1"),
                        BrokerName=row.GetString("26"),
                        MemberID = row.GetString("2"),
                        Type = row.GetString("3"),
                        MarketID = row.GetString("4"),
                        RefID = row.GetString("5"),
                        BuyOpenPoundage = row.GetLong("6"),
                        BuyOpenPoundageRatio = row.GetBool("7"),
                        SellOpenPoundage = row.GetLong("8"),
                        SellOpenPoundageRatio = row.GetBool("9"),
                        BuyCloseTodayPoundage = row.GetLong("10"),
                        BuyCloseTodayPoundageRatio = row.GetBool("11"),
                        SellCloseTodayPoundage = row.GetLong("12"),
                        SellCloseTodayPoundageRatio = row.GetBool("13"),
                        BuyClosePoundage = row.GetLong("14"),
                        BuyClosePoundageRatio = row.GetBool("15"),
                        SellClosePoundage = row.GetLong("16"),
                        SellClosePoundageRatio = row.GetBool("17"),
                        BuyDelivery = row.GetLong("18"),
                        BuyDeliveryRatio = row.GetBool("19"),
                        SellDelivery = row.GetLong("20"),
                        SellDeliveryRatio = row.GetBool("21"),
                        BuyRate=row.GetLong("22"),
                        BuyRateRatio=row.GetBool("23"),
                        SellRate=row.GetLong("24"),
                        SellRateRatio=row.GetBool("25")
                    });
                }
            }
            // This runs even when the response code is not 0, so a PageResult carrying a null list
            // means the server returned a nonzero code; its three integers are the first row's
            // fields "2", "3" and "1" in that order.
            pageResult = new PageResult<MemberPoundageInfo>(message[0].GetInt("2"), message[0].GetInt("3"),
                                                           message[0].GetInt("1"), memberPoundageInfoList);
            return pageResult;
        }
    }
}
