/*
 * Drives a trade-record search screen. The search button checks the filter inputs and stores them
 * in one shared QueryCondition, then Query sends the request and records its sequence number.
 * Replies arrive through the "696" data event, which QueryTradingResponse routes in one of two
 * ways. If the export button is disabled (an export is running), the reply goes to the Excel
 * export path; otherwise it fills the grid and the pager. Activation also sends an operator lookup
 * through the "162" event, and its result decides whether two grid columns are shown. Paging and
 * export both reuse the last stored condition, not the current contents of the inputs.
 */
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Base;
using JALRITIA.DORVITEC.Manage.Runtime;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.Utils;
using JALRITIA.DORVITEC.Manage.Data.Risk.Query;
using Message = JALRITIA.Net.Message;
using MessageBox = JALRITIA.DORVITEC.Controls.MessageBox;
using DateTimePicker = JALRITIA.DORVITEC.Controls.DateTimePicker;


namespace JALRITIA.DORVITEC.Manage.Risk.Query {
    /// <summary>
    /// 成交单查询
    /// </summary>
    public partial class TradingControl : JALRITIA.DORVITEC.Controls.DORVITECControl {

        /// <summary>
        /// Total row count captured from the pager when an export starts. Export paging stops once
        /// the next offset reaches this value, whatever later replies report as their total.
        /// </summary>
        private int QueryTotalSize;

        /// <summary>
        /// Header texts of the grid columns that were visible when the export started.
        /// ExportInfoPackage relies on its count matching the visible columns, walking them in
        /// index order.
        /// </summary>
        private List<string> headers;

        /// <summary>
        /// Filters from the last successful search click. The pager and export both copy from this
        /// object, so clicking reset leaves it unchanged.
        /// </summary>
        private QueryCondition queryCondition;

        /// <summary>
        /// Set in OnActive; Query and QueryOperatorType send through it and treat a returned
        /// sequence of 0 as a failed send.
        /// </summary>
        private Sender sender;

        /// <summary>
        /// Event hub whose "696" and "162" entries are subscribed in OnActive and unsubscribed in
        /// OnInactive.
        /// </summary>
        private Datas datas;

        /// <summary>
        /// Deal-type choices for the combo box; the selected DataValue string ("0" to "6") is sent
        /// unchanged as QueryCondition.DealType.
        /// </summary>
        private List<ComboBoxData> tradeType = new List<ComboBoxData>(){
            new ComboBoxData(){
                DataName = "开仓",
                DataValue="0"
            },
            new ComboBoxData(){
                DataName = "平仓",
                DataValue="1"
            },
            new ComboBoxData(){
                DataName = "平今",
                DataValue="2"
            }, 
            new ComboBoxData(){
                DataName = "强平",
                DataValue="3"
            },
            new ComboBoxData(){
                DataName = "协议开仓",
                DataValue="4"
            },
            new ComboBoxData(){
                DataName = "协议平仓",
                DataValue="5"
            },
             new ComboBoxData(){
                DataName = "协议换手",
                DataValue="6"
            }
        };

        /// <summary>
        /// Binds both combo boxes and puts a blank item at index 0 of each, so index 0 always means
        /// "no filter". Sets the default time range to the current server day.
        /// </summary>
        public TradingControl() {
            // Must run first, because every later line uses controls created here.
            InitializeComponent();

            this.queryCondition = new QueryCondition();
            DataUtil.BindBuySellType(cbbBuySell);
            // The blank item goes in after binding so it lands at index 0. btnQuery_Click depends
            // on this: it treats SelectedIndex 0 as no buy/sell filter and SelectedIndex <= 0 as
            // no deal type.
            cbbBuySell.Items.Insert(0,new ComboBoxData() {
                DataName=string.Empty,
                DataValue=string.Empty
            });
            cbbBuySell.SelectedIndex = 0;

            DataUtil.BindData(tradeType, cbbDealType);
            cbbDealType.Items.Insert(0, new ComboBoxData() {
                DataName=string.Empty,
                DataValue=string.Empty
            });
            cbbDealType.SelectedIndex = 0;

            // Paging requests go through TurnPageControl_Paged, which re-runs the stored condition
            // with a new offset and page size.
            this.turnPageControl.Paged += new EventHandler<DataEventArgs<int, int, TurnPageType>>(TurnPageControl_Paged);
            this.dateTimeStart.Value = RuntimeValues.ServerTime.Date;
            // Start of the next day minus 1 ms gives the last millisecond of today, so the default
            // range covers 00:00:00.000 to 23:59:59.999.
            this.dateTimeEnd.Value = RuntimeValues.ServerTime.Date.AddDays(1).AddMilliseconds(-1);
            this.headers = new List<string>();
            // Until the operator lookup answers, OperateType stays null, which hides columns 11
            // and 18 once the answer is handled.
            this.OperateType = null;
        }

