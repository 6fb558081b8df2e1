using System;

namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// 下单应答（80）的一行。Sequence is the request sequence joined with the row index, the same
    /// key Datas.Order gives each order before sending.
    /// </summary>
    public class OrderResponse
    {
        public string OrderId { get; private set; }
        public int ResultCode { get; private set; }
        public string Remark { get; private set; }
        public DateTime OrderTime { get; private set; }
        public long DepositRate { get; private set; }
        public bool DepositRatio { get; private set; }
        public DepositCountType DepositType { get; private set; }
        public long PoundageRate { get; private set; }
        public bool PoundageRatio { get; private set; }
        public string OrderIp { get; private set; }
        public DateTime CancelTime { get; private set; }
        public string CancelIp { get; private set; }
        public string Sequence { get; private set; }

        internal OrderResponse(string orderId, int resultCode, string remark, DateTime orderTime, long depositRate, bool depositRatio, DepositCountType depositType, long poundageRate, bool poundageRatio, string orderIp, DateTime cancelTime, string cancelIp, string sequence)
        {
            OrderId = orderId;
            ResultCode = resultCode;
            Remark = remark;
            OrderTime = orderTime;
            DepositRate = depositRate;
            DepositRatio = depositRatio;
            DepositType = depositType;
            PoundageRate = poundageRate;
            PoundageRatio = poundageRatio;
            OrderIp = orderIp;
            CancelTime = cancelTime;
            CancelIp = cancelIp;
            Sequence = sequence;
        }
    }
}
