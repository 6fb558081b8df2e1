/*
 * Holds the numeric string codes used by the trading-management messages. Classes ending in
 * RequestType list request-type codes, and the Tag classes list field keys inside a message row or
 * group. Every Tag class starts its numbering at "1", so the same key means different fields in
 * different classes and only has meaning next to its request type. No two request-type codes in
 * this file share a value, while a few field keys are declared twice under different names.
 */
namespace JALRITIA.DORVITEC.Manage.Data.Trade
{
    using System.Windows.Forms;
    using JALRITIA.Logs;
    using JALRITIA.Net;
    using JALRITIA.DORVITEC.Manage.Data;
    using JALRITIA.DORVITEC.Manage.Runtime;
    /// <summary>
    /// 交易管理消息包字段定义
    /// </summary>
    public class TradingTagInfo
    {
        /// <summary>
        /// Goods codes 362 to 366 cover add, edit and delete, with separate query-all and
        /// query-by-id codes. The CH pair 391 and 392 lies outside that run.
        /// </summary>
        public class GoodsRequestType
        {
            /// <summary>
            /// 交易商品-添加
            /// </summary>
            public const string ADD = "362";
            //交易商品-查询
            public const string QUERY_ALL = "363";
            //交易商品-查询
            public const string QUERY_BY_ID = "364";
            /// <summary>
            /// 交易商品-编辑
            /// </summary>
            public const string EDIT = "365";
            /// <summary>
            /// 交易商品-删除
            /// </summary>
            public const string DELETE = "366";
            /// <summary>
            /// 成活交易商品添加
            /// </summary>
            public const string ADD_CH = "391";
            /// <summary>
            /// 成活交易商品查询
            /// </summary>
            public const string QUERY_CH = "392";
        }

        /// <summary>
        /// Keys 1 to 6 for a goods row. GOODS_PROPERTIES and GOODS_LIST both equal "5", so either
        /// name reads or writes the same field.
        /// </summary>
        public class GoodsTag
        {
            /// <summary>
            /// 商品ID
            /// </summary>
            public const string GOODS_ID = "1";
            /// <summary>
            /// 商品名
            /// 
            /// </summary>
            public const string GOODS_NAME = "2";
            /// <summary>
            /// 父品种
            /// </summary>
            public const string PARENT_ID = "3";
            /// <summary>
            /// 交易所代码
            /// </summary>
            public const string EXCHANGE_ID = "4";
            /// <summary>
            /// 品种属性
            /// </summary>
            public const string GOODS_PROPERTIES = "5";
            /// <summary>
            /// 品种属性集合
            /// </summary>
            public const string GOODS_LIST = "5";
            /// <summary>
            /// 经纪公司代码
            /// </summary>
            public const string BROKER_MEMBER_ID = "6";
        }

        /// <summary>
        /// Repeats the GoodsTag keys 1 to 6 with the same values, then adds "7", "10" and "110";
        /// keys 8 and 9 are not assigned here.
        /// </summary>
        public class GoodsCHTag
        {
            /// <summary>
            /// 商品ID
            /// </summary>
            public const string GOODS_ID = "1";
            /// <summary>
            /// 商品名
            /// 
            /// </summary>
            public const string GOODS_NAME = "2";
            /// <summary>
            /// 父品种
            /// </summary>
            public const string PARENT_ID = "3";
            /// <summary>
            /// 交易所代码
            /// </summary>
            public const string EXCHANGE_ID = "4";
            /// <summary>
            /// 品种属性
            /// </summary>
            public const string GOODS_PROPERTIES = "5";
            /// <summary>
            /// 经纪公司代码
            /// </summary>
            public const string BROKER_MEMBER_ID = "6";
            /// <summary> 
            /// 商品ID    
            /// </summary>
            public const string GOODS_ID_CH = "7";
            /// <summary>
            /// 商品状态
            /// </summary>
            public const string STATUS_CH = "10";
            /// <summary>
            /// 商品组
            /// </summary>
            public const string GROUP_CH = "110";

            /// <summary>
            /// Paging keys 102 to 104 have the same values as the paging tags
            /// ExchangeRateQueryResponse reads from its reply, and no other key in this class
            /// reuses them.
            /// </summary>
            public const string START = "102";

            /// <summary>
            /// Page size key, kept apart from TOTAL_SIZE so a page length is never confused with
            /// the overall record count.
            /// </summary>
            public const string LIMIT = "103";

            /// <summary>
            /// Total record count key; its value is independent of START and LIMIT.
            /// </summary>
            public const string TOTAL_SIZE = "104";
        }

