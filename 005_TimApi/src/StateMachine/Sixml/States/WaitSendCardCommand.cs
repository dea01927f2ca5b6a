/*
 * Handles events while a card-command request is outstanding. It follows the same pattern as
 * WaitRollback, but every reply path returns to DialogMode instead of finishing a command in Open.
 * enterState clears the pending event and pending cancel flags and arms the request timeout. A
 * reply, an error reply, or a busy or wrong-state reply whose message cannot be restored returns
 * to DialogMode. A restorable busy reply goes to BusyRetryDialogMode and a restorable wrong-state
 * reply goes to RecoverWrongState. Every product request shown here other than cancel and
 * disconnect is refused with actionErrorRequestInProgress. There is no timeout override here, so a
 * timeout is handled by DefaultState.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the SendCardCommand response, request sent from DialogMode; back to DialogMode.
    /// </summary>
    public class WaitSendCardCommand : DefaultState
    {
        /// <summary>
        /// Hands the shared context to DefaultState. All handlers below act only through Context.
        /// </summary>
        public WaitSendCardCommand(AbstractContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Runs the base entry steps first, then clears both pending flags, and only then arms the
        /// request timeout, so the timer is armed with both flags already empty.
        /// </summary>
        public override void enterState()
        {
            #region Code of method WaitSendCardCommand.enterState
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// Refused while the card command is outstanding. Only actionErrorRequestInProgress runs
        /// and no setState follows, so the wait and its flags are unchanged. Each request handler
        /// below that makes only this call behaves the same way.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitSendCardCommand.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitSendCardCommand.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitSendCardCommand.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Chooses one of three paths in order: the state is busy, an event is pending, or neither.
        /// Only the busy path leaves this state.
        /// </summary>
        public override void cancel()
        {
            #region Code of method WaitSendCardCommand.cancel
            if (Context.conditionIsStateBusy())
            {
                // Busy case: both pending flags are cleared before actionErrorCancelledByEcr runs.
                // actionCancel follows and the state goes straight back to DialogMode without
                // waiting for the card-command reply.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                Context.setState(new DialogMode(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // Not busy but an event is pending: the cancel is recorded with
                // actionSetPendingCancel before actionCancel runs. The state stays here, so the
                // reply handlers decide what happens next.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // Neither busy nor holding a pending event: only actionCancel runs, and the state
                // keeps waiting for the reply.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitSendCardCommand.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitSendCardCommand.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitSendCardCommand.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitSendCardCommand.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitSendCardCommand.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Reports the disconnect error response first, then clears both pending flags and calls
        /// actionDisconnect. The move to Disconnected happens on every call, so the state does not
        /// return to DialogMode on this path.
        /// </summary>
        public override void disconnect()
        {
            #region Code of method WaitSendCardCommand.disconnect
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitSendCardCommand.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitSendCardCommand.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitSendCardCommand.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitSendCardCommand.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitSendCardCommand.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitSendCardCommand.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitSendCardCommand.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitSendCardCommand.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitSendCardCommand.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitSendCardCommand.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitSendCardCommand.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitSendCardCommand.rollback
            // A rollback during the card-command wait is refused like any other request and does
            // not touch the command in flight.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitSendCardCommand.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitSendCardCommand.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitSendCardCommand.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitSendCardCommand.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitSendCardCommand.connected
            // Nothing to do because there is no transition
            #endregion
        }

        /// <summary>
        /// Successful reply: the recovery flag is cleared before
        /// actionProcessResponseSendCardCommand, then the state returns to DialogMode. The pending
        /// event and cancel flags are not cleared on this path.
        /// </summary>
        public override void responseRequest()
        {
            #region Code of method WaitSendCardCommand.responseRequest
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseSendCardCommand();
            Context.setState(new DialogMode(Context));
            #endregion
        }

        /// <summary>
        /// Error reply: the recovery flag and both pending flags are cleared before
        /// actionProcessResponseError, then the state returns to DialogMode rather than ending the
        /// dialog.
        /// </summary>
        public override void responseError()
        {
            #region Code of method WaitSendCardCommand.responseError
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new DialogMode(Context));
            #endregion
        }

        /// <summary>
        /// When conditionCanRestorePendingMessage holds, the sent message is restored and
        /// actionSetPendingSendCardCommand runs before the move to BusyRetryDialogMode. The
        /// recovery and pending-cancel flags are kept on this path.
        /// </summary>
        public override void responseBusy()
        {
            #region Code of method WaitSendCardCommand.responseBusy
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                Context.actionSetPendingSendCardCommand();
                Context.setState(new BusyRetryDialogMode(Context));
            }
            else
            {
                // The message cannot be restored, so the busy reply is handled exactly like
                // responseError and the state returns to DialogMode.
                Context.actionClearRecoveringWrongState();
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new DialogMode(Context));
            }
            #endregion
        }

        /// <summary>
        /// The four branches are checked in order, and the first three all need
        /// conditionCanRestorePendingMessage. If it is false, the last branch returns to DialogMode
        /// with an error regardless of the other flags.
        /// </summary>
        public override void responseWrongState()
        {
            #region Code of method WaitSendCardCommand.responseWrongState
            // Checked first, so a wrong-state reply that arrives while recovery is already in
            // progress ends with an error rather than entering RecoverWrongState a second time.
            // Example: recovery flag false, no pending event, restorable message leads to the
            // third branch; recovery flag true with a restorable message leads here.
            if (Context.conditionIsRecoveringWrongState() && Context.conditionCanRestorePendingMessage())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionClearRecoveringWrongState();
                Context.actionProcessResponseError();
                Context.setState(new DialogMode(Context));
            }
            else if (Context.conditionHasPendingEvent() && Context.conditionCanRestorePendingMessage())
            {
                // An event is already pending, so RecoverWrongState is entered without recording
                // the card command, and the existing pending event is left in place.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // No event is pending, so actionSetPendingSendCardCommand records the card command
                // before the move to RecoverWrongState.
                Context.actionSetPendingSendCardCommand();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // The message cannot be restored: the pending flags are cleared and the error is
                // processed, but unlike the first branch the recovery flag is not cleared here.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new DialogMode(Context));
            }
            #endregion
        }

        /// <summary>
        /// Processes the status notification and calls actionRearmTimeoutTransaction, not the
        /// actionArmTimeoutRequest used on entry. The state stays WaitSendCardCommand, so several
        /// notifications may precede the reply.
        /// </summary>
        public override void notificationStatusChanged()
        {
            #region Code of method WaitSendCardCommand.notificationStatusChanged
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        /// <summary>
        /// The extended product requests below are refused the same way: only
        /// actionErrorRequestInProgress runs and the state is unchanged. This includes a second
        /// sendCardCommand while one is still outstanding.
        /// </summary>
        public override void closeReader()
        {
            #region Code of method WaitSendCardCommand.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitSendCardCommand.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitSendCardCommand.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitSendCardCommand.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitSendCardCommand.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitSendCardCommand.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitSendCardCommand.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitSendCardCommand.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitSendCardCommand.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitSendCardCommand.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitSendCardCommand.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitSendCardCommand.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitSendCardCommand.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitSendCardCommand.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitSendCardCommand.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitSendCardCommand.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitSendCardCommand.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitSendCardCommand.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitSendCardCommand.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitSendCardCommand.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitSendCardCommand.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deviceMaintenance()
        {
            #region Code of method WaitSendCardCommand.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        /// <summary>
        /// Returns a fixed string equal to the class name.
        /// </summary>
        public override string getName()
        {
            return "WaitSendCardCommand";
        }
    }
}
