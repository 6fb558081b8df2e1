/*
 * Builds the paged member query request for message type 1404 from a QueryCondition. It uses the
 * active market id and writes one row.
 */
using System;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public static class QueryWChartMemberRequest
    {
        public const String MESSAGE_TYPE = "1404";
        public const String TIME_START = "1";
        public const String TIME_END = "2";
        public const String STATUS = "3";
        public const String MEMBER_ID = "4";
        public const String FULL_NAME = "5";
        public const String START = "6";
        public const String LIMIT = "7";

        /// <summary>
        /// 请求包
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public static Message QueryMessage(QueryCondition condition)
        {
            Message request = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId, null, null, null, null);

            DataRow row = request.NewRow();
            // Empty strings are written as null, so an empty filter and an absent filter reach the
            // packet the same way.
            row.SetString(MEMBER_ID, string.IsNullOrEmpty(condition.MemberId) ? null : condition.MemberId);
            row.SetString(FULL_NAME, string.IsNullOrEmpty(condition.FullName) ? null : condition.FullName);
            row.SetString(STATUS, string.IsNullOrEmpty(condition.Status) ? null : condition.Status);
            // Start and Limit are always written, even when zero, because they are plain ints with
            // no "not set" state.
            row.SetInt(START, condition.Start);
            row.SetInt(LIMIT, condition.Limit);
            // Each date bound is optional. A null DateStart or DateEnd leaves its field out of the
            // row entirely.
            if (condition.DateStart != null)
            {
                row.SetDate(TIME_START, condition.DateStart.Value);
            }
            if (condition.DateEnd != null)
            {
                row.SetDate(TIME_END, condition.DateEnd.Value);
            }
            return request;
        }
    }
}
