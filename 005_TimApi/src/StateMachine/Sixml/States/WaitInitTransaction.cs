/*
 * Handles events while an InitTransaction request, sent from the Open state, waits for the
 * terminal's reply. Entering the state clears the pending-event and pending-cancel markers and
 * arms the transaction timeout, and status notifications re-arm that same timeout.
 * Product-interface requests other than cancel and disconnect are refused with
 * actionErrorRequestInProgress while the wait lasts. The replies choose the exit: a normal
 * response or an error goes to CommandFinishedInOpen, busy may go to BusyRetryOpen, wrong state
 * may go to RecoverWrongState, and disconnect goes to Disconnected. All state is shared through
 * the Context, and the class keeps no fields of its own.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the InitTransaction response, request sent from Open; back to Open.
    /// </summary>
    public class WaitInitTransaction : DefaultState
    {
        /// <summary>
        /// Stores the shared context. Each state created below receives the same context, so
        /// markers and flags set here carry into the next state.
        /// </summary>
        public WaitInitTransaction(AbstractContext context)
            : base(context)
        {
        }

        /// <summary>
        /// The base entry step runs first. Both pending markers are then reset so nothing from a
        /// previous request leaks into this one, and the timeout is armed last.
        /// </summary>
        public override void enterState()
        {
            #region Code of method WaitInitTransaction.enterState
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            // Arms the transaction timeout. notificationStatusChanged re-arms this same timeout
            // while the wait goes on.
            Context.actionArmTimeoutTransaction();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// Refuses the call with a request-in-progress error, and the state stays unchanged. Every
        /// other product-interface handler in this class refuses in the same way, apart from cancel
        /// and disconnect.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitInitTransaction.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitInitTransaction.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitInitTransaction.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Cancel is accepted during the wait. The context is asked first whether the state is busy
        /// and then whether a pending event exists, and the first check that holds picks the
        /// branch.
        /// </summary>
        public override void cancel()
        {
            #region Code of method WaitInitTransaction.cancel
            if (Context.conditionIsStateBusy())
            {
                // Busy case: both pending markers are cleared and the cancelled-by-ECR error is
                // reported. The cancel is then sent, and the state leaves immediately for
                // CommandFinishedInOpen.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // An event is already pending, so the cancel is stored as pending before it is
                // sent. The state stays here until a reply arrives.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // Neither busy nor pending: the cancel is sent and the state keeps waiting for the
                // InitTransaction reply.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitInitTransaction.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitInitTransaction.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitInitTransaction.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitInitTransaction.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitInitTransaction.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void disconnect()
        {
            #region Code of method WaitInitTransaction.disconnect
            // The disconnect error response is issued before anything else. The pending markers
            // are then cleared, the disconnect action runs, and Disconnected becomes the state.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitInitTransaction.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitInitTransaction.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitInitTransaction.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitInitTransaction.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitInitTransaction.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitInitTransaction.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitInitTransaction.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitInitTransaction.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitInitTransaction.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitInitTransaction.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitInitTransaction.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitInitTransaction.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitInitTransaction.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitInitTransaction.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitInitTransaction.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitInitTransaction.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitInitTransaction.connected
            // Nothing to do because there is no transition
            #endregion
        }

        /// <summary>
        /// Successful reply. The recovery flag is cleared before the InitTransaction response is
        /// processed, so a later request does not begin with it set. The pending markers are not
        /// touched on this path.
        /// </summary>
        public override void responseRequest()
        {
            #region Code of method WaitInitTransaction.responseRequest
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseInitTransaction();
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        /// <summary>
        /// Error reply: the recovery flag and both pending markers are cleared, the error is
        /// processed, and the request ends in CommandFinishedInOpen.
        /// </summary>
        public override void responseError()
        {
            #region Code of method WaitInitTransaction.responseError
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method WaitInitTransaction.responseBusy
            // A busy reply leads to a retry only if the pending message can be restored.
            if (Context.conditionCanRestorePendingMessage())
            {
                // The message is restored first, and InitTransaction is then marked as the pending
                // request before BusyRetryOpen is entered.
                Context.actionRestorePendingMessage();
                Context.actionSetPendingInitTransaction();
                Context.setState(new BusyRetryOpen(Context));
            }
            else
            {
                // No restorable message, so no retry is possible. The request is closed the same
                // way as an error reply.
                Context.actionClearRecoveringWrongState();
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            #endregion
        }

        /// <summary>
        /// The four branches are checked in order, and the first three all need a restorable
        /// pending message. Example: with no recovery flag and no pending event, the third branch
        /// marks InitTransaction and recovers. If the recovery flag is already set when a
        /// wrong-state reply arrives, the first branch ends the request instead.
        /// </summary>
        public override void responseWrongState()
        {
            #region Code of method WaitInitTransaction.responseWrongState
            // Tested before the recovery branches, so a wrong-state reply arriving while the
            // recovery flag is set gives up with an error. Without this check, the state would
            // loop back into RecoverWrongState.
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
                // An event is already pending. The state enters RecoverWrongState without marking
                // InitTransaction, so the stored event is kept as it is.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // Nothing is pending, so InitTransaction is marked as the pending request before
                // recovery starts.
                Context.actionSetPendingInitTransaction();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // The message cannot be restored, so recovery is skipped regardless of the flag or
                // any pending event. The request ends with an error.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            #endregion
        }

        /// <summary>
        /// Notifications keep the state waiting. Each one is processed, and the transaction timeout
        /// is then re-armed, restarting its timing.
        /// </summary>
        public override void notificationStatusChanged()
        {
            #region Code of method WaitInitTransaction.notificationStatusChanged
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        public override void closeReader()
        {
            #region Code of method WaitInitTransaction.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitInitTransaction.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitInitTransaction.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitInitTransaction.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitInitTransaction.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitInitTransaction.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitInitTransaction.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitInitTransaction.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitInitTransaction.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitInitTransaction.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitInitTransaction.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitInitTransaction.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitInitTransaction.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitInitTransaction.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Checkout requests are refused like the rest while the InitTransaction reply is still
        /// outstanding.
        /// </summary>
        public override void startCheckout()
        {
            #region Code of method WaitInitTransaction.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// A FinishCheckout request is refused too; it is neither queued nor passed on.
        /// </summary>
        public override void finishCheckout()
        {
            #region Code of method WaitInitTransaction.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitInitTransaction.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitInitTransaction.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitInitTransaction.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitInitTransaction.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitInitTransaction.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deviceMaintenance()
        {
            #region Code of method WaitInitTransaction.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        /// <summary>
        /// Returns a fixed name that matches the class name.
        /// </summary>
        public override string getName()
        {
            return "WaitInitTransaction";
        }
    }
}
