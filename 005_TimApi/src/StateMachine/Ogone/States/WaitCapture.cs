/*
 * Waits for the answer to a capture request: entering it arms a timeout, a valid response moves on
 * to WaitGetpayment, and an error, invalid response or timeout each return to Idle.
 */
namespace SOLVEFEN.TimApi.StateMachine.Ogone.States
{
    public class WaitCapture : DefaultState
    {

        public WaitCapture(AbstractContext context)
            : base(context)
        {
        }

        public override void enterState()
        {
            //this is default!
            base.enterState();

            Context.actionArmTimeoutRequest();
        }

        public override void capture()
        {
            // A second capture while this one is pending is reported as an error, and the state
            // stays unchanged.
            Context.actionErrorRequestInProgress();
        }

        public override void responseRequest()
        {
            Context.actionProcessResponseCapture();
            // The capture response is processed before the state switch.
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
            return "WaitCapture";
        }
    }

}
