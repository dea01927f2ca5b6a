/*
 * Base state of the SIXml connection state machine: every event has a default body that the other
 * states override only where they behave differently. Most command events, such as transaction or
 * login, report a wrong-state error through the context and leave the state unchanged. Connection,
 * response, timer and keep-alive events run the common recovery, which usually clears pending work
 * and switches the context to Disconnected. All actions, conditions and state changes go through
 * the AbstractContext given to the constructor, and every new state is built with that same
 * context.
 */
using System;

namespace SOLVEFEN.TimApi.StateMachine.Sixml.States {
	public class DefaultState : IAbstractState {
		/// <summary>
		/// Context shared with the states this one creates. It is set once in the constructor and
		/// never replaced, since there is no setter.
		/// </summary>
		private AbstractContext context;

		public DefaultState(AbstractContext context) {
			// A null context is rejected up front, because every handler dereferences it without
			// further checks.
			if (context == null) {
				throw new ArgumentException("context is null");
			}
			this.context = context;
		}

		/// <summary>
		/// The entry and exit hooks do nothing here. Subclasses that override enterState call
		/// base.enterState() first and then run their own entry actions.
		/// </summary>
		public virtual void enterState() {
		}

		public virtual void exitState() {
		}

		public virtual void activate() {
			this.Context.actionErrorWrongState();
		}

		public virtual void applicationInformation() {
			this.Context.actionErrorWrongState();
		}

		public virtual void balance() {
			this.Context.actionErrorWrongState();
		}

		public virtual void cancel() {
			this.Context.actionErrorWrongState();
		}

		public virtual void changeSettings() {
			this.Context.actionErrorWrongState();
		}

		public virtual void commit() {
			this.Context.actionErrorWrongState();
		}

		/// <summary>
		/// connect and connected throw instead of reporting an error, so any state that can receive
		/// them must override them. Disconnected overrides both; LoginRequestFeatures refuses
		/// connect with a request-in-progress error and ignores connected.
		/// </summary>
		public virtual void connect() {
			throw new InvalidOperationException("Event not defined");
		}

		public virtual void counterRequest() {
			this.Context.actionErrorWrongState();
		}

		public virtual void deactivate() {
			this.Context.actionErrorWrongState();
		}

		/// <summary>
		/// Unless a state overrides this, disconnecting closes the link and moves straight to
		/// Disconnected.
		/// </summary>
		public virtual void disconnect() {
			this.Context.actionDisconnect();
			this.Context.setState(new Disconnected(this.Context));
		}

		public virtual void dccRates() {
			this.Context.actionErrorWrongState();
		}

		public virtual void hardwareInformation() {
			this.Context.actionErrorWrongState();
		}

		public virtual void initTransaction() {
			this.Context.actionErrorWrongState();
		}

		public virtual void initTransactionWithDialog() {
			this.Context.actionErrorWrongState();
		}

		public virtual void clientIdentification() {
			this.Context.actionErrorWrongState();
		}

		public virtual void login() {
			this.Context.actionErrorWrongState();
		}

		public virtual void logout() {
			this.Context.actionErrorWrongState();
		}

		public virtual void reboot() {
			this.Context.actionErrorWrongState();
		}

		public virtual void reconciliation() {
			this.Context.actionErrorWrongState();
		}

		public virtual void receiptRequest() {
			this.Context.actionErrorWrongState();
		}

		public virtual void reconfig() {
			this.Context.actionErrorWrongState();
		}

		public virtual void rollback() {
			this.Context.actionErrorWrongState();
		}

		public virtual void softwareUpdate() {
			this.Context.actionErrorWrongState();
		}

		public virtual void systemInformation() {
			this.Context.actionErrorWrongState();
		}

		public virtual void transaction() {
			this.Context.actionErrorWrongState();
		}

		public virtual void transactionInfoRequest() {
			this.Context.actionErrorWrongState();
		}

		public virtual void connected() {
			throw new InvalidOperationException("Event not defined");
		}

		/// <summary>
		/// A failed connection attempt drops any pending request and any pending cancel before
		/// entering ErrorState.
		/// </summary>
		public virtual void connectFailed() {
			this.Context.actionClearPendingEvent();
			this.Context.actionClearPendingCancel();
			this.Context.setState(new ErrorState(this.Context));
		}

