using BankData;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.Net;
using Client = BankData.Client;
using Message = JALRITIA.Net.Message;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BankFund
{
    /// <summary>
    /// 银行转账面板的基类：币种、金额、密码、备注及入金/出金/查询余额/签约/解约按钮。
    /// 各银行面板只给出本行的请求报文（BankData.Data.*）和应答的解读。
    /// </summary>
    public abstract class BaseControl : UserControl
    {
        protected enum Operate
        {
            FundIn,
            FundOut,
            Query,
            SignOn,
            SignOff
        }

        private static readonly string[] OperateNames = { "入金", "出金", "查询余额", "签约", "解约" };

        protected Client client;
        protected string marketId;
        protected string operatorId;
        protected string clientId;
        internal Replies replies;

        protected TableLayoutPanel table;
        protected ComboBox currencyComboBox;
        protected MoneyTextBox moneyTextBox;
        protected TextBox passwordTextBox;
        protected TextBox remarkTextBox;
        protected Label messageLabel;
        private FlowLayoutPanel buttonPanel;

        private readonly Operate[] operates;
        private readonly Operate[] passwords;
        private Operate pending;
        protected long amount;
        private string currency;

        /// <summary>
        /// operates：本行提供的操作；passwords：需要输入密码的操作
        /// </summary>
        protected BaseControl(string clientId, Operate[] operates, params Operate[] passwords)
        {
            this.clientId = clientId;
            this.operates = operates;
            this.passwords = passwords;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.table = new TableLayoutPanel { Name = "table", ColumnCount = 2, Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(10) };
            this.table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            this.table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.currencyComboBox = new ComboBox { Name = "currencyComboBox", DropDownStyle = ComboBoxStyle.DropDownList };
            this.moneyTextBox = new MoneyTextBox { Name = "moneyTextBox", Multiline = false, NegativeEnabled = false, EnabelShowToolTip = true };
            this.passwordTextBox = new TextBox { Name = "passwordTextBox", UseSystemPasswordChar = true };
            this.remarkTextBox = new TextBox { Name = "remarkTextBox" };
            this.buttonPanel = new FlowLayoutPanel { Name = "buttonPanel", Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(95, 0, 0, 0) };
            this.messageLabel = new Label { Name = "messageLabel", Dock = DockStyle.Top, AutoSize = false, Height = 40, ForeColor = Color.Blue, Padding = new Padding(100, 5, 0, 0) };

            BaseForm.AddRow(this.table, "币种：", this.currencyComboBox);
            BaseForm.AddRow(this.table, "金额：", this.moneyTextBox);
            if (this.passwords.Length > 0)
            {
                BaseForm.AddRow(this.table, "密码：", this.passwordTextBox);
            }
            BaseForm.AddRow(this.table, "备注：", this.remarkTextBox);
            foreach (Operate op in this.operates)
            {
                Operate o = op;
                Button button = new Button { Text = OperateNames[(int)op], Name = op.ToString(), AutoSize = true };
                button.Click += (s, e) => Do(o);
                this.buttonPanel.Controls.Add(button);
            }

            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.table);
            this.Size = new Size(420, 260);
        }

        /// <summary>
        /// 出入金窗体传入连接及市场、操作员，并取币种
        /// </summary>
        internal virtual void Init(Client client, string marketId, string operatorId)
        {
            this.client = client;
            this.marketId = marketId;
            this.operatorId = operatorId;
            this.replies = new Replies(this, client);
            this.replies.Send(Data.PublicData.GetCurrencyInfo(marketId, operatorId), OnCurrencies);
        }

        private void OnCurrencies(Message reply)
        {
            var list = new System.Collections.Generic.List<UtilClass.ComboxData>();
            for (int i = 0; i < reply.Count; i++)
            {
                list.Add(new UtilClass.ComboxData { DataValue = reply[i].GetString(Data.PublicData.Response.ICBC_CURRENCY_ID), DataName = reply[i].GetString(Data.PublicData.Response.ICBC_CURRENCY_NAME) });
            }
            UtilClass.BindDataSource(list, this.currencyComboBox);
            if (list.Count > 0)
            {
                this.currencyComboBox.SelectedIndex = 0;
            }
        }

        private void Do(Operate op)
        {
            this.amount = 0;
            if (op == Operate.FundIn || op == Operate.FundOut)
            {
                if (this.moneyTextBox.Value <= 0)
                {
                    ShowMessage("请输入正确的金额");
                    return;
                }
                this.amount = UtilClass.MoneyTransfer.DisplayToStorage(this.moneyTextBox.Value);
            }
            if (this.passwords.Contains(op) && this.passwordTextBox.Text.Length == 0)
            {
                ShowMessage("请输入密码");
                return;
            }
            UtilClass.ComboxData cur = this.currencyComboBox.SelectedItem as UtilClass.ComboxData;
            this.currency = cur == null ? null : cur.DataValue;
            this.pending = op;
            Message message = Request(op, this.amount, this.currency, this.passwordTextBox.Text, this.remarkTextBox.Text);
            if (message != null)
            {
                Send(message);
            }
        }

        /// <summary>
        /// 发出请求并等待同类型的应答
        /// </summary>
        protected void Send(Message message)
        {
            this.buttonPanel.Enabled = false;
            ShowMessage("正在处理，请稍候...");
            this.replies.Send(message, OnReply);
        }

        private void OnReply(Message reply)
        {
            Message next = Next(this.pending, reply);
            if (next != null)
            {
                this.replies.Send(next, OnReply);
                return;
            }
            this.buttonPanel.Enabled = true;
            bool ok;
            ShowMessage(Result(this.pending, reply, out ok));
            if (!ok)
            {
                return;
            }
            if (this.pending == Operate.FundIn || this.pending == Operate.FundOut)
            {
                this.client.OnFundInOut(this.currency, this.pending == Operate.FundIn, this.amount);
                this.moneyTextBox.Value = 0;
            }
            else if (this.pending == Operate.SignOn)
            {
                this.clientId = SignedClientId(reply);
                this.client.OnClientIdChanged(this.clientId);
            }
        }

        protected void ShowMessage(string text)
        {
            this.messageLabel.Text = text;
        }

        /// <summary>
        /// 本行的请求报文
        /// </summary>
        protected abstract Message Request(Operate op, long amount, string currency, string password, string remark);

        /// <summary>
        /// 需要先取流水号等的银行：由应答得出真正的请求；null 表示应答已是结果
        /// </summary>
        protected virtual Message Next(Operate op, Message reply)
        {
            return null;
        }

        /// <summary>
        /// 应答的结果：749 为 0 即成功，附上本行应答的说明或余额
        /// </summary>
        protected virtual string Result(Operate op, Message reply, out bool ok)
        {
            ok = reply.Header.GetLong(Packet.RESPONSE_CODE) == 0;
            string detail = reply.Count > 0 ? Detail(op, reply) : null;
            return OperateNames[(int)op] + (ok ? "成功" : "失败") + (string.IsNullOrEmpty(detail) ? "" : "：" + detail);
        }

        /// <summary>
        /// 应答中本行的说明（或查询的余额）
        /// </summary>
        protected virtual string Detail(Operate op, Message reply)
        {
            return null;
        }

        /// <summary>
        /// 签约后的客户编号
        /// </summary>
        protected virtual string SignedClientId(Message reply)
        {
            return this.clientId;
        }

        /// <summary>
        /// 以分为单位的余额文本
        /// </summary>
        protected static string Balance(string overage)
        {
            long fund;
            return "银行余额 " + (long.TryParse(overage, out fund) ? UtilClass.MoneyTransfer.StorageToAccountDisplay(fund) : overage);
        }
    }
}
