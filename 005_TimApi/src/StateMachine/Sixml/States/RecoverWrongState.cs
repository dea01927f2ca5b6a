/*
 * Restores the terminal state by asking the terminal for its status, with a recovering flag set
 * while that request is outstanding. A status response hands over to RecoverWrongStateRetry. An
 * error or busy response clears the recovering flag and both pending flags, reports the error and
 * ends in ErrorState. If sending the status request throws, the state moves straight to
 * ErrorState.
 */
using System;

namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    public class RecoverWrongState : DefaultState
    {
        public RecoverWrongState(AbstractContext context) : base(context) { }
        public override void enterState()
        {
            base.enterState();
            Context.actionSetRecoveringWrongState();
            // Any exception from sending the status request is caught here, so it never leaves
            // enterState; the machine switches to ErrorState instead.
            try
            {
                Context.actionTerminalStatus();
            }
            catch (Exception)
            {
                Context.setState(new ErrorState(Context));
            }
        }
        public override void responseRequest()
        {
            Context.actionProcessResponseTerminalStatus();
            Context.setState(new RecoverWrongStateRetry(Context));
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
        /// A busy answer is handled exactly like an error, so recovery is not retried.
        /// </summary>
        public override void responseBusy()
        {
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new ErrorState(Context));
        }
        public override string getName()
        {
            return typeof(RecoverWrongState).Name;
        }
    }
}
