namespace JALRITIA.DORVITEC.Manage.Risk
{
    partial class MonthPositionAdjustControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.SplitContainer splitContainer1;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonthPositionAdjustControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.ToolStrip tsp3;
            System.Windows.Forms.ToolStripLabel toolStripLabel3;
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
            System.Windows.Forms.GroupBox gb1;
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
            System.Windows.Forms.Label lbl1;
            JALRITIA.DORVITEC.Trade.Quotation.DefaultColors defaultColors1 = new JALRITIA.DORVITEC.Trade.Quotation.DefaultColors();
            System.Windows.Forms.ToolStripLabel toolStripLabel2;
            this.dgvMemberPosition = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.turnPageControl = new JALRITIA.DORVITEC.Controls.TurnPageControl();
            this.button7 = new System.Windows.Forms.Button();
            this.price = new System.Windows.Forms.TextBox();
            this.btnExport = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btn1 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.contractId = new JALRITIA.DORVITEC.Controls.FuzzySearchTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.adjustMu = new System.Windows.Forms.TextBox();
            this.contractQuotation = new JALRITIA.DORVITEC.Trade.Quotation.ContractQuotation();
            this.tsp2 = new System.Windows.Forms.ToolStrip();
            this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            tsp3 = new System.Windows.Forms.ToolStrip();
            toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            label2 = new System.Windows.Forms.Label();
            tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            gb1 = new System.Windows.Forms.GroupBox();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            lbl1 = new System.Windows.Forms.Label();
            toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMemberPosition)).BeginInit();
            tsp3.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            gb1.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            this.tsp2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(splitContainer1, "splitContainer1");
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(this.dgvMemberPosition);
            splitContainer1.Panel1.Controls.Add(this.turnPageControl);
            splitContainer1.Panel1.Controls.Add(tsp3);
            splitContainer1.Panel1.Controls.Add(tableLayoutPanel1);
            splitContainer1.Panel1.Controls.Add(tableLayoutPanel4);
            splitContainer1.Panel1.Controls.Add(gb1);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(this.contractQuotation);
            splitContainer1.Panel2.Controls.Add(this.tsp2);
            // 
            // dgvMemberPosition
            // 
            this.dgvMemberPosition.AllowUserToAddRows = false;
            this.dgvMemberPosition.AllowUserToDeleteRows = false;
            this.dgvMemberPosition.AllowUserToOrderColumns = true;
            this.dgvMemberPosition.AllowUserToResizeRows = false;
            this.dgvMemberPosition.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMemberPosition.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMemberPosition.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.dataGridViewTextBoxColumn8,
            this.Column17,
            this.Column18,
            this.Column22,
            this.Column19,
            this.Column3,
            this.Column2,
            this.Column4,
            this.Column20,
            this.dataGridViewTextBoxColumn9});
            resources.ApplyResources(this.dgvMemberPosition, "dgvMemberPosition");
            this.dgvMemberPosition.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvMemberPosition.Name = "dgvMemberPosition";
            this.dgvMemberPosition.RowHeadersVisible = false;
            this.dgvMemberPosition.RowTemplate.Height = 23;
            this.dgvMemberPosition.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMemberPosition.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvMemberPosition_CellBeginEdit);
            this.dgvMemberPosition.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMemberPosition_CellClick);
            this.dgvMemberPosition.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMemberPosition_CellValueChanged);
            // 
            // Column1
            // 
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn8
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dataGridViewTextBoxColumn8.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewTextBoxColumn8.FillWeight = 74.57627F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn8, "dataGridViewTextBoxColumn8");
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            // 
            // Column17
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Column17.DefaultCellStyle = dataGridViewCellStyle3;
            this.Column17.FillWeight = 12.47224F;
            resources.ApplyResources(this.Column17, "Column17");
            this.Column17.Name = "Column17";
            // 
            // Column18
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Column18.DefaultCellStyle = dataGridViewCellStyle4;
            this.Column18.FillWeight = 12.47224F;
            resources.ApplyResources(this.Column18, "Column18");
            this.Column18.Name = "Column18";
            // 
            // Column22
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Column22.DefaultCellStyle = dataGridViewCellStyle5;
            this.Column22.FillWeight = 12.47224F;
            resources.ApplyResources(this.Column22, "Column22");
            this.Column22.Name = "Column22";
            // 
            // Column19
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Column19.DefaultCellStyle = dataGridViewCellStyle6;
            this.Column19.FillWeight = 12.47224F;
            resources.ApplyResources(this.Column19, "Column19");
            this.Column19.Name = "Column19";
            // 
            // Column3
            // 
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            // 
            // Column2
            // 
            this.Column2.FillWeight = 12.47224F;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            // 
            // Column4
            // 
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            // 
            // Column20
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Column20.DefaultCellStyle = dataGridViewCellStyle7;
            this.Column20.FillWeight = 15.5903F;
            resources.ApplyResources(this.Column20, "Column20");
            this.Column20.Name = "Column20";
            // 
            // dataGridViewTextBoxColumn9
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dataGridViewTextBoxColumn9.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewTextBoxColumn9.FillWeight = 12.47224F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn9, "dataGridViewTextBoxColumn9");
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            // 
            // turnPageControl
            // 
            resources.ApplyResources(this.turnPageControl, "turnPageControl");
            this.turnPageControl.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.turnPageControl.Name = "turnPageControl";
            this.turnPageControl.TotalSize = 0;
            // 
            // tsp3
            // 
            tsp3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripLabel3});
            resources.ApplyResources(tsp3, "tsp3");
            tsp3.Name = "tsp3";
            // 
            // toolStripLabel3
            // 
            toolStripLabel3.Name = "toolStripLabel3";
            resources.ApplyResources(toolStripLabel3, "toolStripLabel3");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(this.button7, 3, 0);
            tableLayoutPanel1.Controls.Add(label2, 1, 0);
            tableLayoutPanel1.Controls.Add(this.price, 2, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // button7
            // 
            resources.ApplyResources(this.button7, "button7");
            this.button7.Name = "button7";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button3_Click);
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // price
            // 
            resources.ApplyResources(this.price, "price");
            this.price.Name = "price";
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(tableLayoutPanel4, "tableLayoutPanel4");
            tableLayoutPanel4.Controls.Add(this.btnExport, 5, 0);
            tableLayoutPanel4.Controls.Add(this.button1, 4, 0);
            tableLayoutPanel4.Controls.Add(this.btn1, 3, 0);
            tableLayoutPanel4.Controls.Add(this.button4, 2, 0);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btn1
            // 
            resources.ApplyResources(this.btn1, "btn1");
            this.btn1.Name = "btn1";
            this.btn1.UseVisualStyleBackColor = true;
            this.btn1.Click += new System.EventHandler(this.btn1_Click);
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // gb1
            // 
            gb1.Controls.Add(tableLayoutPanel3);
            resources.ApplyResources(gb1, "gb1");
            gb1.Name = "gb1";
            gb1.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(tableLayoutPanel3, "tableLayoutPanel3");
            tableLayoutPanel3.Controls.Add(lbl1, 0, 0);
            tableLayoutPanel3.Controls.Add(this.contractId, 1, 0);
            tableLayoutPanel3.Controls.Add(this.label1, 2, 0);
            tableLayoutPanel3.Controls.Add(this.adjustMu, 3, 0);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // lbl1
            // 
            resources.ApplyResources(lbl1, "lbl1");
            lbl1.Name = "lbl1";
            // 
            // contractId
            // 
            resources.ApplyResources(this.contractId, "contractId");
            this.contractId.Name = "contractId";
            this.contractId.TextChanged += new System.EventHandler(this.contractId_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // adjustMu
            // 
            resources.ApplyResources(this.adjustMu, "adjustMu");
            this.adjustMu.Name = "adjustMu";
            // 
            // contractQuotation
            // 
            this.contractQuotation.BackColor = System.Drawing.Color.Black;
            this.contractQuotation.Colors = defaultColors1;
            resources.ApplyResources(this.contractQuotation, "contractQuotation");
            this.contractQuotation.Name = "contractQuotation";
            this.contractQuotation.QuotationInfo = null;
            this.contractQuotation.ItemClicked += new System.EventHandler<JALRITIA.DORVITEC.Trade.Quotation.ContractQuotationEventArgs>(this.contractQuotation_ItemClicked);
            // 
            // tsp2
            // 
            this.tsp2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsp2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripLabel2,
            this.toolStripComboBox1});
            resources.ApplyResources(this.tsp2, "tsp2");
            this.tsp2.Name = "tsp2";
            // 
            // toolStripLabel2
            // 
            toolStripLabel2.Name = "toolStripLabel2";
            resources.ApplyResources(toolStripLabel2, "toolStripLabel2");
            // 
            // toolStripComboBox1
            // 
            this.toolStripComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.toolStripComboBox1, "toolStripComboBox1");
            this.toolStripComboBox1.Name = "toolStripComboBox1";
            this.toolStripComboBox1.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox1_SelectedIndexChanged);
            // 
            // MonthPositionAdjustControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(splitContainer1);
            this.Name = "MonthPositionAdjustControl";
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.Panel2.PerformLayout();
            splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMemberPosition)).EndInit();
            tsp3.ResumeLayout(false);
            tsp3.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tableLayoutPanel4.ResumeLayout(false);
            gb1.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            this.tsp2.ResumeLayout(false);
            this.tsp2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btn1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox adjustMu;
        private System.Windows.Forms.DataGridView dgvMemberPosition;
        private JALRITIA.DORVITEC.Controls.TurnPageControl turnPageControl;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnExport;
        private JALRITIA.DORVITEC.Trade.Quotation.ContractQuotation contractQuotation;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox1;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolStrip tsp2;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.TextBox price;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column17;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column18;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column22;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column19;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column20;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private JALRITIA.DORVITEC.Controls.FuzzySearchTextBox contractId;
    }
}
