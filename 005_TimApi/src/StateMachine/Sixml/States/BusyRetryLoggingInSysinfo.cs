/*
 * Retries the system-information step of login while the terminal is busy. On entry it reports a
 * busy terminal status. When the retry-count check fails, recovery is cleared, login is reported
 * complete and the state drops to LoggedIn without raising a busy error. Otherwise the retry timer
 * is armed. A timeout or a busy-to-idle change increments the counter, resends system information
 * and goes back to LoggingInSysinfo.
 */
using System;

namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    public class BusyRetryLoggingInSysinfo : DefaultState
    {
        public BusyRetryLoggingInSysinfo(AbstractContext context) : base(context)
        {
        }

        public override void enterState()
        {
            base.enterState();
            Context.actionSimulateTerminalstatusBusy();
            if (!Context.conditionBusycounterLessMaxretries())
            {
                Context.actionClearRecoveringWrongState();
                Context.actionNotifyLoginCompleted();
                Context.setState(new LoggedIn(Context));
                return;
            }

            Context.actionArmTimeoutBusyRetry();
        }
        
        public override void cancel()
        {
            // Unlike the Open variant, cancel also clears wrong-state recovery and reports login
            // complete before raising the cancelled-by-ECR error.
            Context.actionNotifyLoginCompleted();
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionErrorCancelledByEcr();
            Context.actionCancel();
            Context.setState(new LoggedIn(Context));
        }

        public override void timeout()
        {
            Context.actionBusycounterIncrement();
            Context.actionSystemInformation();
            // Goes back to LoggingInSysinfo rather than onward, so that step's own response
            // handling decides what follows.
            Context.setState(new LoggingInSysinfo(Context));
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
            Context.actionSystemInformation();
            Context.setState(new LoggingInSysinfo(Context));
        }

        public override String getName()
        {
            return "BusyRetryLoggingInSysinfo";
        }
    }
}
