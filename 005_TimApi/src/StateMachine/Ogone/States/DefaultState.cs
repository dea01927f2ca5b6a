/*
 * Base state that rejects every event. Request events report a wrong-state error through the
 * context, while response, follow-up and timeout events throw InvalidOperationException. Concrete
 * states derive from it and override only the events they accept, so any event a state leaves
 * alone keeps one of these two outcomes.
 */
using System;


namespace SOLVEFEN.TimApi.StateMachine.Ogone.States
{

    public class DefaultState : IAbstractState
    {


        private AbstractContext context;


        public DefaultState(AbstractContext context)
        {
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

        /// <summary>
        /// actionErrorWrongState throws a TimException, so these three request events end by
        /// throwing to whoever fired them.
        /// </summary>
        public virtual void refund()
        {
            Context.actionErrorWrongState();
        }

        public virtual void capture()
        {
            Context.actionErrorWrongState();
        }

        public virtual void subsequent()
        {
            Context.actionErrorWrongState();
        }

        /// <summary>
        /// An unexpected response, follow-up or timeout throws here instead of being reported
        /// through the backend.
        /// </summary>
        public virtual void responseRequest()
        {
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

        public virtual void refundWithoutGetPayment()
        {
            throw new System.InvalidOperationException("Event not defined");
        }

        public virtual void captureWithoutGetPayment()
        {
            throw new System.InvalidOperationException("Event not defined");
        }

        public virtual void subsequentWithoutGetPayment()
        {
            throw new System.InvalidOperationException("Event not defined");
        }

        public virtual void timeout()
        {
            throw new System.InvalidOperationException("Event not defined");
        }

        public virtual string getName()
        {
            return "DefaultState";
        }

        /// <summary>
        /// A plain method, not an override of object.ToString, that returns the overridable name.
        /// </summary>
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
