using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using JALRITIA.DORVITEC.Trade;
using JALRITIA.Net;
using Xunit;

namespace JALRITIA.Tests.Trade
{
    /// <summary>
    /// The trade Datas fed with replies and pushes built by the test and framed by JALRITIA.Net's Packet, handed
    /// over the way the network Client's DataReceived does.
    /// </summary>
    public class DatasTests
    {
        internal const string Ex = "001", Member = "M1", Client = "001M1", Cur = "086", Contract = "C1";

        internal static Message Wire(string type, int? code, long seq, params Dictionary<string, string>[] rows)
        {
            var m = Packet.CreateRequestMessage(type, Ex, Member, null, null, Contract);
            if (code != null) m.Header.SetInt("749", code.Value);
            m.Header.SetLong("34", seq);
            foreach (var r in rows)
            {
                var row = m.NewRow();
                foreach (var kv in r) row.SetString(kv.Key, kv.Value);
            }
            var packet = new Packet();
            var buffer = packet.Pack(m);
            int bodyLength = 0, length = 0;
            var received = Message.PrefixMessage(ByteBuffer.Wrap(buffer.Buffer(), buffer.Limit), packet, ref bodyLength, ref length);
            received.ParseHeader();
            return received;
        }

        internal static Dictionary<string, string> Row(params string[] tagValues)
        {
            var d = new Dictionary<string, string>();
            for (int i = 0; i < tagValues.Length; i += 2) d[tagValues[i]] = tagValues[i + 1];
            return d;
        }

