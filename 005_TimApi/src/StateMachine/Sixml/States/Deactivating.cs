/*
 * Handles the events the state machine receives while a Deactivate request is outstanding. Product
 * requests apart from cancel and disconnect are answered with actionErrorRequestInProgress and
 * change nothing, and disconnect always ends in Disconnected. Communication events choose the next
 * state: a normal reply leads to LoggedIn, or straight on to LoggingOut when auto-logout is
 * enabled and nothing is queued, and an error goes back to Open. Busy or wrong-state replies go to
 * BusyRetryOpen or RecoverWrongState if the pending message can be restored, otherwise to Open.
 * The pending-event, pending-cancel and recovering-wrong-state flags kept in the Context carry a
 * queued request through these transitions.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the Deactivate response, request sent from Open (on its own or ahead of a
    /// pending request that runs in LoggedIn, which stays pending); on to LoggedIn.
    /// </summary>
    public class Deactivating : DefaultState
    {
        /// <summary>
        /// The class declares no per-state fields and every decision below reads the Context, so a
        /// new instance per setState loses nothing.
        /// </summary>
        public Deactivating(AbstractContext context)
            : base(context)
        {
        }

        public override void enterState()
        {
            #region Code of method Deactivating.enterState
            // Arms the request timeout after DefaultState's own entry code has run, and arms it
            // again on each re-entry into Deactivating.
            base.enterState();
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// Activate cannot overtake the outstanding Deactivate. It only reports the
        /// request-in-progress error, and without setState the state remains Deactivating.
        /// </summary>
        public override void activate()
        {
            #region Code of method Deactivating.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method Deactivating.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method Deactivating.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void cancel()
        {
            #region Code of method Deactivating.cancel
            // Busy is tested before the pending event, so a busy state cancels outright even when
            // a request is queued. Both pending flags are cleared, the cancellation by the ECR is
            // reported, actionCancel is called and the machine returns to Open.
            if (Context.conditionIsStateBusy())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                Context.setState(new Open(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // An event is queued behind Deactivate, so the cancel is noted as pending as well,
                // actionCancel is called and the state keeps waiting here.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // Nothing is queued, so only actionCancel is called and the reply is still
                // awaited.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method Deactivating.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method Deactivating.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method Deactivating.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method Deactivating.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method Deactivating.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void disconnect()
        {
            #region Code of method Deactivating.disconnect
            // Disconnect is accepted while Deactivate is outstanding. The error response is sent
            // before both pending flags are cleared and the link is dropped, and Disconnected is
            // entered last.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method Deactivating.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method Deactivating.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method Deactivating.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method Deactivating.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method Deactivating.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method Deactivating.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method Deactivating.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method Deactivating.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method Deactivating.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method Deactivating.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method Deactivating.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method Deactivating.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method Deactivating.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method Deactivating.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method Deactivating.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method Deactivating.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method Deactivating.connected
            // Nothing to do because there is no transition
            #endregion
        }

        public override void responseRequest()
        {
            #region Code of method Deactivating.responseRequest
            // The recovery flag is cleared first, so a wrong-state reply to a later request starts
            // recovery afresh.
            Context.actionClearRecoveringWrongState();
            // The reply is processed before the branch, so the deactivation result is applied
            // whichever state follows.
            Context.actionProcessResponseDeactivate();
            // Worked case: with auto-logout enabled and no queued event, logout starts at once and
            // LoggingOut awaits it. With a queued event or with auto-logout off, LoggedIn is
            // entered and the queued event is left in the Context for it.
            if (Context.conditionIsEnabledAutoLogout() && !Context.conditionHasPendingEvent())
            {
                Context.actionLogout();
                Context.setState(new LoggingOut(Context));
            }
            else
            {
                Context.setState(new LoggedIn(Context));
            }
            #endregion
        }

        public override void responseError()
        {
            #region Code of method Deactivating.responseError
            // Deactivate failed. The recovery flag and both pending flags are cleared, so a
            // request queued to run after deactivation is dropped; the error is processed and Open
            // is restored.
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new Open(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method Deactivating.responseBusy
            // Same three-way choice as responseWrongState's restore checks, with BusyRetryOpen as
            // the retry state. A queued event is kept; if there is none, Deactivate itself is set
            // pending; if the message cannot be restored, the full error cleanup returns the
            // machine to Open.
            if (Context.conditionHasPendingEvent() && Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                Context.setState(new BusyRetryOpen(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                // Makes Deactivate the pending event, so BusyRetryOpen is entered with one in both
                // retry branches.
                Context.actionSetPendingDeactivate();
                Context.setState(new BusyRetryOpen(Context));
            }
            else
            {
                Context.actionClearRecoveringWrongState();
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                // This cleanup matches responseError exactly, in the same order.
                Context.setState(new Open(Context));
            }
            #endregion
        }

        public override void responseWrongState()
        {
            #region Code of method Deactivating.responseWrongState
            // Example: recovery already under way and a restorable message still gives up here,
            // clearing the flags and returning to Open with an error, so repeated wrong-state
            // replies cannot cycle through RecoverWrongState.
            if (Context.conditionIsRecoveringWrongState() && Context.conditionCanRestorePendingMessage())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionClearRecoveringWrongState();
                Context.actionProcessResponseError();
                Context.setState(new Open(Context));
            }
            else if (Context.conditionHasPendingEvent() && Context.conditionCanRestorePendingMessage())
            {
                // A queued event exists, so recovery begins without changing any flag.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // Nothing is queued, so Deactivate is set pending before recovery, as on the busy
                // path.
                Context.actionSetPendingDeactivate();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // The message cannot be restored: both pending flags are cleared and the error is
                // processed before Open, while the recovery flag is left unchanged on this path.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new Open(Context));
            }
            #endregion
        }

        public override void notificationStatusChanged()
        {
            #region Code of method Deactivating.notificationStatusChanged
            // The notification is processed and the transaction timeout rearmed, with no state
            // change, so the Deactivate reply is still awaited.
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        public override void closeReader()
        {
            #region Code of method Deactivating.closeReader
            // Extended requests are refused like the basic ones, and the state stays Deactivating.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method Deactivating.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method Deactivating.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method Deactivating.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method Deactivating.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method Deactivating.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method Deactivating.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method Deactivating.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method Deactivating.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method Deactivating.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method Deactivating.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method Deactivating.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method Deactivating.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method Deactivating.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method Deactivating.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method Deactivating.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method Deactivating.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method Deactivating.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method Deactivating.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method Deactivating.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method Deactivating.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// A new product request needs an override here to be refused during Deactivate; otherwise
        /// DefaultState's handling applies.
        /// </summary>
        public override void deviceMaintenance()
        {
            #region Code of method Deactivating.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        public override string getName()
        {
            // The returned name is a literal, so it stays the same even if the class is renamed.
            return "Deactivating";
        }
    }
}
