/*
 * Shows a live, filtered list of one client's position details, with four totals below it for
 * remaining deposit quantity, remaining receipt quantity, balance and open balance. When the local
 * parameters change, OnLocalChanged resets the contract box, fills the client box and calls Init,
 * which hands OnPositionDetailInit to Datas.PositionDetailItems.Look. That callback filters the
 * details, sums the totals, posts the rebuild to the UI thread and then subscribes to Changed.
 * Each change is filtered the same way and, on the UI thread, either inserts a new row or goes
 * through UpdateItem, which shifts the totals by the difference. Any filter selection calls Init
 * again for a full rebuild, and OnInactive detaches both events and clears the rows.
 */
using JALRITIA.DORVITEC.Controls;

using JALRITIA.DORVITEC.Trade.Data;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Trade.Controls {
	public class PositionDetailPage : TradeControl {
		private IContainer components;
		private FlashingLabel totalLeftQttRcpt;
		private ComboBox buyorsell;
		private ComboBox clientId;
		private ComboBox contractId;
		private DoubleBufferedListView details;
		private Panel ordersTotal;
		private FlashingLabel totalLeftQttDpst;
		private ComboBox newOrOld;
		private FlashingLabel totalBalance;
		private ColumnHeader columnHeader11;
		private ColumnHeader columnHeader12;
		private FlashingLabel totalOpenBalance;
		private ColumnHeader columnHeader13;
		/// <summary>
		/// These running totals mirror the labels of the same names. Each rebuild replaces them,
		/// and single changes then adjust them. They are written only inside delegates posted
		/// through details.BeginInvoke.
		/// </summary>
		private long _totalLeftQttDpst;
		private long _totalLeftQttRcpt;
		private long _totalBalance;
		private long _totalOpenBalance;

		/// <summary>
		/// Filter state: a null value in any of these four fields turns that criterion off. The
		/// combo box handlers set them, and Init reads them.
		/// </summary>
		private ContractInfo _contract;
		private string _clientId;
		private Boolean? _buyDirection;
		private Boolean? _new;
		/// <summary>
		/// This flag gates Init, so that selection changes made while the boxes are being refilled
		/// do not trigger a load.
		/// </summary>
		private Boolean inited;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing) {
			// components is only disposed when disposing is true, since managed objects must not
			// be touched from a finalizer.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent() {
			this.newOrOld = new System.Windows.Forms.ComboBox();
			this.buyorsell = new System.Windows.Forms.ComboBox();
			this.clientId = new System.Windows.Forms.ComboBox();
			this.contractId = new System.Windows.Forms.ComboBox();
			this.totalLeftQttRcpt = new JALRITIA.DORVITEC.Controls.FlashingLabel();
			this.details = new JALRITIA.DORVITEC.Controls.DoubleBufferedListView();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
			this.ordersTotal = new System.Windows.Forms.Panel();
			this.totalOpenBalance = new JALRITIA.DORVITEC.Controls.FlashingLabel();
			this.totalBalance = new JALRITIA.DORVITEC.Controls.FlashingLabel();
			this.totalLeftQttDpst = new JALRITIA.DORVITEC.Controls.FlashingLabel();
			System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
			System.Windows.Forms.ColumnHeader columnHeader5 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader8 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader6 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader7 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader1 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader2 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader10 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader3 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader4 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.Panel panel1 = new System.Windows.Forms.Panel();
			System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
			System.Windows.Forms.ColumnHeader columnHeader9 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
			this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
			panel1.SuspendLayout();
			this.ordersTotal.SuspendLayout();
			this.SuspendLayout();
			// 
			// label6
			// 
			label6.Location = new System.Drawing.Point(312, 0);
			label6.Margin = new System.Windows.Forms.Padding(0);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(40, 25);
			label6.TabIndex = 0;
			label6.Text = "买/卖";
			label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			label2.Location = new System.Drawing.Point(138, 0);
			label2.Margin = new System.Windows.Forms.Padding(0);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(58, 25);
			label2.TabIndex = 0;
			label2.Text = "客户编码";
			label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			label3.Location = new System.Drawing.Point(190, 0);
			label3.Margin = new System.Windows.Forms.Padding(0);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(100, 18);
			label3.TabIndex = 0;
			label3.Text = "仓单剩余数量：";
			label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label1
			// 
			label1.Location = new System.Drawing.Point(0, 0);
			label1.Margin = new System.Windows.Forms.Padding(0);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(58, 25);
			label1.TabIndex = 0;
			label1.Text = "合同代码";
			label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label4
			// 
			label4.Location = new System.Drawing.Point(0, 0);
			label4.Margin = new System.Windows.Forms.Padding(0);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(100, 18);
			label4.TabIndex = 0;
			label4.Text = "定金剩余数量：";
			label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// columnHeader5
			// 
			columnHeader5.Name = "columnHeader5";
			columnHeader5.Text = "持仓数量";
			// 
			// columnHeader8
			// 
			columnHeader8.Name = "columnHeader8";
			columnHeader8.Text = "今仓/昨仓";
			columnHeader8.Width = 80;
			// 
			// columnHeader6
			// 
			columnHeader6.Name = "columnHeader6";
			columnHeader6.Text = "成交时间";
			columnHeader6.Width = 130;
			// 
			// columnHeader7
			// 
			columnHeader7.Name = "columnHeader7";
			columnHeader7.Text = "客户编码";
			columnHeader7.Width = 100;
			// 
			// columnHeader1
			// 
			columnHeader1.Name = "columnHeader1";
			columnHeader1.Text = "合同代码";
			columnHeader1.Width = 80;
			// 
			// columnHeader2
			// 
			columnHeader2.Name = "columnHeader2";
			columnHeader2.Text = "买/卖";
			columnHeader2.Width = 50;
			// 
			// columnHeader10
			// 
			columnHeader10.DisplayIndex = 10;
			columnHeader10.Name = "columnHeader10";
			columnHeader10.Text = "交收冻结数量";
			columnHeader10.Width = 100;
			// 
			// columnHeader3
			// 
			columnHeader3.Name = "columnHeader3";
			columnHeader3.Text = "开仓价格";
			// 
			// columnHeader4
			// 
			columnHeader4.Name = "columnHeader4";
			columnHeader4.Text = "定金/仓单";
			columnHeader4.Width = 80;
			// 
			// panel1
			// 
			panel1.Controls.Add(this.newOrOld);
			panel1.Controls.Add(label5);
			panel1.Controls.Add(this.buyorsell);
			panel1.Controls.Add(label6);
			panel1.Controls.Add(this.clientId);
			panel1.Controls.Add(label2);
			panel1.Controls.Add(this.contractId);
			panel1.Controls.Add(label1);
			panel1.Dock = System.Windows.Forms.DockStyle.Top;
			panel1.Location = new System.Drawing.Point(0, 0);
			panel1.Margin = new System.Windows.Forms.Padding(0);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(500, 25);
			panel1.TabIndex = 9;
			// 
			// newOrOld
			// 
			this.newOrOld.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.newOrOld.FormattingEnabled = true;
			this.newOrOld.Location = new System.Drawing.Point(450, 0);
			this.newOrOld.Margin = new System.Windows.Forms.Padding(0);
			this.newOrOld.Name = "newOrOld";
			this.newOrOld.Size = new System.Drawing.Size(50, 25);
			this.newOrOld.TabIndex = 3;
			this.newOrOld.TabStop = false;
			this.newOrOld.SelectedIndexChanged += new System.EventHandler(this.newOrOld_SelectedIndexChanged);
			// 
			// label5
			// 
			label5.Location = new System.Drawing.Point(412, 0);
			label5.Margin = new System.Windows.Forms.Padding(0);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(40, 25);
			label5.TabIndex = 2;
			label5.Text = "今/昨";
			label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// buyorsell
			// 
			this.buyorsell.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.buyorsell.FormattingEnabled = true;
			this.buyorsell.Location = new System.Drawing.Point(352, 0);
			this.buyorsell.Margin = new System.Windows.Forms.Padding(0);
			this.buyorsell.Name = "buyorsell";
			this.buyorsell.Size = new System.Drawing.Size(60, 25);
			this.buyorsell.TabIndex = 1;
			this.buyorsell.TabStop = false;
			this.buyorsell.SelectedIndexChanged += new System.EventHandler(this.buyorsell_SelectedIndexChanged);
			// 
			// clientId
			// 
			this.clientId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.clientId.FormattingEnabled = true;
			this.clientId.Location = new System.Drawing.Point(196, 0);
			this.clientId.Margin = new System.Windows.Forms.Padding(0);
			this.clientId.Name = "clientId";
			this.clientId.Size = new System.Drawing.Size(116, 25);
			this.clientId.TabIndex = 1;
			this.clientId.TabStop = false;
			this.clientId.SelectedIndexChanged += new System.EventHandler(this.clientId_SelectedIndexChanged);
			// 
			// contractId
			// 
			this.contractId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.contractId.FormattingEnabled = true;
			this.contractId.Location = new System.Drawing.Point(58, 0);
			this.contractId.Margin = new System.Windows.Forms.Padding(0);
			this.contractId.Name = "contractId";
			this.contractId.Size = new System.Drawing.Size(80, 25);
			this.contractId.TabIndex = 1;
			this.contractId.TabStop = false;
			this.contractId.SelectedIndexChanged += new System.EventHandler(this.contractId_SelectedIndexChanged);
			// 
			// label7
			// 
			label7.Location = new System.Drawing.Point(220, 21);
			label7.Margin = new System.Windows.Forms.Padding(0);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(70, 18);
			label7.TabIndex = 2;
			label7.Text = "持仓价差：";
			label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// columnHeader9
			// 
			columnHeader9.DisplayIndex = 9;
			columnHeader9.Name = "columnHeader9";
			columnHeader9.Text = "账面价差";
			columnHeader9.Width = 80;
			// 
			// label8
			// 
			label8.Location = new System.Drawing.Point(30, 21);
			label8.Margin = new System.Windows.Forms.Padding(0);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(70, 18);
			label8.TabIndex = 4;
			label8.Text = "开仓价差：";
			label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// totalLeftQttRcpt
			// 
			this.totalLeftQttRcpt.FlashingTime = 500D;
			this.totalLeftQttRcpt.ForeColor = System.Drawing.Color.Black;
			this.totalLeftQttRcpt.Location = new System.Drawing.Point(290, 0);
			this.totalLeftQttRcpt.Margin = new System.Windows.Forms.Padding(0);
			this.totalLeftQttRcpt.Name = "totalLeftQttRcpt";
			this.totalLeftQttRcpt.Size = new System.Drawing.Size(60, 18);
			this.totalLeftQttRcpt.TabIndex = 1;
			this.totalLeftQttRcpt.Text = "0";
			this.totalLeftQttRcpt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// details
			// 
			this.details.AllowColumnReorder = true;
			this.details.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader1,
            columnHeader2,
            columnHeader3,
            this.columnHeader11,
            columnHeader4,
            columnHeader5,
            columnHeader6,
            columnHeader7,
            columnHeader8,
            this.columnHeader12,
            columnHeader9,
            columnHeader10,
            this.columnHeader13});
			this.details.Dock = System.Windows.Forms.DockStyle.Fill;
			this.details.FullRowSelect = true;
			this.details.GridLines = true;
			this.details.IsAbsoluteUI = false;
			this.details.Location = new System.Drawing.Point(0, 25);
			this.details.Margin = new System.Windows.Forms.Padding(0);
			this.details.Name = "details";
			this.details.ShowItemToolTips = true;
			this.details.Size = new System.Drawing.Size(500, 232);
			this.details.SortBaseColumns = null;
			this.details.TabIndex = 10;
			this.details.TabStop = false;
			this.details.UseCompatibleStateImageBehavior = false;
			this.details.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader11
			// 
			this.columnHeader11.Name = "columnHeader11";
			this.columnHeader11.Text = "持仓价格";
			// 
			// columnHeader12
			// 
			this.columnHeader12.DisplayIndex = 11;
			this.columnHeader12.Name = "columnHeader12";
			this.columnHeader12.Text = "开仓价差";
			// 
			// ordersTotal
			// 
			this.ordersTotal.Controls.Add(this.totalOpenBalance);
			this.ordersTotal.Controls.Add(label8);
			this.ordersTotal.Controls.Add(this.totalBalance);
			this.ordersTotal.Controls.Add(label7);
			this.ordersTotal.Controls.Add(this.totalLeftQttRcpt);
			this.ordersTotal.Controls.Add(this.totalLeftQttDpst);
			this.ordersTotal.Controls.Add(label3);
			this.ordersTotal.Controls.Add(label4);
			this.ordersTotal.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ordersTotal.Location = new System.Drawing.Point(0, 257);
			this.ordersTotal.Margin = new System.Windows.Forms.Padding(0);
			this.ordersTotal.Name = "ordersTotal";
			this.ordersTotal.Size = new System.Drawing.Size(500, 43);
			this.ordersTotal.TabIndex = 11;
			// 
			// totalOpenBalance
			// 
			this.totalOpenBalance.FlashingTime = 500D;
			this.totalOpenBalance.ForeColor = System.Drawing.Color.Black;
			this.totalOpenBalance.Location = new System.Drawing.Point(100, 21);
			this.totalOpenBalance.Margin = new System.Windows.Forms.Padding(0);
			this.totalOpenBalance.Name = "totalOpenBalance";
			this.totalOpenBalance.Size = new System.Drawing.Size(106, 18);
			this.totalOpenBalance.TabIndex = 5;
			this.totalOpenBalance.Text = "0";
			this.totalOpenBalance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// totalBalance
			// 
			this.totalBalance.FlashingTime = 500D;
			this.totalBalance.ForeColor = System.Drawing.Color.Black;
			this.totalBalance.Location = new System.Drawing.Point(290, 21);
			this.totalBalance.Margin = new System.Windows.Forms.Padding(0);
			this.totalBalance.Name = "totalBalance";
			this.totalBalance.Size = new System.Drawing.Size(106, 18);
			this.totalBalance.TabIndex = 3;
			this.totalBalance.Text = "0";
			this.totalBalance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// totalLeftQttDpst
			// 
			this.totalLeftQttDpst.FlashingTime = 500D;
			this.totalLeftQttDpst.ForeColor = System.Drawing.Color.Black;
			this.totalLeftQttDpst.Location = new System.Drawing.Point(100, 0);
			this.totalLeftQttDpst.Margin = new System.Windows.Forms.Padding(0);
			this.totalLeftQttDpst.Name = "totalLeftQttDpst";
			this.totalLeftQttDpst.Size = new System.Drawing.Size(96, 18);
			this.totalLeftQttDpst.TabIndex = 1;
			this.totalLeftQttDpst.Text = "0";
			this.totalLeftQttDpst.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// columnHeader13
			// 
			this.columnHeader13.Name = "columnHeader13";
			this.columnHeader13.Text = "风控冻结数量";
			this.columnHeader13.Width = 100;
			// 
			// PositionDetailPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.details);
			this.Controls.Add(this.ordersTotal);
			this.Controls.Add(panel1);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "PositionDetailPage";
			this.Size = new System.Drawing.Size(500, 300);
			panel1.ResumeLayout(false);
			this.ordersTotal.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public PositionDetailPage() {
			InitializeComponent();

			// These are column positions in Columns order, which matches the sub-item order built
			// in CreateItem.
			this.details.SetColumnComparer(this.details.NumberComparer, 2, 3, 5, 9, 10, 11);

			this.buyorsell.Items.Add("全部");
			this.buyorsell.Items.AddRange(new object[] { new ComboBoxValue<bool>(true, "买"), new ComboBoxValue<bool>(false, "卖") });
			// Setting the index raises SelectedIndexChanged, but Init returns early until inited
			// is set. Item 0 is a plain string, so the handler's cast yields null, meaning no
			// filter.
			this.buyorsell.SelectedIndex = 0;
			// Same pattern as buyorsell: item 0 is a string, so _new starts as null and both today
			// and yesterday positions are shown.
			this.newOrOld.Items.Add("全部");
			this.newOrOld.Items.AddRange(new object[] { new ComboBoxValue<bool>(true, "今仓"), new ComboBoxValue<bool>(false, "昨仓") });
			this.newOrOld.SelectedIndex = 0;

			this.details.IsAbsoluteUI = true;
		}

		protected override void OnActive(object sender, object messageSender, object datas, ControlEvents events) {
			base.OnActive(sender, messageSender, datas, events);

			// Only the local-parameter event is attached here. The position Changed event is
			// attached later, at the end of OnPositionDetailInit, after the first load.
			Datas.LocalChanged += OnLocalChanged;
         }

		protected override void OnInactive(object sender) {
			base.OnInactive(sender);

			// The rows are cleared, but the total labels keep their last text until the next
			// rebuild overwrites them.
			Datas.PositionDetailItems.Changed -= PositionDetailItems_Changed;
			Datas.LocalChanged -= OnLocalChanged;
			
			this.details.ClearItems();
		}

		/// <summary>
		/// inited is cleared first so the Init calls triggered by the SelectedIndex assignments
		/// below do nothing. The list is loaded only once, and only when a client id is present;
		/// otherwise the page stays disabled.
		/// </summary>
		void OnLocalChanged(object sender, DataEventArgs<LocalParams> e) {
			// The disable is posted through BeginInvoke, so it runs on the list's UI thread rather
			// than at this point.
			this.details.BeginInvoke(new MethodInvoker(() => {
				this.Enabled = false;
			}));

			this.inited = false;

			// Re-adding the string "全部" at index 0 fires the contract handler, whose cast yields
			// null, so the next load lists every contract.
			this.contractId.Items.Clear();
			this.contractId.Items.Add("全部");
			this.contractId.SelectedIndex = 0;
			this.clientId.Items.Clear();
			if (e.Data.ClientId != null) {
				this.clientId.Items.Add(e.Data.ClientId);
				// This sets _clientId through the handler, but inited is still false, so Init
				// returns at once; the explicit Init call below does the single load.
				this.clientId.SelectedIndex = 0;

				this.inited = true;

				this.Init();
			}
		}

		/// <summary>
		/// Joins the three fields with NUL separators so that different field values cannot combine
		/// into the same text. The result becomes the row's Name, and the change handler looks rows
		/// up by it.
		/// </summary>
		private string Key(string detailSeq, Boolean buyDirection, Boolean depositWay) {
			// For example, a detail sequence of A12 with buyDirection true and depositWay false
			// gives A12, NUL, 1, NUL, 0.
			return detailSeq + "\0" + (buyDirection ? "1" : "0") + "\0" + (depositWay ? "1" : "0");
		}

		/// <summary>
		/// The sub-items are built in column order, one per column, and each gets a Name so that
		/// UpdateItem can find its cell. The OpenBalance cell holds Balance plus the
		/// TradingUtils.Balance term.
		/// </summary>
		private ListViewItem CreateItem(PositionDetail info, ContractInfo contract) {
			var ret = new ListViewItem(new[]{new ListViewItem.ListViewSubItem(){Text = info.ContractId, Name = "ContractId"},
					new ListViewItem.ListViewSubItem(){Text = BuyOrSell.Parse(info.BuyDirection).Text, Name = "BuyDirection"},
					new ListViewItem.ListViewSubItem(){Text = StringUtils.AsPrice(info.OpenPrice, contract.PriceDecimalPlaces), Name = "OpenPrice"},
					new ListViewItem.ListViewSubItem(){Text = StringUtils.AsPrice(info.PositionPrice, contract.PriceDecimalPlaces), Name = "OpenPrice"},
					new ListViewItem.ListViewSubItem(){Text = DepositReceiptType.Parse(info.DepositWay).Text, Name = "DepositWay"},
					new ListViewItem.ListViewSubItem(){Text = info.LeftQtt.ToString(), Name = "LeftQtt"},
					new ListViewItem.ListViewSubItem(){Text = StringUtils.AsDateTime(info.DealTime), Name = "DealTime"},
					new ListViewItem.ListViewSubItem(){Text = info.ClientId, Name = "ClientId"},
					new ListViewItem.ListViewSubItem(){Text = info.TodayPosition ? "今仓" : "昨仓", Name = "TodayPosition"},
					new ListViewItem.ListViewSubItem(){Text = StringUtils.AsMoney(info.Balance + TradingUtils.Balance(info.OpenPrice, info.PositionPrice, info.PositionQtt, info.BuyDirection, contract.ContractPriceType, contract.EachUnit, contract.PriceToEach)), Name = "OpenBalance"},
					new ListViewItem.ListViewSubItem(){Text = StringUtils.AsMoney(info.Balance), Name = "Balance"},
					new ListViewItem.ListViewSubItem(){Text = info.FrzDelivery.ToString(), Name = "FrzDelivery"},
					new ListViewItem.ListViewSubItem(){Text = info.FrzRisk.ToString(), Name = "FrzRisk"}
			}, 0);
			// The row Name is the lookup key PositionDetailItems_Changed uses to tell an update
			// from a new detail.
			ret.Name = Key(info.DetailSeq, info.BuyDirection, info.DepositWay);
			ret.ForeColor = info.BuyDirection ? BuyOrSell.Buy.Color : BuyOrSell.Sell.Color;
			return ret;
		}

		/// <summary>
		/// Totals are kept as deltas: the new value minus the value read back from the row's own
		/// text. For example, a row showing LeftQtt 5 that now receives 3 lowers its deposit or
		/// receipt total by 2. A row's text must therefore always hold exactly what was added to
		/// the totals.
		/// </summary>
		private void UpdateItem(ListViewItem item, PositionDetail info) {
			// DepositWay is part of the row key, so an existing row always adds its difference to
			// the same deposit or receipt total it first counted toward.
			var contract = Datas.ContractItems[info.ExchangeId, info.ContractId];
			var leftQtt = info.LeftQtt;
			var balance = info.Balance;
			var frzDelivery = info.FrzDelivery;
			var positionQttWithFrz = info.PositionQtt + info.FrzDelivery;
			var frzRisk = info.FrzRisk;
			var openBalance = info.Balance + TradingUtils.Balance(info.OpenPrice, info.PositionPrice, info.PositionQtt, info.BuyDirection, contract.ContractPriceType, contract.EachUnit, contract.PriceToEach);

			if (info.DepositWay) _totalLeftQttDpst += leftQtt - long.Parse(item.SubItems["LeftQtt"].Text);
			else _totalLeftQttRcpt += leftQtt - long.Parse(item.SubItems["LeftQtt"].Text);
			// Money columns are parsed back with double.Parse and converted to storage units, so
			// AsMoney output must stay parseable by double.Parse.
			_totalBalance += balance - StringUtils.DisplayToStorage(double.Parse(item.SubItems["Balance"].Text));
			_totalOpenBalance += (openBalance - StringUtils.DisplayToStorage(double.Parse(item.SubItems["OpenBalance"].Text)));

			// The cells are rewritten only after the differences have been taken, so each cell
			// again holds exactly what the totals contain for this row.
			item.SubItems["LeftQtt"].Text = leftQtt.ToString();
			item.SubItems["Balance"].Text = StringUtils.AsMoney(balance);
			item.SubItems["OpenBalance"].Text = StringUtils.AsMoney(openBalance);
			item.SubItems["FrzDelivery"].Text = frzDelivery.ToString();
			item.SubItems["FrzRisk"].Text = frzRisk.ToString();

			totalLeftQttDpst.Text = _totalLeftQttDpst.ToString();
			totalLeftQttRcpt.Text = _totalLeftQttRcpt.ToString();
			totalBalance.Text = StringUtils.AsMoney(_totalBalance);
			totalOpenBalance.Text = StringUtils.AsMoney(_totalOpenBalance);
			// The totals have already been adjusted by this point. The row is dropped once
			// PositionQtt plus FrzDelivery reaches zero.
			if (positionQttWithFrz == 0) item.Remove();

		}

		private void Init() {
			if (!this.inited) return;

			// Whatever Look passes to OnPositionDetailInit is filtered again there against all
			// four filter fields.
			Datas.PositionDetailItems.Look(_clientId, OnPositionDetailInit);
		}

		private void OnPositionDetailInit(ICollection<PositionDetail> infos) {
			// Change events are detached while the list is rebuilt. They are re-attached only
			// after the rebuild has been queued, so any later change is posted to the UI thread
			// after it and applies to the new rows.
			Datas.PositionDetailItems.Changed -= PositionDetailItems_Changed;

			this.details.BeginInvoke(new MethodInvoker(() => {
				this.Enabled = false;
			}));

			// The filter fields are copied once so that a selection change during the loop cannot
			// mix two sets of criteria.
			var contract = _contract;
			var clientId = _clientId;
			var buyDirection = _buyDirection;
			var today = _new;
			var list = new List<ListViewItem>();
			long leftQttDpst = 0;
			long leftQttRcpt = 0;
			long balance = 0;
			long openBalance = 0;
			// This is keyed by ContractId only, with the first entry winning. It is filled from
			// every detail, not just the filtered ones, so the contract list shows all contracts.
			var cdic = new Dictionary<string, ContractInfo>();
			foreach (var item in infos) {
				// ic supplies the price type, unit and price factor for this detail's open-balance
				// term. It comes from the same lookup that CreateItem receives below.
				var ic = Datas.ContractItems[item.ExchangeId, item.ContractId];
				if (!cdic.ContainsKey(item.ContractId)) {
					cdic[item.ContractId] = Datas.ContractItems[item.ExchangeId, item.ContractId];
				}
				// && binds tighter than ||, so a null contract disables the contract filter
				// entirely.
				if (contract == null || item.ExchangeId.Equals(contract.ExchangeId) && item.ContractId.Equals(contract.ContractId)) {
					if (clientId == null || clientId.Equals(item.ClientId)) {
						if (buyDirection == null || item.BuyDirection == buyDirection) {
							if (today == null || item.TodayPosition == today) {
								// DepositWay decides which remaining-quantity total the detail
								// adds to: true goes to deposits, false to receipts.
								if (item.DepositWay) leftQttDpst += item.LeftQtt;
								else leftQttRcpt += item.LeftQtt;
								balance += item.Balance;
								openBalance += item.Balance + TradingUtils.Balance(item.OpenPrice, item.PositionPrice, item.PositionQtt, item.BuyDirection, ic.ContractPriceType, ic.EachUnit, ic.PriceToEach);

								list.Add(CreateItem(item, Datas.ContractItems[item.ExchangeId, item.ContractId]));
							}
						}
					}
				}
			}
			// Totals and rows are replaced together on the UI thread, so the labels always match
			// the listed rows.
			this.details.BeginInvoke(new Action<ListViewItem[]>(o => {
				_totalLeftQttDpst = leftQttDpst;
				_totalLeftQttRcpt = leftQttRcpt;
				_totalBalance = balance;
				_totalOpenBalance = openBalance;
				totalLeftQttDpst.Text = _totalLeftQttDpst.ToString();
				totalLeftQttRcpt.Text = _totalLeftQttRcpt.ToString();
				totalBalance.Text = StringUtils.AsMoney(_totalBalance);
				totalOpenBalance.Text = StringUtils.AsMoney(_totalOpenBalance);

				this.details.Items.Clear();
				this.details.Items.AddRange(o);
				// Contract entries are only added here, never removed, so contracts from earlier
				// loads stay listed until OnLocalChanged clears the box.
				foreach (var ico in cdic.Values) {
					if (!this.contractId.Items.Contains(ico)) {
						this.contractId.Items.Add(ico);
					}
				}

				// Re-enabling happens in the same posted delegate as the row swap, so the page
				// accepts input only once the new rows are in place.
				this.Enabled = true;
			}), new object[] { list.ToArray() });

			Datas.PositionDetailItems.Changed += PositionDetailItems_Changed;
		}

		/// <summary>
		/// The filter checks run on the thread that raises Changed, against a snapshot of the four
		/// filter fields. The row lookup and all total changes happen later, on the UI thread.
		/// </summary>
		void PositionDetailItems_Changed(object sender, DataEventArgs<PositionDetail> e) {
			var contract = _contract;
			var clientId = _clientId;
			var buyDirection = _buyDirection;
			var today = _new;
			var info = e.Data;
			var ic = Datas.ContractItems[info.ExchangeId, info.ContractId];
			if (contract == null || info.ExchangeId.Equals(contract.ExchangeId) && info.ContractId.Equals(contract.ContractId)) {
				if (clientId == null || clientId.Equals(info.ClientId)) {
					if (buyDirection == null || info.BuyDirection == buyDirection) {
						if (today == null || info.TodayPosition == today) {
							this.details.BeginInvoke(new Action<PositionDetail>(detail => {
								// Items[key] returns null when no row has that Name, which marks
								// the detail as new.
								var item = this.details.Items[Key(detail.DetailSeq, detail.BuyDirection, detail.DepositWay)];
								if (item == null) {
									var leftQtt = detail.LeftQtt;
									var positionQtt = detail.PositionQtt;
									var balance = detail.Balance;
									var openBalance = detail.Balance + TradingUtils.Balance(detail.OpenPrice, detail.PositionPrice, detail.PositionQtt, detail.BuyDirection, ic.ContractPriceType, ic.EachUnit, ic.PriceToEach);

									// A new detail with zero PositionQtt adds nothing to the
									// totals and gets no row. Removing an existing row instead
									// depends on PositionQtt plus FrzDelivery reaching zero.
									if (positionQtt != 0) {
										if (detail.DepositWay) _totalLeftQttDpst += leftQtt;
										else _totalLeftQttRcpt += leftQtt;
										_totalBalance += balance;
										_totalOpenBalance += openBalance;
									}

									// The labels are rewritten even when nothing was added, which
									// leaves them unchanged.
									totalLeftQttDpst.Text = _totalLeftQttDpst.ToString();
									totalLeftQttRcpt.Text = _totalLeftQttRcpt.ToString();
									totalBalance.Text = StringUtils.AsMoney(_totalBalance);
									totalOpenBalance.Text = StringUtils.AsMoney(_totalOpenBalance);

									// A new detail is inserted at the top, and only when its
									// PositionQtt is nonzero.
									if (positionQtt != 0) {
										this.details.Items.Insert(0, CreateItem(detail, Datas.ContractItems[detail.ExchangeId, detail.ContractId]));
										// A contract first seen through a change event is added to
										// the contract box, so it can be selected as a filter.
										if (!this.contractId.Items.Contains(ic)) {
											this.contractId.Items.Add(ic);
										}
									}
								} else {
									// An existing row gets its totals adjusted by the difference
									// and is removed if its position reaches zero.
									UpdateItem(item, detail);
								}
							}), info);
						}
					}
				}
			}
		}

		/// <summary>
		/// A non-contract item such as "全部" gives null, and Init then reloads with all contracts.
		/// Selection changes made while inited is false only record the filter.
		/// </summary>
		private void contractId_SelectedIndexChanged(object sender, EventArgs e) {
			_contract = contractId.SelectedItem as ContractInfo;
			Init();
		}

		private void buyorsell_SelectedIndexChanged(object sender, EventArgs e) {
			var v = buyorsell.SelectedItem as ComboBoxValue<bool>;
			// The "全部" entry is a string, not a ComboBoxValue, so it maps to null, meaning both
			// sides.
			_buyDirection = v == null ? (Boolean?)null : v.Value;
			Init();
		}

		/// <summary>
		/// This handler maps the today/yesterday box the same way the buy/sell box is mapped, with
		/// "全部" giving null, and reloads through Init.
		/// </summary>
		private void newOrOld_SelectedIndexChanged(object sender, EventArgs e) {
			var v = newOrOld.SelectedItem as ComboBoxValue<bool>;
			_new = v == null ? (Boolean?)null : v.Value;
			Init();
		}

		private void clientId_SelectedIndexChanged(object sender, EventArgs e) {
			// The selection is cast to a string; any other item type leaves _clientId null, which
			// turns off the client filter.
			_clientId = clientId.SelectedItem as string;
			Init();
		}
	}
}
