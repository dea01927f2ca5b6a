/*
 * Waits for the terminal's answer to a LoyaltyData request and picks the next state from that
 * answer. On entry it clears any pending event and pending cancel and arms the request timeout,
 * while notificationStatusChanged rearms the transaction timeout. Every product-interface request
 * except cancel and disconnect is refused through actionErrorRequestInProgress without a state
 * change. Response events move the machine to CommandFinishedInOpen, BusyRetryOpen or
 * RecoverWrongState. The busy path and one wrong-state path record LoyaltyData as the pending
 * command through the shared Context before switching.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the LoyaltyData response, request sent from Open; back to Open.
    /// </summary>
    public class WaitLoyaltyData : DefaultState
    {
        /// <summary>
        /// The constructor only forwards the context to DefaultState. All decisions below go
        /// through Context conditions and actions.
        /// </summary>
        public WaitLoyaltyData(AbstractContext context)
            : base(context)
        {
        }

        public override void enterState()
        {
            #region Code of method WaitLoyaltyData.enterState
            // The base entry logic runs before the state-specific steps.
            base.enterState();
            // Clearing here stops a pending event or cancel from an earlier command from affecting
            // the branches in cancel and responseWrongState.
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            // Unlike WaitInitTransactionWithDialog, this state arms the request timeout rather
            // than the transaction timeout on entry.
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        public override void activate()
        {
            #region Code of method WaitLoyaltyData.activate
            // Starting another command is refused with a request-in-progress error, and the
            // machine keeps waiting for the LoyaltyData response.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitLoyaltyData.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitLoyaltyData.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void cancel()
        {
            #region Code of method WaitLoyaltyData.cancel
            // If the context reports a busy state, the command finishes now with a
            // cancelled-by-ECR error. If an event is pending, the cancel is flagged and forwarded.
            // Otherwise it is only forwarded. In the last two cases setState is not called, and a
            // later response picks the next state.
            if (Context.conditionIsStateBusy())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                // The ECR cancellation is reported after the pending flags are gone and before
                // actionCancel and the switch to CommandFinishedInOpen.
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // The cancel flag is set next to the pending event, and the state stays
                // WaitLoyaltyData.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitLoyaltyData.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitLoyaltyData.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitLoyaltyData.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitLoyaltyData.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitLoyaltyData.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void disconnect()
        {
            #region Code of method WaitLoyaltyData.disconnect
            // The outstanding request is answered with an error before actionDisconnect runs. The
            // pending flags are cleared, and then the machine enters Disconnected.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitLoyaltyData.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitLoyaltyData.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitLoyaltyData.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitLoyaltyData.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitLoyaltyData.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitLoyaltyData.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitLoyaltyData.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitLoyaltyData.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitLoyaltyData.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitLoyaltyData.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitLoyaltyData.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitLoyaltyData.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitLoyaltyData.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitLoyaltyData.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitLoyaltyData.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitLoyaltyData.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitLoyaltyData.connected
            // Nothing to do because there is no transition
            #endregion
        }

        public override void responseRequest()
        {
            #region Code of method WaitLoyaltyData.responseRequest
            Context.actionClearRecoveringWrongState();
            // The LoyaltyData result is processed first, and the recovering-wrong-state flag
            // cleared before it means a later wrong-state answer is not mistaken for a failed
            // recovery.
            Context.actionProcessResponseLoyaltyData();
            // Success always returns the machine to Open through CommandFinishedInOpen.
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        public override void responseError()
        {
            #region Code of method WaitLoyaltyData.responseError
            Context.actionClearRecoveringWrongState();
            // On an error response, the pending event and cancel are discarded so no queued work
            // follows the failed command.
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method WaitLoyaltyData.responseBusy
            // A busy answer is retried only when the pending message can be restored. In that case
            // the message is restored, LoyaltyData is marked pending, and BusyRetryOpen takes
            // over. Otherwise the command finishes with an error.
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                // The pending command is recorded after the restore and before setState, so
                // BusyRetryOpen is entered with it already recorded.
                Context.actionSetPendingLoyaltyData();
                Context.setState(new BusyRetryOpen(Context));
            }
            else
            {
                // This branch matches responseError: the flags are cleared, an error result is
                // produced, and the machine finishes in Open.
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
            #region Code of method WaitLoyaltyData.responseWrongState
            // Worked case: the message is restorable but no event is pending and the recovering
            // flag is clear. The first two tests fail, and the third marks LoyaltyData pending and
            // enters RecoverWrongState. With the flag set, the same answer ends the command with
            // an error. Moving the first branch lower would allow recovery to repeat.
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
                // The existing pending event is kept, and LoyaltyData is not recorded over it.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionSetPendingLoyaltyData();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // No restorable message means no recovery is possible, so the pending flags are
                // dropped and an error result finishes the command.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            #endregion
        }

        public override void notificationStatusChanged()
        {
            #region Code of method WaitLoyaltyData.notificationStatusChanged
            // The status change is processed, and then the transaction timeout is rearmed, not the
            // request timeout armed in enterState. The state stays the same.
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        public override void closeReader()
        {
            #region Code of method WaitLoyaltyData.closeReader
            // The extended requests are rejected while LoyaltyData is outstanding, and none of
            // them calls setState.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitLoyaltyData.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitLoyaltyData.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitLoyaltyData.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitLoyaltyData.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitLoyaltyData.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitLoyaltyData.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitLoyaltyData.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitLoyaltyData.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitLoyaltyData.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitLoyaltyData.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitLoyaltyData.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitLoyaltyData.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitLoyaltyData.loyaltyData
            // A repeated LoyaltyData request is refused, so only one can wait for its response at
            // a time.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitLoyaltyData.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitLoyaltyData.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitLoyaltyData.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitLoyaltyData.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitLoyaltyData.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitLoyaltyData.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitLoyaltyData.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deviceMaintenance()
        {
            #region Code of method WaitLoyaltyData.deviceMaintenance
            // This is the final extended request, and it is refused like the others.
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        public override string getName()
        {
            // The name returned is the class name as a fixed string.
            return "WaitLoyaltyData";
        }
    }
}
