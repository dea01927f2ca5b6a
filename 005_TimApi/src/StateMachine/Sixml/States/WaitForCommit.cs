using System;

namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Waits for the ECR to commit or roll back a finished transaction. Auto-commit settings may
    /// skip the wait in enterState. Other requests are rejected with request-in-progress.
    /// </summary>
    public class WaitForCommit : DefaultState
    {
        public WaitForCommit(AbstractContext context) : base(context)
        {
        }

        public override void enterState()
        {
            base.enterState();
            // Stops the previous timer before any branch below arms a new one or leaves the state.
            Context.actionCancelTimeout();
            // Auto-commit done on this side: the commit is sent at once without waiting for the
            // ECR.
            if (Context.conditionIsEnabledAutoCommit() && !Context.conditionMandatoryFeatureAutoCommit())
            {
                Context.actionCommit();
                Context.setState(new WaitCommit(Context));
                return;
            }

            // Auto-commit as a mandatory feature: nothing is sent here and the command finishes
            // directly.
            if (Context.conditionIsEnabledAutoCommit())
            {
                Context.setState(new CommandFinishedInOpen(Context));
                return;
            }

            // Manual commit: the ECR has until the request timeout to commit or roll back.
            Context.actionArmTimeoutRequest();
        }

        /// <summary>
        /// TeGA Request (new)
        /// </summary>
        public override void activate()
        {
            // Like every request below that only calls actionErrorRequestInProgress, this is
            // rejected and the commit wait is kept.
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
            // Same cancel rules as WaitCommit. If busy, the command ends. If an event is pending,
            // the cancel is kept pending. Otherwise it is only forwarded.
            if (Context.conditionIsStateBusy())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();

                Context.setState(new CommandFinishedInOpen(Context));
                return;
            }

            if (Context.conditionHasPendingEvent())
            {
                Context.actionSetPendingCancel();
                Context.actionCancel();
                return;
            }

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
            // With auto-commit as a mandatory feature no commit is sent. Completion is simulated
            // so the ECR still gets its answer.
            if (Context.conditionMandatoryFeatureAutoCommit())
            {
                Context.actionSimulateCommitCompleted();
                Context.setState(new CommandFinishedInOpen(Context));
                return;
            }

            // Otherwise the commit goes to the terminal, and WaitCommit awaits the answer.
            Context.actionCommit();
            Context.setState(new WaitCommit(Context));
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
            // Rollback is accepted only here, while the commit has not yet been sent.
            Context.actionRollback();
            Context.setState(new WaitRollback(Context));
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
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();

            Context.setState(new ErrorState(Context));
        }

        /// <summary>
        /// TeGA Event (new)
        /// </summary>
        public override void notificationStatusChanged()
        {
            // Status notifications are followed up in WaitForCommitStatusNotification.
            Context.actionProcessNotificationStatusChanged();
            Context.setState(new WaitForCommitStatusNotification(Context));
        }

        /// <summary>
        /// TeGA Event (new)
        /// </summary>
        public override void notificationError()
        {
            // Only a commit-timeout notification error ends the command. Any other notification
            // error is ignored, and the wait goes on.
            if (Context.conditionIsNotificationErrorCommitTimeout())
            {
                Context.actionProcessNotificationError();
                Context.actionClearRecoveringWrongState();
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();

                Context.setState(new CommandFinishedInOpen(Context));
                return;
            }
        }

        public override void timeout()
        {
            // On request timeout the state is kept: a dead timer is armed and a cancel is sent.
            // Only the dead timer's expiry disconnects.
            Context.actionArmDeadTimer();
            Context.actionCancel();
        }

        /// <summary>
        /// TeGA Event (new)
        /// </summary>
        public override void keepAliveTimeout()
        {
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
            // The dead timer expired after the cancel, so report a timeout and disconnect.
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
        public override void holdCommit()
        {
            // Holding the commit needs the unattended guide. Without it the request fails with a
            // disabled-feature error and the state is kept.
            if (!Context.conditionHasGuideUnattended())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorDisabledFeature();
                return;
            }

            // The hold is sent and the state is kept.
            Context.actionHoldCommit();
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
            Context.actionErrorRequestInProgress();
        }

        public override String getName()
        {
            return "WaitForCommit";
        }
    }
}
