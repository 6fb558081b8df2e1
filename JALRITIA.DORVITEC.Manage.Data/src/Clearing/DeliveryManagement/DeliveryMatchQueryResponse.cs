/*
 * Turns a delivery-match query reply into a page of MatchDetailInfo records, or null when the
 * message is empty. Convert reads only the first row of the message: its group under tag "4" holds
 * one row per match, and each row is copied field by field into a new MatchDetailInfo. Tags "2",
 * "3" and "1" of that same first row supply the page bounds for the PageResult. MatchDetailInfo is
 * a plain property holder that only this converter fills, through an object initializer.
 */
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Logs;
using JALRITIA.Net;
using System;
using System.Collections.Generic;
using System.Text;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement
{
    public class DeliveryMatchQueryResponse : MessageConverter
    {

        /// <summary>
        /// One logger is shared by every instance, since it is static.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(DeliveryMatchQueryResponse));

        /// <summary> 
        /// 转换查询明细响应包
        /// </summary>
        public Object Convert(Message message)
        {
            // The raw reply is logged before the empty check, so empty replies are also recorded.
            logger.Debug("交收匹配查询应答包" + message.ToString());

            // An empty message gives null rather than an empty page, so callers must test for null
            // before reading the result.
            if (message.IsEmpty)
            {
                return null;
            }


            // The list stays null unless the detail group has rows, so a reply with no matches
            // still yields a PageResult, but with a null list.
            List<MatchDetailInfo> matchDetailInfoList = null;
            PageResult<MatchDetailInfo> result = null;

            // Only message[0] is consulted; the match rows live in its nested group "4", not in
            // further top-level rows.
            DataGroup detailGroup = message[0].GetGroup("4");
            // A group with no rows skips list creation entirely instead of producing an empty
            // list.
            if (!detailGroup.IsEmpty)
            {
                matchDetailInfoList = new List<MatchDetailInfo>();
                foreach (DataRow dr in detailGroup)
                {
                    // Tags do not follow property order: for example Agio comes from "11", BuyName
                    // from "24", IsApply from "25", SellId from "10" and DepositWay from "30". The
                    // five nullable fields (tags "5", "6", "7", "8", "18") first test dr[tag] !=
                    // null, so an absent tag becomes null instead of going through the typed
                    // getter. Every other field is read directly, without that test.
                    matchDetailInfoList.Add(new MatchDetailInfo
                    {
                        ID = dr.GetString("1"),
                        ApplyID = dr.GetString("2"),
                        ReplayID = dr.GetString("3"),
                        ContractID = dr.GetString("4"),
                        MatchID = dr["5"] != null ?(long?)dr.GetLong("5"):null,
                        Agio = dr.GetLong("11"),
                        MatchTime = dr["6"] != null? (DateTime?)dr.GetDate("6") : null,
                        OperatorID = dr["7"] != null? (long?)dr.GetLong("7") : null,
                        OperatorTime = dr["8"] != null? (DateTime?)dr.GetDate("8") : null,
                        BuyId = dr.GetString("9"),
                        BuyName = dr.GetString("24"),
                        IsApply = dr.GetBool("25"),
                        SellId = dr.GetString("10"),
                        SellName = dr.GetString("26"),
                        RegionID = dr.GetLong("12"),
                        RegionName = dr.GetString("13"),
                        WarehouseID = dr.GetLong("14"),
                        WarehouseName = dr.GetString("15"),
                        MarketID = dr.GetString("19"),
                        MarketName = dr.GetString("20"),
                        GoodID = dr.GetString("21"),
                        GoodName = dr.GetString("22"),
                        BrandID = dr.GetLong("16"),
                        BrandName = dr.GetString("17"),
                        MatchNum = dr["18"] != null? (long?)dr.GetLong("18") : null,
                        Status = dr.GetString("23"),
                        DepositWay = dr.GetString("30")
                    });
                }
            }
            
            // The PageResult arguments are tags "2", "3", "1", in the same order that
            // FundInQueryResponse passes start, end and total. For example, if the first row has
            // 2=1, 3=20 and 1=57, the page is built as (1, 20, 57, list).
            result = new PageResult<MatchDetailInfo>(
                 message[0].GetInt("2"),
                 message[0].GetInt("3"),
                 message[0].GetInt("1"),
                 matchDetailInfoList);
            return result;
        }


        /// <summary>
        /// Holds one delivery match. Every property has a public setter, and Convert assigns all of
        /// them in a single initializer.
        /// </summary>
        public class MatchDetailInfo
        {
            /// <summary>
            /// 交收匹配编号
            /// </summary>
            public String ID
            {
                set;
                get;
            }

            /// <summary>
            /// 交收申请编号
            /// </summary>
            public String ApplyID
            {
                set;
                get;
            }

            /// <summary>
            /// 交收接受编号
            /// </summary>
            public String ReplayID
            {
                get;
                set;
            }

            /// <summary>
            /// 合同编号
            /// </summary>        
            public String ContractID
            {
                get;
                set;
            }

            /// <summary>
            /// 匹配编号
            /// </summary>        
            public long? MatchID
            {
                // Unlike ID, which is a string from tag "1", this value is a nullable number from
                // tag "5" and stays null when that tag is missing.
                get;
                set;
            }

            /// <summary>
            /// 匹配时间
            /// </summary>        
            public DateTime? MatchTime
            {
                get;
                set;
            }

            /// <summary>
            /// 差价差额
            /// </summary>        
            public long Agio
            {
                // Not nullable; it is read straight from tag "11" with no presence check.
                get;
                set;
            }

            /// <summary>
            /// 操作员工号
            /// </summary>        
            public long? OperatorID
            {
                get;
                set;
            }

            /// <summary>
            /// 操作时间
            /// </summary>        
            public DateTime? OperatorTime
            {
                get;
                set;
            }

            /// <summary>
            /// 买方代码
            /// </summary>        
            public String BuyId
            {
                get;
                set;
            }

            /// <summary>
            /// 买方名称
            /// </summary>        
            public String BuyName
            {
                get;
                set;
            }

            /// <summary>
            /// 交收方向
            /// </summary>        
            public bool IsApply
            {
                // Filled by GetBool from tag "25".
                get;
                set;
            }

            /// <summary>
            /// 卖方代码
            /// </summary>        
            public String SellId
            {
                get;
                set;
            }

            /// <summary>
            /// 卖方名称
            /// </summary>        
            public String SellName
            {
                get;
                set;
            }

            /// <summary>
            /// 片区代码
            /// </summary>        
            public long RegionID
            {
                get;
                set;
            }

            /// <summary>
            /// 片区名称
            /// </summary>        
            public String RegionName
            {
                get;
                set;
            }

            /// <summary>
            /// 交割仓库代码
            /// </summary>        
            public long WarehouseID
            {
                get;
                set;
            }

            /// <summary>
            /// 交割仓库名称
            /// </summary>        
            public String WarehouseName
            {
                get;
                set;
            }

            /// <summary>
            /// 品牌代码
            /// </summary>        
            public long BrandID
            {
                get;
                set;
            }

            /// <summary>
            /// 品牌名称
            /// </summary>        
            public String BrandName
            {
                get;
                set;
            }

            /// <summary>
            /// 交收数量
            /// </summary>        
            public long? MatchNum
            {
                // Nullable; it is null when tag "18" is absent from the row.
                get;
                set;
            }

            /// <summary>
            /// 交易市场
            /// </summary>        
            public String MarketID
            {
                get;
                set;
            }

            /// <summary>
            /// 交易市场
            /// </summary>        
            public String MarketName
            {
                get;
                set;
            }

            /// <summary>
            /// 商品代码
            /// </summary>        
            public String GoodID
            {
                get;
                set;
            }

            /// <summary>
            /// 商品名称
            /// </summary>        
            public String GoodName
            {
                get;
                set;
            }

            /// <summary>
            /// 状态
            /// </summary>        
            public String Status
            {
                get;
                set;
            }

            /// <summary>
            /// 保证金方式
            /// </summary>        
            public String DepositWay
            {
                get;
                set;
            }

        }
    }
}
