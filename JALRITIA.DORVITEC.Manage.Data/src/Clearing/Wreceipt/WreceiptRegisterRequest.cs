/*
 * Builds outgoing request messages for the warehouse-receipt features: member-name lookup,
 * warehouse list, paged receipt query, receipt registration and receipt edit. Every builder
 * creates the message with Packet.CreateRequestMessage from a WreceiptTagInfo MESSAGE_TAG and
 * RuntimeValues.ActiveMarketId. Each then fills at most one top-level row, logs the message and
 * returns it without sending it. Optional arguments are written only when present, so a field left
 * out is absent from the message rather than sent blank. Registration and edit can also add a
 * nested goods group built from GoodOperatorType items.
 */
using System;
using System.Collections.Generic;
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt
{

    /// <summary>
    /// Every method is static, and the only shared state is the logger. Inside this class the bare
    /// name WreceiptRegisterRequest means this class itself, so the key class of the same name is
    /// always written as WreceiptTagInfo.WreceiptRegisterRequest.
    /// </summary>
    public class WreceiptRegisterRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(WreceiptRegisterRequest));

        /// <summary>
        /// 会员名称查询
        /// </summary>
        public static Message MemberNameQuery(string memberId)
        {
            //创建新的报文
            Message dataGroup;
            // The market id comes from RuntimeValues when the message is built, not from a
            // parameter, so the caller cannot choose it.
            dataGroup = Packet.CreateRequestMessage(WreceiptTagInfo.MemberNameRequest.MESSAGE_TAG, RuntimeValues.ActiveMarketId);
            // The single row carries only MEMBER_ID, set without the null-or-empty check the other
            // builders apply.
            DataRow row = dataGroup.NewRow();
            row.SetString(WreceiptTagInfo.MemberNameRequest.MEMBER_ID, memberId);
            logger.Debug("查询会员名称请求包:" + dataGroup.ToString());
            return dataGroup;
        }

        /// <summary>
        /// 查询仓库名称仓库编号
        /// </summary>
        public static Message WareHouseNameQuery()
        {
            Message dataGroup;
            // This request has no row at all; the message tag and market id are the whole request,
            // and its reply keys are those in WreceiptTagInfo.WareHouseNameResponse.
            dataGroup = Packet.CreateRequestMessage(WreceiptTagInfo.WareHouseNameRequest.MESSAGE_TAG, RuntimeValues.ActiveMarketId);
            logger.Debug("查询仓库名称及ID信息请求包:" + dataGroup.ToString());
            return dataGroup;
        }

        /// <summary>
        /// 仓单注册货单查询
        /// </summary>
        public static Message WreceiptManifestQuery(string memberId, string memberName, string wreceiptId,string goodsId, long? wareHouseId,string caredId,
                                                string notifyId, string goods,string specf,string factory,long? agioLow,long? agioHigh,DateTime? timeStart,DateTime? timeEnd,
                                                    string status,int curPosition,int perPage)
        {
            Message dataGroup=null;
            // Every parameter except the two paging ints is an optional filter.
            dataGroup = Packet.CreateRequestMessage(WreceiptTagInfo.WreceiptGoodRequest.MESSAGE_TAG, RuntimeValues.ActiveMarketId);
            DataRow row = dataGroup.NewRow();
            // Paging is always written, CUR_POSITION then PER_PAGE, through the setters' chained
            // return value. curPosition is the starting record and perPage the page size, so 40
            // and 20 ask for at most 20 records from record 40 onward.
            row.
                SetInt(WreceiptTagInfo.WreceiptGoodRequest.CUR_POSITION, curPosition).
                SetInt(WreceiptTagInfo.WreceiptGoodRequest.PER_PAGE, perPage);
            // Nullable filters are written only when they have a value. For example, timeStart set
            // with timeEnd null sends DATE_START alone, which gives an open-ended range.
            if (timeStart!=null)
            {
                row.SetDate(WreceiptTagInfo.WreceiptGoodRequest.DATE_START,(System.DateTime)timeStart);
            }
            if (timeEnd!=null)
            {
                row.SetDate(WreceiptTagInfo.WreceiptGoodRequest.DATE_END, (System.DateTime)timeEnd);
            }
            // String filters use IsNullOrEmpty, so an empty string counts as no filter: goodsId ""
            // sends no GOODS_ID key at all.
            if (!String.IsNullOrEmpty(goodsId))
            {
                row.SetString(WreceiptTagInfo.WreceiptGoodRequest.GOODS_ID,goodsId);
            }
            if (wareHouseId!= null)
            {
                row.SetLong(WreceiptTagInfo.WreceiptGoodRequest.WAREHOUSE_ID, (long)wareHouseId);
            }
            if (!String.IsNullOrEmpty(memberId))
            {
                row.SetString(WreceiptTagInfo.WreceiptGoodRequest.MEMBER_ID, memberId);
            }
            if (!String.IsNullOrEmpty(memberName))
            {
                row.SetString(WreceiptTagInfo.WreceiptGoodRequest.MEMBER_NAME, memberName);
            }
            if (!String.IsNullOrEmpty(wreceiptId))
            {
                row.SetString(WreceiptTagInfo.WreceiptGoodRequest.WRECEIPT_ID, wreceiptId);
            }
            if (!String.IsNullOrEmpty(caredId))
            {
                row.SetString(WreceiptTagInfo.WreceiptGoodRequest.CARD_ID, caredId);
            }
            if (!String.IsNullOrEmpty(notifyId))
            {
                row.SetString(WreceiptTagInfo.WreceiptGoodRequest.NOTIFICATION_NO, notifyId);
            }
            if (!String.IsNullOrEmpty(goods))
            {
                row.SetString(WreceiptTagInfo.WreceiptGoodRequest.GOODS, goods);
            }
            if (!String.IsNullOrEmpty(specf))
            {
                row.SetString(WreceiptTagInfo.WreceiptGoodRequest.SPECIFICATION, specf);
            }
            if (!String.IsNullOrEmpty(factory))
            {
                row.SetString(WreceiptTagInfo.WreceiptGoodRequest.FACTORY, factory);
            }
            // The discount bounds are independent, so AGIO_LOW or AGIO_HIGH can be sent alone;
            // nothing here checks that the low bound is at most the high one.
            if (agioLow != null)
            {
                row.SetLong(WreceiptTagInfo.WreceiptGoodRequest.AGIO_LOW, (long)agioLow);
            }
            if (agioHigh != null)
            {
                row.SetLong(WreceiptTagInfo.WreceiptGoodRequest.AGIO_HIGH, (long)agioHigh);
            }
            if (!String.IsNullOrEmpty(status))
            {
                row.SetString(WreceiptTagInfo.WreceiptGoodRequest.STATUS, status);
            }
        logger.Debug("查询查询仓单及对应货单信息请求包:" + dataGroup.ToString());
            return dataGroup;
        }

        /// <summary>
        /// 生成仓单注册请求
        /// </summary>
        public static Message WreceiptRegister(string memberId, string wreceiptId,string goodsId, long? wareHouseId, string caredId,
                                                string notifyId,long? totalNum,double? realNum, string goods,string specf,string factory,long? agio,DateTime? time,
                                                    string remark, List<GoodOperatorType> list)
        {
            Message dataGroup;
            dataGroup = Packet.CreateRequestMessage(WreceiptTagInfo.WreceiptRegisterRequest.MESSAGE_TAG, RuntimeValues.ActiveMarketId);
            // One top-level row holds the receipt fields; the optional goods group is attached to
            // this same row at the end.
            DataRow row = dataGroup.NewRow();
            if (!String.IsNullOrEmpty(memberId))
            {
                row.SetString(WreceiptTagInfo.WreceiptRegisterRequest.MEMBER_ID, memberId);
            }
            if (!String.IsNullOrEmpty(goodsId))
            {
                row.SetString(WreceiptTagInfo.WreceiptRegisterRequest.GOODS_ID, goodsId);
            }
            // WRECEIPT_ID is the only field set without a presence check, so SetString is called
            // for it whatever wreceiptId holds.
            row.SetString(WreceiptTagInfo.WreceiptRegisterRequest.WRECEIPT_ID, wreceiptId);
          
            if (wareHouseId != null)
            {
                row.SetLong(WreceiptTagInfo.WreceiptRegisterRequest.WAREHOUSE_ID, (long)wareHouseId);
            }
            // totalNum goes to REGISTER_NUM as a long and realNum goes to REAL_NUM as a double,
            // each only when non-null.
            if (totalNum != null)
            {
                row.SetLong(WreceiptTagInfo.WreceiptRegisterRequest.REGISTER_NUM, (long)totalNum);
            }
            if (realNum != null)
            {
                row.SetDouble(WreceiptTagInfo.WreceiptRegisterRequest.REAL_NUM, (double)realNum);
            }               
            if (agio != null)
            {
                row.SetLong(WreceiptTagInfo.WreceiptRegisterRequest.AGIO, (long)agio);
            }
            if (time != null)
            {
                row.SetDate(WreceiptTagInfo.WreceiptRegisterRequest.DATE, (System.DateTime)time);
            }
            if (!String.IsNullOrEmpty(caredId))
            {
                row.SetString(WreceiptTagInfo.WreceiptRegisterRequest.CARD_ID, caredId);
            }
            if (!String.IsNullOrEmpty(notifyId))
            {
                row.SetString(WreceiptTagInfo.WreceiptRegisterRequest.NOTIFICATION_NO, notifyId);
            }
            if (!String.IsNullOrEmpty(goods))
            {
                row.SetString(WreceiptTagInfo.WreceiptRegisterRequest.GOODS, goods);
            }
            if (!String.IsNullOrEmpty(specf))
            {
                row.SetString(WreceiptTagInfo.WreceiptRegisterRequest.SPECIFICATION, specf);
            }
            if (!String.IsNullOrEmpty(factory))
            {
                row.SetString(WreceiptTagInfo.WreceiptRegisterRequest.FACTORY, factory);
            }
            if (!String.IsNullOrEmpty(remark))
            {
                row.SetString(WreceiptTagInfo.WreceiptRegisterRequest.REMARK, remark);
            }
            // A null list and an empty list are handled alike: no GOODS_LIST key is added. With
            // two items the group gets two rows, in list order.
            if (list!=null &&(list.Count>0))
            {
                DataGroup group = new DataGroup();
                foreach (var item in list)
                {
                    // Every goods field is set unconditionally, and item.Type goes out as an int
                    // under G_OPERATOR_TYPE. The G_ key values overlap the top-level keys
                    // (G_CARGO_ID and MEMBER_ID are both "2"), so these keys belong on row2 of the
                    // nested group, never on row.
                    DataRow row2 = group.NewRow();
                    row2.SetString(WreceiptTagInfo.WreceiptRegisterRequest.G_CARGO_ID, item.CargoId)
                        .SetString(WreceiptTagInfo.WreceiptRegisterRequest.G_SPECIFICATION, item.Specification)
                        .SetString(WreceiptTagInfo.WreceiptRegisterRequest.G_BRAND_NO, item.BrandNo)
                        .SetString(WreceiptTagInfo.WreceiptRegisterRequest.G_ORIGIN_AREA, item.OriginArea)
                        .SetDouble(WreceiptTagInfo.WreceiptRegisterRequest.G_QTT, item.RealNum)
                        .SetString(WreceiptTagInfo.WreceiptRegisterRequest.G_REMARK, item.Remark)
                        .SetInt(WreceiptTagInfo.WreceiptRegisterRequest.G_OPERATOR_TYPE, item.Type);
                }
                // The filled group becomes the value of GOODS_LIST on the top-level row.
                row.SetGroup(WreceiptTagInfo.WreceiptRegisterRequest.GOODS_LIST, group);
            }            
           logger.Debug("仓单注册/货单修改请求包:" + dataGroup.ToString());
            return dataGroup;
        }

        /// <summary>
        /// 仓单编辑请求
        /// </summary>
        public static Message WreceiptEdit(string memberId, string wreceiptId, string goodsId, long? wareHouseId, string caredId,
                                                string notifyId, long? totalNum, double? realNum, string goods, string specf, string factory, long? agio, DateTime? time,
                                                    string remark, List<GoodOperatorType> list)
        {
            // Builds the same layout as WreceiptRegister, with the same argument list and presence
            // checks, but under WreceiptTagInfo.WreceiptEditRequest. That class's key values equal
            // the register ones, and only the message tag differs.
            Message dataGroup;
            dataGroup = Packet.CreateRequestMessage(WreceiptTagInfo.WreceiptEditRequest.MESSAGE_TAG, RuntimeValues.ActiveMarketId);
            DataRow row = dataGroup.NewRow();
            if (!String.IsNullOrEmpty(memberId))
            {
                row.SetString(WreceiptTagInfo.WreceiptEditRequest.MEMBER_ID, memberId);
            }
            if (!String.IsNullOrEmpty(goodsId))
            {
                row.SetString(WreceiptTagInfo.WreceiptEditRequest.GOODS_ID, goodsId);
            }
            row.SetString(WreceiptTagInfo.WreceiptEditRequest.WRECEIPT_ID, wreceiptId);

            if (wareHouseId != null)
            {
                row.SetLong(WreceiptTagInfo.WreceiptEditRequest.WAREHOUSE_ID, (long)wareHouseId);
            }
            if (totalNum != null)
            {
                row.SetLong(WreceiptTagInfo.WreceiptEditRequest.REGISTER_NUM, (long)totalNum);
            }
            if (realNum != null)
            {
                row.SetDouble(WreceiptTagInfo.WreceiptRegisterRequest.REAL_NUM, (double)realNum);
            }
            if (agio != null)
            {
                row.SetLong(WreceiptTagInfo.WreceiptEditRequest.AGIO, (long)agio);
            }
            if (time != null)
            {
                row.SetDate(WreceiptTagInfo.WreceiptEditRequest.DATE, (System.DateTime)time);
            }
            if (!String.IsNullOrEmpty(caredId))
            {
                row.SetString(WreceiptTagInfo.WreceiptEditRequest.CARD_ID, caredId);
            }
            if (!String.IsNullOrEmpty(notifyId))
            {
                row.SetString(WreceiptTagInfo.WreceiptEditRequest.NOTIFICATION_NO, notifyId);
            }
            if (!String.IsNullOrEmpty(goods))
            {
                row.SetString(WreceiptTagInfo.WreceiptEditRequest.GOODS, goods);
            }
            if (!String.IsNullOrEmpty(specf))
            {
                row.SetString(WreceiptTagInfo.WreceiptEditRequest.SPECIFICATION, specf);
            }
            if (!String.IsNullOrEmpty(factory))
            {
                row.SetString(WreceiptTagInfo.WreceiptEditRequest.FACTORY, factory);
            }
            if (!String.IsNullOrEmpty(remark))
            {
                row.SetString(WreceiptTagInfo.WreceiptEditRequest.REMARK, remark);
            }
            // As in registration, nothing is added for a null or empty goods list.
            if (list != null && (list.Count > 0))
            {
                DataGroup group = new DataGroup();
                foreach (var item in list)
                {
                    DataRow row2 = group.NewRow();
                    row2.SetString(WreceiptTagInfo.WreceiptEditRequest.G_CARGO_ID, item.CargoId)
                        .SetString(WreceiptTagInfo.WreceiptEditRequest.G_SPECIFICATION, item.Specification)
                        .SetString(WreceiptTagInfo.WreceiptEditRequest.G_BRAND_NO, item.BrandNo)
                        .SetString(WreceiptTagInfo.WreceiptEditRequest.G_ORIGIN_AREA, item.OriginArea)
                        .SetDouble(WreceiptTagInfo.WreceiptEditRequest.G_QTT, item.RealNum)
                        .SetString(WreceiptTagInfo.WreceiptEditRequest.G_REMARK, item.Remark)
                        .SetInt(WreceiptTagInfo.WreceiptEditRequest.G_OPERATOR_TYPE, item.Type);
                }
                row.SetGroup(WreceiptTagInfo.WreceiptEditRequest.GOODS_LIST, group);
            }
            // The log line here carries no label text, unlike the other builders.
            logger.Debug(dataGroup.ToString());
            return dataGroup;
        }
        /// <summary>
        /// One goods line to send with a register or edit request; its reply-side counterpart is
        /// QueryWreceiptGoodResponse.GoodsInfo. Type goes out under G_OPERATOR_TYPE as an int, and
        /// no values for it are defined in this code.
        /// </summary>
        public class GoodOperatorType
        {
            //交割品种编号
            public string CargoId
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

            //牌号
            public string BrandNo
            {
                get;
                private set;
            }

            //产地
            public string OriginArea
            {
                get;
                private set;
            }
            //数量
            public double RealNum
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
            //操作类型
            public int Type
            {
                get;
                private set;
            }
            /// <summary>
            /// Stores each argument unchanged with no validation, so null strings reach the
            /// builders' SetString calls as they are.
            /// </summary>
            public GoodOperatorType(string id,string specf,string no,string originArea,double num, string remark,int type)
            {
                this.CargoId = id;
                this.Specification = specf;
                this.BrandNo = no;
                this.OriginArea = originArea;
                this.RealNum = num;
                this.Remark = remark;
                this.Type = type;
            }
        }

    }
}
