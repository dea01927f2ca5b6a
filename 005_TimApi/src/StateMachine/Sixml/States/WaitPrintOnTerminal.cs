/*
 * Waits for the terminal's answer to a PrintOnTerminal request sent while dialog mode was open,
 * and hands control back to DialogMode when the wait ends, except after a disconnect or a retry or
 * recovery hand-off. Entering clears the pending-event and pending-cancel flags held in the shared
 * context and arms the request timeout. Product calls, including another PrintOnTerminal, are
 * refused with a request-in-progress error and do not change the state. A busy answer with a
 * restorable message is passed to BusyRetryDialogMode with PrintOnTerminal marked as the pending
 * event. A wrong-state answer may start RecoverWrongState.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the PrintOnTerminal response, request sent from DialogMode.
    /// </summary>
    public class WaitPrintOnTerminal : DefaultState
    {
        /// <summary>
        /// Stores nothing itself; the base class keeps the shared context through which all flags,
        /// timeouts and actions below are reached.
        /// </summary>
        public WaitPrintOnTerminal(AbstractContext context)
            : base(context)
        {
        }

        /// <summary>
        /// After the base entry step, the pending flags are reset so that the cancel and response
        /// handlers are not steered by an earlier request. The request timeout is then armed for
        /// this print.
        /// </summary>
        public override void enterState()
        {
            #region Code of method WaitPrintOnTerminal.enterState
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// This call and every other product call below that only reports request-in-progress are
        /// refused, and the print answer is still awaited in this state.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitPrintOnTerminal.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitPrintOnTerminal.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitPrintOnTerminal.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// A cancel is sent in every branch; the branches differ in flag handling and in whether
        /// the machine returns to DialogMode at once.
        /// </summary>
        public override void cancel()
        {
            #region Code of method WaitPrintOnTerminal.cancel
            if (Context.conditionIsStateBusy())
            {
                // When the context reports busy, the print wait is dropped. The flags are cleared,
                // the caller gets a cancelled-by-ECR error, the cancel goes out, and dialog mode
                // resumes without the print answer.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                Context.setState(new DialogMode(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // With an event pending, the cancel is recorded as pending too and the state
                // remains, leaving the outcome to a response handler.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // Otherwise only the cancel is sent; the answer still arrives through a response
                // handler.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitPrintOnTerminal.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitPrintOnTerminal.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitPrintOnTerminal.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitPrintOnTerminal.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitPrintOnTerminal.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void disconnect()
        {
            #region Code of method WaitPrintOnTerminal.disconnect
            // The error for the pending print is reported before the flags are cleared and the
            // link is dropped. The machine ends in Disconnected, not DialogMode.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitPrintOnTerminal.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitPrintOnTerminal.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitPrintOnTerminal.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitPrintOnTerminal.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitPrintOnTerminal.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitPrintOnTerminal.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitPrintOnTerminal.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitPrintOnTerminal.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitPrintOnTerminal.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitPrintOnTerminal.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitPrintOnTerminal.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitPrintOnTerminal.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitPrintOnTerminal.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitPrintOnTerminal.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitPrintOnTerminal.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitPrintOnTerminal.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitPrintOnTerminal.connected
            // Nothing to do because there is no transition
            #endregion
        }

        /// <summary>
        /// On success the recovering flag is cleared, the print answer is processed, and dialog
        /// mode resumes. Only the recovering flag is cleared on this path; the pending flags are
        /// kept.
        /// </summary>
        public override void responseRequest()
        {
            #region Code of method WaitPrintOnTerminal.responseRequest
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponsePrintOnTerminal();
            Context.setState(new DialogMode(Context));
            #endregion
        }

        public override void responseError()
        {
            #region Code of method WaitPrintOnTerminal.responseError
            // An error answer clears the recovering, pending-event and pending-cancel flags,
            // processes the error and returns to DialogMode.
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new DialogMode(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method WaitPrintOnTerminal.responseBusy
            // With a restorable message, the message is restored, PrintOnTerminal is marked as the
            // pending event, and BusyRetryDialogMode takes over. The recovering flag is not
            // cleared on this path.
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                Context.actionSetPendingPrintOnTerminal();
                Context.setState(new BusyRetryDialogMode(Context));
            }
            else
            {
                // Nothing can be retried, so the busy answer ends exactly like responseError.
                Context.actionClearRecoveringWrongState();
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new DialogMode(Context));
            }
            #endregion
        }

        public override void responseWrongState()
        {
            #region Code of method WaitPrintOnTerminal.responseWrongState
            // Checked in order, first match wins; every branch except the last needs a restorable
            // message. If the recovering flag is already set, the print ends with an error instead
            // of entering recovery a second time.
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
                // An existing pending event is kept and recovery starts directly.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // PrintOnTerminal is recorded as the pending event before recovery. Example: no
                // pending event, recovering flag clear, message restorable gives this branch; with
                // the flag set, the first branch applies instead.
                Context.actionSetPendingPrintOnTerminal();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // Used whenever the message cannot be restored, regardless of the flags. It
                // reports the error like responseError but leaves the recovering flag unchanged.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new DialogMode(Context));
            }
            #endregion
        }

        public override void notificationStatusChanged()
        {
            #region Code of method WaitPrintOnTerminal.notificationStatusChanged
            // The status notification is processed in place and the transaction timeout is
            // rearmed; the request timeout armed on entry is a different action and is not
            // rearmed.
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        public override void closeReader()
        {
            #region Code of method WaitPrintOnTerminal.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitPrintOnTerminal.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitPrintOnTerminal.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitPrintOnTerminal.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitPrintOnTerminal.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitPrintOnTerminal.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitPrintOnTerminal.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitPrintOnTerminal.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitPrintOnTerminal.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitPrintOnTerminal.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitPrintOnTerminal.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitPrintOnTerminal.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// A second PrintOnTerminal is refused, not queued, while the first still waits for its
        /// answer.
        /// </summary>
        public override void printOnTerminal()
        {
            #region Code of method WaitPrintOnTerminal.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitPrintOnTerminal.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitPrintOnTerminal.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitPrintOnTerminal.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitPrintOnTerminal.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitPrintOnTerminal.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitPrintOnTerminal.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitPrintOnTerminal.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitPrintOnTerminal.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Refused like every other extended call; a new product call added here needs its own
        /// override to behave differently.
        /// </summary>
        public override void deviceMaintenance()
        {
            #region Code of method WaitPrintOnTerminal.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        public override string getName()
        {
            // Constant name equal to the class name.
            return "WaitPrintOnTerminal";
        }
    }
}
