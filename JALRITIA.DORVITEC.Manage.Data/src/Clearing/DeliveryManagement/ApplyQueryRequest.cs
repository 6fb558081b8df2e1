using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement
{
    /// <summary>
    /// 交割申请查询
    /// </summary>
    public static class ApplyQueryRequest
    {
        /// <summary>
        /// 消息类型
        /// </summary>
        public const string MESSAGE_TAG = "1119";

        /// <summary>
        /// 選填 會員ID
        /// </summary>
        public const string MEMBER_ID = "1";

        /// <summary>
        /// 選填 合同編號
        /// </summary>
        public const string CONTRACT_ID = "2";

        /// <summary>
        /// 選填 商品ID
        /// </summary>
        public const string GOOD_ID = "3";

        /// <summary>
        /// 選填 開始時間
        /// </summary>
        public const string START_TIME = "4";

        /// <summary>
        /// 選填 結束時間
        /// </summary>
        public const string END_TIME = "5";

        /// <summary>
        /// 選填 有效
        /// </summary>
        public const string IS_VALID = "6";

        /// <summary>
        /// 查詢當前位置
        /// </summary>
        public const string CUR_POSITION = "7";

        /// <summary>
        /// 每页记录数
        /// </summary>
        public const string PER_PAGE = "8";

        /// <summary>
        /// 状态
        /// </summary>
        public const string STATUS = "9";
    }

    /// <summary>
    /// TOTAL_SIZE, CUR_POSITION, PER_PAGE and APPLY_INFO are fields of the top-level row. ID and
    /// every tag after it are fields of the rows inside APPLY_INFO, which is why values "1" to "4"
    /// appear twice. MEMBER_NAME is "28" and DEPOSIT_WAY is "30", outside the running sequence. So
    /// go by the constant, not by position, when reading a row. The risk converters read their
    /// paging from the same numbers and their records from group "4". Like those converters, they
    /// pass tags "2", "3" and "1" to PageResult in that order. STATUS holds the codes 1 to 5 listed
    /// above. BUY_DIRECTION uses 1 for buy and 2 for sell.
    /// </summary>
    public static class ApplyQueryResponse
    {
        /// <summary>
        /// 总记录数
        /// </summary>
        public const string TOTAL_SIZE = "1";
        /// <summary>
        /// 当前位置
        /// </summary>
        public const string CUR_POSITION = "2";

        /// <summary>
        /// 每页记录数
        /// </summary>
        public const string PER_PAGE = "3";

        /// <summary>
        /// 交割申請列表
        /// </summary>
        public const string APPLY_INFO = "4";

        /// <summary>
        /// 交割編號
        /// </summary>
        public const string ID = "1";

        /// <summary>
        /// 會員ID
        /// </summary>
        public const string MEMBER_ID = "2";

        /// <summary>
        /// 會員名稱
        /// </summary>
        public const string MEMBER_NAME = "28";   

        /// <summary>
        /// 市場ID
        /// </summary>
        public const string MARKET_ID = "3";

        /// <summary>
        /// 商品ID
        /// </summary>
        public const string GOOD_ID = "4";

        /// <summary>
        /// 合同編碼
        /// </summary>
        public const string CONTRACT_ID = "5";

        /// <summary>
        /// 地區ID
        /// </summary>
        public const string REGION_ID = "6";




        /// <summary>
        /// 地區名稱
        /// </summary>
        public const string REGION_NAME = "7";

        /// <summary>
        /// 倉庫ID
        /// </summary>
        public const string WAREHOUSE_ID = "8";

        /// <summary>
        /// 倉庫名稱
        /// </summary>
        public const string WAREHOUSE_NAME = "9";

        /// <summary>
        /// 品牌ID
        /// </summary>
        public const string BRAND_ID = "10";

        /// <summary>
        /// 品牌名稱
        /// </summary>
        public const string BRAND_NAME = "11";

        /// <summary>
        /// 價格
        /// </summary>
        public const string PRICE = "12";

        /// <summary>
        /// 數量
        /// </summary>
        public const string QTT = "13"; 

        /// <summary>
        /// 剩余數量
        /// </summary>
        public const string LEFT_QTT = "14";

        /// <summary>
        /// 替代金
        /// </summary>
        public const string AGIO = "15";

        /// <summary>
        /// 買賣類型 1--購買 2--出賣
        /// </summary>
        public const string BUY_DIRECTION = "16";

        /// <summary>
        /// 倍數
        /// </summary>
        public const string MUTILPLE = "17";

        /// <summary>
        /// 最小撮合數量
        /// </summary>
        public const string MIN_MATCH_QTT = "18";

        /// <summary>
        /// 交割時間
        /// </summary>
        public const string VALIDATE = "19";

        /// <summary>
        /// 狀態
        /// 
        /// 1 刚申请
        /// 2 部分交割
        /// 3 交割完成
        /// 4 申请过期未交割
        /// 5 已撤销
        /// </summary>
        public const string STATUS = "20";

        /// <summary>
        /// 撤銷操作人ID
        /// </summary>
        public const string CANCLE_OPERATOR_ID = "21";

        /// <summary>
        /// 撤銷操作時間
        /// </summary>
        public const string CANCLE_OPEARTOR_TIME = "22";

        /// <summary>
        /// 撤銷IP
        /// </summary>
        public const string CANCLE_IP = "23";

        /// <summary>
        /// 操作人ID
        /// </summary>
        public const string OPERATOR_ID = "24";

        /// <summary>
        /// 操作时间
        /// </summary>
        public const string OPEARTOR_TIME = "25";

        /// <summary>
        /// 申请IP
        /// </summary>
        public const string APPLY_IP = "26";

        /// <summary>
        /// 备注
        /// </summary>
        public const string REMARK = "27";


        /// <summary>
        /// 保证金收取方式
        /// </summary>
        public const string DEPOSIT_WAY = "30";
    }
}