        /// <summary>
        /// e.Data1 becomes the offset and e.Data2 the page size. The other filters stay as the last
        /// search left them, so paging before any search uses an empty condition with no filters.
        /// </summary>
        void TurnPageControl_Paged(object sender, DataEventArgs<int, int, TurnPageType> e) {
            if(this.queryCondition == null) {
                return;
            }  
            this.queryCondition.Start = e.Data1;
            this.queryCondition.Limit = e.Data2;
            
            // Old rows are cleared before the request goes out; LogQueryResponsed clears the grid
            // again when the reply arrives.
            if(this.dgvDealInfo.Rows.Count > 0) {
                this.dgvDealInfo.Rows.Clear();
            }  
            
            this.Query(this.queryCondition);
            
        }


        /// <summary>
        /// Fills the auto-complete lists for member, opposite member and contract from DataInit. It
        /// then subscribes to both reply events, and only after that sends the operator lookup, so
        /// that reply has a handler waiting for it.
        /// </summary>
        protected override void OnActive(object sender, object messageSender, object datas) {  
            this.sender = messageSender as Sender;
            this.datas = datas as JALRITIA.DORVITEC.Manage.Data.Datas;
           
            // 会员
            this.txtMemberId.AutoCompleteCustomSource.Clear();
            this.txtMemberId.AutoCompleteCustomSource.AddRange(DataInit.MemberIds);
            this.txtMemberId.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.txtMemberId.AutoCompleteSource = AutoCompleteSource.CustomSource;

            // 对手会员
            this.txtOppMemberId.AutoCompleteCustomSource.Clear();
            this.txtOppMemberId.AutoCompleteCustomSource.AddRange(DataInit.MemberIds);
            this.txtOppMemberId.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.txtOppMemberId.AutoCompleteSource = AutoCompleteSource.CustomSource;

            // 合约
            this.txtContractId.AutoCompleteCustomSource.Clear();
            this.txtContractId.AutoCompleteCustomSource.AddRange(DataInit.ContractIds());
            this.txtContractId.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.txtContractId.AutoCompleteSource = AutoCompleteSource.CustomSource;
            
            // Each subscription here must be matched by the removal in OnInactive; without it, a
            // later activation would attach a second handler and each reply would be handled
            // twice.
            this.datas["696"] += new EventHandler(this.QueryTradingResponse);
            this.datas["162"] += new EventHandler(this.QueryOperatorResponsed);

            base.OnActive(sender, messageSender, datas);

            this.QueryOperatorType(RuntimeValues.UserId);
        }

        protected override void OnInactive(object sender) {
            this.datas["696"] -= new EventHandler(this.QueryTradingResponse);
            this.datas["162"] -= new EventHandler(this.QueryOperatorResponsed);
            base.OnInactive(sender);
        }


        /// <summary>
        /// Asks for the current user's operator record. The whole control stays disabled until
        /// QueryOperatorResponsed re-enables it, so no search can start before the column
        /// visibility is decided.
        /// </summary>
        private void QueryOperatorType(string accountId) {
            this.OperateType = null;
            Message request = OperatorInfoRequest
                .OperatorQuery(accountId,null,null,null,0,1);
            long seq = this.sender.Send(ServiceMode.QueryOneMemberChange,request);
            // A sequence of 0 means nothing was sent. In that case the control is left enabled and
            // no sequence is tracked.
            if(seq != 0) {
                this.Enabled = false;
                this.AddSequence(seq, null);
            }
            else {
                MessageBox.Show(this,"发送消息失败!","提示",new string[]{
                    "确定"
                });
            }

        }

