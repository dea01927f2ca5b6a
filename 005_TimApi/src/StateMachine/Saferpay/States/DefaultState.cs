/*
 * Supplies the fallback behaviour shared by the Saferpay states that derive from it. Every client
 * request reports a wrong-state error through the context and leaves the state unchanged. The
 * response and timeout events throw InvalidOperationException instead. Derived states override
 * only the events they accept, and enterState and exitState do nothing unless overridden.
 */
using System;


namespace SOLVEFEN.TimApi.StateMachine.Saferpay.States
{

    public class DefaultState : IAbstractState
    {


        /// <summary>
        /// Set once by the constructor and never replaced; the state reaches every action and
        /// transition through it.
        /// </summary>
        private AbstractContext context;


        public DefaultState(AbstractContext context)
        {
            // A null context is rejected with ArgumentException, so Context is never null after
            // construction.
            if (context == null)
            {
                throw new System.ArgumentException("context is null");
            }
            this.context = context;
        }

        public virtual void enterState()
        {
        }

        public virtual void exitState()
        {
        }

        public virtual void balance()
        {
            Context.actionErrorWrongState();
        }

        public virtual void commit()
        {
            Context.actionErrorWrongState();
        }

        public virtual void rollback()
        {
            Context.actionErrorWrongState();
        }

        public virtual void requestAlias()
        {
            Context.actionErrorWrongState();
        }

        public virtual void authorizeDirectCommit()
        {
            Context.actionErrorWrongState();
        }

        public virtual void authorizeReferencedCommit()
        {
            Context.actionErrorWrongState();
        }

        public virtual void authorizeDirect()
        {
            Context.actionErrorWrongState();
        }

        public virtual void authorizeReferenced()
        {
            Context.actionErrorWrongState();
        }

        public virtual void captureTransaction()
        {
            Context.actionErrorWrongState();
        }

        public virtual void cancel()
        {
            Context.actionErrorWrongState();
        }

        public virtual void refundDirect()
        {
            Context.actionErrorWrongState();
        }

        public virtual void refundReferenced()
        {
            Context.actionErrorWrongState();
        }

        public virtual void refundLookup()
        {
            Context.actionErrorWrongState();
        }

        public virtual void responseRequest()
        {
            // Unlike the request events, an unexpected response throws. A derived state that can
            // receive responses therefore has to override these four events.
            throw new System.InvalidOperationException("Event not defined");
        }

        public virtual void responseError()
        {
            throw new System.InvalidOperationException("Event not defined");
        }

        public virtual void responseInvalid()
        {
            throw new System.InvalidOperationException("Event not defined");
        }

        public virtual void timeout()
        {
            throw new System.InvalidOperationException("Event not defined");
        }

        /// <summary>
        /// Virtual so that each derived state reports its own name; toString returns the same
        /// value.
        /// </summary>
        public virtual string getName()
        {
            return "DefaultState";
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
