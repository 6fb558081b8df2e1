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
    /// 二级密码验证（107）；验证通过后 VerfyFlag 为真，窗体关闭，由 ClientShow 打开出入金窗体
    /// </summary>
    public class VerifyPassWord : BaseForm
    {
        private readonly Replies replies;
        private TextBox passwordTextBox;
        private Button okButton;
        private Label messageLabel;

        public bool VerfyFlag { get; private set; }
        public string BankType { get; set; }
        public string MarketId { get; set; }
        public bool IsClearing { get; set; }
        public string OperatortId { get; set; }
        public string ClientID { get; set; }
        public string ClientName { get; set; }
        public string MerchantID { get; set; }
        public string MerchantName { get; set; }

        public VerifyPassWord(Client client, string marketId, bool isClearing, string passWord, IWin32Window owner, string operatorId, string bankType, string clientId)
        {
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
            this.Text = "二级密码验证";
            this.ClientSize = new Size(320, 130);
            TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(10) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.passwordTextBox = new TextBox { Name = "passwordTextBox", UseSystemPasswordChar = true };
            BaseForm.AddRow(table, "二级密码：", this.passwordTextBox);
            this.okButton = new Button { Name = "okButton", Text = "确定", Location = new Point(120, 50), AutoSize = true };
            this.okButton.Click += okButton_Click;
            this.messageLabel = new Label { Name = "messageLabel", Dock = DockStyle.Bottom, Height = 30, ForeColor = Color.Red, TextAlign = ContentAlignment.MiddleCenter };
            this.Controls.Add(this.okButton);
            this.Controls.Add(table);
            this.Controls.Add(this.messageLabel);
            this.AcceptButton = this.okButton;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (this.passwordTextBox.Text.Length == 0)
            {
                this.messageLabel.Text = "请输入二级密码";
                return;
            }
            this.okButton.Enabled = false;
            this.replies.Send(Data.PublicData.PasswordVerify(this.MarketId, this.passwordTextBox.Text, this.OperatortId), OnVerified);
        }

        private void OnVerified(Message reply)
        {
            this.okButton.Enabled = true;
            if (reply.Header.GetLong(Packet.RESPONSE_CODE) != 0)
            {
                this.passwordTextBox.Text = string.Empty;
                this.messageLabel.Text = "二级密码错误";
                return;
            }
            this.VerfyFlag = true;
            this.Close();
        }
    }
}
