/*
 * Holds the connection in a waiting phase after a ShowDialog request has gone out from DialogMode,
 * until the terminal answers or the connection drops. Every call from the product interface except
 * cancel and disconnect gets a request-in-progress error and leaves the state unchanged, so only
 * one request is outstanding at a time. Responses from the communication interface pick the next
 * state: a normal answer or an error returns to DialogMode, a busy answer may move to
 * BusyRetryDialogMode, and a wrong-state answer may move to RecoverWrongState. The shared flags
 * for a pending event, a pending cancel and an ongoing wrong-state recovery live on the context
 * and are read and set through its condition and action methods.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the ShowDialog response, request sent from DialogMode.
    /// </summary>
    public class WaitShowDialog : DefaultState
    {
        /// <summary>
        /// The state keeps no fields of its own; all data it touches is held by the context passed
        /// in, and it reads and changes that data only through the context's condition and action
        /// methods.
        /// </summary>
        public WaitShowDialog(AbstractContext context)
            : base(context)
        {
        }

        public override void enterState()
        {
            #region Code of method WaitShowDialog.enterState
            // The base entry logic runs first. Then the pending event and pending cancel flags
            // left from the previous request are cleared, so cancel and responseWrongState below
            // do not act on stale flags from an earlier request.
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            // The dialog timeout is armed last, once the flags are reset, so the wait for the
            // ShowDialog answer is bounded.
            Context.actionArmTimeoutDialog();
            #endregion
        }

        #region Handle events of product interface

        public override void activate()
        {
            #region Code of method WaitShowDialog.activate
            // A request that would start new work is refused with a request-in-progress error
            // while the ShowDialog answer is outstanding, and the state does not change. The same
            // single call is the whole body of every request handler below except cancel and
            // disconnect.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitShowDialog.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitShowDialog.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void cancel()
        {
            #region Code of method WaitShowDialog.cancel
            // Cancel takes one of three paths. If the context reports the state as busy, the
            // request is abandoned at once: both pending flags are cleared, a cancelled-by-ECR
            // error is reported, the cancel is sent and control returns to DialogMode without
            // waiting for the terminal.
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
                // When an event is already pending, the cancel is recorded as pending as well as
                // sent, so it stays known while that event is still to be handled; the state stays
                // WaitShowDialog.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // Otherwise the cancel is only sent, and the state keeps waiting for a response to
                // close the request.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitShowDialog.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitShowDialog.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitShowDialog.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitShowDialog.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitShowDialog.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void disconnect()
        {
            #region Code of method WaitShowDialog.disconnect
            // The outstanding ShowDialog request is answered with a disconnect error before the
            // connection is closed. Both pending flags are cleared so nothing pending carries into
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
            #region Code of method WaitShowDialog.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitShowDialog.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitShowDialog.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitShowDialog.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitShowDialog.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitShowDialog.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitShowDialog.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitShowDialog.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitShowDialog.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitShowDialog.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitShowDialog.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitShowDialog.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitShowDialog.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitShowDialog.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitShowDialog.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitShowDialog.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitShowDialog.connected
            // Nothing to do because there is no transition
            #endregion
        }

        public override void responseRequest()
        {
            #region Code of method WaitShowDialog.responseRequest
            // The recovering-wrong-state flag is cleared on a final response, so a wrong-state
            // answer to a later request starts a fresh recovery instead of being treated as a
            // failure during recovery.
            Context.actionClearRecoveringWrongState();
            // The answer is processed while this state is still current, and only then does
            // control return to DialogMode, ready for the next dialog request.
            Context.actionProcessResponseShowDialog();
            Context.setState(new DialogMode(Context));
            #endregion
        }

        public override void responseError()
        {
            #region Code of method WaitShowDialog.responseError
            // An error answer ends the request. The recovery flag and both pending flags are
            // cleared before the error is processed, so DialogMode is entered with no leftover
            // pending cancel or event.
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new DialogMode(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method WaitShowDialog.responseBusy
            // A busy answer is retried only when the context can restore the message that was
            // sent. In that case the message is restored and ShowDialog is marked as the pending
            // request, so the pending record names ShowDialog when BusyRetryDialogMode takes over.
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                Context.actionSetPendingShowDialog();
                Context.setState(new BusyRetryDialogMode(Context));
            }
            else
            {
                // Without a restorable message, the busy answer is handled the same way as an
                // error response and the state returns to DialogMode.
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
            #region Code of method WaitShowDialog.responseWrongState
            // Four cases are checked in order. A wrong-state answer that arrives while a recovery
            // is already running ends the request with an error, so a second wrong-state answer
            // during recovery does not start another round through RecoverWrongState.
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
                // When the message can be restored and an event is already pending, control goes
                // straight to RecoverWrongState. The pending record is kept as it is and is not
                // replaced by ShowDialog.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // With no pending event, ShowDialog is marked as pending before recovery, so the
                // pending record refers to this request when RecoverWrongState takes over.
                Context.actionSetPendingShowDialog();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // When the message cannot be restored there is nothing to recover, so the answer
                // is treated as an error and the state returns to DialogMode.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new DialogMode(Context));
            }
            #endregion
        }

        public override void notificationStatusChanged()
        {
            #region Code of method WaitShowDialog.notificationStatusChanged
            // A status notification does not end the wait: it is processed, the timeout is
            // re-armed and the state stays WaitShowDialog.
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        public override void closeReader()
        {
            #region Code of method WaitShowDialog.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitShowDialog.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitShowDialog.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitShowDialog.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitShowDialog.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitShowDialog.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitShowDialog.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitShowDialog.openDialogMode
            // Opening or closing dialog mode is refused here as well; it has to wait until the
            // ShowDialog answer brings the state back to DialogMode.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitShowDialog.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitShowDialog.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitShowDialog.showDialog
            // A second ShowDialog while the first is unanswered is refused, so only one dialog
            // request is outstanding at a time.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitShowDialog.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitShowDialog.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitShowDialog.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitShowDialog.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitShowDialog.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitShowDialog.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitShowDialog.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitShowDialog.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitShowDialog.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitShowDialog.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deviceMaintenance()
        {
            #region Code of method WaitShowDialog.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        public override string getName()
        {
            // The fixed name matches the class name but is not derived from it, so it must be
            // updated by hand if the class is renamed.
            return "WaitShowDialog";
        }
    }
}
