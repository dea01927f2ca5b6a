using System;
using System.ComponentModel.Design;

using SOLVEFEN.TimApi.Constants;
using SOLVEFEN.TimApi.Utility.Logger;
using SOLVEFEN.TimApi.StateMachine.Ogone.States;
using System.Runtime.CompilerServices;

namespace SOLVEFEN.TimApi.StateMachine.Ogone
{
	/// <summary>
	/// Super class for concrete context implementations
	/// </summary>
	public abstract class AbstractContext
	{
		/// <summary>
		/// Our current state
		/// </summary>
		private IAbstractState state;

		/// <summary>
		/// Logger name of TimApi-StateMachine logger
		/// </summary>
		public static readonly string LOGGER_NAME = "TimApi.StateMachine";
		/// <summary>
		/// Name of this class to find the correct resource bundle
		/// </summary>
		public static readonly string CLASS_NAME = "AbstractContext";
		/// <summary>
		/// Our logger
		/// </summary>
		protected Logger logger = null;

		/// <summary>
		/// Subclasses must assign logger before start or any event, because every method here logs
		/// through it without a null check.
		/// </summary>
		protected AbstractContext()
		{
		}

		/// <summary>
		/// Start the state machine
		/// </summary>
		/// <exception cref="System.Exception"/>
		public void start()
		{
			// Must run before any event, because until then state is null. Clearing state first
			// means setState enters Idle without calling exitState on a previous state. Unlike the
			// event methods, start takes no lock.
			logger.entering(GetType().ToString(), "start");
			// Just to be save, we clear it
			state = null;
			// Set the null state and let the show begin
			setState(new Idle(this));
			logger.exiting(GetType().ToString(), "start");
		}

		/// <summary>
		/// Event: refund
		/// </summary>
		/// <exception cref="System.Exception"/>
		/*--[ Externally raised events. ]------------*/
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void eventRefund()
		{
			logger.entering(GetType().ToString(), "eventRefund");
			// Forward it to state
			try
			{
				// All events follow this pattern. Synchronized allows only one event at a time per
				// context. A TimException with RequestPending goes back to the caller. Any other
				// failure is logged and moves the machine to ErrorState, returning before the exit
				// trace.
				state.refund();
			}
			catch (TimException tmex)
			{
				if (tmex.ResultCode == ResultCode.RequestPending)
				{
					// Rethrown so the caller learns that a request is still in progress. The
					// current state stays unchanged.
					throw tmex;
				}

				logger.log(Level.WARNING, "Sending event eventRefund failed on state " + state.getName() + " with no Fail-State set", tmex);
				// ErrorState is entered through setState, so the failing state's exitState still
				// runs first.
				setState(new ErrorState(this));
				return;
			}
			catch (Exception e)
			{
				logger.log(Level.WARNING, "Sending event eventRefund failed on state " + state.getName() + " with no Fail-State set", e);
				setState(new ErrorState(this));
				return;
			}
			logger.exiting(GetType().ToString(), "eventRefund");
		}

		/// <summary>
		/// Event: capture
		/// </summary>
		/// <exception cref="System.Exception"/>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void eventCapture()
		{
			logger.entering(GetType().ToString(), "eventCapture");
			// Forward it to state
			try
			{
				state.capture();
			}
			catch (TimException tmex)
			{
				if (tmex.ResultCode == ResultCode.RequestPending)
				{
					throw tmex;
				}

				logger.log(Level.WARNING, "Sending event eventCapture failed on state " + state.getName() + " with no Fail-State set", tmex);
				setState(new ErrorState(this));
				return;
			}
			catch (Exception e)
			{
				logger.log(Level.WARNING, "Sending event eventCapture failed on state " + state.getName() + " with no Fail-State set", e);
				setState(new ErrorState(this));
				return;
			}
			logger.exiting(GetType().ToString(), "eventCapture");
		}

