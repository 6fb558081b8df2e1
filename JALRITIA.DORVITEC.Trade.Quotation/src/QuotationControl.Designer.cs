namespace JALRITIA.DORVITEC.Trade.Quotation
{
    partial class QuotationControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Quotation.Quotations quotations;
        private Quotation.Quotations userChooseQuotations;
        private System.Windows.Forms.TabControl tabControl;
        private Quotation.ContractQuotation contractQuotation;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            userChoose.Dispose();
            this.Client.QuotationChanged -= Client_QuotationChanged;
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TabPage tabPage2;
            DefaultColors defaultColors1 = new DefaultColors();
            System.Windows.Forms.TabPage tabPage3;
            DefaultColors defaultColors2 = new DefaultColors();
            DefaultColors defaultColors3 = new DefaultColors();


            this.quotations = new JALRITIA.DORVITEC.Trade.Quotation.Quotations();
            this.userChooseQuotations = new JALRITIA.DORVITEC.Trade.Quotation.Quotations();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.contractQuotation = new JALRITIA.DORVITEC.Trade.Quotation.ContractQuotation();
            this.miniSplit = new System.Windows.Forms.PictureBox();

            tabPage2 = new System.Windows.Forms.TabPage();
            tabPage3 = new System.Windows.Forms.TabPage();
            tabPage2.SuspendLayout();
            tabPage3.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.miniSplit)).BeginInit();
            this.SuspendLayout();
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(this.quotations);
            tabPage2.Location = new System.Drawing.Point(4, 4);
            tabPage2.Margin = new System.Windows.Forms.Padding(0);
            tabPage2.Name = "tabPage1";
            tabPage2.Size = new System.Drawing.Size(432, 266);
            tabPage2.TabIndex = 0;
            tabPage2.Text = "行情信息";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // quotations
            // 
            this.quotations.AddUserChooseVisible = false;
            this.quotations.AllowColumnReorder = true;
            this.quotations.BackColor = System.Drawing.Color.Black;
            this.quotations.Colors = defaultColors1;
            this.quotations.DeleteUserChooseVisible = false;
            this.quotations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.quotations.FullRowSelect = true;
            this.quotations.IsAbsoluteUI = false;
            this.quotations.Location = new System.Drawing.Point(0, 0);
            this.quotations.Margin = new System.Windows.Forms.Padding(0);
            this.quotations.Name = "quotations";
            this.quotations.OwnerDraw = true;
            this.quotations.ShowItemToolTips = true;
            this.quotations.Size = new System.Drawing.Size(432, 266);
            this.quotations.TabIndex = 4;
            this.quotations.UseCompatibleStateImageBehavior = false;
            this.quotations.View = System.Windows.Forms.View.Details;
            this.quotations.AddUserChoose += new System.EventHandler<System.EventArgs>(this.quotations_AddUserChoose);
            this.quotations.SelectedIndexChanged += new System.EventHandler(this.quotations_SelectedIndexChanged);
            this.quotations.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Bold);
            // 
            // tabPage3
            // 
            tabPage3.Controls.Add(this.userChooseQuotations);
            tabPage3.Location = new System.Drawing.Point(4, 4);
            tabPage3.Margin = new System.Windows.Forms.Padding(0);
            tabPage3.Name = "tabPage2";
            tabPage3.Size = new System.Drawing.Size(430, 266);
            tabPage3.TabIndex = 1;
            tabPage3.Text = "自选行情";
            tabPage3.UseVisualStyleBackColor = true;
            // 
            // userChooseQuotations
            // 
            this.userChooseQuotations.AddUserChooseVisible = false;
            this.userChooseQuotations.AllowColumnReorder = true;
            this.userChooseQuotations.BackColor = System.Drawing.Color.Black;
            this.userChooseQuotations.Colors = defaultColors2;
            this.userChooseQuotations.DeleteUserChooseVisible = false;
            this.userChooseQuotations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userChooseQuotations.FullRowSelect = true;
            this.userChooseQuotations.IsAbsoluteUI = false;
            this.userChooseQuotations.Location = new System.Drawing.Point(0, 0);
            this.userChooseQuotations.Margin = new System.Windows.Forms.Padding(0);
            this.userChooseQuotations.Name = "userChooseQuotations";
            this.userChooseQuotations.OwnerDraw = true;
            this.userChooseQuotations.ShowItemToolTips = true;
            this.userChooseQuotations.Size = new System.Drawing.Size(430, 266);
            this.userChooseQuotations.TabIndex = 0;
            this.userChooseQuotations.UseCompatibleStateImageBehavior = false;
            this.userChooseQuotations.View = System.Windows.Forms.View.Details;
            this.userChooseQuotations.DeleteUserChoose += new System.EventHandler<System.EventArgs>(this.userChooseQuotations_DeleteUserChoose);
            this.userChooseQuotations.SelectedIndexChanged += new System.EventHandler(this.quotations_SelectedIndexChanged);
            this.userChooseQuotations.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Bold);
            // 
            // tabControl
            // 
            this.tabControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControl.Controls.Add(tabPage2);
            this.tabControl.Controls.Add(tabPage3);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl.Name = "tabControl";
            this.tabControl.Padding = new System.Drawing.Point(0, 0);
            this.tabControl.SelectedIndex = 0;
            this.tabControl.ShowToolTips = true;
            this.tabControl.Size = new System.Drawing.Size(440, 296);
            this.tabControl.TabIndex = 3;
            this.tabControl.TabStop = false;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer.Location = new System.Drawing.Point(2, 2);
            this.splitContainer.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.tabControl);
            this.splitContainer.Panel1.SizeChanged += new System.EventHandler(this.splitContainer1_Panel1_SizeChanged);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.contractQuotation);
            this.splitContainer.Size = new System.Drawing.Size(637, 296);
            this.splitContainer.SplitterDistance = 440;
            this.splitContainer.SplitterWidth = 5;
            this.splitContainer.TabIndex = 4;
            this.splitContainer.TabStop = false;
            // 
            // contractQuotation
            // 
            this.contractQuotation.BackColor = System.Drawing.Color.Black;
            this.contractQuotation.Colors = defaultColors3;
            this.contractQuotation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contractQuotation.Location = new System.Drawing.Point(0, 0);
            this.contractQuotation.Margin = new System.Windows.Forms.Padding(0);
            this.contractQuotation.Name = "contractQuotation";
            this.contractQuotation.QuotationInfo = null;
            this.contractQuotation.Size = new System.Drawing.Size(192, 30);
            this.contractQuotation.TabIndex = 1;
            this.contractQuotation.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            // 
            // miniSplit
            // 
            this.miniSplit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.miniSplit.ErrorImage = null;
            this.miniSplit.Image = global::JALRITIA.DORVITEC.Trade.Quotation.Properties.Resources.MiniRight;
            this.miniSplit.InitialImage = null;
            this.miniSplit.Location = new System.Drawing.Point(434, 138);
            this.miniSplit.Margin = new System.Windows.Forms.Padding(0);
            this.miniSplit.Name = "miniSplit";
            this.miniSplit.Size = new System.Drawing.Size(5, 35);
            this.miniSplit.TabIndex = 5;
            this.miniSplit.TabStop = false;
            this.miniSplit.Click += new System.EventHandler(this.miniSplit_Click);
            // 
            // QuotationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.miniSplit);
            this.Controls.Add(this.splitContainer);
            this.Name = "QuotationControl";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(641, 300);
            tabPage2.ResumeLayout(false);
            tabPage3.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.miniSplit)).EndInit();
            this.ResumeLayout(false);
        }
        private System.Windows.Forms.PictureBox fontAddButton;
        private System.Windows.Forms.PictureBox fontMinusButton;
        private System.Windows.Forms.PictureBox fontBoldButton;
        private System.Windows.Forms.PictureBox heightBigButton;
        private System.Windows.Forms.PictureBox heightSmallButton;

        #endregion
        private UserChoose userChoose;
        private System.Collections.Generic.Dictionary<string, bool> dicBrokerContracts;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.PictureBox miniSplit;
        private string selectionContract = null;
        private System.Windows.Forms.TabPage selectedTab;
        private bool shown = false;
        private bool goodsshown = false;
    }
}
