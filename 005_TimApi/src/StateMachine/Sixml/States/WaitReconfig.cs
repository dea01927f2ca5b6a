/*
 * Waits for the reply to a reconfig request, with the request timeout armed on entry to limit the
 * wait. Until a reply arrives, product-interface calls are rejected with a request-in-progress
 * error, apart from cancel and disconnect. Those two can abort the command or drop the connection.
 * Communication replies pick the next state: a normal reply is processed as a reconfig result, an
 * error reply as an error. A busy or wrong-state reply can mark reconfig pending again and hand
 * over to BusyRetryLoggedIn or RecoverWrongState. The shared Context carries the pending-event,
 * pending-cancel and recovering-wrong-state flags, which are adjusted here before each transition.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the Reconfig response, request sent from LoggedIn (also when it was
    /// pending in Open, which deactivates first); back to LoggedIn.
    /// </summary>
    public class WaitReconfig : DefaultState
    {
        /// <summary>
        /// Stores nothing itself; the Context goes to DefaultState. Each state created below
        /// receives that same Context, so flag changes made here survive the transition.
        /// </summary>
        public WaitReconfig(AbstractContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Base entry logic runs first. Then the pending-event and pending-cancel flags from
        /// earlier states are dropped, and the request timeout is armed for this wait.
        /// </summary>
        public override void enterState()
        {
            #region Code of method WaitReconfig.enterState
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// Rejected while the reconfig request is open: the only effect is the request-in-progress
        /// error, with no state or flag change. Every handler in this region does the same except
        /// cancel and disconnect.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitReconfig.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitReconfig.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitReconfig.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// The branches are tested in order. A busy state aborts the command and ends in
        /// CommandFinishedInClosed. A pending event causes the cancel to be sent and also stored as
        /// pending, with no state change. In all other cases just the cancel is sent, and the state
        /// waits on for the reconfig reply.
        /// </summary>
        public override void cancel()
        {
            #region Code of method WaitReconfig.cancel
            if (Context.conditionIsStateBusy())
            {
                // Pending flags are dropped first so they do not reach the finishing state, then
                // the cancel is reported as coming from the ECR and sent.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // The cancel is recorded as pending on the Context before it is sent, and the
                // state stays the same.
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
            #region Code of method WaitReconfig.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitReconfig.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitReconfig.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitReconfig.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitReconfig.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void disconnect()
        {
            #region Code of method WaitReconfig.disconnect
            // Disconnect works mid-request. An error response is sent first, both pending flags
            // are cleared, the connection is closed and the machine moves to Disconnected.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitReconfig.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitReconfig.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitReconfig.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitReconfig.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitReconfig.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitReconfig.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitReconfig.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitReconfig.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitReconfig.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitReconfig.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// A repeated reconfig call is refused while the first is awaited; it does not restart or
        /// queue a second request.
        /// </summary>
        public override void reconfig()
        {
            #region Code of method WaitReconfig.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitReconfig.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitReconfig.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitReconfig.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitReconfig.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitReconfig.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitReconfig.connected
            // Nothing to do because there is no transition
            #endregion
        }

        /// <summary>
        /// A normal reply clears the recovery flag, is processed as a reconfig result and finishes
        /// the command. The pending-event and pending-cancel flags are not cleared on this path,
        /// unlike the error paths.
        /// </summary>
        public override void responseRequest()
        {
            #region Code of method WaitReconfig.responseRequest
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseReconfig();
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        /// <summary>
        /// An error reply clears all three flags before the error is processed, then moves to
        /// CommandFinishedInClosed.
        /// </summary>
        public override void responseError()
        {
            #region Code of method WaitReconfig.responseError
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method WaitReconfig.responseBusy
            // A retry happens only when the pending message can be restored. In that case the
            // message is restored, reconfig is marked pending and BusyRetryLoggedIn takes over.
            // Otherwise the busy reply is treated exactly like responseError.
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                Context.actionSetPendingReconfig();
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

        public override void responseWrongState()
        {
            #region Code of method WaitReconfig.responseWrongState
            // Four cases in order, the first three all needing conditionCanRestorePendingMessage.
            // With the recovering flag set, the command ends with an error, so recovery is not
            // entered twice. With the flag clear and an event pending, control goes to
            // RecoverWrongState with nothing marked. With the flag clear and no event pending,
            // reconfig is marked pending before the switch. A message that cannot be restored ends
            // with an error.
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
                // No flags change here; the pending event is handed over to RecoverWrongState as
                // it is.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // Reconfig is put on the Context as pending before RecoverWrongState takes over.
                Context.actionSetPendingReconfig();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // Only the pending-event and pending-cancel flags are cleared in this branch; the
                // recovering flag is left untouched before the error is processed.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            #endregion
        }

        public override void notificationStatusChanged()
        {
            #region Code of method WaitReconfig.notificationStatusChanged
            // The notification is processed and the transaction timeout, not the request timeout
            // armed on entry, is rearmed. The state is kept.
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        /// <summary>
        /// Each extended product request from here on is rejected the same way while the reconfig
        /// reply is outstanding, without changing state or flags.
        /// </summary>
        public override void closeReader()
        {
            #region Code of method WaitReconfig.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitReconfig.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitReconfig.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitReconfig.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitReconfig.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitReconfig.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitReconfig.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitReconfig.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitReconfig.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitReconfig.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitReconfig.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitReconfig.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitReconfig.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitReconfig.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitReconfig.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitReconfig.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitReconfig.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitReconfig.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitReconfig.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitReconfig.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitReconfig.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// This is the final rejected request; none of the handlers in this class start a new
        /// command while reconfig is pending.
        /// </summary>
        public override void deviceMaintenance()
        {
            #region Code of method WaitReconfig.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        /// <summary>
        /// Returns the state's fixed name, spelled the same as the class.
        /// </summary>
        public override string getName()
        {
            return "WaitReconfig";
        }
    }
}
