/*
 * Backs a two-tab enquiry for deals of members bound to brokers. One tab lists deals row by row
 * and the other shows totals grouped by a chosen sum type. Query and QuerySum build a request
 * object from the filter controls, store it as the current query, send it through the sender given
 * to OnActive and register the send id with AddSequence. Replies come through handlers that
 * OnActive subscribes and OnInactive removes; each acts only on ids that RemoveSequence accepts,
 * and it posts grid work to the UI thread. Pagers and export buttons resend the stored query, and
 * a disabled export button tells a reply handler to write rows to Excel instead of the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Enquiry.Market;
using JALRITIA.DORVITEC.Manage.Runtime;
using MessageBox = JALRITIA.DORVITEC.Controls.MessageBox;
using Message = JALRITIA.Net.Message;
using DateTimePicker = JALRITIA.DORVITEC.Controls.DateTimePicker;
using DataRow = System.Data.DataRow;

namespace JALRITIA.DORVITEC.Manage.Enquiry.Market
{
    /// <summary>
    /// 经纪人归属会员成交查询
    /// </summary>
    public partial class BrokerMemberDealControl : DORVITECControl
    {
        /// <summary>
        /// Clears and refills the member id box's custom autocomplete list from DataInit.MemberIds,
        /// with matches offered as a drop-down suggestion list while the user types.
        /// </summary>
        public BrokerMemberDealControl()
        {
            InitializeComponent();
            this.txtBindMemberId.AutoCompleteCustomSource.Clear();
            this.txtBindMemberId.AutoCompleteCustomSource.AddRange(DataInit.MemberIds);
            this.txtBindMemberId.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.txtBindMemberId.AutoCompleteSource = AutoCompleteSource.CustomSource;
        }

        /// <summary>
        /// Event table handed in by OnActive; the three reply handlers are attached to it and
        /// detached from it by message code.
        /// </summary>
        Datas data;

        /// <summary>
        /// Channel for outgoing requests, set in OnActive. Event handlers here take a parameter
        /// that is also named sender, so inside them the field has to be written as this.sender.
        /// </summary>
        Sender sender;
        /// <summary>
        /// Sum type value from the last QuerySum; GetSumResultGrid reads it to label and fill the
        /// first column, so it must be set before the matching reply is turned into rows.
        /// </summary>
        string currentSumType;
        /// <summary>
        /// Filters of the last detail query. Paging and export resend these instead of rereading
        /// the form, and when this is still null they fall back to calling Query.
        /// </summary>
        DealQueryDetail curQueryInfo;
        /// <summary>
        /// Plays the same role as curQueryInfo, for the summary tab.
        /// </summary>
        DealQuerySum curQuerySumInfo;
        /// <summary>
        /// Row count captured when a detail export starts; QueryDetailResponse passes it to the
        /// Excel writer and stops asking for chunks once this many rows have arrived.
        /// </summary>
        int ExportTotalSize;
        /// <summary>
        /// Takes the event table and sender for this activation and subscribes the three reply
        /// handlers. The broker list is requested only while the detail broker box is empty, so a
        /// list that is already filled is kept on later activations. Each += here adds one more
        /// delegate, so every activation must be paired with OnInactive, or each reply would be
        /// handled more than once.
        /// </summary>
        protected override void OnActive(object sender, object messageSender, object datas)
        {
            data = datas as Datas;
            this.sender = messageSender as Sender;
            data["782"] += new EventHandler(this.QueryDetailResponse);
            data["783"] += new EventHandler(this.QuerySumResponse);
            data["790"] += new EventHandler(this.QueryBrokersResponse);

            if (this.clbBrokers.Items.Count == 0)
            { 
                this.BrokerIdNamesRequest();
            }
            base.OnActive(sender, messageSender, datas);
        }

        /// <summary>
        /// Detaches the handlers added in OnActive. Removing a new delegate for the same instance
        /// method removes the matching earlier one, so the pair leaves the table as it was.
        /// </summary>
        protected override void OnInactive(object sender)
        {
            data["782"] -= new EventHandler(this.QueryDetailResponse);
            data["783"] -= new EventHandler(QuerySumResponse);
            data["790"] -= new EventHandler(QueryBrokersResponse);
            base.OnInactive(sender);
        }
        #region 方法
        private void Reset()
        {
            this.cbbSumType.SelectedItem = null;
            dtpDealTimeBeginSum.Value = null;
            dtpDealTimeEndSum.Value = null;
        }

        /// <summary>
        /// Builds a DealQueryDetail from the detail tab's filters, saves it as curQueryInfo and
        /// sends it for rows start to start+limit. No field is required; an empty picker just
        /// leaves its time bound unset.
        /// </summary>
        private void Query(int start, int limit)
        {
            DealQueryDetail info = new DealQueryDetail();

            info.BindMemberId = this.txtBindMemberId.Text;

            if (this.dtpStart.Value != null)
            {
                // The start bound is the chosen day at midnight, with any time part dropped.
                info.DealTimeBegin = this.dtpStart.Value.Value.Date;
            }
            
            if (this.dtpEnd.Value != null)
            {
                // The end bound is stretched to the last second of the chosen day, so a day D
                // becomes D at 23:59:59 and deals made on D are included.
                info.DealTimeEnd = this.dtpEnd.Value.Value.Date.AddDays(1).AddSeconds(-1);
            }
            
            // The include-subordinates flag is sent as text: "2" when the box is ticked, "1"
            // otherwise.
            if (chkIsChild.Checked == true)
            {
                info.IsIncludeSub = "2";
            }
            else
            {
                info.IsIncludeSub = "1";
            }

            // Joins the values of the ticked brokers into a comma list. For example, brokers 101
            // and 205 ticked give "101,205". With none ticked, BrokerId stays at its default.
            for (int i = 0; i < clbBrokers.CheckBoxItems.Count; i++)
            {
                if (clbBrokers.CheckBoxItems[i].Checked)
                {
                    if (string.IsNullOrEmpty(info.BrokerId))
                    {
                        info.BrokerId += clbBrokers.CheckBoxItems[i].Value.ToString();
                    }
                    else
                    {
                        info.BrokerId += "," + clbBrokers.CheckBoxItems[i].Value.ToString();
                    }
                }
            }

            // IsSingle follows the 逐笔 radio button. The designer starts with 逐日 checked, so the
            // default is false.
            info.IsSingle = rbOne.Checked;

            // Saved before sending, so pager and export requests reuse exactly these filters; it
            // is replaced even if the send below fails.
            curQueryInfo = info;

            //生成查询消息
            Message message = DealQueryRequest.QueryDetail(info, start, limit);

            //发送消息
            long sendId = this.sender.Send(message);

            // A send id of 0 means the send failed. Any other id is registered so that the reply
            // handler will accept the answer.
            if (sendId != 0)
            {
                this.AddSequence(sendId, null);
            }
            else
            {
                
                MessageBox.Show(this, "发送消息失败!", "提示", new string[] { "确定" });
            }
        }
        #endregion

        #region 事件处理

        /// <summary>
        /// 明细查询按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // A new search always starts at offset 0, using the pager's current page size.
            Query(0, tpcDeal.Limit);
        }

        /// <summary>
        /// 汇总查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSumQuery_Click(object sender, EventArgs e)
        {
            // A summary needs a grouping; without one the request is not sent.
            if (this.cbbSumType.SelectedItem == null)
            {
                MessageBox.Show(this, "请选择汇总方式", "提示", new string[] { "确定" });
                return;
            }

            QuerySum(0, tpcDealC.Limit);
        }

        #endregion

        #region 服务器响应

        /// <summary>
        /// 明细响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QueryDetailResponse(object sender, EventArgs e)
        {
            // Handles detail replies for both browsing and export. Data2 carries the request id
            // and Data3 the result code, with 0 meaning success. Which path runs is decided on the
            // UI thread by btnExport.Enabled: when the button is disabled, an export is in
            // progress.
            DataEventArgs<object, long, int> args = e as DataEventArgs<object, long, int>;
            if (RemoveSequence(args.Data2))
            {
                if (args.Data3 == 0)
                {
                    // Data1 should be a PageResult; anything else is handled like a reply with no
                    // rows.
                    PageResult<DealQueryDetailResult> pageResult = args.Data1 as PageResult<DealQueryDetailResult>;

                    // A successful reply with no result list clears the grid and ends export mode.
                    if (pageResult != null && pageResult.Results != null)
                    {
                        // The work is posted with BeginInvoke so that grid and button changes run
                        // on the control's own thread.
                        this.dgvBrokerDeal.BeginInvoke(new Action<PageResult<DealQueryDetailResult>>((results) =>
                        {
                            if (!this.btnExport.Enabled)//导出模式
                            {
                                DataGridViewRow[] row = GetDetailResultGrid(results.Results);
                                if (row != null && row.Length > 0)
                                {
                                    // Builds a table with one column per grid column, named by the
                                    // grid's column names, and copies each cell as a string; null
                                    // cells are left blank.
                                    DataTable tabSource = new DataTable();
                                    for (int i = 0; i < dgvBrokerDeal.ColumnCount; i++)
                                    {
                                        tabSource.Columns.Add(dgvBrokerDeal.Columns[i].Name);
                                    }
                                    for (int i = 0; i < row.Length; i++)
                                    {
                                        if (row[i] != null)
                                        {
                                            DataRow dr = tabSource.NewRow();
                                            // The cell count is taken from the first row; this
                                            // matches every row because all of them are created
                                            // from the same grid templates.
                                            for (int j = 0; j < row[0].Cells.Count; j++)
                                            {
                                                if (row[i].Cells[j].Value != null)
                                                    dr[j] = row[i].Cells[j].Value.ToString();
                                            }
                                            tabSource.Rows.Add(dr);
                                        }
                                    }

                                    //导出
                                    bool isSuccess = JALRITIA.DORVITEC.Controls.ExportExcel1.FillExcelDatas(tabSource, results.Start, ExportTotalSize);
                                    // FillExcelDatas gets the chunk's starting offset and the
                                    // expected total for the file that btnExport_Click created.
                                    if (!isSuccess)
                                    {
                                        btnExport.Enabled = true;
                                        MessageBox.Show(this, "导出失败", "错误", new string[] { "确定" });
                                    }
                                    else
                                    {
                                        //判断是否在下载
                                        if ((results.Results.Count + results.Start) >= ExportTotalSize)
                                        {
                                            // Export is finished once this chunk reaches the
                                            // total. For example, Start 2000 plus 500 rows against
                                            // a total of 2500 re-enables the button, which ends
                                            // export mode.
                                            btnExport.Enabled = true;
                                        }
                                        else
                                        {
                                            // Otherwise the next chunk is requested from Start +
                                            // Count with the maximum query size, using the saved
                                            // filters when present. Its reply comes back through
                                            // this same handler, so the loop repeats until the
                                            // total is reached or a step fails.
                                            if (this.curQueryInfo != null)
                                            {
                                                //生成查询消息
                                                Message message = DealQueryRequest.QueryDetail(this.curQueryInfo, results.Start + results.Results.Count, RuntimeValues.QueryMaxNumble);
                                                //发送消息
                                                this.AddSequence(this.sender.Send(message), null);
                                            }
                                            else
                                            {
                                                //继续下载
                                                Query(results.Start + results.Results.Count, RuntimeValues.QueryMaxNumble);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A chunk that yields no rows stops the export and re-enables
                                    // the button; only the chunks already written stay in the
                                    // file.
                                    btnExport.Enabled = true;
                                    MessageBox.Show(this, "编辑导出数据失败，未成功导出全部数据！", "错误", new string[] { "确定" });
                                }
                            }
                            else
                            {
                                // Browse mode: replaces the grid contents and syncs the pager with
                                // the total, offset and page size returned by the server.
                                this.dgvBrokerDeal.Rows.Clear();
                                this.tpcDeal.TotalSize = results.TotalSize;
                                tpcDeal.Start = results.Start;
                                tpcDeal.Limit = results.Limit; 
                                if (results.Results.Count > 0)
                                {
                                    this.dgvBrokerDeal.Rows.AddRange(GetDetailResultGrid(results.Results));
                                    this.dgvBrokerDeal.ClearSelection();
                                }

                            }
                        }), pageResult);
                    }
                    else
                    {
                        this.BeginInvoke(new EventHandler((st, et) =>
                        {
                            this.btnExport.Enabled = true;

                            this.dgvBrokerDeal.Rows.Clear();
                        }));
                    }
                }
                else
                {
                    // On a non-zero result code the message depends on the mode. Export mode
                    // re-enables the button; browse mode clears the grid first.
                    this.BeginInvoke(new EventHandler((st, et) =>
                    {
                        if (!this.btnExport.Enabled)
                        {
                            JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "获取导出数据失败:" + Resources.GetResultCode(args.Data3), "错误", new string[] { "确定" });
                            btnExport.Enabled = true;
                        }
                        else
                        {
                            this.dgvBrokerDeal.Rows.Clear();

                            JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "查询失败:" + Resources.GetResultCode(args.Data3), "错误", new string[] { "确定" });
                        }
                    }));
                }
            }
        }

        /// <summary>
        /// 汇总响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QuerySumResponse(object sender, EventArgs e)
        {
            // Summary counterpart of QueryDetailResponse, using btnExportC.Enabled as the export
            // flag. A summary export arrives as a single reply holding every row, so the file is
            // written in one call, not chunk by chunk.
            DataEventArgs<object, long, int> args = e as DataEventArgs<object, long, int>;
            if (RemoveSequence(args.Data2))
            {
                if (args.Data3 == 0)
                {
                    PageResult<DealQuerySumResult> pageResult = args.Data1 as PageResult<DealQuerySumResult>;

                    if (pageResult != null && pageResult.Results != null)
                    {
                        this.dgvDealTotal.BeginInvoke(new Action<PageResult<DealQuerySumResult>>((results) =>
                        {
                            if (!this.btnExportC.Enabled)//导出模式
                            {
                                // Export mode ends as soon as the reply is processed, whatever the
                                // outcome below.
                                btnExportC.Enabled = true;

                                DataGridViewRow[] row = GetSumResultGrid(results.Results);
                                if (row != null && row.Length > 0)
                                {
                                    // ExportExcel.Export takes an array of tables, here with a
                                    // single element. Header texts go into listTitle, while the
                                    // table's columns use the grid's column names.
                                    int len = 1;
                                    DataTable[] tabSource = new DataTable[len];
                                    List<string> listTitle = new List<string>();
                                    for (int i = 0; i < dgvDealTotal.ColumnCount; i++)
                                    {
                                        listTitle.Add(dgvDealTotal.Columns[i].HeaderText);
                                        for (int j = 0; j < tabSource.Length; j++)
                                        {
                                            // The table is created on the first column pass,
                                            // before any column is added to it.
                                            if (i == 0)
                                            {
                                                tabSource[j] = new DataTable();
                                            }
                                            tabSource[j].Columns.Add(dgvDealTotal.Columns[i].Name);
                                        }
                                    }
                                    for (int i = 0; i < row.Length; i++)
                                    {
                                        if (row[i] != null)
                                        {
                                            DataRow dr = tabSource[0].NewRow();
                                            for (int j = 0; j < row[0].Cells.Count; j++)
                                            {
                                                if (row[i].Cells[j].Value != null)
                                                    dr[j] = row[i].Cells[j].Value.ToString();
                                            }
                                            tabSource[0].Rows.Add(dr);
                                        }
                                    }

                                    //导出
                                    if (!JALRITIA.DORVITEC.Controls.ExportExcel.Export("经纪人归属会员成交汇总信息", listTitle, tabSource))
                                    {
                                        // Export returns false on failure, and only then is a
                                        // message shown.
                                        MessageBox.Show(this, "导出失败", "错误", new string[] { "确定" });
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(this, "编辑导出数据失败!", "错误", new string[] { "确定" });
                                }
                            }
                            else
                            {
                                // Browse mode: the same grid replacement and pager sync as on the
                                // detail tab.
                                this.dgvDealTotal.Rows.Clear();
                                this.tpcDealC.TotalSize = results.TotalSize;
                                tpcDealC.Start = results.Start;
                                tpcDealC.Limit = results.Limit;
                                if (results.Results.Count > 0)
                                {
                                    this.dgvDealTotal.Rows.AddRange(GetSumResultGrid(results.Results));
                                    this.dgvDealTotal.ClearSelection();
                                }
                            }
                        }), pageResult);
                    }
                    else
                    {
                        // A successful reply with no result list clears the summary grid and ends
                        // export mode.
                        this.BeginInvoke(new EventHandler((st, et) =>
                        {
                            btnExportC.Enabled = true;
                            this.dgvDealTotal.Rows.Clear();
                        }));
                    }
                }
                else
                {
                    this.BeginInvoke(new EventHandler((st, et) =>
                    {
                        if (!this.btnExportC.Enabled)
                        {
                            JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "获取导出数据失败:" + Resources.GetResultCode(args.Data3), "错误", new string[] { "确定" });
                            btnExportC.Enabled = true;
                        }
                        else
                        {
                            this.dgvDealTotal.Rows.Clear();
                            JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "查询失败:" + Resources.GetResultCode(args.Data3), "错误", new string[] { "确定" });
                        }
                    }));
                }
            }
        }

        /// <summary>
        /// 请求经纪人名称和ID
        /// </summary>
        private void BrokerIdNamesRequest()
        {
            // Sends the broker list request. If the send id is 0 the request is simply not
            // registered; because OnActive calls this only while the box is empty, the next
            // activation tries again.
            Message message = BrokerIdNameRequest.Query();
            long sendId = sender.Send(message);
            if (sendId != 0)
            {
                this.AddSequence(sendId, null);
            }
        }

        /// <summary>
        /// 请求成交
        /// </summary>
        /// <param name="start"></param>
        /// <param name="limit"></param>
        private void QuerySum(int start, int limit)
        {
            // Builds a DealQuerySum from the summary tab, stores it as curQuerySumInfo and sends
            // it for rows start to start+limit.
            DealQuerySum info = new DealQuerySum();
            
            if (cbbSumType.SelectedItem != null)
            {
                // The selected item's DataValue becomes both the request's SumType and
                // currentSumType, which later drives how GetSumResultGrid labels the first column.
                currentSumType = (cbbSumType.SelectedItem as ComboBoxData).DataValue;
                info.SumType = currentSumType;
            }

            if (this.dtpDealTimeBeginSum.Value != null)
            {
                info.DealTimeBegin = this.dtpDealTimeBeginSum.Value.Value.Date;
            }
            
            if (this.dtpDealTimeEndSum.Value != null)
            {
                // Unlike the detail query, the end date is sent at midnight, with no end-of-day
                // extension.
                info.DealTimeEnd = this.dtpDealTimeEndSum.Value.Value.Date;
            }

            // Broker ids are joined into a comma list exactly as in Query, but from the summary
            // tab's own broker box.
            for (int i = 0; i < clbBrokersC.CheckBoxItems.Count; i++)
            {
                if (clbBrokersC.CheckBoxItems[i].Checked)
                {
                    if (string.IsNullOrEmpty(info.BrokerId))
                    {
                        info.BrokerId += clbBrokersC.CheckBoxItems[i].Value.ToString();
                    }
                    else
                    {
                        info.BrokerId += "," + clbBrokersC.CheckBoxItems[i].Value.ToString();
                    }
                }
            }

            curQuerySumInfo = info;
            //生成查询消息
            Message message = DealQueryRequest.QuerySum(info, start, limit);
            long sendId = this.sender.Send(message);

            if (sendId != 0)
            {
                this.AddSequence(sendId, null);
            }
            else
            {
                MessageBox.Show(this, "发送消息失败!", "提示", new string[] { "确定" });
            }
        }

        /// <summary>
        /// Fills both broker boxes from one reply; it acts only when RemoveSequence accepts the id
        /// and Data1 is a broker list.
        /// </summary>
        private void QueryBrokersResponse(object sender, EventArgs e)
        {
            DataEventArgs<object, long, int> args = e as DataEventArgs<object, long, int>;
            if (RemoveSequence(args.Data2))
            {

                if (args.Data3 == 0)
                {
                    List<BrokerIdName> brokerNames = args.Data1 as List<BrokerIdName>;

                    if (brokerNames != null)
                    {
                        this.BeginInvoke(new Action<List<BrokerIdName>>((results) =>
                        {
                            List<ComboBoxData> lst = new List<ComboBoxData>();
                            for (int i = 0; i < results.Count; i++)
                            {
                                // Each entry is shown as Name[Id] and carries the broker id as its
                                // value, which Query and QuerySum read back when they join the
                                // ticked brokers.
                                lst.Add(new ComboBoxData() { DataName = results[i].BrokerName + "[" + results[i].BrokerId + "]", DataValue = results[i].BrokerId });
                            }
                            // Items and text are cleared first, so ticks from an earlier list do
                            // not carry over.
                            this.clbBrokers.Items.Clear();
                            this.clbBrokers.Text = string.Empty;
                            this.clbBrokers.Items.AddRange(lst.ToArray());
                            this.clbBrokers.DisplayMember = "DataName";
                            this.clbBrokers.ValueMember = "DataValue";

                            // The summary box gets its own array built from the same list, so both
                            // boxes offer the same brokers.
                            this.clbBrokersC.Items.Clear();
                            this.clbBrokersC.Text = string.Empty;
                            this.clbBrokersC.Items.AddRange(lst.ToArray());
                            this.clbBrokersC.DisplayMember = "DataName";
                            this.clbBrokersC.ValueMember = "DataValue";
                        }), brokerNames);
                        return;
                    }
                }
                else
                {
                    // On an error code only the detail broker box is emptied, which makes OnActive
                    // request the list again on the next activation.
                    this.BeginInvoke(new EventHandler((st, et) =>
                    {
                        this.clbBrokers.Items.Clear();
                    }));
                }
            }
        }

        #endregion

        #region 生成消息

        /// <summary>
        /// Turns each detail result into a row created from dgvBrokerDeal's cell templates. Cell
        /// indices 0 to 18 follow the grid's column order, so changing the column order also needs
        /// matching changes here and in dgvBrokerDeal_SortCompare. Export builds its rows through
        /// this same method.
        /// </summary>
        private DataGridViewRow[] GetDetailResultGrid(List<DealQueryDetailResult> results)
        {
            DataGridViewRow[] grids = new DataGridViewRow[results.Count];
            int count = 0;
            foreach (DealQueryDetailResult info in results)
            {
                DataGridViewRow dataRow = new DataGridViewRow();
                dataRow.CreateCells(this.dgvBrokerDeal);
                dataRow.Cells[0].Value = info.MemberId;
                dataRow.Cells[1].Value = info.ShortName;
                dataRow.Cells[2].Value = info.ContractId;
                if (info.BuyDirection)
                {
                    dataRow.Cells[3].Value = "买入";
                }
                else
                {
                    dataRow.Cells[3].Value = "卖出";
                }
                // OffsetFlags is indexed by the raw offset flag, and the same flag prefixes the
                // trading-type key below, written as flag-type.
                dataRow.Cells[4].Value = EnquireCommons.OffsetFlags[info.OffsetFlag];
                // The trading-type cell stays empty when the deal carries no type.
                if (!string.IsNullOrEmpty(info.DealType))
                {
                    dataRow.Cells[5].Value = DataUtil.GetComboBoxName(EnquireCommons.TradingTypesAll, info.OffsetFlag + "-" + info.DealType);
                }
                // Price, profit and fee fields go through MoneyTransfer.StorageToAccountDisplay;
                // the sort handler later reads these cells back as text with the commas stripped.
                dataRow.Cells[6].Value = MoneyTransfer.StorageToAccountDisplay(info.DealPrice);
                dataRow.Cells[7].Value = info.DealQtt;
                dataRow.Cells[8].Value = info.Receipt;
                dataRow.Cells[9].Value = MoneyTransfer.StorageToAccountDisplay(info.Balance);
                dataRow.Cells[10].Value = MoneyTransfer.StorageToAccountDisplay(info.OpenPrice);
                dataRow.Cells[11].Value = MoneyTransfer.StorageToAccountDisplay(info.PositionPrice);
                dataRow.Cells[12].Value = MoneyTransfer.StorageToAccountDisplay(info.OrderPrice);
                dataRow.Cells[13].Value = MoneyTransfer.StorageToAccountDisplay(info.poundage);
                dataRow.Cells[14].Value = MoneyTransfer.StorageToAccountDisplay(info.clearingPoundage);
                dataRow.Cells[15].Value = info.DealId;
                // Times are written as yyyy-MM-dd HH:mm:ss text.
                dataRow.Cells[16].Value = info.DealTime.ToString("yyyy-MM-dd HH:mm:ss");
                dataRow.Cells[17].Value = info.OrderId;
                dataRow.Cells[18].Value = info.OrderTime.ToString("yyyy-MM-dd HH:mm:ss");
                grids[count++] = dataRow;
            }

            return grids;
        }

        /// <summary>
        /// Builds summary rows from dgvDealTotal's templates. The last element of the result list
        /// is always labelled 合计 as the totals row, so the list from the server has to end with it.
        /// The first cell of every other row depends on currentSumType.
        /// </summary>
        private DataGridViewRow[] GetSumResultGrid(List<DealQuerySumResult> results)
        {
            DataGridViewRow[] grids = new DataGridViewRow[results.Count];
            int count = 0;
            foreach (DealQuerySumResult info in results)
            {
                DataGridViewRow dataRow = new DataGridViewRow();
                dataRow.CreateCells(this.dgvDealTotal);
                // count is the zero-based position, so with 5 results the row at count 4 becomes
                // the totals row.
                if (count == results.Count - 1)
                {
                    dataRow.Cells[0].Value = "合计";
                }
                else
                {
                    // If no sum type is recorded, the first cell stays empty. Otherwise the first
                    // column's header is rewritten on each non-total row to match the grouping.
                    if (!string.IsNullOrEmpty(currentSumType))
                    {
                        //“1”为按商品统计，“2”为按合约统计，“3”为按会员统计，“4”为按会员和商品统计，5”为按会员和合约统计
                        if (currentSumType.Equals("1"))
                        {
                            this.dgvDealTotal.Columns[0].HeaderText = "商品";
                            dataRow.Cells[0].Value = info.GoodsName + "(" + info.GoodsId + ")"; 
                        }
                        else if (currentSumType.Equals("2"))
                        {
                            this.dgvDealTotal.Columns[0].HeaderText = "合约";
                            dataRow.Cells[0].Value = info.ContractName + "(" + info.ContractId + ")";
                        }
                        else if (currentSumType.Equals("3"))
                        {
                            this.dgvDealTotal.Columns[0].HeaderText = "会员编码";
                            dataRow.Cells[0].Value = info.MemberId;
                        }
                        else if (currentSumType.Equals("4"))
                        {
                            this.dgvDealTotal.Columns[0].HeaderText = "会员编码/商品";
                            dataRow.Cells[0].Value = info.MemberId + "/" + info.GoodsName + "(" + info.GoodsId + ")";
                        }
                        else if (currentSumType.Equals("5"))
                        {
                            this.dgvDealTotal.Columns[0].HeaderText = "会员编码/合约";
                            dataRow.Cells[0].Value = info.MemberId + "/" + info.ContractName + "(" + info.ContractId + ")";
                        }
                    }
                }
                // Cells 1 to 12 follow the grid's column order: quantity, amount and fee for
                // buy-open, sell-open, buy-close and sell-close in turn. Quantities are written as
                // received; amounts and fees go through the money display conversion.
                dataRow.Cells[1].Value = info.BuyOpenColumn;
                dataRow.Cells[2].Value = MoneyTransfer.StorageToAccountDisplay(info.BuyOpenAmount);
                dataRow.Cells[3].Value = MoneyTransfer.StorageToAccountDisplay(info.ByOpenFee);
                dataRow.Cells[4].Value = info.SellOpenColumn;
                dataRow.Cells[5].Value = MoneyTransfer.StorageToAccountDisplay(info.SellOpenAmount);
                dataRow.Cells[6].Value = MoneyTransfer.StorageToAccountDisplay(info.SellOpenFee);

                dataRow.Cells[7].Value = info.BuyCloseColumn;
                dataRow.Cells[8].Value = MoneyTransfer.StorageToAccountDisplay(info.BuyCloseAmount);
                dataRow.Cells[9].Value = MoneyTransfer.StorageToAccountDisplay(info.ByCloseFee);
                dataRow.Cells[10].Value = info.SellCloseColumn;
                dataRow.Cells[11].Value = MoneyTransfer.StorageToAccountDisplay(info.SellCloseAmount);
                dataRow.Cells[12].Value = MoneyTransfer.StorageToAccountDisplay(info.SellCloseFee);
                grids[count++] = dataRow;
            }

            return grids;
        }

        #endregion

        /// <summary>
        /// Binds the sum type choices and attaches the pager events here rather than in OnActive,
        /// so the pager handlers are not added again on each activation.
        /// </summary>
        private void DealQueryControl_Load(object sender, EventArgs e)
        {
            DataUtil.BindData(EnquireCommons.DealSumTypes, cbbSumType);
            tpcDeal.Paged += new EventHandler<DataEventArgs<int, int, TurnPageType>>(tpcDeal_Paged);
            tpcDealC.Paged += new EventHandler<DataEventArgs<int, int, TurnPageType>>(tpcDealC_Paged);
        }
        /// <summary>
        /// 明细查询翻页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        void tpcDeal_Paged(object sender, DataEventArgs<int, int, TurnPageType> args)
        {
            // The pager gives the new offset in Data1 and the page size in Data2. The saved
            // filters are resent, so a page turn keeps the last search even if the form has been
            // edited since then.
            int start = args.Data1;
            int limit = args.Data2;
            if (this.curQueryInfo != null)
            {
                //生成查询消息
                Message message = DealQueryRequest.QueryDetail(this.curQueryInfo, start, limit);

                //发送消息
                this.AddSequence(this.sender.Send(message), null);
            }
            else
            {
                Query(start, limit);
            }

        }
        /// <summary>
        /// 汇总查询翻页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        void tpcDealC_Paged(object sender, DataEventArgs<int, int, TurnPageType> args)
        {
            // The summary pager follows the same rule, using curQuerySumInfo.
            int start = args.Data1;
            int limit = args.Data2;
            if (this.curQuerySumInfo != null)
            {
                //生成查询消息
                Message message = DealQueryRequest.QuerySum(this.curQuerySumInfo, start, limit);
                //发送消息
                this.AddSequence(this.sender.Send(message), null);
            }
            else
            {
                QuerySum(start, limit);
            }
        }

        /// <summary>
        /// Shared by both detail date pickers, which it tells apart by control name. When both hold
        /// dates and the end falls before the start, the picker that was not edited takes the
        /// edited one's value: moving the start past the end pulls the end forward, and moving the
        /// end before the start pulls the start back. An empty picker is left alone.
        /// </summary>
        private void dtpStart_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker sen = sender as DateTimePicker;
            if (sen.Name == "dtpStart")
            {
                if ((dtpEnd.Value != null) && (dtpStart.Value != null))
                {
                    if (System.DateTime.Compare(this.dtpEnd.Value.Value, this.dtpStart.Value.Value) < 0)
                    {
                        dtpEnd.Value = sen.Value;
                    }
                }               
            }
            else if (sen.Name == "dtpEnd")
            {
                if ((dtpEnd.Value != null) && (dtpStart.Value != null))
                {
                    if (System.DateTime.Compare(this.dtpEnd.Value.Value, this.dtpStart.Value.Value)<0)
                    {
                        dtpStart.Value = sen.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Same rule for the summary pickers, with one extra case the detail pair lacks. When
        /// either picker is empty, the other is copied from the one just changed, so picking one
        /// date fills both and clearing one clears the other.
        /// </summary>
        private void dtpDealTimeBeginSum_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker sen = sender as DateTimePicker;
            if (sen.Name == "dtpDealTimeBeginSum")
            {
                if ((dtpDealTimeEndSum.Value != null) && (dtpDealTimeBeginSum.Value != null))
                {
                    if (System.DateTime.Compare(this.dtpDealTimeEndSum.Value.Value, this.dtpDealTimeBeginSum.Value.Value) < 0)
                    {
                        dtpDealTimeEndSum.Value = sen.Value;
                    }
                }
                else
                {
                    dtpDealTimeEndSum.Value = sen.Value;
                }
            }
            else if (sen.Name == "dtpDealTimeEndSum")
            {
                if ((dtpDealTimeEndSum.Value != null) && (dtpDealTimeBeginSum.Value != null))
                {
                    if (System.DateTime.Compare(this.dtpDealTimeEndSum.Value.Value, this.dtpDealTimeBeginSum.Value.Value) < 0)
                    {
                        dtpDealTimeBeginSum.Value = sen.Value;
                    }
                }
                else
                {
                    dtpDealTimeBeginSum.Value = sen.Value;
                }
            }
        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Nothing is exported until a query has reported a positive total on the pager.
            if (tpcDeal.TotalSize <= 0)
            {
                MessageBox.Show(this, "没有导出数据", "提示", new string[] { "确定" });
                return;
            }
            // The total is captured now, so later pager changes do not alter the size of this
            // export.
            ExportTotalSize = tpcDeal.TotalSize;

            List<string> list = new List<string>();
            for (int i = 0; i < dgvBrokerDeal.ColumnCount; i++)
            {
                list.Add(dgvBrokerDeal.Columns[i].HeaderText);
            }
            // The file is created first, with the grid's header texts and the expected row count.
            // A null result returns with no message, false shows an error, and only true goes on.
            bool? isCreate = JALRITIA.DORVITEC.Controls.ExportExcel1.CreateExcelFile("经纪人归属会员成交明细信息", list, ExportTotalSize);
            if (isCreate == null)
            {
                return;
            }
            else if (isCreate == false)
            {
                MessageBox.Show(this, "导出失败!", "错误", new string[] { "确定" });
                return;
            }

            // Disabling the button switches QueryDetailResponse into export mode. It is re-enabled
            // when the last chunk arrives, on any failure, or by reset.
            this.btnExport.Enabled = false;

            // The first chunk starts at 0 with the maximum query size; later chunks are requested
            // from the reply handler.
            if (this.curQueryInfo != null)
            {
                //生成查询消息
                Message message = DealQueryRequest.QueryDetail(this.curQueryInfo, 0, RuntimeValues.QueryMaxNumble);
                this.AddSequence(this.sender.Send(message), null);
            }
            else
            {
                Query(0, RuntimeValues.QueryMaxNumble);
            }
        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExportC_Click(object sender, EventArgs e)
        {
            // A summary export asks for every row at once by using the pager's total as the limit,
            // so a single reply holds the whole result.
            if (tpcDealC.TotalSize <= 0)
            {
                MessageBox.Show(this, "没有导出数据", "提示", new string[] { "确定" });
                return;
            }

            // The disabled button marks export mode for QuerySumResponse.
            this.btnExportC.Enabled = false;

            if (this.curQuerySumInfo != null)
            {
                //生成查询消息
                Message message = DealQueryRequest.QuerySum(this.curQuerySumInfo, 0, this.tpcDealC.TotalSize);
                //发送消息
                this.AddSequence(this.sender.Send(message), null);
            }
            else
            {
                QuerySum(0, this.tpcDealC.TotalSize);
            }
        }

        /// <summary>
        /// 重置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReset_Click(object sender, EventArgs e)
        {
            // Clears the detail filters and unticks every broker. Re-enabling the export button
            // also leaves export mode, so any chunk that arrives afterwards is shown in the grid
            // instead of being written to the file.
            this.txtBindMemberId.Text = "";
            this.chkIsChild.Checked = false;
            this.dtpStart.Value = null;
            this.dtpEnd.Value = null;
            this.btnExport.Enabled = true;

            for (int i = 0; i < clbBrokers.CheckBoxItems.Count; i++)
            {
                if (clbBrokers.CheckBoxItems[i].Checked)
                {
                    clbBrokers.CheckBoxItems[i].Checked = false;
                }
            }
        }

        private void btnResetC_Click(object sender, EventArgs e)
        {
            // Summary counterpart of the detail reset. It also clears the sum type, so a new
            // summary search needs one to be chosen again.
            this.dtpDealTimeBeginSum.Value = null;
            this.dtpDealTimeEndSum.Value = null;
            this.cbbSumType.SelectedItem = null;
            this.btnExportC.Enabled = true;

            for (int i = 0; i < clbBrokersC.CheckBoxItems.Count; i++)
            {
                if (clbBrokersC.CheckBoxItems[i].Checked)
                {
                    clbBrokersC.CheckBoxItems[i].Checked = false;
                }
            }
        }

        /// <summary>
        /// 自定义排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvBrokerDeal_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Numeric sort for detail columns 8 to 17 (仓单数量 through 委托单号); price and quantity in
            // columns 6 and 7 keep the default sorting. Both values are parsed as doubles after
            // removing the thousands commas, so "1,250.5" sorts as 1250.5, and the result is the
            // sign of the difference. If a value is missing or does not parse, the exception is
            // swallowed and Handled stays false, so the grid uses its default comparison for that
            // pair.
            if (e.Column.Index >= 8 && e.Column.Index <= 17)
            {
                try
                {
                    e.SortResult = Convert.ToDouble(e.CellValue1.ToString().Replace(",", "")) - Convert.ToDouble(e.CellValue2.ToString().Replace(",", "")) > 0 ? 1 : Convert.ToDouble(e.CellValue1.ToString().Replace(",", "")) - Convert.ToDouble(e.CellValue2.ToString().Replace(",", "")) < 0 ? -1 : 0;
                    e.Handled = true;
                }
                catch { }
            }
        }

        private void dgvDealTotal_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Every summary column except the first is compared numerically in the same way; the
            // first column holds labels and keeps the default comparison.
            if (e.Column.Index > 0)
            {
                try
                {
                    e.SortResult = Convert.ToDouble(e.CellValue1.ToString().Replace(",", "")) - Convert.ToDouble(e.CellValue2.ToString().Replace(",", "")) > 0 ? 1 : Convert.ToDouble(e.CellValue1.ToString().Replace(",", "")) - Convert.ToDouble(e.CellValue2.ToString().Replace(",", "")) < 0 ? -1 : 0;
                    e.Handled = true;
                }
                catch { }
            }
        }
    }
}
