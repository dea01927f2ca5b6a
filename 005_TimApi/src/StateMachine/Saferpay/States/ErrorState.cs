/*
 * Acts as a pass-through failure state: entering it reports that the request failed and then
 * switches the context to a new Idle. It implements IAbstractState directly instead of deriving
 * from DefaultState, so the wrong-state reporting doesn't apply here. Every request, response and
 * timeout event throws InvalidOperationException.
 */
using System;


namespace SOLVEFEN.TimApi.StateMachine.Saferpay.States
{

    public class ErrorState : IAbstractState
    {


        /// <summary>
        /// Held for the whole life of the state; the failure report and the hand-over to Idle both
        /// go through it.
        /// </summary>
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
            // The failure is reported before the switch to Idle, not after it.
            Context.actionErrorRequestFailed();
            // The new Idle's enterState cancels the timeout, clears stored data and initialises
            // again. A failure therefore ends in the same reset as any other return to Idle.
            Context.setState(new Idle(Context));
        }

        public virtual void exitState()
        {
        }

        /// <summary>
        /// These events aren't virtual, so a subclass can't redefine them. They throw instead of
        /// reporting a wrong state, so a caller that sends any event while the context is in
        /// ErrorState gets an exception.
        /// </summary>
        public void balance()
        {
            throw new System.InvalidOperationException("Event not defined");
        }

        public void commit()
        {
            throw new System.InvalidOperationException("Event not defined");
        }

        public void rollback()
        {
            throw new System.InvalidOperationException("Event not defined");
        }

        public void requestAlias()
        {
            throw new System.InvalidOperationException("Event not defined");
        }

        public void authorizeDirectCommit()
        {
            throw new System.InvalidOperationException("Event not defined");
        }

        public void authorizeReferencedCommit()
        {
            throw new System.InvalidOperationException("Event not defined");
        }

        public void authorizeDirect()
        {
            throw new System.InvalidOperationException("Event not defined");
        }

        public void authorizeReferenced()
        {
            throw new System.InvalidOperationException("Event not defined");
        }

        public void captureTransaction()
        {
            throw new System.InvalidOperationException("Event not defined");
        }

        public void cancel()
        {
            throw new System.InvalidOperationException("Event not defined");
        }

        public void refundDirect()
        {
            throw new System.InvalidOperationException("Event not defined");
        }

        public void refundReferenced()
        {
            throw new System.InvalidOperationException("Event not defined");
        }

        public void refundLookup()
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
