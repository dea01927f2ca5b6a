/*
 * Handles events while a connection attempt is outstanding. Most requests are not run here but
 * handed to an actionSetPending call on the context, and only one may be held at a time: while
 * conditionHasPendingEvent is true, a further request gets actionErrorRequestInProgress instead.
 * Requests tied to an optional feature first check the matching guide condition and are refused
 * with actionErrorDisabledFeature when it is off. connected leads on to LoginRequest or LoggedOut,
 * connectFailed either retries through a new Connecting or falls back to Disconnected, and cancel
 * tears the attempt down.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    public class Connecting : DefaultState
    {
        public Connecting(AbstractContext context) : base(context) { }

        /// <summary>
        /// A request that arrives while connecting is only stored. Example: activate and then
        /// commit before connected leaves the activate stored, and the commit is answered by
        /// actionErrorRequestInProgress without its actionSetPendingCommit ever being called.
        /// </summary>
        public override void activate()
        {
            // conditionHasPendingEvent is the only guard for requests without a feature gate.
            // Every handler from here through transactionInfoRequest repeats the same two-way
            // branch and differs only in the actionSetPending call that stores the request.
            if (Context.conditionHasPendingEvent())
                Context.actionErrorRequestInProgress();
            else
                Context.actionSetPendingActivate();
        }

        public override void applicationInformation()
        {
            if (Context.conditionHasPendingEvent())
                Context.actionErrorRequestInProgress();
            else
                Context.actionSetPendingApplicationInformation();
        }

        /// <summary>
        /// Cancel is not stored like the other requests. It answers with
        /// actionSendErrorResponseDisconnect, clears both the pending request and any pending
        /// cancel, drops the connection attempt and settles in Disconnected. A request stored
        /// earlier in this state is therefore not carried forward.
        /// </summary>
        public override void cancel()
        {
            // The error response goes out first, while the pending records are still set. The
            // records are cleared and the link is dropped only after that.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
        }

        public override void changeSettings()
        {
            if (Context.conditionHasPendingEvent())
                Context.actionErrorRequestInProgress();
            else
                Context.actionSetPendingChangeSettings();
        }

        public override void commit()
        {
            if (Context.conditionHasPendingEvent())
                Context.actionErrorRequestInProgress();
            else
                Context.actionSetPendingCommit();
        }

        /// <summary>
        /// A second connect during an attempt is always refused, whether or not a request is
        /// pending, and the state stays Connecting.
        /// </summary>
        public override void connect()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void counterRequest()
        {
            if (Context.conditionHasPendingEvent())
                Context.actionErrorRequestInProgress();
            else
                Context.actionSetPendingCounterRequest();
        }

        public override void deactivate()
        {
            if (Context.conditionHasPendingEvent())
                Context.actionErrorRequestInProgress();
            else
                Context.actionSetPendingDeactivate();
        }

        public override void dccRates()
        {
            if (Context.conditionHasPendingEvent())
                Context.actionErrorRequestInProgress();
            else
                Context.actionSetPendingDccRates();
        }

        public override void hardwareInformation()
        {
            if (Context.conditionHasPendingEvent())
                Context.actionErrorRequestInProgress();
            else
                Context.actionSetPendingHardwareInformation();
        }

        /// <summary>
        /// initTransaction and initTransactionWithDialog store distinct pending kinds.
        /// LoggedOut.enterState tests each of them separately, so both have to stay in its list for
        /// a stored one to trigger a login.
        /// </summary>
        public override void initTransaction()
        {
            if (Context.conditionHasPendingEvent())
                Context.actionErrorRequestInProgress();
            else
                Context.actionSetPendingInitTransaction();
        }

        public override void initTransactionWithDialog()
        {
            if (Context.conditionHasPendingEvent())
                Context.actionErrorRequestInProgress();
            else
                Context.actionSetPendingInitTransactionWithDialog();
        }

        /// <summary>
        /// Feature-gated requests check their guide first. With banking off, the pending request
        /// and pending cancel are both cleared before actionErrorDisabledFeature, so a request
        /// stored earlier in this state is dropped as well. Only with the guide on does the
        /// one-pending-request check apply.
        /// </summary>
        public override void clientIdentification()
        {
            if (!Context.conditionHasGuideBanking())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorDisabledFeature();
            }
            else
            {
                // The guide check comes first, so a disabled feature is reported even when another
                // request is already pending.
                if (Context.conditionHasPendingEvent())
                    Context.actionErrorRequestInProgress();
                else
                    Context.actionSetPendingClientIdentification();
            }
        }

        /// <summary>
        /// Login is stored like any other request. If connected later finds silent login off, it
        /// goes to LoggedOut, whose enterState sees conditionHasPendingLogin and starts
        /// LoginRequest with the default login request.
        /// </summary>
        public override void login()
        {
            if (Context.conditionHasPendingEvent())
                Context.actionErrorRequestInProgress();
            else
                Context.actionSetPendingLogin();
        }

        /// <summary>
        /// A logout stored here reaches LoggedOut.enterState when connected runs without silent
        /// login. There it is answered by actionSimulateLogoutCompleted rather than by a request to
        /// the terminal, and the stored request is cleared.
        /// </summary>
        public override void logout()
        {
            if (Context.conditionHasPendingEvent())
                Context.actionErrorRequestInProgress();
            else
                Context.actionSetPendingLogout();
        }

        public override void reboot()
        {
            if (Context.conditionHasPendingEvent())
                Context.actionErrorRequestInProgress();
            else
                Context.actionSetPendingReboot();
        }

        public override void reconciliation()
        {
            if (Context.conditionHasPendingEvent())
                Context.actionErrorRequestInProgress();
            else
                Context.actionSetPendingReconciliation();
        }

        public override void receiptRequest()
        {
            if (Context.conditionHasPendingEvent())
                Context.actionErrorRequestInProgress();
            else
                Context.actionSetPendingReceiptRequest();
        }

        public override void reconfig()
        {
            if (Context.conditionHasPendingEvent())
                Context.actionErrorRequestInProgress();
            else
                Context.actionSetPendingReconfig();
        }

        public override void rollback()
        {
            if (Context.conditionHasPendingEvent())
                Context.actionErrorRequestInProgress();
            else
                Context.actionSetPendingRollback();
        }

        public override void softwareUpdate()
        {
            if (Context.conditionHasPendingEvent())
                Context.actionErrorRequestInProgress();
            else
                Context.actionSetPendingSoftwareUpdate();
        }

        public override void systemInformation()
        {
            if (Context.conditionHasPendingEvent())
                Context.actionErrorRequestInProgress();
            else
                Context.actionSetPendingSystemInformation();
        }

        /// <summary>
        /// Example trace: a transaction arrives during connecting with nothing else stored, so it
        /// is stored. connected then runs with silent login off and moves to LoggedOut, whose
        /// enterState finds conditionHasPendingTransaction true and moves to LoginRequest with the
        /// default login request.
        /// </summary>
        public override void transaction()
        {
            if (Context.conditionHasPendingEvent())
                Context.actionErrorRequestInProgress();
            else
                Context.actionSetPendingTransaction();
        }

        public override void transactionInfoRequest()
        {
            if (Context.conditionHasPendingEvent())
                Context.actionErrorRequestInProgress();
            else
                Context.actionSetPendingTransactionInfoRequest();
        }

        /// <summary>
        /// With silent login on, a successful connection goes straight to LoginRequest with the
        /// default login request. Otherwise the state is LoggedOut, whose enterState picks up any
        /// request stored while connecting.
        /// </summary>
        public override void connected()
        {
            if (Context.conditionIsEnabledSilentLogin())
            {
                // The default login request is set before the transition, so it is already in
                // place when LoginRequest takes over.
                Context.actionSetDefaultLoginRequest();
                Context.setState(new LoginRequest(Context));
            }
            else
                Context.setState(new LoggedOut(Context));
        }

        /// <summary>
        /// A failed connection retries only when auto-connect is on and conditionRunAwayProtection
        /// is false. Otherwise the stored request and pending cancel are cleared and the machine
        /// rests in Disconnected.
        /// </summary>
        public override void connectFailed()
        {
            if (Context.conditionIsEnabledAutoConnect() && !Context.conditionRunAwayProtection())
            {
                // This action is invoked just before each retry. The conditionRunAwayProtection
                // test above is the only thing standing between repeated connectFailed events and
                // repeated reconnects, so whatever this action records decides whether a further
                // failure retries again.
                Context.actionRunAwayProtection();
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionConnect();
                // A new Connecting instance handles the retried attempt. Pending state was cleared
                // just above, so a request stored before the failure does not survive into the
                // retry.
                Context.setState(new Connecting(Context));
            }
            else
            {
                // This is the path without auto-connect, or when run-away protection is reported.
                // The stored request is dropped without any error being sent for it, unlike the
                // cancel path.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.setState(new Disconnected(Context));
            }
        }

        /// <summary>
        /// The keep-alive notification, timeout and timer events all leave the state and the
        /// pending records untouched while connecting.
        /// </summary>
        public override void notificationKeepAlive()
        {
            // ignore
        }

        public override void keepAliveTimeout()
        {
            // ignore
        }

        public override void keepAliveTimer()
        {
            // ignore
        }

        /// <summary>
        /// Gated on the unattended guide. With the guide off, it takes the same clear-then-error
        /// path as clientIdentification.
        /// </summary>
        public override void closeReader()
        {
            if (!Context.conditionHasGuideUnattended())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorDisabledFeature();
            }
            else
            {
                if (Context.conditionHasPendingEvent())
                    Context.actionErrorRequestInProgress();
                else
                    Context.actionSetPendingCloseReader();
            }
        }

        /// <summary>
        /// openReader, the two maintenance-window handlers and activateServiceMenu all use this
        /// same unattended-guide gate.
        /// </summary>
        public override void openReader()
        {
            if (!Context.conditionHasGuideUnattended())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorDisabledFeature();
            }
            else
            {
                if (Context.conditionHasPendingEvent())
                    Context.actionErrorRequestInProgress();
                else
                    Context.actionSetPendingOpenReader();
            }
        }

        /// <summary>
        /// Allowed when either the unattended or the advanced-retail guide is on. The
        /// disabled-feature path is taken only when both are off.
        /// </summary>
        public override void ejectCard()
        {
            if (!Context.conditionHasGuideUnattended() && !Context.conditionHasGuideAdvancedRetail())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorDisabledFeature();
            }
            else
            {
                if (Context.conditionHasPendingEvent())
                    Context.actionErrorRequestInProgress();
                else
                    Context.actionSetPendingEjectCard();
            }
        }

        public override void openMaintenanceWindow()
        {
            if (!Context.conditionHasGuideUnattended())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorDisabledFeature();
            }
            else
            {
                if (Context.conditionHasPendingEvent())
                    Context.actionErrorRequestInProgress();
                else
                    Context.actionSetPendingOpenMaintenanceWindow();
            }
        }

        public override void closeMaintenanceWindow()
        {
            if (!Context.conditionHasGuideUnattended())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorDisabledFeature();
            }
            else
            {
                if (Context.conditionHasPendingEvent())
                    Context.actionErrorRequestInProgress();
                else
                    Context.actionSetPendingCloseMaintenanceWindow();
            }
        }

        public override void activateServiceMenu()
        {
            if (!Context.conditionHasGuideUnattended())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorDisabledFeature();
            }
            else
            {
                if (Context.conditionHasPendingEvent())
                    Context.actionErrorRequestInProgress();
                else
                    Context.actionSetPendingActivateServiceMenu();
            }
        }

        /// <summary>
        /// Accepted with the advanced-retail or the banking guide. Example: banking on and advanced
        /// retail off passes the gate, and the request is then stored if nothing else is pending,
        /// or refused as in progress if something is.
        /// </summary>
        public override void balanceInquiry()
        {
            if (!Context.conditionHasGuideAdvancedRetail() && !Context.conditionHasGuideBanking())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorDisabledFeature();
            }
            else
            {
                if (Context.conditionHasPendingEvent())
                    Context.actionErrorRequestInProgress();
                else
                    Context.actionSetPendingBalanceInquiry();
            }
        }

        /// <summary>
        /// The dialog-guide requests, from here through printOnTerminal, share one gate: with the
        /// dialog guide off they clear and error, and with it on they store unless a request is
        /// already pending.
        /// </summary>
        public override void openDialogMode()
        {
            if (!Context.conditionHasGuideDialog())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorDisabledFeature();
            }
            else
            {
                if (Context.conditionHasPendingEvent())
                    Context.actionErrorRequestInProgress();
                else
                    Context.actionSetPendingOpenDialogMode();
            }
        }

        public override void closeDialogMode()
        {
            if (!Context.conditionHasGuideDialog())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorDisabledFeature();
            }
            else
            {
                if (Context.conditionHasPendingEvent())
                    Context.actionErrorRequestInProgress();
                else
                    Context.actionSetPendingCloseDialogMode();
            }
        }

        public override void showSignatureCapture()
        {
            if (!Context.conditionHasGuideDialog())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorDisabledFeature();
            }
            else
            {
                if (Context.conditionHasPendingEvent())
                    Context.actionErrorRequestInProgress();
                else
                    Context.actionSetPendingShowSignatureCapture();
            }
        }

        public override void showDialog()
        {
            if (!Context.conditionHasGuideDialog())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorDisabledFeature();
            }
            else
            {
                if (Context.conditionHasPendingEvent())
                    Context.actionErrorRequestInProgress();
                else
                    Context.actionSetPendingShowDialog();
            }
        }

        public override void sendCardCommand()
        {
            if (!Context.conditionHasGuideDialog())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorDisabledFeature();
            }
            else
            {
                if (Context.conditionHasPendingEvent())
                    Context.actionErrorRequestInProgress();
                else
                    Context.actionSetPendingSendCardCommand();
            }
        }

        public override void printOnTerminal()
        {
            if (!Context.conditionHasGuideDialog())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorDisabledFeature();
            }
            else
            {
                if (Context.conditionHasPendingEvent())
                    Context.actionErrorRequestInProgress();
                else
                    Context.actionSetPendingPrintOnTerminal();
            }
        }

        /// <summary>
        /// The value-added-services requests, from here through ageCheck, share one gate on
        /// conditionHasGuideValueAddedServices, with the same clear-then-error path when that guide
        /// is off.
        /// </summary>
        public override void loyaltyData()
        {
            if (!Context.conditionHasGuideValueAddedServices())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorDisabledFeature();
            }
            else
            {
                if (Context.conditionHasPendingEvent())
                    Context.actionErrorRequestInProgress();
                else
                    Context.actionSetPendingLoyaltyData();
            }
        }

        public override void startCheckout()
        {
            if (!Context.conditionHasGuideValueAddedServices())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorDisabledFeature();
            }
            else
            {
                if (Context.conditionHasPendingEvent())
                    Context.actionErrorRequestInProgress();
                else
                    Context.actionSetPendingStartCheckout();
            }
        }

        public override void finishCheckout()
        {
            if (!Context.conditionHasGuideValueAddedServices())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorDisabledFeature();
            }
            else
            {
                if (Context.conditionHasPendingEvent())
                    Context.actionErrorRequestInProgress();
                else
                    Context.actionSetPendingFinishCheckout();
            }
        }

        public override void provideLoyaltyBasket()
        {
            if (!Context.conditionHasGuideValueAddedServices())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorDisabledFeature();
            }
            else
            {
                if (Context.conditionHasPendingEvent())
                    Context.actionErrorRequestInProgress();
                else
                    Context.actionSetPendingProvideLoyaltyBasket();
            }
        }

        public override void provideVasResult()
        {
            if (!Context.conditionHasGuideValueAddedServices())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorDisabledFeature();
            }
            else
            {
                if (Context.conditionHasPendingEvent())
                    Context.actionErrorRequestInProgress();
                else
                    Context.actionSetPendingProvideVasResult();
            }
        }

        public override void mobileTopupIssuerInfo()
        {
            if (!Context.conditionHasGuideValueAddedServices())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorDisabledFeature();
            }
            else
            {
                if (Context.conditionHasPendingEvent())
                    Context.actionErrorRequestInProgress();
                else
                    Context.actionSetPendingMobileTopupIssuerInfo();
            }
        }

        public override void mobileTopup()
        {
            if (!Context.conditionHasGuideValueAddedServices())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorDisabledFeature();
            }
            else
            {
                if (Context.conditionHasPendingEvent())
                    Context.actionErrorRequestInProgress();
                else
                    Context.actionSetPendingMobileTopup();
            }
        }

        public override void ageCheck()
        {
            if (!Context.conditionHasGuideValueAddedServices())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorDisabledFeature();
            }
            else
            {
                if (Context.conditionHasPendingEvent())
                    Context.actionErrorRequestInProgress();
                else
                    Context.actionSetPendingAgeCheck();
            }
        }

        /// <summary>
        /// This is the only handler in this state gated on conditionHasGuideRemote.
        /// </summary>
        public override void deviceMaintenance()
        {
            if (!Context.conditionHasGuideRemote())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorDisabledFeature();
            }
            else
            {
                if (Context.conditionHasPendingEvent())
                    Context.actionErrorRequestInProgress();
                else
                    Context.actionSetPendingDeviceMaintenance();
            }
        }

        public override string getName()
        {
            return "Connecting";
        }
    }
}
