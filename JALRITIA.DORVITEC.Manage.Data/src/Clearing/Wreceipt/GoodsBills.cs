/*
 * Groups the request builder, response converter and row type for the goods bill query.
 * GoodsBillsRequest.SendMessage builds a type 901 request with an optional member and open-day
 * filter plus paging. GoodsBillsConvert reads the reply's first row into a PageResult of
 * GoodsBillInfo items, carrying the start, limit and total size that row reports. The request and
 * the response use tags 100 and 101 for paging, and small numeric tags for row fields.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;
using System;
using System.Collections.Generic;
using System.Text;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt
{
    /// <summary>
    /// Has no members of its own; it only scopes the nested request, response and row types.
    /// </summary>
    public class GoodsBills
    {
        /// <summary>
        /// 货单信息
        /// </summary>
        public class GoodsBillInfo
        {
            public string MemberId
            {
                get;
                set;
            }

            public string MemberName
            {
                get;
                set;
            }

            public string GoodsId
            {
                get;
                set;
            }

            public string GoodsName
            {
                get;
                set;
            }

            public string CargoID
            {
                get;
                set;
            }

            /// <summary>
            /// Stays null when the response row's quantity string is null or empty, as set by
            /// GoodsBillsConvert.
            /// </summary>
            public double? CargoNum
            {
                get;
                set;
            }
            
        }

        /// <summary>
        /// 查询货单请求
        /// </summary>
        public class GoodsBillsRequest
        {
            #region 请求包信息
            private static Logger logger = LoggerManager.GetLogger(typeof(GoodsBillsRequest));

            public const string MESSAGE_TYPE = "901";
            /// <summary>
            /// 起始索引位置，从0开始。
            /// </summary>
            public const string START = "100";
            /// <summary>
            /// 每次请求获取的记录条数。
            /// </summary>
            public const string LIMIT = "101";

            /// <summary>
            /// 会员代码
            /// </summary>
            public const string MEMBER_ID = "1";
            /// <summary>
            /// 开仓日
            /// </summary>
            public const string OPEN_DAY = "2";
            #endregion

            /// <summary>
            /// Returns the built request; nothing here transmits it, so the caller sends the
            /// returned Message.
            /// </summary>
            public static Message SendMessage(string memberId, string openDay, int start, int limit)
            {
                Message msg = Packet.CreateRequestMessage(GoodsBillsRequest.MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
                DataRow row = msg.NewRow();
                // memberId and openDay are optional and left out when null or empty, while start
                // and limit are always written.
                if (!string.IsNullOrEmpty(memberId))
                 row.SetString(GoodsBillsRequest.MEMBER_ID, memberId);
                // Dashes are stripped, so a yyyy-MM-dd value goes out as yyyyMMdd; a value without
                // dashes passes unchanged.
                if (!string.IsNullOrEmpty(openDay))
                    row.SetString(GoodsBillsRequest.OPEN_DAY, openDay.Replace("-", ""));
                row.SetInt(GoodsBillsRequest.START, start);
                row.SetInt(GoodsBillsRequest.LIMIT, limit);
                logger.Debug("查询货单请求包:" + msg.ToString());
                return msg;
            }
        }

        /// <summary>
        /// 查询货单响应
        /// </summary>
        public class GoodsBillsConvert : MessageConverter
        {
            #region 响应包信息
            private static Logger logger = LoggerManager.GetLogger(typeof(GoodsBillsConvert));

            public const string START = "100";
            public const string LIMIT = "101";
            public const string TOTAL_SIZE = "102";

            /// <summary>
            /// LIST and MEMBER_ID share tag 1 without clashing, because LIST is read from the
            /// top-level row and MEMBER_ID from each row inside that group.
            /// </summary>
            public const string LIST = "1";
            /// <summary>
            /// 会员代码
            /// </summary>
            public const string MEMBER_ID = "1";

            /// <summary>
            /// 会员名称
            /// </summary>
            public const string MEMBER_NAME = "2";

            /// <summary>
            /// 货物代码
            /// </summary>
            public const string GOODS_ID = "3";

            /// <summary>
            /// 货物名称
            /// </summary>
            public const string GOODS_NAME = "4";

            /// <summary>
            /// 货位代码
            /// </summary>
            public const string CARGO_ID = "5";

            /// <summary>
            /// 货物占用数量
            /// </summary>
            public const string CARGO_NUM = "6";
            #endregion

            /// <summary>
            /// Explicit interface implementation, so it can only be called through a
            /// MessageConverter reference. Only the first row of the message is read; its paging
            /// values and its LIST group become the page.
            /// </summary>
            object MessageConverter.Convert(Message message)
            {
                logger.Debug("查询货单响应包:" + message.ToString());
                if (message.Count > 0)
                {
                    List<GoodsBillInfo> list = new List<GoodsBillInfo>();
                    DataRow row = message[0];
                    DataGroup dataGroup = row.GetGroup(LIST);
                    int start = row.GetInt(START);
                    int limit = row.GetInt(LIMIT);
                    int totalSize = row.GetInt(TOTAL_SIZE);

                    foreach (DataRow billRow in dataGroup)
                    {
                        GoodsBillInfo goodBillInfo = new GoodsBillInfo();
                        goodBillInfo.MemberId = billRow.GetString(MEMBER_ID);
                        goodBillInfo.MemberName = billRow.GetString(MEMBER_NAME);
                        goodBillInfo.GoodsId = billRow.GetString(GOODS_ID);
                        goodBillInfo.GoodsName = billRow.GetString(GOODS_NAME);
                        goodBillInfo.CargoID = billRow.GetString(CARGO_ID);
                        // The quantity is parsed only when its string form is non-empty, so an
                        // empty field leaves CargoNum null instead of going to GetDouble.
                        if (!string.IsNullOrEmpty(billRow.GetString(CARGO_NUM)))
                        {
                            goodBillInfo.CargoNum = billRow.GetDouble(CARGO_NUM);
                        }
                        
                        list.Add(goodBillInfo);
                    }

                    // start, limit and totalSize come straight from the reply and are not checked
                    // against list.Count.
                    return new PageResult<GoodsBillInfo>
                    (
                        start,
                        limit,
                        totalSize,
                        list
                    );
                }

                // A message with no rows gives null, not an empty page, so callers must handle
                // both.
                return null;
            }
        }
    }
}
