/*
 * Waits for the reply to a reconciliation request and arms the request timeout on entry to bound
 * that wait. While waiting, nearly every product-interface call is refused with a
 * request-in-progress error. Only cancel and disconnect do real work, and each can end the command
 * early. Replies from the communication side choose the exit: a normal reply is processed as a
 * reconciliation result, and an error reply is processed as an error. Busy or wrong-state replies
 * can re-queue the reconciliation through BusyRetryLoggedIn or RecoverWrongState. The
 * pending-event, pending-cancel and wrong-state recovery flags live on the shared Context and are
 * set or cleared here before each transition.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the Reconciliation response, request sent from LoggedIn (also when it was
    /// pending in Open, which deactivates first); back to LoggedIn.
    /// </summary>
    public class WaitReconciliation : DefaultState
    {
        /// <summary>
        /// Hands the Context to DefaultState. Every transition below passes this same Context to
        /// the next state object, so flags set here are still visible after the switch.
        /// </summary>
        public WaitReconciliation(AbstractContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Runs the base entry logic first. It then clears the pending-event and pending-cancel
        /// flags left from earlier states, so the handlers below start with both cleared. Finally
        /// it arms the request timeout for this wait.
        /// </summary>
        public override void enterState()
        {
            #region Code of method WaitReconciliation.enterState
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// This request is refused while the reconciliation is outstanding: the call only reports
        /// request-in-progress, and neither the state nor any flag changes. Every handler in this
        /// region except cancel and disconnect behaves the same way.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitReconciliation.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitReconciliation.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitReconciliation.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Three paths, checked in order. If conditionIsStateBusy holds, the command is aborted at
        /// once and finishes in CommandFinishedInClosed. If an event is pending, the cancel is sent
        /// and also remembered as pending, and the state stays. Otherwise only the cancel is sent
        /// and the state stays, so the reconciliation reply still decides how this state is left.
        /// </summary>
        public override void cancel()
        {
            #region Code of method WaitReconciliation.cancel
            if (Context.conditionIsStateBusy())
            {
                // Both flags are cleared before the cancelled-by-ECR error and the transition, so
                // neither is carried into the finishing state.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // The pending cancel is recorded on the Context before actionCancel runs, and the
                // state does not change.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitReconciliation.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitReconciliation.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitReconciliation.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitReconciliation.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitReconciliation.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void disconnect()
        {
            #region Code of method WaitReconciliation.disconnect
            // Disconnect is honoured even while a request is open. The error response goes out
            // first, then both pending flags are cleared, the link is dropped and the machine
            // moves to Disconnected.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitReconciliation.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitReconciliation.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitReconciliation.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitReconciliation.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitReconciliation.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitReconciliation.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitReconciliation.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitReconciliation.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// A second reconciliation while the first is still awaited is refused like any other
        /// request; it neither restarts nor queues the running one.
        /// </summary>
        public override void reconciliation()
        {
            #region Code of method WaitReconciliation.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitReconciliation.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitReconciliation.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitReconciliation.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitReconciliation.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitReconciliation.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitReconciliation.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitReconciliation.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitReconciliation.connected
            // Nothing to do because there is no transition
            #endregion
        }

        /// <summary>
        /// A normal reply clears the wrong-state recovery flag, is processed as a reconciliation
        /// result, and ends in CommandFinishedInClosed. Unlike the error paths, this path leaves
        /// the pending-event and pending-cancel flags untouched.
        /// </summary>
        public override void responseRequest()
        {
            #region Code of method WaitReconciliation.responseRequest
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseReconciliation();
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        /// <summary>
        /// An error reply clears the recovery flag and both pending flags before the error is
        /// processed, then finishes the command.
        /// </summary>
        public override void responseError()
        {
            #region Code of method WaitReconciliation.responseError
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method WaitReconciliation.responseBusy
            // The busy reply is retried only if the pending message can be restored. In that case
            // the message is restored, reconciliation is marked pending and BusyRetryLoggedIn
            // takes over. Otherwise the reply is handled like responseError: all three flags are
            // cleared, the error is processed and the command finishes.
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                Context.actionSetPendingReconciliation();
                Context.setState(new BusyRetryLoggedIn(Context));
            }
            else
            {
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
            #region Code of method WaitReconciliation.responseWrongState
            // Four cases in order; the first three also need conditionCanRestorePendingMessage.
            // With the recovering flag set, the command ends with an error rather than entering
            // RecoverWrongState again. With the flag clear and an event pending, the state
            // switches to RecoverWrongState without marking anything. With the flag clear and no
            // event pending, reconciliation is marked pending and then the state switches. If the
            // message cannot be restored, the last branch finishes with an error.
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
                // Only the state changes here. The pending event and all flags are carried
                // unchanged into RecoverWrongState.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // Marking reconciliation pending before the switch puts it on the Context before
                // RecoverWrongState takes over.
                Context.actionSetPendingReconciliation();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // This branch clears only the two pending flags before the error is processed; the
                // recovering flag is left as it is.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            #endregion
        }

        public override void notificationStatusChanged()
        {
            #region Code of method WaitReconciliation.notificationStatusChanged
            // The status notification is processed and the transaction timeout is rearmed. This is
            // a different timeout from the request timeout armed on entry, and the state does not
            // change.
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        /// <summary>
        /// Every extended product request below is refused the same way while the reconciliation
        /// reply is awaited, and none of them changes state or flags.
        /// </summary>
        public override void closeReader()
        {
            #region Code of method WaitReconciliation.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitReconciliation.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitReconciliation.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitReconciliation.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitReconciliation.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitReconciliation.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitReconciliation.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitReconciliation.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitReconciliation.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitReconciliation.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitReconciliation.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitReconciliation.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitReconciliation.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitReconciliation.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitReconciliation.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitReconciliation.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitReconciliation.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitReconciliation.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitReconciliation.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitReconciliation.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitReconciliation.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// This is the last refused request; no handler in this class lets a new command start
        /// while the reconciliation is pending.
        /// </summary>
        public override void deviceMaintenance()
        {
            #region Code of method WaitReconciliation.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        /// <summary>
        /// Returns this state's fixed name, spelled the same as the class.
        /// </summary>
        public override string getName()
        {
            return "WaitReconciliation";
        }
    }
}
