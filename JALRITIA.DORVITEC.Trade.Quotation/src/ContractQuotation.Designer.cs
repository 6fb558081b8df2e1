using JALRITIA.DORVITEC.Controls;
namespace JALRITIA.DORVITEC.Trade.Quotation
{
	partial class ContractQuotation
	{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region 组件设计器生成的代码

		/// <summary> 
		/// 设计器支持所需的方法 - 不要修改
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.positionQtt = new JALRITIA.DORVITEC.Trade.Quotation.DrawingLabel();
			this.dealQtt = new JALRITIA.DORVITEC.Trade.Quotation.DrawingLabel();
			this.changePersent = new JALRITIA.DORVITEC.Trade.Quotation.DrawingLabel();
			this.averagePrice = new JALRITIA.DORVITEC.Trade.Quotation.DrawingLabel();
			this.lowLimitPrice = new JALRITIA.DORVITEC.Trade.Quotation.DrawingLabel();
			this.lowPrice = new JALRITIA.DORVITEC.Trade.Quotation.DrawingLabel();
			this.highLimitPrice = new JALRITIA.DORVITEC.Trade.Quotation.DrawingLabel();
			this.highPrice = new JALRITIA.DORVITEC.Trade.Quotation.DrawingLabel();
			this.contractName = new JALRITIA.DORVITEC.Trade.Quotation.DrawingLabel();
			JALRITIA.DORVITEC.Trade.Quotation.DrawingLabel label18 = new JALRITIA.DORVITEC.Trade.Quotation.DrawingLabel();
			JALRITIA.DORVITEC.Trade.Quotation.DrawingLabel label17 = new JALRITIA.DORVITEC.Trade.Quotation.DrawingLabel();
			JALRITIA.DORVITEC.Trade.Quotation.DrawingLabel label16 = new JALRITIA.DORVITEC.Trade.Quotation.DrawingLabel();
			JALRITIA.DORVITEC.Trade.Quotation.DrawingLabel label15 = new JALRITIA.DORVITEC.Trade.Quotation.DrawingLabel();
			JALRITIA.DORVITEC.Trade.Quotation.DrawingLabel label14 = new JALRITIA.DORVITEC.Trade.Quotation.DrawingLabel();
			JALRITIA.DORVITEC.Trade.Quotation.DrawingLabel label13 = new JALRITIA.DORVITEC.Trade.Quotation.DrawingLabel();
			JALRITIA.DORVITEC.Trade.Quotation.DrawingLabel label11 = new JALRITIA.DORVITEC.Trade.Quotation.DrawingLabel();
			JALRITIA.DORVITEC.Trade.Quotation.DrawingLabel label12 = new JALRITIA.DORVITEC.Trade.Quotation.DrawingLabel();
			System.Windows.Forms.TableLayoutPanel tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// label14
			// 
			label14.Dock = System.Windows.Forms.DockStyle.Fill;
			label14.ForeColor = System.Drawing.Color.White;
			label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label14.Location = new System.Drawing.Point(130, 15);
			label14.Margin = new System.Windows.Forms.Padding(0);
			label14.Name = "label14";
			label14.Size = new System.Drawing.Size(41, 15);
			label14.TabIndex = 6;
			label14.Text = "跌停";
			label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label13
			// 
			label13.Dock = System.Windows.Forms.DockStyle.Fill;
			label13.ForeColor = System.Drawing.Color.White;
			label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label13.Location = new System.Drawing.Point(130, 0);
			label13.Margin = new System.Windows.Forms.Padding(0);
			label13.Name = "label13";
			label13.Size = new System.Drawing.Size(41, 15);
			label13.TabIndex = 6;
			label13.Text = "涨停";
			label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label11
			// 
			label11.Dock = System.Windows.Forms.DockStyle.Fill;
			label11.ForeColor = System.Drawing.Color.White;
			label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label11.Location = new System.Drawing.Point(0, 0);
			label11.Margin = new System.Windows.Forms.Padding(0);
			label11.Name = "label11";
			label11.Size = new System.Drawing.Size(41, 15);
			label11.TabIndex = 6;
			label11.Text = "最高";
			label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label12
			// 
			label12.Dock = System.Windows.Forms.DockStyle.Fill;
			label12.ForeColor = System.Drawing.Color.White;
			label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label12.Location = new System.Drawing.Point(0, 15);
			label12.Margin = new System.Windows.Forms.Padding(0);
			label12.Name = "label12";
			label12.Size = new System.Drawing.Size(41, 15);
			label12.TabIndex = 6;
			label12.Text = "最低";
			label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label15
			// 
			label15.Dock = System.Windows.Forms.DockStyle.Fill;
			label15.ForeColor = System.Drawing.Color.White;
			label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label15.Location = new System.Drawing.Point(0, 0);
			label15.Margin = new System.Windows.Forms.Padding(0);
			label15.Name = "label15";
			label15.Size = new System.Drawing.Size(41, 15);
			label15.TabIndex = 6;
			label15.Text = "均价";
			label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label16
			// 
			label16.Dock = System.Windows.Forms.DockStyle.Fill;
			label16.ForeColor = System.Drawing.Color.White;
			label16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label16.Location = new System.Drawing.Point(0, 15);
			label16.Margin = new System.Windows.Forms.Padding(0);
			label16.Name = "label16";
			label16.Size = new System.Drawing.Size(41, 15);
			label16.TabIndex = 6;
			label16.Text = "幅度";
			label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label17
			// 
			label17.Dock = System.Windows.Forms.DockStyle.Fill;
			label17.ForeColor = System.Drawing.Color.White;
			label17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label17.Location = new System.Drawing.Point(0, 0);
			label17.Margin = new System.Windows.Forms.Padding(0);
			label17.Name = "label17";
			label17.Size = new System.Drawing.Size(41, 15);
			label17.TabIndex = 6;
			label17.Text = "成交";
			label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label18
			// 
			label18.Dock = System.Windows.Forms.DockStyle.Fill;
			label18.ForeColor = System.Drawing.Color.White;
			label18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label18.Location = new System.Drawing.Point(0, 0);
			label18.Margin = new System.Windows.Forms.Padding(0);
			label18.Name = "label18";
			label18.Size = new System.Drawing.Size(41, 15);
			label18.TabIndex = 6;
			label18.Text = "持仓";
			label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tableLayoutPanel2
			// 
			tableLayoutPanel2.ColumnCount = 4;
			tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
			tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
			tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			tableLayoutPanel2.Controls.Add(this.positionQtt, 1, 4);
			tableLayoutPanel2.SetColumnSpan(this.positionQtt, 3);
			tableLayoutPanel2.Controls.Add(label18, 0, 4);
			tableLayoutPanel2.Controls.Add(this.dealQtt, 1, 3);
			tableLayoutPanel2.SetColumnSpan(this.dealQtt, 3);
			tableLayoutPanel2.Controls.Add(label17, 0, 3);
			tableLayoutPanel2.Controls.Add(this.changePersent, 3, 2);
			tableLayoutPanel2.Controls.Add(label16, 2, 2);
			tableLayoutPanel2.Controls.Add(this.averagePrice, 1, 2);
			tableLayoutPanel2.Controls.Add(label15, 0, 2);
			tableLayoutPanel2.Controls.Add(this.lowLimitPrice, 3, 1);
			tableLayoutPanel2.Controls.Add(this.lowPrice, 1, 1);
			tableLayoutPanel2.Controls.Add(label11, 0, 0);
			tableLayoutPanel2.Controls.Add(this.highLimitPrice, 3, 0);
			tableLayoutPanel2.Controls.Add(label14, 2, 1);
			tableLayoutPanel2.Controls.Add(label13, 2, 0);
			tableLayoutPanel2.Controls.Add(this.highPrice, 1, 0);
			tableLayoutPanel2.Controls.Add(label12, 0, 1);
			tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			tableLayoutPanel2.Location = new System.Drawing.Point(0, 230);
			tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
			tableLayoutPanel2.Name = "tableLayoutPanel2";
			tableLayoutPanel2.RowCount = 5;
			tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
			tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
			tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
			tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
			tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
			tableLayoutPanel2.Size = new System.Drawing.Size(260, 80);
			tableLayoutPanel2.TabIndex = 7;
			// 
			// lowLimitPrice
			// 
			this.lowLimitPrice.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lowLimitPrice.ForeColor = System.Drawing.Color.Green;
			this.lowLimitPrice.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lowLimitPrice.Location = new System.Drawing.Point(171, 15);
			this.lowLimitPrice.Margin = new System.Windows.Forms.Padding(0);
			this.lowLimitPrice.Name = "lowLimitPrice";
			this.lowLimitPrice.Size = new System.Drawing.Size(89, 15);
			this.lowLimitPrice.TabIndex = 7;
			this.lowLimitPrice.Text = "-";
			this.lowLimitPrice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lowPrice
			// 
			this.lowPrice.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lowPrice.ForeColor = System.Drawing.Color.White;
			this.lowPrice.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lowPrice.Location = new System.Drawing.Point(41, 15);
			this.lowPrice.Margin = new System.Windows.Forms.Padding(0);
			this.lowPrice.Name = "lowPrice";
			this.lowPrice.Size = new System.Drawing.Size(89, 15);
			this.lowPrice.TabIndex = 7;
			this.lowPrice.Text = "-";
			this.lowPrice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// highLimitPrice
			// 
			this.highLimitPrice.Dock = System.Windows.Forms.DockStyle.Fill;
			this.highLimitPrice.ForeColor = System.Drawing.Color.Red;
			this.highLimitPrice.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.highLimitPrice.Location = new System.Drawing.Point(171, 0);
			this.highLimitPrice.Margin = new System.Windows.Forms.Padding(0);
			this.highLimitPrice.Name = "highLimitPrice";
			this.highLimitPrice.Size = new System.Drawing.Size(89, 15);
			this.highLimitPrice.TabIndex = 7;
			this.highLimitPrice.Text = "-";
			this.highLimitPrice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// highPrice
			// 
			this.highPrice.Dock = System.Windows.Forms.DockStyle.Fill;
			this.highPrice.ForeColor = System.Drawing.Color.White;
			this.highPrice.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.highPrice.Location = new System.Drawing.Point(41, 0);
			this.highPrice.Margin = new System.Windows.Forms.Padding(0);
			this.highPrice.Name = "highPrice";
			this.highPrice.Size = new System.Drawing.Size(89, 15);
			this.highPrice.TabIndex = 7;
			this.highPrice.Text = "-";
			this.highPrice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// averagePrice
			// 
			this.averagePrice.Dock = System.Windows.Forms.DockStyle.Fill;
			this.averagePrice.ForeColor = System.Drawing.Color.White;
			this.averagePrice.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.averagePrice.Location = new System.Drawing.Point(41, 0);
			this.averagePrice.Margin = new System.Windows.Forms.Padding(0);
			this.averagePrice.Name = "averagePrice";
			this.averagePrice.Size = new System.Drawing.Size(89, 15);
			this.averagePrice.TabIndex = 7;
			this.averagePrice.Text = "-";
			this.averagePrice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// changePersent
			// 
			this.changePersent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.changePersent.ForeColor = System.Drawing.Color.White;
			this.changePersent.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.changePersent.Location = new System.Drawing.Point(41, 0);
			this.changePersent.Margin = new System.Windows.Forms.Padding(0);
			this.changePersent.Name = "changePersent";
			this.changePersent.Size = new System.Drawing.Size(89, 15);
			this.changePersent.TabIndex = 7;
			this.changePersent.Text = "-";
			this.changePersent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dealQtt
			// 
			this.dealQtt.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dealQtt.ForeColor = System.Drawing.Color.White;
			this.dealQtt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.dealQtt.Location = new System.Drawing.Point(41, 0);
			this.dealQtt.Margin = new System.Windows.Forms.Padding(0);
			this.dealQtt.Name = "dealQtt";
			this.dealQtt.Size = new System.Drawing.Size(89, 15);
			this.dealQtt.TabIndex = 7;
			this.dealQtt.Text = "-";
			this.dealQtt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// positionQtt
			// 
			this.positionQtt.Dock = System.Windows.Forms.DockStyle.Fill;
			this.positionQtt.ForeColor = System.Drawing.Color.White;
			this.positionQtt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.positionQtt.Location = new System.Drawing.Point(41, 0);
			this.positionQtt.Margin = new System.Windows.Forms.Padding(0);
			this.positionQtt.Name = "positionQtt";
			this.positionQtt.Size = new System.Drawing.Size(89, 15);
			this.positionQtt.TabIndex = 7;
			this.positionQtt.Text = "-";
			this.positionQtt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// contractName
			// 
			this.contractName.Dock = System.Windows.Forms.DockStyle.Top;
			this.contractName.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.contractName.ForeColor = System.Drawing.Color.Gold;
			this.contractName.Location = new System.Drawing.Point(0, 0);
			this.contractName.Margin = new System.Windows.Forms.Padding(0);
			this.contractName.Name = "contractName";
			this.contractName.Size = new System.Drawing.Size(260, 17);
			this.contractName.TabIndex = 8;
			this.contractName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ContractQuotation
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this.contractName);
			this.Controls.Add(tableLayoutPanel2);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "ContractQuotation";
			this.Size = new System.Drawing.Size(260, 260);
			tableLayoutPanel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private DrawingLabel averagePrice;
		private DrawingLabel changePersent;
		private DrawingLabel dealQtt;
		private DrawingLabel positionQtt;
		private DrawingLabel lowLimitPrice;
		private DrawingLabel lowPrice;
		private DrawingLabel highLimitPrice;
		private DrawingLabel highPrice;
		private DrawingLabel contractName;
	}
}
