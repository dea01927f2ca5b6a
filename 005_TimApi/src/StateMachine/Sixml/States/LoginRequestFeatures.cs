/*
 * Waiting state entered after LoginRequest has asked the terminal for its features. A busy timeout
 * is armed on entry. When the feature response arrives, it is processed, a login is sent and the
 * state moves to LoggingIn. Error and wrong-state responses, cancels and timeouts end in
 * LoggingInFailed, while a disconnect or dead-timer expiry ends in Disconnected. Other commands
 * issued meanwhile are refused with a request-in-progress error. A busy response keeps the state
 * waiting, and the features are requested again once trxStateBusyToIdle arrives.
 */
using System;

namespace SOLVEFEN.TimApi.StateMachine.Sixml.States {
	public class LoginRequestFeatures : DefaultState {
		public LoginRequestFeatures(AbstractContext context) : base(context) {
		}

		/// <summary>
		/// The busy timeout armed here limits the wait. When it fires, the timeout handler below
		/// chooses between a busy error and a timeout error.
		/// </summary>
		public override void enterState() {
			base.enterState();
			this.Context.actionArmTimeoutBusy();
		}

		/// <summary>
		/// While the feature request is outstanding, commands get a request-in-progress error
		/// instead of DefaultState's wrong-state error, and the state does not change.
		/// </summary>
		public override void activate() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void applicationInformation() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void balance() {
			this.Context.actionErrorRequestInProgress();
		}

		/// <summary>
		/// Cancel is forwarded through actionCancel and then handled as a cancelled login: flags
		/// and pending data are cleared, and LoggingInFailed is entered with a cancelled-by-ECR
		/// error.
		/// </summary>
		public override void cancel() {
			this.Context.actionCancel();
			this.Context.actionClearRecoveringWrongState();
			this.Context.actionClearPendingEvent();
			this.Context.actionClearPendingCancel();
			this.Context.actionErrorCancelledByEcr();
			this.Context.setState(new LoggingInFailed(this.Context));
		}

		public override void changeSettings() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void commit() {
			this.Context.actionErrorRequestInProgress();
		}

		/// <summary>
		/// connect is refused with the same error rather than throwing as it does in DefaultState.
		/// </summary>
		public override void connect() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void counterRequest() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void deactivate() {
			this.Context.actionErrorRequestInProgress();
		}

		/// <summary>
		/// Before the link is closed, actionSendErrorResponseDisconnect is called and pending data
		/// is dropped; the state then becomes Disconnected.
		/// </summary>
		public override void disconnect() {
			this.Context.actionSendErrorResponseDisconnect();
			this.Context.actionClearPendingEvent();
			this.Context.actionClearPendingCancel();
			this.Context.actionDisconnect();
			this.Context.setState(new Disconnected(this.Context));
		}

		public override void dccRates() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void hardwareInformation() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void initTransaction() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void initTransactionWithDialog() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void clientIdentification() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void login() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void logout() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void reboot() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void reconciliation() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void receiptRequest() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void reconfig() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void rollback() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void softwareUpdate() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void systemInformation() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void transaction() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void transactionInfoRequest() {
			this.Context.actionErrorRequestInProgress();
		}

		/// <summary>
		/// The link is already up, so a connected event is ignored.
		/// </summary>
		public override void connected() {
		}

		public override void connectFailed() {
			this.Context.actionClearPendingEvent();
			this.Context.actionClearPendingCancel();
			this.Context.setState(new ErrorState(this.Context));
		}

		/// <summary>
		/// The feature response is processed before actionLogin. This ends the same way as
		/// LoginRequest's branch when conditionHasTerminalFeatures is already true: a login is sent
		/// and LoggingIn is entered.
		/// </summary>
		public override void responseRequest() {
			this.Context.actionClearRecoveringWrongState();
			this.Context.actionProcessResponseFeatureRequest();
			this.Context.actionLogin();
			this.Context.setState(new LoggingIn(this.Context));
		}

		/// <summary>
		/// Error replies clear the pending request and cancel, are passed to
		/// actionProcessResponseError, and fail the login.
		/// </summary>
		public override void responseError() {
			this.Context.actionClearRecoveringWrongState();
			this.Context.actionClearPendingEvent();
			this.Context.actionClearPendingCancel();
			this.Context.actionProcessResponseError();
			this.Context.setState(new LoggingInFailed(this.Context));
		}

