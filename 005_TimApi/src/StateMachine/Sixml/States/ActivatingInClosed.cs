/*
 * Handles the events the state machine receives while an Activate request is outstanding. Product
 * requests other than cancel and disconnect are answered with actionErrorRequestInProgress and
 * leave the state unchanged, and disconnect always ends in Disconnected. Communication events pick
 * the next state: a normal response moves to Open and an error to LoggedIn. Busy or wrong-state
 * answers go to BusyRetryLoggedIn or RecoverWrongState when the pending message can be restored,
 * otherwise to LoggedIn. The pending-event, pending-cancel and recovering-wrong-state flags held
 * by the Context carry a queued request across these transitions, and most exit paths set or clear
 * them before calling setState.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the Activate response, request sent from LoggedIn (on its own or ahead of a
    /// pending request, which stays pending for Open); on to Open.
    /// </summary>
    public class ActivatingInClosed : DefaultState
    {
        /// <summary>
        /// Only hands the context to DefaultState. The class declares no fields of its own, so
        /// everything carried across transitions lives in the Context, and a fresh instance per
        /// setState loses nothing.
        /// </summary>
        public ActivatingInClosed(AbstractContext context)
            : base(context)
        {
        }

        public override void enterState()
        {
            #region Code of method ActivatingInClosed.enterState
            // The base entry code runs first, then the request timeout is armed each time this
            // state is entered; none of the handlers below disarms it.
            base.enterState();
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// Requests are not queued while Activate is outstanding. The handler only reports the
        /// in-progress error and, with no setState, the machine stays here; the same holds for
        /// every handler below that calls only actionErrorRequestInProgress.
        /// </summary>
        public override void activate()
        {
            #region Code of method ActivatingInClosed.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method ActivatingInClosed.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method ActivatingInClosed.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void cancel()
        {
            #region Code of method ActivatingInClosed.cancel
            // The branches are tested in order, so busy wins over a pending event. Example: with
            // busy and pending both true, the first branch clears both pending flags, reports the
            // cancellation, calls actionCancel and returns to LoggedIn without waiting for the
            // Activate reply.
            if (Context.conditionIsStateBusy())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                // Falls back to LoggedIn, the state that Activate was sent from.
                Context.setState(new LoggedIn(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // Not busy but an event is queued: the cancel is recorded as pending as well, and
                // the state keeps waiting here for the Activate answer.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // Nothing is queued, so only actionCancel is called and the state is unchanged.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method ActivatingInClosed.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method ActivatingInClosed.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method ActivatingInClosed.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method ActivatingInClosed.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method ActivatingInClosed.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void disconnect()
        {
            #region Code of method ActivatingInClosed.disconnect
            // Disconnect is accepted mid-Activate. An error response goes out first, both pending
            // flags are cleared so Disconnected inherits no pending event or cancel, the link is
            // dropped and the state changes last.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method ActivatingInClosed.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method ActivatingInClosed.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method ActivatingInClosed.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method ActivatingInClosed.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method ActivatingInClosed.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method ActivatingInClosed.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method ActivatingInClosed.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method ActivatingInClosed.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method ActivatingInClosed.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method ActivatingInClosed.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method ActivatingInClosed.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method ActivatingInClosed.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method ActivatingInClosed.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method ActivatingInClosed.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method ActivatingInClosed.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method ActivatingInClosed.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method ActivatingInClosed.connected
            // Nothing to do because there is no transition
            #endregion
        }

        public override void responseRequest()
        {
            #region Code of method ActivatingInClosed.responseRequest
            // The recovery flag is cleared first, so a wrong-state answer to a later request
            // starts a fresh recovery instead of taking the give-up branch. The reply is processed
            // before setState, so Open is entered with the activation result already applied, and
            // the pending flags are left as they are.
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseActivate();
            Context.setState(new Open(Context));
            #endregion
        }

        public override void responseError()
        {
            #region Code of method ActivatingInClosed.responseError
            // An error reply ends the activation. The recovery flag and both pending flags are
            // cleared, so a request queued behind Activate is dropped; the error is then processed
            // and the machine returns to LoggedIn.
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new LoggedIn(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method ActivatingInClosed.responseBusy
            // Traced cases: with a pending event and a restorable message, the message is restored
            // and the queued event kept. With no pending event but a restorable message, the
            // message is restored and Activate itself is set pending. When the message cannot be
            // restored, the cleanup is identical to responseError.
            if (Context.conditionHasPendingEvent() && Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                Context.setState(new BusyRetryLoggedIn(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                // Setting Activate pending here means BusyRetryLoggedIn is entered with a pending
                // event in both retry branches.
                Context.actionSetPendingActivate();
                Context.setState(new BusyRetryLoggedIn(Context));
            }
            else
            {
                Context.actionClearRecoveringWrongState();
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new LoggedIn(Context));
            }
            #endregion
        }

        public override void responseWrongState()
        {
            #region Code of method ActivatingInClosed.responseWrongState
            // Checked in this order, so a second wrong-state answer while recovery is already
            // under way ends in LoggedIn with an error rather than entering RecoverWrongState
            // again.
            if (Context.conditionIsRecoveringWrongState() && Context.conditionCanRestorePendingMessage())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionClearRecoveringWrongState();
                Context.actionProcessResponseError();
                Context.setState(new LoggedIn(Context));
            }
            else if (Context.conditionHasPendingEvent() && Context.conditionCanRestorePendingMessage())
            {
                // An event is already queued, so no flag is touched and recovery starts with it as
                // it is.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // Nothing is queued, so Activate is made the pending event first, as on the busy
                // path; both recovery branches therefore enter RecoverWrongState with a pending
                // event.
                Context.actionSetPendingActivate();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // The message cannot be restored: both pending flags are cleared, the error is
                // processed and the state returns to LoggedIn, while the recovery flag is left as
                // it is on this path.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new LoggedIn(Context));
            }
            #endregion
        }

        public override void notificationStatusChanged()
        {
            #region Code of method ActivatingInClosed.notificationStatusChanged
            // A status notification is processed and the transaction timeout rearmed, but the
            // state does not change, so the Activate answer is still awaited here.
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        public override void closeReader()
        {
            #region Code of method ActivatingInClosed.closeReader
            // Extended product requests get the same in-progress error as the basic ones and
            // likewise leave the state unchanged.
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method ActivatingInClosed.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method ActivatingInClosed.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method ActivatingInClosed.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method ActivatingInClosed.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method ActivatingInClosed.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method ActivatingInClosed.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method ActivatingInClosed.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method ActivatingInClosed.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method ActivatingInClosed.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Dialog and card requests are turned away in the same way, and nothing is stored to
        /// replay after activation.
        /// </summary>
        public override void showDialog()
        {
            #region Code of method ActivatingInClosed.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method ActivatingInClosed.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method ActivatingInClosed.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method ActivatingInClosed.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method ActivatingInClosed.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method ActivatingInClosed.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method ActivatingInClosed.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method ActivatingInClosed.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method ActivatingInClosed.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method ActivatingInClosed.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method ActivatingInClosed.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// A request added to the product interface later needs an override here if it must be
        /// refused during Activate; otherwise DefaultState's handling applies.
        /// </summary>
        public override void deviceMaintenance()
        {
            #region Code of method ActivatingInClosed.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        public override string getName()
        {
            // The literal does not depend on the type name, so renaming the class does not change
            // what getName reports.
            return "ActivatingInClosed";
        }
    }
}
