/*
 * Decodes a paged reply about a member's receipts into a PageResult of WreceiptInfo, each with a
 * nested list of GoodsInfo. The first row's tag "4" holds the receipt rows, and tags "1" to "3"
 * hold the paging figures, which are passed to PageResult in the order "2", "3", "1". Each receipt
 * row carries its goods under tag "16", and they are read before the receipt itself is built.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery
{
    public class MemberWreceiptGoodQuery : MessageConverter
    {
        #region MessageConverter 成员

        public object Convert(Message message)
        {
            logger.Debug("会员仓单货单信息查询应答包" + message.ToString());
            if (message.IsEmpty)
            {
                return null;
            }
            PageResult<WreceiptInfo> wreceiptInfoResult = null;
            List<WreceiptInfo> wreceiptInfoList = null;

            DataGroup group = message[0].GetGroup("4");
            // The list is created before the loop, so an empty group gives an empty list rather
            // than null, unlike the match query converter.
            wreceiptInfoList = new List<WreceiptInfo>();
            foreach (DataRow row in group)
            {
                DataGroup goodGroup = row.GetGroup("16");
                List<GoodsInfo> goodInfoList = new List<GoodsInfo>();
                foreach (DataRow goodRow in goodGroup)
                {
                    // Goods tags "1" to "7" map in order to CargoId, Specification, BrandNo,
                    // OriginArea, RealNum, Remark and IsEnableUse.
                    goodInfoList.Add(new GoodsInfo(goodRow.GetString("1"),goodRow.GetString("2"),goodRow.GetString("3"),goodRow.GetString("4"),
                        goodRow.GetDouble("5"),goodRow.GetString("6"),goodRow.GetBool("7")));
                }
                // Arguments are positional but not in property order: tag "7" fills totalNum, tag
                // "8" the float priceToEach and tag "9" availableNum, matching the constructor's
                // order. Tag "15" becomes a null ValidateDate when absent. After the goods list,
                // tags "19", "20" and "21" fill riskFrozen, deliveryFrozen and deliveryEndNum;
                // tags "17" and "18" are not read.
                wreceiptInfoList.Add(new WreceiptInfo(row.GetString("1"), row.GetString("2"),row.GetString("3"),
                    row.GetLong("4"), row.GetString("5"), row.GetString("6"),
                    row.GetLong("7"), row.GetFloat("8"), row.GetLong("9"), row.GetDouble("10"),
                    row.GetString("11"), row.GetString("12"), row.GetString("13"), row.GetLong("14"), row["15"] == null ? (DateTime?)null : row.GetDate("15"),goodInfoList,row.GetLong("19"),row.GetLong("20"),row.GetLong("21")));
            }
            wreceiptInfoResult = new PageResult<WreceiptInfo>(message[0].GetInt("2"), message[0].GetInt("3"), message[0].GetInt("1"), wreceiptInfoList);
            return wreceiptInfoResult;
        }
        #endregion

        static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(MemberWreceiptGoodQuery));

        /// <summary>
        /// Receipt record with private setters, except goodInfoList, a public field holding the
        /// list the converter built.
        /// </summary>
        public class WreceiptInfo
        {
            public List<GoodsInfo> goodInfoList;
            public string WreceiptId { get; private set; }
            public string MemberId { get; private set; }
            public string GoodsId { get; private set; }
            public long WareHouseId { get; private set; }
            public string CardNo { get; private set; }
            public string NotifyNo { get; private set; }
            public long TotalNum { get; private set; }
            public long AvailableNum { get; private set; }
            public float PriceToEach { get; private set; }
            public double RealNum { get; private set; }
            public string Goods { get; private set; }
            public string Specification { get; private set; }
            public string Factory { get; private set; }
            public long Agio { get; private set; }
            public long RiskFrozen { get; private set; }
            public long DeliveryFrozen { get; private set; }
            public long DeliveryEndNum { get; private set; }
            public DateTime? ValidateDate { get; private set; }

            /// <summary>
            /// The converter relies on this parameter order, which differs from the property
            /// declaration order; for example, RiskFrozen is declared before ValidateDate but
            /// passed after the goods list.
            /// </summary>
            public WreceiptInfo(string wreceiptId, string memberId, string goodsId, long wareHouseId, string cardNo, string notifyNo, long totalNum, float priceToEach, long availableNum, double realNum, string goods, string specification, string factory, long agio, DateTime? validateDate, List<GoodsInfo> goodList,long riskFrozen,long deliveryFrozen,long deliveryEndNum)
            {
                WreceiptId = wreceiptId;
                MemberId = memberId;
                GoodsId = goodsId;
                WareHouseId = wareHouseId;
                CardNo = cardNo;
                NotifyNo = notifyNo;
                TotalNum = totalNum;
                PriceToEach = priceToEach;
                AvailableNum = availableNum;
                RealNum = realNum;
                Goods = goods;
                Specification = specification;
                Factory = factory;
                Agio = agio;
                ValidateDate = validateDate;
                goodInfoList = goodList;
                RiskFrozen = riskFrozen;
                DeliveryFrozen = deliveryFrozen;
                DeliveryEndNum = deliveryEndNum;
            }
        }

        /// <summary>
        /// This type is separate from MatchGoodsQueryResponse.GoodsInfo despite the shared name:
        /// here tag "6" is a string Remark and tag "7" is a bool IsEnableUse, and there is no
        /// MatchNum.
        /// </summary>
        public class GoodsInfo
        {
            public string CargoId { get; private set; }
            public string Specification { get; private set; }
            public string BrandNo { get; private set; }
            public string OriginArea { get; private set; }
            public double RealNum { get; private set; }
            public string Remark { get; private set; }
            public bool IsEnableUse { get; private set; }
            public GoodsInfo(string id, string specf, string no, string originArea, double num, string remark, bool isEnableUse)
            {
                CargoId = id;
                Specification = specf;
                BrandNo = no;
                OriginArea = originArea;
                RealNum = num;
                Remark = remark;
                IsEnableUse = isEnableUse;
            }
        }
    }
}
