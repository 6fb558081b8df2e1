/*
 * Describes a member account: identity, clearing bank, contacts, withdrawal accounts and flags,
 * plus the trading accounts it holds across exchanges. The internal constructor fixes most values;
 * HasPassword changes through UpdateHasPassword, and ToClientId has a public setter. The
 * exchange-to-account map starts empty and is filled by SetExchangeInfos, and the indexer reads
 * it. Both take a lock on the instance, so lookups made before that call return an empty string.
 */
using System;
using System.Collections.Generic;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// 会员信息
    /// </summary>
    public class MemberInfo
    {
        /// <summary>
        /// 会员账号
        /// </summary>
        public String MemberId { get; private set; }

        /// <summary>
        /// 集团客户号
        /// </summary>
        public String GroupId { get; private set; }

        /// <summary>
        /// 会员全称
        /// </summary>
        public String FullName { get; private set; }

        /// <summary>
        /// 会员办公地址
        /// </summary>
        public String OfficeAddress { get; private set; }

        /// <summary>
        /// 清算行ID
        /// </summary>
        public Int32 BankId { get; private set; }

        /// <summary>
        /// 清算行名称
        /// </summary>
        public String BankName { get; private set; }

        /// <summary>
        /// 清算行账号
        /// </summary>
        public String BankAccount { get; private set; }

        /// <summary>
        /// 联系人
        /// </summary>
        public String Contractor { get; private set; }

        /// <summary>
        /// 联系人电话
        /// </summary>
        public String ContractTelephone { get; private set; }

        /// <summary>
        /// 联系人手机号
        /// </summary>
        public String ContractMobile { get; private set; }

        /// <summary>
        /// 绑定员 REMARK
        /// </summary>
        public String Servant { get; private set; }

        /// <summary>
        /// 营业部名称
        /// </summary>
        public String MarketName { get; private set; }

        /// <summary>
        /// 交易账号
        /// </summary>
        public String[] ClientIds { get; private set; }

        /// <summary>
        /// 时间限制
        /// </summary>
        public String LimitTime { get; private set; }


        /// <summary>
        /// Maps an exchange id to a trading account, derived from ClientIds by SetExchangeInfos;
        /// the constructor creates it empty.
        /// </summary>
        private Dictionary<String, String> ids;

        /// <summary>
        /// 更新交易密码设置状态
        /// </summary>
        /// <param name="Value"></param>
        public void UpdateHasPassword(bool Value)
        {
            // The only way to change HasPassword after construction; no lock is taken here.
            this.HasPassword = Value;
        }
        /// <summary>
        /// 出金帐户名称
        /// </summary>
        public String ToAccountName { get; private set; }
        /// <summary>
        /// 出金帐户
        /// </summary>
        public String ToAccount { get; private set; }
        /// <summary>
        /// 出金客户号
        /// </summary>
        public String ToClientId { get; set; }
        /// <summary>
        /// 出金银行英文简称
        /// </summary>
        public String BankEname { get; private set; }
        /// <summary>
        /// 出金银行简称
        /// </summary>
        public String BankEnameAbbr { get; private set; }
        /// <summary>
        /// 出金资金归集账号名称
        /// </summary>
        public String CenterAccountName { get; private set; }
        /// <summary>
        /// 交易出金资金归集账号
        /// </summary>
        public String CenterAccount { get; private set; }
        /// <summary>
        /// 交易密码设置状态(0-没有设置，1-设置)
        /// </summary>
        public Boolean HasPassword { get; private set; }
        /// <summary>
        /// 是否是大户
        /// </summary>
        public Boolean IsLargeCustomer { get; private set; }
        /// <summary>
        /// 会员属性类型
        /// </summary>
        public String MemberType { get; private set; }

        /// <summary>
        /// Arguments go straight into the properties without checks, so nulls pass through
        /// unchanged, and clientIds is kept by reference rather than copied.
        /// </summary>
        internal MemberInfo(String memberId, String groupId, String fullName, String officeAddress, Int32 bankId,
            String bankName, String bankAccount, String contractor, String contractTelephone, String contractMobile,
            String servant, String marketName, String[] clientIds, String toAccountName, String toAccount, String toClientId,
            String bankEname, String bankEnameAbbr, String centerAccountName, String centerAccount, Boolean hasPassword,
            Boolean isLargeCustomer, String memberType, String limitTime)
        {
            MemberId = memberId;
            GroupId = groupId;
            FullName = fullName;
            OfficeAddress = officeAddress;
            BankId = bankId;
            BankName = bankName;
            BankAccount = bankAccount;
            Contractor = contractor;
            ContractTelephone = contractTelephone;
            ContractMobile = contractMobile;
            Servant = servant;
            MarketName = marketName;
            ClientIds = clientIds;
            ids = new Dictionary<string, string>();
            this.ToAccountName = toAccountName;
            this.ToAccount = toAccount;
            this.ToClientId = toClientId;
            this.BankEname = bankEname;
            this.BankEnameAbbr = bankEnameAbbr;
            this.CenterAccountName = centerAccountName;
            this.CenterAccount = centerAccount;
            this.HasPassword = hasPassword;
            this.IsLargeCustomer = isLargeCustomer;
            this.MemberType = memberType;
            this.LimitTime = limitTime; 
        }

        /// <summary>
        /// 设置交易账号 
        /// </summary>
        /// <param name="infos"></param>
        internal void SetExchangeInfos(ExchangeInfo[] infos)
        {
            lock (this)
            {
                // For each exchange, picks the first client id that starts with the exchange id.
                // Example: exchange "A1" with ClientIds ["B19", "A1005", "A1007"] maps to "A1005";
                // if no id matches, that exchange gets no entry. A later call overwrites the
                // exchanges it matches but never removes earlier ones.
                foreach (ExchangeInfo info in infos)
                {
                    foreach (String id in ClientIds)
                    {
                        // The break stops at the first match, so array order decides between
                        // several accounts for one exchange.
                        if (id.StartsWith(info.ExchangeId))
                        {
                            ids[info.ExchangeId] = id;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 取交易所对应的交易账号
        /// </summary>
        /// <param name="exchangeId">交易所</param>
        /// <returns>成功 交易账号 失败 ""</returns>
        public String this[String exchangeId]
        {
            get
            {
                // Uses the same lock as SetExchangeInfos, so a lookup never sees the map halfway
                // through an update.
                lock (this)
                {
                    String ret;
                    // Unknown exchanges give String.Empty rather than null; a null exchangeId
                    // makes TryGetValue throw ArgumentNullException.
                    if (!ids.TryGetValue(exchangeId, out ret))
                    {
                        ret = String.Empty;
                    }
                    return ret;
                }
            }
        }
    }
}
