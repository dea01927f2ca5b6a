/*
 * State without a terminal connection, in which most commands open one. Each such command is
 * recorded as pending through its matching actionSetPending call, actionConnect is issued and the
 * machine moves to Connecting. Commands tied to optional features first check a conditionHasGuide
 * condition; if it fails, they raise a disabled-feature error and the state stays put. Entering
 * the state wipes sleep, recovery, timeout and pending data, and disconnect and keep-alive events
 * are absorbed. Responses, notifications and timeouts keep DefaultState's handling.
 */
using System;

namespace SOLVEFEN.TimApi.StateMachine.Sixml.States {
	public class Disconnected : DefaultState {
		public Disconnected(AbstractContext context) : base(context) {
		}

		/// <summary>
		/// Entering resets all connection bookkeeping: the sleep and recovering-wrong-state flags,
		/// any armed timeout, and any pending request or cancel. A command issued here therefore
		/// starts with nothing pending except what it records itself.
		/// </summary>
		public override void enterState() {
			base.enterState();
			this.Context.actionClearSleepState();
			this.Context.actionClearRecoveringWrongState();
			this.Context.actionCancelTimeout();
			this.Context.actionClearPendingEvent();
			this.Context.actionClearPendingCancel();
		}

		/// <summary>
		/// Plain command pattern with no feature check: record the pending request, start the
		/// connection, then switch to Connecting.
		/// </summary>
		public override void activate() {
			this.Context.actionSetPendingActivate();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void applicationInformation() {
			this.Context.actionSetPendingApplicationInformation();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void balance() {
			this.Context.actionSetPendingBalance();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		/// <summary>
		/// Cancel is ignored here. It does not raise the wrong-state error DefaultState would.
		/// </summary>
		public override void cancel() {
		}

		public override void changeSettings() {
			this.Context.actionSetPendingChangeSettings();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void commit() {
			this.Context.actionSetPendingCommit();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		/// <summary>
		/// An explicit connect starts the link without recording any pending request.
		/// </summary>
		public override void connect() {
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void counterRequest() {
			this.Context.actionSetPendingCounterRequest();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void deactivate() {
			this.Context.actionSetPendingDeactivate();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		/// <summary>
		/// A disconnect while already disconnected only calls actionSimulateDisconnectCompleted
		/// rather than actionDisconnect, and the state does not change.
		/// </summary>
		public override void disconnect() {
			this.Context.actionSimulateDisconnectCompleted();
		}

		public override void dccRates() {
			this.Context.actionSetPendingDccRates();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void hardwareInformation() {
			this.Context.actionSetPendingHardwareInformation();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void initTransaction() {
			this.Context.actionSetPendingInitTransaction();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void initTransactionWithDialog() {
			this.Context.actionSetPendingInitTransactionWithDialog();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		/// <summary>
		/// Feature-gated command: if conditionHasGuideBanking is false, the caller gets a
		/// disabled-feature error and no connection is attempted. Otherwise it proceeds like a
		/// plain command.
		/// </summary>
		public override void clientIdentification() {
			if (!this.Context.conditionHasGuideBanking()) {
				this.Context.actionErrorDisabledFeature();
				return;
			}
			this.Context.actionSetPendingClientIdentification();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void login() {
			this.Context.actionSetPendingLogin();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void logout() {
			this.Context.actionSetPendingLogout();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void reboot() {
			this.Context.actionSetPendingReboot();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void reconciliation() {
			this.Context.actionSetPendingReconciliation();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void receiptRequest() {
			this.Context.actionSetPendingReceiptRequest();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void reconfig() {
			this.Context.actionSetPendingReconfig();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void rollback() {
			this.Context.actionSetPendingRollback();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void softwareUpdate() {
			this.Context.actionSetPendingSoftwareUpdate();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void systemInformation() {
			this.Context.actionSetPendingSystemInformation();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void transaction() {
			this.Context.actionSetPendingTransaction();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void transactionInfoRequest() {
			this.Context.actionSetPendingTransactionInfoRequest();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		/// <summary>
		/// A connection that completes while in this state leads to LoggedOut.
		/// </summary>
		public override void connected() {
			this.Context.setState(new LoggedOut(this.Context));
		}

		/// <summary>
		/// After a failed attempt, if auto-connect is on and run-away protection is not active,
		/// actionRunAwayProtection is called and then a new connection starts. In every other case
		/// the failure is ignored and the state stays Disconnected, instead of the ErrorState move
		/// DefaultState would make.
		/// </summary>
		public override void connectFailed() {
			if (this.Context.conditionIsEnabledAutoConnect() && !this.Context.conditionRunAwayProtection()) {
				this.Context.actionRunAwayProtection();
				this.Context.actionConnect();
				this.Context.setState(new Connecting(this.Context));
			}
		}

		/// <summary>
		/// Disconnected and keep-alive events are no-ops here. This overrides the DefaultState
		/// handlers that would report a lost connection or send keep-alive notifications.
		/// </summary>
		public override void disconnected() {
		}

		public override void notificationKeepAlive() {
		}

		public override void keepAliveTimeout() {
		}

		public override void keepAliveTimer() {
		}

		/// <summary>
		/// The reader, maintenance-window and service-menu commands require
		/// conditionHasGuideUnattended alone.
		/// </summary>
		public override void closeReader() {
			if (!this.Context.conditionHasGuideUnattended()) {
				this.Context.actionErrorDisabledFeature();
				return;
			}
			this.Context.actionSetPendingCloseReader();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void openReader() {
			if (!this.Context.conditionHasGuideUnattended()) {
				this.Context.actionErrorDisabledFeature();
				return;
			}
			this.Context.actionSetPendingOpenReader();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		/// <summary>
		/// ejectCard passes if either condition holds. Example: Unattended false and AdvancedRetail
		/// true gives true &amp;&amp; false = false, so no error is raised and the request
		/// proceeds.
		/// </summary>
		public override void ejectCard() {
			if (!this.Context.conditionHasGuideUnattended() && !this.Context.conditionHasGuideAdvancedRetail()) {
				this.Context.actionErrorDisabledFeature();
				return;
			}
			this.Context.actionSetPendingEjectCard();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void openMaintenanceWindow() {
			if (!this.Context.conditionHasGuideUnattended()) {
				this.Context.actionErrorDisabledFeature();
				return;
			}
			this.Context.actionSetPendingOpenMaintenanceWindow();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void closeMaintenanceWindow() {
			if (!this.Context.conditionHasGuideUnattended()) {
				this.Context.actionErrorDisabledFeature();
				return;
			}
			this.Context.actionSetPendingCloseMaintenanceWindow();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void activateServiceMenu() {
			if (!this.Context.conditionHasGuideUnattended()) {
				this.Context.actionErrorDisabledFeature();
				return;
			}
			this.Context.actionSetPendingActivateServiceMenu();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		/// <summary>
		/// The same either-or gate, here with AdvancedRetail or Banking.
		/// </summary>
		public override void balanceInquiry() {
			if (!this.Context.conditionHasGuideAdvancedRetail() && !this.Context.conditionHasGuideBanking()) {
				this.Context.actionErrorDisabledFeature();
				return;
			}
			this.Context.actionSetPendingBalanceInquiry();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		/// <summary>
		/// The dialog-mode, signature, dialog, card-command and print commands all require
		/// conditionHasGuideDialog.
		/// </summary>
		public override void openDialogMode() {
			if (!this.Context.conditionHasGuideDialog()) {
				this.Context.actionErrorDisabledFeature();
				return;
			}
			this.Context.actionSetPendingOpenDialogMode();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void closeDialogMode() {
			if (!this.Context.conditionHasGuideDialog()) {
				this.Context.actionErrorDisabledFeature();
				return;
			}
			this.Context.actionSetPendingCloseDialogMode();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void showSignatureCapture() {
			if (!this.Context.conditionHasGuideDialog()) {
				this.Context.actionErrorDisabledFeature();
				return;
			}
			this.Context.actionSetPendingShowSignatureCapture();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void showDialog() {
			if (!this.Context.conditionHasGuideDialog()) {
				this.Context.actionErrorDisabledFeature();
				return;
			}
			this.Context.actionSetPendingShowDialog();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void sendCardCommand() {
			if (!this.Context.conditionHasGuideDialog()) {
				this.Context.actionErrorDisabledFeature();
				return;
			}

			this.Context.actionSetPendingSendCardCommand();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void printOnTerminal() {
			if (!this.Context.conditionHasGuideDialog()) {
				this.Context.actionErrorDisabledFeature();
				return;
			}

			this.Context.actionSetPendingPrintOnTerminal();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		/// <summary>
		/// The loyalty, checkout, VAS, mobile top-up and age-check commands all require
		/// conditionHasGuideValueAddedServices.
		/// </summary>
		public override void loyaltyData() {
			if (!this.Context.conditionHasGuideValueAddedServices()) {
				this.Context.actionErrorDisabledFeature();
				return;
			}
			this.Context.actionSetPendingLoyaltyData();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void startCheckout() {
			if (!this.Context.conditionHasGuideValueAddedServices()) {
				this.Context.actionErrorDisabledFeature();
				return;
			}
			this.Context.actionSetPendingStartCheckout();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void finishCheckout() {
			if (!this.Context.conditionHasGuideValueAddedServices()) {
				this.Context.actionErrorDisabledFeature();
				return;
			}
			this.Context.actionSetPendingFinishCheckout();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void provideLoyaltyBasket() {
			if (!this.Context.conditionHasGuideValueAddedServices()) {
				this.Context.actionErrorDisabledFeature();
				return;
			}
			this.Context.actionSetPendingProvideLoyaltyBasket();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void provideVasResult() {
			if (!this.Context.conditionHasGuideValueAddedServices()) {
				this.Context.actionErrorDisabledFeature();
				return;
			}
			this.Context.actionSetPendingProvideVasResult();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void mobileTopupIssuerInfo() {
			if (!this.Context.conditionHasGuideValueAddedServices()) {
				this.Context.actionErrorDisabledFeature();
				return;
			}
			this.Context.actionSetPendingMobileTopupIssuerInfo();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void mobileTopup() {
			if (!this.Context.conditionHasGuideValueAddedServices()) {
				this.Context.actionErrorDisabledFeature();
				return;
			}
			this.Context.actionSetPendingMobileTopup();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override void ageCheck() {
			if (!this.Context.conditionHasGuideValueAddedServices()) {
				this.Context.actionErrorDisabledFeature();
				return;
			}
			this.Context.actionSetPendingAgeCheck();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		/// <summary>
		/// Device maintenance is gated on conditionHasGuideRemote, the same condition DefaultState
		/// checks before taking a screenshot.
		/// </summary>
		public override void deviceMaintenance() {
			if (!this.Context.conditionHasGuideRemote()) {
				this.Context.actionErrorDisabledFeature();
				return;
			}
			this.Context.actionSetPendingDeviceMaintenance();
			this.Context.actionConnect();
			this.Context.setState(new Connecting(this.Context));
		}

		public override String getName() {
			return "Disconnected";
		}
	}
}
