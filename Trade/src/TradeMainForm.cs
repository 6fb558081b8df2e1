using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;

using JALRITIA.Logs;
using JALRITIA.DORVITEC.Trade.Controls;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.DORVITEC.Trade.Quotation;
using BulletinInfo = JALRITIA.DORVITEC.Trade.Controls.BulletinInfo;
using BulletinType = JALRITIA.DORVITEC.Trade.Controls.BulletinType;
using MessageBox = JALRITIA.DORVITEC.Controls.MessageBox;
using QuotationClient = JALRITIA.DORVITEC.Trade.Quotation.QuotationClient;

namespace JALRITIA.DORVITEC.Trade
{
	/// <summary>
	/// Main window of the trade client: the quotation board above, the order entry and the trade
	/// pages below. It owns the gateway data (Datas), the quotation connection and the page events.
	/// </summary>
	public class TradeMainForm : JALRITIA.DORVITEC.Controls.Form
	{
		private Logger logger;
		private Datas datas;
		private ControlEvents events;
		private QuotationClient qc;
		private InitForm initForm;
		private QuotationControl quotationControl;
		private Shortcutses shortcutses;
		private System.Windows.Forms.Timer syncTimer;

		private Panel boardSpace;
		private Splitter boardSplitter;
		private SplitContainer tradeSplit;
		private FastOrderControl fastOrderControl;
		private System.Windows.Forms.TabControl tabControl;
		private ToolStripLabel statusLabel;
		private TabPage billTab;

		private string userId;
		private string openDay;

		/// <summary>True when the user logged out: Program then starts Login again.</summary>
		public bool ReLogin { get; private set; }

		public Datas Datas { get { return datas; } }

		public ControlEvents ControlEvents { get { return events; } }

		public TradeMainForm(string[] a)
		{
			logger = LoggerManager.GetLogger(GetType());
			userId = a[2];
			openDay = a[13];

			datas = new Datas(a[0], a[2], a[8], long.Parse(a[1]), IPAddress.Parse(a[3]), int.Parse(a[4]),
				Language.Parse(a[7], Language.zh_CN), Application.ProductVersion, IPAddress.Parse(a[9]), int.Parse(a[10]));
			events = new ControlEvents();
			qc = new QuotationClient(IPAddress.Parse(a[5]), int.Parse(a[6]), 5);
			qc.UserId = a[2];
			long dif;
			if (long.TryParse(a[15], out dif))
				qc.SystemTimeTicks = dif;
			initForm = new InitForm();
			shortcutses = new Shortcutses();

			InitializeComponent();

			// Handlers go on before Connect: DataIniting, DataInited and BoxMessaged are raised
			// without a null check, and the reconnect countdown needs a TimeToReConnect handler.
			datas.DataIniting += datas_DataIniting;
			datas.DataInited += datas_DataInited;
			datas.BoxMessaged += datas_BoxMessaged;
			datas.TimeToReConnect += datas_TimeToReConnect;
			datas.Exception += (s, e) => logger.Error(e.Data.Message, e.Data);
			datas.DataParsing += (s, e) => initForm.GatewayDataParsing(e.Data.DataLength, e.Data.LengthReceived);
			datas.ExchangeBulletined += datas_ExchangeBulletined;
			datas.FundInOutChecked += datas_FundInOutChecked;
			datas.ServerTimeSync += (s, e) => SetStatus(e.Data.ToString("yyyy-MM-dd HH:mm:ss"));
			datas.OrderItems.OrderDealBulletin += (s, e) =>
			{
				Play(SoundData.Get(userId).DealBulletinSound);
				SaveNotice(BulletinType.Deal, e.Data, e.Data.OrderQtt - e.Data.LeftQtt);
			};
			datas.OrderItems.OrderCancelBulletin += (s, e) =>
			{
				Play(SoundData.Get(userId).CancelBulletinSound);
				SaveNotice(BulletinType.Cancel, e.Data, e.Data.LeftQtt);
			};

			qc.StateChanged += qc_StateChanged;
			qc.TimeToReConnect += (s, e) => initForm.QuotationText(string.Format("行情 {0}秒后重连...", e.Data));
			qc.Exception += (s, e) => logger.Error(e.Data.Message, e.Data);
			// Quotes of the quotation client go into the data layer; the last init step waits for the first one.
			qc.QuotationChanged += (s, e) => datas.AddQuotation(ToTrade(e.Data));

			initForm.Abort += initForm_Abort;
		}

