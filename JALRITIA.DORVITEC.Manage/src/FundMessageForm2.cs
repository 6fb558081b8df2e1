using System.Windows.Forms;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Clearing.Fund;
using JALRITIA.Net;
using Message = JALRITIA.Net.Message;

namespace JALRITIA.DORVITEC.Manage
{
    /// <summary>
    /// 出金消息
    /// </summary>
    public class FundMessageForm2 : MessageCountForm
    {
        public FundMessageForm2(Sender sender, Datas datas)
            : base(sender, datas, FundMessage.QueryRequest.MESSAGE_TYPE, ServiceMode.Fund, "出金消息", new[] { "会员代码", "出金金额", "操作人", "操作时间" })
        {
        }

        protected override Message CreateRequest(int start, int limit)
        {
            return FundMessage.QueryRequest.SendMessage(start, limit);
        }

        protected override int Fill(object data)
        {
            PageResult<FundMessage.MessageEnt> result = data as PageResult<FundMessage.MessageEnt>;
            if (result == null)
            {
                return 0;
            }
            foreach (FundMessage.MessageEnt ent in result)
            {
                ListViewItem item = listView.Items.Add(ent.MemberId);
                item.SubItems.Add(ent.Amount.HasValue ? ent.Amount.Value.ToString() : "");
                item.SubItems.Add(ent.Operator.HasValue ? DataInit.GetOperatorNameById(ent.Operator.Value) : "");
                item.SubItems.Add(ent.OperatorTime.HasValue ? ent.OperatorTime.Value.ToString("yyyy-MM-dd HH:mm:ss") : "");
            }
            return result.TotalSize;
        }
    }
}
