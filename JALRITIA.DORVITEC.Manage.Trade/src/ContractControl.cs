/*
 * Declares the controls of a contract editing form and the state the form works from, and releases
 * its resources on disposal. The controls cover contract identity, prices, up/down limits, times
 * and other contract info, along with grids for contracts, deposit changes and delivery time
 * changes. The working state is a string-keyed dictionary of Contract objects, each key holding
 * one contract. It also keeps lists of clearing price types, trading hour strategies and trading
 * strategies, which start empty rather than null. The shown contract and every selected strategy
 * or price-type field start null. Dispose releases the components container first and then hands
 * off to the base class.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data.Trade;
using JALRITIA.DORVITEC.Manage.Data.Trade.Strategy;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.Manage.Trade
{
    public partial class ContractControl
    {
        #region 控件
        /// <summary>
        /// Container for designer-created components that need disposal; it can stay null, which is
        /// why Dispose checks it before calling Dispose on it.
        /// </summary>
        private IContainer components;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Contract type, balance type and the balance, clearing and delivery price boxes are plain
        /// Windows Forms ComboBoxes. The trading strategy and trading hour pickers use
        /// FuzzySearchComBox instead.
        /// </summary>
        private ComboBox cbbContractType;
        private RadioButton rbValidState;
        private RadioButton rbInvalidSatae;
        private GroupBox gboxPrice;
        private TableLayoutPanel tableLayoutPanel2;
        private NumberTextBox txtInitPrice;
        private NumberTextBox txtMinDiffPrice;
        private ComboBox cbbBalanceType;
        private ComboBox cbbBalancePrice;
        private ComboBox cbbClearingPrice;
        private GroupBox gboxUpDown;
        private TableLayoutPanel tableLayoutPanel3;
        private NumberTextBox txtFirstUp;
        private NumberTextBox txtFirstDown;
        private CheckBox rbFirstDown;
        private CheckBox rbDown;
        private NumberTextBox txtDown;
        private NumberTextBox txtUp;
        private GroupBox gboxTime;
        private TableLayoutPanel tableLayoutPanel5;
        private NumberTextBox txtMinDeilveryQtt;
        private DataGridView dgvDepositChange;
        private ComboBox cbbDelivery;
        private DataGridView dgvDeliveryTimeChange;
        private Button btnEdit;
        private Button btnQuery;
        private Button btnDelete;
        private Button btnAdd;
        private NumberTextBox txtFirstFuse;
        private NumberTextBox txtFuse;
        private NumberTextBox txtLastFuse;
        private TextBox txtContractName;
        private ComboTreeBox ctbGoodsId;
        /// <summary>
        /// Fully qualified because both System.Windows.Forms and JALRITIA.DORVITEC.Controls are imported
        /// and each defines a DateTimePicker, so the short name would be ambiguous and fail to
        /// compile.
        /// </summary>
        private JALRITIA.DORVITEC.Controls.DateTimePicker dtpEndDay;
        private NumberTextBox txtTaxRate;
        private Button btnClear;
        /// <summary>
        /// Same qualification as dtpEndDay, to pick the JALRITIA control over the Windows Forms one.
        /// </summary>
        private JALRITIA.DORVITEC.Controls.DateTimePicker dtpStartDay;
        private GroupBox gboxOInfo;
        private TableLayoutPanel tableLayoutPanel4;
        private NumberTextBox txtPositionLimit;
        private ComboBox cbbPriceUnit;
        private NumberTextBox txtPriceToEach;
        private ComboBox cbbPriceType;
        private TextBox txtUnit;
        private NumberTextBox txtEachUnit;
        private NumberTextBox txtMaxQtt;
        private NumberTextBox txtMinQtt;
        private TableLayoutPanel tableLayoutPanel7;
        private GroupBox gboxContract;
        private DataGridView dgvContracts;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column9;
        private TurnPageControl tpcContracts;
        private FuzzySearchTextBox txtContractID;
        private DataGridViewTextBoxColumn depositSeq;
        private CalendarColumn depositChange;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn timeSeq;
        private CalendarColumn timeChange;
        private DataGridViewButtonColumn Column1;
        private FuzzySearchComBox cbbTradingStrategy;
        private FuzzySearchComBox cbbTradingHour;
        private ComboBox cbbUpDownBase;
        private CheckBox rbLastDown;
        private NumberTextBox txtLastDown;
        private NumberTextBox txtLastUp;
        private ComboBox cbbDeliveryPrice;
        private Panel pnlUD;
        private Panel pnlITD;
        #endregion

        #region 成员
        /// <summary>
        /// 合约字典存储
        /// </summary>
        private Dictionary<string, Contract> contractDict = new Dictionary<string, Contract>();

        /// <summary>
        /// 全局变量，deals区域
        /// </summary>
        private Datas data;

        /// <summary>
        /// 全局变量，message区域
        /// </summary>
        private Sender sender;

        /// <summary>
        /// 赋值类型列表
        /// </summary>
        private List<ClearingPriceType> clearingPriceTypes = new List<ClearingPriceType>();

        /// <summary>
        /// 交易时段列表
        /// </summary>
        private List<TradingHourStrategy> hourStrategies = new List<TradingHourStrategy>();

        /// <summary>
        /// 交易策略列表
        /// </summary>
        private List<TradingStrategy> tradingStrategies = new List<TradingStrategy>();

        /// <summary>
        /// 当前显示的合约
        /// </summary>
        private Contract contractNow = null;

        /// <summary>
        /// 显示状态下是显示在dgvContracts中点击的合约
        /// 添加或修改状态下无定义
        /// </summary>
        private bool isShowcontract = true;

        /// <summary>
        /// 被选中的交易策略
        /// </summary>
        private TradingStrategy selectedTradingStrategy = null;

        /// <summary>
        /// 被选中的交易时段策略
        /// </summary>
        private TradingHourStrategy selectedTradingHourStrategy = null;

        /// <summary>
        /// 被选中的结算价类型
        /// </summary>
        private ClearingPriceType selectedClearingPrice = null;

        /// <summary>
        /// 被选中的平仓价类型
        /// </summary>
        private ClearingPriceType selectedBalancePrice = null;

        /// <summary>
        /// 被选中的交割价类型
        /// </summary>
        private ClearingPriceType selectedDeliveryPrice = null;
        #endregion
        /// <summary>
        /// Standard Dispose(bool) pattern: disposing is true when called through Dispose(), so
        /// managed objects may be released. It is false on the finalizer path, where only the base
        /// call runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both tests are needed: managed objects are touched only when disposing is true, and
            // components is null when no component was ever added to it.
            if (disposing && (components != null))
            {
                // Disposing the container disposes every component it holds, so those components
                // need no separate cleanup here.
                components.Dispose();
            }
            // Runs in every case and after the container, so the base class's own cleanup happens
            // whether disposing is true or false.
            base.Dispose(disposing);
        }
    }
}