        internal static void Feed(Datas datas, Message m)
        {
            typeof(Datas).GetMethod("OnDataReceived", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(datas, new object[] { null, new JALRITIA.DataEventArgs<string, Message>("s", m) });
        }

        internal static object Call(object target, string name, params object[] args)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var mi = t.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, null, Array.ConvertAll(args, a => a.GetType()), null);
                if (mi != null) return mi.Invoke(target, args);
            }
            throw new MissingMethodException(name);
        }

        static QuotationInfo Quote(long balancePrice, long basePrice, string contract = Contract)
        {
            return new QuotationInfo(1, 93000, DateTime.Now.Ticks, contract, Ex, 1000, 1100, 900, balancePrice, 1000, 1000, 0, 0, 0, 0, 800, 1200,
                balancePrice, "C1", basePrice, 0, new long[0][], new long[0][]);
        }

        public List<string> Boxes = new List<string>();
        public int Inited;
        public List<Exception> Errors = new List<Exception>();

        /// <summary>A Datas after the ticket check: the 19 init sets and one quotation loaded (after one of
        /// the contract otherContract, not loaded, when given).</summary>
        internal Datas Loaded(string fuseState = "A", string otherContract = null)
        {
            var datas = new Datas("T", "u1", "p", 7, IPAddress.Loopback, 1, Language.zh_CN, "1", IPAddress.Loopback, 1);
            datas.DataIniting += (s, e) => { };
            datas.DataInited += (s, e) => Inited++;
            datas.BoxMessaged += b => Boxes.Add(b.ToString());
            datas.Exception += (s, e) => Errors.Add(e.Data);
            typeof(Datas).GetProperty("SessionId").SetValue(datas, "s");
            Call(datas, "Clear");
            Feed(datas, Wire("51", 0, 1, Row("1", Cur, "2", "CNY", "7", "1", "8", "1")));
            Feed(datas, Wire("53", 0, 2, Row("1", Member, "13", Client)));
            Feed(datas, Wire("52", 0, 3, Row("1", Ex, "2", "Ex", "3", Cur, "4", "T")));
            Feed(datas, Wire("54", 0, 4, Row("1", Ex, "2", Contract, "3", "C1", "5", "G1", "10", "1", "22", "10", "24", "100", "25", "1",
                "30", Cur, "31", "1", "39", "1", "40", "1", "42", "1")));
            Feed(datas, Wire("55", 0, 5, Row("1", Member, "2", Cur, "3", "1000000")));
            Feed(datas, Wire("56", 0, 6));
            Feed(datas, Wire("57", 0, 7));
            Feed(datas, Wire("58", 0, 8));
            Feed(datas, Wire("59", 0, 9));
            Feed(datas, Wire("60", 0, 10));
            Feed(datas, Wire("61", 0, 11));
            Feed(datas, Wire("62", 0, 12, Row("1", "1", "2", "dep", "3", "2", "4", "5"), Row("1", "1", "2", "fee", "3", "3", "4", "6")));
            Feed(datas, Wire("63", 0, 13, Row("1", "5", "2", "dep", "3", "1", "4", "1000", "5", "1", "6", "1000", "7", "1", "8", "0")));
            Feed(datas, Wire("64", 0, 14, Row("1", "6", "2", "fee", "3", ((int)ItemId.OpenPoundage).ToString(), "4", "10", "5", "1", "6", "10", "7", "1"),
                Row("1", "6", "2", "fee", "3", ((int)ItemId.ClosePoundage).ToString(), "4", "10", "5", "1", "6", "10", "7", "1")));
            Feed(datas, Wire("66", 0, 15, Row("1", Contract, "2", Ex, "3", "N", "6", fuseState)));
            Feed(datas, Wire("67", 0, 16));
            Feed(datas, Wire("68", 0, 17, Row("1", Ex, "2", Contract, "3", "1")));
            Feed(datas, Wire("69", 0, 18, Row("1", Ex, "2", "20260101")));
            Feed(datas, Wire("70", 0, 19, Row("1", Ex, "2", "G1", "3", "Goods")));
            if (otherContract != null)
            {
                datas.AddQuotation(Quote(1000, 1000, otherContract));
                Assert.True(System.Threading.SpinWait.SpinUntil(() => datas.QuotaionItems[Ex, otherContract] != null, 5000));
            }
            datas.AddQuotation(Quote(1000, 1000));
            // The quotation is stored on the collection's own thread.
            Assert.True(System.Threading.SpinWait.SpinUntil(() => datas.QuotaionItems[Ex, Contract] != null, 5000));
            Assert.Empty(Errors);
            return datas;
        }

        [Fact]
        public void InitSetsFillTheCollectionsAndEndLoading()
        {
            var datas = Loaded();
            Assert.Equal(1, Inited);
            var c = datas.ContractItems[Ex, Contract];
            Assert.Equal(1000, c.DepositRate.Buy);
            Assert.Equal(10, c[ItemId.OpenPoundage].Buy);
            Assert.Equal(Cur, datas.ExchangeItems[Ex].CurId);
            Assert.Equal(Client, datas.MemberInfo[Ex]);
            Assert.Equal(1000000, datas.AccountItems[Cur].AvlbFund);
            Assert.Equal("20260101", datas.CurrentTradeDayItems[Ex]);
        }

        /// <summary>A price of a contract that is not loaded, come in while loading, does not stop the loading.</summary>
        [Fact]
        public void QuotationOfAnUnloadedContractDoesNotStopLoading()
        {
            Loaded(otherContract: "C9");
            Assert.Equal(1, Inited);
        }

        /// <summary>Buy 2 at 1000 with a 10% deposit: 200 frozen, the reply keeps it, the deal push opens the position and moves it into the margin.</summary>
        [Fact]
        public void OrderReplyAndDealPushUpdateOrdersDealsPositionsAndFunds()
        {
            var datas = Loaded();
            var order = datas.CreateOrderRequest(datas.ContractItems[Ex, Contract], Client, true, OffsetFlag.Open, OrderType.Default, true, 1000, 2);
            typeof(OrderInfo).GetProperty("Seqeunce").SetValue(order, "500");
            Assert.Equal(0, (int)Call(datas, "AddOrdering", false, order));
            Assert.Equal(1000000 - 200, datas.AccountItems[Cur].AvlbFund);

            Feed(datas, Wire("80", 0, 50, Row("11", "O1", "93", "0", "15", "1000", "16", "1", "17", "0", "18", "10", "19", "1", "23", "0")));
            Assert.Equal(OrderState.NotDeal, datas.OrderItems["O1"].State);

            var deals = 0;
            datas.DealItems.Dealed += (s, e) => deals++;
            Feed(datas, Wire("953", null, 0, Row("1", "D1", "2", Ex, "3", Contract, "4", Client, "5", Client, "6", "1", "7", "1", "8", "0", "9", "1",
                "10", "1000", "11", "2", "12", "200", "14", "2", "18", "S1", "19", "0", "20", "O1", "22", "1000", "23", "1", "24", "0", "25", "1", "36", "1", "37", "200")));
            Assert.Equal(OrderState.Dealed, datas.OrderItems["O1"].State);
            Assert.Equal(1, deals);
            var p = datas.PositionItems[Client, Ex, Contract];
            Assert.Equal(2, p.BuyTotalQtt);
            Assert.Equal(200, p.BuyDeposit);
            var a = datas.AccountItems[Cur];
            Assert.Equal(1000000 - 200 - 2, a.AvlbFund);
            Assert.Equal(0, a.FrzOrder);
            Assert.Equal(2, a.TradePoundage);
        }

        [Fact]
        public void CancelBulletinReleasesTheFrozenDeposit()
        {
            var datas = Loaded();
            var order = datas.CreateOrderRequest(datas.ContractItems[Ex, Contract], Client, false, OffsetFlag.Open, OrderType.Default, true, 1000, 3);
            typeof(OrderInfo).GetProperty("Seqeunce").SetValue(order, "600");
            Call(datas, "AddOrdering", false, order);
            Feed(datas, Wire("80", 0, 60, Row("11", "O2", "93", "0", "15", "1000", "16", "1", "17", "0", "18", "10", "19", "1", "23", "0")));
            Assert.Equal(300, datas.AccountItems[Cur].FrzOrder);
            Feed(datas, Wire("894", null, 0, Row("1", "O2", "27", "7", "28", "0", "29", "127.0.0.1")));
            Assert.Equal(OrderState.Canceled, datas.OrderItems["O2"].State);
            Assert.Equal(0, datas.AccountItems[Cur].FrzOrder);
            Assert.Equal(1000000, datas.AccountItems[Cur].AvlbFund);
        }

        [Fact]
        public void RejectedOrderReplyUnfreezes()
        {
            var datas = Loaded();
            var order = datas.CreateOrderRequest(datas.ContractItems[Ex, Contract], Client, true, OffsetFlag.Open, OrderType.Default, true, 1000, 1);
            typeof(OrderInfo).GetProperty("Seqeunce").SetValue(order, "700");
            Call(datas, "AddOrdering", false, order);
            Feed(datas, Wire("80", 0, 70, Row("93", "10210", "23", "0")));
            Assert.Equal(1000000, datas.AccountItems[Cur].AvlbFund);
            Assert.Equal(0, datas.AccountItems[Cur].FrzOrder);
        }

        [Fact]
        public void ClosingMoreThanHeldIsRefused()
        {
            var datas = Loaded();
            var order = datas.CreateOrderRequest(datas.ContractItems[Ex, Contract], Client, false, OffsetFlag.Close, OrderType.Default, true, 1000, 1);
            Assert.Equal(10206, (int)Call(datas, "AddOrdering", false, order));
        }

        [Fact]
        public void ForceOutClosesWithItsMessage()
        {
            var datas = Loaded();
            Feed(datas, Wire("8", null, 0, Row("1", ((int)ForceOutType.ForceOut).ToString())));
            Assert.True(datas.IsDispose);
            Assert.Contains(BoxMessage.ForceOut.ToString(), Boxes);
        }

        [Fact]
        public void IllegalTicketEndsTheSession()
        {
            var datas = Loaded();
            typeof(Datas).GetField("client", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(datas, new JALRITIA.Net.Client());
            Feed(datas, Wire("4", 11001, 1));
            Assert.True(datas.IsDispose);
            Assert.Contains(BoxMessage.IllegalForceOut.ToString(), Boxes);
        }

        /// <summary>Fuse state other than "A" limits the quote to base price +/- the contract's fuse (10%).</summary>
        [Fact]
        public void FuseStateSetsTheFuseLimits()
        {
            var datas = Loaded("N");
            Feed(datas, Wire("861", null, 0, Row("1", Contract, "2", Ex, "3", "N", "6", "B")));
            var q = datas.QuotaionItems[Ex, Contract];
            Assert.Equal(1100, q.FuseUpLimit);
            Assert.Equal(900, q.FuseDownLimit);
            Feed(datas, Wire("861", null, 0, Row("1", Contract, "2", Ex, "3", "N", "6", "A")));
            Assert.Equal(1200, q.FuseUpLimit);
            Assert.Equal(800, q.FuseDownLimit);
        }
    }
}
