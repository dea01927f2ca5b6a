/*
 * Sends a logout after a failed login and waits for its answer. enterState clears pending state
 * and calls actionLogout. A normal response is processed and leads to Disconnected or LoggedOut,
 * depending on auto-disconnect. Error, busy and wrong-state responses are all processed as errors
 * and lead to ErrorState.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    public class LoggingInFailedLogout : DefaultState
    {
        public LoggingInFailedLogout(AbstractContext context) : base(context) { }

        public override void enterState()
        {
            base.enterState();
            // Pending state is dropped before the logout goes out. When responseRequest later
            // reaches LoggedOut, its enterState therefore finds no earlier request to start
            // another login for.
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionLogout();
        }

        public override void responseRequest()
        {
            // Both branches clear the recovering-wrong-state flag and the pending event, then
            // process the logout response. They differ only in whether actionDisconnect runs
            // before the transition.
            if (Context.conditionIsEnabledAutoDisconnect())
            {
                Context.actionClearRecoveringWrongState();
                Context.actionClearPendingEvent();
                Context.actionProcessResponseLogout();
                Context.actionDisconnect();
                Context.setState(new Disconnected(Context));
            }
            else
            {
                Context.actionClearRecoveringWrongState();
                Context.actionClearPendingEvent();
                Context.actionProcessResponseLogout();
                Context.setState(new LoggedOut(Context));
            }
        }

        public override void responseError()
        {
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new ErrorState(Context));
        }

        /// <summary>
        /// A busy response takes exactly the same path as responseError and responseWrongState.
        /// </summary>
        public override void responseBusy()
        {
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new ErrorState(Context));
        }

        public override void responseWrongState()
        {
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new ErrorState(Context));
        }

        public override string getName()
        {
            return "LoggingInFailedLogout";
        }
    }
}
