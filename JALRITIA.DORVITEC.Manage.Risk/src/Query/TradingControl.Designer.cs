namespace JALRITIA.DORVITEC.Manage.Risk.Query {
    partial class TradingControl {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.Windows.Forms.GroupBox gb1;
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label7;
            System.Windows.Forms.Label label4;
            System.Windows.Forms.Label label6;
            System.Windows.Forms.Label label8;
            System.Windows.Forms.Label label10;
            System.Windows.Forms.Label label5;
            System.Windows.Forms.Label label9;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
            System.Windows.Forms.ToolStrip tsp1;
            System.Windows.Forms.ToolStripLabel toolStripLabel1;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.txtOppMemberId = new JALRITIA.DORVITEC.Controls.FuzzySearchTextBox();
            this.cbbBuySell = new System.Windows.Forms.ComboBox();
            this.dateTimeEnd = new JALRITIA.DORVITEC.Controls.DateTimePicker();
            this.label12 = new System.Windows.Forms.Label();
            this.txtContractId = new JALRITIA.DORVITEC.Controls.FuzzySearchTextBox();
            this.txtPriceLow = new JALRITIA.DORVITEC.Controls.MoneyTextBox();
            this.txtPriceHigh = new JALRITIA.DORVITEC.Controls.MoneyTextBox();
            this.txtDealLow = new JALRITIA.DORVITEC.Controls.NumberTextBox();
            this.txtDealHigh = new JALRITIA.DORVITEC.Controls.NumberTextBox();
            this.dateTimeStart = new JALRITIA.DORVITEC.Controls.DateTimePicker();
            this.label11 = new System.Windows.Forms.Label();
            this.cbbDealType = new System.Windows.Forms.ComboBox();
            this.txtMemberId = new JALRITIA.DORVITEC.Controls.FuzzySearchTextBox();
            this.btnQuery = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.turnPageControl = new JALRITIA.DORVITEC.Controls.TurnPageControl();
            this.dgvDealInfo = new System.Windows.Forms.DataGridView();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            gb1 = new System.Windows.Forms.GroupBox();
            label1 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            tsp1 = new System.Windows.Forms.ToolStrip();
            toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            gb1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            tableLayoutPanel5.SuspendLayout();
            tsp1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDealInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // gb1
            // 
            gb1.Controls.Add(this.tableLayoutPanel3);
            gb1.Dock = System.Windows.Forms.DockStyle.Top;
            gb1.Location = new System.Drawing.Point(0, 0);
            gb1.Name = "gb1";
            gb1.Size = new System.Drawing.Size(800, 172);
            gb1.TabIndex = 0;
            gb1.TabStop = false;
            gb1.Text = "成交单查询条件填写";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 10;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 102F));
            this.tableLayoutPanel3.Controls.Add(this.txtOppMemberId, 6, 1);
            this.tableLayoutPanel3.Controls.Add(this.cbbBuySell, 6, 2);
            this.tableLayoutPanel3.Controls.Add(label1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(label7, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.dateTimeEnd, 6, 3);
            this.tableLayoutPanel3.Controls.Add(label4, 5, 2);
            this.tableLayoutPanel3.Controls.Add(this.label12, 5, 1);
            this.tableLayoutPanel3.Controls.Add(label6, 5, 3);
            this.tableLayoutPanel3.Controls.Add(this.txtContractId, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.txtPriceLow, 1, 4);
            this.tableLayoutPanel3.Controls.Add(label8, 2, 4);
            this.tableLayoutPanel3.Controls.Add(this.txtPriceHigh, 3, 4);
            this.tableLayoutPanel3.Controls.Add(label10, 5, 4);
            this.tableLayoutPanel3.Controls.Add(label5, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.txtDealLow, 6, 4);
            this.tableLayoutPanel3.Controls.Add(label9, 7, 4);
            this.tableLayoutPanel3.Controls.Add(this.txtDealHigh, 8, 4);
            this.tableLayoutPanel3.Controls.Add(this.dateTimeStart, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.label11, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.cbbDealType, 1, 2);
            this.tableLayoutPanel3.Controls.Add(label2, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.txtMemberId, 1, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 19);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 5;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(794, 150);
            this.tableLayoutPanel3.TabIndex = 1;
            // 
            // txtOppMemberId
            // 
            this.tableLayoutPanel3.SetColumnSpan(this.txtOppMemberId, 3);
            this.txtOppMemberId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtOppMemberId.Location = new System.Drawing.Point(499, 33);
            this.txtOppMemberId.MaxLength = 9;
            this.txtOppMemberId.Name = "txtOppMemberId";
            this.txtOppMemberId.Size = new System.Drawing.Size(190, 23);
            this.txtOppMemberId.TabIndex = 16;
            // 
            // cbbBuySell
            // 
            this.tableLayoutPanel3.SetColumnSpan(this.cbbBuySell, 3);
            this.cbbBuySell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbbBuySell.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbBuySell.FormattingEnabled = true;
            this.cbbBuySell.Location = new System.Drawing.Point(499, 63);
            this.cbbBuySell.Name = "cbbBuySell";
            this.cbbBuySell.Size = new System.Drawing.Size(190, 25);
            this.cbbBuySell.TabIndex = 7;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = System.Windows.Forms.DockStyle.Fill;
            label1.Location = new System.Drawing.Point(3, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(94, 30);
            label1.TabIndex = 0;
            label1.Text = "合约编码:";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Dock = System.Windows.Forms.DockStyle.Fill;
            label7.Location = new System.Drawing.Point(3, 120);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(94, 30);
            label7.TabIndex = 9;
            label7.Text = "价格波动:";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dateTimeEnd
            // 
            this.tableLayoutPanel3.SetColumnSpan(this.dateTimeEnd, 3);
            this.dateTimeEnd.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dateTimeEnd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeEnd.Location = new System.Drawing.Point(499, 93);
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.Size = new System.Drawing.Size(190, 23);
            this.dateTimeEnd.TabIndex = 18;
            this.dateTimeEnd.Value = null;
            this.dateTimeEnd.ValueChanged += new System.EventHandler(this.dateTimeEnd_ValueChanged);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Dock = System.Windows.Forms.DockStyle.Fill;
            label4.Location = new System.Drawing.Point(399, 60);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(94, 30);
            label4.TabIndex = 6;
            label4.Text = "买/卖:";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label12.Location = new System.Drawing.Point(399, 30);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(94, 30);
            this.label12.TabIndex = 15;
            this.label12.Text = "对手会员编码:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Dock = System.Windows.Forms.DockStyle.Fill;
            label6.Location = new System.Drawing.Point(399, 90);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(94, 30);
            label6.TabIndex = 10;
            label6.Text = "结束时间:";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtContractId
            // 
            this.tableLayoutPanel3.SetColumnSpan(this.txtContractId, 3);
            this.txtContractId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtContractId.Location = new System.Drawing.Point(103, 3);
            this.txtContractId.MaxLength = 10;
            this.txtContractId.Name = "txtContractId";
            this.txtContractId.Size = new System.Drawing.Size(190, 23);
            this.txtContractId.TabIndex = 1;
            // 
            // txtPriceLow
            // 
            this.txtPriceLow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPriceLow.Location = new System.Drawing.Point(103, 123);
            this.txtPriceLow.Multiline = true;
            this.txtPriceLow.Name = "txtPriceLow";
            this.txtPriceLow.Size = new System.Drawing.Size(82, 24);
            this.txtPriceLow.TabIndex = 17;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Dock = System.Windows.Forms.DockStyle.Fill;
            label8.Location = new System.Drawing.Point(191, 120);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(14, 30);
            label8.TabIndex = 14;
            label8.Text = "—";
            label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtPriceHigh
            // 
            this.txtPriceHigh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPriceHigh.Location = new System.Drawing.Point(211, 123);
            this.txtPriceHigh.Multiline = true;
            this.txtPriceHigh.Name = "txtPriceHigh";
            this.txtPriceHigh.Size = new System.Drawing.Size(82, 24);
            this.txtPriceHigh.TabIndex = 18;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Dock = System.Windows.Forms.DockStyle.Fill;
            label10.Location = new System.Drawing.Point(399, 120);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(94, 30);
            label10.TabIndex = 16;
            label10.Text = "交易数量:";
            label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Dock = System.Windows.Forms.DockStyle.Fill;
            label5.Location = new System.Drawing.Point(3, 90);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(94, 30);
            label5.TabIndex = 8;
            label5.Text = "开始时间:";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDealLow
            // 
            this.txtDealLow.DecimalEnabled = false;
            this.txtDealLow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDealLow.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtDealLow.Location = new System.Drawing.Point(499, 123);
            this.txtDealLow.MaxLength = 15;
            this.txtDealLow.Name = "txtDealLow";
            this.txtDealLow.NegativeEnabled = false;
            this.txtDealLow.Size = new System.Drawing.Size(82, 23);
            this.txtDealLow.TabIndex = 12;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Dock = System.Windows.Forms.DockStyle.Fill;
            label9.Location = new System.Drawing.Point(587, 120);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(14, 30);
            label9.TabIndex = 15;
            label9.Text = "—";
            label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtDealHigh
            // 
            this.txtDealHigh.DecimalEnabled = false;
            this.txtDealHigh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDealHigh.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtDealHigh.Location = new System.Drawing.Point(607, 123);
            this.txtDealHigh.MaxLength = 15;
            this.txtDealHigh.Name = "txtDealHigh";
            this.txtDealHigh.NegativeEnabled = false;
            this.txtDealHigh.Size = new System.Drawing.Size(82, 23);
            this.txtDealHigh.TabIndex = 13;
            // 
            // dateTimeStart
            // 
            this.tableLayoutPanel3.SetColumnSpan(this.dateTimeStart, 3);
            this.dateTimeStart.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dateTimeStart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateTimeStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeStart.Location = new System.Drawing.Point(103, 93);
            this.dateTimeStart.Name = "dateTimeStart";
            this.dateTimeStart.Size = new System.Drawing.Size(190, 23);
            this.dateTimeStart.TabIndex = 17;
            this.dateTimeStart.Value = null;
            this.dateTimeStart.ValueChanged += new System.EventHandler(this.dateTimeStart_ValueChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label11.Location = new System.Drawing.Point(3, 60);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(94, 30);
            this.label11.TabIndex = 13;
            this.label11.Text = "交易类型:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbbDealType
            // 
            this.tableLayoutPanel3.SetColumnSpan(this.cbbDealType, 3);
            this.cbbDealType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbbDealType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbDealType.FormattingEnabled = true;
            this.cbbDealType.Location = new System.Drawing.Point(103, 63);
            this.cbbDealType.Name = "cbbDealType";
            this.cbbDealType.Size = new System.Drawing.Size(190, 25);
            this.cbbDealType.TabIndex = 14;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = System.Windows.Forms.DockStyle.Fill;
            label2.Location = new System.Drawing.Point(3, 30);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(94, 30);
            label2.TabIndex = 2;
            label2.Text = "会员编码:";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMemberId
            // 
            this.tableLayoutPanel3.SetColumnSpan(this.txtMemberId, 3);
            this.txtMemberId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMemberId.Location = new System.Drawing.Point(103, 33);
            this.txtMemberId.MaxLength = 9;
            this.txtMemberId.Name = "txtMemberId";
            this.txtMemberId.Size = new System.Drawing.Size(190, 23);
            this.txtMemberId.TabIndex = 3;
            // 
            // tableLayoutPanel5
            // 
            tableLayoutPanel5.ColumnCount = 4;
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel5.Controls.Add(this.btnQuery, 1, 0);
            tableLayoutPanel5.Controls.Add(this.btnClear, 2, 0);
            tableLayoutPanel5.Controls.Add(this.btnExport, 3, 0);
            tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Top;
            tableLayoutPanel5.Location = new System.Drawing.Point(0, 172);
            tableLayoutPanel5.Name = "tableLayoutPanel5";
            tableLayoutPanel5.RowCount = 1;
            tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel5.Size = new System.Drawing.Size(800, 30);
            tableLayoutPanel5.TabIndex = 7;
            // 
            // btnQuery
            // 
            this.btnQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQuery.Location = new System.Drawing.Point(563, 3);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(74, 24);
            this.btnQuery.TabIndex = 2;
            this.btnQuery.Text = "查询";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.Location = new System.Drawing.Point(643, 3);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(74, 24);
            this.btnClear.TabIndex = 1;
            this.btnClear.Text = "重置";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.Location = new System.Drawing.Point(723, 3);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(74, 24);
            this.btnExport.TabIndex = 3;
            this.btnExport.Text = "导出";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // tsp1
            // 
            tsp1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripLabel1});
            tsp1.Location = new System.Drawing.Point(0, 202);
            tsp1.Name = "tsp1";
            tsp1.Size = new System.Drawing.Size(800, 25);
            tsp1.TabIndex = 37;
            tsp1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            toolStripLabel1.Name = "toolStripLabel1";
            toolStripLabel1.Size = new System.Drawing.Size(92, 22);
            toolStripLabel1.Text = "会员成交单信息";
            // 
            // turnPageControl
            // 
            this.turnPageControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.turnPageControl.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.turnPageControl.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.turnPageControl.Location = new System.Drawing.Point(0, 575);
            this.turnPageControl.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.turnPageControl.Name = "turnPageControl";
            this.turnPageControl.Size = new System.Drawing.Size(800, 25);
            this.turnPageControl.TabIndex = 40;
            this.turnPageControl.TotalSize = 0;
            // 
            // dgvDealInfo
            // 
            this.dgvDealInfo.AllowUserToAddRows = false;
            this.dgvDealInfo.AllowUserToDeleteRows = false;
            this.dgvDealInfo.AllowUserToOrderColumns = true;
            this.dgvDealInfo.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgvDealInfo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDealInfo.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDealInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDealInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDealInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column2,
            this.Column4,
            this.Column3,
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column8,
            this.Column9,
            this.Column10,
            this.Column11,
            this.Column13,
            this.Column14,
            this.Column21,
            this.Column18,
            this.Column17,
            this.Column16,
            this.Column15,
            this.Column12,
            this.Column1,
            this.Column19,
            this.Column20,
            this.Column22});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDealInfo.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDealInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDealInfo.Location = new System.Drawing.Point(0, 227);
            this.dgvDealInfo.MultiSelect = false;
            this.dgvDealInfo.Name = "dgvDealInfo";
            this.dgvDealInfo.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDealInfo.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvDealInfo.RowHeadersVisible = false;
            this.dgvDealInfo.RowTemplate.Height = 23;
            this.dgvDealInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDealInfo.Size = new System.Drawing.Size(800, 348);
            this.dgvDealInfo.TabIndex = 43;
            this.dgvDealInfo.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dgvDealInfo_SortCompare);
            // 
            // Column2
            // 
            this.Column2.HeaderText = "成交单号";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "会员编码";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "合约编码";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "买/卖";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "开平仓标记";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // Column7
            // 
            this.Column7.HeaderText = "成交价格";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "成交数量";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            // 
            // Column9
            // 
            this.Column9.HeaderText = "仓单数量";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            // 
            // Column10
            // 
            this.Column10.HeaderText = "手续费";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            // 
            // Column11
            // 
            this.Column11.HeaderText = "转让盈亏";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            // 
            // Column13
            // 
            this.Column13.HeaderText = "成交时间";
            this.Column13.Name = "Column13";
            this.Column13.ReadOnly = true;
            this.Column13.Width = 150;
            // 
            // Column14
            // 
            this.Column14.HeaderText = "对手会员编码";
            this.Column14.Name = "Column14";
            this.Column14.ReadOnly = true;
            this.Column14.Width = 200;
            // 
            // Column21
            // 
            this.Column21.HeaderText = "开仓成本";
            this.Column21.Name = "Column21";
            this.Column21.ReadOnly = true;
            // 
            // Column18
            // 
            this.Column18.HeaderText = "持仓成本";
            this.Column18.Name = "Column18";
            this.Column18.ReadOnly = true;
            // 
            // Column17
            // 
            this.Column17.HeaderText = "定金占用(应收)";
            this.Column17.Name = "Column17";
            this.Column17.ReadOnly = true;
            this.Column17.Visible = false;
            // 
            // Column16
            // 
            this.Column16.HeaderText = "操作类型";
            this.Column16.Name = "Column16";
            this.Column16.ReadOnly = true;
            // 
            // Column15
            // 
            this.Column15.HeaderText = "成交类型";
            this.Column15.Name = "Column15";
            this.Column15.ReadOnly = true;
            // 
            // Column12
            // 
            this.Column12.HeaderText = "订货序号";
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            this.Column12.Width = 120;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "报单编码";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 120;
            // 
            // Column19
            // 
            this.Column19.HeaderText = "对手报单编码";
            this.Column19.Name = "Column19";
            this.Column19.ReadOnly = true;
            this.Column19.Width = 120;
            // 
            // Column20
            // 
            this.Column20.HeaderText = "委托时间";
            this.Column20.Name = "Column20";
            this.Column20.ReadOnly = true;
            this.Column20.Width = 150;
            // 
            // Column22
            // 
            this.Column22.HeaderText = "汇率";
            this.Column22.Name = "Column22";
            this.Column22.ReadOnly = true;
            this.Column22.Width = 60;
            // 
            // TradingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvDealInfo);
            this.Controls.Add(this.turnPageControl);
            this.Controls.Add(tsp1);
            this.Controls.Add(tableLayoutPanel5);
            this.Controls.Add(gb1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TradingControl";
            this.Size = new System.Drawing.Size(800, 600);
            gb1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            tableLayoutPanel5.ResumeLayout(false);
            tsp1.ResumeLayout(false);
            tsp1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDealInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private JALRITIA.DORVITEC.Controls.FuzzySearchTextBox txtContractId;
        private JALRITIA.DORVITEC.Controls.FuzzySearchTextBox txtMemberId;
        private System.Windows.Forms.ComboBox cbbBuySell;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private JALRITIA.DORVITEC.Controls.NumberTextBox txtDealHigh;
        private JALRITIA.DORVITEC.Controls.NumberTextBox txtDealLow;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnQuery;
        private JALRITIA.DORVITEC.Controls.TurnPageControl turnPageControl;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cbbDealType;
        private System.Windows.Forms.Label label12;
        private JALRITIA.DORVITEC.Controls.FuzzySearchTextBox txtOppMemberId;
        private System.Windows.Forms.DataGridView dgvDealInfo;
        private JALRITIA.DORVITEC.Controls.DateTimePicker dateTimeStart;
        private JALRITIA.DORVITEC.Controls.DateTimePicker dateTimeEnd;
        private JALRITIA.DORVITEC.Controls.MoneyTextBox txtPriceLow;
        private JALRITIA.DORVITEC.Controls.MoneyTextBox txtPriceHigh;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column13;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column14;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column21;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column18;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column17;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column16;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column15;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column19;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column20;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column22;
    }
}