		private void InitializeComponent()
		{
			boardSpace = new Panel();
			boardSplitter = new Splitter();
			tradeSplit = new SplitContainer();
			fastOrderControl = new FastOrderControl();
			tabControl = new System.Windows.Forms.TabControl();
			statusLabel = new ToolStripLabel();
			syncTimer = new System.Windows.Forms.Timer();

			Text = "交易客户端";
			Icon = Properties.Resources.exbxg;
			TopWindowBackgroundImage = Properties.Resources.TopBackImage;
			TopWindowBackgroundImageLayout = ImageLayout.Stretch;
			BackgroundImage = Properties.Resources.QuotationBackImage;
			BackgroundImageLayout = ImageLayout.Tile;
			KeyPreview = true;
			StartPosition = FormStartPosition.CenterScreen;
			Size = new System.Drawing.Size(1200, 860);

			boardSpace.Dock = DockStyle.Top;
			boardSplitter.Dock = DockStyle.Top;
			tradeSplit.Dock = DockStyle.Fill;
			fastOrderControl.Dock = DockStyle.Fill;
			tabControl.Dock = DockStyle.Fill;
			tradeSplit.Panel1.Controls.Add(fastOrderControl);
			tradeSplit.Panel2.Controls.Add(tabControl);
			Controls.Add(tradeSplit);
			tradeSplit.BringToFront();
			// The board comes with the init data, after the handles are made; its room and the
			// splitter are kept from the start, so the order entry gets the height it keeps (Mono
			// fixes the anchors of its multiline result box when the box's handle is made).
			boardSpace.Height = tradeSplit.Height / 2;
			Controls.Add(boardSpace);
			Controls.Add(boardSplitter);
			// Docked in reverse order: the top bar, the board, the splitter, then the trade part.
			Controls.SetChildIndex(boardSplitter, 1);
			Controls.SetChildIndex(boardSpace, 2);

			AddPage("资金", Keys.F1, new AccountControl());
			AddPage("委托", Keys.F2, new OrdersPage());
			AddPage("撤单", Keys.F3, new CancelPage());
			AddPage("成交", Keys.F4, new DealsPage());
			AddPage("持仓", Keys.F5, new PositionPage());
			AddPage("持仓明细", Keys.F6, new PositionDetailPage());
			AddPage("合约信息", Keys.F7, new ContractInfoPage());
			AddPage("公告", Keys.F8, new BulletinPage());
			billTab = AddPage("账单", Keys.F9, new BillPage());
			AddPage("声音设置", Keys.F10, new SoundSetPage());
			AddPage("用户设置", Keys.F11, new UserSetPage());
			tabControl.SelectedIndexChanged += tabControl_SelectedIndexChanged;

			ToolStripButton password = new ToolStripButton("修改密码");
			password.Alignment = ToolStripItemAlignment.Right;
			password.Click += (s, e) => ChangePassword();
			ToolStripButton logout = new ToolStripButton("注销");
			logout.Alignment = ToolStripItemAlignment.Right;
			logout.Click += (s, e) => LogOut();
			AddTopWindowBarItem(logout);
			AddTopWindowBarItem(password);
			AddTopWindowBarItem(statusLabel);

			// The server clock is asked for once a minute; the answer comes as ServerTimeSync.
			syncTimer.Interval = 60000;
			syncTimer.Tick += (s, e) => datas.SyncServerTime();
		}

		private TabPage AddPage(string name, Keys keys, TradeControl control)
		{
			TabPage page = new TabPage(name + "(" + keys + ")");
			control.Dock = DockStyle.Fill;
			page.Controls.Add(control);
			tabControl.TabPages.Add(page);
			shortcutses[page] = new Shortcuts(name, keys, page);
			return page;
		}

		#region Start

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			tradeSplit.SplitterDistance = 420;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			initForm.GatewayText(null, null, "正在连接交易服务器...");
			initForm.QuotationText("正在连接行情服务器...");
			datas.Connect();
			qc.Connect();
			initForm.ShowDialog(this);
			if (initForm.IsAbort)
				return;
			syncTimer.Start();
			datas.SyncServerTime();
			// The day's bill is shown once a day.
			if (!ReportReadLog.CheckRead(userId, openDay))
			{
				tabControl.SelectedTab = billTab;
				ReportReadLog.UpdateRead(userId, openDay);
			}
			if (PasswordRemindData.NeedRemind(userId))
			{
				PasswordRemindData.WriteRemind(userId);
				if (MessageBox.Show(this, "您的密码已经较长时间未修改，是否现在修改？", "提示", MessageBoxIcon.Question, "修改(&Y)", "取消(&C)") == 0)
					ChangePassword();
			}
		}

		private void datas_DataIniting(object sender, DataEventArgs<int, int, MessageType> e)
		{
			initForm.GatewayText(e.Data1, e.Data2, "正在加载数据 " + e.Data3 + "...");
		}

		private void datas_DataInited(object sender, DataEventArgs<int> e)
		{
			BeginInvoke((Action)OnDataInited);
		}

