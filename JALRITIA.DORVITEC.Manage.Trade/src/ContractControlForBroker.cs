/*
 * Manages a paged list of broker contracts in a Windows Forms control. OnActive takes the shared
 * data object and the message sender, then attaches five response handlers keyed by message codes.
 * On the first activation only, it also sends the lookup requests and fills the combo boxes, the
 * goods tree and the contract ID autocomplete. OnInactive detaches the same five handlers. Each
 * page turn clears the cached contracts and the grid, then sends a contract query built from the
 * stored criteria and the page window. Paging has no sender until OnActive has run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using JALRITIA.Net;
using JALRITIA.Utils;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Trade;
using JALRITIA.DORVITEC.Manage.Data.Trade.Strategy;

namespace JALRITIA.DORVITEC.Manage.Trade
{
    public partial class ContractControlForBroker : DORVITECControl
    {
        #region ***变量***
        
        private bool isEdit = true;
        /// <summary>
        /// Contract cache, which may still be null when a page turn arrives, so every use checks it
        /// first.
        /// </summary>
        private Dictionary<string, Contract> contractDict;
        /// <summary>
        /// Set in OnActive through an as-cast; the handler attach and detach calls index into it,
        /// so it must be a Datas before either runs.
        /// </summary>
        private JALRITIA.DORVITEC.Manage.Data.Datas data;
        private JALRITIA.DORVITEC.Manage.Data.Sender sender;
        private List<ClearingPriceType> clearingPriceTypes;
        private List<TradingHourStrategy> hourStrategies;
        private List<TradingStrategy> tradingStrategies;
        /// <summary>
        /// Query criteria reused on every page turn, so page two uses the same filters as page one;
        /// it starts as an empty Contract rather than null.
        /// </summary>
        private Contract CurQueryContractInfo = new Contract();
        private bool isShowcontract;
        #endregion***变量***

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox cbbContractType;
        private System.Windows.Forms.RadioButton rbValidState;
        private System.Windows.Forms.RadioButton rbInvalidSatae;
        private System.Windows.Forms.GroupBox gboxPrice;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private JALRITIA.DORVITEC.Controls.NumberTextBox txtInitPrice;
        private JALRITIA.DORVITEC.Controls.NumberTextBox txtMinDiffPrice;
        private System.Windows.Forms.ComboBox cbbBalanceType;
        private System.Windows.Forms.ComboBox cbbBalancePrice;
        private System.Windows.Forms.ComboBox cbbClearingPrice;
        private System.Windows.Forms.GroupBox gboxUpDown;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private JALRITIA.DORVITEC.Controls.NumberTextBox txtFirstUp;
        private JALRITIA.DORVITEC.Controls.NumberTextBox txtFirstDown;
        private System.Windows.Forms.CheckBox rbFirstDown;
        private System.Windows.Forms.CheckBox rbDown;
        private JALRITIA.DORVITEC.Controls.NumberTextBox txtDown;
        private JALRITIA.DORVITEC.Controls.NumberTextBox txtUp;
        private JALRITIA.DORVITEC.Controls.NumberTextBox txtLastDown;
        private JALRITIA.DORVITEC.Controls.NumberTextBox txtLastUp;
        private System.Windows.Forms.GroupBox gboxTime;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.DataGridView dgvDepositChange;
        private System.Windows.Forms.ComboBox cbbDelivery;
        private System.Windows.Forms.DataGridView dgvDeliveryTimeChange;
        private System.Windows.Forms.Button btnQuery;
        private JALRITIA.DORVITEC.Controls.NumberTextBox txtFirstFuse;
        private JALRITIA.DORVITEC.Controls.NumberTextBox txtFuse;
        private JALRITIA.DORVITEC.Controls.NumberTextBox txtLastFuse;
        private System.Windows.Forms.TextBox txtContractName;
        private JALRITIA.DORVITEC.Controls.ComboTreeBox ctbGoodsId;
        private JALRITIA.DORVITEC.Controls.DateTimePicker dtpEndDay;
        private JALRITIA.DORVITEC.Controls.NumberTextBox txtTaxRate;
        private System.Windows.Forms.CheckBox rbLastDown;
        private System.Windows.Forms.Button btnClear;
        private JALRITIA.DORVITEC.Controls.DateTimePicker dtpStartDay;
        private System.Windows.Forms.GroupBox gboxOInfo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private JALRITIA.DORVITEC.Controls.NumberTextBox txtPositionLimit;
        private System.Windows.Forms.ComboBox cbbPriceUnit;
        private JALRITIA.DORVITEC.Controls.NumberTextBox txtPriceToEach;
        private System.Windows.Forms.ComboBox cbbPriceType;
        private System.Windows.Forms.TextBox txtUnit;
        private JALRITIA.DORVITEC.Controls.NumberTextBox txtEachUnit;
        private JALRITIA.DORVITEC.Controls.NumberTextBox txtMaxQtt;
        private JALRITIA.DORVITEC.Controls.NumberTextBox txtMinQtt;
        private JALRITIA.DORVITEC.Controls.FuzzySearchTextBox txtContractID;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.DataGridViewTextBoxColumn depositSeq;
        private CalendarColumn depositChange;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn timeSeq;
        private CalendarColumn timeChange;
        private System.Windows.Forms.DataGridViewButtonColumn Column1;
        private JALRITIA.DORVITEC.Controls.FuzzySearchComBox cbbTradingStrategy;
        private JALRITIA.DORVITEC.Controls.FuzzySearchComBox cbbTradingHour;
        private System.Windows.Forms.ComboBox cbbUpDownBase;
        private System.Windows.Forms.ComboBox cbbDeliveryPrice;
        private System.Windows.Forms.Panel pnlITD;
        private System.Windows.Forms.Panel pnlUD;
        private System.Windows.Forms.GroupBox gboxContract;
        private System.Windows.Forms.DataGridView dgvContracts;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private JALRITIA.DORVITEC.Controls.TurnPageControl tpcContracts;
        private JALRITIA.DORVITEC.Controls.NumberTextBox txtMinDeilveryQtt;


        /// <summary>
        /// Only builds the controls; data, sender and handlers arrive later in OnActive.
        /// </summary>
        public ContractControlForBroker()
        {
            InitializeComponent();
        }

        #region ***初始化数据***

        /// <summary>
        /// Runs only when OnActive finds the contract type combo empty, so the bindings and the
        /// Paged subscription happen once rather than on every activation. The three lookup
        /// requests are sent first, and the binding that follows does not wait for their responses.
        /// </summary>
        private void InitializeData()
        {
            //查询合同交易时间段策略定义
            TradingHourStrategyQueryRequest();
            //查询合同交易策略定义
            TradingStrategyQueryRequest();
            //查询合同清算价常量
            ClearingPriceTypeQueryRequest();

            //绑定合同类型：基差交收和补充合同
            DataUtil.BindData(TradingCommons.ContractTypes, cbbContractType);
            //绑定清算方式
            DataUtil.BindData(TradingCommons.BalanceType, cbbBalanceType);
            //绑定交收方式
            DataUtil.BindData(TradingCommons.DeliveryTypes, cbbDelivery);
           //绑定升贴水类型：按比例按单价
            DataUtil.BindData(TradingCommons.PriceRatios, cbbPriceType);
            //绑定升贴水方式：按挂牌价按前结算价
            DataUtil.BindData(TradingCommons.UpDownBase, cbbUpDownBase);

            // Clearing before AddRange keeps a repeated call from appending duplicate currency
            // items; the goods tree below follows the same pattern.
            cbbPriceUnit.Items.Clear();
            cbbPriceUnit.Items.AddRange(DataInit.CurrenciesAll);

            ctbGoodsId.Nodes.Clear();
            ctbGoodsId.Nodes.AddRange(DataInit.GoodsNodes);

            // Subscribed here rather than in OnActive, so the handler is attached once; an
            // attachment on each activation would send one query per subscription on every page
            // turn.
            tpcContracts.Paged += new EventHandler<DataEventArgs<int, int, TurnPageType>>(tpcContracts_Paged);

            // The suggestion list is rebuilt from the current contract IDs, and Suggest mode shows
            // matches in a drop-down without completing the typed text.
            txtContractID.AutoCompleteCustomSource.Clear();
            txtContractID.AutoCompleteCustomSource.AddRange(DataInit.ContractIds());
            txtContractID.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtContractID.AutoCompleteSource = AutoCompleteSource.CustomSource;
        }
        

        /// <summary>
        /// The sender parameter shadows the field, which is why the assignment below needs
        /// this.sender. The five += subscriptions must stay paired with the -= calls in OnInactive,
        /// or a handler would run twice after the next activation.
        /// </summary>
        protected override void  OnActive(object sender, object messageSender, object datas)
        {
           
            data = datas as Datas;
            this.sender = messageSender as Sender;
            
            data["368"] += QueryResponse;
            data["387"] += ClearingPriceTypeQueryResponse;
            data["356"] += TradingHourStrategyQueryResponse;
            data["384"] += TradingStrategyQueryResponse;
            data["389"] += TradingStrategyContentResponse;

            // An empty contract type list marks the first activation, since InitializeData is what
            // fills it.
            if (cbbContractType.Items == null || cbbContractType.Items.Count == 0)
            {
                InitializeData();
            }
            // The base is called only after the handlers are attached, so a response that arrives
            // during base activation already has a handler.
            base.OnActive(sender, messageSender, datas);
        }

        /// <summary>
        /// Removes exactly the five handlers that OnActive added, so no responses are handled while
        /// the control is inactive.
        /// </summary>
        protected override void OnInactive(object sender)
        {

            data["368"] -= QueryResponse;
            data["387"] -= ClearingPriceTypeQueryResponse;
            data["356"] -= TradingHourStrategyQueryResponse;
            data["384"] -= TradingStrategyQueryResponse;
            data["389"] -= TradingStrategyContentResponse;

            base.OnInactive(sender);
        }
        
        #endregion *** 初始化数据 ***


        #region ***查询合同信息***
        /// <summary>
        /// Runs on every page turn. e.Data1 is the start record and e.Data2 the limit, both
        /// passed unchanged to the query request.
        /// </summary>
        private void tpcContracts_Paged(object sender, DataEventArgs<int, int, TurnPageType> e)
        {
            int start = e.Data1;
            int limit = e.Data2;

            // Cleared before the new request, so entries from the previous page do not stay
            // alongside the results for the new one.
            if (contractDict != null)
            {
                contractDict.Clear();
            }

            // The grid stays empty from this point until a response fills it, and it is cleared
            // even when no sender is set.
            dgvContracts.Rows.Clear();
            // Because the field starts non-null, GetContractQueryInfo runs here only if the
            // criteria were set to null, and in that case fresh criteria are read for this
            // request.
            if (null== CurQueryContractInfo)
            {
                CurQueryContractInfo = GetContractQueryInfo();
            }
            // Before OnActive supplies a sender, a page turn only clears the cache and the grid
            // and sends nothing.
            if (this.sender != null)
            {
                JALRITIA.Net.Message message = ContractRequest.ContractQueryRequest(CurQueryContractInfo, start, limit, true);
                // Whatever Send returns is passed to AddSequence together with null.
                AddSequence(this.sender.Send(message, null, null), null);
            }
        }
        #endregion ***查询合同信息***
    }
}
