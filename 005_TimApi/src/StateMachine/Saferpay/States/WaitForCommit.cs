/*
 * Holds an authorized transaction until the caller decides what happens to it. Commit sends a
 * capture and moves to WaitCommit. Rollback sends a cancel and moves to WaitRollback. Both arm the
 * request timeout for the reply. If the commit timeout, armed before this state was entered, fires
 * first, the transaction is cancelled exactly as on rollback. The other eleven request events are
 * refused with the request-in-progress error.
 */
namespace SOLVEFEN.TimApi.StateMachine.Saferpay.States
{
    public class WaitForCommit : DefaultState
    {
        public WaitForCommit(AbstractContext context) : base(context)
        {
        }

        public override void balance()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The request timeout is armed so that the timeout handler in WaitCommit covers a capture
        /// that gets no response.
        /// </summary>
        public override void commit()
        {
            Context.actionCapture();
            Context.actionArmTimeoutRequest();
            Context.setState(new WaitCommit(Context));
        }

        /// <summary>
        /// Rollback sends a cancel instead of dropping the authorization. WaitRollback then handles
        /// the cancel response or its timeout.
        /// </summary>
        public override void rollback()
        {
            Context.actionCancel();
            Context.actionArmTimeoutRequest();
            Context.setState(new WaitRollback(Context));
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

        public override void refundReferenced()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void refundLookup()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// An expired commit window is handled the same way as a rollback, so the authorization is
        /// not left open when the caller never decides.
        /// </summary>
        public override void timeout()
        {
            Context.actionCancel();
            Context.actionArmTimeoutRequest();
            Context.setState(new WaitRollback(Context));
        }

        public override string getName()
        {
            return "WaitForCommit";
        }
    }
}
