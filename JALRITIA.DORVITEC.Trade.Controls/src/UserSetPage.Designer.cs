namespace JALRITIA.DORVITEC.Trade.Controls
{
    partial class UserSetPage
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

        private void InitializeComponent()
        {
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.checkShowMyselfDeal = new System.Windows.Forms.CheckBox();
            this.checkShowMyselfOrder = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkOnOrder = new System.Windows.Forms.CheckBox();
            this.checkOnCancel = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.keepOrderQtt = new System.Windows.Forms.CheckBox();
            this.keepOrderPrice = new System.Windows.Forms.CheckBox();
            this.positionLinkage = new System.Windows.Forms.CheckBox();
            this.quotationLinkage = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.flashingEnable = new System.Windows.Forms.CheckBox();
            this.autoSaveAttributes = new System.Windows.Forms.CheckBox();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.flashingEnable);
            this.groupBox4.Controls.Add(this.checkShowMyselfDeal);
            this.groupBox4.Controls.Add(this.checkShowMyselfOrder);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox4.Location = new System.Drawing.Point(0, 168);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox4.Size = new System.Drawing.Size(500, 48);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "显示设置";
            // 
            // checkShowMyselfDeal
            // 
            this.checkShowMyselfDeal.Location = new System.Drawing.Point(190, 18);
            this.checkShowMyselfDeal.Margin = new System.Windows.Forms.Padding(0);
            this.checkShowMyselfDeal.Name = "checkShowMyselfDeal";
            this.checkShowMyselfDeal.Size = new System.Drawing.Size(175, 25);
            this.checkShowMyselfDeal.TabIndex = 2;
            this.checkShowMyselfDeal.Text = "不显示其他操作员成交信息";
            this.checkShowMyselfDeal.UseVisualStyleBackColor = true;
            this.checkShowMyselfDeal.CheckedChanged += new System.EventHandler(this.OnUserSetCheckedChanged);
            // 
            // checkShowMyselfOrder
            // 
            this.checkShowMyselfOrder.Location = new System.Drawing.Point(2, 18);
            this.checkShowMyselfOrder.Margin = new System.Windows.Forms.Padding(0);
            this.checkShowMyselfOrder.Name = "checkShowMyselfOrder";
            this.checkShowMyselfOrder.Size = new System.Drawing.Size(188, 25);
            this.checkShowMyselfOrder.TabIndex = 1;
            this.checkShowMyselfOrder.Text = "不显示其他操作员报单信息";
            this.checkShowMyselfOrder.UseVisualStyleBackColor = true;
            this.checkShowMyselfOrder.CheckedChanged += new System.EventHandler(this.OnUserSetCheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkOnOrder);
            this.groupBox3.Controls.Add(this.checkOnCancel);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(0, 120);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox3.Size = new System.Drawing.Size(500, 48);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "操作设置";
            // 
            // checkOnOrder
            // 
            this.checkOnOrder.Location = new System.Drawing.Point(2, 18);
            this.checkOnOrder.Margin = new System.Windows.Forms.Padding(0);
            this.checkOnOrder.Name = "checkOnOrder";
            this.checkOnOrder.Size = new System.Drawing.Size(150, 25);
            this.checkOnOrder.TabIndex = 1;
            this.checkOnOrder.Text = "下单二次确认";
            this.checkOnOrder.UseVisualStyleBackColor = true;
            this.checkOnOrder.CheckedChanged += new System.EventHandler(this.OnUserSetCheckedChanged);
            // 
            // checkOnCancel
            // 
            this.checkOnCancel.Location = new System.Drawing.Point(154, 18);
            this.checkOnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.checkOnCancel.Name = "checkOnCancel";
            this.checkOnCancel.Size = new System.Drawing.Size(150, 25);
            this.checkOnCancel.TabIndex = 2;
            this.checkOnCancel.Text = "撤单二次确认";
            this.checkOnCancel.UseVisualStyleBackColor = true;
            this.checkOnCancel.CheckedChanged += new System.EventHandler(this.OnUserSetCheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.keepOrderQtt);
            this.groupBox2.Controls.Add(this.keepOrderPrice);
            this.groupBox2.Controls.Add(this.positionLinkage);
            this.groupBox2.Controls.Add(this.quotationLinkage);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 46);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox2.Size = new System.Drawing.Size(500, 74);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "数据";
            // 
            // keepOrderQtt
            // 
            this.keepOrderQtt.Location = new System.Drawing.Point(154, 18);
            this.keepOrderQtt.Margin = new System.Windows.Forms.Padding(0);
            this.keepOrderQtt.Name = "keepOrderQtt";
            this.keepOrderQtt.Size = new System.Drawing.Size(150, 25);
            this.keepOrderQtt.TabIndex = 2;
            this.keepOrderQtt.Text = "下单后保留数量";
            this.keepOrderQtt.UseVisualStyleBackColor = true;
            this.keepOrderQtt.CheckedChanged += new System.EventHandler(this.OnUserSetCheckedChanged);
            // 
            // keepOrderPrice
            // 
            this.keepOrderPrice.Location = new System.Drawing.Point(2, 18);
            this.keepOrderPrice.Margin = new System.Windows.Forms.Padding(0);
            this.keepOrderPrice.Name = "keepOrderPrice";
            this.keepOrderPrice.Size = new System.Drawing.Size(150, 25);
            this.keepOrderPrice.TabIndex = 1;
            this.keepOrderPrice.Text = "下单后保留价格";
            this.keepOrderPrice.UseVisualStyleBackColor = true;
            this.keepOrderPrice.CheckedChanged += new System.EventHandler(this.OnUserSetCheckedChanged);
            // 
            // positionLinkage
            // 
            this.positionLinkage.Location = new System.Drawing.Point(2, 46);
            this.positionLinkage.Margin = new System.Windows.Forms.Padding(0);
            this.positionLinkage.Name = "positionLinkage";
            this.positionLinkage.Size = new System.Drawing.Size(150, 25);
            this.positionLinkage.TabIndex = 7;
            this.positionLinkage.Text = "持仓汇总联动";
            this.positionLinkage.UseVisualStyleBackColor = true;
            this.positionLinkage.CheckedChanged += new System.EventHandler(this.OnUserSetCheckedChanged);
            // 
            // quotationLinkage
            // 
            this.quotationLinkage.Location = new System.Drawing.Point(154, 46);
            this.quotationLinkage.Margin = new System.Windows.Forms.Padding(0);
            this.quotationLinkage.Name = "quotationLinkage";
            this.quotationLinkage.Size = new System.Drawing.Size(150, 25);
            this.quotationLinkage.TabIndex = 7;
            this.quotationLinkage.Text = "行情联动";
            this.quotationLinkage.UseVisualStyleBackColor = true;
            this.quotationLinkage.CheckedChanged += new System.EventHandler(this.OnUserSetCheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.autoSaveAttributes);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox1.Size = new System.Drawing.Size(500, 46);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "窗体属性";
            // 
            // flashingEnable
            // 
            this.flashingEnable.Location = new System.Drawing.Point(386, 18);
            this.flashingEnable.Margin = new System.Windows.Forms.Padding(0);
            this.flashingEnable.Name = "flashingEnable";
            this.flashingEnable.Size = new System.Drawing.Size(102, 25);
            this.flashingEnable.TabIndex = 4;
            this.flashingEnable.Text = "数据刷新闪烁";
            this.flashingEnable.UseVisualStyleBackColor = true;
            this.flashingEnable.CheckedChanged += new System.EventHandler(this.OnUserSetCheckedChanged);
            // 
            // autoSaveAttributes
            // 
            this.autoSaveAttributes.Location = new System.Drawing.Point(2, 18);
            this.autoSaveAttributes.Margin = new System.Windows.Forms.Padding(0);
            this.autoSaveAttributes.Name = "autoSaveAttributes";
            this.autoSaveAttributes.Size = new System.Drawing.Size(150, 25);
            this.autoSaveAttributes.TabIndex = 3;
            this.autoSaveAttributes.Text = "自动保留窗体设置";
            this.autoSaveAttributes.UseVisualStyleBackColor = true;
            this.autoSaveAttributes.CheckedChanged += new System.EventHandler(this.OnUserSetCheckedChanged);
            // 
            // UserSetPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UserSetPage";
            this.Size = new System.Drawing.Size(500, 300);
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.CheckBox keepOrderPrice;
        private System.Windows.Forms.CheckBox autoSaveAttributes;
        private System.Windows.Forms.CheckBox checkOnOrder;
        private System.Windows.Forms.CheckBox positionLinkage;
        private System.Windows.Forms.CheckBox keepOrderQtt;
        private System.Windows.Forms.CheckBox checkOnCancel;
        private System.Windows.Forms.CheckBox quotationLinkage;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox checkShowMyselfOrder;
        private System.Windows.Forms.CheckBox checkShowMyselfDeal;
        private System.Windows.Forms.CheckBox flashingEnable;
    }
}
