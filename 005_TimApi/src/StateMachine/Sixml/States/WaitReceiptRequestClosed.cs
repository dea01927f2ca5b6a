/*
 * Handles events for a ReceiptRequest that is waiting for its reply, for the case where the
 * finished command returns to a closed state. It mirrors the open variant, except that it finishes
 * in `CommandFinishedInClosed` and retries through `BusyRetryLoggedIn`. All product commands other
 * than cancel and disconnect are refused with `actionErrorRequestInProgress`, and the state stays
 * put. Communication replies either complete the command, retry it, or hand it to
 * `RecoverWrongState`. Every transition builds its next state from the same Context, so the
 * pending-event, pending-cancel and recovering flags set here are what later states see.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the ReceiptRequest response, request sent from LoggedIn (not activated).
    /// </summary>
    public class WaitReceiptRequestClosed : DefaultState
    {
        /// <summary>
        /// Stores the shared context. This is the Context passed to every state this one
        /// transitions to.
        /// </summary>
        public WaitReceiptRequestClosed(AbstractContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Entry setup runs once, before any event reaches this state.
        /// </summary>
        public override void enterState()
        {
            #region Code of method WaitReceiptRequestClosed.enterState
            base.enterState();
            // The pending event and pending cancel flags are reset here. Without this, values from
            // a previous command could push `cancel` or `responseWrongState` into the wrong branch
            // for this request.
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            // Arms the request timeout that covers the wait for the ReceiptRequest reply.
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// Like most product commands here, this only raises the request-in-progress error and
        /// keeps the current state. No flags change, and the outstanding request carries on.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitReceiptRequestClosed.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitReceiptRequestClosed.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitReceiptRequestClosed.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Cancel is handled in three ways, chosen by the Context's busy and pending-event
        /// conditions.
        /// </summary>
        public override void cancel()
        {
            #region Code of method WaitReceiptRequestClosed.cancel
            // If the state is busy, the command is ended right away with the cancelled-by-ECR
            // error. The cancel is still sent, and the machine moves to `CommandFinishedInClosed`
            // without waiting for a reply.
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
                // When an event is already pending, the cancel is recorded as pending as well
                // before it is sent on. The reply is still awaited in this state.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // Otherwise the cancel is just forwarded, and the state waits for the terminal's
                // reply as before.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitReceiptRequestClosed.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitReceiptRequestClosed.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitReceiptRequestClosed.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitReceiptRequestClosed.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitReceiptRequestClosed.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Disconnect always goes to `Disconnected`. It is handled even though a request is open.
        /// </summary>
        public override void disconnect()
        {
            #region Code of method WaitReceiptRequestClosed.disconnect
            // The disconnect error response is sent before the pending flags are cleared and
            // before `actionDisconnect` runs. This keeps that order explicit.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitReceiptRequestClosed.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitReceiptRequestClosed.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitReceiptRequestClosed.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitReceiptRequestClosed.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitReceiptRequestClosed.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitReceiptRequestClosed.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitReceiptRequestClosed.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitReceiptRequestClosed.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitReceiptRequestClosed.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// A new ReceiptRequest is not queued behind the outstanding one. It is refused with the
        /// same in-progress error.
        /// </summary>
        public override void receiptRequest()
        {
            #region Code of method WaitReceiptRequestClosed.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitReceiptRequestClosed.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitReceiptRequestClosed.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitReceiptRequestClosed.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitReceiptRequestClosed.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitReceiptRequestClosed.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitReceiptRequestClosed.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        /// <summary>
        /// This event needs no action in this state. The timeout and the flags stay as they are.
        /// </summary>
        public override void connected()
        {
            #region Code of method WaitReceiptRequestClosed.connected
            // Nothing to do because there is no transition
            #endregion
        }

        /// <summary>
        /// The expected reply has arrived, so the command finishes in `CommandFinishedInClosed`.
        /// </summary>
        public override void responseRequest()
        {
            #region Code of method WaitReceiptRequestClosed.responseRequest
            Context.actionClearRecoveringWrongState();
            // The recovering flag is cleared before the reply is processed. This path does not
            // clear the pending event or cancel flags, unlike the error paths below.
            Context.actionProcessResponseReceiptRequest();
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        /// <summary>
        /// An error reply ends the command in `CommandFinishedInClosed`. The recovering flag and
        /// both pending flags are reset first.
        /// </summary>
        public override void responseError()
        {
            #region Code of method WaitReceiptRequestClosed.responseError
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        /// <summary>
        /// The terminal reported busy, and the branch depends on whether the last message can be
        /// restored.
        /// </summary>
        public override void responseBusy()
        {
            #region Code of method WaitReceiptRequestClosed.responseBusy
            // A restorable message is put back and marked as a pending ReceiptRequest.
            // `BusyRetryLoggedIn` then has something to resend.
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                Context.actionSetPendingReceiptRequest();
                Context.setState(new BusyRetryLoggedIn(Context));
            }
            else
            {
                // Without a restorable message, this is handled like `responseError`. All three
                // flags are cleared, the error is processed, and the command finishes.
                Context.actionClearRecoveringWrongState();
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            #endregion
        }

        /// <summary>
        /// The branches are checked in order, and the first one that matches wins. Here is a trace:
        /// a first wrong-state reply with a restorable message and no pending event reaches the
        /// third branch and goes to `RecoverWrongState`. If a later wrong-state reply arrives here
        /// with the recovering flag set, it takes the first branch and the command ends.
        /// </summary>
        public override void responseWrongState()
        {
            #region Code of method WaitReceiptRequestClosed.responseWrongState
            // Recovery is already flagged, so recovering again could repeat without end. The
            // command instead ends with an error in `CommandFinishedInClosed`.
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
                // An event is already pending, so recovery begins and that event is left as the
                // thing to resend.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // No event is pending, so the ReceiptRequest is recorded as pending first. That
                // gives `RecoverWrongState` a message to replay.
                Context.actionSetPendingReceiptRequest();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // The message cannot be restored, so the command ends with an error. Only the
                // pending flags are cleared here; `actionClearRecoveringWrongState` is not called
                // in this branch.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            #endregion
        }

        /// <summary>
        /// A status notification keeps the state waiting. It is processed, and the transaction
        /// timeout is rearmed.
        /// </summary>
        public override void notificationStatusChanged()
        {
            #region Code of method WaitReceiptRequestClosed.notificationStatusChanged
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        /// <summary>
        /// The extended product commands in this region all raise the in-progress error and cause
        /// no transition while the reply is awaited.
        /// </summary>
        public override void closeReader()
        {
            #region Code of method WaitReceiptRequestClosed.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitReceiptRequestClosed.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitReceiptRequestClosed.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitReceiptRequestClosed.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitReceiptRequestClosed.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitReceiptRequestClosed.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitReceiptRequestClosed.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitReceiptRequestClosed.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitReceiptRequestClosed.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitReceiptRequestClosed.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitReceiptRequestClosed.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitReceiptRequestClosed.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitReceiptRequestClosed.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitReceiptRequestClosed.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitReceiptRequestClosed.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitReceiptRequestClosed.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitReceiptRequestClosed.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitReceiptRequestClosed.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitReceiptRequestClosed.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitReceiptRequestClosed.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitReceiptRequestClosed.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// The last extended command is refused the same way as the rest.
        /// </summary>
        public override void deviceMaintenance()
        {
            #region Code of method WaitReceiptRequestClosed.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        /// <summary>
        /// Returns the class name as a fixed string.
        /// </summary>
        public override string getName()
        {
            return "WaitReceiptRequestClosed";
        }
    }
}
