/*
 * Keeps the SIXML state machine waiting for the answer to an outstanding TransactionInfoRequest,
 * and decides what happens to each product-interface call and each terminal event meanwhile. Every
 * product-interface call except cancel and disconnect is refused through
 * actionErrorRequestInProgress, and the state stays as it is. Communication events drive the
 * transitions: a normal or error response ends in CommandFinishedInClosed, and disconnect ends in
 * Disconnected. Busy or wrong-state replies can instead hand over to BusyRetryLoggedIn or
 * RecoverWrongState when the pending message can be restored. All work goes through the shared
 * AbstractContext, whose pending-event, pending-cancel and recovering-wrong-state flags link this
 * state to those it hands over to, and each leaving handler does its context actions before
 * calling setState.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the TransactionInfoRequest response, request sent from LoggedIn (not activated).
    /// </summary>
    public class WaitTransactionInfoRequestClosed : DefaultState
    {
        public WaitTransactionInfoRequestClosed(AbstractContext context)
            : base(context)
        {
        }

        /// <summary>
        /// On entry, both pending flags are reset, so the conditionHasPendingEvent tests in cancel
        /// and responseWrongState only see what was set after entering this state; then the request
        /// timeout is armed.
        /// </summary>
        public override void enterState()
        {
            #region Code of method WaitTransactionInfoRequestClosed.enterState
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            // This arms the request timeout once on entry; status notifications later rearm a
            // different timer through actionRearmTimeoutTransaction, not this one.
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// A new request while this one is outstanding is refused and the state does not change;
        /// every other product-interface handler in this class follows the same pattern, apart from
        /// cancel and disconnect.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitTransactionInfoRequestClosed.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitTransactionInfoRequestClosed.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitTransactionInfoRequestClosed.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Cancel has three outcomes, tested in order: busy ends the command at once, a pending
        /// event also records the cancel, and otherwise only the cancel is sent.
        /// </summary>
        public override void cancel()
        {
            #region Code of method WaitTransactionInfoRequestClosed.cancel
            // When the busy condition holds, no response is awaited: both flags are cleared, an
            // ECR-cancel error is recorded, actionCancel is sent and the machine moves straight to
            // CommandFinishedInClosed.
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
                // With a pending event, the cancel is both remembered with actionSetPendingCancel
                // and sent, and the state stays; the result then arrives through the response
                // handlers below.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // In this case only the cancel is sent, and the terminal's later reply to the
                // outstanding request still decides the next transition.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitTransactionInfoRequestClosed.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitTransactionInfoRequestClosed.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitTransactionInfoRequestClosed.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitTransactionInfoRequestClosed.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitTransactionInfoRequestClosed.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Disconnect is accepted even mid-request: the outstanding request is answered with an
        /// error response first, both pending flags are cleared so nothing carries over, then the
        /// link is dropped and the state becomes Disconnected.
        /// </summary>
        public override void disconnect()
        {
            #region Code of method WaitTransactionInfoRequestClosed.disconnect
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitTransactionInfoRequestClosed.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitTransactionInfoRequestClosed.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitTransactionInfoRequestClosed.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitTransactionInfoRequestClosed.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitTransactionInfoRequestClosed.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitTransactionInfoRequestClosed.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitTransactionInfoRequestClosed.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitTransactionInfoRequestClosed.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitTransactionInfoRequestClosed.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitTransactionInfoRequestClosed.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitTransactionInfoRequestClosed.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitTransactionInfoRequestClosed.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitTransactionInfoRequestClosed.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitTransactionInfoRequestClosed.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitTransactionInfoRequestClosed.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// A second TransactionInfoRequest is refused as well, even though it is the same kind of
        /// request being waited on.
        /// </summary>
        public override void transactionInfoRequest()
        {
            #region Code of method WaitTransactionInfoRequestClosed.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitTransactionInfoRequestClosed.connected
            // Nothing to do because there is no transition
            #endregion
        }

        /// <summary>
        /// For a normal reply, the recovering-wrong-state flag that responseWrongState tests is
        /// cleared before the result is processed; unlike responseError, the pending event and
        /// cancel flags are left as they are.
        /// </summary>
        public override void responseRequest()
        {
            #region Code of method WaitTransactionInfoRequestClosed.responseRequest
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseTransactionInfoRequest();
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        /// <summary>
        /// An error reply clears the recovering flag and both pending flags before the error is
        /// processed, then finishes in CommandFinishedInClosed.
        /// </summary>
        public override void responseError()
        {
            #region Code of method WaitTransactionInfoRequestClosed.responseError
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method WaitTransactionInfoRequestClosed.responseBusy
            // If the pending message can be restored, it is restored and the
            // TransactionInfoRequest is marked pending, and control passes to BusyRetryLoggedIn
            // rather than a Closed state.
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                Context.actionSetPendingTransactionInfoRequest();
                Context.setState(new BusyRetryLoggedIn(Context));
            }
            else
            {
                // When the message cannot be restored, the busy reply is handled with the same
                // steps, in the same order, as responseError.
                Context.actionClearRecoveringWrongState();
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            #endregion
        }

        /// <summary>
        /// Four branches are tested in order, and each later one only runs when the earlier ones
        /// fail. For example, on a wrong-state reply with no recovering flag, no pending event and
        /// a restorable message, the first two tests fail, and the third marks the
        /// TransactionInfoRequest pending and enters RecoverWrongState.
        /// </summary>
        public override void responseWrongState()
        {
            #region Code of method WaitTransactionInfoRequestClosed.responseWrongState
            // The recovering test comes first, so a wrong-state reply that arrives while
            // conditionIsRecoveringWrongState holds ends with an error instead of starting a
            // second recovery.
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
                // The existing pending event is left in place and no TransactionInfoRequest is
                // marked, unlike the next branch.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionSetPendingTransactionInfoRequest();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // The message cannot be restored here, so the wait ends with an error; unlike the
                // first branch, the recovering flag is not cleared.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            #endregion
        }

        /// <summary>
        /// A status notification does not end the wait: it is processed, the transaction timeout is
        /// rearmed, and the state stays the same.
        /// </summary>
        public override void notificationStatusChanged()
        {
            #region Code of method WaitTransactionInfoRequestClosed.notificationStatusChanged
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        /// <summary>
        /// The extended product-interface calls in this region are refused in the same way as the
        /// basic ones.
        /// </summary>
        public override void closeReader()
        {
            #region Code of method WaitTransactionInfoRequestClosed.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitTransactionInfoRequestClosed.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitTransactionInfoRequestClosed.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitTransactionInfoRequestClosed.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitTransactionInfoRequestClosed.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitTransactionInfoRequestClosed.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitTransactionInfoRequestClosed.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitTransactionInfoRequestClosed.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitTransactionInfoRequestClosed.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitTransactionInfoRequestClosed.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitTransactionInfoRequestClosed.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitTransactionInfoRequestClosed.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitTransactionInfoRequestClosed.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitTransactionInfoRequestClosed.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitTransactionInfoRequestClosed.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitTransactionInfoRequestClosed.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitTransactionInfoRequestClosed.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitTransactionInfoRequestClosed.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitTransactionInfoRequestClosed.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitTransactionInfoRequestClosed.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitTransactionInfoRequestClosed.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deviceMaintenance()
        {
            #region Code of method WaitTransactionInfoRequestClosed.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        /// <summary>
        /// The returned literal matches the class name; keep the two in step if either is renamed.
        /// </summary>
        public override string getName()
        {
            return "WaitTransactionInfoRequestClosed";
        }
    }
}