        /// <summary>
        /// Ignores replies whose sequence this control did not register. A successful reply takes
        /// QueryType from the first result, or null when there are none.
        /// </summary>
        private void QueryOperatorResponsed(object sender, EventArgs ee) {
            DataEventArgs<object, long, int> e = ee as DataEventArgs<object, long, int>;
            if(!base.ContainsSequence(e.Data2)) {
                return;
            }
            base.RemoveSequence(e.Data2);
            if(e.Data3 == 0) {
                PageResult<OperatorInfoDetail> operators = e.Data1 as PageResult<OperatorInfoDetail>;
                // Both Results being non-null and TotalSize > 0 are needed before Results[0] is
                // read; otherwise the type falls back to null.
                if(operators.Results != null && operators.TotalSize > 0) {
                    this.OperateType = operators.Results[0].QueryType;
                }
                else {
                    this.OperateType = null;
                }
                

                // UI changes are posted with BeginInvoke so they run on the control's UI thread
                // rather than on the thread that raised the event.
                EventHandler success = (object st, EventArgs et) => {
                    this.Enabled = true;
                    // Only the exact value "1" shows column 11 (opposite member id) and column 18
                    // (order id). Null, empty, or any other value hides both columns.
                    if(string.IsNullOrEmpty(this.OperateType) || !this.OperateType.Equals("1")) {
                        this.dgvDealInfo.Columns[11].Visible =
                            this.dgvDealInfo.Columns[18].Visible = false;     
                    }else if(this.OperateType.Equals("1")){
                        this.dgvDealInfo.Columns[11].Visible =
                          this.dgvDealInfo.Columns[18].Visible = true;
                    }
                };
                this.BeginInvoke(success);
            }
            else {
                // On an error result the control stays disabled, so the screen cannot be used
                // after a failed lookup.
                EventHandler fail = (object st, EventArgs et) => {
                    this.OperateType = null;
                    this.Enabled = false;
                    MessageBox.Show(this,"错误:" + Resources.GetResultCode(e.Data3),"错误",new string[]{
                        "确定"
                    }); 
                };
                this.BeginInvoke(fail);
            }
        }

        /// <summary>
        /// Checks and converts the filter inputs, stopping with a message at the first bad value.
        /// It then overwrites the stored condition and queries from offset 0.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e) {
            // 查询条件检查
            if(this.queryCondition == null) { 
                return;
            }
            // Rounds the end time up to the last millisecond of its second: 10:15:30.123 becomes
            // 10:15:30.999. Setting Value here also raises the picker's ValueChanged handler.
            if(dateTimeEnd.Value != null) {
                dateTimeEnd.Value = this.dateTimeEnd.Value.Value.AddMilliseconds(-this.dateTimeEnd.Value.Value.Millisecond).AddMilliseconds(999);
            }
            // Truncates the start time to its whole second: 10:15:30.123 becomes 10:15:30.000.
            if(dateTimeStart.Value != null) {
                dateTimeStart.Value = this.dateTimeStart.Value.Value.AddMilliseconds(-this.dateTimeStart.Value.Value.Millisecond);
            }
            // The range is compared only after rounding, and only when both pickers hold a value;
            // a missing bound is passed on as null.
            if(dateTimeStart.Value != null && dateTimeEnd.Value != null) {
                if(DateTime.Compare(dateTimeStart.Value.Value,dateTimeEnd.Value.Value) > 0) {
                    MessageBox.Show(this, "请确认时间范围是否合法!", "提示", new string[] {
                        "确定"
                    });
                    return;
                }
            }

            // Index 0 is the blank item, so no filter. DataValue "0" maps to false and "1" maps to
            // true; any other value also leaves the filter null.
            bool? buySell = null;
            if(cbbBuySell.SelectedIndex > 0) {
                if((cbbBuySell.SelectedItem as ComboBoxData).DataValue.Equals("0")) {
                    buySell = false;
                }
                else if((cbbBuySell.SelectedItem as ComboBoxData).DataValue.Equals("1")) {
                    buySell = true;
                }
            }
            long? priceLow = null;
            // A price of 0 counts as "no bound", so 0 itself cannot be used as a price limit.
            // Non-zero values are converted to storage units, and a conversion exception aborts
            // the search.
            if(this.txtPriceLow.Value != 0) {
                long result;
                try {
                    result = MoneyTransfer.DisplayToStorage(this.txtPriceLow.Value);
                }
                catch {
                    MessageBox.Show(this,"价格下限含有非法字符!","提示",new string[]{
                                "确定"
                    });
                    return;
                }
                priceLow = result;
            }
            long? priceHigh = null;
            if(this.txtPriceHigh.Value != 0) {
                long result;
                try {
                    result = MoneyTransfer.DisplayToStorage(this.txtPriceHigh.Value);
                }
                catch {
                    MessageBox.Show(this,"价格上限含有非法字符!","提示",new string[]{
                                "确定"
                    });
                    return;
                }
                priceHigh = result;
            }

