/*
 * Builds the request for message 126 and turns the reply rows into AdjustAllotInfo objects.
 * Request.Create puts the member and currency ids into one body row. Response.Parse copies each
 * row's flat fields and reads the nested detail group into allocation details. When the total flag
 * is present, it also builds an allocation plan that holds either a single total rate or per-type
 * rates from the same group.
 */
using System;
using System.Collections.Generic;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Net;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    static class AdjustAllotQuery_126
    {
        public static class Request
        {
            /// <summary>
            /// These field keys number only the request body; the response keys below use their own
            /// numbering.
            /// </summary>
            private const String MEMBER_ID = "1";
            private const String CUR_ID = "2";

            /// 可调整分配查询请求
            public static Message Create(String exchangeId, String memerId, String curId, String @operator)
            {
                // The operation code is passed as the text "126", with the exchange id and
                // operator passed through and the other slots left null.
                Message message = Packet.CreateRequestMessage(126.ToString(),
                                                              exchangeId, null, null, @operator, null);

                DataRow row = message.NewRow();
                row.SetString(MEMBER_ID, memerId)
                    .SetString(CUR_ID, curId);

                return message;
            }
        }

        public class Response : IPacketParser<AdjustAllotInfo[]>
        {
            private const String MEMBER_ID = "1";
            private const String MEMBER_NAME = "2";
            private const String CUR_ID = "3";
            private const String IS_TOTAL = "4";
            private const String AMOUNT_TOTAL = "5";
            private const String AMOUNT_TOTAL_LEFT = "6";
            private const String ADJUST_RATE_TOTAL = "7";
            private const String GROUP_DETAIL = "8";
                /// <summary>
                /// ADJUST_TYPE through ADJUST_RATE are read only from rows of the GROUP_DETAIL
                /// group, so reusing "1" to "4" does not clash with the top-level keys.
                /// </summary>
                private const String ADJUST_TYPE = "1";
                private const String AMOUNT = "2";
                private const String AMOUNT_LEFT = "3";
                private const String ADJUST_RATE = "4";
            private const String IS_REMEMBER = "9";

            private const String RESPONSE_CODE = "34";
            public Dealer Dealer { get; private set; }

            public Response(Dealer dealer)
            {
                this.Dealer = dealer;
            }

            public IPacketResult<AdjustAllotInfo[]> Parse(Message message)
            {
                // 消息体解析
                message.ParseBody();

                // 标准响应消息中携带的数据
                string respCode = message.Header.GetString(RESPONSE_CODE);

                // There is one result per body row, so an empty reply gives an empty array.
                AdjustAllotInfo[] result = new AdjustAllotInfo[message.Count];
                for (int i = 0; i < result.Length; i++)
                {
                    DataRow row = message[i];
                    result[i] = new AdjustAllotInfo();
                    result[i].MemberId = row.GetString(MEMBER_ID);
                    result[i].MemberName = row.GetString(MEMBER_NAME);
                    result[i].CurId = row.GetString(CUR_ID);
                    // The flag has three states: an empty or absent value becomes null, which
                    // later means no plan is built, while a present value is parsed as a bool.
                    bool? isTotal = (!String.IsNullOrEmpty(row.GetString(IS_TOTAL))) ? (Boolean?)row.GetBool(IS_TOTAL) : null;
                    result[i].AmountTotal = row.GetLong(AMOUNT_TOTAL);
                    result[i].AmountTotalLeft = row.GetLong(AMOUNT_TOTAL_LEFT);
                    // Details are built only when the group exists; otherwise this parser leaves
                    // AllotDetail unset.
                    DataGroup group = row.GetGroup(GROUP_DETAIL);
                    if (group != null)
                    {
                        result[i].AllotDetail = new List<AdjustAllotDetail>();
                        foreach (DataRow r in group)
                        {
                            result[i].AllotDetail.Add(new AdjustAllotDetail{
                                Type = (AdjustType)r.GetInt(ADJUST_TYPE), Amount = r.GetLong(AMOUNT), AmountLeft = r.GetLong(AMOUNT_LEFT) });
                        }
                    }

                    // A true IS_TOTAL gives a plan with RateTotal from key "7" and no PlanDetail.
                    // A false one gives a PlanDetail list of type and rate from the group rows,
                    // empty if the group is missing. An absent flag gives no plan at all.
                    if (isTotal != null)
                    {
                        result[i].AllotPlan = new AdjustAllotPlanInfo();
                        result[i].AllotPlan.MemberId = result[i].MemberId;
                        result[i].AllotPlan.CurId = result[i].CurId;
                        result[i].AllotPlan.IsTotal = isTotal.Value;
                        if (isTotal.Value)
                        {
                            result[i].AllotPlan.RateTotal = row.GetLong(ADJUST_RATE_TOTAL);
                        }
                        else
                        {
                            result[i].AllotPlan.PlanDetail = new List<AdjustAllotPlanDetail>();
                            if (group != null)
                            {
                                foreach (DataRow r in group)
                                {
                                    result[i].AllotPlan.PlanDetail.Add(new AdjustAllotPlanDetail
                                    { Type = (AdjustType)r.GetInt(ADJUST_TYPE), Rate = r.GetInt(ADJUST_RATE) });
                                }
                            }
                        }
                        
                        // A missing remember flag defaults to false instead of being parsed.
                        if (!String.IsNullOrEmpty(row.GetString(IS_REMEMBER)))
                        {
                            result[i].AllotPlan.IsRemember = row.GetBool(IS_REMEMBER);
                        }
                        else
                        {
                            result[i].AllotPlan.IsRemember = false;
                        }
                    }
                }

                // Bundles the parsed array with the message type and response code that
                // PacketUtils reads from the message.
                return new PacketResult<AdjustAllotInfo[]>(
                    PacketUtils.MessageType(message),
                    result,
                    PacketUtils.ResponseCode(message));
            }

            /// <summary>
            /// The explicit non-generic interface member forwards to the typed Parse, so callers
            /// holding only IPacketParser get the same result.
            /// </summary>
            IPacketResult IPacketParser.Parse(Message message)
            {
                return Parse(message);
            }
        }
    }
}
