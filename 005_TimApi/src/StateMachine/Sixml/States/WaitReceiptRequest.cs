/*
 * Handles events for one ReceiptRequest that has been sent and is waiting for its reply. Every
 * state here shares one Context and moves on by handing `setState` a new state object. All product
 * commands except cancel and disconnect are rejected through `actionErrorRequestInProgress`, and
 * the state does not change. Replies from the communication side end the command in
 * `CommandFinishedInOpen`, retry it through `BusyRetryOpen`, or hand it to `RecoverWrongState`.
 * The handlers read and reset flags held on the Context: pending event, pending cancel and
 * recovering-wrong-state. `enterState` clears the first two when this state begins.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the ReceiptRequest response, request sent from Open; back to Open.
    /// </summary>
    public class WaitReceiptRequest : DefaultState
    {
        /// <summary>
        /// Keeps only the shared context. Each transition out of this state builds its next state
        /// from this same Context, so the flags and the pending message carry over.
        /// </summary>
        public WaitReceiptRequest(AbstractContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Runs on entry, before any event is handled here.
        /// </summary>
        public override void enterState()
        {
            #region Code of method WaitReceiptRequest.enterState
            // The base entry logic runs first, and this state's own setup follows it.
            base.enterState();
            // A pending event or cancel left over from an earlier command would change the
            // branches taken in `cancel` and `responseWrongState`. Clearing both flags here means
            // those branches only see flags set while this request is outstanding.
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            // Starts the request timeout for the outstanding ReceiptRequest.
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// This is one of many product commands that only call `actionErrorRequestInProgress` and
        /// leave the state and flags as they are. Only one request can be outstanding, so any new
        /// command is refused until a reply or disconnect moves the machine on.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitReceiptRequest.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitReceiptRequest.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitReceiptRequest.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// This is the only product command besides disconnect that does more than report a request
        /// in progress. The branch depends on what the Context reports.
        /// </summary>
        public override void cancel()
        {
            #region Code of method WaitReceiptRequest.cancel
            // When `conditionIsStateBusy` holds, the request is abandoned at once. The pending
            // flags are cleared, the cancelled-by-ECR error is raised, the cancel is sent, and the
            // command finishes in `CommandFinishedInOpen` without waiting for a reply.
            if (Context.conditionIsStateBusy())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // A pending event is already recorded, so the cancel is also flagged as pending
                // before it is forwarded. The state stays WaitReceiptRequest and waits for the
                // reply.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // With nothing busy or pending, the cancel is just forwarded and the reply is
                // still awaited here.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitReceiptRequest.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitReceiptRequest.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitReceiptRequest.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitReceiptRequest.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitReceiptRequest.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Disconnect is accepted even while the request is open. It always leads to
        /// `Disconnected`, whatever the flags hold.
        /// </summary>
        public override void disconnect()
        {
            #region Code of method WaitReceiptRequest.disconnect
            // The disconnect error response goes out first, while the pending flags are still set.
            // Only then are the flags cleared and the connection dropped.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitReceiptRequest.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitReceiptRequest.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitReceiptRequest.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitReceiptRequest.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitReceiptRequest.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitReceiptRequest.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitReceiptRequest.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitReceiptRequest.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitReceiptRequest.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// A second ReceiptRequest is refused just like any other command. It is neither queued nor
        /// merged with the outstanding one.
        /// </summary>
        public override void receiptRequest()
        {
            #region Code of method WaitReceiptRequest.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitReceiptRequest.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitReceiptRequest.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitReceiptRequest.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitReceiptRequest.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitReceiptRequest.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitReceiptRequest.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        /// <summary>
        /// A connected event is absorbed here. The state, the flags and the armed timeout all stay
        /// as they are.
        /// </summary>
        public override void connected()
        {
            #region Code of method WaitReceiptRequest.connected
            // Nothing to do because there is no transition
            #endregion
        }

        /// <summary>
        /// A normal reply to the ReceiptRequest completes the command.
        /// </summary>
        public override void responseRequest()
        {
            #region Code of method WaitReceiptRequest.responseRequest
            Context.actionClearRecoveringWrongState();
            // The recovering flag has already been cleared, so a later wrong-state reply in
            // another command cannot take the give-up branch by mistake. Unlike `responseError`,
            // this path leaves the pending event and cancel flags untouched.
            Context.actionProcessResponseReceiptRequest();
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        /// <summary>
        /// An error reply ends the command. The recovering flag and both pending flags are reset
        /// before the error is processed and the state moves to `CommandFinishedInOpen`.
        /// </summary>
        public override void responseError()
        {
            #region Code of method WaitReceiptRequest.responseError
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        /// <summary>
        /// The terminal reported busy. Whether the command can be retried depends on whether the
        /// last message can be restored.
        /// </summary>
        public override void responseBusy()
        {
            #region Code of method WaitReceiptRequest.responseBusy
            // If it can, the message is restored and the request is marked pending as a
            // ReceiptRequest so it can be sent again. Control then passes to `BusyRetryOpen`.
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                Context.actionSetPendingReceiptRequest();
                Context.setState(new BusyRetryOpen(Context));
            }
            else
            {
                // If it cannot be restored, the outcome matches `responseError`. All three flags
                // are cleared, the error is processed, and the state becomes
                // `CommandFinishedInOpen`.
                Context.actionClearRecoveringWrongState();
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            #endregion
        }

        /// <summary>
        /// The terminal answered wrong state, and the four branches are tried in order. Take an
        /// example trace: the first such reply has no pending event and a restorable message, so it
        /// takes the third branch. If the recovering flag is set when a later wrong-state reply
        /// arrives here, the first branch ends the command.
        /// </summary>
        public override void responseWrongState()
        {
            #region Code of method WaitReceiptRequest.responseWrongState
            // The message is restorable but recovery is already flagged. Trying again would
            // re-enter `RecoverWrongState`, so the command is ended with an error instead and the
            // flags are reset.
            if (Context.conditionIsRecoveringWrongState() && Context.conditionCanRestorePendingMessage())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionClearRecoveringWrongState();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            else if (Context.conditionHasPendingEvent() && Context.conditionCanRestorePendingMessage())
            {
                // A pending event is already recorded. Recovery starts without marking the
                // ReceiptRequest as pending, so the recorded event is kept.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // Nothing is pending yet, so the ReceiptRequest itself is marked pending before
                // recovery. That gives `RecoverWrongState` a request to resend.
                Context.actionSetPendingReceiptRequest();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // The message cannot be restored, so the command ends with an error. Unlike the
                // first branch, this one does not call `actionClearRecoveringWrongState`.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            #endregion
        }

        /// <summary>
        /// A status notification does not end the wait. It is processed and the transaction timeout
        /// is rearmed, and the state stays here.
        /// </summary>
        public override void notificationStatusChanged()
        {
            #region Code of method WaitReceiptRequest.notificationStatusChanged
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        /// <summary>
        /// Every extended product command in this region is also refused with
        /// `actionErrorRequestInProgress` and causes no transition.
        /// </summary>
        public override void closeReader()
        {
            #region Code of method WaitReceiptRequest.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitReceiptRequest.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitReceiptRequest.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitReceiptRequest.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitReceiptRequest.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitReceiptRequest.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitReceiptRequest.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitReceiptRequest.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitReceiptRequest.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitReceiptRequest.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitReceiptRequest.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitReceiptRequest.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitReceiptRequest.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitReceiptRequest.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitReceiptRequest.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitReceiptRequest.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitReceiptRequest.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitReceiptRequest.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitReceiptRequest.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitReceiptRequest.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitReceiptRequest.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// This is the last extended command. Like the others, it is refused while the reply is
        /// pending.
        /// </summary>
        public override void deviceMaintenance()
        {
            #region Code of method WaitReceiptRequest.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        /// <summary>
        /// Returns a fixed string equal to the class name.
        /// </summary>
        public override string getName()
        {
            return "WaitReceiptRequest";
        }
    }
}
