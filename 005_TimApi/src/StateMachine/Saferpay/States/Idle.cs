/*
 * Handles the idle state of the Saferpay state machine, where a new request can start. Each
 * request event sends the matching request through the context, arms the request timeout and moves
 * to the wait state for that request. Commit and rollback get an immediate answer that depends on
 * the auto-commit setting. Error and invalid responses lead to a new Idle. Events not overridden
 * here, such as timeout and responseRequest, keep the DefaultState behaviour.
 */
namespace SOLVEFEN.TimApi.StateMachine.Saferpay.States
{
    public class Idle : DefaultState
    {

        public Idle(AbstractContext context)
            : base(context)
        {
        }

        /// <summary>
        /// The running timeout is cancelled and stored data from the last request is cleared before
        /// initialising, so initialisation starts from cleared data.
        /// </summary>
        public override void enterState()
        {
            //this is default!
            base.enterState();

            Context.actionCancelTimeout();
            Context.actionClearStoredData();
            Context.actionInitialize();
            Context.actionProcessResponseInitialize();
        }

        public override void balance()
        {
            // Every request below follows the same order: send, arm the timeout, then change
            // state, so the timeout is armed right after the request it covers.
            Context.actionBatchClose();
            Context.actionArmTimeoutRequest();
            Context.setState(new WaitBalance(Context));
        }

        public override void commit()
        {
            // With auto commit enabled, commit is answered at once as completed and the state
            // stays Idle. Otherwise it reports a wrong-state error.
            if (Context.conditionIsEnabledAutoCommit())
            {
                Context.actionNotifyCommitCompleted();
                return;
            }

            Context.actionErrorWrongState();
        }

        public override void rollback()
        {
            // With auto commit enabled, rollback is reported as a disabled feature rather than as
            // a wrong state.
            if (Context.conditionIsEnabledAutoCommit())
            {
                Context.actionErrorDisabledFeature();
                return;
            }

            Context.actionErrorWrongState();
        }

        public override void requestAlias()
        {
            Context.actionInsertAlias();
            Context.actionArmTimeoutRequest();
            Context.setState(new WaitInsertAlias(Context));
        }

        public override void authorizeDirectCommit()
        {
            // Direct and referenced authorisations share actionAuthorize. Each Commit variant
            // sends the same calls as its plain counterpart and differs only in the wait state it
            // moves to.
            Context.actionAuthorize();
            Context.actionAuthorizeDirect();
            Context.actionArmTimeoutRequest();
            Context.setState(new WaitAuthorizeDirectCommit(Context));
        }

        public override void authorizeReferencedCommit()
        {
            Context.actionAuthorize();
            Context.actionAuthorizeReferenced();
            Context.actionArmTimeoutRequest();
            Context.setState(new WaitAuthorizeReferencedCommit(Context));
        }

        public override void authorizeDirect()
        {
            Context.actionAuthorize();
            Context.actionAuthorizeDirect();
            Context.actionArmTimeoutRequest();
            Context.setState(new WaitAuthorizeDirect(Context));
        }

        public override void authorizeReferenced()
        {
            Context.actionAuthorize();
            Context.actionAuthorizeReferenced();
            Context.actionArmTimeoutRequest();
            Context.setState(new WaitAuthorizeReferenced(Context));
        }

        public override void captureTransaction()
        {
            // Capture and cancel both begin with the same transaction lookup. Only the wait state
            // records which of the two follows.
            Context.actionTransactionLookup();
            Context.actionArmTimeoutRequest();
            Context.setState(new WaitTransactionLookupCapture(Context));
        }

        public override void cancel()
        {
            Context.actionTransactionLookup();
            Context.actionArmTimeoutRequest();
            Context.setState(new WaitTransactionLookupCancel(Context));
        }

        public override void refundDirect()
        {
            Context.actionRefundDirect();
            Context.actionArmTimeoutRequest();
            Context.setState(new WaitRefundDirect(Context));
        }

        public override void refundReferenced()
        {
            Context.actionRefund();
            Context.actionArmTimeoutRequest();
            Context.setState(new WaitRefund(Context));
        }

        public override void refundLookup()
        {
            // A refund lookup first acquires the transaction; WaitAcquireTransaction then sends
            // the refund itself.
            Context.actionAcquireTransaction();
            Context.actionArmTimeoutRequest();
            Context.setState(new WaitAcquireTransaction(Context));
        }

        public override void responseError()
        {
            Context.actionProcessResponseError();
            // An error response while idle is processed and then replaced by a new Idle, whose
            // enterState holds the cancel, clear and initialise steps.
            Context.setState(new Idle(Context));
        }

        public override void responseInvalid()
        {
            Context.actionErrorRequestFailed();
            Context.setState(new Idle(Context));
        }

        public override string getName()
        {
            return "Idle";
        }
    }
}