		/// <summary>
		/// Event: subsequent
		/// </summary>
		/// <exception cref="System.Exception"/>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void eventSubsequent()
		{
			logger.entering(GetType().ToString(), "eventSubsequent");
			// Forward it to state
			try
			{
				state.subsequent();
			}
			catch (TimException tmex)
			{
				if (tmex.ResultCode == ResultCode.RequestPending)
				{
					throw tmex;
				}

				logger.log(Level.WARNING, "Sending event eventSubsequent failed on state " + state.getName() + " with no Fail-State set", tmex);
				setState(new ErrorState(this));
				return;
			}
			catch (Exception e)
			{
				logger.log(Level.WARNING, "Sending event eventSubsequent failed on state " + state.getName() + " with no Fail-State set", e);
				setState(new ErrorState(this));
				return;
			}
			logger.exiting(GetType().ToString(), "eventSubsequent");
		}

		/// <summary>
		/// Event: responseRequest
		/// </summary>
		/// <exception cref="System.Exception"/>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void eventResponseRequest()
		{
			logger.entering(GetType().ToString(), "eventResponseRequest");
			// Forward it to state
			try
			{
				state.responseRequest();
			}
			catch (TimException tmex)
			{
				if (tmex.ResultCode == ResultCode.RequestPending)
				{
					throw tmex;
				}

				logger.log(Level.WARNING, "Sending event eventResponseRequest failed on state " + state.getName() + " with no Fail-State set", tmex);
				setState(new ErrorState(this));
				return;
			}
			catch (Exception e)
			{
				logger.log(Level.WARNING, "Sending event eventResponseRequest failed on state " + state.getName() + " with no Fail-State set", e);
				setState(new ErrorState(this));
				return;
			}
			logger.exiting(GetType().ToString(), "eventResponseRequest");
		}

		/// <summary>
		/// Event: responseError
		/// </summary>
		/// <exception cref="System.Exception"/>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void eventResponseError()
		{
			logger.entering(GetType().ToString(), "eventResponseError");
			// Forward it to state
			try
			{
				state.responseError();
			}
			catch (TimException tmex)
			{
				if (tmex.ResultCode == ResultCode.RequestPending)
				{
					throw tmex;
				}

				logger.log(Level.WARNING, "Sending event eventResponseError failed on state " + state.getName() + " with no Fail-State set", tmex);
				setState(new ErrorState(this));
				return;
			}
			catch (Exception e)
			{
				logger.log(Level.WARNING, "Sending event eventResponseError failed on state " + state.getName() + " with no Fail-State set", e);
				setState(new ErrorState(this));
				return;
			}
			logger.exiting(GetType().ToString(), "eventResponseError");
		}

		/// <summary>
		/// Event: responseInvalid
		/// </summary>
		/// <exception cref="System.Exception"/>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void eventResponseInvalid()
		{
			logger.entering(GetType().ToString(), "eventResponseInvalid");
			// Forward it to state
			try
			{
				state.responseInvalid();
			}
			catch (TimException tmex)
			{
				if (tmex.ResultCode == ResultCode.RequestPending)
				{
					throw tmex;
				}

				logger.log(Level.WARNING, "Sending event eventResponseInvalid failed on state " + state.getName() + " with no Fail-State set", tmex);
				setState(new ErrorState(this));
				return;
			}
			catch (Exception e)
			{
				logger.log(Level.WARNING, "Sending event eventResponseInvalid failed on state " + state.getName() + " with no Fail-State set", e);
				setState(new ErrorState(this));
				return;
			}
			logger.exiting(GetType().ToString(), "eventResponseInvalid");
		}

		/// <summary>
		/// Event: refundWithoutGetPayment
		/// </summary>
		/// <exception cref="System.Exception"/>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void eventRefundWithoutGetPayment()
		{
			logger.entering(GetType().ToString(), "eventRefundWithoutGetPayment");
			// Forward it to state
			try
			{
				// The WithoutGetPayment events go to their own state handlers; their error
				// handling matches the other events.
				state.refundWithoutGetPayment();
			}
			catch (TimException tmex)
			{
				if (tmex.ResultCode == ResultCode.RequestPending)
				{
					throw tmex;
				}

				logger.log(Level.WARNING, "Sending event eventRefundWithoutGetPayment failed on state " + state.getName()
						+ " with no Fail-State set", tmex);
				setState(new ErrorState(this));
				return;
			}
			catch (Exception e)
			{
				logger.log(Level.WARNING, "Sending event eventRefundWithoutGetPayment failed on state " + state.getName()
						+ " with no Fail-State set", e);
				setState(new ErrorState(this));
				return;
			}
			logger.exiting(GetType().ToString(), "eventRefundWithoutGetPayment");
		}

