/*
 * Builds network request messages for three kinds of position query: by member, by contract, and
 * by member and contract. Each method creates a request tagged with its query type for the active
 * market, copies only the filter values that are set on a PositionQuery into one data row, adds
 * paging values, writes the message to the debug log and returns it to the caller. The methods
 * share only the static logger and read RuntimeValues.ActiveMarketId on each call, so they need no
 * call order.
 */
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Market
{
    public class PositionQueryRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(PositionQueryRequest));
        //客户持仓查询
        public static JALRITIA.Net.Message QueryByMember(PositionQuery queryInfo, int start, int end)
        {
            // The market id is read when the request is built, so a message built before the
            // active market changes keeps the earlier id.
            JALRITIA.Net.Message request = JALRITIA.Net.Packet.CreateRequestMessage(TradeRequestTag.POSITION_QUERY_BY_MEMBER, RuntimeValues.ActiveMarketId);
            // When queryInfo is null no row is created, so the message carries neither filters nor
            // the start and end values; the other two builders always create a row.
            if (queryInfo != null)
            {
                JALRITIA.Net.DataRow dr = request.NewRow();
                // Null and empty strings both count as no filter, and the tag is left out rather
                // than sent empty; every string filter below follows this pattern.
                if (!string.IsNullOrEmpty(queryInfo.MemberIdBegin))
                {
                    dr.SetString(PositionQueryByMemberTag.MEMBER_ID_BEGIN, queryInfo.MemberIdBegin);
                }
                if (!string.IsNullOrEmpty(queryInfo.MemberIdEnd))
                {
                    dr.SetString(PositionQueryByMemberTag.MEMBER_ID_END, queryInfo.MemberIdEnd);
                }
                if (!string.IsNullOrEmpty(queryInfo.ContractId))
                {
                    dr.SetString(PositionQueryByMemberTag.CONTRACT_ID, queryInfo.ContractId);
                }
                if (queryInfo.OpenDayStart != null)
                {
                    // Dates go out as strings in the RuntimeValues.DATE_FORMAT_YYYYMMDD pattern,
                    // and each bound is written on its own, so either end of the range can stay
                    // open.
                    dr.SetString(PositionQueryByMemberTag.OPEN_DAY_START, queryInfo.OpenDayStart.Value.ToString(RuntimeValues.DATE_FORMAT_YYYYMMDD));
                }
                if (queryInfo.OpenDayEnd != null)
                {
                    dr.SetString(PositionQueryByMemberTag.OPEN_DAY_END, queryInfo.OpenDayEnd.Value.ToString(RuntimeValues.DATE_FORMAT_YYYYMMDD));
                }
                if (queryInfo.MemberLevelId != null)
                {
                    // The level id is sent as a long, and only when it has a value.
                    dr.SetLong(PositionQueryByMemberTag.MEMBER_LEVEL_ID, queryInfo.MemberLevelId.Value);
                }
                if (!string.IsNullOrEmpty(queryInfo.ShortName))
                {
                    dr.SetString(PositionQueryByMemberTag.SHORT_NAME, queryInfo.ShortName);
                }
                if (!string.IsNullOrEmpty(queryInfo.IsIncludeSub))
                {
                    dr.SetString(PositionQueryByMemberTag.IS_INCLUDE_SUB, queryInfo.IsIncludeSub);
                }
                if (!string.IsNullOrEmpty(queryInfo.BindMemberId))
                {
                    dr.SetString(PositionQueryByMemberTag.BIND_MEMBER_ID, queryInfo.BindMemberId);
                }
                if (!string.IsNullOrEmpty(queryInfo.GoodsId))
                {
                    dr.SetString(PositionQueryByMemberTag.GOODS_ID, queryInfo.GoodsId);
                }
                if (!string.IsNullOrEmpty(queryInfo.BrokerId))
                {
                    dr.SetString(PositionQueryByContractTag.BROKER_ID, queryInfo.BrokerId);
                }
                // Unlike the filters above, IsSingle is written for every non-null query, so a
                // false value is sent explicitly.
                dr.SetBool(PositionQueryByMemberTag.IS_SINGLE, queryInfo.IsSingle);
                // Start and end are written as given, with no check of their order or range.
                dr.SetInt(PositionQueryByMemberTag.START, start);
                dr.SetInt(PositionQueryByMemberTag.END, end);
            }

            // The full message, filters included, goes to the debug log before it is returned.
            logger.Debug(request.ToString());

            return request;
        }

        //合同持仓查询
        public static JALRITIA.Net.Message QueryByContract(PositionQuery queryInfo, int start, int limit)
        {
            JALRITIA.Net.Message request = JALRITIA.Net.Packet.CreateRequestMessage(TradeRequestTag.POSITION_QUERY_BY_CONTRACT, RuntimeValues.ActiveMarketId);

            // The row is created before the null check, so the paging values are sent even when
            // queryInfo is null.
            JALRITIA.Net.DataRow dr = request.NewRow();
            if (queryInfo != null)
            {
                if (!string.IsNullOrEmpty(queryInfo.GoodsId))
                {
                    dr.SetString(PositionQueryByContractTag.GOODS_ID, queryInfo.GoodsId);
                }
                if (!string.IsNullOrEmpty(queryInfo.ContractId))
                {
                    dr.SetString(PositionQueryByContractTag.CONTRACT_ID, queryInfo.ContractId);
                }
                if (queryInfo.OpenDayStart != null)
                {
                    // Only OpenDayStart is used, as the single OPEN_DAY value; OpenDayEnd is not
                    // sent by this query.
                    dr.SetString(PositionQueryByContractTag.OPEN_DAY, queryInfo.OpenDayStart.Value.ToString(RuntimeValues.DATE_FORMAT_YYYYMMDD));
                }
                if (!string.IsNullOrEmpty(queryInfo.IsIncludeSub))
                {
                    dr.SetString(PositionQueryByContractTag.IS_INCLUDE_SUB, queryInfo.IsIncludeSub);
                }
                if (!string.IsNullOrEmpty(queryInfo.BrokerId))
                {
                    dr.SetString(PositionQueryByContractTag.BROKER_ID, queryInfo.BrokerId);
                }
            }
            // Paging here pairs a start with a limit count rather than with an end position as in
            // QueryByMember.
            dr.SetInt(PositionQueryByContractTag.START, start);
            dr.SetInt(PositionQueryByContractTag.LIMIT, limit);

            logger.Debug(request.ToString());

            return request;
        }

        //会员合同持仓
        public static JALRITIA.Net.Message QueryByMemberContract(PositionQuery queryInfo, int start, int limit, string OpenDay)
        {
            JALRITIA.Net.Message request = JALRITIA.Net.Packet.CreateRequestMessage(TradeRequestTag.POSITION_QUERY_BY_MEMBER_CONTRACT, RuntimeValues.ActiveMarketId);

            JALRITIA.Net.DataRow dr = request.NewRow();
            if (queryInfo != null)
            {
                if (!string.IsNullOrEmpty(queryInfo.GoodsId))
                {
                    dr.SetString(PositionQueryByMemberContractTag.GOODS_ID, queryInfo.GoodsId);
                }
                if (!string.IsNullOrEmpty(queryInfo.ContractId))
                {
                    dr.SetString(PositionQueryByMemberContractTag.CONTRACT_ID, queryInfo.ContractId);
                }
                // OpenDay comes in as a ready-made string parameter rather than from queryInfo, so
                // no date formatting is applied; it is still sent only when queryInfo is non-null.
                if (!string.IsNullOrEmpty(OpenDay))
                {
                    dr.SetString(PositionQueryByMemberContractTag.OPEN_DAY, OpenDay);
                }
                if (!string.IsNullOrEmpty(queryInfo.IsIncludeSub))
                {
                    dr.SetString(PositionQueryByMemberContractTag.IS_INCLUDE_SUB, queryInfo.IsIncludeSub);
                }
                if (!string.IsNullOrEmpty(queryInfo.BrokerId))
                {
                    dr.SetString(PositionQueryByContractTag.BROKER_ID, queryInfo.BrokerId);
                }
            }
            // As in QueryByContract, the start and limit values are written whether or not
            // queryInfo was given.
            dr.SetInt(PositionQueryByMemberContractTag.START, start);
            dr.SetInt(PositionQueryByMemberContractTag.LIMIT, limit);

            logger.Debug(request.ToString());

            return request;
        }

    }
}
