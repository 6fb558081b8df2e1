using System;
using JALRITIA.Net;


namespace JALRITIA.DORVITEC.Manage.Data
{
    /// <summary>
    /// 在qat.Rule中的SERVICE_PORT有定义
    /// </summary>
    [FlagsAttribute]
    public enum ServiceMode
    {
        //定义每一个系统服务
        Risk = 0x0044,
        MemberServer = 0x0042,
        EquiryServer = 0x0041,

        /// <summary>
        /// These values are not independent bits: Risk 0x0044 | MemberServer 0x0042 equals
        /// TradeManagerServer 0x0046. A combined value therefore cannot be split back into
        /// services.
        /// </summary>
        TradeManagerServer = 0x0046,
        BaseServer = 7,
        ClearingServer = 9,

        /// <summary>
        /// Other names of the services above, as the screens name them.
        /// </summary>
        Base = BaseServer,
        UserStore = BaseServer,
        QueryOneMemberChange = BaseServer,
        HFP = TradeManagerServer,
        QueryGoods = TradeManagerServer,
        QueryContractorGoods = MemberServer,
        Member = MemberServer,
        Fund = ClearingServer,
        ClearRuntime = Risk,
        Reports = EquiryServer

    }


    /// <summary>
    /// 用于发送消息
    /// </summary>
    public interface Sender
    {
        long Send(ServiceMode service, Message message, AsyncCallback callback = null, object obj = null);

        long Send(Message message, AsyncCallback callback = null, object obj = null);

    }

    /// <summary>
    /// 消息转换接口
    /// </summary>
    public interface MessageConverter
    {

        /// <summary>
        /// Each converter returns its own type: a List, a PageResult or a boxed long. Callers must
        /// cast to the type of the converter they used, and must handle null.
        /// </summary>
        object Convert(Message message);

    }
}
