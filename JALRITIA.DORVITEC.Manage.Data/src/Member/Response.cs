/*
 * Converts the replies to the four fee-rate requests in RatesRequest. The add, edit and delete
 * converters share one pattern. A response code of 0 in the header gives null. Any other code
 * gives a list with one ResultDetail per returned row, carrying that row's error code from key
 * "10". The query converter ignores the response code: it reads the first row's paging counts and
 * its record group, and maps each record with the same keys the requests write. Every Convert
 * returns object, so callers cast to the nested result types.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    /// <summary>
    /// 增加费率应答
    /// </summary>
    public class AddRatesResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(AddRatesResponse));

        /// <summary>
        /// 增加费率应答包设置的返回数据
        /// </summary>
        public class ResultDetail
        {
            public long Id { get; private set; }
            public string Name { get; private set; }
            public long ItemId { get; private set; }
            public int ErrorCode { get; private set; }

            /// <summary>
            /// Filled from one reply row: id, name and item code from keys "1" to "3", and the
            /// error code from key "10".
            /// </summary>
            public ResultDetail(long id, string name, long itemId, int errorCode)
            {
                this.Id = id;
                this.Name = name;
                this.ItemId = itemId;
                this.ErrorCode = errorCode;
            }
        }

        /// <summary>
        /// 设置增加费率应答数据
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug("增加费率应答包:" + message.ToString());
            List<ResultDetail> rateArr = null;
            // A zero code returns null, not an empty list. A non-zero code with no rows returns an
            // empty list, so callers can tell the two cases apart.
            int result = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (result != 0)
            {
                rateArr = new List<ResultDetail>();
                foreach (DataRow row in message)
                {
                    rateArr.Add(new ResultDetail(
                            row.GetLong("1"), row.GetString("2"),
                            row.GetLong("3"), row.GetInt("10")));
                }
            }
            return rateArr;
        }
    }

    #region EditRates response
    /// <summary>
    /// 修改费率应答
    /// </summary>
    public class EditRatesResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(EditRatesResponse));

        /// <summary>
        /// 修改费率应答包设置的返回数据
        /// </summary>
        public class ResultDetail
        {
            public long Id { get; private set; }
            public int ErrorCode { get; private set; }

            public ResultDetail(long id, int errorCode)
            {
                this.Id = id;
                this.ErrorCode = errorCode;
            }
        }

        /// <summary>
        /// 设置修改费率应答数据
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug("修改费率应答包:" + message.ToString());
            List<ResultDetail> rateArr = null;
            int result = message.Header.GetInt(Packet.RESPONSE_CODE);
            // Same rule as AddRatesResponse: null for code 0, otherwise one id and error code per
            // row, read from keys "1" and "10".
            if (result != 0)
            {
                rateArr = new List<ResultDetail>();
                foreach (DataRow row in message)
                {
                    rateArr.Add(new ResultDetail(row.GetLong("1"), row.GetInt("10")));
                }
            }
            return rateArr;
        }
    }

    #endregion


    #region DeleteRates response
    /// <summary>
    /// 删除费率应答包设置的返回数据
    /// </summary>
    public class DeleteRatesResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(DeleteRatesResponse));

        public class ResultDetail
        {
            public long Id { get; private set; }
            public int ErrorCode { get; private set; }

            public ResultDetail(long id, int errorCode)
            {
                this.Id = id;
                this.ErrorCode = errorCode;
            }
        }
        
        /// <summary>
        /// 设置删除费率应答数据
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug("删除费率应答包:" + message.ToString());
            List<ResultDetail> rateArr = null;
            int result = message.Header.GetInt(Packet.RESPONSE_CODE);
            // Mirrors the delete request, which sent one row per id: each reply row yields that id
            // and its error code, and code 0 yields null.
            if (result != 0)
            {
                rateArr = new List<ResultDetail>();
                foreach (DataRow row in message)
                {
                    rateArr.Add(new ResultDetail(row.GetLong("1"), row.GetInt("10")));
                }
            }
            return rateArr;
        }
    }
    #endregion


    /// <summary>
    /// 查询费率应答
    /// </summary>
    public class QueryRatesResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(QueryRatesResponse));

        /// <summary>
        /// Page wrapper for a query reply, holding the total count, current position and page size
        /// from the first row, plus its records.
        /// </summary>
        public class RateInfo
        {
            public int TotalNum { get; private set; }
            public int CurPosition { get; private set; }
            public int PerPage { get; private set; }
            /// <summary>
            /// Null when the first reply row has no record group under key "4".
            /// </summary>
            public List<RateDetail> detail { get; private set; }
            public RateInfo(int num,int cur,int perpage,List<RateDetail> info)
            {
                this.TotalNum = num;
                this.CurPosition = cur;
                this.PerPage = perpage;
                this.detail = info;
            }
        }

        /// <summary>
        /// 查询费率应答包设置的返回数据
        /// </summary>
        public class RateDetail
        {
            public long Id { get; private set; }
            public string Name { get; private set; }
            public long ItemId { get; private set; }
            public long Buy { get; private set; }
            public bool BuyRate { get; private set; }
            public long Sell { get; private set; }
            public bool SellRate { get; private set; }
            public long Value { get; private set; }
            public string Unit { get; private set; }

            /// <summary>
            /// The parameters follow the request's key order "1" to "9", and BuyRate and SellRate
            /// hold the flags sent under "5" and "7".
            /// </summary>
            public RateDetail(long id, string name, long itemId, long buy, bool buyRate,
                long sell,bool sellRate,long value,string unit)
            {
                this.Id = id;
                this.Name = name;
                this.ItemId = itemId;
                this.Buy = buy;
                this.BuyRate = buyRate;
                this.Sell = sell;
                this.SellRate = sellRate;
                this.Value = value;
                this.Unit = unit;
            }
        }

        /// <summary>
        /// 设置查询费率应答数据
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug("查询费率应答包:"+message.ToString());
            RateInfo info = null;
            // An empty message returns null before anything is read, and the header's response
            // code is never checked here.
            if (message.IsEmpty)
                return null;

            // Only the first row is read. Its fields "1", "2" and "3" are counts, and "4" is the
            // nested group of rate records.
            DataRow row = message[0];
            DataGroup records = row.GetGroup("4");
            List<RateDetail> rateArr = null;
            // A missing group leaves the list null rather than empty, but RateInfo is still built
            // with the counts.
            if (records != null)
            {
                rateArr = new List<RateDetail>();
                foreach (DataRow detail in records)
                {
                    rateArr.Add(new RateDetail(
                               detail.GetLong("1"), detail.GetString("2"),
                               detail.GetLong("3"), detail.GetLong("4"),
                               detail.GetBool("5"),
                               detail.GetLong("6"),
                               detail.GetBool("7"),
                               detail.GetLong("8"),
                               detail.GetString("9")));
                }
            }
            // The constructor order is total, position and page size, taken from keys "1", "2" and
            // "3". For example, a row holding 45, 20 and 10 gives TotalNum 45, CurPosition 20 and
            // PerPage 10.
            info = new RateInfo(row.GetInt("1"),
                row.GetInt("2"),
                row.GetInt("3"),
                rateArr);
            return info;
        }
    }
}
