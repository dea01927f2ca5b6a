/*
 * Handles each event that can arrive while a start-checkout request awaits its reply, keeping no
 * data itself and acting only through the shared context. On entry the pending event and pending
 * cancel flags are reset and the request timeout is armed. Product-interface calls other than
 * cancel and disconnect are answered with a request-in-progress error and cause no transition.
 * Replies from the communication side choose the next state: success or error leads to
 * CommandFinishedInOpen, a busy reply with a restorable message leads to BusyRetryOpen, a
 * wrong-state reply may lead to RecoverWrongState, and disconnect leads to Disconnected.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the StartCheckout response, request sent from Open; back to Open.
    /// </summary>
    public class WaitStartCheckout : DefaultState
    {
        /// <summary>
        /// No fields are kept here; the context passed to DefaultState carries all request state,
        /// so transitions build the next state from that same context.
        /// </summary>
        public WaitStartCheckout(AbstractContext context)
            : base(context)
        {
        }

        public override void enterState()
        {
            #region Code of method WaitStartCheckout.enterState
            base.enterState();
            // Clearing both flags on entry means a leftover event or cancel from the sending state
            // cannot steer cancel or responseWrongState here.
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            // The request timeout is armed on entry; afterwards only notificationStatusChanged
            // touches a timeout, and it rearms the transaction timeout.
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        public override void activate()
        {
            #region Code of method WaitStartCheckout.activate
            // Refused with an error and no state change while the start-checkout reply is
            // outstanding; each product-interface handler except cancel and disconnect does only
            // this.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitStartCheckout.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitStartCheckout.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void cancel()
        {
            #region Code of method WaitStartCheckout.cancel
            // Evaluated in order. A busy context makes the cancel final: both flags are cleared, a
            // cancelled-by-ECR error is produced, actionCancel runs, and the machine goes straight
            // to CommandFinishedInOpen, no longer waiting for the reply.
            if (Context.conditionIsStateBusy())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // With an event pending, the pending-cancel flag is set in addition to calling
                // actionCancel, and the state is kept so the reply is still handled here.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // Otherwise actionCancel is the only effect; nothing is recorded and the reply
                // decides the transition.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitStartCheckout.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitStartCheckout.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitStartCheckout.connect
            // A connect request is also refused here instead of being treated as a reconnect.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitStartCheckout.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitStartCheckout.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void disconnect()
        {
            #region Code of method WaitStartCheckout.disconnect
            // Disconnect is allowed mid-request; the disconnect error response comes first and the
            // flags are cleared before actionDisconnect, so the Disconnected state inherits
            // neither a pending event nor a pending cancel.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitStartCheckout.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitStartCheckout.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitStartCheckout.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitStartCheckout.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitStartCheckout.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitStartCheckout.login
            // Login is refused too; the session cannot change until this reply arrives.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitStartCheckout.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitStartCheckout.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitStartCheckout.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitStartCheckout.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitStartCheckout.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitStartCheckout.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitStartCheckout.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitStartCheckout.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitStartCheckout.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitStartCheckout.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitStartCheckout.connected
            // Nothing to do because there is no transition
            #endregion
        }

        public override void responseRequest()
        {
            #region Code of method WaitStartCheckout.responseRequest
            // The recovering flag is reset before processing so it does not outlast a request that
            // got its answer.
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseStartCheckout();
            // Unlike responseError, this path leaves the pending event and cancel flags unchanged
            // on its way to CommandFinishedInOpen.
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        public override void responseError()
        {
            #region Code of method WaitStartCheckout.responseError
            // An error reply resets the recovering, pending-event and pending-cancel flags before
            // the error is processed, then moves to CommandFinishedInOpen.
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method WaitStartCheckout.responseBusy
            // Retry on busy depends on restoring the stored message: it is put back,
            // start-checkout becomes the pending event, and BusyRetryOpen takes over; the flags
            // are not cleared on this path.
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                Context.actionSetPendingStartCheckout();
                Context.setState(new BusyRetryOpen(Context));
            }
            else
            {
                // No restorable message means no retry, so the busy reply ends the request through
                // the same steps as responseError.
                Context.actionClearRecoveringWrongState();
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            #endregion
        }

        public override void responseWrongState()
        {
            #region Code of method WaitStartCheckout.responseWrongState
            // Branch order matters because three branches require a restorable message. A
            // wrong-state reply that comes while recovering ends the request as an error, with no
            // second pass through RecoverWrongState; with recovering=false, no pending event and a
            // restorable message, the third branch is taken instead.
            if (Context.conditionIsRecoveringWrongState() && Context.conditionCanRestorePendingMessage())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionClearRecoveringWrongState();
                Context.actionProcessResponseError();
                // This branch also clears the recovering flag before the error is processed, so
                // the recovery attempt ends with the request.
                Context.setState(new CommandFinishedInOpen(Context));
            }
            else if (Context.conditionHasPendingEvent() && Context.conditionCanRestorePendingMessage())
            {
                // A pending event is kept unchanged, and RecoverWrongState proceeds with it
                // instead of with the start-checkout.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // Without a pending event, start-checkout is recorded as the pending event before
                // moving to RecoverWrongState.
                Context.actionSetPendingStartCheckout();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // When the message cannot be restored, the other flags no longer matter: the
                // pending flags are cleared and the reply is reported as an error, while the
                // recovering flag is left as it is.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            #endregion
        }

        public override void notificationStatusChanged()
        {
            #region Code of method WaitStartCheckout.notificationStatusChanged
            // Notifications do not end the wait; each one is processed and the transaction timeout
            // is rearmed.
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        public override void closeReader()
        {
            #region Code of method WaitStartCheckout.closeReader
            // From here to deviceMaintenance each extended product call is refused with the
            // request-in-progress error and the state is kept.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitStartCheckout.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitStartCheckout.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitStartCheckout.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitStartCheckout.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitStartCheckout.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitStartCheckout.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitStartCheckout.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitStartCheckout.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitStartCheckout.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitStartCheckout.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitStartCheckout.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitStartCheckout.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitStartCheckout.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitStartCheckout.startCheckout
            // A second start-checkout while the first awaits its reply is refused, not queued.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitStartCheckout.finishCheckout
            // Finishing the checkout is refused as well until the start-checkout reply has been
            // handled.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitStartCheckout.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitStartCheckout.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitStartCheckout.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitStartCheckout.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitStartCheckout.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deviceMaintenance()
        {
            #region Code of method WaitStartCheckout.deviceMaintenance
            // Refused like the other extended calls; the pending start-checkout is never
            // displaced.
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        public override string getName()
        {
            // A fixed literal equal to the class name; it must be kept in step by hand if the
            // class is renamed.
            return "WaitStartCheckout";
        }
    }
}
