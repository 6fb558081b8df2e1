using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Trade.Data;

namespace JALRITIA.DORVITEC.Trade.Controls
{
    /// <summary>
    /// 资金调整分配: 按币种查询会员的调整资金(仓单/票据/卡/其他), 按总比例或分类比例分配,
    /// 可保存或删除分配方案
    /// </summary>
    public class AdjustAllotPage : TradeControl
    {
        private Datas datas;
        private ComboBox curId;
        private Button query, allot, savePlan, deletePlan;
        private Label amountTotal, amountTotalLeft;
        private DataGridView details;
        private CheckBox isTotal, isRemember;
        private NumericUpDown rateTotal;

        public AdjustAllotPage()
        {
            var top = new FlowLayoutPanel() { Dock = DockStyle.Top, Height = 30, BackColor = System.Drawing.Color.Transparent };
            curId = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
            query = new Button() { Text = "查询", Width = 70 };
            amountTotal = new Label() { AutoSize = true, Padding = new Padding(0, 6, 0, 0) };
            amountTotalLeft = new Label() { AutoSize = true, Padding = new Padding(0, 6, 0, 0) };
            top.Controls.AddRange(new Control[] { new Label() { Text = "币种", AutoSize = true, Padding = new Padding(0, 6, 0, 0) }, curId, query, amountTotal, amountTotalLeft });

            details = new DataGridView()
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            };
            details.Columns.Add("Type", "类型");
            details.Columns.Add("Amount", "调整金额");
            details.Columns.Add("AmountLeft", "剩余金额");
            details.Columns.Add("Rate", "分配比例(%)");
            details.Columns["Type"].ReadOnly = details.Columns["Amount"].ReadOnly = details.Columns["AmountLeft"].ReadOnly = true;

            var bottom = new FlowLayoutPanel() { Dock = DockStyle.Bottom, Height = 32, BackColor = System.Drawing.Color.Transparent };
            isTotal = new CheckBox() { Text = "按总比例", AutoSize = true };
            rateTotal = new NumericUpDown() { Minimum = 0, Maximum = 100, Width = 60 };
            isRemember = new CheckBox() { Text = "记住方案", AutoSize = true };
            allot = new Button() { Text = "调整分配", Width = 80 };
            savePlan = new Button() { Text = "保存方案", Width = 80 };
            deletePlan = new Button() { Text = "删除方案", Width = 80 };
            bottom.Controls.AddRange(new Control[] { isTotal, rateTotal, isRemember, allot, savePlan, deletePlan });

            Controls.Add(details);
            Controls.Add(bottom);
            Controls.Add(top);
            Margin = new Padding(0);
            Name = "AdjustAllotPage";
            Size = new System.Drawing.Size(600, 370);

            query.Click += (s, e) => Query();
            curId.SelectedIndexChanged += (s, e) => Query();
            isTotal.CheckedChanged += (s, e) => { rateTotal.Enabled = isTotal.Checked; details.Columns["Rate"].ReadOnly = isTotal.Checked; };
            allot.Click += (s, e) => { if (datas != null) datas.AdjustAllot(CreatePlan(), isRemember.Checked, ExchangeId, Operator); };
            savePlan.Click += (s, e) => { if (datas != null) datas.AllotPlanSave(CreatePlan(), ExchangeId, Operator); };
            deletePlan.Click += (s, e) => { if (datas != null) datas.AllotPlanDelete(Datas.MemberInfo.MemberId, curId.SelectedItem as string, ExchangeId, Operator); };
        }

        /// <summary>
        /// 使用所在窗体的背景
        /// </summary>
        public void SetBackgroundImage()
        {
            Form form = FindForm();
            if (form != null)
            {
                BackgroundImage = form.BackgroundImage;
                BackgroundImageLayout = form.BackgroundImageLayout;
            }
        }

        protected override void OnActive(object sender, object messageSender, object datas, ControlEvents events)
        {
            base.OnActive(sender, messageSender, datas, events);
            this.datas = messageSender as Datas;
            if (this.datas == null)
                return;
            this.datas.EventAdjustAllotQueryResponse += OnQueryResponse;
            this.datas.EventAdjustAllotResponse += OnAllotResponse;
            this.datas.EventAllotPlanSaveResponse += OnPlanSaveResponse;
            this.datas.EventAllotPlanDeleteResponse += OnPlanDeleteResponse;
            curId.Items.Clear();
            Datas.AccountItems.Look(delegate(ICollection<AccountInfo> infos)
            {
                foreach (AccountInfo info in infos)
                    curId.Items.Add(info.CurId);
            });
            // Selecting the first currency runs the first query.
            if (curId.Items.Count > 0)
                curId.SelectedIndex = 0;
        }

