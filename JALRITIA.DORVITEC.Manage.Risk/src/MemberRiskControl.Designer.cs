namespace JALRITIA.DORVITEC.Manage.Risk
{
    partial class MemberRiskControl
    {
        #region Component Designer generated code

        /// <summary>
        /// Lays out the fields that the other pieces declare and wires the handlers they define.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            JALRITIA.DORVITEC.Trade.Quotation.DefaultColors defaultColors1 = new JALRITIA.DORVITEC.Trade.Quotation.DefaultColors();
            this.riskFormula = new System.Windows.Forms.ComboBox();
            this.riskGroup = new System.Windows.Forms.ComboBox();
            this.resetButton = new System.Windows.Forms.Button();
            this.queryButton = new System.Windows.Forms.Button();
            this.actButton = new System.Windows.Forms.Button();
            this.riskExcept = new JALRITIA.DORVITEC.Controls.NumberTextBox();
            this.unitCombox = new System.Windows.Forms.ComboBox();
            this.typeComboBox = new System.Windows.Forms.ComboBox();
            this.nValueTextBox = new JALRITIA.DORVITEC.Controls.NumberTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.memberName = new System.Windows.Forms.TextBox();
            this.memberPosition = new System.Windows.Forms.DataGridView();
            this.orderList = new System.Windows.Forms.DataGridView();
            this.dealList = new System.Windows.Forms.DataGridView();
            this.memberFund = new System.Windows.Forms.DataGridView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel5 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.contractQuotation = new JALRITIA.DORVITEC.Trade.Quotation.ContractQuotation();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tsp2 = new System.Windows.Forms.ToolStrip();
            this.memberId = new JALRITIA.DORVITEC.Controls.FuzzySearchTextBox();
            this.btnPreAct = new System.Windows.Forms.Button();
            this.txtAvlbFundExcept = new System.Windows.Forms.TextBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tscboxCloseType = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel6 = new System.Windows.Forms.ToolStripLabel();
            this.pnl = new System.Windows.Forms.Panel();
            this.lblSellDeposit = new System.Windows.Forms.Label();
            this.lblBuyDeposit = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblSellQtt = new System.Windows.Forms.Label();
            this.lblBuyQtt = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblSellAvlbQtt = new System.Windows.Forms.Label();
            this.lblBuyAvlbQtt = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtFreeDisposit = new System.Windows.Forms.TextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column33 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column35 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column34 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn33 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn34 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn35 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn36 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn37 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memberFund)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memberPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dealList)).BeginInit();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pnl.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.tsp2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Panel1.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer3.Panel1.Controls.Add(this.panel1);
            this.splitContainer3.Panel2.Controls.Add(this.contractQuotation);
            this.splitContainer3.Panel2.Controls.Add(this.tsp2);
            this.splitContainer3.Size = new System.Drawing.Size(1200, 700);
            this.splitContainer3.SplitterDistance = 930;
            this.splitContainer3.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.memberId);
            this.panel1.Controls.Add(this.memberName);
            this.panel1.Controls.Add(this.riskGroup);
            this.panel1.Controls.Add(this.riskFormula);
            this.panel1.Controls.Add(this.riskExcept);
            this.panel1.Controls.Add(this.typeComboBox);
            this.panel1.Controls.Add(this.nValueTextBox);
            this.panel1.Controls.Add(this.unitCombox);
            this.panel1.Controls.Add(this.queryButton);
            this.panel1.Controls.Add(this.resetButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(930, 60);
            this.panel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "会员编码";
            // 
            // memberId
            // 
            this.memberId.Location = new System.Drawing.Point(72, 5);
            this.memberId.Name = "memberId";
            this.memberId.Size = new System.Drawing.Size(100, 21);
            this.memberId.TabIndex = 1;
            // 
            // memberName
            // 
            this.memberName.Location = new System.Drawing.Point(178, 5);
            this.memberName.Name = "memberName";
            this.memberName.Size = new System.Drawing.Size(120, 21);
            this.memberName.TabIndex = 2;
            this.memberName.ReadOnly = true;
            // 
            // riskGroup
            // 
            this.riskGroup.Location = new System.Drawing.Point(304, 5);
            this.riskGroup.Name = "riskGroup";
            this.riskGroup.Size = new System.Drawing.Size(120, 21);
            this.riskGroup.TabIndex = 3;
            this.riskGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // riskFormula
            // 
            this.riskFormula.Location = new System.Drawing.Point(430, 5);
            this.riskFormula.Name = "riskFormula";
            this.riskFormula.Size = new System.Drawing.Size(300, 21);
            this.riskFormula.TabIndex = 4;
            this.riskFormula.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // riskExcept
            // 
            this.riskExcept.Location = new System.Drawing.Point(8, 33);
            this.riskExcept.Name = "riskExcept";
            this.riskExcept.Size = new System.Drawing.Size(80, 21);
            this.riskExcept.TabIndex = 5;
            this.riskExcept.Text = "0";
            // 
            // typeComboBox
            // 
            this.typeComboBox.Location = new System.Drawing.Point(94, 33);
            this.typeComboBox.Name = "typeComboBox";
            this.typeComboBox.Size = new System.Drawing.Size(160, 21);
            this.typeComboBox.TabIndex = 6;
            this.typeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.typeComboBox.SelectedIndexChanged += new System.EventHandler(this.cbbType_SelectedIndexChanged);
            // 
            // nValueTextBox
            // 
            this.nValueTextBox.Location = new System.Drawing.Point(260, 33);
            this.nValueTextBox.Name = "nValueTextBox";
            this.nValueTextBox.Size = new System.Drawing.Size(100, 21);
            this.nValueTextBox.TabIndex = 7;
            // 
            // unitCombox
            // 
            this.unitCombox.Location = new System.Drawing.Point(366, 33);
            this.unitCombox.Name = "unitCombox";
            this.unitCombox.Size = new System.Drawing.Size(80, 21);
            this.unitCombox.TabIndex = 8;
            this.unitCombox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // queryButton
            // 
            this.queryButton.Location = new System.Drawing.Point(740, 4);
            this.queryButton.Name = "queryButton";
            this.queryButton.Size = new System.Drawing.Size(75, 23);
            this.queryButton.TabIndex = 9;
            this.queryButton.Text = "查询";
            this.queryButton.UseVisualStyleBackColor = true;
            this.queryButton.Click += new System.EventHandler(this.queryButton_Click);
            // 
            // resetButton
            // 
            this.resetButton.Location = new System.Drawing.Point(740, 32);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(75, 23);
            this.resetButton.TabIndex = 10;
            this.resetButton.Text = "重置";
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.memberFund, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.toolStrip1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(930, 640);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel4,
            this.toolStripButton1});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // toolStrip2
            // 
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel5,
            this.toolStripButton2,
            this.toolStripSeparator1,
            this.toolStripLabel6,
            this.tscboxCloseType});
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // tsp2
            // 
            this.tsp2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsp2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripComboBox1});
            this.tsp2.Name = "tsp2";
            this.tsp2.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Text = "会员资金";
            // 
            // toolStripLabel5
            // 
            this.toolStripLabel5.Name = "toolStripLabel5";
            this.toolStripLabel5.Text = "持仓信息";
            // 
            // toolStripLabel6
            // 
            this.toolStripLabel6.Name = "toolStripLabel6";
            this.toolStripLabel6.Text = "首次强平逻辑";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Name = "toolStripButton1";
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton2.Name = "toolStripButton2";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // tscboxCloseType
            // 
            this.tscboxCloseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscboxCloseType.Items.AddRange(new object[] {
            "默认",
            "最近合约",
            "持仓量排序",
            "持仓浮动盈亏"});
            this.tscboxCloseType.Name = "tscboxCloseType";
            this.tscboxCloseType.SelectedIndexChanged += new System.EventHandler(this.tscboxCloseType_SelectedIndexChanged);
            // 
            // toolStripComboBox1
            // 
            this.toolStripComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox1.Name = "toolStripComboBox1";
            this.toolStripComboBox1.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox1_SelectedIndexChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.memberPosition);
            this.panel2.Controls.Add(this.pnl);
            this.panel2.Controls.Add(this.toolStrip2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            // 
            // pnl
            // 
            this.pnl.Controls.Add(this.label2);
            this.pnl.Controls.Add(this.lblBuyQtt);
            this.pnl.Controls.Add(this.label3);
            this.pnl.Controls.Add(this.lblSellQtt);
            this.pnl.Controls.Add(this.label8);
            this.pnl.Controls.Add(this.lblBuyAvlbQtt);
            this.pnl.Controls.Add(this.label9);
            this.pnl.Controls.Add(this.lblSellAvlbQtt);
            this.pnl.Controls.Add(this.label6);
            this.pnl.Controls.Add(this.lblBuyDeposit);
            this.pnl.Controls.Add(this.label7);
            this.pnl.Controls.Add(this.lblSellDeposit);
            this.pnl.Controls.Add(this.txtFreeDisposit);
            this.pnl.Controls.Add(this.txtAvlbFundExcept);
            this.pnl.Controls.Add(this.btnPreAct);
            this.pnl.Controls.Add(this.actButton);
            this.pnl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl.Name = "pnl";
            this.pnl.Size = new System.Drawing.Size(930, 56);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 6);
            this.label2.Name = "label2";
            this.label2.Text = "买持仓";
            // 
            // lblBuyQtt
            // 
            this.lblBuyQtt.Location = new System.Drawing.Point(64, 6);
            this.lblBuyQtt.Name = "lblBuyQtt";
            this.lblBuyQtt.Size = new System.Drawing.Size(80, 15);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(149, 6);
            this.label3.Name = "label3";
            this.label3.Text = "卖持仓";
            // 
            // lblSellQtt
            // 
            this.lblSellQtt.Location = new System.Drawing.Point(209, 6);
            this.lblSellQtt.Name = "lblSellQtt";
            this.lblSellQtt.Size = new System.Drawing.Size(80, 15);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(294, 6);
            this.label8.Name = "label8";
            this.label8.Text = "买可用";
            // 
            // lblBuyAvlbQtt
            // 
            this.lblBuyAvlbQtt.Location = new System.Drawing.Point(354, 6);
            this.lblBuyAvlbQtt.Name = "lblBuyAvlbQtt";
            this.lblBuyAvlbQtt.Size = new System.Drawing.Size(80, 15);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(439, 6);
            this.label9.Name = "label9";
            this.label9.Text = "卖可用";
            // 
            // lblSellAvlbQtt
            // 
            this.lblSellAvlbQtt.Location = new System.Drawing.Point(499, 6);
            this.lblSellAvlbQtt.Name = "lblSellAvlbQtt";
            this.lblSellAvlbQtt.Size = new System.Drawing.Size(80, 15);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(584, 6);
            this.label6.Name = "label6";
            this.label6.Text = "买保证金";
            // 
            // lblBuyDeposit
            // 
            this.lblBuyDeposit.Location = new System.Drawing.Point(644, 6);
            this.lblBuyDeposit.Name = "lblBuyDeposit";
            this.lblBuyDeposit.Size = new System.Drawing.Size(80, 15);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(729, 6);
            this.label7.Name = "label7";
            this.label7.Text = "卖保证金";
            // 
            // lblSellDeposit
            // 
            this.lblSellDeposit.Location = new System.Drawing.Point(789, 6);
            this.lblSellDeposit.Name = "lblSellDeposit";
            this.lblSellDeposit.Size = new System.Drawing.Size(80, 15);
            // 
            // txtFreeDisposit
            // 
            this.txtFreeDisposit.Location = new System.Drawing.Point(4, 28);
            this.txtFreeDisposit.Name = "txtFreeDisposit";
            this.txtFreeDisposit.ReadOnly = true;
            this.txtFreeDisposit.Size = new System.Drawing.Size(150, 21);
            // 
            // txtAvlbFundExcept
            // 
            this.txtAvlbFundExcept.Location = new System.Drawing.Point(160, 28);
            this.txtAvlbFundExcept.Name = "txtAvlbFundExcept";
            this.txtAvlbFundExcept.ReadOnly = true;
            this.txtAvlbFundExcept.Size = new System.Drawing.Size(150, 21);
            // 
            // btnPreAct
            // 
            this.btnPreAct.Location = new System.Drawing.Point(330, 27);
            this.btnPreAct.Name = "btnPreAct";
            this.btnPreAct.Size = new System.Drawing.Size(75, 23);
            this.btnPreAct.Text = "测算";
            this.btnPreAct.UseVisualStyleBackColor = true;
            this.btnPreAct.Click += new System.EventHandler(this.btnPreAct_Click);
            // 
            // actButton
            // 
            this.actButton.Location = new System.Drawing.Point(415, 27);
            this.actButton.Name = "actButton";
            this.actButton.Size = new System.Drawing.Size(75, 23);
            this.actButton.Text = "强平";
            this.actButton.UseVisualStyleBackColor = true;
            this.actButton.Click += new System.EventHandler(this.actButton_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.dealList);
            this.panel3.Controls.Add(this.orderList);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            // 
            // memberFund
            // 
            this.memberFund.AllowUserToAddRows = false;
            this.memberFund.AllowUserToDeleteRows = false;
            this.memberFund.BackgroundColor = System.Drawing.Color.White;
            this.memberFund.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column14,
            this.Column6,
            this.Column3,
            this.Column15,
            this.Column16,
            this.Column7,
            this.Column4,
            this.Column5,
            this.Column8,
            this.Column9,
            this.Column10,
            this.Column21});
            this.memberFund.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memberFund.Name = "memberFund";
            this.memberFund.ReadOnly = true;
            this.memberFund.RowHeadersVisible = false;
            this.memberFund.RowTemplate.Height = 23;
            this.memberFund.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.memberFund.MultiSelect = false;
            this.memberFund.SelectionChanged += new System.EventHandler(this.memberFund_SelectionChanged);
            this.memberFund.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.memberFund_SortCompare);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "会员编码";
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            this.Column2.HeaderText = "会员名称";
            this.Column2.Name = "Column2";
            // 
            // Column14
            // 
            this.Column14.HeaderText = "货币类型";
            this.Column14.Name = "Column14";
            // 
            // Column6
            // 
            this.Column6.HeaderText = "权益";
            this.Column6.Name = "Column6";
            // 
            // Column3
            // 
            this.Column3.HeaderText = "可用资金";
            this.Column3.Name = "Column3";
            // 
            // Column15
            // 
            this.Column15.HeaderText = "报单冻结";
            this.Column15.Name = "Column15";
            // 
            // Column16
            // 
            this.Column16.HeaderText = "风险冻结";
            this.Column16.Name = "Column16";
            // 
            // Column7
            // 
            this.Column7.HeaderText = "交收冻结";
            this.Column7.Name = "Column7";
            // 
            // Column4
            // 
            this.Column4.HeaderText = "占用保证金";
            this.Column4.Name = "Column4";
            // 
            // Column5
            // 
            this.Column5.HeaderText = "静态权益";
            this.Column5.Name = "Column5";
            // 
            // Column8
            // 
            this.Column8.HeaderText = "会员风险";
            this.Column8.Name = "Column8";
            // 
            // Column9
            // 
            this.Column9.HeaderText = "可撤可用";
            this.Column9.Name = "Column9";
            // 
            // Column10
            // 
            this.Column10.HeaderText = "入金";
            this.Column10.Name = "Column10";
            // 
            // Column21
            // 
            this.Column21.HeaderText = "出金";
            this.Column21.Name = "Column21";
            // 
            // memberPosition
            // 
            this.memberPosition.AllowUserToAddRows = false;
            this.memberPosition.AllowUserToDeleteRows = false;
            this.memberPosition.BackgroundColor = System.Drawing.Color.White;
            this.memberPosition.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column11,
            this.Column12,
            this.dataGridViewTextBoxColumn8,
            this.Column22,
            this.Column17,
            this.Column18,
            this.Column23,
            this.Column13,
            this.Column19,
            this.Column33,
            this.Column20,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn10,
            this.Column35});
            this.memberPosition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memberPosition.Name = "memberPosition";
            this.memberPosition.RowHeadersVisible = false;
            this.memberPosition.RowTemplate.Height = 23;
            this.memberPosition.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.memberPosition.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.memberPosition_CellPainting);
            this.memberPosition.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.memberPosition_CellValueChanged);
            this.memberPosition.SelectionChanged += new System.EventHandler(this.memberPosition_SelectionChanged);
            this.memberPosition.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.memberPosition_SortCompare);
            // 
            // Column11
            // 
            this.Column11.HeaderText = "";
            this.Column11.Name = "Column11";
            this.Column11.Width = 30;
            // 
            // Column12
            // 
            this.Column12.HeaderText = "套保政策";
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.HeaderText = "合约";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            // 
            // Column22
            // 
            this.Column22.HeaderText = "买卖";
            this.Column22.Name = "Column22";
            this.Column22.ReadOnly = true;
            // 
            // Column17
            // 
            this.Column17.HeaderText = "持仓量";
            this.Column17.Name = "Column17";
            this.Column17.ReadOnly = true;
            // 
            // Column18
            // 
            this.Column18.HeaderText = "成本";
            this.Column18.Name = "Column18";
            this.Column18.ReadOnly = true;
            // 
            // Column23
            // 
            this.Column23.HeaderText = "占用保证金";
            this.Column23.Name = "Column23";
            this.Column23.ReadOnly = true;
            // 
            // Column13
            // 
            this.Column13.HeaderText = "用于冲抵";
            this.Column13.Name = "Column13";
            this.Column13.ReadOnly = true;
            // 
            // Column19
            // 
            this.Column19.HeaderText = "可用数量";
            this.Column19.Name = "Column19";
            this.Column19.ReadOnly = true;
            // 
            // Column33
            // 
            this.Column33.HeaderText = "仓单可用";
            this.Column33.Name = "Column33";
            this.Column33.ReadOnly = true;
            // 
            // Column20
            // 
            this.Column20.HeaderText = "冻结数量";
            this.Column20.Name = "Column20";
            this.Column20.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.HeaderText = "强平建议";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.HeaderText = "强平量";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            // 
            // Column35
            // 
            this.Column35.HeaderText = "平仓价";
            this.Column35.Name = "Column35";
            // 
            // orderList
            // 
            this.orderList.AllowUserToAddRows = false;
            this.orderList.AllowUserToDeleteRows = false;
            this.orderList.BackgroundColor = System.Drawing.Color.White;
            this.orderList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn13,
            this.dataGridViewTextBoxColumn14,
            this.dataGridViewTextBoxColumn15,
            this.dataGridViewTextBoxColumn16,
            this.dataGridViewTextBoxColumn17,
            this.dataGridViewTextBoxColumn18,
            this.dataGridViewTextBoxColumn19,
            this.dataGridViewTextBoxColumn20,
            this.dataGridViewTextBoxColumn21,
            this.dataGridViewTextBoxColumn23,
            this.dataGridViewTextBoxColumn24,
            this.Column34});
            this.orderList.Dock = System.Windows.Forms.DockStyle.Left;
            this.orderList.Name = "orderList";
            this.orderList.ReadOnly = true;
            this.orderList.RowHeadersVisible = false;
            this.orderList.RowTemplate.Height = 23;
            this.orderList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.orderList.Size = new System.Drawing.Size(560, 150);
            this.orderList.DoubleClick += new System.EventHandler(this.orderList_DoubleClick);
            this.orderList.SelectionChanged += new System.EventHandler(this.orderList_SelectionChanged);
            // 
            // dataGridViewTextBoxColumn13
            // 
            this.dataGridViewTextBoxColumn13.HeaderText = "合约";
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            // 
            // dataGridViewTextBoxColumn14
            // 
            this.dataGridViewTextBoxColumn14.HeaderText = "买卖";
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            // 
            // dataGridViewTextBoxColumn15
            // 
            this.dataGridViewTextBoxColumn15.HeaderText = "价格";
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            // 
            // dataGridViewTextBoxColumn16
            // 
            this.dataGridViewTextBoxColumn16.HeaderText = "数量";
            this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            // 
            // dataGridViewTextBoxColumn17
            // 
            this.dataGridViewTextBoxColumn17.HeaderText = "剩余数量";
            this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            // 
            // dataGridViewTextBoxColumn18
            // 
            this.dataGridViewTextBoxColumn18.HeaderText = "保证金";
            this.dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
            // 
            // dataGridViewTextBoxColumn19
            // 
            this.dataGridViewTextBoxColumn19.HeaderText = "类型";
            this.dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
            // 
            // dataGridViewTextBoxColumn20
            // 
            this.dataGridViewTextBoxColumn20.HeaderText = "状态";
            this.dataGridViewTextBoxColumn20.Name = "dataGridViewTextBoxColumn20";
            // 
            // dataGridViewTextBoxColumn21
            // 
            this.dataGridViewTextBoxColumn21.HeaderText = "手续费";
            this.dataGridViewTextBoxColumn21.Name = "dataGridViewTextBoxColumn21";
            // 
            // dataGridViewTextBoxColumn23
            // 
            this.dataGridViewTextBoxColumn23.HeaderText = "时间";
            this.dataGridViewTextBoxColumn23.Name = "dataGridViewTextBoxColumn23";
            // 
            // dataGridViewTextBoxColumn24
            // 
            this.dataGridViewTextBoxColumn24.HeaderText = "会员编码";
            this.dataGridViewTextBoxColumn24.Name = "dataGridViewTextBoxColumn24";
            // 
            // Column34
            // 
            this.Column34.HeaderText = "委托号";
            this.Column34.Name = "Column34";
            // 
            // dealList
            // 
            this.dealList.AllowUserToAddRows = false;
            this.dealList.AllowUserToDeleteRows = false;
            this.dealList.BackgroundColor = System.Drawing.Color.White;
            this.dealList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn25,
            this.dataGridViewTextBoxColumn26,
            this.dataGridViewTextBoxColumn27,
            this.dataGridViewTextBoxColumn28,
            this.dataGridViewTextBoxColumn30,
            this.dataGridViewTextBoxColumn31,
            this.dataGridViewTextBoxColumn33,
            this.dataGridViewTextBoxColumn34,
            this.dataGridViewTextBoxColumn35,
            this.dataGridViewTextBoxColumn36,
            this.dataGridViewTextBoxColumn37});
            this.dealList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dealList.Name = "dealList";
            this.dealList.ReadOnly = true;
            this.dealList.RowHeadersVisible = false;
            this.dealList.RowTemplate.Height = 23;
            this.dealList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // dataGridViewTextBoxColumn25
            // 
            this.dataGridViewTextBoxColumn25.HeaderText = "合约";
            this.dataGridViewTextBoxColumn25.Name = "dataGridViewTextBoxColumn25";
            // 
            // dataGridViewTextBoxColumn26
            // 
            this.dataGridViewTextBoxColumn26.HeaderText = "买卖";
            this.dataGridViewTextBoxColumn26.Name = "dataGridViewTextBoxColumn26";
            // 
            // dataGridViewTextBoxColumn27
            // 
            this.dataGridViewTextBoxColumn27.HeaderText = "成交价";
            this.dataGridViewTextBoxColumn27.Name = "dataGridViewTextBoxColumn27";
            // 
            // dataGridViewTextBoxColumn28
            // 
            this.dataGridViewTextBoxColumn28.HeaderText = "数量";
            this.dataGridViewTextBoxColumn28.Name = "dataGridViewTextBoxColumn28";
            // 
            // dataGridViewTextBoxColumn30
            // 
            this.dataGridViewTextBoxColumn30.HeaderText = "保证金";
            this.dataGridViewTextBoxColumn30.Name = "dataGridViewTextBoxColumn30";
            // 
            // dataGridViewTextBoxColumn31
            // 
            this.dataGridViewTextBoxColumn31.HeaderText = "类型";
            this.dataGridViewTextBoxColumn31.Name = "dataGridViewTextBoxColumn31";
            // 
            // dataGridViewTextBoxColumn33
            // 
            this.dataGridViewTextBoxColumn33.HeaderText = "手续费";
            this.dataGridViewTextBoxColumn33.Name = "dataGridViewTextBoxColumn33";
            // 
            // dataGridViewTextBoxColumn34
            // 
            this.dataGridViewTextBoxColumn34.HeaderText = "盈亏";
            this.dataGridViewTextBoxColumn34.Name = "dataGridViewTextBoxColumn34";
            // 
            // dataGridViewTextBoxColumn35
            // 
            this.dataGridViewTextBoxColumn35.HeaderText = "时间";
            this.dataGridViewTextBoxColumn35.Name = "dataGridViewTextBoxColumn35";
            // 
            // dataGridViewTextBoxColumn36
            // 
            this.dataGridViewTextBoxColumn36.HeaderText = "会员编码";
            this.dataGridViewTextBoxColumn36.Name = "dataGridViewTextBoxColumn36";
            // 
            // dataGridViewTextBoxColumn37
            // 
            this.dataGridViewTextBoxColumn37.HeaderText = "成交号";
            this.dataGridViewTextBoxColumn37.Name = "dataGridViewTextBoxColumn37";
            // 
            // contractQuotation
            // 
            this.contractQuotation.BackColor = System.Drawing.Color.Black;
            this.contractQuotation.Colors = defaultColors1;
            this.contractQuotation.Dock = System.Windows.Forms.DockStyle.Top;
            this.contractQuotation.Name = "contractQuotation";
            this.contractQuotation.QuotationInfo = null;
            this.contractQuotation.ItemClicked += new System.EventHandler<JALRITIA.DORVITEC.Trade.Quotation.ContractQuotationEventArgs>(this.contractQuotation_ItemClicked);
            // 
            // MemberRiskControl
            // 
            this.Controls.Add(this.splitContainer3);
            this.Name = "MemberRiskControl";
            this.Size = new System.Drawing.Size(1200, 700);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.tsp2.ResumeLayout(false);
            this.tsp2.PerformLayout();
            this.pnl.ResumeLayout(false);
            this.pnl.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memberFund)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memberPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dealList)).EndInit();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
