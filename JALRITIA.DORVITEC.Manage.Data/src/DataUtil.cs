/*
 * Turns the short string codes used by the management screens into Chinese display names, and
 * fills WinForms ComboBox, CheckedListBox and DataGridView combo controls with ComboBoxData
 * name/value pairs. The code tables live in private static dictionaries. Most are read through
 * Get...Str helpers that return null for an unknown code. Several Bind... methods build their own
 * hard-coded lists that repeat those tables, so a changed code has to be edited in both places.
 * There are two binding styles: BindData adds items to the Items collection, while BindDataSource
 * assigns a DataSource list. Both show DataName and carry DataValue, and reverse lookups from a
 * name back to a code scan linearly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Manage.Data
{
    /// <summary>
    /// 数据工具类，把数字转换成汉字显示
    /// </summary>
    public class DataUtil
    {
        /// <summary>
        /// 空字符串转null
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string EmptyToNull(string str)
        {
            // Only null and "" become null. Whitespace such as " " comes back unchanged because
            // IsNullOrEmpty does not trim, so a caller that wants blank input treated as null must
            // trim first.
            return (!string.IsNullOrEmpty(str)) ? str : null;
        }

        #region 公共映射

        /// <summary>
        /// 合同类型
        /// </summary>
        static Dictionary<string, string> ContractTypeDict = new Dictionary<string, string>()
            { { "1", "中远期" },{ "2", "现货" }
                ,{ "3", "竞价" },{ "4", "掉期" }
                ,{ "5", "延期" } };

        /// <summary>
        /// 合同状态
        /// </summary>
        static Dictionary<string, string> ContractStateDict = new Dictionary<string, string>()
            { { "0", "无效" },{ "1", "有效" } };

        /// <summary>
        /// 操作员状态
        /// </summary>
        static Dictionary<string, string> OperatorStatus = new Dictionary<string, string>()
            { { "1", "正常" },{ "2", "冻结" }
                ,{ "3", "删除" } };

        /// <summary>
        /// 操作员类型状态
        /// </summary>
        static Dictionary<string, string> OperatorType = new Dictionary<string, string>()
            { { "1", "系统管理员" },{ "2", "交易员" }
                ,{ "3", "交易管理员" },{ "4", "交收管理员" }
                ,{ "5", "风控管理员" },{ "6", "经纪人" }
                ,{ "7", "市场人员" },{ "8", "品种承包商" } };

        /// <summary>
        /// 开户状态
        /// </summary>
        static Dictionary<string, string> MemberStatus = new Dictionary<string, string>()
            { { "1", "有效" },{ "0", "无效" } };

        /// <summary>
        /// 证件类型
        /// </summary>
        static Dictionary<string, string> PaperWorkType = new Dictionary<string, string>()
            { { "1", "身份证"},{ "2", "护照"}
            ,{ "3", "军官证"} };

        /// <summary>
        /// 费率类型
        /// </summary>
        static Dictionary<string, string> RateType = new Dictionary<string, string>()
            { { "33", "返佣" } };

        /// <summary>
        /// 费率单位
        /// </summary>
        static Dictionary<string, string> UnitType = new Dictionary<string, string>()
            { { "1", "笔"},{ "2", "分钟"}
            ,{ "3", "小时"} ,{ "4", "日"}
            ,{ "5", "月"}};

        /// <summary>
        /// 策略类型
        /// </summary>
        static Dictionary<string, string> StrategyType = new Dictionary<string, string>()
            { { "3", "费率" } };

        /// <summary>
        /// 分组策略关联类型
        /// </summary>
        static Dictionary<string, string> GroupStrategyBindType = new Dictionary<string, string>()
            { { "1", "商品" },{ "2", "合约" }
            ,{ "3", "市场"} };

        /// <summary>
        /// 定金价、持仓价类型
        /// </summary>
        static Dictionary<string, string> DepositGetType = new Dictionary<string, string>()
            { { "0","开仓价" },
             { "1" ,"持仓价"}};

        /// <summary>
        /// 手续费类型
        /// </summary>
        static Dictionary<string, string> TradeFeeType = new Dictionary<string, string>()
            { { "1","开仓手续费" },{ "2","平今手续费" }
            ,{ "3","平仓手续费"},{ "13","交收手续费"} };

        /// <summary>
        /// 生效类型
        /// </summary>
        static Dictionary<string, string> ApplyStatus = new Dictionary<string, string>()
            { { "0","未生效" },{ "1","已生效" }};

        /// <summary>
        /// 撮合价格类型
        /// </summary>
        static Dictionary<string, string> MatchPriceType = new Dictionary<string, string>()
            { { "0","成交价" },{ "1","卖方价" }
            ,{ "2","买方价"},{ "3","结算价"}
            ,{ "4","交收价"},{ "5","自定义价"} };

        /// <summary>
        /// 违约状态
        /// </summary>
        static Dictionary<string, string> IllegalStatusType = new Dictionary<string, string>()
            { { "0", "未了结" },{ "1" ,"已了结"} };

        /// <summary>
        /// 开平仓标志
        /// </summary>
        static Dictionary<string, string> OffSetFlagType = new Dictionary<string, string>()
            { { "1", "开仓" }
            ,{ "2", "平仓"}
            ,{ "3", "强制平仓"} };

        /// <summary>
        /// 订单类型
        /// </summary>
        static Dictionary<string, string> OrderType = new Dictionary<string, string>()
            { { "0", "默认类型" }
            , { "1", "平今" }
            , { "2", "平昨" }
            , { "3", "市价" }
            , { "4", "止损限价" }
            , { "5", "止损市价" }
            , { "6", "均价" } };

        /// <summary>
        /// 成交类型
        /// </summary>
        static Dictionary<string, string> DealType = new Dictionary<string, string>()
            { { "0", "默认类型" }
            , { "1", "平今" }
            , { "2", "平昨" }
            , { "3", "指定仓平仓" }
            , { "4", "市价" }
            , { "5", "止损限价" }
            , { "6", "止损市价" }
            , { "7", "均价" } };

        /// <summary>
        /// 成交操作类型
        /// </summary>
        static Dictionary<string, string> DealOperatType = new Dictionary<string, string>()
            { { "1", "协议开仓" }
            , { "2", "协议平仓" }
            , { "3", "协议换手" }
            ,{ "4", "强制减仓" } 
            ,{ "5", "现金交割" }
        };

        /// <summary>
        /// 交易端类型
        /// </summary>
        static Dictionary<string, string> OrderWay = new Dictionary<string, string>()
            { { "1","CS客户端"},{ "2","BS客户端"}
            ,{ "3","手机客户端"},{ "4","第三方厂商客户端"}
            ,{ "5","微信交易"},{ "6","程序化"} };

        /// <summary>
        /// 登录方式
        /// </summary>
        static Dictionary<string, string> LoginWay = new Dictionary<string, string>()
            { { "1","CS客户端"},{ "2","BS客户端"}
            ,{ "3","手机客户端"},{ "4","第三方厂商客户端"}
            ,{ "5","微信交易"},{ "6","程序化"} };

        /// <summary>
        /// 订单状态
        /// </summary>
        static Dictionary<string, string> OrderStatus = new Dictionary<string, string>()
            { { "0", "已申报待处理" }
            , { "1", "未成交" }
            , { "2", "部分成交" }
            , { "3", "完全成交" }
            , { "4", "待撤单处理中" }
            , { "5", "撤单处理中" }
            , { "6", "已撤单" }
            , { "z", "作废" } };

        /// <summary>
        /// 交易员下线原因
        /// </summary>
        static Dictionary<string, string> OperatorOffReason = new Dictionary<string, string>()
            { { "1", "正常退出" }
            , { "2", "网络中断超时退出" }
            , { "3", "系统强制退出" }
            , { "4", "相同账号登录被踢出" } };

        /// <summary>
        /// 市场状态
        /// </summary>
        static List<ComboBoxData> TradingStatesAll = new List<ComboBoxData>()
            { new ComboBoxData(){ DataName = "闭市",DataValue= "0" }
            , new ComboBoxData(){ DataName = "初始化",DataValue= "1" }
            , new ComboBoxData(){ DataName = "集合竞价申报",DataValue= "2" }
            , new ComboBoxData(){ DataName = "集合竞价撮合",DataValue= "3" }
            , new ComboBoxData(){ DataName = "连续交易",DataValue= "4" }
            , new ComboBoxData(){ DataName = "暂停",DataValue= "5" }
            , new ComboBoxData(){ DataName = "收市处理",DataValue= "E" } };

        #endregion

        /// <summary>
        /// Searches the TradingStatesAll list rather than a dictionary. Unlike the TryGetValue
        /// getters, it falls back to the input itself: "4" gives 连续交易, "E" gives 收市处理, and an
        /// unknown "9" comes back as "9".
        /// </summary>
        public static string GetMarketStatusName(string status)
        {
            // string.Equals(string) is ordinal and case-sensitive, so "e" does not match "E". A
            // null status matches nothing and is returned as null.
            ComboBoxData item = TradingStatesAll.Find(o => o.DataValue.Equals(status));
            if (item != null)
            {
                return item.DataName;
            }
            return status;
        }

        /// <summary>
        /// Each Get...Str method from here on follows one pattern. TryGetValue leaves the out
        /// string at null when the code is absent, so an unknown code returns null instead of
        /// throwing. A null code makes Dictionary throw ArgumentNullException.
        /// </summary>
        public static string GetOperatorOffReasonStr(string typeID)
        {
            string strType;
            OperatorOffReason.TryGetValue(typeID, out strType);
            return strType;
        }
        /// <summary>
        /// LoginWay and OrderWay hold the same six code/name pairs, so this returns the same text
        /// as GetOrderWayStr for every code. Editing one table does not change the other.
        /// </summary>
        public static string GetLoginWayStr(string typeID)
        {
            string strType;
            LoginWay.TryGetValue(typeID, out strType);
            return strType;
        }
        /// <summary>
        /// Only codes "1" to "5" are known; "0" or "6" yields null.
        /// </summary>
        public static string GetDealOperatTypeStr(string typeID)
        {
            string strType;
            DealOperatType.TryGetValue(typeID, out strType);
            return strType;
        }

        /// <summary>
        /// DealType and OrderType agree on codes 0 to 2 but differ after that. Here "3" is 指定仓平仓
        /// and "4" is 市价, so a code must be decoded with the table that belongs to its own record
        /// type.
        /// </summary>
        public static string GetDealTypeStr(string typeID)
        {
            string strType;
            DealType.TryGetValue(typeID, out strType);
            return strType;
        }

        /// <summary>
        /// OrderStatus has the letter key "z" next to the digits 0 to 6. Lookups are
        /// case-sensitive, so "Z" returns null.
        /// </summary>
        public static string GetOrderStatusStr(string typeID)
        {
            string strType;
            OrderStatus.TryGetValue(typeID, out strType);
            return strType;
        }
        /// <summary>
        /// Decodes the client type an order was placed from, using the table that matches
        /// BindOrderWay's items.
        /// </summary>
        public static string GetOrderWayStr(string typeID)
        {
            string strType;
            OrderWay.TryGetValue(typeID, out strType);
            return strType;
        }
        /// <summary>
        /// Compare GetDealTypeStr: here "3" is 市价 and "4" is 止损限价, while in DealType "3" is 指定仓平仓
        /// and "4" is 市价.
        /// </summary>
        public static string GetOrderTypeStr(string typeID)
        {
            string strType;
            OrderType.TryGetValue(typeID, out strType);
            return strType;
        }

        /// <summary>
        /// Code "3", forced close, is distinct from the ordinary close "2". There is no "0" entry,
        /// so "0" returns null.
        /// </summary>
        public static string GetOffSetFlageStr(string typeID)
        {
            string strType;
            OffSetFlagType.TryGetValue(typeID, out strType);
            return strType;
        }

        /// <summary>
        /// "0" and "1" are the only keys; any other status returns null.
        /// </summary>
        public static string GetIllegalStatusTypeStr(string typeID)
        {
            string strType;
            IllegalStatusType.TryGetValue(typeID, out strType);
            return strType;
        }

        /// <summary>
        /// MatchPriceType covers codes 0 to 5, but BindMatchPriceType offers only 3, 5 and 4. Every
        /// value picked in that combo decodes here, but not every code decoded here can be picked
        /// there.
        /// </summary>
        public static string GetMatchPriceTypeStr(string typeID)
        {
            string strType;
            MatchPriceType.TryGetValue(typeID, out strType);
            return strType;
        }

        public static string GetApplyStatusStr(string typeID)
        {
            string strType;
            ApplyStatus.TryGetValue(typeID, out strType);
            return strType;
        }

        /// <summary>
        /// The keys are not contiguous: 1, 2, 3 and 13. Codes "4" through "12" therefore all return
        /// null.
        /// </summary>
        public static string GetTradeFeeTypeStr(string typeID)
        {
            string strType;
            TradeFeeType.TryGetValue(typeID, out strType);
            return strType;
        }

        /// <summary>
        /// Here "0" is a real entry, not an absent value: "0" gives 开仓价 and "1" gives 持仓价.
        /// </summary>
        public static string GetDepositGetTypeStr(string typeID)
        {
            string strType;
            DepositGetType.TryGetValue(typeID, out strType);
            return strType;
        }

        /// <summary>
        /// Decodes codes 1 to 3 of GroupStrategyBindType; anything else gives null.
        /// </summary>
        public static string GetGroupStrategyBindTypeStr(string typeID)
        {
            string strType;
            GroupStrategyBindType.TryGetValue(typeID, out strType);
            return strType;
        }

        /// <summary>
        /// StrategyType has the single key "3", matching the one item BindStrategyTypes adds. Any
        /// other code returns null.
        /// </summary>
        public static string GetStrategyTypeStr(string typeID)
        {
            string strType;
            StrategyType.TryGetValue(typeID, out strType);
            return strType;
        }

        /// <summary>
        /// RateType has the single key "33", the same code BindRateTypes hard-codes. "3" or "330"
        /// returns null.
        /// </summary>
        public static string GetRateTypeStr(string typeID)
        {
            string strType;
            RateType.TryGetValue(typeID, out strType);
            return strType;
        }

        /// <summary>
        /// These are the same five unit codes that BindUnitTypes hard-codes in the same order. The
        /// two must be kept in step by hand.
        /// </summary>
        public static string GetUnitTypeStr(string typeID)
        {
            string strType;
            UnitType.TryGetValue(typeID, out strType);
            return strType;
        }

        /// <summary>
        /// Decodes identity paper codes 1 to 3. GetCertificateTypes holds the same pairs but throws
        /// instead of returning null for an unknown code.
        /// </summary>
        public static string GetPaperWorkTypeStr(string typeID)
        {
            string strType;
            PaperWorkType.TryGetValue(typeID, out strType);
            return strType;
        }

        /// <summary>
        /// Member attachment (slave) types: the papers of the PaperWorkType table.
        /// </summary>
        public static string GetMemberSlaveTypeName(string typeID)
        {
            // Delegating means both names decode identically, including null for an unknown code.
            return GetPaperWorkTypeStr(typeID);
        }

        /// <summary>
        /// 会员附属信息类型, one entry per PaperWorkType, as a new list on every read
        /// </summary>
        public static List<ComboBoxData> MemberSlaveTypeList
        {
            get
            {
                // A fresh list is built on every read, so a caller may sort or bind it without
                // affecting other callers. The items follow PaperWorkType's enumeration order.
                List<ComboBoxData> dataList = new List<ComboBoxData>();
                foreach (KeyValuePair<string, string> type in PaperWorkType)
                {
                    dataList.Add(new ComboBoxData { DataValue = type.Key, DataName = type.Value });
                }
                return dataList;
            }
        }

        /// <summary>
        /// MemberStatus maps "1" to valid and "0" to invalid. The order of keys in the table has no
        /// effect on lookups.
        /// </summary>
        public static string GetMemberStatusStr(string typeID)
        {
            string strType;
            MemberStatus.TryGetValue(typeID, out strType);
            return strType;
        }

        /// <summary>
        /// Codes "1" to "8" are known. BindOperatorType fills a combo with the same eight pairs,
        /// written out separately.
        /// </summary>
        public static string GetOperatorTypeStr(string typeID)
        {
            string strType;
            OperatorType.TryGetValue(typeID, out strType);
            return strType;
        }

        /// <summary>
        /// Uses the same TryGetValue pattern with a state code: "2" gives 冻结, and an unknown code
        /// gives null.
        /// </summary>
        public static string GetOperatorStatusStr(string stateID)
        {
            string strState;
            OperatorStatus.TryGetValue(stateID, out strState);
            return strState;
        }

        /// <summary>
        /// Decodes the five contract type codes; BindContractTypes lists the same pairs by hand.
        /// </summary>
        public static string GetContractTypeStr(string typeID)
        {
            string strType;
            ContractTypeDict.TryGetValue(typeID, out strType);
            return strType;
        }

        /// <summary>
        /// Builds the items from ContractStateDict itself. Unlike most Bind methods, its items
        /// therefore cannot drift from GetContractStateStr.
        /// </summary>
        public static void BindState(ComboBox comboBox)
        {
            List<ComboBoxData> dataList = new List<ComboBoxData>();
            ComboBoxData itemData;
            foreach (KeyValuePair<string, string> kvp in ContractStateDict)
            {
                itemData = new ComboBoxData();
                itemData.DataName = kvp.Value;
                itemData.DataValue = kvp.Key;
                dataList.Add(itemData);
            }
            // BindData works through Items, so the combo must not already have a DataSource
            // assigned.
            BindData(dataList, comboBox);
        }

        public static string GetContractStateStr(string stateID)
        {
            string strState;
            ContractStateDict.TryGetValue(stateID, out strState);
            return strState;
        }

        /// <summary>
        /// Hard-codes the one StrategyType pair instead of reading the dictionary. A new strategy
        /// code needs adding in both places.
        /// </summary>
        public static void BindStrategyTypes(ComboBox comboBox)
        {
            List<ComboBoxData> dataList = new List<ComboBoxData>();
            ComboBoxData itemData = new ComboBoxData();
            itemData.DataName = "费率";
            itemData.DataValue = "3";
            dataList.Add(itemData);
            BindData(dataList, comboBox);
        }

        /// <summary>
        /// Shows each exchange's Name and carries its Id as the value. The list is copied from
        /// DataInit.Exchanges at call time, so later changes to that collection appear only after
        /// this runs again.
        /// </summary>
        public static void BindMarkets(CheckedListBox listBox)
        {
            List<ComboBoxData> dataList = new List<ComboBoxData>();
            ComboBoxData itemData;
            foreach (ExchangeInfo exchange in DataInit.Exchanges)
            {
                itemData = new ComboBoxData();
                itemData.DataName = exchange.Name;
                itemData.DataValue = exchange.Id;
                dataList.Add(itemData);
            }
            // A CheckedListBox is bound through DataSource, not Items, so this path never goes
            // through BindData.
            listBox.DataSource = dataList;
            listBox.DisplayMember = "DataName";
            listBox.ValueMember = "DataValue";
        }

        /// <summary>
        /// 绑定返佣类型
        /// </summary>
        /// <param name="comboBox"></param>
        public static void BindRateTypes(ComboBox comboBox)
        {
            List<ComboBoxData> dataList = new List<ComboBoxData>();
            ComboBoxData itemData = new ComboBoxData();
            itemData.DataName = "返佣";
            itemData.DataValue = "33";
            dataList.Add(itemData);
            BindData(dataList, comboBox);
        }

        /// <summary>
        /// 绑定单位
        /// </summary>
        /// <param name="comboBox"></param>
        public static void BindUnitTypes(ComboBox comboBox)
        {
            // Repeats the UnitType table item by item. The order added here is the order shown in
            // the drop-down.
            List<ComboBoxData> dataList = new List<ComboBoxData>();
            ComboBoxData itemData = new ComboBoxData();
            itemData.DataName = "笔";
            itemData.DataValue = "1";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "分钟";
            itemData.DataValue = "2";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "小时";
            itemData.DataValue = "3";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "日";
            itemData.DataValue = "4";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "月";
            itemData.DataValue = "5";
            dataList.Add(itemData);

            BindData(dataList, comboBox);
        }

        /// <summary>
        /// 绑定证件类型
        /// </summary>
        /// <param name="comboBox"></param>
        public static void BindCertificateTypes(ComboBox comboBox)
        {
            // These are the same three pairs as PaperWorkType and the local table in
            // GetCertificateTypes, kept in step by hand.
            List<ComboBoxData> dataList = new List<ComboBoxData>();
            ComboBoxData itemData = new ComboBoxData();
            itemData.DataName = "身份证";
            itemData.DataValue = "1";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "护照";
            itemData.DataValue = "2";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "军官证";
            itemData.DataValue = "3";
            dataList.Add(itemData);

            BindData(dataList, comboBox);
        }

        /// <summary>
        /// Builds a new three-entry dictionary on every call. Null or "" returns "", and a known
        /// code returns its name. An unknown non-empty code such as "4" makes the indexer throw
        /// KeyNotFoundException, unlike the TryGetValue getters, which return null.
        /// </summary>
        public static string GetCertificateTypes(string val)
        {
            Dictionary<string, string> CertificateTypeDict = new Dictionary<string, string>()
            { { "1","身份证" },{ "2", "护照" },{ "3",  "军官证" } };

            return !string.IsNullOrEmpty(val) ? CertificateTypeDict[val] : "";
        }

        /// <summary>
        /// 绑定合同类型
        /// </summary>
        /// <param name="comboBox"></param>
        public static void BindContractTypes(ComboBox comboBox)
        {
            // Mirrors ContractTypeDict pair for pair. Unlike BindState, it does not read its
            // dictionary, so both must be edited together.
            List<ComboBoxData> dataList = new List<ComboBoxData>();
            ComboBoxData itemData;
            itemData = new ComboBoxData();
            itemData.DataName = "中远期";
            itemData.DataValue = "1";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "现货";
            itemData.DataValue = "2";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "竞价";
            itemData.DataValue = "3";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "掉期";
            itemData.DataValue = "4";
            dataList.Add(itemData);


            itemData = new ComboBoxData();
            itemData.DataName = "延期";
            itemData.DataValue = "5";
            dataList.Add(itemData);


            BindData(dataList, comboBox);
        }

        /// <summary>
        /// 绑定涨跌幅基数
        /// </summary>
        /// <param name="comboBox"></param>
        public static void BindUpDownBase(ComboBox comboBox)
        {
            // These base codes have no dictionary or getter in this class, so this list is the
            // only place here that names them.
            List<ComboBoxData> dataList = new List<ComboBoxData>();
            ComboBoxData itemData;

            itemData = new ComboBoxData();
            itemData.DataName = "昨日收盘价";
            itemData.DataValue = "1";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "昨日均价";
            itemData.DataValue = "2";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "昨日结算价";
            itemData.DataValue = "3";
            dataList.Add(itemData);

            // With DataSource binding the combo gets a data manager, so SelectedValue yields the
            // chosen DataValue, "1" to "3", directly.
            BindDataSource(dataList, comboBox);
        }

        /// <summary>
        /// 绑定交收方式
        /// </summary>
        /// <param name="comboBox"></param>
        public static void BindDeliveryType(ComboBox comboBox)
        {
            // Two fixed codes, bound through DataSource, so SelectedValue returns "1" or "2".
            List<ComboBoxData> dataList = new List<ComboBoxData>();
            ComboBoxData itemData;
            itemData = new ComboBoxData();
            itemData.DataName = "实物交收";
            itemData.DataValue = "1";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "现金交割";
            itemData.DataValue = "2";
            dataList.Add(itemData);
            BindDataSource(dataList, comboBox);
        }

        /// <summary>
        /// 绑定结算方式
        /// </summary>
        /// <param name="comboBox"></param>
        public static void BindBalanceType(ComboBox comboBox)
        {
            List<ComboBoxData> dataList = new List<ComboBoxData>();
            ComboBoxData itemData;
            itemData = new ComboBoxData();
            itemData.DataName = "结算持仓盈亏";
            itemData.DataValue = "1";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "不结算持仓盈";
            itemData.DataValue = "2";
            dataList.Add(itemData);

            BindDataSource(dataList, comboBox);
        }

        /// <summary>
        /// 绑定买卖方式
        /// </summary>
        /// <param name="comboBox"></param>
        public static void BindPriceType(ComboBox comboBox)
        {
            // Bound through DataSource like its neighbours; no getter in this class decodes these
            // two codes.
            List<ComboBoxData> dataList = new List<ComboBoxData>();
            ComboBoxData itemData;
            itemData = new ComboBoxData();
            itemData.DataName = "按手";
            itemData.DataValue = "1";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "按量";
            itemData.DataValue = "2";
            dataList.Add(itemData);
            BindDataSource(dataList, comboBox);
        }

        /// <summary>
        /// 绑定商品类型
        /// </summary>
        /// <param name="comboBox"></param>
        public static void BindGoodsType(ComboBox comboBox)
        {
            // The value "1" is the spot goods entry and "2" the forward goods entry; the first
            // item shown is "1".
            List<ComboBoxData> dataList = new List<ComboBoxData>();
            ComboBoxData itemData;
            itemData = new ComboBoxData();
            itemData.DataName = "现货商品";
            itemData.DataValue = "1";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "中远期商品";
            itemData.DataValue = "2";
            dataList.Add(itemData);

            BindDataSource(dataList, comboBox);
        }

        /// <summary>
        /// 绑定交易日类型
        /// </summary>
        /// <param name="comboBox"></param>
        public static void BindTradingDayType(ComboBox comboBox)
        {
            // Bound through DataSource; "1" excludes weekends and "2" includes them.
            List<ComboBoxData> dataList = new List<ComboBoxData>();
            ComboBoxData itemData;
            itemData = new ComboBoxData();
            itemData.DataName = "不包含周末";
            itemData.DataValue = "1";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "包含周末";
            itemData.DataValue = "2";
            dataList.Add(itemData);
            BindDataSource(dataList, comboBox);
        }

        /// <summary>
        /// Daily is "1" and monthly is "2"; bound through DataSource like the methods above.
        /// </summary>
        public static void BindReportType(ComboBox comboBox)
        {
            List<ComboBoxData> dataList = new List<ComboBoxData>();
            ComboBoxData itemData;
            itemData = new ComboBoxData();
            itemData.DataName = "日报";
            itemData.DataValue = "1";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "月报";
            itemData.DataValue = "2";
            dataList.Add(itemData);

            BindDataSource(dataList, comboBox);
        }

        /// <summary>
        /// This goes back to BindData, so the selected code must be read from SelectedItem. The
        /// eight pairs repeat the OperatorType table.
        /// </summary>
        public static void BindOperatorType(ComboBox comboBox)
        {
            List<ComboBoxData> dataList = new List<ComboBoxData>();
            ComboBoxData itemData;
            itemData = new ComboBoxData();
            itemData.DataName = "系统管理员";
            itemData.DataValue = "1";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "交易员";
            itemData.DataValue = "2";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "交易管理员";
            itemData.DataValue = "3";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "交收管理员";
            itemData.DataValue = "4";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "风控管理员";
            itemData.DataValue = "5";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "经纪人";
            itemData.DataValue = "6";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "市场人员";
            itemData.DataValue = "7";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "品种承包商";
            itemData.DataValue = "8";
            dataList.Add(itemData);

            BindData(dataList, comboBox);
        }

        /// <summary>
        /// 绑定操作员状态
        /// </summary>
        /// <param name="comboBox"></param>
        public static void BindOperatorStatus(ComboBox comboBox)
        {
            // Repeats OperatorStatus codes 1 to 3 through Items binding, so the choice is read
            // back from SelectedItem.
            List<ComboBoxData> dataList = new List<ComboBoxData>();
            ComboBoxData itemData;
            itemData = new ComboBoxData();
            itemData.DataName = "正常";
            itemData.DataValue = "1";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "冻结";
            itemData.DataValue = "2";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "删除";
            itemData.DataValue = "3";
            dataList.Add(itemData);

            BindData(dataList, comboBox);
        }

        /// <summary>
        /// Codes "0" and "1" here have no matching dictionary in this class. "0" is added first, so
        /// index 0 is the 注销 entry.
        /// </summary>
        public static void BindWreceiptStatusType(ComboBox comboBox)
        {
            List<ComboBoxData> dataList = new List<ComboBoxData>();
            ComboBoxData itemData;
            itemData = new ComboBoxData();
            itemData.DataName = "注销";
            itemData.DataValue = "0";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "正常";
            itemData.DataValue = "1";
            dataList.Add(itemData);

            BindData(dataList, comboBox);
        }

        /// <summary>
        /// 绑定参考行情类型
        /// </summary>
        /// <param name="comboBox"></param>
        public static void BindMatchPriceType(ComboBox comboBox)
        {
            // Adds a subset of MatchPriceType in the order 3, 5, 4, so the drop-down position does
            // not follow code order. Select items by DataValue, not by index.
            List<ComboBoxData> dataList = new List<ComboBoxData>();
            ComboBoxData itemData;
            itemData = new ComboBoxData();
            itemData.DataName = "结算价";
            itemData.DataValue = "3";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "自定义价";
            itemData.DataValue = "5";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "交收价";
            itemData.DataValue = "4";
            dataList.Add(itemData);

            BindData(dataList, comboBox);
        }

        /// <summary>
        /// 绑定违约状态类型
        /// </summary>
        /// <param name="comboBox"></param>
        public static void BindIllegalStatusType(ComboBox comboBox)
        {
            // Same two codes as IllegalStatusType, with "0" shown first.
            List<ComboBoxData> dataList = new List<ComboBoxData>();
            ComboBoxData itemData;
            itemData = new ComboBoxData();
            itemData.DataName = "未了结";
            itemData.DataValue = "0";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "已了结";
            itemData.DataValue = "1";
            dataList.Add(itemData);

            BindData(dataList, comboBox);
        }

        /// <summary>
        /// 绑定订单买卖方向类型
        /// </summary>
        /// <param name="comboBox"></param>
        public static void BindBuySellType(ComboBox comboBox)
        {
            // Buy is "1" and sell is "0", and buy is shown first. DicBuySellType holds the same
            // pairs keyed the other way round.
            List<ComboBoxData> dataList = new List<ComboBoxData>();
            ComboBoxData itemData;
            itemData = new ComboBoxData();
            itemData.DataName = "买入";
            itemData.DataValue = "1";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "卖出";
            itemData.DataValue = "0";
            dataList.Add(itemData);

            BindData(dataList, comboBox);
        }

        /// <summary>
        /// Keyed by display name to give the code, the reverse of the other tables: "买入" gives "1".
        /// It is a public static mutable field, so an entry added or removed anywhere is seen by
        /// every later reader.
        /// </summary>
        public static Dictionary<string, string> DicBuySellType = new Dictionary<string, string>()
            { {"买入", "1"},
                {"卖出", "0"}};

        /// <summary>
        /// 绑定冻结解冻状态类型
        /// </summary>
        /// <param name="comboBox"></param>
        public static void BindFreezeUnType(ComboBox comboBox)
        {
            // Unfreeze is "1" and freeze is "0", and the first item shown is unfreeze.
            List<ComboBoxData> dataList = new List<ComboBoxData>();
            ComboBoxData itemData;
            itemData = new ComboBoxData();
            itemData.DataName = "解冻";
            itemData.DataValue = "1";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "冻结";
            itemData.DataValue = "0";
            dataList.Add(itemData);

            BindData(dataList, comboBox);
        }

        /// <summary>
        /// 绑定盈亏计算价类型
        /// </summary>
        /// <param name="comboBox"></param>
        public static void BindEstimatedPriceType(ComboBox comboBox)
        {
            // The order is 6, 5, 1, 2, 3, with no code 4, so the drop-down position never equals
            // the code.
            List<ComboBoxData> dataList = new List<ComboBoxData>();
            ComboBoxData itemData;
            itemData = new ComboBoxData();
            itemData.DataName = "盈亏计算价";
            itemData.DataValue = "6";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "结算价";
            itemData.DataValue = "5";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "最新价";
            itemData.DataValue = "1";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "前N笔/分钟/小时/日";
            itemData.DataValue = "2";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "指定价格";
            itemData.DataValue = "3";
            dataList.Add(itemData);

            BindData(dataList, comboBox);
        }

        /// <summary>
        /// 绑定风控计算公式
        /// </summary>
        /// <param name="comboBox"></param>
        public static void BindRiskFormula(ComboBox comboBox)
        {
            // Each DataName is formula text shown to the user and nothing here evaluates it; only
            // the DataValue code identifies the choice. The order is 4, 1, 2, 3, 5, 6.
            List<ComboBoxData> dataList = new List<ComboBoxData>();
            ComboBoxData itemData;
            itemData = new ComboBoxData();
            itemData.DataName = "占用/(占用+可用)";
            itemData.DataValue = "4";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            // After two spaces the name carries a second clause, which defines 可负债金额 as half the
            // member's far-month margin. It is display text only.
            itemData.DataName = "(可用+报单冻结+可负债金额)/(占用保证金-可负债金额)  可负债金额=会员远月保证金/2";
            itemData.DataValue = "1";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "占用/(可用+占用+报单冻结-(负的账面盈亏*0.17/1.17))";
            itemData.DataValue = "2";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "占用/(可用+占用+报单冻结)";
            itemData.DataValue = "3";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "∑(订货量*最新价*定金率)/权益";
            itemData.DataValue = "5";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "(占用-可用)/占用";
            itemData.DataValue = "6";
            dataList.Add(itemData);

            BindData(dataList, comboBox);
        }

        /// <summary>
        /// Uses the same six pairs as OrderWay and LoginWay, item for item identical to
        /// BindLoginWay.
        /// </summary>
        public static void BindOrderWay(ComboBox comboBox)
        {
            List<ComboBoxData> dataList = new List<ComboBoxData>();
            ComboBoxData itemData;
            itemData = new ComboBoxData();
            itemData.DataName = "CS客户端";
            itemData.DataValue = "1";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "BS客户端";
            itemData.DataValue = "2";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "手机客户端";
            itemData.DataValue = "3";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "第三方厂商客户端";
            itemData.DataValue = "4";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "微信交易";
            itemData.DataValue = "5";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "程序化";
            itemData.DataValue = "6";
            dataList.Add(itemData);

            BindData(dataList, comboBox);
        }

        /// <summary>
        /// Its body matches BindOrderWay, and its values are the keys of the LoginWay table that
        /// GetLoginWayStr reads.
        /// </summary>
        public static void BindLoginWay(ComboBox comboBox)
        {
            List<ComboBoxData> dataList = new List<ComboBoxData>();
            ComboBoxData itemData;
            itemData = new ComboBoxData();
            itemData.DataName = "CS客户端";
            itemData.DataValue = "1";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "BS客户端";
            itemData.DataValue = "2";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "手机客户端";
            itemData.DataValue = "3";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "第三方厂商客户端";
            itemData.DataValue = "4";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "微信交易";
            itemData.DataValue = "5";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "程序化";
            itemData.DataValue = "6";
            dataList.Add(itemData);

            BindData(dataList, comboBox);
        }

        /// <summary>
        /// 交易时段状态
        /// </summary>
        /// <param name="comboBox"></param>
        public static void BindTradingHourState(DataGridViewComboBoxCell comboBox)
        {
            // Binds a single DataGridViewComboBoxCell. It lists six states, 0 to 5, and leaves out
            // the "E" entry that TradingStatesAll and GetMarketStatusName know. A cell whose value
            // is "E" has no matching item, which DataGridView reports through its DataError event.
            List<ComboBoxData> dataList = new List<ComboBoxData>();
            ComboBoxData itemData;
            itemData = new ComboBoxData();
            itemData.DataName = "闭市";
            itemData.DataValue = "0";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "初始化";
            itemData.DataValue = "1";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "集合竞价申报";
            itemData.DataValue = "2";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "集合竞价撮合";
            itemData.DataValue = "3";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "连续交易";
            itemData.DataValue = "4";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "暂停";
            itemData.DataValue = "5";
            dataList.Add(itemData);

            // The cell keeps a reference to this new list, so each call gives the cell its own
            // copy of the six items.
            comboBox.DataSource = dataList;
            comboBox.DisplayMember = "DataName";
            comboBox.ValueMember = "DataValue";
        }

        /// <summary>
        /// 交易时段状态控制级别
        /// </summary>
        /// <param name="comboBox"></param>
        public static void BindTradingStateLevel(ComboBox comboBox)
        {
            // Sets DataSource inline, equivalent to BindDataSource. "1" is the contract level and
            // "2" the market level.
            List<ComboBoxData> dataList = new List<ComboBoxData>();
            ComboBoxData itemData;
            itemData = new ComboBoxData();
            itemData.DataName = "合同";
            itemData.DataValue = "1";
            dataList.Add(itemData);

            itemData = new ComboBoxData();
            itemData.DataName = "市场";
            itemData.DataValue = "2";
            dataList.Add(itemData);

            comboBox.DataSource = dataList;
            comboBox.DisplayMember = "DataName";
            comboBox.ValueMember = "DataValue";
        }

        #region 绑定ComboBox
        /// <summary>
        /// 绑定ComboBox
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dataList"></param>
        /// <param name="comboBox"></param>
        /// <param name="displayMember"></param>
        /// <param name="valueMember"></param>
        public static void BindComboBoxData<T>(IList<T> dataList, ComboBox comboBox, string displayMember, string valueMember)
        {
            // Generic Items-based binding. displayMember and valueMember must name public
            // properties of T, otherwise each item is shown by its ToString.
            comboBox.Items.Clear();
            foreach (T item in dataList)
            {
                comboBox.Items.Add(item);
            }
            comboBox.DisplayMember = displayMember;
            comboBox.ValueMember = valueMember;
        }

        /// <summary>
        /// 绑定ComboBox
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dataList"></param>
        /// <param name="comboBox"></param>
        /// <param name="displayMember"></param>
        /// <param name="valueMember"></param>
        public static void BindComboBoxDataSource<T>(List<T> dataList, ComboBox comboBox, string displayMember, string valueMember)
        {
            // Assigns the caller's list object itself. Items added to it later do not appear,
            // because List<T> raises no change notifications.
            comboBox.DataSource = dataList;
            comboBox.DisplayMember = displayMember;
            comboBox.ValueMember = valueMember;
        }

        /// <summary>
        /// With Items binding the combo has no data manager, so SelectedValue stays null. Read the
        /// code from ((ComboBoxData)SelectedItem).DataValue instead.
        /// </summary>
        public static void BindData(List<ComboBoxData> dataList, ComboBox comboBox)
        {
            // Items.Clear throws ArgumentException if the combo already has a DataSource. A
            // control must keep to one binding style, or have its DataSource set to null first.
            comboBox.Items.Clear();
            foreach (ComboBoxData item in dataList)
            {
                comboBox.Items.Add(item);
            }
            comboBox.DisplayMember = "DataName";
            comboBox.ValueMember = "DataValue";
        }

        public static void BindDataWithEmptyValue(List<ComboBoxData> dataList, ComboBox comboBox)
        {
            comboBox.Items.Clear();
            // The leading blank item has DataValue "" rather than null, so choosing it yields an
            // empty code that EmptyToNull turns into null.
            comboBox.Items.Add(new ComboBoxData() { DataName = "", DataValue = "" });
            foreach (ComboBoxData item in dataList)
            {
                comboBox.Items.Add(item);
            }
            comboBox.DisplayMember = "DataName";
            comboBox.ValueMember = "DataValue";
        }

        /// <summary>
        /// Column-level overload that adds the items to the column's Items collection instead of a
        /// single cell's.
        /// </summary>
        public static void BindData(List<ComboBoxData> dataList, DataGridViewComboBoxColumn comboBox)
        {
            comboBox.Items.Clear();
            foreach (ComboBoxData item in dataList)
            {
                comboBox.Items.Add(item);
            }
            comboBox.DisplayMember = "DataName";
            comboBox.ValueMember = "DataValue";
        }

        public static void BindDataSource(List<ComboBoxData> dataList, ComboBox comboBox)
        {
            // Through DataSource the combo gets a data manager, which is what makes SelectedValue
            // return the item's DataValue.
            comboBox.DataSource = dataList;
            comboBox.DisplayMember = "DataName";
            comboBox.ValueMember = "DataValue";
        }

        public static void BindDataSource(List<ComboBoxData> dataList, DataGridViewComboBoxCell comboBox)
        {
            // Cell-level DataSource binding, the counterpart of BindData for a single
            // DataGridViewComboBoxCell.
            comboBox.DataSource = dataList;
            comboBox.DisplayMember = "DataName";
            comboBox.ValueMember = "DataValue";
        }

        public static void BindDataSource(List<ComboBoxData> dataList, DataGridViewComboBoxColumn comboBox)
        {
            // Column-level DataSource binding; the caller's list is shared, not copied.
            comboBox.DataSource = dataList;
            comboBox.DisplayMember = "DataName";
            comboBox.ValueMember = "DataValue";
        }
        #endregion


        #region GetComboBoxName
        /// <summary>
        /// 取得ComboBox对应的Name
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetComboBoxName(List<ComboBoxData> dataList, string value)
        {
            // Returns the name of the first item whose DataValue equals value, or string.Empty
            // when none matches, unlike the dictionary getters, which return null. An item with a
            // null DataValue throws NullReferenceException.
            foreach (ComboBoxData item in dataList)
            {
                if (item.DataValue.Equals(value))
                {
                    return item.DataName;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 取得ComboBox对应的Value
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetComboBoxValue(List<ComboBoxData> dataList, string name)
        {
            // The reverse of GetComboBoxName: the first item whose DataName equals name gives its
            // DataValue, otherwise string.Empty.
            foreach (ComboBoxData item in dataList)
            {
                if (item.DataName.Equals(name))
                {
                    return item.DataValue;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 根据DataValue查询对应的对象
        /// </summary>
        /// <param name="lists"></param>
        /// <param name="DataValue"></param>
        /// <returns></returns>
        public static ComboBoxData GetComboBoxItemByDataValue(List<ComboBoxData> lists, string DataValue)
        {
            // Compares trimmed values, so " 1" matches "1". There is no break, so with duplicate
            // values the last match wins, and null is returned when nothing matches.
            ComboBoxData castItem = null;
            foreach (ComboBoxData item in lists)
            {
                // A null DataValue argument, or an item with a null DataValue, throws
                // NullReferenceException from Trim.
                if (item.DataValue.Trim() == DataValue.Trim())
                {
                    castItem = item;
                }
            }

            return castItem;
        }
        #endregion

        //交易所调账类型
        static Dictionary<string, string> AdjustType = new Dictionary<string, string>()
        { { "1","仓单" }
        ,{ "2","汇票"}
                ,{ "3","刷卡"}
        ,{ "4", "其他"} };
        
        /// <summary>
        /// 调账类型
        /// </summary>
        /// <param name="typeID">类型ID</param>
        /// <returns></returns>
        public static string GetAdjustTypeName(string typeID)
        {
            // Three outcomes: null or "" gives string.Empty, a known code such as "3" gives 刷卡,
            // and an unknown non-empty code gives null from TryGetValue.
            string typeName;
            if(string.IsNullOrEmpty(typeID)){
                typeName = string.Empty;
            }else{
                AdjustType.TryGetValue(typeID, out typeName);
            }
            return typeName;
        }
        /// <summary>
        /// 获取调账类型时的手动IDMapping
        /// </summary>
        /// <param name="typeName"></param>
        /// <returns></returns>
        public static string GetAdjustTypeId(string typeName)
        {
            // Scans AdjustType for the first entry whose name equals typeName, so "汇票" gives "2".
            // No match, including null, leaves string.Empty.
            string typeID = string.Empty;
            foreach (KeyValuePair<string,string> kvp in AdjustType)
            {
                if (kvp.Value == typeName)
                {
                    typeID = kvp.Key;
                    break;
                }
            }
            return typeID;
        }
        
        /// <summary>
        /// 绑定调账类型
        /// </summary>
        /// <param name="comboBox"></param>
        public static void BindAdjustTypeData(ComboBox comboBox)
        {
            // Builds the items straight from AdjustType, so this combo offers exactly the codes
            // GetAdjustTypeName and GetAdjustTypeId handle.
            comboBox.Items.Clear();
            foreach (KeyValuePair<string, string> kvp in AdjustType)
            {
                comboBox.Items.Add(new ComboBoxData() { DataValue = kvp.Key, DataName = kvp.Value });
                
            }
            comboBox.DisplayMember = "DataName";
            comboBox.ValueMember = "DataValue";
            
        }

        public static void BindWChartFromWhere(ComboBox comboBox)
        {
            comboBox.Items.Clear();
            
            // A local table rebuilt on every call. No getter decodes these two codes, so they are
            // defined only here.
            Dictionary<string, string> wherefromtype = new Dictionary<string, string>()
            { {"1","微信户"}, {"2", "正常户"}
            
            };
            // The leading placeholder has null DataName and DataValue, unlike
            // BindDataWithEmptyValue's "" pair, so choosing it yields a null code.
            comboBox.Items.Add(new ComboBoxData());
            foreach (KeyValuePair<string, string> kvp in wherefromtype)
            {
                comboBox.Items.Add(new ComboBoxData() { DataValue = kvp.Key, DataName = kvp.Value });

            }
            comboBox.DisplayMember = "DataName";
            comboBox.ValueMember = "DataValue";

        }

        //微信开户
        static Dictionary<string, string> status = new Dictionary<string, string>()
            { 
                {"1","申请开户"}, {"2","已审核"}, {"3", "已驳回"}
            };

        /// <summary>
        /// Fills the combo from the status table, so every item it offers decodes in
        /// GetWChartAuditStatus.
        /// </summary>
        public static void BindWChartAuditStatus(ComboBox comBox)
        {
            comBox.Items.Clear();
            comBox.DisplayMember = "DataName";
            comBox.ValueMember = "DataValue";
            foreach (KeyValuePair<string, string> kvp in status)
            {
                comBox.Items.Add(new ComboBoxData() { DataValue = kvp.Key, DataName = kvp.Value });
            }
            
        }
        /// <summary>
        /// Null or "" returns "". A code outside "1" to "3" makes the indexer throw
        /// KeyNotFoundException instead of returning null.
        /// </summary>
        public static string GetWChartAuditStatus(string val)
        {
            return !string.IsNullOrEmpty(val)?status[val]:"";
        }
        

    }

    /// <summary>
    /// 绑定comboBox控件的结构体
    /// </summary>
    public class ComboBoxData
    {
        /// <summary>
        /// The binding helpers name these properties by the literal strings "DataName" and
        /// "DataValue", so renaming a property means changing every one of those strings too.
        /// </summary>
        public string DataName { get; set; }
        public string DataValue { get; set; }
    }
}