        protected override void OnInactive(object sender)
        {
            base.OnInactive(sender);
            if (datas == null)
                return;
            datas.EventAdjustAllotQueryResponse -= OnQueryResponse;
            datas.EventAdjustAllotResponse -= OnAllotResponse;
            datas.EventAllotPlanSaveResponse -= OnPlanSaveResponse;
            datas.EventAllotPlanDeleteResponse -= OnPlanDeleteResponse;
        }

        private string ExchangeId { get { return Datas.LocalExchange.ExchangeId; } }

        private string Operator { get { return Datas.OperatorId.ToString(); } }

        private void Query()
        {
            if (datas != null && curId.SelectedItem != null)
                datas.AdjustAllotQuery(ExchangeId, Datas.MemberInfo.MemberId, curId.SelectedItem as string, Operator);
        }

        private static string TypeName(AdjustType type)
        {
            switch (type)
            {
                case AdjustType.Receipt: return "仓单";
                case AdjustType.Bill: return "票据";
                case AdjustType.Card: return "卡";
                default: return "其他";
            }
        }

        /// <summary>
        /// 由界面上的比例生成分配方案
        /// </summary>
        private AdjustAllotPlanInfo CreatePlan()
        {
            AdjustAllotPlanInfo plan = new AdjustAllotPlanInfo()
            {
                MemberId = Datas.MemberInfo.MemberId,
                CurId = curId.SelectedItem as string,
                IsTotal = isTotal.Checked,
                IsRemember = isRemember.Checked,
            };
            if (plan.IsTotal)
            {
                plan.RateTotal = (long)rateTotal.Value;
            }
            else
            {
                plan.PlanDetail = new List<AdjustAllotPlanDetail>();
                foreach (DataGridViewRow row in details.Rows)
                {
                    long rate;
                    long.TryParse(Convert.ToString(row.Cells["Rate"].Value), out rate);
                    plan.PlanDetail.Add(new AdjustAllotPlanDetail() { Type = (AdjustType)row.Tag, Rate = rate });
                }
            }
            return plan;
        }

        private void OnQueryResponse(object sender, DataEventArgs<int, AdjustAllotInfo[]> e)
        {
            BeginInvoke(new MethodInvoker(delegate
            {
                if (e.Data1 != 0)
                {
                    ShowResult("查询", e.Data1);
                    return;
                }
                details.Rows.Clear();
                amountTotal.Text = amountTotalLeft.Text = string.Empty;
                if (e.Data2 == null)
                    return;
                foreach (AdjustAllotInfo info in e.Data2)
                {
                    if (info.CurId != curId.SelectedItem as string)
                        continue;
                    amountTotal.Text = "调整总额: " + StringUtils.AsMoney(info.AmountTotal);
                    amountTotalLeft.Text = "剩余总额: " + StringUtils.AsMoney(info.AmountTotalLeft);
                    AdjustAllotPlanInfo plan = info.AllotPlan;
                    isTotal.Checked = plan != null && plan.IsTotal;
                    rateTotal.Value = plan != null && plan.IsTotal ? Math.Max(rateTotal.Minimum, Math.Min(rateTotal.Maximum, plan.RateTotal)) : 0;
                    isRemember.Checked = plan != null && plan.IsRemember;
                    if (info.AllotDetail != null)
                        foreach (AdjustAllotDetail d in info.AllotDetail)
                        {
                            AdjustAllotPlanDetail pd = plan == null || plan.PlanDetail == null ? null : plan.PlanDetail.Find(p => p.Type == d.Type);
                            int i = details.Rows.Add(TypeName(d.Type), StringUtils.AsMoney(d.Amount), StringUtils.AsMoney(d.AmountLeft), pd == null ? 0 : pd.Rate);
                            details.Rows[i].Tag = d.Type;
                        }
                }
            }));
        }

        private void OnAllotResponse(object sender, DataEventArgs<int> e)
        {
            BeginInvoke(new MethodInvoker(delegate { ShowResult("调整分配", e.Data); if (e.Data == 0) Query(); }));
        }

        private void OnPlanSaveResponse(object sender, DataEventArgs<int> e)
        {
            BeginInvoke(new MethodInvoker(delegate { ShowResult("保存方案", e.Data); }));
        }

        private void OnPlanDeleteResponse(object sender, DataEventArgs<int> e)
        {
            BeginInvoke(new MethodInvoker(delegate { ShowResult("删除方案", e.Data); if (e.Data == 0) Query(); }));
        }

        private void ShowResult(string action, int code)
        {
            if (code == 0)
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this, action + "成功", "提示", new string[] { "确定" });
            else
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this, action + "失败:" + Resources.GetResultCode(code), "错误", new string[] { "确定" });
        }
    }
}
