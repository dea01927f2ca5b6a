/*
 * Handles events while an InitTransaction request is waiting for the terminal's reply, after the
 * request was sent from the Open state. Entering the state clears the pending-event and
 * pending-cancel markers and arms the request timeout. Every product-interface request shown here
 * except cancel and disconnect is refused with actionErrorRequestInProgress, so only one request
 * runs at a time. The communication replies decide the exit: a normal response or an error goes to
 * CommandFinishedInOpen, a busy reply may go to BusyRetryOpen, a wrong-state reply may go to
 * RecoverWrongState, and disconnect goes to Disconnected. All shared data lives in the Context
 * given to the constructor, and the class keeps no fields of its own.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the FinishCheckout response, request sent from Open; back to Open.
    /// </summary>
    public class WaitFinishCheckout : DefaultState
    {
        /// <summary>
        /// Keeps the shared context. Each transition below builds a new state object from this same
        /// context, so flags set here are still there when the next state runs.
        /// </summary>
        public WaitFinishCheckout(AbstractContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Runs the base entry step first and then resets both pending markers, so markers left
        /// over from an earlier request do not carry into this one. Only after that is the timeout
        /// started.
        /// </summary>
        public override void enterState()
        {
            #region Code of method WaitFinishCheckout.enterState
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            // This state arms the request timeout when it is entered. A status notification later
            // re-arms the transaction timeout instead (see notificationStatusChanged).
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// Refuses the call with a request-in-progress error and stays in this state. Every other
        /// product-interface handler in this class uses the same one-line rejection, except cancel
        /// and disconnect.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitFinishCheckout.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitFinishCheckout.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitFinishCheckout.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Cancel is accepted while waiting. The branch taken depends on two context checks made in
        /// order: first whether the state is busy, then whether a pending event exists.
        /// </summary>
        public override void cancel()
        {
            #region Code of method WaitFinishCheckout.cancel
            if (Context.conditionIsStateBusy())
            {
                // Busy case: the pending markers are cleared before the cancelled-by-ECR error is
                // reported. The cancel is then passed on, and the state leaves at once for
                // CommandFinishedInOpen rather than waiting for a reply.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // A pending event is stored, so the cancel is recorded as pending before it is
                // sent. The state does not change, and the reply handlers below still choose the
                // exit.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // Neither busy nor pending: the cancel is only passed on. The state keeps waiting
                // for the FinishCheckout reply.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitFinishCheckout.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitFinishCheckout.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitFinishCheckout.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitFinishCheckout.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitFinishCheckout.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void disconnect()
        {
            #region Code of method WaitFinishCheckout.disconnect
            // Disconnect is honoured, and the order matters. The disconnect error response is
            // issued first, while still in this state. The pending markers are cleared next, and
            // only then does the disconnect action run and Disconnected become the state.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitFinishCheckout.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitFinishCheckout.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitFinishCheckout.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitFinishCheckout.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitFinishCheckout.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitFinishCheckout.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitFinishCheckout.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitFinishCheckout.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitFinishCheckout.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitFinishCheckout.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitFinishCheckout.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitFinishCheckout.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitFinishCheckout.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitFinishCheckout.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitFinishCheckout.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitFinishCheckout.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitFinishCheckout.connected
            // Nothing to do because there is no transition
            #endregion
        }

        /// <summary>
        /// A normal FinishCheckout reply. The wrong-state recovery flag is cleared before the
        /// response is processed, so the next request does not start with it set. Unlike the error
        /// paths, this path leaves the pending markers untouched.
        /// </summary>
        public override void responseRequest()
        {
            #region Code of method WaitFinishCheckout.responseRequest
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseFinishCheckout();
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        /// <summary>
        /// An error reply ends the request. The recovery flag and both pending markers are cleared
        /// before the error is processed, and then the state returns to CommandFinishedInOpen.
        /// </summary>
        public override void responseError()
        {
            #region Code of method WaitFinishCheckout.responseError
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method WaitFinishCheckout.responseBusy
            // A busy reply is retried only when the context reports that the pending message can
            // be restored.
            if (Context.conditionCanRestorePendingMessage())
            {
                // The message is restored and FinishCheckout is then marked as the pending
                // request, so BusyRetryOpen is entered with that request recorded.
                Context.actionRestorePendingMessage();
                Context.actionSetPendingFinishCheckout();
                Context.setState(new BusyRetryOpen(Context));
            }
            else
            {
                // Nothing to restore, so no retry is possible. The request is closed exactly like
                // an error reply.
                Context.actionClearRecoveringWrongState();
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            #endregion
        }

        /// <summary>
        /// The branches are tested in order, and the first three each require a restorable pending
        /// message. Example: a wrong-state reply with no recovery flag and no pending event takes
        /// the third branch. If the recovery flag is set when a wrong-state reply arrives, the
        /// first branch ends the request with an error.
        /// </summary>
        public override void responseWrongState()
        {
            #region Code of method WaitFinishCheckout.responseWrongState
            // This check comes first so that a wrong-state reply arriving while the recovery flag
            // is set ends the request. Without it, the state would enter RecoverWrongState again.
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
                // A pending event is already stored, so the state moves to RecoverWrongState
                // without marking FinishCheckout as pending. The stored event is kept.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // Nothing is pending yet, so FinishCheckout is marked as the pending request
                // before RecoverWrongState is entered.
                Context.actionSetPendingFinishCheckout();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // No restorable message, so recovery is not attempted whatever the recovery flag
                // or pending event may be. The request ends with an error.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            #endregion
        }

        /// <summary>
        /// A status notification does not end the wait. It is processed, and the transaction
        /// timeout is then re-armed, so each notification restarts that timing while the state
        /// stays here.
        /// </summary>
        public override void notificationStatusChanged()
        {
            #region Code of method WaitFinishCheckout.notificationStatusChanged
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        public override void closeReader()
        {
            #region Code of method WaitFinishCheckout.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitFinishCheckout.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitFinishCheckout.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitFinishCheckout.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitFinishCheckout.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitFinishCheckout.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitFinishCheckout.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitFinishCheckout.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitFinishCheckout.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitFinishCheckout.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitFinishCheckout.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitFinishCheckout.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitFinishCheckout.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitFinishCheckout.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitFinishCheckout.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// A second FinishCheckout while one is outstanding is refused like any other request; it
        /// is not queued.
        /// </summary>
        public override void finishCheckout()
        {
            #region Code of method WaitFinishCheckout.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitFinishCheckout.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitFinishCheckout.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitFinishCheckout.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitFinishCheckout.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitFinishCheckout.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deviceMaintenance()
        {
            #region Code of method WaitFinishCheckout.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        /// <summary>
        /// Returns a fixed name equal to the class name.
        /// </summary>
        public override string getName()
        {
            return "WaitFinishCheckout";
        }
    }
}
