/*
 * Drives a terminal session, for one SIXml connection context, while it sits in the logged-in
 * state: each event method either starts the requested operation at once, records it as pending
 * before a wake-up, or reports a disabled feature. Operations either run directly and move to
 * their own wait state, or are recorded as pending and first go through activation via
 * ActivatingInClosed. On every entry, enterState replays pending work recorded on the shared
 * context, so a request made while the terminal slept, or while another operation was busy, is
 * carried out once the state machine comes back here. All decisions read condition methods on the
 * context and all effects go through its action methods; this state keeps no fields of its own,
 * and each transition replaces it with a new state object built on the same context.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States {
    /// <summary>
    /// Stateless apart from the inherited context, so a new LoggedIn can be created whenever the
    /// machine must re-run the entry logic, as cancel does.
    /// </summary>
    public class LoggedIn : DefaultState {
        public LoggedIn(AbstractContext context) : base(context) {
        }
        
        /* Conditions which should not execute actions must be listed before that action's condition. */
        override public void enterState() {
            base.enterState();
            // Runs on every entry, before any condition is checked, including entries that end at
            // once in the switch to WakeupLoggedIn.
            Context.actionCancelTimeout();
            // All three conditions must hold: with no pending event, a sleeping terminal is left
            // asleep here. Example: a balance request recorded while asleep, with wake-up
            // supported, lands here and goes to WakeupLoggedIn with nothing sent yet; the balance
            // branch below is not reached on this entry.
            if (Context.conditionHasPendingEvent() && Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.setState(new WakeupLoggedIn(Context));
                return;	
            }
            // A pending cancel is resolved first: both the cancel and the pending event are
            // cleared and the cancelled-by-ECR error is reported. There is no return, so the
            // remaining checks still run against the context as it is after the clears.
            if (Context.conditionHasPendingCancel()) {
                Context.actionClearPendingCancel();
                Context.actionClearPendingEvent();
                Context.actionErrorCancelledByEcr();
            }
            // Login and deactivate clear both the pending event and the pending cancel before
            // acting, which the single-action branches further down do not do.
            if (Context.conditionHasPendingLogin()) {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionLogin();
                Context.setState(new LoggingIn(Context));
                return;
            }
            // Deactivation goes to DeactivatingInClosed, the same target the deactivate event uses
            // when the terminal is awake.
            if (Context.conditionHasPendingDeactivate()) {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionDeactivate();
                Context.setState(new DeactivatingInClosed(Context));
                return;
            }
            // From here on, each branch sends its request and moves to the matching wait state.
            // Unlike the direct event handlers below, these replayed requests do not call
            // actionBusycounterReset.
            if (Context.conditionHasPendingApplicationInformation()) {
                Context.actionApplicationInformation();
                Context.setState(new WaitApplicationInformation(Context));
                return;	
            }
            if (Context.conditionHasPendingBalance()) {
                Context.actionBalance();
                Context.setState(new WaitBalance(Context));
                return;	
            }
            // Reached only when a cancel is still reported pending at this point; it re-marks the
            // cancel and sends it without leaving the state, then continues with the following
            // checks.
            if (Context.conditionHasPendingCancel()) {
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            if (Context.conditionHasPendingChangeSettings()) {
                Context.actionChangeSettings();
                Context.setState(new WaitChangeSettings(Context));
                return;	
            }
            if (Context.conditionHasPendingDccRates()) {
                Context.actionDccRates();
                Context.setState(new WaitDccRates(Context));
                return;	
            }
            if (Context.conditionHasPendingHardwareInformation()) {
                Context.actionHardwareInformation();
                Context.setState(new WaitHardwareInformation(Context));
                return;	
            }
            if (Context.conditionHasPendingLogout()) {
                Context.actionLogout();
                Context.setState(new LoggingOut(Context));
                return;	
            }
            if (Context.conditionHasPendingReboot()) {
                Context.actionReboot();
                Context.setState(new WaitReboot(Context));
                return;	
            }
            if (Context.conditionHasPendingReconfig()) {
                Context.actionReconfig();
                Context.setState(new WaitReconfig(Context));
                return;	
            }
            if (Context.conditionHasPendingReconciliation()) {
                Context.actionReconciliation();
                Context.setState(new WaitReconciliation(Context));
                return;	
            }
            if (Context.conditionHasPendingReceiptRequest()) {
                Context.actionReceiptRequest();
                Context.setState(new WaitReceiptRequestClosed(Context));
                return;	
            }
            if (Context.conditionHasPendingSoftwareUpdate()) {
                Context.actionSoftwareUpdate();
                Context.setState(new WaitSoftwareUpdate(Context));
                return;	
            }
            if (Context.conditionHasPendingSystemInformation()) {
                Context.actionSystemInformation();
                Context.setState(new WaitSystemInformation(Context));
                return;	
            }
            if (Context.conditionHasPendingTransactionInfoRequest()) {
                Context.actionTransactionInfoRequest();
                Context.setState(new WaitTransactionInfoRequestClosed(Context));
                return;	
            }
            if (Context.conditionHasPendingLogin()) {
                Context.actionLogin();
                Context.setState(new LoggingIn(Context));
                return;	
            }
            if (Context.conditionHasPendingCloseReader()) {
                Context.actionCloseReader();
                Context.setState(new WaitCloseReaderClosed(Context));
                return;	
            }
            if (Context.conditionHasPendingOpenReader()) {
                Context.actionOpenReader();
                Context.setState(new WaitOpenReaderClosed(Context));
                return;	
            }
            if (Context.conditionHasPendingEjectCard()) {
                Context.actionEjectCard();
                Context.setState(new WaitEjectCardClosed(Context));
                return;	
            }
            if (Context.conditionHasPendingOpenMaintenanceWindow()) {
                Context.actionOpenMaintenanceWindow();
                Context.setState(new WaitOpenMaintenanceWindow(Context));
                return;	
            }
            if (Context.conditionHasPendingCloseMaintenanceWindow()) {
                Context.actionCloseMaintenanceWindow();
                Context.setState(new WaitCloseMaintenanceWindow(Context));
                return;	
            }
            if (Context.conditionHasPendingActivateServiceMenu()) {
                Context.actionActivateServiceMenu();
                Context.setState(new WaitActivateServiceMenu(Context));
                return;	
            }
            if (Context.conditionHasPendingDeviceMaintenance()) {
                Context.actionDeviceMaintenance();
                Context.setState(new WaitDeviceMaintenanceClosed(Context));
                return;	
            }
            if (Context.conditionHasPendingAgeCheck()) {
                Context.actionAgeCheck();
                Context.setState(new WaitAgeCheckClosed(Context));
                return;	
            }
            // Catch-all for operations that need activation first. None of them has its own action
            // here: all share actionActivate and ActivatingInClosed, and no pending flag is
            // cleared, so the recorded operation is still on the context when ActivatingInClosed
            // is entered. Because this group is checked last, any pending direct operation above
            // is served before activation is started.
            if (
                Context.conditionHasPendingActivate()
                || Context.conditionHasPendingCommit()
                || Context.conditionHasPendingRollback()
                || Context.conditionHasPendingCounterRequest()
                || Context.conditionHasPendingInitTransaction()
                || Context.conditionHasPendingInitTransactionWithDialog()
                || Context.conditionHasPendingTransaction()
                || Context.conditionHasPendingClientIdentification()
                || Context.conditionHasPendingBalanceInquiry()
                || Context.conditionHasPendingLoyaltyData()
                || Context.conditionHasPendingStartCheckout()
                || Context.conditionHasPendingFinishCheckout()
                || Context.conditionHasPendingProvideLoyaltyBasket()
                || Context.conditionHasPendingProvideVasResult()
                || Context.conditionHasPendingMobileTopupIssuerInfo()
                || Context.conditionHasPendingMobileTopup()
                || Context.conditionHasPendingOpenDialogMode()
                || Context.conditionHasPendingCloseDialogMode()
                || Context.conditionHasPendingShowSignatureCapture()
                || Context.conditionHasPendingShowDialog()
                || Context.conditionHasPendingSendCardCommand()
                || Context.conditionHasPendingPrintOnTerminal()
            ) {
                // One activation serves whichever of the listed operations are pending; this
                // branch does not tell which one triggered it.
                Context.actionActivate();
                Context.setState(new ActivatingInClosed(Context));
                return;
            }
        }

        /// <summary>
        /// Every event handler below starts with the same wake-up test. When wake-up is supported
        /// and the terminal sleeps, the request is only recorded as pending and the machine moves
        /// to WakeupLoggedIn; no action is sent then. Otherwise the request is carried out at once.
        /// Activate itself skips the pending flag when awake and activates directly.
        /// </summary>
        override public void activate() {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingActivate();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionActivate();
                Context.setState(new ActivatingInClosed(Context));
            }
        }
        /// <summary>
        /// Direct operation: sends the request, resets the busy counter, then waits in
        /// WaitApplicationInformation. Asleep with wake-up supported, it only sets the pending
        /// flag, which enterState later turns into the same action, but without the busy counter
        /// reset.
        /// </summary>
        override public void applicationInformation() {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingApplicationInformation();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionApplicationInformation();
                // The counter reset happens after the request is sent and before the state switch;
                // the same order is used by every direct handler in this class.
                Context.actionBusycounterReset();
                Context.setState(new WaitApplicationInformation(Context));
            }
        }
        override public void balance() {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingBalance();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionBalance();
                Context.actionBusycounterReset();
                Context.setState(new WaitBalance(Context));
            }
        }
        /// <summary>
        /// The four cases are checked in priority order, so only the first match acts. A busy
        /// transaction state wins over everything: pending work is dropped and a cancel is sent.
        /// Otherwise a pending event gets a pending cancel plus an immediate cancel; a sleeping
        /// terminal only records the cancel and wakes up; in every other case the cancel is sent
        /// without changing state.
        /// </summary>
        override public void cancel() {
            if (Context.conditionIsStateBusy()) {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                // Replaces the current state with a fresh LoggedIn so that enterState runs again
                // with the pending event and pending cancel just cleared.
                Context.setState(new LoggedIn(Context));
            } else if (Context.conditionHasPendingEvent()) {
                Context.actionSetPendingCancel();
                Context.actionCancel();
            } else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingCancel();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionCancel();
            }
        }
        override public void changeSettings() {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingChangeSettings();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionChangeSettings();
                Context.actionBusycounterReset();
                Context.setState(new WaitChangeSettings(Context));
            }
        }
        /// <summary>
        /// Activation-first operation: the pending flag is set in both branches because the
        /// operation itself is not sent here. Example: awake terminal, commit() sets pending
        /// commit, calls actionActivate and enters ActivatingInClosed. Asleep with wake-up
        /// supported, only the flag is set; when LoggedIn is re-entered awake with the flag still
        /// set, the final group in enterState calls actionActivate on its behalf.
        /// </summary>
        override public void commit() {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingCommit();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                // Setting the flag before actionActivate keeps the commit recorded on the context
                // before activation starts.
                Context.actionSetPendingCommit();
                Context.actionActivate();
                Context.setState(new ActivatingInClosed(Context));
            }
        }
        /// <summary>
        /// No state change and no wake-up check: the context is asked to simulate a completed
        /// connect instead of a new connect being started.
        /// </summary>
        override public void connect() {
            Context.actionSimulateConnectCompleted();
        }
        override public void counterRequest() {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingCounterRequest();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionSetPendingCounterRequest();
                Context.actionActivate();
                Context.setState(new ActivatingInClosed(Context));
            }
        }
        override public void deactivate() {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingDeactivate();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionDeactivate();
                Context.setState(new DeactivatingInClosed(Context));
            }
        }
        override public void dccRates() {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingDccRates();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionDccRates();
                Context.actionBusycounterReset();
                Context.setState(new WaitDccRates(Context));
            }
        }
        override public void hardwareInformation() {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingHardwareInformation();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionHardwareInformation();
                Context.actionBusycounterReset();
                Context.setState(new WaitHardwareInformation(Context));
            }
        }
        override public void initTransaction() {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingInitTransaction();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionSetPendingInitTransaction();
                Context.actionActivate();
                Context.setState(new ActivatingInClosed(Context));
            }
        }
        override public void initTransactionWithDialog() {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingInitTransactionWithDialog();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionSetPendingInitTransactionWithDialog();
                Context.actionActivate();
                Context.setState(new ActivatingInClosed(Context));
            }
        }
        /// <summary>
        /// The feature check comes before the wake-up test, so a disabled feature is reported at
        /// once without waking the terminal or recording anything pending. This handler needs the
        /// banking guide and then runs as a direct operation with its own wait state.
        /// </summary>
        override public void clientIdentification() {
            if (!Context.conditionHasGuideBanking()) {
                Context.actionErrorDisabledFeature();
            } else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingClientIdentification();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionClientIdentification();
                Context.actionBusycounterReset();
                Context.setState(new WaitClientIdentification(Context));
            }
        }
        /// <summary>
        /// Like activate and deactivate, login does not reset the busy counter; it moves straight
        /// to LoggingIn when awake.
        /// </summary>
        override public void login() {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingLogin();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionLogin();
                Context.setState(new LoggingIn(Context));
            }
        }
        /// <summary>
        /// Unlike login, logout resets the busy counter before entering LoggingOut.
        /// </summary>
        override public void logout() {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingLogout();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionLogout();
                Context.actionBusycounterReset();
                Context.setState(new LoggingOut(Context));
            }
        }
        override public void reboot() {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingReboot();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionReboot();
                Context.actionBusycounterReset();
                Context.setState(new WaitReboot(Context));
            }
        }
        override public void reconciliation() {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingReconciliation();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionReconciliation();
                Context.actionBusycounterReset();
                Context.setState(new WaitReconciliation(Context));
            }
        }
        override public void receiptRequest() {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingReceiptRequest();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionReceiptRequest();
                Context.actionBusycounterReset();
                Context.setState(new WaitReceiptRequestClosed(Context));
            }
        }
        override public void reconfig() {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingReconfig();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionReconfig();
                Context.actionBusycounterReset();
                Context.setState(new WaitReconfig(Context));
            }
        }
        override public void rollback() {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingRollback();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionSetPendingRollback();
                Context.actionActivate();
                Context.setState(new ActivatingInClosed(Context));
            }
        }
        override public void softwareUpdate() {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingSoftwareUpdate();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionSoftwareUpdate();
                Context.actionBusycounterReset();
                Context.setState(new WaitSoftwareUpdate(Context));
            }
        }
        override public void systemInformation() {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingSystemInformation();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionSystemInformation();
                Context.actionBusycounterReset();
                Context.setState(new WaitSystemInformation(Context));
            }
        }
        override public void transaction() {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingTransaction();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionSetPendingTransaction();
                Context.actionActivate();
                Context.setState(new ActivatingInClosed(Context));
            }
        }
        override public void transactionInfoRequest() {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingTransactionInfoRequest();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionTransactionInfoRequest();
                Context.actionBusycounterReset();
                Context.setState(new WaitTransactionInfoRequestClosed(Context));
            }
        }
        
        /// <summary>
        /// Only a recorded pending event causes a reaction. Re-entering via a new LoggedIn runs
        /// enterState, which then carries out whatever was deferred while the transaction state was
        /// busy; with nothing pending, this event is ignored.
        /// </summary>
        override public void trxStateBusyToIdle() {
            if(Context.conditionHasPendingEvent()) {
                Context.setState(new LoggedIn(Context));
                return;
            }
        }

        // Unattended services
        override public void closeReader() {
            // Each unattended handler first requires the unattended guide, reporting a disabled
            // feature otherwise, then follows the wake-up or direct pattern with a busy counter
            // reset and a dedicated wait state.
            if (!Context.conditionHasGuideUnattended()) {
                Context.actionErrorDisabledFeature();
            } else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingCloseReader();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionCloseReader();
                Context.actionBusycounterReset();
                Context.setState(new WaitCloseReaderClosed(Context));
            }
        }
        override public void openReader() {
            if (!Context.conditionHasGuideUnattended()) {
                Context.actionErrorDisabledFeature();
            } else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingOpenReader();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionOpenReader();
                Context.actionBusycounterReset();
                Context.setState(new WaitOpenReaderClosed(Context));
            }
        }
        override public void ejectCard() {
            // Both guide checks must fail for the error: either the unattended or the advanced
            // retail guide is enough to eject a card.
            if (!Context.conditionHasGuideUnattended() &&  !Context.conditionHasGuideAdvancedRetail()) {
                Context.actionErrorDisabledFeature();
            } else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingEjectCard();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionEjectCard();
                Context.actionBusycounterReset();
                Context.setState(new WaitEjectCardClosed(Context));
            }
        }
        override public void openMaintenanceWindow() {
            if (!Context.conditionHasGuideUnattended()) {
                Context.actionErrorDisabledFeature();
            } else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingOpenMaintenanceWindow();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionOpenMaintenanceWindow();
                Context.actionBusycounterReset();
                Context.setState(new WaitOpenMaintenanceWindow(Context));
            }
        }
        override public void closeMaintenanceWindow() {
            if (!Context.conditionHasGuideUnattended()) {
                Context.actionErrorDisabledFeature();
            } else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingCloseMaintenanceWindow();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionCloseMaintenanceWindow();
                Context.actionBusycounterReset();
                Context.setState(new WaitCloseMaintenanceWindow(Context));
            }
        }
        override public void activateServiceMenu() {
            if (!Context.conditionHasGuideUnattended()) {
                Context.actionErrorDisabledFeature();
            } else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingActivateServiceMenu();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionActivateServiceMenu();
                Context.actionBusycounterReset();
                Context.setState(new WaitActivateServiceMenu(Context));
            }
        }
        
        // Advanced Retail services
        override public void balanceInquiry() {
            // Accepted with either the advanced retail or the banking guide. Unlike balance, which
            // is sent directly, a balance inquiry is recorded as pending and goes through
            // activation first.
            if (!Context.conditionHasGuideAdvancedRetail() && !Context.conditionHasGuideBanking()) {
                Context.actionErrorDisabledFeature();
            } else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingBalanceInquiry();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionSetPendingBalanceInquiry();
                Context.actionActivate();
                Context.setState(new ActivatingInClosed(Context));
            }
        }
        /// <summary>
        /// The dialog handlers all require the dialog guide and all use the activation-first
        /// pattern, so each sets its pending flag whether asleep or awake.
        /// </summary>
        override public void openDialogMode() {
            if (!Context.conditionHasGuideDialog()) {
                Context.actionErrorDisabledFeature();
            } else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingOpenDialogMode();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionSetPendingOpenDialogMode();
                Context.actionActivate();
                Context.setState(new ActivatingInClosed(Context));
            }
        }
        override public void closeDialogMode() {
            if (!Context.conditionHasGuideDialog()) {
                Context.actionErrorDisabledFeature();
            } else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingCloseDialogMode();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionSetPendingCloseDialogMode();
                Context.actionActivate();
                Context.setState(new ActivatingInClosed(Context));
            }
        }
        override public void showSignatureCapture() {
            if (!Context.conditionHasGuideDialog()) {
                Context.actionErrorDisabledFeature();
            } else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingShowSignatureCapture();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionSetPendingShowSignatureCapture();
                Context.actionActivate();
                Context.setState(new ActivatingInClosed(Context));
            }
        }
        override public void showDialog() {
            if (!Context.conditionHasGuideDialog()) {
                Context.actionErrorDisabledFeature();
            } else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingShowDialog();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionSetPendingShowDialog();
                Context.actionActivate();
                Context.setState(new ActivatingInClosed(Context));
            }
        }
        override public void sendCardCommand() {
            if (!Context.conditionHasGuideDialog()) {
                Context.actionErrorDisabledFeature();
            } else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingSendCardCommand();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionSetPendingSendCardCommand();
                Context.actionActivate();
                Context.setState(new ActivatingInClosed(Context));
            }
        }
        
        override public void printOnTerminal() {
            if (!Context.conditionHasGuideDialog()) {
                Context.actionErrorDisabledFeature();
            } else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingPrintOnTerminal();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionSetPendingPrintOnTerminal();
                Context.actionActivate();
                Context.setState(new ActivatingInClosed(Context));
            }
        }

        /// <summary>
        /// The value-added-services handlers share one guide check; all except ageCheck use the
        /// activation-first pattern.
        /// </summary>
        override public void loyaltyData() {
            if (!Context.conditionHasGuideValueAddedServices()) {
                Context.actionErrorDisabledFeature();
            } else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingLoyaltyData();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionSetPendingLoyaltyData();
                Context.actionActivate();
                Context.setState(new ActivatingInClosed(Context));
            }
        }
        override public void startCheckout() {
            if (!Context.conditionHasGuideValueAddedServices()) {
                Context.actionErrorDisabledFeature();
            } else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingStartCheckout();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionSetPendingStartCheckout();
                Context.actionActivate();
                Context.setState(new ActivatingInClosed(Context));
            }
        }
        override public void finishCheckout() {
            if (!Context.conditionHasGuideValueAddedServices()) {
                Context.actionErrorDisabledFeature();
            } else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingFinishCheckout();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionSetPendingFinishCheckout();
                Context.actionActivate();
                Context.setState(new ActivatingInClosed(Context));
            }
        }
        override public void provideLoyaltyBasket() {
            if (!Context.conditionHasGuideValueAddedServices()) {
                Context.actionErrorDisabledFeature();
            } else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingProvideLoyaltyBasket();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionSetPendingProvideLoyaltyBasket();
                Context.actionActivate();
                Context.setState(new ActivatingInClosed(Context));
            }
        }
        override public void provideVasResult() {
            if (!Context.conditionHasGuideValueAddedServices()) {
                Context.actionErrorDisabledFeature();
            } else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingProvideVasResult();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionSetPendingProvideVasResult();
                Context.actionActivate();
                Context.setState(new ActivatingInClosed(Context));
            }
        }
        override public void mobileTopupIssuerInfo() {
            if (!Context.conditionHasGuideValueAddedServices()) {
                Context.actionErrorDisabledFeature();
            } else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingMobileTopupIssuerInfo();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionSetPendingMobileTopupIssuerInfo();
                Context.actionActivate();
                Context.setState(new ActivatingInClosed(Context));
            }
        }
        override public void mobileTopup() {
            if (!Context.conditionHasGuideValueAddedServices()) {
                Context.actionErrorDisabledFeature();
            } else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingMobileTopup();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionSetPendingMobileTopup();
                Context.actionActivate();
                Context.setState(new ActivatingInClosed(Context));
            }
        }
        /// <summary>
        /// Gated by the value-added-services guide like its neighbours, but ageCheck is a direct
        /// operation: it is sent at once, resets the busy counter and waits in WaitAgeCheckClosed,
        /// matching its own branch in enterState rather than the activation group.
        /// </summary>
        override public void ageCheck() {
            if (!Context.conditionHasGuideValueAddedServices()) {
                Context.actionErrorDisabledFeature();
            } else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingAgeCheck();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionAgeCheck();
                Context.actionBusycounterReset();
                Context.setState(new WaitAgeCheckClosed(Context));
            }
        }
        /// <summary>
        /// Requires the remote guide; otherwise it follows the direct pattern and ends in
        /// WaitDeviceMaintenanceClosed.
        /// </summary>
        override public void deviceMaintenance() {
            if (!Context.conditionHasGuideRemote()) {
                Context.actionErrorDisabledFeature();
            } else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping()) {
                Context.actionSetPendingDeviceMaintenance();
                Context.setState(new WakeupLoggedIn(Context));
            } else {
                Context.actionDeviceMaintenance();
                Context.actionBusycounterReset();
                Context.setState(new WaitDeviceMaintenanceClosed(Context));
            }
        }

        /// <summary>
        /// Returns a fixed name that is the same text as the class name.
        /// </summary>
        override public string getName() {return "LoggedIn";}
    }
}
