/*
 * Carries the exchange, member and client codes plus an operator number as a request for notices;
 * the values are fixed once the constructor sets them.
 */
using JALRITIA.DORVITEC.Trade;

namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 通知的请求
    /// </summary>
    public class NoticeRequest
    {

        #region 属性
        #region 交易所代码
        public string ExchangeId { get; private set; }
        #endregion

        #region 会员代码
        public string MemberId { get; private set; }
        #endregion

        #region 客户代码
        public string ClientId { get; private set; }
        #endregion

        #region 操作员号
        public long Operator { get; private set; }

        #endregion
        #endregion

        #region 构造
        public NoticeRequest(string exchangeId, string memberId, string clientId, long @operator)
        {
            ExchangeId = exchangeId;
            MemberId = memberId;
            ClientId = clientId;
            Operator = @operator;
        }
        #endregion
    }
}
