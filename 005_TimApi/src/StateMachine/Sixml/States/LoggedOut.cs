/*
 * Handles events while connected but not logged in. Nearly every request is recorded as pending,
 * the default login request is set and the machine moves to LoginRequest, so a login is started on
 * the way to serving the request. Feature-gated requests are checked against their guide first and
 * refused with actionErrorDisabledFeature when it is off; here that refusal leaves pending state
 * untouched. Connect and logout are answered with simulated completions. enterState cancels the
 * timeout, settles a pending cancel or logout, and starts a login for any request that is still
 * pending.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    public class LoggedOut : DefaultState
    {
        public LoggedOut(AbstractContext context) : base(context) { }

        public override void enterState()
        {
            base.enterState();
            // The timeout is cancelled on every entry, whichever state led here.
            Context.actionCancelTimeout();
            
            // A pending cancel is settled first, with actionErrorCancelledByEcr. This step also
            // clears the pending event, so the checks below see whatever that clearing leaves
            // behind.
            if (Context.conditionHasPendingCancel())
            {
                Context.actionClearPendingCancel();
                Context.actionClearPendingEvent();
                Context.actionErrorCancelledByEcr();
            }
            
            // A stored logout gets the same simulated completion that logout() gives directly in
            // this state. Its pending records are cleared first.
            if (Context.conditionHasPendingLogout())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionSimulateLogoutCompleted();
            }
            
            // Any request still pending starts a login; for example, a transaction stored while
            // Connecting leads to LoginRequest here. The list covers every pending kind this
            // file's handlers set, plus the login kind. A kind missing from this list would stay
            // pending in LoggedOut without a login being started.
            if (Context.conditionHasPendingActivate() ||
                Context.conditionHasPendingApplicationInformation() ||
                Context.conditionHasPendingBalance() ||
                Context.conditionHasPendingChangeSettings() ||
                Context.conditionHasPendingCommit() ||
                Context.conditionHasPendingRollback() ||
                Context.conditionHasPendingCounterRequest() ||
                Context.conditionHasPendingDccRates() ||
                Context.conditionHasPendingDeactivate() ||
                Context.conditionHasPendingHardwareInformation() ||
                Context.conditionHasPendingInitTransaction() ||
                Context.conditionHasPendingInitTransactionWithDialog() ||
                Context.conditionHasPendingLogin() ||
                Context.conditionHasPendingReboot() ||
                Context.conditionHasPendingReconfig() ||
                Context.conditionHasPendingReceiptRequest() ||
                Context.conditionHasPendingReconciliation() ||
                Context.conditionHasPendingSoftwareUpdate() ||
                Context.conditionHasPendingSystemInformation() ||
                Context.conditionHasPendingTransaction() ||
                Context.conditionHasPendingTransactionInfoRequest() ||
                Context.conditionHasPendingClientIdentification() ||
                Context.conditionHasPendingCloseReader() ||
                Context.conditionHasPendingOpenReader() ||
                Context.conditionHasPendingEjectCard() ||
                Context.conditionHasPendingOpenMaintenanceWindow() ||
                Context.conditionHasPendingCloseMaintenanceWindow() ||
                Context.conditionHasPendingActivateServiceMenu() ||
                Context.conditionHasPendingBalanceInquiry() ||
                Context.conditionHasPendingOpenDialogMode() ||
                Context.conditionHasPendingCloseDialogMode() ||
                Context.conditionHasPendingShowSignatureCapture() ||
                Context.conditionHasPendingShowDialog() ||
                Context.conditionHasPendingSendCardCommand() ||
                Context.conditionHasPendingPrintOnTerminal() ||
                Context.conditionHasPendingLoyaltyData() ||
                Context.conditionHasPendingStartCheckout() ||
                Context.conditionHasPendingFinishCheckout() ||
                Context.conditionHasPendingProvideLoyaltyBasket() ||
                Context.conditionHasPendingProvideVasResult() ||
                Context.conditionHasPendingMobileTopupIssuerInfo() ||
                Context.conditionHasPendingMobileTopup() ||
                Context.conditionHasPendingAgeCheck() ||
                Context.conditionHasPendingDeviceMaintenance())
            {
                // The default login request is set before the transition, matching the order used
                // by every request handler below.
                Context.actionSetDefaultLoginRequest();
                Context.setState(new LoginRequest(Context));
            }
        }

        /// <summary>
        /// Unlike Connecting, there is no one-pending check here. The request is recorded and the
        /// machine leaves LoggedOut at once, so later events are handled by LoginRequest.
        /// </summary>
        public override void activate()
        {
            Context.actionSetPendingActivate();
            Context.actionSetDefaultLoginRequest();
            Context.setState(new LoginRequest(Context));
        }

        public override void applicationInformation()
        {
            Context.actionSetPendingApplicationInformation();
            Context.actionSetDefaultLoginRequest();
            Context.setState(new LoginRequest(Context));
        }

        /// <summary>
        /// conditionHasPendingBalance is among the checks in enterState, so a balance still pending
        /// on re-entry starts another login.
        /// </summary>
        public override void balance()
        {
            Context.actionSetPendingBalance();
            Context.actionSetDefaultLoginRequest();
            Context.setState(new LoginRequest(Context));
        }

        /// <summary>
        /// There are three cases. With the transaction state busy, everything pending is cleared,
        /// cancelled-by-ECR is reported, actionCancel is issued and a fresh LoggedOut is set, whose
        /// enterState repeats its checks. With only a stored request, a pending cancel is recorded
        /// for enterState to settle. Otherwise only actionCancel is called.
        /// </summary>
        public override void cancel()
        {
            if (Context.conditionIsStateBusy())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                Context.setState(new LoggedOut(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // The pending cancel recorded here is what the check at the top of enterState
                // reacts to on the next entry.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                Context.actionCancel();
            }
        }

        public override void changeSettings()
        {
            Context.actionSetPendingChangeSettings();
            Context.actionSetDefaultLoginRequest();
            Context.setState(new LoginRequest(Context));
        }

        public override void commit()
        {
            Context.actionSetPendingCommit();
            Context.actionSetDefaultLoginRequest();
            Context.setState(new LoginRequest(Context));
        }

        /// <summary>
        /// The connection already exists, so connect is answered with a simulated completion and
        /// the state does not change.
        /// </summary>
        public override void connect()
        {
            Context.actionSimulateConnectCompleted();
        }

        public override void counterRequest()
        {
            Context.actionSetPendingCounterRequest();
            Context.actionSetDefaultLoginRequest();
            Context.setState(new LoginRequest(Context));
        }

        public override void deactivate()
        {
            Context.actionSetPendingDeactivate();
            Context.actionSetDefaultLoginRequest();
            Context.setState(new LoginRequest(Context));
        }

        public override void dccRates()
        {
            Context.actionSetPendingDccRates();
            Context.actionSetDefaultLoginRequest();
            Context.setState(new LoginRequest(Context));
        }

        public override void hardwareInformation()
        {
            Context.actionSetPendingHardwareInformation();
            Context.actionSetDefaultLoginRequest();
            Context.setState(new LoginRequest(Context));
        }

        public override void initTransaction()
        {
            Context.actionSetPendingInitTransaction();
            Context.actionSetDefaultLoginRequest();
            Context.setState(new LoginRequest(Context));
        }

        public override void initTransactionWithDialog()
        {
            Context.actionSetPendingInitTransactionWithDialog();
            Context.actionSetDefaultLoginRequest();
            Context.setState(new LoginRequest(Context));
        }

        /// <summary>
        /// Gated on the banking guide. Unlike in Connecting, a refusal here does not clear the
        /// pending request or the pending cancel.
        /// </summary>
        public override void clientIdentification()
        {
            if (!Context.conditionHasGuideBanking())
                Context.actionErrorDisabledFeature();
            else
            {
                Context.actionSetPendingClientIdentification();
                Context.actionSetDefaultLoginRequest();
                Context.setState(new LoginRequest(Context));
            }
        }

        /// <summary>
        /// An explicit login records no pending request; only the default login request is set
        /// before moving to LoginRequest.
        /// </summary>
        public override void login()
        {
            Context.actionSetDefaultLoginRequest();
            Context.setState(new LoginRequest(Context));
        }

        /// <summary>
        /// No session exists to end, so logout gets a simulated completion and the state stays
        /// LoggedOut.
        /// </summary>
        public override void logout()
        {
            Context.actionSimulateLogoutCompleted();
        }

        public override void reboot()
        {
            Context.actionSetPendingReboot();
            Context.actionSetDefaultLoginRequest();
            Context.setState(new LoginRequest(Context));
        }

        public override void reconciliation()
        {
            Context.actionSetPendingReconciliation();
            Context.actionSetDefaultLoginRequest();
            Context.setState(new LoginRequest(Context));
        }

        public override void receiptRequest()
        {
            Context.actionSetPendingReceiptRequest();
            Context.actionSetDefaultLoginRequest();
            Context.setState(new LoginRequest(Context));
        }

        public override void reconfig()
        {
            Context.actionSetPendingReconfig();
            Context.actionSetDefaultLoginRequest();
            Context.setState(new LoginRequest(Context));
        }

        public override void rollback()
        {
            Context.actionSetPendingRollback();
            Context.actionSetDefaultLoginRequest();
            Context.setState(new LoginRequest(Context));
        }

        public override void softwareUpdate()
        {
            Context.actionSetPendingSoftwareUpdate();
            Context.actionSetDefaultLoginRequest();
            Context.setState(new LoginRequest(Context));
        }

        public override void systemInformation()
        {
            Context.actionSetPendingSystemInformation();
            Context.actionSetDefaultLoginRequest();
            Context.setState(new LoginRequest(Context));
        }

        public override void transaction()
        {
            Context.actionSetPendingTransaction();
            Context.actionSetDefaultLoginRequest();
            Context.setState(new LoginRequest(Context));
        }

        public override void transactionInfoRequest()
        {
            Context.actionSetPendingTransactionInfoRequest();
            Context.actionSetDefaultLoginRequest();
            Context.setState(new LoginRequest(Context));
        }

        /// <summary>
        /// Keep-alive events are ignored here, just as in Connecting.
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
        /// When the transaction state becomes idle with a request still pending, a fresh LoggedOut
        /// is set, whose enterState can settle a cancel or start the login. With nothing pending,
        /// the event is ignored.
        /// </summary>
        public override void trxStateBusyToIdle()
        {
            if (Context.conditionHasPendingEvent())
            {
                Context.setState(new LoggedOut(Context));
            }
        }

        public override void closeReader()
        {
            if (!Context.conditionHasGuideUnattended())
                Context.actionErrorDisabledFeature();
            else
            {
                Context.actionSetPendingCloseReader();
                Context.actionSetDefaultLoginRequest();
                Context.setState(new LoginRequest(Context));
            }
        }

        public override void openReader()
        {
            if (!Context.conditionHasGuideUnattended())
                Context.actionErrorDisabledFeature();
            else
            {
                Context.actionSetPendingOpenReader();
                Context.actionSetDefaultLoginRequest();
                Context.setState(new LoginRequest(Context));
            }
        }

        /// <summary>
        /// Either the unattended or the advanced-retail guide is enough to proceed; only with both
        /// off is the feature refused.
        /// </summary>
        public override void ejectCard()
        {
            if (!Context.conditionHasGuideUnattended() && !Context.conditionHasGuideAdvancedRetail())
                Context.actionErrorDisabledFeature();
            else
            {
                Context.actionSetPendingEjectCard();
                Context.actionSetDefaultLoginRequest();
                Context.setState(new LoginRequest(Context));
            }
        }

        public override void openMaintenanceWindow()
        {
            if (!Context.conditionHasGuideUnattended())
                Context.actionErrorDisabledFeature();
            else
            {
                Context.actionSetPendingOpenMaintenanceWindow();
                Context.actionSetDefaultLoginRequest();
                Context.setState(new LoginRequest(Context));
            }
        }

        public override void closeMaintenanceWindow()
        {
            if (!Context.conditionHasGuideUnattended())
                Context.actionErrorDisabledFeature();
            else
            {
                Context.actionSetPendingCloseMaintenanceWindow();
                Context.actionSetDefaultLoginRequest();
                Context.setState(new LoginRequest(Context));
            }
        }

        /// <summary>
        /// This is the last of the handlers gated on the unattended guide alone, alongside the two
        /// reader handlers and the two maintenance-window handlers.
        /// </summary>
        public override void activateServiceMenu()
        {
            if (!Context.conditionHasGuideUnattended())
                Context.actionErrorDisabledFeature();
            else
            {
                Context.actionSetPendingActivateServiceMenu();
                Context.actionSetDefaultLoginRequest();
                Context.setState(new LoginRequest(Context));
            }
        }

        /// <summary>
        /// Advanced retail or banking enables this. Example: both guides off gives
        /// actionErrorDisabledFeature, and the state stays LoggedOut.
        /// </summary>
        public override void balanceInquiry()
        {
            if (!Context.conditionHasGuideAdvancedRetail() && !Context.conditionHasGuideBanking())
                Context.actionErrorDisabledFeature();
            else
            {
                Context.actionSetPendingBalanceInquiry();
                Context.actionSetDefaultLoginRequest();
                Context.setState(new LoginRequest(Context));
            }
        }

        /// <summary>
        /// The dialog-guide handlers, from here through printOnTerminal, record their own pending
        /// kind and then start the login.
        /// </summary>
        public override void openDialogMode()
        {
            if (!Context.conditionHasGuideDialog())
                Context.actionErrorDisabledFeature();
            else
            {
                Context.actionSetPendingOpenDialogMode();
                Context.actionSetDefaultLoginRequest();
                Context.setState(new LoginRequest(Context));
            }
        }

        public override void closeDialogMode()
        {
            if (!Context.conditionHasGuideDialog())
                Context.actionErrorDisabledFeature();
            else
            {
                Context.actionSetPendingCloseDialogMode();
                Context.actionSetDefaultLoginRequest();
                Context.setState(new LoginRequest(Context));
            }
        }

        public override void showSignatureCapture()
        {
            if (!Context.conditionHasGuideDialog())
                Context.actionErrorDisabledFeature();
            else
            {
                Context.actionSetPendingShowSignatureCapture();
                Context.actionSetDefaultLoginRequest();
                Context.setState(new LoginRequest(Context));
            }
        }

        public override void showDialog()
        {
            if (!Context.conditionHasGuideDialog())
                Context.actionErrorDisabledFeature();
            else
            {
                Context.actionSetPendingShowDialog();
                Context.actionSetDefaultLoginRequest();
                Context.setState(new LoginRequest(Context));
            }
        }

        public override void sendCardCommand()
        {
            if (!Context.conditionHasGuideDialog())
                Context.actionErrorDisabledFeature();
            else
            {
                Context.actionSetPendingSendCardCommand();
                Context.actionSetDefaultLoginRequest();
                Context.setState(new LoginRequest(Context));
            }
        }

        public override void printOnTerminal()
        {
            if (!Context.conditionHasGuideDialog())
                Context.actionErrorDisabledFeature();
            else
            {
                Context.actionSetPendingPrintOnTerminal();
                Context.actionSetDefaultLoginRequest();
                Context.setState(new LoginRequest(Context));
            }
        }

        /// <summary>
        /// The value-added-services handlers, from here through ageCheck, share the gate on
        /// conditionHasGuideValueAddedServices.
        /// </summary>
        public override void loyaltyData()
        {
            if (!Context.conditionHasGuideValueAddedServices())
                Context.actionErrorDisabledFeature();
            else
            {
                Context.actionSetPendingLoyaltyData();
                Context.actionSetDefaultLoginRequest();
                Context.setState(new LoginRequest(Context));
            }
        }

        public override void startCheckout()
        {
            if (!Context.conditionHasGuideValueAddedServices())
                Context.actionErrorDisabledFeature();
            else
            {
                Context.actionSetPendingStartCheckout();
                Context.actionSetDefaultLoginRequest();
                Context.setState(new LoginRequest(Context));
            }
        }

        public override void finishCheckout()
        {
            if (!Context.conditionHasGuideValueAddedServices())
                Context.actionErrorDisabledFeature();
            else
            {
                Context.actionSetPendingFinishCheckout();
                Context.actionSetDefaultLoginRequest();
                Context.setState(new LoginRequest(Context));
            }
        }

        public override void provideLoyaltyBasket()
        {
            if (!Context.conditionHasGuideValueAddedServices())
                Context.actionErrorDisabledFeature();
            else
            {
                Context.actionSetPendingProvideLoyaltyBasket();
                Context.actionSetDefaultLoginRequest();
                Context.setState(new LoginRequest(Context));
            }
        }

        public override void provideVasResult()
        {
            if (!Context.conditionHasGuideValueAddedServices())
                Context.actionErrorDisabledFeature();
            else
            {
                Context.actionSetPendingProvideVasResult();
                Context.actionSetDefaultLoginRequest();
                Context.setState(new LoginRequest(Context));
            }
        }

        public override void mobileTopupIssuerInfo()
        {
            if (!Context.conditionHasGuideValueAddedServices())
                Context.actionErrorDisabledFeature();
            else
            {
                Context.actionSetPendingMobileTopupIssuerInfo();
                Context.actionSetDefaultLoginRequest();
                Context.setState(new LoginRequest(Context));
            }
        }

        public override void mobileTopup()
        {
            if (!Context.conditionHasGuideValueAddedServices())
                Context.actionErrorDisabledFeature();
            else
            {
                Context.actionSetPendingMobileTopup();
                Context.actionSetDefaultLoginRequest();
                Context.setState(new LoginRequest(Context));
            }
        }

        public override void ageCheck()
        {
            if (!Context.conditionHasGuideValueAddedServices())
                Context.actionErrorDisabledFeature();
            else
            {
                Context.actionSetPendingAgeCheck();
                Context.actionSetDefaultLoginRequest();
                Context.setState(new LoginRequest(Context));
            }
        }

        /// <summary>
        /// Only device maintenance depends on the remote guide.
        /// </summary>
        public override void deviceMaintenance()
        {
            if (!Context.conditionHasGuideRemote())
                Context.actionErrorDisabledFeature();
            else
            {
                Context.actionSetPendingDeviceMaintenance();
                Context.actionSetDefaultLoginRequest();
                Context.setState(new LoginRequest(Context));
            }
        }

        public override string getName()
        {
            return "LoggedOut";
        }
    }
}
