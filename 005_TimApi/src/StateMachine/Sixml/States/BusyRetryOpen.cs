/*
 * Waits out a busy terminal before going back to Open. On entry it reports a busy terminal status.
 * If the retry-count check fails, it clears recovery and both pending markers, raises a busy error
 * and leaves at once. Otherwise the busy-retry timer is armed. The timer firing or the transaction
 * turning idle increments the counter and returns to Open. Cancel and keep-alive loss also end the
 * wait.
 */
using System;

namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    public class BusyRetryOpen : DefaultState
    {
        public BusyRetryOpen(AbstractContext context) : base(context)
        {
        }

        public override void enterState()
        {
            base.enterState();
            Context.actionSimulateTerminalstatusBusy();
            if (!Context.conditionBusycounterLessMaxretries())
            {
                Context.actionClearRecoveringWrongState();
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorBusy();
                Context.setState(new Open(Context));
                // Leaves without arming the timer, so no timeout arrives for this abandoned retry.
                return;
            }

            Context.actionArmTimeoutBusyRetry();
        }
        
        public override void cancel()
        {
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionErrorCancelledByEcr();
            Context.actionCancel();
            Context.setState(new Open(Context));
        }

        public override void timeout()
        {
            // No request is resent here; returning to Open is the retry, and the incremented
            // counter is what the next entry compares with the limit.
            Context.actionBusycounterIncrement();
            Context.setState(new Open(Context));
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
        public override void trxStateBusyToIdle()
        {
            Context.actionBusycounterIncrement();
            Context.setState(new Open(Context));
        }

        public override String getName()
        {
            return "BusyRetryOpen";
        }
    }
}
