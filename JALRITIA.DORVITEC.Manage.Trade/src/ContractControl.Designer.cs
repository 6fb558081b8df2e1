// Layout of the fields the pieces of ContractControl declare, and the wiring of their handlers.
using System;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;

namespace JALRITIA.DORVITEC.Manage.Trade
{
    partial class ContractControl
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            Label label1 = new Label();
            Label label2 = new Label();
            Label label3 = new Label();
            Label label4 = new Label();
            Label label5 = new Label();
            Label label6 = new Label();
            Label label7 = new Label();
            Label label8 = new Label();
            Label label9 = new Label();
            Label label10 = new Label();
            Label label11 = new Label();
            Label label12 = new Label();
            Label label13 = new Label();
            Label label14 = new Label();
            Label label15 = new Label();
            Label label16 = new Label();
            Label label17 = new Label();
            Label label18 = new Label();
            Label label19 = new Label();
            Label label20 = new Label();
            Label label21 = new Label();
            Label label22 = new Label();
            Label label23 = new Label();
            Label label24 = new Label();
            Label label25 = new Label();
            Label label26 = new Label();
            Label label27 = new Label();
            Label label28 = new Label();
            Label label29 = new Label();
            Label label30 = new Label();
            Label label31 = new Label();
            Label label32 = new Label();
            Label label33 = new Label();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.txtContractID = new FuzzySearchTextBox();
            this.txtContractName = new TextBox();
            this.cbbContractType = new ComboBox();
            this.ctbGoodsId = new ComboTreeBox();
            this.dtpStartDay = new JALRITIA.DORVITEC.Controls.DateTimePicker();
            this.dtpEndDay = new JALRITIA.DORVITEC.Controls.DateTimePicker();
            this.cbbTradingHour = new FuzzySearchComBox();
            this.cbbTradingStrategy = new FuzzySearchComBox();
            this.txtTaxRate = new NumberTextBox();
            this.rbValidState = new RadioButton();
            this.rbInvalidSatae = new RadioButton();
            this.groupBox1 = new GroupBox();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.txtInitPrice = new NumberTextBox();
            this.txtMinDiffPrice = new NumberTextBox();
            this.cbbClearingPrice = new ComboBox();
            this.cbbDeliveryPrice = new ComboBox();
            this.cbbBalancePrice = new ComboBox();
            this.cbbBalanceType = new ComboBox();
            this.cbbDelivery = new ComboBox();
            this.cbbUpDownBase = new ComboBox();
            this.gboxPrice = new GroupBox();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.txtFirstUp = new NumberTextBox();
            this.txtFirstDown = new NumberTextBox();
            this.txtFirstFuse = new NumberTextBox();
            this.rbFirstDown = new CheckBox();
            this.txtUp = new NumberTextBox();
            this.txtDown = new NumberTextBox();
            this.txtFuse = new NumberTextBox();
            this.rbDown = new CheckBox();
            this.txtLastUp = new NumberTextBox();
            this.txtLastDown = new NumberTextBox();
            this.txtLastFuse = new NumberTextBox();
            this.rbLastDown = new CheckBox();
            this.gboxUpDown = new GroupBox();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.txtMinQtt = new NumberTextBox();
            this.txtMaxQtt = new NumberTextBox();
            this.txtPositionLimit = new NumberTextBox();
            this.txtEachUnit = new NumberTextBox();
            this.txtUnit = new TextBox();
            this.txtMinDeilveryQtt = new NumberTextBox();
            this.cbbPriceType = new ComboBox();
            this.txtPriceToEach = new NumberTextBox();
            this.cbbPriceUnit = new ComboBox();
            this.gboxOInfo = new GroupBox();
            this.pnlUD = new Panel();
            this.dgvDepositChange = new DataGridView();
            this.depositSeq = new DataGridViewTextBoxColumn();
            this.depositChange = new CalendarColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.dgvDeliveryTimeChange = new DataGridView();
            this.timeSeq = new DataGridViewTextBoxColumn();
            this.timeChange = new CalendarColumn();
            this.Column1 = new DataGridViewButtonColumn();
            this.tableLayoutPanel5 = new TableLayoutPanel();
            this.gboxTime = new GroupBox();
            this.tableLayoutPanel7 = new TableLayoutPanel();
            this.btnQuery = new Button();
            this.btnAdd = new Button();
            this.btnEdit = new Button();
            this.btnDelete = new Button();
            this.btnClear = new Button();
            this.pnlITD = new Panel();
            this.dgvContracts = new DataGridView();
            this.dataGridViewCheckBoxColumn1 = new DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewTextBoxColumn();
            this.Column6 = new DataGridViewTextBoxColumn();
            this.Column7 = new DataGridViewTextBoxColumn();
            this.Column8 = new DataGridViewTextBoxColumn();
            this.Column9 = new DataGridViewTextBoxColumn();
            this.tpcContracts = new TurnPageControl();
            this.gboxContract = new GroupBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.Dock = DockStyle.Fill;
            label1.Name = "label1";
            label1.Text = "合约编号";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtContractID
            // 
            this.txtContractID.Name = "txtContractID";
            this.txtContractID.Dock = DockStyle.Fill;
            this.txtContractID.Margin = new Padding(2);
            // 
            // label2
            // 
            label2.Dock = DockStyle.Fill;
            label2.Name = "label2";
            label2.Text = "合约名称";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtContractName
            // 
            this.txtContractName.Name = "txtContractName";
            this.txtContractName.Dock = DockStyle.Fill;
            this.txtContractName.Margin = new Padding(2);
            // 
            // label3
            // 
            label3.Dock = DockStyle.Fill;
            label3.Name = "label3";
            label3.Text = "合约类型";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbbContractType
            // 
            this.cbbContractType.Name = "cbbContractType";
            this.cbbContractType.Dock = DockStyle.Fill;
            this.cbbContractType.Margin = new Padding(2);
            this.cbbContractType.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // label4
            // 
            label4.Dock = DockStyle.Fill;
            label4.Name = "label4";
            label4.Text = "商品";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctbGoodsId
            // 
            this.ctbGoodsId.Name = "ctbGoodsId";
            this.ctbGoodsId.Dock = DockStyle.Fill;
            this.ctbGoodsId.Margin = new Padding(2);
            // 
            // label5
            // 
            label5.Dock = DockStyle.Fill;
            label5.Name = "label5";
            label5.Text = "开始交易日";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpStartDay
            // 
            this.dtpStartDay.Name = "dtpStartDay";
            this.dtpStartDay.Dock = DockStyle.Fill;
            this.dtpStartDay.Margin = new Padding(2);
            this.dtpStartDay.Format = DateTimePickerFormat.Custom;
            this.dtpStartDay.CustomFormat = "yyyy-MM-dd";
            // 
            // label6
            // 
            label6.Dock = DockStyle.Fill;
            label6.Name = "label6";
            label6.Text = "最后交易日";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpEndDay
            // 
            this.dtpEndDay.Name = "dtpEndDay";
            this.dtpEndDay.Dock = DockStyle.Fill;
            this.dtpEndDay.Margin = new Padding(2);
            this.dtpEndDay.Format = DateTimePickerFormat.Custom;
            this.dtpEndDay.CustomFormat = "yyyy-MM-dd";
            // 
            // label7
            // 
            label7.Dock = DockStyle.Fill;
            label7.Name = "label7";
            label7.Text = "交易时间策略";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbbTradingHour
            // 
            this.cbbTradingHour.Name = "cbbTradingHour";
            this.cbbTradingHour.Dock = DockStyle.Fill;
            this.cbbTradingHour.Margin = new Padding(2);
            // 
            // label8
            // 
            label8.Dock = DockStyle.Fill;
            label8.Name = "label8";
            label8.Text = "交易策略";
            label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbbTradingStrategy
            // 
            this.cbbTradingStrategy.Name = "cbbTradingStrategy";
            this.cbbTradingStrategy.Dock = DockStyle.Fill;
            this.cbbTradingStrategy.Margin = new Padding(2);
            this.cbbTradingStrategy.SelectedIndexChanged += new EventHandler(this.cbbTradingStrategy_SelectedIndexChanged);
            // 
            // label9
            // 
            label9.Dock = DockStyle.Fill;
            label9.Name = "label9";
            label9.Text = "税率";
            label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTaxRate
            // 
            this.txtTaxRate.Name = "txtTaxRate";
            this.txtTaxRate.Dock = DockStyle.Fill;
            this.txtTaxRate.Margin = new Padding(2);
            this.txtTaxRate.NegativeEnabled = false;
            // 
            // label10
            // 
            label10.Dock = DockStyle.Fill;
            label10.Name = "label10";
            label10.Text = "合约状态";
            label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rbValidState
            // 
            this.rbValidState.Name = "rbValidState";
            this.rbValidState.AutoSize = true;
            this.rbValidState.Text = "有效";
            // 
            // rbInvalidSatae
            // 
            this.rbInvalidSatae.Name = "rbInvalidSatae";
            this.rbInvalidSatae.AutoSize = true;
            this.rbInvalidSatae.Text = "无效";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 8;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.50F));
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Controls.Add(label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtContractID, 1, 0);
            this.tableLayoutPanel1.Controls.Add(label2, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtContractName, 3, 0);
            this.tableLayoutPanel1.Controls.Add(label3, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbbContractType, 5, 0);
            this.tableLayoutPanel1.Controls.Add(label4, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.ctbGoodsId, 7, 0);
            this.tableLayoutPanel1.Controls.Add(label5, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.dtpStartDay, 1, 1);
            this.tableLayoutPanel1.Controls.Add(label6, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.dtpEndDay, 3, 1);
            this.tableLayoutPanel1.Controls.Add(label7, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbbTradingHour, 5, 1);
            this.tableLayoutPanel1.Controls.Add(label8, 6, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbbTradingStrategy, 7, 1);
            this.tableLayoutPanel1.Controls.Add(label9, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtTaxRate, 1, 2);
            this.tableLayoutPanel1.Controls.Add(label10, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.rbValidState, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.rbInvalidSatae, 4, 2);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Dock = DockStyle.Top;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1000, 100);
            this.groupBox1.Text = "合约信息";
            // 
            // label11
            // 
            label11.Dock = DockStyle.Fill;
            label11.Name = "label11";
            label11.Text = "初始价";
            label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtInitPrice
            // 
            this.txtInitPrice.Name = "txtInitPrice";
            this.txtInitPrice.Dock = DockStyle.Fill;
            this.txtInitPrice.Margin = new Padding(2);
            this.txtInitPrice.NegativeEnabled = false;
            // 
            // label12
            // 
            label12.Dock = DockStyle.Fill;
            label12.Name = "label12";
            label12.Text = "最小变动价";
            label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMinDiffPrice
            // 
            this.txtMinDiffPrice.Name = "txtMinDiffPrice";
            this.txtMinDiffPrice.Dock = DockStyle.Fill;
            this.txtMinDiffPrice.Margin = new Padding(2);
            this.txtMinDiffPrice.NegativeEnabled = false;
            // 
            // label13
            // 
            label13.Dock = DockStyle.Fill;
            label13.Name = "label13";
            label13.Text = "结算价计算方式";
            label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbbClearingPrice
            // 
            this.cbbClearingPrice.Name = "cbbClearingPrice";
            this.cbbClearingPrice.Dock = DockStyle.Fill;
            this.cbbClearingPrice.Margin = new Padding(2);
            this.cbbClearingPrice.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // label14
            // 
            label14.Dock = DockStyle.Fill;
            label14.Name = "label14";
            label14.Text = "交收盈亏计算方式";
            label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbbDeliveryPrice
            // 
            this.cbbDeliveryPrice.Name = "cbbDeliveryPrice";
            this.cbbDeliveryPrice.Dock = DockStyle.Fill;
            this.cbbDeliveryPrice.Margin = new Padding(2);
            this.cbbDeliveryPrice.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // label15
            // 
            label15.Dock = DockStyle.Fill;
            label15.Name = "label15";
            label15.Text = "盈亏计价基准";
            label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbbBalancePrice
            // 
            this.cbbBalancePrice.Name = "cbbBalancePrice";
            this.cbbBalancePrice.Dock = DockStyle.Fill;
            this.cbbBalancePrice.Margin = new Padding(2);
            this.cbbBalancePrice.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // label16
            // 
            label16.Dock = DockStyle.Fill;
            label16.Name = "label16";
            label16.Text = "持仓盈亏计算方式";
            label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbbBalanceType
            // 
            this.cbbBalanceType.Name = "cbbBalanceType";
            this.cbbBalanceType.Dock = DockStyle.Fill;
            this.cbbBalanceType.Margin = new Padding(2);
            this.cbbBalanceType.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // label17
            // 
            label17.Dock = DockStyle.Fill;
            label17.Name = "label17";
            label17.Text = "交收方式";
            label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbbDelivery
            // 
            this.cbbDelivery.Name = "cbbDelivery";
            this.cbbDelivery.Dock = DockStyle.Fill;
            this.cbbDelivery.Margin = new Padding(2);
            this.cbbDelivery.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbbDelivery.SelectedIndexChanged += new EventHandler(this.cbbDelivery_SelectedIndexChanged);
            // 
            // label18
            // 
            label18.Dock = DockStyle.Fill;
            label18.Name = "label18";
            label18.Text = "涨跌幅计算基准价";
            label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbbUpDownBase
            // 
            this.cbbUpDownBase.Name = "cbbUpDownBase";
            this.cbbUpDownBase.Dock = DockStyle.Fill;
            this.cbbUpDownBase.Margin = new Padding(2);
            this.cbbUpDownBase.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 8;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.50F));
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Controls.Add(label11, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtInitPrice, 1, 0);
            this.tableLayoutPanel2.Controls.Add(label12, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtMinDiffPrice, 3, 0);
            this.tableLayoutPanel2.Controls.Add(label13, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.cbbClearingPrice, 5, 0);
            this.tableLayoutPanel2.Controls.Add(label14, 6, 0);
            this.tableLayoutPanel2.Controls.Add(this.cbbDeliveryPrice, 7, 0);
            this.tableLayoutPanel2.Controls.Add(label15, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.cbbBalancePrice, 1, 1);
            this.tableLayoutPanel2.Controls.Add(label16, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.cbbBalanceType, 3, 1);
            this.tableLayoutPanel2.Controls.Add(label17, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.cbbDelivery, 5, 1);
            this.tableLayoutPanel2.Controls.Add(label18, 6, 1);
            this.tableLayoutPanel2.Controls.Add(this.cbbUpDownBase, 7, 1);
            // 
            // gboxPrice
            // 
            this.gboxPrice.Controls.Add(this.tableLayoutPanel2);
            this.gboxPrice.Dock = DockStyle.Top;
            this.gboxPrice.Name = "gboxPrice";
            this.gboxPrice.Size = new System.Drawing.Size(1000, 77);
            this.gboxPrice.Text = "价格";
            this.gboxPrice.SizeChanged += new EventHandler(this.panel4_SizeChanged);
            // 
            // label19
            // 
            label19.Dock = DockStyle.Fill;
            label19.Name = "label19";
            label19.Text = "涨幅";
            label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label20
            // 
            label20.Dock = DockStyle.Fill;
            label20.Name = "label20";
            label20.Text = "跌幅";
            label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label21
            // 
            label21.Dock = DockStyle.Fill;
            label21.Name = "label21";
            label21.Text = "熔断比率";
            label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label22
            // 
            label22.Dock = DockStyle.Fill;
            label22.Name = "label22";
            label22.Text = "首日";
            label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFirstUp
            // 
            this.txtFirstUp.Name = "txtFirstUp";
            this.txtFirstUp.Dock = DockStyle.Fill;
            this.txtFirstUp.Margin = new Padding(2);
            this.txtFirstUp.Decimals = 3;
            this.txtFirstUp.NegativeEnabled = false;
            // 
            // txtFirstDown
            // 
            this.txtFirstDown.Name = "txtFirstDown";
            this.txtFirstDown.Dock = DockStyle.Fill;
            this.txtFirstDown.Margin = new Padding(2);
            this.txtFirstDown.Decimals = 3;
            this.txtFirstDown.NegativeEnabled = false;
            // 
            // txtFirstFuse
            // 
            this.txtFirstFuse.Name = "txtFirstFuse";
            this.txtFirstFuse.Dock = DockStyle.Fill;
            this.txtFirstFuse.Margin = new Padding(2);
            this.txtFirstFuse.Decimals = 3;
            this.txtFirstFuse.NegativeEnabled = false;
            // 
            // rbFirstDown
            // 
            this.rbFirstDown.Name = "rbFirstDown";
            this.rbFirstDown.AutoSize = true;
            this.rbFirstDown.Text = "按比例";
            this.rbFirstDown.CheckedChanged += new EventHandler(this.rbFirstDown_CheckedChanged);
            // 
            // label23
            // 
            label23.Dock = DockStyle.Fill;
            label23.Name = "label23";
            label23.Text = "平日";
            label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtUp
            // 
            this.txtUp.Name = "txtUp";
            this.txtUp.Dock = DockStyle.Fill;
            this.txtUp.Margin = new Padding(2);
            this.txtUp.Decimals = 3;
            this.txtUp.NegativeEnabled = false;
            // 
            // txtDown
            // 
            this.txtDown.Name = "txtDown";
            this.txtDown.Dock = DockStyle.Fill;
            this.txtDown.Margin = new Padding(2);
            this.txtDown.Decimals = 3;
            this.txtDown.NegativeEnabled = false;
            // 
            // txtFuse
            // 
            this.txtFuse.Name = "txtFuse";
            this.txtFuse.Dock = DockStyle.Fill;
            this.txtFuse.Margin = new Padding(2);
            this.txtFuse.Decimals = 3;
            this.txtFuse.NegativeEnabled = false;
            // 
            // rbDown
            // 
            this.rbDown.Name = "rbDown";
            this.rbDown.AutoSize = true;
            this.rbDown.Text = "按比例";
            this.rbDown.CheckedChanged += new EventHandler(this.rbDown_CheckedChanged);
            // 
            // label24
            // 
            label24.Dock = DockStyle.Fill;
            label24.Name = "label24";
            label24.Text = "最后交易日";
            label24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLastUp
            // 
            this.txtLastUp.Name = "txtLastUp";
            this.txtLastUp.Dock = DockStyle.Fill;
            this.txtLastUp.Margin = new Padding(2);
            this.txtLastUp.Decimals = 3;
            this.txtLastUp.NegativeEnabled = false;
            // 
            // txtLastDown
            // 
            this.txtLastDown.Name = "txtLastDown";
            this.txtLastDown.Dock = DockStyle.Fill;
            this.txtLastDown.Margin = new Padding(2);
            this.txtLastDown.Decimals = 3;
            this.txtLastDown.NegativeEnabled = false;
            // 
            // txtLastFuse
            // 
            this.txtLastFuse.Name = "txtLastFuse";
            this.txtLastFuse.Dock = DockStyle.Fill;
            this.txtLastFuse.Margin = new Padding(2);
            this.txtLastFuse.Decimals = 3;
            this.txtLastFuse.NegativeEnabled = false;
            // 
            // rbLastDown
            // 
            this.rbLastDown.Name = "rbLastDown";
            this.rbLastDown.AutoSize = true;
            this.rbLastDown.Text = "按比例";
            this.rbLastDown.CheckedChanged += new EventHandler(this.rbLastDown_CheckedChanged);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 5;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20.00F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20.00F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20.00F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20.00F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20.00F));
            this.tableLayoutPanel3.RowCount = 4;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 18F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 18F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 18F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 18F));
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Controls.Add(label19, 1, 0);
            this.tableLayoutPanel3.Controls.Add(label20, 2, 0);
            this.tableLayoutPanel3.Controls.Add(label21, 3, 0);
            this.tableLayoutPanel3.Controls.Add(label22, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.txtFirstUp, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.txtFirstDown, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.txtFirstFuse, 3, 1);
            this.tableLayoutPanel3.Controls.Add(this.rbFirstDown, 4, 1);
            this.tableLayoutPanel3.Controls.Add(label23, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.txtUp, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.txtDown, 2, 2);
            this.tableLayoutPanel3.Controls.Add(this.txtFuse, 3, 2);
            this.tableLayoutPanel3.Controls.Add(this.rbDown, 4, 2);
            this.tableLayoutPanel3.Controls.Add(label24, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.txtLastUp, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.txtLastDown, 2, 3);
            this.tableLayoutPanel3.Controls.Add(this.txtLastFuse, 3, 3);
            this.tableLayoutPanel3.Controls.Add(this.rbLastDown, 4, 3);
            // 
            // gboxUpDown
            // 
            this.gboxUpDown.Controls.Add(this.tableLayoutPanel3);
            this.gboxUpDown.Dock = DockStyle.Left;
            this.gboxUpDown.Name = "gboxUpDown";
            this.gboxUpDown.Size = new System.Drawing.Size(670, 97);
            this.gboxUpDown.Text = "涨跌幅及熔断";
            // 
            // label25
            // 
            label25.Dock = DockStyle.Fill;
            label25.Name = "label25";
            label25.Text = "单笔最小申报量";
            label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMinQtt
            // 
            this.txtMinQtt.Name = "txtMinQtt";
            this.txtMinQtt.Dock = DockStyle.Fill;
            this.txtMinQtt.Margin = new Padding(2);
            this.txtMinQtt.DecimalEnabled = false;
            this.txtMinQtt.NegativeEnabled = false;
            // 
            // label26
            // 
            label26.Dock = DockStyle.Fill;
            label26.Name = "label26";
            label26.Text = "单笔最大申报量";
            label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMaxQtt
            // 
            this.txtMaxQtt.Name = "txtMaxQtt";
            this.txtMaxQtt.Dock = DockStyle.Fill;
            this.txtMaxQtt.Margin = new Padding(2);
            this.txtMaxQtt.DecimalEnabled = false;
            this.txtMaxQtt.NegativeEnabled = false;
            // 
            // label27
            // 
            label27.Dock = DockStyle.Fill;
            label27.Name = "label27";
            label27.Text = "持仓限额";
            label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPositionLimit
            // 
            this.txtPositionLimit.Name = "txtPositionLimit";
            this.txtPositionLimit.Dock = DockStyle.Fill;
            this.txtPositionLimit.Margin = new Padding(2);
            this.txtPositionLimit.DecimalEnabled = false;
            this.txtPositionLimit.NegativeEnabled = false;
            // 
            // label28
            // 
            label28.Dock = DockStyle.Fill;
            label28.Name = "label28";
            label28.Text = "每手单位量";
            label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtEachUnit
            // 
            this.txtEachUnit.Name = "txtEachUnit";
            this.txtEachUnit.Dock = DockStyle.Fill;
            this.txtEachUnit.Margin = new Padding(2);
            this.txtEachUnit.DecimalEnabled = false;
            this.txtEachUnit.NegativeEnabled = false;
            // 
            // label29
            // 
            label29.Dock = DockStyle.Fill;
            label29.Name = "label29";
            label29.Text = "单位";
            label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtUnit
            // 
            this.txtUnit.Name = "txtUnit";
            this.txtUnit.Dock = DockStyle.Fill;
            this.txtUnit.Margin = new Padding(2);
            // 
            // label30
            // 
            label30.Dock = DockStyle.Fill;
            label30.Name = "label30";
            label30.Text = "最小交收申报量";
            label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMinDeilveryQtt
            // 
            this.txtMinDeilveryQtt.Name = "txtMinDeilveryQtt";
            this.txtMinDeilveryQtt.Dock = DockStyle.Fill;
            this.txtMinDeilveryQtt.Margin = new Padding(2);
            this.txtMinDeilveryQtt.DecimalEnabled = false;
            this.txtMinDeilveryQtt.NegativeEnabled = false;
            // 
            // label31
            // 
            label31.Dock = DockStyle.Fill;
            label31.Name = "label31";
            label31.Text = "报价类型";
            label31.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbbPriceType
            // 
            this.cbbPriceType.Name = "cbbPriceType";
            this.cbbPriceType.Dock = DockStyle.Fill;
            this.cbbPriceType.Margin = new Padding(2);
            this.cbbPriceType.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // label32
            // 
            label32.Dock = DockStyle.Fill;
            label32.Name = "label32";
            label32.Text = "单位转换比率";
            label32.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPriceToEach
            // 
            this.txtPriceToEach.Name = "txtPriceToEach";
            this.txtPriceToEach.Dock = DockStyle.Fill;
            this.txtPriceToEach.Margin = new Padding(2);
            this.txtPriceToEach.DecimalEnabled = false;
            this.txtPriceToEach.NegativeEnabled = false;
            // 
            // label33
            // 
            label33.Dock = DockStyle.Fill;
            label33.Name = "label33";
            label33.Text = "报价单位";
            label33.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbbPriceUnit
            // 
            this.cbbPriceUnit.Name = "cbbPriceUnit";
            this.cbbPriceUnit.Dock = DockStyle.Fill;
            this.cbbPriceUnit.Margin = new Padding(2);
            this.cbbPriceUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 6;
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.67F));
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.67F));
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.67F));
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.67F));
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.67F));
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.67F));
            this.tableLayoutPanel4.RowCount = 3;
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.tableLayoutPanel4.Dock = DockStyle.Fill;
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.Controls.Add(label25, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.txtMinQtt, 1, 0);
            this.tableLayoutPanel4.Controls.Add(label26, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.txtMaxQtt, 3, 0);
            this.tableLayoutPanel4.Controls.Add(label27, 4, 0);
            this.tableLayoutPanel4.Controls.Add(this.txtPositionLimit, 5, 0);
            this.tableLayoutPanel4.Controls.Add(label28, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.txtEachUnit, 1, 1);
            this.tableLayoutPanel4.Controls.Add(label29, 2, 1);
            this.tableLayoutPanel4.Controls.Add(this.txtUnit, 3, 1);
            this.tableLayoutPanel4.Controls.Add(label30, 4, 1);
            this.tableLayoutPanel4.Controls.Add(this.txtMinDeilveryQtt, 5, 1);
            this.tableLayoutPanel4.Controls.Add(label31, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.cbbPriceType, 1, 2);
            this.tableLayoutPanel4.Controls.Add(label32, 2, 2);
            this.tableLayoutPanel4.Controls.Add(this.txtPriceToEach, 3, 2);
            this.tableLayoutPanel4.Controls.Add(label33, 4, 2);
            this.tableLayoutPanel4.Controls.Add(this.cbbPriceUnit, 5, 2);
            // 
            // gboxOInfo
            // 
            this.gboxOInfo.Controls.Add(this.tableLayoutPanel4);
            this.gboxOInfo.Dock = DockStyle.Fill;
            this.gboxOInfo.Name = "gboxOInfo";
            this.gboxOInfo.Size = new System.Drawing.Size(1000, 97);
            this.gboxOInfo.Text = "申报及交收";
            // 
            // pnlUD
            // 
            this.pnlUD.Controls.Add(this.gboxOInfo);
            this.pnlUD.Controls.Add(this.gboxUpDown);
            this.pnlUD.Dock = DockStyle.Top;
            this.pnlUD.Name = "pnlUD";
            this.pnlUD.Size = new System.Drawing.Size(1000, 97);
            // 
            // dgvDepositChange
            // 
            this.dgvDepositChange.AllowUserToAddRows = false;
            this.dgvDepositChange.AllowUserToDeleteRows = false;
            this.dgvDepositChange.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvDepositChange.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDepositChange.Columns.AddRange(new DataGridViewColumn[] {
            this.depositSeq,
            this.depositChange,
            this.Column2,
            this.Column3});
            this.dgvDepositChange.Dock = DockStyle.Fill;
            this.dgvDepositChange.Name = "dgvDepositChange";
            this.dgvDepositChange.RowHeadersVisible = false;
            this.dgvDepositChange.RowTemplate.Height = 23;
            // 
            // depositSeq
            // 
            this.depositSeq.HeaderText = "序号";
            this.depositSeq.Name = "depositSeq";
            this.depositSeq.ReadOnly = true;
            // 
            // depositChange
            // 
            this.depositChange.HeaderText = "变动时间";
            this.depositChange.Name = "depositChange";
            // 
            // Column2
            // 
            this.Column2.HeaderText = "买保证金";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "卖保证金";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // dgvDeliveryTimeChange
            // 
            this.dgvDeliveryTimeChange.AllowUserToAddRows = true;
            this.dgvDeliveryTimeChange.AllowUserToDeleteRows = false;
            this.dgvDeliveryTimeChange.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvDeliveryTimeChange.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDeliveryTimeChange.Columns.AddRange(new DataGridViewColumn[] {
            this.timeSeq,
            this.timeChange,
            this.Column1});
            this.dgvDeliveryTimeChange.Dock = DockStyle.Fill;
            this.dgvDeliveryTimeChange.Name = "dgvDeliveryTimeChange";
            this.dgvDeliveryTimeChange.RowHeadersVisible = false;
            this.dgvDeliveryTimeChange.RowTemplate.Height = 23;
            // 
            // timeSeq
            // 
            this.timeSeq.HeaderText = "序号";
            this.timeSeq.Name = "timeSeq";
            // 
            // timeChange
            // 
            this.timeChange.HeaderText = "交收时间";
            this.timeChange.Name = "timeChange";
            // 
            // Column1
            // 
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            this.Column1.Text = "删除";
            this.Column1.UseColumnTextForButtonValue = true;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55F));
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45F));
            this.tableLayoutPanel5.Controls.Add(this.dgvDepositChange, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.dgvDeliveryTimeChange, 1, 0);
            this.tableLayoutPanel5.Dock = DockStyle.Fill;
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            // 
            // gboxTime
            // 
            this.gboxTime.Controls.Add(this.tableLayoutPanel5);
            this.gboxTime.Dock = DockStyle.Left;
            this.gboxTime.Name = "gboxTime";
            this.gboxTime.Size = new System.Drawing.Size(550, 150);
            this.gboxTime.Text = "保证金变动及交收时间";
            // 
            // btnQuery
            // 
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 25);
            this.btnQuery.Text = "查询";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 25);
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 25);
            this.btnEdit.Text = "修改";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 25);
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnClear
            // 
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 25);
            this.btnClear.Text = "清空";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 5;
            this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 85F));
            this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 85F));
            this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 85F));
            this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 85F));
            this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 85F));
            this.tableLayoutPanel7.Controls.Add(this.btnQuery, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.btnAdd, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.btnEdit, 2, 0);
            this.tableLayoutPanel7.Controls.Add(this.btnDelete, 3, 0);
            this.tableLayoutPanel7.Controls.Add(this.btnClear, 4, 0);
            this.tableLayoutPanel7.Dock = DockStyle.Fill;
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.Padding = new Padding(10, 50, 0, 0);
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            // 
            // pnlITD
            // 
            this.pnlITD.Controls.Add(this.tableLayoutPanel7);
            this.pnlITD.Controls.Add(this.gboxTime);
            this.pnlITD.Dock = DockStyle.Top;
            this.pnlITD.Name = "pnlITD";
            this.pnlITD.Size = new System.Drawing.Size(1000, 150);
            // 
            // dgvContracts
            // 
            this.dgvContracts.AllowUserToAddRows = false;
            this.dgvContracts.AllowUserToDeleteRows = false;
            this.dgvContracts.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvContracts.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvContracts.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column8,
            this.Column9});
            this.dgvContracts.Dock = DockStyle.Fill;
            this.dgvContracts.Name = "dgvContracts";
            this.dgvContracts.RowHeadersVisible = false;
            this.dgvContracts.RowTemplate.Height = 23;
            this.dgvContracts.ReadOnly = true;
            this.dgvContracts.MultiSelect = false;
            this.dgvContracts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvContracts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvContracts.SelectionChanged += new EventHandler(this.dgvContracts_SelectionChanged);
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.HeaderText = "";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "市场";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "合约编号";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "合约名称";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // Column7
            // 
            this.Column7.HeaderText = "合约类型";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "商品";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            // 
            // Column9
            // 
            this.Column9.HeaderText = "状态";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            // 
            // tpcContracts
            // 
            this.tpcContracts.Dock = DockStyle.Bottom;
            this.tpcContracts.GripStyle = ToolStripGripStyle.Hidden;
            this.tpcContracts.Name = "tpcContracts";
            // 
            // gboxContract
            // 
            this.gboxContract.Controls.Add(this.dgvContracts);
            this.gboxContract.Controls.Add(this.tpcContracts);
            this.gboxContract.Dock = DockStyle.Fill;
            this.gboxContract.Name = "gboxContract";
            this.gboxContract.Text = "合约列表▲";
            this.gboxContract.MouseCaptureChanged += new EventHandler(this.gboxContract_MouseCaptureChanged);
            // 
            // ContractControl
            // 
            this.Controls.Add(this.gboxContract);
            this.Controls.Add(this.pnlITD);
            this.Controls.Add(this.pnlUD);
            this.Controls.Add(this.gboxPrice);
            this.Controls.Add(this.groupBox1);
            this.Name = "ContractControl";
            this.Size = new System.Drawing.Size(1000, 680);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

