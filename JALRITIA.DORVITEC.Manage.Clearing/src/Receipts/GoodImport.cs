/*
 * Shows a read-only grid of goods rows taken from the first table of DataSource and sends them for
 * registration when the user confirms. On confirm the rows are grouped by the value in column 0,
 * and one register request is sent through Sender for each group. The returned sequence number of
 * each request is kept in the locked sequence dictionary. Responses arrive through the "858"
 * handler on Datas, which removes their sequences, and a success that leaves the dictionary empty
 * reports completion and closes the form. Sender, Datas and DataSource must be set before the form
 * is shown, and closing is refused while any sequence is still pending.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using System.Linq;
using JALRITIA.DORVITEC.Manage.Data.Clearing;
using JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Net;
using Form = JALRITIA.DORVITEC.Controls.Form;
using MessageBox = JALRITIA.DORVITEC.Controls.MessageBox;
using Message = JALRITIA.Net.Message;
using DataRow = System.Data.DataRow;

namespace JALRITIA.DORVITEC.Manage.Clearing.Receipts
{
    /// <summary>
    /// 货单批量导入窗体
    /// </summary>
    public partial class GoodImport : Form
    {
        /// <summary>
        /// 用于缓存请求的序列号
        /// </summary>
        private Dictionary<long, object> sequence;

        public GoodImport()
        {
            InitializeComponent();
            // The network response handler and the UI-thread handlers both use this dictionary, so
            // every access except the Count checks goes through a lock on it.
            sequence = new Dictionary<long, object>();
        }
        /// <summary>
        /// 用于发送消息的Sender
        /// </summary>
        public Data.Sender Sender { get; set; }

        /// <summary>
        /// 用于绑定协议
        /// </summary>
        public Datas Datas { get; set; }

        /// <summary>
        /// 货物信息数据源
        /// </summary>
        public DataSet DataSource { get; set; }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The subscription is made here rather than in the constructor, so Datas must already
            // be set when the form is shown. OnClosing removes it again with an equal delegate.
            Datas["858"] += new EventHandler(GoodImportResponsed);
        }

        /// <summary>
        /// 添加一个序列到列表中
        /// </summary>
        /// <param name="seq">序列号</param>
        /// <param name="remark">备注</param>
        private void AddSequence(long seq, string remark)
        {
            lock (sequence)
            {
                // Assigning through the indexer replaces the entry for a repeated sequence instead
                // of throwing as Add would.
                sequence[seq] = remark;
            }
        }

        /// <summary>
        /// 从列表中移除一个序列
        /// </summary>
        /// <param name="seq">序列号</param>
        /// <remarks>返回true，表示序列存在并已成功移除；否则为 false。</remarks>
        private bool RemoveSequence(long seq)
        {
            lock (sequence)
            {
                return sequence.Remove(seq);
            }
        }

        /// <summary>
        /// 判断序列是否存在
        /// </summary>
        /// <param name="key">序列号</param>
        /// <returns>true:存在;false:不存在</returns>
        public bool ContainsSequence(long key)
        {
            lock (sequence)
            {
                return sequence.ContainsKey(key);
            }
        }

        /// <summary>
        /// 提交货单增加返回消息
        /// </summary> 
        public void GoodImportResponsed(object sender, EventArgs ee)
        {
            // Data2 carries the request sequence, Data3 the result code (0 means success), and
            // Data1 an optional result payload.
            DataEventArgs<Object, long, int> e = ee as DataEventArgs<Object, long, int>;
            //接收到的消息序列号是货单批量导入的的序列号
            if (this.ContainsSequence(e.Data2))
            {
                // A failed response also removes its sequence, so closing is no longer blocked by
                // it.
                this.RemoveSequence(e.Data2);
                if (e.Data3 == 0)//成功
                {
                    // The completion dialog appears only after the response that empties the
                    // dictionary. For example, with three receipts sent, only the third successful
                    // reply shows the dialog and closes the form.
                    if (sequence.Count == 0)
                    {
                        // BeginInvoke queues the dialog and the Close call onto the form's UI
                        // thread. The dictionary is already empty at that point, so OnClosing lets
                        // the form close.
                        this.BeginInvoke(new EventHandler((object ss, EventArgs ea) =>
                        {
                            MessageBox.Show(this, "货单导入完成!", "提示", "确定");
                            this.Close();
                        }));
                    }
                }
                else
                {
                    // This message uses the overall code. It is replaced by a per-cargo list when
                    // Data1 is a RegisterResult, and only items with a nonzero ErrorCode are
                    // listed.
                    string errorMessage = "错误代码:" + Resources.GetResultCode(e.Data3);
                    if (e.Data1 != null)
                    {
                        WreceiptRegisterResponse.RegisterResult result = e.Data1 as WreceiptRegisterResponse.RegisterResult;
                        if (result != null)
                        {
                            errorMessage = "货单导入失败!";
                            foreach (var item in result.result)
                            {
                                if (item.ErrorCode != 0)
                                {
                                    errorMessage += "\r\n货单ID:"+item.CargoId+ "错误代码:" + Resources.GetResultCode(item.ErrorCode);
                                }
                            }
                        }
                    }
                    this.BeginInvoke(new EventHandler((ss, et) =>
                    {
                        MessageBox.Show(this, errorMessage, "错误", "确定");
                    }));
                    
                }
            }
        }

        private void ok_Click(object sender, EventArgs e)
        {
            // With an empty grid nothing is sent, and no sequence is recorded.
            if (this.dgvGoodInfo.RowCount <= 0)
            {
                return;
            }
            Dictionary<string, List<WreceiptRegisterRequest.GoodOperatorType>> dicwrec
                = new Dictionary<string, List<WreceiptRegisterRequest.GoodOperatorType>>();
            // Rows are grouped by their column 0 value. Rows with codes A, B, A produce two
            // requests: A carrying two goods and B carrying one.
            foreach (DataGridViewRow dr in this.dgvGoodInfo.Rows)
            {
                //此前没有添加过依此仓单号的对象
                if (!dicwrec.ContainsKey(dr.Cells[0].Value.ToString()))
                {
                    dicwrec.Add(dr.Cells[0].Value.ToString(), new List<WreceiptRegisterRequest.GoodOperatorType>());

                }
                // Load ensures that columns 0, 1 and 5 are non-empty and that column 5 holds a
                // formatted double, so the ToString and Parse calls here expect that data. Null
                // optional cells become empty strings.
                dicwrec[dr.Cells[0].Value.ToString()].Add(new WreceiptRegisterRequest.GoodOperatorType(
                    dr.Cells[1].Value.ToString(),
                    dr.Cells[2].Value == null ? string.Empty : Convert.ToString(dr.Cells[2].Value),
                    dr.Cells[3].Value == null ? string.Empty : Convert.ToString(dr.Cells[3].Value),
                    dr.Cells[4].Value == null ? string.Empty : Convert.ToString(dr.Cells[4].Value),
                    double.Parse(dr.Cells[5].Value.ToString()),
                    null,
                    0));
            }
            foreach (var key in dicwrec.Keys)
            {
                // Only the column 0 key and its goods list are filled; every other argument is
                // passed as null.
                Message msg = WreceiptRegisterRequest.WreceiptRegister(null, key, null, null, null, null, null, null, null, null, null, null, null, null, dicwrec[key]);
                long seq = Sender.Send(msg, null, null);
                // A zero sequence is treated as a failed send. That receipt is not tracked and a
                // notice is shown, while the other groups are still sent.
                if (seq != 0)
                {
                    AddSequence(seq, key);
                }
                else
                {
                    //不应该发生这种情况
                    this.BeginInvoke(new EventHandler((object ss, EventArgs ea) =>
                    {
                        // ss is the key passed as the first BeginInvoke argument, so the notice
                        // names the receipt code that failed.
                        MessageBox.Show(this, ss + "发送增加货单消息失败!", "提示", "确定");
                    }), key);
                }
            }
        }

        private void GoodImport_Load(object sender, EventArgs e)
        {
            // With a null DataSource or one with no tables, the grid stays empty and ok_Click does
            // nothing.
            if (DataSource != null && DataSource.Tables.Count > 0)
            {
                List<DataGridViewRow> datarow = new List<DataGridViewRow>();
                foreach (DataRow dr in DataSource.Tables[0].Rows)
                {
                    DataGridViewRow dgr = new DataGridViewRow();
                    dgr.CreateCells(dgvGoodInfo);
                    try
                    {
                        // A row whose cells are all null or empty strings is skipped silently, so
                        // blank trailing rows in the source are ignored.
                        bool isnull = true;
                        for (int i = 0; i < dr.ItemArray.Length; i++)
                        {
                            if (dr[i] != null && !string.IsNullOrEmpty(dr[i].ToString()))
                            {
                                isnull = false;
                                break;
                            }
                        }
                        if (isnull)
                        {
                            continue;
                        }
                        // The column names must match exactly. A missing column makes the indexer
                        // throw, and the catch below reports a format error. A blank required cell
                        // closes the form and discards every row gathered so far.
                        if ((dr["仓单编码（必填）"] == null || string.IsNullOrEmpty(dr["仓单编码（必填）"].ToString().Trim())) ||
                          (dr["货单编码（必填）"] == null || string.IsNullOrEmpty(dr["货单编码（必填）"].ToString().Trim())) ||
                          (dr["实际数量（必填）"] == null || string.IsNullOrEmpty(dr["实际数量（必填）"].ToString().Trim())))
                        {
                            MessageBox.Show(this, "货单必填项不能为空", "提示", "确定");
                            this.Close();
                            return;
                        }
                        dgr.Cells[0].Value = dr["仓单编码（必填）"];
                        dgr.Cells[1].Value = dr["货单编码（必填）"];
                        dgr.Cells[2].Value = dr["规格（非必填）"];
                        dgr.Cells[3].Value = dr["牌号（非必填）"];
                        dgr.Cells[4].Value = dr["产地（非必填）"];
                        double d = 0;
                        // The quantity is stored as d.ToString(), so an input of "5.0" is shown as
                        // "5".
                        if (double.TryParse(dr["实际数量（必填）"].ToString(), out d))
                        {
                            dgr.Cells[5].Value = d.ToString();
                        }
                        else
                        {
                            MessageBox.Show(this, dgr.Cells[1].Value.ToString() + "的实际数量格式不正确", "提示", "确定");
                            // A quantity that does not parse ends the loop without closing the
                            // form. Rows before the bad row are still added, and the bad row and
                            // every row after it are dropped.
                            break;
                        }
                    }
                    catch
                    {
                        MessageBox.Show(this, "货单格式错误", "提示", "确定");
                        this.Close();
                        return;
                    }
                    datarow.Add(dgr);
                }
                // All collected rows are added in a single call after the loop.
                this.dgvGoodInfo.Rows.AddRange(datarow.ToArray());
            }

        }
        protected override void OnClosing(CancelEventArgs e)
        {
            // Closing is cancelled while any sent request is still unanswered.
            if (sequence.Count!=0)
            {
                MessageBox.Show(this, "货单批量导入还未完成,请等待!", "提示", MessageBoxIcon.Asterisk, "确定");
                e.Cancel = true;
            }
            else
            {
                if (!e.Cancel)
                {
                    //在虚窗体释放前移除数据的引用
                    Datas["858"] -= new EventHandler(GoodImportResponsed);
                    // Clearing these references releases the shared objects once the form closes.
                    Datas = null;
                    Sender = null;
                    this.DataSource = null;
                }
            }
            base.OnClosing(e);
        }

    }
}
