using JALRITIA.DORVITEC.Manage.Data;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Enquiry
{
    /// <summary>
    /// 查询公用
    /// </summary>
    public class EnquireCommons
    {
        /// <summary>
        /// 买卖类型
        /// </summary>
        public static List<ComboBoxData> TradingTypes = new List<ComboBoxData>()
        {
            new ComboBoxData() { DataName = "", DataValue = ""},
            new ComboBoxData() { DataName = "开仓", DataValue = "1-0"},
            new ComboBoxData() { DataName = "平仓", DataValue = "2-0"},
            new ComboBoxData() { DataName = "强制平仓", DataValue = "3-0"},
            new ComboBoxData() { DataName = "平今", DataValue = "2-1"}
        };

        /// <summary>
        /// 所有买卖类型
        /// </summary>
        public static List<ComboBoxData> TradingTypesAll = new List<ComboBoxData>()
        {
            new ComboBoxData() { DataName = "", DataValue = ""},
            new ComboBoxData() { DataName = "开仓", DataValue = "1-0"},
            new ComboBoxData() { DataName = "平仓", DataValue = "2-0"},
            new ComboBoxData() { DataName = "强制平仓", DataValue = "3-0"},
            new ComboBoxData() { DataName = "平今", DataValue = "2-1"},
            new ComboBoxData() { DataName = "平昨", DataValue = "2-2"},
            new ComboBoxData() { DataName = "指定仓平仓", DataValue = "2-3"},
            new ComboBoxData() { DataName = "市价", DataValue = "2-4"},
            new ComboBoxData() { DataName = "止损限价", DataValue = "2-5"},
            new ComboBoxData() { DataName = "止损市价", DataValue = "2-6"},
            new ComboBoxData() { DataName = "均价", DataValue = "2-7"}
        };

        /// <summary>
        /// 报单状态
        /// </summary>
        public static List<ComboBoxData> OrderStates = new List<ComboBoxData>()
        {
            new ComboBoxData() { DataName = "", DataValue = ""},            
            new ComboBoxData() { DataName = "已申报待处理", DataValue = "0"},
            new ComboBoxData() { DataName = "未成交", DataValue = "1"},
            new ComboBoxData() { DataName = "部分成交", DataValue = "2"},
            new ComboBoxData() { DataName = "完全成交", DataValue = "3"},            
            new ComboBoxData() { DataName = "待撤单处理", DataValue = "4"},
            new ComboBoxData() { DataName = "撤单处理中", DataValue = "5"},
            new ComboBoxData() { DataName = "已经撤单", DataValue = "6"},
            new ComboBoxData() { DataName = "作废", DataValue = "z"}
        };

        /// <summary>
        /// 开平仓标记
        /// </summary>
        public static Dictionary<string, string> OffsetFlags = new Dictionary<string, string>()
        {
            { "1","开仓"} ,
            { "2", "平仓" },
            { "3", "强制平仓"}
        };

        /// <summary>
        /// 买卖方向
        /// </summary>
        public static List<ComboBoxData> BuyDirections = new List<ComboBoxData>()
        {
            new ComboBoxData() { DataName = "", DataValue = ""},
            new ComboBoxData() { DataName = "卖出", DataValue = "0"},
            new ComboBoxData() { DataName = "买入", DataValue = "1"}
        };

        /// <summary>
        /// 成交统计类型
        /// </summary>
        public static List<ComboBoxData> DealSumTypes = new List<ComboBoxData>()
        {
            new ComboBoxData() { DataName = "按商品", DataValue = "1"},
            new ComboBoxData() { DataName = "按合约", DataValue = "2"},
            new ComboBoxData() { DataName = "按会员", DataValue = "3"},            
            new ComboBoxData() { DataName = "按会员商品", DataValue = "4"},
            new ComboBoxData() { DataName = "按会员合约", DataValue = "5"}
        };

        /// <summary>
        /// 经纪统计类型
        /// </summary>
        public static List<ComboBoxData> BusinessSumTypes = new List<ComboBoxData>()
        {
            new ComboBoxData() { DataName = "按商品", DataValue = "1"},
            new ComboBoxData() { DataName = "按合约", DataValue = "2"}
        };        

        /// <summary>
        /// 经纪统计类型（含会员）
        /// </summary>
        public static List<ComboBoxData> BusinessSumTypesExtend = new List<ComboBoxData>()
        {
            new ComboBoxData() { DataName = "按商品", DataValue = "1"},
            new ComboBoxData() { DataName = "按合约", DataValue = "2"},
            new ComboBoxData() { DataName = "按会员", DataValue = "3"}
        };

        /// <summary>
        /// 经纪类型
        /// </summary>
        public static List<ComboBoxData> BusinessTypes = new List<ComboBoxData>()
        {
            new ComboBoxData() { DataName = "", DataValue = ""},
            new ComboBoxData() { DataName = "市场人员", DataValue = "1"},
            new ComboBoxData() { DataName = "经纪人", DataValue = "2"}
        };

        /// <summary>
        /// 排名类型
        /// </summary>
        public static List<ComboBoxData> RankTypes = new List<ComboBoxData>()
        {
            new ComboBoxData() { DataName = "入金", DataValue = "1"},
            new ComboBoxData() { DataName = "出金", DataValue = "2"},
            new ComboBoxData() { DataName = "盈利", DataValue = "3"},
            new ComboBoxData() { DataName = "亏损", DataValue = "4"},
            new ComboBoxData() { DataName = "交收买", DataValue = "5"},            
            new ComboBoxData() { DataName = "交收卖", DataValue = "6"},
            new ComboBoxData() { DataName = "手续费", DataValue = "7"},
            new ComboBoxData() { DataName = "平今量", DataValue = "8"},
            new ComboBoxData() { DataName = "持仓量", DataValue = "9"},
            new ComboBoxData() { DataName = "成交量", DataValue = "10"},
            new ComboBoxData() { DataName = "成交金额", DataValue = "11"},
            new ComboBoxData() { DataName = "净入金", DataValue = "12"}
        };

        /// <summary>
        /// 排名统计方式
        /// </summary>
        public static List<ComboBoxData> RankWays = new List<ComboBoxData>()
        {
            new ComboBoxData() { DataName = "天", DataValue = "1"},
            new ComboBoxData() { DataName = "周", DataValue = "2"},
            new ComboBoxData() { DataName = "月", DataValue = "3"},            
            new ComboBoxData() { DataName = "季", DataValue = "4"},
            new ComboBoxData() { DataName = "年", DataValue = "5"}
        };                

    }
}
