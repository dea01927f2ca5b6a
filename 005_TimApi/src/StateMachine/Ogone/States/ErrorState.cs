/*
 * Short-lived error state that, on entry, reports a communication failure through the context and
 * then switches to Idle. It does not derive from DefaultState, and every event method throws
 * InvalidOperationException. eventTaskTimeout in the state machine sets it when handling a timeout
 * throws.
 */
using System;


namespace SOLVEFEN.TimApi.StateMachine.Ogone.States
{

    public class ErrorState : IAbstractState
    {


        private AbstractContext context;


        public ErrorState(AbstractContext context)
        {
            if (context == null)
            {
                throw new System.ArgumentException("context is null");
            }
            this.context = context;
        }

        public virtual void enterState()
        {
            // The failure is reported first; then the machine moves to Idle, whose entry cancels
            // the timer and clears stored data.
            Context.actionErrorRequestFailed();
            Context.setState(new Idle(Context));
        }

        public virtual void exitState()
        {
        }

        /// <summary>
        /// Unlike DefaultState, request events here throw InvalidOperationException rather than
        /// reporting a wrong-state error.
        /// </summary>
        public void refund()
        {
            throw new System.InvalidOperationException("Event not defined");
        }

        public void capture()
        {
            throw new System.InvalidOperationException("Event not defined");
        }

        public void subsequent()
        {
            throw new System.InvalidOperationException("Event not defined");
        }

        public void responseRequest()
        {
            throw new System.InvalidOperationException("Event not defined");
        }

        public void responseError()
        {
            throw new System.InvalidOperationException("Event not defined");
        }

        public void responseInvalid()
        {
            throw new System.InvalidOperationException("Event not defined");
        }

        public void refundWithoutGetPayment()
        {
            throw new System.InvalidOperationException("Event not defined");
        }

        public void captureWithoutGetPayment()
        {
            throw new System.InvalidOperationException("Event not defined");
        }

        public void subsequentWithoutGetPayment()
        {
            throw new System.InvalidOperationException("Event not defined");
        }

        public void timeout()
        {
            throw new System.InvalidOperationException("Event not defined");
        }

        public string getName()
        {
            return "ErrorState";
        }

        public string toString()
        {
            return getName();
        }

        public AbstractContext Context
        {
            get
            {
                return context;
            }
        }
    }

}
