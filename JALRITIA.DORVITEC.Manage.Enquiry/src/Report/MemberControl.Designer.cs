namespace JALRITIA.DORVITEC.Manage.Enquiry.Report
{
    partial class MemberControl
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label label1;
            System.Windows.Forms.GroupBox groupBox1;
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label7;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
            System.Windows.Forms.ToolStrip toolStrip2;
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MemberControl));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("会员报表文件夹2013");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("会员报表201201");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("会员总报表201202");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("会员报表201203");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("会员报表201204");
            this.dtpStart = new JALRITIA.DORVITEC.Controls.DateTimePicker();
            this.dtpEnd = new JALRITIA.DORVITEC.Controls.DateTimePicker();
            this.cboxType = new System.Windows.Forms.ComboBox();
            this.txtBindMemberId = new JALRITIA.DORVITEC.Controls.FuzzySearchTextBox();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnQuery = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.cbAll = new System.Windows.Forms.CheckBox();
            this.dtpReportRebuild = new JALRITIA.DORVITEC.Controls.DateTimePicker();
            this.btnRebuild = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tpcPage = new JALRITIA.DORVITEC.Controls.TurnPageControl();
            this.tvInfo = new System.Windows.Forms.TreeView();
            label1 = new System.Windows.Forms.Label();
            groupBox1 = new System.Windows.Forms.GroupBox();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            label2 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            toolStrip2 = new System.Windows.Forms.ToolStrip();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            groupBox1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            toolStrip2.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = System.Windows.Forms.DockStyle.Fill;
            label1.Location = new System.Drawing.Point(300, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(94, 32);
            label1.TabIndex = 5;
            label1.Text = "报表类型:";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            label1.Visible = false;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(tableLayoutPanel2);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            groupBox1.Location = new System.Drawing.Point(0, 0);
            groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            groupBox1.Size = new System.Drawing.Size(800, 83);
            groupBox1.TabIndex = 55;
            groupBox1.TabStop = false;
            groupBox1.Text = "会员报表查询";
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 5;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            tableLayoutPanel2.Controls.Add(label2, 0, 1);
            tableLayoutPanel2.Controls.Add(this.dtpStart, 1, 1);
            tableLayoutPanel2.Controls.Add(label7, 2, 1);
            tableLayoutPanel2.Controls.Add(this.dtpEnd, 3, 1);
            tableLayoutPanel2.Controls.Add(label1, 2, 0);
            tableLayoutPanel2.Controls.Add(this.cboxType, 3, 0);
            tableLayoutPanel2.Controls.Add(label3, 0, 0);
            tableLayoutPanel2.Controls.Add(this.txtBindMemberId, 1, 0);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(3, 20);
            tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 2;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            tableLayoutPanel2.Size = new System.Drawing.Size(794, 59);
            tableLayoutPanel2.TabIndex = 3;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = System.Windows.Forms.DockStyle.Fill;
            label2.Location = new System.Drawing.Point(3, 32);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(94, 36);
            label2.TabIndex = 11;
            label2.Text = "开始日期:";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpStart
            // 
            this.dtpStart.CustomFormat = "yyyy-MM-dd";
            this.dtpStart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStart.Location = new System.Drawing.Point(103, 35);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(191, 23);
            this.dtpStart.TabIndex = 12;
            this.dtpStart.Value = null;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Dock = System.Windows.Forms.DockStyle.Fill;
            label7.Location = new System.Drawing.Point(300, 32);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(94, 36);
            label7.TabIndex = 2;
            label7.Text = "结束日期:";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpEnd
            // 
            this.dtpEnd.CustomFormat = "yyyy-MM-dd";
            this.dtpEnd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEnd.Location = new System.Drawing.Point(400, 35);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(191, 23);
            this.dtpEnd.TabIndex = 13;
            this.dtpEnd.Value = null;
            // 
            // cboxType
            // 
            this.cboxType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxType.FormattingEnabled = true;
            this.cboxType.Location = new System.Drawing.Point(400, 4);
            this.cboxType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cboxType.Name = "cboxType";
            this.cboxType.Size = new System.Drawing.Size(191, 25);
            this.cboxType.TabIndex = 10;
            this.cboxType.Visible = false;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = System.Windows.Forms.DockStyle.Fill;
            label3.Location = new System.Drawing.Point(3, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(94, 32);
            label3.TabIndex = 14;
            label3.Text = "会员编码:";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBindMemberId
            // 
            this.txtBindMemberId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtBindMemberId.Location = new System.Drawing.Point(103, 3);
            this.txtBindMemberId.MaxLength = 9;
            this.txtBindMemberId.Name = "txtBindMemberId";
            this.txtBindMemberId.Size = new System.Drawing.Size(191, 23);
            this.txtBindMemberId.TabIndex = 15;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 4;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel1.Controls.Add(this.btnReset, 3, 0);
            tableLayoutPanel1.Controls.Add(this.btnQuery, 1, 0);
            tableLayoutPanel1.Controls.Add(this.btnDownload, 2, 0);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 83);
            tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            tableLayoutPanel1.Size = new System.Drawing.Size(800, 31);
            tableLayoutPanel1.TabIndex = 58;
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReset.Location = new System.Drawing.Point(723, 4);
            this.btnReset.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(74, 23);
            this.btnReset.TabIndex = 11;
            this.btnReset.Text = "重置";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQuery.Location = new System.Drawing.Point(563, 4);
            this.btnQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(74, 23);
            this.btnQuery.TabIndex = 9;
            this.btnQuery.Text = "查询";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownload.Location = new System.Drawing.Point(643, 4);
            this.btnDownload.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(74, 23);
            this.btnDownload.TabIndex = 10;
            this.btnDownload.Text = "下载";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // toolStrip2
            // 
            toolStrip2.GripMargin = new System.Windows.Forms.Padding(0);
            toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1});
            toolStrip2.Location = new System.Drawing.Point(0, 114);
            toolStrip2.Name = "toolStrip2";
            toolStrip2.Size = new System.Drawing.Size(800, 25);
            toolStrip2.TabIndex = 60;
            toolStrip2.Text = "toolStrip2";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(79, 22);
            this.toolStripLabel1.Text = "会员报表信息";
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.ColumnCount = 4;
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayoutPanel3.Controls.Add(this.cbAll, 0, 0);
            tableLayoutPanel3.Controls.Add(this.dtpReportRebuild, 2, 0);
            tableLayoutPanel3.Controls.Add(this.btnRebuild, 3, 0);
            tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            tableLayoutPanel3.Location = new System.Drawing.Point(0, 139);
            tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 1;
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            tableLayoutPanel3.Size = new System.Drawing.Size(800, 31);
            tableLayoutPanel3.TabIndex = 61;
            // 
            // cbAll
            // 
            this.cbAll.AutoSize = true;
            this.cbAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbAll.Location = new System.Drawing.Point(3, 3);
            this.cbAll.Name = "cbAll";
            this.cbAll.Size = new System.Drawing.Size(74, 25);
            this.cbAll.TabIndex = 13;
            this.cbAll.Text = "全选";
            this.cbAll.UseVisualStyleBackColor = true;
            this.cbAll.CheckedChanged += new System.EventHandler(this.cbAll_CheckedChanged);
            // 
            // dtpReportRebuild
            // 
            this.dtpReportRebuild.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpReportRebuild.CustomFormat = "yyyy-MM-dd";
            this.dtpReportRebuild.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpReportRebuild.Location = new System.Drawing.Point(553, 3);
            this.dtpReportRebuild.Name = "dtpReportRebuild";
            this.dtpReportRebuild.Size = new System.Drawing.Size(144, 23);
            this.dtpReportRebuild.TabIndex = 14;
            this.dtpReportRebuild.Value = null;
            // 
            // btnRebuild
            // 
            this.btnRebuild.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRebuild.Location = new System.Drawing.Point(703, 3);
            this.btnRebuild.Name = "btnRebuild";
            this.btnRebuild.Size = new System.Drawing.Size(94, 25);
            this.btnRebuild.TabIndex = 15;
            this.btnRebuild.Text = "重新生成报表";
            this.btnRebuild.UseVisualStyleBackColor = true;
            this.btnRebuild.Click += new System.EventHandler(this.btnRebuild_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "files.png");
            this.imageList1.Images.SetKeyName(1, "folder.png");
            // 
            // tpcPage
            // 
            this.tpcPage.BackColor = System.Drawing.SystemColors.Control;
            this.tpcPage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tpcPage.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.tpcPage.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tpcPage.Location = new System.Drawing.Point(0, 575);
            this.tpcPage.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.tpcPage.Name = "tpcPage";
            this.tpcPage.Size = new System.Drawing.Size(800, 25);
            this.tpcPage.TabIndex = 63;
            this.tpcPage.TotalSize = 0;
            // 
            // tvInfo
            // 
            this.tvInfo.BackColor = System.Drawing.SystemColors.Control;
            this.tvInfo.CheckBoxes = true;
            this.tvInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvInfo.ImageIndex = 0;
            this.tvInfo.ImageList = this.imageList1;
            this.tvInfo.Location = new System.Drawing.Point(0, 170);
            this.tvInfo.Margin = new System.Windows.Forms.Padding(0);
            this.tvInfo.Name = "tvInfo";
            treeNode1.ImageKey = "folder.png";
            treeNode1.Name = "Node0";
            treeNode1.SelectedImageKey = "folder.png";
            treeNode1.Text = "会员报表文件夹2013";
            treeNode2.ImageKey = "files.png";
            treeNode2.Name = "Node0";
            treeNode2.SelectedImageKey = "files.png";
            treeNode2.Text = "会员报表201201";
            treeNode3.ImageKey = "files.png";
            treeNode3.Name = "Node1";
            treeNode3.SelectedImageKey = "files.png";
            treeNode3.Text = "会员总报表201202";
            treeNode4.ImageKey = "files.png";
            treeNode4.Name = "Node2";
            treeNode4.SelectedImageKey = "files.png";
            treeNode4.Text = "会员报表201203";
            treeNode5.ImageKey = "files.png";
            treeNode5.Name = "Node3";
            treeNode5.SelectedImageKey = "files.png";
            treeNode5.Text = "会员报表201204";
            this.tvInfo.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5});
            this.tvInfo.SelectedImageIndex = 0;
            this.tvInfo.ShowLines = false;
            this.tvInfo.Size = new System.Drawing.Size(800, 405);
            this.tvInfo.TabIndex = 64;
            this.tvInfo.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvInfo_AfterCheck);
            this.tvInfo.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvInfo_NodeMouseDoubleClick);
            // 
            // MemberControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvInfo);
            this.Controls.Add(this.tpcPage);
            this.Controls.Add(tableLayoutPanel3);
            this.Controls.Add(toolStrip2);
            this.Controls.Add(tableLayoutPanel1);
            this.Controls.Add(groupBox1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "MemberControl";
            this.Size = new System.Drawing.Size(800, 600);
            groupBox1.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            toolStrip2.ResumeLayout(false);
            toolStrip2.PerformLayout();
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.ComboBox cboxType;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.CheckBox cbAll;
        private JALRITIA.DORVITEC.Controls.DateTimePicker dtpStart;
        private JALRITIA.DORVITEC.Controls.DateTimePicker dtpEnd;
        private System.Windows.Forms.Button btnReset;
        private JALRITIA.DORVITEC.Controls.FuzzySearchTextBox txtBindMemberId;
        private JALRITIA.DORVITEC.Controls.DateTimePicker dtpReportRebuild;
        private System.Windows.Forms.Button btnRebuild;
        private JALRITIA.DORVITEC.Controls.TurnPageControl tpcPage;
        private System.Windows.Forms.TreeView tvInfo;
    }
}