        /// <summary>
        /// Keys 1 to 3 for one goods property entry: an id, a display name and a value.
        /// </summary>
        public class GoodsPropertyTag
        {
            /// <summary>
            /// 属性标签
            /// </summary>
            public const string PROPERTY_ID = "1";
            /// <summary>
            /// 属性名称
            /// </summary>
            public const string PROPERTY_NAME = "2";
            /// <summary>
            /// 属性值
            /// </summary>
            public const string PROPERTY_VALUE = "3";
        }

        /// <summary>
        /// Contract codes 367 to 370 follow directly after the goods run. CLEARING_PRICE_TYPE_QUERY
        /// is 387, outside that run.
        /// </summary>
        public class ContractRequestType
        {
            /// <summary>
            /// 交易合约-添加
            /// </summary>
            public const string ADD = "367";
            //交易合约-查询
            public const string QUERY = "368";
            /// <summary>
            /// 交易合约-编辑
            /// </summary>
            public const string EDIT = "369";
            /// <summary>
            /// 交易合约-删除
            /// </summary>
            public const string DELETE = "370";
            /// <summary>
            /// 交易合约-查询结算价类型
            /// </summary>
            public const string CLEARING_PRICE_TYPE_QUERY = "387";
        }
        //交易合约标签
        public class ContractTag
        {
            //交易所代码
            public const string CONTRACT_EXCHANGEID = "1";
            //合约代码
            public const string CONTRACT_ID = "2";
            //合约名称
            public const string CONTRACT_NAME = "3";
            // 合约类型
            public const string CONTRACT_TYPE = "4";
            //品种代码
            public const string CONTRACT_GOODSID = "5";
            //上市基准价格
            public const string CONTRACT_INITPRICE = "6";
            //开始交易日
            public const string CONTRACT_BEGINDAY = "7";
            //结束交易日
            public const string CONTRACT_ENDDAY = "8";
            //交易时段 
            public const string CONTRACT_TIMEID = "9";
            //交易权限 
            public const string CONTRACT_PRIVILEGEID = "10";
            //上市首日涨幅绝对值
            public const string CONTRACT_FIRSTUP = "11";
            //上市首日跌幅绝对值
            public const string CONTRACT_FIRSTDOWN = "12";

            //上市首日保证金调整系数
            public const string CONTRACT_FIRSTRATIO = "13";
            //(实时)涨停板绝对值
            public const string CONTRACT_UP = "14";
            //(实时)跌停板绝对值
            public const string CONTRACT_DOWN = "15";
            //(实时)最大保证金调整系数
            public const string CONTRACT_RATIO = "16";
            //最后交易日涨幅绝对值
            public const string CONTRACT_LASTUP = "17";
            //最后交易日跌幅绝对值
            public const string CONTRACT_LASTDOWN = "18";
            //最后交易日保证金调整系数
            public const string CONTRACT_LASTRATIO = "19";
            //涨跌幅基准值
            public const string CONTRACT_UPDOWNBASE = "20";
            //上市首日手续费调整系数
            public const string CONTRACT_FIRSTFUSE = "21";
            //手续费调整系数
            public const string CONTRACT_FUSE = "22";
            //最后交易日手续费调整系数
            public const string CONTRACT_LASTFUSE = "23";
            //限价单最大下单量
            public const string CONTRACT_MAXQTT = "24";
            //限价单最小下单量
            public const string CONTRACT_MINQTT = "25";
            //最小交易量
            public const string CONTRACT_EACHUNIT = "26";
            //交易单位
            public const string CONTRACT_UNIT = "27";
            //报价单位
            public const string CONTRACT_PRICETYPE = "28";
            //合约乘数
            public const string CONTRACT_PRICETOEACH = "29";
            //乘数单位
            public const string CONTRACT_PRICEUNIT = "30";

            /// <summary>
            /// Keys 31 to 41 continue the contract field numbering straight on from
            /// CONTRACT_PRICEUNIT ("30"), with no gaps.
            /// </summary>
            public const string CONTRACT_MINDIFFPRICE = "31";
            public const string CONTRACT_MINDELIVERYQTT = "32";

            public const string CONTRACT_TAXRATE = "33";
            /// <summary>
            /// Field key "34" is unrelated to the message code
            /// ContractRequestType.CLEARING_PRICE_TYPE_QUERY ("387"), despite the similar name.
            /// </summary>
            public const string CONTRACT_CLEARINGPRICETYPE = "34";

            public const string CONTRACT_DELIVERYTYPE = "35";
            public const string CONTRACT_POSITIONLIMIT = "36";

