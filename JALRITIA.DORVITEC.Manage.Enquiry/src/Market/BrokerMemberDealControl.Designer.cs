namespace JALRITIA.DORVITEC.Manage.Enquiry.Market
{
    partial class BrokerMemberDealControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.Windows.Forms.TabPage tabPage1;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.ToolStrip toolStrip1;
            System.Windows.Forms.ToolStripLabel toolStripLabel1;
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
            System.Windows.Forms.GroupBox groupBox1;
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
            PresentationControls.CheckBoxProperties checkBoxProperties1 = new PresentationControls.CheckBoxProperties();
            System.Windows.Forms.Label label7;
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.GroupBox groupBox2;
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.Label label5;
            System.Windows.Forms.Label label8;
            System.Windows.Forms.Label label6;
            PresentationControls.CheckBoxProperties checkBoxProperties2 = new PresentationControls.CheckBoxProperties();
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
            System.Windows.Forms.ToolStrip toolStrip2;
            System.Windows.Forms.ToolStripLabel toolStripLabel2;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvBrokerDeal = new System.Windows.Forms.DataGridView();
            this.tpcDeal = new JALRITIA.DORVITEC.Controls.TurnPageControl();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnQuery = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.clbBrokers = new PresentationControls.CheckBoxComboBox();
            this.dtpStart = new JALRITIA.DORVITEC.Controls.DateTimePicker();
            this.dtpEnd = new JALRITIA.DORVITEC.Controls.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.txtBindMemberId = new JALRITIA.DORVITEC.Controls.FuzzySearchTextBox();
            this.chkIsChild = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbOne = new System.Windows.Forms.RadioButton();
            this.rbDay = new System.Windows.Forms.RadioButton();
            this.dtpDealTimeBeginSum = new JALRITIA.DORVITEC.Controls.DateTimePicker();
            this.dtpDealTimeEndSum = new JALRITIA.DORVITEC.Controls.DateTimePicker();
            this.cbbSumType = new System.Windows.Forms.ComboBox();
            this.clbBrokersC = new PresentationControls.CheckBoxComboBox();
            this.btnExportC = new System.Windows.Forms.Button();
            this.btnQueryC = new System.Windows.Forms.Button();
            this.btnResetC = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dgvDealTotal = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpcDealC = new JALRITIA.DORVITEC.Controls.TurnPageControl();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tabPage1 = new System.Windows.Forms.TabPage();
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            groupBox1 = new System.Windows.Forms.GroupBox();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            label7 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            groupBox2 = new System.Windows.Forms.GroupBox();
            tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            label3 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            toolStrip2 = new System.Windows.Forms.ToolStrip();
            toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBrokerDeal)).BeginInit();
            toolStrip1.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            groupBox1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            groupBox2.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            tableLayoutPanel5.SuspendLayout();
            toolStrip2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDealTotal)).BeginInit();
            this.SuspendLayout();
            // 
            // tabPage1
            // 
            tabPage1.BackColor = System.Drawing.SystemColors.Control;
            tabPage1.Controls.Add(this.dgvBrokerDeal);
            tabPage1.Controls.Add(this.tpcDeal);
            tabPage1.Controls.Add(toolStrip1);
            tabPage1.Controls.Add(tableLayoutPanel3);
            tabPage1.Controls.Add(groupBox1);
            tabPage1.Location = new System.Drawing.Point(4, 4);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new System.Windows.Forms.Padding(3);
            tabPage1.Size = new System.Drawing.Size(792, 570);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "明细查询";
            // 
            // dgvBrokerDeal
            // 
            this.dgvBrokerDeal.AllowUserToAddRows = false;
            this.dgvBrokerDeal.AllowUserToDeleteRows = false;
            this.dgvBrokerDeal.AllowUserToOrderColumns = true;
            this.dgvBrokerDeal.AllowUserToResizeRows = false;
            this.dgvBrokerDeal.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvBrokerDeal.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvBrokerDeal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBrokerDeal.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column9,
            this.Column13,
            this.Column1,
            this.Column2,
            this.Column6,
            this.Column17,
            this.Column3,
            this.Column11,
            this.Column4,
            this.Column14,
            this.Column16,
            this.Column18,
            this.Column19,
            this.Column8,
            this.Column10,
            this.Column12,
            this.Column15,
            this.Column5,
            this.Column7});
            this.dgvBrokerDeal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBrokerDeal.Location = new System.Drawing.Point(3, 168);
            this.dgvBrokerDeal.MultiSelect = false;
            this.dgvBrokerDeal.Name = "dgvBrokerDeal";
            this.dgvBrokerDeal.ReadOnly = true;
            this.dgvBrokerDeal.RowHeadersVisible = false;
            this.dgvBrokerDeal.RowTemplate.Height = 23;
            this.dgvBrokerDeal.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBrokerDeal.Size = new System.Drawing.Size(786, 374);
            this.dgvBrokerDeal.TabIndex = 54;
            this.dgvBrokerDeal.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dgvBrokerDeal_SortCompare);
            // 
            // tpcDeal
            // 
            this.tpcDeal.BackColor = System.Drawing.SystemColors.Control;
            this.tpcDeal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tpcDeal.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.tpcDeal.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tpcDeal.Location = new System.Drawing.Point(3, 542);
            this.tpcDeal.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.tpcDeal.Name = "tpcDeal";
            this.tpcDeal.Size = new System.Drawing.Size(786, 25);
            this.tpcDeal.TabIndex = 55;
            this.tpcDeal.TotalSize = 0;
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripLabel1});
            toolStrip1.Location = new System.Drawing.Point(3, 143);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(786, 25);
            toolStrip1.TabIndex = 52;
            toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            toolStripLabel1.Name = "toolStripLabel1";
            toolStripLabel1.Size = new System.Drawing.Size(164, 22);
            toolStripLabel1.Text = "经纪人归属会员成交明细信息";
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.BackColor = System.Drawing.SystemColors.Control;
            tableLayoutPanel3.ColumnCount = 4;
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel3.Controls.Add(this.btnExport, 3, 0);
            tableLayoutPanel3.Controls.Add(this.btnQuery, 1, 0);
            tableLayoutPanel3.Controls.Add(this.btnReset, 2, 0);
            tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            tableLayoutPanel3.Location = new System.Drawing.Point(3, 114);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 1;
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel3.Size = new System.Drawing.Size(786, 29);
            tableLayoutPanel3.TabIndex = 51;
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.Location = new System.Drawing.Point(709, 3);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(74, 24);
            this.btnExport.TabIndex = 8;
            this.btnExport.Text = "导出";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQuery.Location = new System.Drawing.Point(549, 3);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(74, 24);
            this.btnQuery.TabIndex = 9;
            this.btnQuery.Text = "查询";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReset.Location = new System.Drawing.Point(629, 3);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(74, 24);
            this.btnReset.TabIndex = 10;
            this.btnReset.Text = "重置";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // groupBox1
            // 
            groupBox1.BackColor = System.Drawing.SystemColors.Control;
            groupBox1.Controls.Add(tableLayoutPanel1);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            groupBox1.Location = new System.Drawing.Point(3, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(786, 111);
            groupBox1.TabIndex = 50;
            groupBox1.TabStop = false;
            groupBox1.Text = "查询条件填写";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 6;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            tableLayoutPanel1.Controls.Add(this.clbBrokers, 1, 0);
            tableLayoutPanel1.Controls.Add(label7, 0, 2);
            tableLayoutPanel1.Controls.Add(this.dtpStart, 1, 2);
            tableLayoutPanel1.Controls.Add(this.dtpEnd, 3, 2);
            tableLayoutPanel1.Controls.Add(this.label4, 2, 2);
            tableLayoutPanel1.Controls.Add(label1, 0, 1);
            tableLayoutPanel1.Controls.Add(this.txtBindMemberId, 1, 1);
            tableLayoutPanel1.Controls.Add(this.chkIsChild, 3, 1);
            tableLayoutPanel1.Controls.Add(label2, 0, 0);
            tableLayoutPanel1.Controls.Add(this.panel1, 4, 2);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(3, 19);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new System.Drawing.Size(780, 89);
            tableLayoutPanel1.TabIndex = 50;
            // 
            // clbBrokers
            // 
            this.clbBrokers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clbBrokers.BackColor = System.Drawing.SystemColors.Window;
            checkBoxProperties1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.clbBrokers.CheckBoxProperties = checkBoxProperties1;
            tableLayoutPanel1.SetColumnSpan(this.clbBrokers, 3);
            this.clbBrokers.FormattingEnabled = true;
            this.clbBrokers.Location = new System.Drawing.Point(83, 3);
            this.clbBrokers.Name = "clbBrokers";
            this.clbBrokers.Size = new System.Drawing.Size(424, 25);
            this.clbBrokers.TabIndex = 42;
            // 
            // label7
            // 
            label7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(3, 60);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(74, 30);
            label7.TabIndex = 4;
            label7.Text = "开始日期:";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpStart
            // 
            this.dtpStart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpStart.CustomFormat = "yyyy-MM-dd";
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStart.Location = new System.Drawing.Point(83, 63);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(169, 23);
            this.dtpStart.TabIndex = 38;
            this.dtpStart.Value = null;
            this.dtpStart.ValueChanged += new System.EventHandler(this.dtpStart_ValueChanged);
            // 
            // dtpEnd
            // 
            this.dtpEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpEnd.CustomFormat = "yyyy-MM-dd";
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEnd.Location = new System.Drawing.Point(338, 63);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(169, 23);
            this.dtpEnd.TabIndex = 39;
            this.dtpEnd.Value = null;
            this.dtpEnd.ValueChanged += new System.EventHandler(this.dtpStart_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(258, 60);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 30);
            this.label4.TabIndex = 40;
            this.label4.Text = "结束日期:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            label1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(3, 30);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(74, 30);
            label1.TabIndex = 5;
            label1.Text = "会员编码:";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBindMemberId
            // 
            this.txtBindMemberId.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBindMemberId.Location = new System.Drawing.Point(83, 33);
            this.txtBindMemberId.MaxLength = 9;
            this.txtBindMemberId.Name = "txtBindMemberId";
            this.txtBindMemberId.Size = new System.Drawing.Size(169, 23);
            this.txtBindMemberId.TabIndex = 6;
            // 
            // chkIsChild
            // 
            this.chkIsChild.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsChild.AutoSize = true;
            this.chkIsChild.Location = new System.Drawing.Point(338, 33);
            this.chkIsChild.Name = "chkIsChild";
            this.chkIsChild.Size = new System.Drawing.Size(169, 24);
            this.chkIsChild.TabIndex = 9;
            this.chkIsChild.Text = "包含从属会员";
            this.chkIsChild.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            label2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(3, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(74, 30);
            label2.TabIndex = 41;
            label2.Text = "经纪人名称:";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.rbOne);
            this.panel1.Controls.Add(this.rbDay);
            this.panel1.Location = new System.Drawing.Point(513, 63);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(114, 24);
            this.panel1.TabIndex = 43;
            // 
            // rbOne
            // 
            this.rbOne.Dock = System.Windows.Forms.DockStyle.Left;
            this.rbOne.Location = new System.Drawing.Point(52, 0);
            this.rbOne.Name = "rbOne";
            this.rbOne.Size = new System.Drawing.Size(52, 24);
            this.rbOne.TabIndex = 26;
            this.rbOne.Text = "逐笔";
            this.rbOne.UseVisualStyleBackColor = true;
            // 
            // rbDay
            // 
            this.rbDay.Checked = true;
            this.rbDay.Dock = System.Windows.Forms.DockStyle.Left;
            this.rbDay.Location = new System.Drawing.Point(0, 0);
            this.rbDay.Name = "rbDay";
            this.rbDay.Size = new System.Drawing.Size(52, 24);
            this.rbDay.TabIndex = 25;
            this.rbDay.TabStop = true;
            this.rbDay.Text = "逐日";
            this.rbDay.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            groupBox2.BackColor = System.Drawing.SystemColors.Control;
            groupBox2.Controls.Add(tableLayoutPanel4);
            groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            groupBox2.Location = new System.Drawing.Point(3, 3);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(786, 81);
            groupBox2.TabIndex = 51;
            groupBox2.TabStop = false;
            groupBox2.Text = "查询条件填写";
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.ColumnCount = 7;
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            tableLayoutPanel4.Controls.Add(label3, 2, 1);
            tableLayoutPanel4.Controls.Add(label5, 0, 1);
            tableLayoutPanel4.Controls.Add(this.dtpDealTimeBeginSum, 1, 1);
            tableLayoutPanel4.Controls.Add(this.dtpDealTimeEndSum, 3, 1);
            tableLayoutPanel4.Controls.Add(label8, 4, 1);
            tableLayoutPanel4.Controls.Add(this.cbbSumType, 5, 1);
            tableLayoutPanel4.Controls.Add(label6, 0, 0);
            tableLayoutPanel4.Controls.Add(this.clbBrokersC, 1, 0);
            tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel4.Location = new System.Drawing.Point(3, 19);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 2;
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel4.Size = new System.Drawing.Size(780, 59);
            tableLayoutPanel4.TabIndex = 50;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = System.Windows.Forms.DockStyle.Fill;
            label3.Location = new System.Drawing.Point(245, 30);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(74, 30);
            label3.TabIndex = 6;
            label3.Text = "结束日期:";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Dock = System.Windows.Forms.DockStyle.Fill;
            label5.Location = new System.Drawing.Point(3, 30);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(74, 30);
            label5.TabIndex = 4;
            label5.Text = "开始日期:";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpDealTimeBeginSum
            // 
            this.dtpDealTimeBeginSum.CustomFormat = "yyyy-MM-dd";
            this.dtpDealTimeBeginSum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpDealTimeBeginSum.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDealTimeBeginSum.Location = new System.Drawing.Point(83, 33);
            this.dtpDealTimeBeginSum.Name = "dtpDealTimeBeginSum";
            this.dtpDealTimeBeginSum.Size = new System.Drawing.Size(156, 23);
            this.dtpDealTimeBeginSum.TabIndex = 10;
            this.dtpDealTimeBeginSum.Value = null;
            this.dtpDealTimeBeginSum.ValueChanged += new System.EventHandler(this.dtpDealTimeBeginSum_ValueChanged);
            // 
            // dtpDealTimeEndSum
            // 
            this.dtpDealTimeEndSum.CustomFormat = "yyyy-MM-dd";
            this.dtpDealTimeEndSum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpDealTimeEndSum.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDealTimeEndSum.Location = new System.Drawing.Point(325, 33);
            this.dtpDealTimeEndSum.Name = "dtpDealTimeEndSum";
            this.dtpDealTimeEndSum.Size = new System.Drawing.Size(156, 23);
            this.dtpDealTimeEndSum.TabIndex = 11;
            this.dtpDealTimeEndSum.Value = null;
            this.dtpDealTimeEndSum.ValueChanged += new System.EventHandler(this.dtpDealTimeBeginSum_ValueChanged);
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Dock = System.Windows.Forms.DockStyle.Fill;
            label8.Location = new System.Drawing.Point(487, 30);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(74, 30);
            label8.TabIndex = 8;
            label8.Text = "汇总方式:";
            label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbbSumType
            // 
            this.cbbSumType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbbSumType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbSumType.FormattingEnabled = true;
            this.cbbSumType.Location = new System.Drawing.Point(567, 33);
            this.cbbSumType.Name = "cbbSumType";
            this.cbbSumType.Size = new System.Drawing.Size(156, 25);
            this.cbbSumType.TabIndex = 9;
            // 
            // label6
            // 
            label6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(3, 0);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(74, 30);
            label6.TabIndex = 42;
            label6.Text = "经纪人名称:";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // clbBrokersC
            // 
            this.clbBrokersC.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clbBrokersC.BackColor = System.Drawing.SystemColors.Window;
            checkBoxProperties2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.clbBrokersC.CheckBoxProperties = checkBoxProperties2;
            tableLayoutPanel4.SetColumnSpan(this.clbBrokersC, 3);
            this.clbBrokersC.FormattingEnabled = true;
            this.clbBrokersC.Location = new System.Drawing.Point(83, 3);
            this.clbBrokersC.Name = "clbBrokersC";
            this.clbBrokersC.Size = new System.Drawing.Size(398, 25);
            this.clbBrokersC.TabIndex = 43;
            // 
            // tableLayoutPanel5
            // 
            tableLayoutPanel5.BackColor = System.Drawing.SystemColors.Control;
            tableLayoutPanel5.ColumnCount = 6;
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 121F));
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel5.Controls.Add(this.btnExportC, 5, 0);
            tableLayoutPanel5.Controls.Add(this.btnQueryC, 3, 0);
            tableLayoutPanel5.Controls.Add(this.btnResetC, 4, 0);
            tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Top;
            tableLayoutPanel5.Location = new System.Drawing.Point(3, 84);
            tableLayoutPanel5.Name = "tableLayoutPanel5";
            tableLayoutPanel5.RowCount = 1;
            tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel5.Size = new System.Drawing.Size(786, 29);
            tableLayoutPanel5.TabIndex = 52;
            // 
            // btnExportC
            // 
            this.btnExportC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportC.Location = new System.Drawing.Point(709, 3);
            this.btnExportC.Name = "btnExportC";
            this.btnExportC.Size = new System.Drawing.Size(74, 23);
            this.btnExportC.TabIndex = 8;
            this.btnExportC.Text = "导出";
            this.btnExportC.UseVisualStyleBackColor = true;
            this.btnExportC.Click += new System.EventHandler(this.btnExportC_Click);
            // 
            // btnQueryC
            // 
            this.btnQueryC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQueryC.Location = new System.Drawing.Point(549, 3);
            this.btnQueryC.Name = "btnQueryC";
            this.btnQueryC.Size = new System.Drawing.Size(74, 23);
            this.btnQueryC.TabIndex = 9;
            this.btnQueryC.Text = "查询";
            this.btnQueryC.UseVisualStyleBackColor = true;
            this.btnQueryC.Click += new System.EventHandler(this.btnSumQuery_Click);
            // 
            // btnResetC
            // 
            this.btnResetC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetC.Location = new System.Drawing.Point(629, 3);
            this.btnResetC.Name = "btnResetC";
            this.btnResetC.Size = new System.Drawing.Size(74, 23);
            this.btnResetC.TabIndex = 10;
            this.btnResetC.Text = "重置";
            this.btnResetC.UseVisualStyleBackColor = true;
            this.btnResetC.Click += new System.EventHandler(this.btnResetC_Click);
            // 
            // toolStrip2
            // 
            toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripLabel2});
            toolStrip2.Location = new System.Drawing.Point(3, 113);
            toolStrip2.Name = "toolStrip2";
            toolStrip2.Size = new System.Drawing.Size(786, 25);
            toolStrip2.TabIndex = 53;
            toolStrip2.Text = "toolStrip2";
            // 
            // toolStripLabel2
            // 
            toolStripLabel2.Name = "toolStripLabel2";
            toolStripLabel2.Size = new System.Drawing.Size(164, 22);
            toolStripLabel2.Text = "经纪人归属会员成交汇总信息";
            // 
            // tabControl1
            // 
            this.tabControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControl1.Controls.Add(tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(800, 600);
            this.tabControl1.TabIndex = 54;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.dgvDealTotal);
            this.tabPage2.Controls.Add(this.tpcDealC);
            this.tabPage2.Controls.Add(toolStrip2);
            this.tabPage2.Controls.Add(tableLayoutPanel5);
            this.tabPage2.Controls.Add(groupBox2);
            this.tabPage2.Location = new System.Drawing.Point(4, 4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(792, 570);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "汇总查询";
            // 
            // dgvDealTotal
            // 
            this.dgvDealTotal.AllowUserToAddRows = false;
            this.dgvDealTotal.AllowUserToDeleteRows = false;
            this.dgvDealTotal.AllowUserToOrderColumns = true;
            this.dgvDealTotal.AllowUserToResizeRows = false;
            this.dgvDealTotal.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDealTotal.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDealTotal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDealTotal.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.Column24,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.Column25,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6,
            this.Column26,
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8,
            this.Column23,
            this.dataGridViewTextBoxColumn9});
            this.dgvDealTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDealTotal.Location = new System.Drawing.Point(3, 138);
            this.dgvDealTotal.MultiSelect = false;
            this.dgvDealTotal.Name = "dgvDealTotal";
            this.dgvDealTotal.ReadOnly = true;
            this.dgvDealTotal.RowHeadersVisible = false;
            this.dgvDealTotal.RowTemplate.Height = 23;
            this.dgvDealTotal.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDealTotal.Size = new System.Drawing.Size(786, 404);
            this.dgvDealTotal.TabIndex = 55;
            this.dgvDealTotal.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dgvDealTotal_SortCompare);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "合约编码";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "买开数量";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // Column24
            // 
            this.Column24.HeaderText = "买开成交金额";
            this.Column24.Name = "Column24";
            this.Column24.ReadOnly = true;
            this.Column24.Width = 110;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "买开手续费";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "卖开数量";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // Column25
            // 
            this.Column25.HeaderText = "卖开成交金额";
            this.Column25.Name = "Column25";
            this.Column25.ReadOnly = true;
            this.Column25.Width = 110;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "卖开手续费";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = "买平数量";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Column26
            // 
            this.Column26.HeaderText = "买平成交金额";
            this.Column26.Name = "Column26";
            this.Column26.ReadOnly = true;
            this.Column26.Width = 110;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.HeaderText = "买平手续费";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.HeaderText = "卖平数量";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            // 
            // Column23
            // 
            this.Column23.HeaderText = "卖平成交金额";
            this.Column23.Name = "Column23";
            this.Column23.ReadOnly = true;
            this.Column23.Width = 110;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.HeaderText = "卖平手续费";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            // 
            // tpcDealC
            // 
            this.tpcDealC.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tpcDealC.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.tpcDealC.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tpcDealC.Location = new System.Drawing.Point(3, 542);
            this.tpcDealC.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.tpcDealC.Name = "tpcDealC";
            this.tpcDealC.Size = new System.Drawing.Size(786, 25);
            this.tpcDealC.TabIndex = 56;
            this.tpcDealC.TotalSize = 0;
            // 
            // Column9
            // 
            this.Column9.FillWeight = 219.4924F;
            this.Column9.HeaderText = "会员编码";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            this.Column9.Width = 89;
            // 
            // Column13
            // 
            this.Column13.HeaderText = "会员名称";
            this.Column13.Name = "Column13";
            this.Column13.ReadOnly = true;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "合约编码";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "买/卖";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "开仓/平仓";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // Column17
            // 
            this.Column17.HeaderText = "交易类型";
            this.Column17.Name = "Column17";
            this.Column17.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "成交价格";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column11
            // 
            this.Column11.HeaderText = "数量";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            this.Column11.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "仓单数量";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column14
            // 
            this.Column14.HeaderText = "平仓盈亏";
            this.Column14.Name = "Column14";
            this.Column14.ReadOnly = true;
            // 
            // Column16
            // 
            this.Column16.HeaderText = "开仓价";
            this.Column16.Name = "Column16";
            this.Column16.ReadOnly = true;
            // 
            // Column18
            // 
            this.Column18.HeaderText = "持仓价";
            this.Column18.Name = "Column18";
            this.Column18.ReadOnly = true;
            // 
            // Column19
            // 
            this.Column19.HeaderText = "委托价格";
            this.Column19.Name = "Column19";
            this.Column19.ReadOnly = true;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "交易手续费";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            // 
            // Column10
            // 
            this.Column10.HeaderText = "结算手续费";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            // 
            // Column12
            // 
            this.Column12.HeaderText = "成交单号";
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            // 
            // Column15
            // 
            this.Column15.HeaderText = "成交时间";
            this.Column15.Name = "Column15";
            this.Column15.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "委托单号";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // Column7
            // 
            this.Column7.HeaderText = "委托时间";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            // 
            // BrokerMemberDealControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "BrokerMemberDealControl";
            this.Size = new System.Drawing.Size(800, 600);
            this.Load += new System.EventHandler(this.DealQueryControl_Load);
            tabPage1.ResumeLayout(false);
            tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBrokerDeal)).EndInit();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            tableLayoutPanel3.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            tableLayoutPanel5.ResumeLayout(false);
            toolStrip2.ResumeLayout(false);
            toolStrip2.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDealTotal)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.DataGridView dgvBrokerDeal;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.CheckBox chkIsChild;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ComboBox cbbSumType;
        private System.Windows.Forms.DataGridView dgvDealTotal;
        private System.Windows.Forms.Button btnExportC;
        private System.Windows.Forms.Button btnQueryC;
        private JALRITIA.DORVITEC.Controls.TurnPageControl tpcDeal;
        private JALRITIA.DORVITEC.Controls.TurnPageControl tpcDealC;
        private JALRITIA.DORVITEC.Controls.DateTimePicker dtpDealTimeBeginSum;
        private JALRITIA.DORVITEC.Controls.DateTimePicker dtpDealTimeEndSum;
        private JALRITIA.DORVITEC.Controls.DateTimePicker dtpStart;
        private JALRITIA.DORVITEC.Controls.DateTimePicker dtpEnd;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnResetC;
        private JALRITIA.DORVITEC.Controls.FuzzySearchTextBox txtBindMemberId;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column24;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column25;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column26;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column23;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private PresentationControls.CheckBoxComboBox clbBrokers;
        private PresentationControls.CheckBoxComboBox clbBrokersC;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbOne;
        private System.Windows.Forms.RadioButton rbDay;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column13;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column17;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column14;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column16;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column18;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column19;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column15;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
    }
}
