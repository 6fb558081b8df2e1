/*
 * Carries the outcome of a login: the ticket and operator id that mark success, plus the gateway
 * address and port, all fixed at construction.
 */
using System;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.DORVITEC.Trade.Protocol;

namespace JALRITIA.DORVITEC.Trade
{
    public class LoginResponse
    {
        /// 登陆成功则不为null, 否则为null
        public String Ticket { get; private set; }

        /// 登陆成功则是一个long值, 否则为0
        public long OperatorId { get; private set; }

        /// 网关IP
        public String GatewayIp { get; private set; }

        /// 网关端口
        public int GatewayPort { get; private set; }

        /// <summary>
        /// Values are stored exactly as passed, with no checks.
        /// </summary>
        internal LoginResponse(String ticket, long operatorId, String gatewayIp, int gatewayPort)
        {
            this.Ticket = ticket;
            this.OperatorId = operatorId;
            this.GatewayIp = gatewayIp;
            this.GatewayPort = gatewayPort;
        }
    }
}
