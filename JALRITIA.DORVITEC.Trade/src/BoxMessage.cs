/*
 * Connection, login, forced-logout, password-change and ticket-check outcomes;
 * ISender.ChangePassword reports its result through a callback taking this type.
 */
namespace JALRITIA.DORVITEC.Trade
{
    public enum BoxMessage
    {
        /// <summary>
        /// No member has an explicit value, so each is numbered by position from 0, and inserting
        /// one shifts every later value.
        /// </summary>
        Connecting,
        Connected,
        DisConnected,
        ConnectFailed,
        ConnectIniting,
        ConnectInited,
        ConnectingA,
        ConnectedA,
        DisConnectedA,
        ConnectFailedA,
        ConnectInitingA,
        ConnectInitedA,
        ReLoginA,
        LoginSuccessA,
        LoginFailedA,
        OtherLoginToOut,
        ForceOut,
        IllegalForceOut,
        ChangePasswordSuccess,
        ChangePasswordFail,
        CheckTicketFail
    }
}
