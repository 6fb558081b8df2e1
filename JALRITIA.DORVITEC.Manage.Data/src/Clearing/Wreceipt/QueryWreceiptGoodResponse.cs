/*
 * Turns a paged warehouse-receipt query reply into a PageResult<WreceiptInfo>. Convert reads the
 * reply at three levels. The first row of the message carries the paging numbers and the
 * WRECEIPT_INFO group, each row of that group becomes one WreceiptInfo, and each row of a
 * receipt's LIST_CARGO group becomes one GoodsInfo attached to it. The nested classes are
 * read-only records filled entirely through their constructors. Key values in
 * WreceiptTagInfo.WreceiptGoodResponse repeat across levels, so each key is only correct when read
 * from the row it belongs to.
 */
using System;
using System.Collections.Generic;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt
{
    public class QueryWreceiptGoodResponse: MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(QueryWreceiptGoodResponse));
        /// <summary>
        /// One receipt row of the reply. Every property has a private setter and is assigned only
        /// in the constructor. goodInfoList is a public field instead, so code holding a
        /// WreceiptInfo can replace or change its goods list after construction. Convert always
        /// passes a non-null list, though it may be empty.
        /// </summary>
        public class WreceiptInfo
        {
            /// <summary>
            /// Read from key WRECEIPT_ID, which is "1" inside a receipt row; the same "1" on the
            /// message's first row is TOTAL_SIZE.
            /// </summary>
            public string WreceiptId
            {
                get;
                private set;
            }
          
            //会员编号
            public string MemberId
            {
                get;
                private set;
            }
            //交易品种编号
            public string GoodsId
            {
                get;
                private set;
            }
            //仓库编号
            public long WareHouseId
            {
                get;
                private set;
            }
            //交割卡号
            public string CardNo
            {
                get;
                private set;
            }
            //通知卡号
            public string NotifyNo
            {
                get;
                private set;
            }       
            //登记数量
            public long TotalNum
            {
                get;
                private set;
            }
            //可用数量
            public long AvailableNum
            {
                get;
                private set;
            }
            //折价系数
            public float PriceToEach
            {
                get;
                private set;
            }
            //库存数量
            public double RealNum
            {
                get;
                private set;
            }


       

            //货物名称
            public string Goods
            {
                get;
                private set;
            }
            //规格型号
            public string Specification
            {
                get;
                private set;
            }
            //工厂
            public string Factory
            {
                get;
                private set;
            }
            //折价系数
            public long Agio
            {
                get;
                private set;
            }
            //有效期
            public DateTime? ValidateDate
            {
                get;
                private set;
            }
            //备注
            public string Remark
            {
                get;
                private set;
            }
            //状态
            public string Status
            {
                get;
                private set;
            }

            //冻结数量
            public long FrzRisk
            {
                get;
                private set;
            }

            //交割单数量（交割预配）
            public long FrzDelivery
            {
                get;
                private set;
            }

            //已交割数量
            public long DeliveryQtt
            {
                get;
                private set;
            }

            //出入库时间
            public DateTime? OppTime
            {
                get;
                private set;
            }

           //登记数量和
            public long TotalRNum
            {
                get;
                private set;
            }

            //交割数量和
            public double TotalQty
            {
                get;
                private set;
            }

            //可用数量和
            public long TotalAvaNum
            {
                get;
                private set;
            }
            //货物数据
            public List<GoodsInfo> goodInfoList;

            /// <summary>
            /// Arguments are positional, and their order differs from the property order:
            /// priceToEach comes between totalNum and availableNum, and goodList sits between
            /// validateDate and remark. Several neighbours share a type, such as frzRisk,
            /// frzDelivery and delivery (all long) or the trailing totalrNum, totalQty and
            /// avaNumTotal. Swapping two of them at the call in Convert still compiles but stores
            /// each value under the wrong property. Each parameter is stored as given, with no
            /// check.
            /// </summary>
            public WreceiptInfo(string wreceiptId,  string memberId, string  goodsId,
                                    long  wareHouseId, string cardNo, string notifyNo, long totalNum,
                                    float priceToEach, long availableNum, double realNum, string goods, string specification, string factory,
                                        long agio, DateTime? validateDate, List<GoodsInfo> goodList, string remark, string status,
                                        long frzRisk,long frzDelivery, long delivery, DateTime? time,long totalrNum,double totalQty,long avaNumTotal)
            {
                this.WreceiptId = wreceiptId;
                this.MemberId = memberId;
                this.GoodsId = goodsId;
                this.WareHouseId = wareHouseId;
                this.CardNo = cardNo;
                this.NotifyNo = notifyNo;
                this.TotalNum = totalNum;
                this.PriceToEach = priceToEach;
                this.AvailableNum = availableNum;
                this.RealNum = realNum;
                this.Goods = goods;
                this.Specification = specification;
                this.Factory = factory;
                this.Agio = agio;
                this.ValidateDate = validateDate;
                this.goodInfoList = goodList;
                this.Remark = remark;
                this.Status = status;
                this.FrzRisk = frzRisk;
                this.FrzDelivery = frzDelivery;
                this.DeliveryQtt = delivery;
                this.OppTime = time;
                this.TotalAvaNum = avaNumTotal;
                this.TotalRNum = totalrNum;
                this.TotalQty = totalQty;
            }
        }

        /// <summary>
        /// One goods row from a receipt's LIST_CARGO group, read with the G_ keys 1 to 7 of
        /// WreceiptGoodResponse. It mirrors WreceiptRegisterRequest.GoodOperatorType, except that
        /// it has EnableUse, read with GetBool, where the request type has an integer operation
        /// Type.
        /// </summary>
        public class GoodsInfo
        {
            /// <summary>
            /// 货物编号
            /// </summary>
            public string CargoId
            {
                get;
                private set;
            }

            /// <summary>
            /// 规格型号
            /// </summary>
            public string Specification
            {
                
                get;
                private set;
            }

            /// <summary>
            /// 牌号
            /// </summary>
            public string BrandNo
            {
                get;
                private set;
            }

            /// <summary>
            /// 产地
            /// </summary>
            public string OriginArea
            {
                get;
                private set;
            }
            /// <summary>
            /// 数量
            /// </summary>
            public double RealNum
            {
                get;
                private set;
            }
            /// <summary>
            /// 备注
            /// </summary>
            public string Remark
            {
                get;
                private set;
            }
            /// <summary>
            /// 交割商品是否可用
            /// </summary>
            public bool EnableUse
            {
                get;
                private set;
            }

            public GoodsInfo(string id, string specf, string no, string originArea, double num, string remark, bool enable)
            {
                this.CargoId = id;
                this.Specification = specf;
                this.BrandNo = no;
                this.OriginArea = originArea;
                this.RealNum = num;
                this.Remark = remark;
                this.EnableUse = enable;
            }
        }

        /// <summary>
        /// Returns object, so callers must cast to PageResult&lt;WreceiptInfo&gt;. The result is
        /// null in two cases: message.IsEmpty is true, or the first row has no WRECEIPT_INFO group.
        /// In both cases the paging numbers are not read at all.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug("查询仓单货单信息应答包:" + message.ToString()); 
            if (message.IsEmpty)
            {
                return null;
            }
            PageResult<WreceiptInfo> result=null;
            List<WreceiptInfo> data=null;
            // Only message[0] is read. The receipts arrive as one nested group inside it under key
            // "4", not as separate message rows, so any further message rows are not looked at.
            DataGroup wreceiptInfos = message[0].GetGroup(WreceiptTagInfo.WreceiptGoodResponse.WRECEIPT_INFO);
            if (wreceiptInfos!=null)
            {
                data = new List<WreceiptInfo>();
                // Receipts are added in group order, so data keeps the order the reply sent.
                foreach (var wreceiptInfo in wreceiptInfos)
                {
                    // A receipt row without a LIST_CARGO group
                    // gets an empty goods list.
                    DataGroup goodGroup= wreceiptInfo.GetGroup(WreceiptTagInfo.WreceiptGoodResponse.LIST_CARGO);
                    List<GoodsInfo> goodList = new List<GoodsInfo>();
                    // The foreach is the whole body of this unbraced if, so the goods loop runs
                    // only when the group exists.
                    if (goodGroup != null)
                    foreach (var good in goodGroup)
                    {
                        // Each goods row becomes one GoodsInfo in group order; G_QTT is read as a
                        // double to match RealNum.
                        goodList.Add(new GoodsInfo(good.GetString(WreceiptTagInfo.WreceiptGoodResponse.G_CARGO_ID),
                            good.GetString(WreceiptTagInfo.WreceiptGoodResponse.G_SPECIFICATION),
                            good.GetString(WreceiptTagInfo.WreceiptGoodResponse.G_BRAND_NO),
                            good.GetString(WreceiptTagInfo.WreceiptGoodResponse.G_ORIGIN_AREA),
                            good.GetDouble(WreceiptTagInfo.WreceiptGoodResponse.G_QTT),
                            good.GetString(WreceiptTagInfo.WreceiptGoodResponse.G_REMARK),
                            good.GetBool(WreceiptTagInfo.WreceiptGoodResponse.G_ENABLE_USE)));
                    }
                    // Each argument is read in the constructor's parameter order. VALIDATE_DATE
                    // and OPP_TIME are first looked up through the indexer, and a null entry
                    // yields a null DateTime? without calling GetDate. For example, a receipt with
                    // no OPP_TIME gets OppTime == null while its other fields are still filled.
                    // The three totals at the end are read from each receipt row, so every
                    // WreceiptInfo carries them separately.
                    data.Add(new WreceiptInfo(                                                                    
                                                    wreceiptInfo.GetString(WreceiptTagInfo.WreceiptGoodResponse.WRECEIPT_ID),
                                                    wreceiptInfo.GetString(WreceiptTagInfo.WreceiptGoodResponse.MEMBER_ID),
                                                    wreceiptInfo.GetString(WreceiptTagInfo.WreceiptGoodResponse.GOODS_ID),
                                                    wreceiptInfo.GetLong(WreceiptTagInfo.WreceiptGoodResponse.WAREHOUSE_ID),
                                                    wreceiptInfo.GetString(WreceiptTagInfo.WreceiptGoodResponse.CARD_NO),
                                                    wreceiptInfo.GetString(WreceiptTagInfo.WreceiptGoodResponse.NOTIFICATION_NO),
                                                    wreceiptInfo.GetLong(WreceiptTagInfo.WreceiptGoodResponse.TOTAL_QTT),
                                                    wreceiptInfo.GetFloat(WreceiptTagInfo.WreceiptGoodResponse.PRICE_TO_EACH),
                                                    wreceiptInfo.GetLong(WreceiptTagInfo.WreceiptGoodResponse.AVA_NUM),
                                                    wreceiptInfo.GetDouble(WreceiptTagInfo.WreceiptGoodResponse.REAL_QTT),
                                                    wreceiptInfo.GetString(WreceiptTagInfo.WreceiptGoodResponse.GOODS),
                                                    wreceiptInfo.GetString(WreceiptTagInfo.WreceiptGoodResponse.SPECIFICATION),
                                                    wreceiptInfo.GetString(WreceiptTagInfo.WreceiptGoodResponse.FACTORY),
                                                    wreceiptInfo.GetLong(WreceiptTagInfo.WreceiptGoodResponse.AGIO),
                                                    wreceiptInfo[WreceiptTagInfo.WreceiptGoodResponse.VALIDATE_DATE] ==null? (DateTime?)null:wreceiptInfo.GetDate(WreceiptTagInfo.WreceiptGoodResponse.VALIDATE_DATE),
                                                    goodList,
                                                    wreceiptInfo.GetString(WreceiptTagInfo.WreceiptGoodResponse.REMARK), wreceiptInfo.GetString(WreceiptTagInfo.WreceiptGoodResponse.STATUS),
                                                    wreceiptInfo.GetLong(WreceiptTagInfo.WreceiptGoodResponse.FRZ_RISK),                                        
                                                    wreceiptInfo.GetLong(WreceiptTagInfo.WreceiptGoodResponse.FRZ_DELIVERY),
                                                    wreceiptInfo.GetLong(WreceiptTagInfo.WreceiptGoodResponse.DELIVERIED_QTT),
                                                    wreceiptInfo[WreceiptTagInfo.WreceiptGoodResponse.OPP_TIME] == null ? (DateTime?)null : wreceiptInfo.GetDate(WreceiptTagInfo.WreceiptGoodResponse.OPP_TIME),
                                                    wreceiptInfo.GetLong(WreceiptTagInfo.WreceiptGoodResponse.TOTAL_QTT_SUM),
                                                    wreceiptInfo.GetDouble(WreceiptTagInfo.WreceiptGoodResponse.QTT_SUM),
                                                    wreceiptInfo.GetLong(WreceiptTagInfo.WreceiptGoodResponse.AVLB_QTT_SUM)));
                }
                // The paging numbers come from the first row: START, LIMIT and TOTAL_SIZE, passed
                // in that order. A WRECEIPT_INFO group with no rows still produces a PageResult
                // with an empty data list and whatever numbers the reply carried, e.g. start 0,
                // limit 20, total 0.
                result = new PageResult<WreceiptInfo>(message[0].GetInt(WreceiptTagInfo.WreceiptGoodResponse.START),
                                                        message[0].GetInt(WreceiptTagInfo.WreceiptGoodResponse.LIMIT),
                                                        message[0].GetInt(WreceiptTagInfo.WreceiptGoodResponse.TOTAL_SIZE),
                                                        data);
            }
            // result is only assigned inside the if above, so it is still null here when the
            // receipt group was absent.
            return result;
        }
    }
}