            public const string CONTRACT_BALANCEPRICETYPE = "37";
            public const string CONTRACT_BALANCETYPE = "38";
            /// <summary>
            /// Keys 39 to 41 end the plain contract fields; paging begins at key 42.
            /// </summary>
            public const string CONTRACT_STATE = "39";
            public const string CONTRACT_OPERATOR = "40";
            public const string CONTRACT_OPERATETIME = "41";

            /// <summary>
            /// Paging keys 42 to 44 are declared twice. PAGE_START, PAGE_LIMIT and TOTALSIZE below
            /// carry the same values, so either set of names addresses the same fields.
            /// </summary>
            public const string CONTRACT_PAGESTART = "42";
            public const string CONTRACT_PAGELIMIT = "43";
            public const string CONTRACT_TOTALSIZE = "44";
            /// <summary>
            /// 保证金结构变更
            /// </summary>
            public const string CONTRACT_DEPOSIT_CHANGE = "45";
            /// <summary>
            /// Key "46", one of the change-related keys alongside CONTRACT_DEPOSIT_CHANGE ("45")
            /// and DELIVERY_BALANCE_TYPE ("48").
            /// </summary>
            public const string CONTRACT_DELIVERY_CHANGE = "46";

            /// <summary>
            /// Key "47". After it, only DELIVERY_BALANCE_TYPE ("48") is higher among the contract
            /// keys.
            /// </summary>
            public const string CONTRACT_LIST = "47";
            /// <summary>
            /// 每页记录数起始位置
            /// </summary>
            public const string PAGE_START = "42";
            /// <summary>
            /// 每页记录数
            /// </summary>
            public const string PAGE_LIMIT = "43";
            /// <summary>
            /// 总记录数
            /// </summary>
            public const string TOTALSIZE = "44";
            /// <summary>
            /// 交割/结算方式变更
            /// </summary>
            public const string DELIVERY_BALANCE_TYPE = "48";

        }

        /// <summary>
        /// Two keys, a sequence and an effective time, numbered from "1" again. They cannot share a
        /// row with contract fields, where "1" and "2" mean exchange id and contract id.
        /// </summary>
        public class ChangeTag
        {
            /// <summary>
            /// 变更序号
            /// </summary> 
            public const string CHANGE_SEQ = "1";
            /// <summary>
            /// 变更生效时间
            /// </summary>
            public const string CHANGE_TIME = "2";
        }

        /// <summary>
        /// Keys 1 to 4 for one clearing-price entry: an id, a type, a value and a unit.
        /// </summary>
        public class ClearingPriceTag
        {
            /// <summary>
            /// ID
            /// </summary>
            public const string ID = "1";
            /// <summary>
            /// 名称
            /// </summary>
            public const string TYPE = "2";
            /// <summary>
            /// 值
            /// </summary>
            public const string VALUE = "3";
            /// <summary>
            /// 单位
            /// </summary>
            public const string UNIT = "4";
        }

        /// <summary>
        /// Trading-day codes 351 to 354 are the lowest request-type codes in this file. QUERY_NOC
        /// at 390 lies outside that run.
        /// </summary>
        public class TradingDayRequestType
        {
            /// <summary>
            /// 交易日期-添加
            /// </summary>
            public const string ADD = "351";
            //交易日期-查询
            public const string QUERY = "352";
            /// <summary>
            /// 交易日期-编辑
            /// </summary>
            public const string EDIT = "353";
            /// <summary>
            /// 交易日期-删除
            /// </summary>
            public const string DELETE = "354";
            /// <summary>
            /// 交易日期-查询自然日，开清算日
            /// </summary>
            public const string QUERY_NOC = "390";
        }
        // 交易日
        public class TradingDayTag
        { 
            /// <summary>
            /// 开始日期
            /// </summary>
            public const string START_DATE = "1";
            /// <summary>
            /// 结束日期  
            /// </summary>
            public const string END_DATE = "2";
            /// <summary>
            /// 日期类型
            /// </summary>
            public const string DATE_TYPE = "3";
            /// <summary>
            /// 开市日
            /// </summary>
            public const string OPEN_DAY = "4";
            /// <summary>
            /// 交易月
            /// </summary>
            public const string TRADING_MONTH = "5";
            /// <summary>
            /// 清算日
            /// </summary>
            public const string CLEARING = "6";
        }

        /// <summary>
        /// Three day keys numbered 1 to 3. TradingDayTag uses "4" for the open day and "6" for
        /// clearing, so the same kinds of day sit under different keys in the two classes.
        /// </summary>
        public class NaturalOpenClearingDaysTag
        {
            /// <summary>
            /// 自然日
            /// </summary>
            public const string NATURALDAY = "1";
            /// <summary>
            /// 开市日
            /// </summary>
            public const string OPENDAY = "2";
            /// <summary>
            /// 清算日
            /// </summary>
            public const string CLEARINGDAY = "3";
        }

