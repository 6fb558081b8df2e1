/*
 * Loads receipt rows from DataSource into the upper grid. Selecting a row loads a cargo workbook
 * whose sheets are matched to receipts by receipt code. OK validates each unsent row and sends one
 * registration request per row through Sender. The sequence number of each request that goes out
 * is kept with its receipt code in sequence until the response handler, subscribed in OnShown,
 * removes it. sentRows lets repeated OK clicks skip rows already sent. The form refuses to close
 * while any request is still pending.
 */
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Runtime;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MessageBox = JALRITIA.DORVITEC.Controls.MessageBox;

namespace JALRITIA.DORVITEC.Manage.Clearing.Receipts
{
    public partial class WreceiptImport : JALRITIA.DORVITEC.Controls.Form
    {

        /// <summary>
        /// Used by ok_Click to send requests; a returned sequence of 0 is treated as a failed send.
        /// </summary>
        public Sender Sender { get; set; }

        /// <summary>
        /// Its "858" entry is subscribed in OnShown and unsubscribed in OnClosing, so it must be
        /// assigned before the form is shown.
        /// </summary>
        public Datas Datas { get; set; }

        /// <summary>
        /// Only its first table is read, in Load, by column names matching the grid headers; null
        /// leaves the grid empty.
        /// </summary>
        public DataSet DataSource { get; set; }

        /// <summary>
        /// Pending requests: key is the number returned by Sender.Send, value is the untrimmed
        /// receipt code from cell 0. The helper methods lock it on each access.
        /// </summary>
        Dictionary<long, Object> sequence;

        public WreceiptImport()
        {
            InitializeComponent();
            // Keeps SelectionChanged from prompting for a workbook while the designer and Load
            // populate the grid.
            firstInit = true;
            sequence = new Dictionary<long, Object>();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Subscribing here rather than in the constructor means responses are only handled
            // once the form is on screen.
            Datas["858"] += ImportWreceiptsResponsed;
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // An outstanding request would otherwise lose its handler, since the unsubscribe below
            // runs on close.
            if (sequence.Count != 0)
            {
                MessageBox.Show(this, "仓单批量注册还未完成,请等待!", "提示", System.Windows.Forms.MessageBoxIcon.Asterisk, "确定");
                e.Cancel = true;
                return;
            }
            // After unsubscribing, responses for this form are no longer received, and the dropped
            // references leave the form unusable.
            if (!e.Cancel)
            {
                Datas["858"] -= ImportWreceiptsResponsed;
                Datas = null;
                Sender = null;
                DataSource = null;
                goodDataSource = null;
            }
            base.OnClosing(e);
        }

        private void AddSequence(long seq, String remark)
        {

            lock (sequence)
            {
                // Indexer assignment, so a repeated sequence number overwrites its code instead of
                // throwing.
                sequence[seq] = remark;
            }
        }

        private bool RemoveSequence(long seq)
        {
            lock (sequence)
            {
                // Returns false when the entry was already removed.
                return sequence.Remove(seq);
            }
        }

        public bool ContainsSequence(long key)
        {
            lock (sequence)
            {
                return sequence.ContainsKey(key);
            }
        }

