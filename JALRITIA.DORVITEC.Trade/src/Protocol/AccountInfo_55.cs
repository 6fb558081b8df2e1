using System;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    /// <summary>
    /// 资金账户（55）, one row per currency. Field tags follow the order of the data class, from 1.
    /// </summary>
    internal static class AccountInfo_55
    {
        public class Response : IPacketParser<AccountInfo[]>
        {
            private const string MEMBER_ID = "1";
            private const string CUR_ID = "2";
            private const string AVLB_FUND = "3";
            private const string POSITION_OCCP_REAL = "4";
            private const string FRZ_ORDER = "5";
            private const string FRZ_DELIVERY = "6";
            private const string FRZ_RISK = "7";
            private const string REALTIME_BALANCE = "8";
            private const string INS = "9";
            private const string OUTS = "10";
            private const string TRADE_POUNDAGE = "11";
            private const string TRADE_POUNDAGE_BACK = "12";
            private const string GOT_PAYMENT = "13";
            private const string GOT_PAYMENT_LEFT = "14";
            private const string PAID_PAYMENT = "15";
            private const string PAID_PAYMENT_LEFT = "16";
            private const string PAYMENT_BACK = "17";
            private const string PAYMENT_FILL = "18";
            private const string PAID_LIQUIDATED = "19";
            private const string GOT_LIQUIDATED = "20";
            private const string CNY_BALANCE = "21";
            private const string DELIVERY_BALANCE = "22";
            private const string MANAGE_FEE = "23";
            private const string ADJUST_FUND = "24";
            private const string FINANCING_FUND = "25";
            private const string DELIVERY_POUNDAGE = "26";
            private const string DELIVERY_POUNDAGE_BACK = "27";
            private const string FUND_ON_WAY = "28";
            private const string POSITION_OCCP = "29";

            public Dealer Dealer { get; private set; }

            public Response(Dealer dealer)
            {
                Dealer = dealer;
            }

            /// <summary>
            /// One row gives one item, in row order; an empty body gives an empty array.
            /// </summary>
            public IPacketResult<AccountInfo[]> Parse(Message message)
            {
                message.ParseBody();
                AccountInfo[] infos = new AccountInfo[message.Count];
                for (int i = 0; i < infos.Length; i++)
                {
                    DataRow row = message[i];
                    infos[i] = new AccountInfo(
                        row.GetString(MEMBER_ID),
                        row.GetString(CUR_ID),
                        row.GetLong(AVLB_FUND),
                        row.GetLong(POSITION_OCCP_REAL),
                        row.GetLong(FRZ_ORDER),
                        row.GetLong(FRZ_DELIVERY),
                        row.GetLong(FRZ_RISK),
                        row.GetLong(REALTIME_BALANCE),
                        row.GetLong(INS),
                        row.GetLong(OUTS),
                        row.GetLong(TRADE_POUNDAGE),
                        row.GetLong(TRADE_POUNDAGE_BACK),
                        row.GetLong(GOT_PAYMENT),
                        row.GetLong(GOT_PAYMENT_LEFT),
                        row.GetLong(PAID_PAYMENT),
                        row.GetLong(PAID_PAYMENT_LEFT),
                        row.GetLong(PAYMENT_BACK),
                        row.GetLong(PAYMENT_FILL),
                        row.GetLong(PAID_LIQUIDATED),
                        row.GetLong(GOT_LIQUIDATED),
                        row.GetLong(CNY_BALANCE),
                        row.GetLong(DELIVERY_BALANCE),
                        row.GetLong(MANAGE_FEE),
                        row.GetLong(ADJUST_FUND),
                        row.GetLong(FINANCING_FUND),
                        row.GetLong(DELIVERY_POUNDAGE),
                        row.GetLong(DELIVERY_POUNDAGE_BACK),
                        row.GetLong(FUND_ON_WAY),
                        row.GetLong(POSITION_OCCP));
                }
                return new PacketResult<AccountInfo[]>(message.MessageType(), infos);
            }

            IPacketResult IPacketParser.Parse(Message message)
            {
                return Parse(message);
            }
        }
    }
}
