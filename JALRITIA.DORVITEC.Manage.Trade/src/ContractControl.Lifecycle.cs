/*
 * Manages the lifecycle of the contract editing page. The constructor fills the combo boxes, the
 * goods tree and the contract ID autocomplete from shared lookup data. OnActive subscribes
 * response handlers to numbered keys of the incoming Datas, then reads the open trading day and
 * sends queries for trading hours, trading strategies and clearing price types. OnInactive keeps
 * the current combo selections in fields and removes the same handlers. Paging clears the grid and
 * resends the contract query with the stored criteria, so OnActive must have set the sender first.
 */
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Trade;
using JALRITIA.DORVITEC.Manage.Data.Trade.Strategy;
using JALRITIA.Net;
using JALRITIA.Utils;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace JALRITIA.DORVITEC.Manage.Trade
{
    /// <remarks>
    /// 合约编辑窗口
    /// </remarks>
    public partial class ContractControl : DORVITECControl
    {
        #region 属性

        /// <summary>
        /// 当前交易日
        /// </summary>
        private DateTime? NowTradeDay = null;
        private bool isEdit = true;
        /// <summary>
        /// 当前合约查询条件
        /// </summary>
        private Contract CurQueryContractInfo = new Contract();
        #endregion

        #region 构造函数

        public ContractControl()
        {
            InitializeComponent();

            // The lookup lists are bound once, at construction, so later changes to the shared
            // collections do not reach these combo boxes unless they are bound again.
            DataUtil.BindData(TradingCommons.ContractTypes, this.cbbContractType);
            DataUtil.BindData(TradingCommons.BalanceType, this.cbbBalanceType);
            DataUtil.BindData(TradingCommons.DeliveryTypes, this.cbbDelivery);
            DataUtil.BindData(TradingCommons.PriceRatios, this.cbbPriceType);
            DataUtil.BindData(TradingCommons.UpDownBase, this.cbbUpDownBase);

            this.cbbPriceUnit.Items.Clear();
            this.cbbPriceUnit.Items.AddRange(DataInit.CurrenciesAll);
            

            this.ctbGoodsId.Nodes.Clear();
            this.ctbGoodsId.Nodes.AddRange(DataInit.GoodsNodes);

            this.tpcContracts.Paged += tpcContracts_Paged;

            this.txtContractID.AutoCompleteCustomSource.Clear();
            // Autocomplete for the contract ID box uses a snapshot of the IDs that exist when the
            // control is created.
            this.txtContractID.AutoCompleteCustomSource.AddRange(DataInit.ContractIds());
            this.txtContractID.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.txtContractID.AutoCompleteSource = AutoCompleteSource.CustomSource;
        }

        #endregion

        /// <summary>
        /// 刷新基本
        /// </summary>
        private void InitializeData()
        {
            // The trade day is parsed only when OpenDay is non-empty and must be an eight-digit
            // year, month and day string; if DaysInfo is null, NowTradeDay keeps whatever value it
            // already had.
            if (DataInit.DaysInfo != null && !string.IsNullOrEmpty(DataInit.DaysInfo.OpenDay))
            {
                try
                {
                    this.NowTradeDay = DateTime.ParseExact(DataInit.DaysInfo.OpenDay, "yyyyMMdd", null);
                }
                catch (Exception)
                {
                    // A badly formed OpenDay clears the trade day instead of throwing, so
                    // activation still continues to the queries below.
                    this.NowTradeDay = null;
                }
            }
            // These three requests are sent whether or not the trade day parsed.
            this.TradingHourStrategyQueryRequest();
            this.TradingStrategyQueryRequest();
            this.ClearingPriceTypeQueryRequest();
        }
        /// <summary>
        /// 页面激活时执行。事件注册。
        /// </summary>
        /// <remarks>
        /// 1、注册多个异步响应事件。
        /// 2、查询交易时间、交易策略及结算价类型。
        /// </remarks>
        /// <param name="sender"></param>
        /// <param name="messageSender"></param>
        /// <param name="datas"></param>
        protected override void OnActive(object sender, object messageSender, object datas)
        {
            this.data = datas as Datas;
            this.sender = messageSender as Sender;

            // Every += here is matched by a -= in OnInactive; without that, each activation would
            // add another copy and a single response would run its handler several times.
            this.data["367"] += AddResponse;
            this.data["368"] += QueryResponse;
            this.data["369"] += EditResponse;
            this.data["370"] += DeleteResponse;
            this.data["387"] += ClearingPriceTypeQueryResponse;
            this.data["356"] += TradingHourStrategyQueryResponse;
            this.data["384"] += TradingStrategyQueryResponse; //交易策略相关查询响应
            this.data["389"] += TradingStrategyContentResponse; //交易策略查看响应
            // Queries go out only after every handler is attached, so their responses have a
            // handler to reach.
            this.InitializeData();
            base.OnActive(sender, messageSender, datas);
        }
        /// <summary>
        /// 该页面离开激活时执行。撤销事件注册。
        /// </summary>
        /// <remarks>
        /// 1、保存当前选中项。
        /// 2、注销多个异步响应事件。
        /// </remarks>
        /// <param name="sender"></param>
        protected override void OnInactive(object sender)
        {
            // The selections are saved before the handlers are detached, while the combo boxes
            // still hold their items.
            this.selectedClearingPrice = cbbClearingPrice.SelectedItem as ClearingPriceType;
            this.selectedBalancePrice = cbbBalancePrice.SelectedItem as ClearingPriceType;
            this.selectedDeliveryPrice = cbbDeliveryPrice.SelectedItem as ClearingPriceType;
            this.selectedTradingStrategy = this.cbbTradingStrategy.SelectedItem as TradingStrategy;
            this.selectedTradingHourStrategy = this.cbbTradingHour.SelectedItem as TradingHourStrategy;
            this.data["367"] -= AddResponse;
            this.data["368"] -= QueryResponse;
            this.data["369"] -= EditResponse;
            this.data["370"] -= DeleteResponse;
            this.data["387"] -= ClearingPriceTypeQueryResponse;
            this.data["356"] -= TradingHourStrategyQueryResponse;
            this.data["384"] -= TradingStrategyQueryResponse; ;
            this.data["389"] -= TradingStrategyContentResponse;
            base.OnInactive(sender);
        }

        #region Query

        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tpcContracts_Paged(object sender, DataEventArgs<int, int, TurnPageType> e)
        {
            int start = e.Data1;
            int limit = e.Data2;
            // Clearing the dictionary and grid first means rows from the previous page are never
            // mixed with the new ones.
            if (contractDict != null)
            {
                contractDict.Clear();
            }
            dgvContracts.Rows.Clear();
            // CurQueryContractInfo starts as an empty Contract, so it is rebuilt from the form
            // only after something else has set it to null.
            if (this.CurQueryContractInfo == null)
            {
                this.CurQueryContractInfo = GetContractQueryInfo();
            }
            // Before OnActive has run, sender is null, so paging only empties the grid and sends
            // nothing.
            if (this.sender != null)
            {
                // Data1 is the start record and Data2 the limit, both passed through unchanged.
                JALRITIA.Net.Message message = ContractRequest.ContractQueryRequest(this.CurQueryContractInfo, start, limit, true);
                base.AddSequence(this.sender.Send(message, null, null), null);
            }
        }

        #endregion
    }
}