        public void ImportWreceiptsResponsed(object sender, EventArgs ee)
        {
            // Data2 is the sequence number and Data3 the result code, 0 meaning success; Data1
            // optionally carries a register result. Replies whose sequence is not pending here are
            // ignored.
            var e = ee as DataEventArgs<object, long, int>;
            if (ContainsSequence(e.Data2))
            {
                if (e.Data3 == 0)
                {
                    // Example: rows sent as 11, 12 and 13 leave one entry after replies 11 and 12.
                    // Reply 13 empties the dictionary, so the form reports completion and closes,
                    // and OnClosing no longer cancels.
                    RemoveSequence(e.Data2);
                    if (sequence.Count == 0)
                    {
                        this.BeginInvoke(new EventHandler((ss, ea) =>
                        {
                            MessageBox.Show(this, "仓单注册完成!", "提示", "确定");
                            this.Close();
                        }));
                    }
                }
                else
                {
                    // Error replies never close the form, even when they remove the last pending
                    // entry.
                    string errorMessage = "错误代码:" + Resources.GetResultCode(e.Data3);
                    // A non-null Data1 means the receipt itself registered and only some cargo
                    // lines failed. Each cargo line with a nonzero ErrorCode is listed. This
                    // branch also removes the sequence entry.
                    if (e.Data1 != null)
                    {
                        var registerResult = e.Data1 as Manage.Data.Clearing.Wreceipt.WreceiptRegisterResponse.RegisterResult;
                        if (registerResult != null)
                        {
                            var isOk = true;
                            foreach (var item in registerResult.result)
                            {
                                if (item.ErrorCode != 0)
                                {
                                    isOk = false;
                                    errorMessage += "\r\n货单ID:" + item.CargoId + "错误代码:" + Resources.GetResultCode(item.ErrorCode);
                                }
                            }
                            if (!isOk)
                            {
                                errorMessage = "仓单注册成功,增加货单失败!\r\n" + errorMessage;
                            }
                        }
                        RemoveSequence(e.Data2);
                    }
                    else
                    {
                        // The code is read before RemoveSequence drops the entry.
                        var code = sequence[e.Data2];
                        errorMessage = "仓单编码" + code + "注册失败!\r\n" + errorMessage;
                        RemoveSequence(e.Data2);
                        // The receipt was not registered, so OK may send its row again.
                        this.BeginInvoke(new EventHandler((ss, ea) => sentRows.RemoveWhere(r => code.Equals(r.Cells[0].Value.ToString()))));
                    }
                    // Shown on the UI thread via BeginInvoke, like every other UI step in this
                    // handler.
                    this.BeginInvoke(new EventHandler((ss, ea) => { MessageBox.Show(this, errorMessage, "错误", "确定"); }));
                }
            }

        }

