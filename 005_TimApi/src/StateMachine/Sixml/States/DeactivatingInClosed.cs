/*
 * Handles a pending Deactivate request while waiting for the terminal's reply, as one state of a
 * state machine whose shared data lives in the AbstractContext passed to the constructor.
 * enterState resets the pending event and pending cancel flags and arms the request timeout. The
 * communication callbacks then pick the next state from the reply. A normal response is processed
 * and leads to LoggingOut (auto logout enabled, no queued event) or to LoggedIn. Error, busy and
 * wrong-state replies either queue the deactivate again for BusyRetryLoggedIn or
 * RecoverWrongState, or report an error and move to CommandFinishedInClosed. While waiting, every
 * product request except cancel and disconnect is refused with a request-in-progress error, and
 * each transition goes through Context.setState with a fresh state object.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the Deactivate response, request sent from LoggedIn; back to LoggedIn.
    /// </summary>
    public class DeactivatingInClosed : DefaultState
    {
        /// <summary>
        /// Passes the shared context to DefaultState; this class has no fields, so everything it
        /// reads or changes lives in that context.
        /// </summary>
        public DeactivatingInClosed(AbstractContext context)
            : base(context)
        {
        }

        public override void enterState()
        {
            #region Code of method DeactivatingInClosed.enterState
            // Base entry logic runs first, then both pending flags are reset so that markers left
            // by an earlier state cannot steer the reply handlers below, such as the
            // conditionHasPendingEvent check in responseRequest and responseWrongState.
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            // Starts the request timeout that bounds how long this state waits for the deactivate
            // reply.
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        public override void activate()
        {
            #region Code of method DeactivatingInClosed.activate
            // Refused because a deactivate is already awaiting its reply; this and the other
            // refused product requests only report a request-in-progress error and leave the state
            // unchanged.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method DeactivatingInClosed.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method DeactivatingInClosed.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void cancel()
        {
            #region Code of method DeactivatingInClosed.cancel
            // Cancel takes one of three paths. If the context reports a busy state, the cancel is
            // final: both flags are cleared, an ECR-cancelled error is reported, the cancel is
            // sent and the machine finishes in CommandFinishedInClosed.
            if (Context.conditionIsStateBusy())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // With an event queued, the cancel is both remembered as pending and sent, and the
                // state stays the same while the reply is awaited.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // With nothing queued, the cancel is only sent; the state keeps waiting for the
                // terminal's reply.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method DeactivatingInClosed.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method DeactivatingInClosed.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method DeactivatingInClosed.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method DeactivatingInClosed.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method DeactivatingInClosed.deactivate
            // A second deactivate is refused as well; the one in flight is neither restarted nor
            // duplicated.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void disconnect()
        {
            #region Code of method DeactivatingInClosed.disconnect
            // Disconnect overrides the wait. An error response for the outstanding request is sent
            // first, then the flags are cleared and the link closed, and the machine goes to
            // Disconnected whatever reply may still be due.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method DeactivatingInClosed.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method DeactivatingInClosed.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method DeactivatingInClosed.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method DeactivatingInClosed.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method DeactivatingInClosed.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method DeactivatingInClosed.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method DeactivatingInClosed.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method DeactivatingInClosed.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method DeactivatingInClosed.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method DeactivatingInClosed.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method DeactivatingInClosed.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method DeactivatingInClosed.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method DeactivatingInClosed.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method DeactivatingInClosed.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method DeactivatingInClosed.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method DeactivatingInClosed.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method DeactivatingInClosed.connected
            // Nothing to do because there is no transition
            #endregion
        }

        public override void responseRequest()
        {
            #region Code of method DeactivatingInClosed.responseRequest
            // A normal reply ends any wrong-state recovery, so that marker is cleared before the
            // context processes the deactivate result.
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseDeactivate();
            // Auto logout chains a Logout right after the deactivate only when no event is queued.
            // For example, auto logout on with nothing queued gives actionLogout and LoggingOut;
            // auto logout on with a queued event, or auto logout off, gives LoggedIn.
            if (Context.conditionIsEnabledAutoLogout() && !Context.conditionHasPendingEvent())
            {
                Context.actionLogout();
                // LoggingOut's enterState clears both pending flags again and arms a new request
                // timeout for the logout.
                Context.setState(new LoggingOut(Context));
            }
            else
            {
                Context.setState(new LoggedIn(Context));
            }
            #endregion
        }

        public override void responseError()
        {
            #region Code of method DeactivatingInClosed.responseError
            // An error reply ends the request: the recovery marker and both pending flags are
            // cleared before the error is processed, so none of them carry over into
            // CommandFinishedInClosed.
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method DeactivatingInClosed.responseBusy
            // A busy terminal is retried only when the context can restore the pending message. It
            // is restored, a deactivate is marked as pending, and control passes to
            // BusyRetryLoggedIn.
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                Context.actionSetPendingDeactivate();
                Context.setState(new BusyRetryLoggedIn(Context));
            }
            else
            {
                // With no message to restore there is nothing to retry, so the busy reply gets the
                // same clean-up and target state as responseError.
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
            #region Code of method DeactivatingInClosed.responseWrongState
            // Wrong-state replies are checked in order. If a recovery is already running, a
            // further wrong-state reply ends the request with an error instead of entering
            // RecoverWrongState again.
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
                // An event is already queued, so it is kept as is and no pending deactivate is
                // added before moving to RecoverWrongState.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // Otherwise the deactivate itself becomes the pending event. Example: no recovery
                // running, nothing queued, message restorable leads to actionSetPendingDeactivate,
                // then RecoverWrongState.
                Context.actionSetPendingDeactivate();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // The message cannot be restored, so the request ends with an error as in
                // responseError, except that the recovery marker is left untouched.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            #endregion
        }

        public override void notificationStatusChanged()
        {
            #region Code of method DeactivatingInClosed.notificationStatusChanged
            // A status notification does not end the wait: it is processed and the transaction
            // timeout rearmed, while the state stays the same.
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        public override void closeReader()
        {
            #region Code of method DeactivatingInClosed.closeReader
            // The extended product requests are refused in the same way while the deactivate is
            // outstanding.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method DeactivatingInClosed.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method DeactivatingInClosed.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method DeactivatingInClosed.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method DeactivatingInClosed.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method DeactivatingInClosed.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method DeactivatingInClosed.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method DeactivatingInClosed.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method DeactivatingInClosed.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method DeactivatingInClosed.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method DeactivatingInClosed.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method DeactivatingInClosed.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method DeactivatingInClosed.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method DeactivatingInClosed.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method DeactivatingInClosed.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method DeactivatingInClosed.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method DeactivatingInClosed.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method DeactivatingInClosed.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method DeactivatingInClosed.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method DeactivatingInClosed.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method DeactivatingInClosed.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deviceMaintenance()
        {
            #region Code of method DeactivatingInClosed.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        public override string getName()
        {
            // Returns the fixed state name, identical to the class name.
            return "DeactivatingInClosed";
        }
    }
}
