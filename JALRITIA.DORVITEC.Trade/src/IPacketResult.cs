/*
 * A parsed packet: message type, result, request flag, response code and success flag; the generic
 * form types Result as T.
 */
namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// 返回结果信息
    /// </summary>
    public interface IPacketResult
    {
        MessageType MessageType { get; }

        object Result { get; }

        bool IsRequest { get; }

        int ResponseCode { get; }

        bool IsSuccess { get; }
    }

    /// <summary>
    /// 返回结果信息
    /// </summary>
    public interface IPacketResult<T>  : IPacketResult
    {
        /// <summary>
        /// Hides the object-typed Result, so an implementing class must provide both.
        /// </summary>
        new T Result { get; }
    }
}