        private void ok_Click(object sender, EventArgs e)
        {
            // Rows are checked in order, and the first invalid row stops the loop. Example: rows 1
            // and 2 valid, row 3 missing a field. Rows 1 and 2 are sent, row 3 is reported, row 4
            // is not checked. A later click skips 1 and 2 through sentRows.
            for (int i = 0; i < dgvWreceipt.RowCount; i++)
            {
                var row = dgvWreceipt.Rows[i];
                if (sentRows.Contains(row)) continue;
                // Required cells are the same six columns Load requires: indices 0, 1, 2, 3, 6 and
                // 7.
                if (row.Cells[0].Value == null || string.IsNullOrEmpty(row.Cells[0].Value.ToString().Trim())
                    || row.Cells[1].Value == null || string.IsNullOrEmpty(row.Cells[1].Value.ToString().Trim())
                    || row.Cells[2].Value == null || string.IsNullOrEmpty(row.Cells[2].Value.ToString().Trim())
                    || row.Cells[3].Value == null || string.IsNullOrEmpty(row.Cells[3].Value.ToString().Trim())
                    || row.Cells[6].Value == null || string.IsNullOrEmpty(row.Cells[6].Value.ToString().Trim())
                    || row.Cells[7].Value == null || string.IsNullOrEmpty(row.Cells[7].Value.ToString().Trim()))
                {
                    MessageBox.Show(this, "第" + (i + 1) + "行仓单必填项不能为空", "错误", "确定");
                    return;
                }
                long cellid, numregist;
                double factoryPremium;
                cellid = numregist = 0;
                factoryPremium = 0;
                // Cell 3 is sent as a long.
                if (!long.TryParse(row.Cells[3].Value.ToString().Trim(), out cellid))
                {
                    MessageBox.Show(this, "第" + (i + 1) + "行仓库编码含有非法字符!", "错误", "确定");
                    return;
                }
                if (!string.IsNullOrEmpty(row.Cells[6].Value.ToString()) && !long.TryParse(row.Cells[6].Value.ToString().Trim(), out numregist))
                {
                    MessageBox.Show(this, "第" + (i + 1) + "行注册数量含有非法字符!", "错误", "确定");
                    return;
                }
                // Cell 11 is optional; left empty, factoryPremium stays 0.
                if (row.Cells[11].Value != null && !string.IsNullOrEmpty(row.Cells[11].Value.ToString()) && !double.TryParse(row.Cells[11].Value.ToString().Trim(), out factoryPremium))
                {
                    MessageBox.Show(this, "第" + (i + 1) + "行升贴水含有非法字符!", "错误", "确定");
                    return;
                }
                DateTime? expdate = null;
                // Starts at server time, so an empty cell 12 sends the current server time as the
                // expiry, and expdate is never null when sent.
                DateTime dexpdate = RuntimeValues.ServerTime;
                if (row.Cells[12].Value != null && !string.IsNullOrEmpty(row.Cells[12].Value.ToString()) && !DateTime.TryParse(row.Cells[12].Value.ToString().Trim(), out dexpdate))
                {
                    MessageBox.Show(this, "第" + (i + 1) + "行仓单有效期含有非法字符!", "错误", "确定");
                    return;
                }
                expdate = dexpdate;
                double actualNum;
                List<Manage.Data.Clearing.Wreceipt.WreceiptRegisterRequest.GoodOperatorType> list = null;
                double totalActualNum;
                totalActualNum = 0;
                // Cell 7 must parse as a double; it is compared below with the cargo total.
                if (!double.TryParse(row.Cells[7].Value.ToString().Trim(), out actualNum))
                {
                    MessageBox.Show(this, "第" + (i + 1) + "行仓单编码:" + row.Cells[0].Value + "实际数量含有非法字符", "错误", "确定");
                    return;
                }
                // Tag caches the row's cargo table. If the row was never selected, the sheet named
                // by its trimmed receipt code is looked up. A missing sheet gives null, leaving
                // list null and the total 0.
                if (row.Tag == null && goodDataSource != null)
                {
                    row.Tag = goodDataSource.Tables[row.Cells[0].Value.ToString().Trim()];
                }
                if (row.Tag != null)
                {
                    var dtGoodImport = row.Tag as DataTable;
                    if (dtGoodImport != null)
                    {
                        list = new List<Manage.Data.Clearing.Wreceipt.WreceiptRegisterRequest.GoodOperatorType>();
                        foreach (DataRow dr in dtGoodImport.Rows)
                        {
                            double goodActualNum = 0;
                            // Column 4 is cast to string and must parse; one bad cargo line aborts
                            // the whole click, including rows after this one.
                            if (double.TryParse((string)dr[4], out goodActualNum))
                            {
                                totalActualNum += goodActualNum;
                                list.Add(new Manage.Data.Clearing.Wreceipt.WreceiptRegisterRequest.GoodOperatorType(dr[0].ToString(),
                                    dr[1] == null ? null : dr[1].ToString(),
                                    dr[2] == null ? null : dr[2].ToString(),
                                    dr[3] == null ? null : dr[3].ToString(),
                                    goodActualNum,
                                    dr[5] == null ? null : dr[5].ToString(), 0));
                            }
                            else
                            {
                                MessageBox.Show(this, "第" + (i + 1) + "行仓单编码:" + (string)dr[0] + "\r\n货单编码:" + (string)dr[1] + "实际数量含有非法字符!", "错误", "确定");
                                list.Clear();
                                return;
                            }
                        }
                    }
                }
                if (actualNum != totalActualNum)
                {
                    MessageBox.Show(this, "第" + (i + 1) + "行仓单编码:" + row.Cells[0].Value + "\r\n实际数量与其货单的实际数量之和不一致!", "错误", "确定");
                    return;
                }
                // Untrimmed, so it matches the comparison that removes failed rows from sentRows.
                var code = row.Cells[0].Value.ToString();
                // The premium is converted with MoneyTransfer.DisplayToStorage before sending; the
                // other optional cells go as null when empty.
                var msg = Manage.Data.Clearing.Wreceipt.WreceiptRegisterRequest.WreceiptRegister(row.Cells[1].Value.ToString().Trim(),
                    code,
                    row.Cells[2].Value.ToString().Trim(),
                    cellid,
                    row.Cells[4].Value == null ? null : row.Cells[4].Value.ToString().Trim(),
                    row.Cells[5].Value == null ? null : row.Cells[5].Value.ToString().Trim(),
                    numregist,
                    actualNum,
                    row.Cells[8].Value == null ? null : row.Cells[8].Value.ToString().Trim(),
                    row.Cells[9].Value == null ? null : row.Cells[9].Value.ToString().Trim(),
                    row.Cells[10].Value == null ? null : row.Cells[10].Value.ToString().Trim(),
                    Data.MoneyTransfer.DisplayToStorage(factoryPremium),
                    expdate,
                    row.Cells[13].Value == null ? null : row.Cells[13].Value.ToString().Trim(),
                    list);
                var seq = Sender.Send(msg);
                // Only a nonzero sequence marks the row as sent. On 0 the row stays eligible, and
                // the code reaches the message lambda as its ss argument.
                if (seq != 0)
                {
                    AddSequence(seq, code);
                    sentRows.Add(row);
                }
                else
                {
                    this.BeginInvoke(new EventHandler((ss, ea) => { MessageBox.Show(this, ss + "发送消息失败!", "提示", "确定"); }), code);
                }
            }
        }