		/// <summary>
		/// On a lost connection, if auto-connect is on and run-away protection is not active, the
		/// loss is reported and a new connection starts through Connecting. Otherwise the loss is
		/// reported and the state settles in Disconnected. Example: auto-connect true and
		/// protection true gives true &amp;&amp; !true = false, so the else branch runs.
		/// </summary>
		public virtual void disconnected() {
			if (this.Context.conditionIsEnabledAutoConnect() && !this.Context.conditionRunAwayProtection()) {
				this.Context.actionClearPendingEvent();
				this.Context.actionClearPendingCancel();
				this.Context.actionErrorConnectionLost();
				this.Context.actionConnect();
				this.Context.setState(new Connecting(this.Context));
			} else {
				this.Context.actionClearPendingEvent();
				this.Context.actionClearPendingCancel();
				this.Context.actionErrorConnectionLost();
				this.Context.setState(new Disconnected(this.Context));
			}
		}

		/// <summary>
		/// The five response handlers here share one body. A response arriving in a state that does
		/// not override them counts as invalid: the sleep and recovery flags and all pending work
		/// are cleared, the link is closed, an invalid-response error is raised and the state
		/// becomes Disconnected.
		/// </summary>
		public virtual void responseRequest() {
			this.Context.actionClearSleepState();
			this.Context.actionClearRecoveringWrongState();
			this.Context.actionClearPendingEvent();
			this.Context.actionClearPendingCancel();
			this.Context.actionDisconnect();
			this.Context.actionErrorInvalidResponse();
			this.Context.setState(new Disconnected(this.Context));
		}

		public virtual void responseError() {
			this.Context.actionClearSleepState();
			this.Context.actionClearRecoveringWrongState();
			this.Context.actionClearPendingEvent();
			this.Context.actionClearPendingCancel();
			this.Context.actionDisconnect();
			this.Context.actionErrorInvalidResponse();
			this.Context.setState(new Disconnected(this.Context));
		}

		public virtual void responseInvalid() {
			this.Context.actionClearSleepState();
			this.Context.actionClearRecoveringWrongState();
			this.Context.actionClearPendingEvent();
			this.Context.actionClearPendingCancel();
			this.Context.actionDisconnect();
			this.Context.actionErrorInvalidResponse();
			this.Context.setState(new Disconnected(this.Context));
		}

		public virtual void responseBusy() {
			this.Context.actionClearSleepState();
			this.Context.actionClearRecoveringWrongState();
			this.Context.actionClearPendingEvent();
			this.Context.actionClearPendingCancel();
			this.Context.actionDisconnect();
			this.Context.actionErrorInvalidResponse();
			this.Context.setState(new Disconnected(this.Context));
		}

		public virtual void responseWrongState() {
			this.Context.actionClearSleepState();
			this.Context.actionClearRecoveringWrongState();
			this.Context.actionClearPendingEvent();
			this.Context.actionClearPendingCancel();
			this.Context.actionDisconnect();
			this.Context.actionErrorInvalidResponse();
			this.Context.setState(new Disconnected(this.Context));
		}

		/// <summary>
		/// Notifications are processed in every state that does not override them. Keep-alive
		/// notifications need no action.
		/// </summary>
		public virtual void notificationStatusChanged() {
			this.Context.actionProcessNotificationStatusChanged();
		}

		public virtual void notificationVasInfo() {
			this.Context.actionProcessNotificationVasInfo();
		}

		public virtual void notificationKeepAlive() {
		}

		public virtual void notificationDeferredAuth() {
			this.Context.actionProcessNotificationDeferredAuth();
		}

		public virtual void notificationScreenshot() {
			this.Context.actionProcessNotificationScreenshot();
		}

		public virtual void notificationError() {
			this.Context.actionProcessNotificationError();
		}

		public virtual void notificationKeyPressed() {
			this.Context.actionProcessNotificationKeyPressed();
		}

		public virtual void notificationThirdPartyAppData() {
			this.Context.actionProcessNotificationThirdPartyAppData();
		}

		public virtual void notificationConfigurationChanged() {
			this.Context.actionProcessNotificationConfigurationChanged();
		}

		/// <summary>
		/// A timeout arms the dead timer and then requests a cancel. If the dead timer later fires,
		/// deadTimerTimeout reports a timeout, closes the link and moves to Disconnected.
		/// </summary>
		public virtual void timeout() {
			this.Context.actionArmDeadTimer();
			this.Context.actionCancel();
		}

		/// <summary>
		/// A keep-alive timeout counts as a lost connection. The link is closed with
		/// actionDisconnectConnectionLost rather than the plain actionDisconnect.
		/// </summary>
		public virtual void keepAliveTimeout() {
			this.Context.actionClearPendingEvent();
			this.Context.actionClearPendingCancel();
			this.Context.actionErrorConnectionLost();
			this.Context.actionDisconnectConnectionLost();
			this.Context.setState(new Disconnected(this.Context));
		}

