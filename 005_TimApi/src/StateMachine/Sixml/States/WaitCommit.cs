/*
 * Waits for the terminal's reply to a commit that has already been sent; WaitForCommit sends it
 * and then enters this state. Entry clears the pending event and cancel markers and arms the
 * request timer. While waiting, almost every ECR request is refused with a request-in-progress
 * error and the state is kept. Cancel is forwarded and disconnect is answered before the link is
 * dropped. Response, error, busy and most wrong-state replies finish the command in
 * CommandFinishedInOpen; a restorable wrong state goes to RecoverWrongState. Timeouts either
 * repeat the request or disconnect.
 */
using System;

namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    public class WaitCommit : DefaultState
    {
        public WaitCommit(AbstractContext context) : base(context)
        {
        }

        public override void enterState()
        {
            base.enterState();
            // Both markers are cleared before the timer is armed, so nothing left pending by
            // WaitForCommit is carried into the commit wait.
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionArmTimeoutRequest();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void activate()
        {
            // Refusing leaves the state unchanged, so the outstanding commit still gets its reply;
            // every request below that only reports request-in-progress behaves the same way.
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void applicationInformation()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void balance()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void cancel()
        {
            // If the terminal is already busy, the command ends at once: both markers are cleared,
            // the ECR gets a cancelled-by-ECR error, the cancel is still sent to the terminal, and
            // the state moves to CommandFinishedInOpen.
            if (Context.conditionIsStateBusy())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();

                Context.setState(new CommandFinishedInOpen(Context));
                return;
            }

            // With an event pending, the cancel is recorded as pending next to that event and also
            // sent; the state does not change.
            if (Context.conditionHasPendingEvent())
            {
                Context.actionSetPendingCancel();
                Context.actionCancel();
                return;
            }

            // In the plain case the cancel is only forwarded, and the state stays WaitCommit so
            // that the commit's own reply settles the outcome.
            Context.actionCancel();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void changeSettings()
        {
            Context.actionErrorRequestInProgress();
        }


        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void commit()
        {
            // A second commit while the first is outstanding is refused like any other request;
            // only one commit is tracked at a time.
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void connect()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void counterRequest()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void deactivate()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void disconnect()
        {
            // The ECR first receives an error response for the abandoned request. The markers are
            // then cleared before the link is dropped, so Disconnected starts with nothing
            // pending.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();

            Context.setState(new Disconnected(Context));
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void dccRates()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void hardwareInformation()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void initTransaction()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void initTransactionWithDialog()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void clientIdentification()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void login()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void logout()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void reboot()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void reconciliation()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void receiptRequest()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void reconfig()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void rollback()
        {
            // Rollback cannot interrupt a commit in flight and is refused here, whereas
            // WaitForCommit starts a rollback for the same request.
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void softwareUpdate()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void systemInformation()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void transaction()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void transactionInfoRequest()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Event (new)
        /// </summary>
        public override void connected()
        {
        }

        /// <summary>
        /// TeGA Event (new)
        /// </summary>
        public override void connectFailed()
        {
            // A failed connection drops both markers and moves to ErrorState; no error is reported
            // to the ECR from this handler.
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();

            Context.setState(new ErrorState(Context));
        }

        /// <summary>
        /// TeGA Event (new)
        /// </summary>
        public override void responseRequest()
        {
            // Under auto-commit the commit was issued by WaitForCommit on entry, not by an ECR
            // commit request, so success is reported as transaction completion. Otherwise it is
            // processed as the commit response. Both paths clear wrong-state recovery and finish
            // in Open.
            if (Context.conditionIsEnabledAutoCommit())
            {
                Context.actionClearRecoveringWrongState();
                Context.actionNotifyTransactionCompleted();
                Context.setState(new CommandFinishedInOpen(Context));
                return;
            }

            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseCommit();

            Context.setState(new CommandFinishedInOpen(Context));
        }

        /// <summary>
        /// TeGA Event (new)
        /// </summary>
        public override void responseError()
        {
            // Under auto-commit the terminal's error is replaced by a general error; otherwise the
            // error response itself is processed. Both paths clear recovery and both markers
            // before finishing in Open.
            if (Context.conditionIsEnabledAutoCommit())
            {
                Context.actionClearRecoveringWrongState();
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorGeneralError();

                Context.setState(new CommandFinishedInOpen(Context));
                return;
            }

            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();

            Context.setState(new CommandFinishedInOpen(Context));
        }

        /// <summary>
        /// TeGA Event (new)
        /// </summary>
        public override void responseBusy()
        {
            // A busy reply to a commit is not retried through any BusyRetry state; it is handled
            // exactly like responseError.
            if (Context.conditionIsEnabledAutoCommit())
            {
                Context.actionClearRecoveringWrongState();
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorGeneralError();

                Context.setState(new CommandFinishedInOpen(Context));
                return;
            }

            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();

            Context.setState(new CommandFinishedInOpen(Context));
        }

        /// <summary>
        /// TeGA Event (new)
        /// </summary>
        public override void responseWrongState()
        {
            // Checked first. A wrong-state reply while already recovering, with auto-commit on and
            // a restorable message, ends with a general error instead of entering recovery a
            // second time.
            if (Context.conditionIsRecoveringWrongState() && Context.conditionIsEnabledAutoCommit() && Context.conditionCanRestorePendingMessage())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionClearRecoveringWrongState();
                Context.actionErrorGeneralError();

                Context.setState(new CommandFinishedInOpen(Context));
                return;
            }

            // With auto-commit on but no recovery running, the wrong-state reply is processed as
            // an ordinary error response.
            if (Context.conditionIsEnabledAutoCommit() && Context.conditionCanRestorePendingMessage())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionClearRecoveringWrongState();
                Context.actionProcessResponseError();

                Context.setState(new CommandFinishedInOpen(Context));
                return;
            }

            // A restorable message with an event already pending goes straight to
            // RecoverWrongState and keeps that event and any pending cancel.
            if (Context.conditionHasPendingEvent() && Context.conditionCanRestorePendingMessage())
            {
                Context.setState(new RecoverWrongState(Context));
                return;
            }

            // Example: recovering, auto-commit off, restorable, nothing pending. The first three
            // checks fail, so the commit is stored as the pending event and RecoverWrongState has
            // it to restore.
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionSetPendingCommit();
                Context.setState(new RecoverWrongState(Context));
                return;
            }

            // Reached only when the pending message cannot be restored; the reply is processed as
            // an error and the command finishes.
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();

            Context.actionProcessResponseError();

            Context.setState(new CommandFinishedInOpen(Context));
        }

        /// <summary>
        /// TeGA Event (new)
        /// </summary>
        public override void notificationStatusChanged()
        {
            // A status notification during the commit is passed on and the transaction timer is
            // rearmed; the state does not change.
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
        }

        public override void timeout()
        {
            // While repeats are allowed, the request is sent again and a new WaitCommit instance
            // takes over for the repeated attempt.
            if (Context.conditionCanRepeatRequest())
            {
                Context.actionRepeatRequest();
                Context.setState(new WaitCommit(Context));
                return;
            }

            // Once repeats are used up, the ECR gets a timeout error and the whole connection is
            // dropped, not just the command.
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionErrorTimeout();
            Context.actionDisconnect();

            Context.setState(new Disconnected(Context));
        }

        /// <summary>
        /// TeGA Event (new)
        /// </summary>
        public override void keepAliveTimeout()
        {
            // Keep-alive loss reports connection lost and uses the connection-lost disconnect,
            // unlike the plain disconnect used after request and dead-timer timeouts.
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionErrorConnectionLost();
            Context.actionDisconnectConnectionLost();

            Context.setState(new Disconnected(Context));
        }

        /// <summary>
        /// TeGA Event (new)
        /// </summary>
        public override void deadTimerTimeout()
        {
            // Treated like a final request timeout: the markers are cleared, a timeout error is
            // raised, and the link is dropped.
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionErrorTimeout();
            Context.actionDisconnect();

            Context.setState(new Disconnected(Context));
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void closeReader()
        {
            // Reader, maintenance, dialog, checkout, loyalty, top-up, age-check and
            // device-maintenance requests from here on are all refused without leaving the state.
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void openReader()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void ejectCard()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void openMaintenanceWindow()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void closeMaintenanceWindow()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void activateServiceMenu()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void balanceInquiry()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void openDialogMode()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void closeDialogMode()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void showSignatureCapture()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void showDialog()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void sendCardCommand()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void printOnTerminal()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void loyaltyData()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void startCheckout()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void finishCheckout()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void provideLoyaltyBasket()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void provideVasResult()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void mobileTopupIssuerInfo()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void mobileTopup()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void ageCheck()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void deviceMaintenance()
        {
            // This is the last of the refused requests; none of them clears the markers or touches
            // the timer.
            Context.actionErrorRequestInProgress();
        }

        public override String getName()
        {
            // Fixed name identifying this state; it matches the class name.
            return "WaitCommit";
        }
    }
}
