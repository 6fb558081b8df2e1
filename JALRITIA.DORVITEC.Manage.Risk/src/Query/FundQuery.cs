/*
 * Queries member fund records from a server and shows them page by page in a grid, and can export
 * all matching rows to a spreadsheet. OnActive stores the message sender and the data hub and
 * subscribes to message "665". The query button, the pager and the export button each fill the
 * shared QueryCondition and then call QueryFundInfo, which sends the request, registers its
 * sequence number and disables the query button. QueryResponsed matches each reply to a registered
 * sequence and routes it to the grid filler or to the export builder. Both paths apply their UI
 * changes through BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Risk.Freeze;
using JALRITIA.DORVITEC.Manage.Runtime;
using static JALRITIA.DORVITEC.Resources;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.Net;
using MessageBox = JALRITIA.DORVITEC.Controls.MessageBox;
using DataRow = System.Data.DataRow;

namespace JALRITIA.DORVITEC.Manage.Risk.Query
{
    /// <summary>
    /// 会员资金查询
    /// </summary>
    public class FundQuery : DORVITECControl
    {
        /// <summary>
        /// 查询条件
        /// </summary>
        public class QueryCondition
        {
            /// <summary>
            /// 会员编码
            /// </summary>
            public string Id { get; set; }

            /// <summary>
            /// 会员名称
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// 货币类型
            /// </summary>
            public string Type { get; set; }

            /// <summary>
            /// 冻结编号
            /// </summary>
            public string FrozenNum { get; set; }

            /// <summary>
            /// 起始
            /// </summary>
            public int Start { get; set; }

            /// <summary>
            /// 长度
            /// </summary>
            public int Limit { get; set; }
        }

        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Limited to 9 characters, with suggestions from DataInit.MemberIds once OnActive runs;
        /// its trimmed text is the Id filter.
        /// </summary>
        private FuzzySearchTextBox memberIdTextBox;
        /// <summary>
        /// Hidden along with its label and capped at 60 characters; the user never types into it.
        /// </summary>
        private TextBox memberNameTextBox;
        /// <summary>
        /// DropDownList style, so only entries from DataInit.Currencies can be selected, and a
        /// query needs one selected.
        /// </summary>
        private ComboBox currencyCombox;
        private Button queryButton;
        private Button clearButton;
        private Button btnExport;
        /// <summary>
        /// Its Paged event drives TurnPageControl_Paged. Its TotalSize comes from the last
        /// successful reply, and the export uses it as its page size.
        /// </summary>
        private TurnPageControl turnPageControl;
        /// <summary>
        /// Holds 25 read-only columns. Cell indexes in FundInfoPackage and the index rule in
        /// dgvFundInfo_SortCompare both depend on their order.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvFundInfo;
        /// <summary>
        /// Field numbers do not match grid positions. For example, Column2 is index 0, Column1 is
        /// index 1 and Column23 is index 2, as set by Columns.AddRange.
        /// </summary>
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column23;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column24;
        private DataGridViewTextBoxColumn Column25;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column10;
        private DataGridViewTextBoxColumn Column11;
        private DataGridViewTextBoxColumn Column12;
        private DataGridViewTextBoxColumn Column13;
        private DataGridViewTextBoxColumn Column14;
        private DataGridViewTextBoxColumn Column15;
        private DataGridViewTextBoxColumn Column16;
        private DataGridViewTextBoxColumn Column17;
        private DataGridViewTextBoxColumn Column18;
        private DataGridViewTextBoxColumn Column19;
        private DataGridViewTextBoxColumn Column20;
        private DataGridViewTextBoxColumn Column21;
        private DataGridViewTextBoxColumn Column22;
        /// <summary>
        /// Holds the filter of the last query and is reused by page turns and by the export.
        /// </summary>
        private QueryCondition queryCondition;

        /// <summary>
        /// Assigned in OnActive. QueryFundInfo needs it, so queries can run only after activation.
        /// </summary>
        Sender sender;
        /// <summary>
        /// Message hub indexed by message id, which is used here to attach and detach the "665"
        /// reply handler.
        /// </summary>
        Datas datas;

        /// <summary>
        /// Releases the components container only on explicit disposal (disposing true), then lets
        /// the base class dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is added to Controls first so that, as the Fill-docked control, it takes only
        /// the space left by the Top-docked condition box, button row and title strip and the
        /// Bottom-docked pager.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.memberIdTextBox = new JALRITIA.DORVITEC.Controls.FuzzySearchTextBox();
            this.memberNameTextBox = new System.Windows.Forms.TextBox();
            this.currencyCombox = new System.Windows.Forms.ComboBox();
            this.queryButton = new System.Windows.Forms.Button();
            this.clearButton = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.turnPageControl = new JALRITIA.DORVITEC.Controls.TurnPageControl();
            this.dgvFundInfo = new System.Windows.Forms.DataGridView();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            GroupBox gb1 = new System.Windows.Forms.GroupBox();
            TableLayoutPanel tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            Label lbl5 = new System.Windows.Forms.Label();
            Label label1 = new System.Windows.Forms.Label();
            Label label2 = new System.Windows.Forms.Label();
            TableLayoutPanel tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            ToolStrip toolStrip1 = new System.Windows.Forms.ToolStrip();
            ToolStripLabel tslTitle = new ToolStripLabel();
            gb1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFundInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // gb1
            // 
            gb1.Controls.Add(tableLayoutPanel2);
            gb1.Dock = System.Windows.Forms.DockStyle.Top;
            gb1.Location = new System.Drawing.Point(0, 0);
            gb1.Name = "gb1";
            gb1.Size = new System.Drawing.Size(800, 81);
            gb1.TabIndex = 2;
            gb1.TabStop = false;
            gb1.Text = "会员资金信息查询条件填写";
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 6;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayoutPanel2.Controls.Add(lbl5, 0, 1);
            tableLayoutPanel2.Controls.Add(label1, 0, 0);
            tableLayoutPanel2.Controls.Add(this.memberIdTextBox, 1, 0);
            tableLayoutPanel2.Controls.Add(label2, 3, 0);
            tableLayoutPanel2.Controls.Add(this.memberNameTextBox, 4, 0);
            tableLayoutPanel2.Controls.Add(this.currencyCombox, 1, 1);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(3, 19);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 2;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel2.Size = new System.Drawing.Size(794, 59);
            tableLayoutPanel2.TabIndex = 0;
            // 
            // lbl5
            // 
            lbl5.AutoSize = true;
            lbl5.Dock = System.Windows.Forms.DockStyle.Fill;
            lbl5.Location = new System.Drawing.Point(3, 30);
            lbl5.Name = "lbl5";
            lbl5.Size = new System.Drawing.Size(94, 30);
            lbl5.TabIndex = 20;
            lbl5.Text = "币种:";
            lbl5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = System.Windows.Forms.DockStyle.Fill;
            label1.Location = new System.Drawing.Point(3, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(94, 30);
            label1.TabIndex = 0;
            label1.Text = "会员编码:";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // memberIdTextBox
            // 
            this.memberIdTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memberIdTextBox.Location = new System.Drawing.Point(103, 3);
            this.memberIdTextBox.MaxLength = 9;
            this.memberIdTextBox.Name = "memberIdTextBox";
            this.memberIdTextBox.Size = new System.Drawing.Size(191, 23);
            this.memberIdTextBox.TabIndex = 14;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = System.Windows.Forms.DockStyle.Fill;
            label2.Location = new System.Drawing.Point(400, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(94, 30);
            label2.TabIndex = 18;
            label2.Text = "会员名称:";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            label2.Visible = false;
            // 
            // memberNameTextBox
            // 
            this.memberNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memberNameTextBox.Location = new System.Drawing.Point(500, 3);
            this.memberNameTextBox.MaxLength = 60;
            this.memberNameTextBox.Name = "memberNameTextBox";
            this.memberNameTextBox.Size = new System.Drawing.Size(191, 23);
            this.memberNameTextBox.TabIndex = 19;
            this.memberNameTextBox.Visible = false;
            // 
            // currencyCombox
            // 
            this.currencyCombox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.currencyCombox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.currencyCombox.FormattingEnabled = true;
            this.currencyCombox.Location = new System.Drawing.Point(103, 33);
            this.currencyCombox.Name = "currencyCombox";
            this.currencyCombox.Size = new System.Drawing.Size(191, 25);
            this.currencyCombox.TabIndex = 21;
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.ColumnCount = 4;
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel4.Controls.Add(this.queryButton, 1, 0);
            tableLayoutPanel4.Controls.Add(this.clearButton, 2, 0);
            tableLayoutPanel4.Controls.Add(this.btnExport, 3, 0);
            tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            tableLayoutPanel4.Location = new System.Drawing.Point(0, 81);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 1;
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel4.Size = new System.Drawing.Size(800, 30);
            tableLayoutPanel4.TabIndex = 39;
            // 
            // queryButton
            // 
            this.queryButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.queryButton.Location = new System.Drawing.Point(563, 3);
            this.queryButton.Name = "queryButton";
            this.queryButton.Size = new System.Drawing.Size(74, 24);
            this.queryButton.TabIndex = 0;
            this.queryButton.Text = "查询";
            this.queryButton.UseVisualStyleBackColor = true;
            this.queryButton.Click += new System.EventHandler(this.queryButton_Click);
            // 
            // clearButton
            // 
            this.clearButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.clearButton.Location = new System.Drawing.Point(643, 3);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(74, 24);
            this.clearButton.TabIndex = 1;
            this.clearButton.Text = "重置";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.Location = new System.Drawing.Point(723, 3);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(74, 24);
            this.btnExport.TabIndex = 2;
            this.btnExport.Text = "导出";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tslTitle});
            toolStrip1.Location = new System.Drawing.Point(0, 111);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(800, 25);
            toolStrip1.TabIndex = 40;
            toolStrip1.Text = "toolStrip1";
            // 
            // tslTitle
            // 
            tslTitle.Name = "tslTitle";
            tslTitle.Size = new System.Drawing.Size(80, 22);
            tslTitle.Text = "会员资金信息";
            // 
            // turnPageControl
            // 
            this.turnPageControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.turnPageControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.turnPageControl.GripStyle = ToolStripGripStyle.Hidden;
            this.turnPageControl.Location = new System.Drawing.Point(0, 575);
            this.turnPageControl.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.turnPageControl.Name = "turnPageControl";
            this.turnPageControl.Size = new System.Drawing.Size(800, 25);
            this.turnPageControl.TabIndex = 51;
            this.turnPageControl.TotalSize = 0;
            // 
            // dgvFundInfo
            // 
            this.dgvFundInfo.AllowUserToAddRows = false;
            this.dgvFundInfo.AllowUserToDeleteRows = false;
            this.dgvFundInfo.AllowUserToOrderColumns = true;
            this.dgvFundInfo.AllowUserToResizeRows = false;
            this.dgvFundInfo.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFundInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFundInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFundInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column2,
            this.Column1,
            this.Column23,
            this.Column9,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column24,
            this.Column25,
            this.Column8,
            this.Column10,
            this.Column11,
            this.Column12,
            this.Column13,
            this.Column14,
            this.Column15,
            this.Column16,
            this.Column17,
            this.Column18,
            this.Column19,
            this.Column20,
            this.Column21,
            this.Column22});
            this.dgvFundInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFundInfo.Location = new System.Drawing.Point(0, 136);
            this.dgvFundInfo.MultiSelect = false;
            this.dgvFundInfo.Name = "dgvFundInfo";
            this.dgvFundInfo.ReadOnly = true;
            this.dgvFundInfo.RowHeadersVisible = false;
            this.dgvFundInfo.RowTemplate.Height = 23;
            this.dgvFundInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFundInfo.Size = new System.Drawing.Size(800, 439);
            this.dgvFundInfo.TabIndex = 52;
            this.dgvFundInfo.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dgvFundInfo_SortCompare);
            // 
            // Column2
            // 
            this.Column2.HeaderText = "会员编码";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "会员名称";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column23
            // 
            this.Column23.HeaderText = "单位名称";
            this.Column23.Name = "Column23";
            this.Column23.ReadOnly = true;
            // 
            // Column9
            // 
            this.Column9.HeaderText = "货币";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "可用资金";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "报单冻结";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "风控冻结";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "交收冻结";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // Column7
            // 
            this.Column7.HeaderText = "定金占用(实收)";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.Width = 120;
            // 
            // Column24
            // 
            this.Column24.HeaderText = "定金占用(应收)";
            this.Column24.Name = "Column24";
            this.Column24.ReadOnly = true;
            this.Column24.Width = 120;
            // 
            // Column25
            // 
            this.Column25.HeaderText = "定金对冲";
            this.Column25.Name = "Column25";
            this.Column25.ReadOnly = true;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "账面价差";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            // 
            // Column10
            // 
            this.Column10.HeaderText = "入金";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            // 
            // Column11
            // 
            this.Column11.HeaderText = "出金";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            // 
            // Column12
            // 
            this.Column12.FillWeight = 110F;
            this.Column12.HeaderText = "交易手续费";
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            // 
            // Column13
            // 
            this.Column13.HeaderText = "可用资金调整";
            this.Column13.Name = "Column13";
            this.Column13.ReadOnly = true;
            this.Column13.Width = 150;
            // 
            // Column14
            // 
            this.Column14.HeaderText = "融资资金";
            this.Column14.Name = "Column14";
            this.Column14.ReadOnly = true;
            // 
            // Column15
            // 
            this.Column15.HeaderText = "动态权益";
            this.Column15.Name = "Column15";
            this.Column15.ReadOnly = true;
            // 
            // Column16
            // 
            this.Column16.HeaderText = "静态权益";
            this.Column16.Name = "Column16";
            this.Column16.ReadOnly = true;
            // 
            // Column17
            // 
            this.Column17.HeaderText = "交收手续费";
            this.Column17.Name = "Column17";
            this.Column17.ReadOnly = true;
            // 
            // Column18
            // 
            this.Column18.HeaderText = "应收货款";
            this.Column18.Name = "Column18";
            this.Column18.ReadOnly = true;
            // 
            // Column19
            // 
            this.Column19.HeaderText = "已付货款";
            this.Column19.Name = "Column19";
            this.Column19.ReadOnly = true;
            // 
            // Column20
            // 
            this.Column20.HeaderText = "退补货款";
            this.Column20.Name = "Column20";
            this.Column20.ReadOnly = true;
            // 
            // Column21
            // 
            this.Column21.HeaderText = "平仓盈亏";
            this.Column21.Name = "Column21";
            this.Column21.ReadOnly = true;
            // 
            // Column22
            // 
            this.Column22.HeaderText = "交收盈亏";
            this.Column22.Name = "Column22";
            this.Column22.ReadOnly = true;
            // 
            // FundQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvFundInfo);
            this.Controls.Add(this.turnPageControl);
            this.Controls.Add(toolStrip1);
            this.Controls.Add(tableLayoutPanel4);
            this.Controls.Add(gb1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FundQuery";
            this.Size = new System.Drawing.Size(800, 600);
            gb1.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            tableLayoutPanel4.ResumeLayout(false);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFundInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public FundQuery()
        {
            // Must run first because the combo box and pager used below are created here.
            InitializeComponent();

            // Created once and reused for the lifetime of the control, so page turns and export
            // see the filter of the last query.
            queryCondition = new FundQuery.QueryCondition();

            //获取币种
            currencyCombox.Items.AddRange(DataInit.Currencies);
            // With no currencies, SelectedIndex stays -1 and the query button refuses to send.
            if (currencyCombox.Items.Count > 0)
            {
                currencyCombox.SelectedIndex = 0;
                for (int i = 0; i < currencyCombox.Items.Count; i++)
                {
                    // Items that are not CurrencyInfo give null here and are skipped.
                    CurrencyInfo currencyInfo = currencyCombox.Items[i] as CurrencyInfo;
                    // Selects the currency of the active market's exchange when it is in the list.
                    // Otherwise the first item set above stays selected.
                    if (currencyInfo != null && currencyInfo.Id.Equals(DataInit.GetExchangeInfo(RuntimeValues.ActiveMarketId).CurId))
                    {
                        currencyCombox.SelectedIndex = i;
                        break;
                    }
                }
            }
            //翻页
            turnPageControl.Paged += new EventHandler<DataEventArgs<int, int, TurnPageType>>(TurnPageControl_Paged);
        }

        /// <summary>
        /// Data1 carries the new start offset and Data2 the page size chosen in the pager.
        /// </summary>
        private void TurnPageControl_Paged(object sender, DataEventArgs<int, int, TurnPageType> e)
        {
            // queryCondition is assigned only in the constructor.
            if (this.queryCondition == null)
            {
                return;
            }
            // A page turn changes only Start and Limit. Member, currency and frozen number stay
            // those of the last query.
            queryCondition.Start = e.Data1;
            queryCondition.Limit = e.Data2;

            // Emptying the grid right away means old rows are not shown while the new page is
            // awaited.
            if (dgvFundInfo.Rows.Count > 0)
            {
                dgvFundInfo.Rows.Clear();
            }
            QueryFundInfo();
        }

        /// <summary>
        /// 初始化会员模糊检索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="messageSender"></param>
        /// <param name="datas"></param>
        protected override void OnActive(object sender, object messageSender, object datas)
        {
            // Casts with as, so a messageSender of another type leaves sender null.
            this.sender = messageSender as Sender;
            this.datas = datas as Datas;
            // This handler is removed in OnInactive. Removal matches on target and method, so the
            // new delegate there detaches this one.
            this.datas ["665"] += new EventHandler(QueryResponsed);

            // Clearing first stops a repeated activation from adding the member ids a second time.
            memberIdTextBox.AutoCompleteCustomSource.Clear();
            memberIdTextBox.AutoCompleteCustomSource.AddRange(DataInit.MemberIds);
            memberIdTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            memberIdTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.memberIdTextBox.TextChanged += delegate(object s, EventArgs e)
            {
                // The hidden name box follows the member id, and its text is sent as the Name
                // filter.
                this.memberNameTextBox.Text = DataInit.GetMemberNameById(memberIdTextBox.Text.Trim());
            };

            // The base call comes after the reply handler is attached.
            base.OnActive(sender, messageSender, datas);

        }

        /// <summary>
        /// 移除事件处理
        /// </summary>
        /// <param name="sender"></param>
        protected override void OnInactive(object sender)
        {
            // Detaches the reply handler, so replies arriving while the control is inactive are
            // not processed here.
            datas ["665"] -= new EventHandler(QueryResponsed);
            base.OnInactive(sender);
        }

        /// <summary>
        /// Builds a fresh filter from the inputs and starts from the first page.
        /// </summary>
        private void queryButton_Click(object sender, EventArgs e)
        {
            if (this.queryCondition == null)
            {
                return;
            }
            // Reached when no currencies were loaded, because the DropDownList style never lets a
            // selection be removed by the user.
            if(this.currencyCombox.SelectedIndex<0)
            {
                MessageBox.Show(this, "请选择币种!","提示",new string[] {"确定"});
                return;
            }
            // Trimmed, so an id typed with spaces still matches, and an empty id is sent as an
            // empty string.
            queryCondition.Id = this.memberIdTextBox.Text.Trim();
            queryCondition.Name = this.memberNameTextBox.Text.Trim();

            // SelectedIndex was checked above, and the list holds currency infos from
            // DataInit.Currencies.
            queryCondition.Type = (this.currencyCombox.SelectedItem as CurrencyInfo).Id;
            
            // This screen never filters by frozen number.
            queryCondition.FrozenNum = null;
            // Offset 0 selects the first page.
            queryCondition.Start = 0;
            // A new query always restarts at the first page with the pager's current page size.
            queryCondition.Limit = this.turnPageControl.Limit;

            if (dgvFundInfo.Rows.Count > 0)
            {
                dgvFundInfo.Rows.Clear();
            }
            QueryFundInfo();
        }

        /// <summary>
        /// The single sender for the plain query, page turns and export. It sends all six
        /// QueryCondition fields, so callers must set Start and Limit before calling.
        /// </summary>
        private void QueryFundInfo()
        {
            JALRITIA.Net.Message queryFund = FrozenUnMoneyRequest.MemberFundInfo(queryCondition.Id, queryCondition.Name, queryCondition.Type, queryCondition.FrozenNum,
                    queryCondition.Start, queryCondition.Limit, null);
            // Send returns the sequence number that the reply will carry in Data2.
            long sequence = sender.Send(queryFund, null, null);
            // A sequence of 0 means the send failed. No sequence is then registered, and the query
            // button stays enabled.
            if (sequence != 0)
            {
                // Registers the sequence so QueryResponsed accepts the matching reply.
                base.AddSequence(sequence, null);
                queryButton.Enabled = false;
            }
            else
            {
                // On a failed send the grid was already cleared by the caller and stays empty.
                MessageBox.Show(this, "发送查询会员资金消息失败!","提示",new string[] {"确定"});
            }
        }

        /// <summary>
        /// Returns { Start, Limit, TotalSize, rows }, or null when the payload is missing or not a
        /// page of MemberFundInfo. The rows element is null when Results is null.
        /// </summary>
        private object[] FundInfoPackage(DataEventArgs<object, long, int> e)
        {
            // Data1 is the reply payload, and a missing payload gives null, which callers treat as
            // no data.
            if (e.Data1 == null)
            {
                return null;
            }
            // Any other payload type also gives null.
            PageResult<MemberFundInfoResponse.MemberFundInfo> fundInfos = e.Data1 as PageResult<MemberFundInfoResponse.MemberFundInfo>;
            if (fundInfos == null)
            {
                return null;
            }

            DataGridViewRow[] rows = null;
            if (fundInfos.Results != null)
            {
                // The array is sized to Results.Count, and counter fills it in the order of the
                // results.
                rows = new DataGridViewRow[fundInfos.Results.Count];
                int counter = 0;
                foreach (MemberFundInfoResponse.MemberFundInfo temp in fundInfos.Results)
                {
                    // CreateCells uses the grid as a template, giving the row one cell per column,
                    // 25 in all.
                    DataGridViewRow row = new DataGridViewRow();
                    // Cell indexes below follow the order of dgvFundInfo.Columns.AddRange, not the
                    // column field names. Reordering columns there means changing these indexes
                    // and the sort rule too.
                    row.CreateCells(dgvFundInfo);
                    rows[counter++] = row;

                    // Keeps the whole response object on the row, beside the display values in the
                    // cells.
                    row.Tag = temp;
                    
                    //会员编码
                    row.Cells [0].Value = temp.MemberId;
                    //会员名称
                    row.Cells [1].Value = temp.MemberName;
                    //单位名称
                    row.Cells [2].Value = temp.OfficeName;
                    //货币种类
                    row.Cells[3].Tag = temp.Currency;
                    // The Tag keeps the raw currency id, and the Value holds the looked-up info
                    // shown in the grid.
                    row.Cells[3].Value = DataInit.GetCurrencyInfo(temp.Currency);
                    //可用资金
                    row.Cells [4].Value = MoneyTransfer.StorageToAccountDisplay(temp.AvailableFund);
                    //报单冻结
                    row.Cells [5].Value = MoneyTransfer.StorageToAccountDisplay(temp.FrozenOrder);
                    //风控冻结
                    row.Cells [6].Value = MoneyTransfer.StorageToAccountDisplay(temp.FrozenRisk);
                    //交收冻结
                    row.Cells [7].Value = MoneyTransfer.StorageToAccountDisplay(temp.FrozenDelivery);
                    //已实收定金
                    row.Cells [8].Value = MoneyTransfer.StorageToAccountDisplay(temp.PositionOccp);
                    //已应收定金
                    row.Cells [9].Value = MoneyTransfer.StorageToAccountDisplay(temp.GetPositionOccp);
                    //定金对冲
                    row.Cells [10].Value = MoneyTransfer.StorageToAccountDisplay(temp.HegdeMargin);
                    //浮盈亏
                    row.Cells [11].Value = MoneyTransfer.StorageToAccountDisplay(temp.RealBalance);
                    //入金
                    row.Cells [12].Value = MoneyTransfer.StorageToAccountDisplay(temp.Ins);
                    //出金
                    row.Cells [13].Value = MoneyTransfer.StorageToAccountDisplay(temp.Outs);
                    //交易手续费
                    row.Cells [14].Value = MoneyTransfer.StorageToAccountDisplay(temp.TradePoundage);
                    //调整资金
                    row.Cells [15].Value = MoneyTransfer.StorageToAccountDisplay(temp.AdjustFund);
                    //融资资金
                    row.Cells [16].Value = MoneyTransfer.StorageToAccountDisplay(temp.FinancingFund);
                    
                    //动态权益
                    row.Cells [17].Value = MoneyTransfer.StorageToAccountDisplay(temp.DynamicRight);
                    //静态权益：
                    row.Cells [18].Value = MoneyTransfer.StorageToAccountDisplay(temp.StaticRight);
                    //交收手续费
                    row.Cells[19].Value = MoneyTransfer.StorageToAccountDisplay(temp.DeliveryPoundage);
                    //应收货款
                    row.Cells[20].Value = MoneyTransfer.StorageToAccountDisplay(temp.GotPayment);
                    //已付货款
                    row.Cells[21].Value = MoneyTransfer.StorageToAccountDisplay(temp.PaidPayment);
                    //退补货款
                    row.Cells[22].Value = MoneyTransfer.StorageToAccountDisplay(temp.PaymentBack);
                    //平仓盈亏
                    row.Cells[23].Value = MoneyTransfer.StorageToAccountDisplay(temp.CnyBalance);
                    //交收盈亏
                    row.Cells[24].Value = MoneyTransfer.StorageToAccountDisplay(temp.DeliveryBalance);
                }
            }

            // Start, Limit and TotalSize are copied from the reply even when Results is null, so
            // the pager still updates.
            return new object[] { fundInfos.Start, fundInfos.Limit, fundInfos.TotalSize, rows };
        }

        /// <summary>
        /// Fills the grid and pager from a page reply, or shows the result code on failure.
        /// </summary>
        private void QueryFundResponsed(DataEventArgs<object, long, int> ee)
        {
            // Data3 is the result code, and 0 means success.
            if (ee.Data3 == 0)
            {
                // Rows are built here, before BeginInvoke, and only added to the grid inside the
                // marshalled delegate.
                object[] data = FundInfoPackage(ee);
                // Marshals the grid and pager update onto the grid's UI thread.
                dgvFundInfo.BeginInvoke(new EventHandler(delegate(object ss, EventArgs ea)
                {    
                    // QueryFundInfo disabled the button on send, and every reply path enables it
                    // again.
                    queryButton.Enabled = true;
                    // The grid is cleared again here so a reply never appends to rows left from an
                    // earlier page.
                    this.dgvFundInfo.Rows.Clear();
                    // A null package leaves the grid empty and the pager unchanged, with the
                    // button already enabled again.
                    if (data == null)
                    {
                        return;
                    }
                    //会员资金信息
                    if (data [3] != null)
                    {
                        this.dgvFundInfo.Rows.AddRange((DataGridViewRow[])data [3]);
                        if (this.dgvFundInfo.Rows.Count > 0)
                        {
                            // Rows.AddRange would otherwise leave a row selected, so no selection
                            // shows until the user picks a row.
                            this.dgvFundInfo.ClearSelection();
                        }
                    }
                    // The pager takes start, limit and total from the server reply, not from the
                    // request.
                    turnPageControl.Start = (int)data [0];
                    turnPageControl.Limit = (int)data [1];
                    turnPageControl.TotalSize = (int)data [2];
                }));
            }
            else
            {
                // Failure replies also marshal to the UI thread before touching controls.
                this.BeginInvoke(new EventHandler(delegate(object st, EventArgs et)
                {
                    queryButton.Enabled = true;
                    // GetResultCode turns the numeric code into the message text shown.
                    MessageBox.Show(this, "错误:" + Resources.GetResultCode(ee.Data3),"错误",new string[] {"确定"});
                }));
            }
        }

        /// <summary>
        /// Builds export tables from the reply, using headers only to decide how many columns each
        /// table has.
        /// </summary>
        private DataTable[] ExportInfoPackage(List<string> headers, DataEventArgs<object, long, int> e, int limit)
        {
            // With no payload or no headers there is nothing to export, and ExportResponsed then
            // shows the no-data message.
            if (e.Data1 == null || headers.Count <= 0)
            {
                return null;
            }
            PageResult<MemberFundInfoResponse.MemberFundInfo> fundInfos = e.Data1 as PageResult<MemberFundInfoResponse.MemberFundInfo>;
            // A total of zero also gives null, which keeps the ceiling division below from
            // producing an empty array.
            if (fundInfos == null || fundInfos.TotalSize <= 0)
            {
                return null;
            }

            // The table count is the ceiling of TotalSize / limit, e.g. 250 rows with limit 100
            // gives 3. ExportResponsed passes the pager's total as limit, so when the reply
            // reports the same total this is 1.
            DataTable[] dataTables = new DataTable[fundInfos.TotalSize % limit == 0 ? fundInfos.TotalSize / limit: (fundInfos.TotalSize / limit) + 1];
            object[] data = FundInfoPackage(e);
            // Reusing FundInfoPackage means the export holds the same display values as the grid
            // cells, including the currency object in cell 3.
            DataGridViewRow[] rows = data [3] as DataGridViewRow[];
            // Null when the reply had no Results list.
            if (rows == null)
            {
                return null;
            }

            // Each table gets one unnamed column per header and then a row for each grid row built
            // from this reply.
            for (int i = 0; i < dataTables.Length; i++)
            {
                DataTable dataTable = new DataTable();
                foreach (string head in headers)
                {
                    // Columns are unnamed and matched by position, so there must be at least as
                    // many headers as cells per row (25).
                    dataTable.Columns.Add();
                }
                for (int j = 0; j < rows.Length; j++)
                {
                    DataRow dr = dataTable.NewRow();
                    for (int k = 0; k < rows[j].Cells.Count; k++)
                    {
                        // Copies cell values by index, so column k of the table holds the value of
                        // grid column k.
                        dr [k] = rows[j].Cells [k].Value;
                    }
                    dataTable.Rows.Add(dr);
                }
                dataTables [i] = dataTable;
            }

            return dataTables;
        }

        /// <summary>
        /// Handles the reply to the export request and writes the spreadsheet on the UI thread.
        /// </summary>
        private void ExportResponsed(DataEventArgs<object, long, int> e)
        {
            if (e.Data3 == 0)
            {
                //表头
                List<string> Heads = new List<string>();
                // Headers follow the grid's column index order, which matches the cell order used
                // when the rows were built.
                for (int i = 0; i < this.dgvFundInfo.ColumnCount; i++)
                {
                    Heads.Add(dgvFundInfo.Columns [i].HeaderText);
                }
                // The pager's total is the limit, the same value btnExport_Click sent as the page
                // size.
                DataTable[] dts = ExportInfoPackage(Heads, e, turnPageControl.TotalSize);
                base.BeginInvoke(new EventHandler(delegate(object s, EventArgs t)
                {
                    // Both buttons are enabled again, which also returns QueryResponsed to routing
                    // replies to the grid.
                    queryButton.Enabled = true;
                    btnExport.Enabled = true;
                    if (dts != null && dts.Length > 0 && Heads.Count > 0)
                    {
                        // Export reports success as a bool, and false produces the failure
                        // message.
                        if (!ExportExcel.Export("会员资金信息", Heads, dts))
                        {
                            MessageBox.Show(this, "导出失败","错误",new string[] {"确定"});
                        }
                    }
                    else
                    {
                        // Reached when the reply was empty or could not be packaged.
                        MessageBox.Show(this, "没有有效数据","提示",new string[] {"确定"});
                    }
                }));
            }
            else
            {
                // On a failure code both buttons are enabled again, so a later reply is treated as
                // a grid reply.
                base.BeginInvoke(new EventHandler(delegate(object st, EventArgs et)
                {
                    queryButton.Enabled = true;
                    btnExport.Enabled = true;
                    MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3),"错误",new string[] {"确定"});
                }));
            }
        }

        /// <summary>
        /// Responses for the plain query and for the export share message "665". The export
        /// button's state tells them apart: btnExport_Click disables it before sending and
        /// ExportResponsed enables it again, so while it is disabled the reply is treated as export
        /// data.
        /// </summary>
        private void QueryResponsed(object sebder, EventArgs e)
        {
            // Data2 carries the sequence number and Data3 the result code.
            DataEventArgs<object, long, int> ee = e as DataEventArgs<object, long, int>;
            // RemoveSequence succeeds only for sequences registered by AddSequence in
            // QueryFundInfo, so replies to requests this control did not send are ignored.
            if (this.RemoveSequence(ee.Data2))
            {
                // Enabled means no export is pending, so the reply is a grid page.
                if (btnExport.Enabled)
                {
                    QueryFundResponsed(ee);
                }
                else
                {
                    ExportResponsed(ee);
                }
            }
        }

        /// <summary>
        /// Empties both text boxes and puts the currency back on the first item.
        /// </summary>
        private void clearButton_Click(object sender, EventArgs e)
        {
            // Only the inputs are reset. The grid, pager and last query stay as they are.
            this.memberIdTextBox.Text = this.memberNameTextBox.Text = string.Empty;
            if (this.currencyCombox.Items.Count > 0)
            {
                // Selects the first currency, not the exchange currency chosen in the constructor.
                this.currencyCombox.SelectedIndex = 0;
            }
            else
            {
                // With no currencies loaded, the combo stays unselected, and queryButton_Click
                // then refuses to query.
                this.currencyCombox.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Re-sends the last query with one page sized to hold every row, and routes the reply to
        /// the export.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // TotalSize is above zero only after a reply reported rows. The check also keeps the
            // divisor in ExportInfoPackage from being zero.
            if (this.turnPageControl.TotalSize <= 0)
            {
                // Called without an owner window, unlike the other message boxes here.
                MessageBox.Show("没有导出数据", "提示", new string[] { "确定" });
                return;
            }
            if (this.queryCondition == null)
            {
                return;
            }
            //查询全部数据
            queryCondition.Start = 0;
            // The export asks for every row in a single page, sized by the total from the last
            // successful reply. The filter fields are still those of the last query, not what the
            // text boxes now show.
            queryCondition.Limit = this.turnPageControl.TotalSize;

            // Must be set before the send so the reply, whenever it arrives, is routed to
            // ExportResponsed.
            this.btnExport.Enabled = false;
            QueryFundInfo();
        }

        /// <summary>
        /// Columns 0 to 2 (id, name, company) are left to the grid's default text sort.
        /// </summary>
        private void dgvFundInfo_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Example: "1,234.50" against "987" becomes 1234.5 minus 987, which is positive, so
            // SortResult is 1. "12%" is compared as 12.
            if (e.Column.Index > 2)
            {
                try
                {
                    // From index 3 onward, cells are compared as numbers after removing thousands
                    // separators and percent signs. A value that will not parse, such as the
                    // currency cell, throws. The catch then leaves Handled false, so the grid's
                    // default comparison is used.
                    e.SortResult = Convert.ToDouble(e.CellValue1.ToString().Replace(",", "").Replace("%", "")) - Convert.ToDouble(e.CellValue2.ToString().Replace(",", "").Replace("%", "")) > 0 ? 1 : (Convert.ToDouble(e.CellValue1.ToString().Replace(",", "").Replace("%", "")) - Convert.ToDouble(e.CellValue2.ToString().Replace(",", "").Replace("%", "")) < 0 ? -1 : 0);
                    // Marks the comparison as done so the grid uses SortResult and skips its own
                    // comparison.
                    e.Handled = true;
                }
                catch
                {
                }
            }
        }
    }
}
