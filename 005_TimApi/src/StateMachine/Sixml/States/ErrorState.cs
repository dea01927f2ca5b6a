/*
 * ErrorState is a state that, on entry, clears the machine's session bookkeeping, reports the lost
 * connection and disconnects. It then immediately hands control either to Connecting or to
 * Disconnected through the context, depending on the auto-connect and run-away protection guards.
 * Because both branches call setState, ErrorState does not stay the current state once entry
 * finishes. Every event method throws InvalidOperationException, and exitState does nothing. The
 * context passed to the constructor is the only state this object keeps, and all work goes through
 * its actions and guards.
 */
using System;

namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    ///   Error state.
    /// </summary>
    public class ErrorState : IAbstractState
    {
        /// <summary>
        ///   The sixml context.
        /// </summary>
        private AbstractContext context;

        /// <summary>
        ///   Constructor.
        /// </summary>
        /// <param name="context">Context.</param>
        public ErrorState(AbstractContext context)
        {
            // A null context is rejected at construction, so every later use of Context can assume
            // a value. ArgumentException is thrown here, not ArgumentNullException.
            if (context == null)
            {
                throw new ArgumentException("context is null");
            }

            // Stored once and never reassigned; the read-only Context property exposes it.
            this.context = context;
        }

        /// <summary>Actions to be performed while entering ErrorState.</summary>
        public virtual void enterState()
        {
            // Sleep state, wrong-state recovery, the pending event and the pending cancel are all
            // cleared first. This way none of the failed session's bookkeeping is carried into the
            // state chosen below.
            Context.actionClearSleepState();
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            // The lost connection is reported before the disconnect action runs.
            Context.actionErrorConnectionLost();
            Context.actionDisconnect();

            // A reconnect is tried only when auto-connect is enabled and the run-away protection
            // guard is false. The guard is read before actionRunAwayProtection runs in either
            // branch.
            if (Context.conditionIsEnabledAutoConnect()
                && !Context.conditionRunAwayProtection())
            {
                // actionRunAwayProtection runs on both paths, so each entry into ErrorState
                // updates it whether or not a reconnect follows.
                Context.actionRunAwayProtection();
                Context.actionConnect();
                // The next state is set from inside enterState, so this object is replaced before
                // enterState returns.
                Context.setState(new Connecting(Context));
            }
            else
            {
                Context.actionRunAwayProtection();
                // Without auto-connect, or with run-away protection active, the machine settles in
                // Disconnected with no connect attempt.
                Context.setState(new Disconnected(Context));
            }
        }

        /// <summary>Action to be performed while leaving ErrorState.</summary>
        public virtual void exitState()
        {
            // nothing to do
        }

        /// <summary>Event.</summary>
        public void activate()
        {
            // Every event handler in this class throws this same exception. A call that reaches
            // this object after it has been replaced, or while entry is still running, fails
            // instead of being ignored.
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void applicationInformation()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void balance()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void cancel()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void changeSettings()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void commit()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void connect()
        {
            // The connect event also throws. Reconnecting after an error happens only through
            // actionConnect inside enterState, not through this event.
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void counterRequest()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void deactivate()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void disconnect()
        {
            // Disconnecting is done by actionDisconnect during entry; a separate disconnect event
            // here throws.
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void dccRates()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void hardwareInformation()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void initTransaction()
        {
            // Transaction-related requests are not queued or deferred in this state; the call
            // throws at once.
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void initTransactionWithDialog()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void clientIdentification()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void login()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void logout()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void reboot()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void reconciliation()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void receiptRequest()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void reconfig()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void rollback()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void softwareUpdate()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void systemInformation()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void transaction()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void transactionInfoRequest()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void connected()
        {
            // Connection outcome events throw here too. By the time they could arrive, enterState
            // has already moved the machine to Connecting or Disconnected.
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void connectFailed()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void disconnected()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void responseRequest()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void responseError()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void responseInvalid()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void responseBusy()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void responseWrongState()
        {
            // Wrong-state responses are not handled here. Any recorded request is cleared on entry
            // by actionClearRecoveringWrongState.
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void notificationStatusChanged()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void notificationVasInfo()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void notificationKeepAlive()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void notificationDeferredAuth()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void notificationScreenshot()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void notificationError()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void notificationKeyPressed()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void notificationThirdPartyAppData()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void notificationConfigurationChanged()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void timeout()
        {
            // Timer events throw like all other events. This state arms no timers of its own.
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void keepAliveTimeout()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void keepAliveTimer()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void trxStateBusyToIdle()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void wokeUp()
        {
            // The wake-up event throws; sleep state is cleared on entry by actionClearSleepState.
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void deadTimerTimeout()
        {
            // The dead timer event has no handling here and throws.
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void closeReader()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void openReader()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void ejectCard()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void openMaintenanceWindow()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void closeMaintenanceWindow()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void holdCommit()
        {
            // Hold-commit events are treated like every other event and throw.
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void activateServiceMenu()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void amtAdjustment()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void changeLanguage()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void balanceInquiry()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void openDialogMode()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void closeDialogMode()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void showSignatureCapture()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void showDialog()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void sendCardCommand()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void printOnTerminal()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void loyaltyData()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void startCheckout()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void finishCheckout()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void provideLoyaltyBasket()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void provideVasResult()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void mobileTopupIssuerInfo()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void mobileTopup()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void thirdPartyAppData()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void ageCheck()
        {
            // An age check arriving here throws and is not marked pending, because
            // actionSetPendingAgeCheck is not called.
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void deviceMaintenance()
        {
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Event.</summary>
        public void screenshot()
        {
            // The last of the event handlers; like the others, it throws without touching the
            // context.
            throw new InvalidOperationException("Event not defined");
        }

        /// <summary>Returns state name for debugging purpose.</summary>
        /// <returns>State name.</returns>
        public string getName()
        {
            // The fixed string is shared by getName and toString for log and debug output.
            return "ErrorState";
        }

        /// <summary>Returns state name for debugging purpose.</summary>
        /// <returns>State name.</returns>
        public string toString()
        {
            // This lowercase toString is a separate method and does not override Object.ToString,
            // because C# names are case-sensitive.
            return getName();
        }

        /// <summary>
        /// Read-only access to the context set in the constructor; enterState uses it for every
        /// action, guard and state change.
        /// </summary>
        public AbstractContext Context
        {
            get
            {
                return context;
            }
        }
    }
}
