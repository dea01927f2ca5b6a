/*
 * Keeps the terminal-session state machine in the phase after a balance inquiry request has gone
 * out and before its reply arrives. Each incoming event is dispatched to one override here. Every
 * override reads flags through Context condition methods, runs Context action methods in a fixed
 * order and, once the wait is over, hands control to the next state with Context.setState.
 * Application-side requests are refused with actionErrorRequestInProgress and leave the state
 * unchanged. Reply events from the communication side choose the exit: CommandFinishedInOpen,
 * BusyRetryOpen or RecoverWrongState, with Disconnected reached on disconnect. The pending-event,
 * pending-cancel and recovering-wrong-state markers are shared through Context with those
 * neighbouring states.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the BalanceInquiry response, request sent from Open; back to Open.
    /// </summary>
    public class WaitBalanceInquiry : DefaultState
    {
        /// <summary>
        /// The state holds no fields of its own. The context is passed on to DefaultState, and
        /// every handler below reaches flags and actions through its Context property.
        /// </summary>
        public WaitBalanceInquiry(AbstractContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Runs on entry. The base entry logic runs first, then both pending markers are cleared so
        /// the new wait does not start with a marker left by an earlier command, and the request
        /// timeout is armed last. cancel and responseWrongState later branch on
        /// conditionHasPendingEvent, so dropping the clearing here could change which branch they
        /// take.
        /// </summary>
        public override void enterState()
        {
            #region Code of method WaitBalanceInquiry.enterState
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// Every application-side request except cancel and disconnect gets the same answer in this
        /// state: actionErrorRequestInProgress with no setState call. The machine therefore stays
        /// in WaitBalanceInquiry while the reply is still outstanding.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitBalanceInquiry.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitBalanceInquiry.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitBalanceInquiry.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Cancel takes one of three paths. If the terminal is reported busy, the command is closed
        /// out locally: the markers are cleared, the cancelled-by-ECR error is reported before the
        /// cancel is sent, and the machine moves to CommandFinishedInOpen without waiting for a
        /// reply. If an event is already pending, the cancel is recorded as pending too and then
        /// sent, and the state does not change. Otherwise only the cancel is sent.
        /// </summary>
        public override void cancel()
        {
            #region Code of method WaitBalanceInquiry.cancel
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
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // There is no state change on this path, so the outcome is left to whichever
                // response handler below fires next.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitBalanceInquiry.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitBalanceInquiry.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitBalanceInquiry.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitBalanceInquiry.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitBalanceInquiry.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Disconnect is accepted even in the middle of the wait. The error response for the
        /// outstanding request is sent ahead of actionDisconnect, the markers are cleared, and the
        /// machine ends in Disconnected rather than any CommandFinished state.
        /// </summary>
        public override void disconnect()
        {
            #region Code of method WaitBalanceInquiry.disconnect
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitBalanceInquiry.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitBalanceInquiry.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitBalanceInquiry.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitBalanceInquiry.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitBalanceInquiry.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitBalanceInquiry.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitBalanceInquiry.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitBalanceInquiry.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitBalanceInquiry.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitBalanceInquiry.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitBalanceInquiry.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitBalanceInquiry.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitBalanceInquiry.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitBalanceInquiry.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitBalanceInquiry.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitBalanceInquiry.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitBalanceInquiry.connected
            // Nothing to do because there is no transition
            #endregion
        }

        /// <summary>
        /// A normal reply first resets the recovering-wrong-state marker so that the next command
        /// starts without it. The reply is then handed to actionProcessResponseBalanceInquiry, and
        /// the machine moves to CommandFinishedInOpen. Unlike the error paths, this path does not
        /// clear the pending markers.
        /// </summary>
        public override void responseRequest()
        {
            #region Code of method WaitBalanceInquiry.responseRequest
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseBalanceInquiry();
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        /// <summary>
        /// An error reply takes the same exit as a normal reply. It additionally clears both
        /// pending markers and passes the reply to the generic actionProcessResponseError instead
        /// of the balance-inquiry processor.
        /// </summary>
        public override void responseError()
        {
            #region Code of method WaitBalanceInquiry.responseError
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        /// <summary>
        /// A busy reply is retried only if the sent message can be restored. In that case the
        /// message is restored and the balance inquiry is marked as the pending request before
        /// control passes to BusyRetryOpen. If the message cannot be restored, the command ends
        /// exactly as in responseError.
        /// </summary>
        public override void responseBusy()
        {
            #region Code of method WaitBalanceInquiry.responseBusy
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                Context.actionSetPendingBalanceInquiry();
                Context.setState(new BusyRetryOpen(Context));
            }
            else
            {
                Context.actionClearRecoveringWrongState();
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            #endregion
        }

        /// <summary>
        /// A wrong-state reply is resolved by four ordered checks. Because &amp;&amp;
        /// short-circuits, conditionCanRestorePendingMessage is consulted only after the first test
        /// of each pair holds. Example: not recovering, no pending event, message restorable. The
        /// first two tests fail and the third holds, so the balance inquiry is marked pending and
        /// RecoverWrongState takes over.
        /// </summary>
        public override void responseWrongState()
        {
            #region Code of method WaitBalanceInquiry.responseWrongState
            // A wrong-state reply that arrives while the recovering marker is set ends the command
            // with an error instead of entering RecoverWrongState again.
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
                // An event is already pending, so it is left as it is and no balance-inquiry
                // marker is set before recovery.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionSetPendingBalanceInquiry();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // The message cannot be restored, so no recovery is attempted and the command ends
                // with an error. Unlike the first branch, this path does not reset the recovering
                // marker.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            #endregion
        }

        /// <summary>
        /// Status notifications that arrive during the wait are processed and the transaction
        /// timeout is re-armed. No setState follows, so the reply is still expected in this state.
        /// </summary>
        public override void notificationStatusChanged()
        {
            #region Code of method WaitBalanceInquiry.notificationStatusChanged
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        /// <summary>
        /// The extended requests are refused the same way as the ones above, and the outstanding
        /// wait is left untouched.
        /// </summary>
        public override void closeReader()
        {
            #region Code of method WaitBalanceInquiry.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitBalanceInquiry.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitBalanceInquiry.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitBalanceInquiry.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitBalanceInquiry.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitBalanceInquiry.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// A second balance inquiry sent while one is outstanding is refused like any other request
        /// and does not restart the wait.
        /// </summary>
        public override void balanceInquiry()
        {
            #region Code of method WaitBalanceInquiry.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitBalanceInquiry.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitBalanceInquiry.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitBalanceInquiry.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitBalanceInquiry.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitBalanceInquiry.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitBalanceInquiry.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitBalanceInquiry.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitBalanceInquiry.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitBalanceInquiry.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitBalanceInquiry.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitBalanceInquiry.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitBalanceInquiry.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitBalanceInquiry.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitBalanceInquiry.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deviceMaintenance()
        {
            #region Code of method WaitBalanceInquiry.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        /// <summary>
        /// Returns a fixed name equal to the class name, whatever the context flags are.
        /// </summary>
        public override string getName()
        {
            return "WaitBalanceInquiry";
        }
    }
}
