/*
 * Wakes a sleeping terminal from the logged-in state. On entry it sends a wakeup notification and
 * arms a wakeup disconnect timeout. Each timeout sends the notification again. A keep-alive
 * timeout treats the connection as lost and disconnects, while wokeUp cancels the timeout and
 * returns to LoggedIn.
 */
using SOLVEFEN.TimApi.Protocol.Sixml;
using SOLVEFEN.TimApi.StateMachine.Sixml;

namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    public class WakeupLoggedIn : DefaultState
    {
        public WakeupLoggedIn(AbstractContext context) : base(context) { }
        public override void enterState()
        {
            base.enterState();
            Context.actionSendWakeupNotification();
            Context.actionArmTimeoutWakeupDisconnect();
        }
        /// <summary>
        /// On each timeout only the notification is re-sent, and the state is unchanged.
        /// </summary>
        public override void timeout()
        {
            Context.actionSendWakeupNotification();
        }
        public override void keepAliveTimeout()
        {
            // The pending and cancel flags are cleared before the connection-lost error and the
            // disconnect, so no queued request survives into Disconnected.
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionErrorConnectionLost();
            Context.actionDisconnectConnectionLost();
            Context.setState(new Disconnected(Context));
        }
        public override void wokeUp()
        {
            // The timeout is cancelled before leaving, so it cannot fire once the machine is in
            // LoggedIn.
            Context.actionCancelTimeout();
            Context.setState(new LoggedIn(Context));
        }
        public override string getName()
        {
            return typeof(WakeupLoggedIn).Name;
        }
    }
}
