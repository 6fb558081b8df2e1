/*
 * Shows one contract record for checking in a WinForms control, and enables or disables its
 * editing controls depending on whether the contract's begin day has been reached. The constructor
 * binds the shared lookup lists to the combo boxes, the goods tree and the contract-code
 * autocomplete, then keeps the record and lists in fields. OnActive takes the shared Datas and
 * Sender, subscribes handlers to message keys "401", "389" and "369", reads the open trade day,
 * sets control enablement and displays the record. OnInactive removes those same handlers and
 * relies on the data field that OnActive assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Trade;
using JALRITIA.DORVITEC.Manage.Data.Trade.ContractCheck;
using JALRITIA.DORVITEC.Manage.Data.Trade.Strategy;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.Manage.Trade
{
    public partial class ContractCheckDetailControl : DORVITECControl
    {
        /// <summary>
        /// Message store taken from OnActive's datas argument; its "401", "389" and "369" entries
        /// carry the response handlers while the control is active.
        /// </summary>
        private Datas data;
        /// <summary>
        /// Set in OnActive from messageSender when that object is a Sender, otherwise null.
        /// </summary>
        private Sender sender;
        bool isEdit = true;
        /// <summary>
        /// Record passed to the constructor; it may be null, and OnActive then skips the enablement
        /// step but still hands it to ShowContractInfo.
        /// </summary>
        private ContractRecoderInfo curContractInfo;
        /// <summary>
        /// These three lists are the same instances the constructor bound to the clearing-price,
        /// trading-hour and trading-strategy combo boxes.
        /// </summary>
        private List<ClearingPriceType> clearingPriceTypes;
        private List<TradingHourStrategy> hourStrategies;
        private List<TradingStrategy> tradingStrategies;
        private ContractInfo contractNow;
        private bool isShowcontract;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox cbbContractType;
        private System.Windows.Forms.RadioButton rbValidState;
        private System.Windows.Forms.RadioButton rbInvalidSatae;
        private System.Windows.Forms.GroupBox gboxPrice;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private NumberTextBox txtInitPrice;
        private NumberTextBox txtMinDiffPrice;
        private System.Windows.Forms.ComboBox cbbBalanceType;
        private System.Windows.Forms.ComboBox cbbBalancePrice;
        private System.Windows.Forms.ComboBox cbbClearingPrice;
        private System.Windows.Forms.GroupBox gboxUpDown;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private NumberTextBox txtFirstUp;
        private NumberTextBox txtFirstDown;
        private System.Windows.Forms.CheckBox rbFirstDown;
        private System.Windows.Forms.CheckBox rbDown;
        private NumberTextBox txtDown;
        private NumberTextBox txtUp;
        private System.Windows.Forms.GroupBox gboxTime;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private NumberTextBox txtMinDeilveryQtt;
        private System.Windows.Forms.ComboBox cbbDelivery;
        private NumberTextBox txtFirstFuse;
        private NumberTextBox txtFuse;
        private NumberTextBox txtLastFuse;
        private System.Windows.Forms.TextBox txtContractName;
        private ComboTreeBox ctbGoodsId;
        private JALRITIA.DORVITEC.Controls.DateTimePicker dtpEndDay;
        private NumberTextBox txtTaxRate;
        private JALRITIA.DORVITEC.Controls.DateTimePicker dtpStartDay;
        private System.Windows.Forms.GroupBox gboxOInfo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private NumberTextBox txtPositionLimit;
        private System.Windows.Forms.TextBox txtPriceUnit;
        private NumberTextBox txtPriceToEach;
        private System.Windows.Forms.ComboBox cbbPriceType;
        private System.Windows.Forms.TextBox txtUnit;
        private NumberTextBox txtEachUnit;
        private NumberTextBox txtMaxQtt;
        private NumberTextBox txtMinQtt;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private FuzzySearchTextBox txtContractID;
        private System.Windows.Forms.DataGridViewTextBoxColumn depositSeq;
        private CalendarColumn depositChange;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn timeSeq;
        private CalendarColumn timeChange;
        private System.Windows.Forms.DataGridViewButtonColumn Column1;
        private FuzzySearchComBox cbbTradingStrategy;
        private FuzzySearchComBox cbbTradingHour;
        private System.Windows.Forms.ComboBox cbbUpDownBase;
        private System.Windows.Forms.CheckBox rbLastDown;
        private NumberTextBox txtLastDown;
        private NumberTextBox txtLastUp;
        private System.Windows.Forms.ComboBox cbbDeliveryPrice;
        private System.Windows.Forms.Panel pnlUD;
        private System.Windows.Forms.Panel pnlITD;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private CalendarColumn calendarColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private CalendarColumn calendarColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridView dgvDepositChange;
        private System.Windows.Forms.DataGridView dgvDeliveryTimeChange;
        private CalendarColumn calendarColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private CalendarColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private CalendarColumn Column4;
        private System.Windows.Forms.DataGridViewButtonColumn dataGridViewButtonColumn1;
        private System.Windows.Forms.TextBox txtAddress;

        /// <summary>
        /// 交易日
        /// </summary>
        private DateTime? NowTradeDay = null;

        /// <summary>
        /// showEdit only decides whether btnEdit is visible; the record and the three lookup lists
        /// are kept for later use by OnActive and the display code.
        /// </summary>
        public ContractCheckDetailControl(bool showEdit,
                                          ContractRecoderInfo recoderContractInfo,
                                          List<ClearingPriceType> priceTypes,
                                          List<TradingHourStrategy> hourStrategies,
                                          List<TradingStrategy> tradeStartegys)
        {
            // Must run first, because it creates every control that the bindings below refer to.
            InitializeComponent();
            // Fixed option sets from TradingCommons fill the type, balance, delivery, price-ratio
            // and up/down-base combo boxes.
            DataUtil.BindData(TradingCommons.ContractTypes, this.cbbContractType);
            DataUtil.BindData(TradingCommons.BalanceType, this.cbbBalanceType);
            DataUtil.BindData(TradingCommons.DeliveryTypes, this.cbbDelivery);
            DataUtil.BindData(TradingCommons.PriceRatios, this.cbbPriceType);
            DataUtil.BindData(TradingCommons.UpDownBase, this.cbbUpDownBase);

            #region 加载品种树
            // Clearing first replaces any nodes already in the tree, so it holds exactly the goods
            // nodes from DataInit.
            ctbGoodsId.Nodes.Clear();
            ctbGoodsId.Nodes.AddRange(DataInit.GoodsNodes);
            #endregion

            #region 合约代码下拉列表
            this.txtContractID.AutoCompleteCustomSource.Clear();
            this.txtContractID.AutoCompleteCustomSource.AddRange(DataInit.ContractIds());
            this.txtContractID.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.txtContractID.AutoCompleteSource = AutoCompleteSource.CustomSource;
            #endregion

            #region 交易编码
            // The combo box is bound with "Name" and "ID" as member names; clearing SelectedItem
            // afterwards leaves no strategy preselected.
            DataUtil.BindComboBoxData<TradingHourStrategy>(hourStrategies, this.cbbTradingHour, "Name", "ID");
            this.cbbTradingHour.SelectedItem = null;
            this.cbbTradingHour.Sorted = true;
            // Collects the names once each, in first-seen order, for autocomplete; for example,
            // strategies named A, B, A yield the suggestions A and B.
            List<string> infos = new List<string>();
            foreach (var item in hourStrategies)
            {
                if (!infos.Contains(item.Name))
                {
                    infos.Add(item.Name);
                }
            }
            this.cbbTradingHour.AutoCompleteCustomSource.Clear();
            this.cbbTradingHour.AutoCompleteCustomSource.AddRange(infos.ToArray());
            this.cbbTradingHour.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.cbbTradingHour.AutoCompleteSource = AutoCompleteSource.CustomSource;
            #endregion

            #region 协议编码
            // The text is emptied before binding so no leftover text stays in the fuzzy-search
            // box.
            this.cbbTradingStrategy.Text = string.Empty;
            DataUtil.BindComboBoxData<TradingStrategy>(tradeStartegys, this.cbbTradingStrategy, "Name", "ID");
            this.cbbTradingStrategy.SelectedItem = null;
            this.cbbTradingStrategy.Sorted = true;
            // A fresh list is used so the trading-hour names collected above do not show up among
            // the strategy suggestions.
            infos = new List<string>();
            foreach (var item in tradeStartegys)
            {
                if (!infos.Contains(item.Name))
                {
                    infos.Add(item.Name);
                }
            }
            this.cbbTradingStrategy.AutoCompleteCustomSource.Clear();
            this.cbbTradingStrategy.AutoCompleteCustomSource.AddRange(infos.ToArray());
            this.cbbTradingStrategy.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.cbbTradingStrategy.AutoCompleteSource = AutoCompleteSource.CustomSource;
            #endregion

            #region 结算价
            // The same priceTypes list backs the clearing, balance and delivery price boxes, each
            // showing Description and starting with no selection.
            DataUtil.BindComboBoxData<ClearingPriceType>(priceTypes, this.cbbClearingPrice, "Description", "ID");
            this.cbbClearingPrice.SelectedItem = null;

            DataUtil.BindComboBoxData<ClearingPriceType>(priceTypes, this.cbbBalancePrice, "Description", "ID");
            this.cbbBalancePrice.SelectedItem = null;

            DataUtil.BindComboBoxData<ClearingPriceType>(priceTypes, this.cbbDeliveryPrice, "Description", "ID");
            this.cbbDeliveryPrice.SelectedItem = null;
            #endregion

            // The fields are filled only after all bindings are done; they refer to the same list
            // objects passed in.
            this.curContractInfo = recoderContractInfo;
            this.clearingPriceTypes = priceTypes;
            this.hourStrategies = hourStrategies;
            this.tradingStrategies = tradeStartegys;
            this.btnEdit.Visible = showEdit;
        }

        /// <summary>
        /// Sets NowTradeDay from DataInit.DaysInfo.OpenDay read as an eight-digit year-month-day
        /// string. If DaysInfo is null or OpenDay is empty, NowTradeDay keeps its previous value,
        /// which is null on first use.
        /// </summary>
        void InitializeData()
        {
            if (DataInit.DaysInfo != null && !string.IsNullOrEmpty(DataInit.DaysInfo.OpenDay))
            {
                try
                {
                    // A null format provider means the current culture is used; any text that does
                    // not match the pattern throws and is caught below.
                    this.NowTradeDay = DateTime.ParseExact(DataInit.DaysInfo.OpenDay, "yyyyMMdd", null);
                }
                catch (Exception)
                {
                    // A malformed open day leaves the trade day unknown instead of letting the
                    // exception reach OnActive.
                    this.NowTradeDay = null;
                }
            }
        }

        /// <summary>
        /// Order matters here: the handlers are attached first, then the trade day is read,
        /// enablement is set, the record is shown, and only then does the base class run.
        /// </summary>
        protected override void OnActive(object sender, object messageSender, object datas)
        {
            // The as casts give null when the arguments are of another type, and the subscriptions
            // below would then fail on a null data.
            this.data = datas as Datas;
            this.sender = messageSender as Sender;

            // Keys "401" and "369" share EditResponse, while "389" delivers trading strategy
            // content.
            data["401"] += EditResponse;
            data["389"] += TradingStrategyContentResponse;
            data["369"] += EditResponse;

            InitializeData();

            DateTime date;
            if (curContractInfo != null)
            {
                // Only the first eight characters of BeginDay are parsed, with the invariant
                // culture; a shorter or non-date value throws here, and that exception is not
                // caught.
                date = DateTime.ParseExact(curContractInfo.BeginDay.Substring(0, 8), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                // Compares whole dates: when the server date equals the begin day or is later, the
                // controls are disabled, and only a contract that has not yet begun stays
                // editable.
                if (RuntimeValues.ServerTime.Date >= date.Date)
                {
                    this.ChangeControlEnable(false);
                }
                else
                {
                    this.ChangeControlEnable(true);
                }
            }

            // Called even when the record is null.
            ShowContractInfo(curContractInfo);

            base.OnActive(sender, messageSender, datas);
        }

        /// <summary>
        /// Removes exactly the three handlers added in OnActive, so repeated activation does not
        /// stack duplicate handlers on the same keys.
        /// </summary>
        protected override void OnInactive(object sender)
        {
            data["401"] -= EditResponse;
            data["389"] -= TradingStrategyContentResponse;
            data["369"] -= EditResponse;

            base.OnInactive(sender);
        }
    }
}
