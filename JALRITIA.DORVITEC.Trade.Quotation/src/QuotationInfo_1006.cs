/*
 * Decodes a quotation notice message into one QuotationInfo per data row. A Response is created
 * with a depth level, and Parse uses it for every row. Parse reads the receive time from the
 * header field "122", maps each row's numbered field keys onto price, volume and contract
 * properties, and turns the optional millisecond field into DateTimeTicks. It then fills the Buy
 * and Sell depth arrays, one entry for each level up to QuotationLevel.
 */
using System;
using JALRITIA.Net;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.Trade.Quotation
{
    /// <summary>
    /// 报价通知
    /// </summary>
    class QuotationInfo_1006
    {
        #region Const

        /// <summary>
        /// Message type code for the notification this class decodes.
        /// </summary>
        public const string MESSAGE_TYPE = "1006";

        #endregion Const

        #region Response

        /// <summary>
        /// Turns a parsed message into an array of QuotationInfo. The depth level given to the
        /// constructor is its only state.
        /// </summary>
        public class Response
        {
            #region Const

            /// <summary>
            /// 行情时间毫秒
            /// </summary>
            private const string DATETIME_MILLISECONDS = "0";

            /// <summary>
            /// 行情序列号
            /// </summary>
            private const string QUOTATION_SEQ = "1";

            /// <summary>
            /// 行情时间 HHmmss
            /// </summary>
            private const string DATETIME = "2";

            /// <summary>
            /// 交易合约代码
            /// </summary>
            private const string CONTRACT_ID = "3";

            /// <summary>
            /// 交易市场代码
            /// </summary>
            private const string MARKET_ID = "4";

            /// <summary>
            /// 开盘
            /// </summary>
            private const string OPEN_PRICE = "5";

            /// <summary>
            /// 最高
            /// </summary>
            private const string HIGH_PRICE = "6";

            /// <summary>
            /// 最低
            /// </summary>
            private const string LOW_PRICE = "7";

            /// <summary>
            /// 最新价
            /// </summary>
            private const string NEW_PRICE = "8";

            /// <summary>
            /// 前收盘价
            /// </summary>
            private const string LAST_CLOSE_PRICE = "9";

            /// <summary>
            /// 均价
            /// </summary>
            private const string AVERAGE_PRICE = "10";

            /// <summary>
            /// 总量
            /// </summary>
            private const string TOTAL_VOLUME = "11";

            /// <summary>
            /// 总额
            /// COM-52825-公共-2019规范版升级-行情订阅-mini-1006
            /// </summary>
            private const string TOTAL_AMOUNT = "12";

            /// <summary>
            /// 持仓量
            /// </summary>
            private const string SUBS_VOLUME = "13";

            /// <summary>
            /// 现在成交量
            /// </summary>
            private const string CUR_VOLUME = "14";

            /// <summary>
            /// 行情动作类型
            /// </summary>
            private const string ACTION_TYPE = "15";

            /// <summary>
            /// 品种行情类型
            /// </summary>
            private const string QUOTATION_TYPE = "16";

            /// <summary>
            /// 跌停板价
            /// </summary>
            private const string DOWN_LIMIT = "17";

            /// <summary>
            /// 涨停板价
            /// </summary>
            private const string UP_LIMIT = "18";

            /// <summary>
            /// 结算价
            /// </summary>
            private const string BALANCE_PRICE = "19";

            /// <summary>
            /// 合约中文名
            /// </summary>
            private const string CONTRACT_NAME = "20";

            /// <summary>
            /// 涨跌基准价
            /// </summary>
            private const string UPDOWN_BASE = "21";

            /// <summary>
            /// 昨日持仓量
            /// </summary>
            private const string LAST_SUBS_VOLUME = "22";

            /// <summary>
            /// 买价(买1,买2,...)
            /// </summary>
            private const string BUY_PRICES = "11{0}";

            /// <summary>
            /// 买量(买1,买2,...)
            /// </summary>
            private const string BUY_QTTS = "12{0}";

            /// <summary>
            /// 卖价(卖1,卖2,...)
            /// </summary>
            private const string SELL_PRICES = "21{0}";

            /// <summary>
            /// 卖量(卖1,卖2,...)
            /// </summary>
            private const string SELL_QTTS = "22{0}";

            /// <summary>
            /// "00000"这种格式
            /// </summary>
            private const int LENGTH = 5;

            #endregion Const

            /// <summary>
            /// Number of buy and sell depth levels read from each row, set once in the constructor.
            /// It sets the length of each row's Buy and Sell arrays. Zero leaves them empty, and a
            /// negative value makes their allocation throw.
            /// </summary>
            public int QuotationLevel { get; private set; } 

            public Response(int level)
            {
                QuotationLevel = level;
            }

            public QuotationInfo[] Parse(Message message)
            {
                // The body is parsed before Count and the row indexer are used below.
                message.ParseBody();

                // If the "122" header value is missing or not a string, the cast yields null and
                // TryParse fails. If it is not numeric, TryParse also fails. In both cases
                // systemTimestamp stays 0.
                string systemTime = message.Header["122"] as string;
                long systemTimestamp;
                long.TryParse(systemTime, out systemTimestamp);

                // One result per row, in row order. A message with no rows returns an empty array.
                QuotationInfo[] array = new QuotationInfo[message.Count];
                for (int r = 0; r < message.Count; r++)
                { 
                    DataRow row = message[r];
                    QuotationInfo info = new QuotationInfo
                    {
                        Sequence = row.GetLong(QUOTATION_SEQ),
                        DateTime = row.GetInt(DATETIME),
                        ContractId = row.GetString(CONTRACT_ID),
                        ExchangeId = row.GetString(MARKET_ID),
                        Open = row.GetLong(OPEN_PRICE),
                        High = row.GetLong(HIGH_PRICE),
                        Low = row.GetLong(LOW_PRICE),
                        New = row.GetLong(NEW_PRICE),
                        LastClose = row.GetLong(LAST_CLOSE_PRICE),
                        Average = row.GetLong(AVERAGE_PRICE),
                        Volume = row.GetLong(TOTAL_VOLUME),
                        Amount = row.GetLong(TOTAL_AMOUNT),
                        Position = row.GetLong(SUBS_VOLUME),
                        Qtt = row.GetLong(CUR_VOLUME),
                        DownLimit = row.GetLong(DOWN_LIMIT),
                        UpLimit = row.GetLong(UP_LIMIT),
                        BalancePrice = row.GetLong(BALANCE_PRICE),
                        ContractName = row.GetString(CONTRACT_NAME),
                        BasePrice = row.GetLong(UPDOWN_BASE),
                        LastPosition = row.GetLong(LAST_SUBS_VOLUME),
                        Buy = new long[QuotationLevel][],
                        Sell = new long[QuotationLevel][],
                    };

                    // Field "0" holds the quote time in milliseconds. DateTimeTicks is only set
                    // when that field is present and numeric; otherwise it keeps its default
                    // value.
                    string timeData = row[DATETIME_MILLISECONDS] as string;
                    long timestamp;
                    if (timeData != null && long.TryParse(timeData, out timestamp))
                    {
                        info.DateTimeTicks = ToolUtils.JavaMillisecondToCShapTicks(timestamp); 
                    }
                    // Every row in the message gets the same header receive time.
                    info.ReceiveMilliseconds = systemTimestamp;
                    // A row counts as a deal whenever its current volume is nonzero.
                    info.IsDeal = (info.Qtt != 0);

                    // Depth level pl is stored at index pl, so index 0 holds level 1.
                    for (int pl = 0; pl < QuotationLevel; pl++)
                    {
                        int index = pl + 1;
                        // The one-based level is zero-padded to five digits and appended to a
                        // two-digit prefix. For example, pl = 0 gives "00001", so the keys are
                        // "1100001" (buy price), "1200001" (buy quantity), "2100001" (sell price)
                        // and "2200001" (sell quantity). With level 3, the last keys end in
                        // "00003".
                        string indexString = (index).ToString().PadLeft(LENGTH, '0');

                        long buyPrice = row.GetLong(string.Format(BUY_PRICES, indexString));
                        long buyQtt = row.GetLong(string.Format(BUY_QTTS, indexString));

                        long sellPrice = row.GetLong(string.Format(SELL_PRICES, indexString));
                        long sellQtt = row.GetLong(string.Format(SELL_QTTS, indexString));

                        // Each depth entry is a two-element array: the price at index 0 and the
                        // quantity at index 1.
                        info.Buy[pl] = new[] { buyPrice, buyQtt };
                        info.Sell[pl] = new[] { sellPrice, sellQtt };
                    }

                    array[r] = info;
                }

                return array;
            }
        }

        #endregion Response
    }
}
