/*
 * Handles each event the SIXml state machine can receive while an application-information request
 * awaits the terminal's reply. All data sits in the shared Context: pending event and pending
 * cancel flags, the recovering-wrong-state flag, the restorable pending message and the timeouts.
 * Handlers only call Context conditions and actions, then install a follow-up state through
 * Context.setState where a transition exists. Product-interface commands get a request-in-progress
 * error and leave this state current. Replies decide the exit: success and errors go to
 * CommandFinishedInClosed, busy may go to BusyRetryLoggedIn, wrong-state may go to
 * RecoverWrongState, and disconnect goes to Disconnected.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the ApplicationInformation response, request sent from LoggedIn (also when it was
    /// pending in Open, which deactivates first); back to LoggedIn.
    /// </summary>
    public class WaitApplicationInformation : DefaultState
    {
        /// <summary>
        /// Only passes the context to DefaultState; every handler below reads and changes machine
        /// data through that Context rather than through fields of its own.
        /// </summary>
        public WaitApplicationInformation(AbstractContext context)
            : base(context)
        {
        }

        /// <summary>
        /// After the base entry runs, the pending event and pending cancel flags are reset, so the
        /// checks in cancel and responseWrongState start clean for this request. The request
        /// timeout is then armed to bound the wait for the terminal's reply.
        /// </summary>
        public override void enterState()
        {
            #region Code of method WaitApplicationInformation.enterState
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// Any new command while this request is open is refused with a request-in-progress error,
        /// touching no flag and making no transition. The same pattern holds for every other
        /// product-interface handler below except cancel and disconnect.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitApplicationInformation.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitApplicationInformation.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitApplicationInformation.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Cancel tests its conditions in a fixed order. When the context reports the state busy,
        /// the command ends at once: flags are cleared, a cancelled-by-ECR error is reported, the
        /// cancel is sent and the machine moves to CommandFinishedInClosed. Otherwise the cancel is
        /// sent and this state stays current to await the terminal's reply, and a pending cancel is
        /// also recorded when an event is already pending.
        /// </summary>
        public override void cancel()
        {
            #region Code of method WaitApplicationInformation.cancel
            if (Context.conditionIsStateBusy())
            {
                // Pending flags are cleared before the error is reported, so no deferred event or
                // cancel remains set when CommandFinishedInClosed takes over.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // The pending-cancel flag is set only alongside an existing pending event; with
                // none pending, the else branch sends the cancel without marking anything.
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
            #region Code of method WaitApplicationInformation.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitApplicationInformation.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitApplicationInformation.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitApplicationInformation.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitApplicationInformation.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Disconnect is accepted even while waiting. The open request first gets an error
        /// response, the pending flags are dropped, the link is closed and Disconnected becomes
        /// current. Because setState is the last step, each action still runs against this state.
        /// </summary>
        public override void disconnect()
        {
            #region Code of method WaitApplicationInformation.disconnect
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitApplicationInformation.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitApplicationInformation.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitApplicationInformation.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitApplicationInformation.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitApplicationInformation.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitApplicationInformation.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitApplicationInformation.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitApplicationInformation.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitApplicationInformation.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitApplicationInformation.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitApplicationInformation.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitApplicationInformation.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitApplicationInformation.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitApplicationInformation.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitApplicationInformation.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitApplicationInformation.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitApplicationInformation.connected
            // Nothing to do because there is no transition
            #endregion
        }

        /// <summary>
        /// A regular reply first clears the recovering-wrong-state flag so the next request starts
        /// without it. The reply is then processed as application information, and the command ends
        /// in CommandFinishedInClosed.
        /// </summary>
        public override void responseRequest()
        {
            #region Code of method WaitApplicationInformation.responseRequest
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseApplicationInformation();
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        /// <summary>
        /// An error reply clears the recovering flag and both pending flags, since neither a retry
        /// nor a recovery follows, then processes the error and ends in CommandFinishedInClosed.
        /// </summary>
        public override void responseError()
        {
            #region Code of method WaitApplicationInformation.responseError
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        /// <summary>
        /// A busy reply is retried only when the sent message can be restored: it is restored,
        /// flagged as a pending application-information request, and BusyRetryLoggedIn takes over.
        /// If it cannot be restored, the busy reply is handled exactly like responseError, with the
        /// same clears and end state.
        /// </summary>
        public override void responseBusy()
        {
            #region Code of method WaitApplicationInformation.responseBusy
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                // This marker tells the retry state which request to repeat; WaitBalance sets its
                // balance marker at the same step.
                Context.actionSetPendingApplicationInformation();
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

        /// <summary>
        /// Branches are tested in order and the first match wins. For example, with the recovering
        /// flag clear, no pending event and a restorable message, the third branch marks
        /// application information as pending and moves to RecoverWrongState. If the recovering
        /// flag is set and the message is restorable, the first branch ends the command with an
        /// error instead, so a wrong-state reply during recovery does not start another recovery.
        /// Without a restorable message, the last branch ends with an error whatever the flags.
        /// </summary>
        public override void responseWrongState()
        {
            #region Code of method WaitApplicationInformation.responseWrongState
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
                // An event is already pending, so no application-information marker is set;
                // RecoverWrongState receives the existing pending event unchanged.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionSetPendingApplicationInformation();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // Without a restorable message no recovery is possible. Pending event and pending
                // cancel are cleared, the error is processed and the command ends in
                // CommandFinishedInClosed.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            #endregion
        }

        /// <summary>
        /// A status notification is handed on and the transaction timeout is rearmed. No transition
        /// happens, so the request stays open and awaited.
        /// </summary>
        public override void notificationStatusChanged()
        {
            #region Code of method WaitApplicationInformation.notificationStatusChanged
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        /// <summary>
        /// The extended product commands are refused the same way as the basic ones, leaving the
        /// open request undisturbed.
        /// </summary>
        public override void closeReader()
        {
            #region Code of method WaitApplicationInformation.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitApplicationInformation.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitApplicationInformation.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitApplicationInformation.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitApplicationInformation.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitApplicationInformation.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitApplicationInformation.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitApplicationInformation.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitApplicationInformation.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitApplicationInformation.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitApplicationInformation.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitApplicationInformation.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitApplicationInformation.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitApplicationInformation.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitApplicationInformation.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitApplicationInformation.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitApplicationInformation.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitApplicationInformation.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitApplicationInformation.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitApplicationInformation.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitApplicationInformation.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deviceMaintenance()
        {
            #region Code of method WaitApplicationInformation.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        /// <summary>
        /// Returns a fixed name for this state, the same for every instance.
        /// </summary>
        public override string getName()
        {
            return "WaitApplicationInformation";
        }
    }
}
