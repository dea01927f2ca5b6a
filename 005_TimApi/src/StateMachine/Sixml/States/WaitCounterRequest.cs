/*
 * Keeps the state machine here while one counter request is outstanding. Product-interface
 * requests other than cancel and disconnect are refused with actionErrorRequestInProgress, and the
 * machine stays in this state. Replies from the communication side decide the next state: a normal
 * reply or an error ends in CommandFinishedInOpen, a busy reply whose message can be restored goes
 * to BusyRetryOpen, and a wrong-state reply may go to RecoverWrongState. Every flag the branches
 * test (pending event, pending cancel and recovering wrong state) is read and changed through the
 * shared Context, so the class holds no data of its own. Each transition is made by
 * Context.setState with a new state object as the last step of its handler.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the CounterRequest response, request sent from Open; back to Open.
    /// </summary>
    public class WaitCounterRequest : DefaultState
    {
        /// <summary>
        /// The class declares no fields. A new instance created by setState therefore starts with
        /// nothing of its own, and all flags are kept behind the Context given to the base
        /// constructor.
        /// </summary>
        public WaitCounterRequest(AbstractContext context)
            : base(context)
        {
        }

        public override void enterState()
        {
            #region Code of method WaitCounterRequest.enterState
            // The base entry logic runs first. The pending-event and pending-cancel flags are then
            // cleared, and only after that is the request timeout armed, so the timer starts with
            // both flags clear.
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// Each product-interface request in this class, extended ones included, calls only
        /// actionErrorRequestInProgress and leaves the state unchanged. The exceptions are cancel
        /// and disconnect. This leaves the outstanding counter request undisturbed.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitCounterRequest.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitCounterRequest.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitCounterRequest.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void cancel()
        {
            #region Code of method WaitCounterRequest.cancel
            // The checks run in order and the first match wins. A busy state ends the command at
            // once. A pending event only records the cancel for later. Otherwise the cancel is
            // passed on while the machine keeps waiting.
            if (Context.conditionIsStateBusy())
            {
                // The flags are cleared and the cancel error reported before actionCancel and the
                // switch to CommandFinishedInOpen. The finished state therefore starts without a
                // leftover pending cancel.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // The pending-cancel flag is set before actionCancel. No state change happens
                // here, so the next reply is still handled by this state's response handlers.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // When there is neither a busy state nor a pending event, the cancel is only
                // forwarded. The flags stay as they are and the state does not change.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitCounterRequest.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitCounterRequest.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitCounterRequest.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// A second counter request while one is outstanding is refused like the other requests,
        /// and nothing is queued for it.
        /// </summary>
        public override void counterRequest()
        {
            #region Code of method WaitCounterRequest.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitCounterRequest.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void disconnect()
        {
            #region Code of method WaitCounterRequest.disconnect
            // The error response for the open request is sent before the flags are cleared and
            // actionDisconnect runs. Disconnected is entered last, so no pending cancel or event
            // is carried into it.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitCounterRequest.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitCounterRequest.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitCounterRequest.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitCounterRequest.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitCounterRequest.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitCounterRequest.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitCounterRequest.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitCounterRequest.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitCounterRequest.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitCounterRequest.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitCounterRequest.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitCounterRequest.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitCounterRequest.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitCounterRequest.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitCounterRequest.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitCounterRequest.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        /// <summary>
        /// The connected event is accepted and ignored. This state neither changes nor arms
        /// anything for it.
        /// </summary>
        public override void connected()
        {
            #region Code of method WaitCounterRequest.connected
            // Nothing to do because there is no transition
            #endregion
        }

        public override void responseRequest()
        {
            #region Code of method WaitCounterRequest.responseRequest
            // The recovering flag is cleared first. A later responseWrongState therefore does not
            // take its first branch because of this finished request.
            Context.actionClearRecoveringWrongState();
            // Unlike responseError, this handler does not clear the pending-event and
            // pending-cancel flags before the reply is processed and the command finishes in
            // CommandFinishedInOpen.
            Context.actionProcessResponseCounterRequest();
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        public override void responseError()
        {
            #region Code of method WaitCounterRequest.responseError
            // All three flags are reset before the error is processed, so CommandFinishedInOpen is
            // entered with no recovery, pending event or pending cancel still set.
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method WaitCounterRequest.responseBusy
            // A busy reply is retried only when the sent message can be restored. Otherwise it is
            // handled the same way as responseError.
            if (Context.conditionCanRestorePendingMessage())
            {
                // The message is restored and the counter request marked pending before the
                // switch, so BusyRetryOpen is entered with both already done.
                Context.actionRestorePendingMessage();
                Context.actionSetPendingCounterRequest();
                Context.setState(new BusyRetryOpen(Context));
            }
            else
            {
                // This is the same cleanup as responseError: the three flags are reset, the error
                // is processed, and the command ends in CommandFinishedInOpen.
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
            #region Code of method WaitCounterRequest.responseWrongState
            // The branches are tried from top to bottom. Example: with recovering set and the
            // message restorable, the first branch ends the command with an error. With recovering
            // set but the message not restorable, all three guarded branches are skipped, because
            // each needs conditionCanRestorePendingMessage, so the last branch runs.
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
                // With a pending event set, RecoverWrongState is entered without marking the
                // counter request pending, and the existing pending event is left in place.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // With no pending event, the counter request itself is marked pending before
                // RecoverWrongState is entered.
                Context.actionSetPendingCounterRequest();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // This branch is reached whenever the message cannot be restored, whatever the
                // recovering flag says. Here the recovering flag is not cleared, unlike in the
                // first branch.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            #endregion
        }

        /// <summary>
        /// The machine stays in this state. The status change is processed first, and then the
        /// transaction timeout is rearmed, not the request timeout armed on entry.
        /// </summary>
        public override void notificationStatusChanged()
        {
            #region Code of method WaitCounterRequest.notificationStatusChanged
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        /// <summary>
        /// Reader, dialog, checkout and the other extended requests follow the same rule as the
        /// basic product requests: each is refused with actionErrorRequestInProgress and causes no
        /// transition.
        /// </summary>
        public override void closeReader()
        {
            #region Code of method WaitCounterRequest.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitCounterRequest.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitCounterRequest.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitCounterRequest.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitCounterRequest.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitCounterRequest.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitCounterRequest.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitCounterRequest.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitCounterRequest.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitCounterRequest.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitCounterRequest.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitCounterRequest.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitCounterRequest.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitCounterRequest.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitCounterRequest.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitCounterRequest.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitCounterRequest.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitCounterRequest.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitCounterRequest.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitCounterRequest.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitCounterRequest.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Like the rest of the extended requests, deviceMaintenance is refused while the counter
        /// request is outstanding.
        /// </summary>
        public override void deviceMaintenance()
        {
            #region Code of method WaitCounterRequest.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        /// <summary>
        /// This returns a fixed literal rather than a name taken from the type, so renaming the
        /// class leaves the string unchanged.
        /// </summary>
        public override string getName()
        {
            return "WaitCounterRequest";
        }
    }
}