        private void WreceiptImport_Load(object sender, EventArgs e)
        {
            // Blank rows are skipped. A missing required field or any exception shows a message
            // and closes the form before any row is added.
            if (DataSource != null)
            {
                // Selection changes raised while rows are added are ignored until firstInit is
                // cleared at the end.
                firstInit = true;
                List<DataGridViewRow> listdgvr = new List<DataGridViewRow>();
                foreach (DataRow r in DataSource.Tables[0].Rows)
                {
                    var dgvr = new DataGridViewRow();
                    dgvr.CreateCells(dgvWreceipt);
                    try
                    {
                        bool isNotNull = true;
                        // isNotNull stays true only when every field of the row is empty.
                        for (int i = 0; i < r.ItemArray.Length; i++)
                        {
                            if ((r[i] != null && !string.IsNullOrEmpty(r[i].ToString())))
                            {
                                isNotNull = false;
                                break;
                            }
                        }
                        if (isNotNull) continue;
                        // If one of these named columns is absent, the indexer throws and the
                        // catch below reports a format error.
                        if (r["仓单编码"] == null || string.IsNullOrEmpty(r["仓单编码"].ToString().Trim())
                            || r["会员编码"] == null || string.IsNullOrEmpty(r["会员编码"].ToString().Trim())
                            || r["商品编码"] == null || string.IsNullOrEmpty(r["商品编码"].ToString().Trim())
                            || r["仓库编码"] == null || string.IsNullOrEmpty(r["仓库编码"].ToString().Trim())
                            || r["注册数量"] == null || string.IsNullOrEmpty(r["注册数量"].ToString().Trim())
                            || r["实际数量"] == null || string.IsNullOrEmpty(r["实际数量"].ToString().Trim()))
                        {
                            MessageBox.Show(this, "仓单必填项不能为空", "提示", "确定");
                            this.Close();
                            return;
                        }
                        dgvr.Cells[0].Value = r["仓单编码"];
                        dgvr.Cells[1].Value = r["会员编码"];
                        dgvr.Cells[2].Value = r["商品编码"];
                        dgvr.Cells[3].Value = r["仓库编码"];
                        dgvr.Cells[4].Value = r["仓库卡号"];
                        dgvr.Cells[5].Value = r["仓库通知单号"];
                        dgvr.Cells[6].Value = r["注册数量"];
                        dgvr.Cells[7].Value = r["实际数量"];
                        dgvr.Cells[8].Value = r["品种"];
                        dgvr.Cells[9].Value = r["规格"];
                        dgvr.Cells[10].Value = r["厂家"];
                        dgvr.Cells[11].Value = r["升贴水"];
                        if (r["有效期"] != null && !string.IsNullOrEmpty(r["有效期"].ToString().Trim()))
                        {
                            // The value is treated as an OLE Automation day number, truncated by
                            // Convert.ToInt32 to whole days. It is formatted as a short date and
                            // parsed back; if that parse fails, t stays server time.
                            var time = DateTime.FromOADate(Convert.ToInt32(r["有效期"])).ToString("d");
                            var t = RuntimeValues.ServerTime;
                            DateTime.TryParse(time, out t);
                            dgvr.Cells[12].Value = t.ToString("yyyy-MM-dd");
                        }
                        else
                        {
                            dgvr.Cells[12].Value = null;
                        }
                        dgvr.Cells[13].Value = r["备注"];

                    }
                    catch
                    {
                        MessageBox.Show(this, "仓单格式错误", "提示", "确定");
                        this.Close();
                        return;
                    }
                    listdgvr.Add(dgvr);
                }
                // Added in one batch while firstInit suppresses the selection handler.
                dgvWreceipt.Rows.AddRange(listdgvr.ToArray());
                if (dgvWreceipt.Rows.Count > 0)
                {
                    // With no row selected, the user must click a row before any cargo workbook is
                    // requested.
                    dgvWreceipt.ClearSelection();
                }
                firstInit = false;
            }
        }

