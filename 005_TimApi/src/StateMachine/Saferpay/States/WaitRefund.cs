/*
 * Waits for the response to a refund request. Each of the thirteen request events, all refund
 * variants included, is refused with the request-in-progress error during the wait. A valid
 * response goes through the general refund-response processing and is then reported as a completed
 * transaction. Error, invalid and timeout outcomes each run their error action. Every outcome
 * returns the machine to Idle.
 */
namespace SOLVEFEN.TimApi.StateMachine.Saferpay.States
{
    public class WaitRefund : DefaultState
    {
        public WaitRefund(AbstractContext context) : base(context)
        {
        }

        public override void balance()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void commit()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void rollback()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void requestAlias()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void authorizeDirectCommit()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void authorizeReferencedCommit()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void authorizeDirect()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void authorizeReferenced()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void captureTransaction()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void cancel()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void refundDirect()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// A second refund is refused while this one is pending, so one refund response cannot be
        /// confused with another.
        /// </summary>
        public override void refundReferenced()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void refundLookup()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// Uses the general refund processing, unlike WaitRefundDirect, which has its own
        /// processing step. The notice is sent before the switch to Idle.
        /// </summary>
        public override void responseRequest()
        {
            Context.actionProcessResponseRefund();
            Context.actionNotifyTransactionCompleted();
            Context.setState(new Idle(Context));
        }

        public override void responseError()
        {
            Context.actionProcessResponseError();
            Context.setState(new Idle(Context));
        }

        public override void responseInvalid()
        {
            Context.actionErrorRequestFailed();
            Context.setState(new Idle(Context));
        }

        /// <summary>
        /// A timeout reports the error and returns to Idle. Nothing is sent to undo the refund.
        /// </summary>
        public override void timeout()
        {
            Context.actionErrorTimeout();
            Context.setState(new Idle(Context));
        }

        public override string getName()
        {
            return "WaitRefund";
        }
    }
}
