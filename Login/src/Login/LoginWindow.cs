using JALRITIA.Logs;
using JALRITIA.Net;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Message = JALRITIA.Net.Message;
using MessageBox = JALRITIA.DORVITEC.Controls.MessageBox;

namespace JALRITIA.DORVITEC.Login
{
    /// <summary>
    /// 登录窗口：选择服务器和语言，取验证码(3)，登录(2)，取行情地址(12 或 Quotation 文件)，
    /// 按 LoginParse 转换网关地址。结果由 Program 交给 SUCCESS_RUN。
    /// </summary>
    internal class LoginWindow : JALRITIA.DORVITEC.Controls.Form
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(LoginWindow));

        private Client client;
        private string sessionId;
        private ServerAddress server;
        private List<string> deleteUserIds = new List<string>();

        public bool Success { get; private set; }
        public string Ticket { get; private set; }
        public long OperatorId { get; private set; }
        public string LoginUserId { get; private set; }
        public string GatewayIp { get; private set; }
        public int GatewayPort { get; private set; }
        public string QuotationIP { get; private set; }
        public int QuotationPort { get; private set; }
        public string Locale { get; private set; }
        public string Password { get; private set; }
        public string ConnectIP { get; private set; }
        public int ConnectPort { get; private set; }
        public string MemberId { get; private set; }
        public string OpenDay { get; private set; }
        public string LastOpenDay { get; private set; }
        public long ServerTimeTicketsDif { get; private set; }

        /// <summary>
        /// 从最近用户列表中删除的用户
        /// </summary>
        public IEnumerable<string> DeleteUserIds
        {
            get { return deleteUserIds; }
        }

        private System.Windows.Forms.Label serverLabel;
        private System.Windows.Forms.ComboBox serverComboBox;
        private System.Windows.Forms.Label languageLabel;
        private System.Windows.Forms.ComboBox languageComboBox;
        private System.Windows.Forms.Label userLabel;
        private System.Windows.Forms.ComboBox userComboBox;
        private System.Windows.Forms.Button deleteUserButton;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.Label verCodeLabel;
        private System.Windows.Forms.TextBox verCodeTextBox;
        private System.Windows.Forms.PictureBox verCodePictureBox;
        private System.Windows.Forms.Label stateLabel;
        private System.Windows.Forms.Button loginButton;

        public LoginWindow(string[] users)
            : base()
        {
            this.InitializeComponent();

            this.TopWindowBackgroundImage = Properties.Resources.TopBackImage;
            this.TopWindowBackgroundImageLayout = ImageLayout.Stretch;
            this.BackgroundImage = Properties.Resources.BackImage;
            this.Icon = Properties.Resources.WindowIcon;

            if (users != null)
            {
                this.userComboBox.Items.AddRange(users);
                if (users.Length > 0)
                {
                    this.userComboBox.SelectedIndex = 0;
                }
            }
            this.languageComboBox.Items.AddRange(Language.All);
            this.languageComboBox.SelectedItem = Language.From(CultureInfo.CurrentUICulture, Language.zh_CN);
        }

        private void languageComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Language lang = this.languageComboBox.SelectedItem as Language;
            this.Locale = lang.Locale;
            SetLanguage.SetLang(lang.Locale, this, typeof(LoginWindow));

            this.serverComboBox.Items.Clear();
            this.serverComboBox.Items.AddRange(ServerAddress.Load(lang.Locale));
            if (this.serverComboBox.Items.Count > 0)
            {
                this.serverComboBox.SelectedIndex = 0;
            }
            else
            {
                this.Connect(null);
            }
        }

        private void serverComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.IsHandleCreated)
            {
                this.Connect(this.serverComboBox.SelectedItem as ServerAddress);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Connect(this.serverComboBox.SelectedItem as ServerAddress);
        }

        /// <summary>
        /// 断开原来的服务器，连接新选的服务器；初始化完成后取验证码。
        /// </summary>
        private void Connect(ServerAddress address)
        {
            Client old = this.client;
            this.client = null;
            if (old != null)
            {
                old.Close();
            }
            this.sessionId = null;
            this.server = address;
            this.verCodePictureBox.Image = null;
            if (address == null)
            {
                return;
            }
            this.stateLabel.Text = "正在连接服务器...";
            Client c = new Client();
            c.ConnectInited += client_ConnectInited;
            c.ConnectFailed += client_ConnectFailed;
            c.DisConnected += client_ConnectFailed;
            c.DataReceived += client_DataReceived;
            this.client = c;
            c.Connect(address.IP, address.Port);
        }

        private void client_ConnectInited(object sender, DataEventArgs<string, byte[]> e)
        {
            if (sender != this.client)
            {
                return;
            }
            this.sessionId = e.Data1;
            this.BeginInvoke(new MethodInvoker(delegate()
            {
                this.stateLabel.Text = "";
                this.RequestVerCode();
            }));
        }

        private void client_ConnectFailed(object sender, DataEventArgs<string> e)
        {
            if (sender != this.client)
            {
                return;
            }
            logger.Warn("Connect failed: " + this.server.Key);
            this.sessionId = null;
            this.BeginInvoke(new MethodInvoker(delegate()
            {
                this.stateLabel.Text = "连接服务器失败";
            }));
        }

        private void client_DataReceived(object sender, DataEventArgs<string, Message> e)
        {
            if (sender != this.client)
            {
                return;
            }
            Message message = e.Data2;
            message.ParseBody();
            this.BeginInvoke(new Action<Message>(OnResponse), message);
        }

        private bool Send(Message message)
        {
            SocketStandard socket = (this.client == null || this.sessionId == null) ? null : this.client[this.sessionId];
            if (socket == null)
            {
                this.stateLabel.Text = "连接服务器失败";
                return false;
            }
            socket.Send(message, null, null);
            return true;
        }

        private void RequestVerCode()
        {
            this.verCodeTextBox.Text = "";
            this.Send(VerCode.CreateRequest());
        }

        private void verCodePictureBox_Click(object sender, EventArgs e)
        {
            this.RequestVerCode();
        }

        private void deleteUserButton_Click(object sender, EventArgs e)
        {
            string user = this.userComboBox.Text;
            if (this.userComboBox.Items.Contains(user))
            {
                this.userComboBox.Items.Remove(user);
                this.deleteUserIds.Add(user);
                this.userComboBox.Text = "";
            }
        }

        private void loginButton_Click(object sender, EventArgs e)
        {
            this.LoginUserId = this.userComboBox.Text;
            this.Password = this.passwordTextBox.Text;
            this.Send(Login.CreateRequest(this.LoginUserId, this.Password, this.verCodeTextBox.Text, this.Locale, Application.ProductVersion));
        }

        /// <summary>
        /// 应答码(749)不为0时显示错误信息
        /// </summary>
        private bool CheckResponse(Message message)
        {
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (code == 0)
            {
                return true;
            }
            MessageBox.Show(this, JALRITIA.DORVITEC.Resources.GetResultCode(code), "错误", MessageBoxIcon.Error, "确定");
            return false;
        }

        private void OnResponse(Message message)
        {
            switch (message.Header.GetString("35"))
            {
                case VerCode.MessageType:
                    if (this.CheckResponse(message))
                    {
                        this.verCodePictureBox.Image = VerCode.ParseRequest(message);
                    }
                    break;
                case Login.MessageType:
                    this.OnLogin(message);
                    break;
                case QuotationRequest.MessageType:
                    if (this.CheckResponse(message))
                    {
                        QuotationRequest.Response response = QuotationRequest.ParseResponse(message);
                        this.QuotationIP = response.QuotationIp;
                        this.QuotationPort = response.QuotationPort;
                        this.Finish();
                    }
                    break;
            }
        }

        private void OnLogin(Message message)
        {
            if (!this.CheckResponse(message))
            {
                this.RequestVerCode();
                return;
            }
            Login.Response response = Login.ParseResponse(message);
            this.Ticket = response.Ticket;
            this.OperatorId = response.OperatorId;
            this.GatewayIp = response.GatewayIp;
            this.GatewayPort = response.GatewayPort;
            this.MemberId = response.MemberId;
            this.OpenDay = response.OpenDay;
            this.LastOpenDay = response.LastOpenDay;
            this.ServerTimeTicketsDif = message.Header.GetDate("52").Ticks - DateTime.Now.Ticks;

            // 登录服务器返回的网关地址，按 LoginParse 转换
            string key = string.Format(AddressParse.IpPortFormat, this.server.IP, this.server.Port);
            this.ConnectIP = this.GatewayIp;
            this.ConnectPort = this.GatewayPort;
            AddressParse[] parses = AddressParse.LoadParse();
            if (parses != null)
            {
                string gateway = string.Format(AddressParse.IpPortFormat, this.GatewayIp, this.GatewayPort);
                foreach (AddressParse parse in parses)
                {
                    if (parse.Key.Equals(key) && parse.KeyIpPort.Equals(gateway))
                    {
                        this.ConnectIP = parse.ParseIp;
                        this.ConnectPort = parse.ParsePort;
                        break;
                    }
                }
            }

            // 行情地址：先找 Quotation 文件，没有再向服务器要
            foreach (QuotationAddress address in QuotationAddress.Load())
            {
                if (address.Key.Equals(key))
                {
                    this.QuotationIP = address.Ip;
                    this.QuotationPort = address.Port;
                    this.Finish();
                    return;
                }
            }
            this.Send(QuotationRequest.CreateRequest(key));
        }

        private void Finish()
        {
            logger.Info("Login " + this.LoginUserId + " ok, operator " + this.OperatorId);
            this.Success = true;
            this.Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            this.Connect(null);
            base.OnFormClosed(e);
        }

        private void InitializeComponent()
        {
            this.serverLabel = new System.Windows.Forms.Label();
            this.serverComboBox = new System.Windows.Forms.ComboBox();
            this.languageLabel = new System.Windows.Forms.Label();
            this.languageComboBox = new System.Windows.Forms.ComboBox();
            this.userLabel = new System.Windows.Forms.Label();
            this.userComboBox = new System.Windows.Forms.ComboBox();
            this.deleteUserButton = new System.Windows.Forms.Button();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.verCodeLabel = new System.Windows.Forms.Label();
            this.verCodeTextBox = new System.Windows.Forms.TextBox();
            this.verCodePictureBox = new System.Windows.Forms.PictureBox();
            this.stateLabel = new System.Windows.Forms.Label();
            this.loginButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.verCodePictureBox)).BeginInit();
            this.SuspendLayout();

            this.serverLabel.BackColor = System.Drawing.Color.Transparent;
            this.serverLabel.Location = new System.Drawing.Point(20, 48);
            this.serverLabel.Name = "serverLabel";
            this.serverLabel.Size = new System.Drawing.Size(80, 21);
            this.serverLabel.Text = "服务器：";
            this.serverLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.serverComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.serverComboBox.Location = new System.Drawing.Point(104, 48);
            this.serverComboBox.Name = "serverComboBox";
            this.serverComboBox.Size = new System.Drawing.Size(200, 21);
            this.serverComboBox.TabIndex = 5;
            this.serverComboBox.SelectedIndexChanged += new System.EventHandler(this.serverComboBox_SelectedIndexChanged);

            this.languageLabel.BackColor = System.Drawing.Color.Transparent;
            this.languageLabel.Location = new System.Drawing.Point(20, 78);
            this.languageLabel.Name = "languageLabel";
            this.languageLabel.Size = new System.Drawing.Size(80, 21);
            this.languageLabel.Text = "语言：";
            this.languageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.languageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.languageComboBox.Location = new System.Drawing.Point(104, 78);
            this.languageComboBox.Name = "languageComboBox";
            this.languageComboBox.Size = new System.Drawing.Size(200, 21);
            this.languageComboBox.TabIndex = 6;
            this.languageComboBox.SelectedIndexChanged += new System.EventHandler(this.languageComboBox_SelectedIndexChanged);

            this.userLabel.BackColor = System.Drawing.Color.Transparent;
            this.userLabel.Location = new System.Drawing.Point(20, 108);
            this.userLabel.Name = "userLabel";
            this.userLabel.Size = new System.Drawing.Size(80, 21);
            this.userLabel.Text = "用户名：";
            this.userLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.userComboBox.Location = new System.Drawing.Point(104, 108);
            this.userComboBox.Name = "userComboBox";
            this.userComboBox.Size = new System.Drawing.Size(150, 21);
            this.userComboBox.TabIndex = 0;

            this.deleteUserButton.Location = new System.Drawing.Point(258, 107);
            this.deleteUserButton.Name = "deleteUserButton";
            this.deleteUserButton.Size = new System.Drawing.Size(46, 23);
            this.deleteUserButton.TabIndex = 7;
            this.deleteUserButton.Text = "删除";
            this.deleteUserButton.Click += new System.EventHandler(this.deleteUserButton_Click);

            this.passwordLabel.BackColor = System.Drawing.Color.Transparent;
            this.passwordLabel.Location = new System.Drawing.Point(20, 138);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(80, 21);
            this.passwordLabel.Text = "密码：";
            this.passwordLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.passwordTextBox.Location = new System.Drawing.Point(104, 138);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new System.Drawing.Size(200, 21);
            this.passwordTextBox.TabIndex = 1;
            this.passwordTextBox.UseSystemPasswordChar = true;

            this.verCodeLabel.BackColor = System.Drawing.Color.Transparent;
            this.verCodeLabel.Location = new System.Drawing.Point(20, 168);
            this.verCodeLabel.Name = "verCodeLabel";
            this.verCodeLabel.Size = new System.Drawing.Size(80, 21);
            this.verCodeLabel.Text = "验证码：";
            this.verCodeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.verCodeTextBox.Location = new System.Drawing.Point(104, 168);
            this.verCodeTextBox.Name = "verCodeTextBox";
            this.verCodeTextBox.Size = new System.Drawing.Size(90, 21);
            this.verCodeTextBox.TabIndex = 2;

            this.verCodePictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.verCodePictureBox.Location = new System.Drawing.Point(204, 164);
            this.verCodePictureBox.Name = "verCodePictureBox";
            this.verCodePictureBox.Size = new System.Drawing.Size(100, 30);
            this.verCodePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.verCodePictureBox.Click += new System.EventHandler(this.verCodePictureBox_Click);

            this.stateLabel.BackColor = System.Drawing.Color.Transparent;
            this.stateLabel.ForeColor = System.Drawing.Color.Red;
            this.stateLabel.Location = new System.Drawing.Point(20, 200);
            this.stateLabel.Name = "stateLabel";
            this.stateLabel.Size = new System.Drawing.Size(284, 21);
            this.stateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.loginButton.Location = new System.Drawing.Point(124, 226);
            this.loginButton.Name = "loginButton";
            this.loginButton.Size = new System.Drawing.Size(80, 26);
            this.loginButton.TabIndex = 3;
            this.loginButton.Text = "登录";
            this.loginButton.Click += new System.EventHandler(this.loginButton_Click);

            this.AcceptButton = this.loginButton;
            this.ClientSize = new System.Drawing.Size(330, 270);
            this.CloseableBox = true;
            this.Controls.Add(this.serverLabel);
            this.Controls.Add(this.serverComboBox);
            this.Controls.Add(this.languageLabel);
            this.Controls.Add(this.languageComboBox);
            this.Controls.Add(this.userLabel);
            this.Controls.Add(this.userComboBox);
            this.Controls.Add(this.deleteUserButton);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.verCodeLabel);
            this.Controls.Add(this.verCodeTextBox);
            this.Controls.Add(this.verCodePictureBox);
            this.Controls.Add(this.stateLabel);
            this.Controls.Add(this.loginButton);
            this.MaximizeBox = false;
            this.MinimizeBox = true;
            this.Name = "LoginWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登录";
            this.TopWindowBarVisible = true;
            ((System.ComponentModel.ISupportInitialize)(this.verCodePictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
