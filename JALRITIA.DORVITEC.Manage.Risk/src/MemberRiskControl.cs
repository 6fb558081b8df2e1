/*
 * Runs a risk-control screen for one market, using request/response messages for member data and a
 * live quotation feed. When the screen is activated, it subscribes handlers to keyed response
 * events, sends a risk-group query and connects the quotation client; deactivation reverses both
 * steps. Each outgoing request's sequence is recorded with AddSequence, and each handler acts only
 * when RemoveSequence accepts the reply's sequence. Selecting a member row triggers position and
 * order queries, whose replies fill the grids. Quotation callbacks update a shared dictionary
 * under a lock and reach the controls through BeginInvoke.
 */
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Risk;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.DORVITEC.Trade.Quotation;
using MoneyTransfer = JALRITIA.DORVITEC.Manage.Data.MoneyTransfer;
using JALRITIA.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Manage.Risk
{
    public partial class MemberRiskControl : DORVITECControl
    {
        private Data.Sender sender;
        private Datas datas;
        /// <summary>
        /// Latest quote per contract, keyed by QuotationKey(exchange, contract). Quotation
        /// callbacks write to it and the combo handler reads it, so every access takes a lock on
        /// the dictionary itself.
        /// </summary>
        private Dictionary<string, JALRITIA.DORVITEC.Trade.Quotation.QuotationInfo> quotations = new Dictionary<string, JALRITIA.DORVITEC.Trade.Quotation.QuotationInfo>();
        private List<int> mergeColumns = new List<int>() { 1, 7 };
        private int mergeAccordColumn = 1;
        private List<string> quotationAllContractId;
        private QueryCondition query;
        private JALRITIA.DORVITEC.Trade.Quotation.QuotationClient quotationClient;
        /// <summary>
        /// Key of the quote shown in contractQuotation. The first quote received sets it, and the
        /// contract combo overwrites it.
        /// </summary>
        private string QuotationActiveKey;
        /// <summary>
        /// Member behind the first selected memberFund row, or null when no row is selected.
        /// </summary>
        private MemberInfoResponse.MemberInfo selectMemberFund;
        private bool valueChanging;
        private SortOrder selOrder;
        private IContainer components;
        private ComboBox riskFormula;
        private ComboBox riskGroup;
        private Button resetButton;
        private Button queryButton;
        private Button actButton;
        private NumberTextBox riskExcept;
        private ComboBox unitCombox;
        private ComboBox typeComboBox;
        private NumberTextBox nValueTextBox;
        private Label label1;
        private TextBox memberName;
        private DataGridView memberPosition;
        private DataGridView orderList;
        private DataGridView dealList;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn23;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn24;
        private DataGridViewTextBoxColumn Column34;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn25;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn26;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn27;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn28;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn30;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn31;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn33;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn34;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn35;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn36;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn37;
        private DataGridView memberFund;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel4;
        private ToolStripButton toolStripButton1;
        private ToolStrip toolStrip2;
        private ToolStripLabel toolStripLabel5;
        private ToolStripButton toolStripButton2;
        private ToolStripComboBox toolStripComboBox1;
        private SplitContainer splitContainer3;
        private ContractQuotation contractQuotation;
        private ToolTip toolTip;
        private Panel panel1;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel2;
        private Panel panel3;
        private ToolStrip tsp2;
        private FuzzySearchTextBox memberId;
        private Button btnPreAct;
        private TextBox txtAvlbFundExcept;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripComboBox tscboxCloseType;
        private ToolStripLabel toolStripLabel6;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column14;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column15;
        private DataGridViewTextBoxColumn Column16;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn Column10;
        private DataGridViewTextBoxColumn Column21;
        private DataGridViewCheckBoxColumn Column11;
        private DataGridViewTextBoxColumn Column12;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn Column22;
        private DataGridViewTextBoxColumn Column17;
        private DataGridViewTextBoxColumn Column18;
        private DataGridViewTextBoxColumn Column23;
        private DataGridViewTextBoxColumn Column13;
        private DataGridViewTextBoxColumn Column19;
        private DataGridViewTextBoxColumn Column33;
        private DataGridViewTextBoxColumn Column20;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private DataGridViewTextBoxColumn Column35;
        private Panel pnl;
        private Label lblSellDeposit;
        private Label lblBuyDeposit;
        private Label label6;
        private Label label7;
        private Label lblSellQtt;
        private Label lblBuyQtt;
        private Label label3;
        private Label label2;
        private Label lblSellAvlbQtt;
        private Label lblBuyAvlbQtt;
        private Label label8;
        private Label label9;
        private TextBox txtFreeDisposit;
        public MemberRiskControl()
        {
            InitializeComponent();

            //风控组
            riskGroup.Items.Add(new JALRITIA.DORVITEC.Manage.Data.Risk.QueryGroupResponse.GroupInfo(0, null, null));
            riskGroup.SelectedIndex = 0;

            //风控公式
            riskFormula.Items.AddRange(Formula.Formulas);
            riskFormula.SelectedIndex = 0;

            //单位类
            typeComboBox.Items.AddRange(PriceType.PriceTypes);
            // Selects the second entry of PriceType.PriceTypes, while the other combos start on
            // their first entry.
            typeComboBox.SelectedIndex = 1;

            //单位
            unitCombox.Items.AddRange(PriceUnitType.PriceUnitTypes);
            unitCombox.SelectedIndex = 0;

            quotationAllContractId = new List<string>();
            query = new QueryCondition();
        }

        protected override void OnActive(object sender, object messageSender, object datas)
        {
            base.OnActive(sender, messageSender, datas);
            // These `as` casts give null when the caller passes another type. Later Send calls and
            // event registrations assume both are set.
            this.sender = messageSender as Data.Sender;
            this.datas = datas as Datas;

            

            #region 会员自动下拉查询设置
            this.memberId.AutoCompleteCustomSource.Clear();
            this.memberId.AutoCompleteCustomSource.AddRange(DataInit.MemberIds);
            this.memberId.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.memberId.AutoCompleteSource = AutoCompleteSource.CustomSource;
            // Shows the member name that matches the typed id on every keystroke.
            this.memberId.TextChanged += delegate
            {
                this.memberName.Text = DataInit.GetMemberNameById(this.memberId.Text);
            };
            #endregion

            // Opens the quote feed before the handlers are registered and before the first request
            // is sent.
            QuotationConnect();
            toolTip.Active = true;

            //注册事件
            this.datas["651"] += RiskGroupQueryResponse;
            this.datas["657"] += MemberQueryResponse;
            this.datas["661"] += TotalPositionQueryResponse;
            this.datas["658"] += OrderQueryResponse;

            this.datas["659"] += DealOrderQueryResponse;
            this.datas["885"] += ForceCloseResponse;
            //初始化时查询风控组信息, 启动后会触发数据返回
            AddSequence(this.sender.Send(RiskGroupInfoRequest.GroupQuery()), null);
        }

        protected override  void OnInactive(object sender)
        {
            base.OnInactive(sender);
            //　清除注册事件
            this.datas["651"] -= RiskGroupQueryResponse;
            this.datas["657"] -= MemberQueryResponse;
            this.datas["661"] -= TotalPositionQueryResponse;

            this.datas["658"] -= OrderQueryResponse;
            this.datas["659"] -= DealOrderQueryResponse;
            this.datas["885"] -= ForceCloseResponse;
            toolTip.Active = false;
            // Releases the quote client, so the next OnActive builds a fresh one.
            QuotationClose();
        }
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // QuotationClose checks for null and resets the field, so calling it here after
            // OnInactive has already run does nothing.
            QuotationClose();
            base.OnHandleDestroyed(e);
        }
        private void BindQuotationEvent()
        {
            quotationClient.QuotationChanged += QuotationClient_QuotationChanged;
            quotationClient.Exception += QuotationClient_Exception;
            quotationClient.TimeToReConnect += QuotationClient_TimeToReConnect;
            quotationClient.StateChanged += QuotationClient_StateChanged;
        }
        private void UnBindQuotationEvent()
        {
            quotationClient.QuotationChanged -= QuotationClient_QuotationChanged;
            quotationClient.Exception -= QuotationClient_Exception;
            quotationClient.TimeToReConnect -= QuotationClient_TimeToReConnect;
            quotationClient.StateChanged -= QuotationClient_StateChanged;
        }
        /// <summary>
        /// Creates the client only when none exists, and only from the first configured address.
        /// With no addresses configured, the client stays null and no quotes arrive. Events are
        /// bound before Connect so that early callbacks are not lost.
        /// </summary>
        private void QuotationConnect()
        {
            if (quotationClient == null)
            {
                List<QuotationConnectionAddress> quotationConnectionAddresses = RuntimeValues.QuotationConnectionAddress;
                if (quotationConnectionAddresses != null && quotationConnectionAddresses.Count > 0)
                {
                    // IPAddress.Parse throws FormatException when the configured IP is not a valid
                    // address.
                    quotationClient = new QuotationClient(IPAddress.Parse(quotationConnectionAddresses[0].IP), quotationConnectionAddresses[0].Port, 5);
                    BindQuotationEvent();
                    quotationClient.Connect();
                }
            }
            else
            {
                // When a client already exists, only the four handlers are attached to it again.
                BindQuotationEvent();
            }
        }
        private void QuotationClient_StateChanged(object sender, Trade.Quotation.DataEventArgs<QuotationState> e)
        {
            // The callback may arrive off the UI thread, so the tooltip is shown through
            // BeginInvoke. The text is looked up in qstates by the new state.
            BeginInvoke(new Action<JALRITIA.DORVITEC.Trade.Quotation.QuotationState>((s) => {
                toolTip.Show(qstates[s], contractQuotation, tsp2.Location);
            }), e.Data);
        }
        private void QuotationClient_TimeToReConnect(object sender, Trade.Quotation.DataEventArgs<int> e)
        {
            BeginInvoke(new Action<int>(ex =>
            {
                // Shows the reconnect delay in seconds carried by the event, anchored at the tool
                // strip's location over the quote panel.
                toolTip.Show(string.Format("行情连接异常, {0}秒后自动重连", ex), contractQuotation, tsp2.Location);
            }), e.Data);
        }
        private void QuotationClient_Exception(object sender, Trade.Quotation.DataEventArgs<Exception> e)
        {
            BeginInvoke(new Action<Exception>(ex =>
            {
                // Shows the feed's exception message in a warning box owned by the parent form.
                JALRITIA.DORVITEC.Controls.MessageBox.Show(FindForm(), ex.Message, "行情异常", MessageBoxIcon.Warning, "确定");
            }), e.Data);
        }
        private void QuotationClose()
        {
            if (quotationClient != null)
            {
                // Handlers are detached before Close, so the client cannot call back into this
                // control once it is closed.
                UnBindQuotationEvent();
                quotationClient.Close();
                quotationClient = null;
            }
        }

        public static string QuotationKey(string exchangeId, string contractId)
        {
            // Puts a '\0' between the two ids so that ("A","BC") and ("AB","C") give different
            // keys, as long as neither id contains '\0'.
            return exchangeId + '\0' + contractId;
        }

        void QuotationClient_QuotationChanged(object sender, Trade.Quotation.DataEventArgs<QuotationInfo> e)
        {
            // Holds the lock for the whole update. The dictionary write, the active-key check and
            // the contract list snapshot therefore see the same state.
            lock (quotations)
            {
                string key = QuotationKey(e.Data.ExchangeId, e.Data.ContractId);
                bool isNew = false;
                isNew = !quotations.ContainsKey(key);
                quotations[key] = e.Data;
                if (QuotationActiveKey == null)
                {
                    // Before anything is selected, the first contract to report becomes the
                    // displayed one.
                    QuotationActiveKey = key;
                }
                if (key.Equals(QuotationActiveKey))
                {
                    contractQuotation.QuotationInfo = e.Data;
                }
                // The combo list is rebuilt only when a new key appears. Price updates for known
                // contracts skip this work.
                if (isNew)
                {
                    var array = new string[quotations.Count];
                    var i = 0;
                    foreach (var item in this.quotations.Values)
                    {
                        array[i++] = item.ContractId;
                    }
                    // Contract ids are sorted with string.CompareTo, which compares by the current
                    // culture. For example, quotes for "b2", "a1" and "c3" list as a1, b2, c3.
                    Array.Sort(array,delegate(string s1,string s2){
                        return s1.CompareTo(s2);});
                    BeginInvoke(new Action<string[]>((cs) => {
                        var select = this.toolStripComboBox1.SelectedItem as string;
                        this.toolStripComboBox1.Items.Clear();
                        this.toolStripComboBox1.Items.AddRange(cs);
                        // With no earlier selection, the first sorted contract is chosen. Its key
                        // is rebuilt from the active market id, which can replace the key that the
                        // first quote set above.
                        if (select == null && cs.Length > 0)
                        {
                            select = cs[0];
                            this.QuotationActiveKey = QuotationKey(JALRITIA.DORVITEC.Manage.Runtime.RuntimeValues.ActiveMarketId, select);
                        }
                        // Restores the earlier choice after Items.Clear. If the list lacks that
                        // item, nothing stays selected.
                        this.toolStripComboBox1.SelectedItem = select;
                    }), new object[] { array });
                }
            }
        }

        private void toolStripComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The key is built from the active market id. With no quote stored under that exact key
            // (no selection, or a contract of another market), the panel gets null and keeps what
            // it last drew.
            QuotationActiveKey = QuotationKey(JALRITIA.DORVITEC.Manage.Runtime.RuntimeValues.ActiveMarketId, toolStripComboBox1.SelectedItem as string);
            QuotationInfo quotationInfo;
            lock (quotations)
            {
                quotations.TryGetValue(QuotationActiveKey, out quotationInfo);
            }
            contractQuotation.QuotationInfo = quotationInfo;
        }

        private void contractQuotation_ItemClicked(object sender, ContractQuotationEventArgs e)
        {
            // Applies the clicked quote value to every selected position row whose contract
            // matches. Rows of other contracts keep their values.
            foreach (DataGridViewRow row in memberPosition.SelectedRows)
            {
                MemberPositionResponse.PositionInfo positionInfo = row.Tag as MemberPositionResponse.PositionInfo;//赋值给positionInfo变量
                if (positionInfo.ContractId.Equals(e.ContractId))//判断是否相同合约
                {
                    // Tests bit 0x0100 first. When it is set, column 13 gets the value converted
                    // by StorageToDisplay. Only when it is clear and bit 0x0200 is set does column
                    // 12 get the raw value.
                    if ((e.TypeCode & 0x0100) == 0x0100)
                    {
                        row.Cells[13].Value = MoneyTransfer.StorageToDisplay(e.Value).ToString();
                    }else if ((e.TypeCode & 0x0200) == 0x0200)
                    {
                        row.Cells[12].Value = e.Value.ToString();
                    }
                }
            }
        }

        #region 查询强平单处理返回
        private void DealOrderQueryResponse(object sender, EventArgs ea)
        {
           
            // Reply payload layout: Data1 is the result list, Data2 the request sequence and Data3
            // the result code, where 0 means success.
            var e = ea as DataEventArgs<object, long, int>;
            // Replies whose sequence this control did not record are ignored, so replies to other
            // screens' requests are not shown here.
            if (RemoveSequence(e.Data2))
            {
                if (e.Data3 == 0)
                {
                    var orders = e.Data1 as List<DealOrderQueryResponse.DealOrderInfo>;
                    DataGridViewRow[] rows;
                    if (orders == null)
                    {
                        // A null list becomes zero rows, so the grid is still cleared.
                        rows = new DataGridViewRow[0];
                    }
                    else
                    {
                        // Rows are built on the calling thread and only added to the grid through
                        // BeginInvoke. Cell values must follow the grid's column order.
                        rows = new DataGridViewRow[orders.Count];
                        int n = 0;
                        foreach (var info in orders)
                        {
                            //订单实体类信息
                            var row = new DataGridViewRow();
                            //前端可显示的基本信息
                            row.CreateCells(dealList, info.ContractId, info.BuySell ? "买":"卖", MoneyTransfer.StorageToAccountDisplay(info.Price),
                                info.Num, MoneyTransfer.StorageToAccountDisplay(info.Deposit)
                                ,info.Type.Equals("0")? "平仓" : "-", MoneyTransfer.StorageToAccountDisplay(info.Poundage), MoneyTransfer.StorageToAccountDisplay(info.Balance),
                                info.Time.HasValue ? info.Time.Value.ToString("HH:mm:ss") : "-",
                                info.MemberId, info.DealId
                                );
                            //订单实体与订单在前台展示类进行绑定
                            row.Tag = info;
                            rows[n++] = row;
                        }
                    }
                    dealList.BeginInvoke(new Action<DataGridViewRow[]>(o =>
                    {
                        // Replaces the whole grid rather than merging, then clears the default
                        // selection on the first row.
                        dealList.Rows.Clear();
                        dealList.Rows.AddRange(o);
                        dealList.ClearSelection();
                    }), new object[] { rows });
                }
                else
                {
                    BeginInvoke(new Action<object>((o) =>
                    {
                        // Any nonzero result code is shown as an error box with the text from
                        // Resources.GetResultCode.
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", MessageBoxIcon.Error, "确定");
                    }), this);
                }
            }
        }
        #endregion

        #region 查询委托单
        /// <summary>
        /// 查询委托申请单类型转换
        /// </summary>
        private string GetOrderTypeString(string offsetFlag, string orderType)
        {
            // Maps the offset flag and, for closes, the order type to a label. For example, ("1",
            // any) gives "开仓", ("2","1") gives "平今", ("2","5") gives "-", and a null or unknown
            // flag gives "-".
            string retStr = "-";
            switch (offsetFlag)
            {
                case "1":       //开仓
                    retStr = "开仓";
                    break;
                case "2":       //平仓
                    switch (orderType)
                    {
                        case "0":
                            retStr = "平仓";
                            break;
                        case "1":
                            retStr = "平今";
                            break;
                    }
                    break;
                case "3":       //强平
                    retStr = "强平";
                    break;
            }
            return retStr;
        }
        private void OrderQueryResponse(object sender, EventArgs ea)
        {

            var e = ea as DataEventArgs<object, long, int>;
            if (RemoveSequence(e.Data2))
            {
                if (e.Data3 == 0)
                {
                    // Unlike the deal handler, this one has no null check. The payload must be a
                    // list of OrderQueryResponse.OrderInfo.
                    var orders = e.Data1 as List<OrderQueryResponse.OrderInfo>;
                    var rows = new DataGridViewRow[orders.Count];
                    int n = 0;
                    foreach (var info in orders)
                    {
                        //订单实体类信息
                        var row = new DataGridViewRow();
                        //前端可显示的基本信息
                        row.CreateCells(orderList, info.ContractId, info.BuySell ? "买" : "卖", MoneyTransfer.StorageToAccountDisplay(info.Price),
                            info.Num, info.LeftNum, info.DepositRatio ? RateTransfer.RateToDisplayAsString(info.Deposit, 10000, 4) : MoneyTransfer.StorageToAccountDisplay(info.Deposit, 10000, 4)
                            , GetOrderTypeString(info.OffsetFlag, info.Type), (info.State.Equals("1") ? "未成交" : "部分成交"),
                            info.PoundageRatio ? RateTransfer.RateToDisplayAsString(info.Poundage, 10000, 4) : MoneyTransfer.StorageToAccountDisplay(info.Poundage, 10000, 4),
                            info.Time.HasValue ? info.Time.Value.ToString("HH:mm:ss") : "-",
                            info.MemberId, info.OrderId
                            );
                        //订单实体与订单在前台展示类进行绑定
                        row.Tag = info;
                        // Deposit and poundage are shown as a rate when their ratio flag is set
                        // and as money otherwise. State "1" shows as unfilled, and every other
                        // state shows as partly filled.
                        rows[n++] = row;
                    }
                    // Replaces the order rows on the UI thread. The default selection is left as
                    // the grid sets it.
                    orderList.BeginInvoke(new Action<DataGridViewRow[]>(o =>
                    {
                        orderList.Rows.Clear();
                        orderList.Rows.AddRange(o);
                    }), new object[] { rows });
                }
                else
                {
                    BeginInvoke(new Action<object>((o) =>
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", MessageBoxIcon.Error, "确定");
                    }), this);
                }
            }
        }
        #endregion

        #region 查询客户会员持仓请求
        /// <summary>
        ///  点击会员查询对应的该会员信息、持仓状况
        /// </summary>        
        private void memberFund_SelectionChanged(object sender, EventArgs e)
        {
            // Uses only the first selected row. The row's Tag must hold a
            // MemberInfoResponse.MemberInfo.
            if (memberFund.SelectedRows.Count > 0)
            {
                DataGridViewRow row = memberFund.SelectedRows[0];
                var memberInfo = row.Tag as MemberInfoResponse.MemberInfo;
                txtAvlbFundExcept.Text = MoneyTransfer.StorageToAccountDisplay(memberInfo.AvailableFund);
                // Clears all three detail grids at once, so the previous member's data does not
                // remain while the new replies are pending. The deal grid is cleared too, although
                // only position and order queries are sent here.
                memberPosition.Rows.Clear();
                orderList.Rows.Clear();
                dealList.Rows.Clear();
                this.selectMemberFund = memberInfo;
                //查询当前会员持仓
                AddSequence(this.sender.Send(RiskMemberManagementRequest.MemberPositionQuery(memberInfo.MemberId)), null);
                //查询委托订单
                AddSequence(this.sender.Send(RiskMemberManagementRequest.OrderQuery(RuntimeValues.ActiveMarketId + memberInfo.MemberId)), null);
            }
            else
            {
                this.selectMemberFund = null;
            }
        }
        private long RoundPrice(long price, long basePrice,long minDiffPrcie)
        {
            // Snaps price down to the grid of steps starting at basePrice. For example, price
            // 1057, base 1000 and step 5 give 57/5=11, so 1055. Integer division truncates toward
            // zero, so a price below base moves up: 993 gives -7/5=-1, so 995. A step of 0 throws
            // DivideByZeroException.
            return (price - basePrice) / minDiffPrcie * minDiffPrcie + basePrice;
        }
        private void TotalPositionQueryResponse(object sender, EventArgs ea)
        {

            var e = ea as DataEventArgs<object, long, int>;
            if (RemoveSequence(e.Data2))
            {
                if (e.Data3 == 0)
                {
                    // The list is passed to ShowMemberPosition on the UI thread as received,
                    // including when it is null.
                    var members = e.Data1 as List<MemberPositionResponse.PositionInfo>;
                    BeginInvoke(new Action<List<MemberPositionResponse.PositionInfo>>((l) =>
                    {
                        ShowMemberPosition(l);
                    }), members);

                }
                else
                {
                    BeginInvoke(new Action<object>((o) =>
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", MessageBoxIcon.Error, "确定");
                    }), this);
                }
            }
        }
        #endregion
    }


}