            long? dealLow = null;
            // Quantities are text parsed as long. Blank or whitespace-only text means no bound,
            // while text that cannot be parsed, such as an overflowing value, aborts the search.
            if(!string.IsNullOrEmpty(this.txtDealLow.Text.Trim())) {
                long result;
                if(!long.TryParse(this.txtDealLow.Text.Trim(),out result)) {
                    MessageBox.Show(this,"交易数量下限含有非法字符!","提示",new string[]{
                                "确定"
                    });
                    return;
                }
                dealLow = result;
            }
            long? dealHigh = null;
            if(!string.IsNullOrEmpty(this.txtDealHigh.Text.Trim())) {
                long result;
                if(!long.TryParse(this.txtDealHigh.Text.Trim(),out result)) {
                    MessageBox.Show(this, "交易数量上限含有非法字符!", "提示", new string[] {
                                "确定"
                    });
                    return;
                }
                dealHigh = result;
            }
            this.queryCondition.ContractId = this.txtContractId.Text.Trim();
            this.queryCondition.MemberId = this.txtMemberId.Text.Trim();
            this.queryCondition.OppMemberId = this.txtOppMemberId.Text.Trim();

            // OrderWay is always sent as null from this screen; export and later pages copy that
            // null along.
            this.queryCondition.OrderWay = null;
            this.queryCondition.DealType = this.cbbDealType.SelectedIndex <= 0 ? null : (this.cbbDealType.SelectedItem as ComboBoxData).DataValue;
            this.queryCondition.BuySell = buySell;
            this.queryCondition.PriceLow = priceLow;
            this.queryCondition.PriceHigh = priceHigh;
            this.queryCondition.DealLow = dealLow;
            this.queryCondition.DealHigh = dealHigh;

            this.queryCondition.StartTime = this.dateTimeStart.Value;
            this.queryCondition.EndTime = this.dateTimeEnd.Value;

            // A new search always restarts at the first page, using the page size the pager
            // currently holds.
            this.queryCondition.Start = 0;
            this.queryCondition.Limit = this.turnPageControl.Limit;

            this.Query(this.queryCondition);
        }


        /// <summary>
        /// Holds one trade query's filters plus the paging window. Null nullable fields and empty
        /// strings stand for "no filter" in the request MemberTradeQuery builds. Start is the row
        /// offset and Limit the number of rows per request.
        /// </summary>
        public class QueryCondition {
            public string ContractId { get; set; }

            public string MemberId { get; set; }

            public string OppMemberId { get; set; }

            public bool? BuySell { get; set; }

            public string DealType { get; set; }

            public string OrderWay { get; set; }

            public DateTime? StartTime { get; set; }

            public DateTime? EndTime { get; set; }

            public long? PriceLow { get; set; }

            public long? PriceHigh { get; set; }

            public long? DealLow { get; set; }

            public long? DealHigh { get; set; }

            public int Start { get; set; }

            public int Limit { get; set; }
        }


        /// <summary>
        /// Operator QueryType from the "162" reply; the value "1" shows the opposite-member and
        /// order-id columns.
        /// </summary>
        private string OperateType;

        /// <summary>
        /// Shared by search, paging and export; the reply handler tells them apart only by whether
        /// the export button is enabled. The search button stays disabled until a tracked reply
        /// arrives.
        /// </summary>
        private void Query(QueryCondition query) {
            Message request = MemberTradeRequest
                .MemberTradeQuery(query.ContractId,query.MemberId,query.OppMemberId,query.DealType,query.OrderWay,
                query.BuySell,query.StartTime,query.EndTime,query.PriceLow,query.PriceHigh,query.DealLow,
                query.DealHigh,query.Start,query.Limit);
            long seq = this.sender.Send(request);
            if(seq != 0) {
                this.AddSequence(seq,null);
                this.btnQuery.Enabled = false;
            }
            else {
                MessageBox.Show(this, "发送查询交易信息消息失败!", "提示", new string[] {
                    "确定"
                });
            }
        }

