/*
 * WaitCloseMaintenanceWindow is the SIXml state that is current while a CloseMaintenanceWindow
 * request is outstanding. It forwards each product and communication event to actions on the
 * shared Context and changes state with Context.setState. Product requests other than cancel and
 * disconnect are refused with actionErrorRequestInProgress and the state is kept. Most of the
 * logic is in the response handlers. Success and most failures end in CommandFinishedInClosed, a
 * busy reply can be retried through BusyRetryLoggedIn, and a wrong-state reply can be passed to
 * RecoverWrongState. Both retry paths need conditionCanRestorePendingMessage, and the busy path
 * and the wrong-state path without another pending event mark the close as pending again with
 * actionSetPendingCloseMaintenanceWindow.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the CloseMaintenanceWindow response, request sent from LoggedIn (also when it was
    /// pending in Open, which deactivates first); back to LoggedIn.
    /// </summary>
    public class WaitCloseMaintenanceWindow : DefaultState
    {
        /// <summary>
        /// Only hands the shared context to DefaultState; no state is kept in the object itself.
        /// </summary>
        public WaitCloseMaintenanceWindow(AbstractContext context)
            : base(context)
        {
        }

        public override void enterState()
        {
            #region Code of method WaitCloseMaintenanceWindow.enterState
            // The base entry logic runs before this state's own steps.
            base.enterState();
            // Unlike WaitCloseDialogMode, entry clears the pending event and pending cancel before
            // arming the request timeout, so this wait starts with both cleared.
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        public override void activate()
        {
            #region Code of method WaitCloseMaintenanceWindow.activate
            // Refused without a state change; the other product requests in this class share this
            // single call, except cancel and disconnect.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitCloseMaintenanceWindow.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitCloseMaintenanceWindow.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void cancel()
        {
            #region Code of method WaitCloseMaintenanceWindow.cancel
            // Same three-way test as in WaitCloseDialogMode, checked in the same order: busy, then
            // pending event, then neither. Only the busy branch changes state.
            if (Context.conditionIsStateBusy())
            {
                // The pending event and cancel are dropped so nothing queued is carried past the
                // cancelled close.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                // The cancelled-by-ECR error is raised ahead of actionCancel and ahead of the
                // state change.
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                // The abandoned close ends in CommandFinishedInClosed, where WaitCloseDialogMode
                // returns to DialogMode instead.
                Context.setState(new CommandFinishedInClosed(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // An event is queued, so the cancel is recorded as pending as well as forwarded;
                // the state stays and the reply is still awaited.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // Neither busy nor pending: the cancel is only forwarded and a later response
                // decides the next state.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitCloseMaintenanceWindow.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitCloseMaintenanceWindow.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitCloseMaintenanceWindow.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitCloseMaintenanceWindow.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitCloseMaintenanceWindow.deactivate
            // Deactivating is refused while the close is outstanding.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void disconnect()
        {
            #region Code of method WaitCloseMaintenanceWindow.disconnect
            // Sends the disconnect error response, clears the pending event and cancel,
            // disconnects, then enters Disconnected, in the same order as WaitCloseDialogMode.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitCloseMaintenanceWindow.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitCloseMaintenanceWindow.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitCloseMaintenanceWindow.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitCloseMaintenanceWindow.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitCloseMaintenanceWindow.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitCloseMaintenanceWindow.login
            // Login is refused like every other new request.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitCloseMaintenanceWindow.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitCloseMaintenanceWindow.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitCloseMaintenanceWindow.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitCloseMaintenanceWindow.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitCloseMaintenanceWindow.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitCloseMaintenanceWindow.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitCloseMaintenanceWindow.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitCloseMaintenanceWindow.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitCloseMaintenanceWindow.transaction
            // Transactions are refused until the close response arrives.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitCloseMaintenanceWindow.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitCloseMaintenanceWindow.connected
            // Nothing to do because there is no transition
            #endregion
        }

        public override void responseRequest()
        {
            #region Code of method WaitCloseMaintenanceWindow.responseRequest
            // The recovering-wrong-state flag is cleared before the CloseMaintenanceWindow
            // response is processed; the pending event and cancel are left as they are on success.
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseCloseMaintenanceWindow();
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        public override void responseError()
        {
            #region Code of method WaitCloseMaintenanceWindow.responseError
            // A plain error has no retry: the recovery flag and pending event and cancel are
            // cleared, the error is reported, and the close ends in CommandFinishedInClosed.
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method WaitCloseMaintenanceWindow.responseBusy
            // A retry is possible only when conditionCanRestorePendingMessage holds; otherwise the
            // busy reply takes the same five steps as responseError.
            if (Context.conditionCanRestorePendingMessage())
            {
                // The pending message is restored first and the close is then marked pending,
                // before moving to BusyRetryLoggedIn. The recovery flag, pending event and pending
                // cancel are not cleared on this path.
                Context.actionRestorePendingMessage();
                Context.actionSetPendingCloseMaintenanceWindow();
                Context.setState(new BusyRetryLoggedIn(Context));
            }
            else
            {
                // No restorable message: handled exactly like responseError.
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
            #region Code of method WaitCloseMaintenanceWindow.responseWrongState
            // Four cases, tested in order, and the first three all need
            // conditionCanRestorePendingMessage. Example: with a restorable message, no pending
            // event and the recovering flag not set, the first two tests fail, and the third marks
            // the close pending and enters RecoverWrongState. If the same reply arrives while the
            // recovering flag is set, the first case ends in CommandFinishedInClosed instead of
            // entering RecoverWrongState again.
            if (Context.conditionIsRecoveringWrongState() && Context.conditionCanRestorePendingMessage())
            {
                // Already recovering: the pending event, pending cancel and flag are all cleared,
                // the error is reported, and the attempt stops.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionClearRecoveringWrongState();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            else if (Context.conditionHasPendingEvent() && Context.conditionCanRestorePendingMessage())
            {
                // Another event is already pending, so RecoverWrongState is entered without
                // marking the close as pending, and the existing pending event is kept.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // Nothing else is pending, so the close itself is marked pending before entering
                // RecoverWrongState.
                Context.actionSetPendingCloseMaintenanceWindow();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // No restorable message: the pending event and cancel are cleared, the error is
                // reported, and the machine moves to CommandFinishedInClosed. Unlike the first
                // case, this branch does not call actionClearRecoveringWrongState.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            #endregion
        }

        public override void notificationStatusChanged()
        {
            #region Code of method WaitCloseMaintenanceWindow.notificationStatusChanged
            // The notification is processed and the transaction timeout is rearmed with no state
            // change, so the close reply is still awaited. Entry armed the request timeout
            // instead.
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        public override void closeReader()
        {
            #region Code of method WaitCloseMaintenanceWindow.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitCloseMaintenanceWindow.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitCloseMaintenanceWindow.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitCloseMaintenanceWindow.openMaintenanceWindow
            // Opening a maintenance window while one is being closed is refused.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitCloseMaintenanceWindow.closeMaintenanceWindow
            // A repeated close is refused; only the request already sent is awaited, and its
            // retries run only through the busy and wrong-state paths above.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitCloseMaintenanceWindow.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitCloseMaintenanceWindow.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitCloseMaintenanceWindow.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitCloseMaintenanceWindow.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitCloseMaintenanceWindow.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitCloseMaintenanceWindow.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitCloseMaintenanceWindow.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitCloseMaintenanceWindow.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitCloseMaintenanceWindow.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitCloseMaintenanceWindow.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitCloseMaintenanceWindow.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitCloseMaintenanceWindow.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitCloseMaintenanceWindow.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitCloseMaintenanceWindow.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitCloseMaintenanceWindow.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitCloseMaintenanceWindow.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deviceMaintenance()
        {
            #region Code of method WaitCloseMaintenanceWindow.deviceMaintenance
            // The last refused request. Any product event added to the state machine needs its own
            // override here too, or it falls through to DefaultState.
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        public override string getName()
        {
            // The fixed string matches the class name.
            return "WaitCloseMaintenanceWindow";
        }
    }
}
