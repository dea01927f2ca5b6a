/*
 * Holds the protocol state machine in a waiting state after a mobile top-up request has gone out,
 * and decides what each incoming call does until the terminal answers. Entering the state resets
 * the pending-event and pending-cancel flags kept in the shared context, then arms the request
 * timeout. While it waits, every product request other than cancel and disconnect is refused with
 * a request-in-progress error. Disconnect leads to Disconnected. A reply from the communication
 * side either ends the command through CommandFinishedInOpen or, for busy and wrong-state replies,
 * passes a restorable message to BusyRetryOpen or RecoverWrongState.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the MobileTopup response, request sent from Open; back to Open.
    /// </summary>
    public class WaitMobileTopup : DefaultState
    {
        /// <summary>
        /// The state keeps no fields of its own. Every flag and stored message it checks lives in
        /// the context passed here, and each transition builds a new state object around that same
        /// context.
        /// </summary>
        public WaitMobileTopup(AbstractContext context)
            : base(context)
        {
        }

        public override void enterState()
        {
            #region Code of method WaitMobileTopup.enterState
            // The shared entry logic of the base state runs before the steps that belong to this
            // state.
            base.enterState();
            // The pending-event and pending-cancel flags are cleared on entry. Because of this,
            // the later checks in cancel and responseWrongState only see pending work raised after
            // this state was entered.
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            // The request timeout is armed last, after the flags have been reset.
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// Like every other refused product request here, activation gets a request-in-progress
        /// error and leaves the state and the outstanding top-up untouched.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitMobileTopup.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitMobileTopup.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitMobileTopup.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Cancel takes one of three paths, chosen by the context's conditions. Every path calls
        /// actionCancel, and only the first one also leaves this state.
        /// </summary>
        public override void cancel()
        {
            #region Code of method WaitMobileTopup.cancel
            // When the context reports a busy state, the command is finished locally. The flags
            // are cleared, a cancelled-by-ECR error is raised, the cancel is sent, and control
            // moves to CommandFinishedInOpen.
            if (Context.conditionIsStateBusy())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                // The error is raised before actionCancel and before the state change, so it is
                // reported while this state is still current.
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // When an event is already pending, the cancel is remembered as pending next to
                // it. The state stays unchanged and waits for the terminal's reply.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // With no busy state and no pending event, the cancel is only forwarded, and the
                // top-up reply is still awaited here.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitMobileTopup.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitMobileTopup.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitMobileTopup.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitMobileTopup.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitMobileTopup.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Unlike the refused requests, disconnect abandons the outstanding top-up. The steps run
        /// in this order: the request is answered with a disconnect error, the pending flags are
        /// dropped, the link is closed, and Disconnected is entered.
        /// </summary>
        public override void disconnect()
        {
            #region Code of method WaitMobileTopup.disconnect
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitMobileTopup.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitMobileTopup.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitMobileTopup.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitMobileTopup.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitMobileTopup.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitMobileTopup.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitMobileTopup.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitMobileTopup.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitMobileTopup.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitMobileTopup.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitMobileTopup.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitMobileTopup.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitMobileTopup.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitMobileTopup.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitMobileTopup.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitMobileTopup.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitMobileTopup.connected
            // Nothing to do because there is no transition
            #endregion
        }

        /// <summary>
        /// On a normal reply, the recovering flag is cleared first. responseWrongState checks that
        /// flag before anything else, so leaving it set would change how a later wrong-state reply
        /// is handled. Then the top-up result is processed and the command finishes.
        /// </summary>
        public override void responseRequest()
        {
            #region Code of method WaitMobileTopup.responseRequest
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseMobileTopup();
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        /// <summary>
        /// An error reply resets the recovering, pending-event and pending-cancel flags before the
        /// error is processed, so none of them carries into CommandFinishedInOpen.
        /// </summary>
        public override void responseError()
        {
            #region Code of method WaitMobileTopup.responseError
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method WaitMobileTopup.responseBusy
            // A busy reply is retried only when the sent message can be restored. In that case the
            // message is put back, the top-up is marked pending, and BusyRetryOpen takes over.
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                Context.actionSetPendingMobileTopup();
                Context.setState(new BusyRetryOpen(Context));
            }
            else
            {
                // With no restorable message there is nothing to hand to a retry. The flags are
                // reset and the busy reply is reported through the same path as an error reply.
                Context.actionClearRecoveringWrongState();
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            #endregion
        }

        /// <summary>
        /// The branches are tested in order. Recovering and restorable: the command ends with an
        /// error. Not recovering, pending event, restorable: RecoverWrongState is entered as is.
        /// Not recovering, no pending event, restorable: the top-up is marked pending first, then
        /// RecoverWrongState is entered. Not restorable: the command ends with an error.
        /// </summary>
        public override void responseWrongState()
        {
            #region Code of method WaitMobileTopup.responseWrongState
            // A wrong-state reply that arrives while the recovering flag is set is treated as a
            // failed recovery, so recovery is not entered a second time.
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
                // An event is already pending, so nothing new is marked before the switch to
                // recovery.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // No event is pending yet, so the top-up is marked pending first.
                // RecoverWrongState then starts with a pending event, the same as in the branch
                // above.
                Context.actionSetPendingMobileTopup();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // This error path clears the pending flags but, unlike the first branch, does not
                // touch the recovering flag.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            #endregion
        }

        /// <summary>
        /// A status notification does not end the wait. After it is processed, the transaction
        /// timeout is rearmed, not the request timeout that was armed on entry.
        /// </summary>
        public override void notificationStatusChanged()
        {
            #region Code of method WaitMobileTopup.notificationStatusChanged
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        public override void closeReader()
        {
            #region Code of method WaitMobileTopup.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitMobileTopup.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitMobileTopup.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitMobileTopup.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitMobileTopup.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitMobileTopup.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitMobileTopup.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitMobileTopup.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitMobileTopup.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitMobileTopup.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitMobileTopup.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitMobileTopup.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitMobileTopup.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitMobileTopup.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitMobileTopup.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitMobileTopup.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitMobileTopup.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitMobileTopup.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitMobileTopup.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// A second top-up while one is outstanding is refused with the same error. Nothing is
        /// queued.
        /// </summary>
        public override void mobileTopup()
        {
            #region Code of method WaitMobileTopup.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitMobileTopup.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deviceMaintenance()
        {
            #region Code of method WaitMobileTopup.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        /// <summary>
        /// Returns a fixed name equal to the class name.
        /// </summary>
        public override string getName()
        {
            return "WaitMobileTopup";
        }
    }
}
