/*
 * Shows one contract's quote: a depth grid of buy and sell levels around the last price, plus
 * high, low, limit, average, change, volume and position in the bottom table built by
 * InitializeComponent. Producers assign QuotationInfo from any thread under lock(this). A
 * background thread started in the constructor polls that snapshot every WAIT_INTERVAL ms and,
 * when it differs from the last one drawn, marshals OnQuotationChanged onto the UI thread with
 * Invoke. OnQuotationChanged rebuilds the grid through LevelInit only when the level counts
 * change, then writes texts and colours and stores the snapshot in Tag. Clicking a filled price or
 * quantity label raises ItemClicked with the value in storage form, its row type and its level.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;


namespace JALRITIA.DORVITEC.Trade.Quotation
{
	public partial class ContractQuotation : JALRITIA.DORVITEC.Controls.DORVITECControl
	{
		/// <summary>
		/// These five labels are created once in the constructor and placed into every panel
		/// LevelInit builds; adding them to a new panel takes them out of the old one.
		/// </summary>
		private Label newLabel;

		private Label newPrice;

		private Label newQtt;

		private Label splitup;

		private Label splitdown;

		private TableLayoutPanel panel;

		/// <summary>
		/// Raised on the UI thread by label clicks; the arguments carry exchange and contract ids
		/// from the Tag snapshot, a RowType value OR-ed with a MaskBit flag, the value and the
		/// level.
		/// </summary>
		public event EventHandler<ContractQuotationEventArgs> ItemClicked;
		public IColors Colors
		{
			get
			{
				return colors;
			}
			set
			{
				// The setter recolours the fixed labels only; the depth labels get their colours
				// on every update through XColors.Get.
				colors = value;

				this.newLabel.ForeColor = this.Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.White];
				this.newPrice.ForeColor = this.Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.White];
				this.newQtt.ForeColor = this.Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.White];

				this.highPrice.ForeColor = this.Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.White];
				this.lowPrice.ForeColor = this.Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.White];

				// These lookups rely on the Name strings set in InitializeComponent; if a name
				// changes there, the indexer returns null and the setter throws.
				this.Controls["tableLayoutPanel2"].Controls["label11"].ForeColor = this.Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.White];
				this.Controls["tableLayoutPanel2"].Controls["label12"].ForeColor = this.Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.White];
				this.Controls["tableLayoutPanel2"].Controls["label13"].ForeColor = this.Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.White];
				this.Controls["tableLayoutPanel2"].Controls["label14"].ForeColor = this.Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.White];
				this.Controls["tableLayoutPanel2"].Controls["label15"].ForeColor = this.Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.White];
				this.Controls["tableLayoutPanel2"].Controls["label16"].ForeColor = this.Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.White];
				this.Controls["tableLayoutPanel2"].Controls["label17"].ForeColor = this.Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.White];
				this.Controls["tableLayoutPanel2"].Controls["label18"].ForeColor = this.Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.White];

				this.highLimitPrice.ForeColor = this.Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.Red];
				this.lowLimitPrice.ForeColor = this.Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.Green];
                        
				this.averagePrice.ForeColor = this.Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.White];
				this.changePersent.ForeColor = this.Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.White];

				this.dealQtt.ForeColor = this.Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.Red];
				this.positionQtt.ForeColor = this.Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.White];

				this.contractName.ForeColor = this.Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.Gold];
			}
		}

		/// <summary>
		/// Each entry is {level caption, price, quantity}; index 0 is level 1 on both sides, and
		/// the counts decide whether LevelInit rebuilds and what height SetBoundsCore allows.
		/// </summary>
		private List<Label[]> buy = new List<Label[]>();
		private List<Label[]> sell = new List<Label[]>();

		public ContractQuotation()
		{
			InitializeComponent();
			CheckForIllegalCrossThreadCalls = false;
			// Assigns the field, not the property, so the setter's recolouring does not run here;
			// the labels below read their colours from this default.
			colors = new DefaultColors();

			this.newLabel = new Label()
			{
				TextAlign = ContentAlignment.MiddleRight,
				ForeColor = Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.White],
				Text = "最新",
				Dock = DockStyle.Fill
			};

			this.newPrice = new DrawingLabel()
			{
				ForeColor = Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.White],
				Text = "-",
				Dock = DockStyle.Fill
			};
			this.newPrice.Click += new EventHandler(NewPrice_Click);

			this.newQtt = new DrawingLabel()
			{
				ForeColor = Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.White],
				Text = "-",
				Dock = DockStyle.Fill
			};
			this.newQtt.Click += new EventHandler(NewQtt_Click);

			// splitup and splitdown are one-pixel separator rows whose colour comes only from the
			// background set here.
			this.splitup = new Label()
			    {
				    BackColor = Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.Red],
				    Dock = DockStyle.Fill
			    };

			this.splitdown = new Label()
			{
				BackColor = Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.Red],
				Dock = DockStyle.Fill
			};

			this.highLimitPrice.ForeColor = this.Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.Red];
			this.lowLimitPrice.ForeColor = this.Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.Green];

			this.averagePrice.ForeColor = this.Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.White];
			this.changePersent.ForeColor = this.Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.White];

			this.dealQtt.ForeColor = this.Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.Red];
			this.positionQtt.ForeColor = this.Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.Red];

			this.highPrice.Click +=
				new System.EventHandler(this.HighPrice_Click);

			this.lowPrice.Click +=
				new System.EventHandler(this.LowPrice_Click);

			this.highLimitPrice.Click +=
				new System.EventHandler(this.HighLimitPrice_Click);

			this.lowLimitPrice.Click +=
				new System.EventHandler(this.LowLimitPrice_Click);

			this.averagePrice.Click +=
				new System.EventHandler(this.AveragePrice_Click);

			RefreshInterval = 500;

			// The thread runs DoRefresh until the control is disposed; IsBackground keeps it from
			// holding the process open.
			timer = new Thread(DoRefresh);
			timer.IsBackground = true;
			timer.Name = "MainQuotationRefresh";
			timer.Priority = ThreadPriority.Highest;
			timer.Start();
		}

		/// <summary>
		/// Upper bound in ms on how long DoRefresh sleeps between checks; Dispose can end the wait
		/// early through mre.
		/// </summary>
		private const int WAIT_INTERVAL = 200;

		private void AveragePrice_Click(object sender, EventArgs e)
		{
			FirePriceClick(RowType.AVERAGE, averagePrice.Text, 0);
		}

		private void HighPrice_Click(object sender, EventArgs e)
		{
			FirePriceClick(RowType.HIGHEST, highPrice.Text, 0);
		}

		private void LowPrice_Click(object sender, EventArgs e)
		{
			FirePriceClick(RowType.LOWEST, lowPrice.Text, 0);
		}

		private void HighLimitPrice_Click(object sender, EventArgs e)
		{
			FirePriceClick(RowType.UP, highLimitPrice.Text, 0);
		}

		private void LowLimitPrice_Click(object sender, EventArgs e)
		{
			FirePriceClick(RowType.DOWN, lowLimitPrice.Text, 0);
		}

		private void NewQtt_Click(object sender, EventArgs e)
		{
			this.FireQtyClick(RowType.NEW, newQtt.Text, 0);
		}

		private void NewPrice_Click(object sender, EventArgs e)
		{
			this.FirePriceClick(RowType.NEW, newPrice.Text, 0);
		}

		/// <summary>
		/// "-" is the placeholder for an empty cell, so clicks on it raise nothing; any other text
		/// must parse as a long.
		/// </summary>
		private void FireQtyClick(RowType type, string qty, int level)
		{
			if(qty.Equals("-")) return;
			FireClick((int)type | (int)MaskBit.QTTMask, long.Parse(qty), level);
		}

		private void FirePriceClick(RowType type, string value, int level)
		{
			if(value.Equals("-")) return;
			// The displayed price text is converted back to storage units before it is raised.
			FireClick(((int)type |(int)MaskBit.PRICEMask), MoneyTransfer.DisplayToStorage(value), level);
		}

		private void FireClick(int type, long value, int level)
		{
			if(ItemClicked != null)
			{
				// Tag is set at the end of OnQuotationChanged; before the first update every
				// clickable label shows "-", so this line is not reached with Tag empty.
				QuotationInfo info = this.Tag as QuotationInfo;
				ItemClicked(this, new ContractQuotationEventArgs(
				    info.ExchangeId, info.ContractId, type, value, level));
			}
		}

		[DefaultValue(500)]
		public int RefreshInterval { get; set; }

		/// <summary>
		/// Compares price and quantity of each row over l1's length only, so callers must first
		/// check that both arrays have the same length.
		/// </summary>
		private static bool Equals(long[][] l1, long[][] l2)
		{
			for(int i = 0; i < l1.Length; ++i)
			{
				if(l1[i][0] != l2[i][0] || l1[i][1] != l2[i][1]) return false;
			}

			return true;
		}

		private static bool Equals(QuotationInfo q1, QuotationInfo q2)
		{
			// The lengths are compared before the element check so Equals(long[][]) never indexes
			// past l2. Only these fields count: a change solely in High, Low, Average, BasePrice,
			// ContractName or LastPosition does not trigger a redraw.
			bool ret = q1.ExchangeId.Equals(q2.ExchangeId)
			    && q1.ContractId.Equals(q2.ContractId)
			    && q1.Buy.Length == q2.Buy.Length
			    && q1.Sell.Length == q2.Sell.Length
			    && q1.New == q2.New && q1.Qtt == q2.Qtt
			    && q1.Volume == q2.Volume && q1.Position == q2.Position
			    && q1.UpLimit == q2.UpLimit && q1.DownLimit == q2.DownLimit;

			if(ret)
			{
				ret = Equals(q1.Buy, q2.Buy) && Equals(q1.Sell, q2.Sell);
			}

			return ret;
		}

		/// <summary>
		/// Because old keeps the reference that was drawn, a producer must assign a new
		/// QuotationInfo instance; changing the same instance in place makes old and q one object,
		/// Equals returns true and nothing is redrawn.
		/// </summary>
		private void DoRefresh()
		{
			QuotationInfo q = null;
			Action<QuotationInfo[]> OnQuotationChangedAction = null;

			while(!Disposing && !IsDisposed)
			{
				// Returns after WAIT_INTERVAL ms or as soon as Dispose sets mre, whichever comes
				// first.
				mre.WaitOne(WAIT_INTERVAL);
				// Same lock as the QuotationInfo setter, so the snapshot reference is read whole.
				lock(this)
				{
					q = this.QuotationInfo;
					mre.Reset();
				}

				if(null != q)
				{
					// The first snapshot always redraws. After that, a redraw needs a change in
					// one of the fields compared by Equals(QuotationInfo, QuotationInfo).
					// Under Mono the window may not exist yet, or no longer, while this thread runs.
					if(IsHandleCreated && (old == null || !Equals(old, q)))
					{
						if(null == OnQuotationChangedAction)
						{
							OnQuotationChangedAction =
							    (qs) =>
							    {
								    OnQuotationChanged(qs[1], qs[0]);
							    };
						}
						// Array elements are evaluated left to right: element 0 gets the previous
						// old, then old becomes q, so the lambda receives (new, previous). Invoke
						// blocks this thread until the UI thread finishes drawing.
						base.Invoke(OnQuotationChangedAction, new object[] {new QuotationInfo[] {old, old = q}});
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds the depth grid only when the number of buy or sell levels changes, so a 5/5
		/// book switching to 4/6 gets new labels. Rows run top to bottom as sells, splitdown,
		/// last price, splitup, buys.
		/// </summary>
		private void LevelInit(int buyLevel, int sellLevel)
		{
			if(buyLevel != buy.Count || sellLevel != sell.Count)
			{
				// Edge case: with zero buy and zero sell levels the counts already match the empty
				// lists, so no panel is built and the last-price row is never shown.
				if(panel != null)
				{
					this.Controls.Remove(panel);
				}
				buy.Clear();
				sell.Clear();
				panel = new TableLayoutPanel();
				panel.Dock = DockStyle.Fill;
				panel.ColumnCount = 3;
				panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
				panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
				panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));

				for(int i = buyLevel; i > 0; --i)
				{
					// Buys sit below the three middle rows. With 5 buy and 5 sell levels: i = 5
					// gives 13 - 1 = 12, i = 1 gives 13 - 5 = 8, just under splitup at row 7.
					int row = buyLevel + sellLevel + 3 - (buyLevel - i + 1);
					DrawingLabel qtyLabel =
					    new DrawingLabel()
					    {
						    ForeColor = Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.White],
						    Text = "-",
						    Dock = DockStyle.Fill,
					    };
					qtyLabel.Tag = i;
					// The level travels in Tag so each shared lambda reads it from the sender; buy
					// levels count 1 upward from the best price.
					qtyLabel.Click += (s, e) => FireQtyClick(RowType.BUY, (s as Label).Text, (int)(s as Label).Tag);
					panel.Controls.Add(qtyLabel, 2, row);
					DrawingLabel priceLabel =
					    new DrawingLabel()
					    {
						    ForeColor = Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.White],
						    Text = "-",
						    Dock = DockStyle.Fill
					    };
					priceLabel.Tag = i;
					priceLabel.Click += (s, e) => FirePriceClick(RowType.BUY, (s as Label).Text, (int)(s as Label).Tag);
					panel.Controls.Add(priceLabel, 1, row);
					Label levelLabel =
					    new Label()
					    {
						    TextAlign = ContentAlignment.MiddleRight,
						    ForeColor = Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.White],
						    Text = "买" + QuotationLevelString.LevelString[i],
						    Dock = DockStyle.Fill
					    };
					panel.Controls.Add(levelLabel, 0, row);
					// The loop runs from the deepest level to level 1, so inserting at 0 leaves
					// buy[0] as level 1.
					buy.Insert(0, new Label[] {levelLabel, priceLabel, qtyLabel});

					// Level 1 on each side, the row next to the last price, is drawn in bold.
					if(i == 1)
					{
						priceLabel.Font = new Font(this.Font.FontFamily, this.Font.Size, this.Font.Style | FontStyle.Bold);
						qtyLabel.Font = new Font(this.Font.FontFamily, this.Font.Size, this.Font.Style | FontStyle.Bold);
					}
				}

				// With 5 sell levels: splitup goes to row 7, the last-price row to 6 and splitdown
				// to 5.
				int l = sellLevel + 2;
				panel.Controls.Add(splitup, 0, l);
				panel.SetColumnSpan(splitup, 3);
				--l;
				panel.Controls.Add(newQtt, 2, l);
				panel.Controls.Add(newPrice, 1, l);
				panel.Controls.Add(newLabel, 0, l);
				--l;
				panel.Controls.Add(splitdown, 0, l);
				panel.SetColumnSpan(splitdown, 3);

				for(int i = sellLevel; i > 0; --i)
				{
					// Sells fill rows from the top: with 5 levels i = 5 lands on row 4 as level 1
					// and i = 1 on row 0 as level 5.
					int row = i - 1;
					DrawingLabel qtyLabel =
					    new DrawingLabel()
					    {
						    ForeColor = Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.White],
						    Text = "-",
						    Dock = DockStyle.Fill
					    };
					qtyLabel.Tag = (sellLevel - i + 1);
					qtyLabel.Click += (s, e) => FireQtyClick(RowType.SELL, (s as Label).Text, (int)(s as Label).Tag);
					panel.Controls.Add(qtyLabel, 2, row);
					DrawingLabel priceLabel =
					    new DrawingLabel()
					    {
						    ForeColor = Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.White],
						    Text = "-",
						    Dock = DockStyle.Fill
					    };
					priceLabel.Tag = (sellLevel - i + 1);
					priceLabel.Click += (s, e) => FirePriceClick(RowType.SELL, (s as Label).Text, (int)(s as Label).Tag);
					panel.Controls.Add(priceLabel, 1, row);
					Label levelLabel =
					    new Label()
					    {
						    TextAlign = ContentAlignment.MiddleRight,
						    ForeColor = Colors[JALRITIA.DORVITEC.Trade.Quotation.Colors.White],
						    Text = "卖" + QuotationLevelString.LevelString[(sellLevel - i + 1)],
						    Dock = DockStyle.Fill
					    };
					panel.Controls.Add(levelLabel, 0, row);
					// i runs down from sellLevel, which is level 1 first, so appending leaves
					// sell[0] as level 1, as on the buy side.
					sell.Add(new Label[] {levelLabel, priceLabel, qtyLabel});

					if(i == sellLevel)
					{
						priceLabel.Font = new Font(this.Font.FontFamily, this.Font.Size, this.Font.Style | FontStyle.Bold);
						qtyLabel.Font = new Font(this.Font.FontFamily, this.Font.Size, this.Font.Style | FontStyle.Bold);
					}
				}

				panel.Margin = new Padding(0);
				panel.RowCount = buyLevel + sellLevel + 3;

				// Each side shares 50% of the free height: 5 levels give 50 / 5 = 10% per row.
				float w1 = 50.0F / buyLevel;
				for(int i = 0; i < buyLevel; ++i)
				{
					panel.RowStyles.Add(new RowStyle(SizeType.Percent, w1));
				}

				// Fixed heights of 1, 18 and 1 pixels, which match the two separators and the
				// last-price row when both sides have the same level count.
				panel.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
				panel.RowStyles.Add(new RowStyle(SizeType.Absolute, 18F));
				panel.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));

				float w2 = 50.0F / sellLevel;
				for(int i = 0; i < sellLevel; ++i)
				{
					panel.RowStyles.Add(new RowStyle(SizeType.Percent, w2));
				}

				// 30 pixels for the middle band plus 30 per level: 5 and 5 levels give 330, the
				// same limit SetBoundsCore applies.
				this.Height = 30 + buy.Count * 30 + sell.Count * 30;
				this.Controls.Add(panel);
				// Index 0 is docked last, so the Fill panel takes the space left after
				// contractName (Top) and the bottom table (Bottom).
				this.Controls.SetChildIndex(panel, 0);
			}
		}

		/// <summary>
		/// Field initializers run before the constructor body, so buy and sell already exist when
		/// InitializeComponent's Size reaches here; until the first rebuild the limit is 30.
		/// </summary>
		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			// Caps the height only; a smaller height is allowed. Capped here, not re-set in OnSizeChanged:
			// under Mono the docking parent and the re-set height chase each other through the X
			// configure events without end, and the UI thread never gets to paint dialogs.
			base.SetBoundsCore(x, y, width, Math.Min(height, 30 + buy.Count * 30 + sell.Count * 30), specified);
		}

		/// <summary>
		/// Written by producers on any thread and read by DoRefresh; setting it does not signal
		/// mre, so the change is picked up at the next check.
		/// </summary>
		public QuotationInfo QuotationInfo
		{
			get
			{
				return quo;
			}
			set
			{
				lock(this)
				{
					quo = value;
				}
			}
		}

		private IColors colors;
		/// <summary>
		/// Last snapshot passed to the UI; written only on the refresh thread.
		/// </summary>
		private QuotationInfo old;
		private QuotationInfo quo;

		/// <summary>
		/// 把合约行情数据更新到界面上.
		/// </summary>
		private void OnQuotationChanged(QuotationInfo info, QuotationInfo infoOld)
		{
			// Name followed by the id in parentheses, for example "X" and "ab" give "X(ab)"; an
			// empty id leaves the name alone.
			contractName.Text = info.ContractName +
				(string.IsNullOrEmpty(info.ContractId) ? string.Empty : "(" + info.ContractId + ")");

			// Must run before the loops, which index buy and sell by the snapshot's array lengths.
			LevelInit(info.Buy.Length, info.Sell.Length);

			for(int i = 0; i < info.Buy.Length; ++i)
			{
				Label[] l0 = buy[i];
				Color l = XColors.Get(Colors, info.BasePrice, info.Buy[i][0]);
				(l0[1] as DrawingLabel).ForeColor = l;
				(l0[2] as DrawingLabel).ForeColor = l;
				// Zero marks an empty level and shows "-"; other prices are formatted with the
				// contract's decimal places.
				l0[1].Text = info.Buy[i][0] == 0 ? "-" : MoneyTransfer.AsPrice(info.Buy[i][0], info.PriceDecimalPlaces);
				l0[2].Text = info.Buy[i][1] == 0 ? "-" : info.Buy[i][1].ToString();
			}

			for(int i = 0; i < info.Sell.Length; ++i)
			{
				Label[] l0 = sell[i];
				Color l = XColors.Get(Colors, info.BasePrice, info.Sell[i][0]);
				(l0[1] as DrawingLabel).ForeColor = l;
				(l0[2] as DrawingLabel).ForeColor = l;
				l0[1].Text = info.Sell[i][0] == 0 ? "-" : MoneyTransfer.AsPrice(info.Sell[i][0], info.PriceDecimalPlaces);
				l0[2].Text = info.Sell[i][1] == 0 ? "-" : info.Sell[i][1].ToString();
			}

			Color newColor = XColors.Get(Colors, info.BasePrice, info.New);
			(newPrice as DrawingLabel).ForeColor = newColor;
			(newQtt as DrawingLabel).ForeColor = newColor;
			newPrice.Text = info.New == 0 ? "-" : MoneyTransfer.AsPrice(info.New, info.PriceDecimalPlaces);
			// A zero Qtt keeps the last quantity shown for the same contract; on a contract switch
			// it is rewritten, so a zero shows "-". On the first call infoOld is null and a zero
			// leaves the text unchanged.
			if(info.Qtt != 0 || (infoOld != null && !infoOld.ContractId.Equals(info.ContractId)))
			{
				newQtt.Text = info.Qtt == 0 ? "-" : info.Qtt.ToString();
			}

			highPrice.ForeColor = XColors.Get(Colors, info.BasePrice, info.High);
			highPrice.Text = info.High == 0 ? "-" : MoneyTransfer.AsPrice(info.High, info.PriceDecimalPlaces);
			lowPrice.ForeColor = XColors.Get(Colors, info.BasePrice, info.Low);
			lowPrice.Text = info.Low == 0 ? "-" : MoneyTransfer.AsPrice(info.Low, info.PriceDecimalPlaces);

			highLimitPrice.Text = info.UpLimit == 0 ? "-" : MoneyTransfer.AsPrice(info.UpLimit, info.PriceDecimalPlaces);
			lowLimitPrice.Text = info.DownLimit == 0 ? "-" : MoneyTransfer.AsPrice(info.DownLimit, info.PriceDecimalPlaces);

			averagePrice.ForeColor = XColors.Get(Colors, info.BasePrice, info.Average);
			averagePrice.Text = info.Average == 0 ? "-" : MoneyTransfer.AsPrice(info.Average, info.PriceDecimalPlaces);
			changePersent.ForeColor = XColors.Get(Colors, info.BasePrice, info.New);
			// The ratio does not depend on the storage scale: New 10500 and BasePrice 10000 give
			// 0.05, formatted as a percentage with the current culture.
			changePersent.Text = info.BasePrice == 0 || info.New == 0 ? "-" : (1.0 * (info.New - info.BasePrice) / info.BasePrice).ToString("P");

            dealQtt.Text = info.Volume == 0 ? "-" : info.Volume.ToString();
            positionQtt.ForeColor = XColors.Get(Colors, info.LastPosition, info.Position);
			// Shows the position with its change from LastPosition, for example 1200 and 1150 give
			// "1200 (50)".
			positionQtt.Text = info.Position == 0 ? "-" : info.Position + " (" + (info.Position - info.LastPosition) + ")";
			// Stored last so click handlers read ids from the snapshot that was just drawn.
			this.Tag = info;
		}

		private Thread timer;
		private ManualResetEvent mre = new ManualResetEvent(false);

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}

			// Wakes the refresh thread from its wait so it can see the disposed state.
			mre.Set();
			// If the refresh thread is blocked in Invoke waiting for this UI thread, Join cannot
			// succeed; the 10 ms limit keeps Dispose from hanging, and the thread is aborted
			// instead.
			if(!timer.Join(10))
			{
				timer.Abort();
			}
			mre.Close();
			base.Dispose(disposing);
		}
	}
}
