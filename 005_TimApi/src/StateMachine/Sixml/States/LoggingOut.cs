/*
 * Handles a pending Logout request while waiting for the terminal's reply, using the
 * AbstractContext that all states share. On entry, the pending event and pending cancel flags are
 * reset and the request timeout is armed. A normal reply is processed and leads to Disconnected
 * when auto disconnect is enabled, otherwise to LoggedOut. Error replies end in
 * CommandFinishedInClosed, while busy and wrong-state replies can queue the logout again through
 * BusyRetryLoggedIn or RecoverWrongState. Cancel and disconnect are acted on and connected is
 * ignored; every other product request is refused with a request-in-progress error without a
 * change of state.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the Logout response, request sent from LoggedIn; on to LoggedOut.
    /// </summary>
    public class LoggingOut : DefaultState
    {
        /// <summary>
        /// Hands the shared context to DefaultState; the class keeps no fields, so all state it
        /// reads or changes is in that context.
        /// </summary>
        public LoggingOut(AbstractContext context)
            : base(context)
        {
        }

        public override void enterState()
        {
            #region Code of method LoggingOut.enterState
            // After the base entry logic, both pending flags are reset. This matters when arriving
            // from DeactivatingInClosed, whose auto logout path enters here directly after
            // processing the deactivate reply.
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            // Starts the request timeout for the logout reply; only notificationStatusChanged
            // touches a timeout afterwards, and it rearms the transaction timeout.
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        public override void activate()
        {
            #region Code of method LoggingOut.activate
            // Refused because a logout is awaiting its reply; the state and flags are left
            // unchanged.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method LoggingOut.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method LoggingOut.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void cancel()
        {
            #region Code of method LoggingOut.cancel
            // Cancel takes one of three paths. In a busy state it is final: flags cleared,
            // ECR-cancelled error reported, cancel sent, and the machine finishes in
            // CommandFinishedInClosed.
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
                // With an event queued, the cancel is recorded as pending in addition to being
                // sent, and this state keeps waiting.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // With nothing queued the cancel is just sent and the logout reply is still
                // awaited here.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method LoggingOut.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method LoggingOut.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method LoggingOut.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method LoggingOut.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method LoggingOut.deactivate
            // Deactivate is refused here as well; only one request is handled at a time.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void disconnect()
        {
            #region Code of method LoggingOut.disconnect
            // Disconnect does not wait for the logout reply. An error response for the outstanding
            // request goes out first, then flags are cleared, the link is closed, and the state
            // becomes Disconnected.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method LoggingOut.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method LoggingOut.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method LoggingOut.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method LoggingOut.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method LoggingOut.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method LoggingOut.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method LoggingOut.logout
            // A second logout is refused; the one in flight is not resent.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method LoggingOut.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method LoggingOut.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method LoggingOut.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method LoggingOut.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method LoggingOut.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method LoggingOut.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method LoggingOut.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method LoggingOut.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method LoggingOut.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method LoggingOut.connected
            // Nothing to do because there is no transition
            #endregion
        }

        public override void responseRequest()
        {
            #region Code of method LoggingOut.responseRequest
            // Any wrong-state recovery is over once a normal reply arrives, so its marker is
            // cleared before the logout result is processed.
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseLogout();
            // Unlike the deactivate reply, no queued-event check is made: with auto disconnect
            // enabled the link is closed even if an event is pending. Example: auto disconnect on
            // gives actionDisconnect and Disconnected; off gives LoggedOut.
            if (Context.conditionIsEnabledAutoDisconnect())
            {
                Context.actionDisconnect();
                Context.setState(new Disconnected(Context));
            }
            else
            {
                Context.setState(new LoggedOut(Context));
            }
            #endregion
        }

        public override void responseError()
        {
            #region Code of method LoggingOut.responseError
            // An error reply ends the logout. The recovery marker and both pending flags are
            // cleared first so that none of them reach CommandFinishedInClosed.
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method LoggingOut.responseBusy
            // A retry is possible only if the pending message can be restored. It is restored, a
            // logout is marked as pending, and BusyRetryLoggedIn takes over.
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                Context.actionSetPendingLogout();
                Context.setState(new BusyRetryLoggedIn(Context));
            }
            else
            {
                // Nothing can be restored, so the busy reply is finished exactly as responseError
                // finishes an error reply.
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
            #region Code of method LoggingOut.responseWrongState
            // Conditions are tested in order. An active recovery that meets another wrong-state
            // reply ends with an error rather than entering RecoverWrongState a second time.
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
                // The queued event is kept unchanged and no pending logout is added before
                // RecoverWrongState.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // With nothing queued, the logout becomes the pending event. Example: no recovery,
                // no queued event, restorable message leads to actionSetPendingLogout, then
                // RecoverWrongState.
                Context.actionSetPendingLogout();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // Without a restorable message, recovery cannot start; the request ends with an
                // error and the recovery marker is not touched.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            #endregion
        }

        public override void notificationStatusChanged()
        {
            #region Code of method LoggingOut.notificationStatusChanged
            // Processing the notification keeps this state and rearms the transaction timeout
            // instead of ending the wait.
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        public override void closeReader()
        {
            #region Code of method LoggingOut.closeReader
            // Extended product requests are refused like the basic ones for as long as the logout
            // is outstanding.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method LoggingOut.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method LoggingOut.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method LoggingOut.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method LoggingOut.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method LoggingOut.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method LoggingOut.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method LoggingOut.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method LoggingOut.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method LoggingOut.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method LoggingOut.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method LoggingOut.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method LoggingOut.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method LoggingOut.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method LoggingOut.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method LoggingOut.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method LoggingOut.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method LoggingOut.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method LoggingOut.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method LoggingOut.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method LoggingOut.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deviceMaintenance()
        {
            #region Code of method LoggingOut.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        public override string getName()
        {
            // Returns the fixed state name, the same as the class name.
            return "LoggingOut";
        }
    }
}
