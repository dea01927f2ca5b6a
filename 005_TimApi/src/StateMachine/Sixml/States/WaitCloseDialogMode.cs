/*
 * WaitCloseDialogMode is one state of the SIXml state machine. It is current while a
 * CloseDialogMode request is outstanding, and it answers each product and communication event by
 * calling actions on the shared Context, sometimes switching state through Context.setState. New
 * product requests are refused with actionErrorRequestInProgress and the state is kept. Only
 * cancel (in its busy branch), disconnect and the four response events leave this state. A
 * successful response moves on to CommandFinishedInOpen, an error, busy or wrong-state reply
 * returns to DialogMode, and disconnect goes to Disconnected; in every handler the action calls
 * come before setState, so they run before the transition.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the CloseDialogMode response, request sent from DialogMode (on its own or
    /// ahead of a pending request, which stays pending for Open).
    /// </summary>
    public class WaitCloseDialogMode : DefaultState
    {
        /// <summary>
        /// Only hands the shared context to DefaultState; the class has no fields, so every handler
        /// reads and changes machine state through Context.
        /// </summary>
        public WaitCloseDialogMode(AbstractContext context)
            : base(context)
        {
        }

        public override void enterState()
        {
            #region Code of method WaitCloseDialogMode.enterState
            // The base entry logic runs first, before this state adds its own entry step.
            base.enterState();
            // Only the request timeout is armed on entry. Unlike WaitCloseMaintenanceWindow, entry
            // here does not clear the pending event or pending cancel, so anything queued in
            // DialogMode is still present while this state waits.
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// Refused with actionErrorRequestInProgress without a state change; the same single call
        /// is used by the other product requests below except cancel and disconnect.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitCloseDialogMode.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitCloseDialogMode.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitCloseDialogMode.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void cancel()
        {
            #region Code of method WaitCloseDialogMode.cancel
            // Three cases, tested in order. If the state is busy, the wait is abandoned;
            // otherwise, if an event is pending, the cancel is also remembered as pending;
            // otherwise only the cancel is forwarded. Only the first case changes state.
            if (Context.conditionIsStateBusy())
            {
                // The pending event and pending cancel are both dropped so neither is carried into
                // DialogMode.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                // The cancelled-by-ECR error is raised ahead of actionCancel and ahead of the
                // state change.
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                // The cancelled close returns to DialogMode, the same state the failure responses
                // return to, not CommandFinishedInOpen.
                Context.setState(new DialogMode(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // With a request still queued, the cancel is recorded as pending as well as
                // forwarded, and this state keeps waiting for the terminal's reply.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // Not busy and nothing pending: the cancel is forwarded and the state is kept, so
                // a later response event still decides the next state.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitCloseDialogMode.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitCloseDialogMode.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitCloseDialogMode.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitCloseDialogMode.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitCloseDialogMode.deactivate
            // Deactivating is refused like any other request while the close is outstanding.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void disconnect()
        {
            #region Code of method WaitCloseDialogMode.disconnect
            // The disconnect error response is sent first, then the pending event and cancel are
            // cleared so none survives into Disconnected, and only then is the link dropped;
            // WaitCloseMaintenanceWindow uses the same four steps in the same order.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitCloseDialogMode.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitCloseDialogMode.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitCloseDialogMode.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitCloseDialogMode.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitCloseDialogMode.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitCloseDialogMode.login
            // Login is refused as well; the close must finish before anything else is accepted.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitCloseDialogMode.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitCloseDialogMode.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitCloseDialogMode.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitCloseDialogMode.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitCloseDialogMode.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitCloseDialogMode.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitCloseDialogMode.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitCloseDialogMode.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitCloseDialogMode.transaction
            // Transactions are refused here too, including any that would follow the close.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitCloseDialogMode.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitCloseDialogMode.connected
            // Nothing to do because there is no transition
            #endregion
        }

        public override void responseRequest()
        {
            #region Code of method WaitCloseDialogMode.responseRequest
            // Success path: the recovering-wrong-state flag is cleared before the CloseDialogMode
            // response is processed. Unlike the three failure responses, the pending event and
            // pending cancel are left in place when moving to CommandFinishedInOpen.
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseCloseDialogMode();
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        public override void responseError()
        {
            #region Code of method WaitCloseDialogMode.responseError
            // responseError, responseBusy and responseWrongState run the same five steps here:
            // clear the recovery flag, drop the pending event and cancel, report through
            // actionProcessResponseError, and return to DialogMode.
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new DialogMode(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method WaitCloseDialogMode.responseBusy
            // A busy reply gets no retry in this state and is handled exactly like an error,
            // unlike WaitCloseMaintenanceWindow, which can move to BusyRetryLoggedIn.
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new DialogMode(Context));
            #endregion
        }

        public override void responseWrongState()
        {
            #region Code of method WaitCloseDialogMode.responseWrongState
            // A wrong-state reply does not lead to RecoverWrongState here; it falls back to
            // DialogMode like an error.
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new DialogMode(Context));
            #endregion
        }

        public override void notificationStatusChanged()
        {
            #region Code of method WaitCloseDialogMode.notificationStatusChanged
            // The status notification is processed and a timeout is rearmed without a state
            // change, so the close response is still awaited. Entry arms the request timeout,
            // while this call rearms the transaction timeout.
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        public override void closeReader()
        {
            #region Code of method WaitCloseDialogMode.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitCloseDialogMode.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitCloseDialogMode.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitCloseDialogMode.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitCloseDialogMode.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitCloseDialogMode.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitCloseDialogMode.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitCloseDialogMode.openDialogMode
            // Opening dialog mode again while its close is awaited is refused.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitCloseDialogMode.closeDialogMode
            // A second close is refused as well; only the request already sent is awaited.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitCloseDialogMode.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitCloseDialogMode.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitCloseDialogMode.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitCloseDialogMode.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitCloseDialogMode.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitCloseDialogMode.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitCloseDialogMode.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitCloseDialogMode.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitCloseDialogMode.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitCloseDialogMode.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitCloseDialogMode.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitCloseDialogMode.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deviceMaintenance()
        {
            #region Code of method WaitCloseDialogMode.deviceMaintenance
            // The last refused request. Any product event added to the state machine needs its own
            // override here too, or it falls through to DefaultState.
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        public override string getName()
        {
            // The fixed string matches the class name.
            return "WaitCloseDialogMode";
        }
    }
}
