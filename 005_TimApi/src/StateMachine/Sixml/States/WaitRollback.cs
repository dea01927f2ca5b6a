/*
 * Handles events while a rollback request is outstanding. enterState clears the pending event and
 * pending cancel flags, then arms the request timeout, and the state waits for a
 * communication-interface event. A normal reply, an error reply, or a busy or wrong-state reply
 * whose message cannot be restored ends in CommandFinishedInOpen. A restorable busy reply goes to
 * BusyRetryOpen and a restorable wrong-state reply goes to RecoverWrongState. A timeout resends
 * while conditionCanRepeatRequest allows and otherwise disconnects. Every product request shown
 * here other than cancel and disconnect is refused with actionErrorRequestInProgress and causes no
 * state change.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the Rollback response, request sent from WaitForCommit or Open; back to Open.
    /// A timed out rollback is repeated like a timed out commit (WaitCommit).
    /// </summary>
    public class WaitRollback : DefaultState
    {
        /// <summary>
        /// Hands the shared context to DefaultState. Every handler below reaches its actions,
        /// conditions and setState through Context.
        /// </summary>
        public WaitRollback(AbstractContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Runs the base entry steps first. It then clears the pending event and pending cancel
        /// flags, and only after that calls actionArmTimeoutRequest, so the timer is armed with
        /// both flags already empty.
        /// </summary>
        public override void enterState()
        {
            #region Code of method WaitRollback.enterState
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// Refused while the rollback is outstanding. actionErrorRequestInProgress reports the
        /// error and no setState follows, so the wait, its timer and the pending flags stay as they
        /// were. Each request handler below that makes only this call behaves the same way.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitRollback.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitRollback.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitRollback.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Chooses one of three paths, tested in order: the state is busy, an event is pending, or
        /// neither.
        /// </summary>
        public override void cancel()
        {
            #region Code of method WaitRollback.cancel
            // Busy case: both pending flags are cleared before actionErrorCancelledByEcr runs.
            // actionCancel then runs and the state moves to CommandFinishedInOpen without waiting
            // for the rollback reply.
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
                // Not busy but an event is pending: actionSetPendingCancel records the cancel
                // before actionCancel runs. No setState follows, so the reply or timeout handlers
                // below decide the next state.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // Neither busy nor holding a pending event: only actionCancel runs. No flag is set
                // and the state keeps waiting for the reply or the timeout.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitRollback.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitRollback.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitRollback.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitRollback.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitRollback.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Reports the disconnect error response first, then clears both pending flags and calls
        /// actionDisconnect. The move to Disconnected happens on every call, so a rollback reply
        /// arriving afterwards is not handled by this state.
        /// </summary>
        public override void disconnect()
        {
            #region Code of method WaitRollback.disconnect
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitRollback.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitRollback.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitRollback.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitRollback.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitRollback.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitRollback.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitRollback.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitRollback.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitRollback.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitRollback.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitRollback.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitRollback.rollback
            // A second rollback during the wait is refused like any other request. It neither
            // restarts nor replaces the rollback already sent.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitRollback.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitRollback.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitRollback.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitRollback.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitRollback.connected
            // Nothing to do because there is no transition
            #endregion
        }

        /// <summary>
        /// Successful reply: the wrong-state recovery flag is cleared before
        /// actionProcessResponseRollback, then the wait ends in CommandFinishedInOpen. Unlike the
        /// error paths, this path leaves the pending event and cancel flags as they are.
        /// </summary>
        public override void responseRequest()
        {
            #region Code of method WaitRollback.responseRequest
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseRollback();
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        /// <summary>
        /// Error reply: clears the recovery flag and both pending flags before
        /// actionProcessResponseError, so no event or cancel is still recorded when the error is
        /// processed. The state then becomes CommandFinishedInOpen.
        /// </summary>
        public override void responseError()
        {
            #region Code of method WaitRollback.responseError
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        /// <summary>
        /// When conditionCanRestorePendingMessage holds, the sent message is restored and
        /// actionSetPendingRollback runs before the move to BusyRetryOpen. The recovery and
        /// pending-cancel flags are not cleared on this path.
        /// </summary>
        public override void responseBusy()
        {
            #region Code of method WaitRollback.responseBusy
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                Context.actionSetPendingRollback();
                Context.setState(new BusyRetryOpen(Context));
            }
            else
            {
                // The message cannot be restored, so the busy reply is handled exactly like
                // responseError: the same three clears, actionProcessResponseError, and
                // CommandFinishedInOpen.
                Context.actionClearRecoveringWrongState();
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            #endregion
        }

        /// <summary>
        /// The four branches are tested in order, and the first three all require
        /// conditionCanRestorePendingMessage. When that condition is false, the last branch ends
        /// the request with an error whatever the recovery or pending-event flags say.
        /// </summary>
        public override void responseWrongState()
        {
            #region Code of method WaitRollback.responseWrongState
            // Tested first, so a wrong-state reply that arrives while
            // conditionIsRecoveringWrongState holds ends with an error instead of entering
            // RecoverWrongState again, even if an event is pending. Example: with the recovery
            // flag false, no pending event and a restorable message, the third branch runs. With
            // the recovery flag true, this branch runs instead.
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
                // An event is already pending, so RecoverWrongState is entered without calling
                // actionSetPendingRollback, and the existing pending event is left in place.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // No event is pending yet, so actionSetPendingRollback records the rollback before
                // the move to RecoverWrongState.
                Context.actionSetPendingRollback();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // The message cannot be restored: the request ends with an error as in
                // responseError, but this branch does not call actionClearRecoveringWrongState.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            #endregion
        }

        /// <summary>
        /// Processes the status notification, then calls actionRearmTimeoutTransaction rather than
        /// the actionArmTimeoutRequest used on entry. The state does not change, so any number of
        /// notifications may arrive before the reply.
        /// </summary>
        public override void notificationStatusChanged()
        {
            #region Code of method WaitRollback.notificationStatusChanged
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }

        public override void timeout()
        {
            #region Code of method WaitRollback.timeout
            // While conditionCanRepeatRequest holds, actionRepeatRequest resends and setState
            // receives a new WaitRollback instance, so the wait continues in a fresh state object
            // instead of returning with no transition.
            if (Context.conditionCanRepeatRequest())
            {
                Context.actionRepeatRequest();
                Context.setState(new WaitRollback(Context));
            }
            else
            {
                // No repeat is allowed: both pending flags are cleared, actionErrorTimeout reports
                // the failure, and actionDisconnect runs. Unlike the reply paths, this path ends
                // in Disconnected, not CommandFinishedInOpen.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorTimeout();
                Context.actionDisconnect();
                Context.setState(new Disconnected(Context));
            }
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        /// <summary>
        /// Each extended product request below is refused the same way: only
        /// actionErrorRequestInProgress runs and the state remains WaitRollback.
        /// </summary>
        public override void closeReader()
        {
            #region Code of method WaitRollback.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitRollback.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitRollback.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitRollback.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitRollback.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitRollback.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitRollback.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitRollback.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitRollback.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitRollback.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitRollback.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitRollback.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitRollback.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitRollback.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitRollback.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitRollback.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitRollback.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitRollback.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitRollback.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitRollback.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitRollback.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deviceMaintenance()
        {
            #region Code of method WaitRollback.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        /// <summary>
        /// Returns a fixed string equal to the class name.
        /// </summary>
        public override string getName()
        {
            return "WaitRollback";
        }
    }
}