		/// <summary>
		/// Each keep-alive timer tick only sends a keep-alive notification; Disconnected overrides
		/// this as a no-op.
		/// </summary>
		public virtual void keepAliveTimer() {
			this.Context.actionSendKeepAliveNotification();
		}

		/// <summary>
		/// By default trxStateBusyToIdle, wokeUp, holdCommit and amtAdjustment are ignored.
		/// LoginRequestFeatures overrides trxStateBusyToIdle to resend its request.
		/// </summary>
		public virtual void trxStateBusyToIdle() {
		}

		public virtual void wokeUp() {
		}

		public virtual void deadTimerTimeout() {
			this.Context.actionClearPendingEvent();
			this.Context.actionClearPendingCancel();
			this.Context.actionErrorTimeout();
			this.Context.actionDisconnect();
			this.Context.setState(new Disconnected(this.Context));
		}

		public virtual void closeReader() {
			this.Context.actionErrorWrongState();
		}

		public virtual void openReader() {
			this.Context.actionErrorWrongState();
		}

		public virtual void ejectCard() {
			this.Context.actionErrorWrongState();
		}

		public virtual void openMaintenanceWindow() {
			this.Context.actionErrorWrongState();
		}

		public virtual void closeMaintenanceWindow() {
			this.Context.actionErrorWrongState();
		}

		public virtual void holdCommit() {
		}

		public virtual void activateServiceMenu() {
			this.Context.actionErrorWrongState();
		}

		public virtual void amtAdjustment() {
		}

		/// <summary>
		/// Language changes are carried out in every state that does not override this.
		/// </summary>
		public virtual void changeLanguage() {
			this.Context.actionChangeLanguage();
		}

		public virtual void balanceInquiry() {
			this.Context.actionErrorWrongState();
		}

		public virtual void openDialogMode() {
			this.Context.actionErrorWrongState();
		}

		public virtual void closeDialogMode() {
			this.Context.actionErrorWrongState();
		}

		public virtual void showSignatureCapture() {
			this.Context.actionErrorWrongState();
		}

		public virtual void showDialog() {
			this.Context.actionErrorWrongState();
		}

		public virtual void sendCardCommand() {
			this.Context.actionErrorWrongState();
		}

		public virtual void printOnTerminal() {
			this.Context.actionErrorWrongState();
		}

		public virtual void loyaltyData() {
			this.Context.actionErrorWrongState();
		}

		public virtual void startCheckout() {
			this.Context.actionErrorWrongState();
		}

		public virtual void finishCheckout() {
			this.Context.actionErrorWrongState();
		}

		public virtual void provideLoyaltyBasket() {
			this.Context.actionErrorWrongState();
		}

		public virtual void provideVasResult() {
			this.Context.actionErrorWrongState();
		}

		public virtual void mobileTopupIssuerInfo() {
			this.Context.actionErrorWrongState();
		}

		public virtual void mobileTopup() {
			this.Context.actionErrorWrongState();
		}

		/// <summary>
		/// When conditionHasGuideValueAddedServices is false, the request is dropped silently with
		/// no error action. Disconnected instead raises a disabled-feature error for its gated
		/// commands.
		/// </summary>
		public virtual void thirdPartyAppData() {
			if (!this.Context.conditionHasGuideValueAddedServices()) {
				return;
			}
			this.Context.actionThirdPartyAppData();
		}

		public virtual void ageCheck() {
			this.Context.actionErrorWrongState();
		}

		public virtual void deviceMaintenance() {
			this.Context.actionErrorWrongState();
		}

		/// <summary>
		/// Screenshots are likewise skipped silently when conditionHasGuideRemote is false.
		/// </summary>
		public virtual void screenshot() {
			if (!this.Context.conditionHasGuideRemote()) {
				return;
			}
			this.Context.actionScreenshot();
		}

		/// <summary>
		/// getName supplies the label returned by toString, and each subclass returns its own class
		/// name.
		/// </summary>
		public virtual String getName() {
			return "DefaultState";
		}

		public String toString() {
			return this.getName();
		}

		/// <summary>
		/// Read-only accessor that all handlers, including those in subclasses, use to reach the
		/// shared context.
		/// </summary>
		public AbstractContext Context {
			get {
				return this.context;
			}
		}
	}
}
