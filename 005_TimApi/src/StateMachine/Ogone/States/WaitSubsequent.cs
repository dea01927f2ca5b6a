/*
 * Waits for the subsequent-payment answer after Idle has sent it, arming the timer on entry.
 * Success stores the answer and moves to WaitGetpayment, and every failure returns to Idle.
 */
namespace SOLVEFEN.TimApi.StateMachine.Ogone.States
{
    public class WaitSubsequent : DefaultState
    {

        public WaitSubsequent(AbstractContext context)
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
        /// Only a repeated subsequent payment is refused as in progress; other requests get
        /// DefaultState's wrong-state error.
        /// </summary>
        public override void subsequent()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void responseRequest()
        {
            Context.actionProcessResponseSubsequent();
            Context.setState(new WaitGetpayment(Context));
        }

        public override void responseError()
        {
            // Uses the subsequent-payment error parser, which skips the category conversion done
            // for other error answers.
            Context.actionProcessResponseErrorSubsequent();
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
            return "WaitSubsequent";
        }
    }

}
