/*
 * Waits for the answer to a device-maintenance request issued from the logged-in, not activated
 * session. It is one state object whose handlers work only through Context conditions, Context
 * actions and Context.setState. It mirrors WaitDeviceMaintenance event for event, with the same
 * steps in the same order. Only the follow-up states differ: CommandFinishedInClosed takes the
 * place of CommandFinishedInOpen, and BusyRetryLoggedIn takes the place of BusyRetryOpen.
 * RecoverWrongState and Disconnected are shared with the activated variant. While waiting, every
 * product-interface request except cancel and disconnect gets a request-in-progress error and
 * leaves the state unchanged.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the DeviceMaintenance response, request sent from LoggedIn (not activated).
    /// </summary>
    public class WaitDeviceMaintenanceClosed : DefaultState
    {
        /// <summary>
        /// Passes the context to DefaultState and stores nothing else, so each handler reads the
        /// current Context conditions when its event arrives.
        /// </summary>
        public WaitDeviceMaintenanceClosed(AbstractContext context)
            : base(context)
        {
        }

        /// <summary>
        /// On entry both pending flags are cleared before the request timeout is armed. Later
        /// checks of conditionHasPendingEvent therefore see only events set after this point.
        /// </summary>
        public override void enterState()
        {
            #region Code of method WaitDeviceMaintenanceClosed.enterState
            // The inherited entry behaviour runs first; the resets and timeout of this state
            // follow it.
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            // Arms the request timeout. A status notification later rearms a transaction timeout
            // through notificationStatusChanged.
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// Activation is refused while the request is open, and no setState follows. The same
        /// single call answers all other product-interface requests except cancel and disconnect.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitDeviceMaintenanceClosed.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitDeviceMaintenanceClosed.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitDeviceMaintenanceClosed.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void cancel()
        {
            #region Code of method WaitDeviceMaintenanceClosed.cancel
            // Order matters: the busy check comes first, then the pending-event check. For
            // example, if both hold, only the busy branch runs and the command finishes in Closed.
            // With only a pending event, a pending cancel is recorded, the cancel is sent and the
            // state stays. With neither, the cancel is simply sent.
            if (Context.conditionIsStateBusy())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                // After a cancel in the busy case, the machine leaves through
                // CommandFinishedInClosed, not CommandFinishedInOpen as the activated variant
                // does.
                Context.setState(new CommandFinishedInClosed(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // The pending cancel is set before the cancel is sent. Staying in this state lets
                // the later response arrive here.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // Nothing is recorded in this case; only the cancel goes out, and the machine
                // keeps waiting for the response.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitDeviceMaintenanceClosed.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitDeviceMaintenanceClosed.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitDeviceMaintenanceClosed.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitDeviceMaintenanceClosed.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitDeviceMaintenanceClosed.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void disconnect()
        {
            #region Code of method WaitDeviceMaintenanceClosed.disconnect
            // Sends the error response for the open request, clears both pending flags and
            // disconnects, in that order.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            // Disconnected is the same follow-up state the activated variant uses.
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitDeviceMaintenanceClosed.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitDeviceMaintenanceClosed.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitDeviceMaintenanceClosed.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitDeviceMaintenanceClosed.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitDeviceMaintenanceClosed.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitDeviceMaintenanceClosed.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitDeviceMaintenanceClosed.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitDeviceMaintenanceClosed.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitDeviceMaintenanceClosed.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitDeviceMaintenanceClosed.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitDeviceMaintenanceClosed.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitDeviceMaintenanceClosed.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitDeviceMaintenanceClosed.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitDeviceMaintenanceClosed.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitDeviceMaintenanceClosed.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitDeviceMaintenanceClosed.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitDeviceMaintenanceClosed.connected
            // Nothing to do because there is no transition
            #endregion
        }

        public override void responseRequest()
        {
            #region Code of method WaitDeviceMaintenanceClosed.responseRequest
            // Clears the wrong-state recovery flag before processing the result. The pending flags
            // stay as they are on this success path.
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseDeviceMaintenance();
            // A successful answer ends the command through CommandFinishedInClosed.
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        public override void responseError()
        {
            #region Code of method WaitDeviceMaintenanceClosed.responseError
            // Resets recovery and both pending flags before processing the error, so no flag set
            // during this request reaches CommandFinishedInClosed.
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method WaitDeviceMaintenanceClosed.responseBusy
            // A restorable message is put back and marked as a pending device-maintenance request,
            // then handed to BusyRetryLoggedIn. An unrestorable one is handled exactly as
            // responseError.
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                Context.actionSetPendingDeviceMaintenance();
                // The retry state here is BusyRetryLoggedIn, matching the logged-in origin of the
                // request.
                Context.setState(new BusyRetryLoggedIn(Context));
            }
            else
            {
                // Same step order as responseError: the flags are cleared first, then the error is
                // processed, then the command finishes in Closed.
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
            #region Code of method WaitDeviceMaintenanceClosed.responseWrongState
            // First match wins. Example: already recovering and restorable ends the command with
            // an error instead of recovering again. Not recovering, with an event pending and
            // restorable, enters RecoverWrongState with no new mark. Not recovering, with no
            // pending event and restorable, marks device maintenance as pending and then recovers.
            // Anything unrestorable takes the last branch.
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
                // The existing pending event is kept as it is; nothing new is marked before
                // recovery.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // Marking device maintenance as pending is the only step that separates this
                // branch from the previous one.
                Context.actionSetPendingDeviceMaintenance();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // Without a restorable message, the reply is processed as an error and the command
                // finishes in Closed.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            #endregion
        }

        public override void notificationStatusChanged()
        {
            #region Code of method WaitDeviceMaintenanceClosed.notificationStatusChanged
            // Processes the status change and rearms the transaction timeout without leaving the
            // state.
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        public override void closeReader()
        {
            #region Code of method WaitDeviceMaintenanceClosed.closeReader
            // Every extended request, including reader, dialog, checkout and loyalty calls, is
            // refused here with the same request-in-progress error.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitDeviceMaintenanceClosed.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitDeviceMaintenanceClosed.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitDeviceMaintenanceClosed.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitDeviceMaintenanceClosed.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitDeviceMaintenanceClosed.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitDeviceMaintenanceClosed.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitDeviceMaintenanceClosed.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitDeviceMaintenanceClosed.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitDeviceMaintenanceClosed.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitDeviceMaintenanceClosed.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitDeviceMaintenanceClosed.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitDeviceMaintenanceClosed.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitDeviceMaintenanceClosed.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitDeviceMaintenanceClosed.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitDeviceMaintenanceClosed.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitDeviceMaintenanceClosed.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitDeviceMaintenanceClosed.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitDeviceMaintenanceClosed.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitDeviceMaintenanceClosed.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitDeviceMaintenanceClosed.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deviceMaintenance()
        {
            #region Code of method WaitDeviceMaintenanceClosed.deviceMaintenance
            // A repeated device-maintenance request is refused, so the outstanding one stays the
            // only request in flight.
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        public override string getName()
        {
            // Returns a fixed name equal to the class name.
            return "WaitDeviceMaintenanceClosed";
        }
    }
}
