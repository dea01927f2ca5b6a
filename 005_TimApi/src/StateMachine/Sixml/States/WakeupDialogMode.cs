/*
 * Wakes the terminal before returning to dialog mode. Entry sends a wakeup notification and arms
 * the wakeup timer. Each timeout sends the notification again without leaving the state. A woke-up
 * event cancels the timer and enters DialogMode, and keep-alive loss disconnects with a
 * connection-lost error.
 */
using System;

namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    public class WakeupDialogMode : DefaultState
    {
        public WakeupDialogMode(AbstractContext context) : base(context)
        {
        }

        public override void enterState()
        {
            base.enterState();
            Context.actionSendWakeupNotification();
            Context.actionArmTimeoutWakeupDisconnect();
        }
        
        public override void timeout()
        {
            // No retry count is kept here, and timeout never leaves this state.
            Context.actionSendWakeupNotification();
        }
        
        /// <summary>
        /// TeGA Event (new)
        /// </summary>
        public override void keepAliveTimeout()
        {
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionErrorConnectionLost();
            Context.actionDisconnectConnectionLost();

            Context.setState(new Disconnected(Context));
        }

        /// <summary>
        /// TeGA Event (new)
        /// </summary>
        public override void wokeUp()
        {
            // The timer is cancelled before the switch, so a late timeout does not send another
            // notification.
            Context.actionCancelTimeout();
            Context.setState(new DialogMode(Context));
        }

        public override String getName()
        {
            return "WakeupDialogMode";
        }
    }
}