        /// <summary>
        /// Turns a reply into { Start, Limit, TotalSize, rows }. It returns null when the payload
        /// is missing or of the wrong type, and rows is null when there are no results.
        /// </summary>
        private object[] DealLogPackage(DataEventArgs<object, long, int> e) {
            if(e.Data1 == null) {
                return null;
            }

            PageResult<MemberTradeQueryResponse.TradeInfo> info = e.Data1 as PageResult<MemberTradeQueryResponse.TradeInfo>;
            if(info == null) {
                return null;
            }
            DataGridViewRow[] rows = null;
            if(info.Results != null && info.Results.Count > 0) {
                rows = new DataGridViewRow[info.Results.Count];
                int index = 0;
                foreach(MemberTradeQueryResponse.TradeInfo tradeinfo in info.Results) {
                    DataGridViewRow row = new DataGridViewRow();
                    // CreateCells sizes the row to the grid's 22 columns. Cell indices follow the
                    // order columns were added, not header names, so cell 11 is the opposite
                    // member id and cell 18 is the order id.
                    row.CreateCells(this.dgvDealInfo);

                    //成交单号
                    rows[index++] = row;
                    row.Cells[0].Value = tradeinfo.DealId;
                    //会员编码
                    row.Cells[1].Value = tradeinfo.MemberId;
                    //合约编码
                    row.Cells[2].Value = tradeinfo.ContractId;
                    //买卖类型
                    row.Cells[3].Value = tradeinfo.BuySell ? "买入" : "卖出";
                    // Tags keep the raw codes next to the display text, for example "1" for a buy
                    // row that shows "买入".
                    row.Cells[3].Tag = tradeinfo.BuySell ? "1" : "0";
                    //开平仓标记
                    row.Cells[4].Value = string.IsNullOrEmpty(tradeinfo.OffsetFlag) ? null : DataUtil.GetOffSetFlageStr(tradeinfo.OffsetFlag);
                    row.Cells[4].Tag = tradeinfo.OffsetFlag;
                    //成交价格
                    row.Cells[5].Value = MoneyTransfer.StorageToAccountDisplay(tradeinfo.DealPrice);
                    //成交数量
                    row.Cells[6].Value = tradeinfo.DealQty.ToString();
                    //仓单数量
                    row.Cells[7].Value = tradeinfo.WreceiptNum.ToString();
                    //手续费
                    row.Cells[8].Value = MoneyTransfer.StorageToAccountDisplay(tradeinfo.Poundage);
                    //转让盈亏
                    row.Cells[9].Value = MoneyTransfer.StorageToAccountDisplay(tradeinfo.Balance);
                    //成交时间
                    row.Cells[10].Value = tradeinfo.DealTime == null ? string.Empty : tradeinfo.DealTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    //对手会员编码
                    row.Cells[11].Value = tradeinfo.OppMemberId;
                    //开仓成本（新）
                    row.Cells[12].Value = MoneyTransfer.StorageToAccountDisplay(tradeinfo.OpenCostNew);
                    //持仓成本（老）
                    row.Cells[13].Value = MoneyTransfer.StorageToAccountDisplay(tradeinfo.OpenCost);
                    //定金占用（应收）
                    row.Cells[14].Value = MoneyTransfer.StorageToAccountDisplay(tradeinfo.DepositNum);
                    //操作类型
                    row.Cells[15].Value = string.IsNullOrEmpty(tradeinfo.OperateType) ? null : DataUtil.GetDealOperatTypeStr(tradeinfo.OperateType);
                    row.Cells[15].Tag = tradeinfo.OperateType;
                    //成交类型
                    row.Cells[16].Value = string.IsNullOrEmpty(tradeinfo.DealType) ? null : DataUtil.GetDealTypeStr(tradeinfo.DealType);
                    row.Cells[16].Tag = tradeinfo.DealType;
                    //订货序号
                    row.Cells[17].Value = tradeinfo.DetailSeq;
                    //报单编码
                    row.Cells[18].Value = tradeinfo.OrderId;
                    //对手报单编码
                    row.Cells[19].Value = tradeinfo.OppOrderId;
                    //委托时间
                    row.Cells[20].Value = tradeinfo.OrderTime == null ? string.Empty : tradeinfo.OrderTime.Value.ToString("yyyy-MM-dd HH:mm:ss"); 
                    //汇率
                    row.Cells[21].Value = tradeinfo.ExchangeRate.ToString();
                }
            }

