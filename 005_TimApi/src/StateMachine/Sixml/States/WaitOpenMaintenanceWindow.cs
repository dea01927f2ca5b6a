/*
 * Handles each product and communication event while an OpenMaintenanceWindow request is
 * outstanding. Unlike WaitOpenDialogMode, it clears the pending event and pending cancel on entry.
 * Every path that finishes the command, success or failure, leads to CommandFinishedInClosed. A
 * busy reply retries through BusyRetryLoggedIn, and a wrong-state reply recovers through
 * RecoverWrongState. Product requests other than cancel and disconnect are answered with
 * actionErrorRequestInProgress and leave the state in place. The shared Context holds the
 * pending-event, pending-cancel and recovering-wrong-state flags that these handlers test, set and
 * clear.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the OpenMaintenanceWindow response, request sent from LoggedIn (also when it was
    /// pending in Open, which deactivates first); back to LoggedIn.
    /// </summary>
    public class WaitOpenMaintenanceWindow : DefaultState
    {
        /// <summary>
        /// Only passes the shared context to DefaultState. The flag clearing and the request timer
        /// happen in enterState, not here.
        /// </summary>
        public WaitOpenMaintenanceWindow(AbstractContext context)
            : base(context)
        {
        }

        public override void enterState()
        {
            #region Code of method WaitOpenMaintenanceWindow.enterState
            base.enterState();
            // Both pending flags are cleared before the timer starts. Whatever state came before,
            // this wait therefore begins with no queued event and no queued cancel.
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            // The timer is armed last, after the base entry steps and the flag clearing. Among
            // this class's handlers, only notificationStatusChanged touches it again.
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        public override void activate()
        {
            #region Code of method WaitOpenMaintenanceWindow.activate
            // Rejected with no state change. The same rejection is used by every product request
            // here except cancel and disconnect, so the outstanding request is never replaced.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitOpenMaintenanceWindow.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitOpenMaintenanceWindow.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void cancel()
        {
            #region Code of method WaitOpenMaintenanceWindow.cancel
            // Checked in order. A busy state ends the command at once, a queued event gets a
            // pending cancel beside it, and otherwise the cancel is only passed on.
            if (Context.conditionIsStateBusy())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                // Both pending flags are cleared before the cancelled-by-ECR error is reported.
                // The machine then settles in CommandFinishedInClosed, the same target as every
                // other finish path in this class.
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // The cancel is recorded as pending and actionCancel is still issued. The state
                // does not change, so the OpenMaintenanceWindow response is still awaited here.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // Neither busy nor queued: the cancel goes out without touching any flag, and this
                // state keeps waiting for a response event.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitOpenMaintenanceWindow.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitOpenMaintenanceWindow.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitOpenMaintenanceWindow.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitOpenMaintenanceWindow.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitOpenMaintenanceWindow.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void disconnect()
        {
            #region Code of method WaitOpenMaintenanceWindow.disconnect
            // Disconnect is the one product event honoured mid-request. The error response is sent
            // before the pending flags are cleared and the link is dropped, so Disconnected starts
            // with nothing queued.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitOpenMaintenanceWindow.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitOpenMaintenanceWindow.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitOpenMaintenanceWindow.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitOpenMaintenanceWindow.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitOpenMaintenanceWindow.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitOpenMaintenanceWindow.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitOpenMaintenanceWindow.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitOpenMaintenanceWindow.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitOpenMaintenanceWindow.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitOpenMaintenanceWindow.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitOpenMaintenanceWindow.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitOpenMaintenanceWindow.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitOpenMaintenanceWindow.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitOpenMaintenanceWindow.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitOpenMaintenanceWindow.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitOpenMaintenanceWindow.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitOpenMaintenanceWindow.connected
            // Nothing to do because there is no transition
            #endregion
        }

        public override void responseRequest()
        {
            #region Code of method WaitOpenMaintenanceWindow.responseRequest
            // The recovering flag is cleared on success, so a later wrong-state reply is not taken
            // by the first branch of responseWrongState as a repeat failure during recovery.
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseOpenMaintenanceWindow();
            // The pending flags are not touched here, and success ends in CommandFinishedInClosed,
            // the same target as the error paths below.
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        public override void responseError()
        {
            #region Code of method WaitOpenMaintenanceWindow.responseError
            // Error reply: the recovering flag and both pending flags are cleared before the error
            // is processed, leaving nothing queued in CommandFinishedInClosed.
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method WaitOpenMaintenanceWindow.responseBusy
            // There is only one retry branch, unlike WaitOpenDialogMode. Whether or not an event
            // is queued, the saved message is restored and OpenMaintenanceWindow is set as the
            // pending event before BusyRetryLoggedIn takes over.
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                Context.actionSetPendingOpenMaintenanceWindow();
                Context.setState(new BusyRetryLoggedIn(Context));
            }
            else
            {
                // Nothing can be restored, so no retry is possible. The busy reply is finished
                // exactly like responseError: all three flags are cleared, the error is processed,
                // and the machine moves to CommandFinishedInClosed.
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
            #region Code of method WaitOpenMaintenanceWindow.responseWrongState
            // Branch order matters. The already-recovering test comes before the pending-event
            // test, so a second wrong-state reply during recovery ends the command even when a
            // pending event exists, instead of entering RecoverWrongState again.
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
                // An event is already queued and a restore is possible, so the queued event is
                // kept and only the state changes to RecoverWrongState.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // Nothing is queued, so OpenMaintenanceWindow becomes the pending event before
                // recovery starts. This matches what responseBusy sets before BusyRetryLoggedIn.
                Context.actionSetPendingOpenMaintenanceWindow();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // Restoring is impossible: both pending flags are cleared, the wrong-state reply
                // is processed as an error, and the command finishes in CommandFinishedInClosed.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            #endregion
        }

        public override void notificationStatusChanged()
        {
            #region Code of method WaitOpenMaintenanceWindow.notificationStatusChanged
            // A status notification keeps the wait going. It is processed and the timer is
            // rearmed, with no state change and no effect on the pending flags.
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        public override void closeReader()
        {
            #region Code of method WaitOpenMaintenanceWindow.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitOpenMaintenanceWindow.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitOpenMaintenanceWindow.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitOpenMaintenanceWindow.openMaintenanceWindow
            // Asking again for the same request while it is unanswered is rejected like any other
            // request. It is not queued behind the outstanding one.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitOpenMaintenanceWindow.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitOpenMaintenanceWindow.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitOpenMaintenanceWindow.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitOpenMaintenanceWindow.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitOpenMaintenanceWindow.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitOpenMaintenanceWindow.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitOpenMaintenanceWindow.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitOpenMaintenanceWindow.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitOpenMaintenanceWindow.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitOpenMaintenanceWindow.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitOpenMaintenanceWindow.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitOpenMaintenanceWindow.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitOpenMaintenanceWindow.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitOpenMaintenanceWindow.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitOpenMaintenanceWindow.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitOpenMaintenanceWindow.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitOpenMaintenanceWindow.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deviceMaintenance()
        {
            #region Code of method WaitOpenMaintenanceWindow.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        public override string getName()
        {
            // Returns a fixed string equal to the class name; renaming the class does not update
            // it.
            return "WaitOpenMaintenanceWindow";
        }
    }
}
