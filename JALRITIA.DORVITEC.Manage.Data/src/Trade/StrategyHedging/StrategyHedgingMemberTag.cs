using System;

namespace JALRITIA.DORVITEC.Manage.Data.Trade.StrategyHedging
{
    /// <summary>
    /// Field tags for binding members to a hedging strategy. Tag values repeat across the request,
    /// the bound and unbound member records, and the member query. For example, 1 is REQ_ID, RES_ID
    /// and RESMEMBERID_M; 2 is RES_NAME, RES_TYPE_M and REQ_STRTAGYNAME; and 8 is REQ_MEMBERID and
    /// RESMEMBERID. The message type and the enclosing group decide which name applies. Paging uses
    /// 100 to 104, and the record groups use 105 and 106. Each value must match the server, so
    /// renumbering one breaks every message that uses it.
    /// </summary>
    public static class StrategyHedgingMemberTag
    {
        #region 请求标识定义

        /// <summary>
        /// 策略ID
        /// </summary>
        public const string REQ_ID = "1";

        /// <summary>
        /// 会员ID
        /// </summary>
        public const string REQ_MEMBERID = "8";

        /// <summary>
        /// 是否对冲
        /// </summary>
        public const string REQ_ISTIDE = "10";

        /// <summary>
        /// 起始页
        /// </summary>
        public const String PAGE_START = "100";

        /// <summary>
        /// 每页记录数
        /// </summary>
        public const String PAGE_LIMIT = "101";
        #endregion

        #region 返回标识定义
        /// <summary>
        /// 返回起始页
        /// </summary>
        public const String RES_START = "102";

        /// <summary>
        /// 返回每页记录数
        /// </summary>
        public const String RES_LIMIT = "103";

        /// <summary>
        /// 返回总记录
        /// </summary>
        public const String RES_TOTALSIZE = "104";

        /// <summary>
        /// 返回的数据集
        /// </summary>
        public const String RES_GROUP = "105";

        /// <summary>
        /// 返回未绑定会员ID
        /// </summary>
        public const string RES_ID = "1";

        /// <summary>
        /// 未绑定会员名称
        /// </summary>
        public const string RES_NAME = "2";

        /// <summary>
        /// 返回已绑定ID
        /// </summary>
        public const string RESMEMBERID = "8";

        /// <summary>
        /// 已绑定名称
        /// </summary>
        public const string RESMEMBERNAME = "9";

        /// <summary>
        /// 已绑定单元名称
        /// </summary>
        public const string RESUNIT_NAME = "12";

        /// <summary>
        /// 已绑定类型
        /// </summary>
        public const string REQ_TYPE = "11";

        /// <summary>
        /// 数据返回集
        /// </summary>
        public const string REQ_GROUP = "106";
        #endregion

        /// <summary>
        /// 会员编号
        /// </summary>
        public const string RESMEMBERID_M = "1";

        /// <summary>
        /// 会员类型,0-自然人，1-公司
        /// </summary>
        public const string RES_TYPE_M = "2";

        /// <summary>
        /// 会员代码
        /// </summary>
        public const string RES_CODE_M = "3";


        /// <summary>
        /// 品种ID
        /// </summary>
        public const string REQ_GOODSID = "6";

         /// <summary>
        /// 策略名称
        /// </summary>
        public const string REQ_STRTAGYNAME = "2";

        /// <summary>
        /// 对冲比例
        /// </summary>
        public const string RES_RATE = "3";


        /// <summary>
        /// 对冲期限
        /// </summary>
        public const string RES_TREM = "4";

        /// <summary>
        /// 对冲品种标志
        /// </summary>
        public const string RES_ISALL = "5";

        /// <summary>
        /// 对冲品种ID
        /// </summary>
        public const string RES_GOODSID = "6";

        /// <summary>
        /// 对冲品种名称
        /// </summary>
        public const string RES_GOODSNAME = "7";
    }
}