        /// <summary>
        /// Cargo workbook shared by SelectionChanged and ok_Click; each table is named by the
        /// receipt code it belongs to.
        /// </summary>
        DataSet goodDataSource;

        /// <summary>
        /// Rows already sent; rows are removed again when their registration fails without a
        /// result.
        /// </summary>
        HashSet<DataGridViewRow> sentRows = new HashSet<DataGridViewRow>();
       
        /// <summary>
        /// True from construction until Load finishes filling the grid.
        /// </summary>
        bool firstInit;
        private void dgvWreceipt_SelectionChanged(object sender, EventArgs e)
        {
            // Acts only on a single selected row once loading is done; clearing the selection
            // raises this with zero rows and does nothing.
            if (!firstInit && dgvWreceipt.SelectedRows.Count == 1)
            {
                if (goodDataSource != null && goodDataSource.Tables.Count > 0)
                {
                    // A result of 1 re-imports the workbook; any other result keeps the previous
                    // one.
                    if (MessageBox.Show(this, "是否延用上一次选择的货单信息Excel？", "提示", new string[] { "是", "否" }, 1) == 1)
                    {
                        goodDataSource = null;
                        goodDataSource = JALRITIA.DORVITEC.Controls.ImportExcel.Import(true);
                    }
                }
                else
                {
                    goodDataSource = JALRITIA.DORVITEC.Controls.ImportExcel.Import(true);
                }
                if (goodDataSource != null && goodDataSource.Tables.Count > 0)
                {
                    // The sheet named after the selected row's code is shown below and cached on
                    // the row for ok_Click; a missing sheet binds null.
                    var wreceiptCode = (string)dgvWreceipt.SelectedRows[0].Cells[0].Value;
                    dgvGoodInfo.DataSource = goodDataSource.Tables[wreceiptCode];
                    dgvWreceipt.SelectedRows[0].Tag = goodDataSource.Tables[wreceiptCode];
                    // Every sheet is validated, not only the selected one. A blank cargo code or
                    // actual quantity anywhere discards the workbook and the selected row's cached
                    // table.
                    foreach (DataTable dt in goodDataSource.Tables)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (string.IsNullOrEmpty(dr["货单编码"].ToString().Trim()) ||
                                string.IsNullOrEmpty(dr["实际数量"].ToString().Trim()))
                            {
                                MessageBox.Show(this, "货单必填项不能为空!", "错误", "确定");
                                goodDataSource = null;
                                dgvGoodInfo.DataSource = null;
                                dgvWreceipt.SelectedRows[0].Tag = null;
                            }
                        }
                    }
                }
            }
        }

        private void dgvWreceipt_MouseClick(object sender, MouseEventArgs e)
        {
            // A right click clears the selection and the cargo grid, but the Tag values already
            // cached on rows stay for ok_Click.
            if ((e.Button & MouseButtons.Right) == MouseButtons.Right)
            {
                if (dgvWreceipt.SelectedRows.Count > 0)
                {
                    dgvWreceipt.ClearSelection();
                }
                dgvGoodInfo.DataSource = null;
                dgvGoodInfo.Rows.Clear();
            }
        }

    }
}
