using BankData;
using JALRITIA.Net;
using Client = BankData.Client;
using Message = JALRITIA.Net.Message;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BankFund
{
    /// <summary>
    /// 出入金窗体：银行转账面板，以及出入金记录的查询（110）和出金申请的撤销（111）
    /// </summary>
    public class FundMangement : BaseForm
    {
        private readonly string marketId;
        private readonly bool isClearing;
        private readonly string operatorId;
        private readonly Replies replies;

        private TabControl tabControl;
        private ComboBox typeComboBox;
        private ComboBox stateComboBox;
        private DateTimePicker startPicker;
        private DateTimePicker endPicker;
        private Button queryButton;
        private Button cancelButton;
        private ListView logListView;
        private Label logLabel;

        public FundMangement(Client client, string marketId, bool isClearing, BaseControl bankCtrl, string operatorId)
        {
            this.marketId = marketId;
            this.isClearing = isClearing;
            this.operatorId = operatorId;
            InitializeComponent(bankCtrl);
            this.replies = new Replies(this, client);
            bankCtrl.Init(client, marketId, operatorId);
        }

        private void InitializeComponent(BaseControl bankCtrl)
        {
            this.Text = "银行转账";
            this.ClientSize = new Size(620, 400);
            this.tabControl = new TabControl { Name = "tabControl", Dock = DockStyle.Fill };
            TabPage bankPage = new TabPage("转账");
            bankCtrl.Dock = DockStyle.Fill;
            bankPage.Controls.Add(bankCtrl);

            TabPage logPage = new TabPage("出入金查询");
            this.typeComboBox = new ComboBox { Name = "typeComboBox", DropDownStyle = ComboBoxStyle.DropDownList, Width = 70 };
            this.stateComboBox = new ComboBox { Name = "stateComboBox", DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
            this.startPicker = new DateTimePicker { Name = "startPicker", Format = DateTimePickerFormat.Short, Width = 100, Value = DateTime.Today };
            this.endPicker = new DateTimePicker { Name = "endPicker", Format = DateTimePickerFormat.Short, Width = 100, Value = DateTime.Today };
            this.queryButton = new Button { Name = "queryButton", Text = "查询", AutoSize = true };
            this.cancelButton = new Button { Name = "cancelButton", Text = "撤销", AutoSize = true };
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            bar.Controls.AddRange(new Control[] { this.typeComboBox, this.stateComboBox, this.startPicker, this.endPicker, this.queryButton, this.cancelButton });
            this.logListView = new ListView { Name = "logListView", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, CheckBoxes = true };
            foreach (string column in new[] { "编号", "时间", "币种", "金额", "类型", "状态", "备注" })
            {
                this.logListView.Columns.Add(column, column == "时间" ? 130 : 75);
            }
            this.logLabel = new Label { Name = "logLabel", Dock = DockStyle.Bottom, Height = 24, ForeColor = Color.Blue };
            logPage.Controls.Add(this.logListView);
            logPage.Controls.Add(bar);
            logPage.Controls.Add(this.logLabel);

            this.tabControl.TabPages.Add(bankPage);
            this.tabControl.TabPages.Add(logPage);
            this.Controls.Add(this.tabControl);

            UtilClass.BindDataSource(UtilClass.FundType, this.typeComboBox);
            this.typeComboBox.SelectedIndexChanged += typeComboBox_SelectedIndexChanged;
            this.typeComboBox.SelectedIndex = 0;
            this.queryButton.Click += queryButton_Click;
            this.cancelButton.Click += cancelButton_Click;
        }

        /// <summary>
        /// 状态列表随类型：结算（银行）会员分入金、出金状态，非结算会员用记账状态
        /// </summary>
        private void typeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool isIn = this.typeComboBox.SelectedIndex == 0;
            UtilClass.BindDataSource(this.isClearing ? (isIn ? UtilClass.SFundInState : UtilClass.SFundOutState) : UtilClass.NSFundInOutState, this.stateComboBox);
            this.stateComboBox.Items.Insert(0, new UtilClass.ComboxData { DataName = "全部", DataValue = "" });
            this.stateComboBox.SelectedIndex = 0;
        }

        private void queryButton_Click(object sender, EventArgs e)
        {
            string type = ((UtilClass.ComboxData)this.typeComboBox.SelectedItem).DataValue;
            string state = ((UtilClass.ComboxData)this.stateComboBox.SelectedItem).DataValue;
            this.logLabel.Text = "正在查询...";
            this.replies.Send(Data.PublicData.QueryFundState(this.marketId, type, state, this.startPicker.Value.Date, this.endPicker.Value.Date.AddDays(1), this.operatorId), OnQueried);
        }

        private void OnQueried(Message reply)
        {
            this.logListView.Items.Clear();
            if (reply.Header.GetLong(Packet.RESPONSE_CODE) != 0)
            {
                this.logLabel.Text = "查询失败";
                return;
            }
            for (int i = 0; i < reply.Count; i++)
            {
                DataRow row = reply[i];
                Data.PublicData.Response.FundInOutLog log = new Data.PublicData.Response.FundInOutLog
                {
                    ID = row.GetLong(Data.PublicData.Response.ID),
                    TransferTime = row.GetDate(Data.PublicData.Response.TRANSFER_TIME),
                    Currency = row.GetString(Data.PublicData.Response.CURRENCY),
                    Fund = row.GetLong(Data.PublicData.Response.FUND),
                    Type = row.GetString(Data.PublicData.Response.TYPE),
                    StateName = UtilClass.ParseInOutState(row.GetString(Data.PublicData.Response.STATE))
                };
                UtilClass.ComboxData type = UtilClass.FundType.Find(t => t.DataValue == log.Type);
                this.logListView.Items.Add(new ListViewItem(new[] { log.ID.ToString(), log.TransferTime.ToString("yyyy-MM-dd HH:mm:ss"), log.Currency,
                    UtilClass.MoneyTransfer.StorageToAccountDisplay(log.Fund), type == null ? log.Type : type.DataName, log.StateName,
                    row.GetString(Data.PublicData.Response.REMARK) }) { Tag = log });
            }
            this.logLabel.Text = "共 " + reply.Count + " 条";
        }

        /// <summary>
        /// 撤销勾选的出入金记录
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            List<long> ids = new List<long>();
            foreach (ListViewItem item in this.logListView.CheckedItems)
            {
                ids.Add(((Data.PublicData.Response.FundInOutLog)item.Tag).ID);
            }
            if (ids.Count == 0)
            {
                this.logLabel.Text = "请勾选要撤销的记录";
                return;
            }
            this.replies.Send(Data.PublicData.CancleFund(this.marketId, ids, this.operatorId), OnCanceled);
        }

        private void OnCanceled(Message reply)
        {
            List<string> results = new List<string>();
            for (int i = 0; i < reply.Count; i++)
            {
                results.Add(reply[i].GetString(Data.PublicData.Response.CANCLE_ID) + " " + reply[i].GetString(Data.PublicData.Response.CANCLE_RESLUT));
            }
            this.logLabel.Text = (reply.Header.GetLong(Packet.RESPONSE_CODE) == 0 ? "撤销完成：" : "撤销失败：") + string.Join("，", results);
            queryButton_Click(this, EventArgs.Empty);
        }
    }
}
