namespace EvvoVo.Trading.Strategy.Spread
{
    partial class ArbitrageStrategyFormRate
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Splitter splitterTop;
            System.Windows.Forms.Panel panel1;
            System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
            System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArbitrageStrategyFormRate));
            this.runLabel = new System.Windows.Forms.Label();
            this.needWaitCount = new System.Windows.Forms.Label();
            this.serverTimeLabel = new ServerTimeLabel();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.runlogTextBox = new System.Windows.Forms.TextBox();
            this.strategyControl = new StrategyControlRate();
            this.accountInfoControl = new AccountInfoControl();
            splitterTop = new System.Windows.Forms.Splitter();
            panel1 = new System.Windows.Forms.Panel();
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            panel1.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitter1
            // 
            splitterTop.Dock = System.Windows.Forms.DockStyle.Top;
            splitterTop.Location = new System.Drawing.Point(0, 320);
            splitterTop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            splitterTop.Name = "splitter1";
            splitterTop.Size = new System.Drawing.Size(800, 4);
            splitterTop.TabIndex = 2;
            splitterTop.TabStop = false;
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.Transparent;
            panel1.Controls.Add(this.runLabel);
            panel1.Controls.Add(this.needWaitCount);
            panel1.Controls.Add(this.serverTimeLabel);
            panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(0, 433);
            panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(800, 17);
            panel1.TabIndex = 4;
            // 
            // runLabel
            // 
            this.runLabel.AutoSize = true;
            this.runLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.runLabel.ForeColor = System.Drawing.Color.Red;
            this.runLabel.Location = new System.Drawing.Point(0, 0);
            this.runLabel.Name = "runLabel";
            this.runLabel.Size = new System.Drawing.Size(0, 17);
            this.runLabel.TabIndex = 3;
            // 
            // needWaitCount
            // 
            this.needWaitCount.Dock = System.Windows.Forms.DockStyle.Right;
            this.needWaitCount.Location = new System.Drawing.Point(688, 0);
            this.needWaitCount.Margin = new System.Windows.Forms.Padding(0);
            this.needWaitCount.Name = "needWaitCount";
            this.needWaitCount.Size = new System.Drawing.Size(42, 17);
            this.needWaitCount.TabIndex = 2;
            this.needWaitCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // serverTimeLabel
            // 
            this.serverTimeLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.serverTimeLabel.Location = new System.Drawing.Point(730, 0);
            this.serverTimeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.serverTimeLabel.Name = "serverTimeLabel";
            this.serverTimeLabel.Size = new System.Drawing.Size(70, 17);
            this.serverTimeLabel.TabIndex = 1;
            this.serverTimeLabel.Text = "00:00:00";
            this.serverTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.serverTimeLabel.ServerTimeStateChanged += new System.Action<ServerTimeCollections.Value>(this.serverTimeLabel_ServerTimeStateChanged);
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new System.Drawing.Size(127, 22);
            toolStripMenuItem1.Text = "清除(&C)";
            toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new System.Drawing.Size(127, 22);
            toolStripMenuItem2.Text = "另存为(&S)";
            toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripMenuItem1,
            toolStripMenuItem2});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(128, 48);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "文本文件(*.txt)|*.txt";
            this.saveFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog_FileOk);
            // 
            // runlogTextBox
            // 
            this.runlogTextBox.ContextMenuStrip = this.contextMenuStrip;
            this.runlogTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.runlogTextBox.Location = new System.Drawing.Point(0, 324);
            this.runlogTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.runlogTextBox.Multiline = true;
            this.runlogTextBox.Name = "runlogTextBox";
            this.runlogTextBox.ReadOnly = true;
            this.runlogTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.runlogTextBox.Size = new System.Drawing.Size(800, 109);
            this.runlogTextBox.TabIndex = 10;
            // 
            // strategyControl
            // 
            this.strategyControl.BackColor = System.Drawing.Color.Transparent;
            this.strategyControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.strategyControl.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.strategyControl.Location = new System.Drawing.Point(0, 53);
            this.strategyControl.Margin = new System.Windows.Forms.Padding(0);
            this.strategyControl.Name = "strategyControl";
            this.strategyControl.Size = new System.Drawing.Size(800, 267);
            this.strategyControl.TabIndex = 11;
            this.strategyControl.SpreadRateChanged += new SpreadRateChanged(this.strategyControl_SpreadChanged);
            this.strategyControl.StartRateChanged += new StartRateButtonClicked(this.strategyControl_StartChanged);
            // 
            // accountInfoControl
            // 
            this.accountInfoControl.BackColor = System.Drawing.Color.Transparent;
            this.accountInfoControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.accountInfoControl.Location = new System.Drawing.Point(0, 29);
            this.accountInfoControl.Margin = new System.Windows.Forms.Padding(0);
            this.accountInfoControl.Name = "accountInfoControl";
            this.accountInfoControl.Size = new System.Drawing.Size(800, 24);
            this.accountInfoControl.TabIndex = 7;
            // 
            // ArbitrageStrategyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.CloseableBox = true;
            this.Controls.Add(this.runlogTextBox);
            this.Controls.Add(splitterTop);
            this.Controls.Add(this.strategyControl);
            this.Controls.Add(this.accountInfoControl);
            this.Controls.Add(panel1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IconVisible = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.MinimumSize = new System.Drawing.Size(300, 33);
            this.Name = "ArbitrageStrategyForm";
            this.Text = "套利";
            this.TopWindowBarSize = new System.Drawing.Size(800, 29);
            this.TopWindowBarVisible = true;
            this.TopWindowBarWidth = 800;
            this.Controls.SetChildIndex(panel1, 0);
            this.Controls.SetChildIndex(this.accountInfoControl, 0);
            this.Controls.SetChildIndex(this.strategyControl, 0);
            this.Controls.SetChildIndex(splitterTop, 0);
            this.Controls.SetChildIndex(this.runlogTextBox, 0);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private ServerTimeLabel serverTimeLabel;
        private System.Windows.Forms.Label needWaitCount;
        private AccountInfoControl accountInfoControl;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.TextBox runlogTextBox;
        private StrategyControlRate strategyControl;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Label runLabel;
    }
}
