using BankData;
using JALRITIA.Net;
using Client = BankData.Client;
using Message = JALRITIA.Net.Message;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BankFund
{
    /// <summary>
    /// 浙商银行：签约（181，选开户支行）、入金（183）、出金（184）都凭短信验证码（180）；解约（182）、查询签约信息（189）。
    /// 支行由省份、城市、总行逐级查出（185-188）。
    /// </summary>
    public class CZB : BaseControl
    {
        private readonly ClientShow.OperateParam param;
        private readonly TextBox vecodeTextBox = new TextBox();
        private readonly ComboBox provinceComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cityComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox bankComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox branchComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private string applySeq;

        public CZB(string clientId, ClientShow.OperateParam param)
            : base(clientId, new[] { Operate.FundIn, Operate.FundOut, Operate.Query, Operate.SignOn, Operate.SignOff })
        {
            this.param = param;
            BaseForm.AddRow(table, "验证码：", vecodeTextBox);
            BaseForm.AddRow(table, "省份：", provinceComboBox);
            BaseForm.AddRow(table, "城市：", cityComboBox);
            BaseForm.AddRow(table, "银行：", bankComboBox);
            BaseForm.AddRow(table, "开户支行：", branchComboBox);
            provinceComboBox.SelectedIndexChanged += (s, e) => replies.Send(Data.BaseData.Request.City(marketId, operatorId, provinceComboBox.Text),
                m => Fill(cityComboBox, Data.BaseData.Response.City.Parse(m)));
            cityComboBox.SelectedIndexChanged += (s, e) => replies.Send(Data.BaseData.Request.Bank(marketId, operatorId, provinceComboBox.Text, cityComboBox.Text),
                m => Fill(bankComboBox, Data.BaseData.Response.Bank.Parse(m)));
            bankComboBox.SelectedIndexChanged += (s, e) => replies.Send(Data.BaseData.Request.BankBranch(marketId, operatorId, provinceComboBox.Text, cityComboBox.Text, bankComboBox.Text),
                m => Fill(branchComboBox, Data.BaseData.Response.BankBranch.Parse(m)));
        }

        internal override void Init(Client client, string marketId, string operatorId)
        {
            base.Init(client, marketId, operatorId);
            replies.Send(Data.BaseData.Request.Province(marketId, operatorId), m => Fill(provinceComboBox, Data.BaseData.Response.Province.Parse(m)));
        }

        private static void Fill<T>(ComboBox comboBox, List<T> items)
        {
            comboBox.Items.Clear();
            foreach (T item in items)
            {
                comboBox.Items.Add(item);
            }
        }

        protected override Message Request(Operate op, long amount, string currency, string password, string remark)
        {
            if (op == Operate.Query)
            {
                return Data.CZBData.QuerySignInfo(marketId, operatorId);
            }
            if (op == Operate.SignOff)
            {
                return Data.CZBData.SignOff(marketId, operatorId, remark);
            }
            Data.BaseData.BankBranchInfo branch = branchComboBox.SelectedItem as Data.BaseData.BankBranchInfo;
            if (op == Operate.SignOn && branch == null)
            {
                ShowMessage("请选择开户支行");
                return null;
            }
            // 没有验证码时先申请短信验证码，收到后再次提交
            if (vecodeTextBox.Text.Length == 0 || applySeq == null)
            {
                return Data.CZBData.Vecode(marketId, operatorId, param.ContractMobile, ((int)op).ToString(), amount);
            }
            string vecode = vecodeTextBox.Text;
            vecodeTextBox.Text = string.Empty;
            switch (op)
            {
                case Operate.FundIn:
                    return Data.CZBData.FundIn(marketId, operatorId, vecode, applySeq, amount, remark);
                case Operate.FundOut:
                    return Data.CZBData.FundOut(marketId, operatorId, vecode, applySeq, amount, remark);
                default:
                    return Data.CZBData.SignOn(marketId, operatorId, vecode, applySeq, remark, branch.BankBranchID);
            }
        }

        protected override string Result(Operate op, Message reply, out bool ok)
        {
            if (reply.Header.GetString(Packet.MESSAGE_TYPE) != Data.CZBData.MessageType.Vecode)
            {
                applySeq = null;
                return base.Result(op, reply, out ok);
            }
            ok = false;
            Data.CZBData.VecodeInfo info = Data.CZBData.Response.Vecode.Parse(reply);
            applySeq = info.IsSuccess ? info.ApplySeq : null;
            return info.IsSuccess ? "验证码已发送至 " + param.ContractMobile + "，请输入验证码后再次提交" : "验证码发送失败：" + info.CodeMessage;
        }

        protected override string Detail(Operate op, Message reply)
        {
            switch (op)
            {
                case Operate.Query:
                    Data.CZBData.SignInfo info = Data.CZBData.Response.QuerySignInfo.Parse(reply);
                    return info.Rjzh + " " + info.Hm + " " + info.Zhhmc + " " + info.Sj;
                case Operate.SignOn:
                    return Data.CZBData.Response.SignOn.Parse(reply).CodeMessage;
                case Operate.SignOff:
                    return Data.CZBData.Response.SignOff.Parse(reply).CodeMessage;
                default:
                    return null;
            }
        }
    }
}
