/*
 * Handles the events that arrive while a reboot request to the terminal is outstanding. It is one
 * of the DefaultState subclasses that share an AbstractContext and act only through it. On entry
 * it clears the pending event and cancel flags and arms the request timeout, then refuses new
 * requests while it waits. A successful reboot response is processed and the connection is closed,
 * ending in Disconnected rather than CommandFinishedInClosed. Busy and wrong-state answers can
 * lead to retry or recovery states, and cancel, timeouts, connection failure and disconnect clear
 * state and end the command.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    
    /// <summary>
    /// Keeps no state of its own; it reads the context's conditions and calls the context's actions
    /// and setState.
    /// </summary>
    public class WaitReboot : DefaultState {
        public WaitReboot(AbstractContext context) : base(context)
        {
        }


        /// <summary>
        /// The base entry logic runs first, then old pending event and cancel flags are dropped so
        /// that the later cancel and wrong-state checks only see this request. The request timeout
        /// is armed last.
        /// </summary>
        public override void enterState(){
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionArmTimeoutRequest();
        }



        /// <summary>
        /// While the reboot is outstanding, a new request gets a request-in-progress error and the
        /// state stays; each handler below that only makes this call behaves the same way.
        /// </summary>
        public override void activate() {
            Context.actionErrorRequestInProgress();
        }

        public override void applicationInformation() {
            Context.actionErrorRequestInProgress();
        }

        public override void balance() {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The cases are tried in order. When the state is busy, the flags are cleared, a
        /// cancelled-by-ECR error is reported, a cancel is sent and the command finishes. When an
        /// event is pending, the cancel is marked pending and then sent. Otherwise a cancel is sent
        /// alone. In the last two cases the state does not change.
        /// </summary>
        public override void cancel() {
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
                Context.actionCancel();
            }
        }

        public override void changeSettings() {
            Context.actionErrorRequestInProgress();
        }

        public override void commit() {
            Context.actionErrorRequestInProgress();
        }

        public override void connect() {
            Context.actionErrorRequestInProgress();
        }

        public override void counterRequest() {
            Context.actionErrorRequestInProgress();
        }

        public override void deactivate() {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// An error response for the outstanding request is sent first, then the flags are cleared,
        /// the connection is closed and the machine moves to Disconnected.
        /// </summary>
        public override void disconnect() {
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
        }

        public override void dccRates() {
            Context.actionErrorRequestInProgress();
        }

        public override void hardwareInformation() {
            Context.actionErrorRequestInProgress();
        }

        public override void initTransaction() {
            Context.actionErrorRequestInProgress();
        }

        public override void initTransactionWithDialog() {
            Context.actionErrorRequestInProgress();
        }

        public override void clientIdentification() {
            Context.actionErrorRequestInProgress();
        }

        public override void login() {
            Context.actionErrorRequestInProgress();
        }

        public override void logout() {
            Context.actionErrorRequestInProgress();
        }

        public override void reboot() {
            Context.actionErrorRequestInProgress();
        }

        public override void reconciliation() {
            Context.actionErrorRequestInProgress();
        }

        public override void receiptRequest() {
            Context.actionErrorRequestInProgress();
        }

        public override void reconfig() {
            Context.actionErrorRequestInProgress();
        }

        public override void rollback() {
            Context.actionErrorRequestInProgress();
        }

        public override void softwareUpdate() {
            Context.actionErrorRequestInProgress();
        }

        public override void systemInformation() {
            Context.actionErrorRequestInProgress();
        }

        public override void transaction() {
            Context.actionErrorRequestInProgress();
        }

        public override void transactionInfoRequest() {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// Nothing happens on this event in this state.
        /// </summary>
        public override void connected() {
        }

        /// <summary>
        /// The pending flags are cleared and the machine moves to ErrorState.
        /// </summary>
        public override void connectFailed() {
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.setState(new ErrorState(Context));
        }

        /// <summary>
        /// Unlike other request states, a successful reboot response also closes the connection and
        /// ends in Disconnected. The recovering-wrong-state flag is cleared before processing, and
        /// the pending flags are not touched on this path.
        /// </summary>
        public override void responseRequest() {
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseReboot();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
        }

        /// <summary>
        /// An error answer clears the recovery flag and both pending flags before it is processed,
        /// then the command finishes in CommandFinishedInClosed.
        /// </summary>
        public override void responseError() {
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInClosed(Context));
        }

        /// <summary>
        /// If the pending message can be restored, it is restored and reboot is marked as the
        /// pending request, so BusyRetryLoggedIn can send it again. Otherwise the busy answer ends
        /// the command with an error after the recovery and pending flags are cleared.
        /// </summary>
        public override void responseBusy() {
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                Context.actionSetPendingReboot();
                Context.setState(new BusyRetryLoggedIn(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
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
        }

        /// <summary>
        /// The order matters. A wrong-state answer that arrives while already recovering, with a
        /// restorable message, ends the command with an error. With an event pending and a
        /// restorable message, the machine goes to RecoverWrongState unchanged. With only a
        /// restorable message, reboot is set as pending first. If nothing can be restored, the
        /// flags are cleared and an error is reported.
        /// </summary>
        public override void responseWrongState() {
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
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionSetPendingReboot();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInClosed(Context));
            }
        }

        /// <summary>
        /// The notification is processed and the transaction timeout is rearmed, without a state
        /// change.
        /// </summary>
        public override void notificationStatusChanged() {
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
        }

        /// <summary>
        /// On request timeout the dead timer is armed before the cancel goes out. The state stays,
        /// so a response or deadTimerTimeout decides what follows.
        /// </summary>
        public override void timeout() {
            Context.actionArmDeadTimer();
            Context.actionCancel();
        }

        /// <summary>
        /// Keep-alive loss clears the flags, reports a connection-lost error and uses the
        /// connection-lost disconnect before moving to Disconnected.
        /// </summary>
        public override void keepAliveTimeout() {
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionErrorConnectionLost();
            Context.actionDisconnectConnectionLost();
            Context.setState(new Disconnected(Context));
        }

        /// <summary>
        /// When the dead timer expires, the flags are cleared, a timeout error is reported and the
        /// connection is closed, ending in Disconnected.
        /// </summary>
        public override void deadTimerTimeout() {
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionErrorTimeout();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
        }

        /// <summary>
        /// Every remaining request type through deviceMaintenance is refused with the same
        /// request-in-progress error.
        /// </summary>
        public override void closeReader() {
            Context.actionErrorRequestInProgress();
        }

        public override void openReader() {
            Context.actionErrorRequestInProgress();
        }

        public override void ejectCard() {
            Context.actionErrorRequestInProgress();
        }

        public override void openMaintenanceWindow() {
            Context.actionErrorRequestInProgress();
        }

        public override void closeMaintenanceWindow() {
            Context.actionErrorRequestInProgress();
        }

        public override void activateServiceMenu() {
            Context.actionErrorRequestInProgress();
        }

        public override void balanceInquiry() {
            Context.actionErrorRequestInProgress();
        }

        public override void openDialogMode() {
            Context.actionErrorRequestInProgress();
        }

        public override void closeDialogMode() {
            Context.actionErrorRequestInProgress();
        }

        public override void showSignatureCapture() {
            Context.actionErrorRequestInProgress();
        }

        public override void showDialog() {
            Context.actionErrorRequestInProgress();
        }

        public override void sendCardCommand() {
            Context.actionErrorRequestInProgress();
        }

        public override void printOnTerminal() {
            Context.actionErrorRequestInProgress();
        }

        public override void loyaltyData() {
            Context.actionErrorRequestInProgress();
        }

        public override void startCheckout() {
            Context.actionErrorRequestInProgress();
        }

        public override void finishCheckout() {
            Context.actionErrorRequestInProgress();
        }

        public override void provideLoyaltyBasket() {
            Context.actionErrorRequestInProgress();
        }

        public override void provideVasResult() {
            Context.actionErrorRequestInProgress();
        }

        public override void mobileTopupIssuerInfo() {
            Context.actionErrorRequestInProgress();
        }

        public override void mobileTopup() {
            Context.actionErrorRequestInProgress();
        }

        public override void ageCheck() {
            Context.actionErrorRequestInProgress();
        }

        public override void deviceMaintenance() {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// Returns a fixed state name equal to the class name.
        /// </summary>
        public override string getName() {
            return "WaitReboot";
        }
    }
}
