using System.Windows.Forms;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Member;
using JALRITIA.Net;
using Message = JALRITIA.Net.Message;

namespace JALRITIA.DORVITEC.Manage
{
    /// <summary>
    /// 会员开户消息
    /// </summary>
    public class MemberMessageForm2 : MessageCountForm
    {
        public MemberMessageForm2(Sender sender, Datas datas)
            : base(sender, datas, MemberMessage.QueryRequest.MESSAGE_TYPE, ServiceMode.Member, "会员开户消息", new[] { "会员代码", "会员名称", "操作人", "操作时间" })
        {
        }

        protected override Message CreateRequest(int start, int limit)
        {
            return MemberMessage.QueryRequest.SendMessage(start, limit);
        }

        protected override int Fill(object data)
        {
            PageResult<MemberMessage.MessageEnt> result = data as PageResult<MemberMessage.MessageEnt>;
            if (result == null)
            {
                return 0;
            }
            foreach (MemberMessage.MessageEnt ent in result)
            {
                ListViewItem item = listView.Items.Add(ent.MemberId);
                item.SubItems.Add(ent.MemberName);
                item.SubItems.Add(ent.Operator.HasValue ? DataInit.GetOperatorNameById(ent.Operator.Value) : "");
                item.SubItems.Add(ent.OperatorTime.HasValue ? ent.OperatorTime.Value.ToString("yyyy-MM-dd HH:mm:ss") : "");
            }
            return result.TotalSize;
        }
    }
}
