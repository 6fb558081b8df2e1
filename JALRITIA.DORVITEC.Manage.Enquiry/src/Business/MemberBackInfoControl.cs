/*
 * A Windows Forms screen for viewing and saving members' rebate rates, one row per member with id,
 * looked-up name and rate. Query and save requests go out through the Sender taken in OnActive.
 * Their replies come back as events on the Datas entries "791" and "792", and each handler accepts
 * only the sequence numbers this control recorded with AddSequence. Save works in one of two
 * modes: it sends either the single member typed in the boxes or every row loaded by Import. The
 * control must be activated before any button is used, because the sender and response handlers
 * are only set then.
 */
using JALRITIA.DORVITEC.Manage.Data;
using static JALRITIA.DORVITEC.Manage.Data.Enquiry.Business.MemberBack;
using JALRITIA.Net;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Message = JALRITIA.Net.Message;

namespace JALRITIA.DORVITEC.Manage.Enquiry.Business
{
    /// <summary>
    /// 会员返佣比率信息界面
    /// </summary>
    public class MemberBackInfoControl : Controls.DORVITECControl
    {
        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel2;
        private TextBox txtMemberName;
        private Button btnQuery;
        private Button btnSave;
        private Button btnImport;
        private Controls.TurnPageControl turnPageControl;
        private DataGridView dataGridView;
        private Button resetButton;
        private Controls.NumberTextBox txtBackRate;
        private Controls.FuzzySearchTextBox txtMemberId;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn40;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn41;
        private DataGridViewTextBoxColumn Column3;
        private Label label3;

        /// <summary>
        /// Assigned in OnActive from the messageSender argument. Query and both save paths call
        /// Send on it, so they depend on activation having happened first.
        /// </summary>
        private Sender sender;
        /// <summary>
        /// Holds the response events keyed by message code. Only "791" (query) and "792" (edit) are
        /// subscribed here.
        /// </summary>
        private Datas datas;

        /// <summary>
        /// Starts empty, so a page turn before any query searches with an empty id.
        /// </summary>
        private string CurQuery_memberId = string.Empty;

