using System;
using JALRITIA.DORVITEC.Trade;
using JALRITIA.DORVITEC.Trade.Data;

namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 资金缓冲区代表一个对象
    /// </summary>
    public class RemindFundInInfo
    {

        #region 属性
        #region ID
        /// <summary>
        /// 序号
        /// </summary>
        /// <value>The ID.</value>
        public long ID { get; private set; }
        #endregion
        #region MemberId
        /// <summary>
        /// 操盘记录所对应的会员代码
        /// </summary>
        /// <value>The member id.</value>
        public string MemberId { get; private set; }
        #endregion
        #region Time
        /// <summary>
        /// 系统通知的时间
        /// </summary>
        /// <value>The time.</value>
        public DateTime Time { get; private set; }
        #endregion

        #region AvlbFund
        /// <summary>
        /// 金额
        /// </summary>
        /// <value>申请金额.</value>
        public long AvlbFund { get; private set; }
        #endregion

        #endregion

        #region 构造函数
        /// <summary>
        /// Initializes a new instance of the <see cref="JALRITIA.DORVITEC.Trade.Data.RemindFundInInfo"/> class.
        /// </summary>
        /// <param name="id">Id.</param>
        /// <param name="memberId">Member id.</param>
        /// <param name="time">Time.</param>
        /// <param name="avlbFund">Avlb fund.</param>
        public RemindFundInInfo(long id, string memberId, DateTime time, long avlbFund)
        {
            // All four values are stored as given and cannot be changed from outside the class, so
            // an instance is a fixed snapshot of one reminder; no range or null check is made
            // here.
            ID = id;
            MemberId = memberId;
            // Time is kept as passed in, including its DateTimeKind, with no conversion to local
            // or universal time.
            Time = time;
            AvlbFund = avlbFund;
        }
        #endregion


    }
}
