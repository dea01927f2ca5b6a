/*
 * Handles every event that arrives while a device-maintenance request sent from the activated
 * session is still waiting for its answer. It is one state object of a state machine that keeps no
 * fields of its own: each handler checks Context conditions, runs Context actions and, to move on,
 * passes a new state object to Context.setState. Entering the state clears the pending-event and
 * pending-cancel flags and arms a request timeout. Product-interface calls other than cancel and
 * disconnect are refused with a request-in-progress error. Responses from the communication side
 * decide the outcome: CommandFinishedInOpen, BusyRetryOpen or RecoverWrongState, or Disconnected
 * after a disconnect.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the DeviceMaintenance response, request sent from Open; back to Open.
    /// </summary>
    public class WaitDeviceMaintenance : DefaultState
    {
        /// <summary>
        /// Only hands the context to DefaultState. Because nothing else is stored, every decision
        /// below depends on the Context conditions at the moment the event arrives.
        /// </summary>
        public WaitDeviceMaintenance(AbstractContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Runs on the switch into this state. Clearing both flags first means cancel() and
        /// responseWrongState() begin this request with conditionHasPendingEvent false, unless
        /// something sets a pending event after entry.
        /// </summary>
        public override void enterState()
        {
            #region Code of method WaitDeviceMaintenance.enterState
            // The DefaultState entry logic runs before this state's own flag resets and timeout.
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            // Arms the request timeout last, after the flags are reset. notificationStatusChanged
            // later rearms a transaction timeout instead of this one.
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// Like every product-interface request here except cancel and disconnect, activation only
        /// reports a request-in-progress error. No setState follows, so the device-maintenance
        /// request stays outstanding.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitDeviceMaintenance.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitDeviceMaintenance.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitDeviceMaintenance.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void cancel()
        {
            #region Code of method WaitDeviceMaintenance.cancel
            // The branches are tried in order and the first that holds wins. If the state is busy,
            // both flags are cleared, a cancelled-by-Ecr error is raised, the cancel is sent and
            // the command finishes in Open. If it is not busy but an event is pending, a pending
            // cancel is recorded and the cancel is sent, and the state is kept. In every other
            // case only the cancel is sent.
            if (Context.conditionIsStateBusy())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                // In the busy case the wait ends here at once, without waiting for a response to
                // the cancelled request.
                Context.setState(new CommandFinishedInOpen(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // The cancel is both recorded as pending and sent. The state does not change, so
                // the answer to the request is still handled by this state.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // With no busy state and no pending event, nothing is recorded. The machine keeps
                // waiting here for the response.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitDeviceMaintenance.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitDeviceMaintenance.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitDeviceMaintenance.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitDeviceMaintenance.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitDeviceMaintenance.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void disconnect()
        {
            #region Code of method WaitDeviceMaintenance.disconnect
            // The error response for the outstanding request goes out first. Then the pending
            // flags are cleared and the connection is dropped, and the machine moves to
            // Disconnected whatever the request state.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitDeviceMaintenance.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitDeviceMaintenance.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitDeviceMaintenance.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitDeviceMaintenance.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitDeviceMaintenance.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitDeviceMaintenance.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitDeviceMaintenance.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitDeviceMaintenance.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitDeviceMaintenance.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitDeviceMaintenance.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitDeviceMaintenance.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitDeviceMaintenance.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitDeviceMaintenance.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitDeviceMaintenance.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitDeviceMaintenance.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitDeviceMaintenance.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitDeviceMaintenance.connected
            // Nothing to do because there is no transition
            #endregion
        }

        public override void responseRequest()
        {
            #region Code of method WaitDeviceMaintenance.responseRequest
            // A normal response ends any wrong-state recovery before the device-maintenance result
            // is processed. Unlike the error paths, the pending flags are not cleared here.
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseDeviceMaintenance();
            // Every outcome of the request returns through CommandFinishedInOpen, never straight
            // to another state.
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        public override void responseError()
        {
            #region Code of method WaitDeviceMaintenance.responseError
            // An error response resets the recovery flag and both pending flags before the error
            // is processed, so none of them carries into CommandFinishedInOpen.
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method WaitDeviceMaintenance.responseBusy
            // When the sent message can be restored, it is put back and marked as a pending
            // device-maintenance request, and the machine moves to BusyRetryOpen. Otherwise the
            // busy reply is treated exactly like responseError and the command finishes in Open.
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                Context.actionSetPendingDeviceMaintenance();
                Context.setState(new BusyRetryOpen(Context));
            }
            else
            {
                // This is the same step sequence as responseError: the recovery flag and the
                // pending flags are cleared, then the error is processed.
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
            #region Code of method WaitDeviceMaintenance.responseWrongState
            // The branches are checked in order. Recovering and restorable leads to the first
            // branch, which ends the command with an error and never re-enters RecoverWrongState.
            // Not recovering, with an event pending and restorable, leads to the second. Not
            // recovering, with no pending event and restorable, leads to the third. Not restorable
            // leads to the last branch, whatever the other two conditions are.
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
                // An event is already pending, so no device-maintenance mark is added before
                // recovery starts, and the existing pending event is left in place.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // The only difference from the previous branch: the device-maintenance request is
                // marked as pending before the machine enters RecoverWrongState.
                Context.actionSetPendingDeviceMaintenance();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // The message cannot be restored, so the wrong-state reply ends the command with
                // an error, just like an error response.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            #endregion
        }

        public override void notificationStatusChanged()
        {
            #region Code of method WaitDeviceMaintenance.notificationStatusChanged
            // A status notification does not end the wait. It is processed, the transaction
            // timeout is rearmed, and the state is kept.
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        public override void closeReader()
        {
            #region Code of method WaitDeviceMaintenance.closeReader
            // All extended product-interface requests are refused the same way as the basic ones,
            // leaving the outstanding request untouched.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitDeviceMaintenance.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitDeviceMaintenance.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitDeviceMaintenance.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitDeviceMaintenance.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitDeviceMaintenance.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitDeviceMaintenance.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitDeviceMaintenance.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitDeviceMaintenance.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitDeviceMaintenance.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitDeviceMaintenance.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitDeviceMaintenance.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitDeviceMaintenance.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitDeviceMaintenance.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitDeviceMaintenance.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitDeviceMaintenance.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitDeviceMaintenance.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitDeviceMaintenance.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitDeviceMaintenance.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitDeviceMaintenance.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitDeviceMaintenance.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deviceMaintenance()
        {
            #region Code of method WaitDeviceMaintenance.deviceMaintenance
            // A second device-maintenance request while the first is still awaited is refused as
            // well, rather than queued or allowed to replace the first.
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        public override string getName()
        {
            // Returns a fixed name equal to the class name.
            return "WaitDeviceMaintenance";
        }
    }
}
