/*
 * Defines the string keys of the warehouse-receipt messages, with one nested static class per
 * request or reply. In a request class, MESSAGE_TAG is passed with the active market id to
 * Packet.CreateRequestMessage, and the other constants name fields set on message rows. A reply
 * class names the fields a converter reads back. Key values restart in every class and again
 * inside nested groups, so a value such as "1" only has meaning together with its class and
 * nesting level. All members are const, so their values are compiled into the code that uses them.
 */
using JALRITIA.Net;
using JALRITIA.Utils;
namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt
{
    #region 仓单交割
    /// <summary>
    /// Request classes such as MemberNameRequest hold a MESSAGE_TAG plus field keys, while the
    /// reply class in the same region holds field keys only. A reply does not always keep the
    /// request's key for a field. MemberWreceiptQueryRequest has MEMBER_ID "1" and CONTRACT_ID "2",
    /// while MemberWreceiptQueryResponse has CONTRACT_ID "1" and MEMBER_ID "2". Check each class's
    /// own values rather than assuming matching names share a key.
    /// </summary>
    public class WreceiptTagInfo
    {
        #region 查询结算会员名称请求

        /// <summary>
        /// 查询结算会员名称请求字段
        /// </summary>
        public static class ClearingNameRequest
        {
            //消息类型
            public const string MESSAGE_TAG = "622";
            //会员编号
            public const string MEMBER_ID = "1";
        }
        /// <summary>
        /// 查询结算会员名称回复字段
        /// </summary>
        public static class ClearingNameResponse
        {
            //会员名称
            public const string MEMBER_NAME = "1";
        }

        #endregion

        #region 请求会员交割

        /// <summary>
        /// 查询会员名称请求字段
        /// </summary>
        public static class MemberNameRequest
        {
            //消息类型
            public const string MESSAGE_TAG = "606";
            //会员编号
            public const string MEMBER_ID = "1";

        }
        /// <summary>
        /// 查询会员名称回复字段
        /// </summary>
        public static class MemberNameResponse
        {
            //会员编号
            public const string MEMBER_ID = "1";
            //会员名称
            public const string MEMBER_NAME = "2";
        }

        #endregion

        #region 查询会员资金请求
        /// <summary>
        /// 查询会员可用资金请求字段
        /// </summary>
        public static class MemberFundQueryRequest
        {

            /// <summary>
            /// Message-type tag for the member fund query. Like every MESSAGE_TAG here, it goes to
            /// Packet.CreateRequestMessage rather than into a row. The MESSAGE_TAG values in this
            /// class all differ from one another, and a new message class needs a value of its own.
            /// The reply, MemberFundQueryResponse, keeps MEMBER_ID at "1" as in the request and
            /// puts its three amounts at "2" to "4".
            /// </summary>
            public const string MESSAGE_TAG = "608";
            //会员编号
            public const string MEMBER_ID = "1";
        }
        /// <summary>
        /// 查询会员资金应答字段
        /// </summary>
        public static class MemberFundQueryResponse
        {
            //会员编号
            public const string MEMBER_ID = "1";
            //可用资金
            public const string AVLB_FUND = "2";
            //持仓占用资金
            public const string POSITION_OCCP = "3";
            //实时盈亏
            public const string REALTIME_BALANCE = "4";
        }
        #endregion

        #region 查询会员仓单请求
        /// <summary>
        /// 查询会员仓单请求字段
        /// </summary>
        public static class MemberWreceiptQueryRequest
        {
            //消息类型 
            public const string MESSAGE_TAG = "609";
            //会员编号
            public const string MEMBER_ID = "1";
            //货物编号
            public const string CONTRACT_ID = "2";
        }
        /// <summary>
        /// 查询会员仓单请求字段
        /// </summary>
        public static class MemberWreceiptQueryResponse
        {
            //货物编号
            public const string CONTRACT_ID = "1";
            //会员编号
            public const string MEMBER_ID = "2";
            // 可用数量
            public const string AVLB_QTT = "3";
            // 占用数量
            public const string OCCP_QTT = "4";
            // 总量
            public const string TOTAL_QTT = "5";
        }

        #endregion

        #region 查询会员金额及仓单请求
        /// <summary>
        /// 查询会员金额及仓单请求字段
        /// </summary>
        public static class MemberPositionQueryRequest
        {
            //消息类型 
            public const string MESSAGE_TAG = "610";
            //会员编号
            public const string MEMBER_ID = "1";
            //货物编号
            public const string CONTRACT_ID = "2";
        }
        /// <summary>
        /// 查询会员金额及仓单应答字段
        /// </summary>
        public static class MemberPositionQueryResponse
        {
            //货物编号
            public const string CONTRACT_ID = "1";
            //会员编号
            public const string MEMBER_ID = "2";
            //可用资金总量
            public const string AVLB_QTT_FUND = "3";
            //保证金数量
            public const string DEPOSIT_NUM = "4";
            //可用仓单数量
            public const string AVLB_QTT_WRECEIPT = "5";
            //合计资金成本
            public const string FUND_TOTAL_COST = "6";
            //合计仓单成本
            public const string WRECEIPT_TOTAL_COST = "7";
            //合计资金数量
            public const string FUND_TOTAL_QTT = "8";
            //合计仓单数量
            public const string WRECEIPT_TOTAL_QTT = "9";
        }
        #endregion

        #region 查询融抵货记录请求
        ///<summary>
        /// 查询融抵货记录请求字段
        /// </summary>
        public static class ReplaceLogRequest
        {
            //请求消息类型 
            public const string MESSAGE_TAG = "611";
            //起始时间
            public const string TIME_START = "1";
            //截至时间
            public const string TIME_END = "2";
            //当前位置
            public const string CUR_POSITION = "3";
            //每页请求记录数
            public const string PER_PAGE = "4";
        }
        /// <summary>
        /// 查询融抵货记录回复字段
        /// </summary>
        public static class ReplaceLogResponse
        {
            //总记录数 
            public const string TOTAO_SIZE = "1";
            //当前位置 
            public const string CUR_POSITION = "2";
            //每次请求的记录个数  
            public const string PER_PAGE = "3";
            //记录列表
            public const string LOG_LIST = "4";
            //会员编号 
            public const string MEMBER_ID = "1";
            //融抵货类型  
            public const string TYPE = "2";
            //货物编号
            public const string CONTRACT_ID = "3";
            //数量
            public const string QTT = "4";
            //资金数量(单位：分) 
            public const string AMOUNT = "5";
            //备注
            public const string REMARK = "6";
            //操作员
            public const string OPERATOR = "98";
            //操作时间 
            public const string OPERATE_TIME = "99";
        }
        #endregion

        #region 融抵货请求
        /// <summary>
        /// 融抵货请求字段
        /// </summary>
        public static class ReplaceRequest
        {
            //消息类型
            public const string MESSAGE_TAG = "862";
            //会员编号
            public const string MEMBER_ID = "1";
            //操作类型
            public const string TYPE = "2";
            //货物编号
            public const string CONTRACT_ID = "3";
            //数量
            public const string QTT = "4";
            //备注
            public const string REMARK = "5";
        }
        #endregion

        #region 添加仓库请求

        /// <summary>
        /// 添加仓库请求字段
        /// </summary>
        public static class WareHouseAddResquest
        {

            //操作类型
            public const string MESSAGE_TAG="601";
            //仓库名称
            public const string WAREHOUSE_NAME="1";
            //仓库地址
            public const string ADDRESS="2";
            //仓库电话
            public const string PHONE="3";
            //联系人
            public const string CONTACTOR="4";
            //联系电话
            public const string CONTACT_PHONE="5";
            //简介备注
            public const string REMARK="6";
        }
        /// <summary>
        /// 添加仓库回复字段
        /// </summary>
        public static class WareHouseAddResponse
        {        
            //仓库编号
            public const string ID="1";
        }
        #endregion

        #region 创建修改删除请求

        /// <summary>
        /// 删除仓库请求字段
        /// </summary>
        public static class WareHouseDeleteResquest
        {
            //操作类型
            public const string MESSAGE_TAG="602";
			//仓库编号
            public const string WAREHOUSE_ID="1";
            
        }

        /// <summary>
        /// 编辑仓库请求字段
        /// </summary>
        public static class WareHouseEditResquest
        {
            //操作类型
            public const string MESSAGE_TAG="603";

            //仓库编号
            public const string WAREHOUSE_ID="1";
            //仓库名称
            public const string WAREHOUSE_NAME="2";
            //仓库地址
            public const string ADDRESS="3";
            //仓库电话
            public const string PHONE="4";
            //联系人
            public const string CONTACTOR="5";
            //联系电话
            public const string CONTACT_PHONE="6";
            //简介备注
            public const string REMARK="7";
        }
        #endregion

        #region 获取名称ID请求
        /// <summary>
        /// 取得仓库编号与名称请求字段
        /// </summary>
        public static class WareHouseNameRequest
        {
            
            //操作类型
            public const string MESSAGE_TAG="605";
        }
        /// <summary>
        /// 取得仓库编号与名称响应字段
        /// </summary>
        public static class WareHouseNameResponse
        {
            //仓库ID 
            public const string WAREHOUSE_ID="1";
            //仓库名称 
            public const string WREAHOUSE_NAME="2";
        }
        #endregion

        #region 查询仓库请求
        ///<summary>
        /// 查看仓库请求字段
        /// </summary>
        public static class WareHouseQueryResquest
        {
            
            //操作类型
            public const string MESSAGE_TAG="600";
            //仓库名称
            public const string WAREHOUSE_NAME="1";

            //交易品种编号
            public const string GOOD_NAME="4";

            //当前位置
            public const string CUR_POSITION="2";
            //每页请求记录数
            public const string PER_PAGE="3";

        }
        ///<summary>
        /// 查看仓库应答字段
        /// </summary>
        public static class WareHouseQueryResponse{
            //总记录数  
            public const string TOTAL_SIZE="1";
            //当前位置
            public const string START="2";
            //请求记录数 
            public const string LIMIT="3";
            //仓库信息
            public const string WAREHOUSE_INFO="4";

            //交易品种名称
            public const string GOODS_NAME="1";
            //仓库编号
            public const string ID="2";
            //仓库名称
            public const string NAME="3";
            //仓库地址
            public const string ADDRESS="4";
            //仓库电话
            public const string PHONE="5";
            //联系人
            public const string CONTACTOR="6";
            //联系电话
            public const string CONTACT_PHONE="7";
            //简介备注
            public const string REMARK="8";
            
        }
  #endregion

        #region//仓单撤销请求

        /// <summary>
        /// Keys of the receipt cancel request, sent under MESSAGE_TAG "860"; it declares no list
        /// key, so all six fields are plain row fields. WRECEIPT_ID is "1" here as in the register
        /// and edit requests, but the rest do not line up. GOODS_ID, REGISTER_NUM, REAL_NUM and
        /// REMARK are 2, 3, 5 and 6 here against 3, 7, 8 and 14 in WreceiptRegisterRequest, so one
        /// class's constant cannot stand in for the other's.
        /// </summary>
        public static class WreceiptCancleRequest
        {
            //操作类型
            public const string MESSAGE_TAG = "860";
            //仓单编号
            public const string WRECEIPT_ID = "1";
            //交易品种编号
            public const string GOODS_ID = "2";
            //登记数量
            public const string REGISTER_NUM = "3";
            //可用数量
            public const string AVAILABLE_NUM = "4";
            //实际库量
            public const string REAL_NUM = "5";
            //备注
            public const string REMARK = "6";

        }
        #endregion

        #region 仓单注册请求

        /// <summary>
        /// Keys used by WreceiptRegisterRequest.WreceiptRegister. Keys 1 to 14 are scalar fields of
        /// the top-level row, and GOODS_LIST "15" holds a nested group whose rows use the G_ keys 2
        /// to 8. Those values collide with top-level ones, for instance G_CARGO_ID "2" against
        /// MEMBER_ID "2". This works only because the builder writes the G_ keys on the nested
        /// rows.
        /// </summary>
        public static class WreceiptRegisterRequest
        {
            //操作类型
            public const string MESSAGE_TAG = "858";
            //仓单编号
            public const string WRECEIPT_ID = "1";
            //会员编号
            public const string MEMBER_ID = "2";
            //交易品种编号
            public const string GOODS_ID = "3";
            //仓库编号
            public const string WAREHOUSE_ID = "4";
            //交割卡号
            public const string CARD_ID = "5";
            //通知单号
            public const string NOTIFICATION_NO = "6";
            //注册数量
            public const string REGISTER_NUM = "7";
            //实际库量
            public const string REAL_NUM = "8";
            //货物名称
            public const string GOODS = "9";
            //规格型号
            public const string SPECIFICATION = "10";
            //工厂
            public const string FACTORY = "11";
            //折价系数
            public const string AGIO = "12";
            //有效期
            public const string DATE = "13";
            //备注
            public const string REMARK = "14";
            //货单列表
            public const string GOODS_LIST = "15";
            //货物编号
            public const string G_CARGO_ID = "2";
            //规格型号
            public const string G_SPECIFICATION = "3";
            //牌号
            public const string G_BRAND_NO = "4";
            //产地
            public const string G_ORIGIN_AREA = "5";
            //数量
            public const string G_QTT = "6";
            //备注
            public const string G_REMARK = "7";
            //操作标识
            public const string G_OPERATOR_TYPE = "8";
        }

        /// <summary>
        /// Reply keys for registration. The top row carries WRECEIPT_ID "1", REAL_NUM "2" and
        /// RESULT_LIST "3", a group whose rows hold G_CARGO_ID, G_TYPE and G_ERROR at 1 to 3. The
        /// goods id therefore travels under "2" in the request's goods rows but comes back under
        /// "1" in the result rows.
        /// </summary>
        public static class WreceiptRegisterResponse
        {
            //仓单编号
            public const string WRECEIPT_ID = "1";
            //实际库量
            public const string REAL_NUM = "2";
            //操作结果列表
            public const string RESULT_LIST = "3";
            //货物编号
            public const string G_CARGO_ID = "1";
            //操作类型
            public const string G_TYPE = "2";
            //未传或传错数据描述
            public const string G_ERROR = "3";
        }
        #endregion

        #region 仓单编辑请求

        /// <summary>
        /// Keys used by WreceiptRegisterRequest.WreceiptEdit. Apart from MESSAGE_TAG ("1245"
        /// against "858"), every constant here has the same name and value as in
        /// WreceiptRegisterRequest. Registration and edit messages therefore share one field
        /// layout, including the GOODS_LIST group with its G_ keys 2 to 8. Changing a key in only
        /// one of the two classes makes the layouts differ.
        /// </summary>
        public static class WreceiptEditRequest
        {
            //操作类型
            public const string MESSAGE_TAG = "1245";
            //仓单编号
            public const string WRECEIPT_ID = "1";
            //会员编号
            public const string MEMBER_ID = "2";
            //交易品种编号
            public const string GOODS_ID = "3";
            //仓库编号
            public const string WAREHOUSE_ID = "4";
            //交割卡号
            public const string CARD_ID = "5";
            //通知单号
            public const string NOTIFICATION_NO = "6";
            //注册数量
            public const string REGISTER_NUM = "7";
            //实际库量
            public const string REAL_NUM = "8";
            //货物名称
            public const string GOODS = "9";
            //规格型号
            public const string SPECIFICATION = "10";
            //工厂
            public const string FACTORY = "11";
            //折价系数
            public const string AGIO = "12";
            //有效期
            public const string DATE = "13";
            //备注
            public const string REMARK = "14";
            //货单列表
            public const string GOODS_LIST = "15";
            //货物编号
            public const string G_CARGO_ID = "2";
            //规格型号
            public const string G_SPECIFICATION = "3";
            //牌号
            public const string G_BRAND_NO = "4";
            //产地
            public const string G_ORIGIN_AREA = "5";
            //数量
            public const string G_QTT = "6";
            //备注
            public const string G_REMARK = "7";
            //操作标识
            public const string G_OPERATOR_TYPE = "8";
        }
        /// <summary>
        /// Edit reply keys, equal in name and value to WreceiptRegisterResponse. WRECEIPT_ID,
        /// REAL_NUM and the RESULT_LIST group sit at 1 to 3 on the top row, and G_CARGO_ID, G_TYPE
        /// and G_ERROR sit at 1 to 3 inside each result row.
        /// </summary>
        public static class WreceiptEditResponse
        {
            //仓单编号
            public const string WRECEIPT_ID = "1";
            //实际库量
            public const string REAL_NUM = "2";
            //操作结果列表
            public const string RESULT_LIST = "3";
            //货物编号
            public const string G_CARGO_ID = "1";
            //操作类型
            public const string G_TYPE = "2";
            //未传或传错数据描述
            public const string G_ERROR = "3";
        }
        #endregion

        #region 仓单注册查询请求

        /// <summary>
        /// Keys written by WreceiptRegisterRequest.WreceiptManifestQuery on a single row with no
        /// nested group. CUR_POSITION "16" and PER_PAGE "17" are always present, and the other
        /// fifteen are filters added only when the caller gives a value. AGIO_LOW and AGIO_HIGH,
        /// like DATE_START and DATE_END, bound one range from each side, and the builder may send
        /// either bound alone. The reply uses different paging keys: START "2" and LIMIT "3" in
        /// WreceiptGoodResponse.
        /// </summary>
        public static class WreceiptGoodRequest
        {
            //操作类型
            public const string MESSAGE_TAG = "607";
            //会员编号
            public const string MEMBER_ID = "1";
            //会员名称
            public const string MEMBER_NAME = "2";
            //仓单编号
            public const string WRECEIPT_ID = "3";
            //货物编号
            public const string GOODS_ID = "4";
            //仓库编号
            public const string WAREHOUSE_ID="5";
            //交割卡号
            public const string CARD_ID="6";
            //通知单号
            public const string NOTIFICATION_NO="7";
            //交割单名称
            public const string GOODS="8";
            //规格型号
            public const string SPECIFICATION="9";
            //工厂
            public const string FACTORY="10";
            //折价系数(最小）
            public const string AGIO_LOW="11";
            //折价系数(最大）
            public const string AGIO_HIGH="12";
            //有效期（开始时间）
            public const string DATE_START = "13";
            //有效期（终止时间） 
            public const string DATE_END = "14";
            //状态
            public const string STATUS = "15";
            //当前位置 （第几条记录开始） 
            public const string CUR_POSITION = "16";
            //每页请求记录数 
            public const string PER_PAGE = "17";

        }

        /// <summary>
        /// Keys read by QueryWreceiptGoodResponse.Convert at three levels. The message's first row
        /// uses 1 to 4: TOTAL_SIZE, START, LIMIT and the WRECEIPT_INFO group. Each receipt row in
        /// that group uses 1 to 25, with LIST_CARGO "16" as its goods group, and each goods row
        /// uses the G_ keys 1 to 7. So "1" means TOTAL_SIZE on the first row, WRECEIPT_ID on a
        /// receipt row and G_CARGO_ID on a goods row. TOTAL_QTT_SUM, QTT_SUM and AVLB_QTT_SUM sit
        /// on the receipt rows, not beside TOTAL_SIZE.
        /// </summary>
        public static class WreceiptGoodResponse
        {
            //总记录数  
            public const string TOTAL_SIZE = "1";
            //当前位置
            public const string START = "2";
            //请求记录数 
            public const string LIMIT = "3";
            //仓单信息
            public const string WRECEIPT_INFO = "4";
            //仓单编号
            public const string WRECEIPT_ID = "1";
            //会员编号
            public const string MEMBER_ID = "2";
            //交易品种编号
            public const string GOODS_ID = "3";
            //仓库编号
            public const string WAREHOUSE_ID="4";
            //交割卡号
            public const string CARD_NO="5";
            //通知单号
            public const string NOTIFICATION_NO="6";
            //登记数量
            public const string TOTAL_QTT="7";
            //折价系数
            public const string PRICE_TO_EACH="8";
            //可用数量
            public const string AVA_NUM="9";
            //实际库量
            public const string REAL_QTT="10";
            //货物名称
            public const string GOODS="11";
            //规格型号
            public const string SPECIFICATION="12";
            //工厂
            public const string FACTORY="13";
            //折价系数
            public const string AGIO="14";
            //有效期
            public const string VALIDATE_DATE="15";
            //货单列表
            public const string LIST_CARGO="16";
            //备注
            public const string REMARK="17";
            //状态
            public const string STATUS="18";
            //冻结（风险管理处理）
            public const string FRZ_RISK="19";
            //冻结（交割预配）
            public const string FRZ_DELIVERY="20";
            //交割中数量
            public const string DELIVERIED_QTT="21";
            //出入库时间
            public const string OPP_TIME = "22";


            //总记录数 登记数量
            public const string TOTAL_QTT_SUM = "23";
            //总记录数 交割数量
            public const string QTT_SUM = "24";
            //总记录数 可用数量
            public const string AVLB_QTT_SUM = "25";


            //货物编号
            public const string G_CARGO_ID = "1";
            //规格型号
            public const string G_SPECIFICATION = "2";
            //牌号
            public const string G_BRAND_NO = "3";
            //产地
            public const string G_ORIGIN_AREA = "4";
            //数量
            public const string G_QTT = "5";
            //备注
            public const string G_REMARK = "6";
            //交割商品是否可用
            public const string G_ENABLE_USE ="7";
             

        }
        #endregion

    }
    #endregion
}
