/*
 * Handles each product and communication event while an OpenDialogMode request is outstanding, and
 * decides for each one whether to reject it, cancel, disconnect or hand over to another state.
 * Product requests other than cancel and disconnect are answered with actionErrorRequestInProgress
 * and leave the state unchanged, so no second request starts from here. A successful response
 * leads to DialogMode and a failed one to CommandFinishedInOpen. Busy and wrong-state responses
 * hand over to BusyRetryOpen or RecoverWrongState, with a pending event set for the retry. All
 * work goes through the shared Context, whose pending-event, pending-cancel and
 * recovering-wrong-state flags carry state between these handlers and the states they lead to.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the OpenDialogMode response, request sent from Open (on its own or ahead of a
    /// pending dialog request, which stays pending for DialogMode); on to DialogMode.
    /// </summary>
    public class WaitOpenDialogMode : DefaultState
    {
        /// <summary>
        /// Only passes the shared context to DefaultState. Nothing is sent or armed here; the
        /// request timer is started in enterState once the state is installed.
        /// </summary>
        public WaitOpenDialogMode(AbstractContext context)
            : base(context)
        {
        }

        public override void enterState()
        {
            #region Code of method WaitOpenDialogMode.enterState
            base.enterState();
            // The timer is armed after base.enterState, so the base entry steps run first. Within
            // this class the timer is touched again only by notificationStatusChanged, which
            // rearms it; none of the rejected product events affect it.
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        public override void activate()
        {
            #region Code of method WaitOpenDialogMode.activate
            // Rejected with no state change. Every product request below except cancel and
            // disconnect uses this same one-line rejection, so the outstanding OpenDialogMode
            // request is never replaced or interleaved.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitOpenDialogMode.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitOpenDialogMode.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void cancel()
        {
            #region Code of method WaitOpenDialogMode.cancel
            // Three outcomes, checked in this order. If the state counts as busy, the cancel ends
            // the command at once. Otherwise, if an event is queued, the cancel is remembered
            // beside it. Otherwise the cancel is only passed on.
            if (Context.conditionIsStateBusy())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                // Both pending flags are cleared before the cancelled-by-ECR error is reported, so
                // nothing queued is carried into CommandFinishedInOpen.
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // The cancel is recorded as pending next to the queued event, and actionCancel is
                // still issued. The state does not change, so the OpenDialogMode response is still
                // awaited here.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // Neither busy nor queued: the cancel is passed on without touching any flag, and
                // this state keeps waiting for one of the response events below.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitOpenDialogMode.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitOpenDialogMode.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitOpenDialogMode.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitOpenDialogMode.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitOpenDialogMode.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void disconnect()
        {
            #region Code of method WaitOpenDialogMode.disconnect
            // Disconnect is the one product event honoured mid-request. The error response goes
            // out first, then both pending flags are cleared before actionDisconnect, so
            // Disconnected starts with nothing queued.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitOpenDialogMode.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitOpenDialogMode.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitOpenDialogMode.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitOpenDialogMode.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitOpenDialogMode.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitOpenDialogMode.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitOpenDialogMode.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitOpenDialogMode.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitOpenDialogMode.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitOpenDialogMode.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitOpenDialogMode.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitOpenDialogMode.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitOpenDialogMode.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitOpenDialogMode.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitOpenDialogMode.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitOpenDialogMode.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitOpenDialogMode.connected
            // Nothing to do because there is no transition
            #endregion
        }

        public override void responseRequest()
        {
            #region Code of method WaitOpenDialogMode.responseRequest
            // The recovering flag is cleared on success, so a later wrong-state reply is not
            // caught by the first branch of responseWrongState, which treats a set flag as a
            // repeat failure.
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseOpenDialogMode();
            // The pending flags are left untouched on this path, unlike every failure path in this
            // class. Anything still queued therefore reaches DialogMode. This is the only
            // transition from this state to DialogMode.
            Context.setState(new DialogMode(Context));
            #endregion
        }

        public override void responseError()
        {
            #region Code of method WaitOpenDialogMode.responseError
            // Error reply: the recovering flag and both pending flags are all cleared before the
            // error is processed, so the command finishes in Open with nothing left queued.
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method WaitOpenDialogMode.responseBusy
            // The retry needs both a pending event and a restorable message. If an event is
            // already queued it is kept as is. For example, a dialog request queued behind this
            // open stays the pending event, and only the saved message is restored before
            // BusyRetryOpen.
            if (Context.conditionHasPendingEvent() && Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                Context.setState(new BusyRetryOpen(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // Nothing is queued yet, so OpenDialogMode itself becomes the pending event after
                // the restore. This way BusyRetryOpen has a pending event in both retry branches.
                Context.actionRestorePendingMessage();
                Context.actionSetPendingOpenDialogMode();
                Context.setState(new BusyRetryOpen(Context));
            }
            else
            {
                // Nothing can be restored, so a retry is impossible. The busy reply is turned into
                // an ordinary error, using the same clearing steps and target state as
                // responseError.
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
            #region Code of method WaitOpenDialogMode.responseWrongState
            // Branch order matters. The already-recovering test comes first, so a second
            // wrong-state reply during recovery ends the command even when a pending event exists,
            // instead of entering RecoverWrongState again.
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
                // An event is already queued and a restore is possible, so the queued event is
                // left as it is and only the state changes to RecoverWrongState.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // Nothing is queued yet, so OpenDialogMode becomes the pending event before
                // RecoverWrongState takes over. This mirrors the second branch of responseBusy.
                Context.actionSetPendingOpenDialogMode();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // Restoring is impossible, so the wrong-state reply is finished as an error. Both
                // pending flags are cleared first, and the machine settles in
                // CommandFinishedInOpen.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            #endregion
        }

        public override void notificationStatusChanged()
        {
            #region Code of method WaitOpenDialogMode.notificationStatusChanged
            // A status notification does not end the wait. It is processed, the timer is rearmed,
            // and the state remains WaitOpenDialogMode, still expecting the OpenDialogMode
            // response.
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        public override void closeReader()
        {
            #region Code of method WaitOpenDialogMode.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitOpenDialogMode.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitOpenDialogMode.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitOpenDialogMode.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitOpenDialogMode.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitOpenDialogMode.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitOpenDialogMode.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitOpenDialogMode.openDialogMode
            // A second OpenDialogMode while the first is unanswered is rejected like any other
            // request. It is not merged with the first or queued.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitOpenDialogMode.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitOpenDialogMode.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitOpenDialogMode.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitOpenDialogMode.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitOpenDialogMode.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitOpenDialogMode.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitOpenDialogMode.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitOpenDialogMode.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitOpenDialogMode.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitOpenDialogMode.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitOpenDialogMode.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitOpenDialogMode.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitOpenDialogMode.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deviceMaintenance()
        {
            #region Code of method WaitOpenDialogMode.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        public override string getName()
        {
            // Returns a fixed string equal to the class name; renaming the class does not update
            // it.
            return "WaitOpenDialogMode";
        }
    }
}
