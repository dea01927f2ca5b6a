/*
 * Drives the terminal state machine in the step after a ProvideVasResult request has been sent;
 * the class has no fields and works only through the Context given to its constructor. Entering
 * resets the pending event and pending cancel flags and arms a request timeout. Until the terminal
 * answers, other product-interface calls get a request-in-progress error without a transition.
 * Replies choose the exit: success or error leads to CommandFinishedInOpen, a busy reply can lead
 * to BusyRetryOpen, a wrong-state reply can lead to RecoverWrongState, and disconnect leads to
 * Disconnected, each by passing a new state object to Context.setState.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the ProvideVasResult response, request sent from Open; back to Open.
    /// </summary>
    public class WaitProvideVasResult : DefaultState
    {
        /// <summary>
        /// Hands the context to DefaultState; nothing else is stored, so all handlers share the
        /// state kept in Context.
        /// </summary>
        public WaitProvideVasResult(AbstractContext context)
            : base(context)
        {
        }

        /// <summary>
        /// The base entry logic runs before the flags are reset, and the timeout is armed only
        /// after both pending flags are cleared, so this wait never starts with a leftover event or
        /// cancel from an earlier command.
        /// </summary>
        public override void enterState()
        {
            #region Code of method WaitProvideVasResult.enterState
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// Product-interface requests such as this one are rejected through
        /// actionErrorRequestInProgress while ProvideVasResult is outstanding; the machine stays in
        /// this state.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitProvideVasResult.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitProvideVasResult.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitProvideVasResult.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Checked in order: a busy state ends the command now; a pending event gets a pending
        /// cancel recorded before actionCancel; with neither, only actionCancel is sent and the
        /// reply is still awaited here.
        /// </summary>
        public override void cancel()
        {
            #region Code of method WaitProvideVasResult.cancel
            if (Context.conditionIsStateBusy())
            {
                // Clearing both flags first means CommandFinishedInOpen is entered with no pending
                // event or cancel.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // The cancel is remembered as pending alongside the existing event; no transition
                // follows.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // No flag changes and no transition, so the terminal's next reply event is still
                // handled by this state.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitProvideVasResult.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitProvideVasResult.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitProvideVasResult.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitProvideVasResult.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitProvideVasResult.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// The error response for the pending request goes out before the flags are cleared and the
        /// link is dropped; Disconnected is then entered whatever the reply status.
        /// </summary>
        public override void disconnect()
        {
            #region Code of method WaitProvideVasResult.disconnect
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitProvideVasResult.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitProvideVasResult.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitProvideVasResult.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitProvideVasResult.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitProvideVasResult.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitProvideVasResult.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitProvideVasResult.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitProvideVasResult.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitProvideVasResult.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitProvideVasResult.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitProvideVasResult.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitProvideVasResult.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitProvideVasResult.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitProvideVasResult.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitProvideVasResult.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitProvideVasResult.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitProvideVasResult.connected
            // Nothing to do because there is no transition
            #endregion
        }

        /// <summary>
        /// On success the recovering-wrong-state flag is cleared, so a later wrong-state reply
        /// starts a fresh recovery attempt in responseWrongState. The ProvideVasResult reply is
        /// then processed and the machine moves to CommandFinishedInOpen; the pending event and
        /// cancel flags are left as they are.
        /// </summary>
        public override void responseRequest()
        {
            #region Code of method WaitProvideVasResult.responseRequest
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseProvideVasResult();
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        /// <summary>
        /// Clears the recovering flag and both pending flags, then processes the error, so
        /// CommandFinishedInOpen inherits no retry or recovery mark.
        /// </summary>
        public override void responseError()
        {
            #region Code of method WaitProvideVasResult.responseError
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        /// <summary>
        /// A restorable message is put back and ProvideVasResult is marked pending before
        /// BusyRetryOpen; when it cannot be restored, the busy reply is treated like responseError.
        /// </summary>
        public override void responseBusy()
        {
            #region Code of method WaitProvideVasResult.responseBusy
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                Context.actionSetPendingProvideVasResult();
                Context.setState(new BusyRetryOpen(Context));
            }
            else
            {
                Context.actionClearRecoveringWrongState();
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            #endregion
        }

        /// <summary>
        /// Order matters and every branch but the last needs a restorable message. Example: the
        /// recovering flag is already set and the message is restorable, so branch one ends the
        /// command with an error instead of a second recovery. If instead the flag is clear, a
        /// pending event exists and the message is restorable, branch two enters RecoverWrongState
        /// without adding the ProvideVasResult mark.
        /// </summary>
        public override void responseWrongState()
        {
            #region Code of method WaitProvideVasResult.responseWrongState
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
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // Nothing is pending yet, so ProvideVasResult is marked pending before recovery
                // starts.
                Context.actionSetPendingProvideVasResult();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // Taken only when the message cannot be restored; the reply is reported as an
                // error and the command ends in CommandFinishedInOpen.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            #endregion
        }

        /// <summary>
        /// Processes the notification and calls actionRearmTimeoutTransaction without a transition,
        /// so the wait for the ProvideVasResult reply goes on.
        /// </summary>
        public override void notificationStatusChanged()
        {
            #region Code of method WaitProvideVasResult.notificationStatusChanged
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        public override void closeReader()
        {
            #region Code of method WaitProvideVasResult.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitProvideVasResult.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitProvideVasResult.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitProvideVasResult.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitProvideVasResult.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitProvideVasResult.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitProvideVasResult.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitProvideVasResult.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitProvideVasResult.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitProvideVasResult.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitProvideVasResult.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitProvideVasResult.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitProvideVasResult.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitProvideVasResult.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitProvideVasResult.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitProvideVasResult.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitProvideVasResult.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Repeating ProvideVasResult during the wait is rejected like any other call; the
        /// outstanding request and its timeout are left unchanged.
        /// </summary>
        public override void provideVasResult()
        {
            #region Code of method WaitProvideVasResult.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitProvideVasResult.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitProvideVasResult.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitProvideVasResult.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Every handler in this extended region, including this last one, rejects the call and
        /// stays in the state.
        /// </summary>
        public override void deviceMaintenance()
        {
            #region Code of method WaitProvideVasResult.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        /// <summary>
        /// Gives back a constant literal equal to the class name, independent of Context.
        /// </summary>
        public override string getName()
        {
            return "WaitProvideVasResult";
        }
    }
}
