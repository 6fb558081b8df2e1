namespace JALRITIA.DORVITEC.Manage.Member
{
    partial class MemberStrategyQueryControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.SplitContainer splitContainer1;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.ToolStrip toolStrip2;
            System.Windows.Forms.ToolStripLabel toolStripLabel4;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.ToolStrip toolStrip1;
            System.Windows.Forms.ToolStripLabel toolStripLabel2;
            System.Windows.Forms.Panel panel1;
            System.Windows.Forms.GroupBox groupBox2;
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.GroupBox groupBox4;
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
            System.Windows.Forms.Label label12;
            System.Windows.Forms.Label label13;
            System.Windows.Forms.Label label14;
            System.Windows.Forms.GroupBox groupBox5;
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
            System.Windows.Forms.Label label5;
            System.Windows.Forms.Label label7;
            System.Windows.Forms.Label label8;
            System.Windows.Forms.Label label9;
            System.Windows.Forms.Label label10;
            System.Windows.Forms.Label label11;
            System.Windows.Forms.GroupBox groupBox1;
            System.Windows.Forms.GroupBox groupBox3;
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label28;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label37;
            System.Windows.Forms.Label label38;
            System.Windows.Forms.Label label4;
            System.Windows.Forms.Label label6;
            System.Windows.Forms.Label label30;
            System.Windows.Forms.Label label19;
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dgvRateInfo = new System.Windows.Forms.DataGridView();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvFundRate = new System.Windows.Forms.DataGridView();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.goodLimitTextBox = new System.Windows.Forms.TextBox();
            this.wreceiptSellOpen = new System.Windows.Forms.CheckBox();
            this.wreceiptBuyCancle = new System.Windows.Forms.CheckBox();
            this.wreceiptBuyCancleNow = new System.Windows.Forms.CheckBox();
            this.sellOpenCheckBox = new System.Windows.Forms.CheckBox();
            this.buyOpenCheckBox = new System.Windows.Forms.CheckBox();
            this.buyCancleNowCheckBox = new System.Windows.Forms.CheckBox();
            this.sellCancleNowCheckBox = new System.Windows.Forms.CheckBox();
            this.buyCancleCheckBox = new System.Windows.Forms.CheckBox();
            this.sellCancleCheckBox = new System.Windows.Forms.CheckBox();
            this.dgvBindInfo = new System.Windows.Forms.DataGridView();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.clearingId = new JALRITIA.DORVITEC.Controls.NumberTextBox();
            this.memberId = new JALRITIA.DORVITEC.Controls.NumberTextBox();
            this.shortName = new System.Windows.Forms.TextBox();
            this.fullName = new System.Windows.Forms.TextBox();
            this.clientGroup = new System.Windows.Forms.ComboBox();
            this.bank = new System.Windows.Forms.ComboBox();
            this.accountName = new System.Windows.Forms.TextBox();
            this.bankAccount = new System.Windows.Forms.TextBox();
            this.clientLevel = new System.Windows.Forms.ComboBox();
            this.memberTreeView = new System.Windows.Forms.TreeView();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.selectMemberId = new System.Windows.Forms.ToolStripTextBox();
            toolStrip2 = new System.Windows.Forms.ToolStrip();
            toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            panel1 = new System.Windows.Forms.Panel();
            groupBox2 = new System.Windows.Forms.GroupBox();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            label3 = new System.Windows.Forms.Label();
            groupBox4 = new System.Windows.Forms.GroupBox();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            label12 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            groupBox5 = new System.Windows.Forms.GroupBox();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            label5 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            groupBox1 = new System.Windows.Forms.GroupBox();
            groupBox3 = new System.Windows.Forms.GroupBox();
            label1 = new System.Windows.Forms.Label();
            label28 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label37 = new System.Windows.Forms.Label();
            label38 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label30 = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRateInfo)).BeginInit();
            toolStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFundRate)).BeginInit();
            toolStrip1.SuspendLayout();
            panel1.SuspendLayout();
            groupBox2.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            groupBox4.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            groupBox5.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBindInfo)).BeginInit();
            groupBox3.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.BackColor = System.Drawing.SystemColors.ControlDark;
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Control;
            splitContainer1.Panel1.Controls.Add(this.dgvRateInfo);
            splitContainer1.Panel1.Controls.Add(toolStrip2);
            splitContainer1.Panel1.Controls.Add(this.dgvFundRate);
            splitContainer1.Panel1.Controls.Add(toolStrip1);
            splitContainer1.Panel1.Controls.Add(panel1);
            splitContainer1.Panel1.Controls.Add(groupBox1);
            splitContainer1.Panel1.Controls.Add(groupBox3);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            splitContainer1.Panel2.Controls.Add(this.memberTreeView);
            splitContainer1.Panel2.Controls.Add(this.toolStrip3);
            splitContainer1.Size = new System.Drawing.Size(800, 600);
            splitContainer1.SplitterDistance = 584;
            splitContainer1.SplitterWidth = 5;
            splitContainer1.TabIndex = 3;
            // 
            // dgvRateInfo
            // 
            this.dgvRateInfo.AllowUserToAddRows = false;
            this.dgvRateInfo.AllowUserToDeleteRows = false;
            this.dgvRateInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvRateInfo.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRateInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvRateInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRateInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column12,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn7,
            this.Column8,
            this.Column11});
            this.dgvRateInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRateInfo.Location = new System.Drawing.Point(0, 523);
            this.dgvRateInfo.MultiSelect = false;
            this.dgvRateInfo.Name = "dgvRateInfo";
            this.dgvRateInfo.ReadOnly = true;
            this.dgvRateInfo.RowHeadersVisible = false;
            this.dgvRateInfo.RowTemplate.Height = 23;
            this.dgvRateInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRateInfo.Size = new System.Drawing.Size(584, 77);
            this.dgvRateInfo.TabIndex = 17;
            // 
            // Column12
            // 
            this.Column12.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column12.FillWeight = 20F;
            this.Column12.HeaderText = "费率名称";
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.FillWeight = 15F;
            this.dataGridViewTextBoxColumn2.HeaderText = "费率类型";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn4.FillWeight = 15F;
            this.dataGridViewTextBoxColumn4.HeaderText = "买方";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn5.FillWeight = 20F;
            this.dataGridViewTextBoxColumn5.HeaderText = "固定/比率";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Visible = false;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn6.FillWeight = 15F;
            this.dataGridViewTextBoxColumn6.HeaderText = "卖方";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn7.FillWeight = 20F;
            this.dataGridViewTextBoxColumn7.HeaderText = "固定/比率";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.Visible = false;
            // 
            // Column8
            // 
            this.Column8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column8.FillWeight = 10F;
            this.Column8.HeaderText = "值";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.Visible = false;
            // 
            // Column11
            // 
            this.Column11.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column11.FillWeight = 15F;
            this.Column11.HeaderText = "单位";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            this.Column11.Visible = false;
            // 
            // toolStrip2
            // 
            toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripLabel4});
            toolStrip2.Location = new System.Drawing.Point(0, 498);
            toolStrip2.Name = "toolStrip2";
            toolStrip2.Size = new System.Drawing.Size(584, 25);
            toolStrip2.TabIndex = 16;
            toolStrip2.Text = "toolStrip2";
            // 
            // toolStripLabel4
            // 
            toolStripLabel4.Name = "toolStripLabel4";
            toolStripLabel4.Size = new System.Drawing.Size(152, 22);
            toolStripLabel4.Text = "指定权限策略对应费率信息";
            // 
            // dgvFundRate
            // 
            this.dgvFundRate.AllowUserToAddRows = false;
            this.dgvFundRate.AllowUserToDeleteRows = false;
            this.dgvFundRate.AllowUserToResizeRows = false;
            this.dgvFundRate.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFundRate.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvFundRate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFundRate.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column13,
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6});
            this.dgvFundRate.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgvFundRate.Location = new System.Drawing.Point(0, 365);
            this.dgvFundRate.MultiSelect = false;
            this.dgvFundRate.Name = "dgvFundRate";
            this.dgvFundRate.ReadOnly = true;
            this.dgvFundRate.RowHeadersVisible = false;
            this.dgvFundRate.RowTemplate.Height = 23;
            this.dgvFundRate.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFundRate.Size = new System.Drawing.Size(584, 133);
            this.dgvFundRate.TabIndex = 15;
            // 
            // Column13
            // 
            this.Column13.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column13.FillWeight = 15F;
            this.Column13.HeaderText = "保证金率名称";
            this.Column13.Name = "Column13";
            this.Column13.ReadOnly = true;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.FillWeight = 10F;
            this.Column1.HeaderText = "变动顺序";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.FillWeight = 10F;
            this.Column2.HeaderText = "买方保证金率";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column3.FillWeight = 15F;
            this.Column3.HeaderText = "比率/固定";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Visible = false;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column4.FillWeight = 15F;
            this.Column4.HeaderText = "卖方保证金率";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column5.FillWeight = 15F;
            this.Column5.HeaderText = "比率/固定";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Visible = false;
            // 
            // Column6
            // 
            this.Column6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column6.FillWeight = 18F;
            this.Column6.HeaderText = "保证金收取方式";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripLabel2});
            toolStrip1.Location = new System.Drawing.Point(0, 340);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(584, 25);
            toolStrip1.TabIndex = 14;
            toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel2
            // 
            toolStripLabel2.Name = "toolStripLabel2";
            toolStripLabel2.Size = new System.Drawing.Size(176, 22);
            toolStripLabel2.Text = "指定权限策略对应保证金率信息";
            // 
            // panel1
            // 
            panel1.Controls.Add(groupBox2);
            panel1.Controls.Add(groupBox4);
            panel1.Controls.Add(groupBox5);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 260);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(584, 80);
            panel1.TabIndex = 6;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(tableLayoutPanel2);
            groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox2.Location = new System.Drawing.Point(420, 0);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(164, 80);
            groupBox2.TabIndex = 6;
            groupBox2.TabStop = false;
            groupBox2.Text = "开仓限额信息";
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 2;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel2.Controls.Add(label3, 0, 0);
            tableLayoutPanel2.Controls.Add(this.goodLimitTextBox, 1, 0);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(3, 19);
            tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 2;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel2.Size = new System.Drawing.Size(158, 58);
            tableLayoutPanel2.TabIndex = 3;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = System.Windows.Forms.DockStyle.Fill;
            label3.Location = new System.Drawing.Point(3, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(74, 30);
            label3.TabIndex = 0;
            label3.Text = "开仓限额:";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // goodLimitTextBox
            // 
            this.goodLimitTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.goodLimitTextBox.Location = new System.Drawing.Point(83, 3);
            this.goodLimitTextBox.Name = "goodLimitTextBox";
            this.goodLimitTextBox.ReadOnly = true;
            this.goodLimitTextBox.Size = new System.Drawing.Size(72, 23);
            this.goodLimitTextBox.TabIndex = 1;
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(tableLayoutPanel3);
            groupBox4.Dock = System.Windows.Forms.DockStyle.Left;
            groupBox4.Location = new System.Drawing.Point(255, 0);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new System.Drawing.Size(165, 80);
            groupBox4.TabIndex = 7;
            groupBox4.TabStop = false;
            groupBox4.Text = "仓单方式信息";
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.ColumnCount = 4;
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            tableLayoutPanel3.Controls.Add(this.wreceiptSellOpen, 0, 1);
            tableLayoutPanel3.Controls.Add(this.wreceiptBuyCancle, 0, 0);
            tableLayoutPanel3.Controls.Add(this.wreceiptBuyCancleNow, 2, 0);
            tableLayoutPanel3.Controls.Add(label12, 1, 0);
            tableLayoutPanel3.Controls.Add(label13, 1, 1);
            tableLayoutPanel3.Controls.Add(label14, 3, 0);
            tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel3.Location = new System.Drawing.Point(3, 19);
            tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 2;
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel3.Size = new System.Drawing.Size(159, 58);
            tableLayoutPanel3.TabIndex = 3;
            // 
            // wreceiptSellOpen
            // 
            this.wreceiptSellOpen.AutoSize = true;
            this.wreceiptSellOpen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wreceiptSellOpen.Enabled = false;
            this.wreceiptSellOpen.Location = new System.Drawing.Point(3, 33);
            this.wreceiptSellOpen.Name = "wreceiptSellOpen";
            this.wreceiptSellOpen.Size = new System.Drawing.Size(17, 24);
            this.wreceiptSellOpen.TabIndex = 4;
            this.wreceiptSellOpen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.wreceiptSellOpen.UseVisualStyleBackColor = true;
            // 
            // wreceiptBuyCancle
            // 
            this.wreceiptBuyCancle.AutoSize = true;
            this.wreceiptBuyCancle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wreceiptBuyCancle.Enabled = false;
            this.wreceiptBuyCancle.Location = new System.Drawing.Point(3, 3);
            this.wreceiptBuyCancle.Name = "wreceiptBuyCancle";
            this.wreceiptBuyCancle.Size = new System.Drawing.Size(17, 24);
            this.wreceiptBuyCancle.TabIndex = 5;
            this.wreceiptBuyCancle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.wreceiptBuyCancle.UseVisualStyleBackColor = true;
            // 
            // wreceiptBuyCancleNow
            // 
            this.wreceiptBuyCancleNow.AutoSize = true;
            this.wreceiptBuyCancleNow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wreceiptBuyCancleNow.Enabled = false;
            this.wreceiptBuyCancleNow.Location = new System.Drawing.Point(81, 3);
            this.wreceiptBuyCancleNow.Name = "wreceiptBuyCancleNow";
            this.wreceiptBuyCancleNow.Size = new System.Drawing.Size(17, 24);
            this.wreceiptBuyCancleNow.TabIndex = 6;
            this.wreceiptBuyCancleNow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.wreceiptBuyCancleNow.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Dock = System.Windows.Forms.DockStyle.Fill;
            label12.Location = new System.Drawing.Point(26, 0);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(49, 30);
            label12.TabIndex = 7;
            label12.Text = "买平仓";
            label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Dock = System.Windows.Forms.DockStyle.Fill;
            label13.Location = new System.Drawing.Point(26, 30);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(49, 30);
            label13.TabIndex = 8;
            label13.Text = "卖开仓";
            label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Dock = System.Windows.Forms.DockStyle.Fill;
            label14.Location = new System.Drawing.Point(104, 0);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(52, 30);
            label14.TabIndex = 9;
            label14.Text = "买平今";
            label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox5
            // 
            groupBox5.Controls.Add(tableLayoutPanel1);
            groupBox5.Dock = System.Windows.Forms.DockStyle.Left;
            groupBox5.Location = new System.Drawing.Point(0, 0);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(255, 80);
            groupBox5.TabIndex = 5;
            groupBox5.TabStop = false;
            groupBox5.Text = "定金方式信息";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 6;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.22222F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.22222F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.22222F));
            tableLayoutPanel1.Controls.Add(this.sellOpenCheckBox, 0, 1);
            tableLayoutPanel1.Controls.Add(this.buyOpenCheckBox, 0, 0);
            tableLayoutPanel1.Controls.Add(this.buyCancleNowCheckBox, 4, 0);
            tableLayoutPanel1.Controls.Add(this.sellCancleNowCheckBox, 4, 1);
            tableLayoutPanel1.Controls.Add(this.buyCancleCheckBox, 2, 0);
            tableLayoutPanel1.Controls.Add(this.sellCancleCheckBox, 2, 1);
            tableLayoutPanel1.Controls.Add(label5, 1, 0);
            tableLayoutPanel1.Controls.Add(label7, 1, 1);
            tableLayoutPanel1.Controls.Add(label8, 3, 0);
            tableLayoutPanel1.Controls.Add(label9, 3, 1);
            tableLayoutPanel1.Controls.Add(label10, 5, 0);
            tableLayoutPanel1.Controls.Add(label11, 5, 1);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(3, 19);
            tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new System.Drawing.Size(249, 58);
            tableLayoutPanel1.TabIndex = 3;
            // 
            // sellOpenCheckBox
            // 
            this.sellOpenCheckBox.AutoSize = true;
            this.sellOpenCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sellOpenCheckBox.Enabled = false;
            this.sellOpenCheckBox.Location = new System.Drawing.Point(3, 33);
            this.sellOpenCheckBox.Name = "sellOpenCheckBox";
            this.sellOpenCheckBox.Size = new System.Drawing.Size(21, 24);
            this.sellOpenCheckBox.TabIndex = 3;
            this.sellOpenCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.sellOpenCheckBox.UseVisualStyleBackColor = true;
            // 
            // buyOpenCheckBox
            // 
            this.buyOpenCheckBox.AutoSize = true;
            this.buyOpenCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buyOpenCheckBox.Enabled = false;
            this.buyOpenCheckBox.Location = new System.Drawing.Point(3, 3);
            this.buyOpenCheckBox.Name = "buyOpenCheckBox";
            this.buyOpenCheckBox.Size = new System.Drawing.Size(21, 24);
            this.buyOpenCheckBox.TabIndex = 0;
            this.buyOpenCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buyOpenCheckBox.UseVisualStyleBackColor = true;
            // 
            // buyCancleNowCheckBox
            // 
            this.buyCancleNowCheckBox.AutoSize = true;
            this.buyCancleNowCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buyCancleNowCheckBox.Enabled = false;
            this.buyCancleNowCheckBox.Location = new System.Drawing.Point(167, 3);
            this.buyCancleNowCheckBox.Name = "buyCancleNowCheckBox";
            this.buyCancleNowCheckBox.Size = new System.Drawing.Size(21, 24);
            this.buyCancleNowCheckBox.TabIndex = 5;
            this.buyCancleNowCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buyCancleNowCheckBox.UseVisualStyleBackColor = true;
            // 
            // sellCancleNowCheckBox
            // 
            this.sellCancleNowCheckBox.AutoSize = true;
            this.sellCancleNowCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sellCancleNowCheckBox.Enabled = false;
            this.sellCancleNowCheckBox.Location = new System.Drawing.Point(167, 33);
            this.sellCancleNowCheckBox.Name = "sellCancleNowCheckBox";
            this.sellCancleNowCheckBox.Size = new System.Drawing.Size(21, 24);
            this.sellCancleNowCheckBox.TabIndex = 2;
            this.sellCancleNowCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.sellCancleNowCheckBox.UseVisualStyleBackColor = true;
            // 
            // buyCancleCheckBox
            // 
            this.buyCancleCheckBox.AutoSize = true;
            this.buyCancleCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buyCancleCheckBox.Enabled = false;
            this.buyCancleCheckBox.Location = new System.Drawing.Point(85, 3);
            this.buyCancleCheckBox.Name = "buyCancleCheckBox";
            this.buyCancleCheckBox.Size = new System.Drawing.Size(21, 24);
            this.buyCancleCheckBox.TabIndex = 4;
            this.buyCancleCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buyCancleCheckBox.UseVisualStyleBackColor = true;
            // 
            // sellCancleCheckBox
            // 
            this.sellCancleCheckBox.AutoSize = true;
            this.sellCancleCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sellCancleCheckBox.Enabled = false;
            this.sellCancleCheckBox.Location = new System.Drawing.Point(85, 33);
            this.sellCancleCheckBox.Name = "sellCancleCheckBox";
            this.sellCancleCheckBox.Size = new System.Drawing.Size(21, 24);
            this.sellCancleCheckBox.TabIndex = 1;
            this.sellCancleCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.sellCancleCheckBox.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Dock = System.Windows.Forms.DockStyle.Fill;
            label5.Location = new System.Drawing.Point(30, 0);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(49, 30);
            label5.TabIndex = 6;
            label5.Text = "买开仓";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Dock = System.Windows.Forms.DockStyle.Fill;
            label7.Location = new System.Drawing.Point(30, 30);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(49, 30);
            label7.TabIndex = 7;
            label7.Text = "卖开仓";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Dock = System.Windows.Forms.DockStyle.Fill;
            label8.Location = new System.Drawing.Point(112, 0);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(49, 30);
            label8.TabIndex = 8;
            label8.Text = "买平仓";
            label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Dock = System.Windows.Forms.DockStyle.Fill;
            label9.Location = new System.Drawing.Point(112, 30);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(49, 30);
            label9.TabIndex = 9;
            label9.Text = "卖平仓";
            label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Dock = System.Windows.Forms.DockStyle.Fill;
            label10.Location = new System.Drawing.Point(194, 0);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(52, 30);
            label10.TabIndex = 10;
            label10.Text = "买平今";
            label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Dock = System.Windows.Forms.DockStyle.Fill;
            label11.Location = new System.Drawing.Point(194, 30);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(52, 30);
            label11.TabIndex = 11;
            label11.Text = "卖平今";
            label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(this.dgvBindInfo);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            groupBox1.Location = new System.Drawing.Point(0, 102);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(584, 158);
            groupBox1.TabIndex = 3;
            groupBox1.TabStop = false;
            groupBox1.Text = "代理商组所绑定策略";
            // 
            // dgvBindInfo
            // 
            this.dgvBindInfo.AllowUserToAddRows = false;
            this.dgvBindInfo.AllowUserToDeleteRows = false;
            this.dgvBindInfo.AllowUserToResizeRows = false;
            this.dgvBindInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvBindInfo.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvBindInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBindInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column9,
            this.dataGridViewTextBoxColumn1,
            this.Column7,
            this.Column10,
            this.Column14,
            this.dataGridViewTextBoxColumn3});
            this.dgvBindInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBindInfo.Location = new System.Drawing.Point(3, 19);
            this.dgvBindInfo.MultiSelect = false;
            this.dgvBindInfo.Name = "dgvBindInfo";
            this.dgvBindInfo.ReadOnly = true;
            this.dgvBindInfo.RowHeadersVisible = false;
            this.dgvBindInfo.RowTemplate.Height = 23;
            this.dgvBindInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBindInfo.Size = new System.Drawing.Size(578, 136);
            this.dgvBindInfo.TabIndex = 37;
            this.dgvBindInfo.SelectionChanged += new System.EventHandler(this.dgvBindInfo_SelectionChanged);
            // 
            // Column9
            // 
            this.Column9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column9.FillWeight = 20F;
            this.Column9.HeaderText = "代理商组名";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.FillWeight = 30F;
            this.dataGridViewTextBoxColumn1.HeaderText = "权限策略名称";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // Column7
            // 
            this.Column7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column7.FillWeight = 15F;
            this.Column7.HeaderText = "类型";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            // 
            // Column10
            // 
            this.Column10.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column10.FillWeight = 15F;
            this.Column10.HeaderText = "市场编码";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            // 
            // Column14
            // 
            this.Column14.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column14.FillWeight = 15F;
            this.Column14.HeaderText = "市场名称";
            this.Column14.Name = "Column14";
            this.Column14.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.FillWeight = 35F;
            this.dataGridViewTextBoxColumn3.HeaderText = "商品名称/合约编码";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(tableLayoutPanel4);
            groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            groupBox3.Location = new System.Drawing.Point(0, 0);
            groupBox3.Margin = new System.Windows.Forms.Padding(0);
            groupBox3.Name = "groupBox3";
            groupBox3.Padding = new System.Windows.Forms.Padding(0);
            groupBox3.Size = new System.Drawing.Size(584, 102);
            groupBox3.TabIndex = 2;
            groupBox3.TabStop = false;
            groupBox3.Text = "代理商主要信息";
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.ColumnCount = 6;
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34F));
            tableLayoutPanel4.Controls.Add(this.clearingId, 3, 0);
            tableLayoutPanel4.Controls.Add(this.memberId, 1, 0);
            tableLayoutPanel4.Controls.Add(label1, 0, 0);
            tableLayoutPanel4.Controls.Add(label28, 0, 1);
            tableLayoutPanel4.Controls.Add(this.shortName, 1, 1);
            tableLayoutPanel4.Controls.Add(label2, 0, 2);
            tableLayoutPanel4.Controls.Add(this.fullName, 1, 2);
            tableLayoutPanel4.Controls.Add(label37, 2, 0);
            tableLayoutPanel4.Controls.Add(this.clientGroup, 3, 2);
            tableLayoutPanel4.Controls.Add(label38, 2, 2);
            tableLayoutPanel4.Controls.Add(label4, 4, 0);
            tableLayoutPanel4.Controls.Add(this.bank, 5, 0);
            tableLayoutPanel4.Controls.Add(label6, 4, 1);
            tableLayoutPanel4.Controls.Add(this.accountName, 5, 1);
            tableLayoutPanel4.Controls.Add(label30, 4, 2);
            tableLayoutPanel4.Controls.Add(this.bankAccount, 5, 2);
            tableLayoutPanel4.Controls.Add(label19, 2, 1);
            tableLayoutPanel4.Controls.Add(this.clientLevel, 3, 1);
            tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel4.Location = new System.Drawing.Point(0, 16);
            tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 3;
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel4.Size = new System.Drawing.Size(584, 86);
            tableLayoutPanel4.TabIndex = 2;
            // 
            // clearingId
            // 
            this.clearingId.DecimalEnabled = false;
            this.clearingId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clearingId.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.clearingId.Location = new System.Drawing.Point(281, 0);
            this.clearingId.Margin = new System.Windows.Forms.Padding(0);
            this.clearingId.MaxLength = 8;
            this.clearingId.Name = "clearingId";
            this.clearingId.NegativeEnabled = false;
            this.clearingId.ReadOnly = true;
            this.clearingId.Size = new System.Drawing.Size(116, 23);
            this.clearingId.TabIndex = 44;
            // 
            // memberId
            // 
            this.memberId.DecimalEnabled = false;
            this.memberId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memberId.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.memberId.Location = new System.Drawing.Point(80, 0);
            this.memberId.Margin = new System.Windows.Forms.Padding(0);
            this.memberId.MaxLength = 8;
            this.memberId.Name = "memberId";
            this.memberId.NegativeEnabled = false;
            this.memberId.ReadOnly = true;
            this.memberId.Size = new System.Drawing.Size(116, 23);
            this.memberId.TabIndex = 42;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = System.Windows.Forms.DockStyle.Fill;
            label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label1.Location = new System.Drawing.Point(0, 0);
            label1.Margin = new System.Windows.Forms.Padding(0);
            label1.MinimumSize = new System.Drawing.Size(29, 14);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(80, 30);
            label1.TabIndex = 1;
            label1.Text = "代理商编码:";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label28
            // 
            label28.AutoSize = true;
            label28.Dock = System.Windows.Forms.DockStyle.Fill;
            label28.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label28.Location = new System.Drawing.Point(0, 30);
            label28.Margin = new System.Windows.Forms.Padding(0);
            label28.MinimumSize = new System.Drawing.Size(29, 14);
            label28.Name = "label28";
            label28.Size = new System.Drawing.Size(80, 30);
            label28.TabIndex = 29;
            label28.Text = "简称:";
            label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // shortName
            // 
            this.shortName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shortName.Location = new System.Drawing.Point(80, 30);
            this.shortName.Margin = new System.Windows.Forms.Padding(0);
            this.shortName.MaxLength = 30;
            this.shortName.Name = "shortName";
            this.shortName.ReadOnly = true;
            this.shortName.Size = new System.Drawing.Size(116, 23);
            this.shortName.TabIndex = 44;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = System.Windows.Forms.DockStyle.Fill;
            label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label2.Location = new System.Drawing.Point(0, 60);
            label2.Margin = new System.Windows.Forms.Padding(0);
            label2.MinimumSize = new System.Drawing.Size(29, 14);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(80, 30);
            label2.TabIndex = 15;
            label2.Text = "全称:";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fullName
            // 
            this.fullName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fullName.Location = new System.Drawing.Point(80, 60);
            this.fullName.Margin = new System.Windows.Forms.Padding(0);
            this.fullName.MaxLength = 100;
            this.fullName.Name = "fullName";
            this.fullName.ReadOnly = true;
            this.fullName.Size = new System.Drawing.Size(116, 23);
            this.fullName.TabIndex = 43;
            // 
            // label37
            // 
            label37.AutoSize = true;
            label37.Dock = System.Windows.Forms.DockStyle.Fill;
            label37.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label37.Location = new System.Drawing.Point(196, 0);
            label37.Margin = new System.Windows.Forms.Padding(0);
            label37.Name = "label37";
            label37.Size = new System.Drawing.Size(85, 30);
            label37.TabIndex = 14;
            label37.Text = "结算会员编码:";
            label37.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // clientGroup
            // 
            this.clientGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clientGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.clientGroup.FormattingEnabled = true;
            this.clientGroup.Location = new System.Drawing.Point(281, 60);
            this.clientGroup.Margin = new System.Windows.Forms.Padding(0);
            this.clientGroup.Name = "clientGroup";
            this.clientGroup.Size = new System.Drawing.Size(116, 25);
            this.clientGroup.TabIndex = 50;
            this.clientGroup.SelectedIndexChanged += new System.EventHandler(this.clientGroup_SelectedIndexChanged);
            // 
            // label38
            // 
            label38.Dock = System.Windows.Forms.DockStyle.Fill;
            label38.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label38.Location = new System.Drawing.Point(196, 60);
            label38.Margin = new System.Windows.Forms.Padding(0);
            label38.Name = "label38";
            label38.Size = new System.Drawing.Size(85, 30);
            label38.TabIndex = 36;
            label38.Text = "代理商组:";
            label38.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            label4.Dock = System.Windows.Forms.DockStyle.Fill;
            label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label4.Location = new System.Drawing.Point(397, 0);
            label4.Margin = new System.Windows.Forms.Padding(0);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(65, 30);
            label4.TabIndex = 37;
            label4.Text = "开户银行:";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // bank
            // 
            this.bank.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bank.FormattingEnabled = true;
            this.bank.Location = new System.Drawing.Point(462, 0);
            this.bank.Margin = new System.Windows.Forms.Padding(0);
            this.bank.Name = "bank";
            this.bank.Size = new System.Drawing.Size(122, 25);
            this.bank.TabIndex = 51;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Dock = System.Windows.Forms.DockStyle.Fill;
            label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label6.Location = new System.Drawing.Point(397, 30);
            label6.Margin = new System.Windows.Forms.Padding(0);
            label6.MinimumSize = new System.Drawing.Size(29, 14);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(65, 30);
            label6.TabIndex = 39;
            label6.Text = "开户名称:";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // accountName
            // 
            this.accountName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accountName.Location = new System.Drawing.Point(462, 30);
            this.accountName.Margin = new System.Windows.Forms.Padding(0);
            this.accountName.MaxLength = 20;
            this.accountName.Name = "accountName";
            this.accountName.ReadOnly = true;
            this.accountName.Size = new System.Drawing.Size(122, 23);
            this.accountName.TabIndex = 49;
            // 
            // label30
            // 
            label30.Dock = System.Windows.Forms.DockStyle.Fill;
            label30.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label30.Location = new System.Drawing.Point(397, 60);
            label30.Margin = new System.Windows.Forms.Padding(0);
            label30.Name = "label30";
            label30.Size = new System.Drawing.Size(65, 30);
            label30.TabIndex = 38;
            label30.Text = "银行帐号:";
            label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // bankAccount
            // 
            this.bankAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bankAccount.Location = new System.Drawing.Point(462, 60);
            this.bankAccount.Margin = new System.Windows.Forms.Padding(0);
            this.bankAccount.MaxLength = 60;
            this.bankAccount.Name = "bankAccount";
            this.bankAccount.ReadOnly = true;
            this.bankAccount.Size = new System.Drawing.Size(122, 23);
            this.bankAccount.TabIndex = 48;
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Dock = System.Windows.Forms.DockStyle.Fill;
            label19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label19.Location = new System.Drawing.Point(196, 30);
            label19.Margin = new System.Windows.Forms.Padding(0);
            label19.MinimumSize = new System.Drawing.Size(53, 14);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(85, 30);
            label19.TabIndex = 40;
            label19.Text = "代理商级别:";
            label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // clientLevel
            // 
            this.clientLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clientLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.clientLevel.FormattingEnabled = true;
            this.clientLevel.Location = new System.Drawing.Point(281, 30);
            this.clientLevel.Margin = new System.Windows.Forms.Padding(0);
            this.clientLevel.Name = "clientLevel";
            this.clientLevel.Size = new System.Drawing.Size(116, 25);
            this.clientLevel.TabIndex = 52;
            // 
            // memberTreeView
            // 
            this.memberTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memberTreeView.Location = new System.Drawing.Point(0, 25);
            this.memberTreeView.Name = "memberTreeView";
            this.memberTreeView.Size = new System.Drawing.Size(211, 575);
            this.memberTreeView.TabIndex = 34;
            this.memberTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.memberTreeView_AfterSelect);
            this.memberTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.memberTreeView_NodeMouseClick);
            // 
            // toolStrip3
            // 
            this.toolStrip3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel3,
            this.toolStripLabel1,
            this.selectMemberId});
            this.toolStrip3.Location = new System.Drawing.Point(0, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(211, 25);
            this.toolStrip3.TabIndex = 33;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(68, 22);
            this.toolStripLabel3.Text = "代理商列表";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(35, 22);
            this.toolStripLabel1.Text = "筛选:";
            // 
            // selectMemberId
            // 
            this.selectMemberId.Name = "selectMemberId";
            this.selectMemberId.Size = new System.Drawing.Size(100, 25);
            this.selectMemberId.TextBox.MinimumSize = new System.Drawing.Size(100, 0);   // Mono lays a ToolStripTextBox out 0 wide
            this.selectMemberId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.selectMemberId_KeyDown);
            // 
            // MemberStrategyQueryControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(splitContainer1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MemberStrategyQueryControl";
            this.Size = new System.Drawing.Size(800, 600);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.Panel2.PerformLayout();
            splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRateInfo)).EndInit();
            toolStrip2.ResumeLayout(false);
            toolStrip2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFundRate)).EndInit();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            panel1.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            groupBox4.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            groupBox5.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBindInfo)).EndInit();
            groupBox3.ResumeLayout(false);
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox goodLimitTextBox;
        private System.Windows.Forms.CheckBox wreceiptSellOpen;
        private System.Windows.Forms.CheckBox wreceiptBuyCancle;
        private System.Windows.Forms.CheckBox wreceiptBuyCancleNow;
        private System.Windows.Forms.CheckBox sellOpenCheckBox;
        private System.Windows.Forms.CheckBox buyOpenCheckBox;
        private System.Windows.Forms.CheckBox buyCancleNowCheckBox;
        private System.Windows.Forms.CheckBox sellCancleNowCheckBox;
        private System.Windows.Forms.CheckBox buyCancleCheckBox;
        private System.Windows.Forms.CheckBox sellCancleCheckBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private JALRITIA.DORVITEC.Controls.NumberTextBox clearingId;
        private JALRITIA.DORVITEC.Controls.NumberTextBox memberId;
        private System.Windows.Forms.TextBox shortName;
        private System.Windows.Forms.TextBox fullName;
        private System.Windows.Forms.ComboBox clientGroup;
        private System.Windows.Forms.ComboBox bank;
        private System.Windows.Forms.TextBox accountName;
        private System.Windows.Forms.TextBox bankAccount;
        private System.Windows.Forms.ComboBox clientLevel;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox selectMemberId;
        private System.Windows.Forms.TreeView memberTreeView;
        private System.Windows.Forms.DataGridView dgvBindInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column14;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridView dgvRateInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridView dgvFundRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column13;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
    }
}
