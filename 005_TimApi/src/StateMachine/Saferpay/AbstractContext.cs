/*
 * Runs a state machine in which each public event method forwards to the matching method of the
 * current IAbstractState, and every transition goes through setState, which calls exitState on the
 * old state and then enterState on the new one. A concrete subclass supplies the logger and
 * implements all the abstract action and condition hooks. The states built here (Idle, ErrorState)
 * receive the context through their constructor. start must run before any event, because the
 * state field stays null until it installs Idle. Any failure inside an event, an exit or an entry
 * drives the machine into ErrorState, except a TimException with ResultCode RequestPending, which
 * an event rethrows to its caller.
 */
using System;

using SOLVEFEN.TimApi.Utility.Logger;
using SOLVEFEN.TimApi.StateMachine.Saferpay.States;

namespace SOLVEFEN.TimApi.StateMachine.Saferpay
{
    /**
     * Abstract context that has to be implemented by real context.
     */
    public abstract class AbstractContext
    {
        /// <summary>
        /// start, setState and every event method dereference this without a null check, so a
        /// subclass has to assign it before the first of those calls.
        /// </summary>
        protected Logger logger = null;
        public static readonly string LOGGER_NAME = "TimApi.StateMachine";
        public static readonly string CLASS_NAME = "AbstractContext";
        /// <summary>
        /// The state that events are forwarded to. It is null until start runs, and setState sets
        /// it to null for a moment when exitState fails, so that the recovery call does not exit
        /// that same state again.
        /// </summary>
        private IAbstractState state;


        //------- ACTIONS -------//
        public abstract bool conditionIsEnabledAutoCommit();

        /// <summary>
        /// These abstract members, together with conditionIsEnabledAutoCommit above, are
        /// implemented by the concrete context. This class never invokes any of them itself; it
        /// only hands itself to each state it constructs.
        /// </summary>
        public abstract void actionInitialize();

        public abstract void actionAuthorize();
        public abstract void actionAuthorizeDirect();
        public abstract void actionAuthorizeReferenced();
        public abstract void actionCapture();
        public abstract void actionRefund();
        public abstract void actionRefundDirect();
        public abstract void actionCancel();

        public abstract void actionInsertAlias();
        public abstract void actionBatchClose();
        public abstract void actionTransactionLookup();
        public abstract void actionAcquireTransaction();

        /// <summary>
        /// Each of the twelve request actions from actionInitialize through
        /// actionAcquireTransaction has a response hook here with the same suffix.
        /// actionProcessResponseError is the one extra hook with no request counterpart.
        /// </summary>
        public abstract void actionProcessResponseInitialize();
        public abstract void actionProcessResponseAuthorize();
        public abstract void actionProcessResponseAuthorizeDirect();
        public abstract void actionProcessResponseAuthorizeReferenced();
        public abstract void actionProcessResponseCapture();
        public abstract void actionProcessResponseRefund();
        public abstract void actionProcessResponseRefundDirect();
        public abstract void actionProcessResponseCancel();
        public abstract void actionProcessResponseInsertAlias();
        public abstract void actionProcessResponseBatchClose();
        public abstract void actionProcessResponseTransactionLookup();
        public abstract void actionProcessResponseAcquireTransaction();
        public abstract void actionProcessResponseError();

        public abstract void actionClearStoredData();
        public abstract void actionCheckTransactionCapturable();
        public abstract void actionCheckTransactionCancelable();

        public abstract void actionNotifyTransactionCompleted();
        public abstract void actionNotifyCommitCompleted();

        public abstract void actionErrorRequestFailed();
        public abstract void actionErrorRequestInProgress();
        public abstract void actionErrorWrongState();
        public abstract void actionErrorTimeout();
        public abstract void actionErrorDisabledFeature();

        /// <summary>
        /// The two arming hooks pair with actionCancelTimeout. The only timeout-related event in
        /// this class is eventTimeout, which forwards to the state's timeout method.
        /// </summary>
        public abstract void actionArmTimeoutRequest();
        public abstract void actionArmTimeoutCommit();
        public abstract void actionCancelTimeout();
        //------- end ACTIONS -------//


        //------- CALL METHODS FOR EVENTS -------//
        public void start()
        {
            // Unlike the event methods, start takes no instance lock. Clearing the field first
            // makes setState skip exitState, so a restart enters Idle without leaving whatever
            // state was active before. Idle's enterState runs inside this call, and a failure
            // there ends in ErrorState.
            this.logger.entering(this.GetType().ToString(), "start");
            // {
            this.state = null;
            this.setState(new Idle(this));
            // }
            this.logger.exiting(this.GetType().ToString(), "start");
        }

