/*
 * Handles each event the SIXml state machine can receive while a balance request awaits the
 * terminal's reply. It mirrors WaitApplicationInformation step for step, except for two things:
 * the success path processes a balance reply, and busy and wrong-state replies set a balance
 * marker. State is kept in the shared Context, not in the class: pending event and cancel flags,
 * the recovering-wrong-state flag, the restorable message and the timeouts. New commands are
 * refused with a request-in-progress error. Replies and errors end in CommandFinishedInClosed,
 * busy can lead to BusyRetryLoggedIn, wrong-state to RecoverWrongState, and disconnect to
 * Disconnected.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the Balance response, request sent from LoggedIn (also when it was
    /// pending in Open, which deactivates first); back to LoggedIn.
    /// </summary>
    public class WaitBalance : DefaultState
    {
        /// <summary>
        /// The context goes to DefaultState; all reads and writes below use that shared Context.
        /// </summary>
        public WaitBalance(AbstractContext context)
            : base(context)
        {
        }

        /// <summary>
        /// On entry the base step runs first. Leftover pending event and pending cancel flags from
        /// an earlier command are then cleared, because cancel and responseWrongState branch on
        /// them, and the request timeout is armed.
        /// </summary>
        public override void enterState()
        {
            #region Code of method WaitBalance.enterState
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// Refused with a request-in-progress error and no state change; every product-interface
        /// handler in this class follows this pattern except cancel and disconnect.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitBalance.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitBalance.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitBalance.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// There are three outcomes, tested in order. A busy state ends the command straight away
        /// as cancelled by the ECR, in CommandFinishedInClosed. A pending event gets a pending
        /// cancel recorded and the cancel sent. Otherwise only the cancel is sent. In the last two
        /// cases this state stays current and keeps waiting for the balance reply.
        /// </summary>
        public override void cancel()
        {
            #region Code of method WaitBalance.cancel
            if (Context.conditionIsStateBusy())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                // The cancelled-by-ECR error is reported before the cancel is sent and before the
                // transition, with both pending flags already cleared.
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
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitBalance.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitBalance.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitBalance.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitBalance.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitBalance.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Disconnect always proceeds: an error response is sent for the open balance request,
        /// pending flags are cleared and the link is closed. Only then does Disconnected become
        /// current.
        /// </summary>
        public override void disconnect()
        {
            #region Code of method WaitBalance.disconnect
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitBalance.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitBalance.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitBalance.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitBalance.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitBalance.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitBalance.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitBalance.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitBalance.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitBalance.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitBalance.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitBalance.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitBalance.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitBalance.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitBalance.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitBalance.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitBalance.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitBalance.connected
            // Nothing to do because there is no transition
            #endregion
        }

        /// <summary>
        /// On a regular reply the recovering flag is cleared so it cannot carry over to the next
        /// request. The reply is then processed as a balance result, and CommandFinishedInClosed
        /// takes over.
        /// </summary>
        public override void responseRequest()
        {
            #region Code of method WaitBalance.responseRequest
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseBalance();
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        /// <summary>
        /// An error reply resets the recovering flag and both pending flags before processing, as
        /// nothing is retried or recovered after it; the end state is CommandFinishedInClosed.
        /// </summary>
        public override void responseError()
        {
            #region Code of method WaitBalance.responseError
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        /// <summary>
        /// A retry is possible only with a restorable message: it is restored, the balance request
        /// is marked pending and BusyRetryLoggedIn takes over. Otherwise the busy reply takes the
        /// same path as responseError.
        /// </summary>
        public override void responseBusy()
        {
            #region Code of method WaitBalance.responseBusy
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                // The balance marker tells the retry state which request to repeat.
                Context.actionSetPendingBalance();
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
            #endregion
        }

        /// <summary>
        /// The first matching branch wins. For example, with the recovering flag clear, an event
        /// pending and a restorable message, the second branch goes to RecoverWrongState and keeps
        /// the pending event untouched. In the same case without a pending event, the third branch
        /// first marks balance as pending. With the recovering flag set and a restorable message,
        /// the first branch ends with an error, so a wrong-state reply during recovery does not
        /// trigger another one. An unrestorable message always lands in the last branch.
        /// </summary>
        public override void responseWrongState()
        {
            #region Code of method WaitBalance.responseWrongState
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
                Context.actionSetPendingBalance();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // With nothing to restore, the pending flags are dropped and the wrong-state reply
                // is reported as an error in CommandFinishedInClosed.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            #endregion
        }

        /// <summary>
        /// Status notifications are processed and the transaction timeout is rearmed without a
        /// transition, so the balance request remains open.
        /// </summary>
        public override void notificationStatusChanged()
        {
            #region Code of method WaitBalance.notificationStatusChanged
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        /// <summary>
        /// Extended product commands are refused with the same request-in-progress error as the
        /// basic commands.
        /// </summary>
        public override void closeReader()
        {
            #region Code of method WaitBalance.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitBalance.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitBalance.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitBalance.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitBalance.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitBalance.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitBalance.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitBalance.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitBalance.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitBalance.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitBalance.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitBalance.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitBalance.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitBalance.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitBalance.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitBalance.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitBalance.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitBalance.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitBalance.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitBalance.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitBalance.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deviceMaintenance()
        {
            #region Code of method WaitBalance.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        /// <summary>
        /// Returns this state's constant name.
        /// </summary>
        public override string getName()
        {
            return "WaitBalance";
        }
    }
}
