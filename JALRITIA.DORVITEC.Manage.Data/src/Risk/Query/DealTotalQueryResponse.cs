/*
 * Converts the deal totals reply into a page of DealTotal rows. The first message row holds the
 * paging values under "102" to "104" and a group under "1". Each group row becomes one DealTotal
 * with quantity, amount and poundage figures for buy and sell opens and closes, plus the "Across"
 * and "Length" sets. An empty message gives null, while a missing group still gives a page whose
 * list is null.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;
using System;
using System.Collections.Generic;
using System.Text;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Query
{
    public class DealTotalQueryResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(DealTotalQueryResponse));

        /// <summary>
        /// One row of deal totals; every figure is a long read with GetLong, and only DealTime is
        /// nullable.
        /// </summary>
        public class DealTotal
        {
            public string ID { get; set; }

            public string MemberId { get; set; }

            public string FullName { get; set; }

            public long BuyOpenQtt { get; set; }

            public long BuyOpenAmt { get; set; }

            public long BuyOpenPoundag { get; set; }

            public long SellOpenQtt { get; set; }

            public long SellOpenAmt { get; set; }

            public long SellOpenPoundag { get; set; }

            public long BuyCloseQtt { get; set; }

            public long BuyCloseAmt { get; set; }

            public long BuyClosePoundag { get; set; }

            public long SellCloseQtt { get; set; }

            public long SellCloseAmt { get; set; }

            public long SellClosePoundage { get; set; }

            public long AcrossQtt { get; set; }

            public long AcrossAmt { get; set; }

            public long AcrossPoundag { get; set; }

            public long LengthQtt { get; set; }

            public long LengthAmt { get; set; }

            public long LengthPoundage { get; set; }

            public DateTime? DealTime { get; set; }
        }

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // Checked first because message[0] is read below, both for the group and for the
            // paging values.
            if (message.IsEmpty)
            {
                return null;
            }
            DataGroup group = message[0].GetGroup("1");
            List<DealTotal> list = null;
            // Without the group the list stays null rather than empty, so users of the page must
            // allow for a null list.
            if (group != null)
            {
                list = new List<DealTotal>();
                foreach (DataRow item in group)
                {
                    // obj is just another reference to list, so adding through it fills the same
                    // list.
                    List<DealTotal> obj = list;
                    DealTotal item2 = new DealTotal
                    {
                        ID = item.GetString("2"),
                        MemberId = item.GetString("5"),
                        FullName = item.GetString("30"),
                        BuyOpenQtt = item.GetLong("11"),
                        BuyOpenAmt = item.GetLong("12"),
                        BuyOpenPoundag = item.GetLong("13"),
                        SellOpenQtt = item.GetLong("14"),
                        SellOpenAmt = item.GetLong("15"),
                        SellOpenPoundag = item.GetLong("16"),
                        BuyCloseQtt = item.GetLong("17"),
                        BuyCloseAmt = item.GetLong("18"),
                        BuyClosePoundag = item.GetLong("19"),
                        SellCloseQtt = item.GetLong("20"),
                        SellCloseAmt = item.GetLong("21"),
                        SellClosePoundage = item.GetLong("22"),
                        AcrossQtt = item.GetLong("23"),
                        AcrossAmt = item.GetLong("24"),
                        AcrossPoundag = item.GetLong("25"),
                        LengthQtt = item.GetLong("26"),
                        LengthAmt = item.GetLong("27"),
                        LengthPoundage = item.GetLong("28")
                    };
                    // Field "29" is read as a date only when present; otherwise DealTime stays
                    // null and GetDate is never called on a missing field.
                    item2.DealTime = (item["29"] != null ? new DateTime?(item.GetDate("29")) : null);
                    obj.Add(item2);
                }
            }
            // Paging comes from the first message row, not from the group rows.
            return new PageResult<DealTotal>(message[0].GetInt("102"), message[0].GetInt("103"), message[0].GetInt("104"), list);
        }
    }
}