		/// <summary>
		/// A busy terminal does not end the wait. If no request is pending, login is recorded as
		/// pending. In both branches the busy timeout is re-armed, the pending message restored and
		/// a busy terminal status simulated. The state then stays here until trxStateBusyToIdle or
		/// timeout.
		/// </summary>
		public override void responseBusy() {
			if (!this.Context.conditionHasPendingEvent()) {
				this.Context.actionSetPendingLogin();
				this.Context.actionArmTimeoutBusy();
				this.Context.actionRestorePendingMessage();
				this.Context.actionSimulateTerminalstatusBusy();
			} else {
				this.Context.actionArmTimeoutBusy();
				this.Context.actionRestorePendingMessage();
				this.Context.actionSimulateTerminalstatusBusy();
			}
		}

		/// <summary>
		/// Wrong-state replies fail the login like error replies, but this handler does not call
		/// actionClearRecoveringWrongState.
		/// </summary>
		public override void responseWrongState() {
			this.Context.actionClearPendingEvent();
			this.Context.actionClearPendingCancel();
			this.Context.actionProcessResponseError();
			this.Context.setState(new LoggingInFailed(this.Context));
		}

		/// <summary>
		/// After the status change is processed, the transaction timeout is also re-armed.
		/// </summary>
		public override void notificationStatusChanged() {
			this.Context.actionProcessNotificationStatusChanged();
			this.Context.actionRearmTimeoutTransaction();
		}

		public override void notificationKeepAlive() {
		}

		/// <summary>
		/// conditionIsStateBusy chooses the error: a busy state gives actionErrorBusy, otherwise
		/// actionErrorTimeout. Either way the login fails into LoggingInFailed.
		/// </summary>
		public override void timeout() {
			if (this.Context.conditionIsStateBusy()) {
				this.Context.actionClearRecoveringWrongState();
				this.Context.actionClearPendingEvent();
				this.Context.actionClearPendingCancel();
				this.Context.actionErrorBusy();
				this.Context.setState(new LoggingInFailed(this.Context));
			} else {
				this.Context.actionClearRecoveringWrongState();
				this.Context.actionClearPendingEvent();
				this.Context.actionClearPendingCancel();
				this.Context.actionErrorTimeout();
				this.Context.setState(new LoggingInFailed(this.Context));
			}
		}

		/// <summary>
		/// Keep-alive timeouts and timer ticks are ignored while waiting for features.
		/// </summary>
		public override void keepAliveTimeout() {
		}

		public override void keepAliveTimer() {
		}

		/// <summary>
		/// When the terminal goes from busy to idle, the feature request is sent again and the busy
		/// timeout is re-armed.
		/// </summary>
		public override void trxStateBusyToIdle() {
			this.Context.actionRequestFeatures();
			this.Context.actionArmTimeoutBusy();
		}

		/// <summary>
		/// Same dead-timer handling as DefaultState: report a timeout, close the link and go to
		/// Disconnected.
		/// </summary>
		public override void deadTimerTimeout() {
			this.Context.actionClearPendingEvent();
			this.Context.actionClearPendingCancel();
			this.Context.actionErrorTimeout();
			this.Context.actionDisconnect();
			this.Context.setState(new Disconnected(this.Context));
		}

		public override void closeReader() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void openReader() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void ejectCard() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void openMaintenanceWindow() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void closeMaintenanceWindow() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void activateServiceMenu() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void balanceInquiry() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void openDialogMode() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void closeDialogMode() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void showSignatureCapture() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void showDialog() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void sendCardCommand() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void printOnTerminal() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void loyaltyData() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void startCheckout() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void finishCheckout() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void provideLoyaltyBasket() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void provideVasResult() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void mobileTopupIssuerInfo() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void mobileTopup() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void ageCheck() {
			this.Context.actionErrorRequestInProgress();
		}

		public override void deviceMaintenance() {
			this.Context.actionErrorRequestInProgress();
		}

		public override String getName() {
			return "LoginRequestFeatures";
		}
	}
}
