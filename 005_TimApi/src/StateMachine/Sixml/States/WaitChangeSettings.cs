/*
 * Holds the state machine between sending a ChangeSettings request and receiving its reply. Each
 * event arrives through one override. Handlers test flags with Context condition methods, run
 * Context actions in a set order and leave the state only through Context.setState. Application
 * requests are rejected with actionErrorRequestInProgress and the wait continues. Communication
 * replies pick the exit: CommandFinishedInClosed on completion or failure, BusyRetryLoggedIn for a
 * busy retry, RecoverWrongState for a wrong-state recovery, and Disconnected on disconnect. The
 * pending-event, pending-cancel and recovering-wrong-state markers live in Context and are shared
 * with those states.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the ChangeSettings response, request sent from LoggedIn (also when it was
    /// pending in Open, which deactivates first); back to LoggedIn.
    /// </summary>
    public class WaitChangeSettings : DefaultState
    {
        /// <summary>
        /// No fields are kept here. The context goes to DefaultState, and all handlers use it
        /// through the Context property.
        /// </summary>
        public WaitChangeSettings(AbstractContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Entry order: base entry logic, then both pending markers are cleared, then the request
        /// timeout is armed. Because the markers start cleared, cancel and responseWrongState see
        /// conditionHasPendingEvent false unless something sets it during this wait.
        /// </summary>
        public override void enterState()
        {
            #region Code of method WaitChangeSettings.enterState
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// While the settings change is outstanding, every application request other than cancel
        /// and disconnect is answered with actionErrorRequestInProgress. No transition follows, so
        /// the machine keeps waiting in WaitChangeSettings.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitChangeSettings.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitChangeSettings.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitChangeSettings.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Three cases apply. If the terminal is busy, the markers are cleared, the
        /// cancelled-by-ECR error is raised before actionCancel, and the machine moves straight to
        /// CommandFinishedInClosed without awaiting a reply. If an event is pending, the cancel is
        /// recorded as pending and then sent, and the wait continues. In all other cases the cancel
        /// is only sent.
        /// </summary>
        public override void cancel()
        {
            #region Code of method WaitChangeSettings.cancel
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
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // No transition here, so the reply to the settings request is still handled by the
                // response handlers below.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitChangeSettings.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitChangeSettings.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitChangeSettings.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitChangeSettings.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitChangeSettings.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Disconnect ends the wait at once. The error response is sent before actionDisconnect
        /// runs, the markers are cleared in between, and the final state is Disconnected.
        /// </summary>
        public override void disconnect()
        {
            #region Code of method WaitChangeSettings.disconnect
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitChangeSettings.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitChangeSettings.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitChangeSettings.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitChangeSettings.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitChangeSettings.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitChangeSettings.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitChangeSettings.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitChangeSettings.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitChangeSettings.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitChangeSettings.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitChangeSettings.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitChangeSettings.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitChangeSettings.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitChangeSettings.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitChangeSettings.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitChangeSettings.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitChangeSettings.connected
            // Nothing to do because there is no transition
            #endregion
        }

        /// <summary>
        /// On a normal reply the recovering-wrong-state marker is reset first, then
        /// actionProcessResponseChangeSettings handles the payload, and the machine goes to
        /// CommandFinishedInClosed. The pending markers are left as they are on this path.
        /// </summary>
        public override void responseRequest()
        {
            #region Code of method WaitChangeSettings.responseRequest
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseChangeSettings();
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        /// <summary>
        /// An error reply reaches the same CommandFinishedInClosed exit. It also clears both
        /// pending markers, and actionProcessResponseError handles it in place of the settings
        /// processor.
        /// </summary>
        public override void responseError()
        {
            #region Code of method WaitChangeSettings.responseError
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        /// <summary>
        /// A busy reply leads to a retry only when the sent message can be restored. The message is
        /// restored and ChangeSettings is marked as the pending request, then BusyRetryLoggedIn
        /// takes over. Without a restorable message the command finishes as in responseError.
        /// </summary>
        public override void responseBusy()
        {
            #region Code of method WaitChangeSettings.responseBusy
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                Context.actionSetPendingChangeSettings();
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
        /// Four checks are tried in order, and each &amp;&amp; pair stops early when its first test
        /// fails. Example: recovering marker set and message restorable. The first branch fires and
        /// the command ends with an error, even if an event is also pending, because the
        /// pending-event test comes only in the second branch.
        /// </summary>
        public override void responseWrongState()
        {
            #region Code of method WaitChangeSettings.responseWrongState
            // Already recovering: a repeated wrong-state reply finishes the command with an error
            // rather than starting another recovery.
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
                // The event that is already pending stays as the one to recover, so no
                // ChangeSettings marker is set before entering RecoverWrongState.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // Nothing is pending yet, so ChangeSettings is marked pending before recovery
                // begins.
                Context.actionSetPendingChangeSettings();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // The message cannot be restored, so the command ends with an error. The
                // recovering marker is not reset on this branch, unlike the first one.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            #endregion
        }

        /// <summary>
        /// Status notifications are processed and the transaction timeout is re-armed. Because
        /// there is no setState call, the machine keeps waiting for the settings reply.
        /// </summary>
        public override void notificationStatusChanged()
        {
            #region Code of method WaitChangeSettings.notificationStatusChanged
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        /// <summary>
        /// The extended requests are rejected exactly like the basic ones, without touching the
        /// outstanding wait.
        /// </summary>
        public override void closeReader()
        {
            #region Code of method WaitChangeSettings.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitChangeSettings.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitChangeSettings.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitChangeSettings.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitChangeSettings.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitChangeSettings.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// A balance inquiry cannot start while the settings change is outstanding; it gets the
        /// same in-progress error.
        /// </summary>
        public override void balanceInquiry()
        {
            #region Code of method WaitChangeSettings.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitChangeSettings.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitChangeSettings.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitChangeSettings.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitChangeSettings.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitChangeSettings.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitChangeSettings.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitChangeSettings.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitChangeSettings.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitChangeSettings.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitChangeSettings.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitChangeSettings.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitChangeSettings.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitChangeSettings.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitChangeSettings.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deviceMaintenance()
        {
            #region Code of method WaitChangeSettings.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        /// <summary>
        /// Returns a constant name matching the class name.
        /// </summary>
        public override string getName()
        {
            return "WaitChangeSettings";
        }
    }
}
