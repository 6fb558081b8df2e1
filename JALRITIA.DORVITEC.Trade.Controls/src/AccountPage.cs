/*
 * Shows account fund figures as read-only flashing text boxes beside right-aligned labels, in a
 * grid of four columns with fixed-width label columns. Assigning AccountInfo stores the value and
 * queues SetAccountInfo on the control's UI thread, which formats each figure with
 * StringUtils.AsMoney. FlashingTime sets one flash duration on every box at once.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;


namespace JALRITIA.DORVITEC.Trade.Controls
{
	class AccountPage : TableLayoutPanel
	{
		#region Controls
		FlashingTextBox
			adjusted,						//调整资金
			finance, 						//融资资金
			frzDelivery,					//货款冻结
			frzRisk, 						//风控冻结
			poundage, 						//当日手续费
			totalFundStatic, 				//静态权益
			totalFundDynamic, 				//动态权益
			cnyBalance, 					//当日平仓盈亏
			fundIn, 						//当日入金
			fundOut, 						//当日出金
			acctBalance, 					//账面价差
			frzOrder, 						//报单冻结
			depositOccp,					//占用资金
			avlbFund,						//可用资金
			fundOnWay;						//待出资金
		Label
			labelAvlbFund,
			labelDepositOccp,
			labelFrzOrder,
			labelAcctBalance,
			labelFundIn,
			labelFundOut,
			labelCnyBalance,
			labelTotalFundStatic,
			labelTotalFundDynamic,
			labelPoundage,
			labelFrzRisk,
			labelFrzDelivery,
			labelFinance,
			labelAdjusted,
			labelfundOnWay;

		#endregion
		public AccountPage()
		{
			InitializeComponent();
			// Runs after InitializeComponent because the boxes exist only from there on; it
			// replaces the 500 ms each box was given with 200.
			FlashingTime = 200;
		}
		void InitializeComponent()
		{
			labelAvlbFund = new Label();
			labelDepositOccp = new Label();
			labelFrzOrder = new Label();
			labelAcctBalance = new Label();
			labelFundIn = new Label();
			labelFundOut = new Label();
			labelCnyBalance = new Label();
			labelTotalFundStatic = new Label();
			labelTotalFundDynamic = new Label();
			labelPoundage = new Label();
			labelFrzRisk = new Label();
			labelFrzDelivery = new Label();
			labelFinance = new Label();
			labelAdjusted = new Label();
			avlbFund = new FlashingTextBox();
			depositOccp = new FlashingTextBox();
			frzOrder = new FlashingTextBox();
			acctBalance = new FlashingTextBox();
			fundIn = new FlashingTextBox();
			fundOut = new FlashingTextBox();
			cnyBalance = new FlashingTextBox();
			totalFundStatic = new FlashingTextBox();
			totalFundDynamic = new FlashingTextBox();
			poundage = new FlashingTextBox();
			frzRisk = new FlashingTextBox();
			frzDelivery = new FlashingTextBox();
			finance = new FlashingTextBox();
			adjusted = new FlashingTextBox();
			fundOnWay = new FlashingTextBox();
			labelfundOnWay = new Label();
			this.SuspendLayout();
			// 
			// labelAvlbFund
			// 
			this.labelAvlbFund.Dock = DockStyle.Fill;
			this.labelAvlbFund.Location = new Point(0, 0);
			this.labelAvlbFund.Margin = new Padding(0);
			this.labelAvlbFund.Name = "labelAvlbFund";
			this.labelAvlbFund.Size = new Size(100, 23);
			this.labelAvlbFund.TabIndex = 0;
			this.labelAvlbFund.Text = "可用资金";
			this.labelAvlbFund.TextAlign = ContentAlignment.MiddleRight;
			// 
			// labelDepositOccp
			// 
			this.labelDepositOccp.Dock = DockStyle.Fill;
			this.labelDepositOccp.Location = new Point(250, 0);
			this.labelDepositOccp.Margin = new Padding(0);
			this.labelDepositOccp.Name = "labelDepositOccp";
			this.labelDepositOccp.Size = new Size(100, 23);
			this.labelDepositOccp.TabIndex = 2;
			this.labelDepositOccp.Text = "占用资金";
			this.labelDepositOccp.TextAlign = ContentAlignment.MiddleRight;
			// 
			// labelFrzOrder
			// 
			this.labelFrzOrder.Dock = DockStyle.Fill;
			this.labelFrzOrder.Location = new Point(0, 23);
			this.labelFrzOrder.Margin = new Padding(0);
			this.labelFrzOrder.Name = "labelFrzOrder";
			this.labelFrzOrder.Size = new Size(100, 23);
			this.labelFrzOrder.TabIndex = 4;
			this.labelFrzOrder.Text = "报单冻结";
			this.labelFrzOrder.TextAlign = ContentAlignment.MiddleRight;
			// 
			// labelAcctBalance
			// 
			this.labelAcctBalance.Dock = DockStyle.Fill;
			this.labelAcctBalance.Location = new Point(0, 46);
			this.labelAcctBalance.Margin = new Padding(0);
			this.labelAcctBalance.Name = "labelAcctBalance";
			this.labelAcctBalance.Size = new Size(100, 23);
			this.labelAcctBalance.TabIndex = 6;
			this.labelAcctBalance.Text = "账面价差";
			this.labelAcctBalance.TextAlign = ContentAlignment.MiddleRight;
			// 
			// labelFundIn
			// 
			this.labelFundIn.Dock = DockStyle.Fill;
			this.labelFundIn.Location = new Point(0, 115);
			this.labelFundIn.Margin = new Padding(0);
			this.labelFundIn.Name = "labelFundIn";
			this.labelFundIn.Size = new Size(100, 23);
			this.labelFundIn.TabIndex = 8;
			this.labelFundIn.Text = "当日入金";
			this.labelFundIn.TextAlign = ContentAlignment.MiddleRight;
			// 
			// labelFundOut
			// 
			this.labelFundOut.Dock = DockStyle.Fill;
			this.labelFundOut.Location = new Point(250, 115);
			this.labelFundOut.Margin = new Padding(0);
			this.labelFundOut.Name = "labelFundOut";
			this.labelFundOut.Size = new Size(100, 23);
			this.labelFundOut.TabIndex = 8;
			this.labelFundOut.Text = "当日出金";
			this.labelFundOut.TextAlign = ContentAlignment.MiddleRight;
			this.labelCnyBalance.Dock = DockStyle.Fill;
			this.labelCnyBalance.Location = new Point(250, 46);
			this.labelCnyBalance.Margin = new Padding(0);
			this.labelCnyBalance.Name = "labelCnyBalance";
			this.labelCnyBalance.Size = new Size(100, 23);
			this.labelCnyBalance.TabIndex = 10;
			this.labelCnyBalance.Text = "当日平仓盈亏";
			this.labelCnyBalance.TextAlign = ContentAlignment.MiddleRight;
			// 
			// labelTotalFundStatic
			// 
			this.labelTotalFundStatic.Dock = DockStyle.Fill;
			this.labelTotalFundStatic.Location = new Point(0, 138);
			this.labelTotalFundStatic.Margin = new Padding(0);
			this.labelTotalFundStatic.Name = "labelTotalFundStatic";
			this.labelTotalFundStatic.Size = new Size(100, 23);
			this.labelTotalFundStatic.TabIndex = 12;
			this.labelTotalFundStatic.Text = "静态权益";
			this.labelTotalFundStatic.TextAlign = ContentAlignment.MiddleRight;
			// 
			// labelTotalFundDynamic
			// 
			this.labelTotalFundDynamic.Dock = DockStyle.Fill;
			this.labelTotalFundDynamic.Location = new Point(250, 138);
			this.labelTotalFundDynamic.Margin = new Padding(0);
			this.labelTotalFundDynamic.Name = "labelTotalFundDynamic";
			this.labelTotalFundDynamic.Size = new Size(100, 23);
			this.labelTotalFundDynamic.TabIndex = 12;
			this.labelTotalFundDynamic.Text = "动态权益";
			this.labelTotalFundDynamic.TextAlign = ContentAlignment.MiddleRight;
			// 
			// labelPoundage
			// 
			this.labelPoundage.Dock = DockStyle.Fill;
			this.labelPoundage.Location = new Point(250, 23);
			this.labelPoundage.Margin = new Padding(0);
			this.labelPoundage.Name = "labelPoundage";
			this.labelPoundage.Size = new Size(100, 23);
			this.labelPoundage.TabIndex = 14;
			this.labelPoundage.Text = "当日手续费";
			this.labelPoundage.TextAlign = ContentAlignment.MiddleRight;
			// 
			// labelFrzRisk
			// 
			this.labelFrzRisk.Dock = DockStyle.Fill;
			this.labelFrzRisk.Location = new Point(0, 92);
			this.labelFrzRisk.Margin = new Padding(0);
			this.labelFrzRisk.Name = "labelFrzRisk";
			this.labelFrzRisk.Size = new Size(100, 23);
			this.labelFrzRisk.TabIndex = 16;
			this.labelFrzRisk.Text = "风控冻结";
			this.labelFrzRisk.TextAlign = ContentAlignment.MiddleRight;
			// 
			// labelFrzDelivery
			// 
			this.labelFrzDelivery.Dock = DockStyle.Fill;
			this.labelFrzDelivery.Location = new Point(250, 92);
			this.labelFrzDelivery.Margin = new Padding(0);
			this.labelFrzDelivery.Name = "labelFrzDelivery";
			this.labelFrzDelivery.Size = new Size(100, 23);
			this.labelFrzDelivery.TabIndex = 18;
			this.labelFrzDelivery.Text = "货款冻结";
			this.labelFrzDelivery.TextAlign = ContentAlignment.MiddleRight;
			// 
			// labelFinance
			// 
			this.labelFinance.Dock = DockStyle.Fill;
			this.labelFinance.Location = new Point(0, 69);
			this.labelFinance.Margin = new Padding(0);
			this.labelFinance.Name = "labelFinance";
			this.labelFinance.Size = new Size(100, 23);
			this.labelFinance.TabIndex = 20;
			this.labelFinance.Text = "融资资金";
			this.labelFinance.TextAlign = ContentAlignment.MiddleRight;
			// 
			// labelAdjusted
			// 
			this.labelAdjusted.Dock = DockStyle.Fill;
			this.labelAdjusted.Location = new Point(250, 69);
			this.labelAdjusted.Margin = new Padding(0);
			this.labelAdjusted.Name = "labelAdjusted";
			this.labelAdjusted.Size = new Size(100, 23);
			this.labelAdjusted.TabIndex = 22;
			this.labelAdjusted.Text = "调整资金";
			this.labelAdjusted.TextAlign = ContentAlignment.MiddleRight;
			// 
			// avlbFund
			// 
			this.avlbFund.BackColor = SystemColors.Control;
			this.avlbFund.Dock = DockStyle.Fill;
			this.avlbFund.FlashingTime = 500D;
			this.avlbFund.Location = new Point(100, 0);
			this.avlbFund.Margin = new Padding(0);
			this.avlbFund.Name = "avlbFund";
			this.avlbFund.ReadOnly = true;
			this.avlbFund.Size = new Size(150, 23);
			this.avlbFund.TabIndex = 1;
			this.avlbFund.TabStop = false;
			// 
			// depositOccp
			// 
			this.depositOccp.BackColor = SystemColors.Control;
			this.depositOccp.Dock = DockStyle.Fill;
			this.depositOccp.FlashingTime = 500D;
			this.depositOccp.Location = new Point(350, 0);
			this.depositOccp.Margin = new Padding(0);
			this.depositOccp.Name = "depositOccp";
			this.depositOccp.ReadOnly = true;
			this.depositOccp.Size = new Size(150, 23);
			this.depositOccp.TabIndex = 3;
			this.depositOccp.TabStop = false;
			// 
			// frzOrder
			// 
			this.frzOrder.BackColor = SystemColors.Control;
			this.frzOrder.Dock = DockStyle.Fill;
			this.frzOrder.FlashingTime = 500D;
			this.frzOrder.Location = new Point(100, 23);
			this.frzOrder.Margin = new Padding(0);
			this.frzOrder.Name = "frzOrder";
			this.frzOrder.ReadOnly = true;
			this.frzOrder.Size = new Size(150, 23);
			this.frzOrder.TabIndex = 5;
			this.frzOrder.TabStop = false;
			// 
			// acctBalance
			// 
			this.acctBalance.BackColor = SystemColors.Control;
			this.acctBalance.Dock = DockStyle.Fill;
			this.acctBalance.FlashingTime = 500D;
			this.acctBalance.Location = new Point(100, 46);
			this.acctBalance.Margin = new Padding(0);
			this.acctBalance.Name = "acctBalance";
			this.acctBalance.ReadOnly = true;
			this.acctBalance.Size = new Size(150, 23);
			this.acctBalance.TabIndex = 7;
			this.acctBalance.TabStop = false;
			// 
			// fundIn
			// 
			this.fundIn.BackColor = SystemColors.Control;
			this.fundIn.Dock = DockStyle.Fill;
			this.fundIn.FlashingTime = 500D;
			this.fundIn.Location = new Point(100, 115);
			this.fundIn.Margin = new Padding(0);
			this.fundIn.Name = "fundIn";
			this.fundIn.ReadOnly = true;
			this.fundIn.Size = new Size(150, 23);
			this.fundIn.TabIndex = 9;
			this.fundIn.TabStop = false;
			// 
			// fundOut
			// 
			this.fundOut.BackColor = SystemColors.Control;
			this.fundOut.Dock = DockStyle.Fill;
			this.fundOut.FlashingTime = 500D;
			this.fundOut.Location = new Point(350, 115);
			this.fundOut.Margin = new Padding(0);
			this.fundOut.Name = "fundOut";
			this.fundOut.ReadOnly = true;
			this.fundOut.Size = new Size(150, 23);
			this.fundOut.TabIndex = 9;
			this.fundOut.TabStop = false;
			// 
			// cnyBalance
			// 
			this.cnyBalance.BackColor = SystemColors.Control;
			this.cnyBalance.Dock = DockStyle.Fill;
			this.cnyBalance.FlashingTime = 500D;
			this.cnyBalance.Location = new Point(350, 46);
			this.cnyBalance.Margin = new Padding(0);
			this.cnyBalance.Name = "cnyBalance";
			this.cnyBalance.ReadOnly = true;
			this.cnyBalance.Size = new Size(150, 23);
			this.cnyBalance.TabIndex = 11;
			this.cnyBalance.TabStop = false;
			// 
			// totalFundStatic
			// 
			this.totalFundStatic.BackColor = SystemColors.Control;
			this.totalFundStatic.Dock = DockStyle.Fill;
			this.totalFundStatic.FlashingTime = 500D;
			this.totalFundStatic.Location = new Point(100, 138);
			this.totalFundStatic.Margin = new Padding(0);
			this.totalFundStatic.Name = "totalFundStatic";
			this.totalFundStatic.ReadOnly = true;
			this.totalFundStatic.Size = new Size(150, 23);
			this.totalFundStatic.TabIndex = 13;
			this.totalFundStatic.TabStop = false;
			// 
			// totalFundDynamic
			// 
			this.totalFundDynamic.BackColor = SystemColors.Control;
			this.totalFundDynamic.Dock = DockStyle.Fill;
			this.totalFundDynamic.FlashingTime = 500D;
			this.totalFundDynamic.Location = new Point(350, 138);
			this.totalFundDynamic.Margin = new Padding(0);
			this.totalFundDynamic.Name = "totalFundDynamic";
			this.totalFundDynamic.ReadOnly = true;
			this.totalFundDynamic.Size = new Size(150, 23);
			this.totalFundDynamic.TabIndex = 13;
			this.totalFundDynamic.TabStop = false;
			// 
			// poundage
			// 
			this.poundage.BackColor = SystemColors.Control;
			this.poundage.Dock = DockStyle.Fill;
			this.poundage.FlashingTime = 500D;
			this.poundage.Location = new Point(350, 23);
			this.poundage.Margin = new Padding(0);
			this.poundage.Name = "poundage";
			this.poundage.ReadOnly = true;
			this.poundage.Size = new Size(150, 23);
			this.poundage.TabIndex = 15;
			this.poundage.TabStop = false;
			// 
			// frzRisk
			// 
			this.frzRisk.BackColor = SystemColors.Control;
			this.frzRisk.Dock = DockStyle.Fill;
			this.frzRisk.FlashingTime = 500D;
			this.frzRisk.Location = new Point(100, 92);
			this.frzRisk.Margin = new Padding(0);
			this.frzRisk.Name = "frzRisk";
			this.frzRisk.ReadOnly = true;
			this.frzRisk.Size = new Size(150, 23);
			this.frzRisk.TabIndex = 17;
			this.frzRisk.TabStop = false;
			// 
			// frzDelivery
			// 
			this.frzDelivery.BackColor = SystemColors.Control;
			this.frzDelivery.Dock = DockStyle.Fill;
			this.frzDelivery.FlashingTime = 500D;
			this.frzDelivery.Location = new Point(350, 92);
			this.frzDelivery.Margin = new Padding(0);
			this.frzDelivery.Name = "frzDelivery";
			this.frzDelivery.ReadOnly = true;
			this.frzDelivery.Size = new Size(150, 23);
			this.frzDelivery.TabIndex = 19;
			this.frzDelivery.TabStop = false;
			// 
			// finance
			// 
			this.finance.BackColor = SystemColors.Control;
			this.finance.Dock = DockStyle.Fill;
			this.finance.FlashingTime = 500D;
			this.finance.Location = new Point(100, 69);
			this.finance.Margin = new Padding(0);
			this.finance.Name = "finance";
			this.finance.ReadOnly = true;
			this.finance.Size = new Size(150, 23);
			this.finance.TabIndex = 21;
			this.finance.TabStop = false;
			// 
			// adjusted
			// 
			this.adjusted.BackColor = SystemColors.Control;
			this.adjusted.Dock = DockStyle.Fill;
			this.adjusted.FlashingTime = 500D;
			this.adjusted.Location = new Point(350, 69);
			this.adjusted.Margin = new Padding(0);
			this.adjusted.Name = "adjusted";
			this.adjusted.ReadOnly = true;
			this.adjusted.Size = new Size(150, 23);
			this.adjusted.TabIndex = 23;
			this.adjusted.TabStop = false;
			// 
			// fundOnWay
			// 
			this.fundOnWay.BackColor = SystemColors.Control;
			this.fundOnWay.Dock = DockStyle.Fill;
			this.fundOnWay.FlashingTime = 500D;
			this.fundOnWay.Location = new Point(350, 69);
			this.fundOnWay.Margin = new Padding(0);
			this.fundOnWay.Name = "fundOnWay";
			this.fundOnWay.ReadOnly = true;
			this.fundOnWay.Size = new Size(150, 21);
			this.fundOnWay.TabIndex = 23;
			this.fundOnWay.TabStop = false;
			// 
			// labelfundOnWay
			// 
			this.labelfundOnWay.Dock = DockStyle.Fill;
			this.labelfundOnWay.Location = new Point(250, 46);
			this.labelfundOnWay.Margin = new Padding(0);
			this.labelfundOnWay.Name = "labelfundOnWay";
			this.labelfundOnWay.Size = new Size(100, 23);
			this.labelfundOnWay.TabIndex = 10;
			this.labelfundOnWay.Text = "待出资金";
			this.labelfundOnWay.TextAlign = ContentAlignment.MiddleRight;
			this.ColumnCount = 4;
			this.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100));
			this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
			this.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100));
			this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
			this.Controls.Add(this.fundOnWay, 1, 7);
			this.Controls.Add(this.labelfundOnWay, 0, 7);
			this.Controls.Add(this.totalFundDynamic, 3, 6);
			this.Controls.Add(this.labelTotalFundDynamic, 2, 6);
			this.Controls.Add(this.totalFundStatic, 1, 6);
			this.Controls.Add(this.labelTotalFundStatic, 0, 6);
			this.Controls.Add(this.fundOut, 3, 5);
			this.Controls.Add(this.labelFundOut, 2, 5);
			this.Controls.Add(this.fundIn, 1, 5);
			this.Controls.Add(this.labelFundIn, 0, 5);
			this.Controls.Add(this.frzDelivery, 3, 4);
			this.Controls.Add(this.labelFrzDelivery, 2, 4);
			this.Controls.Add(this.frzRisk, 1, 4);
			this.Controls.Add(this.labelFrzRisk, 0, 4);
			this.Controls.Add(this.adjusted, 3, 3);
			this.Controls.Add(this.labelAdjusted, 2, 3);
			this.Controls.Add(this.finance, 1, 3);
			this.Controls.Add(this.labelFinance, 0, 3);
			this.Controls.Add(this.cnyBalance, 3, 2);
			this.Controls.Add(this.labelCnyBalance, 2, 2);
			this.Controls.Add(this.acctBalance, 1, 2);
			this.Controls.Add(this.labelAcctBalance, 0, 2);
			this.Controls.Add(this.poundage, 3, 1);
			this.Controls.Add(this.labelPoundage, 2, 1);
			this.Controls.Add(this.frzOrder, 1, 1);
			this.Controls.Add(this.labelFrzOrder, 0, 1);
			this.Controls.Add(this.depositOccp, 3, 0);
			this.Controls.Add(this.labelDepositOccp, 2, 0);
			this.Controls.Add(this.avlbFund, 1, 0);
			this.Controls.Add(this.labelAvlbFund, 0, 0);
			this.Font = new Font("微软雅黑", 9f);
			this.Margin = new Padding(0);
			this.RowCount = 9;
			this.RowStyles.Add(new RowStyle(SizeType.Absolute, 23));
			this.RowStyles.Add(new RowStyle(SizeType.Absolute, 23));
			this.RowStyles.Add(new RowStyle(SizeType.Absolute, 23));
			this.RowStyles.Add(new RowStyle(SizeType.Absolute, 23));
			this.RowStyles.Add(new RowStyle(SizeType.Absolute, 23));
			this.RowStyles.Add(new RowStyle(SizeType.Absolute, 23));
			this.RowStyles.Add(new RowStyle(SizeType.Absolute, 23));
			this.RowStyles.Add(new RowStyle(SizeType.Absolute, 23));
			this.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
			this.Size = new Size(500, 184);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		/// <summary>
		/// 显示收到推送时的闪烁持续时间，以毫秒为单位
		/// </summary>
		[Description("Unit is Millisecond")]
		[DefaultValue(200)]
		public double FlashingTime
		{
			get
			{
				// Reads only avlbFund, relying on the setter having given every box the same
				// value.
				return avlbFund.FlashingTime;
			}
			set
			{
				avlbFund.FlashingTime = value;
				depositOccp.FlashingTime = value;
				frzOrder.FlashingTime = value;
				acctBalance.FlashingTime = value;
				fundIn.FlashingTime = value;
				fundOut.FlashingTime = value;
				cnyBalance.FlashingTime = value;
				totalFundStatic.FlashingTime = value;
				totalFundDynamic.FlashingTime = value;
				poundage.FlashingTime = value;
				frzRisk.FlashingTime = value;
				frzDelivery.FlashingTime = value;
				finance.FlashingTime = value;
				adjusted.FlashingTime = value;
				fundOnWay.FlashingTime = value;
			}
		}
		AccountInfo accountInfo;

		[DefaultValue(null)]
		public AccountInfo AccountInfo
		{
			get { return accountInfo; }
			set
			{
				// BeginInvoke needs the control's window handle to exist, so assigning before the
				// handle is created throws. The field updates at once, while the text boxes update
				// later on the UI thread.
				BeginInvoke(new System.Action<AccountInfo>(SetAccountInfo), accountInfo = value);
			}
		}

		void SetAccountInfo(AccountInfo info)
		{
			avlbFund.Text = StringUtils.AsMoney(info.AvlbFund);	//可用资金
			depositOccp.Text = StringUtils.AsMoney(info.PositionOccp);			//保证金占用
			frzOrder.Text = StringUtils.AsMoney(info.FrzOrder);				//挂单冻结
			acctBalance.Text = StringUtils.AsMoney(info.RealtimeBalance);	//账面价差
			fundIn.Text = StringUtils.AsMoney(info.Ins);						//当日入金
			fundOut.Text = StringUtils.AsMoney(info.Outs);					//当日出金
			acctBalance.Text = StringUtils.AsMoney(info.AbsoluteBalance);		//账面价差
			cnyBalance.Text = StringUtils.AsMoney(info.CnyBalance);			//当日平仓盈亏
			totalFundStatic.Text = StringUtils.AsMoney(info.TotalFundStatic);	//静态权益
			totalFundDynamic.Text = StringUtils.AsMoney(info.TotalFundDynamic);//动态权益
			poundage.Text = StringUtils.AsMoney(info.TradePoundage);			//当日手续费
			frzRisk.Text = StringUtils.AsMoney(info.FrzRisk);				//风控冻结
			// Shows a difference rather than a stored field, for example GotPaymentLeft 1000 minus
			// PaidPaymentLeft 300 displays 700.
			frzDelivery.Text = StringUtils.AsMoney(info.GotPaymentLeft - info.PaidPaymentLeft);//货款冻结
			finance.Text = StringUtils.AsMoney(info.FinancingFund);			    //融资资金
			adjusted.Text = StringUtils.AsMoney(info.AdjustFund);			    //调整资金
			fundOnWay.Text = StringUtils.AsMoney(info.FundOnWay);
		}
	}
}
