/*
 * Holds fixed lookup tables for the clearing delivery screens. Each table is a list of
 * ComboBoxData pairs that maps a displayed label to a string code. The lists are static fields
 * built once, when the class is first used, so every caller shares the same instances. Any change
 * a caller makes to a list is seen everywhere else.
 */
using System.Collections.Generic;
using JALRITIA.DORVITEC.Manage.Data;
using System.Windows.Forms;
namespace JALRITIA.DORVITEC.Manage.Clearing.DeliveryManagement
{
    /// <summary>
    /// Codes are strings, and each is unique only within its own list: "3" means 暂停 in
    /// DeliveryHourStates but 全部应邀 in DeliveryApplyStates. MatchStates starts at "1" while the
    /// other lists start at "0". DeliveryGoodsType holds only code "3", so no other goods code has
    /// a label here.
    /// </summary>
    public class DeliveryManagementCommons
    {
        /// <summary>
        /// 交收时段状态
        /// </summary>
        public static List<ComboBoxData> DeliveryHourStates = new List<ComboBoxData>
        {
            new ComboBoxData{DataName = "闭市",DataValue = "0"},
            new ComboBoxData{DataName = "初始化",DataValue = "1"},
            new ComboBoxData{DataName = "交收申报",DataValue = "2"},
            new ComboBoxData{DataName = "暂停",DataValue = "3"}
        };
        /// <summary>
        /// 交收商品类型
        /// </summary>
        public static List<ComboBoxData> DeliveryGoodsType = new List<ComboBoxData>
        {
            
            new ComboBoxData{DataName = "文本",DataValue = "3"}
        };
        /// <summary>
        /// 交收申报状态
        /// </summary>
        public static List<ComboBoxData> DeliveryApplyStates = new List<ComboBoxData> 
        {
            new ComboBoxData {DataName="已失效",DataValue="0"},
            new ComboBoxData {DataName="未被应邀",DataValue="1"},
            new ComboBoxData {DataName="部分应邀",DataValue="2"},
            new ComboBoxData {DataName="全部应邀",DataValue="3"},
            new ComboBoxData {DataName="待撤销",DataValue="4"},
             new ComboBoxData {DataName="撤销中",DataValue="5"},
            new ComboBoxData {DataName="已撤销",DataValue="6"}
        };
        /// <summary>
        /// 交收应邀状态
        /// </summary>
        public static List<ComboBoxData> MatchStates = new List<ComboBoxData>
        {
            new ComboBoxData { DataName = "未处理", DataValue="1" },
            new ComboBoxData { DataName = "已处理", DataValue="2" },
            new ComboBoxData { DataName = "已取消", DataValue="3" },
            new ComboBoxData { DataName = "已过期", DataValue="4" }
        };
        /// <summary>
        /// 交收合约类型
        /// </summary>
        public static List<ComboBoxData> ContractTypes = new List<ComboBoxData>
        {
            new ComboBoxData{DataName="中远期",DataValue="1"},
            new ComboBoxData{DataName="现货",DataValue="2"},
            new ComboBoxData{DataName="竞价",DataValue="3"},
            new ComboBoxData{DataName="掉期",DataValue="4"},
            new ComboBoxData{DataName="延期",DataValue="5"}
        };
    }
}
