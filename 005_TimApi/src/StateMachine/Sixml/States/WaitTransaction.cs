namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for request answer.
    /// </summary>
    public class WaitTransaction : DefaultState
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context">The context.</param>
        public WaitTransaction(AbstractContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Base on state entry; clear pending events, start timer.
        /// </summary>
        public override void enterState()
        {
            // Pending event and cancel are cleared on entry, so nothing left from an earlier state
            // is replayed. Transactions arm the long request timeout, where
            // WaitDeviceMaintenanceDialog uses the ordinary one.
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionArmTimeoutLongRequest();
        }

        #region Event handlers

        /// <summary>
        /// The state machine received Activate. Device is busy.
        /// </summary>
        public override void activate()
        {
            // Only one request may be in flight. Other requests are rejected with a
            // request-in-progress error and the state stays unchanged.
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received ApplicationInformation. Device is busy.
        /// </summary>
        public override void applicationInformation()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received a balance request. Device is busy.
        /// </summary>
        public override void balance()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received Cancel.
        /// </summary>
        public override void cancel()
        {
            // When busy, the cancel ends the transaction at once: the ECR gets a cancelled error
            // and the machine moves to CommandFinishedInOpen.
            if (Context.conditionIsStateBusy())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();

                Context.actionCancel();
                Context.setState(new CommandFinishedInOpen(Context));
            }
            else
            {
                if (Context.conditionHasPendingEvent())
                {
                    // A retry is pending, so the cancel is recorded as pending as well as sent.
                    // The state stays unchanged until a response or timeout.
                    Context.actionSetPendingCancel();
                    Context.actionCancel();
                }
                else
                {
                /* XSD: "IStatus delay" According to the TIM TDD related
                 * to TIM, a Cancel may arrive for a non exiting instance.
                 * (multiple cancel
                 * received for the same transaction) 
                 * They should be handled in
                 * the related state machine as it is specified in the TIM TDD.  
                 * If there is
                 * no concurent timeout parallel to a Cancel. It should not be
                 * handled as Error 
                 * which can cause wrong behavior in the application.
                 * (false aborted transaction) 
                 */
                    Context.actionCancel();
                }
            }
        }

        /// <summary>
        /// The state machine received a ChangeSettings request. Device is busy.
        /// </summary>
        public override void changeSettings()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received a CommitRequest. Device is busy.
        /// </summary>
        public override void commit()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received a Connect request. Device is busy.
        /// </summary>
        public override void connect()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received a CounterRequest. Device is busy.
        /// </summary>
        public override void counterRequest()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received a deactivate event. Device is busy.
        /// </summary>
        public override void deactivate()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received a Disconnect event.
        /// </summary>
        public override void disconnect()
        {
            // The error response for the outstanding transaction is sent before the connection is
            // closed and pending state is dropped.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
        }

        /// <summary>
        /// The state machine received a DccRates request. Device is busy.
        /// </summary>
        public override void dccRates()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received a HardwareInformation. Device is busy.
        /// </summary>
        public override void hardwareInformation()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received a InitTransaction request. Device is busy.
        /// </summary>
        public override void initTransaction()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void initTransactionWithDialog()
        {
            Context.actionErrorRequestInProgress();
        }
        /// <summary>
        /// The state machine received a ClientIdentification request. Device is busy.
        /// </summary>
        public override void clientIdentification()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received a Login event. Device is busy.
        /// </summary>
        public override void login()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received a Logout event. Device is busy.
        /// </summary>
        public override void logout()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received a Reboot event. Device is busy.
        /// </summary>
        public override void reboot()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received a reconciliation event. Drop the request.
        /// </summary>
        public override void reconciliation()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received a ReceiptRequest event. Drop the request.
        /// </summary>
        public override void receiptRequest()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received a reconfig request. Device is busy.
        /// </summary>
        public override void reconfig()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received a Rollback request. Device is busy.
        /// </summary>
        public override void rollback()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received a SoftwareUpdate event. Device is busy.
        /// </summary>
        public override void softwareUpdate()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received a SystemInfo request. Device is busy.
        /// </summary>
        public override void systemInformation()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received a Transaction request. Device is busy.
        /// </summary>
        public override void transaction()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received a TransactionInfoRequest request. Device is busy.
        /// </summary>
        public override void transactionInfoRequest()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received Connected. Should never happen.
        /// </summary>
        public override void connected()
        {
            // Intentionally ignore this event. There is no retry mechanism within the protocol.
        }

        /// <summary>
        /// The state machine received ConnectFailed.
        /// </summary>
        public override void connectFailed()
        {
            // No error response is sent here. Pending state is dropped before entering ErrorState.
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.setState(new ErrorState(Context));
        }

        /// <summary>
        /// The state machine received a ResponseRequest. Response for the transaction has
        /// been received.
        /// State change depends on autocommit.
        /// </summary>
        public override void responseRequest()
        {
            // Three outcomes: a transaction that needs no commit finishes at once. Otherwise the
            // machine waits for commit, and the completion notification is sent only when
            // autocommit is off or is a mandatory feature.
            if (Context.conditionTransactionNoCommit())
            {
                Context.actionClearRecoveringWrongState();
                Context.actionProcessResponseTransaction();

                // The notification follows processing of the response in both branches that send
                // it. Keep this order if either branch changes.
                Context.actionNotifyTransactionCompleted();

                Context.setState(new CommandFinishedInOpen(Context));
            }
            else
            {
                // Autocommit is enabled and not mandatory, so the response is processed but no
                // completion notification is sent here before moving to WaitForCommit.
                if (Context.conditionIsEnabledAutoCommit() && !Context.conditionMandatoryFeatureAutoCommit())
                {
                    Context.actionClearRecoveringWrongState();
                    Context.actionProcessResponseTransaction();
                    Context.setState(new WaitForCommit(Context));
                }
                else
                {
                    // no autocommit: transaction has been completed and commit
                    // must be called
                    Context.actionClearRecoveringWrongState();
                    Context.actionProcessResponseTransaction();

                    Context.actionNotifyTransactionCompleted();

                    Context.setState(new WaitForCommit(Context));
                }
            }
        }

        /// <summary>
        /// The state machine received a ResponseError.
        /// </summary>
        public override void responseError()
        {
            // The recovering flag and pending state are reset before the error is processed, so a
            // later request starts without leftover recovery state.
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();

            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInOpen(Context));
        }

        /// <summary>
        /// The state machine received a ResponseBusy. Since second path started a new state has
        /// to be entered.
        /// </summary>
        public override void responseBusy()
        {
            // The terminal is busy. If the message can be restored, the transaction is retried
            // through BusyRetryOpen instead of failing.
            if (Context.conditionCanRestorePendingMessage())
            {
                // The timeout is cancelled in both branches, so it cannot fire after this state
                // has been left.
                Context.actionCancelTimeout();
                Context.actionRestorePendingMessage();
                // The transaction is marked pending after the message is restored, so
                // BusyRetryOpen has something to resend.
                Context.actionSetPendingTransaction();
                Context.setState(new BusyRetryOpen(Context));
            }
            else
            {
                Context.actionCancelTimeout();

                Context.actionClearRecoveringWrongState();
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();

                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInOpen(Context));
            }
        }

        /// <summary>
        /// The state machine received ResponseWrongState.
        /// </summary>
        public override void responseWrongState()
        {
            // Recovery runs at most once. A second wrong-state answer while already recovering
            // ends the transaction with an error.
            if (Context.conditionIsRecoveringWrongState() && Context.conditionCanRestorePendingMessage())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionClearRecoveringWrongState();
                Context.actionProcessResponseError();

                Context.setState(new CommandFinishedInOpen(Context));
            }
            else
            {
                // A pending event already exists, so RecoverWrongState replays it without storing
                // this transaction again.
                if (Context.conditionHasPendingEvent() && Context.conditionCanRestorePendingMessage())
                {
                    Context.setState(new RecoverWrongState(Context));
                }
                else
                {
                    if (Context.conditionCanRestorePendingMessage())
                    {
                        // Nothing is pending yet, so the transaction is stored as the pending
                        // message before recovery.
                        Context.actionSetPendingTransaction();
                        Context.setState(new RecoverWrongState(Context));
                    }
                    else
                    {
                        // The message cannot be restored, so pending state is dropped and the
                        // wrong-state answer is reported as an error.
                        Context.actionClearPendingEvent();
                        Context.actionClearPendingCancel();
                        Context.actionProcessResponseError();
                        Context.setState(new CommandFinishedInOpen(Context));
                    }
                }
            }
        }

        /// <summary>
        /// The state machine received a NotificationStatus.
        /// </summary>
        public override void notificationStatusChanged()
        {
            // the TIM is still alive.
            Context.actionProcessNotificationStatusChanged();
            // Each status notification pushes the transaction timeout out, so a long transaction
            // stays alive while notifications keep arriving.
            Context.actionRearmTimeoutTransaction();
        }

        /// <summary>
        /// The state machine received Timeout. Arm the dead timer and close the
        /// transaction with Cancel.
        /// </summary>
        public override void timeout()
        {
            // The dialog is active, so no loss of synchronisation has to be expected
            Context.actionArmDeadTimer();
            // The dead timer is armed before the cancel, so waiting for the cancel's answer is
            // bounded. The state stays unchanged. If the dead timer fires, deadTimerTimeout
            // disconnects.
            Context.actionCancel();
        }

        /// <summary>
        /// The state machine received KeepAliveTimeout. Information flow for keep-ALive must be restored.
        /// </summary>
        public override void keepAliveTimeout()
        {
            // Keep-alive loss uses the connection-lost variants of both the error and the
            // disconnect.
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            // abort session
            Context.actionErrorConnectionLost();

            Context.actionDisconnectConnectionLost();
            Context.setState(new Disconnected(Context));
        }

        /// <summary>
        /// The state machine received DeadTimerTimeout, information flow and synchronisation after
        /// connection lost could not be established in SynchronisationTimeout due cancel or response
        /// timeouts.
        /// </summary>
        public override void deadTimerTimeout()
        {
            // Reached when the cancel sent on timeout got no answer in time. The session is ended
            // with a timeout error.
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionErrorTimeout();

            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
        }

        /// <summary>
        /// The state machine received a CloseReader event. Device is busy.
        /// </summary>
        public override void closeReader()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received a OpenReader event. Device is busy.
        /// </summary>
        public override void openReader()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received a EjectCard event. Device is busy.
        /// </summary>
        public override void ejectCard()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received a OpenMaintenanceWindow event. Device is busy.
        /// </summary>
        public override void openMaintenanceWindow()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received a CloseMaintenanceWindow event. Device is busy.
        /// </summary>
        public override void closeMaintenanceWindow()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received a ActivateServiceMenu event. Device is busy.
        /// </summary>
        public override void activateServiceMenu()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received amtAdjustment event. Allowed only with the unattended
        /// or value added services guide.
        /// </summary>
        public override void amtAdjustment()
        {
            // This is not rejected as busy, because it adjusts the transaction in progress. It
            // needs the unattended or the value added services guide. With neither, it fails with
            // a disabled-feature error.
            if (!Context.conditionHasGuideUnattended() && !Context.conditionHasGuideValueAddedServices())
            {
                Context.actionErrorDisabledFeature();
            }
            else
            {
                Context.actionAmtAdjustment();
            }
        }

        /// <summary>
        /// The state machine received balance inquiry. Device is busy.
        /// </summary>
        public override void balanceInquiry()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received OpenDialogMode. Device is busy.
        /// </summary>
        public override void openDialogMode()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received CloseDialogMode. Device is busy.
        /// </summary>
        public override void closeDialogMode()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received ShowSignatureCapture. Device is busy.
        /// </summary>
        public override void showSignatureCapture()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received ShowDialog. Device is busy.
        /// </summary>
        public override void showDialog()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void sendCardCommand()
        {
            Context.actionErrorRequestInProgress();
        }

        /// <summary>
        /// The state machine received PrintOntTerminal event. Device is busy.
        /// </summary>
        public override void printOnTerminal()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void loyaltyData()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void startCheckout()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void finishCheckout()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void provideLoyaltyBasket()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void provideVasResult()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void mobileTopupIssuerInfo()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void mobileTopup()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void ageCheck()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void deviceMaintenance()
        {
            // Device maintenance is also rejected while a transaction is running.
            Context.actionErrorRequestInProgress();
        }
        #endregion

        /// <summary>
        /// Returns current state name.
        /// </summary>
        /// <returns>Returns current state as string.</returns>
        public override string getName()
        {
            return "WaitTransaction";
        }
    }
}
