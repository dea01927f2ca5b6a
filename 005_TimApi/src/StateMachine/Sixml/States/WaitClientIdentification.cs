/*
 * Holds the state machine while a ClientIdentification request is outstanding. Unlike the
 * single-exit wait states, it finishes in whatever mode the terminal reports. Every finishing path
 * goes through finishInReportedState, which checks the context for dialog, then open, and
 * otherwise picks closed. responseBusy applies the same dialog-then-open test to choose a
 * BusyRetry state. Application requests are refused with actionErrorRequestInProgress. Reply
 * handlers clear or set the pending and recovering markers shared through Context before switching
 * state.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the ClientIdentification response, request sent from LoggedIn, Open or
    /// DialogMode; back to the state the terminal reports (dialog, open or closed).
    /// </summary>
    public class WaitClientIdentification : DefaultState
    {
        /// <summary>
        /// No fields of its own; the context reaches DefaultState and all handlers use it through
        /// Context.
        /// </summary>
        public WaitClientIdentification(AbstractContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Entry runs the base logic, clears both pending markers and arms the request timeout, in
        /// that order. As a result, the pending-event checks made later in cancel and
        /// responseWrongState begin from cleared markers.
        /// </summary>
        public override void enterState()
        {
            #region Code of method WaitClientIdentification.enterState
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// Application requests other than cancel and disconnect all receive
        /// actionErrorRequestInProgress and cause no transition, so identification keeps waiting.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitClientIdentification.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitClientIdentification.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitClientIdentification.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Cancel has three outcomes. If the terminal is busy, the markers are cleared, the
        /// cancelled-by-ECR error is reported, the cancel is sent, and the command finishes in the
        /// reported mode without a reply. If an event is pending, the cancel is marked pending and
        /// sent. Otherwise it is just sent.
        /// </summary>
        public override void cancel()
        {
            #region Code of method WaitClientIdentification.cancel
            if (Context.conditionIsStateBusy())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                // The exit depends on conditionIsStateDialog and conditionIsStateOpen at this
                // moment, not on the state the request was sent from.
                finishInReportedState();
            }
            else if (Context.conditionHasPendingEvent())
            {
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // The wait continues, and one of the response handlers settles the outcome.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitClientIdentification.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitClientIdentification.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitClientIdentification.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitClientIdentification.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitClientIdentification.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Disconnect ignores the reported mode: the error response is sent ahead of
        /// actionDisconnect and the machine always lands in Disconnected.
        /// </summary>
        public override void disconnect()
        {
            #region Code of method WaitClientIdentification.disconnect
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitClientIdentification.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitClientIdentification.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitClientIdentification.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitClientIdentification.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitClientIdentification.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitClientIdentification.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitClientIdentification.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitClientIdentification.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitClientIdentification.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitClientIdentification.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitClientIdentification.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitClientIdentification.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitClientIdentification.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitClientIdentification.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitClientIdentification.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitClientIdentification.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitClientIdentification.connected
            // Nothing to do because there is no transition
            #endregion
        }

        /// <summary>
        /// A normal reply resets the recovering marker and lets
        /// actionProcessResponseClientIdentification handle the payload. The exit is then chosen by
        /// finishInReportedState, so processing runs before the dialog and open conditions are
        /// read.
        /// </summary>
        public override void responseRequest()
        {
            #region Code of method WaitClientIdentification.responseRequest
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseClientIdentification();
            finishInReportedState();
            #endregion
        }

        /// <summary>
        /// An error reply also clears both pending markers and goes through
        /// actionProcessResponseError before the reported-mode exit.
        /// </summary>
        public override void responseError()
        {
            #region Code of method WaitClientIdentification.responseError
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            finishInReportedState();
            #endregion
        }

        /// <summary>
        /// A busy reply is retried only if the sent message is restorable. The message is restored
        /// and ClientIdentification is marked pending, then the retry state is chosen with the same
        /// priority as finishInReportedState. Otherwise the command finishes as in responseError.
        /// </summary>
        public override void responseBusy()
        {
            #region Code of method WaitClientIdentification.responseBusy
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                Context.actionSetPendingClientIdentification();
                // Dialog is tested before open. Example: both conditions true gives
                // BusyRetryDialogMode; dialog false and open true gives BusyRetryOpen; both false
                // gives BusyRetryLoggedIn.
                if (Context.conditionIsStateDialog())
                {
                    Context.setState(new BusyRetryDialogMode(Context));
                }
                else if (Context.conditionIsStateOpen())
                {
                    Context.setState(new BusyRetryOpen(Context));
                }
                else
                {
                    Context.setState(new BusyRetryLoggedIn(Context));
                }
            }
            else
            {
                Context.actionClearRecoveringWrongState();
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                finishInReportedState();
            }
            #endregion
        }

        /// <summary>
        /// Four ordered checks; each &amp;&amp; pair evaluates conditionCanRestorePendingMessage
        /// only if its first test holds. Example: no recovery running, an event pending, message
        /// restorable. The first test fails and the second pair holds, so the machine enters
        /// RecoverWrongState with the existing pending event and no ClientIdentification marker.
        /// </summary>
        public override void responseWrongState()
        {
            #region Code of method WaitClientIdentification.responseWrongState
            // A wrong-state reply while already recovering ends the command with an error in the
            // reported mode rather than recovering again.
            if (Context.conditionIsRecoveringWrongState() && Context.conditionCanRestorePendingMessage())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionClearRecoveringWrongState();
                Context.actionProcessResponseError();
                finishInReportedState();
            }
            else if (Context.conditionHasPendingEvent() && Context.conditionCanRestorePendingMessage())
            {
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // Nothing is pending, so ClientIdentification becomes the pending request before
                // recovery.
                Context.actionSetPendingClientIdentification();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // The message cannot be restored: the command fails in the reported mode, and the
                // recovering marker is left unchanged on this branch.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                finishInReportedState();
            }
            #endregion
        }

        /// <summary>
        /// Notifications are processed and the transaction timeout is re-armed without a
        /// transition, so the reply is still awaited here.
        /// </summary>
        public override void notificationStatusChanged()
        {
            #region Code of method WaitClientIdentification.notificationStatusChanged
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        /// <summary>
        /// The extended requests are refused in the same way as the basic ones.
        /// </summary>
        public override void closeReader()
        {
            #region Code of method WaitClientIdentification.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitClientIdentification.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitClientIdentification.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitClientIdentification.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitClientIdentification.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitClientIdentification.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitClientIdentification.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Opening dialog mode is refused while identification is outstanding, even though
        /// finishInReportedState may later return to DialogMode.
        /// </summary>
        public override void openDialogMode()
        {
            #region Code of method WaitClientIdentification.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitClientIdentification.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitClientIdentification.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitClientIdentification.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitClientIdentification.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitClientIdentification.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitClientIdentification.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitClientIdentification.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitClientIdentification.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitClientIdentification.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitClientIdentification.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitClientIdentification.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitClientIdentification.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitClientIdentification.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deviceMaintenance()
        {
            #region Code of method WaitClientIdentification.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        // Client identification runs from LoggedIn, Open or DialogMode: return to where the terminal reports it is.
        private void finishInReportedState()
        {
            // Dialog takes priority over open when both conditions hold. Only when neither holds
            // does the exit fall back to CommandFinishedInClosed. The dialog exit goes straight to
            // DialogMode rather than to a CommandFinished state, so any finishing step that a
            // CommandFinished state performs is skipped on that path.
            if (Context.conditionIsStateDialog())
            {
                Context.setState(new DialogMode(Context));
            }
            else if (Context.conditionIsStateOpen())
            {
                Context.setState(new CommandFinishedInOpen(Context));
            }
            else
            {
                Context.setState(new CommandFinishedInClosed(Context));
            }
        }

        /// <summary>
        /// Returns a constant name equal to the class name.
        /// </summary>
        public override string getName()
        {
            return "WaitClientIdentification";
        }
    }
}
