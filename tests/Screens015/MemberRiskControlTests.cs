using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.DORVITEC.Trade.Quotation;
using JALRITIA.Tests.Quotation;
using Xunit;
using Message = JALRITIA.Net.Message;

namespace JALRITIA.Tests.Screens015
{
    public class MemberRiskControlTests
    {
        /// <summary>Positions held by the test exchange: member, contract c1, buy side.</summary>
        long position = 10;

        void Exchange(Desk desk)
        {
            desk.Answer["651"] = m => Desk.Reply(m, new object[] { "1", 7L, "2", "组一", "3", "" });
            desk.Answer["657"] = m => Desk.Reply(m, new object[] { "2", "M1", "3", "会员一", "4", "CNY", "5", 1000L, "6", 50000L, "7", -200L,
                "8", 0L, "9", 0L, "10", 0L, "11", 0L, "12", 0.5, "13", 0L, "14", 0L, "15", 0L, "16", 100L });
            desk.Answer["661"] = m => Desk.Reply(m, new object[] { "1", "M1", "2", "c1", "3", true, "4", position, "5", 10000L, "13", position,
                "6", position, "7", 0L, "8", 0L, "9", 100L * position, "10", 1L, "11", 1L, "12", 100L, "17", 0L, "18", 0L, "21", 0L, "22", 0L });
            desk.Answer["658"] = m => Desk.Reply(m);
            // A force close takes its quantity (tag 6) off the position of the opposite side (tag 4).
            desk.Answer["885"] = m =>
            {
                if (m[0].GetString("1") == "M1" && m[0].GetString("2") == "c1" && !m[0].GetBool("4")) position -= m[0].GetLong("6");
                return Desk.Reply(m);
            };
        }

        [Fact]
        public void MembersPositionsWithQuotesAndForceCloseAgainstTheExchange()
        {
            var desk = new Desk();
            var addresses = RuntimeValues.QuotationConnectionAddress;
            using (var quotes = new LoopbackQuotationServer())
            using (var host = new Form { Width = 1200, Height = 700 })
            {
                var address = new QuotationConnectionAddress();
                typeof(QuotationConnectionAddress).GetProperty("IP").SetValue(address, "127.0.0.1");
                typeof(QuotationConnectionAddress).GetProperty("Port").SetValue(address, quotes.Port);
                addresses.Insert(0, address);
                try
                {
                    RuntimeValues.ActiveMarketId = "EX";
                    Exchange(desk);
                    var screen = desk.Open(host, "JALRITIA.DORVITEC.Manage.Risk.MemberRiskControl");
                    var groups = Desk.Field<ComboBox>(screen, "riskGroup");
                    var fund = Desk.Field<DataGridView>(screen, "memberFund");
                    var grid = Desk.Field<DataGridView>(screen, "memberPosition");
                    var quotation = Desk.Field<ContractQuotation>(screen, "contractQuotation");
                    Assert.True(desk.Wait(() => groups.Items.Count == 2 && quotation.QuotationInfo != null));

                    // Price type 3 needs the estimate price: refused with the screen's message, nothing sent.
                    var type = Desk.Field<ComboBox>(screen, "typeComboBox");
                    type.SelectedIndex = 3;
                    int sent = desk.Sent.Count;
                    var boxes = Desk.Answering(() => Desk.Field<Button>(screen, "queryButton").PerformClick());
                    Assert.Contains(boxes, b => b.Contains("请填写测算价"));
                    Assert.Equal(sent, desk.Sent.Count);

                    type.SelectedIndex = 1;
                    Desk.Field<Button>(screen, "queryButton").PerformClick();
                    Assert.True(desk.Wait(() => grid.Rows.Count == 1));
                    Assert.Equal("M1", fund.Rows[0].Cells[0].Value);
                    Assert.Equal(10L, grid.Rows[0].Cells[4].Value);

                    // Force close 4 of the 10 at a price: the next position query shows 6.
                    grid.Rows[0].Cells[0].Value = true;
                    grid.Rows[0].Cells[12].Value = "4";
                    grid.Rows[0].Cells[13].Value = "100.00";
                    boxes = Desk.Answering(() =>
                    {
                        Desk.Field<Button>(screen, "actButton").PerformClick();
                        Assert.True(desk.Wait(() => grid.Rows.Count == 1 && 6L.Equals(grid.Rows[0].Cells[4].Value)));
                    });
                    Assert.Contains(boxes, b => b.Contains("强平发送成功(1条)"));
                    var close = desk.Sent.Last(m => m.Header.GetString("35") == "885")[0];
                    Assert.Equal(new object[] { "M1", "c1", false, 10000L, 4L },
                        new object[] { close.GetString("1"), close.GetString("2"), close.GetBool("4"), close.GetLong("5"), close.GetLong("6") });
                }
                finally
                {
                    addresses.Remove(address);
                }
            }
        }
    }
}
