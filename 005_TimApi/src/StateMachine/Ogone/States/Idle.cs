/*
 * Resting state. On entry it cancels the request timer and clears stored data. It is the state
 * here that starts a refund, capture or subsequent payment, each by sending the request and moving
 * to the matching wait state.
 */
namespace SOLVEFEN.TimApi.StateMachine.Ogone.States
{
    public class Idle : DefaultState
    {

        public Idle(AbstractContext context)
            : base(context)
        {
        }

        public override void enterState()
        {
            //this is default!
            base.enterState();

            Context.actionCancelTimeout();
            Context.actionClearStoredData();
        }

        public override void refund()
        {
            // The request is sent before the switch; the wait state arms the timer on its entry.
            Context.actionRefund();
            Context.setState(new WaitRefund(Context));
        }

        public override void capture()
        {
            Context.actionCapture();
            Context.setState(new WaitCapture(Context));
        }

        public override void subsequent()
        {
            Context.actionSubsequent();
            Context.setState(new WaitSubsequent(Context));
        }

        public override void responseError()
        {
            // A fresh Idle is set so its entry steps, cancelling the timer and clearing data,
            // apply after the error.
            Context.actionProcessResponseError();
            Context.setState(new Idle(Context));
        }

        public override void responseInvalid()
        {
            Context.actionProcessResponseInvalid();
            Context.setState(new Idle(Context));
        }

        public override string getName()
        {
            return "Idle";
        }
    }
}
