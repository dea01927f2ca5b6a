/*
 * Keeps the state machine here while a DCC rates request awaits its reply. Product requests other
 * than cancel and disconnect are refused with actionErrorRequestInProgress, and no transition
 * occurs. Communication replies choose the next state: a normal reply, an error, or a reply that
 * cannot be retried ends in CommandFinishedInClosed; a restorable busy reply goes to
 * BusyRetryLoggedIn; and a restorable wrong-state reply goes to RecoverWrongState unless a
 * recovery is already running. The pending-event, pending-cancel and recovering-wrong-state flags
 * are shared through Context, and each handler that changes state calls setState as its final
 * step.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the DccRates response, request sent from LoggedIn (also when it was
    /// pending in Open, which deactivates first); back to LoggedIn.
    /// </summary>
    public class WaitDccRates : DefaultState
    {
        /// <summary>
        /// This class has no fields. Every decision its handlers make depends on flags reached
        /// through the Context passed to the base.
        /// </summary>
        public WaitDccRates(AbstractContext context)
            : base(context)
        {
        }

        public override void enterState()
        {
            #region Code of method WaitDccRates.enterState
            // The base entry logic runs before the pending-event and pending-cancel flags are
            // cleared, and the request timeout is armed last, after the flags are reset.
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// Each basic and extended product request here, apart from cancel and disconnect, calls
        /// only actionErrorRequestInProgress and stays in this state, so the outstanding DCC rates
        /// request is left alone.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitDccRates.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitDccRates.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitDccRates.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void cancel()
        {
            #region Code of method WaitDccRates.cancel
            // The first matching case wins. A busy state finishes the command in
            // CommandFinishedInClosed. A pending event records the cancel and keeps waiting. Any
            // other case only forwards the cancel.
            if (Context.conditionIsStateBusy())
            {
                // The flags are cleared and the ECR-cancel error is reported before actionCancel,
                // so CommandFinishedInClosed is entered with no pending cancel left set.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // Setting the pending-cancel flag before actionCancel keeps the cancel on record.
                // Because the state is unchanged, the next reply still comes to the handlers
                // below.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // In this case only actionCancel runs, with no flag change and no transition.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitDccRates.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitDccRates.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitDccRates.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitDccRates.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitDccRates.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void disconnect()
        {
            #region Code of method WaitDccRates.disconnect
            // The error response goes out first. The flags are then cleared and the connection
            // dropped, and the switch to Disconnected comes last, so no pending flag reaches that
            // state.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        /// <summary>
        /// A repeated DCC rates request is refused while the first one is outstanding, and it is
        /// not queued.
        /// </summary>
        public override void dccRates()
        {
            #region Code of method WaitDccRates.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitDccRates.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitDccRates.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitDccRates.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitDccRates.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitDccRates.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitDccRates.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitDccRates.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitDccRates.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitDccRates.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitDccRates.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitDccRates.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitDccRates.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitDccRates.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitDccRates.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitDccRates.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        /// <summary>
        /// The connected event does nothing in this state and causes no transition.
        /// </summary>
        public override void connected()
        {
            #region Code of method WaitDccRates.connected
            // Nothing to do because there is no transition
            #endregion
        }

        public override void responseRequest()
        {
            #region Code of method WaitDccRates.responseRequest
            // The recovering flag is reset before the reply is processed, so a finished request
            // does not leave responseWrongState in its first branch later.
            Context.actionClearRecoveringWrongState();
            // The DCC rates reply is processed and the command ends in CommandFinishedInClosed.
            // The pending-event and pending-cancel flags are not cleared on this path, whereas
            // responseError clears them.
            Context.actionProcessResponseDccRates();
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        public override void responseError()
        {
            #region Code of method WaitDccRates.responseError
            // All three flags are cleared before the error is processed, and
            // CommandFinishedInClosed is entered with none of them set.
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method WaitDccRates.responseBusy
            // A busy reply leads to a retry only if the sent message can be restored. Otherwise
            // the handler follows the responseError path.
            if (Context.conditionCanRestorePendingMessage())
            {
                // The message is restored and DCC rates marked pending before the switch, so both
                // are in place when BusyRetryLoggedIn is entered.
                Context.actionRestorePendingMessage();
                Context.actionSetPendingDccRates();
                Context.setState(new BusyRetryLoggedIn(Context));
            }
            else
            {
                // The handler resets the three flags, processes the error and finishes in
                // CommandFinishedInClosed, just as responseError does.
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
            #region Code of method WaitDccRates.responseWrongState
            // The branches are evaluated from top to bottom. Example: if a recovery is already
            // running and the message is restorable, the first branch gives up with an error. If
            // the message is not restorable, the recovering flag does not matter: every guarded
            // branch fails on conditionCanRestorePendingMessage and the last branch runs.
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
                // With a pending event set, RecoverWrongState is entered without marking DCC rates
                // pending, and the existing pending event is kept.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // With no pending event, DCC rates is marked pending before RecoverWrongState is
                // entered.
                Context.actionSetPendingDccRates();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // This is the path when the message cannot be restored. It clears the pending
                // flags and processes the error, but it leaves the recovering flag as it is,
                // unlike the first branch.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            #endregion
        }

        /// <summary>
        /// The handler makes no transition. After the status change is processed, the transaction
        /// timeout is rearmed, which is a different timer from the request timeout armed in
        /// enterState.
        /// </summary>
        public override void notificationStatusChanged()
        {
            #region Code of method WaitDccRates.notificationStatusChanged
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        /// <summary>
        /// The extended requests (reader, maintenance, dialog, checkout, loyalty, top-up and
        /// others) are each refused with actionErrorRequestInProgress and cause no state change.
        /// </summary>
        public override void closeReader()
        {
            #region Code of method WaitDccRates.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitDccRates.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitDccRates.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitDccRates.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitDccRates.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitDccRates.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitDccRates.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitDccRates.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitDccRates.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitDccRates.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitDccRates.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitDccRates.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitDccRates.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitDccRates.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitDccRates.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitDccRates.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitDccRates.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitDccRates.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitDccRates.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitDccRates.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitDccRates.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// As with every other extended request here, deviceMaintenance is refused until the DCC
        /// rates reply has been handled.
        /// </summary>
        public override void deviceMaintenance()
        {
            #region Code of method WaitDccRates.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        /// <summary>
        /// The result is a fixed string literal, not taken from the type, so renaming the class
        /// does not change it.
        /// </summary>
        public override string getName()
        {
            return "WaitDccRates";
        }
    }
}