        /// <summary>
        /// Trading-hour codes 355 to 359 follow the trading-day run, with separate query-all and
        /// query-by-id codes as in GoodsRequestType.
        /// </summary>
        public class TradingHourRequestType
        {
            /// <summary>
            /// 交易时段-添加
            /// </summary>
            public const string ADD = "355";
            //交易时段-查询
            public const string QUERY_ALL = "356";
            //交易时段-查询
            public const string QUERY_BY_ID = "357";

            /// <summary>
            /// 交易时段-编辑
            /// </summary>
            public const string EDIT = "358";
            /// <summary>
            /// 交易时段-删除
            /// </summary>
            public const string DELETE = "359";
        }

        /// <summary>
        /// Keys 1 to 5 for one trading-hour row: id, name, start time, end time and status.
        /// </summary>
        public class TradingHourTag
        {
            // 时间段ID
            public const string ID = "1";
            //时间段名称
            public const string NAME = "2";
            //开始时间
            public const string START_TIME = "3";
            //结束时间
            public const string END_TIME = "4";
            // 状态
            public const string STATUS = "5";
        }

        /// <summary>
        /// Only two codes here. QUERY (360) is numerically lower than EDIT (361) even though it is
        /// declared second.
        /// </summary>
        public class TradingStateRequestType
        {
            //交易状态-编辑
            public const string EDIT = "361";
            //交易状态-查询
            public const string QUERY = "360";
        }

        /// <summary>
        /// Permission codes 371 to 374, in add, query, edit, delete order.
        /// </summary>
        public class TradingPermissionRequestType
        {
            /// <summary>
            /// 交易权限-添加
            /// </summary>
            public const string ADD = "371";
            //交易权限-查询
            public const string QUERY = "372";
            /// <summary>
            /// 交易权限-编辑
            /// </summary>
            public const string EDIT = "373";
            /// <summary>
            /// 交易权限-删除
            /// </summary>
            public const string DELETE = "374";
        }
        /// <summary>
        /// Deposit-strategy codes run from 375 to 378. QUERY is 376 and EDIT is 377, so the
        /// declaration order here does not follow the numbers.
        /// </summary>
        public class DepositStrategyRequestType
        {
            /// <summary>
            /// 保证金策略-添加
            /// </summary>
            public const string ADD = "375";
            /// <summary>
            /// 保证金策略-编辑
            /// </summary>
            public const string EDIT = "377";
            //保证金策略-查询
            public const string QUERY = "376";
            /// <summary>
            /// 保证金策略-删除
            /// </summary>
            public const string DELETE = "378";
        }
        /// <summary>
        /// Fee-strategy codes 379 to 382, in add, query, edit, delete order.
        /// </summary>
        public class FeeStrategyRequestType
        {
            /// <summary>
            /// 手续费策略-添加
            /// </summary>
            public const string ADD = "379";
            //手续费策略-查询
            public const string QUERY = "380";
            /// <summary>
            /// 手续费策略-编辑
            /// </summary>
            public const string EDIT = "381";
            /// <summary>
            /// 手续费策略-删除
            /// </summary>
            public const string DELETE = "382";
        }
        /// <summary>
        /// Trading-strategy codes 383 to 386 plus CONTENT at 389. Unlike the other RequestType
        /// classes, its constants carry a TRADING_STRATEGY_ prefix, and EDIT (385) is declared
        /// after DELETE (386).
        /// </summary>
        public class TradingStrategyRequestType
        {
            /// <summary>
            /// 交易策略-添加
            /// </summary>
            public const string TRADING_STRATEGY_ADD = "383";
            //交易策略-查询
            public const string TRADING_STRATEGY_QUERY = "384";
            /// <summary>
            /// 交易策略-删除
            /// </summary>
            public const string TRADING_STRATEGY_DELETE = "386";
            //交易策略-编辑
            public const string TRADING_STRATEGY_EDIT = "385";
            /// <summary>
            /// 交易策略-内容
            /// </summary>
            public const string TRADING_STRATEGY_CONTENT = "389";
        }

        /// <summary>
        /// 通知管理
        /// </summary>
        public class NoticeRequestType
        {
            /// <summary>
            /// 通知管理-添加
            /// </summary>
            public const string ADD = "411";
            //通知管理-查询
            public const string QUERY = "412";
            /// <summary>
            /// 通知管理-删除
            /// </summary>
            public const string DELETE = "413";
            //通知管理-查询发送信息 
            public const string QUERY_TRACE = "414";
            //通知管理-发送
            public const string SEND = "415";
        }
    }
}
