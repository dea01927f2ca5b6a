/*
 * Keeps the state machine waiting after a mobile top-up issuer-info request has been sent, and
 * routes every call made before the reply arrives. On entry, the shared context's pending-event
 * and pending-cancel flags are reset and the request timeout is armed. Product requests other than
 * cancel and disconnect are rejected with a request-in-progress error, so only this query is
 * outstanding. Replies finish the command through CommandFinishedInOpen, or, when the stored
 * message can be restored, send busy replies to BusyRetryOpen and wrong-state replies to
 * RecoverWrongState.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the MobileTopupIssuerInfo response, request sent from Open; back to Open.
    /// </summary>
    public class WaitMobileTopupIssuerInfo : DefaultState
    {
        /// <summary>
        /// No data is held in the state object. Every decision reads the shared context, and each
        /// transition creates a fresh state around that same context.
        /// </summary>
        public WaitMobileTopupIssuerInfo(AbstractContext context)
            : base(context)
        {
        }

        public override void enterState()
        {
            #region Code of method WaitMobileTopupIssuerInfo.enterState
            // The base entry behaviour runs before this state's own setup.
            base.enterState();
            // Stale pending-event and pending-cancel flags from an earlier command are dropped
            // here. Later checks in cancel and responseWrongState therefore reflect only what
            // happened after entry.
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            // The request timeout is armed as the final step, after the flags are cleared.
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// Activation, like every other rejected product request in this state, only raises a
        /// request-in-progress error. No transition happens and the issuer-info query stays
        /// outstanding.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitMobileTopupIssuerInfo.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitMobileTopupIssuerInfo.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitMobileTopupIssuerInfo.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// All three cancel paths call actionCancel, but only the busy path leaves this state.
        /// </summary>
        public override void cancel()
        {
            #region Code of method WaitMobileTopupIssuerInfo.cancel
            // If the context reports a busy state, the query is ended on this side. The pending
            // flags are cleared, a cancelled-by-ECR error is raised, the cancel is forwarded, and
            // the machine moves to CommandFinishedInOpen.
            if (Context.conditionIsStateBusy())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                // The cancellation error is raised before actionCancel and before setState, so it
                // is reported while this state is still active.
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // With an event already pending, the cancel is also stored as pending. The state
                // is kept, so the terminal's reply still decides the next step.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // In the plain case the cancel is only forwarded, and this state keeps waiting for
                // the issuer-info reply.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitMobileTopupIssuerInfo.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitMobileTopupIssuerInfo.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitMobileTopupIssuerInfo.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitMobileTopupIssuerInfo.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitMobileTopupIssuerInfo.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Disconnect gives up the outstanding query in a set order: it sends a disconnect error
        /// response, clears both pending flags, closes the connection, and only then switches to
        /// Disconnected.
        /// </summary>
        public override void disconnect()
        {
            #region Code of method WaitMobileTopupIssuerInfo.disconnect
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitMobileTopupIssuerInfo.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitMobileTopupIssuerInfo.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitMobileTopupIssuerInfo.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitMobileTopupIssuerInfo.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitMobileTopupIssuerInfo.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitMobileTopupIssuerInfo.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitMobileTopupIssuerInfo.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitMobileTopupIssuerInfo.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitMobileTopupIssuerInfo.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitMobileTopupIssuerInfo.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitMobileTopupIssuerInfo.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitMobileTopupIssuerInfo.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitMobileTopupIssuerInfo.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitMobileTopupIssuerInfo.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitMobileTopupIssuerInfo.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitMobileTopupIssuerInfo.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitMobileTopupIssuerInfo.connected
            // Nothing to do because there is no transition
            #endregion
        }

        /// <summary>
        /// On a successful reply, the recovering flag is reset before the issuer info is processed.
        /// responseWrongState tests that flag first, so a leftover value would send a later
        /// wrong-state reply down its first branch.
        /// </summary>
        public override void responseRequest()
        {
            #region Code of method WaitMobileTopupIssuerInfo.responseRequest
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseMobileTopupIssuerInfo();
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        /// <summary>
        /// An error reply clears the recovering flag and both pending flags before processing the
        /// error, so the Open side starts without leftovers from this query.
        /// </summary>
        public override void responseError()
        {
            #region Code of method WaitMobileTopupIssuerInfo.responseError
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method WaitMobileTopupIssuerInfo.responseBusy
            // The busy retry depends on the message being restorable. When it is, the message is
            // restored, the issuer-info request is marked pending, and BusyRetryOpen handles the
            // next step.
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                // The pending mark is set after the restore and before the state switch, so it is
                // in place when BusyRetryOpen is constructed.
                Context.actionSetPendingMobileTopupIssuerInfo();
                Context.setState(new BusyRetryOpen(Context));
            }
            else
            {
                // When the message cannot be restored, no retry is possible. All flags are reset
                // and the busy reply is processed like an error reply before returning through
                // CommandFinishedInOpen.
                Context.actionClearRecoveringWrongState();
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            #endregion
        }

        /// <summary>
        /// The four cases are tested in order. Recovering and restorable: the command finishes with
        /// an error. Pending event and restorable: RecoverWrongState is entered directly.
        /// Restorable only: the issuer-info request is marked pending, then RecoverWrongState is
        /// entered. Not restorable: the pending flags are cleared and the command finishes with an
        /// error.
        /// </summary>
        public override void responseWrongState()
        {
            #region Code of method WaitMobileTopupIssuerInfo.responseWrongState
            // When the recovering flag is already set, the wrong-state reply counts as a failed
            // recovery and ends the query instead of starting another recovery.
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
                // A pending event already exists, so recovery starts without marking anything new.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // Without a pending event, the issuer-info request is marked pending before
                // recovery starts. Both recovery branches therefore begin with an event pending.
                Context.actionSetPendingMobileTopupIssuerInfo();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // The final error branch resets both pending flags but leaves the recovering flag
                // as it was. The first branch is the one that clears it.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            #endregion
        }

        /// <summary>
        /// A status-change notification is processed and keeps this state waiting. It rearms the
        /// transaction timeout rather than the request timeout that was armed on entry.
        /// </summary>
        public override void notificationStatusChanged()
        {
            #region Code of method WaitMobileTopupIssuerInfo.notificationStatusChanged
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        public override void closeReader()
        {
            #region Code of method WaitMobileTopupIssuerInfo.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitMobileTopupIssuerInfo.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitMobileTopupIssuerInfo.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitMobileTopupIssuerInfo.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitMobileTopupIssuerInfo.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitMobileTopupIssuerInfo.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitMobileTopupIssuerInfo.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitMobileTopupIssuerInfo.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitMobileTopupIssuerInfo.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitMobileTopupIssuerInfo.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitMobileTopupIssuerInfo.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitMobileTopupIssuerInfo.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitMobileTopupIssuerInfo.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitMobileTopupIssuerInfo.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitMobileTopupIssuerInfo.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitMobileTopupIssuerInfo.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitMobileTopupIssuerInfo.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitMobileTopupIssuerInfo.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Repeating the issuer-info request while one is in flight is rejected with the same
        /// error. Nothing is queued.
        /// </summary>
        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitMobileTopupIssuerInfo.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// A top-up request cannot start while the issuer-info query is outstanding and is rejected
        /// in the same way.
        /// </summary>
        public override void mobileTopup()
        {
            #region Code of method WaitMobileTopupIssuerInfo.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitMobileTopupIssuerInfo.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deviceMaintenance()
        {
            #region Code of method WaitMobileTopupIssuerInfo.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        /// <summary>
        /// Returns a constant name that matches the class name.
        /// </summary>
        public override string getName()
        {
            return "WaitMobileTopupIssuerInfo";
        }
    }
}
