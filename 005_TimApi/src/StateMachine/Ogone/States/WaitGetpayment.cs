/*
 * Reached after a successful refund or subsequent payment. Entry sends a get-payment request and
 * arms the timer, and a good answer adds card data to the receipt before completion is notified
 * and the machine returns to Idle. If the lookup fails, completion is still notified without card
 * data through the follow-up events, while an invalid answer or a timeout fails the request.
 */
namespace SOLVEFEN.TimApi.StateMachine.Ogone.States
{
    public class WaitGetpayment : DefaultState
    {

        public WaitGetpayment(AbstractContext context)
            : base(context)
        {
        }

        public override void enterState()
        {
            //this is default!
            base.enterState();

            Context.actionGetPayment();
            Context.actionArmTimeoutRequest();
        }

        /// <summary>
        /// New requests are refused while the payment lookup is pending.
        /// </summary>
        public override void refund()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void capture()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void subsequent()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void responseRequest()
        {
            Context.actionProcessResponseGetpayment();
            Context.actionNotifyTransactionCompleted();
            Context.setState(new Idle(Context));
        }

        public override void responseError()
        {
            // The action may already have fired a follow-up event that moved to Idle. This
            // setState still ends in Idle, and for types without a follow-up it is the only exit.
            Context.actionProcessResponseErrorGetpayment();
            Context.setState(new Idle(Context));
        }

        public override void responseInvalid()
        {
            Context.actionProcessResponseInvalid();
            Context.setState(new Idle(Context));
        }

        public override void refundWithoutGetPayment()
        {
            Context.actionNotifyTransactionCompleted();
            Context.setState(new Idle(Context));
        }

        public override void captureWithoutGetPayment()
        {
            Context.actionNotifyTransactionCompleted();
            Context.setState(new Idle(Context));
        }

        public override void subsequentWithoutGetPayment()
        {
            Context.actionNotifyTransactionCompleted();
            Context.setState(new Idle(Context));
        }

        public override void timeout()
        {
            Context.actionErrorTimeout();
            Context.setState(new Idle(Context));
        }

        public override string getName()
        {
            return "WaitGetpayment";
        }
    }

}
