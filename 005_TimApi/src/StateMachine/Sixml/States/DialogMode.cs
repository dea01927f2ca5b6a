/*
 * Holds the terminal in dialog mode and routes each request the ECR makes while it is there.
 * Dialog operations (signature capture, show dialog, card command, printing, the readers, card
 * eject, device maintenance, client identification) are started at once and move to their own wait
 * state. Most other requests are first recorded as pending, and then the dialog mode is closed
 * through WaitCloseDialogMode. If wakeup is supported and the terminal is asleep, every request is
 * only recorded as pending and control moves to WakeupDialogMode. enterState reads the pending and
 * cancel flags kept in Context and dispatches at most one queued request each time a DialogMode
 * instance is entered.
 */
using System.Timers;
using SOLVEFEN.TimApi.Protocol.Sixml;
using SOLVEFEN.TimApi.StateMachine.Sixml;

namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Each handler below asks the same sleep question first, conditionSupportedWakeup() &amp;&amp;
    /// conditionIsSleeping(). Because of this, a request made while the terminal sleeps is never
    /// sent directly; it is only stored through an actionSetPending* call.
    /// </summary>
    public class DialogMode : DefaultState
    {
        public DialogMode(AbstractContext context) : base(context) { }
        /// <summary>
        /// Runs on every entry, including the re-entries made by cancel() and trxStateBusyToIdle().
        /// Each entry dispatches at most one queued request, chosen by the fixed priority below.
        /// </summary>
        public override void enterState()
        {
            base.enterState();
            // Any timeout armed by the previous state is cancelled before deciding, so it cannot
            // fire while this state dispatches work or sits idle.
            Context.actionCancelTimeout();
            // All three conditions must hold. Something is queued, wakeup is supported and the
            // terminal sleeps, so dispatch is deferred to WakeupDialogMode and the queued flags
            // stay set.
            if (Context.conditionHasPendingEvent() && Context.conditionSupportedWakeup()
                    && Context.conditionIsSleeping())
            {
                Context.setState(new WakeupDialogMode(Context));
                return;
            }
            // A pending cancel clears both flags and reports the cancel-by-ECR error. It does not
            // return, so the open, close and dispatch checks below still run on the same entry.
            if (Context.conditionHasPendingCancel())
            {
                // cancellation of running command
                {
                    Context.actionClearPendingCancel();
                    Context.actionClearPendingEvent();
                    Context.actionErrorCancelledByEcr();
                }
            }
            {
                // The state is already dialog mode, so a pending open-dialog-mode request is
                // simply cleared, with nothing sent. Control falls through to the remaining
                // checks.
                if (Context.conditionHasPendingOpenDialogMode())
                {
                    Context.actionClearPendingEvent();
                    Context.actionClearPendingCancel();
                }
                // A pending close-dialog-mode request takes precedence over every dispatch below
                // it and returns at once.
                if (Context.conditionHasPendingCloseDialogMode())
                {
                    Context.actionClearPendingEvent();
                    Context.actionClearPendingCancel();
                    Context.actionCloseDialogMode();
                    Context.setState(new WaitCloseDialogMode(Context));
                    return;
                }
            }
            // Dialog operations are tried in this order: signature capture, show dialog, card
            // command, print, close reader, open reader, eject card, device maintenance. Only the
            // first one whose pending condition is true is started. For example, if both a show
            // dialog and a print are pending, only the show dialog starts now.
            bool cntxConditionHasPendingShowSignatureCapture = Context.conditionHasPendingShowSignatureCapture();
            if (cntxConditionHasPendingShowSignatureCapture)
            {
                // The action and setState run without clearing the pending flags here.
                Context.actionShowSignatureCapture();
                Context.setState(new WaitShowSignatureCapture(Context));
            }
            else
            {
                if (Context.conditionHasPendingShowDialog())
                {
                    Context.actionShowDialog();
                    Context.setState(new WaitShowDialog(Context));
                }
                else
                {
                    if (Context.conditionHasPendingSendCardCommand())
                    {
                        Context.actionSendCardCommand();
                        Context.setState(new WaitSendCardCommand(Context));
                    }
                    else
                    {
                        if (Context.conditionHasPendingPrintOnTerminal())
                        {
                            Context.actionPrintOnTerminal();
                            Context.setState(new WaitPrintOnTerminal(Context));
                        }
                        else
                        {
                            if (Context.conditionHasPendingCloseReader())
                            {
                                Context.actionCloseReader();
                                Context.setState(new WaitCloseReaderDialog(Context));
                            }
                            else
                            {
                                if (Context.conditionHasPendingOpenReader())
                                {
                                    Context.actionOpenReader();
                                    Context.setState(new WaitOpenReaderDialog(Context));
                                }
                                else
                                {
                                    if (Context.conditionHasPendingEjectCard())
                                    {
                                        Context.actionEjectCard();
                                        Context.setState(new WaitEjectCardDialog(Context));
                                    }
                                    else
                                    {
                                        if (Context.conditionHasPendingDeviceMaintenance())
                                        {
                                            Context.actionDeviceMaintenance();
                                            Context.setState(new WaitDeviceMaintenanceDialog(Context));
                                        }
                                        else
                                        {
                                            // Any of these requests can only run once the dialog
                                            // mode has been closed. Unlike the direct dialog
                                            // actions above, the request itself is not started
                                            // here; only the close is sent. A pending client
                                            // identification is in this list, so when queued it
                                            // goes through closing the dialog mode. When called
                                            // directly, it is started inside the dialog mode
                                            // instead.
                                            if (Context.conditionHasPendingApplicationInformation()
                                                || Context.conditionHasPendingBalance()
                                                || Context.conditionHasPendingChangeSettings()
                                                || Context.conditionHasPendingCounterRequest()                                                  
                                                || Context.conditionHasPendingDeactivate()
                                                || Context.conditionHasPendingDccRates()
                                                || Context.conditionHasPendingHardwareInformation()
                                                || Context.conditionHasPendingLogin()                                                  
                                                || Context.conditionHasPendingLogout()
                                                || Context.conditionHasPendingReboot()
                                                || Context.conditionHasPendingReceiptRequest()
                                                || Context.conditionHasPendingReconfig()
                                                || Context.conditionHasPendingSoftwareUpdate()
                                                || Context.conditionHasPendingSystemInformation()
                                                || Context.conditionHasPendingTransaction()                                                  
                                                || Context.conditionHasPendingInitTransaction()                                                 
                                                || Context.conditionHasPendingInitTransactionWithDialog()
                                                || Context.conditionHasPendingTransactionInfoRequest()                                                  
                                                || Context.conditionHasPendingClientIdentification()
                                                || Context.conditionHasPendingOpenMaintenanceWindow()
                                                || Context.conditionHasPendingCloseMaintenanceWindow()
                                                || Context.conditionHasPendingActivateServiceMenu()                                                  
                                                || Context.conditionHasPendingBalanceInquiry()
                                                || Context.conditionHasPendingLoyaltyData()
                                                || Context.conditionHasPendingStartCheckout()
                                                || Context.conditionHasPendingFinishCheckout()
                                                || Context.conditionHasPendingProvideLoyaltyBasket()
                                                || Context.conditionHasPendingProvideVasResult()
                                                || Context.conditionHasPendingMobileTopupIssuerInfo()
                                                || Context.conditionHasPendingMobileTopup())
                                            {
                                                // The close is sent and the state waits for it, with
                                                // the request's pending flag still set.
                                                Context.actionCloseDialogMode();
                                                Context.setState(new WaitCloseDialogMode(Context));
                                            }
                                            else
                                            {
                                                // do nothing                                               
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// This is the queue-then-close pattern shared by most request handlers. When asleep, the
        /// pending flag is set and WakeupDialogMode is entered. When awake, the flag is set and the
        /// dialog mode is closed. The busy counter is reset and the machine waits in
        /// WaitCloseDialogMode.
        /// </summary>
        public override void applicationInformation()
        {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingApplicationInformation();
                Context.setState(new WakeupDialogMode(Context));
            }
            else
            {
                // The pending flag is set before the close. The close is the only thing sent, and
                // the request itself is not started in this state.
                Context.actionSetPendingApplicationInformation();
                Context.actionCloseDialogMode();
                Context.actionBusycounterReset();
                Context.setState(new WaitCloseDialogMode(Context));
            }
        }
        /// <summary>
        /// Same queue-then-close pattern as applicationInformation. The awake path resets the busy
        /// counter after requesting the close.
        /// </summary>
        public override void balance()
        {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingBalance();
                Context.setState(new WakeupDialogMode(Context));
            }
            else
            {
                Context.actionSetPendingBalance();
                Context.actionCloseDialogMode();
                Context.actionBusycounterReset();
                Context.setState(new WaitCloseDialogMode(Context));
            }
        }
        /// <summary>
        /// Cancel has three outcomes, depending on whether the terminal is busy, whether something
        /// is queued and whether the terminal is asleep.
        /// </summary>
        public override void cancel()
        {
            // When the terminal is busy, the flags are cleared, the error is reported and the
            // cancel is sent. Then a fresh DialogMode is entered so enterState runs again and
            // cancels any armed timeout.
            if (Context.conditionIsStateBusy())
            {
                    Context.actionClearPendingEvent();
                    Context.actionClearPendingCancel();
                    Context.actionErrorCancelledByEcr();
                    Context.actionCancel();
                    Context.setState(new DialogMode(Context));
            }
            else
            {
                // When a request is queued but not yet started, the cancel is recorded and also
                // sent. The recorded cancel is handled by enterState's pending-cancel branch on
                // the next entry.
                if (Context.conditionHasPendingEvent())
                {
                    Context.actionSetPendingCancel();
                    Context.actionCancel();
                }
                else
                {
                    // When nothing is queued and the terminal sleeps, the cancel is only recorded,
                    // with nothing sent yet. The wakeup path brings the machine back to an entry
                    // that sees it.
                    if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
                    {
                        Context.actionSetPendingCancel();
						Context.setState(new WakeupDialogMode(Context));
                    }
                    else
                    {
                        // When nothing is queued and the terminal is awake, the cancel is sent and
                        // no state change happens.
                        Context.actionCancel();
                    }
                }
            }
        }
        
        /// <summary>
        /// Same queue-then-close pattern as applicationInformation.
        /// </summary>
        public override void changeSettings()
        {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingChangeSettings();
                Context.setState(new WakeupDialogMode(Context));
            }
            else
            {
                Context.actionSetPendingChangeSettings();
                Context.actionCloseDialogMode();
                Context.actionBusycounterReset();
                Context.setState(new WaitCloseDialogMode(Context));
            }
        }
        /// <summary>
        /// In dialog mode a connect request only reports completion through this action; no state
        /// change takes place.
        /// </summary>
        public override void connect()
        {
            Context.actionSimulateConnectCompleted();
        }
        /// <summary>
        /// Same queue-then-close pattern as applicationInformation.
        /// </summary>
        public override void counterRequest()
        {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingCounterRequest();
                Context.setState(new WakeupDialogMode(Context));
            }
            else
            {
                Context.actionSetPendingCounterRequest();
                Context.actionCloseDialogMode();
                Context.actionBusycounterReset();
                Context.setState(new WaitCloseDialogMode(Context));
            }
        }
        /// <summary>
        /// Same queue-then-close pattern as applicationInformation.
        /// </summary>
        public override void deactivate()
        {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingDeactivate();
                Context.setState(new WakeupDialogMode(Context));
            }
            else
            {
                Context.actionSetPendingDeactivate();
                Context.actionCloseDialogMode();
                Context.actionBusycounterReset();
                Context.setState(new WaitCloseDialogMode(Context));
            }
        }
        /// <summary>
        /// Same queue-then-close pattern as applicationInformation.
        /// </summary>
        public override void dccRates()
        {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingDccRates();
                Context.setState(new WakeupDialogMode(Context));
            }
            else
            {
                Context.actionSetPendingDccRates();
                Context.actionCloseDialogMode();
                Context.actionBusycounterReset();
                Context.setState(new WaitCloseDialogMode(Context));
            }
        }
        /// <summary>
        /// Same queue-then-close pattern as applicationInformation.
        /// </summary>
        public override void hardwareInformation()
        {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingHardwareInformation();
                Context.setState(new WakeupDialogMode(Context));
            }
            else
            {
                Context.actionSetPendingHardwareInformation();
                Context.actionCloseDialogMode();
                Context.actionBusycounterReset();
                Context.setState(new WaitCloseDialogMode(Context));
            }
        }
        /// <summary>
        /// Same queue-then-close pattern as applicationInformation.
        /// </summary>
        public override void initTransaction()
        {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingInitTransaction();
                Context.setState(new WakeupDialogMode(Context));
            }
            else
            {
                Context.actionSetPendingInitTransaction();
                Context.actionCloseDialogMode();
                Context.actionBusycounterReset();
                Context.setState(new WaitCloseDialogMode(Context));
            }
        }
        /// <summary>
        /// Same queue-then-close pattern as applicationInformation.
        /// </summary>
        public override void initTransactionWithDialog()
        {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingInitTransactionWithDialog();
                Context.setState(new WakeupDialogMode(Context));
            }
            else
            {
                Context.actionSetPendingInitTransactionWithDialog();
                Context.actionCloseDialogMode();
                Context.actionBusycounterReset();
                Context.setState(new WaitCloseDialogMode(Context));
            }
        }
        /// <summary>
        /// This request is gated on the banking guide. Without it, a disabled-feature error is
        /// reported and the state is unchanged.
        /// </summary>
        public override void clientIdentification()
        {
            if (!Context.conditionHasGuideBanking())
            {
                Context.actionErrorDisabledFeature();
            }
            else
            {
                if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
                {
                    Context.actionSetPendingClientIdentification();
                    Context.setState(new WakeupDialogMode(Context));
                }
                else
                {
                    // When awake, client identification starts directly inside the dialog mode
                    // rather than through closing it, which differs from enterState's handling of
                    // a queued one.
                    Context.actionClientIdentification();
                    Context.actionBusycounterReset();
                    Context.setState(new WaitClientIdentification(Context));
                }
            }
        }
        /// <summary>
        /// Same queue-then-close pattern as applicationInformation.
        /// </summary>
        public override void login()
        {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingLogin();
                Context.setState(new WakeupDialogMode(Context));
            }
            else
            {
                Context.actionSetPendingLogin();
                Context.actionCloseDialogMode();
                Context.actionBusycounterReset();
                Context.setState(new WaitCloseDialogMode(Context));
            }
        }
        /// <summary>
        /// Same queue-then-close pattern as applicationInformation.
        /// </summary>
        public override void logout()
        {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingLogout();
                Context.setState(new WakeupDialogMode(Context));
            }
            else
            {
                Context.actionSetPendingLogout();
                Context.actionCloseDialogMode();
                Context.actionBusycounterReset();
                Context.setState(new WaitCloseDialogMode(Context));
            }
        }
        /// <summary>
        /// Same queue-then-close pattern as applicationInformation.
        /// </summary>
        public override void reboot()
        {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingReboot();
                Context.setState(new WakeupDialogMode(Context));
            }
            else
            {
                Context.actionSetPendingReboot();
                Context.actionCloseDialogMode();
                Context.actionBusycounterReset();
                Context.setState(new WaitCloseDialogMode(Context));
            }
        }
        /// <summary>
        /// Same queue-then-close pattern as applicationInformation.
        /// </summary>
        public override void receiptRequest()
        {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingReceiptRequest();
                Context.setState(new WakeupDialogMode(Context));
            }
            else
            {
                Context.actionSetPendingReceiptRequest();
                Context.actionCloseDialogMode();
                Context.actionBusycounterReset();
                Context.setState(new WaitCloseDialogMode(Context));
            }
        }
        /// <summary>
        /// Same queue-then-close pattern as applicationInformation.
        /// </summary>
        public override void reconfig()
        {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingReconfig();
                Context.setState(new WakeupDialogMode(Context));
            }
            else
            {
                Context.actionSetPendingReconfig();
                Context.actionCloseDialogMode();
                Context.actionBusycounterReset();
                Context.setState(new WaitCloseDialogMode(Context));
            }
        }
        /// <summary>
        /// Same queue-then-close pattern as applicationInformation.
        /// </summary>
        public override void softwareUpdate()
        {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingSoftwareUpdate();
                Context.setState(new WakeupDialogMode(Context));
            }
            else
            {
                Context.actionSetPendingSoftwareUpdate();
                Context.actionCloseDialogMode();
                Context.actionBusycounterReset();
                Context.setState(new WaitCloseDialogMode(Context));
            }
        }
        /// <summary>
        /// Same queue-then-close pattern as applicationInformation.
        /// </summary>
        public override void systemInformation()
        {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingSystemInformation();
                Context.setState(new WakeupDialogMode(Context));
            }
            else
            {
                Context.actionSetPendingSystemInformation();
                Context.actionCloseDialogMode();
                Context.actionBusycounterReset();
                Context.setState(new WaitCloseDialogMode(Context));
            }
        }
        /// <summary>
        /// Same queue-then-close pattern as applicationInformation.
        /// </summary>
        public override void transaction()
        {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingTransaction();
                Context.setState(new WakeupDialogMode(Context));
            }
            else
            {
                Context.actionSetPendingTransaction();
                Context.actionCloseDialogMode();
                Context.actionBusycounterReset();
                Context.setState(new WaitCloseDialogMode(Context));
            }
        }
        /// <summary>
        /// Same queue-then-close pattern as applicationInformation.
        /// </summary>
        public override void transactionInfoRequest()
        {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingTransactionInfoRequest();
                Context.setState(new WakeupDialogMode(Context));
            }
            else
            {
                Context.actionSetPendingTransactionInfoRequest();
                Context.actionCloseDialogMode();
                Context.actionBusycounterReset();
                Context.setState(new WaitCloseDialogMode(Context));
            }
        }
        /// <summary>
        /// When the terminal's transaction state changes from busy to idle, a queued request gets
        /// its chance to run. A new DialogMode is entered so that enterState dispatches it. With
        /// nothing queued, the state is left as it is.
        /// </summary>
        public override void trxStateBusyToIdle()
        {
            if (Context.conditionHasPendingEvent())
            {
                Context.setState(new DialogMode(Context));
            }
            else
            {
                // do nothing
            }   
        }
		/// <summary>
		/// This request is gated on the unattended guide. When the guide is present and the
		/// terminal is awake, the reader is closed directly in the dialog mode.
		/// </summary>
		public override void closeReader()
		{
			if (!Context.conditionHasGuideUnattended())
			{
				Context.actionErrorDisabledFeature();
			}
			else
			{
				if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
				{
					Context.actionSetPendingCloseReader();
					Context.setState(new WakeupDialogMode(Context));
				}
				else
				{
					Context.actionCloseReader();
					Context.actionBusycounterReset();
					Context.setState(new WaitCloseReaderDialog(Context));
				}
			}
		}
        /// <summary>
        /// This request is gated on the unattended guide, mirroring closeReader, but the reader is
        /// opened and WaitOpenReaderDialog follows.
        /// </summary>
        public override void openReader()
        {
            if (!Context.conditionHasGuideUnattended())
            {
                Context.actionErrorDisabledFeature();
            }
            else
            {
                if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
                {
                    Context.actionSetPendingOpenReader();
                    Context.setState(new WakeupDialogMode(Context));
                }
                else
                {
                    Context.actionOpenReader();
                    Context.actionBusycounterReset();
                    Context.setState(new WaitOpenReaderDialog(Context));
                }
            }
        }
		/// <summary>
		/// The error is reported only when both guides are missing. For example, with only advanced
		/// retail present the first test is false, so the eject proceeds.
		/// </summary>
		public override void ejectCard()
		{
			if (!Context.conditionHasGuideUnattended() && !Context.conditionHasGuideAdvancedRetail())
			{
				Context.actionErrorDisabledFeature();
			}
			else
			{
                if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
                {
                    Context.actionSetPendingEjectCard();
                    Context.setState(new WakeupDialogMode(Context));
                }
                else
                {
                    Context.actionEjectCard();
                    Context.actionBusycounterReset();
                    Context.setState(new WaitEjectCardDialog(Context));
                }
			}
		}
		/// <summary>
		/// Same queue-then-close pattern as applicationInformation.
		/// </summary>
		public override void openMaintenanceWindow()
		{
			if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
			{
				Context.actionSetPendingOpenMaintenanceWindow();
				Context.setState(new WakeupDialogMode(Context));
			}
			else
			{
				Context.actionSetPendingOpenMaintenanceWindow();
				Context.actionCloseDialogMode();
                Context.actionBusycounterReset();
				Context.setState(new WaitCloseDialogMode(Context));
			}
		}
		/// <summary>
		/// Same queue-then-close pattern as applicationInformation.
		/// </summary>
		public override void closeMaintenanceWindow()
		{
			if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
			{
				Context.actionSetPendingCloseMaintenanceWindow();
				Context.setState(new WakeupDialogMode(Context));
			}
			else
			{
				Context.actionSetPendingCloseMaintenanceWindow();
				Context.actionCloseDialogMode();
                Context.actionBusycounterReset();
				Context.setState(new WaitCloseDialogMode(Context));
			}
		}
		/// <summary>
		/// Same queue-then-close pattern as applicationInformation.
		/// </summary>
		public override void activateServiceMenu()
		{
			if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
			{
				Context.actionSetPendingActivateServiceMenu();
				Context.setState(new WakeupDialogMode(Context));
			}
			else
			{
				Context.actionSetPendingActivateServiceMenu();
				Context.actionCloseDialogMode();
                Context.actionBusycounterReset();
				Context.setState(new WaitCloseDialogMode(Context));
			}
		}
		/// <summary>
		/// The request is allowed with either the advanced retail or the banking guide. Once
		/// allowed, it uses the queue-then-close pattern.
		/// </summary>
		public override void balanceInquiry()
		{
			if (!Context.conditionHasGuideAdvancedRetail() && !Context.conditionHasGuideBanking())
			{
				Context.actionErrorDisabledFeature();
			}
			else
			{
				if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
				{
					Context.actionSetPendingBalanceInquiry();
					Context.setState(new WakeupDialogMode(Context));
				}
				else
				{
					Context.actionSetPendingBalanceInquiry();
					Context.actionCloseDialogMode();
                    Context.actionBusycounterReset();
					Context.setState(new WaitCloseDialogMode(Context));
				}
			}
		}
        /// <summary>
        /// When awake, no pending flag is set, because the close itself is the requested action.
        /// When asleep, it is recorded so that enterState's close check handles it after wakeup.
        /// </summary>
        public override void closeDialogMode()
        {
            if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
            {
                Context.actionSetPendingCloseDialogMode();
                Context.setState(new WakeupDialogMode(Context));
            }
            else
            {
                Context.actionCloseDialogMode();
                Context.actionBusycounterReset();
                Context.setState(new WaitCloseDialogMode(Context));
            }
        }
		/// <summary>
		/// Signature capture is a dialog operation, so when awake it starts at once and waits in
		/// WaitShowSignatureCapture.
		/// </summary>
		public override void showSignatureCapture()
		{
			if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
			{
				Context.actionSetPendingShowSignatureCapture();
				Context.setState(new WakeupDialogMode(Context));
			}
			else
			{
				Context.actionShowSignatureCapture();
                Context.actionBusycounterReset();
				Context.setState(new WaitShowSignatureCapture(Context));
			}
		}
		/// <summary>
		/// Same direct-start pattern as showSignatureCapture, waiting in WaitShowDialog.
		/// </summary>
		public override void showDialog()
		{
			if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
			{
				Context.actionSetPendingShowDialog();
				Context.setState(new WakeupDialogMode(Context));
			}
			else
			{
				Context.actionShowDialog();
                Context.actionBusycounterReset();
				Context.setState(new WaitShowDialog(Context));
			}
		}
		/// <summary>
		/// Same direct-start pattern as showSignatureCapture, waiting in WaitSendCardCommand.
		/// </summary>
		public override void sendCardCommand()
		{
			if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
			{
				Context.actionSetPendingSendCardCommand();
				Context.setState(new WakeupDialogMode(Context));
			}
			else
			{
				Context.actionSendCardCommand();
                Context.actionBusycounterReset();
				Context.setState(new WaitSendCardCommand(Context));
			}
		}
		/// <summary>
		/// Same direct-start pattern as showSignatureCapture, waiting in WaitPrintOnTerminal.
		/// </summary>
		public override void printOnTerminal()
		{
			if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
			{
				Context.actionSetPendingPrintOnTerminal();
				Context.setState(new WakeupDialogMode(Context));
			}
			else
			{
				Context.actionPrintOnTerminal();
                Context.actionBusycounterReset();
				Context.setState(new WaitPrintOnTerminal(Context));
			}
		}
		/// <summary>
		/// This request is gated on the value-added-services guide, and then uses the
		/// queue-then-close pattern. The value-added-services handlers that follow share the same
		/// shape.
		/// </summary>
		public override void loyaltyData()
		{
			if (!Context.conditionHasGuideValueAddedServices())
			{
				Context.actionErrorDisabledFeature();
			}
			else
			{
				if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
				{
					Context.actionSetPendingLoyaltyData();
					Context.setState(new WakeupDialogMode(Context));
				}
				else
				{
                    Context.actionSetPendingLoyaltyData();
					Context.actionCloseDialogMode();
                    Context.actionBusycounterReset();
					Context.setState(new WaitCloseDialogMode(Context));
				}
			}
		}
		/// <summary>
		/// Value-added-services gate, then queue-then-close.
		/// </summary>
		public override void startCheckout()
		{
			if (!Context.conditionHasGuideValueAddedServices())
			{
				Context.actionErrorDisabledFeature();
			}
			else
			{
				if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
				{
					Context.actionSetPendingStartCheckout();
					Context.setState(new WakeupDialogMode(Context));
				}
				else
				{
					Context.actionSetPendingStartCheckout();
					Context.actionCloseDialogMode();
                    Context.actionBusycounterReset();
					Context.setState(new WaitCloseDialogMode(Context));
				}
			}
		}
		/// <summary>
		/// Value-added-services gate, then queue-then-close.
		/// </summary>
		public override void finishCheckout()
		{
			if (!Context.conditionHasGuideValueAddedServices())
			{
				Context.actionErrorDisabledFeature();
			}
			else
			{
				if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
				{
					Context.actionSetPendingFinishCheckout();
					Context.setState(new WakeupDialogMode(Context));
				}
				else
				{
                    Context.actionSetPendingFinishCheckout();
					Context.actionCloseDialogMode();
                    Context.actionBusycounterReset();
					Context.setState(new WaitCloseDialogMode(Context));
				}
			}
		}
		/// <summary>
		/// Value-added-services gate, then queue-then-close.
		/// </summary>
		public override void provideLoyaltyBasket()
		{
			if (!Context.conditionHasGuideValueAddedServices())
			{
				Context.actionErrorDisabledFeature();
			}
			else
			{
				if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
				{
					Context.actionSetPendingProvideLoyaltyBasket();
					Context.setState(new WakeupDialogMode(Context));
				}
				else
				{
					Context.actionSetPendingProvideLoyaltyBasket();
					Context.actionCloseDialogMode();
                    Context.actionBusycounterReset();
					Context.setState(new WaitCloseDialogMode(Context));
				}
			}
		}
		/// <summary>
		/// Value-added-services gate, then queue-then-close.
		/// </summary>
		public override void provideVasResult()
		{
			if (!Context.conditionHasGuideValueAddedServices())
			{
				Context.actionErrorDisabledFeature();
			}
			else
			{
				if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
				{
					Context.actionSetPendingProvideVasResult();
					Context.setState(new WakeupDialogMode(Context));
				}
				else
				{
					Context.actionSetPendingProvideVasResult();
					Context.actionCloseDialogMode();
                    Context.actionBusycounterReset();
					Context.setState(new WaitCloseDialogMode(Context));
				}
			}
		}
		/// <summary>
		/// Value-added-services gate, then queue-then-close.
		/// </summary>
		public override void mobileTopupIssuerInfo()
		{
			if (!Context.conditionHasGuideValueAddedServices())
			{
				Context.actionErrorDisabledFeature();
			}
			else
			{
				if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
				{
					Context.actionSetPendingMobileTopupIssuerInfo();
					Context.setState(new WakeupDialogMode(Context));
				}
				else
				{
					Context.actionSetPendingMobileTopupIssuerInfo();
					Context.actionCloseDialogMode();
                    Context.actionBusycounterReset();
					Context.setState(new WaitCloseDialogMode(Context));
				}
			}
		}
		/// <summary>
		/// Value-added-services gate, then queue-then-close.
		/// </summary>
		public override void mobileTopup()
		{
			if (!Context.conditionHasGuideValueAddedServices())
			{
				Context.actionErrorDisabledFeature();
			}
			else
			{
				if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
				{
					Context.actionSetPendingMobileTopup();
					Context.setState(new WakeupDialogMode(Context));
				}
				else
				{
					Context.actionSetPendingMobileTopup();
					Context.actionCloseDialogMode();
                    Context.actionBusycounterReset();
					Context.setState(new WaitCloseDialogMode(Context));
				}
			}
		}
        /// <summary>
        /// This request is gated on the remote guide. When awake, it starts directly in the dialog
        /// mode and waits in WaitDeviceMaintenanceDialog.
        /// </summary>
        public override void deviceMaintenance()
        {
            if (!Context.conditionHasGuideRemote())
            {
                Context.actionErrorDisabledFeature();
            }
            else
            {
                if (Context.conditionSupportedWakeup() && Context.conditionIsSleeping())
                {
                    Context.actionSetPendingDeviceMaintenance();
                    Context.setState(new WakeupDialogMode(Context));
                }
                else
                {
                    Context.actionDeviceMaintenance();
                    Context.actionBusycounterReset();
                    Context.setState(new WaitDeviceMaintenanceDialog(Context));
                }
            }
        }
        /// <summary>
        /// Returns the class name through typeof, so renaming the class changes the reported name.
        /// </summary>
        public override string getName()
        {
            return typeof(DialogMode).Name;
        }
    }
}
