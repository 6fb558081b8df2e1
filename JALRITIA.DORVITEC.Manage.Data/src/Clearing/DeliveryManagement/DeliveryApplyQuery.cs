/*
 * Builds the delivery-declaration query request (message type "1119") and converts its paged reply
 * into a PageResult of ApplyDetailInfo records. ApplyQuery adds only the filters the caller
 * supplies, then always adds the two page fields. DeliveryApplyQueryResponse.Convert reads a first
 * row that carries the paging numbers and a nested group of detail rows under key "4". The builder
 * and the converter share no state; they meet only through the packet layout.
 */
using System;
using System.Collections.Generic;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement
{
    public class DeliveryApplyQuery
    {
        /// <summary>
        /// Used only by ApplyQuery, for debug logging of the built packet.
        /// </summary>
        static Logger logger = LoggerManager.GetLogger(typeof(DeliveryApplyQuery));
        /// <summary>
        /// 交收申报查询请求包
        /// </summary>
        public static Message ApplyQuery(string memberId, string contractId, string goodId,DateTime? timestart,DateTime? timeend, bool? isvalid, int cur, int perpage,string status)
        {
            // A single row carries all filters. Each optional filter is written only when present,
            // so a missing key means no restriction on that field; null or empty strings and null
            // dates or flags all count as absent.
            Message request = Packet.CreateRequestMessage("1119", RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = request.NewRow();
            if (!string.IsNullOrEmpty(memberId))
            {
                row.SetString("1", memberId);
            }
            if (!string.IsNullOrEmpty(contractId))
            {
                row.SetString("2", contractId);
            }

            if (!string.IsNullOrEmpty(goodId))
            {
                row.SetString("3", goodId);
            }

            // Status is keyed "9" even though it is set before the date filters; the keys, not the
            // call order, identify the fields.
            if(!string.IsNullOrEmpty(status))
            {
                row.SetString("9", status);
            }

            // Both ends of the date range are optional and independent, so a query may give only a
            // start, only an end, or neither.
            if(timestart!=null)
            {
                row.SetDate("4", timestart.Value);
            }

            if(timeend!=null)
            {
                row.SetDate("5", timeend.Value);
            }
           
            // isvalid is tri-state: null leaves out the filter, while true or false is sent under
            // key "6".
            if(isvalid!=null)
            {
                row.SetBool("6", isvalid.Value);
            }

            // Unlike the filters, cur and perpage are always sent, even when zero. For example,
            // cur 2 and perpage 20 are written as "7" = 2 and "8" = 20.
            row.SetInt("7",cur).SetInt("8",perpage);
        
            logger.Debug("交收申报查询请求包"+request.ToString());
            return request;
        }
    }

    /// <summary>
    /// Turns the reply to a "1119" query into a PageResult; callers receive it as object and must
    /// cast it.
    /// </summary>
    public class DeliveryApplyQueryResponse : MessageConverter
    {
        /// <summary>
        /// Holds one declaration record from the reply group; Convert fills every property through
        /// its public setter.
        /// </summary>
        public class ApplyDetailInfo : IComparable<ApplyDetailInfo>
        {
            /// <summary>
            /// 申报单ID
            /// </summary>
            public string ID { get; set; }

            public string MemberID { get; set; }
             
            ///<summary>
            ///会员名称
            ///</summary>
            public string MemberName { get; set; }

            /// <summary>
            /// 市场ID
            /// </summary>
            public string MarketID { get; set; }
            /// <summary>
            /// 商品ID
            /// </summary>
            public string GoodID { get; set; }
            /// <summary>
            /// 合同ID
            /// </summary>
            public string ContractID { get; set; }
            /// <summary>
            /// 存放区域
            /// </summary>
            public long RegionID { get; set; }
            /// <summary>
            /// 存放区域名字
            /// </summary>
            public string RegionName { get; set; }
            /// <summary>
            /// 仓库ID
            /// </summary>
            public long WarehouseID { get; set; }
            /// <summary>
            /// 仓库名称
            /// </summary>
            public string WarehouseName { get; set; }
            /// <summary>
            /// 品牌ID
            /// </summary>
            public long BrandID { get; set; }
            /// <summary>
            /// 品牌名称
            /// </summary>
            public string BrandName { get; set; }
            /// <summary>
            /// 价格 
            /// </summary>
            public long Price { get; set; }
            /// <summary>
            /// 数量
            /// </summary>
            public long Qtt { get; set; }
            /// <summary>
            /// 剩余数量
            /// </summary>
            public long LeftQtt { get; set; }
            /// <summary>
            /// 升贴水
            /// </summary>
            public long Agio { get; set; }
            /// <summary>
            /// 现货方向
            /// 买true卖false
            /// </summary>
            public bool? BuyDirection { get; set; }
            /// <summary>
            /// 是否为多笔合同
            /// 单笔false，多笔true
            /// </summary>
            public bool? Mutilple { get; set; }
            /// <summary>
            /// 最小匹配数量
            /// </summary>
            public long MinMatchQtt { get; set; }
            /// <summary>
            /// 申请有效期限
            /// </summary>
            public DateTime? Validate { get; set; }
            /// <summary>
            /// 状态
            /// </summary>
            public string Status { get; set; }
            /// <summary>
            /// 撤销操作员
            /// </summary>
            public long? CancleOperatorID { get; set; }
            /// <summary>
            /// 撤销操作时间
            /// </summary>
            public DateTime? CancleOperatorTime { get; set; }
            /// <summary>
            /// 撤销IP地址
            /// </summary>
            public string CancleIP { get; set; }
            /// <summary>
            /// 提交申报操作员
            /// </summary>
            public long? OperatorID { get; set; }
            /// <summary>
            /// 提交申报时间
            /// </summary>
            public DateTime? OperatorTime { get; set; }
            /// <summary>
            /// 申请IP地址
            /// </summary>
            public string ApplyIP { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Remark { get; set; }
            /// <summary>
            /// 交割方式
            /// </summary>
            public string DepositWay { get; set; }


            /// <summary>
            /// Orders records by ContractID in descending order, because the argument's ID is
            /// compared against this one's: a record with "B" sorts ahead of one with "A". A null
            /// ContractID on the argument throws NullReferenceException.
            /// </summary>
            public int CompareTo(ApplyDetailInfo info)
            {
                return info.ContractID.CompareTo(this.ContractID);
            }
        }

        /// <summary>
        /// Separate from the request builder's logger, so reply packets are logged under this
        /// converter's type.
        /// </summary>
        static Logger logger = LoggerManager.GetLogger(typeof(DeliveryApplyQueryResponse));
        public object Convert(Message message)
        {
            logger.Debug("交收申请查询应答包"+message.ToString());
            // An empty reply gives null instead of an empty page, so callers must check for null
            // before casting.
            if(message.IsEmpty)
            {
                return null;
            }

            // Stays null when group "4" is empty, and the PageResult is then built with a null
            // item list rather than an empty one.
            List<ApplyDetailInfo> applyQuerys=null;
            PageResult<ApplyDetailInfo> pageResult = null;
            // Only the first row is read; it holds the paging numbers under keys "1" to "3" and
            // the detail rows nested under key "4".
            DataGroup group = message[0].GetGroup("4");
            if(!group.IsEmpty)
            {
                applyQuerys = new List<ApplyDetailInfo>();
                foreach(DataRow row in group)
                {
                    ApplyDetailInfo info = new ApplyDetailInfo();
                    // Detail keys follow the reply layout, not the property order: MemberName
                    // comes from key "28" and DepositWay from "30", while most other fields use
                    // keys "1" to "27" in sequence.
                    info.ID = row.GetString("1");
                    info.MemberID = row.GetString("2");
                    info.MemberName = row.GetString("28");

                    info.MarketID = row.GetString("3");
                    info.GoodID = row.GetString("4");
                    info.ContractID = row.GetString("5");
                    info.RegionID = row.GetLong("6");
                    info.RegionName = row.GetString("7");
                    info.WarehouseID = row.GetLong("8");
                    info.WarehouseName = row.GetString("9");
                    info.BrandID = row.GetLong("10");
                    info.BrandName = row.GetString("11");
                    info.Price = row.GetLong("12");
                    info.Qtt = row.GetLong("13");
                    info.LeftQtt = row.GetLong("14");
                    info.Agio = row.GetLong("15");
                    info.BuyDirection =row.GetBool("16");
                    info.Mutilple = row.GetBool("17");
                    info.MinMatchQtt = row.GetLong("18");
                    // Optional values are first tested through the row indexer, so a missing key
                    // leaves the property null instead of calling GetDate on an absent value.
                    // CancleOperatorID, OperatorID and the two times below follow the same
                    // pattern.
                    info.Validate =row["19"]==null?null:new DateTime?(row.GetDate("19"));
                    info.Status = row.GetString("20");


                    info.CancleOperatorID = row["21"] == null ? null : new long?(row.GetLong("21"));
                    info.CancleOperatorTime = row["22"] == null ? null : new DateTime?(row.GetDate("22"));
                    info.CancleIP = row.GetString("23");
                    info.OperatorID = row["24"] == null ? null : new long?(row.GetLong("24"));
                    info.OperatorTime = row["25"] == null ? null : new DateTime?(row.GetDate("25"));
                    
                    info.ApplyIP = row.GetString("26");
                    info.Remark = row.GetString("27");
                    info.DepositWay = row.GetString("30");
                    applyQuerys.Add(info);
                }
            }
            // The three paging numbers are passed in the order key "2", key "3", key "1", not in
            // key order; keep this order when changing either side.
            pageResult = new PageResult<ApplyDetailInfo>(
                message[0].GetInt("2"),
                message[0].GetInt("3"),
                message[0].GetInt("1"),
                applyQuerys);
            return pageResult;
        }
    }
}