            // Callers cast these positions back, so the order must stay Start, Limit, TotalSize,
            // rows.
            return new object[]{
                info.Start,
                info.Limit,
                info.TotalSize,
                rows
            }; 
        }

        /// <summary>
        /// Handles a normal search or page reply. The grid is cleared even when the payload is
        /// unusable, and the pager takes its Start, Limit and TotalSize from the reply.
        /// </summary>
        private void LogQueryResponsed(DataEventArgs<object, long, int> e) {
            this.RemoveSequence(e.Data2);
            if(e.Data3 == 0) {
                object[] objs = DealLogPackage(e);
                EventHandler success = (object ss, EventArgs ea) => {
                    this.btnQuery.Enabled = true;
                    this.dgvDealInfo.Rows.Clear();
                    if(objs == null) {
                        return;
                    }
                    if(objs[3] != null) {
                        this.dgvDealInfo.Rows.AddRange(objs[3] as DataGridViewRow[]);
                        // Clears the default first-row selection after the rows are added.
                        if(this.dgvDealInfo.Rows.Count > 0) {
                            this.dgvDealInfo.ClearSelection();
                        }
                    }
                    this.turnPageControl.Start = (int)objs[0];
                    this.turnPageControl.Limit = (int)objs[1];
                    this.turnPageControl.TotalSize = (int)objs[2];
                };
                this.dgvDealInfo.BeginInvoke(success);
            }
            else {
                EventHandler fail = (object st, EventArgs et) => {
                    this.btnQuery.Enabled = true;
                    MessageBox.Show(this,"错误:" + Resources.GetResultCode(e.Data3),"错误",new string[]{
                        "确定"
                    });
                };
                this.BeginInvoke(fail);
            }
        }


        /// <summary>
        /// Copies each row's visible cells into an untitled DataTable column by column. For
        /// example, with grid columns 11, 14 and 18 hidden there are 19 headers; output column 11
        /// then receives grid cell 12, because the inner loop skips hidden indices before filling.
        /// </summary>
        private DataTable ExportInfoPackage(List<string> headers,DataGridViewRow[] infos) {
            if(infos == null || infos.Length <= 0) {
                return null;
            }
            DataTable exportData = new DataTable();
            foreach(string header in headers) {
                exportData.Columns.Add();
            }
            
        
            for(int i = 0;i < infos.Length;i++) {
                int added = 0;
                DataRow row = exportData.NewRow();
                // Here n counts output columns and only moves forward on a visible grid column,
                // while added moves past every grid column.
                for(int n = 0;n < headers.Count;) {
                    if(this.dgvDealInfo.Columns[added].Visible) {
                        row[n] = infos[i].Cells[added].Value;
                        n++;
                    }
                    added++;
                }
                exportData.Rows.Add(row);
            }  

            return exportData;
        }

