namespace JALRITIA.DORVITEC.Manage.Risk.Query
{
    partial class MemberOnlineControl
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
            System.Windows.Forms.GroupBox gb1;
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.Label label4;
            System.Windows.Forms.Label label5;
            System.Windows.Forms.Label label6;
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
            System.Windows.Forms.ToolStrip toolStrip1;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            gb1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            this.accountTextBox = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            this.cbbLoginType = new System.Windows.Forms.ComboBox();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.offLineRadioBox = new System.Windows.Forms.RadioButton();
            this.onLineRadioBox = new System.Windows.Forms.RadioButton();
            this.loginIpTextBox = new System.Windows.Forms.TextBox();
            this.timeStart = new JALRITIA.DORVITEC.Controls.DateTimePicker();
            label6 = new System.Windows.Forms.Label();
            this.timeEnd = new JALRITIA.DORVITEC.Controls.DateTimePicker();
            tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.btnExport = new System.Windows.Forms.Button();
            this.outButton = new System.Windows.Forms.Button();
            this.clearButton = new System.Windows.Forms.Button();
            this.queryButton = new System.Windows.Forms.Button();
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tslTitle = new System.Windows.Forms.ToolStripLabel();
            this.turnPageControl = new JALRITIA.DORVITEC.Controls.TurnPageControl();
            this.dgvInfo = new System.Windows.Forms.DataGridView();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.loginTypeCombox = new System.Windows.Forms.ComboBox();
            gb1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel2.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // gb1
            // 
            gb1.Controls.Add(this.tableLayoutPanel2);
            gb1.Dock = System.Windows.Forms.DockStyle.Top;
            gb1.Location = new System.Drawing.Point(0, 0);
            gb1.Name = "gb1";
            gb1.Size = new System.Drawing.Size(800, 111);
            gb1.TabIndex = 1;
            gb1.TabStop = false;
            gb1.Text = "用户查询条件填写";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 6;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel2.Controls.Add(label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(label2, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.accountTextBox, 4, 0);
            this.tableLayoutPanel2.Controls.Add(label3, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.cbbLoginType, 1, 1);
            this.tableLayoutPanel2.Controls.Add(label4, 3, 1);
            this.tableLayoutPanel2.Controls.Add(label5, 0, 2);
            this.tableLayoutPanel2.Controls.Add(label6, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.loginIpTextBox, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.timeStart, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.timeEnd, 4, 2);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 19);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(794, 89);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = System.Windows.Forms.DockStyle.Fill;
            label1.Location = new System.Drawing.Point(3, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(94, 30);
            label1.TabIndex = 0;
            label1.Text = "状态:";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = System.Windows.Forms.DockStyle.Fill;
            label2.Location = new System.Drawing.Point(400, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(94, 30);
            label2.TabIndex = 2;
            label2.Text = "操作员账号:";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // accountTextBox
            // 
            this.accountTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accountTextBox.Location = new System.Drawing.Point(500, 3);
            this.accountTextBox.MaxLength = 60;
            this.accountTextBox.Name = "accountTextBox";
            this.accountTextBox.Size = new System.Drawing.Size(191, 23);
            this.accountTextBox.TabIndex = 3;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = System.Windows.Forms.DockStyle.Fill;
            label3.Location = new System.Drawing.Point(3, 30);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(94, 30);
            label3.TabIndex = 4;
            label3.Text = "登陆方式:";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbbLoginType
            // 
            this.cbbLoginType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbbLoginType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbLoginType.FormattingEnabled = true;
            this.cbbLoginType.Location = new System.Drawing.Point(103, 33);
            this.cbbLoginType.Name = "cbbLoginType";
            this.cbbLoginType.Size = new System.Drawing.Size(191, 25);
            this.cbbLoginType.TabIndex = 5;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Dock = System.Windows.Forms.DockStyle.Fill;
            label4.Location = new System.Drawing.Point(400, 30);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(94, 30);
            label4.TabIndex = 6;
            label4.Text = "登陆IP:";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Dock = System.Windows.Forms.DockStyle.Fill;
            label5.Location = new System.Drawing.Point(3, 60);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(94, 30);
            label5.TabIndex = 8;
            label5.Text = "开始时间:";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Dock = System.Windows.Forms.DockStyle.Fill;
            label6.Location = new System.Drawing.Point(400, 60);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(94, 30);
            label6.TabIndex = 10;
            label6.Text = "结束时间:";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.offLineRadioBox);
            this.panel2.Controls.Add(this.onLineRadioBox);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(103, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(191, 24);
            this.panel2.TabIndex = 12;
            // 
            // offLineRadioBox
            // 
            this.offLineRadioBox.AutoSize = true;
            this.offLineRadioBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.offLineRadioBox.Location = new System.Drawing.Point(50, 0);
            this.offLineRadioBox.Name = "offLineRadioBox";
            this.offLineRadioBox.Size = new System.Drawing.Size(141, 24);
            this.offLineRadioBox.TabIndex = 25;
            this.offLineRadioBox.Text = "离线";
            this.offLineRadioBox.UseVisualStyleBackColor = true;
            this.offLineRadioBox.CheckedChanged += new System.EventHandler(this.rdoOffline_CheckedChanged);
            // 
            // onLineRadioBox
            // 
            this.onLineRadioBox.AutoSize = true;
            this.onLineRadioBox.Checked = true;
            this.onLineRadioBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.onLineRadioBox.Location = new System.Drawing.Point(0, 0);
            this.onLineRadioBox.Name = "onLineRadioBox";
            this.onLineRadioBox.Size = new System.Drawing.Size(50, 24);
            this.onLineRadioBox.TabIndex = 24;
            this.onLineRadioBox.TabStop = true;
            this.onLineRadioBox.Text = "在线";
            this.onLineRadioBox.UseVisualStyleBackColor = true;
            this.onLineRadioBox.CheckedChanged += new System.EventHandler(this.rdoOnline_CheckedChanged);
            // 
            // loginIpTextBox
            // 
            this.loginIpTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loginIpTextBox.Location = new System.Drawing.Point(500, 33);
            this.loginIpTextBox.MaxLength = 15;
            this.loginIpTextBox.Name = "loginIpTextBox";
            this.loginIpTextBox.Size = new System.Drawing.Size(191, 23);
            this.loginIpTextBox.TabIndex = 13;
            // 
            // timeStart
            // 
            this.timeStart.CustomFormat = "yyyy-MM-dd";
            this.timeStart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timeStart.Location = new System.Drawing.Point(103, 63);
            this.timeStart.Name = "timeStart";
            this.timeStart.Size = new System.Drawing.Size(191, 23);
            this.timeStart.TabIndex = 14;
            this.timeStart.Value = null;
            this.timeStart.ValueChanged += new System.EventHandler(this.timeStart_ValueChanged);
            // 
            // timeEnd
            // 
            this.timeEnd.CustomFormat = "yyyy-MM-dd";
            this.timeEnd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timeEnd.Location = new System.Drawing.Point(500, 63);
            this.timeEnd.Name = "timeEnd";
            this.timeEnd.Size = new System.Drawing.Size(191, 23);
            this.timeEnd.TabIndex = 15;
            this.timeEnd.Value = null;
            this.timeEnd.ValueChanged += new System.EventHandler(this.timeEnd_ValueChanged);
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.ColumnCount = 5;
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel4.Controls.Add(this.btnExport, 4, 0);
            tableLayoutPanel4.Controls.Add(this.outButton, 3, 0);
            tableLayoutPanel4.Controls.Add(this.clearButton, 2, 0);
            tableLayoutPanel4.Controls.Add(this.queryButton, 1, 0);
            tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            tableLayoutPanel4.Location = new System.Drawing.Point(0, 111);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 1;
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel4.Size = new System.Drawing.Size(800, 29);
            tableLayoutPanel4.TabIndex = 41;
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
            // outButton
            // 
            this.outButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.outButton.Location = new System.Drawing.Point(643, 3);
            this.outButton.Name = "outButton";
            this.outButton.Size = new System.Drawing.Size(74, 24);
            this.outButton.TabIndex = 2;
            this.outButton.Text = "踢出";
            this.outButton.UseVisualStyleBackColor = true;
            this.outButton.Click += new System.EventHandler(this.outButton_Click);
            // 
            // clearButton
            // 
            this.clearButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clearButton.Location = new System.Drawing.Point(563, 3);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(74, 24);
            this.clearButton.TabIndex = 1;
            this.clearButton.Text = "重置";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // queryButton
            // 
            this.queryButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.queryButton.Location = new System.Drawing.Point(483, 3);
            this.queryButton.Name = "queryButton";
            this.queryButton.Size = new System.Drawing.Size(74, 24);
            this.queryButton.TabIndex = 0;
            this.queryButton.Text = "查询";
            this.queryButton.UseVisualStyleBackColor = true;
            this.queryButton.Click += new System.EventHandler(this.queryButton_Click);
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslTitle});
            toolStrip1.Location = new System.Drawing.Point(0, 140);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(800, 25);
            toolStrip1.TabIndex = 42;
            toolStrip1.Text = "toolStrip1";
            // 
            // tslTitle
            // 
            this.tslTitle.Name = "tslTitle";
            this.tslTitle.Size = new System.Drawing.Size(67, 22);
            this.tslTitle.Text = "操作员信息";
            // 
            // turnPageControl
            // 
            this.turnPageControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.turnPageControl.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.turnPageControl.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.turnPageControl.Location = new System.Drawing.Point(0, 575);
            this.turnPageControl.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.turnPageControl.Name = "turnPageControl";
            this.turnPageControl.Size = new System.Drawing.Size(800, 25);
            this.turnPageControl.TabIndex = 40;
            this.turnPageControl.TotalSize = 0;
            // 
            // dgvInfo
            // 
            this.dgvInfo.AllowUserToAddRows = false;
            this.dgvInfo.AllowUserToDeleteRows = false;
            this.dgvInfo.AllowUserToOrderColumns = true;
            this.dgvInfo.AllowUserToResizeRows = false;
            this.dgvInfo.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column2,
            this.Column11,
            this.Column4,
            this.Column9,
            this.Column10,
            this.Column5,
            this.Column7,
            this.Column3,
            this.Column6,
            this.Column1,
            this.Column8});
            this.dgvInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvInfo.Location = new System.Drawing.Point(0, 165);
            this.dgvInfo.MultiSelect = false;
            this.dgvInfo.Name = "dgvInfo";
            this.dgvInfo.ReadOnly = true;
            this.dgvInfo.RowHeadersVisible = false;
            this.dgvInfo.RowTemplate.Height = 23;
            this.dgvInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvInfo.Size = new System.Drawing.Size(800, 410);
            this.dgvInfo.TabIndex = 43;
            this.dgvInfo.SelectionChanged += new System.EventHandler(this.dgvInfo_SelectionChanged);
            // 
            // Column2
            // 
            this.Column2.HeaderText = "操作员ID";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Visible = false;
            // 
            // Column11
            // 
            this.Column11.HeaderText = "操作员账号";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            this.Column11.Width = 150;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "操作员名称";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 150;
            // 
            // Column9
            // 
            this.Column9.HeaderText = "离线时间";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            // 
            // Column10
            // 
            this.Column10.HeaderText = "离线原因";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "登陆IP";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // Column7
            // 
            this.Column7.HeaderText = "登录方式";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.Width = 150;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "登录时间";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 150;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "上次操作时间";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Width = 150;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "客户端版本";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 150;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "通信协议版本";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.Width = 150;
            // 
            // loginTypeCombox
            // 
            this.loginTypeCombox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loginTypeCombox.FormattingEnabled = true;
            this.loginTypeCombox.Location = new System.Drawing.Point(103, 33);
            this.loginTypeCombox.Name = "loginTypeCombox";
            this.loginTypeCombox.Size = new System.Drawing.Size(191, 20);
            this.loginTypeCombox.TabIndex = 5;
            // 
            // MemberOnlineControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvInfo);
            this.Controls.Add(toolStrip1);
            this.Controls.Add(tableLayoutPanel4);
            this.Controls.Add(this.turnPageControl);
            this.Controls.Add(gb1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "MemberOnlineControl";
            this.Size = new System.Drawing.Size(800, 600);
            this.Load += new System.EventHandler(this.UcQueryMember_Load);
            gb1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            tableLayoutPanel4.ResumeLayout(false);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TextBox accountTextBox;
        private System.Windows.Forms.ComboBox cbbLoginType;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton offLineRadioBox;
        private System.Windows.Forms.RadioButton onLineRadioBox;
        private System.Windows.Forms.TextBox loginIpTextBox;
        private System.Windows.Forms.Button outButton;
        private System.Windows.Forms.Button clearButton;
        private System.Windows.Forms.Button queryButton;
        private JALRITIA.DORVITEC.Controls.TurnPageControl turnPageControl;
        private System.Windows.Forms.ToolStripLabel tslTitle;
        private System.Windows.Forms.DataGridView dgvInfo;
        private JALRITIA.DORVITEC.Controls.DateTimePicker timeStart;
        private JALRITIA.DORVITEC.Controls.DateTimePicker timeEnd;
        private System.Windows.Forms.ComboBox loginTypeCombox;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
    }
}
