using System.ComponentModel;
using System.Windows.Forms;
namespace JALRITIA.DORVITEC.Manage.Trade
{
	partial class GoodsControlForBroker
	{
		private IContainer components = null;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		private ToolStripLabel toolStripLabel1;
		private ToolStripLabel toolStripLabel2;
		private DataGridViewTextBoxColumn PropertyID;
		private DataGridViewTextBoxColumn PropertyName;
		private DataGridViewTextBoxColumn PropertyValue;
		private DataGridViewButtonColumn ColBtn;
		private TextBox txtParentName;
		private TableLayoutPanel tableLayoutPanel5;
		private TextBox txtPatentID;
		private TextBox txtName;
		private TextBox txtID;
		private TreeView tvGoods;
		private SplitContainer splitContainer1;
		private DataGridView dgvProperties;
		private TextBox txtBorkerMemberID;
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			ToolStrip toolStrip1;
			Label label6;
			Label label5;
			Label label3;
			Label label1;
			GroupBox groupBox4;
			ToolStrip toolStrip2;
			TableLayoutPanel tableLayoutPanel1;
			DataGridViewCellStyle ColBtnStyle = new DataGridViewCellStyle();
			this.toolStripLabel1 = new ToolStripLabel();
			this.tableLayoutPanel5 = new TableLayoutPanel();
			this.txtPatentID = new TextBox();
			this.txtName = new TextBox();
			this.txtID = new TextBox();
			this.txtParentName = new TextBox();
			this.toolStripLabel2 = new ToolStripLabel();
			this.tvGoods = new TreeView();
			this.splitContainer1 = new SplitContainer();
			this.dgvProperties = new DataGridView();
			this.PropertyID = new DataGridViewTextBoxColumn();
			this.PropertyName = new DataGridViewTextBoxColumn();
			this.PropertyValue = new DataGridViewTextBoxColumn();
			this.ColBtn = new DataGridViewButtonColumn();
			this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
			this.txtBorkerMemberID = new TextBox();
			toolStrip1 = new ToolStrip();
			label6 = new Label();
			label5 = new Label();
			label3 = new Label();
			label1 = new Label();
			groupBox4 = new GroupBox();
			toolStrip2 = new ToolStrip();
			tableLayoutPanel1 = new TableLayoutPanel();
			Label label7 = new Label();
			toolStrip1.SuspendLayout();
			groupBox4.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			toolStrip2.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvProperties)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripLabel1});
			toolStrip1.Location = new System.Drawing.Point(0, 0);
			toolStrip1.Name = "toolStrip1";
			toolStrip1.Size = new System.Drawing.Size(195, 25);
			toolStrip1.TabIndex = 3;
			toolStrip1.Text = "toolStrip1";
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(55, 22);
			this.toolStripLabel1.Text = "商品列表";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Dock = DockStyle.Fill;
			label3.Location = new System.Drawing.Point(0, 30);
			label3.Margin = new Padding(0);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(100, 30);
			label3.TabIndex = 2;
			label3.Text = "商品编码:";
			label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Dock = DockStyle.Fill;
			label1.Location = new System.Drawing.Point(0, 0);
			label1.Margin = new Padding(0);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(100, 30);
			label1.TabIndex = 4;
			label1.Text = "父商品编码:";
			label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Dock = DockStyle.Fill;
			label5.Location = new System.Drawing.Point(303, 30);
			label5.Margin = new Padding(0);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(86, 30);
			label5.TabIndex = 4;
			label5.Text = "商品名称:";
			label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Dock = DockStyle.Fill;
			label6.Location = new System.Drawing.Point(303, 0);
			label6.Margin = new Padding(0);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(86, 30);
			label6.TabIndex = 5;
			label6.Text = "父商品名称:";
			label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupBox4
			// 
			groupBox4.Controls.Add(this.tableLayoutPanel5);
			groupBox4.Dock = DockStyle.Top;
			groupBox4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			groupBox4.Location = new System.Drawing.Point(0, 0);
			groupBox4.Margin = new Padding(0);
			groupBox4.Name = "groupBox1";
			groupBox4.Padding = new Padding(3, 4, 3, 4);
			groupBox4.Size = new System.Drawing.Size(600, 113);
			groupBox4.TabIndex = 4;
			groupBox4.TabStop = false;
			groupBox4.Text = "交易商品信息";
			// 
			// tableLayoutPanel5
			// 
			this.tableLayoutPanel5.ColumnCount = 6;
			this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
			this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 86F));
			this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 21F));
			this.tableLayoutPanel5.Controls.Add(label7, 0, 2);
			this.tableLayoutPanel5.Controls.Add(this.txtBorkerMemberID, 0, 2);
			this.tableLayoutPanel5.Controls.Add(this.txtPatentID, 1, 0);
			this.tableLayoutPanel5.Controls.Add(this.txtName, 4, 1);
			this.tableLayoutPanel5.Controls.Add(this.txtID, 1, 1);
			this.tableLayoutPanel5.Controls.Add(label1, 0, 0);
			this.tableLayoutPanel5.Controls.Add(label6, 3, 0);
			this.tableLayoutPanel5.Controls.Add(label3, 0, 1);
			this.tableLayoutPanel5.Controls.Add(label5, 3, 1);
			this.tableLayoutPanel5.Controls.Add(this.txtParentName, 4, 0);
			this.tableLayoutPanel5.Dock = DockStyle.Fill;
			this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 20);
			this.tableLayoutPanel5.Margin = new Padding(0);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			this.tableLayoutPanel5.RowCount = 3;
			this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			this.tableLayoutPanel5.Size = new System.Drawing.Size(594, 89);
			this.tableLayoutPanel5.TabIndex = 0;
			// 
			// txtPatentID
			// 
			this.txtPatentID.Dock = DockStyle.Fill;
			this.txtPatentID.Location = new System.Drawing.Point(103, 4);
			this.txtPatentID.Margin = new Padding(3, 4, 3, 4);
			this.txtPatentID.MaxLength = 10;
			this.txtPatentID.Name = "txtPatentID";
			this.txtPatentID.Size = new System.Drawing.Size(177, 23);
			this.txtPatentID.TabIndex = 11;
			this.txtPatentID.TextChanged += new System.EventHandler(this.txtPatentID_TextChanged);
			// 
			// txtName
			// 
			this.txtName.Dock = DockStyle.Fill;
			this.txtName.Location = new System.Drawing.Point(392, 34);
			this.txtName.Margin = new Padding(3, 4, 3, 4);
			this.txtName.MaxLength = 60;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(177, 23);
			this.txtName.TabIndex = 10;
			// 
			// txtID
			// 
			this.txtID.Dock = DockStyle.Fill;
			this.txtID.Location = new System.Drawing.Point(103, 34);
			this.txtID.Margin = new Padding(3, 4, 3, 4);
			this.txtID.MaxLength = 10;
			this.txtID.Name = "txtID";
			this.txtID.Size = new System.Drawing.Size(177, 23);
			this.txtID.TabIndex = 9;
			// 
			// txtParentName
			// 
			this.txtParentName.Dock = DockStyle.Fill;
			this.txtParentName.Location = new System.Drawing.Point(392, 4);
			this.txtParentName.Margin = new Padding(3, 4, 3, 4);
			this.txtParentName.MaxLength = 60;
			this.txtParentName.Name = "txtParentName";
			this.txtParentName.ReadOnly = true;
			this.txtParentName.Size = new System.Drawing.Size(177, 23);
			this.txtParentName.TabIndex = 12;
			// 
			// toolStrip2
			// 
			toolStrip2.Items.AddRange(new ToolStripItem[] {
            this.toolStripLabel2});
			toolStrip2.Location = new System.Drawing.Point(0, 113);
			toolStrip2.Name = "toolStrip2";
			toolStrip2.Size = new System.Drawing.Size(600, 25);
			toolStrip2.TabIndex = 6;
			toolStrip2.Text = "toolStrip2";
			// 
			// toolStripLabel2
			// 
			this.toolStripLabel2.Name = "toolStripLabel2";
			this.toolStripLabel2.Size = new System.Drawing.Size(79, 22);
			this.toolStripLabel2.Text = "添加商品属性";
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.ColumnCount = 4;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
			tableLayoutPanel1.Dock = DockStyle.Bottom;
			tableLayoutPanel1.Location = new System.Drawing.Point(0, 570);
			tableLayoutPanel1.Margin = new Padding(0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 1;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanel1.Size = new System.Drawing.Size(600, 30);
			tableLayoutPanel1.TabIndex = 7;
			// 
			// tvGoods
			// 
			this.tvGoods.Dock = DockStyle.Fill;
			this.tvGoods.Location = new System.Drawing.Point(0, 25);
			this.tvGoods.Margin = new Padding(0);
			this.tvGoods.Name = "tvGoods";
			this.tvGoods.Size = new System.Drawing.Size(195, 575);
			this.tvGoods.TabIndex = 2;
			this.tvGoods.AfterSelect += new TreeViewEventHandler(this.tvGoods_AfterSelect);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Margin = new Padding(0);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.dgvProperties);
			this.splitContainer1.Panel1.Controls.Add(tableLayoutPanel1);
			this.splitContainer1.Panel1.Controls.Add(toolStrip2);
			this.splitContainer1.Panel1.Controls.Add(groupBox4);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.tvGoods);
			this.splitContainer1.Panel2.Controls.Add(toolStrip1);
			this.splitContainer1.Size = new System.Drawing.Size(800, 600);
			this.splitContainer1.SplitterDistance = 600;
			this.splitContainer1.SplitterWidth = 5;
			this.splitContainer1.TabIndex = 5;
			// 
			// dgvProperties
			// 
			this.dgvProperties.AllowUserToOrderColumns = true;
			this.dgvProperties.AllowUserToResizeRows = false;
			this.dgvProperties.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvProperties.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dgvProperties.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvProperties.Columns.AddRange(new DataGridViewColumn[] {
            this.PropertyID,
            this.PropertyName,
            this.PropertyValue,
            this.ColBtn});
			this.dgvProperties.Dock = DockStyle.Fill;
			this.dgvProperties.EditMode = DataGridViewEditMode.EditOnEnter;
			this.dgvProperties.Location = new System.Drawing.Point(0, 138);
			this.dgvProperties.Margin = new Padding(0);
			this.dgvProperties.Name = "dgvProperties";
			this.dgvProperties.ReadOnly = true;
			this.dgvProperties.RowHeadersVisible = false;
			this.dgvProperties.RowTemplate.Height = 23;
			this.dgvProperties.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvProperties.Size = new System.Drawing.Size(600, 432);
			this.dgvProperties.TabIndex = 8;
			this.dgvProperties.CellClick += new DataGridViewCellEventHandler(this.dgvProperties_CellClick);
			// 
			// PropertyID
			// 
			this.PropertyID.DataPropertyName = "PropertyID";
			this.PropertyID.FillWeight = 1F;
			this.PropertyID.HeaderText = "编号";
			this.PropertyID.Name = "PropertyID";
			this.PropertyID.ReadOnly = true;
			this.PropertyID.Visible = false;
			// 
			// PropertyName
			// 
			this.PropertyName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.PropertyName.DataPropertyName = "PropertyName";
			this.PropertyName.FillWeight = 50F;
			this.PropertyName.HeaderText = "属性名";
			this.PropertyName.Name = "PropertyName";
			this.PropertyName.ReadOnly = true;
			// 
			// PropertyValue
			// 
			this.PropertyValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.PropertyValue.DataPropertyName = "PropertyValue";
			this.PropertyValue.FillWeight = 50F;
			this.PropertyValue.HeaderText = "属性值";
			this.PropertyValue.Name = "PropertyValue";
			this.PropertyValue.ReadOnly = true;
			// 
			// ColBtn
			// 
			ColBtnStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			ColBtnStyle.NullValue = "删除";
			this.ColBtn.DefaultCellStyle = ColBtnStyle;
			this.ColBtn.FillWeight = 20F;
			this.ColBtn.HeaderText = "操作";
			this.ColBtn.Name = "ColBtn";
			this.ColBtn.ReadOnly = true;
			this.ColBtn.Visible = false;
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.DataPropertyName = "PropertyID";
			this.dataGridViewTextBoxColumn1.FillWeight = 1F;
			this.dataGridViewTextBoxColumn1.HeaderText = "编号";
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.Visible = false;
			// 
			// dataGridViewTextBoxColumn2
			// 
			this.dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.dataGridViewTextBoxColumn2.DataPropertyName = "PropertyName";
			this.dataGridViewTextBoxColumn2.FillWeight = 50F;
			this.dataGridViewTextBoxColumn2.HeaderText = "属性名";
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			// 
			// dataGridViewTextBoxColumn3
			// 
			this.dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.dataGridViewTextBoxColumn3.DataPropertyName = "PropertyValue";
			this.dataGridViewTextBoxColumn3.FillWeight = 50F;
			this.dataGridViewTextBoxColumn3.HeaderText = "属性值";
			this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			// 
			// txtBorkerMemberID
			// 
			this.txtBorkerMemberID.Dock = DockStyle.Fill;
			this.txtBorkerMemberID.Location = new System.Drawing.Point(103, 64);
			this.txtBorkerMemberID.Margin = new Padding(3, 4, 3, 4);
			this.txtBorkerMemberID.MaxLength = 10;
			this.txtBorkerMemberID.Name = "txtBorkerMemberID";
			this.txtBorkerMemberID.Size = new System.Drawing.Size(177, 23);
			this.txtBorkerMemberID.TabIndex = 18;
			// 
			// label7
			// 
			label7.AutoSize = true;
			label7.Dock = DockStyle.Fill;
			label7.Location = new System.Drawing.Point(0, 60);
			label7.Margin = new Padding(0);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(100, 30);
			label7.TabIndex = 19;
			label7.Text = "所属代理商编码:";
			label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// GoodsControlForBroker
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Margin = new Padding(0);
			this.Name = "GoodsControlForBroker";
			this.Size = new System.Drawing.Size(800, 600);
			this.Load += new System.EventHandler(this.GoodsControl_Load);
			toolStrip1.ResumeLayout(false);
			toolStrip1.PerformLayout();
			groupBox4.ResumeLayout(false);
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel5.PerformLayout();
			toolStrip2.ResumeLayout(false);
			toolStrip2.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvProperties)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