        public MemberBackInfoControl()
        {
            InitializeComponent();

            // Every page turn becomes a fresh server query. Paging is not done over rows already
            // in the grid.
            turnPageControl.Paged += TurnPageControl_Paged;

            this.txtMemberId.AutoCompleteCustomSource.Clear();
            // The suggestion list is filled once here, from the values ClearingIds holds when the
            // control is built.
            this.txtMemberId.AutoCompleteCustomSource.AddRange(DataInit.ClearingIds);
            this.txtMemberId.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.txtMemberId.AutoCompleteSource = AutoCompleteSource.CustomSource;

            this.txtMemberId.TextChanged += (s, e) =>
            {
                // The name box is disabled and filled only here, on every change to the id. Ids
                // with no known member give whatever GetMemberNameById returns.
                this.txtMemberName.Text = DataInit.GetMemberNameById(this.txtMemberId.Text);
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The grid is added to Controls first, so its Fill docking takes only the space left after
        /// the top box, button row, caption strip and bottom pager are docked.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.txtMemberId = new Controls.FuzzySearchTextBox();
            this.txtMemberName = new TextBox();
            this.txtBackRate = new Controls.NumberTextBox();
            this.label3 = new Label();
            this.btnQuery = new Button();
            this.btnSave = new Button();
            this.btnImport = new Button();
            this.resetButton = new Button();
            this.turnPageControl = new Controls.TurnPageControl();
            this.dataGridView = new DataGridView();
            this.dataGridViewTextBoxColumn40 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn41 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            GroupBox groupBox1 = new GroupBox();
            Label label4 = new Label();
            Label label1 = new Label();
            Label label2 = new Label();
            TableLayoutPanel tableLayoutPanel4 = new TableLayoutPanel();
            ToolStrip tsp1 = new ToolStrip();
            ToolStripLabel toolStripLabel1 = new ToolStripLabel();
            groupBox1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            tsp1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(this.tableLayoutPanel2);
            groupBox1.Dock = DockStyle.Top;
            groupBox1.Location = new Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(800, 52);
            groupBox1.TabIndex = 9;
            groupBox1.TabStop = false;
            groupBox1.Text = "会员返佣比率信息";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 7;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 99F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel2.Controls.Add(this.txtMemberId, 1, 0);
            this.tableLayoutPanel2.Controls.Add(label4, 0, 0);
            this.tableLayoutPanel2.Controls.Add(label1, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtMemberName, 3, 0);
            this.tableLayoutPanel2.Controls.Add(label2, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtBackRate, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.label3, 6, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(3, 19);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.tableLayoutPanel2.Size = new Size(794, 30);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // txtMemberId
            // 
            this.txtMemberId.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtMemberId.Location = new Point(103, 3);
            this.txtMemberId.MaxLength = 9;
            this.txtMemberId.Name = "txtMemberId";
            this.txtMemberId.Size = new Size(149, 23);
            this.txtMemberId.TabIndex = 13;
            // 
            // label4
            // 
            label4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            label4.AutoSize = true;
            label4.Location = new Point(3, 0);
            label4.Name = "label4";
            label4.Size = new Size(94, 32);
            label4.TabIndex = 14;
            label4.Text = "会员编码:";
            label4.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            label1.AutoSize = true;
            label1.Location = new Point(258, 0);
            label1.Name = "label1";
            label1.Size = new Size(94, 32);
            label1.TabIndex = 5;
            label1.Text = "会员名称:";
            label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtMemberName
            // 
            this.txtMemberName.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtMemberName.Enabled = false;
            this.txtMemberName.Location = new Point(358, 3);
            this.txtMemberName.MaxLength = 60;
            this.txtMemberName.Name = "txtMemberName";
            this.txtMemberName.Size = new Size(149, 23);
            this.txtMemberName.TabIndex = 9;
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            label2.AutoSize = true;
            label2.Location = new Point(513, 0);
            label2.Name = "label2";
            label2.Size = new Size(93, 32);
            label2.TabIndex = 52;
            label2.Text = "返佣比率";
            label2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtBackRate
            // 
            this.txtBackRate.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtBackRate.ImeMode = ImeMode.Disable;
            this.txtBackRate.Location = new Point(612, 3);
            this.txtBackRate.MaxLength = 9;
            this.txtBackRate.Name = "txtBackRate";
            this.txtBackRate.NegativeEnabled = false;
            this.txtBackRate.Size = new Size(149, 23);
            this.txtBackRate.TabIndex = 53;
            // 
            // label3
            // 
            this.label3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(767, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(24, 32);
            this.label3.TabIndex = 54;
            this.label3.Text = "%";
            this.label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.ColumnCount = 5;
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanel4.Controls.Add(this.btnQuery, 1, 0);
            tableLayoutPanel4.Controls.Add(this.btnSave, 2, 0);
            tableLayoutPanel4.Controls.Add(this.btnImport, 3, 0);
            tableLayoutPanel4.Controls.Add(this.resetButton, 4, 0);
            tableLayoutPanel4.Dock = DockStyle.Top;
            tableLayoutPanel4.Location = new Point(0, 52);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 1;
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel4.Size = new Size(800, 30);
            tableLayoutPanel4.TabIndex = 42;
            // 
            // btnQuery
            // 
            this.btnQuery.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnQuery.Location = new Point(483, 3);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new Size(74, 24);
            this.btnQuery.TabIndex = 11;
            this.btnQuery.Text = "查询";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnSave.Location = new Point(563, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(74, 24);
            this.btnSave.TabIndex = 37;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnImport
            // 
            this.btnImport.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnImport.Location = new Point(643, 3);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new Size(74, 24);
            this.btnImport.TabIndex = 38;
            this.btnImport.Text = "导入";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new EventHandler(this.btnImport_Click);
            // 
            // resetButton
            // 
            this.resetButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.resetButton.Location = new Point(723, 3);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new Size(74, 24);
            this.resetButton.TabIndex = 38;
            this.resetButton.Text = "重置";
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += new EventHandler(this.resetButton_Click);
            // 
            // tsp1
            // 
            tsp1.GripStyle = ToolStripGripStyle.Hidden;
            tsp1.Items.AddRange(new ToolStripItem[] { toolStripLabel1 });
            tsp1.Location = new Point(0, 82);
            tsp1.Name = "tsp1";
            tsp1.Size = new Size(800, 25);
            tsp1.TabIndex = 43;
            tsp1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            toolStripLabel1.Name = "toolStripLabel1";
            toolStripLabel1.Size = new Size(104, 22);
            toolStripLabel1.Text = "会员返佣比率查询";
            // 
            // turnPageControl
            // 
            this.turnPageControl.Dock = DockStyle.Bottom;
            this.turnPageControl.GripStyle = ToolStripGripStyle.Hidden;
            this.turnPageControl.Location = new Point(0, 575);
            this.turnPageControl.Name = "turnPageControl";
            this.turnPageControl.Size = new Size(800, 25);
            this.turnPageControl.TabIndex = 44;
            this.turnPageControl.TotalSize = 0;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToOrderColumns = true;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.BackgroundColor = SystemColors.Control;
            this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new DataGridViewColumn[] {
                this.dataGridViewTextBoxColumn40,
                this.dataGridViewTextBoxColumn41,
                this.Column3});
            this.dataGridView.Dock = DockStyle.Fill;
            this.dataGridView.Location = new Point(0, 107);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new Size(800, 468);
            this.dataGridView.TabIndex = 45;
            this.dataGridView.SortCompare += new DataGridViewSortCompareEventHandler(this.dataGridView_SortCompare);
            // 
            // dataGridViewTextBoxColumn40
            // 
            this.dataGridViewTextBoxColumn40.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn40.HeaderText = "会员编码";
            this.dataGridViewTextBoxColumn40.Name = "dataGridViewTextBoxColumn40";
            this.dataGridViewTextBoxColumn40.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn41
            // 
            this.dataGridViewTextBoxColumn41.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn41.HeaderText = "会员名称";
            this.dataGridViewTextBoxColumn41.Name = "dataGridViewTextBoxColumn41";
            this.dataGridViewTextBoxColumn41.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column3.HeaderText = "返佣比率";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // MemberBackInfoControl
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.turnPageControl);
            this.Controls.Add(tsp1);
            this.Controls.Add(tableLayoutPanel4);
            this.Controls.Add(groupBox1);
            this.Margin = new Padding(0);
            this.Name = "MemberBackInfoControl";
            this.Size = new Size(800, 600);
            groupBox1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            tableLayoutPanel4.ResumeLayout(false);
            tsp1.ResumeLayout(false);
            tsp1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region New Event

        /// <summary>
        /// Runs each time the screen becomes active. It must come before any request, since it
        /// supplies both the sender and the response subscriptions.
        /// </summary>
        protected override void OnActive(object sender, object messageSender, object datas)
        {
            base.OnActive(sender, messageSender, datas);

            // The as casts give null if the arguments are of other types.
            this.sender = messageSender as Sender;
            this.datas = datas as Datas;

            // The handlers are attached on activation and detached on deactivation, so a hidden
            // screen neither processes nor consumes responses.
            this.datas["791"] += QueryResponse;
            this.datas["792"] += EditResponse;
        }

        /// <summary>
        /// Removes the same two delegates that OnActive added, so repeated activations do not stack
        /// duplicate handlers.
        /// </summary>
        protected override void OnInactive(object sender)
        {
            base.OnInactive(sender);

            this.datas["791"] -= QueryResponse;
            this.datas["792"] -= EditResponse;
        }

        private void resetButton_Click(object sender, EventArgs e)
        {
            Reset();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            // The filter is kept so page turns reuse the id of the last query, not whatever is
            // typed in the box now.
            this.CurQuery_memberId = this.txtMemberId.Text;
            // A new query always starts at offset 0, with the page size the pager currently holds.
            Query(0, this.turnPageControl.Limit, this.txtMemberId.Text);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // btnQuery.Enabled doubles as the mode flag. Import disables it to mark the grid as
            // holding spreadsheet rows, and Reset enables it again. While it is enabled, Save
            // sends only the member typed in the text boxes.
            if (btnQuery.Enabled)//单行编辑
            {
                if (string.IsNullOrEmpty(this.txtMemberId.Text.Trim()))
                {
                    JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "会员编码不能为空!", "提示", "确定");
                    return;
                }

                if (string.IsNullOrEmpty(this.txtBackRate.Text.Trim()))
                {
                    JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "返佣比率不能为空!", "提示", "确定");
                    return;
                }
                double backRate;
                // TryParse only gates the input. The value sent is produced by DisplayToRate from
                // the same text.
                if (!double.TryParse(this.txtBackRate.Text, out backRate))
                {
                    JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "返佣比率不合法!", "提示", "确定");
                    return;
                }

                List<MemberBackInfo> members = new List<MemberBackInfo>();
                members.Add(new MemberBackInfo
                {
                    MemberId = this.txtMemberId.Text,
                    BackRate = RateTransfer.DisplayToRate(this.txtBackRate.Text)
                });

                // The same Edit request carries one member here and many in the import branch.
                Message msg = Request.Edit(members);

                // Send returns the sequence number that AddSequence records, so EditResponse can
                // claim the matching reply.
                AddSequence(this.sender.Send(msg), null);
            }
            else//批量导入Excel编辑,应先验证每行数据
            {
                // The first bad row aborts the whole save and nothing is sent. With zero rows the
                // loop adds nothing, so an empty list is still sent.
                List<MemberBackInfo> result = new List<MemberBackInfo>();
                for (int i = 0; i < this.dataGridView.Rows.Count; i++)
                {
                    // Cells are read by position, so the grid column order (id, name, rate) must
                    // not change.
                    object memberId = this.dataGridView.Rows[i].Cells[0].Value;
                    // Column 1 holds the looked-up member name and is not sent; only the id in
                    // column 0 and the rate in column 2 are.
                    object backRate = this.dataGridView.Rows[i].Cells[2].Value;

                    if (memberId == null || string.IsNullOrEmpty(memberId.ToString().Trim()))
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "会员编码不能为空!", "提示", "确定");
                        return;
                    }
                    if (backRate == null || string.IsNullOrEmpty(backRate.ToString().Trim()))
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "返佣比率不能为空!", "提示", "确定");
                        return;
                    }
                    double tempRate;
                    // The trimmed text is both parsed here and converted below, so stray spaces
                    // from the spreadsheet are accepted.
                    if (!double.TryParse(backRate.ToString().Trim(), out tempRate))
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "返佣比率不合法!", "提示", "确定");
                        return;
                    }

                    result.Add(new MemberBackInfo
                    {
                        MemberId = memberId.ToString(),
                        BackRate = RateTransfer.DisplayToRate(backRate.ToString().Trim())
                    });
                }

                Message msg = Request.Edit(result);
                AddSequence(this.sender.Send(msg), null);
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            // ImportExcel.Import supplies the spreadsheet data. A null result is reported as a
            // failed import.
            System.Data.DataSet ds = JALRITIA.DORVITEC.Controls.ImportExcel.Import();
            // A workbook with no tables passes both checks and leaves the grid unchanged without
            // any message.
            if (ds == null || ds.Tables == null)
            {
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "获取Excel导入数据失败!", "提示", "确定");
                return;
            }
            else if (ds.Tables.Count > 0)
            {
                // Paging and query stay off while imported rows are shown, so a server page cannot
                // replace them before they are saved.
                this.turnPageControl.Enabled = false;
                this.btnQuery.Enabled = false;

                // Only the first table is used, and rows are dropped in place before they are
                // copied to the grid.
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // DBNull.ToString returns an empty string, so blank spreadsheet cells count as
                    // empty here.
                    if ((ds.Tables[0].Rows[i][0] == null || string.IsNullOrEmpty(ds.Tables[0].Rows[i][0].ToString()))
                        && (ds.Tables[0].Rows[i][1] == null || string.IsNullOrEmpty(ds.Tables[0].Rows[i][1].ToString())))
                    {
                        // RemoveAt shifts later rows up by one, so i steps back to test the row
                        // that moved into this slot. Only rows whose first two cells are both
                        // empty are dropped.
                        ds.Tables[0].Rows.RemoveAt(i);
                        i--;
                    }
                }

                // The array is sized after blank rows are removed, so it has one slot per kept row
                // and none left null.
                DataGridViewRow[] dgvrresult = new DataGridViewRow[ds.Tables[0].Rows.Count];
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    dgvrresult[i] = new DataGridViewRow();
                    List<string> temp = new List<string>();
                    // A sheet with a single column gives temp only the id and the name.
                    // CreateCells then leaves the rate cell unset, and Save later stops with the
                    // empty-rate message.
                    for (int j = 0; j < ds.Tables[0].Columns.Count; j++)
                    {
                        // With three grid columns this keeps spreadsheet columns 0 and 1 only. Any
                        // further columns are ignored.
                        if (j <= dataGridView.Columns.Count - 2)
                        {
                            // A DataRow indexer gives DBNull rather than null for a blank cell, so
                            // blanks usually reach ToString and become "".
                            if (ds.Tables[0].Rows[i][j] != null)
                            {
                                temp.Add(ds.Tables[0].Rows[i][j].ToString());
                            }
                            else
                            {
                                temp.Add("");
                            }
                            // The member name is inserted right after the id so the cells line up
                            // with the grid. For example, spreadsheet cells "A01", "0.5" become
                            // "A01", the name of A01, "0.5".
                            if (j == 0)//取会员名称
                            {
                                temp.Add(DataInit.GetMemberNameById(temp[0]));
                            }
                        }
                    }
                    // CreateCells fills the cells in grid column order from temp, giving the id,
                    // then the name, then the rate.
                    dgvrresult[i].CreateCells(dataGridView, temp.ToArray());
                }

                // Import replaces whatever the grid showed, including any query page, rather than
                // appending to it.
                dataGridView.Rows.Clear();
                if (dgvrresult.Length > 0)
                {
                    dataGridView.Rows.AddRange(dgvrresult);
                }
            }
        }

        /// <summary>
        /// The grid is cleared only when leaving import mode. In query mode the current page stays
        /// on screen. The chained assignment sets txtMemberId last, so its TextChanged handler runs
        /// after the name is blanked. The name box therefore ends with whatever GetMemberNameById
        /// returns for an empty id.
        /// </summary>
        private void Reset()
        {
            if (!this.btnQuery.Enabled)//重置
            {
                dataGridView.Rows.Clear();

                this.btnQuery.Enabled = true;
                this.turnPageControl.Enabled = true;
            }
            this.txtMemberId.Text = this.txtMemberName.Text = this.txtBackRate.Text = string.Empty;
        }

        #endregion New Event

        #region New Request

        /// <summary>
        /// The start offset, page size and id filter go to the server unchanged. An empty id is
        /// sent as it is.
        /// </summary>
        private void Query(int start, int limit, string memberId)
        {
            Message msg = Request.Query(start, limit, memberId);
            AddSequence(sender.Send(msg), null);
        }

        /// <summary>
        /// Data1 and Data2 are the start and limit the pager computed. The turn type is not needed
        /// because the start already reflects it.
        /// </summary>
        private void TurnPageControl_Paged(object sender, DataEventArgs<int, int, Controls.TurnPageType> e)
        {
            Query(e.Data1, e.Data2, this.CurQuery_memberId);
        }

        #endregion New Request

        #region New Response

        private void QueryResponse(object sender, EventArgs e)
        {
            // Data1 is the payload, Data2 the sequence number of the request and Data3 the result
            // code.
            DataEventArgs<object, long, int> args = e as DataEventArgs<object, long, int>;
            // Only responses to requests this control sent are handled. Others are left for
            // whoever owns their sequence.
            if (RemoveSequence(args.Data2))
            {
                int code = args.Data3;
                // A code of 0 means success. Any other code is turned into text by
                // Resources.GetResultCode.
                if (code == 0)
                {
                    // The response may arrive off the UI thread, so grid and message box work is
                    // marshalled with BeginInvoke.
                    this.BeginInvoke((EventHandler)delegate(object st, EventArgs et)
                    {
                        dataGridView.Rows.Clear();

                        // A payload that is not a PageResult leaves the grid empty and the pager
                        // unchanged.
                        var pageResult = args.Data1 as PageResult<MemberBackInfo>;
                        if (pageResult != null)
                        {
                            // The pager takes start, limit and total from the server's result, not
                            // from the values that were requested.
                            this.turnPageControl.Start = pageResult.Start;
                            this.turnPageControl.Limit = pageResult.Limit;
                            this.turnPageControl.TotalSize = pageResult.TotalSize;

                            if (pageResult.Results != null && pageResult.Results.Count > 0)
                            {
                                dataGridView.Rows.AddRange(GetResultGrid(pageResult.Results));
                            }
                            // Clearing the selection stops the first new row from appearing
                            // selected after each refresh.
                            dataGridView.ClearSelection();
                        }
                    });
                }
                else
                {
                    this.BeginInvoke((EventHandler)delegate(object st, EventArgs et)
                    {
                        // After a failed query the grid is left empty, not showing the previous
                        // page.
                        dataGridView.Rows.Clear();
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "查询失败:" + Resources.GetResultCode(code), "错误", "确定");
                    });
                }
            }
        }

        private void EditResponse(object sender, EventArgs e)
        {
            DataEventArgs<object, long, int> args = e as DataEventArgs<object, long, int>;
            // The same claim by sequence as in QueryResponse, so edit replies for other screens
            // are ignored.
            if (RemoveSequence(args.Data2))
            {
                int code = args.Data3;
                if (code == 0)
                {
                    this.BeginInvoke((EventHandler)delegate(object st, EventArgs et)
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "保存成功", "提示", "确定");
                        // Reset must run first: it re-enables btnQuery, and PerformClick does
                        // nothing on a disabled button. Reset also clears the member id, so the
                        // refresh queries from the first page with an empty filter.
                        Reset();
                        this.btnQuery.PerformClick();
                    });
                }
                else
                {
                    // On failure the grid and the import mode are left as they were, so imported
                    // rows can be corrected and saved again.
                    this.BeginInvoke((EventHandler)delegate(object st, EventArgs et)
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "保存失败:" + Resources.GetResultCode(code), "错误", "确定");
                    });
                }
            }
        }

        #endregion New Response

        #region New Method

        /// <summary>
        /// All rows are built detached and returned together, so the caller adds them in one
        /// AddRange call.
        /// </summary>
        private DataGridViewRow[] GetResultGrid(List<MemberBackInfo> results)
        {
            // One slot per result, and index fills them in list order, so the server's order is
            // kept.
            DataGridViewRow[] dgvrResult = new DataGridViewRow[results.Count];
            int index = 0;
            foreach (var result in results)
            {
                DataGridViewRow row = new DataGridViewRow();
                // CreateCells builds one cell per grid column, so the three indexes below match
                // the column order.
                row.CreateCells(dataGridView);

                row.Cells[0].Value = result.MemberId;
                // The name is looked up on the client for each row; the server result only
                // supplies the id and rate.
                row.Cells[1].Value = DataInit.GetMemberNameById(result.MemberId);
                // The server holds the stored rate. It is converted to display text here, and back
                // with DisplayToRate when saving.
                row.Cells[2].Value = RateTransfer.RateToDisplayAsString(result.BackRate);

                dgvrResult[index++] = row;
            }

            return dgvrResult;
        }

        #endregion New Method

        /// <summary>
        /// Only the rate column gets numeric sorting. The id and name columns keep the grid's
        /// default comparison.
        /// </summary>
        private void dataGridView_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Index 2 is the rate column. This depends on the order of the three columns set up in
            // InitializeComponent.
            if (e.Column.Index == 2)
            {
                try
                {
                    // Rates are compared as numbers after removing thousands separators, so
                    // "1,200" sorts above "950".
                    e.SortResult = Convert.ToDouble(e.CellValue1.ToString().Replace(",", ""))
                        - Convert.ToDouble(e.CellValue2.ToString().Replace(",", "")) > 0 ?
                        1 : Convert.ToDouble(e.CellValue1.ToString().Replace(",", ""))
                        - Convert.ToDouble(e.CellValue2.ToString().Replace(",", "")) < 0 ? -1 : 0;
                    // If either value fails to convert, the catch skips this line and Handled
                    // stays false, so the grid falls back to its default comparison for that pair.
                    e.Handled = true;
                }
                catch
                {
                }
            }
        }
    }
}