		private void OnDataInited()
		{
			// The list pages wait for LocalChanged, so the local exchange is set before they
			// are activated.
			datas.LocalExchange = datas.ExchangeItems.Exchanges[0];

			if (quotationControl == null)
			{
				Dictionary<string, bool> dicBrokerContract = new Dictionary<string, bool>();
				List<ContractClassify> classifies = new List<ContractClassify>();
				datas.ContractItems.Look(delegate(ICollection<ContractInfo> cs)
				{
					foreach (ContractInfo c in cs)
					{
						GoodsInfo g = datas.GoodsItems[c.GoodsId];
						dicBrokerContract[c.ExchangeId + "\0" + c.ContractId] = g != null && g.IsBelongBroker;
						classifies.Add(new ContractClassify(c.ExchangeId, c.ContractId, c.ContractName, c.GoodsId, g == null ? c.GoodsId : g.GoodsName, c.PriceDecimalPlaces));
					}
				});
				quotationControl = new QuotationControl(qc, dicBrokerContract);
				// The board takes its room on top, with a height of its own that its row-height
				// buttons change; the splitter under it drags that height, the trade part takes the rest.
				quotationControl.Dock = DockStyle.Top;
				quotationControl.Height = boardSpace.Height;
				SuspendLayout();
				Controls.Remove(boardSpace);
				Controls.Add(quotationControl);
				Controls.SetChildIndex(quotationControl, 2);
				ResumeLayout();
				// Its refresh thread invokes on it as soon as quotes come: the handle must exist.
				quotationControl.Handle.ToString();
				quotationControl.SetContractClassifis(classifies.ToArray());
				quotationControl.ItemClicked += (s, e) => events.FireContractQuotationClicked(s,
					new Controls.ContractQuotationEventArgs(e.ExchangeId, e.ContractId, e.TypeCode, e.Value, e.Level));
				quotationControl.ListSelectedItemChanged += (s, e) =>
				{
					ContractInfo c = datas.ContractItems[e.Data.ExchangeId, e.Data.ContractId];
					if (c != null)
						events.FireQuotationRowClicked(s, c);
				};
				JALRITIA.DORVITEC.Controls.DORVITECControl.FireActive(quotationControl, this, null, null);
				TradeControl.FireActive(fastOrderControl, this, datas, datas, events);
				foreach (TabPage page in tabControl.TabPages)
					TradeControl.FireActive(page, this, datas, datas, events);
			}
			initForm.GatewayOver();
		}

		private void qc_StateChanged(object sender, Quotation.DataEventArgs<QuotationState> e)
		{
			switch (e.Data)
			{
				case QuotationState.Connecting: initForm.QuotationText("正在连接行情服务器..."); break;
				case QuotationState.ConnectIniting: initForm.QuotationText("正在登录行情服务器..."); break;
				case QuotationState.ConnectFailed: initForm.QuotationText("连接行情服务器失败"); break;
				case QuotationState.DisConnected: initForm.QuotationText("与行情服务器断开"); break;
				case QuotationState.ConnectInited: initForm.QuotationOver(); break;
			}
		}

		private static QuotationInfo ToTrade(Quotation.QuotationInfo q)
		{
			return new QuotationInfo(q.Sequence, q.DateTime, q.DateTimeTicks, q.ContractId, q.ExchangeId, q.Open, q.High, q.Low, q.New,
				q.LastClose, q.Average, q.Volume, q.Amount, q.Position, q.Qtt, q.DownLimit, q.UpLimit, q.BalancePrice, q.ContractName,
				q.BasePrice, q.LastPosition, q.Buy, q.Sell);
		}

		#endregion

		#region Server messages

		private void datas_BoxMessaged(BoxMessage message)
		{
			switch (message)
			{
				case BoxMessage.ForceOut:
				case BoxMessage.OtherLoginToOut:
				case BoxMessage.IllegalForceOut:
					BeginInvoke((Action)(() =>
					{
						MessageBox.Show(this, message == BoxMessage.OtherLoginToOut ? "您的账号已在其他地方登录" : "您已被强制退出", "提示", MessageBoxIcon.Warning, "确定");
						ReLogin = true;
						Close();
					}));
					break;
				default:
					if (!initForm.IsDisposed && initForm.Visible)
						initForm.GatewayText(null, null, message.ToString());
					SetStatus(message.ToString());
					break;
			}
		}

		private void datas_TimeToReConnect(object sender, DataEventArgs<int> e)
		{
			SetStatus(string.Format("{0}秒后重连...", e.Data));
		}

