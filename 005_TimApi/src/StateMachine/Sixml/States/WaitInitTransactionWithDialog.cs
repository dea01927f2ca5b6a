/*
 * Waits for the terminal's answer to an InitTransactionWithDialog request and turns that answer
 * into the next state. On entry it clears any pending event and pending cancel and arms the
 * transaction timeout. Product-interface requests other than cancel and disconnect are all
 * answered with actionErrorRequestInProgress and never call setState, so the wait continues. The
 * state is left by a busy-state cancel, by disconnect, or by a response event. A response leads to
 * CommandFinishedInOpen, BusyRetryOpen or RecoverWrongState, and most retry or recovery paths
 * first store InitTransactionWithDialog as the pending command through the shared Context.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the InitTransactionWithDialog response, request sent from Open; back to Open.
    /// </summary>
    public class WaitInitTransactionWithDialog : DefaultState
    {
        /// <summary>
        /// Only hands the shared context to DefaultState. Every handler below reads conditions and
        /// performs actions through that Context, so the state object itself holds no data.
        /// </summary>
        public WaitInitTransactionWithDialog(AbstractContext context)
            : base(context)
        {
        }

        public override void enterState()
        {
            #region Code of method WaitInitTransactionWithDialog.enterState
            // The base entry steps run before this state's own steps.
            base.enterState();
            // Leftovers from an earlier command are dropped on entry. Otherwise a stale pending
            // event could steer the conditionHasPendingEvent branches in cancel and
            // responseWrongState.
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            // This wait uses the transaction timeout, which notificationStatusChanged rearms each
            // time the terminal reports a status change.
            Context.actionArmTimeoutTransaction();
            #endregion
        }

        #region Handle events of product interface

        public override void activate()
        {
            #region Code of method WaitInitTransactionWithDialog.activate
            // A new command cannot start while this response is outstanding. The caller gets a
            // request-in-progress error, and the state stays unchanged because setState is not
            // called.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitInitTransactionWithDialog.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitInitTransactionWithDialog.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void cancel()
        {
            #region Code of method WaitInitTransactionWithDialog.cancel
            // Three cases are tested in order. If the context reports a busy state, the command
            // ends at once with a cancelled-by-ECR error. If an event is pending, the cancel is
            // recorded and forwarded but the wait continues. Otherwise the cancel is only
            // forwarded, and the terminal's later response decides the next state.
            if (Context.conditionIsStateBusy())
            {
                // Pending flags are cleared before the error is reported, so nothing queued is
                // carried into CommandFinishedInOpen.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                // actionCancel runs after the cancellation error has been raised, and the state
                // switch comes last.
                Context.actionCancel();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // The cancel is flagged alongside the existing pending event. There is no setState
                // here, so a response is still awaited in this state.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // No pending flag is set. The cancel is only passed on, and whatever response
                // follows takes the normal handlers below.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitInitTransactionWithDialog.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitInitTransactionWithDialog.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitInitTransactionWithDialog.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitInitTransactionWithDialog.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitInitTransactionWithDialog.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void disconnect()
        {
            #region Code of method WaitInitTransactionWithDialog.disconnect
            // The error response for the outstanding request is sent first, while the connection
            // still exists. After that the pending flags are cleared, the link is dropped, and the
            // machine moves to Disconnected.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitInitTransactionWithDialog.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitInitTransactionWithDialog.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitInitTransactionWithDialog.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitInitTransactionWithDialog.initTransactionWithDialog
            // A second InitTransactionWithDialog is refused like any other request, so only one
            // can be in flight in this state.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitInitTransactionWithDialog.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitInitTransactionWithDialog.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitInitTransactionWithDialog.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitInitTransactionWithDialog.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitInitTransactionWithDialog.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitInitTransactionWithDialog.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitInitTransactionWithDialog.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitInitTransactionWithDialog.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitInitTransactionWithDialog.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitInitTransactionWithDialog.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitInitTransactionWithDialog.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitInitTransactionWithDialog.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitInitTransactionWithDialog.connected
            // Nothing to do because there is no transition
            #endregion
        }

        public override void responseRequest()
        {
            #region Code of method WaitInitTransactionWithDialog.responseRequest
            // Clearing the recovering-wrong-state flag on success matters because
            // responseWrongState tests that flag first. A leftover flag would make a later
            // wrong-state answer end with an error instead of recovering.
            Context.actionClearRecoveringWrongState();
            // The response is processed while still in this state, and only then does the machine
            // switch to CommandFinishedInOpen.
            Context.actionProcessResponseInitTransactionWithDialog();
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        public override void responseError()
        {
            #region Code of method WaitInitTransactionWithDialog.responseError
            // An error also drops the pending event and pending cancel, which a successful
            // response leaves alone, before actionProcessResponseError builds the error result.
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method WaitInitTransactionWithDialog.responseBusy
            // If the pending message can be restored, the request is restored, marked as the
            // pending InitTransactionWithDialog and handed to BusyRetryOpen. Otherwise the busy
            // answer is treated like an error response and the command finishes in Open.
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                // This must run after actionRestorePendingMessage and before the switch, so
                // BusyRetryOpen starts with the command already recorded as pending.
                Context.actionSetPendingInitTransactionWithDialog();
                Context.setState(new BusyRetryOpen(Context));
            }
            else
            {
                // This branch has the same steps as responseError, so a busy answer that cannot be
                // retried reaches the caller as an ordinary error.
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
            #region Code of method WaitInitTransactionWithDialog.responseWrongState
            // Branch order matters because conditionCanRestorePendingMessage appears in the first
            // three tests. Example: the recovering flag is clear, no event is pending and the
            // message is restorable, so the first two tests fail and the third branch marks
            // InitTransactionWithDialog pending and enters RecoverWrongState. If the flag is set
            // and another wrong-state answer arrives, the first branch ends the command with an
            // error instead of recovering again.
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
                // An event that is already pending is kept as it is and not replaced by this
                // command before recovery starts.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionSetPendingInitTransactionWithDialog();
                // setState follows actionSetPendingInitTransactionWithDialog, so RecoverWrongState
                // is entered with the command already recorded.
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // Without a restorable message there is nothing to recover, so the pending flags
                // are dropped and the answer is reported as an error.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            #endregion
        }

        public override void notificationStatusChanged()
        {
            #region Code of method WaitInitTransactionWithDialog.notificationStatusChanged
            // A status notification keeps the wait alive. After processing it, the transaction
            // timeout is rearmed, and setState is not called.
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        public override void closeReader()
        {
            #region Code of method WaitInitTransactionWithDialog.closeReader
            // The extended requests below are refused the same way while the response is awaited,
            // and none of them changes state.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitInitTransactionWithDialog.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitInitTransactionWithDialog.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitInitTransactionWithDialog.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitInitTransactionWithDialog.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitInitTransactionWithDialog.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitInitTransactionWithDialog.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitInitTransactionWithDialog.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitInitTransactionWithDialog.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitInitTransactionWithDialog.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitInitTransactionWithDialog.showDialog
            // A dialog cannot be shown while this request waits, even though the pending command
            // itself uses a dialog.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitInitTransactionWithDialog.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitInitTransactionWithDialog.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitInitTransactionWithDialog.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitInitTransactionWithDialog.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitInitTransactionWithDialog.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitInitTransactionWithDialog.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitInitTransactionWithDialog.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitInitTransactionWithDialog.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitInitTransactionWithDialog.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitInitTransactionWithDialog.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deviceMaintenance()
        {
            #region Code of method WaitInitTransactionWithDialog.deviceMaintenance
            // This is the last extended request, and like the rest it only reports
            // request-in-progress.
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        public override string getName()
        {
            // The returned name matches the class name exactly.
            return "WaitInitTransactionWithDialog";
        }
    }
}
