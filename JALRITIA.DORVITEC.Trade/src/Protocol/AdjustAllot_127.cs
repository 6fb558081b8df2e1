using System;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    /// <summary>
    /// 资金调整配平（127）. The plan goes with the tags of the 126 reply: 1 member, 2 currency,
    /// 4 total flag, 7 total rate or group 8 {1 type, 4 rate}, 9 save the plan. The reply carries
    /// only its code.
    /// </summary>
    static class AdjustAllot_127
    {
        private const String MEMBER_ID = "1";
        private const String CUR_ID = "2";
        private const String IS_TOTAL = "4";
        private const String ADJUST_RATE_TOTAL = "7";
        private const String GROUP_DETAIL = "8";
        private const String ADJUST_TYPE = "1";
        private const String ADJUST_RATE = "4";
        private const String IS_REMEMBER = "9";

        /// <summary>
        /// Writes the plan into a new row of the message.
        /// </summary>
        internal static DataRow AddPlan(Message message, AdjustAllotPlanInfo planInfo)
        {
            DataRow row = message.NewRow();
            row.SetString(MEMBER_ID, planInfo.MemberId)
                .SetString(CUR_ID, planInfo.CurId)
                .SetBool(IS_TOTAL, planInfo.IsTotal);
            if (planInfo.IsTotal)
            {
                row.SetLong(ADJUST_RATE_TOTAL, planInfo.RateTotal);
            }
            else if (planInfo.PlanDetail != null)
            {
                DataGroup group = new DataGroup();
                foreach (var detail in planInfo.PlanDetail)
                {
                    group.NewRow().SetInt(ADJUST_TYPE, (int)detail.Type).SetLong(ADJUST_RATE, detail.Rate);
                }
                row.SetGroup(GROUP_DETAIL, group);
            }
            return row;
        }

        public static class Request
        {
            public static Message Create(AdjustAllotPlanInfo planInfo, bool isSave, String exchangeId, String @operator)
            {
                Message message = Packet.CreateRequestMessage(((int)MessageType.AdjustAllot).ToString(), exchangeId, null, null, @operator, null);
                AddPlan(message, planInfo).SetBool(IS_REMEMBER, isSave);
                return message;
            }
        }

        public class Response : IPacketParser<int>
        {
            public Dealer Dealer { get; private set; }

            public Response(Dealer dealer)
            {
                this.Dealer = dealer;
            }

            public IPacketResult<int> Parse(Message message)
            {
                message.ParseBody();
                return new PacketResult<int>(message.MessageType(), message.ResponseCode(), message.ResponseCode());
            }

            IPacketResult IPacketParser.Parse(Message message)
            {
                return Parse(message);
            }
        }
    }

    /// <summary>
    /// 配平方案保存（128）: the plan as in 127; the reply carries only its code.
    /// </summary>
    static class AllotPlanSave_128
    {
        public static class Request
        {
            public static Message Create(AdjustAllotPlanInfo planInfo, String exchangeId, String @operator)
            {
                Message message = Packet.CreateRequestMessage(((int)MessageType.AllotPlanSave).ToString(), exchangeId, null, null, @operator, null);
                AdjustAllot_127.AddPlan(message, planInfo);
                return message;
            }
        }

        public class Response : AdjustAllot_127.Response
        {
            public Response(Dealer dealer) : base(dealer)
            {
            }
        }
    }

    /// <summary>
    /// 配平方案删除（129）: 1 member, 2 currency; the reply carries only its code.
    /// </summary>
    static class AllotPlanDelete_129
    {
        private const String MEMBER_ID = "1";
        private const String CUR_ID = "2";

        public static class Request
        {
            public static Message Create(String memberId, String curId, String exchangeId, String @operator)
            {
                Message message = Packet.CreateRequestMessage(((int)MessageType.AllotPlanDelete).ToString(), exchangeId, null, null, @operator, null);
                message.NewRow().SetString(MEMBER_ID, memberId).SetString(CUR_ID, curId);
                return message;
            }
        }

        public class Response : AdjustAllot_127.Response
        {
            public Response(Dealer dealer) : base(dealer)
            {
            }
        }
    }
}
