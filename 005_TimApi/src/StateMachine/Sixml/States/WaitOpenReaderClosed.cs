/*
 * Waits for the terminal's answer to an OpenReader request as one state object of a state machine,
 * and keeps no data of its own: every flag and action lives in the context passed to the
 * constructor. Entering the state clears the pending-event and pending-cancel flags and starts the
 * request timeout. Almost every product-interface call is refused with a request-in-progress error
 * and leaves the state unchanged, so the OpenReader wait is not interrupted by a second request.
 * Answers from the communication side pick the next state: success or error ends in
 * CommandFinishedInClosed, a busy answer may move to BusyRetryLoggedIn, and a wrong-state answer
 * may move to RecoverWrongState. A disconnect moves to Disconnected.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the OpenReader response, request sent from LoggedIn (not activated).
    /// </summary>
    public class WaitOpenReaderClosed : DefaultState
    {
        /// <summary>
        /// Only hands the shared context to the base class; every method below works through that
        /// context and none keeps state in this object.
        /// </summary>
        public WaitOpenReaderClosed(AbstractContext context)
            : base(context)
        {
        }

        /// <summary>
        /// The base entry step runs first. The pending flags are then reset so that values left
        /// from an earlier request cannot steer cancel, responseBusy or responseWrongState in this
        /// state. Last, the request timeout that bounds this wait is armed.
        /// </summary>
        public override void enterState()
        {
            #region Code of method WaitOpenReaderClosed.enterState
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// Like every product call below that only reports request-in-progress, this refuses the
        /// call and keeps the current state, so the OpenReader answer is still awaited.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitOpenReaderClosed.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitOpenReaderClosed.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitOpenReaderClosed.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Every branch sends a cancel; the branches differ only in their flag bookkeeping and in
        /// whether the state is left.
        /// </summary>
        public override void cancel()
        {
            #region Code of method WaitOpenReaderClosed.cancel
            // When the context reports a busy state, the wait is abandoned at once. The pending
            // flags are cleared, the caller gets a cancelled-by-ECR error, the cancel is sent, and
            // the machine moves to CommandFinishedInClosed without waiting for the OpenReader
            // answer.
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
                // A pending event already exists, so the cancel is also recorded as pending next
                // to it. The state is not left and the response handlers below still decide the
                // outcome.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // With no busy state and no pending event, only the cancel is sent. The state
                // stays, and the result comes through one of the response handlers.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitOpenReaderClosed.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitOpenReaderClosed.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitOpenReaderClosed.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitOpenReaderClosed.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitOpenReaderClosed.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void disconnect()
        {
            #region Code of method WaitOpenReaderClosed.disconnect
            // The error for the outstanding request is reported first. The pending flags are then
            // cleared and the link is dropped. The state becomes Disconnected even if the
            // OpenReader answer has not arrived yet.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitOpenReaderClosed.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitOpenReaderClosed.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitOpenReaderClosed.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitOpenReaderClosed.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitOpenReaderClosed.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitOpenReaderClosed.login
            // Login and logout are refused like the other product calls; the connection state does
            // not change while the answer is pending.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitOpenReaderClosed.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitOpenReaderClosed.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitOpenReaderClosed.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitOpenReaderClosed.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitOpenReaderClosed.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitOpenReaderClosed.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitOpenReaderClosed.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitOpenReaderClosed.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitOpenReaderClosed.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitOpenReaderClosed.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitOpenReaderClosed.connected
            // Nothing to do because there is no transition
            #endregion
        }

        /// <summary>
        /// On success the recovering-wrong-state flag is cleared first so that the next request
        /// starts without it. Then the OpenReader answer is processed and the command finishes in
        /// CommandFinishedInClosed. Unlike responseError, this path does not clear the pending
        /// event and pending cancel flags.
        /// </summary>
        public override void responseRequest()
        {
            #region Code of method WaitOpenReaderClosed.responseRequest
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseOpenReader();
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        public override void responseError()
        {
            #region Code of method WaitOpenReaderClosed.responseError
            // An error answer clears all three flags (recovering, pending event, pending cancel)
            // before the error is processed. It then ends in the same CommandFinishedInClosed
            // state as the success path.
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method WaitOpenReaderClosed.responseBusy
            // If the message that was sent can be restored, it is restored and OpenReader is
            // marked as the pending event, and BusyRetryLoggedIn takes over. The recovering flag
            // is left as it is on this path.
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                Context.actionSetPendingOpenReader();
                Context.setState(new BusyRetryLoggedIn(Context));
            }
            else
            {
                // With no restorable message there is nothing to retry, so the busy answer is
                // handled exactly like responseError.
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
            #region Code of method WaitOpenReaderClosed.responseWrongState
            // Branches are tested in order and the first match wins; every branch except the last
            // needs a restorable message. If a wrong-state answer arrives while the recovering
            // flag is already set, this first branch ends the request with an error instead of
            // starting recovery again.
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
                // A pending event is already recorded, so recovery starts without overwriting it.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // No pending event yet, so OpenReader is recorded as the pending event before
                // recovery starts. Example: recovering flag clear, no pending event, message
                // restorable gives this branch; the same inputs with the recovering flag set give
                // the first branch instead.
                Context.actionSetPendingOpenReader();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // Reached whenever the message cannot be restored, whatever the flags say. It
                // reports the error the way responseError does, but it leaves the recovering flag
                // as it is.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            #endregion
        }

        public override void notificationStatusChanged()
        {
            #region Code of method WaitOpenReaderClosed.notificationStatusChanged
            // A status notification is processed without leaving the state, and the transaction
            // timeout is rearmed. The request timeout armed on entry is a separate action and is
            // not rearmed here.
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        public override void closeReader()
        {
            #region Code of method WaitOpenReaderClosed.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// A second OpenReader is refused, not queued, while the first is still awaiting its
        /// answer. The same holds for closeReader and ejectCard beside it.
        /// </summary>
        public override void openReader()
        {
            #region Code of method WaitOpenReaderClosed.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitOpenReaderClosed.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitOpenReaderClosed.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitOpenReaderClosed.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitOpenReaderClosed.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitOpenReaderClosed.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Dialog-mode calls are refused here too; this state only leaves through cancel,
        /// disconnect or a response handler.
        /// </summary>
        public override void openDialogMode()
        {
            #region Code of method WaitOpenReaderClosed.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitOpenReaderClosed.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitOpenReaderClosed.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitOpenReaderClosed.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitOpenReaderClosed.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitOpenReaderClosed.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitOpenReaderClosed.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitOpenReaderClosed.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitOpenReaderClosed.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitOpenReaderClosed.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitOpenReaderClosed.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitOpenReaderClosed.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitOpenReaderClosed.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitOpenReaderClosed.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Last of the extended calls and refused like the others. A product call added to this
        /// state needs its own override here to choose between this refusal and a transition.
        /// </summary>
        public override void deviceMaintenance()
        {
            #region Code of method WaitOpenReaderClosed.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        public override string getName()
        {
            // A constant string equal to the class name.
            return "WaitOpenReaderClosed";
        }
    }
}
