/*
 * Drives the terminal state machine in the step after a ProvideLoyaltyBasket request has gone out;
 * the class keeps no fields of its own and reaches all shared data through Context. On entry it
 * resets the pending event and pending cancel flags and arms a request timeout. While it waits,
 * nearly every new product-interface call is refused with a request-in-progress error and the
 * state stays put. Communication events decide the exit: a normal reply or error goes to
 * CommandFinishedInOpen, a busy reply may go to BusyRetryOpen, a wrong-state reply may go to
 * RecoverWrongState, and disconnect goes to Disconnected, each by handing a new state object to
 * Context.setState.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the ProvideLoyaltyBasket response, request sent from Open; back to Open.
    /// </summary>
    public class WaitProvideLoyaltyBasket : DefaultState
    {
        /// <summary>
        /// Only forwards the context to DefaultState; every handler below works solely through the
        /// Context it receives.
        /// </summary>
        public WaitProvideLoyaltyBasket(AbstractContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Base entry work runs first, then both pending flags are cleared, so flags left over from
        /// an earlier command cannot steer the cancel or wrong-state branches below; the request
        /// timeout is armed last, once the flags are reset.
        /// </summary>
        public override void enterState()
        {
            #region Code of method WaitProvideLoyaltyBasket.enterState
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// Like most product-interface calls in this state, activate is answered with
        /// actionErrorRequestInProgress and no transition, so the outstanding ProvideLoyaltyBasket
        /// request keeps the machine here until a reply, cancel or disconnect arrives.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitProvideLoyaltyBasket.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitProvideLoyaltyBasket.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitProvideLoyaltyBasket.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Three outcomes, tested in order: if conditionIsStateBusy holds, the command ends at
        /// once; otherwise, with a pending event present, a pending cancel is recorded before
        /// actionCancel; otherwise actionCancel is sent alone and the state keeps waiting.
        /// </summary>
        public override void cancel()
        {
            #region Code of method WaitProvideLoyaltyBasket.cancel
            if (Context.conditionIsStateBusy())
            {
                // Both flags are cleared before the transition, so CommandFinishedInOpen starts
                // with neither a pending event nor a pending cancel.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                // The cancelled-by-ECR error is raised before actionCancel and before leaving the
                // state, all within this one handler call.
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // Recording the pending cancel next to the existing pending event keeps the cancel
                // remembered while the state does not change.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // With nothing pending, no flag is set and there is no transition; the later reply
                // event still arrives in this state and decides the exit.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitProvideLoyaltyBasket.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitProvideLoyaltyBasket.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitProvideLoyaltyBasket.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitProvideLoyaltyBasket.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitProvideLoyaltyBasket.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Sends the error response for the open request first, then clears both pending flags
        /// before actionDisconnect, so Disconnected starts without a stale event or cancel; this
        /// path is taken whatever the reply status.
        /// </summary>
        public override void disconnect()
        {
            #region Code of method WaitProvideLoyaltyBasket.disconnect
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitProvideLoyaltyBasket.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitProvideLoyaltyBasket.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitProvideLoyaltyBasket.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitProvideLoyaltyBasket.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitProvideLoyaltyBasket.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitProvideLoyaltyBasket.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitProvideLoyaltyBasket.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitProvideLoyaltyBasket.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitProvideLoyaltyBasket.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitProvideLoyaltyBasket.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitProvideLoyaltyBasket.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitProvideLoyaltyBasket.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitProvideLoyaltyBasket.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitProvideLoyaltyBasket.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitProvideLoyaltyBasket.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitProvideLoyaltyBasket.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitProvideLoyaltyBasket.connected
            // Nothing to do because there is no transition
            #endregion
        }

        /// <summary>
        /// Success path: the recovering-wrong-state flag is cleared first, so a later wrong-state
        /// reply is seen as a first one by responseWrongState, then the ProvideLoyaltyBasket reply
        /// is processed and the machine moves to CommandFinishedInOpen; unlike the error paths, the
        /// pending event and cancel flags are not touched here.
        /// </summary>
        public override void responseRequest()
        {
            #region Code of method WaitProvideLoyaltyBasket.responseRequest
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseProvideLoyaltyBasket();
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        /// <summary>
        /// All three flags are cleared before the error is processed, so no retry or recovery mark
        /// is carried into CommandFinishedInOpen.
        /// </summary>
        public override void responseError()
        {
            #region Code of method WaitProvideLoyaltyBasket.responseError
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        /// <summary>
        /// If the sent message can be restored, it is put back and ProvideLoyaltyBasket is marked
        /// pending before moving to BusyRetryOpen; if not, the busy reply is handled exactly like
        /// responseError, with all flags cleared.
        /// </summary>
        public override void responseBusy()
        {
            #region Code of method WaitProvideLoyaltyBasket.responseBusy
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                Context.actionSetPendingProvideLoyaltyBasket();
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
        /// Branches are tested in order, and all but the last need
        /// conditionCanRestorePendingMessage. Example: a first wrong-state reply with a restorable
        /// message and no pending event skips branch one (not recovering yet) and branch two (no
        /// pending event), marks ProvideLoyaltyBasket pending and enters RecoverWrongState. If this
        /// handler runs again while the recovering flag is still set, branch one ends the command
        /// with an error instead of starting another recovery.
        /// </summary>
        public override void responseWrongState()
        {
            #region Code of method WaitProvideLoyaltyBasket.responseWrongState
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
                // A pending event already exists, so no ProvideLoyaltyBasket mark is added before
                // RecoverWrongState; the existing pending event is left as it is.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionSetPendingProvideLoyaltyBasket();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // Reached whenever the message cannot be restored, whatever the other flags say;
                // recovery is impossible, so the reply is reported through
                // actionProcessResponseError.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            #endregion
        }

        /// <summary>
        /// Status notifications do not end the wait: the notification is processed and
        /// actionRearmTimeoutTransaction is called, with no transition, so the ProvideLoyaltyBasket
        /// reply can still arrive here.
        /// </summary>
        public override void notificationStatusChanged()
        {
            #region Code of method WaitProvideLoyaltyBasket.notificationStatusChanged
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        public override void closeReader()
        {
            #region Code of method WaitProvideLoyaltyBasket.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitProvideLoyaltyBasket.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitProvideLoyaltyBasket.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitProvideLoyaltyBasket.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitProvideLoyaltyBasket.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitProvideLoyaltyBasket.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitProvideLoyaltyBasket.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitProvideLoyaltyBasket.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitProvideLoyaltyBasket.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitProvideLoyaltyBasket.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitProvideLoyaltyBasket.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitProvideLoyaltyBasket.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitProvideLoyaltyBasket.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitProvideLoyaltyBasket.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitProvideLoyaltyBasket.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitProvideLoyaltyBasket.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// A second ProvideLoyaltyBasket while the first is outstanding is refused the same way; it
        /// neither restarts the wait nor rearms the timeout.
        /// </summary>
        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitProvideLoyaltyBasket.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitProvideLoyaltyBasket.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitProvideLoyaltyBasket.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitProvideLoyaltyBasket.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitProvideLoyaltyBasket.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Every call in this extended region, down to this last one, follows the same rule: an
        /// error, and no transition.
        /// </summary>
        public override void deviceMaintenance()
        {
            #region Code of method WaitProvideLoyaltyBasket.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        /// <summary>
        /// Returns a fixed literal equal to the class name; it does not depend on the context.
        /// </summary>
        public override string getName()
        {
            return "WaitProvideLoyaltyBasket";
        }
    }
}
