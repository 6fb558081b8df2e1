namespace EvvoVo.Trading.Strategy.Spread
{
    partial class StrategyControlRate
    {
        private bool needCountAvlbFundQtt = true;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.Panel panel3;
            System.Windows.Forms.Panel panel4;
            System.Windows.Forms.Label label4;
            System.Windows.Forms.Label label8;
            System.Windows.Forms.Label label7;
            System.Windows.Forms.ColumnHeader columnHeader1;
            System.Windows.Forms.ColumnHeader columnHeader2;
            System.Windows.Forms.ColumnHeader columnHeader3;
            System.Windows.Forms.ColumnHeader columnHeader18;
            System.Windows.Forms.ColumnHeader columnHeader17;
            System.Windows.Forms.ColumnHeader columnHeader4;
            System.Windows.Forms.Label label6;
            System.Windows.Forms.Label label5;
            System.Windows.Forms.Label label9;
            System.Windows.Forms.Label label11;
            System.Windows.Forms.Label label14;
            this.passiveSellPosition = new System.Windows.Forms.Label();
            this.passiveBuyPosition = new System.Windows.Forms.Label();
            this.saveStrategyButton = new System.Windows.Forms.Button();
            this.sellQtt = new System.Windows.Forms.Label();
            this.sellPrice = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.qttB = new System.Windows.Forms.TextBox();
            this.contractB = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.activeSellPosition = new System.Windows.Forms.Label();
            this.activeBuyPosition = new System.Windows.Forms.Label();
            this.loadStrategyButton = new System.Windows.Forms.Button();
            this.buyqtt = new System.Windows.Forms.Label();
            this.buyprice = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.qttA = new System.Windows.Forms.TextBox();
            this.contractA = new System.Windows.Forms.ComboBox();
            this.startButton = new System.Windows.Forms.Button();
            this.strategyCanOpenBuy = new System.Windows.Forms.Label();
            this.strategyCanOpenSell = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.closeOnly = new System.Windows.Forms.CheckBox();
            this.passvn = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.minDiffQttTextBox = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.planQtt = new System.Windows.Forms.TextBox();
            this.isBuy = new System.Windows.Forms.Label();
            this.spread = new System.Windows.Forms.TextBox();
            this.isLarge = new System.Windows.Forms.Label();
            this.addButton = new System.Windows.Forms.Button();
            this.isBuySpread = new System.Windows.Forms.ComboBox();
            this.deleteButton = new System.Windows.Forms.Button();
            this.modifyButton = new System.Windows.Forms.Button();
            this.listView = new JALRITIA.DORVITEC.Controls.DoubleBufferedListView();
            this.avgSpread = new System.Windows.Forms.ColumnHeader();
            this.doneCount = new System.Windows.Forms.ColumnHeader();
            this._cnybalance = new System.Windows.Forms.Label();
            this._poundage = new System.Windows.Forms.Label();
            this._balance = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.positionBuySpread = new System.Windows.Forms.Label();
            this.positionSellSpread = new System.Windows.Forms.Label();
            this.avlbFundCanOpenSell = new System.Windows.Forms.Label();
            this.avlbFundCanOpenBuy = new System.Windows.Forms.Label();
            this.panelRate = new System.Windows.Forms.Panel();
            this.minDiffQttSellTextBox = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.planQttSell = new System.Windows.Forms.TextBox();
            this.isSell = new System.Windows.Forms.Label();
            panel3 = new System.Windows.Forms.Panel();
            panel4 = new System.Windows.Forms.Panel();
            label4 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            columnHeader1 = new System.Windows.Forms.ColumnHeader();
            columnHeader2 = new System.Windows.Forms.ColumnHeader();
            columnHeader3 = new System.Windows.Forms.ColumnHeader();
            columnHeader18 = new System.Windows.Forms.ColumnHeader();
            columnHeader17 = new System.Windows.Forms.ColumnHeader();
            columnHeader4 = new System.Windows.Forms.ColumnHeader();
            label6 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            panel3.SuspendLayout();
            panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panelRate.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            panel3.Controls.Add(this.passiveSellPosition);
            panel3.Controls.Add(this.passiveBuyPosition);
            panel3.Controls.Add(this.saveStrategyButton);
            panel3.Controls.Add(this.sellQtt);
            panel3.Controls.Add(this.sellPrice);
            panel3.Controls.Add(this.label2);
            panel3.Controls.Add(this.label13);
            panel3.Controls.Add(this.qttB);
            panel3.Controls.Add(this.contractB);
            panel3.Controls.Add(label6);
            panel3.Dock = System.Windows.Forms.DockStyle.Top;
            panel3.Location = new System.Drawing.Point(0, 26);
            panel3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(706, 26);
            panel3.TabIndex = 10;
            // 
            // passiveSellPosition
            // 
            this.passiveSellPosition.Dock = System.Windows.Forms.DockStyle.Left;
            this.passiveSellPosition.ForeColor = System.Drawing.Color.Green;
            this.passiveSellPosition.Location = new System.Drawing.Point(519, 0);
            this.passiveSellPosition.Margin = new System.Windows.Forms.Padding(0);
            this.passiveSellPosition.Name = "passiveSellPosition";
            this.passiveSellPosition.Size = new System.Drawing.Size(90, 26);
            this.passiveSellPosition.TabIndex = 7;
            this.passiveSellPosition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // passiveBuyPosition
            // 
            this.passiveBuyPosition.Dock = System.Windows.Forms.DockStyle.Left;
            this.passiveBuyPosition.ForeColor = System.Drawing.Color.Red;
            this.passiveBuyPosition.Location = new System.Drawing.Point(429, 0);
            this.passiveBuyPosition.Margin = new System.Windows.Forms.Padding(0);
            this.passiveBuyPosition.Name = "passiveBuyPosition";
            this.passiveBuyPosition.Size = new System.Drawing.Size(90, 26);
            this.passiveBuyPosition.TabIndex = 6;
            this.passiveBuyPosition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // saveStrategyButton
            // 
            this.saveStrategyButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.saveStrategyButton.Location = new System.Drawing.Point(626, 0);
            this.saveStrategyButton.Margin = new System.Windows.Forms.Padding(0);
            this.saveStrategyButton.Name = "saveStrategyButton";
            this.saveStrategyButton.Size = new System.Drawing.Size(80, 26);
            this.saveStrategyButton.TabIndex = 4;
            this.saveStrategyButton.Text = "保存策略";
            this.saveStrategyButton.UseVisualStyleBackColor = true;
            this.saveStrategyButton.Visible = false;
            this.saveStrategyButton.Click += new System.EventHandler(this.saveStrategyButton_Click);
            // 
            // sellQtt
            // 
            this.sellQtt.Dock = System.Windows.Forms.DockStyle.Left;
            this.sellQtt.ForeColor = System.Drawing.Color.Green;
            this.sellQtt.Location = new System.Drawing.Point(369, 0);
            this.sellQtt.Margin = new System.Windows.Forms.Padding(0);
            this.sellQtt.Name = "sellQtt";
            this.sellQtt.Size = new System.Drawing.Size(60, 26);
            this.sellQtt.TabIndex = 2;
            this.sellQtt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.sellQtt.Visible = false;
            // 
            // sellPrice
            // 
            this.sellPrice.Dock = System.Windows.Forms.DockStyle.Left;
            this.sellPrice.ForeColor = System.Drawing.Color.Green;
            this.sellPrice.Location = new System.Drawing.Point(289, 0);
            this.sellPrice.Margin = new System.Windows.Forms.Padding(0);
            this.sellPrice.Name = "sellPrice";
            this.sellPrice.Size = new System.Drawing.Size(80, 26);
            this.sellPrice.TabIndex = 2;
            this.sellPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Left;
            this.label2.Location = new System.Drawing.Point(244, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 26);
            this.label2.TabIndex = 2;
            this.label2.Text = "卖价差";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            this.label13.Dock = System.Windows.Forms.DockStyle.Left;
            this.label13.Location = new System.Drawing.Point(214, 0);
            this.label13.Margin = new System.Windows.Forms.Padding(0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(30, 26);
            this.label13.TabIndex = 17;
            this.label13.Text = "(手)";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // qttB
            // 
            this.qttB.Dock = System.Windows.Forms.DockStyle.Left;
            this.qttB.Location = new System.Drawing.Point(170, 0);
            this.qttB.Margin = new System.Windows.Forms.Padding(0);
            this.qttB.Name = "qttB";
            this.qttB.Size = new System.Drawing.Size(44, 23);
            this.qttB.TabIndex = 16;
            // 
            // contractB
            // 
            this.contractB.Dock = System.Windows.Forms.DockStyle.Left;
            this.contractB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.contractB.FormattingEnabled = true;
            this.contractB.Location = new System.Drawing.Point(80, 0);
            this.contractB.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.contractB.MaxDropDownItems = 32;
            this.contractB.Name = "contractB";
            this.contractB.Size = new System.Drawing.Size(90, 25);
            this.contractB.TabIndex = 1;
            this.contractB.SelectedIndexChanged += new System.EventHandler(this.contractB_SelectedIndexChanged);
            // 
            // label6
            // 
            label6.Cursor = System.Windows.Forms.Cursors.Hand;
            label6.Dock = System.Windows.Forms.DockStyle.Left;
            label6.Location = new System.Drawing.Point(0, 0);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(80, 26);
            label6.TabIndex = 3;
            label6.Text = "被动合约：";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            label6.DoubleClick += new System.EventHandler(this.OnActivePassiveExchangeClick);
            // 
            // panel4
            // 
            panel4.Controls.Add(panel3);
            panel4.Controls.Add(this.panel2);
            panel4.Controls.Add(this.startButton);
            panel4.Dock = System.Windows.Forms.DockStyle.Top;
            panel4.Location = new System.Drawing.Point(0, 0);
            panel4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(790, 52);
            panel4.TabIndex = 15;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.activeSellPosition);
            this.panel2.Controls.Add(this.activeBuyPosition);
            this.panel2.Controls.Add(this.loadStrategyButton);
            this.panel2.Controls.Add(this.buyqtt);
            this.panel2.Controls.Add(this.buyprice);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.qttA);
            this.panel2.Controls.Add(this.contractA);
            this.panel2.Controls.Add(label5);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(706, 26);
            this.panel2.TabIndex = 9;
            // 
            // activeSellPosition
            // 
            this.activeSellPosition.Dock = System.Windows.Forms.DockStyle.Left;
            this.activeSellPosition.ForeColor = System.Drawing.Color.Green;
            this.activeSellPosition.Location = new System.Drawing.Point(519, 0);
            this.activeSellPosition.Margin = new System.Windows.Forms.Padding(0);
            this.activeSellPosition.Name = "activeSellPosition";
            this.activeSellPosition.Size = new System.Drawing.Size(90, 26);
            this.activeSellPosition.TabIndex = 6;
            this.activeSellPosition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // activeBuyPosition
            // 
            this.activeBuyPosition.Dock = System.Windows.Forms.DockStyle.Left;
            this.activeBuyPosition.ForeColor = System.Drawing.Color.Red;
            this.activeBuyPosition.Location = new System.Drawing.Point(429, 0);
            this.activeBuyPosition.Margin = new System.Windows.Forms.Padding(0);
            this.activeBuyPosition.Name = "activeBuyPosition";
            this.activeBuyPosition.Size = new System.Drawing.Size(90, 26);
            this.activeBuyPosition.TabIndex = 5;
            this.activeBuyPosition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // loadStrategyButton
            // 
            this.loadStrategyButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.loadStrategyButton.Location = new System.Drawing.Point(626, 0);
            this.loadStrategyButton.Margin = new System.Windows.Forms.Padding(0);
            this.loadStrategyButton.Name = "loadStrategyButton";
            this.loadStrategyButton.Size = new System.Drawing.Size(80, 26);
            this.loadStrategyButton.TabIndex = 5;
            this.loadStrategyButton.Text = "读取策略";
            this.loadStrategyButton.UseVisualStyleBackColor = true;
            this.loadStrategyButton.Visible = false;
            this.loadStrategyButton.Click += new System.EventHandler(this.loadStrategyButton_Click);
            // 
            // buyqtt
            // 
            this.buyqtt.Dock = System.Windows.Forms.DockStyle.Left;
            this.buyqtt.ForeColor = System.Drawing.Color.Red;
            this.buyqtt.Location = new System.Drawing.Point(369, 0);
            this.buyqtt.Margin = new System.Windows.Forms.Padding(0);
            this.buyqtt.Name = "buyqtt";
            this.buyqtt.Size = new System.Drawing.Size(60, 26);
            this.buyqtt.TabIndex = 2;
            this.buyqtt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buyqtt.Visible = false;
            // 
            // buyprice
            // 
            this.buyprice.Dock = System.Windows.Forms.DockStyle.Left;
            this.buyprice.ForeColor = System.Drawing.Color.Red;
            this.buyprice.Location = new System.Drawing.Point(289, 0);
            this.buyprice.Margin = new System.Windows.Forms.Padding(0);
            this.buyprice.Name = "buyprice";
            this.buyprice.Size = new System.Drawing.Size(80, 26);
            this.buyprice.TabIndex = 2;
            this.buyprice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Location = new System.Drawing.Point(244, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 26);
            this.label1.TabIndex = 2;
            this.label1.Text = "买价差";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label12
            // 
            this.label12.Dock = System.Windows.Forms.DockStyle.Left;
            this.label12.Location = new System.Drawing.Point(214, 0);
            this.label12.Margin = new System.Windows.Forms.Padding(0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(30, 26);
            this.label12.TabIndex = 16;
            this.label12.Text = "(手)";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // qttA
            // 
            this.qttA.Dock = System.Windows.Forms.DockStyle.Left;
            this.qttA.Location = new System.Drawing.Point(170, 0);
            this.qttA.Margin = new System.Windows.Forms.Padding(0);
            this.qttA.Name = "qttA";
            this.qttA.Size = new System.Drawing.Size(44, 23);
            this.qttA.TabIndex = 15;
            // 
            // contractA
            // 
            this.contractA.Dock = System.Windows.Forms.DockStyle.Left;
            this.contractA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.contractA.FormattingEnabled = true;
            this.contractA.Location = new System.Drawing.Point(80, 0);
            this.contractA.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.contractA.MaxDropDownItems = 32;
            this.contractA.Name = "contractA";
            this.contractA.Size = new System.Drawing.Size(90, 25);
            this.contractA.TabIndex = 1;
            this.contractA.SelectedIndexChanged += new System.EventHandler(this.contractA_SelectedIndexChanged);
            // 
            // label5
            // 
            label5.Cursor = System.Windows.Forms.Cursors.Hand;
            label5.Dock = System.Windows.Forms.DockStyle.Left;
            label5.Location = new System.Drawing.Point(0, 0);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(80, 26);
            label5.TabIndex = 2;
            label5.Text = "主动合约：";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            label5.DoubleClick += new System.EventHandler(this.OnActivePassiveExchangeClick);
            // 
            // startButton
            // 
            this.startButton.AutoSize = true;
            this.startButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.startButton.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.startButton.ForeColor = System.Drawing.Color.White;
            this.startButton.Location = new System.Drawing.Point(706, 0);
            this.startButton.Name = "startButton";
            this.startButton.Size = new System.Drawing.Size(84, 52);
            this.startButton.TabIndex = 11;
            this.startButton.Text = "启动套利";
            this.startButton.Click += new System.EventHandler(this.startButton_Click);
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Dock = System.Windows.Forms.DockStyle.Left;
            label9.Location = new System.Drawing.Point(0, 0);
            label9.Margin = new System.Windows.Forms.Padding(0);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(104, 17);
            label9.TabIndex = 0;
            label9.Text = "可用可开仓数量：";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Dock = System.Windows.Forms.DockStyle.Left;
            label11.Location = new System.Drawing.Point(134, 0);
            label11.Margin = new System.Windows.Forms.Padding(0);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(128, 17);
            label11.TabIndex = 2;
            label11.Text = "生效策略可开仓数量：";
            // 
            // strategyCanOpenBuy
            // 
            this.strategyCanOpenBuy.AutoSize = true;
            this.strategyCanOpenBuy.Dock = System.Windows.Forms.DockStyle.Left;
            this.strategyCanOpenBuy.ForeColor = System.Drawing.Color.Red;
            this.strategyCanOpenBuy.Location = new System.Drawing.Point(262, 0);
            this.strategyCanOpenBuy.Margin = new System.Windows.Forms.Padding(0);
            this.strategyCanOpenBuy.Name = "strategyCanOpenBuy";
            this.strategyCanOpenBuy.Size = new System.Drawing.Size(15, 17);
            this.strategyCanOpenBuy.TabIndex = 3;
            this.strategyCanOpenBuy.Text = "0";
            // 
            // strategyCanOpenSell
            // 
            this.strategyCanOpenSell.AutoSize = true;
            this.strategyCanOpenSell.Dock = System.Windows.Forms.DockStyle.Left;
            this.strategyCanOpenSell.ForeColor = System.Drawing.Color.Green;
            this.strategyCanOpenSell.Location = new System.Drawing.Point(277, 0);
            this.strategyCanOpenSell.Margin = new System.Windows.Forms.Padding(0);
            this.strategyCanOpenSell.Name = "strategyCanOpenSell";
            this.strategyCanOpenSell.Size = new System.Drawing.Size(15, 17);
            this.strategyCanOpenSell.TabIndex = 5;
            this.strategyCanOpenSell.Text = "0";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.closeOnly);
            this.panel1.Controls.Add(this.passvn);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.minDiffQttTextBox);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.planQtt);
            this.panel1.Controls.Add(this.isBuy);
            this.panel1.Controls.Add(this.spread);
            this.panel1.Controls.Add(this.isLarge);
            this.panel1.Controls.Add(this.addButton);
            this.panel1.Controls.Add(this.isBuySpread);
            this.panel1.Controls.Add(this.deleteButton);
            this.panel1.Controls.Add(this.modifyButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 52);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(790, 24);
            this.panel1.TabIndex = 11;
            // 
            // closeOnly
            // 
            this.closeOnly.AutoSize = true;
            this.closeOnly.Dock = System.Windows.Forms.DockStyle.Left;
            this.closeOnly.Location = new System.Drawing.Point(515, 0);
            this.closeOnly.Margin = new System.Windows.Forms.Padding(0);
            this.closeOnly.Name = "closeOnly";
            this.closeOnly.Size = new System.Drawing.Size(51, 24);
            this.closeOnly.TabIndex = 18;
            this.closeOnly.Text = "平仓";
            this.closeOnly.UseVisualStyleBackColor = true;
            // 
            // passvn
            // 
            this.passvn.Dock = System.Windows.Forms.DockStyle.Left;
            this.passvn.Location = new System.Drawing.Point(494, 0);
            this.passvn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.passvn.Name = "passvn";
            this.passvn.Size = new System.Drawing.Size(21, 23);
            this.passvn.TabIndex = 17;
            this.passvn.Text = "1";
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Left;
            this.label3.Location = new System.Drawing.Point(412, 0);
            this.label3.Margin = new System.Windows.Forms.Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 24);
            this.label3.TabIndex = 16;
            this.label3.Text = "滑点价位数：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // minDiffQttTextBox
            // 
            this.minDiffQttTextBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.minDiffQttTextBox.Location = new System.Drawing.Point(368, 0);
            this.minDiffQttTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.minDiffQttTextBox.Name = "minDiffQttTextBox";
            this.minDiffQttTextBox.Size = new System.Drawing.Size(44, 23);
            this.minDiffQttTextBox.TabIndex = 14;
            this.minDiffQttTextBox.Text = "0";
            // 
            // label16
            // 
            this.label16.Dock = System.Windows.Forms.DockStyle.Left;
            this.label16.Location = new System.Drawing.Point(298, 0);
            this.label16.Margin = new System.Windows.Forms.Padding(0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(70, 24);
            this.label16.TabIndex = 13;
            this.label16.Text = "报单量倍数";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // planQtt
            // 
            this.planQtt.Dock = System.Windows.Forms.DockStyle.Left;
            this.planQtt.Location = new System.Drawing.Point(240, 0);
            this.planQtt.Margin = new System.Windows.Forms.Padding(0);
            this.planQtt.Name = "planQtt";
            this.planQtt.Size = new System.Drawing.Size(58, 23);
            this.planQtt.TabIndex = 4;
            // 
            // isBuy
            // 
            this.isBuy.Dock = System.Windows.Forms.DockStyle.Left;
            this.isBuy.Location = new System.Drawing.Point(154, 0);
            this.isBuy.Margin = new System.Windows.Forms.Padding(0);
            this.isBuy.Name = "isBuy";
            this.isBuy.Size = new System.Drawing.Size(86, 24);
            this.isBuy.TabIndex = 15;
            this.isBuy.Text = "买入Ni18011";
            this.isBuy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // spread
            // 
            this.spread.Dock = System.Windows.Forms.DockStyle.Left;
            this.spread.Location = new System.Drawing.Point(96, 0);
            this.spread.Margin = new System.Windows.Forms.Padding(0);
            this.spread.Name = "spread";
            this.spread.Size = new System.Drawing.Size(58, 23);
            this.spread.TabIndex = 2;
            // 
            // isLarge
            // 
            this.isLarge.Dock = System.Windows.Forms.DockStyle.Left;
            this.isLarge.Location = new System.Drawing.Point(81, 0);
            this.isLarge.Margin = new System.Windows.Forms.Padding(0);
            this.isLarge.Name = "isLarge";
            this.isLarge.Size = new System.Drawing.Size(15, 24);
            this.isLarge.TabIndex = 1;
            this.isLarge.Text = ">";
            this.isLarge.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // addButton
            // 
            this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.addButton.Location = new System.Drawing.Point(584, 0);
            this.addButton.Margin = new System.Windows.Forms.Padding(0);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(70, 24);
            this.addButton.TabIndex = 8;
            this.addButton.Text = "新增";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // isBuySpread
            // 
            this.isBuySpread.Dock = System.Windows.Forms.DockStyle.Left;
            this.isBuySpread.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.isBuySpread.FormattingEnabled = true;
            this.isBuySpread.Location = new System.Drawing.Point(0, 0);
            this.isBuySpread.Margin = new System.Windows.Forms.Padding(0);
            this.isBuySpread.Name = "isBuySpread";
            this.isBuySpread.Size = new System.Drawing.Size(81, 25);
            this.isBuySpread.TabIndex = 0;
            this.isBuySpread.SelectedIndexChanged += new System.EventHandler(this.isBuySpread_SelectedIndexChanged);
            // 
            // deleteButton
            // 
            this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteButton.Location = new System.Drawing.Point(720, 0);
            this.deleteButton.Margin = new System.Windows.Forms.Padding(0);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(70, 24);
            this.deleteButton.TabIndex = 6;
            this.deleteButton.Text = "删除";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // modifyButton
            // 
            this.modifyButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.modifyButton.Location = new System.Drawing.Point(652, 0);
            this.modifyButton.Margin = new System.Windows.Forms.Padding(0);
            this.modifyButton.Name = "modifyButton";
            this.modifyButton.Size = new System.Drawing.Size(70, 24);
            this.modifyButton.TabIndex = 7;
            this.modifyButton.Text = "修改";
            this.modifyButton.UseVisualStyleBackColor = true;
            this.modifyButton.Click += new System.EventHandler(this.modifyButton_Click);
            // 
            // listView
            // 
            this.listView.CheckBoxes = true;
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader1,
            columnHeader2,
            columnHeader3,
            columnHeader18,
            this.avgSpread,
            columnHeader17,
            columnHeader4,
            this.doneCount});
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.IsAbsoluteUI = false;
            this.listView.Location = new System.Drawing.Point(0, 100);
            this.listView.Margin = new System.Windows.Forms.Padding(0);
            this.listView.Name = "listView";
            this.listView.ShowItemToolTips = true;
            this.listView.Size = new System.Drawing.Size(790, 166);
            this.listView.SortBaseColumns = null;
            this.listView.TabIndex = 12;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listView_ItemChecked);
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "生效";
            columnHeader1.Width = 36;
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "套利策略";
            columnHeader2.Width = 380;
            // 
            // columnHeader3
            // 
            columnHeader3.Text = "策略数量";
            columnHeader3.Width = 80;
            // 
            // columnHeader18
            // 
            columnHeader18.Text = "总成交量";
            // 
            // avgSpread
            // 
            this.avgSpread.Text = "平均价差";
            // 
            // columnHeader17
            // 
            columnHeader17.Text = "盈亏";
            columnHeader17.Width = 80;
            // 
            // columnHeader4
            // 
            columnHeader4.Text = "手续费";
            columnHeader4.Width = 50;
            // 
            // doneCount
            // 
            this.doneCount.Text = "次";
            this.doneCount.Width = 26;
            // 
            // _cnybalance
            // 
            this._cnybalance.AutoSize = true;
            this._cnybalance.Dock = System.Windows.Forms.DockStyle.Right;
            this._cnybalance.Location = new System.Drawing.Point(582, 0);
            this._cnybalance.Name = "_cnybalance";
            this._cnybalance.Size = new System.Drawing.Size(32, 17);
            this._cnybalance.TabIndex = 4;
            this._cnybalance.Text = "0.00";
            // 
            // _poundage
            // 
            this._poundage.AutoSize = true;
            this._poundage.Dock = System.Windows.Forms.DockStyle.Right;
            this._poundage.ForeColor = System.Drawing.Color.Green;
            this._poundage.Location = new System.Drawing.Point(670, 0);
            this._poundage.Name = "_poundage";
            this._poundage.Size = new System.Drawing.Size(32, 17);
            this._poundage.TabIndex = 2;
            this._poundage.Text = "0.00";
            // 
            // _balance
            // 
            this._balance.AutoSize = true;
            this._balance.Dock = System.Windows.Forms.DockStyle.Right;
            this._balance.Location = new System.Drawing.Point(758, 0);
            this._balance.Name = "_balance";
            this._balance.Size = new System.Drawing.Size(32, 17);
            this._balance.TabIndex = 0;
            this._balance.Text = "0.00";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(label14);
            this.panel5.Controls.Add(this.positionBuySpread);
            this.panel5.Controls.Add(this.positionSellSpread);
            this.panel5.Controls.Add(this.strategyCanOpenSell);
            this.panel5.Controls.Add(this.strategyCanOpenBuy);
            this.panel5.Controls.Add(label11);
            this.panel5.Controls.Add(this.avlbFundCanOpenSell);
            this.panel5.Controls.Add(this.avlbFundCanOpenBuy);
            this.panel5.Controls.Add(label9);
            this.panel5.Controls.Add(label7);
            this.panel5.Controls.Add(this._cnybalance);
            this.panel5.Controls.Add(label8);
            this.panel5.Controls.Add(this._poundage);
            this.panel5.Controls.Add(label4);
            this.panel5.Controls.Add(this._balance);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(0, 266);
            this.panel5.Margin = new System.Windows.Forms.Padding(0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(790, 17);
            this.panel5.TabIndex = 14;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Dock = System.Windows.Forms.DockStyle.Right;
            label14.Location = new System.Drawing.Point(382, 0);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(68, 17);
            label14.TabIndex = 8;
            label14.Text = "持仓价差：";
            // 
            // positionBuySpread
            // 
            this.positionBuySpread.AutoSize = true;
            this.positionBuySpread.Dock = System.Windows.Forms.DockStyle.Right;
            this.positionBuySpread.ForeColor = System.Drawing.Color.Red;
            this.positionBuySpread.Location = new System.Drawing.Point(450, 0);
            this.positionBuySpread.Name = "positionBuySpread";
            this.positionBuySpread.Size = new System.Drawing.Size(32, 17);
            this.positionBuySpread.TabIndex = 7;
            this.positionBuySpread.Text = "0.00";
            // 
            // positionSellSpread
            // 
            this.positionSellSpread.AutoSize = true;
            this.positionSellSpread.Dock = System.Windows.Forms.DockStyle.Right;
            this.positionSellSpread.ForeColor = System.Drawing.Color.Green;
            this.positionSellSpread.Location = new System.Drawing.Point(482, 0);
            this.positionSellSpread.Name = "positionSellSpread";
            this.positionSellSpread.Size = new System.Drawing.Size(32, 17);
            this.positionSellSpread.TabIndex = 6;
            this.positionSellSpread.Text = "0.00";
            // 
            // avlbFundCanOpenSell
            // 
            this.avlbFundCanOpenSell.AutoSize = true;
            this.avlbFundCanOpenSell.Dock = System.Windows.Forms.DockStyle.Left;
            this.avlbFundCanOpenSell.ForeColor = System.Drawing.Color.Green;
            this.avlbFundCanOpenSell.Location = new System.Drawing.Point(119, 0);
            this.avlbFundCanOpenSell.Margin = new System.Windows.Forms.Padding(0);
            this.avlbFundCanOpenSell.Name = "avlbFundCanOpenSell";
            this.avlbFundCanOpenSell.Size = new System.Drawing.Size(15, 17);
            this.avlbFundCanOpenSell.TabIndex = 4;
            this.avlbFundCanOpenSell.Text = "0";
            // 
            // avlbFundCanOpenBuy
            // 
            this.avlbFundCanOpenBuy.AutoSize = true;
            this.avlbFundCanOpenBuy.Dock = System.Windows.Forms.DockStyle.Left;
            this.avlbFundCanOpenBuy.ForeColor = System.Drawing.Color.Red;
            this.avlbFundCanOpenBuy.Location = new System.Drawing.Point(104, 0);
            this.avlbFundCanOpenBuy.Margin = new System.Windows.Forms.Padding(0);
            this.avlbFundCanOpenBuy.Name = "avlbFundCanOpenBuy";
            this.avlbFundCanOpenBuy.Size = new System.Drawing.Size(15, 17);
            this.avlbFundCanOpenBuy.TabIndex = 1;
            this.avlbFundCanOpenBuy.Text = "0";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Dock = System.Windows.Forms.DockStyle.Right;
            label7.Location = new System.Drawing.Point(514, 0);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(68, 17);
            label7.TabIndex = 5;
            label7.Text = "转让盈亏：";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Dock = System.Windows.Forms.DockStyle.Right;
            label8.Location = new System.Drawing.Point(614, 0);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(56, 17);
            label8.TabIndex = 3;
            label8.Text = "手续费：";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Dock = System.Windows.Forms.DockStyle.Right;
            label4.Location = new System.Drawing.Point(702, 0);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(56, 17);
            label4.TabIndex = 1;
            label4.Text = "净盈亏：";
            // 
            // panelRate
            // 
            this.panelRate.Controls.Add(this.minDiffQttSellTextBox);
            this.panelRate.Controls.Add(this.label10);
            this.panelRate.Controls.Add(this.planQttSell);
            this.panelRate.Controls.Add(this.isSell);
            this.panelRate.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRate.Location = new System.Drawing.Point(0, 76);
            this.panelRate.Margin = new System.Windows.Forms.Padding(0);
            this.panelRate.Name = "panelRate";
            this.panelRate.Size = new System.Drawing.Size(790, 24);
            this.panelRate.TabIndex = 16;
            // 
            // minDiffQttSellTextBox
            // 
            this.minDiffQttSellTextBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.minDiffQttSellTextBox.Location = new System.Drawing.Point(368, 0);
            this.minDiffQttSellTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.minDiffQttSellTextBox.Name = "minDiffQttSellTextBox";
            this.minDiffQttSellTextBox.Size = new System.Drawing.Size(44, 23);
            this.minDiffQttSellTextBox.TabIndex = 14;
            this.minDiffQttSellTextBox.Text = "0";
            // 
            // label10
            // 
            this.label10.Dock = System.Windows.Forms.DockStyle.Left;
            this.label10.Location = new System.Drawing.Point(298, 0);
            this.label10.Margin = new System.Windows.Forms.Padding(0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(70, 24);
            this.label10.TabIndex = 13;
            this.label10.Text = "报单量倍数";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // planQttSell
            // 
            this.planQttSell.Dock = System.Windows.Forms.DockStyle.Left;
            this.planQttSell.Location = new System.Drawing.Point(240, 0);
            this.planQttSell.Margin = new System.Windows.Forms.Padding(0);
            this.planQttSell.Name = "planQttSell";
            this.planQttSell.Size = new System.Drawing.Size(58, 23);
            this.planQttSell.TabIndex = 4;
            // 
            // isSell
            // 
            this.isSell.Dock = System.Windows.Forms.DockStyle.Left;
            this.isSell.Location = new System.Drawing.Point(0, 0);
            this.isSell.Margin = new System.Windows.Forms.Padding(0);
            this.isSell.Name = "isSell";
            this.isSell.Size = new System.Drawing.Size(240, 24);
            this.isSell.TabIndex = 15;
            this.isSell.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // StrategyControlRate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.listView);
            this.Controls.Add(this.panelRate);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel1);
            this.Controls.Add(panel4);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "StrategyControlRate";
            this.Size = new System.Drawing.Size(790, 283);
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panelRate.ResumeLayout(false);
            this.panelRate.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label sellQtt;
        private System.Windows.Forms.Label sellPrice;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox contractB;
        private System.Windows.Forms.Label buyqtt;
        private System.Windows.Forms.Label buyprice;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox contractA;
        private System.Windows.Forms.ComboBox isBuySpread;
        private System.Windows.Forms.Label isLarge;
        private System.Windows.Forms.TextBox spread;
        private System.Windows.Forms.Label isBuy;
        private System.Windows.Forms.TextBox planQtt;
        private System.Windows.Forms.Button deleteButton;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button modifyButton;
        private JALRITIA.DORVITEC.Controls.DoubleBufferedListView listView;
        private System.Windows.Forms.Button loadStrategyButton;
        private System.Windows.Forms.Button saveStrategyButton;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label _poundage;
        private System.Windows.Forms.Label _balance;
        private System.Windows.Forms.Label _cnybalance;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label avlbFundCanOpenBuy;
        private System.Windows.Forms.Label avlbFundCanOpenSell;
        private System.Windows.Forms.Label strategyCanOpenBuy;
        private System.Windows.Forms.Label strategyCanOpenSell;
        private System.Windows.Forms.ColumnHeader doneCount;
        private System.Windows.Forms.ColumnHeader avgSpread;
        private System.Windows.Forms.Label passiveBuyPosition;
        private System.Windows.Forms.Label activeBuyPosition;
        private System.Windows.Forms.Label activeSellPosition;
        private System.Windows.Forms.Label passiveSellPosition;
        private System.Windows.Forms.Label positionBuySpread;
        private System.Windows.Forms.Label positionSellSpread;
        private System.Windows.Forms.TextBox minDiffQttTextBox;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button startButton;
        private System.Windows.Forms.Panel panelRate;
        private System.Windows.Forms.TextBox minDiffQttSellTextBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox planQttSell;
        private System.Windows.Forms.Label isSell;
        private System.Windows.Forms.CheckBox closeOnly;
        private System.Windows.Forms.TextBox passvn;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox qttB;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox qttA;
    }
}
