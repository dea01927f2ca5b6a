/*
 * Handles each event that can arrive while a software update request awaits its reply, as a state
 * object that keeps nothing itself and works through the shared context. Entering the state resets
 * the pending event and pending cancel flags and arms the request timeout. Every product-interface
 * call except cancel and disconnect is refused with a request-in-progress error and leaves the
 * state unchanged. The communication events decide where it goes next: a normal or error reply
 * leads to CommandFinishedInClosed, a busy reply leads to BusyRetryLoggedIn when the stored
 * message can be restored, a wrong-state reply may lead to RecoverWrongState, and disconnect leads
 * to Disconnected.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the SoftwareUpdate response, request sent from LoggedIn (also when it was
    /// pending in Open, which deactivates first); back to LoggedIn.
    /// </summary>
    public class WaitSoftwareUpdate : DefaultState
    {
        /// <summary>
        /// Holds no fields; every handler reads and changes only the context handed to
        /// DefaultState, which is why each transition below can simply construct the next state
        /// around the same context.
        /// </summary>
        public WaitSoftwareUpdate(AbstractContext context)
            : base(context)
        {
        }

        public override void enterState()
        {
            #region Code of method WaitSoftwareUpdate.enterState
            base.enterState();
            // Both pending flags are cleared on entry so the wait starts without an event or
            // cancel left over from the state that sent the request; cancel and responseWrongState
            // below read the pending-event flag again.
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            // The request timeout is armed once on entry; a status notification later rearms the
            // transaction timeout rather than this one.
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        public override void activate()
        {
            #region Code of method WaitSoftwareUpdate.activate
            // Refusing keeps the current request the only one in flight: the caller gets an error
            // and no transition happens. The same single call answers every product-interface
            // handler except cancel and disconnect.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitSoftwareUpdate.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitSoftwareUpdate.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void cancel()
        {
            #region Code of method WaitSoftwareUpdate.cancel
            // Checked in order. When the context reports busy, the cancel is final: flags are
            // cleared, the caller gets a cancelled-by-ECR error, actionCancel runs, and the
            // machine moves to CommandFinishedInClosed without waiting for the reply to the
            // software update.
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
                // With an event pending, the cancel is also recorded in the pending-cancel flag
                // before actionCancel runs; the state stays, so the outstanding reply still
                // arrives here.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // With neither condition true, only actionCancel runs and nothing is recorded, so
                // the reply to the request alone decides the next state.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitSoftwareUpdate.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitSoftwareUpdate.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitSoftwareUpdate.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitSoftwareUpdate.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitSoftwareUpdate.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void disconnect()
        {
            #region Code of method WaitSoftwareUpdate.disconnect
            // Disconnect is accepted even mid-request: the error response for the disconnect is
            // produced first, then both pending flags are cleared before actionDisconnect, so
            // Disconnected starts with no leftover event or cancel.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitSoftwareUpdate.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitSoftwareUpdate.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitSoftwareUpdate.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitSoftwareUpdate.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitSoftwareUpdate.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitSoftwareUpdate.login
            // Login is refused as well; no session change is accepted until this reply has been
            // handled.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitSoftwareUpdate.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitSoftwareUpdate.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitSoftwareUpdate.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitSoftwareUpdate.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitSoftwareUpdate.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitSoftwareUpdate.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitSoftwareUpdate.softwareUpdate
            // A repeated software update request is refused like the others rather than queued or
            // restarted.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitSoftwareUpdate.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitSoftwareUpdate.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitSoftwareUpdate.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitSoftwareUpdate.connected
            // Nothing to do because there is no transition
            #endregion
        }

        public override void responseRequest()
        {
            #region Code of method WaitSoftwareUpdate.responseRequest
            // The recovery flag is cleared first, so the context is no longer marked as recovering
            // once a reply has answered the request.
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseSoftwareUpdate();
            // Unlike the error paths, the success path leaves the pending event and cancel flags
            // as they are when it moves to CommandFinishedInClosed.
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        public override void responseError()
        {
            #region Code of method WaitSoftwareUpdate.responseError
            // An error reply resets all three flags before processing, so nothing from this
            // request survives into CommandFinishedInClosed.
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method WaitSoftwareUpdate.responseBusy
            // A busy reply is retried only when the stored request message can be restored: it is
            // put back, the software update is marked as the pending event, and BusyRetryLoggedIn
            // takes over.
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                Context.actionSetPendingSoftwareUpdate();
                Context.setState(new BusyRetryLoggedIn(Context));
            }
            else
            {
                // Without a restorable message no retry is possible, so the busy reply is handled
                // exactly like responseError: all flags cleared, error processed,
                // CommandFinishedInClosed.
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
            #region Code of method WaitSoftwareUpdate.responseWrongState
            // Four branches, checked in order. A wrong-state reply that arrives while already
            // recovering ends the request as an error instead of entering RecoverWrongState again;
            // for example, recovering=true with a restorable message takes this branch, while
            // recovering=false with an event pending and a restorable message takes the next.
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
                // An event already pending is kept as it is, so RecoverWrongState works with that
                // event rather than with the software update.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // With no event pending, the software update itself is recorded as the pending
                // event before RecoverWrongState takes over.
                Context.actionSetPendingSoftwareUpdate();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // A message that cannot be restored rules out recovery whatever the other flags
                // say, and the reply is reported as an error; this branch leaves the recovering
                // flag untouched.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            #endregion
        }

        public override void notificationStatusChanged()
        {
            #region Code of method WaitSoftwareUpdate.notificationStatusChanged
            // A status notification keeps the state: it is processed and the transaction timeout
            // is rearmed, so each notification extends the wait.
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        public override void closeReader()
        {
            #region Code of method WaitSoftwareUpdate.closeReader
            // The extended product calls, down to deviceMaintenance, are refused the same way and
            // never change the state.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitSoftwareUpdate.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitSoftwareUpdate.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitSoftwareUpdate.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitSoftwareUpdate.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitSoftwareUpdate.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitSoftwareUpdate.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitSoftwareUpdate.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitSoftwareUpdate.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitSoftwareUpdate.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitSoftwareUpdate.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitSoftwareUpdate.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitSoftwareUpdate.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitSoftwareUpdate.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitSoftwareUpdate.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitSoftwareUpdate.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitSoftwareUpdate.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitSoftwareUpdate.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitSoftwareUpdate.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitSoftwareUpdate.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitSoftwareUpdate.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deviceMaintenance()
        {
            #region Code of method WaitSoftwareUpdate.deviceMaintenance
            // Refused like the rest; no extended call is allowed to interrupt a pending software
            // update.
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        public override string getName()
        {
            // The name is a literal rather than derived from the type, so renaming the class means
            // changing this string as well.
            return "WaitSoftwareUpdate";
        }
    }
}