        /// <summary>
        /// Handles one export page. It appends the page to the Excel file, then requests the next
        /// page from offset Start + Results.Count until QueryTotalSize is reached. For example,
        /// with a total of 2500 and a page size of 1000, requests start at 0, 1000 and 2000, and
        /// after the third, 2000 + 500 is not &lt; 2500, so the export finishes.
        /// </summary>
        private void ExportResponsed(DataEventArgs<object, long, int> e) { 

            if(e.Data3 == 0 && e.Data1!=null) {
                object[] objs = DealLogPackage(e);
                PageResult<MemberTradeQueryResponse.TradeInfo> info = e.Data1 as PageResult<MemberTradeQueryResponse.TradeInfo>;
                this.BeginInvoke(new EventHandler((object s, EventArgs t) => {
                    // An empty page ends the export with the "export complete" message rather than
                    // an error.
                    if(objs == null || objs[3] == null) {
                        this.btnExport.Enabled = true;
                        this.btnQuery.Enabled = true;
                        MessageBox.Show(this,"导出完成!","提示",new string[]{
                            "确定"
                        });
                        return;
                    }
                    DataTable exportData = this.ExportInfoPackage(this.headers, objs[3] as DataGridViewRow[]);
                    if(exportData != null && exportData.Rows.Count > 0) {
                        // info.Start tells FillExcelDatas where this page belongs in the file; a
                        // false result stops the export and enables both buttons again.
                        if(!ExportExcel1.FillExcelDatas(exportData, info.Start, QueryTotalSize)) {
                            this.btnExport.Enabled = true;
                            this.btnQuery.Enabled = true;
                            MessageBox.Show(this,"导出失败!","错误",new string[]{
                                "确定"
                            });
                            return;
                        }
                        if(info.Start + info.Results.Count < this.QueryTotalSize) {

                            // The next page copies every filter from the stored condition; only
                            // the offset moves forward.
                            QueryCondition nextCondition = new QueryCondition();
                            nextCondition.Start = info.Start + info.Results.Count;
                            nextCondition.Limit = RuntimeValues.QueryMaxNumble;
                            nextCondition.BuySell = this.queryCondition.BuySell;
                            nextCondition.ContractId = this.queryCondition.ContractId;
                            nextCondition.DealHigh = this.queryCondition.DealHigh;
                            nextCondition.DealLow = this.queryCondition.DealLow;
                            nextCondition.DealType = this.queryCondition.DealType;
                            nextCondition.EndTime = this.queryCondition.EndTime;
                            nextCondition.MemberId = this.queryCondition.MemberId;
                            nextCondition.OppMemberId = this.queryCondition.OppMemberId;
                            nextCondition.OrderWay = this.queryCondition.OrderWay;
                            nextCondition.PriceHigh = this.queryCondition.PriceHigh;
                            nextCondition.PriceLow = this.queryCondition.PriceLow;
                            nextCondition.StartTime = this.queryCondition.StartTime;

                            // The export button stays disabled, so the reply to this request is
                            // also routed to ExportResponsed.
                            this.Query(nextCondition);
                        }
                        else {
                            this.btnExport.Enabled = true;
                            this.btnQuery.Enabled = true;
                            MessageBox.Show(this,"导出完成!","提示",new string[]{
                                "确定"
                            });
                        }

                    }
                    else {
                        this.btnExport.Enabled = true;
                        this.btnQuery.Enabled = true;
                        MessageBox.Show(this,"导出完成!","提示",new string[]{
                            "确定"
                        });
                    }

                }));
            }
            else {
                // An error result or a null payload ends the export and enables both buttons
                // again.
                EventHandler fail = (object st, EventArgs et) => {
                    this.btnQuery.Enabled = true;
                    this.btnExport.Enabled = true;
                    MessageBox.Show(this,"错误:" + Resources.GetResultCode(e.Data3),"错误",new string[]{
                        "确定"
                    });
                };
                this.BeginInvoke(fail);
            }
        }


        /// <summary>
        /// RemoveSequence returning true means the reply belongs to this control. A disabled export
        /// button is the only sign that an export is running.
        /// </summary>
        private void QueryTradingResponse(object sender, EventArgs ea) {
            DataEventArgs<object, long, int> e = ea as DataEventArgs<object, long, int>;

            if(this.RemoveSequence(e.Data2)) {
                if(!this.btnExport.Enabled) {
                    ExportResponsed(e);
                }
                else {
                    LogQueryResponsed(e);
                }
            }
           
        }


        /// <summary>
        /// Resets the inputs to their constructor defaults. The stored condition is not touched, so
        /// paging and export still use the last searched filters.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e) {
            this.txtContractId.Text =
                this.txtDealHigh.Text =
                this.txtDealLow.Text =
                this.txtMemberId.Text =
                this.txtOppMemberId.Text = string.Empty;

            this.txtPriceHigh.Value =
                this.txtPriceLow.Value =
                 0;

            this.cbbBuySell.SelectedIndex =
                this.cbbDealType.SelectedIndex =
                 0;

