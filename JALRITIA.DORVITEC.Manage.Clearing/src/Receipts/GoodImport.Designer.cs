namespace JALRITIA.DORVITEC.Manage.Clearing.Receipts
{
    partial class GoodImport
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.ToolStrip toolStrip;
            System.Windows.Forms.ToolStripLabel label;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GoodImport));
            this.ok = new System.Windows.Forms.ToolStripButton();
            this.dgvGoodInfo = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            toolStrip = new System.Windows.Forms.ToolStrip();
            label = new System.Windows.Forms.ToolStripLabel();
            toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoodInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            label,
            this.ok});
            toolStrip.Location = new System.Drawing.Point(0, 29);
            toolStrip.Name = "toolStrip1";
            toolStrip.Size = new System.Drawing.Size(603, 25);
            toolStrip.TabIndex = 1;
            toolStrip.Text = "toolStrip1";
            // 
            // label
            // 
            label.Name = "toolStripLabel1";
            label.Size = new System.Drawing.Size(79, 22);
            label.Text = "货单详细信息";
            // 
            // ok
            // 
            this.ok.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ok.Checked = true;
            this.ok.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ok.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ok.Image = ((System.Drawing.Image)(resources.GetObject("ok.Image")));
            this.ok.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(35, 22);
            this.ok.Text = "确认";
            this.ok.Click += new System.EventHandler(this.ok_Click);
            // 
            // dgvGoodInfo
            // 
            this.dgvGoodInfo.AllowUserToAddRows = false;
            this.dgvGoodInfo.AllowUserToDeleteRows = false;
            this.dgvGoodInfo.AllowUserToOrderColumns = true;
            this.dgvGoodInfo.AllowUserToResizeRows = false;
            this.dgvGoodInfo.BackgroundColor = System.Drawing.Color.White;
            this.dgvGoodInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGoodInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6});
            this.dgvGoodInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvGoodInfo.Location = new System.Drawing.Point(0, 54);
            this.dgvGoodInfo.MultiSelect = false;
            this.dgvGoodInfo.Name = "dgvGoodInfo";
            this.dgvGoodInfo.ReadOnly = true;
            this.dgvGoodInfo.RowHeadersVisible = false;
            this.dgvGoodInfo.RowTemplate.Height = 23;
            this.dgvGoodInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGoodInfo.Size = new System.Drawing.Size(603, 246);
            this.dgvGoodInfo.TabIndex = 46;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "仓单编码";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "货单编码";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "规格";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "牌号";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "产地";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "实际数量";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // GoodImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(603, 300);
            this.CloseableBox = true;
            this.Controls.Add(this.dgvGoodInfo);
            this.Controls.Add(toolStrip);
            this.IconVisible = true;
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.Name = "GoodImport";
            this.Text = "货单导入";
            this.TopWindowBarSize = new System.Drawing.Size(603, 29);
            this.TopWindowBarVisible = true;
            this.TopWindowBarWidth = 603;
            this.Load += new System.EventHandler(this.GoodImport_Load);
            this.Controls.SetChildIndex(toolStrip, 0);
            this.Controls.SetChildIndex(this.dgvGoodInfo, 0);
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoodInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStripButton ok;
        private System.Windows.Forms.DataGridView dgvGoodInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
    }
}
