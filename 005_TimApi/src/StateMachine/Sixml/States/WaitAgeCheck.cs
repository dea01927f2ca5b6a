/*
 * Models the step where an AgeCheck request has been sent from the Open state and the code waits
 * for the terminal's answer. Entering the state clears leftover pending flags and arms a request
 * timeout. While waiting, nearly every product call is turned away with a request-in-progress
 * error and the state does not change. Cancel and disconnect are handled, and so are the
 * communication events. A reply, an error or an unrecoverable busy or wrong-state reply ends in
 * CommandFinishedInOpen. A recoverable busy reply goes to BusyRetryOpen, and a recoverable
 * wrong-state reply goes to RecoverWrongState.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the AgeCheck response, request sent from Open; back to Open.
    /// </summary>
    public class WaitAgeCheck : DefaultState
    {
        /// <summary>
        /// Keeps the shared context through the base class, so every handler below acts on the same
        /// pending flags, timers and connection.
        /// </summary>
        public WaitAgeCheck(AbstractContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Runs once when the context switches into this state, before any event for this state is
        /// handled.
        /// </summary>
        public override void enterState()
        {
            #region Code of method WaitAgeCheck.enterState
            // The base entry logic runs first, so the steps below work on the state it leaves
            // behind.
            base.enterState();
            // Pending-event and pending-cancel flags are reset so that flags left by an earlier
            // command do not steer the cancel or wrong-state branches of this wait.
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            // The request timeout is armed only after the flags are cleared, so a timeout can
            // never find stale pending flags.
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// Like most product-interface handlers in this class, activate only reports a
        /// request-in-progress error and makes no state change, because one AgeCheck request is
        /// already outstanding.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitAgeCheck.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitAgeCheck.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitAgeCheck.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Cancel has three outcomes, checked in order: finish at once, remember the cancel
        /// alongside a pending event, or just forward it and keep waiting for the reply.
        /// </summary>
        public override void cancel()
        {
            #region Code of method WaitAgeCheck.cancel
            // When the context reports a busy state, the wait is given up at once rather than
            // waiting for the terminal's answer.
            if (Context.conditionIsStateBusy())
            {
                // Both pending flags are cleared before the cancelled-by-ECR error is raised, so
                // neither flag carries into CommandFinishedInOpen.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // With a pending event, the cancel is recorded as pending as well as sent. The
                // flag then travels with the pending event into a later recovery.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // Otherwise the cancel is only sent and the state stays WaitAgeCheck. The
                // terminal's reply to the AgeCheck still decides the next state.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitAgeCheck.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitAgeCheck.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitAgeCheck.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitAgeCheck.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitAgeCheck.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// A disconnect during the wait ends the outstanding request and leaves for Disconnected
        /// without waiting for the terminal.
        /// </summary>
        public override void disconnect()
        {
            #region Code of method WaitAgeCheck.disconnect
            // The error response for the open request is sent before the connection is dropped, so
            // the caller still gets an answer.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            // The flags are cleared first, so the Disconnected state starts without pending work
            // from this command.
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitAgeCheck.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitAgeCheck.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitAgeCheck.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitAgeCheck.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitAgeCheck.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitAgeCheck.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitAgeCheck.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitAgeCheck.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitAgeCheck.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitAgeCheck.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitAgeCheck.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitAgeCheck.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitAgeCheck.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitAgeCheck.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitAgeCheck.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitAgeCheck.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        /// <summary>
        /// The connected event has no transition here, so it is left empty on purpose.
        /// </summary>
        public override void connected()
        {
            #region Code of method WaitAgeCheck.connected
            // Nothing to do because there is no transition
            #endregion
        }

        /// <summary>
        /// A regular reply to the AgeCheck request arrived.
        /// </summary>
        public override void responseRequest()
        {
            #region Code of method WaitAgeCheck.responseRequest
            // A successful answer ends any wrong-state recovery, so the recovering flag is cleared
            // before the response is processed.
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseAgeCheck();
            // The command is finished in the Open context, matching where the request was sent
            // from.
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        /// <summary>
        /// An error reply ends the command. The recovering flag and both pending flags are reset
        /// before the error is processed, so nothing carries over.
        /// </summary>
        public override void responseError()
        {
            #region Code of method WaitAgeCheck.responseError
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        /// <summary>
        /// A busy reply is retried only if the context can restore the pending message. Otherwise
        /// it is treated like an error reply.
        /// </summary>
        public override void responseBusy()
        {
            #region Code of method WaitAgeCheck.responseBusy
            if (Context.conditionCanRestorePendingMessage())
            {
                // The sent message is put back and marked as a pending AgeCheck, so BusyRetryOpen
                // can send the same request again.
                Context.actionRestorePendingMessage();
                Context.actionSetPendingAgeCheck();
                Context.setState(new BusyRetryOpen(Context));
            }
            else
            {
                // With nothing to restore, the same cleanup as responseError runs and the command
                // finishes in Open.
                Context.actionClearRecoveringWrongState();
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            #endregion
        }

        /// <summary>
        /// The branch order matters because the first matching condition wins and every branch
        /// except the last requires a restorable message. Example: the first wrong-state reply with
        /// a restorable message and no pending event takes the third branch. If the recovering flag
        /// is later set when another wrong-state reply arrives, the first branch ends with an
        /// error.
        /// </summary>
        public override void responseWrongState()
        {
            #region Code of method WaitAgeCheck.responseWrongState
            // If a recovery is already running and another wrong-state reply comes, the request is
            // not retried again. The flags are cleared and it ends as an error.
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
                // If an event is already pending, RecoverWrongState is entered without marking
                // AgeCheck as pending, so the existing pending event is kept.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // AgeCheck is recorded as the pending request only when no other event is pending,
                // so recovery knows what to resend.
                Context.actionSetPendingAgeCheck();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // Without a restorable message, recovery is not possible, so both flags are
                // cleared and the command ends with an error.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            #endregion
        }

        /// <summary>
        /// Status notifications can arrive during the wait. They are processed and a timeout is
        /// re-armed without leaving the state.
        /// </summary>
        public override void notificationStatusChanged()
        {
            #region Code of method WaitAgeCheck.notificationStatusChanged
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        /// <summary>
        /// The extended product calls are all refused in the same way as the basic ones while the
        /// AgeCheck reply is awaited.
        /// </summary>
        public override void closeReader()
        {
            #region Code of method WaitAgeCheck.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitAgeCheck.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitAgeCheck.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitAgeCheck.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitAgeCheck.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitAgeCheck.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitAgeCheck.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitAgeCheck.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitAgeCheck.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitAgeCheck.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitAgeCheck.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitAgeCheck.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitAgeCheck.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitAgeCheck.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitAgeCheck.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitAgeCheck.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitAgeCheck.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitAgeCheck.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitAgeCheck.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitAgeCheck.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// A second AgeCheck is refused too, because only one request may be outstanding in this
        /// state.
        /// </summary>
        public override void ageCheck()
        {
            #region Code of method WaitAgeCheck.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deviceMaintenance()
        {
            #region Code of method WaitAgeCheck.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        /// <summary>
        /// Returns the fixed state name, which matches the class name.
        /// </summary>
        public override string getName()
        {
            return "WaitAgeCheck";
        }
    }
}
