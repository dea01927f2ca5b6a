/*
 * Models the wait for the terminal's answer to an AgeCheck request that was sent from LoggedIn
 * while the terminal was not activated. It mirrors the Open-side wait in every handler. The
 * difference is that requests end in CommandFinishedInClosed and busy retries go to
 * BusyRetryLoggedIn. Entering the state clears pending flags and arms a request timeout. Product
 * calls other than cancel and disconnect are refused while the request is outstanding.
 * Communication events decide whether the command finishes, is retried after busy, or is handed to
 * RecoverWrongState.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the AgeCheck response, request sent from LoggedIn (not activated).
    /// </summary>
    public class WaitAgeCheckClosed : DefaultState
    {
        /// <summary>
        /// The context passed in is shared with every state the handlers switch to, so flags set
        /// here are seen by the next state.
        /// </summary>
        public WaitAgeCheckClosed(AbstractContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Prepares the wait each time the context enters this state.
        /// </summary>
        public override void enterState()
        {
            #region Code of method WaitAgeCheckClosed.enterState
            // Base entry runs first, and the clean-up specific to this state follows it.
            base.enterState();
            // Clearing both pending flags here means a cancel or wrong-state reply during this
            // wait only sees flags set after the request was sent.
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            // Arming the request timeout is the last entry step.
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// Activation and the other product requests below are answered with a request-in-progress
        /// error, and the state stays as it is until the AgeCheck reply is handled.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitAgeCheckClosed.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitAgeCheckClosed.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitAgeCheckClosed.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Cancel has three outcomes, checked in order: busy ends the command now, a pending event
        /// also stores the cancel, and otherwise the cancel is just forwarded.
        /// </summary>
        public override void cancel()
        {
            #region Code of method WaitAgeCheckClosed.cancel
            // A busy context makes the cancel end the wait at once, reporting cancelled-by-ECR and
            // returning to the closed finish state.
            if (Context.conditionIsStateBusy())
            {
                // The flags are reset before the error is reported, so CommandFinishedInClosed
                // starts without pending work.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // The cancel is kept as pending next to the pending event, so a later recovery can
                // still honour it.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // Neither busy nor pending: the cancel is sent and this state keeps waiting for
                // the terminal's answer.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitAgeCheckClosed.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitAgeCheckClosed.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitAgeCheckClosed.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitAgeCheckClosed.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitAgeCheckClosed.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Disconnect answers the outstanding request with an error, drops all pending flags,
        /// disconnects, and then enters Disconnected.
        /// </summary>
        public override void disconnect()
        {
            #region Code of method WaitAgeCheckClosed.disconnect
            // The error response is sent first, while the request is still the current one.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            // Disconnected is entered only after the context has been told to disconnect.
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitAgeCheckClosed.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitAgeCheckClosed.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitAgeCheckClosed.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitAgeCheckClosed.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitAgeCheckClosed.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitAgeCheckClosed.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitAgeCheckClosed.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitAgeCheckClosed.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitAgeCheckClosed.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitAgeCheckClosed.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitAgeCheckClosed.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitAgeCheckClosed.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitAgeCheckClosed.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitAgeCheckClosed.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitAgeCheckClosed.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitAgeCheckClosed.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        /// <summary>
        /// The connected event causes no transition in this state, so nothing is done.
        /// </summary>
        public override void connected()
        {
            #region Code of method WaitAgeCheckClosed.connected
            // Nothing to do because there is no transition
            #endregion
        }

        /// <summary>
        /// Handles the terminal's normal reply to the AgeCheck.
        /// </summary>
        public override void responseRequest()
        {
            #region Code of method WaitAgeCheckClosed.responseRequest
            // The recovering flag is reset because a proper reply means no wrong-state recovery is
            // still needed.
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseAgeCheck();
            // The command finishes on the closed side, because the request was sent while not
            // activated.
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        /// <summary>
        /// The terminal rejected the request. Recovering and pending flags are all dropped before
        /// the error is processed, and the command finishes closed.
        /// </summary>
        public override void responseError()
        {
            #region Code of method WaitAgeCheckClosed.responseError
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        /// <summary>
        /// A busy answer leads to a retry from LoggedIn when the message can be restored, or
        /// otherwise to an error finish.
        /// </summary>
        public override void responseBusy()
        {
            #region Code of method WaitAgeCheckClosed.responseBusy
            if (Context.conditionCanRestorePendingMessage())
            {
                // The message is restored and AgeCheck is marked as the pending request before
                // BusyRetryLoggedIn is entered, so that state has what it needs to resend.
                Context.actionRestorePendingMessage();
                Context.actionSetPendingAgeCheck();
                Context.setState(new BusyRetryLoggedIn(Context));
            }
            else
            {
                // If the message cannot be restored, this is handled like an error reply, with
                // full flag clean-up.
                Context.actionClearRecoveringWrongState();
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            #endregion
        }

        /// <summary>
        /// The conditions are tested from the most specific to the least specific, and the first
        /// match wins. Example: a pending event with a restorable message and no recovery in
        /// progress skips the first branch and takes the second, so AgeCheck is not marked pending
        /// and the earlier event keeps its place.
        /// </summary>
        public override void responseWrongState()
        {
            #region Code of method WaitAgeCheckClosed.responseWrongState
            // A second wrong-state reply during an ongoing recovery is not retried again. It is
            // reported as an error and the command finishes closed.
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
                // An existing pending event is left as it is, and recovery proceeds without
                // replacing it with AgeCheck.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // With no other event pending, AgeCheck is stored so that RecoverWrongState has a
                // request to resend.
                Context.actionSetPendingAgeCheck();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // If no message can be restored, the request cannot be repeated, so it ends here
                // as an error after the pending flags are cleared.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            #endregion
        }

        /// <summary>
        /// A status notification is processed in place and re-arms a timeout, so the wait continues
        /// without a change of state.
        /// </summary>
        public override void notificationStatusChanged()
        {
            #region Code of method WaitAgeCheckClosed.notificationStatusChanged
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        /// <summary>
        /// Reader, maintenance, dialog, loyalty, top-up and other extended calls are rejected here
        /// just like the basic product calls.
        /// </summary>
        public override void closeReader()
        {
            #region Code of method WaitAgeCheckClosed.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitAgeCheckClosed.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitAgeCheckClosed.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitAgeCheckClosed.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitAgeCheckClosed.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitAgeCheckClosed.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitAgeCheckClosed.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitAgeCheckClosed.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitAgeCheckClosed.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitAgeCheckClosed.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitAgeCheckClosed.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitAgeCheckClosed.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitAgeCheckClosed.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitAgeCheckClosed.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitAgeCheckClosed.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitAgeCheckClosed.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitAgeCheckClosed.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitAgeCheckClosed.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitAgeCheckClosed.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitAgeCheckClosed.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// A new AgeCheck cannot start while the current one is still awaited, so it is rejected
        /// with the same error.
        /// </summary>
        public override void ageCheck()
        {
            #region Code of method WaitAgeCheckClosed.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// The last extended call is refused like the others.
        /// </summary>
        public override void deviceMaintenance()
        {
            #region Code of method WaitAgeCheckClosed.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        /// <summary>
        /// The name returned is the class name as a fixed string.
        /// </summary>
        public override string getName()
        {
            return "WaitAgeCheckClosed";
        }
    }
}