        /// <summary>
        /// Shared pattern for every event below. The Synchronized attribute locks on this instance
        /// for the whole call, including any setState the state triggers, so concurrent callers are
        /// serialized per context. The state decides what the event means. A failure moves the
        /// machine to ErrorState rather than propagating, except for a pending request.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventBalance()
        {
            this.logger.entering(this.GetType().ToString(), "eventBalance");
            // {
            try
            {
                // All the behaviour for the event lives in the current state; this method only
                // wraps the call with logging and failure handling.
                this.state.balance();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                // RequestPending is the only result code passed back to the caller. In that case
                // the state is left as it was and the exiting log entry is not written.
                if (e.ResultCode == Constants.ResultCode.RequestPending)
                {
                    throw e;
                }
                // Any other TimException is logged with the name of the state that failed, read
                // before the switch below replaces it.
                this.logger.log(Level.WARNING, "Sending event eventBalance failed on state " + this.state.getName() + " with no Fail-State set", e);
                // The switch goes through setState, so the failing state's exitState is still
                // called before ErrorState is entered.
                setState(new ErrorState(this));
                // Returning early means the exiting log entry appears only when the state handled
                // the event without throwing.
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                // A failure that is not a TimException is treated the same way as a TimException
                // that is not pending.
                this.logger.log(Level.WARNING, "Sending event eventBalance failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventBalance");
        }

        /// <summary>
        /// Forwards commit to the current state. It uses the same lock, the same rethrow of
        /// RequestPending, and the same fall back to ErrorState as eventBalance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventCommit()
        {
            this.logger.entering(this.GetType().ToString(), "eventCommit");
            // {
            try
            {
                this.state.commit();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == Constants.ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventCommit failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventCommit failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventCommit");
        }

        /// <summary>
        /// Forwards rollback to the current state. Because of the instance lock, a rollback cannot
        /// run while a commit or any other event is in progress on the same context.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventRollback()
        {
            this.logger.entering(this.GetType().ToString(), "eventRollback");
            // {
            try
            {
                this.state.rollback();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == Constants.ResultCode.RequestPending)
                {
                    // A pending request propagates unchanged, leaving the current state in place
                    // for a later event.
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventRollback failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventRollback failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventRollback");
        }

        /// <summary>
        /// Forwards requestAlias to the current state; a failure other than a pending request ends
        /// in ErrorState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventRequestAlias()
        {
            this.logger.entering(this.GetType().ToString(), "eventRequestAlias");
            // {
            try
            {
                this.state.requestAlias();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == Constants.ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventRequestAlias failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventRequestAlias failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventRequestAlias");
        }

        /// <summary>
        /// Forwards authorizeDirectCommit. The state decides whether the combined
        /// authorize-and-commit is valid where the machine currently is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventAuthorizeDirectCommit()
        {
            this.logger.entering(this.GetType().ToString(), "eventAuthorizeDirectCommit");
            // {
            try
            {
                this.state.authorizeDirectCommit();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == Constants.ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventAuthorizeDirectCommit failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventAuthorizeDirectCommit failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventAuthorizeDirectCommit");
        }

        /// <summary>
        /// Forwards authorizeReferencedCommit. As with the other events, a thrown failure is
        /// absorbed here and only visible to the caller as the new ErrorState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventAuthorizeReferencedCommit()
        {
            this.logger.entering(this.GetType().ToString(), "eventAuthorizeReferencedCommit");
            // {
            try
            {
                this.state.authorizeReferencedCommit();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == Constants.ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventAuthorizeReferencedCommit failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventAuthorizeReferencedCommit failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventAuthorizeReferencedCommit");
        }

        /// <summary>
        /// Forwards authorizeDirect to the current state under the instance lock.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventAuthorizeDirect()
        {
            this.logger.entering(this.GetType().ToString(), "eventAuthorizeDirect");
            // {
            try
            {
                this.state.authorizeDirect();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == Constants.ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventAuthorizeDirect failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventAuthorizeDirect failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventAuthorizeDirect");
        }

        /// <summary>
        /// Forwards authorizeReferenced; the handling is identical to authorizeDirect apart from
        /// the state method called and the log text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventAuthorizeReferenced()
        {
            this.logger.entering(this.GetType().ToString(), "eventAuthorizeReferenced");
            // {
            try
            {
                this.state.authorizeReferenced();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == Constants.ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventAuthorizeReferenced failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventAuthorizeReferenced failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventAuthorizeReferenced");
        }

        /// <summary>
        /// Forwards captureTransaction. The log message names both the event and the state the
        /// failure happened in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventCaptureTransaction()
        {
            this.logger.entering(this.GetType().ToString(), "eventCaptureTransaction");
            // {
            try
            {
                this.state.captureTransaction();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == Constants.ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventCaptureTransaction failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventCaptureTransaction failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventCaptureTransaction");
        }

        /// <summary>
        /// Forwards cancel to the current state. Even a cancel that throws leaves the machine in
        /// ErrorState, not in its previous state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventCancel()
        {
            this.logger.entering(this.GetType().ToString(), "eventCancel");
            // {
            try
            {
                this.state.cancel();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == Constants.ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventCancel failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventCancel failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventCancel");
        }

        /// <summary>
        /// Forwards refundDirect to the current state under the instance lock.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventRefundDirect()
        {
            this.logger.entering(this.GetType().ToString(), "eventRefundDirect");
            // {
            try
            {
                this.state.refundDirect();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == Constants.ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventRefundDirect failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventRefundDirect failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventRefundDirect");
        }

        /// <summary>
        /// Forwards refundReferenced; a pending request is rethrown, and any other failure switches
        /// to ErrorState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventRefundReferenced()
        {
            this.logger.entering(this.GetType().ToString(), "eventRefundReferenced");
            // {
            try
            {
                this.state.refundReferenced();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == Constants.ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventRefundReferenced failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventRefundReferenced failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventRefundReferenced");
        }

        /// <summary>
        /// Forwards refundLookup to the current state with the same failure handling as the other
        /// events.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventRefundLookup()
        {
            this.logger.entering(this.GetType().ToString(), "eventRefundLookup");
            // {
            try
            {
                this.state.refundLookup();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == Constants.ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventRefundLookup failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventRefundLookup failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventRefundLookup");
        }

        // incoming
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventResponseRequest()
        {
            // Entry point for a received response. It holds the same instance lock as the
            // caller-driven events, so a response cannot interleave with, say, eventCancel on the
            // same context.
            this.logger.entering(this.GetType().ToString(), "eventResponseRequest");
            // {
            try
            {
                this.state.responseRequest();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == Constants.ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventResponseRequest failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventResponseRequest failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventResponseRequest");
        }

        // incoming
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventResponseError()
        {
            // Forwards responseError to the current state. If the state's own handling throws, the
            // machine still ends in ErrorState.
            this.logger.entering(this.GetType().ToString(), "eventResponseError");
            // {
            try
            {
                this.state.responseError();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == Constants.ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventResponseError failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventResponseError failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventResponseError");
        }

        // incoming
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventResponseInvalid()
        {
            // Forwards responseInvalid to the current state; the handling matches the other
            // response events.
            this.logger.entering(this.GetType().ToString(), "eventResponseInvalid");
            // {
            try
            {
                this.state.responseInvalid();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == Constants.ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventResponseInvalid failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventResponseInvalid failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventResponseInvalid");
        }

        // internal events
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventTimeout()
        {
            // Takes the same lock as every other event. A timeout that fires while another event
            // is running waits until that event returns, and is then judged by whatever state that
            // event left behind.
            this.logger.entering(this.GetType().ToString(), "eventTimeout");
            // {
            try
            {
                this.state.timeout();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == Constants.ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventTimeout failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventTimeout failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventTimeout");
        }

        /// <summary>
        /// Returns the live state object, which is null before start. It takes no lock, so the
        /// value can change right after it is read if an event runs on another thread.
        /// </summary>
        public IAbstractState getState()
        {
            return this.state;
        }

        /* non-javadoc:
         * Warning: Use this method only for the generated code. Do not use it inside action code!
         */
        public void setState(IAbstractState state)
        {
            // Swaps states in a fixed order: reject null, exit the old state, store the new one,
            // then enter it. An exception from exitState or enterState is logged and turned into a
            // recursive switch to ErrorState. The method itself is not synchronized; calls made
            // from inside the event methods run under their lock.
            if (this.logger.isLoggable(Level.FINE))
            {
                // Only at FINE level is the target state object passed along with the entry log,
                // so the log shows which state is being entered.
                this.logger.entering(this.GetType().ToString(), "setState", new Object[] { state });
            }
            else
            {
                this.logger.entering(this.GetType().ToString(), "setState");
            }
            // {
            if (state == null)
            {
                // A null target is rejected before the current state is touched, so the machine
                // stays where it was and the caller gets the exception.
                throw new ArgumentException("state is null");
            }
            if (this.state != null)
            {
                try
                {
                    // exitState runs while the field still points at the old state, so code in it
                    // sees the old state through getState.
                    this.state.exitState();
                }
                catch (Exception e)
                {
                    this.logger.log(Level.WARNING, "Exit state failed on state " + this.state.getName() + " with no Fail-State set", e);
                    // Clearing the field makes the recursive call skip exitState, which would
                    // otherwise hit the same failing state again. The requested state is dropped
                    // and ErrorState is entered instead.
                    this.state = null;
                    setState(new ErrorState(this));
                    return;
                }
            }
            // The new state is stored before enterState. getState therefore returns it during
            // entry, and a setState made from inside enterState exits this state rather than the
            // previous one.
            this.state = state;
            try
            {
                this.state.enterState();
            }
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Enter state failed on state " + state.getName() + " with no Fail-State set", e);
                // After an entry failure the field still points at the half-entered state, so this
                // recursive switch calls that state's exitState before entering ErrorState.
                setState(new ErrorState(this));
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "setState");
        }
    }
}
