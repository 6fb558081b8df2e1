using System;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Trade.Controls
{
    /// <summary>
    /// 交易用户信息页
    /// </summary>
    partial class AccountControl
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.positionPage1 = new JALRITIA.DORVITEC.Trade.Controls.PositionPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.receiptsPage1 = new JALRITIA.DORVITEC.Trade.Controls.ReceiptsPage();
            this.bankButton = new System.Windows.Forms.Button();
            this.adjustButton = new System.Windows.Forms.Button();
            this.btnDiscount = new System.Windows.Forms.Button();
            System.Windows.Forms.Splitter splitter1 = new System.Windows.Forms.Splitter();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitter1
            // 
            splitter1.Cursor = System.Windows.Forms.Cursors.HSplit;
            splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            splitter1.Location = new System.Drawing.Point(0, 0);
            splitter1.Margin = new System.Windows.Forms.Padding(0);
            splitter1.Name = "splitter1";
            splitter1.Size = new System.Drawing.Size(500, 3);
            splitter1.TabIndex = 2;
            splitter1.TabStop = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Padding = new System.Drawing.Point(0, 0);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(500, 300);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.positionPage1);
            this.tabPage1.Location = new System.Drawing.Point(4, 4);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(492, 270);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "持仓汇总";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // positionPage1
            // 
            this.positionPage1.DeliveryButtonVisble = true;
            this.positionPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.positionPage1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.positionPage1.Location = new System.Drawing.Point(0, 0);
            this.positionPage1.Margin = new System.Windows.Forms.Padding(0);
            this.positionPage1.Name = "positionPage1";
            this.positionPage1.Size = new System.Drawing.Size(492, 270);
            this.positionPage1.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.receiptsPage1);
            this.tabPage2.Location = new System.Drawing.Point(4, 4);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(492, 270);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "仓单汇总";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // receiptsPage1
            // 
            this.receiptsPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.receiptsPage1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.receiptsPage1.Location = new System.Drawing.Point(0, 0);
            this.receiptsPage1.Margin = new System.Windows.Forms.Padding(0);
            this.receiptsPage1.Name = "receiptsPage1";
            this.receiptsPage1.Size = new System.Drawing.Size(492, 270);
            this.receiptsPage1.TabIndex = 0;
            // 
            // bankButton
            // 
            this.bankButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bankButton.Location = new System.Drawing.Point(406, 270);
            this.bankButton.Margin = new System.Windows.Forms.Padding(0);
            this.bankButton.Name = "bankButton";
            this.bankButton.Size = new System.Drawing.Size(90, 28);
            this.bankButton.TabIndex = 0;
            this.bankButton.UseVisualStyleBackColor = true;
            this.bankButton.Click += new System.EventHandler(this.bankButton_Click);
            // 
            // adjustButton
            // 
            this.adjustButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.adjustButton.Location = new System.Drawing.Point(313, 270);
            this.adjustButton.Margin = new System.Windows.Forms.Padding(0);
            this.adjustButton.Name = "adjustButton";
            this.adjustButton.Size = new System.Drawing.Size(90, 28);
            this.adjustButton.TabIndex = 3;
            this.adjustButton.Text = "资金调整分配";
            this.adjustButton.UseVisualStyleBackColor = true;
            this.adjustButton.Click += new System.EventHandler(this.adjustButton_Click);
            // 
            // btnDiscount
            // 
            this.btnDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDiscount.Location = new System.Drawing.Point(220, 270);
            this.btnDiscount.Margin = new System.Windows.Forms.Padding(0);
            this.btnDiscount.Name = "btnDiscount";
            this.btnDiscount.Size = new System.Drawing.Size(90, 28);
            this.btnDiscount.TabIndex = 4;
            this.btnDiscount.Text = "折扣券";
            this.btnDiscount.UseVisualStyleBackColor = true;
            this.btnDiscount.Click += new System.EventHandler(this.btnDiscount_Click);
            // 
            // AccountControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.bankButton);
            this.Controls.Add(splitter1);
            this.Controls.Add(this.adjustButton);
            this.Controls.Add(this.btnDiscount);
            this.Controls.Add(this.tabControl1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AccountControl";
            this.Size = new System.Drawing.Size(500, 300);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button bankButton;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private PositionPage positionPage1;
        private ReceiptsPage receiptsPage1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Button adjustButton;
        private System.Windows.Forms.Button btnDiscount;
    }
}