		/// <summary>
		/// Event: captureWithoutGetPayment
		/// </summary>
		/// <exception cref="System.Exception"/>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void eventCaptureWithoutGetPayment()
		{
			logger.entering(GetType().ToString(), "eventCaptureWithoutGetPayment");
			// Forward it to state
			try
			{
				state.captureWithoutGetPayment();
			}
			catch (TimException tmex)
			{
				if (tmex.ResultCode == ResultCode.RequestPending)
				{
					throw tmex;
				}

				logger.log(Level.WARNING, "Sending event eventCaptureWithoutGetPayment failed on state " + state.getName()
						+ " with no Fail-State set", tmex);
				setState(new ErrorState(this));
				return;
			}
			catch (Exception e)
			{
				logger.log(Level.WARNING, "Sending event eventCaptureWithoutGetPayment failed on state " + state.getName()
						+ " with no Fail-State set", e);
				setState(new ErrorState(this));
				return;
			}
			logger.exiting(GetType().ToString(), "eventCaptureWithoutGetPayment");
		}

		/// <summary>
		/// Event: subsequentWithoutGetPayment
		/// </summary>
		/// <exception cref="System.Exception"/>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void eventSubsequentWithoutGetPayment()
		{
			logger.entering(GetType().ToString(), "eventSubsequentWithoutGetPayment");
			// Forward it to state
			try
			{
				state.subsequentWithoutGetPayment();
			}
			catch (TimException tmex)
			{
				if (tmex.ResultCode == ResultCode.RequestPending)
				{
					throw tmex;
				}

				logger.log(Level.WARNING, "Sending event eventSubsequentWithoutGetPayment failed on state " + state.getName()
						+ " with no Fail-State set", tmex);
				setState(new ErrorState(this));
				return;
			}
			catch (Exception e)
			{
				logger.log(Level.WARNING, "Sending event eventSubsequentWithoutGetPayment failed on state " + state.getName()
						+ " with no Fail-State set", e);
				setState(new ErrorState(this));
				return;
			}
			logger.exiting(GetType().ToString(), "eventSubsequentWithoutGetPayment");
		}

		/// <summary>
		/// Event: timeout
		/// </summary>
		/// <exception cref="System.Exception"/>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void eventTimeout()
		{
			logger.entering(GetType().ToString(), "eventTimeout");
			// Forward it to state
			try
			{
				// A timeout rejected by the current state also ends in ErrorState, unless it is
				// RequestPending.
				state.timeout();
			}
			catch (TimException tmex)
			{
				if (tmex.ResultCode == ResultCode.RequestPending)
				{
					throw tmex;
				}

				logger.log(Level.WARNING, "Sending event eventTimeout failed on state " + state.getName()
						+ " with no Fail-State set", tmex);
				setState(new ErrorState(this));
				return;
			}
			catch (Exception e)
			{
				logger.log(Level.WARNING, "Sending event eventTimeout failed on state " + state.getName()
						+ " with no Fail-State set", e);
				setState(new ErrorState(this));
				return;
			}
			logger.exiting(GetType().ToString(), "eventTimeout");
		}

		/*--[ Getter/Setter of context specific properties. ]------------*/
		/// <summary>
		/// Getter for current state
		/// </summary>
		public IAbstractState getState()
		{
			// Returns null before start has been called.
			return state;
		}

