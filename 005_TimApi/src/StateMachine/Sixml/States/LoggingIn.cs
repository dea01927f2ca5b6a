/*
 * Handles events while a login request to the terminal is outstanding. It is one state object in a
 * state pattern: the shared context owns every action, condition and timer, and setState swaps in
 * the next state. New client requests are refused with a request-in-progress error rather than
 * queued. A successful login response picks the next state in a fixed priority: dialog mode, open,
 * an application information (brands) follow-up, a system information follow-up, or else LoggedIn.
 * Error or wrong-state responses, cancel and timeouts end in LoggingInFailed, while disconnect and
 * the dead timer go straight to Disconnected.
 */
using System;

namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
	public class LoggingIn : DefaultState
	{
		public LoggingIn(AbstractContext context)
			: base(context)
		{
		}

		/// <summary>
		/// Runs the base entry work first, then arms the busy timeout so that a terminal that never
		/// answers reaches timeout(). When an earlier busy reply left a login pending, any stale
		/// pending cancel is cleared before the timer is armed.
		/// </summary>
		public override void enterState()
		{
			base.enterState();
			if (Context.conditionHasPendingLogin())
			{
				Context.actionClearPendingCancel();
				Context.actionArmTimeoutBusy();
			}
			Context.actionArmTimeoutBusy();
		}

		/// <summary>
		/// Every ordinary client request in this state gets the same request-in-progress error and
		/// leaves the state unchanged, so the login already sent stays outstanding.
		/// </summary>
		public override void activate()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void applicationInformation()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void balance()
		{
			Context.actionErrorRequestInProgress();
		}
		/// <summary>
		/// Cancelling aborts the login. The cancel is sent first, then the recovery and pending
		/// flags are reset before the cancelled-by-ECR error is reported, so LoggingInFailed starts
		/// with no leftover pending work.
		/// </summary>
		public override void cancel()
		{
			Context.actionCancel();
			Context.actionClearRecoveringWrongState();
			Context.actionClearPendingEvent();
			Context.actionClearPendingCancel();
			Context.actionErrorCancelledByEcr();
			Context.setState(new LoggingInFailed(Context));
		}
		public override void changeSettings()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void commit()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void connect()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void counterRequest()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void deactivate()
		{
			Context.actionErrorRequestInProgress();
		}
		/// <summary>
		/// The error response for the outstanding request is sent while the connection is still
		/// open. Pending flags are then cleared before the link is closed and Disconnected takes
		/// over.
		/// </summary>
		public override void disconnect()
		{
			Context.actionSendErrorResponseDisconnect();
			Context.actionClearPendingEvent();
			Context.actionClearPendingCancel();
			Context.actionDisconnect();
			Context.setState(new Disconnected(Context));
		}
		public override void dccRates()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void hardwareInformation()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void initTransaction()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void initTransactionWithDialog()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void clientIdentification()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void login()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void logout()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void reboot()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void reconciliation()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void receiptRequest()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void reconfig()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void rollback()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void softwareUpdate()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void systemInformation()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void transaction()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void transactionInfoRequest()
		{
			Context.actionErrorRequestInProgress();
		}
		/// <summary>
		/// A connected event is ignored here and causes no transition.
		/// </summary>
		public override void connected()
		{
		}
		/// <summary>
		/// A failed connection moves to ErrorState after the pending flags are cleared; no error
		/// action is called from this handler.
		/// </summary>
		public override void connectFailed()
		{
			Context.actionClearPendingEvent();
			Context.actionClearPendingCancel();
			Context.setState(new ErrorState(Context));
		}
		/// <summary>
		/// The branches are tried in order and the first match wins. For example, with both
		/// dialog-mode-next and fetch-brands enabled, dialog mode is chosen and no application
		/// information request is sent. In each guarded branch, an exception from processing the
		/// response, notifying or sending the follow-up request moves to LoggingInFailedLogout
		/// instead of the target state.
		/// </summary>
		public override void responseRequest()
		{
			if (Context.conditionLoginNextDialogMode())
			{
				try {
					Context.actionClearRecoveringWrongState();
					Context.actionProcessResponseLogin();
					Context.actionNotifyLoginCompleted();
				}
				catch (Exception) {
					Context.setState(new LoggingInFailedLogout(Context));
					return;
				}
				Context.setState(new DialogMode(Context));
				return;
			}
			if (Context.conditionLoginNextOpen())
			{
				try {
					Context.actionClearRecoveringWrongState();
					Context.actionProcessResponseLogin();
					Context.actionNotifyLoginCompleted();
				}
				catch (Exception) {
					Context.setState(new LoggingInFailedLogout(Context));
					return;
				}
				Context.setState(new Open(Context));
				return;
			}
			// Brands are fetched only when the option is enabled and the terminal is not marked as
			// lacking application information support. Login completion is not notified here;
			// LoggingInBrands does that once its reply arrives.
			if (Context.conditionIsEnabledFetchBrands() && !Context.conditionIsApplicationInformationNotSupported())
			{
				try {
					Context.actionClearRecoveringWrongState();
					Context.actionProcessResponseLogin();
					Context.actionApplicationInformation();
				}
				catch (Exception) {
					Context.setState(new LoggingInFailedLogout(Context));
					return;
				}
				Context.setState(new LoggingInBrands(Context));
				return;
			}
			// This is the same pattern for system information. It is reached only when brands are
			// not fetched, and notification is left to LoggingInSysinfo.
			if (Context.conditionIsEnabledAutoSysinfo() && !Context.conditionIsSystemInformationNotSupported())
			{
				try {
					Context.actionClearRecoveringWrongState();
					Context.actionProcessResponseLogin();
					Context.actionSystemInformation();
				}
				catch (Exception) {
					Context.setState(new LoggingInFailedLogout(Context));
					return;
				}
				Context.setState(new LoggingInSysinfo(Context));
				return;
			}
			// The fallback has no try block. An exception here propagates to the caller and the
			// state stays LoggingIn.
			Context.actionClearRecoveringWrongState();
			Context.actionProcessResponseLogin();
			Context.actionNotifyLoginCompleted();
			Context.setState(new LoggedIn(Context));
		}
		/// <summary>
		/// An error reply fails the login. All recovery and pending flags are cleared before the
		/// error is processed.
		/// </summary>
		public override void responseError()
		{
			Context.actionClearRecoveringWrongState();
			Context.actionClearPendingEvent();
			Context.actionClearPendingCancel();
			Context.actionProcessResponseError();
			Context.setState(new LoggingInFailed(Context));
		}
		/// <summary>
		/// A busy terminal does not fail the login. The login is marked pending, the busy timeout
		/// is rearmed and a busy status is simulated, and trxStateBusyToIdle resends the login
		/// later.
		/// </summary>
		public override void responseBusy()
		{
			Context.actionArmTimeoutBusy();
			Context.actionSetPendingLogin();
			Context.actionSimulateTerminalstatusBusy();
		}
		/// <summary>
		/// This is handled like responseError, except that the recovering-wrong-state flag is left
		/// as it is.
		/// </summary>
		public override void responseWrongState()
		{
			Context.actionClearPendingEvent();
			Context.actionClearPendingCancel();
			Context.actionProcessResponseError();
			Context.setState(new LoggingInFailed(Context));
		}
		/// <summary>
		/// A status notification is processed and the transaction timeout rearmed, keeping the
		/// state unchanged.
		/// </summary>
		public override void notificationStatusChanged()
		{
			Context.actionProcessNotificationStatusChanged();
			Context.actionRearmTimeoutTransaction();
		}
		public override void notificationKeepAlive()
		{
		}
		/// <summary>
		/// Both branches clear the same flags and end in LoggingInFailed. Only the reported error
		/// differs: busy if the terminal state is busy when the timer fires, plain timeout
		/// otherwise.
		/// </summary>
		public override void timeout()
		{
			if (Context.conditionIsStateBusy())
			{
				Context.actionClearRecoveringWrongState();
				Context.actionClearPendingEvent();
				Context.actionClearPendingCancel();
				Context.actionErrorBusy();
				Context.setState(new LoggingInFailed(Context));
				return;
			}
			Context.actionClearRecoveringWrongState();
			Context.actionClearPendingEvent();
			Context.actionClearPendingCancel();
			Context.actionErrorTimeout();
			Context.setState(new LoggingInFailed(Context));
		}
		public override void keepAliveTimeout()
		{
		}
		public override void keepAliveTimer()
		{
		}
		/// <summary>
		/// Once the terminal leaves busy, the login is resent with a fresh busy timeout, so the
		/// retry is itself bounded by timeout().
		/// </summary>
		public override void trxStateBusyToIdle()
		{
			Context.actionClearPendingEvent();
			Context.actionLogin();
			Context.actionArmTimeoutBusy();
		}
		/// <summary>
		/// The dead timer reports a timeout and closes the connection, skipping LoggingInFailed.
		/// </summary>
		public override void deadTimerTimeout()
		{
			Context.actionClearPendingEvent();
			Context.actionClearPendingCancel();
			Context.actionErrorTimeout();
			Context.actionDisconnect();
			Context.setState(new Disconnected(Context));
		}
		/// <summary>
		/// Reader, maintenance, dialog, checkout and other terminal requests are refused in the
		/// same way as the requests above.
		/// </summary>
		public override void closeReader()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void openReader()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void ejectCard()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void openMaintenanceWindow()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void closeMaintenanceWindow()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void activateServiceMenu()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void balanceInquiry()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void openDialogMode()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void closeDialogMode()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void showSignatureCapture()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void showDialog()
		{
			Context.actionErrorRequestInProgress();
		}
		public override void sendCardCommand()
		{
			Context.actionErrorRequestInProgress();
		}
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
			Context.actionErrorRequestInProgress();
		}
		/// <summary>
		/// This is the fixed name of this state.
		/// </summary>
		public override string getName()
		{
			return "LoggingIn";
		}
	}
}
