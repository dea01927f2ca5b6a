/*
 * Waits for the refund answer after Idle has sent it, arming the timer on entry. A successful
 * answer is stored and the machine goes to WaitGetpayment; an error, an invalid answer or a
 * timeout fails the request and returns to Idle.
 */
namespace SOLVEFEN.TimApi.StateMachine.Ogone.States
{
    public class WaitRefund : DefaultState
    {

        public WaitRefund(AbstractContext context)
            : base(context)
        {
        }

        public override void enterState()
        {
            //this is default!
            base.enterState();

            Context.actionArmTimeoutRequest();
        }

        /// <summary>
        /// Only a repeated refund is refused as in progress; capture and subsequent fall back to
        /// DefaultState's wrong-state error.
        /// </summary>
        public override void refund()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void responseRequest()
        {
            Context.actionProcessResponseRefund();
            Context.setState(new WaitGetpayment(Context));
        }

        public override void responseError()
        {
            Context.actionProcessResponseError();
            Context.setState(new Idle(Context));
        }

        public override void responseInvalid()
        {
            Context.actionProcessResponseInvalid();
            Context.setState(new Idle(Context));
        }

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