            this.dateTimeStart.Value = RuntimeValues.ServerTime.Date; 
            this.dateTimeEnd.Value = RuntimeValues.ServerTime.Date.AddDays(1).AddMilliseconds(-1);
        }

        /// <summary>
        /// Keeps start &lt;= end by moving the end time up to the new start; the matching handler
        /// below does the reverse.
        /// </summary>
        private void dateTimeStart_ValueChanged(object sender, EventArgs e) {
            if(dateTimeEnd.Value != null&& dateTimeStart.Value != null) {
                if(DateTime.Compare(dateTimeEnd.Value.Value,dateTimeStart.Value.Value) < 0) {
                    dateTimeEnd.Value = (sender as DateTimePicker).Value;  
                }
            }
        }

        /// <summary>
        /// If the end is set earlier than the start, the start is moved back to match it.
        /// </summary>
        private void dateTimeEnd_ValueChanged(object sender, EventArgs e) {
            if(dateTimeEnd.Value != null && dateTimeStart.Value != null) {
                if(DateTime.Compare(dateTimeEnd.Value.Value,dateTimeStart.Value.Value) < 0) {
                    dateTimeStart.Value = (sender as DateTimePicker).Value;
                }
            }
        }

        /// <summary>
        /// Starts an export of the last search's results. It records the visible headers and the
        /// pager's total, creates the file, and requests the first page using the largest page
        /// size.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e) {
            this.headers.Clear();
            if(queryCondition == null) {
                return;
            }
            // The total comes from the pager, so nothing can be exported until a search has filled
            // it.
            if(this.turnPageControl.TotalSize <= 0) {
                MessageBox.Show("没有导出数据","提示",new string[]{
                    "确定"
                });
                return;
            }
            this.QueryTotalSize = this.turnPageControl.TotalSize;

            // Headers are taken in column index order, so a column the user dragged to a new
            // position still appears in its original place.
            for(int i = 0;i < this.dgvDealInfo.ColumnCount;i++) {
                if(this.dgvDealInfo.Columns[i].Visible)
                    this.headers.Add(this.dgvDealInfo.Columns[i].HeaderText);
            }
            bool? result = ExportExcel1.CreateExcelFile("交易统计信息",this.headers,this.QueryTotalSize);
            // False from CreateExcelFile shows a failure message; null returns without a message.
            // Both cases end the export before any request is sent.
            if(result.HasValue && !result.Value) {
                MessageBox.Show("创建文件失败!","提示",new string[]{
                    "确定"
                });
                this.btnExport.Enabled = true;
                this.btnQuery.Enabled = true;
                return;
            }
            else if(!result.HasValue) {
                this.btnExport.Enabled = true;
                this.btnQuery.Enabled = true;
                return;
            }

            QueryCondition exportCondition = new QueryCondition();
            exportCondition.Start = 0;
            exportCondition.Limit = RuntimeValues.QueryMaxNumble;
            exportCondition.BuySell = this.queryCondition.BuySell;
            exportCondition.ContractId = this.queryCondition.ContractId;
            exportCondition.DealHigh = this.queryCondition.DealHigh;
            exportCondition.DealLow = this.queryCondition.DealLow;
            exportCondition.DealType = this.queryCondition.DealType;
            exportCondition.EndTime = this.queryCondition.EndTime;
            exportCondition.MemberId = this.queryCondition.MemberId;
            exportCondition.OppMemberId = this.queryCondition.OppMemberId;
            exportCondition.OrderWay = this.queryCondition.OrderWay;
            exportCondition.PriceHigh = this.queryCondition.PriceHigh;
            exportCondition.PriceLow = this.queryCondition.PriceLow;
            exportCondition.StartTime = this.queryCondition.StartTime;
            // Disabling the export button is what sends the coming replies to ExportResponsed
            // instead of the grid.
            this.btnExport.Enabled = false;
            this.btnQuery.Enabled = false;
            this.Query(exportCondition);

        }

        #region 控件排序
        /// <summary>
        /// 处理dataGridView的column排序
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">排序比较参数</param>
        private void dgvDealInfo_SortCompare(object sender,DataGridViewSortCompareEventArgs e) {
            // Numeric columns (price, quantity, receipt count, fee, profit and loss, the two cost
            // columns and deposit) compare by value after commas are removed. For example,
            // "1,200.50" against "980" gives 1200.5 − 980 > 0, so the result is 1.
            if(e.Column.Index == 5 || e.Column.Index == 8 || e.Column.Index == 9 || e.Column.Index == 12 || e.Column.Index == 13 || e.Column.Index == 14 || e.Column.Index == 6 || e.Column.Index == 7) {
                // A null or non-numeric cell throws inside the try; Handled then stays false and
                // the grid falls back to its default text comparison.
                try {
                    e.SortResult = Convert.ToDouble(e.CellValue1.ToString().Replace(",","")) - Convert.ToDouble(e.CellValue2.ToString().Replace(",","").Replace("%","")) > 0 ? 1 : Convert.ToDouble(e.CellValue1.ToString().Replace(",","").Replace("%","")) - Convert.ToDouble(e.CellValue2.ToString().Replace(",","").Replace("%","")) < 0 ? -1 : 0;
                    e.Handled = true;
                }
                catch {
                }
            }
        }
        #endregion
    }
}
