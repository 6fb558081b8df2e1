/*
 * Defines the numeric string keys for a risk-monitoring message protocol. Each nested static class
 * describes one message: MESSAGE_TAG, where present, holds the message's tag, and every other
 * constant maps a field name to the short string used as that field's key. Request and push
 * classes carry a tag; response classes carry none and only list keys to read. Paged responses
 * hold two key sets that reuse the same small numbers, one for the paging envelope and one for
 * each row, so each set applies only at its own level. All values are const, so the compiler
 * copies them into callers, and another assembly sees a changed value only after it is rebuilt.
 */
using System;
using JALRITIA.Utils;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Risk {
    /// <summary>
    /// Has no fields or methods of its own and only groups the nested classes, so callers write a
    /// two-part path; for example, RiskTagInfo.RiskGroupQueryRequest.GROUP_NAME yields "1".
    /// </summary>
    public class RiskTagInfo {
        //61.校园实时风险监控--风险管理-分组预警-风险分组查询
        public static class RiskGroupQueryRequest {
            /// <summary>
            /// Field keys are numbered from "1" separately in each class, so GROUP_NAME here and
            /// GROUP_ID in the response class below both use "1" without conflict.
            /// </summary>
            public const String MESSAGE_TAG = "651";

            /**分组名称 不能为空，允许模糊查询*/
            public const String GROUP_NAME = "1";
        }

        /// <summary>
        /// None of the three keys repeat a number, so all three sit at one level; compare the paged
        /// classes further down, where the envelope and its rows reuse the same numbers.
        /// </summary>
        public static class RiskGroupQueryResponse {
            /**序列号 不能为空 number*/
            public const String GROUP_ID = "1";
            /**分组名称 不能为空*/
            public const String GROUP_NAME = "2";
            /**备注*/
            public const String REMARK = "3";
        }

        //62.校园实时风险监控--风险管理-分组预警-风险分组增加
        public static class RiskGroupAddRequest {
            /// <summary>
            /// Only the name and remark are sent, at "1" and "2". In the edit message, tag "655",
            /// GROUP_ID takes "1" and pushes the name and remark to "2" and "3", so one name does
            /// not keep one key across messages.
            /// </summary>
            public const String MESSAGE_TAG = "653";

            /**分组名称 不能为空，允许模糊查询 string*/
            public const String GROUP_NAME = "1";
            /**备注*/
            public const String GROUP_REMARK = "2";
        }

        /// <summary>
        /// The new group's id comes back under "1", the same key GROUP_ID uses in the edit, delete
        /// and delete-response classes.
        /// </summary>
        public static class RiskGroupAddResponse {
            /**序列号 不能为空 number*/
            public const String GROUP_ID = "1";
        }

        //63.校园实时风险监控--风险管理-分组预警-风险分组修改
        public static class RiskGroupEditRequest {
            /// <summary>
            /// Same two fields as the add message, each moved up by one because GROUP_ID occupies
            /// "1". Code that fills both messages must take the keys from each class rather than
            /// share them.
            /// </summary>
            public const String MESSAGE_TAG = "655";

            /**序列号 不能为空 number*/
            public const String GROUP_ID = "1";
            /**分组名称 不能为空，允许模糊查询 string*/
            public const String GROUP_NAME = "2";
            /**备注*/
            public const String GROUP_REMARK = "3";
        }

        //64.校园实时风险监控--风险管理-分组预警-风险分组删除
        public static class RiskGroupDeleteRequest {
            /// <summary>
            /// Tag "654" falls between the add tag "653" and the edit tag "655", so tag values do
            /// not follow the order of the classes; always use the constant.
            /// </summary>
            public const String MESSAGE_TAG = "654";

            /**序列号 不能为空 number*/
            public const String GROUP_ID = "1";
        }

        /// <summary>
        /// GROUP_ID is echoed under the same key "1" the request used, and ERRORCODE follows at
        /// "2".
        /// </summary>
        public static class RiskGroupDeleteResponse {
            /**序列号 不能为空 number*/
            public const String GROUP_ID = "1";
            /**错误代码 比如该组被占用 number*/
            public const String ERRORCODE = "2";
        }

        //65.校园实时风险监控--风险管理-分组预警-风险查询
        public static class RiskMemberRequest {
            /// <summary>
            /// Unlike the other group messages, this one has paging at "3" and "4", with member
            /// fields after it at "5" and "6". TYPE at "2" decides which sets the reply fills,
            /// using the codes listed on that constant.
            /// </summary>
            public const String MESSAGE_TAG = "652";

            /**分组序列号 不能为空*/
            public const String GROUP_ID = "1";
            /**类型，0表示综合查询（分组信息+风险内交易会员详细信息+风险外交易会员详细信息），1表示风险内的交易会员详细信息，2表示风险外交易会员详细信息 不能为空  number*/
            public const String TYPE = "2";
            /**记录开始位置 number*/
            public const String CUR_POSITION = "3";
            /**每页记录数 number*/
            public const String PER_PAGE = "4";
            /**交易会员id number*/
            public const String MEMBER_ID = "5";
            /**交易会员名称 string*/
            public const String MEMBER_NAME = "6";
        }

        /// <summary>
        /// Holds two layers of keys. The envelope uses "1" to "8": "1" to "4" page and carry the
        /// in-risk member set, and "5" to "8" do the same for the out-of-risk set. The seven keys
        /// from GROUP_ID onward name fields inside one member row of either set. So "1" reads as
        /// IN_TOTAL_SIZE at the top and as GROUP_ID within a row, and "4" reads as IN_GROUPMEMBER
        /// or MEMBER_LEVEL_ID depending on the level.
        /// </summary>
        public static class RiskMemberResponse {
            /**总记录数，返回了几条记录 number*/
            public const String IN_TOTAL_SIZE = "1";
            /**记录开始位置 number*/
            public const String IN_CUR_POSITION = "2";
            /**每页记录数 number*/
            public const String IN_PER_PAGE = "3";
            /**风险内交易会员详细信息集 不能为空*/
            public const String IN_GROUPMEMBER = "4";
            /**总记录数，返回了几条记录 number*/
            public const String OUT_TOTAL_SIZE = "5";
            /**记录开始位置 number*/
            public const String OUT_CUR_POSITION = "6";
            /**每页记录数 number*/
            public const String OUT_PER_PAGE = "7";
            /**风险外交易会员详细信息集 不能为空*/
            public const String OUT_GROUPMEMBER = "8";

            /**分组ID 不能为空 number*/
            public const String GROUP_ID = "1";
            /**交易会员ID 不能为空 number*/
            public const String MEMBER_ID = "2";
            /**交易会员名称 不能为空*/
            public const String MEMBER_NAME = "3";
            /**会员等级 number*/
            public const String MEMBER_LEVEL_ID = "4";
            /**资金持仓 不能为空 number(20,2)*/
            public const String POSITION_OCCP = "5";
            /**可用资金 不能为空 number(20,2)*/
            public const String AVLB_FUND = "6";
            /**风险度 不能为空 number(20,2)*/
            public const String RISK = "7";
        }

        //66.校园实时风险监控--风险管理-会员预警-风险会员查询
        public static class RiskMemberQueryRequest {
            /// <summary>
            /// Three filters at "1" to "3", five risk-calculation parameters at "4" to "8", then
            /// paging at "9" and "10". The first eight keys match MemberQueryRequest one for one;
            /// that class has no paging, so shared building code must add "9" and "10" only here.
            /// </summary>
            public const String MESSAGE_TAG = "678";

            /**会员ID，为空表示无此查询条件 string*/
            public const String MEMBER_ID = "1";

            /**会员名称，为空表示无此查询条件 string*/
            public const String MEMBER_NAME = "2";

            /**分组序列号 为空表示无此查询条件 number*/
            public const String GROUP_ID = "3";

            /**风险计算公式参数*/
            public const String RISK_FORMULA = "4";
            /**风险剔除参数*/
            public const String RISK_EXCEPT = "5";
            /**风险调整-类型参数 0表示不调整和1表示调整*/
            public const String TYPE = "6";
            /**风险调整-n值*/
            public const String N_VALUE = "7";
            /**风险调整-n类型 0表示％和1表示元*/
            public const String TYPE_UNIT = "8";

            /**记录开始位置*/
            public const String CUR_POSITION = "9";

            /**每页记录数*/
            public const String PER_PAGE = "10";
        }

        /// <summary>
        /// The envelope ("1" to "4") and the rows ("1" to "13") overlap, so row fields are read
        /// from the entries under RESULT_LIST and not beside TOTAL_SIZE. REAL_RISK "11" and RISK
        /// "12" are separate keys even though their descriptions name the same quantity; swapping
        /// the constants swaps the values shown.
        /// </summary>
        public static class RiskMemberQueryResponse {
            /**总记录数，返回了几条记录如果查询条件为空时为全部 number*/
            public const String TOTAL_SIZE = "1";

            /**记录开始位置 number*/
            public const String CUR_POSITION = "2";

            /**每页记录数 number*/
            public const String PER_PAGE = "3";

            /**查询结果集 不能为空 列表*/
            public const String RESULT_LIST = "4";

            /**交易会员ID 不能为空 number*/
            public const String MEMBER_ID = "1";
            /**交易会员名称 不能为空*/
            public const String MEMBER_NAME = "2";
            /**可用资金 不能为空number(20,2)*/
            public const String AVLB_FUND = "3";
            /**持仓资金占用 不能为空 number(20,2)*/
            public const String POSITION_OCCP = "4";
            /**虚拟权益 不能为空 number(20,2)*/
            public const String REALTIME_BALANCE = "5";
            /**剔除后可用资金 不能为空 number(20,2)*/
            public const String S_AVLB_FUND = "6";
            /**剔除后持仓资金占用 不能为空 number(20,2)*/
            public const String S_POSITION_OCCP = "7";
            /**剔除后虚拟权益 不能为空 number(20,2)*/
            public const String S_REALTIME_BALANCE = "8";
            /**挂单资金冻结 不能为空 number(20,2)*/
            public const String FRZ_ORDER = "9";
            /**资金风险冻结 不能为空 number(20,2)*/
            public const String FRZ_RISK = "10";
            /**风险度 不能为空 number(20,2)*/
            public const String REAL_RISK = "11";
            /**风险度 number(20,2)*/
            public const String RISK = "12";
            /**绝对资金 number(20,2)*/
            public const String ABS_BALANCE = "13";
        }

        //67.校园实时风险监控--风险管理-分组预警-风险会员增加

        public static class BindUnRequest {
            /// <summary>
            /// GROUP_ID shares key "1" with BindUnResponse, which returns the member ids under "2"
            /// and adds ERRORCODE at "3".
            /// </summary>
            public const String MESSAGE_TAG = "656";

            /**分组序列号 不能为空 number*/
            public const String GROUP_ID = "1";

            //组成员序列号，交易会员代码，可修改类型，enum类型，1添加 2删除  
            //[id[ | id]].[modify_type]
            public const String MEMBER_ID = "2";
            /// <summary>
            /// OPERATE_TYPE has its own key "3" even though the comment above also shows the modify
            /// type inside the member value. Both keys belong to this message and keep their
            /// numbers.
            /// </summary>
            public const String OPERATE_TYPE = "3";
        }

        /// <summary>
        /// ERRORCODE is "3" here, but "2" in RiskGroupDeleteResponse, because the member list
        /// occupies "2". The same constant name therefore maps to different keys in different
        /// messages.
        /// </summary>
        public static class BindUnResponse {
            /**分组序列号 不能为空 number*/
            public const String GROUP_ID = "1";

            /**成员序列号[ | 成员序列号]*/
            public const String MEMBER_ID = "2";

            /**错误代码 number*/
            public const String ERRORCODE = "3";
        }

        //68.校园实时风控监控--风险管理-会员预警-风险会员列表
        public static class MemberQueryRequest {
            /// <summary>
            /// Defines the same eight keys as the first eight of RiskMemberQueryRequest, with no
            /// paging. MemberQueryResponse accordingly defines no total, position or list key.
            /// </summary>
            public const String MESSAGE_TAG = "657";

            /**会员ID，为空表示无此查询条件 string*/
            public const String MEMBER_ID = "1";

            /**会员名称，为空表示无此查询条件 string*/
            public const String MEMBER_NAME = "2";
            /**分组序列号 为空表示无此查询条件 number*/
            public const String GROUP_ID = "3";
            /**风险计算公式参数*/
            public const String RISK_FORMULA = "4";
            /**风险剔除参数*/
            public const String RISK_EXCEPT = "5";
            /**风险调整-类型参数 0表示不调整和1表示调整*/
            public const String TYPE = "6";
            /**风险调整-n值*/
            public const String N_VALUE = "7";
            /**风险调整-n类型 0表示％和1表示元*/
            public const String TYPE_UNIT = "8";
        }

        /// <summary>
        /// All sixteen keys are row fields with no envelope, so every key is read at one level.
        /// Fields shared with other classes sit at other numbers: AVLB_FUND is "7" here, "3" in
        /// RiskMemberQueryResponse and "6" in RiskMemberResponse. Keys cannot be copied between
        /// classes by name alone.
        /// </summary>
        public static class MemberQueryResponse {
            /**分组序列号 不能为空 number*/
            public const String GROUP_ID = "1";
            /**交易会员ID 不能为空 number*/
            public const String MEMBER_ID = "2";
            /**交易会员名称 不能为空*/
            public const String MEMBER_NAME = "3";
            /**币种 不能为空*/
            public const String CUR_ID = "4";
            /**资金持仓 不能为空 number(20,2)*/
            public const String POSITION_OCCP = "5";
            /**总权益 不能为空 number(20,2)*/
            public const String TOTAL = "6";
            /**可用资金 不能为空 number(20,2)*/
            public const String AVLB_FUND = "7";
            /**挂单冻结 不能为空 number(20,2)*/
            public const String FRZ_ORDER = "8";
            /**风险冻结 不能为空 number(20,2)*/
            public const String FRZ_RISK = "9";
            /**交收冻结 不能为空 number(20,2)*/
            public const String FRZ_DELIVERY = "10";
            /**虚拟权益 不能为空 number(20,2)*/
            public const String REALTIME_BALANCE = "11";
            /**剔除前风险度 不能为空 number(20,2)*/
            public const String S_RISK = "12";
            /**剔除后可用资金 不能为空 number(20,2)*/
            public const String P_AVLB_FUND = "13";
            /**出入金额 number(20,2)*/
            public const String INS = "14";
            /**出金额 number(20,2)*/
            public const String OUTS = "15";
            /**绝对资金 number(20,2)*/
            public const String AbsoluteBalance = "16";
        }

        //69.校园实时风控监控--风险管理-会员预警-风险会员预警值查询
        public static class MemberWarningQueryRequest {
            /// <summary>
            /// The twelve threshold keys "1" to "12" match MemberWarningQueryResponse rows and
            /// MemberWarningSetRequest one for one. Only this query adds paging, at "13" and "14".
            /// </summary>
            public const String MESSAGE_TAG = "688";

            /**交易会员ID */
            public const String MEMBER_ID = "1";

            /**最大挂单数量占用（吨）*/
            public const String MAX_DELEGATE_NUM = "2";

            /**最大成交数量占用（吨）*/
            public const String MAX_DEAL_NUM = "3";

            /**最大成交频次（次/天）*/
            public const String DEAL_FRE = "4";

            /**成交总额值(万元) */
            public const String DEAL_TOTAL = "5";
            /**成交总额占比（%）*/
            public const String DEAL_RATIO = "6";
            /**最大挂单占用值(万元) */
            public const String DELEGATE_TOTAL = "7";
            /**最大挂单占用比例(%) */
            public const String DELEGATE_RATIO = "8";
            /**可用资金值(万元)*/
            public const String AVA_FUND = "9";
            /**可用资金占用比例(%) */
            public const String AVA_FUND_RATIO = "10";
            /**总资金值(万元)*/
            public const String TOTAL_FUND = "11";
            /**总资金占用比例(%) */
            public const String TOTAL_FUND_RATIO = "12";

            /**记录开始位置*/
            public const String CUR_POSITION = "13";
            /**每页记录数*/
            public const String PER_PAGE = "14";
        }

        /// <summary>
        /// The envelope takes "1" to "4" and rows restart at "1". Because the row keys equal the
        /// set message's keys, a row read here maps onto MemberWarningSetRequest without
        /// renumbering.
        /// </summary>
        public static class MemberWarningQueryResponse {
            /**总记录数 number*/
            public const String TOTAL_SIZE = "1";

            /**记录开始位置 number*/
            public const String CUR_POSITION = "2";

            /**每页记录数 number*/
            public const String PER_PAGE = "3";

            /**查询列表 */
            public const String LIST = "4";

            /**交易会员ID */
            public const String MEMBER_ID = "1";

            /**最大挂单数量占用（吨）*/
            public const String MAX_DELEGATE_NUM = "2";

            /**最大成交数量占用（吨）*/
            public const String MAX_DEAL_NUM = "3";

            /**最大成交频次（次/天）*/
            public const String DEAL_FRE = "4";

            /**成交总额值(万元) */
            public const String DEAL_TOTAL = "5";

            /**成交总额占比（%）*/
            public const String DEAL_RATIO = "6";

            /**最大挂单占用值(万元) */
            public const String DELEGATE_TOTAL = "7";

            /**最大挂单占用比例(%) */
            public const String DELEGATE_RATIO = "8";

            /**可用资金值(万元)*/
            public const String AVA_FUND = "9";

            /**可用资金占用比例(%) */
            public const String AVA_FUND_RATIO = "10";

            /**总资金值(万元)*/
            public const String TOTAL_FUND = "11";

            /**总资金占用比例(%) */
            public const String TOTAL_FUND_RATIO = "12";
        }

        //70.校园实时风控监控--风险管理-会员预警-风险会员预警值修改
        public static class MemberWarningSetRequest {
            /// <summary>
            /// Tag "687" is one below the query tag "688". The set message carries the same twelve
            /// keys as the query but no paging.
            /// </summary>
            public const String MESSAGE_TAG = "687";

            /**交易会员ID */
            public const String MEMBER_ID = "1";

            /**最大挂单数量占用（吨）*/
            public const String MAX_DELEGATE_NUM = "2";

            /**最大成交数量占用（吨）*/
            public const String MAX_DEAL_NUM = "3";

            /**最大成交频次（次/天）*/
            public const String DEAL_FRE = "4";

            /**成交总额值(万元) */
            public const String DEAL_TOTAL = "5";

            /**成交总额占比（%）*/
            public const String DEAL_RATIO = "6";

            /**最大挂单占用值(万元) */
            public const String DELEGATE_TOTAL = "7";

            /**最大挂单占用比例(%) */
            public const String DELEGATE_RATIO = "8";

            /**可用资金值(万元)*/
            public const String AVA_FUND = "9";

            /**可用资金占用比例(%) */
            public const String AVA_FUND_RATIO = "10";

            /**总资金值(万元)*/
            public const String TOTAL_FUND = "11";

            /**总资金占用比例(%) */
            public const String TOTAL_FUND_RATIO = "12";
        }

        //80.校园实时风控监控--风险管理-合约预警-合约预警查询
        public static class ContractWarningQueryRequest {
            /// <summary>
            /// Follows the member-warning layout of twelve keys, with paging at "13" and "14" only
            /// in the query. Individual numbers differ from the member classes, though: DEAL_FRE is
            /// "4" in both, but DEAL_TOTAL is "9" here and "5" there.
            /// </summary>
            public const String MESSAGE_TAG = "690";

            /**产品ID*/
            public const String GOOD_ID = "1";

            /**合约ID*/
            public const String CONTRACT_ID = "2";

            /**最大交易价格(元)*/
            public const String LIMITS_NUM = "3";

            /**最大交易频次(元)*/
            public const String DEAL_FRE = "4";

            /**挂单总金额（万元）*/
            public const String ORDER_TOTAL = "5";

            /**挂单总金额占比(%)*/
            public const String ORDER_RATIO = "6";

            /**挂单总量(吨)*/
            public const String GOODS_NUM = "7";

            /**挂单总量占比(%)*/
            public const String GOODS_RATIO = "8";

            /**成交总金额（万元）*/
            public const String DEAL_TOTAL = "9";

            /**成交总金额占比(%)*/
            public const String DEAL_RATIO = "10";

            /**交易价格(元)*/
            public const String PRICE = "11";

            /**交易价格占比(%)*/
            public const String PRICE_RATIO = "12";

            /**记录开始位置*/
            public const String CUR_POSITION = "13";
            /**每页记录数*/
            public const String PER_PAGE = "14";
        }

        /// <summary>
        /// The envelope and the rows overlap on "1" to "4". The twelve row keys equal the request's
        /// first twelve, so a returned row maps directly onto ContractWarningSetRequest.
        /// </summary>
        public static class ContractWarningQueryResponse {
            /**总记录数 number*/
            public const String TOTAL_SIZE = "1";

            /**记录开始位置 number*/
            public const String CUR_POSITION = "2";

            /**每页记录数 number*/
            public const String PER_PAGE = "3";
            /**查询列表 */
            public const String LIST = "4";
            /**序列号*/
            public const String GOOD_ID = "1";
            /**合约ID*/
            public const String CONTRACT_ID = "2";
            /**最大交易价格(元)*/
            public const String LIMITS_NUM = "3";
            /**最大交易频次(元)*/
            public const String DEAL_FRE = "4";
            /**挂单总金额（万元）*/
            public const String ORDER_TOTAL = "5";
            /**挂单总金额占比(%)*/
            public const String ORDER_RATIO = "6";
            /**挂单总量(吨)*/
            public const String GOODS_NUM = "7";
            /**挂单总量占比(%)*/
            public const String GOODS_RATIO = "8";
            /**成交总金额（万元）*/
            public const String DEAL_TOTAL = "9";
            /**成交总金额占比(%)*/
            public const String DEAL_RATIO = "10";
            /**交易价格(元)*/
            public const String PRICE = "11";
            /**交易价格占比(%)*/
            public const String PRICE_RATIO = "12";
        }

        //71.校园实时风控监控--风险管理-合约预警-合约预警设置
        public static class ContractWarningSetRequest {
            /// <summary>
            /// Carries the same twelve keys as the contract warning query, minus its paging pair.
            /// </summary>
            public const String MESSAGE_TAG = "689";

            /**产品ID*/
            public const String GOOD_ID = "1";

            /**合约ID*/
            public const String CONTRACT_ID = "2";

            /**最大交易价格(元)*/
            public const String LIMITS_NUM = "3";

            /**最大交易频次(元)*/
            public const String DEAL_FRE = "4";

            /**挂单总金额（万元）*/
            public const String ORDER_TOTAL = "5";

            /**挂单总金额占比(%)*/
            public const String ORDER_RATIO = "6";

            /**挂单总量(吨)*/
            public const String GOODS_NUM = "7";

            /**挂单总量占比(%)*/
            public const String GOODS_RATIO = "8";

            /**成交总金额（万元）*/
            public const String DEAL_TOTAL = "9";

            /**成交总金额占比(%)*/
            public const String DEAL_RATIO = "10";

            /**交易价格(元)*/
            public const String PRICE = "11";

            /**交易价格占比(%)*/
            public const String PRICE_RATIO = "12";
        }

        //75.校园实时风控监控--风险管理-仓单预警-仓单预警查询
        public static class WreceiptWarningQueryRequest {
            /// <summary>
            /// Only three fields precede paging, so CUR_POSITION and PER_PAGE land on "4" and "5"
            /// here, against "13" and "14" in the contract query. Paging keys have no fixed number
            /// across messages.
            /// </summary>
            public const String MESSAGE_TAG = "692";

            /**仓单ID*/
            public const String WRECEIPT_ID = "1";

            /**产品ID*/
            public const String GOOD_ID = "2";

            /**仓单有效天数*/
            public const String DAYS_NUM = "3";

            /**记录开始位置*/
            public const String CUR_POSITION = "4";
            /**每页记录数*/
            public const String PER_PAGE = "5";
        }

        /// <summary>
        /// Rows under LIST reuse "1" to "3", the same strings as TOTAL_SIZE, CUR_POSITION and
        /// PER_PAGE. The two groups therefore can't be read from one level.
        /// </summary>
        public static class WreceiptWarningQueryResponse {
            /**总记录数 number*/
            public const String TOTAL_SIZE = "1";

            /**记录开始位置 number*/
            public const String CUR_POSITION = "2";

            /**每页记录数 number*/
            public const String PER_PAGE = "3";

            /**查询列表 */
            public const String LIST = "4";
            /**序列号*/
            public const String WRECEIPT_ID = "1";

            /**产品ID*/
            public const String GOOD_ID = "2";

            /**仓单有效天数*/
            public const String DAYS_NUM = "3";
        }

        //76.校园实时风控监控--风险管理-仓单预警-仓单预警设置
        public static class WreceiptWarningSetRequest {
            /// <summary>
            /// Same three keys as the warehouse-receipt warning query, without paging.
            /// </summary>
            public const String MESSAGE_TAG = "691";

            /**仓单ID*/
            public const String WRECEIPT_ID = "1";

            /**产品ID*/
            public const String GOOD_ID = "2";

            /**仓单有效天数*/
            public const String DAYS_NUM = "3";
        }

        //74.校园实时风控监控--风险管理-系统预警-系统预警信息
        public static class WarningInfoQueryRequest {
            /// <summary>
            /// The request puts paging at "3" and "4", while WarningInfoQueryResponse echoes it at
            /// "2" and "3". Request and reply numbering are independent even for the same fields.
            /// </summary>
            public const String MESSAGE_TAG = "693";

            /**开始时间 */
            public const String TIME_START = "1";

            /**结束时间 */
            public const String TIME_END = "2";

            /**起始记录位置，不能为空 */
            public const String CUR_POSITION = "3";

            /**每页记录数，不能为空 */
            public const String PER_PAGE = "4";
        }

        /// <summary>
        /// CONTENT and RECORD_TIME are row keys under LIST, numbered again from "1".
        /// ActiveWarningInfoPush uses the same two numbers for its content and time fields.
        /// </summary>
        public static class WarningInfoQueryResponse {
            /**总记录数 返回了几条记录 */
            public const String TOTAL_SIZE = "1";

            /**开始记录位置 */
            public const String CUR_POSITION = "2";
            /**每页记录数 */
            public const String PER_PAGE = "3";

            /**返回的所有记录集的结构 */
            public const String LIST = "4";
            /**内容 */
            public const String CONTENT = "1";
            /**记录时间 */
            public const String RECORD_TIME = "2";
        }

        //73.校园实时风险监控--风险管理-系统预警-系统预警通知
        public static class ActiveWarningInfoPush {
            /// <summary>
            /// This push has its own tag, and its two keys equal the row keys of the warning-info
            /// query. One lookup on "1" and "2" therefore reads either a pushed warning or a
            /// queried row.
            /// </summary>
            public const String MESSAGE_TAG = "694";

            /**预警内容*/
            public const String CONTENT = "1";
            /**预警时间*/
            public const String TIME = "2";
        }

        #region 风险查询-实时风险查询

        //43.校园实时风险监控--风险查询-实时风险查询-当前单会员总持仓查询
        public static class TotalPositionQueryResquest {
            public const String MESSAGE_TAG = "661";

            /// <summary>
            /// A second tag, "732", for the same layout. The class defines MEMBER_ID only once, so
            /// a message sent under either tag carries the member id under "1".
            /// </summary>
            public const String MESSAGE_TAG_HEDGE = "732";

            /**会员id,请求为“*”时查询本人，否则请求具体会员id时，只有总会员时能查询*/
            public const String MEMBER_ID = "1";
        }

        /// <summary>
        /// Flat row keys with no envelope. Numbering runs from "1" to "13" and resumes at "15" with
        /// HEDGE_POLICY_ID through "22", with no constant here on "14". Keys are labels, not
        /// positions, so a new field cannot take the next number without checking what the other
        /// side expects.
        /// </summary>
        public static class TotalPositionQueryResponse {
            /**会员id*/
            public const String MEMBER_ID = "1";
            /**合约id*/
            public const String CONTRACT_ID = "2";
            /**持仓方向*/
            public const String BUY_SELL = "3";
            /**持仓数量*/
            public const String POSITION_QTT = "4";
            /**总货款成本*/
            public const String TOTAL_COST = "5";
            /**可用资金 不能为空 number(20,2)*/
            public const String FUND_AVA_QTY = "6";
            /**合约可用数量 */
            public const String WRECEIPT_AVLB_QTY = "7";
            /**挂单冻结资金 */
            public const String FRZ_ORDER = "8";
            /**保证金合计 不能为空 number(20,2)*/
            public const String DEPOSIT_SUM = "9";
            /**保证金最小差值 不能为空 number(20,2)*/
            public const String MIN_DIFF_PRICE = "10";
            /**保证金最小数量 不能为空 number(20,2)*/
            public const String MIN_QTT = "11";
            /**保证金最大数量 不能为空 number(20,2)*/
            public const String MAX_QTT = "12";
            /**保证金总数量 不能为空 number(20,2)*/
            public const String DEPOSIT_TOTAL_QTT = "13";
            /**套保策略序列号（1 增 2 减 3 不变） 不能为空  number*/
            public const String HEDGE_POLICY_ID = "15";
            /**套保策略名称 */
            public const String HEDGE_POLICY_NAME = "16";
            /**套保保证金比例（%） 不能为空  不能为空 number*/
            public const String HEDGE_DEPOSIT_RATE = "17";

            /**实际保证金 不能为空 number(20,2)*/
            public const String DEPOSIT_REAL = "18";
            /**锁定汇率 不能为空  number(20,2)*/
            public const String EXCHANGE_RATE = "19";

            /**交易参考费 不能为空  number(20,2)*/
            public const String TAX_RATE = "20";
            /**买保证金 不能为空  number(20,2)*/
            public const String BUY_TOTAL_DEPOSIT = "21";
            /**卖保证金 不能为空  number(20,2)*/
            public const String SELL_TOTAL_DEPOSIT = "22";
        }

        //3.4.1.2实时风险监控--风险查询-实时风险查询-特定会员资金查询
        public static class MemberPositionFundQueryRequest {
            /// <summary>
            /// CUR_ID takes "2" and MEMBER_ID "3" here, while the reply puts MEMBER_ID at "2".
            /// Request and reply keys must come from their own classes.
            /// </summary>
            public const String MESSAGE_TAG = "685";

            /**合约序列号 不能为空 string*/
            public const String CONTRACT_ID = "1";
            /**币种 不能为空 string*/
            public const String CUR_ID = "2";
            /**会员序列号  不能为空 string */
            public const String MEMBER_ID = "3";
            /**会员持仓方向 不能为空 */
            public const String BUY_SELL = "4";
            /**查询类型 1查询单方向资金情况 2查询交易资金情况    msg_header配置 不能为空 */
            public const String TYPE = "5";
        }

        /// <summary>
        /// BUY_SELL is the last key, "11", in the reply but "4" in the request. The eight money
        /// fields in between are arranged as fund and warehouse-receipt pairs for the held
        /// direction.
        /// </summary>
        public static class MemberPositionFundQueryResponse {
            /**合约序列号 不能为空 string*/
            public const String CONTRACT_ID = "1";
            /**会员序列号 不能为空 string*/
            public const String MEMBER_ID = "2";
            /**持有方向资金(可用资金 不能为空 number(20,2)*/
            public const String AVAILABLE_FUND = "3";
            /**持有方向仓单(合约可用数量) 不能为空 number(20,2)*/
            public const String AVAILABLE_WRECEIPT = "4";
            /**持有方向资金(保证金合计) 不能为空 number(20,2)*/
            public const String POSITION_DEPOSIT = "5";
            /**持有方向仓单(保证金合计 不能为空 number(20,2)*/
            public const String POSITION_WRECEIPT = "6";
            /**持有方向资金(保证金比例%)不能为空 number(20,2)*/
            public const String DEPOSIT_RATE = "7";
            /**持有方向资金(保证金折款) 不能为空 number(20,2)*/
            public const String DEPOSIT_RATIO = "8";
            /**持有方向资金(手续费比例%) 不能为空 number(20,2)*/
            public const String POUNDAGE_RATE = "9";
            /**持有方向资金(手续费折款) 不能为空 number(20,2)*/
            public const String POUNDAGE_RATIO = "10";
            /**多空方 不能为空 number(20,2)*/
            public const String BUY_SELL = "11";
        }

        //3.4.1.3实时风险监控--风险查询-实时风险查询-特定会员持仓明细查询
        public static class MemberPositionDetailQueryRequest {
            /// <summary>
            /// Contract, member and direction at "1", "2" and "3". PostionDetailQueryRequest and
            /// GoodsPositionDetailQueryRequest use these same three numbers and add DEPOSIT_WAY at
            /// "4".
            /// </summary>
            public const String MESSAGE_TAG = "686";

            public const String CONTRACT_ID = "1";
            public const String MEMBER_ID = "2";
            public const String BUY_SELL = "3";
        }

        /// <summary>
        /// The reply puts MEMBER_ID at "1" and CONTRACT_ID at "2", the reverse of the request, then
        /// DETAIL_SEQ and the fund and receipt counts at "3" to "5".
        /// </summary>
        public static class MemberPositionDetailQueryResponse {
            public const String MEMBER_ID = "1";
            public const String CONTRACT_ID = "2";
            public const String DETAIL_SEQ = "3";
            public const String FUND_NUM = "4";
            public const String WRECEIPT_NUM = "5";
        }

        //40.校园实时风险监控--风险查询-实时风险查询-实时风险查询（虚拟权益、风险度、可用资金）
        public static class MemberFundQueryRequest {
            /// <summary>
            /// Member filters at "1" and "2" as in the other member queries, followed by a time
            /// range at "3" and "4". No paging keys are defined, and MemberFundQueryResponse has no
            /// envelope.
            /// </summary>
            public const String MESSAGE_TAG = "681";

            /**会员ID，为空表示无此查询条件 */
            public const String MEMBER_ID = "1";
            /**会员名称，为空表示无此查询条件 */
            public const String MEMBER_NAME = "2";

            public const String TIME_START = "3";
            public const String TIME_END = "4";
        }

        /// <summary>
        /// Two parallel blocks of six fund fields in the same order: the A_ keys run "5" to "10"
        /// and the C_ keys "11" to "16". A key n in the first block pairs with n+6 in the second;
        /// for example, A_AVLB_FUND "5" pairs with C_AVLB_FUND "11", and A_REALTIME_BALANCE "10"
        /// pairs with C_REALTIME_BALANCE "16".
        /// </summary>
        public static class MemberFundQueryResponse {
            /**序列号（为查询点击链接切换用） number*/
            public const String ID = "1";
            /**会员id number*/
            public const String MEMBER_ID = "2";
            /**会员名称*/
            public const String MEMBER_NAME = "3";
            /**风险度 不能为空 number(20,2)*/
            public const String DEGREE = "4";

            /**可用资金 不能为空 number(20,2)*/
            public const String A_AVLB_FUND = "5";
            /**资金持仓 不能为空 number(20,2)*/
            public const String A_POSITION_OCCP = "6";
            /**挂单资金冻结 不能为空 number(20,2)*/
            public const String A_FRZ_ORDER = "7";
            /**交收资金冻结 不能为空 number(20,2)*/
            public const String A_FRZ_DELIVERY = "8";
            /**风险资金冻结 不能为空 number(20,2)*/
            public const String A_FRZ_RISK = "9";
            /**虚拟权益 不能为空 number(20,2)*/
            public const String A_REALTIME_BALANCE = "10";

            /**可用资金 不能为空 number(20,2)*/
            public const String C_AVLB_FUND = "11";
            /**资金持仓 不能为空 number(20,2)*/
            public const String C_POSITION_OCCP = "12";
            /**挂单资金冻结 不能为空 number(20,2)*/
            public const String C_FRZ_ORDER = "13";
            /**交收资金冻结 不能为空 number(20,2)*/
            public const String C_FRZ_DELIVERY = "14";
            /**风险资金冻结 不能为空 number(20,2)*/
            public const String C_FRZ_RISK = "15";
            /**虚拟权益 不能为空 number(20,2)*/
            public const String C_REALTIME_BALANCE = "16";
            /**操作员 */
            public const String OPERATOR = "98";
            /**操作时间 */
            public const String OPERATE_TIME = "99";
        }

        #endregion

        #region 持仓查询
        //77、校园实时风险监控--风险查询-持仓查询
        //- 会员持仓查询 
        public static class MemberPositionQueryRequest {
            /// <summary>
            /// POSITION_MULTIPLE is an optional filter at "2". PositionMutipleQueryRequest uses the
            /// same key for the same name, where it is required.
            /// </summary>
            public const String MESSAGE_TAG = "679";

            /**合约ID，为空表示无此查询条件 */
            public const String CONTRACT_ID = "1";

            /**持仓倍数，为空表示无此查询条件 */
            public const String POSITION_MULTIPLE = "2";
            /**记录开始位置 */
            public const String CUR_POSITION = "3";
            /**每页记录数 */
            public const String PER_PAGE = "4";
        }

        /// <summary>
        /// The envelope ("1" to "4") and the rows ("1" to "7") overlap. Key "3" is PER_PAGE at the
        /// top and CONTRACT_ID inside a row.
        /// </summary>
        public static class MemberPositionQueryResponse {
            /**总记录数 */
            public const String TOTAL_SIZE = "1";
            /**记录开始位置 */
            public const String CUR_POSITION = "2";
            /**每页记录数 */
            public const String PER_PAGE = "3";

            /**查询结果集 不能为空 */
            public const String RESULT_LIST = "4";

            /**会员序列号 不能为空 */
            public const String MEMBER_ID = "1";
            /**会员名称 不能为空 */
            public const String MEMBER_NAME = "2";
            /**合约序列号 不能为空 */
            public const String CONTRACT_ID = "3";
            /**持仓方向 不能为空 */
            public const String BUY_DIRECTION = "4";
            /**持仓数量 不能为空 number(20,2)*/
            public const String POSITION_NUM = "5";
            /**特殊交易调整 不能为空 number(20,2)*/
            public const String ADJUST_NUM = "6";
            /**实际均价 不能为空 */
            public const String ACT_PRICE = "7";
        }

        //-持仓倍数查询

        public static class PositionMutipleQueryRequest {
            /// <summary>
            /// Request and response define identical keys "1" and "2", so a reply entry has the
            /// same shape as the request that asked for it.
            /// </summary>
            public const String MESSAGE_TAG = "680";

            /**合约序列号 不能为空 */
            public const String CONTRACT_ID = "1";

            /**持仓倍数 不能为空 */
            public const String POSITION_MULTIPLE = "2";
        }

        public static class PositionMutipleQueryResponse {
            /**合约序列号 不能为空 */
            public const String CONTRACT_ID = "1";
            /**持仓倍数 不能为空 */
            public const String POSITION_MULTIPLE = "2";
        }

        //- 特定会员持仓明细查询
        public static class PostionDetailQueryRequest {
            /// <summary>
            /// Same four keys as GoodsPositionDetailQueryRequest ("724"); only the tag, "668",
            /// differs.
            /// </summary>
            public const String MESSAGE_TAG = "668";

            /**合约ID*/
            public const String CONTRACT_ID = "1";
            /**会员ID*/
            public const String MEMBER_ID = "2";
            /**持仓方向*/
            public const String BUY_SELL = "3";
            /**保证金类型*/
            public const String DEPOSIT_WAY = "4";
        }

        /// <summary>
        /// Keys "1" to "17" match GoodsPositionDetailQueryResponse one for one. This class adds
        /// DEPOSIT at "18" and EXCHANGE_RATE at "19", so a reader written for the other class still
        /// finds every field it knows.
        /// </summary>
        public static class PostionDetailQueryResponse {
            /**合约详细序列号 不能为空 number*/
            public const String DETAIL_ID = "1";
            /**会员ID 不能为空*/
            public const String MEMBER_ID = "2";
            /**合约ID 不能为空*/
            public const String CONTRACT_ID = "3";
            /**持仓方向 不能为空*/
            public const String BUY_DIRECTION = "4";
            /**保证金方式 不能为空*/
            public const String DEPOSIT_WAY = "5";
            /**开仓价格 不能为空 number(20,2)*/
            public const String OPEN_PRICE = "6";
            /**持仓价格 不能为空 number(20,2)*/
            public const String POSITION_PRICE = "7";
            /**成交数量 不能为空 number(20,2)*/
            public const String DEAL_QTT = "8";
            /**可用数量 不能为空 number(20,2)*/
            public const String LEFT_QTT = "9";
            /**保证金比例 不能为空 number(20,2)*/
            public const String DEPOSIT_RATE = "10";
            /**保证金折款 不能为空 number(20,2)*/
            public const String DEPOSIT_RATIO = "11";
            /**挂单冻结 不能为空 number(20,2)*/
            public const String FRZ_SPECIFY = "12";
            /**风险冻结 不能为空 number(20,2)*/
            public const String FRZ_RISK = "13";
            /**交收冻结 不能为空 number(20,2)*/
            public const String FRZ_DELIVERY = "14";
            /**是否当日 不能为空*/
            public const String IS_TODAY = "15";
            /**操作类型 不能为空*/
            public const String TYPE = "16";
            /**成交时间 不能为空*/
            public const String DEAL_TIME = "17";
            /**当前保证金 不能为空*/
            public const String DEPOSIT = "18";
            /**汇率*/
            public const String EXCHANGE_RATE = "19";
        }
        #endregion

        /// <summary>
        /// Two keys, ID "1" and REMARK "2". AskLogQueryResponse rows use the same two numbers for
        /// the same names and add LOG_ID at "3".
        /// </summary>
        public static class AddLogRequest {
            public const String MESSAGE_TAG = "683";

            public const String ID = "1";
            public const String REMARK = "2";
        }

        /// <summary>
        /// This request and the close-log ("708") and open-log ("707") requests share all nine
        /// keys, with the party filters, time range and paging in the same places. Only MESSAGE_TAG
        /// differs, so one builder can fill any of the three once the tag is chosen.
        /// </summary>
        public static class AgreeChangeLogRequest {
            public const String MESSAGE_TAG = "709";

            public const String CONTRACT_ID = "1";
            public const String BUY_ID = "2";
            public const String BUY_NAME = "3";
            public const String SELL_ID = "4";
            public const String SELL_NAME = "5";
            public const String TIME_START = "6";
            public const String TIME_END = "7";
            public const String CUR_POSITION = "8";
            public const String PER_PAGE = "9";
        }

        /// <summary>
        /// The envelope takes "1" to "4", and the rows restart at "1". Buy fields run from "4" to
        /// "13" and sell fields from "14" to "23" in the same order, so each sell key is its buy
        /// key plus 10. For example, BUY_DEPOSIT_RATE "10" pairs with SELL_DEPOSIT_RATE "20".
        /// </summary>
        public static class AgreeChangeLogResponse {
            public const String TOTAL_SIZE = "1";
            public const String CUR_POSITION = "2";
            public const String PER_PAGE = "3";
            public const String LOG_LIST = "4";

            public const String CONTRACT_ID = "1";
            public const String PRICE = "2";
            public const String NUM = "3";
            public const String BUY_MEMBER_ID = "4";
            public const String BUY_NAME = "5";
            public const String BUY_OPEN = "6";
            public const String BUY_DEPOSIT_QTT = "7";
            public const String BUY_RECEIPT_QTT = "8";
            public const String BUY_DETAIL_SEQ = "9";
            public const String BUY_DEPOSIT_RATE = "10";
            public const String BUY_DEPOSIT_RATIO = "11";
            public const String BUY_POUNDAGE_RATE = "12";
            public const String BUY_POUNDAGE_RATIO = "13";
            public const String SELL_MEMBER_ID = "14";
            public const String SELL_NAME = "15";
            public const String SELL_OPEN = "16";
            public const String SELL_DEPOSIT_QTT = "17";
            public const String SELL_RECEIPT_QTT = "18";
            public const String SELL_DETAIL_SEQ = "19";
            public const String SELL_DEPOSIT_RATE = "20";
            public const String SELL_DEPOSIT_RATIO = "21";
            public const String SELL_POUNDAGE_RATE = "22";
            public const String SELL_POUNDAGE_RATIO = "23";
            /// <summary>
            /// REMARK and IS_SUCESS close the numbered run at "24" and "25", and operator and time
            /// jump to "98" and "99".
            /// </summary>
            public const String REMARK = "24";
            public const String IS_SUCESS = "25";
            public const String OPERATOR = "98";
            public const String OPERATE_TIME = "99";
        }

        /// <summary>
        /// Keys "1" to "6" (contract, goods, tax rate, currency, price, quantity) are the same in
        /// the change, close and open requests. Here the buy block "7" to "16" and the sell block
        /// "17" to "26" mirror each other, so each sell key is its buy key plus 10, and REMARK ends
        /// the message at "27".
        /// </summary>
        public static class AgreeChangeRequest {
            public const String MESSAGE_TAG = "879";

            public const String CONTRACT_ID = "1";
            public const String GOOD_ID = "2";
            public const String TAX_RATE = "3";
            public const String CUR_ID = "4";
            public const String PRICE = "5";
            public const String NUM = "6";
            public const String BUY_MEMBER_ID = "7";
            public const String BUY_OPEN = "8";
            public const String BUY_DEPOSIT_QTT = "9";
            public const String BUY_WRECEIPT_QTT = "10";
            public const String BUY_DETAIL_SEQ = "11";
            public const String BUY_DEPOSIT_RATE = "12";
            public const String BUY_DEPOSIT_RATIO = "13";
            public const String BUY_DEPOSIT_TYPE = "14";
            public const String BUY_POUNDAGE_RATE = "15";
            public const String BUY_POUNDAGE_RATIO = "16";
            public const String SELL_MEMBER_ID = "17";
            public const String SELL_OPEN = "18";
            public const String SELL_DEPOSIT_QTT = "19";
            public const String SELL_WRECEIPT_QTT = "20";
            public const String SELL_DETAIL_SEQ = "21";
            public const String SELL_DEPOSIT_RATE = "22";
            public const String SELL_DEPOSIT_RATIO = "23";
            public const String SELL_DEPOSIT_TYPE = "24";
            public const String SELL_POUNDAGE_RATE = "25";
            public const String SELL_POUNDAGE_RATIO = "26";
            public const String REMARK = "27";
        }

        public static class AgreeCloseLogRequest {
            public const String MESSAGE_TAG = "708";

            public const String CONTRACT_ID = "1";
            public const String BUY_ID = "2";
            public const String BUY_NAME = "3";
            public const String SELL_ID = "4";
            public const String SELL_NAME = "5";
            public const String TIME_START = "6";
            public const String TIME_END = "7";
            public const String CUR_POSITION = "8";
            public const String PER_PAGE = "9";
        }

        /// <summary>
        /// Compared with the change log, the rows here have no open or deposit-rate fields. The buy
        /// block "4" to "10" and the sell block "11" to "17" therefore sit 7 apart; for example,
        /// BUY_POUNDAGE_RATE "9" pairs with SELL_POUNDAGE_RATE "16".
        /// </summary>
        public static class AgreeCloseLogResponse {
            public const String TOTAL_SIZE = "1";
            public const String CUR_POSITION = "2";
            public const String PER_PAGE = "3";
            public const String LOG_LIST = "4";

            public const String CONTRACT_ID = "1";
            public const String PRICE = "2";
            public const String NUM = "3";
            public const String BUY_MEMBER_ID = "4";
            public const String BUY_NAME = "5";
            public const String BUY_DEPOSIT_QTT = "6";
            public const String BUY_RECEIPT_QTT = "7";
            public const String BUY_DETAIL_SEQ = "8";
            public const String BUY_POUNDAGE_RATE = "9";
            public const String BUY_POUNDAGE_RATIO = "10";
            public const String SELL_MEMBER_ID = "11";
            public const String SELL_NAME = "12";
            public const String SELL_DEPOSIT_QTT = "13";
            public const String SELL_RECEIPT_QTT = "14";
            public const String SELL_DETAIL_SEQ = "15";
            public const String SELL_POUNDAGE_RATE = "16";
            public const String SELL_POUNDAGE_RATIO = "17";
            public const String REMARK = "18";
            public const String IS_SUCESS = "19";
            public const String OPERATOR = "98";
            public const String OPERATE_TIME = "99";
        }

        /// <summary>
        /// After the shared "1" to "6", the buy block runs "7" to "15" and the sell block "16" to
        /// "24", so each sell key is its buy key plus 9. With no BUY_OPEN, every buy key after
        /// BUY_MEMBER_ID is one lower than in AgreeChangeRequest; for example, BUY_DEPOSIT_QTT is
        /// "8" here and "9" there.
        /// </summary>
        public static class AgreeCloseRequest {
            public const String MESSAGE_TAG = "878";

            public const String CONTRACT_ID = "1";
            public const String GOOD_ID = "2";
            public const String TAX_RATE = "3";
            public const String CUR_ID = "4";
            public const String PRICE = "5";
            public const String NUM = "6";
            public const String BUY_MEMBER_ID = "7";
            public const String BUY_DEPOSIT_QTT = "8";
            public const String BUY_WRECEIPT_QTT = "9";
            public const String BUY_DETAIL_SEQ = "10";
            public const String BUY_DEPOSIT_RATE = "11";
            public const String BUY_DEPOSIT_RATIO = "12";
            public const String BUY_DEPOSIT_TYPE = "13";
            public const String BUY_POUNDAGE_RATE = "14";
            public const String BUY_POUNDAGE_RATIO = "15";
            public const String SELL_MEMBER_ID = "16";
            public const String SELL_DEPOSIT_QTT = "17";
            public const String SELL_WRECEIPT_QTT = "18";
            public const String SELL_DETAIL_SEQ = "19";
            public const String SELL_DEPOSIT_RATE = "20";
            public const String SELL_DEPOSIT_RATIO = "21";
            public const String SELL_DEPOSIT_TYPE = "22";
            public const String SELL_POUNDAGE_RATE = "23";
            public const String SELL_POUNDAGE_RATIO = "24";
            public const String REMARK = "25";
        }

        public static class AgreeOpenLogRequest {
            public const String MESSAGE_TAG = "707";

            public const String CONTRACT_ID = "1";
            public const String BUY_ID = "2";
            public const String BUY_NAME = "3";
            public const String SELL_ID = "4";
            public const String SELL_NAME = "5";
            public const String TIME_START = "6";
            public const String TIME_END = "7";
            public const String CUR_POSITION = "8";
            public const String PER_PAGE = "9";
        }

        /// <summary>
        /// Buy fields "4" to "11" and sell fields "12" to "19" hold the same eight names, so each
        /// sell key is its buy key plus 8. REMARK and IS_SUCESS follow at "20" and "21".
        /// </summary>
        public static class AgreeOpenLogResponse {
            public const String TOTAL_SIZE = "1";
            public const String CUR_POSITION = "2";
            public const String PER_PAGE = "3";
            public const String LOG_LIST = "4";

            public const String CONTRACT_ID = "1";
            public const String PRICE = "2";
            public const String NUM = "3";
            public const String BUY_MEMBER_ID = "4";
            public const String BUY_NAME = "5";
            public const String BUY_DEPOSIT_QTT = "6";
            public const String BUY_RECEIPT_QTT = "7";
            public const String BUY_DEPOSIT_RATE = "8";
            public const String BUY_DEPOSIT_RATIO = "9";
            public const String BUY_POUNDAGE_RATE = "10";
            public const String BUY_POUNDAGE_RATIO = "11";
            public const String SELL_MEMBER_ID = "12";
            public const String SELL_NAME = "13";
            public const String SELL_DEPOSIT_QTT = "14";
            public const String SELL_RECEIPT_QTT = "15";
            public const String SELL_DEPOSIT_RATE = "16";
            public const String SELL_DEPOSIT_RATIO = "17";
            public const String SELL_POUNDAGE_RATE = "18";
            public const String SELL_POUNDAGE_RATIO = "19";
            public const String REMARK = "20";
            public const String IS_SUCESS = "21";
            public const String OPERATOR = "98";
            public const String OPERATE_TIME = "99";
        }

        /// <summary>
        /// Here the blocks are uneven: the sell side defines SELL_WRECEIPT_QTT but the buy side has
        /// no receipt key. The offset is 7 up to the deposit quantity (BUY_DEPOSIT_QTT "8",
        /// SELL_DEPOSIT_QTT "15") and 8 afterwards (BUY_DEPOSIT_RATE "9", SELL_DEPOSIT_RATE "17").
        /// A fixed offset cannot be used to derive sell keys in this message.
        /// </summary>
        public static class AgreeOpenRequest {
            public const String MESSAGE_TAG = "877";

            public const String CONTRACT_ID = "1";
            public const String GOOD_ID = "2";
            public const String TAX_RATE = "3";
            public const String CUR_ID = "4";
            public const String PRICE = "5";
            public const String NUM = "6";
            public const String BUY_MEMBER_ID = "7";
            public const String BUY_DEPOSIT_QTT = "8";
            public const String BUY_DEPOSIT_RATE = "9";
            public const String BUY_DEPOSIT_RATIO = "10";
            public const String BUY_DEPOSIT_TYPE = "11";
            public const String BUY_POUNDAGE_RATE = "12";
            public const String BUY_POUNDAGE_RATIO = "13";
            public const String SELL_MEMBER_ID = "14";
            public const String SELL_DEPOSIT_QTT = "15";
            public const String SELL_WRECEIPT_QTT = "16";
            public const String SELL_DEPOSIT_RATE = "17";
            public const String SELL_DEPOSIT_RATIO = "18";
            public const String SELL_DEPOSIT_TYPE = "19";
            public const String SELL_POUNDAGE_RATE = "20";
            public const String SELL_POUNDAGE_RATIO = "21";
            public const String REMARK = "22";
        }

        /// <summary>
        /// One filter at "1", with paging directly after it at "2" and "3".
        /// </summary>
        public static class AskLogQueryRequest {
            public const String MESSAGE_TAG = "682";

            public const String REMINDER_ID = "1";
            public const String CUR_POSITION = "2";
            public const String PER_PAGE = "3";
        }

        public static class AskLogQueryResponse {
            public const String TOTAL_SIZE = "1";
            public const String CUR_POSITION = "2";
            public const String PER_PAGE = "3";
            public const String LOG_LIST = "4";

            public const String ID = "1";
            public const String REMARK = "2";
            public const String LOG_ID = "3";
        }

        /// <summary>
        /// A flat list of thirty keys. It lines up with the order rows of GoodsOrderQueryResponse,
        /// apart from three extra keys: EXCHANGE_ID "2", CLEARING_CLIENT_ID "5" and DEPOSIT_TYPE
        /// "17". From BUY_DIRECTION through DEPOSIT_RATIO each key is the row key plus 2 (6 against
        /// 4). From POUNDAGE_RATE to REMARK it is plus 3 (18 against 15, 30 against 27).
        /// </summary>
        public static class CancleOrderPush {
            public const String MESSAGE_TAG = "896";

            public const String ORDER_ID = "1";
            public const String EXCHANGE_ID = "2";
            public const String CONTRACT_ID = "3";
            public const String CLIENT_ID = "4";
            public const String CLEARING_CLIENT_ID = "5";
            public const String BUY_DIRECTION = "6";
            public const String OFFSET_FLAG = "7";
            public const String ORDER_TYPE = "8";
            public const String ORDER_WAY = "9";
            public const String DETAIL_SEQ = "10";
            public const String DEPOSIT_WAY = "11";
            public const String ORDER_PRICE = "12";
            public const String ORDER_QTT = "13";
            public const String LEFT_QTT = "14";
            public const String DEPOSIT_RATE = "15";
            public const String DEPOSIT_RATIO = "16";
            public const String DEPOSIT_TYPE = "17";
            public const String POUNDAGE_RATE = "18";
            public const String POUNDAGE_RATIO = "19";
            public const String TAX_RATE = "20";
            public const String VALIDITY = "21";
            public const String OPERATOR = "22";
            public const String ORDER_TIME = "23";
            public const String ORDER_IP = "24";
            public const String STATE = "25";
            public const String CANCEL_ORDER_ID = "26";
            public const String CANCEL_OPERATOR = "27";
            public const String CANCEL_TIME = "28";
            public const String CANCEL_IP = "29";
            public const String REMARK = "30";
        }

        /// <summary>
        /// A date range at "1" and "2" and paging at "3" and "4".
        /// </summary>
        public static class CancleOrderQueryRequest {
            public const String MESSAGE_TAG = "663";

            public const String DATESTART = "1";
            public const String DATEEND = "2";
            public const String CUR_POSITION = "3";
            public const String PER_PAGE = "4";
        }

        /// <summary>
        /// The envelope ("1" to "4") and the rows ("1" to "11") overlap. The rows end with operator
        /// and time at "98" and "99".
        /// </summary>
        public static class CancleOrderQueryResponse {
            public const String TOTAL_SIZE = "1";
            public const String CUR_POSITION = "2";
            public const String PER_PAGE = "3";
            public const String ORDER_LIST = "4";

            public const String ORDER_ID = "1";
            public const String CONTRACT_ID = "2";
            public const String MEMBER_ID = "3";
            public const String BUY_DIRECTION = "4";
            public const String DEPOSIT_WAY = "5";
            public const String ORDER_WAY = "6";
            public const String NUM = "7";
            public const String PRICE = "8";
            public const String ORDER_STATUS = "9";
            public const String MEMBER_NAME = "10";
            public const String REMARK = "11";
            public const String OPERATOR = "98";
            public const String OPERATE_TIME = "99";
        }

        /// <summary>
        /// ORDER_IDS "1" and REMARK "2" form the top level. The keys from CLIENT_ID onward restart
        /// at "1" and describe one order each, so "1" is ORDER_IDS at the top and CLIENT_ID inside
        /// an order. ORDER_ID is "2" inside an order but "1" in CancleOrderResponse.
        /// </summary>
        public static class CancleOrderRequest {
            public const String MESSAGE_TAG = "884";

            public const String ORDER_IDS = "1";
            public const String REMARK = "2";

            public const String CLIENT_ID = "1";
            public const String ORDER_ID = "2";
            public const String CONTRACT_ID = "3";
            public const String BUY_DIRECTION = "4";
            public const String DEPOSIT_WAY = "5";
            public const String ORDER_PRICE = "6";
            public const String ORDER_QTT = "7";
        }

        /// <summary>
        /// Three fields; OPERATE_TIME jumps to "99" as in the other operation replies.
        /// </summary>
        public static class CancleOrderResponse {
            public const String ORDER_ID = "1";
            public const String STATE = "2";
            public const String OPERATE_TIME = "99";
        }

        /// <summary>
        /// The request uses "885", the same tag as ForceCloseRequest, and defines the same six keys
        /// in the same order. Either class therefore produces an identical message.
        /// MonthAdjustRequest also repeats this layout under "886".
        /// </summary>
        public static class ClearPositionRequest {
            public const String MESSAGE_TAG = "885";

            public const String MEMBER_ID = "1";
            public const String CONTRACT_ID = "2";
            public const String DEPOSIT = "3";
            public const String BUY_DIRECTION = "4";
            public const String PRICE = "5";
            public const String QTY = "6";
        }

        /// <summary>
        /// This reply puts CONTRACT_ID at "1" and MEMBER_ID at "2", the reverse of the request and
        /// of MonthAdjustResponse. The order and state keys "3" and "4" match MonthAdjustResponse.
        /// </summary>
        public static class ClearPositionResponse {
            public const String CONTRACT_ID = "1";
            public const String MEMBER_ID = "2";
            public const String ORDER_ID = "3";
            public const String STATE = "4";
            public const String OPERATE_TIME = "99";
        }

        /// <summary>
        /// CONTRACT_ID, TYPE and BUY_OPEN at "1" to "3" select the contract and side whose rates
        /// are requested.
        /// </summary>
        public static class ContractDespositPoundageQueryRequest {
            public const String MESSAGE_TAG = "684";

            public const String CONTRACT_ID = "1";
            public const String TYPE = "2";
            public const String BUY_OPEN = "3";
        }

        /// <summary>
        /// Rates and ratios come as buy and sell pairs: deposit at "2" to "5" and poundage at "6"
        /// to "9". Goods, tax rate and deposit type follow at "10" to "12".
        /// </summary>
        public static class ContractDespositPoundageQueryResponse {
            public const String CONTRACT_ID = "1";
            public const String BUY_DEPOSIT_RATE = "2";
            public const String BUY_DEPOSIT_RATIO = "3";
            public const String SELL_DEPOSIT_RATE = "4";
            public const String SELL_DEPOSIT_RATIO = "5";
            public const String BUY_POUNDAGE_RATE = "6";
            public const String BUY_POUNDAGE_RATIO = "7";
            public const String SELL_POUNDAGE_RATE = "8";
            public const String SELL_POUNDAGE_RATIO = "9";
            public const String GOODS_ID = "10";
            public const String TAX_RATE = "11";
            public const String DEPOSIT_TYPE = "12";
        }

        /// <summary>
        /// Only a tag is defined, so the request carries no field keys.
        /// </summary>
        public static class ContractInfoQueryRequest {
            public const String MESSAGE_TAG = "676";
        }

        /// <summary>
        /// Only eight keys are defined, and the numbers "5", "7" and "10" are skipped. Look each
        /// field up by its constant rather than assuming consecutive keys.
        /// </summary>
        public static class ContractInfoQueryResponse {
            public const String CONTRACT_ID = "1";
            public const String CONTRACT_TYPE = "2";
            public const String LAST_DELIVERY = "3";
            public const String CUR_PRICE = "4";
            public const String BUY_DEPOSIT = "6";
            public const String BUY_RATIO = "8";
            public const String SELL_DEPOSIT = "9";
            public const String SELL_RATIO = "11";
        }

        /// <summary>
        /// A single contract key, "1".
        /// </summary>
        public static class ContractOrderQueryRequest {
            public const String MESSAGE_TAG = "662";

            public const String CONTRACT_ID = "1";
        }

        /// <summary>
        /// BUY_GROUP "1" and SELL_GROUP "2" form the top level, and order keys restart at "1"
        /// within each group. So "1" is BUY_GROUP at the top and CONTRACT_ID inside an order, while
        /// "2" is SELL_GROUP or MEMBER_ID.
        /// </summary>
        public static class ContractOrderQueryResponse {
            public const String BUY_GROUP = "1";
            public const String SELL_GROUP = "2";

            public const String CONTRACT_ID = "1";
            public const String MEMBER_ID = "2";
            public const String OFFSET_FLAG = "3";
            public const String DEPOSIT_WAY = "4";
            public const String ORDER_TIME = "5";
            public const String ORDER_ID = "6";
            public const String ORDER_PRICE = "7";
            public const String ORDER_QTT = "8";
            public const String ORDER_WAY = "9";
            public const String ORDER_TYPE = "10";
        }

        /// <summary>
        /// A flat row layout with no envelope. ORDER_ID is "1" here, matching the one key of
        /// DealOrderQueryResquest below.
        /// </summary>
        public static class DealOrderQueryResponse {
            public const String ORDER_ID = "1";
            public const String DEAL_ID = "2";
            public const String CONTRACT_ID = "3";
            public const String BUY_SELL = "4";
            public const String PRICE = "5";
            public const String NUM = "6";
            public const String DEPOSIT = "7";
            public const String POUNDAGE = "8";
            public const String TYPE = "9";
            public const String BALANCE = "10";
            public const String TIME = "11";
            public const String MEMBER_ID = "12";
        }

        /// <summary>
        /// The only key, OEDER_ID, is "1".
        /// </summary>
        public static class DealOrderQueryResquest {
            public const String MESSAGE_TAG = "659";

            public const String OEDER_ID = "1";
        }

        /// <summary>
        /// SUM_TOTAL comes first at "1", then the time range, filters and paging at "8" and "9".
        /// GOODS_ID was placed after paging at "10", so paging is not the tail of this message.
        /// </summary>
        public static class DealTotalQueryRequest {
            public const String MESSAGE_TAG = "711";

            public const String SUM_TOTAL = "1";
            public const String TIME_START = "2";
            public const String TIME_END = "3";
            public const String MEMBER_ID = "4";
            public const String MEMBER_NAME = "5";
            public const String CONTRACT_ID = "6";
            public const String MARKET_BROKERID = "7";
            public const String CUR_POSITION = "8";
            public const String PER_PAGE = "9";
            public const String GOODS_ID = "10";
        }

        /// <summary>
        /// The envelope uses "102" to "104" and puts the list under "1", so none of its keys clash
        /// with the row keys "2", "5" and "11" to "30". Rows hold six triples of quantity, amount
        /// and poundage starting at "11", so the quantity key of triple k is 11+3k; for example,
        /// SELL_CLOSE_QTT (k=3) is "20" and LENGTH_QTT (k=5) is "26".
        /// </summary>
        public static class DealTotalQueryResponse {
            public const String TOTAL_SIZE = "104";
            public const String CUR_POSITION = "102";
            public const String PER_PAGE = "103";
            public const String TRADE_LIST = "1";

            public const String ID = "2";
            public const String MEMBER_ID = "5";
            public const String BUY_OPEN_QTT = "11";
            public const String BUY_OPEN_ACC = "12";
            public const String BUY_OPENPOUNDAGE = "13";
            public const String SELL_OPEN_QTT = "14";
            public const String SELL_OPEN_ACC = "15";
            public const String SELL_OPENPOUNDAGE = "16";
            public const String BUY_CLOSE_QTT = "17";
            public const String BUY_CLOSE_ACC = "18";
            public const String BUY_CLOSEPOUNDAGE = "19";
            public const String SELL_CLOSE_QTT = "20";
            public const String SELL_CLOSE_ACC = "21";
            public const String SELL_CLOSEPOUNDAGE = "22";
            public const String ACROSS_QTT = "23";
            public const String ACROSS_ACC = "24";
            public const String ACROSSPOUNDAGE = "25";
            public const String LENGTH_QTT = "26";
            public const String LENGTH_ACC = "27";
            public const String LENGTHPOUNDAGE = "28";
            public const String TRADEDATE = "29";
            public const String FULL_NAME = "30";
        }

        /// <summary>
        /// Same eight keys as QueryForceCloseLogRequest ("701"); only the tag, "702", differs.
        /// </summary>
        public static class ForceCancleLogQueryRequest {
            public const String MESSAGE_TAG = "702";

            public const String MEMBER_ID = "1";
            public const String MEMBER_NAME = "2";
            public const String CONTRACT_ID = "3";
            public const String BUY_SELL = "4";
            public const String TIME_START = "5";
            public const String TIME_END = "6";
            public const String CUR_POSITION = "7";
            public const String PER_PAGE = "8";
        }

        /// <summary>
        /// Rows share "1" to "8" with QueryForceCloseLogResponse, though that class names key "4"
        /// CONTACT_ID. This class adds DEPOSIT_WAY at "9", and both put operator id and time at
        /// "98" and "99".
        /// </summary>
        public static class ForceCancleLogQueryResponse {
            public const String TOTAL_SIZE = "1";
            public const String CUR_POSITION = "2";
            public const String PER_PAGE = "3";
            public const String LOG_LIST = "4";

            public const String ORDER_ID = "1";
            public const String MEMBER_ID = "2";
            public const String MEMBER_NAME = "3";
            public const String CONTRACT_ID = "4";
            public const String BUY_DIRECTION = "5";
            public const String PRICE = "6";
            public const String NUM = "7";
            public const String REMARK = "8";
            public const String DEPOSIT_WAY = "9";
            public const String OPERATE_ID = "98";
            public const String OPERATE_TIME = "99";
        }

        /// <summary>
        /// CONTRACT_ID leads at "1" here, unlike the log query above where MEMBER_ID does.
        /// FrozenUnPostionQueryRequest repeats this exact six-key layout under tag "667".
        /// </summary>
        public static class ForceCancleOrderQueryRequest {
            public const String MESSAGE_TAG = "695";

            public const String CONTRACT_ID = "1";
            public const String MEMBER_ID = "2";
            public const String MEMBER_NAME = "3";
            public const String BUY_SELL = "4";
            public const String CUR_POSITION = "5";
            public const String PER_PAGE = "6";
        }

        /// <summary>
        /// The envelope ("1" to "4") overlaps the fourteen row keys, so "4" is ORDER_LIST at the
        /// top and MEMBER_NAME in a row.
        /// </summary>
        public static class ForceCancleOrderQueryResponse {
            public const String TOTAL_SIZE = "1";
            public const String CUR_POSITION = "2";
            public const String PER_PAGE = "3";
            public const String ORDER_LIST = "4";

            public const String ORDER_ID = "1";
            public const String CONTRACT_ID = "2";
            public const String MEMBER_ID = "3";
            public const String MEMBER_NAME = "4";
            public const String BUY_DIRECTION = "5";
            public const String OFFSET_FLAG = "6";
            public const String ORDER_TYPE = "7";
            public const String ORDER_WAY = "8";
            public const String DEPOSIT_WAY = "9";
            public const String PRICE = "10";
            public const String NUM = "11";
            public const String LEFT_QTT = "12";
            public const String ORDER_STATE = "13";
            public const String ORDER_TIME = "14";
        }

        /// <summary>
        /// Shares tag "885" and all six keys with ClearPositionRequest, so the two classes describe
        /// one message layout.
        /// </summary>
        public static class ForceCloseRequest {
            public const String MESSAGE_TAG = "885";

            public const String MEMBER_ID = "1";
            public const String CONTRACT_ID = "2";
            public const String DEPOSIT = "3";
            public const String BUY_DIRECTION = "4";
            public const String PRICE = "5";
            public const String QTY = "6";
        }

        /// <summary>
        /// MEMBER_ID and CUR_ID take "1" and "2", the same numbers FundFrozenUnRequest uses, so one
        /// pair of values can address both messages.
        /// </summary>
        public static class FrozenFundQueryRequest {
            public const String MESSAGE_TAG = "664";

            public const String MEMBER_ID = "1";
            public const String CUR_ID = "2";
        }

        /// <summary>
        /// A flat reply: member at "1" and frozen amount at "2".
        /// </summary>
        public static class FrozenFundQueryResponse {
            public const String MEMBER_ID = "1";
            public const String FRZ_MONEY = "2";
        }

        /// <summary>
        /// Same four keys as FrozenUnOperatorQueryRequest ("672"), with an id and name filter
        /// followed by paging; only the tag differs.
        /// </summary>
        public static class FrozenUnMemberQueryRequest {
            public const String MESSAGE_TAG = "673";

            public const String ID = "1";
            public const String NAME = "2";
            public const String CUR_POSITION = "3";
            public const String PER_PAGE = "4";
        }

        /// <summary>
        /// Rows differ from FrozenUnOperatorQueryResponse only at "3", which is LEVEL here and TYPE
        /// there.
        /// </summary>
        public static class FrozenUnMemberQueryResponse {
            public const String TOTAL_SIZE = "1";
            public const String CUR_POSITION = "2";
            public const String PER_PAGE = "3";
            public const String MEMBER_LIST = "4";

            public const String ID = "1";
            public const String NAME = "2";
            public const String LEVEL = "3";
            public const String STATUS = "4";
            public const String OPERATOR = "98";
            public const String OPERATE_TIME = "99";
        }

        public static class FrozenUnOperatorQueryRequest {
            public const String MESSAGE_TAG = "672";

            public const String ID = "1";
            public const String NAME = "2";
            public const String CUR_POSITION = "3";
            public const String PER_PAGE = "4";
        }

        public static class FrozenUnOperatorQueryResponse {
            public const String TOTAL_SIZE = "1";
            public const String CUR_POSITION = "2";
            public const String PER_PAGE = "3";
            public const String MEMBER_LIST = "4";

            public const String ID = "1";
            public const String NAME = "2";
            public const String TYPE = "3";
            public const String STATUS = "4";
            public const String OPERATOR = "98";
            public const String OPERATE_TIME = "99";
        }

        /// <summary>
        /// Contract, member, name and direction filters at "1" to "4", then paging at "5" and "6".
        /// </summary>
        public static class FrozenUnPostionQueryRequest {
            public const String MESSAGE_TAG = "667";

            public const String CONTRACT_ID = "1";
            public const String MEMBER_ID = "2";
            public const String MEMBER_NAME = "3";
            public const String BUY_SELL = "4";
            public const String CUR_POSITION = "5";
            public const String PER_PAGE = "6";
        }

        /// <summary>
        /// Rows under POSITION_LIST reuse "1" to "4", so MEMBER_ID and TOTAL_SIZE share "1" at
        /// different levels.
        /// </summary>
        public static class FrozenUnPostionQueryResponse {
            public const String TOTAL_SIZE = "1";
            public const String CUR_POSITION = "2";
            public const String PER_PAGE = "3";
            public const String POSITION_LIST = "4";

            public const String MEMBER_ID = "1";
            public const String MEMBER_NAME = "2";
            public const String CONTRACT_ID = "3";
            public const String BUY_DIRECTION = "4";
            public const String DEPOSIT_WAY = "5";
            public const String TOTAL_QTT = "6";
            public const String AVLB_QTT = "7";
            public const String FRZ_RISK = "8";
            public const String TODAY_QTT = "9";
        }

        /// <summary>
        /// Three filters put paging at "4" and "5".
        /// </summary>
        public static class FrozenUnWreceiptQueryRequest {
            public const String MESSAGE_TAG = "670";

            public const String MEMBER_ID = "1";
            public const String MEMBER_NAME = "2";
            public const String GOODS_ID = "3";
            public const String CUR_POSITION = "4";
            public const String PER_PAGE = "5";
        }

        /// <summary>
        /// Ten row keys under WRECEIPT_LIST, with the frozen quantities last at "8" to "10".
        /// </summary>
        public static class FrozenUnWreceiptQueryResponse {
            public const String TOTAL_SIZE = "1";
            public const String CUR_POSITION = "2";
            public const String PER_PAGE = "3";
            public const String WRECEIPT_LIST = "4";

            public const String MEMBER_ID = "1";
            public const String MEMBER_NAME = "2";
            public const String GOODS_ID = "3";
            public const String TOTAL_QTT = "4";
            public const String AVLB_QTT = "5";
            public const String POSITION_OCCP = "6";
            public const String DELIVERIED_QTT = "7";
            public const String FRZ_ORDER = "8";
            public const String FRZ_RISK = "9";
            public const String FRZ_DELIVERY = "10";
        }

        /// <summary>
        /// ASK_LIST "1" and REMARK "2" form the top level. The eight keys from MEMBER_ID restart at
        /// "1" and describe one member entry each, so "2" is REMARK at the top and DEGREE inside an
        /// entry.
        /// </summary>
        public static class FundAskRequest {
            public const String MESSAGE_TAG = "675";

            public const String ASK_LIST = "1";
            public const String REMARK = "2";

            public const String MEMBER_ID = "1";
            public const String DEGREE = "2";
            public const String REALTIME_BALANCE = "3";
            public const String AVAIL_FUND = "4";
            public const String POSITION_OCCP = "5";
            public const String FRZ_ORDER = "6";
            public const String FRZ_DELIVERY = "7";
            public const String FRZ_RISK = "8";
        }

        /// <summary>
        /// A flat reply: member at "1" and FLAG at "2".
        /// </summary>
        public static class FundAskResponse {
            public const String MEMBER_ID = "1";
            public const String FLAG = "2";
        }

        /// <summary>
        /// Four keys with REMARK last at "4".
        /// </summary>
        public static class FundFrozenUnRequest {
            public const String MESSAGE_TAG = "880";

            public const String MEMBER_ID = "1";
            public const String CUR_ID = "2";
            public const String FUND_NUM = "3";
            public const String REMARK = "4";
        }

        /// <summary>
        /// A date range at "3" and "4" and an operation filter at "5" precede paging at "6" and
        /// "7".
        /// </summary>
        public static class FundLogRequest {
            public const String MESSAGE_TAG = "703";

            public const String MEMBER_ID = "1";
            public const String MEMBER_NAME = "2";
            public const String DATESTART = "3";
            public const String DATEEND = "4";
            public const String OPERATE = "5";
            public const String CUR_POSITION = "6";
            public const String PER_PAGE = "7";
        }

        /// <summary>
        /// Besides the usual "1" to "4", the envelope carries FREEZE "5" and UN_FREEZE "6". Row
        /// keys restart at "1", so "5" is FREEZE at the top and REMARK in a row, and "6" is
        /// UN_FREEZE or IS_SUCESS.
        /// </summary>
        public static class FundLogResponse {
            public const String TOTAL_SIZE = "1";
            public const String CUR_POSITION = "2";
            public const String PER_PAGE = "3";
            public const String LOG_LIST = "4";
            public const String FREEZE = "5";
            public const String UN_FREEZE = "6";

            public const String MEMBER_ID = "1";
            public const String MEMBER_NAME = "2";
            public const String CUR_ID = "3";
            public const String FRZ_FUND = "4";
            public const String REMARK = "5";
            public const String IS_SUCESS = "6";
            public const String OPERATOR = "98";
            public const String OPERATE_TIME = "99";
        }

        /// <summary>
        /// TAG here is a field key with value "7" placed after paging; it is distinct from
        /// MESSAGE_TAG "665".
        /// </summary>
        public static class FundQueryRequest {
            public const String MESSAGE_TAG = "665";

            public const String MEMBER_ID = "1";
            public const String MEMBER_NAME = "2";
            public const String CUR_TYPE = "3";
            public const String FROZEN_FUND = "4";
            public const String CUR_POSITION = "5";
            public const String PER_PAGE = "6";
            public const String TAG = "7";
        }

        /// <summary>
        /// Twenty-four row keys under FUND_LIST, plus OFFICE_NAME at "100". The value "100" lies
        /// far above the other keys, so it cannot collide with either the envelope or a row key.
        /// </summary>
        public static class FundQueryResponse {
            public const String TOTAL_SIZE = "1";
            public const String CUR_POSITION = "2";
            public const String PER_PAGE = "3";
            public const String FUND_LIST = "4";

            public const String MEMBER_ID = "1";
            public const String MEMBER_NAME = "2";
            public const String CURRENCY = "3";
            public const String AVLB_FUND = "4";
            public const String FRZ_ORDER = "5";
            public const String FRZ_RISK = "6";
            public const String FRZ_DELIVERY = "7";
            public const String POSITION_OCCP = "8";
            public const String REALTIME_BALANCE = "9";
            public const String INS = "10";
            public const String OUTS = "11";
            public const String TRADE_POUNDAGE = "12";
            public const String ADJUST_FUND = "13";
            public const String FINANCING_FUND = "14";
            public const String DYNAMIC_RIGHT = "15";
            public const String STATIC_RIGHT = "16";
            public const String DELIVERY_POUNDAGE = "17";
            public const String GOT_PAYMENT = "18";
            public const String PAID_PAYMENT = "19";
            public const String PAYMENT_BACK = "20";
            public const String CNY_BALANCE = "21";
            public const String DELIVERY_BALANCE = "22";
            public const String GET_POSITION_OCCP = "23";
            public const String HEDGE_MARGIN = "24";
            public const String OFFICE_NAME = "100";
        }

        /// <summary>
        /// Compared with RiskMemberQueryRequest, this message has no RISK_EXCEPT, so every later
        /// key moves down by one. TYPE is "5" here against "6" there, and PER_PAGE is "9" against
        /// "10".
        /// </summary>
        public static class FundRiskQueryRequest {
            public const String MESSAGE_TAG = "674";

            public const String MEMBER_ID = "1";
            public const String MEMBER_NAME = "2";
            public const String GROUP_ID = "3";
            public const String RISK_FORMULA = "4";
            public const String TYPE = "5";
            public const String N_VALUE = "6";
            public const String TYPE_UNIT = "7";
            public const String CUR_POSITION = "8";
            public const String PER_PAGE = "9";
        }

        /// <summary>
        /// Fourteen row keys under FUND_RISK_LIST, with OFFICE_NAME at "100" as in
        /// FundQueryResponse.
        /// </summary>
        public static class FundRiskQueryResponse {
            public const String TOTAL_SIZE = "1";
            public const String CUR_POSITION = "2";
            public const String PER_PAGE = "3";
            public const String FUND_RISK_LIST = "4";

            public const String MEMBER_ID = "1";
            public const String MEMBER_NAME = "2";
            public const String DEGREE = "3";
            public const String REALTIME_BALANCE = "4";
            public const String AVLB_FUND = "5";
            public const String POSITION_OCCP = "6";
            public const String FRZ_ORDER = "7";
            public const String FRZ_RISK = "8";
            public const String FINANCING_FUND = "9";
            public const String FLUCTUATION = "10";
            public const String SECURITY_DEPOSIT = "11";
            public const String FRZ_DELIVERY = "12";
            public const String ABS_BALANCE = "13";
            public const String DEP_RATE = "14";
            public const String OFFICE_NAME = "100";
        }

        /// <summary>
        /// Identical keys to TradeQueryRequest ("696"), with the counterparty at "3" and price and
        /// deal ranges at "9" to "12"; only the tag differs.
        /// </summary>
        public static class GoodsDealQueryRequest {
            public const String MESSAGE_TAG = "722";

            public const String CONTRACT_ID = "1";
            public const String MEMBER_ID = "2";
            public const String OPP_MEMBER_ID = "3";
            public const String TRADE_TYPE = "4";
            public const String ORDER_WAY = "5";
            public const String BUY_SELL = "6";
            public const String TIME_START = "7";
            public const String TIME_END = "8";
            public const String PRICE_LOW = "9";
            public const String PRICE_HIGH = "10";
            public const String DEAL_LOW = "11";
            public const String DEAL_HIGH = "12";
            public const String CUR_POSITION = "13";
            public const String PER_PAGE = "14";
        }

        /// <summary>
        /// Rows match TradeQueryResponse "1" to "21"; that class adds EXCHANGE_RATE at "22".
        /// </summary>
        public static class GoodsDealQueryResponse {
            public const String TOTAL_SIZE = "1";
            public const String CUR_POSITION = "2";
            public const String PER_PAGE = "3";
            public const String TRADE_LIST = "4";

            public const String DEAL_ID = "1";
            public const String MEMBER_ID = "2";
            public const String O_MEMBER_ID = "3";
            public const String CONTACT_ID = "4";
            public const String BUY_DIRECTION = "5";
            public const String OFFSET_FLAG = "6";
            public const String DEAL_TYPE = "7";
            public const String OPERATE_TYPE = "8";
            public const String DEAL_PRICE = "9";
            public const String DEAL_QTT = "10";
            public const String DEPOSIT = "11";
            public const String RECEIPT = "12";
            public const String POUNDAGE = "13";
            public const String OPEN_COST = "14";
            public const String BALANCE = "15";
            public const String DETAIL_SEQ = "16";
            public const String DEAL_TIME = "17";
            public const String ORDER_ID = "18";
            public const String OPP_ORDER_ID = "19";
            public const String ORDER_TIME = "20";
            public const String OPEN_COST_NEW = "21";
        }

        /// <summary>
        /// Same thirteen keys as QueryOrderQueryRequest ("697"). With no counterparty key, every
        /// field after MEMBER_ID sits one lower than in GoodsDealQueryRequest; for example,
        /// TRADE_TYPE is "3" here and "4" there.
        /// </summary>
        public static class GoodsOrderQueryRequest {
            public const String MESSAGE_TAG = "721";

            public const String CONTRACT_ID = "1";
            public const String MEMBER_ID = "2";
            public const String TRADE_TYPE = "3";
            public const String ORDER_WAY = "4";
            public const String BUY_SELL = "5";
            public const String TIME_START = "6";
            public const String TIME_END = "7";
            public const String PRICE_LOW = "8";
            public const String PRICE_HIGH = "9";
            public const String DEAL_LOW = "10";
            public const String DEAL_HIGH = "11";
            public const String CUR_POSITION = "12";
            public const String PER_PAGE = "13";
        }

        /// <summary>
        /// The envelope and rows equal QueryOrderQueryResponse key for key.
        /// </summary>
        public static class GoodsOrderQueryResponse {
            public const String TOTAL_SIZE = "1";
            public const String CUR_POSITION = "2";
            public const String PER_PAGE = "3";
            public const String ORDER_LIST = "4";

            public const String ORDER_ID = "1";
            public const String MEMBER_ID = "2";
            public const String CONTACT_ID = "3";
            public const String BUY_DIRECTION = "4";
            public const String OFFSET_FLAG = "5";
            public const String ORDER_TYPE = "6";
            public const String ORDER_WAY = "7";
            public const String DETAIL_SEQ = "8";
            public const String DEPOSIT_WAY = "9";
            public const String PRICE = "10";
            public const String QTT = "11";
            public const String LEFT_QTT = "12";
            public const String DEPOSIT_RATE = "13";
            public const String DEPOSIT_RATIO = "14";
            public const String POUNDAGE_RATE = "15";
            public const String POUNDAGE_RATIO = "16";
            public const String TAX_RATE = "17";
            public const String VALIDITY = "18";
            public const String OPERATOR = "19";
            public const String ORDER_TIME = "20";
            public const String ORDER_IP = "21";
            public const String STATE = "22";
            public const String CANCEL_ORDER_ID = "23";
            public const String CANCEL_OPERATOR = "24";
            public const String CANCEL_TIME = "25";
            public const String CANCEL_IP = "26";
            public const String REMARK = "27";
        }

        /// <summary>
        /// Same four keys as PostionDetailQueryRequest under tag "724".
        /// </summary>
        public static class GoodsPositionDetailQueryRequest {
            public const String MESSAGE_TAG = "724";

            public const String CONTRACT_ID = "1";
            public const String MEMBER_ID = "2";
            public const String BUY_SELL = "3";
            public const String DEPOSIT_WAY = "4";
        }

        /// <summary>
        /// Seventeen flat keys, the first seventeen of PostionDetailQueryResponse.
        /// </summary>
        public static class GoodsPositionDetailQueryResponse {
            public const String DETAIL_ID = "1";
            public const String MEMBER_ID = "2";
            public const String CONTRACT_ID = "3";
            public const String BUY_DIRECTION = "4";
            public const String DEPOSIT_WAY = "5";
            public const String OPEN_PRICE = "6";
            public const String POSITION_PRICE = "7";
            public const String DEAL_QTT = "8";
            public const String LEFT_QTT = "9";
            public const String DEPOSIT_RATE = "10";
            public const String DEPOSIT_RATIO = "11";
            public const String FRZ_SPECIFY = "12";
            public const String FRZ_RISK = "13";
            public const String FRZ_DELIVERY = "14";
            public const String IS_TODAY = "15";
            public const String TYPE = "16";
            public const String DEAL_TIME = "17";
        }

        /// <summary>
        /// After CONTRACT_ID "3", the next key is BUY_SELL "7", and paging follows at "8" and "9".
        /// QueryPositionQueryRequest uses these same numbers.
        /// </summary>
        public static class GoodsPositionQueryRequest {
            public const String MESSAGE_TAG = "723";

            public const String MEMBER_ID = "1";
            public const String MEMBER_NAME = "2";
            public const String CONTRACT_ID = "3";
            public const String BUY_SELL = "7";
            public const String CUR_POSITION = "8";
            public const String PER_PAGE = "9";
        }

        /// <summary>
        /// The envelope holds the paging and list keys plus six summary totals at "5" to "10". Rows
        /// restart at "1" to "9", so "5" is BUY_POSITION at the top and DEPOSIT_WAY in a row.
        /// </summary>
        public static class GoodsPositionQueryResponse {
            public const String TOTAL_SIZE = "1";
            public const String CUR_POSITION = "2";
            public const String PER_PAGE = "3";
            public const String Position_LIST = "4";
            public const String BUY_POSITION = "5";
            public const String BUY_FUND = "6";
            public const String SELL_POSITION = "7";
            public const String SELL_FUND = "8";
            public const String TOTAL_POSITION = "9";
            public const String TOTAL_FUND = "10";

            public const String MEMBER_ID = "1";
            public const String MEMBER_NAME = "2";
            public const String CONTACT_ID = "3";
            public const String BUY_DIRECTION = "4";
            public const String DEPOSIT_WAY = "5";
            public const String SECURITY_DEPOSIT = "6";
            public const String NUM = "7";
            public const String BALANCE = "8";
            public const String FUND_NUM = "9";
        }

        /// <summary>
        /// Member at "1" and remark at "2", then TYPE "3" and MEMBER_TYPE "4".
        /// </summary>
        public static class MemberFrozenUnRequest {
            public const String MESSAGE_TAG = "883";

            public const String MEMBER_ID = "1";
            public const String REMARK = "2";
            public const String TYPE = "3";
            public const String MEMBER_TYPE = "4";
        }

        /// <summary>
        /// Two key sets are defined: "1" to "4" for the group, formula and paging, and "1" to "9"
        /// for per-contract price and deposit fields. Each set applies at its own level, as with
        /// the paged responses.
        /// </summary>
        public static class MobidQueryRequest {
            public const String MESSAGE_TAG = "677";

            public const String CONTRACT_GROUP = "1";
            public const String RISK_FORMULA = "2";
            public const String CUR_POSITION = "3";
            public const String PER_PAGE = "4";

            public const String CONTRACT_ID = "1";
            public const String CUR_PRICE = "2";
            public const String EXCEPT_PRICE = "3";
            public const String BUY_DEPOSIT = "4";
            public const String EXCEPT_BUYDEPOSIT = "5";
            public const String BUY_RATIO = "6";
            public const String SELL_DEPOSIT = "7";
            public const String EXCEPT_SELLDEPOSIT = "8";
            public const String SELL_RATIO = "9";
        }

        /// <summary>
        /// Expected and current figures come in pairs: EXP_AVLB_FUND "8" pairs with CUR_AVLB_FUND
        /// "11", and the next two pairs are also 3 apart. The absolute pair breaks the pattern,
        /// with EXP_ABS_DEFF_PRICE "14" and CUR_ABS_DEFF_PRICE "15" only 1 apart.
        /// </summary>
        public static class MobidQueryResponse {
            public const String TOTAL_SIZE = "1";
            public const String CUR_POSITION = "2";
            public const String PER_PAGE = "3";
            public const String RESULT_LIST = "4";

            public const String MEMBER_ID = "1";
            public const String TOTAL_RIGHT = "2";
            public const String RISK_DGREE = "3";
            public const String CONVEY_AVLB_FUND = "4";
            public const String FRZ_RISK = "5";
            public const String LIABILITIES = "6";
            public const String APPEND_DEPOSITE = "7";
            public const String EXP_AVLB_FUND = "8";
            public const String EXP_OCCT_DEPOSITE = "9";
            public const String EXP_DEFF_PRICE = "10";
            public const String CUR_AVLB_FUND = "11";
            public const String CUR_OCCT_DEPOSITE = "12";
            public const String CUR_DEFF_PRICE = "13";
            public const String EXP_ABS_DEFF_PRICE = "14";
            public const String CUR_ABS_DEFF_PRICE = "15";
        }

        /// <summary>
        /// Same six keys as the "885" messages, but under tag "886".
        /// </summary>
        public static class MonthAdjustRequest {
            public const String MESSAGE_TAG = "886";

            public const String MEMBER_ID = "1";
            public const String CONTRACT_ID = "2";
            public const String DEPOSIT = "3";
            public const String BUY_DIRECTION = "4";
            public const String PRICE = "5";
            public const String QTY = "6";
        }

        /// <summary>
        /// MEMBER_ID is "1" and CONTRACT_ID "2" here, the reverse of ClearPositionResponse.
        /// </summary>
        public static class MonthAdjustResponse {
            public const String MEMBER_ID = "1";
            public const String CONTRACT_ID = "2";
            public const String ORDER_ID = "3";
            public const String STATE = "4";
            public const String OPERATE_TIME = "99";
        }

        /// <summary>
        /// Login name, type and IP at "1" to "3", a time range at "4" and "5", then paging at "6"
        /// and "7". The online query has no time range, so its paging sits at "4" and "5".
        /// </summary>
        public static class OffLineOperatorQueryRequest {
            public const String MESSAGE_TAG = "700";

            public const String LOGIN_NAME = "1";
            public const String TYPE = "2";
            public const String IP = "3";
            public const String TIME_START = "4";
            public const String TIME_END = "5";
            public const String CUR_POSITION = "6";
            public const String PER_PAGE = "7";
        }

        /// <summary>
        /// OFF_TIME and OFF_REASON take "3" and "4", so from IP onward each key is the online row
        /// key plus 2. For example, IP is "5" here and "3" there, and ID is "11" here and "9"
        /// there.
        /// </summary>
        public static class OffLineOperatorQueryResponse {
            public const String TOTAL_SIZE = "1";
            public const String CUR_POSITION = "2";
            public const String PER_PAGE = "3";
            public const String OFFLINE_LIST = "4";

            public const String LOGIN_NAME = "1";
            public const String NAME = "2";
            public const String OFF_TIME = "3";
            public const String OFF_REASON = "4";
            public const String IP = "5";
            public const String TYPE = "6";
            public const String LOGIN_TIME = "7";
            public const String UPDATE_TIME = "8";
            public const String CLIENT_VER = "9";
            public const String PROTOCOL_VER = "10";
            public const String ID = "11";
        }

        /// <summary>
        /// The single key ID is "1", while the online rows return the id under "9". A value read
        /// from a row goes out under a different key.
        /// </summary>
        public static class OnLineOperatorOutRequest {
            public const String MESSAGE_TAG = "710";

            public const String ID = "1";
        }

        /// <summary>
        /// Filters at "1" to "3" and paging at "4" and "5".
        /// </summary>
        public static class OnLineOperatorQueryRequest {
            public const String MESSAGE_TAG = "699";

            public const String LOGIN_NAME = "1";
            public const String TYPE = "2";
            public const String IP = "3";
            public const String CUR_POSITION = "4";
            public const String PER_PAGE = "5";
        }

        /// <summary>
        /// Nine row keys under ONLINE_LIST.
        /// </summary>
        public static class OnLineOperatorQueryResponse {
            public const String TOTAL_SIZE = "1";
            public const String CUR_POSITION = "2";
            public const String PER_PAGE = "3";
            public const String ONLINE_LIST = "4";

            public const String LOGIN_NAME = "1";
            public const String NAME = "2";
            public const String IP = "3";
            public const String TYPE = "4";
            public const String LOGIN_TIME = "5";
            public const String UPDATE_TIME = "6";
            public const String CLIENT_VER = "7";
            public const String PROTOCOL_VER = "8";
            public const String ID = "9";
        }

        /// <summary>
        /// A flat row layout with no envelope. MEMBER_ID and ORDER_ID come late, at "13" and "14".
        /// </summary>
        public static class OrderQueryResponse {
            public const String CONTRACT_ID = "1";
            public const String BUY_SELL = "2";
            public const String PRICE = "3";
            public const String NUM = "4";
            public const String LEFT_NUM = "5";
            public const String DEPOSIT = "6";
            public const String DEPOSIT_RATIO = "7";
            public const String POUNDAGE = "8";
            public const String POUNDAGE_RATIO = "9";
            public const String TYPE = "10";
            public const String STATE = "11";
            public const String TIME = "12";
            public const String MEMBER_ID = "13";
            public const String ORDER_ID = "14";
            public const String OFFSET_FLAG = "15";
            public const String DEPOSIT_WAY = "16";
        }

        /// <summary>
        /// The only key, CLIENT_ID, is "1".
        /// </summary>
        public static class OrderQueryResquest {
            public const String MESSAGE_TAG = "658";

            public const String CLIENT_ID = "1";
        }

        /// <summary>
        /// Nine keys. OPERATE_TYPE is "8" and IS_TODAY "9", after REMARK "7".
        /// </summary>
        public static class PostionFrozenUnRequest {
            public const String MESSAGE_TAG = "881";

            public const String CONTRACT_ID = "1";
            public const String MEMBER_ID = "2";
            public const String BUY_SELL = "3";
            public const String DEPOSIT_WAY = "4";
            public const String NUM = "5";
            public const String DETAIL_SEQ = "6";
            public const String REMARK = "7";
            public const String OPERATE_TYPE = "8";
            public const String IS_TODAY = "9";
        }

        /// <summary>
        /// A time range at "4" and "5" and an operation filter at "6" precede paging at "7" and
        /// "8".
        /// </summary>
        public static class PostionLogRequest {
            public const String MESSAGE_TAG = "704";

            public const String CONTRACT_ID = "1";
            public const String MEMBER_ID = "2";
            public const String MEMBER_NAME = "3";
            public const String TIMESTART = "4";
            public const String TIMEEND = "5";
            public const String OPERATE_TYPE = "6";
            public const String CUR_POSITION = "7";
            public const String PER_PAGE = "8";
        }

        /// <summary>
        /// As in FundLogResponse, the envelope carries two counts at "5" and "6" beside the list
        /// key. "5" is FREEZEN_COUNT at the top and FRZ_QTT in a row.
        /// </summary>
        public static class PostionLogResponse {
            public const String TOTAL_SIZE = "1";
            public const String CUR_POSITION = "2";
            public const String PER_PAGE = "3";
            public const String LOG_LIST = "4";
            public const String FREEZEN_COUNT = "5";
            public const String UN_FREEZE_COUNT = "6";

            public const String CONTRACT_ID = "1";
            public const String MEMBER_ID = "2";
            public const String MEMBER_NAME = "3";
            public const String BUY_DIRECTION = "4";
            public const String FRZ_QTT = "5";
            public const String DETAIL_SEQ = "6";
            public const String REMARK = "7";
            public const String IS_SUCESS = "8";
            public const String OPERATOR = "98";
            public const String OPERATE_TIME = "99";
        }

        /// <summary>
        /// Same eight keys as ForceCancleLogQueryRequest ("702").
        /// </summary>
        public static class QueryForceCloseLogRequest {
            public const String MESSAGE_TAG = "701";

            public const String MEMBER_ID = "1";
            public const String MEMBER_NAME = "2";
            public const String CONTRACT_ID = "3";
            public const String BUY_SELL = "4";
            public const String TIME_START = "5";
            public const String TIME_END = "6";
            public const String CUR_POSITION = "7";
            public const String PER_PAGE = "8";
        }

        /// <summary>
        /// Row numbers match ForceCancleLogQueryResponse through "8", with operator id and time at
        /// "98" and "99".
        /// </summary>
        public static class QueryForceCloseLogResponse {
            public const String TOTAL_SIZE = "1";
            public const String CUR_POSITION = "2";
            public const String PER_PAGE = "3";
            public const String LOG_LIST = "4";

            public const String ORDER_ID = "1";
            public const String MEMBER_ID = "2";
            public const String MEMBER_NAME = "3";
            public const String CONTACT_ID = "4";
            public const String BUY_DIRECTION = "5";
            public const String PRICE = "6";
            public const String NUM = "7";
            public const String REMARK = "8";
            public const String OPERATOR_ID = "98";
            public const String OPERATOR_TIME = "99";
        }

        /// <summary>
        /// An adjustment range at "3" and "4", then time and paging, with TYPE placed last at "9".
        /// </summary>
        public static class QueryFundAdjustLogRequest {
            public const String MESSAGE_TAG = "706";

            public const String MEMBER_ID = "1";
            public const String MEMBER_NAME = "2";
            public const String ADJUST_UP = "3";
            public const String ADJUST_LOW = "4";
            public const String TIME_START = "5";
            public const String TIME_END = "6";
            public const String CUR_POSITION = "7";
            public const String PER_PAGE = "8";
            public const String TYPE = "9";
        }

        /// <summary>
        /// Row TYPE is "9", matching the request's TYPE key, even though rows skip "6" to "8".
        /// OFFICE_NAME uses "100".
        /// </summary>
        public static class QueryFundAdjustLogResponse {
            public const String TOTAL_SIZE = "1";
            public const String CUR_POSITION = "2";
            public const String PER_PAGE = "3";
            public const String LOG_LIST = "4";

            public const String MEMBER_ID = "1";
            public const String MEMBER_NAME = "2";
            public const String CUR_ID = "3";
            public const String FUND = "4";
            public const String REMARK = "5";
            public const String TYPE = "9";
            public const String OPERATOR_ID = "98";
            public const String OPERATOR_TIME = "99";
            public const String OFFICE_NAME = "100";
        }

        /// <summary>
        /// Same thirteen keys as GoodsOrderQueryRequest.
        /// </summary>
        public static class QueryOrderQueryRequest {
            public const String MESSAGE_TAG = "697";

            public const String CONTRACT_ID = "1";
            public const String MEMBER_ID = "2";
            public const String TRADE_TYPE = "3";
            public const String ORDER_WAY = "4";
            public const String BUY_SELL = "5";
            public const String TIME_START = "6";
            public const String TIME_END = "7";
            public const String PRICE_LOW = "8";
            public const String PRICE_HIGH = "9";
            public const String DEAL_LOW = "10";
            public const String DEAL_HIGH = "11";
            public const String CUR_POSITION = "12";
            public const String PER_PAGE = "13";
        }

        /// <summary>
        /// The envelope and the twenty-seven row keys equal GoodsOrderQueryResponse.
        /// </summary>
        public static class QueryOrderQueryResponse {
            public const String TOTAL_SIZE = "1";
            public const String CUR_POSITION = "2";
            public const String PER_PAGE = "3";
            public const String ORDER_LIST = "4";

            public const String ORDER_ID = "1";
            public const String MEMBER_ID = "2";
            public const String CONTACT_ID = "3";
            public const String BUY_DIRECTION = "4";
            public const String OFFSET_FLAG = "5";
            public const String ORDER_TYPE = "6";
            public const String ORDER_WAY = "7";
            public const String DETAIL_SEQ = "8";
            public const String DEPOSIT_WAY = "9";
            public const String PRICE = "10";
            public const String QTT = "11";
            public const String LEFT_QTT = "12";
            public const String DEPOSIT_RATE = "13";
            public const String DEPOSIT_RATIO = "14";
            public const String POUNDAGE_RATE = "15";
            public const String POUNDAGE_RATIO = "16";
            public const String TAX_RATE = "17";
            public const String VALIDITY = "18";
            public const String OPERATOR = "19";
            public const String ORDER_TIME = "20";
            public const String ORDER_IP = "21";
            public const String STATE = "22";
            public const String CANCEL_ORDER_ID = "23";
            public const String CANCEL_OPERATOR = "24";
            public const String CANCEL_TIME = "25";
            public const String CANCEL_IP = "26";
            public const String REMARK = "27";
        }

        /// <summary>
        /// Same numbers as GoodsPositionQueryRequest, with BUY_SELL at "7" after CONTRACT_ID "3".
        /// </summary>
        public static class QueryPositionQueryRequest {
            public const String MESSAGE_TAG = "698";

            public const String MEMBER_ID = "1";
            public const String MEMBER_NAME = "2";
            public const String CONTRACT_ID = "3";
            public const String BUY_SELL = "7";
            public const String CUR_POSITION = "8";
            public const String PER_PAGE = "9";
        }

        /// <summary>
        /// Matches GoodsPositionQueryResponse key for key and adds OFFICE_NAME "100" to the
        /// envelope.
        /// </summary>
        public static class QueryPositionQueryResponse {
            public const String TOTAL_SIZE = "1";
            public const String CUR_POSITION = "2";
            public const String PER_PAGE = "3";
            public const String Position_LIST = "4";
            public const String BUY_POSITION = "5";
            public const String BUY_FUND = "6";
            public const String SELL_POSITION = "7";
            public const String SELL_FUND = "8";
            public const String TOTAL_POSITION = "9";
            public const String TOTAL_FUND = "10";
            public const String OFFICE_NAME = "100";

            public const String MEMBER_ID = "1";
            public const String MEMBER_NAME = "2";
            public const String CONTACT_ID = "3";
            public const String BUY_DIRECTION = "4";
            public const String DEPOSIT_WAY = "5";
            public const String SECURITY_DEPOSIT = "6";
            public const String NUM = "7";
            public const String BALANCE = "8";
            public const String FUND_NUM = "9";
        }

        /// <summary>
        /// Same fourteen keys as GoodsDealQueryRequest.
        /// </summary>
        public static class TradeQueryRequest {
            public const String MESSAGE_TAG = "696";

            public const String CONTRACT_ID = "1";
            public const String MEMBER_ID = "2";
            public const String OPP_MEMBER_ID = "3";
            public const String TRADE_TYPE = "4";
            public const String ORDER_WAY = "5";
            public const String BUY_SELL = "6";
            public const String TIME_START = "7";
            public const String TIME_END = "8";
            public const String PRICE_LOW = "9";
            public const String PRICE_HIGH = "10";
            public const String DEAL_LOW = "11";
            public const String DEAL_HIGH = "12";
            public const String CUR_POSITION = "13";
            public const String PER_PAGE = "14";
        }

        /// <summary>
        /// Rows "1" to "21" equal GoodsDealQueryResponse; EXCHANGE_RATE "22" is the only addition.
        /// </summary>
        public static class TradeQueryResponse {
            public const String TOTAL_SIZE = "1";
            public const String CUR_POSITION = "2";
            public const String PER_PAGE = "3";
            public const String TRADE_LIST = "4";

            public const String DEAL_ID = "1";
            public const String MEMBER_ID = "2";
            public const String O_MEMBER_ID = "3";
            public const String CONTACT_ID = "4";
            public const String BUY_DIRECTION = "5";
            public const String OFFSET_FLAG = "6";
            public const String DEAL_TYPE = "7";
            public const String OPERATE_TYPE = "8";
            public const String DEAL_PRICE = "9";
            public const String DEAL_QTT = "10";
            public const String DEPOSIT = "11";
            public const String RECEIPT = "12";
            public const String POUNDAGE = "13";
            public const String OPEN_COST = "14";
            public const String BALANCE = "15";
            public const String DETAIL_SEQ = "16";
            public const String DEAL_TIME = "17";
            public const String ORDER_ID = "18";
            public const String OPP_ORDER_ID = "19";
            public const String ORDER_TIME = "20";
            public const String OPEN_COST_NEW = "21";
            public const String EXCHANGE_RATE = "22";
        }

        /// <summary>
        /// Member at "1" and goods at "2"; no paging keys are defined.
        /// </summary>
        public static class WreceiptDetailQueryRequest {
            public const String MESSAGE_TAG = "671";

            public const String MEMBER_ID = "1";
            public const String GOODS_ID = "2";
        }

        /// <summary>
        /// Eleven flat keys, with VALIDATE_DATE last at "11".
        /// </summary>
        public static class WreceiptDetailQueryResponse {
            public const String WRECEIPT_ID = "1";
            public const String MEMBER_ID = "2";
            public const String GOODS_ID = "3";
            public const String WAREHOUSE_ID = "4";
            public const String TOTAL_QTT = "5";
            public const String AVLB_QTT = "6";
            public const String QTT = "7";
            public const String DELIVERIED_QTT = "8";
            public const String FRZ_RISK = "9";
            public const String FRZ_DELIVERY = "10";
            public const String VALIDATE_DATE = "11";
        }

        /// <summary>
        /// Six keys, with OPERATE_TYPE last at "6".
        /// </summary>
        public static class WreceiptFrozenUnRequest {
            public const String MESSAGE_TAG = "882";

            public const String MEMBER_ID = "1";
            public const String GOODS_ID = "2";
            public const String NUM = "3";
            public const String DETAIL_SEQ = "4";
            public const String REMARK = "5";
            public const String OPERATE_TYPE = "6";
        }

        /// <summary>
        /// GOODS_ID was placed after paging at "9", similar to the position in
        /// DealTotalQueryRequest.
        /// </summary>
        public static class WreceiptLogRequest {
            public const String MESSAGE_TAG = "705";

            public const String MEMBER_ID = "1";
            public const String MEMBER_NAME = "2";
            public const String WRECEIPT_ID = "3";
            public const String OPERATE_TYPE = "4";
            public const String TIMESTART = "5";
            public const String TIMEEND = "6";
            public const String CUR_POSITION = "7";
            public const String PER_PAGE = "8";
            public const String GOODS_ID = "9";
        }

        /// <summary>
        /// The envelope takes "1" to "4", and rows restart at "1". GOODS_ID comes at "7", after
        /// IS_SUCESS, and operator and time use "98" and "99".
        /// </summary>
        public static class WreceiptLogResponse {
            public const String TOTAL_SIZE = "1";
            public const String CUR_POSITION = "2";
            public const String PER_PAGE = "3";
            public const String LOG_LIST = "4";

            public const String MEMBER_ID = "1";
            public const String MEMBER_NAME = "2";
            public const String FRZ_QTT = "3";
            public const String WRECEIPT_ID = "4";
            public const String REMARK = "5";
            public const String IS_SUCESS = "6";
            public const String GOODS_ID = "7";
            public const String OPERATOR = "98";
            public const String OPERATE_TIME = "99";
        }
    }
}
