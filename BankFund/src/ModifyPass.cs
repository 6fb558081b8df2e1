using BankData;
using JALRITIA.Net;
using Client = BankData.Client;
using Message = JALRITIA.Net.Message;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BankFund
{
    /// <summary>
    /// 设置二级密码：未设置时初始化（109），已有密码时凭旧密码修改（108）；成功后 ModifyFlag 为真，窗体关闭
    /// </summary>
    public class ModifyPass : BaseForm
    {
        private readonly string passWord;
        private readonly Replies replies;
        private TextBox oldTextBox;
        private TextBox newTextBox;
        private TextBox confirmTextBox;
        private Button okButton;
        private Label messageLabel;

        public bool ModifyFlag { get; private set; }
        public string BankType { get; set; }
        public string MarketId { get; set; }
        public bool IsClearing { get; set; }
        public string OperatortId { get; set; }
        public string ClientID { get; set; }
        public string ClientName { get; set; }
        public string MerchantID { get; set; }
        public string MerchantName { get; set; }

        public ModifyPass(Client client, string marketId, string passWord, bool isClearing, IWin32Window owner, string operatorId, string bankType, string clientId)
        {
            this.passWord = passWord;
            this.MarketId = marketId;
            this.IsClearing = isClearing;
            this.Owner = owner as Form ?? (owner is Control ? ((Control)owner).FindForm() : null);
            this.OperatortId = operatorId;
            this.BankType = bankType;
            this.ClientID = clientId;
            InitializeComponent();
            this.replies = new Replies(this, client);
        }

        private void InitializeComponent()
        {
            this.Text = string.IsNullOrEmpty(this.passWord) ? "设置二级密码" : "修改二级密码";
            this.ClientSize = new Size(320, 190);
            TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(10) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.oldTextBox = new TextBox { Name = "oldTextBox", UseSystemPasswordChar = true };
            this.newTextBox = new TextBox { Name = "newTextBox", UseSystemPasswordChar = true };
            this.confirmTextBox = new TextBox { Name = "confirmTextBox", UseSystemPasswordChar = true };
            if (!string.IsNullOrEmpty(this.passWord))
            {
                BaseForm.AddRow(table, "原密码：", this.oldTextBox);
            }
            BaseForm.AddRow(table, "新密码：", this.newTextBox);
            BaseForm.AddRow(table, "确认密码：", this.confirmTextBox);
            this.okButton = new Button { Name = "okButton", Text = "确定", Dock = DockStyle.Bottom };
            this.okButton.Click += okButton_Click;
            this.messageLabel = new Label { Name = "messageLabel", Dock = DockStyle.Bottom, Height = 30, ForeColor = Color.Red, TextAlign = ContentAlignment.MiddleCenter };
            this.Controls.Add(table);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.okButton);
            this.AcceptButton = this.okButton;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (this.newTextBox.Text.Length == 0)
            {
                this.messageLabel.Text = "请输入新密码";
                return;
            }
            if (this.newTextBox.Text != this.confirmTextBox.Text)
            {
                this.messageLabel.Text = "两次输入的密码不一致";
                return;
            }
            this.okButton.Enabled = false;
            this.replies.Send(string.IsNullOrEmpty(this.passWord) ? Data.PublicData.InitPassword(this.MarketId, this.newTextBox.Text, this.OperatortId)
                : Data.PublicData.ModifyPassword(this.MarketId, this.newTextBox.Text, this.oldTextBox.Text, this.OperatortId), OnModified);
        }

        private void OnModified(Message reply)
        {
            this.okButton.Enabled = true;
            if (reply.Header.GetLong(Packet.RESPONSE_CODE) != 0)
            {
                this.messageLabel.Text = "密码设置失败";
                return;
            }
            this.ModifyFlag = true;
            this.Close();
        }
    }
}