		/// <summary>
		/// Setter for current state
		/// </summary>
		/// <exception cref="System.Exception"/>
		public void setState(IAbstractState state)
		{
			// Must happen only here in a synchronized method
			if (logger.isLoggable(Level.FINE))
			{
				// The target state is passed to the entry trace only at FINE level.
				logger.entering(GetType().ToString(), "setState", state);
			}
			else
			{
				logger.entering(GetType().ToString(), "setState");
			}
			// Checked before the old state is left, so a null argument leaves the current state
			// untouched.
			if (state == null)
			{
				throw new ArgumentException("state is null");
			}

			// Leave old
			if (this.state != null)
			{
				try
				{
					// The old state exits first; only then is the new one assigned and entered.
					// During enterState, getState already returns the new state.
					this.state.exitState();
				}
				catch (Exception e)
				{
					logger.log(Level.WARNING, "Exit state failed on state " + this.state.getName()
							+ " with no Fail-State set", e);
					// Cleared before recursing so that the failed state's exitState is not called
					// a second time, and ErrorState is then entered directly.
					this.state = null;
					setState(new ErrorState(this));
					return;
				}

			}
			// And then set new, because exceptions result in forwarding to error state.
			this.state = state;
			// If enterState throws, the new state is already current, so the recursive call runs
			// its exitState before entering ErrorState.
			try
			{
				// and entering is only done here.
				this.state.enterState();
			}
			catch (Exception e)
			{
				logger.log(Level.WARNING, "Enter state failed on state " + state.getName()
						+ " with no Fail-State set", e);
				setState(new ErrorState(this));
			}
			// Also reached after a failed enter, once ErrorState has been set.
			logger.exiting(GetType().ToString(), "setState");
		}

		/*--[ Actions called by the states ]------------*/
		/// <summary>
		/// Refund card balance action
		/// </summary>
		/// <exception cref="System.Exception"/>
		/*--[ Refund statemachine ]------------*/
		public abstract void actionRefund();

		/// <summary>
		/// Get payment status action
		/// </summary>
		/// <exception cref="System.Exception"/>
		public abstract void actionGetPayment();

		/// <summary>
		/// Capture action
		/// </summary>
		/// <exception cref="System.Exception"/>
		public abstract void actionCapture();

		/// <summary>
		/// Subsequent action
		/// </summary>
		/// <exception cref="System.Exception"/>
		public abstract void actionSubsequent();

		/// <summary>
		/// Process response of Refund card balance action
		/// </summary>
		/// <exception cref="System.Exception"/>
		public abstract void actionProcessResponseRefund();

		/// <summary>
		/// Process response of Get payment status action
		/// </summary>
		/// <exception cref="System.Exception"/>
		public abstract void actionProcessResponseGetpayment();

		/// <summary>
		/// Process response of capture action
		/// </summary>
		/// <exception cref="System.Exception"/>
		public abstract void actionProcessResponseCapture();

		/// <summary>
		/// Process response of subsequent action
		/// </summary>
		/// <exception cref="System.Exception"/>
		public abstract void actionProcessResponseSubsequent();

		/// <summary>
		/// Clear data action
		/// </summary>
		/// <exception cref="System.Exception"/>
		public abstract void actionClearStoredData();

		/// <summary>
		/// Notify listener
		/// </summary>
		/// <exception cref="System.Exception"/>
		public abstract void actionNotifyTransactionCompleted();

		/// <summary>
		/// Error action
		/// </summary>
		/// <exception cref="System.Exception"/>
		public abstract void actionErrorWrongState();

		/// <summary>
		/// Error action
		/// </summary>
		/// <exception cref="System.Exception"/>
		public abstract void actionErrorRequestInProgress();

		/// <summary>
		/// Error action
		/// </summary>
		/// <exception cref="System.Exception"/>
		public abstract void actionErrorRequestFailed();

		/// <summary>
		/// Eror action
		/// </summary>
		/// <exception cref="System.Exception"/>
		public abstract void actionProcessResponseError();

		/// <summary>
		/// Error action
		/// </summary>
		/// <exception cref="System.Exception"/>
		public abstract void actionProcessResponseInvalid();

		/// <summary>
		/// Error action
		/// </summary>
		/// <exception cref="System.Exception"/>
		public abstract void actionProcessResponseErrorGetpayment();

		/// <summary>
		/// Error action
		/// </summary>
		/// <exception cref="System.Exception"/>
		public abstract void actionProcessResponseErrorSubsequent();

		/// <summary>
		/// Timeout action
		/// </summary>
		/// <exception cref="System.Exception"/>
		public abstract void actionErrorTimeout();

		/// <summary>
		/// Arm timeout
		/// </summary>
		/// <exception cref="System.Exception"/>
		public abstract void actionArmTimeoutRequest();

		/// <summary>
		/// Cancel timeout
		/// </summary>
		/// <exception cref="System.Exception"/>
		public abstract void actionCancelTimeout();
	}
}