		private void datas_ExchangeBulletined(object sender, DataEventArgs<ExchangeBulletin> e)
		{
			ExchangeBulletin b = e.Data;
			BeginInvoke((Action)(() =>
			{
				Play(SoundData.Get(userId).MarketBulletinSound);
				if (b.Style == BulletinDisplayStyle.Pop)
				{
					List<BulletinForm.ShowData> list = new List<BulletinForm.ShowData>();
					// The push (910) carries no invalid time: none, as 416 reads a bulletin without one.
					list.Add(new BulletinForm.ShowData { ID = b.Id, Title = b.Title, Content = b.Context, Time = b.EffectiveTime, InvalidTime = DateTime.MaxValue });
					new BulletinForm(list, BulletinForm.ShowTypeEnum.Bulletin, datas).Show(this);
				}
				else
					ShowDesktopMessage(b.Title, b.Context);
			}));
		}

		private void datas_FundInOutChecked(object sender, DataEventArgs<int, long, bool> e)
		{
			string text = string.Format("{0}{1} {2}", e.Data1 == 1 ? "入金" : "出金", e.Data3 ? "成功" : "失败", StringUtils.AsMoney(e.Data2));
			BeginInvoke((Action)(() => ShowDesktopMessage(text, text)));
		}

		private void ShowDesktopMessage(string title, string content)
		{
			DesktopMessageForm form = new DesktopMessageForm();
			form.Text = title;
			form.Content = content;
			form.StartPosition = FormStartPosition.Manual;
			form.Location = DesktopMessageForm.NewLocation(form.Width, form.Height);
			form.Show();
		}

		/// <summary>
		/// A deal or cancel notice of the user's orders goes unread into the local notices that
		/// BulletinPage lists (通知查询), in the order entry's wording: the quantity dealt so far,
		/// or the quantity cancelled.
		/// </summary>
		private void SaveNotice(BulletinType type, OrderInfo o, long qtt)
		{
			ContractInfo c = datas.ContractItems[o.ExchangeId, o.ContractId];
			string text = string.Format("合同{0}: 以价格{1}{2} {3}{4} {5}手", o.ContractId,
				StringUtils.AsPrice(o.OrderPrice, c.PriceDecimalPlaces), c.PriceUnit,
				o.BuyDirection ? "买入" : "卖出", new OrderTypes(o.OffsetFlag, o.OrderType).Text, qtt);
			BulletinData.Modify(userId, new BulletinInfo(type, o.ExchangeId, o.ContractId,
				BulletinData.ParseBulletinType(type) + " " + o.ContractId, text, DateTime.Now, false));
		}

		private static void Play(Sound sound)
		{
			if (sound != null)
				sound.Play();
		}

		private void SetStatus(string text)
		{
			if (!IsHandleCreated || IsDisposed)
				return;
			BeginInvoke((Action)(() => statusLabel.Text = text));
		}

		#endregion

		#region User actions

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (ExtendsCall.OnKeyDown(e, this, datas, datas, events))
			{
				e.Handled = true;
				return;
			}
			Shortcuts shortcuts = shortcutses[e.KeyData];
			if (shortcuts != null)
			{
				tabControl.SelectedTab = shortcuts.TabPage;
				e.Handled = true;
			}
		}

		private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (tabControl.SelectedTab != null && quotationControl != null)
				TradeControl.FireActive(tabControl.SelectedTab, this, datas, datas, events);
		}

		private void ChangePassword()
		{
			using (PasswordForm form = new PasswordForm())
			{
				if (form.ShowDialog(this) != DialogResult.OK)
					return;
				// Only the reply's result gets a box, not the connection's notices (ConnectingA, ...).
				datas.ChangePassword(form.OldPassword, form.NewPassword, m =>
				{
					if (m == BoxMessage.ChangePasswordSuccess || m == BoxMessage.ChangePasswordFail)
						BeginInvoke((Action)(() => MessageBox.Show(this, m == BoxMessage.ChangePasswordSuccess ? "密码修改成功" : "密码修改失败", "提示",
							m == BoxMessage.ChangePasswordSuccess ? MessageBoxIcon.Information : MessageBoxIcon.Error, "确定")));
				});
			}
		}

		private void LogOut()
		{
			ReLogin = true;
			Close();
		}

		private void initForm_Abort(object sender, DataEventArgs<bool> e)
		{
			ReLogin = e.Data;
			BeginInvoke((Action)Close);
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			if (e.Cancel)
				return;
			syncTimer.Stop();
			if (quotationControl != null)
			{
				JALRITIA.DORVITEC.Controls.DORVITECControl.FireInactive(quotationControl, this);
				// The board's refresh thread invokes on it; it stops on Dispose, so the board goes
				// before the window's handle does.
				quotationControl.Dispose();
			}
			foreach (TabPage page in tabControl.TabPages)
				JALRITIA.DORVITEC.Controls.DORVITECControl.FireInactive(page, this);
			datas.Close();
			qc.Close();
		}

		#endregion
	}
}
