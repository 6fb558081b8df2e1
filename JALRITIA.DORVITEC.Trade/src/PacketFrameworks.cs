using JALRITIA.Net;
using System;

namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// 数据包解释器接口
    /// </summary>
    interface IPacketParser
    {
        /// <summary>
        /// Callback the parsed result is handed to, together with the session id and the measured
        /// network delay.
        /// </summary>
        Dealer Dealer { get; }

        IPacketResult Parse(Message message);
    }

    /// <summary>
    /// 数据包解释器接口
    /// </summary>
    /// <typeparam name="T"></typeparam>
    interface IPacketParser<T> : IPacketParser
    {
        /// <summary>
        /// Hides the untyped Parse with one returning a typed result; implementers must supply
        /// both.
        /// </summary>
        IPacketResult<T> Parse(Message message);
    }

    /// <summary>
    /// 处理结果
    /// </summary>
    /// <param name="sessionId"></param>
    /// <param name="result"></param>
    /// <param name="delay"></param>
    delegate void Dealer(String sessionId, IPacketResult result,NetDelay delay);

    /// <summary>
    /// Values one to three give the scope a group privilege applies at.
    /// </summary>
    public enum GroupPrivilegeType { Goods = 1, Contract = 2, Exchange = 3 };
}
