/*
 * Handles every event the state machine can receive while an activate-service-menu request is
 * waiting for its reply. Each handler works only through the shared Context: it calls its
 * condition checks and actions, and it moves on by passing a new state object to Context.setState.
 * Product requests other than cancel and disconnect are refused with a request-in-progress error,
 * and the current state is kept. A normal reply, an error reply, or a busy or wrong-state reply
 * that cannot be recovered ends in CommandFinishedInClosed. A recoverable busy reply goes to
 * BusyRetryLoggedIn, and a recoverable wrong-state reply goes to RecoverWrongState.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the ActivateServiceMenu response, request sent from LoggedIn (also when it was
    /// pending in Open, which deactivates first); back to LoggedIn.
    /// </summary>
    public class WaitActivateServiceMenu : DefaultState
    {
        /// <summary>
        /// The state has no fields of its own, so everything it reads or changes lives on the
        /// Context it passes to the base class.
        /// </summary>
        public WaitActivateServiceMenu(AbstractContext context)
            : base(context)
        {
        }

        public override void enterState()
        {
            #region Code of method WaitActivateServiceMenu.enterState
            // The base entry work runs first, and then the steps specific to this state follow.
            base.enterState();
            // Clearing the pending event and pending cancel flags on entry keeps a leftover flag
            // from deciding the cancel and responseWrongState branches, because both of them test
            // conditionHasPendingEvent.
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            // The request timeout is armed only here, when the state is entered; status
            // notifications later rearm the transaction timeout instead.
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// This handler and every other refused product request below report request-in-progress
        /// and change no state, so the outstanding activate-service-menu request keeps waiting for
        /// its reply.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitActivateServiceMenu.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitActivateServiceMenu.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitActivateServiceMenu.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void cancel()
        {
            #region Code of method WaitActivateServiceMenu.cancel
            // There are three cases. If the context reports busy, the command is ended at once
            // with a cancelled-by-ECR error. If an event is pending, the cancel is both recorded
            // and sent. Otherwise the cancel is only sent. In the last two cases the state stays
            // here, waiting for the terminal's reply.
            if (Context.conditionIsStateBusy())
            {
                // Both flags are cleared before the error is reported, so CommandFinishedInClosed
                // starts without a stale pending event or cancel.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // The pending-cancel flag is set next to the pending event, so the cancel is
                // remembered along with it.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // No flag is set here; the cancel is sent and the reply still arrives through one
                // of the response handlers below.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitActivateServiceMenu.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitActivateServiceMenu.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitActivateServiceMenu.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitActivateServiceMenu.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitActivateServiceMenu.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// A disconnect first answers the outstanding request with an error, then clears both
        /// pending flags, drops the connection and enters Disconnected. It does this whether or not
        /// a reply has arrived.
        /// </summary>
        public override void disconnect()
        {
            #region Code of method WaitActivateServiceMenu.disconnect
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitActivateServiceMenu.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitActivateServiceMenu.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitActivateServiceMenu.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitActivateServiceMenu.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitActivateServiceMenu.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitActivateServiceMenu.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitActivateServiceMenu.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitActivateServiceMenu.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitActivateServiceMenu.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitActivateServiceMenu.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitActivateServiceMenu.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitActivateServiceMenu.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitActivateServiceMenu.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitActivateServiceMenu.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitActivateServiceMenu.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitActivateServiceMenu.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        /// <summary>
        /// A connected event while waiting for a reply leaves both the state and the context
        /// untouched.
        /// </summary>
        public override void connected()
        {
            #region Code of method WaitActivateServiceMenu.connected
            // Nothing to do because there is no transition
            #endregion
        }

        public override void responseRequest()
        {
            #region Code of method WaitActivateServiceMenu.responseRequest
            // A real reply ends any wrong-state recovery pass that was marked earlier, so that
            // flag is cleared before the reply is processed.
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseActivateServiceMenu();
            // After a successful reply the machine goes to CommandFinishedInClosed, and not back
            // to a logged-in state.
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        public override void responseError()
        {
            #region Code of method WaitActivateServiceMenu.responseError
            // The recovering flag and both pending flags are cleared before the error is
            // processed, so the finished state starts with none of them set.
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method WaitActivateServiceMenu.responseBusy
            // A busy reply can be retried only if the stored request message can be restored. In
            // that case the message is restored, ActivateServiceMenu is marked as the pending
            // request, and BusyRetryLoggedIn takes over the retry.
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                // Marking the pending request tells the retry state which request to resend.
                Context.actionSetPendingActivateServiceMenu();
                Context.setState(new BusyRetryLoggedIn(Context));
            }
            else
            {
                // When the message cannot be restored, the busy reply is handled exactly like
                // responseError: the flags are cleared, the error is processed and the command
                // finishes.
                Context.actionClearRecoveringWrongState();
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            #endregion
        }

        public override void responseWrongState()
        {
            #region Code of method WaitActivateServiceMenu.responseWrongState
            // The branches are tested in order and the first match wins. If a recovery is already
            // marked and the message is restorable, recovery is not tried again and the command
            // ends with an error. This stops a second wrong-state reply during recovery from
            // starting another recovery pass.
            if (Context.conditionIsRecoveringWrongState() && Context.conditionCanRestorePendingMessage())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionClearRecoveringWrongState();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            else if (Context.conditionHasPendingEvent() && Context.conditionCanRestorePendingMessage())
            {
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionSetPendingActivateServiceMenu();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // If the message cannot be restored, recovery is impossible, so both pending flags
                // are cleared, the error is processed and the command finishes.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            #endregion
        }

        /// <summary>
        /// A status notification is passed on for processing and the transaction timeout is
        /// rearmed, so a terminal that keeps reporting progress does not run into the timeout. The
        /// state does not change.
        /// </summary>
        public override void notificationStatusChanged()
        {
            #region Code of method WaitActivateServiceMenu.notificationStatusChanged
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        /// <summary>
        /// The extended product requests are refused in the same way as the basic ones:
        /// request-in-progress is reported and the waiting state is kept.
        /// </summary>
        public override void closeReader()
        {
            #region Code of method WaitActivateServiceMenu.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitActivateServiceMenu.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitActivateServiceMenu.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitActivateServiceMenu.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitActivateServiceMenu.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// A second activate-service-menu request while the first is still waiting is refused like
        /// any other request; it is neither queued nor merged with the first.
        /// </summary>
        public override void activateServiceMenu()
        {
            #region Code of method WaitActivateServiceMenu.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitActivateServiceMenu.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitActivateServiceMenu.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitActivateServiceMenu.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitActivateServiceMenu.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitActivateServiceMenu.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitActivateServiceMenu.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitActivateServiceMenu.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitActivateServiceMenu.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitActivateServiceMenu.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitActivateServiceMenu.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitActivateServiceMenu.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitActivateServiceMenu.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitActivateServiceMenu.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitActivateServiceMenu.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitActivateServiceMenu.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deviceMaintenance()
        {
            #region Code of method WaitActivateServiceMenu.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        /// <summary>
        /// The name is a fixed literal and not taken from the type, so renaming the class leaves
        /// the returned string unchanged.
        /// </summary>
        public override string getName()
        {
            return "WaitActivateServiceMenu";
        }
    }
}
