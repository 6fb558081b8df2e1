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

        /// <summary>Open orders of member M1 (O2 partly filled); a cancel takes them off.</summary>
        readonly List<string> orders = new List<string> { "O1", "O2" };

        void Exchange(Desk desk)
        {
            desk.Answer["651"] = m => Desk.Reply(m, new object[] { "1", 7L, "2", "组一", "3", "" });
            desk.Answer["657"] = m => Desk.Reply(m, new object[] { "2", "M1", "3", "会员一", "4", "CNY", "5", 1000L, "6", 50000L, "7", -200L,
                "8", 0L, "9", 0L, "10", 0L, "11", 0L, "12", 0.5, "13", 0L, "14", 0L, "15", 0L, "16", 100L });
            desk.Answer["661"] = m => Desk.Reply(m, new object[] { "1", "M1", "2", "c1", "3", true, "4", position, "5", 10000L, "13", position,
                "6", position, "7", 0L, "8", 0L, "9", 100L * position, "10", 1L, "11", 1L, "12", 100L, "17", 0L, "18", 0L, "21", 0L, "22", 0L });
            // 658 answers the open orders of a client (market + member), 659 the deals of an order, 884 cancels orders.
            desk.Answer["658"] = m => Desk.Reply(m, orders.Select(id => new object[] { "1", "c1", "2", true, "3", 10000L, "4", 5L, "5", id == "O2" ? 3L : 5L,
                "6", 1000L, "7", true, "8", 5L, "9", true, "10", "0", "11", id == "O2" ? "2" : "1", "13", "001M1", "14", id, "15", "1", "16", true }).ToArray());
            desk.Answer["659"] = m => Desk.Reply(m, new[] { "O2" }.Where(id => id == m[0].GetString("1")).Select(id => new object[] { "1", id, "2", "T-" + id,
                "3", "c1", "4", true, "5", 10000L, "6", 2L, "7", 0L, "8", 0L, "9", "0", "10", 0L, "12", "001M1" }).ToArray());
            desk.Answer["884"] = m => { foreach (JALRITIA.Net.DataRow o in m[0].GetGroup("1")) orders.Remove(o.GetString("2")); return Desk.Reply(m); };
            // A force close takes its quantity (tag 6) off the position of the opposite side (tag 4).
            desk.Answer["885"] = m =>
            {
                if (m[0].GetString("1") == "M1" && m[0].GetString("2") == "c1" && !m[0].GetBool("4")) position -= m[0].GetLong("6");
                return Desk.Reply(m);
            };
        }

        /// <summary>Puts the loopback quote server first in the quotation addresses; the caller removes it.</summary>
        static QuotationConnectionAddress Listen(LoopbackQuotationServer quotes)
        {
            var address = new QuotationConnectionAddress();
            typeof(QuotationConnectionAddress).GetProperty("IP").SetValue(address, "127.0.0.1");
            typeof(QuotationConnectionAddress).GetProperty("Port").SetValue(address, quotes.Port);
            RuntimeValues.QuotationConnectionAddress.Insert(0, address);
            return address;
        }

        [Fact]
        public void MembersPositionsWithQuotesAndForceCloseAgainstTheExchange()
        {
            var desk = new Desk();
            using (var quotes = new LoopbackQuotationServer())
            using (var host = new Form { Width = 1200, Height = 700 })
            {
                var address = Listen(quotes);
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

                    // The member's open orders: a selected one lists its deals, a double click cancels it.
                    var orderList = Desk.Field<DataGridView>(screen, "orderList");
                    var dealList = Desk.Field<DataGridView>(screen, "dealList");
                    Assert.True(desk.Wait(() => orderList.Rows.Count == 2));
                    Assert.Equal(new object[] { "c1", "买", 5L, 3L, "部分成交" }, new[] { 0, 1, 3, 4, 7 }.Select(i => orderList.Rows[1].Cells[i].Value));
                    orderList.ClearSelection();
                    orderList.Rows[1].Selected = true;
                    Assert.True(desk.Wait(() => dealList.Rows.Count == 1 && "T-O2".Equals(dealList.Rows[0].Cells[10].Value)));
                    boxes = Desk.Answering(() =>
                    {
                        typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(orderList, new object[] { System.EventArgs.Empty });
                        Assert.True(desk.Wait(() => orderList.Rows.Count == 1 && "O1".Equals(orderList.Rows[0].Cells[11].Value)));
                    });
                    Assert.Contains(boxes, b => b.Contains("撤单请求发送成功"));
                    var cancel = desk.Sent.Last(m => m.Header.GetString("35") == "884")[0].GetGroup("1")[0];
                    Assert.Equal(new object[] { "M1", "O2", 3L }, new object[] { cancel.GetString("1"), cancel.GetString("2"), cancel.GetLong("7") });
                }
                finally
                {
                    RuntimeValues.QuotationConnectionAddress.Remove(address);
                }
            }
        }

        [Fact]
        public void AQuoteOfAnotherMarketThanTheActiveOneIsListedWithoutFailing()
        {
            var desk = new Desk();
            using (var quotes = new LoopbackQuotationServer())
            using (var host = new Form())
            {
                var address = Listen(quotes);
                try
                {
                    // The quote is of market EX while EY is active: its contract is listed and can be picked
                    // anew (after an empty selection) though no quote of EY is stored for it.
                    RuntimeValues.ActiveMarketId = "EY";
                    Exchange(desk);
                    var screen = desk.Open(host, "JALRITIA.DORVITEC.Manage.Risk.MemberRiskControl");
                    var box = Desk.Field<ToolStripComboBox>(screen, "toolStripComboBox1");
                    Assert.True(desk.Wait(() => "c1".Equals(box.SelectedItem)));
                    box.SelectedIndex = -1;
                    box.SelectedIndex = 0;
                    Assert.Equal("c1", box.SelectedItem);
                }
                finally
                {
                    RuntimeValues.QuotationConnectionAddress.Remove(address);
                    RuntimeValues.ActiveMarketId = "EX";
                }
            }
        }
    }
}
