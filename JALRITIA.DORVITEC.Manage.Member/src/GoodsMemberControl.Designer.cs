namespace JALRITIA.DORVITEC.Manage.Member
{
    partial class GoodsMemberControl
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

        private void InitializeComponent()
        {
            System.Windows.Forms.GroupBox groupBox1;
            System.Windows.Forms.Label label44;
            System.Windows.Forms.Label lblContractorId;
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label3;
            PresentationControls.CheckBoxProperties checkBoxProperties1 = new PresentationControls.CheckBoxProperties();
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
            System.Windows.Forms.ToolStrip toolStrip3;
            System.Windows.Forms.ToolStripLabel toolStripLabel3;
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cboxGoodIds = new JALRITIA.DORVITEC.Controls.ComboTreeBox();
            this.txtContractorName = new System.Windows.Forms.TextBox();
            this.txtContractorId = new System.Windows.Forms.TextBox();
            this.cboxOperatorIds = new PresentationControls.CheckBoxComboBox();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnQuery = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.turnPageControl = new JALRITIA.DORVITEC.Controls.TurnPageControl();
            this.dgvGoodsMember = new System.Windows.Forms.DataGridView();
            this.memberIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.companyCodeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fullNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            groupBox1 = new System.Windows.Forms.GroupBox();
            label44 = new System.Windows.Forms.Label();
            lblContractorId = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            toolStrip3 = new System.Windows.Forms.ToolStrip();
            toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            groupBox1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            toolStrip3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoodsMember)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(this.tableLayoutPanel2);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            groupBox1.Location = new System.Drawing.Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(800, 84);
            groupBox1.TabIndex = 41;
            groupBox1.TabStop = false;
            groupBox1.Text = "品种承包商查询";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.cboxGoodIds, 1, 1);
            this.tableLayoutPanel2.Controls.Add(label44, 2, 0);
            this.tableLayoutPanel2.Controls.Add(lblContractorId, 0, 0);
            this.tableLayoutPanel2.Controls.Add(label1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(label2, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtContractorName, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtContractorId, 4, 0);
            this.tableLayoutPanel2.Controls.Add(label3, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.cboxOperatorIds, 4, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 19);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(794, 62);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // cboxGoodIds
            // 
            this.cboxGoodIds.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboxGoodIds.DroppedDown = false;
            this.cboxGoodIds.Location = new System.Drawing.Point(83, 33);
            this.cboxGoodIds.Name = "cboxGoodIds";
            this.cboxGoodIds.SelectedNode = null;
            this.cboxGoodIds.Size = new System.Drawing.Size(301, 26);
            this.cboxGoodIds.TabIndex = 55;
            // 
            // label44
            // 
            label44.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            label44.AutoSize = true;
            label44.ForeColor = System.Drawing.Color.Red;
            label44.Location = new System.Drawing.Point(390, 0);
            label44.Name = "label44";
            label44.Size = new System.Drawing.Size(14, 30);
            label44.TabIndex = 54;
            label44.Text = "*";
            label44.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblContractorId
            // 
            lblContractorId.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            lblContractorId.AutoSize = true;
            lblContractorId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblContractorId.Location = new System.Drawing.Point(3, 0);
            lblContractorId.Name = "lblContractorId";
            lblContractorId.Size = new System.Drawing.Size(74, 30);
            lblContractorId.TabIndex = 28;
            lblContractorId.Text = "承包商名称:";
            lblContractorId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            label1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            label1.AutoSize = true;
            label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label1.Location = new System.Drawing.Point(3, 30);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(74, 32);
            label1.TabIndex = 1;
            label1.Text = "绑定商品:";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            label2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            label2.AutoSize = true;
            label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label2.Location = new System.Drawing.Point(410, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(74, 30);
            label2.TabIndex = 3;
            label2.Text = "承包商ID:";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtContractorName
            // 
            this.txtContractorName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtContractorName.Location = new System.Drawing.Point(83, 3);
            this.txtContractorName.MaxLength = 30;
            this.txtContractorName.Name = "txtContractorName";
            this.txtContractorName.Size = new System.Drawing.Size(301, 23);
            this.txtContractorName.TabIndex = 26;
            // 
            // txtContractorId
            // 
            this.txtContractorId.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtContractorId.Location = new System.Drawing.Point(490, 3);
            this.txtContractorId.MaxLength = 9;
            this.txtContractorId.Name = "txtContractorId";
            this.txtContractorId.ReadOnly = true;
            this.txtContractorId.Size = new System.Drawing.Size(301, 23);
            this.txtContractorId.TabIndex = 27;
            // 
            // label3
            // 
            label3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            label3.AutoSize = true;
            label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label3.Location = new System.Drawing.Point(410, 30);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(74, 32);
            label3.TabIndex = 29;
            label3.Text = "绑定操作员:";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboxOperatorIds
            // 
            this.cboxOperatorIds.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboxOperatorIds.BackColor = System.Drawing.SystemColors.Window;
            checkBoxProperties1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cboxOperatorIds.CheckBoxProperties = checkBoxProperties1;
            this.cboxOperatorIds.FormattingEnabled = true;
            this.cboxOperatorIds.Location = new System.Drawing.Point(490, 33);
            this.cboxOperatorIds.Name = "cboxOperatorIds";
            this.cboxOperatorIds.Size = new System.Drawing.Size(301, 25);
            this.cboxOperatorIds.TabIndex = 56;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 6;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel1.Controls.Add(this.btnReset, 5, 0);
            tableLayoutPanel1.Controls.Add(this.btnQuery, 1, 0);
            tableLayoutPanel1.Controls.Add(this.btnAdd, 2, 0);
            tableLayoutPanel1.Controls.Add(this.btnUpdate, 3, 0);
            tableLayoutPanel1.Controls.Add(this.btnDelete, 4, 0);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 84);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new System.Drawing.Size(800, 30);
            tableLayoutPanel1.TabIndex = 42;
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReset.Location = new System.Drawing.Point(723, 3);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(74, 24);
            this.btnReset.TabIndex = 5;
            this.btnReset.Text = "重置";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQuery.Location = new System.Drawing.Point(403, 3);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(74, 24);
            this.btnQuery.TabIndex = 4;
            this.btnQuery.Text = "查询";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.queryButton_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(483, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(74, 24);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(563, 3);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(74, 23);
            this.btnUpdate.TabIndex = 6;
            this.btnUpdate.Text = "修改";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(643, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(74, 23);
            this.btnDelete.TabIndex = 7;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // toolStrip3
            // 
            toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripLabel3});
            toolStrip3.Location = new System.Drawing.Point(0, 114);
            toolStrip3.Name = "toolStrip3";
            toolStrip3.Size = new System.Drawing.Size(800, 25);
            toolStrip3.TabIndex = 43;
            toolStrip3.Text = "toolStrip3";
            // 
            // toolStripLabel3
            // 
            toolStripLabel3.Name = "toolStripLabel3";
            toolStripLabel3.Size = new System.Drawing.Size(92, 22);
            toolStripLabel3.Text = "品种承包商信息";
            // 
            // turnPageControl
            // 
            this.turnPageControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.turnPageControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.turnPageControl.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.turnPageControl.Location = new System.Drawing.Point(0, 575);
            this.turnPageControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.turnPageControl.Name = "turnPageControl";
            this.turnPageControl.Size = new System.Drawing.Size(800, 25);
            this.turnPageControl.TabIndex = 44;
            this.turnPageControl.TotalSize = 0;
            // 
            // dgvGoodsMember
            // 
            this.dgvGoodsMember.AllowUserToAddRows = false;
            this.dgvGoodsMember.AllowUserToDeleteRows = false;
            this.dgvGoodsMember.AllowUserToOrderColumns = true;
            this.dgvGoodsMember.AllowUserToResizeRows = false;
            this.dgvGoodsMember.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvGoodsMember.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.memberIdColumn,
            this.companyCodeColumn,
            this.fullNameColumn,
            this.Column1});
            this.dgvGoodsMember.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvGoodsMember.Location = new System.Drawing.Point(0, 139);
            this.dgvGoodsMember.MultiSelect = false;
            this.dgvGoodsMember.Name = "dgvGoodsMember";
            this.dgvGoodsMember.ReadOnly = true;
            this.dgvGoodsMember.RowHeadersVisible = false;
            this.dgvGoodsMember.RowTemplate.Height = 23;
            this.dgvGoodsMember.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGoodsMember.Size = new System.Drawing.Size(800, 436);
            this.dgvGoodsMember.TabIndex = 45;
            this.dgvGoodsMember.SelectionChanged += new System.EventHandler(this.dgvGoodsMember_SelectionChanged);
            // 
            // memberIdColumn
            // 
            this.memberIdColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.memberIdColumn.FillWeight = 50F;
            this.memberIdColumn.HeaderText = "承包商名称";
            this.memberIdColumn.Name = "memberIdColumn";
            this.memberIdColumn.ReadOnly = true;
            // 
            // companyCodeColumn
            // 
            this.companyCodeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.companyCodeColumn.HeaderText = "绑定商品";
            this.companyCodeColumn.Name = "companyCodeColumn";
            this.companyCodeColumn.ReadOnly = true;
            // 
            // fullNameColumn
            // 
            this.fullNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.fullNameColumn.HeaderText = "绑定操作员";
            this.fullNameColumn.Name = "fullNameColumn";
            this.fullNameColumn.ReadOnly = true;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "绑定交易日";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 150;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.FillWeight = 50F;
            this.dataGridViewTextBoxColumn1.HeaderText = "承包商名称";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.HeaderText = "绑定商品";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.HeaderText = "绑定操作员";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "绑定交易日";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Width = 150;
            // 
            // GoodsMemberControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvGoodsMember);
            this.Controls.Add(this.turnPageControl);
            this.Controls.Add(toolStrip3);
            this.Controls.Add(tableLayoutPanel1);
            this.Controls.Add(groupBox1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "GoodsMemberControl";
            this.Size = new System.Drawing.Size(800, 600);
            groupBox1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            toolStrip3.ResumeLayout(false);
            toolStrip3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoodsMember)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TextBox txtContractorId;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnUpdate;
        private JALRITIA.DORVITEC.Controls.TurnPageControl turnPageControl;
        private System.Windows.Forms.DataGridView dgvGoodsMember;
        private PresentationControls.CheckBoxComboBox cboxOperatorIds;
        private JALRITIA.DORVITEC.Controls.ComboTreeBox cboxGoodIds;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.TextBox txtContractorName;
        private System.Windows.Forms.DataGridViewTextBoxColumn memberIdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn companyCodeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn fullNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
    }
}
