namespace JALRITIA.DORVITEC.Manage.Member {
    partial class MemberQueryControl {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.invalid = new System.Windows.Forms.RadioButton();
            this.valid = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.bank = new System.Windows.Forms.ComboBox();
            this.clientLevel = new System.Windows.Forms.ComboBox();
            this.memberId = new JALRITIA.DORVITEC.Controls.FuzzySearchTextBox();
            this.clearingMemberId = new JALRITIA.DORVITEC.Controls.FuzzySearchTextBox();
            this.fullName = new System.Windows.Forms.TextBox();
            this.shortName = new System.Windows.Forms.TextBox();
            this.taxNo = new System.Windows.Forms.TextBox();
            this.marketFbrokerId = new System.Windows.Forms.TextBox();
            this.otherFbrokerId = new System.Windows.Forms.TextBox();
            this.queryButton = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.turnPageControl = new JALRITIA.DORVITEC.Controls.TurnPageControl();
            this.members = new System.Windows.Forms.DataGridView();
            this.memberIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.companyCodeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fullNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shortNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.officeAddressColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mailAddressColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.postCodeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bankColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bankAccountColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.accountNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legalNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legalEnameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legalCertTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legalCertNoColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legalMobileColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legalPhoneColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legalEmailColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legalQQColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legalFaxNoColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contactorColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contactorBirthdayColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contactorPhoneColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contactorMobileColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contactorAddressColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contactorEmailColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taxnoColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lienceTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.businessScopeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.memberLevelColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.regionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.servantColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.createTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.validilyColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.marketFbrokerColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.otherFbrokerColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remarkColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            System.Windows.Forms.Panel panel1 = new System.Windows.Forms.Panel();
            System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblMemberNo = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label9 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label12 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            panel1.SuspendLayout();
            groupBox1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.members)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(this.invalid);
            panel1.Controls.Add(this.valid);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(103, 93);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(126, 24);
            panel1.TabIndex = 22;
            // 
            // invalid
            // 
            this.invalid.AutoSize = true;
            this.invalid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.invalid.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.invalid.Location = new System.Drawing.Point(50, 0);
            this.invalid.Name = "invalid";
            this.invalid.Size = new System.Drawing.Size(76, 24);
            this.invalid.TabIndex = 2;
            this.invalid.Text = "无效";
            this.invalid.UseVisualStyleBackColor = true;
            // 
            // valid
            // 
            this.valid.AutoSize = true;
            this.valid.Checked = true;
            this.valid.Dock = System.Windows.Forms.DockStyle.Left;
            this.valid.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.valid.Location = new System.Drawing.Point(0, 0);
            this.valid.Name = "valid";
            this.valid.Size = new System.Drawing.Size(50, 24);
            this.valid.TabIndex = 1;
            this.valid.TabStop = true;
            this.valid.Text = "有效";
            this.valid.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(this.tableLayoutPanel2);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            groupBox1.Location = new System.Drawing.Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(800, 142);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "会员信息";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 9;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel2.Controls.Add(label7, 0, 2);
            this.tableLayoutPanel2.Controls.Add(lblMemberNo, 0, 0);
            this.tableLayoutPanel2.Controls.Add(label2, 3, 0);
            this.tableLayoutPanel2.Controls.Add(label3, 6, 0);
            this.tableLayoutPanel2.Controls.Add(label4, 0, 1);
            this.tableLayoutPanel2.Controls.Add(label5, 3, 1);
            this.tableLayoutPanel2.Controls.Add(label9, 6, 1);
            this.tableLayoutPanel2.Controls.Add(label8, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this.bank, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.clientLevel, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.memberId, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.clearingMemberId, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.fullName, 7, 0);
            this.tableLayoutPanel2.Controls.Add(this.shortName, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.taxNo, 7, 1);
            this.tableLayoutPanel2.Controls.Add(label12, 0, 3);
            this.tableLayoutPanel2.Controls.Add(panel1, 1, 3);
            this.tableLayoutPanel2.Controls.Add(label1, 6, 2);
            this.tableLayoutPanel2.Controls.Add(this.marketFbrokerId, 7, 2);
            this.tableLayoutPanel2.Controls.Add(this.otherFbrokerId, 4, 2);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 19);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(794, 120);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Dock = System.Windows.Forms.DockStyle.Fill;
            label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label7.Location = new System.Drawing.Point(3, 60);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(94, 30);
            label7.TabIndex = 19;
            label7.Text = "代理商级别:";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMemberNo
            // 
            lblMemberNo.AutoSize = true;
            lblMemberNo.Dock = System.Windows.Forms.DockStyle.Fill;
            lblMemberNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblMemberNo.Location = new System.Drawing.Point(3, 0);
            lblMemberNo.Name = "lblMemberNo";
            lblMemberNo.Size = new System.Drawing.Size(94, 30);
            lblMemberNo.TabIndex = 1;
            lblMemberNo.Text = "代理商编码:";
            lblMemberNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = System.Windows.Forms.DockStyle.Fill;
            label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label2.Location = new System.Drawing.Point(265, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(94, 30);
            label2.TabIndex = 3;
            label2.Text = "结算会员编码:";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = System.Windows.Forms.DockStyle.Fill;
            label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label3.Location = new System.Drawing.Point(527, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(94, 30);
            label3.TabIndex = 5;
            label3.Text = "代理商全称:";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Dock = System.Windows.Forms.DockStyle.Fill;
            label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label4.Location = new System.Drawing.Point(3, 30);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(94, 30);
            label4.TabIndex = 7;
            label4.Text = "代理商简称:";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Dock = System.Windows.Forms.DockStyle.Fill;
            label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label5.Location = new System.Drawing.Point(265, 30);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(94, 30);
            label5.TabIndex = 10;
            label5.Text = "开户银行:";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Dock = System.Windows.Forms.DockStyle.Fill;
            label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label9.Location = new System.Drawing.Point(527, 30);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(94, 30);
            label9.TabIndex = 18;
            label9.Text = "税务登记号:";
            label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Dock = System.Windows.Forms.DockStyle.Fill;
            label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label8.Location = new System.Drawing.Point(265, 60);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(94, 30);
            label8.TabIndex = 20;
            label8.Text = "经纪人:";
            label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // bank
            // 
            this.bank.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bank.FormattingEnabled = true;
            this.bank.Location = new System.Drawing.Point(365, 33);
            this.bank.Name = "bank";
            this.bank.Size = new System.Drawing.Size(126, 25);
            this.bank.TabIndex = 23;
            // 
            // clientLevel
            // 
            this.clientLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clientLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.clientLevel.FormattingEnabled = true;
            this.clientLevel.Location = new System.Drawing.Point(103, 63);
            this.clientLevel.Name = "clientLevel";
            this.clientLevel.Size = new System.Drawing.Size(126, 25);
            this.clientLevel.TabIndex = 24;
            // 
            // memberId
            // 
            this.memberId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memberId.Location = new System.Drawing.Point(103, 3);
            this.memberId.MaxLength = 9;
            this.memberId.Name = "memberId";
            this.memberId.Size = new System.Drawing.Size(126, 23);
            this.memberId.TabIndex = 25;
            // 
            // clearingMemberId
            // 
            this.clearingMemberId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clearingMemberId.Location = new System.Drawing.Point(365, 3);
            this.clearingMemberId.MaxLength = 9;
            this.clearingMemberId.Name = "clearingMemberId";
            this.clearingMemberId.Size = new System.Drawing.Size(126, 23);
            this.clearingMemberId.TabIndex = 26;
            // 
            // fullName
            // 
            this.fullName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fullName.Location = new System.Drawing.Point(627, 3);
            this.fullName.MaxLength = 60;
            this.fullName.Name = "fullName";
            this.fullName.Size = new System.Drawing.Size(130, 23);
            this.fullName.TabIndex = 27;
            // 
            // shortName
            // 
            this.shortName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shortName.Location = new System.Drawing.Point(103, 33);
            this.shortName.MaxLength = 30;
            this.shortName.Name = "shortName";
            this.shortName.Size = new System.Drawing.Size(126, 23);
            this.shortName.TabIndex = 28;
            // 
            // taxNo
            // 
            this.taxNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taxNo.Location = new System.Drawing.Point(627, 33);
            this.taxNo.MaxLength = 60;
            this.taxNo.Name = "taxNo";
            this.taxNo.Size = new System.Drawing.Size(130, 23);
            this.taxNo.TabIndex = 29;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Dock = System.Windows.Forms.DockStyle.Fill;
            label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label12.Location = new System.Drawing.Point(3, 90);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(94, 30);
            label12.TabIndex = 21;
            label12.Text = "状态:";
            label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = System.Windows.Forms.DockStyle.Fill;
            label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label1.Location = new System.Drawing.Point(527, 60);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(94, 30);
            label1.TabIndex = 31;
            label1.Text = "市场人员:";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // marketFbrokerId
            // 
            this.marketFbrokerId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.marketFbrokerId.Location = new System.Drawing.Point(627, 63);
            this.marketFbrokerId.MaxLength = 10;
            this.marketFbrokerId.Name = "marketFbrokerId";
            this.marketFbrokerId.Size = new System.Drawing.Size(130, 23);
            this.marketFbrokerId.TabIndex = 30;
            // 
            // otherFbrokerId
            // 
            this.otherFbrokerId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.otherFbrokerId.Location = new System.Drawing.Point(365, 63);
            this.otherFbrokerId.MaxLength = 10;
            this.otherFbrokerId.Name = "otherFbrokerId";
            this.otherFbrokerId.Size = new System.Drawing.Size(126, 23);
            this.otherFbrokerId.TabIndex = 32;
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.ColumnCount = 5;
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel3.Controls.Add(this.queryButton, 2, 0);
            tableLayoutPanel3.Controls.Add(this.btnExport, 4, 0);
            tableLayoutPanel3.Controls.Add(this.btnClear, 3, 0);
            tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            tableLayoutPanel3.Location = new System.Drawing.Point(0, 142);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 1;
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel3.Size = new System.Drawing.Size(800, 30);
            tableLayoutPanel3.TabIndex = 31;
            // 
            // queryButton
            // 
            this.queryButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.queryButton.Location = new System.Drawing.Point(563, 3);
            this.queryButton.Name = "queryButton";
            this.queryButton.Size = new System.Drawing.Size(74, 24);
            this.queryButton.TabIndex = 3;
            this.queryButton.Text = "查询";
            this.queryButton.UseVisualStyleBackColor = true;
            this.queryButton.Click += new System.EventHandler(this.queryButton_Click);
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
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.Location = new System.Drawing.Point(643, 3);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(74, 24);
            this.btnClear.TabIndex = 4;
            this.btnClear.Text = "重置";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // toolStrip3
            // 
            this.toolStrip3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel3});
            this.toolStrip3.Location = new System.Drawing.Point(0, 172);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(800, 25);
            this.toolStrip3.TabIndex = 33;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(55, 22);
            this.toolStripLabel3.Text = "会员信息";
            // 
            // turnPageControl
            // 
            this.turnPageControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.turnPageControl.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.turnPageControl.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.turnPageControl.Location = new System.Drawing.Point(0, 575);
            this.turnPageControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.turnPageControl.Name = "turnPageControl";
            this.turnPageControl.Size = new System.Drawing.Size(800, 25);
            this.turnPageControl.TabIndex = 34;
            this.turnPageControl.TotalSize = 0;
            // 
            // members
            // 
            this.members.AllowUserToAddRows = false;
            this.members.AllowUserToDeleteRows = false;
            this.members.AllowUserToOrderColumns = true;
            this.members.AllowUserToResizeRows = false;
            this.members.BackgroundColor = System.Drawing.SystemColors.Control;
            this.members.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.members.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.memberIdColumn,
            this.companyCodeColumn,
            this.fullNameColumn,
            this.shortNameColumn,
            this.officeAddressColumn,
            this.mailAddressColumn,
            this.postCodeColumn,
            this.bankColumn,
            this.bankAccountColumn,
            this.accountNameColumn,
            this.legalNameColumn,
            this.legalEnameColumn,
            this.legalCertTypeColumn,
            this.legalCertNoColumn,
            this.legalMobileColumn,
            this.legalPhoneColumn,
            this.legalEmailColumn,
            this.legalQQColumn,
            this.legalFaxNoColumn,
            this.contactorColumn,
            this.contactorBirthdayColumn,
            this.contactorPhoneColumn,
            this.contactorMobileColumn,
            this.contactorAddressColumn,
            this.contactorEmailColumn,
            this.taxnoColumn,
            this.lienceTimeColumn,
            this.businessScopeColumn,
            this.memberLevelColumn,
            this.regionColumn,
            this.servantColumn,
            this.createTimeColumn,
            this.validilyColumn,
            this.marketFbrokerColumn,
            this.otherFbrokerColumn,
            this.stateColumn,
            this.remarkColumn});
            this.members.Dock = System.Windows.Forms.DockStyle.Fill;
            this.members.Location = new System.Drawing.Point(0, 197);
            this.members.Name = "members";
            this.members.ReadOnly = true;
            this.members.RowHeadersVisible = false;
            this.members.RowTemplate.Height = 23;
            this.members.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.members.Size = new System.Drawing.Size(800, 378);
            this.members.TabIndex = 35;
            this.members.SelectionChanged += new System.EventHandler(this.members_SelectionChanged);
            // 
            // memberIdColumn
            // 
            this.memberIdColumn.HeaderText = "代理商编码";
            this.memberIdColumn.Name = "memberIdColumn";
            this.memberIdColumn.ReadOnly = true;
            // 
            // companyCodeColumn
            // 
            this.companyCodeColumn.HeaderText = "企业编码";
            this.companyCodeColumn.Name = "companyCodeColumn";
            this.companyCodeColumn.ReadOnly = true;
            // 
            // fullNameColumn
            // 
            this.fullNameColumn.HeaderText = "代理商全称";
            this.fullNameColumn.Name = "fullNameColumn";
            this.fullNameColumn.ReadOnly = true;
            // 
            // shortNameColumn
            // 
            this.shortNameColumn.HeaderText = "代理商简称";
            this.shortNameColumn.Name = "shortNameColumn";
            this.shortNameColumn.ReadOnly = true;
            // 
            // officeAddressColumn
            // 
            this.officeAddressColumn.HeaderText = "办公地址";
            this.officeAddressColumn.Name = "officeAddressColumn";
            this.officeAddressColumn.ReadOnly = true;
            // 
            // mailAddressColumn
            // 
            this.mailAddressColumn.HeaderText = "邮寄地址";
            this.mailAddressColumn.Name = "mailAddressColumn";
            this.mailAddressColumn.ReadOnly = true;
            // 
            // postCodeColumn
            // 
            this.postCodeColumn.HeaderText = "邮编";
            this.postCodeColumn.Name = "postCodeColumn";
            this.postCodeColumn.ReadOnly = true;
            // 
            // bankColumn
            // 
            this.bankColumn.HeaderText = "开户银行";
            this.bankColumn.Name = "bankColumn";
            this.bankColumn.ReadOnly = true;
            // 
            // bankAccountColumn
            // 
            this.bankAccountColumn.HeaderText = "银行帐号";
            this.bankAccountColumn.Name = "bankAccountColumn";
            this.bankAccountColumn.ReadOnly = true;
            // 
            // accountNameColumn
            // 
            this.accountNameColumn.HeaderText = "开户名称";
            this.accountNameColumn.Name = "accountNameColumn";
            this.accountNameColumn.ReadOnly = true;
            // 
            // legalNameColumn
            // 
            this.legalNameColumn.HeaderText = "法人";
            this.legalNameColumn.Name = "legalNameColumn";
            this.legalNameColumn.ReadOnly = true;
            // 
            // legalEnameColumn
            // 
            this.legalEnameColumn.HeaderText = "法人英文名";
            this.legalEnameColumn.Name = "legalEnameColumn";
            this.legalEnameColumn.ReadOnly = true;
            // 
            // legalCertTypeColumn
            // 
            this.legalCertTypeColumn.HeaderText = "证件类型";
            this.legalCertTypeColumn.Name = "legalCertTypeColumn";
            this.legalCertTypeColumn.ReadOnly = true;
            // 
            // legalCertNoColumn
            // 
            this.legalCertNoColumn.HeaderText = "证件号码";
            this.legalCertNoColumn.Name = "legalCertNoColumn";
            this.legalCertNoColumn.ReadOnly = true;
            // 
            // legalMobileColumn
            // 
            this.legalMobileColumn.HeaderText = "手机";
            this.legalMobileColumn.Name = "legalMobileColumn";
            this.legalMobileColumn.ReadOnly = true;
            // 
            // legalPhoneColumn
            // 
            this.legalPhoneColumn.HeaderText = "办公电话";
            this.legalPhoneColumn.Name = "legalPhoneColumn";
            this.legalPhoneColumn.ReadOnly = true;
            // 
            // legalEmailColumn
            // 
            this.legalEmailColumn.HeaderText = "邮件";
            this.legalEmailColumn.Name = "legalEmailColumn";
            this.legalEmailColumn.ReadOnly = true;
            // 
            // legalQQColumn
            // 
            this.legalQQColumn.HeaderText = "QQ";
            this.legalQQColumn.Name = "legalQQColumn";
            this.legalQQColumn.ReadOnly = true;
            // 
            // legalFaxNoColumn
            // 
            this.legalFaxNoColumn.HeaderText = "传真";
            this.legalFaxNoColumn.Name = "legalFaxNoColumn";
            this.legalFaxNoColumn.ReadOnly = true;
            // 
            // contactorColumn
            // 
            this.contactorColumn.HeaderText = "联系人";
            this.contactorColumn.Name = "contactorColumn";
            this.contactorColumn.ReadOnly = true;
            // 
            // contactorBirthdayColumn
            // 
            this.contactorBirthdayColumn.HeaderText = "联系人生日";
            this.contactorBirthdayColumn.Name = "contactorBirthdayColumn";
            this.contactorBirthdayColumn.ReadOnly = true;
            // 
            // contactorPhoneColumn
            // 
            this.contactorPhoneColumn.HeaderText = "联系人固定电话";
            this.contactorPhoneColumn.Name = "contactorPhoneColumn";
            this.contactorPhoneColumn.ReadOnly = true;
            this.contactorPhoneColumn.Width = 120;
            // 
            // contactorMobileColumn
            // 
            this.contactorMobileColumn.HeaderText = "联系人移动电话";
            this.contactorMobileColumn.Name = "contactorMobileColumn";
            this.contactorMobileColumn.ReadOnly = true;
            this.contactorMobileColumn.Width = 120;
            // 
            // contactorAddressColumn
            // 
            this.contactorAddressColumn.HeaderText = "联系人地址";
            this.contactorAddressColumn.Name = "contactorAddressColumn";
            this.contactorAddressColumn.ReadOnly = true;
            // 
            // contactorEmailColumn
            // 
            this.contactorEmailColumn.HeaderText = "联系人邮箱";
            this.contactorEmailColumn.Name = "contactorEmailColumn";
            this.contactorEmailColumn.ReadOnly = true;
            // 
            // taxnoColumn
            // 
            this.taxnoColumn.HeaderText = "税务登记号";
            this.taxnoColumn.Name = "taxnoColumn";
            this.taxnoColumn.ReadOnly = true;
            // 
            // lienceTimeColumn
            // 
            this.lienceTimeColumn.HeaderText = "营业执照年检";
            this.lienceTimeColumn.Name = "lienceTimeColumn";
            this.lienceTimeColumn.ReadOnly = true;
            this.lienceTimeColumn.Width = 120;
            // 
            // businessScopeColumn
            // 
            this.businessScopeColumn.HeaderText = "经营范围";
            this.businessScopeColumn.Name = "businessScopeColumn";
            this.businessScopeColumn.ReadOnly = true;
            // 
            // memberLevelColumn
            // 
            this.memberLevelColumn.HeaderText = "会员级别";
            this.memberLevelColumn.Name = "memberLevelColumn";
            this.memberLevelColumn.ReadOnly = true;
            // 
            // regionColumn
            // 
            this.regionColumn.HeaderText = "区域编码";
            this.regionColumn.Name = "regionColumn";
            this.regionColumn.ReadOnly = true;
            // 
            // servantColumn
            // 
            this.servantColumn.HeaderText = "客户人员";
            this.servantColumn.Name = "servantColumn";
            this.servantColumn.ReadOnly = true;
            // 
            // createTimeColumn
            // 
            this.createTimeColumn.HeaderText = "开户时间";
            this.createTimeColumn.Name = "createTimeColumn";
            this.createTimeColumn.ReadOnly = true;
            // 
            // validilyColumn
            // 
            this.validilyColumn.HeaderText = "有效期";
            this.validilyColumn.Name = "validilyColumn";
            this.validilyColumn.ReadOnly = true;
            // 
            // marketFbrokerColumn
            // 
            this.marketFbrokerColumn.HeaderText = "市场人员编码";
            this.marketFbrokerColumn.Name = "marketFbrokerColumn";
            this.marketFbrokerColumn.ReadOnly = true;
            this.marketFbrokerColumn.Width = 120;
            // 
            // otherFbrokerColumn
            // 
            this.otherFbrokerColumn.HeaderText = "经纪人编码";
            this.otherFbrokerColumn.Name = "otherFbrokerColumn";
            this.otherFbrokerColumn.ReadOnly = true;
            this.otherFbrokerColumn.Width = 120;
            // 
            // stateColumn
            // 
            this.stateColumn.HeaderText = "状态";
            this.stateColumn.Name = "stateColumn";
            this.stateColumn.ReadOnly = true;
            // 
            // remarkColumn
            // 
            this.remarkColumn.HeaderText = "备注";
            this.remarkColumn.Name = "remarkColumn";
            this.remarkColumn.ReadOnly = true;
            // 
            // MemberQueryControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.members);
            this.Controls.Add(this.turnPageControl);
            this.Controls.Add(this.toolStrip3);
            this.Controls.Add(tableLayoutPanel3);
            this.Controls.Add(groupBox1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MemberQueryControl";
            this.Size = new System.Drawing.Size(800, 600);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            groupBox1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            tableLayoutPanel3.ResumeLayout(false);
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.members)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.RadioButton invalid;
        private System.Windows.Forms.RadioButton valid;
        private System.Windows.Forms.ComboBox bank;
        private System.Windows.Forms.ComboBox clientLevel;
        private JALRITIA.DORVITEC.Controls.FuzzySearchTextBox memberId;
        private JALRITIA.DORVITEC.Controls.FuzzySearchTextBox clearingMemberId;
        private System.Windows.Forms.TextBox fullName;
        private System.Windows.Forms.TextBox shortName;
        private System.Windows.Forms.TextBox taxNo;
        private System.Windows.Forms.TextBox marketFbrokerId;
        private System.Windows.Forms.TextBox otherFbrokerId;
        private System.Windows.Forms.Button queryButton;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private JALRITIA.DORVITEC.Controls.TurnPageControl turnPageControl;
        private System.Windows.Forms.DataGridView members;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.DataGridViewTextBoxColumn memberIdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn companyCodeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn fullNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn shortNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn officeAddressColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn mailAddressColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn postCodeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn bankColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn bankAccountColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn accountNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn legalNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn legalEnameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn legalCertTypeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn legalCertNoColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn legalMobileColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn legalPhoneColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn legalEmailColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn legalQQColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn legalFaxNoColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn contactorColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn contactorBirthdayColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn contactorPhoneColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn contactorMobileColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn contactorAddressColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn contactorEmailColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn taxnoColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn lienceTimeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn businessScopeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn memberLevelColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn regionColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn servantColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn createTimeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn validilyColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn marketFbrokerColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn otherFbrokerColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn stateColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn remarkColumn;
    }
}
