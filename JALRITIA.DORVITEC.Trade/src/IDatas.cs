/*
 * Joins the user data interface and the bank Client into one trade data service, adding events for
 * parsing, reconnect countdown, exchange bulletins and server time sync.
 */
using JALRITIA.DORVITEC.Trade.Data;
using BankData;
using System;

namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// 交易数据服务对象
    /// </summary>
    public interface IDatas : IUserData, Client
    {
        event EventHandler<DataEventArgs<DataParsingParams>> DataParsing;
        int TimerWaiting { get; }
        event EventHandler<DataEventArgs<int>> TimeToReConnect;
        event EventHandler<DataEventArgs<ExchangeBulletin>> ExchangeBulletined;
        event EventHandler<DataEventArgs<DateTime>> ServerTimeSync;
    }
}
