/*
 * Implements the activated-and-idle state of a terminal state machine. Each product-interface call
 * takes one of three routes. It can send its request at once and move to the matching wait state.
 * It can record the request as pending and first deactivate or open dialog mode. When wakeup is
 * supported and the terminal is sleeping, it records the request as pending and moves to
 * WakeupOpen. enterState consumes those pending markers whenever Open is entered: it settles
 * cancel, activate, close-dialog and auto-commit markers locally, then sends the first remaining
 * request in a fixed priority order. All state lives in the shared context (pending markers, sleep
 * status, enabled guides, timeout), so the state object only reads conditions and triggers
 * actions.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Activated and idle (terminal open). Requests that run here are sent at once; requests that
    /// run in LoggedIn deactivate first and requests that run in DialogMode open the dialog mode first,
    /// the request staying pending for the state reached (as LoggedIn does with Activate).
    /// </summary>
    public class Open : DefaultState
    {
        /// <summary>
        /// Open keeps no fields of its own; every decision reads the shared context passed in here.
        /// That is why handlers can set a fresh Open instance whenever the entry checks must be
        /// evaluated again.
        /// </summary>
        public Open(AbstractContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Runs each time the machine settles in Open. The checks run from top to bottom, and the
        /// first pending request that leads to a send or a transition returns at once, so one entry
        /// dispatches at most one request. Lower-ranked markers stay set for a later entry. If
        /// nothing matches, the method falls through and the machine stays idle in Open.
        /// </summary>
        public override void enterState()
        {
            #region Code of method Open.enterState
            // DefaultState's own entry step runs before any of Open's checks, so the checks below
            // see whatever it prepares.
            base.enterState();
            // Stops the context's timeout on entry, so that a timer still running from an earlier
            // exchange cannot expire while the terminal sits idle in Open.
            Context.actionCancelTimeout();
            // Waking the terminal takes priority over everything else. All three conditions must
            // hold: something is pending, wakeup is supported and the terminal is sleeping.
            // Nothing is sent and no marker is cleared; WakeupOpen takes over with the pending
            // requests still recorded.
            if (Context.conditionHasPendingEvent() && Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.setState(new WakeupOpen(Context));
                return;
            }
            // A cancel recorded earlier, for example by cancel() while asleep, is reported here as
            // cancelled by the ECR once Open is reached. No return follows, so the remaining
            // checks still run after the error is raised.
            if (Context.conditionHasPendingCancel())
            {
                Context.actionClearPendingCancel();
                Context.actionClearPendingEvent();
                Context.actionErrorCancelledByEcr();
            }
            // This branch only clears markers and calls no completion action, unlike the
            // close-dialog and auto-commit branches below, which simulate their completion events.
            if (Context.conditionHasPendingActivate())
            {
                // activated: nothing left to send
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
            }
            // Open is not in dialog mode, so a pending close request completes locally through a
            // simulated completion; no message goes to the terminal.
            if (Context.conditionHasPendingCloseDialogMode())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionSimulateCloseDialogModeCompleted();
            }
            // With auto-commit enabled, a pending commit is answered locally by simulating its
            // completion, after the event and cancel markers are cleared.
            if (Context.conditionHasPendingCommit() && Context.conditionIsEnabledAutoCommit())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionSimulateCommitCompleted();
            }
            // Reached when auto-commit is off, or when the commit marker is still set after the
            // branch above. The commit is sent and WaitCommit waits for the reply; the return
            // keeps every lower-ranked request pending.
            if (Context.conditionHasPendingCommit())
            {
                Context.actionCommit();
                Context.setState(new WaitCommit(Context));
                return;
            }
            // A pending deactivate clears the event and cancel markers before it is sent. The
            // LoggedIn group at the end of this method deactivates without clearing, so that its
            // request survives the move to Deactivating.
            if (Context.conditionHasPendingDeactivate())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionDeactivate();
                Context.setState(new Deactivating(Context));
                return;
            }
            // From here on, each request that can run in Open is sent directly, and the machine
            // waits for the reply in the matching Wait state. Order is priority: if a counter
            // request and a transaction are both pending, the counter request goes out now and the
            // transaction marker is left for a later entry.
            if (Context.conditionHasPendingCounterRequest())
            {
                Context.actionCounterRequest();
                Context.setState(new WaitCounterRequest(Context));
                return;
            }
            // Plain initialisation ranks above the dialog variant below. With both pending, the
            // plain one is sent first.
            if (Context.conditionHasPendingInitTransaction())
            {
                Context.actionInitTransaction();
                Context.setState(new WaitInitTransaction(Context));
                return;
            }
            if (Context.conditionHasPendingInitTransactionWithDialog())
            {
                Context.actionInitTransactionWithDialog();
                Context.setState(new WaitInitTransactionWithDialog(Context));
                return;
            }
            // Unlike the clientIdentification handler, this dispatch does not check the banking
            // guide again. It relies on the marker having been set only after that check passed.
            if (Context.conditionHasPendingClientIdentification())
            {
                Context.actionClientIdentification();
                Context.setState(new WaitClientIdentification(Context));
                return;
            }
            // Receipt and rollback requests rank after client identification but before the
            // transaction itself.
            if (Context.conditionHasPendingReceiptRequest())
            {
                Context.actionReceiptRequest();
                Context.setState(new WaitReceiptRequest(Context));
                return;
            }
            if (Context.conditionHasPendingRollback())
            {
                Context.actionRollback();
                Context.setState(new WaitRollback(Context));
                return;
            }
            // A pending transaction ranks below the init, identification, receipt and rollback
            // requests above. It is sent only when none of those is pending.
            if (Context.conditionHasPendingTransaction())
            {
                Context.actionTransaction();
                Context.setState(new WaitTransaction(Context));
                return;
            }
            if (Context.conditionHasPendingTransactionInfoRequest())
            {
                Context.actionTransactionInfoRequest();
                Context.setState(new WaitTransactionInfoRequest(Context));
                return;
            }
            // The reader and card requests were gated by their guide checks when they were
            // recorded, so they are dispatched here without further feature checks.
            if (Context.conditionHasPendingCloseReader())
            {
                Context.actionCloseReader();
                Context.setState(new WaitCloseReader(Context));
                return;
            }
            if (Context.conditionHasPendingOpenReader())
            {
                Context.actionOpenReader();
                Context.setState(new WaitOpenReader(Context));
                return;
            }
            if (Context.conditionHasPendingEjectCard())
            {
                Context.actionEjectCard();
                Context.setState(new WaitEjectCard(Context));
                return;
            }
            if (Context.conditionHasPendingBalanceInquiry())
            {
                Context.actionBalanceInquiry();
                Context.setState(new WaitBalanceInquiry(Context));
                return;
            }
            // An explicit open-dialog-mode request is sent as itself. The four dialog requests
            // further down send the same opening but rank below every direct request.
            if (Context.conditionHasPendingOpenDialogMode())
            {
                Context.actionOpenDialogMode();
                Context.setState(new WaitOpenDialogMode(Context));
                return;
            }
            // The value-added-service requests follow in a fixed order: loyalty data, checkout
            // start and finish, loyalty basket, VAS result, then mobile top-up.
            if (Context.conditionHasPendingLoyaltyData())
            {
                Context.actionLoyaltyData();
                Context.setState(new WaitLoyaltyData(Context));
                return;
            }
            if (Context.conditionHasPendingStartCheckout())
            {
                Context.actionStartCheckout();
                Context.setState(new WaitStartCheckout(Context));
                return;
            }
            if (Context.conditionHasPendingFinishCheckout())
            {
                Context.actionFinishCheckout();
                Context.setState(new WaitFinishCheckout(Context));
                return;
            }
            if (Context.conditionHasPendingProvideLoyaltyBasket())
            {
                Context.actionProvideLoyaltyBasket();
                Context.setState(new WaitProvideLoyaltyBasket(Context));
                return;
            }
            if (Context.conditionHasPendingProvideVasResult())
            {
                Context.actionProvideVasResult();
                Context.setState(new WaitProvideVasResult(Context));
                return;
            }
            if (Context.conditionHasPendingMobileTopupIssuerInfo())
            {
                Context.actionMobileTopupIssuerInfo();
                Context.setState(new WaitMobileTopupIssuerInfo(Context));
                return;
            }
            if (Context.conditionHasPendingMobileTopup())
            {
                Context.actionMobileTopup();
                Context.setState(new WaitMobileTopup(Context));
                return;
            }
            // Age check and device maintenance are the last directly sent requests. Any request
            // pending above them goes out first.
            if (Context.conditionHasPendingAgeCheck())
            {
                Context.actionAgeCheck();
                Context.setState(new WaitAgeCheck(Context));
                return;
            }
            if (Context.conditionHasPendingDeviceMaintenance())
            {
                Context.actionDeviceMaintenance();
                Context.setState(new WaitDeviceMaintenance(Context));
                return;
            }
            // Signature capture is not sent from Open. Only the dialog-mode opening is sent, and
            // its own marker is not cleared here, so it is still pending when WaitOpenDialogMode
            // takes over.
            if (Context.conditionHasPendingShowSignatureCapture())
            {
                Context.actionOpenDialogMode();
                Context.setState(new WaitOpenDialogMode(Context));
                return;
            }
            // Same route as signature capture: dialog mode is opened and the show-dialog marker
            // stays set.
            if (Context.conditionHasPendingShowDialog())
            {
                Context.actionOpenDialogMode();
                Context.setState(new WaitOpenDialogMode(Context));
                return;
            }
            // Same dialog-mode route; the card command itself is not sent from Open.
            if (Context.conditionHasPendingSendCardCommand())
            {
                Context.actionOpenDialogMode();
                Context.setState(new WaitOpenDialogMode(Context));
                return;
            }
            // Same dialog-mode route for printing on the terminal; its marker stays set.
            if (Context.conditionHasPendingPrintOnTerminal())
            {
                Context.actionOpenDialogMode();
                Context.setState(new WaitOpenDialogMode(Context));
                return;
            }
            // These requests do not run in Open. If any of them is pending, the terminal is
            // deactivated with every marker left in place, so the request is still pending after
            // Deactivating. No branch here resets the busy counter, whereas the event handlers
            // below do so before sending.
            if (Context.conditionHasPendingApplicationInformation()
                || Context.conditionHasPendingBalance()
                || Context.conditionHasPendingChangeSettings()
                || Context.conditionHasPendingDccRates()
                || Context.conditionHasPendingHardwareInformation()
                || Context.conditionHasPendingLogin()
                || Context.conditionHasPendingLogout()
                || Context.conditionHasPendingReboot()
                || Context.conditionHasPendingReconciliation()
                || Context.conditionHasPendingReconfig()
                || Context.conditionHasPendingSoftwareUpdate()
                || Context.conditionHasPendingSystemInformation()
                || Context.conditionHasPendingOpenMaintenanceWindow()
                || Context.conditionHasPendingCloseMaintenanceWindow()
                || Context.conditionHasPendingActivateServiceMenu())
            {
                // Only one deactivation is sent even when several of the listed requests are
                // pending together.
                Context.actionDeactivate();
                Context.setState(new Deactivating(Context));
                return;
            }
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// This handler shows the deactivate-first pattern, which several handlers below repeat.
        /// Both branches record the pending marker. A sleeping terminal with wakeup support goes to
        /// WakeupOpen. Otherwise the terminal is deactivated, the busy counter is reset and
        /// Deactivating is entered.
        /// </summary>
        public override void applicationInformation()
        {
            #region Code of method Open.applicationInformation
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingApplicationInformation();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                // The marker is set before deactivating so that the request is still recorded
                // after the state change. Without it, the request would be lost once Deactivating
                // is reached.
                Context.actionSetPendingApplicationInformation();
                Context.actionDeactivate();
                // Every immediate send from an event handler in Open resets the busy counter
                // before changing state; the sends made from enterState do not.
                Context.actionBusycounterReset();
                Context.setState(new Deactivating(Context));
            }
            #endregion
        }

        /// <summary>
        /// Balance uses the same deactivate-first route as applicationInformation; the request
        /// itself cannot be sent while Open is active.
        /// </summary>
        public override void balance()
        {
            #region Code of method Open.balance
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingBalance();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionSetPendingBalance();
                Context.actionDeactivate();
                Context.actionBusycounterReset();
                Context.setState(new Deactivating(Context));
            }
            #endregion
        }

        /// <summary>
        /// Four cases, checked in order. If the terminal state is busy, the markers are cleared,
        /// the cancelled error is reported, cancel is sent and Open is entered again. If a request
        /// is pending, a pending cancel is recorded and cancel is sent. If the terminal is asleep
        /// with wakeup support, only the pending cancel is recorded and the terminal is woken.
        /// Otherwise cancel is simply sent.
        /// </summary>
        public override void cancel()
        {
            #region Code of method Open.cancel
            if (Context.conditionIsStateBusy())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                // Open is entered again with the event and cancel markers already cleared, so the
                // entry checks find no cancel left to report.
                Context.setState(new Open(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // The pending-cancel marker stays set; a later entry into Open turns it into the
                // cancelled error in enterState.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                // No cancel is sent to a sleeping terminal. The recorded marker makes enterState
                // report the cancellation once Open is reached again.
                Context.actionSetPendingCancel();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionCancel();
            }
            #endregion
        }

        /// <summary>
        /// changeSettings follows the deactivate-first pattern of applicationInformation.
        /// </summary>
        public override void changeSettings()
        {
            #region Code of method Open.changeSettings
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingChangeSettings();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionSetPendingChangeSettings();
                Context.actionDeactivate();
                Context.actionBusycounterReset();
                Context.setState(new Deactivating(Context));
            }
            #endregion
        }

        /// <summary>
        /// The sleep check comes before the auto-commit check, so a sleeping terminal is woken even
        /// when auto-commit is on. In that case the commit is settled locally by the auto-commit
        /// branch in enterState once Open is reached again.
        /// </summary>
        public override void commit()
        {
            #region Code of method Open.commit
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingCommit();
                Context.setState(new WakeupOpen(Context));
            }
            else if (Context.conditionIsEnabledAutoCommit())
            {
                // already committed automatically (WaitForCommit)
                Context.actionSimulateCommitCompleted();
            }
            else
            {
                // With auto-commit off and the terminal awake, the commit goes out at once and
                // WaitCommit handles the reply.
                Context.actionCommit();
                Context.actionBusycounterReset();
                Context.setState(new WaitCommit(Context));
            }
            #endregion
        }

        /// <summary>
        /// The connection already exists in Open, so connect completes through a simulated event
        /// without any state change.
        /// </summary>
        public override void connect()
        {
            #region Code of method Open.connect
            Context.actionSimulateConnectCompleted();
            #endregion
        }

        /// <summary>
        /// This handler shows the direct-send pattern, which many handlers below repeat. A sleeping
        /// terminal gets a pending marker and a wakeup, and the counter request check in enterState
        /// sends it later. Otherwise the request is sent now with no marker, the busy counter is
        /// reset and WaitCounterRequest is entered.
        /// </summary>
        public override void counterRequest()
        {
            #region Code of method Open.counterRequest
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingCounterRequest();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionCounterRequest();
                Context.actionBusycounterReset();
                Context.setState(new WaitCounterRequest(Context));
            }
            #endregion
        }

        /// <summary>
        /// Unlike login and the other deactivate-first handlers, no marker is kept when awake,
        /// because deactivation is the request itself. The marker is only needed to survive
        /// WakeupOpen.
        /// </summary>
        public override void deactivate()
        {
            #region Code of method Open.deactivate
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingDeactivate();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionDeactivate();
                Context.actionBusycounterReset();
                Context.setState(new Deactivating(Context));
            }
            #endregion
        }

        /// <summary>
        /// DCC rates use the deactivate-first route, like applicationInformation.
        /// </summary>
        public override void dccRates()
        {
            #region Code of method Open.dccRates
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingDccRates();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionSetPendingDccRates();
                Context.actionDeactivate();
                Context.actionBusycounterReset();
                Context.setState(new Deactivating(Context));
            }
            #endregion
        }

        /// <summary>
        /// Hardware information uses the deactivate-first route, like applicationInformation.
        /// </summary>
        public override void hardwareInformation()
        {
            #region Code of method Open.hardwareInformation
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingHardwareInformation();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionSetPendingHardwareInformation();
                Context.actionDeactivate();
                Context.actionBusycounterReset();
                Context.setState(new Deactivating(Context));
            }
            #endregion
        }

        /// <summary>
        /// Direct-send pattern, as in counterRequest; a request recorded while asleep is picked up
        /// by the init-transaction check in enterState.
        /// </summary>
        public override void initTransaction()
        {
            #region Code of method Open.initTransaction
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingInitTransaction();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionInitTransaction();
                Context.actionBusycounterReset();
                Context.setState(new WaitInitTransaction(Context));
            }
            #endregion
        }

        /// <summary>
        /// Direct-send pattern; the dialog variant of init has its own marker and its own wait
        /// state.
        /// </summary>
        public override void initTransactionWithDialog()
        {
            #region Code of method Open.initTransactionWithDialog
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingInitTransactionWithDialog();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionInitTransactionWithDialog();
                Context.actionBusycounterReset();
                Context.setState(new WaitInitTransactionWithDialog(Context));
            }
            #endregion
        }

        /// <summary>
        /// The feature gate comes first. Without the banking guide the call is rejected with a
        /// disabled-feature error, whatever the sleep state, and neither a marker nor a state
        /// change is made. The other gated handlers below follow the same order.
        /// </summary>
        public override void clientIdentification()
        {
            #region Code of method Open.clientIdentification
            if (!Context.conditionHasGuideBanking())
            {
                Context.actionErrorDisabledFeature();
            }
            else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingClientIdentification();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionClientIdentification();
                Context.actionBusycounterReset();
                Context.setState(new WaitClientIdentification(Context));
            }
            #endregion
        }

        /// <summary>
        /// Login cannot run in Open. It follows the deactivate-first route, and its marker carries
        /// the request through Deactivating.
        /// </summary>
        public override void login()
        {
            #region Code of method Open.login
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingLogin();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionSetPendingLogin();
                Context.actionDeactivate();
                Context.actionBusycounterReset();
                Context.setState(new Deactivating(Context));
            }
            #endregion
        }

        /// <summary>
        /// Logout follows the same deactivate-first route as login.
        /// </summary>
        public override void logout()
        {
            #region Code of method Open.logout
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingLogout();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionSetPendingLogout();
                Context.actionDeactivate();
                Context.actionBusycounterReset();
                Context.setState(new Deactivating(Context));
            }
            #endregion
        }

        /// <summary>
        /// Reboot follows the deactivate-first route.
        /// </summary>
        public override void reboot()
        {
            #region Code of method Open.reboot
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingReboot();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionSetPendingReboot();
                Context.actionDeactivate();
                Context.actionBusycounterReset();
                Context.setState(new Deactivating(Context));
            }
            #endregion
        }

        /// <summary>
        /// Reconciliation follows the deactivate-first route.
        /// </summary>
        public override void reconciliation()
        {
            #region Code of method Open.reconciliation
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingReconciliation();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionSetPendingReconciliation();
                Context.actionDeactivate();
                Context.actionBusycounterReset();
                Context.setState(new Deactivating(Context));
            }
            #endregion
        }

        /// <summary>
        /// Receipt requests are sent directly, following the direct-send pattern.
        /// </summary>
        public override void receiptRequest()
        {
            #region Code of method Open.receiptRequest
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingReceiptRequest();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionReceiptRequest();
                Context.actionBusycounterReset();
                Context.setState(new WaitReceiptRequest(Context));
            }
            #endregion
        }

        /// <summary>
        /// Reconfig follows the deactivate-first route.
        /// </summary>
        public override void reconfig()
        {
            #region Code of method Open.reconfig
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingReconfig();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionSetPendingReconfig();
                Context.actionDeactivate();
                Context.actionBusycounterReset();
                Context.setState(new Deactivating(Context));
            }
            #endregion
        }

        /// <summary>
        /// Rollback is sent directly; while asleep it becomes a pending marker for enterState.
        /// </summary>
        public override void rollback()
        {
            #region Code of method Open.rollback
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingRollback();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionRollback();
                Context.actionBusycounterReset();
                Context.setState(new WaitRollback(Context));
            }
            #endregion
        }

        /// <summary>
        /// Software update follows the deactivate-first route.
        /// </summary>
        public override void softwareUpdate()
        {
            #region Code of method Open.softwareUpdate
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingSoftwareUpdate();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionSetPendingSoftwareUpdate();
                Context.actionDeactivate();
                Context.actionBusycounterReset();
                Context.setState(new Deactivating(Context));
            }
            #endregion
        }

        /// <summary>
        /// System information follows the deactivate-first route.
        /// </summary>
        public override void systemInformation()
        {
            #region Code of method Open.systemInformation
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingSystemInformation();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionSetPendingSystemInformation();
                Context.actionDeactivate();
                Context.actionBusycounterReset();
                Context.setState(new Deactivating(Context));
            }
            #endregion
        }

        /// <summary>
        /// Transactions are sent directly. A transaction recorded while asleep is dispatched only
        /// after any higher-ranked pending request in enterState.
        /// </summary>
        public override void transaction()
        {
            #region Code of method Open.transaction
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingTransaction();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionTransaction();
                Context.actionBusycounterReset();
                Context.setState(new WaitTransaction(Context));
            }
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method Open.transactionInfoRequest
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingTransactionInfoRequest();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionTransactionInfoRequest();
                Context.actionBusycounterReset();
                Context.setState(new WaitTransactionInfoRequest(Context));
            }
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        /// <summary>
        /// When the terminal reports busy-to-idle and a request is pending, Open is set again so
        /// the entry checks can dispatch it. With nothing pending, the report is ignored and the
        /// state stays unchanged.
        /// </summary>
        public override void trxStateBusyToIdle()
        {
            #region Code of method Open.trxStateBusyToIdle
            if (Context.conditionHasPendingEvent())
            {
                Context.setState(new Open(Context));
            }
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        /// <summary>
        /// closeReader requires the unattended guide. When the guide is present it uses the
        /// direct-send pattern with WaitCloseReader.
        /// </summary>
        public override void closeReader()
        {
            #region Code of method Open.closeReader
            if (!Context.conditionHasGuideUnattended())
            {
                Context.actionErrorDisabledFeature();
            }
            else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingCloseReader();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionCloseReader();
                Context.actionBusycounterReset();
                Context.setState(new WaitCloseReader(Context));
            }
            #endregion
        }

        /// <summary>
        /// openReader is gated by the unattended guide in the same way as closeReader.
        /// </summary>
        public override void openReader()
        {
            #region Code of method Open.openReader
            if (!Context.conditionHasGuideUnattended())
            {
                Context.actionErrorDisabledFeature();
            }
            else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingOpenReader();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionOpenReader();
                Context.actionBusycounterReset();
                Context.setState(new WaitOpenReader(Context));
            }
            #endregion
        }

        /// <summary>
        /// Either the unattended or the advanced retail guide is enough. The disabled-feature error
        /// is raised only when both are missing.
        /// </summary>
        public override void ejectCard()
        {
            #region Code of method Open.ejectCard
            if (!Context.conditionHasGuideUnattended() && !Context.conditionHasGuideAdvancedRetail())
            {
                Context.actionErrorDisabledFeature();
            }
            else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingEjectCard();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionEjectCard();
                Context.actionBusycounterReset();
                Context.setState(new WaitEjectCard(Context));
            }
            #endregion
        }

        /// <summary>
        /// This request is gated by the unattended guide but cannot run in Open, so when awake it
        /// takes the deactivate-first route with its marker set.
        /// </summary>
        public override void openMaintenanceWindow()
        {
            #region Code of method Open.openMaintenanceWindow
            if (!Context.conditionHasGuideUnattended())
            {
                Context.actionErrorDisabledFeature();
            }
            else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingOpenMaintenanceWindow();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionSetPendingOpenMaintenanceWindow();
                Context.actionDeactivate();
                Context.actionBusycounterReset();
                Context.setState(new Deactivating(Context));
            }
            #endregion
        }

        /// <summary>
        /// Gated by the unattended guide like openMaintenanceWindow, and deactivates first in the
        /// same way.
        /// </summary>
        public override void closeMaintenanceWindow()
        {
            #region Code of method Open.closeMaintenanceWindow
            if (!Context.conditionHasGuideUnattended())
            {
                Context.actionErrorDisabledFeature();
            }
            else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingCloseMaintenanceWindow();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionSetPendingCloseMaintenanceWindow();
                Context.actionDeactivate();
                Context.actionBusycounterReset();
                Context.setState(new Deactivating(Context));
            }
            #endregion
        }

        /// <summary>
        /// The service menu is gated by the unattended guide and also deactivates first, keeping
        /// its marker for the state reached.
        /// </summary>
        public override void activateServiceMenu()
        {
            #region Code of method Open.activateServiceMenu
            if (!Context.conditionHasGuideUnattended())
            {
                Context.actionErrorDisabledFeature();
            }
            else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingActivateServiceMenu();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionSetPendingActivateServiceMenu();
                Context.actionDeactivate();
                Context.actionBusycounterReset();
                Context.setState(new Deactivating(Context));
            }
            #endregion
        }

        /// <summary>
        /// Either the advanced retail or the banking guide enables balance inquiry; the call is
        /// rejected only when neither is present.
        /// </summary>
        public override void balanceInquiry()
        {
            #region Code of method Open.balanceInquiry
            if (!Context.conditionHasGuideAdvancedRetail() && !Context.conditionHasGuideBanking())
            {
                Context.actionErrorDisabledFeature();
            }
            else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingBalanceInquiry();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionBalanceInquiry();
                Context.actionBusycounterReset();
                Context.setState(new WaitBalanceInquiry(Context));
            }
            #endregion
        }

        /// <summary>
        /// Requires the dialog guide. An explicit open is sent directly without a marker, unlike
        /// the dialog requests below, which record a marker first.
        /// </summary>
        public override void openDialogMode()
        {
            #region Code of method Open.openDialogMode
            if (!Context.conditionHasGuideDialog())
            {
                Context.actionErrorDisabledFeature();
            }
            else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingOpenDialogMode();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionOpenDialogMode();
                Context.actionBusycounterReset();
                Context.setState(new WaitOpenDialogMode(Context));
            }
            #endregion
        }

        /// <summary>
        /// No sleep check is made. Since Open is never in dialog mode, closing always completes
        /// locally whenever the dialog guide is enabled.
        /// </summary>
        public override void closeDialogMode()
        {
            #region Code of method Open.closeDialogMode
            if (!Context.conditionHasGuideDialog())
            {
                Context.actionErrorDisabledFeature();
            }
            else
            {
                // not in dialog mode: nothing to close
                Context.actionSimulateCloseDialogModeCompleted();
            }
            #endregion
        }

        /// <summary>
        /// Dialog-based requests record their marker both when asleep and when awake. When awake,
        /// only the dialog-mode opening is sent, so the marker is what carries the request into the
        /// state reached through WaitOpenDialogMode.
        /// </summary>
        public override void showSignatureCapture()
        {
            #region Code of method Open.showSignatureCapture
            if (!Context.conditionHasGuideDialog())
            {
                Context.actionErrorDisabledFeature();
            }
            else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingShowSignatureCapture();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionSetPendingShowSignatureCapture();
                Context.actionOpenDialogMode();
                Context.actionBusycounterReset();
                Context.setState(new WaitOpenDialogMode(Context));
            }
            #endregion
        }

        /// <summary>
        /// showDialog follows the same dialog route as showSignatureCapture.
        /// </summary>
        public override void showDialog()
        {
            #region Code of method Open.showDialog
            if (!Context.conditionHasGuideDialog())
            {
                Context.actionErrorDisabledFeature();
            }
            else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingShowDialog();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionSetPendingShowDialog();
                Context.actionOpenDialogMode();
                Context.actionBusycounterReset();
                Context.setState(new WaitOpenDialogMode(Context));
            }
            #endregion
        }

        /// <summary>
        /// sendCardCommand follows the same dialog route; the card command is not sent from Open.
        /// </summary>
        public override void sendCardCommand()
        {
            #region Code of method Open.sendCardCommand
            if (!Context.conditionHasGuideDialog())
            {
                Context.actionErrorDisabledFeature();
            }
            else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingSendCardCommand();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionSetPendingSendCardCommand();
                Context.actionOpenDialogMode();
                Context.actionBusycounterReset();
                Context.setState(new WaitOpenDialogMode(Context));
            }
            #endregion
        }

        /// <summary>
        /// printOnTerminal follows the same dialog route, recording its marker before opening
        /// dialog mode.
        /// </summary>
        public override void printOnTerminal()
        {
            #region Code of method Open.printOnTerminal
            if (!Context.conditionHasGuideDialog())
            {
                Context.actionErrorDisabledFeature();
            }
            else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingPrintOnTerminal();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionSetPendingPrintOnTerminal();
                Context.actionOpenDialogMode();
                Context.actionBusycounterReset();
                Context.setState(new WaitOpenDialogMode(Context));
            }
            #endregion
        }

        /// <summary>
        /// Requires the value-added-services guide. This gate is shared by every handler down to
        /// ageCheck, each using the direct-send pattern.
        /// </summary>
        public override void loyaltyData()
        {
            #region Code of method Open.loyaltyData
            if (!Context.conditionHasGuideValueAddedServices())
            {
                Context.actionErrorDisabledFeature();
            }
            else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingLoyaltyData();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionLoyaltyData();
                Context.actionBusycounterReset();
                Context.setState(new WaitLoyaltyData(Context));
            }
            #endregion
        }

        /// <summary>
        /// startCheckout is gated by value-added services and sent directly; finishCheckout below
        /// mirrors it.
        /// </summary>
        public override void startCheckout()
        {
            #region Code of method Open.startCheckout
            if (!Context.conditionHasGuideValueAddedServices())
            {
                Context.actionErrorDisabledFeature();
            }
            else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingStartCheckout();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionStartCheckout();
                Context.actionBusycounterReset();
                Context.setState(new WaitStartCheckout(Context));
            }
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method Open.finishCheckout
            if (!Context.conditionHasGuideValueAddedServices())
            {
                Context.actionErrorDisabledFeature();
            }
            else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingFinishCheckout();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionFinishCheckout();
                Context.actionBusycounterReset();
                Context.setState(new WaitFinishCheckout(Context));
            }
            #endregion
        }

        /// <summary>
        /// Loyalty basket follows the same gated direct-send pattern.
        /// </summary>
        public override void provideLoyaltyBasket()
        {
            #region Code of method Open.provideLoyaltyBasket
            if (!Context.conditionHasGuideValueAddedServices())
            {
                Context.actionErrorDisabledFeature();
            }
            else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingProvideLoyaltyBasket();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionProvideLoyaltyBasket();
                Context.actionBusycounterReset();
                Context.setState(new WaitProvideLoyaltyBasket(Context));
            }
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method Open.provideVasResult
            if (!Context.conditionHasGuideValueAddedServices())
            {
                Context.actionErrorDisabledFeature();
            }
            else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingProvideVasResult();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionProvideVasResult();
                Context.actionBusycounterReset();
                Context.setState(new WaitProvideVasResult(Context));
            }
            #endregion
        }

        /// <summary>
        /// Issuer info and the top-up itself are separate requests with separate markers and wait
        /// states.
        /// </summary>
        public override void mobileTopupIssuerInfo()
        {
            #region Code of method Open.mobileTopupIssuerInfo
            if (!Context.conditionHasGuideValueAddedServices())
            {
                Context.actionErrorDisabledFeature();
            }
            else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingMobileTopupIssuerInfo();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionMobileTopupIssuerInfo();
                Context.actionBusycounterReset();
                Context.setState(new WaitMobileTopupIssuerInfo(Context));
            }
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method Open.mobileTopup
            if (!Context.conditionHasGuideValueAddedServices())
            {
                Context.actionErrorDisabledFeature();
            }
            else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingMobileTopup();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionMobileTopup();
                Context.actionBusycounterReset();
                Context.setState(new WaitMobileTopup(Context));
            }
            #endregion
        }

        /// <summary>
        /// ageCheck is the last request gated by value-added services.
        /// </summary>
        public override void ageCheck()
        {
            #region Code of method Open.ageCheck
            if (!Context.conditionHasGuideValueAddedServices())
            {
                Context.actionErrorDisabledFeature();
            }
            else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingAgeCheck();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionAgeCheck();
                Context.actionBusycounterReset();
                Context.setState(new WaitAgeCheck(Context));
            }
            #endregion
        }

        /// <summary>
        /// Device maintenance is the only request here that is gated by the remote guide; otherwise
        /// it follows the direct-send pattern.
        /// </summary>
        public override void deviceMaintenance()
        {
            #region Code of method Open.deviceMaintenance
            if (!Context.conditionHasGuideRemote())
            {
                Context.actionErrorDisabledFeature();
            }
            else if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingDeviceMaintenance();
                Context.setState(new WakeupOpen(Context));
            }
            else
            {
                Context.actionDeviceMaintenance();
                Context.actionBusycounterReset();
                Context.setState(new WaitDeviceMaintenance(Context));
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// Returns the constant name of this state; the value does not depend on the context.
        /// </summary>
        public override string getName()
        {
            return "Open";
        }
    }
}
