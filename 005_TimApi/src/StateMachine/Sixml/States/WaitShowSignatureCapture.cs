/*
 * Waits for the terminal's answer to a ShowSignatureCapture request issued from DialogMode. The
 * state returns to DialogMode when that answer, an error response or a cancel while busy closes
 * the request, and it moves to Disconnected on disconnect. While waiting, every product-interface
 * request other than cancel and disconnect is rejected with a request-in-progress error and causes
 * no transition. Busy and wrong-state answers can divert control to BusyRetryDialogMode or
 * RecoverWrongState, but only when the context can restore the message that was sent. The flags
 * for a pending event, a pending cancel and an ongoing wrong-state recovery are held by the
 * context and shared with those states.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the ShowSignatureCapture response, request sent from DialogMode.
    /// </summary>
    public class WaitShowSignatureCapture : DefaultState
    {
        /// <summary>
        /// No fields are kept here; the context given to the constructor carries the shared flags
        /// and performs every action and transition.
        /// </summary>
        public WaitShowSignatureCapture(AbstractContext context)
            : base(context)
        {
        }

        public override void enterState()
        {
            #region Code of method WaitShowSignatureCapture.enterState
            // After the base entry work, any pending event or pending cancel from before this
            // request is dropped. The checks in cancel and responseWrongState then only see flags
            // set while this request is open.
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            // Arming the dialog timeout after the reset bounds how long the state waits for the
            // signature capture answer.
            Context.actionArmTimeoutDialog();
            #endregion
        }

        #region Handle events of product interface

        public override void activate()
        {
            #region Code of method WaitShowSignatureCapture.activate
            // Any request that would start a new operation gets a request-in-progress error and
            // leaves the state unchanged, because the signature capture answer is still owed.
            // Every product handler in this class follows this pattern except cancel and
            // disconnect.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitShowSignatureCapture.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitShowSignatureCapture.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void cancel()
        {
            #region Code of method WaitShowSignatureCapture.cancel
            // When the context reports the state as busy, the request is dropped without waiting.
            // The pending flags are cleared first, then the cancelled-by-ECR error is reported,
            // the cancel is sent, and DialogMode is entered with clean flags.
            if (Context.conditionIsStateBusy())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                Context.setState(new DialogMode(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // If an event is already pending, the cancel is both sent and kept as a pending
                // cancel, and the state keeps waiting.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // With nothing pending, the cancel is just sent, and the state stays here until a
                // response closes the request.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitShowSignatureCapture.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitShowSignatureCapture.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitShowSignatureCapture.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitShowSignatureCapture.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitShowSignatureCapture.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void disconnect()
        {
            #region Code of method WaitShowSignatureCapture.disconnect
            // The open request gets a disconnect error response first. The pending flags are then
            // cleared and the connection is closed; only after that does the state change to
            // Disconnected.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitShowSignatureCapture.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitShowSignatureCapture.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitShowSignatureCapture.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitShowSignatureCapture.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitShowSignatureCapture.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitShowSignatureCapture.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitShowSignatureCapture.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitShowSignatureCapture.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitShowSignatureCapture.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitShowSignatureCapture.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitShowSignatureCapture.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitShowSignatureCapture.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitShowSignatureCapture.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitShowSignatureCapture.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitShowSignatureCapture.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitShowSignatureCapture.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitShowSignatureCapture.connected
            // Nothing to do because there is no transition
            #endregion
        }

        public override void responseRequest()
        {
            #region Code of method WaitShowSignatureCapture.responseRequest
            // Clearing the recovery flag on a normal answer means a wrong-state answer for a later
            // request is not mistaken for a failure during recovery.
            Context.actionClearRecoveringWrongState();
            // The signature capture result is processed before DialogMode becomes the current
            // state.
            Context.actionProcessResponseShowSignatureCapture();
            Context.setState(new DialogMode(Context));
            #endregion
        }

        public override void responseError()
        {
            #region Code of method WaitShowSignatureCapture.responseError
            // An error answer closes the request. The recovery and pending flags are cleared ahead
            // of processing the error, then DialogMode takes over.
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new DialogMode(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method WaitShowSignatureCapture.responseBusy
            // A busy answer leads to the retry state only if the context can restore the message
            // that was sent.
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                // ShowSignatureCapture is marked pending after the message is restored, so the
                // pending record names this request when BusyRetryDialogMode takes over.
                Context.actionSetPendingShowSignatureCapture();
                Context.setState(new BusyRetryDialogMode(Context));
            }
            else
            {
                // If the message cannot be restored, the busy answer goes through the same steps
                // in the same order as responseError, and control goes back to DialogMode.
                Context.actionClearRecoveringWrongState();
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new DialogMode(Context));
            }
            #endregion
        }

        public override void responseWrongState()
        {
            #region Code of method WaitShowSignatureCapture.responseWrongState
            // The branches are checked in order. If a recovery is already in progress, a further
            // wrong-state answer is reported as an error, and the state returns to DialogMode
            // instead of entering RecoverWrongState again.
            if (Context.conditionIsRecoveringWrongState() && Context.conditionCanRestorePendingMessage())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionClearRecoveringWrongState();
                Context.actionProcessResponseError();
                Context.setState(new DialogMode(Context));
            }
            else if (Context.conditionHasPendingEvent() && Context.conditionCanRestorePendingMessage())
            {
                // An existing pending event is left untouched, and recovery starts directly.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // Otherwise ShowSignatureCapture is recorded as pending, so RecoverWrongState
                // takes over with this request named in the pending record.
                Context.actionSetPendingShowSignatureCapture();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // Without a restorable message, recovery is impossible. The pending flags are
                // cleared and the error response ends the request.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new DialogMode(Context));
            }
            #endregion
        }

        public override void notificationStatusChanged()
        {
            #region Code of method WaitShowSignatureCapture.notificationStatusChanged
            // A status notification keeps the state waiting; after it is processed, the timeout is
            // re-armed so it does not run out.
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        public override void closeReader()
        {
            #region Code of method WaitShowSignatureCapture.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitShowSignatureCapture.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitShowSignatureCapture.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitShowSignatureCapture.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitShowSignatureCapture.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitShowSignatureCapture.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitShowSignatureCapture.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitShowSignatureCapture.openDialogMode
            // Dialog mode cannot be opened or closed here; the signature capture answer has to
            // bring the state back to DialogMode first.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitShowSignatureCapture.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitShowSignatureCapture.showSignatureCapture
            // A second signature capture request is refused while the first is still unanswered.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitShowSignatureCapture.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitShowSignatureCapture.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitShowSignatureCapture.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitShowSignatureCapture.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitShowSignatureCapture.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitShowSignatureCapture.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitShowSignatureCapture.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitShowSignatureCapture.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitShowSignatureCapture.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitShowSignatureCapture.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitShowSignatureCapture.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deviceMaintenance()
        {
            #region Code of method WaitShowSignatureCapture.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        public override string getName()
        {
            // The returned name equals the class name but is not derived from it, so a rename
            // needs a matching change here.
            return "WaitShowSignatureCapture";
        }
    }
}
