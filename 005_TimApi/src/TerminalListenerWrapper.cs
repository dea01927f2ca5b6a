/*
 * Forwards the events of one Terminal to one TerminalListener, turning each event into a direct
 * method call on the listener. AddEvents subscribes a private handler to every event it lists, and
 * RemoveEvents detaches the same handlers, so the two lists must stay in step. For request
 * completions, each handler wraps the reported error in a TimEvent together with the wrapper's
 * Terminal and a fixed RequestTypes value. It then passes the response payload only when that
 * error is null. Notification handlers skip the TimEvent and pass the Terminal plus the raw
 * payload. Every handler ignores the sender argument and uses the stored Terminal instead.
 */
using System.Security.Cryptography.X509Certificates;
using System.Security.Authentication;



namespace SOLVEFEN.TimApi
{
    /// <summary>
    /// Internal class wrapping TerminalListener implementation and mapping it to Terminal events
    /// </summary>
    class TerminalListenerWrapper
    {
        #region Variables
        /// <summary>
        /// Receiver of every forwarded call. It is set only by the constructor, so one wrapper
        /// always talks to the same listener.
        /// </summary>
        internal TerminalListener Listener { get; private set; }
        /// <summary>
        /// Event source whose events are subscribed in AddEvents. It is also the value put into
        /// each TimEvent and notification call; the handlers' sender argument is not used.
        /// </summary>
        internal Terminal Terminal { get; private set; }
        #endregion

        #region Construction & destruction
        /// <summary>
        /// Only stores the two references and subscribes nothing; forwarding starts when AddEvents
        /// is called. Neither argument is checked for null. A null terminal makes AddEvents or
        /// RemoveEvents throw NullReferenceException, and a null listener throws inside the first
        /// handler that fires.
        /// </summary>
        internal TerminalListenerWrapper(TerminalListener listener, Terminal terminal)
        {
            Listener = listener;
            Terminal = terminal;
        }
        #endregion

        #region Internal methods
        /// <summary>
        /// Subscribes one handler to each Terminal event. Calling this twice without RemoveEvents
        /// in between adds each delegate twice, so the listener would receive every event twice.
        /// Any event added here needs a matching line in RemoveEvents, or the Terminal keeps a
        /// reference to this wrapper after removal.
        /// </summary>
        internal void AddEvents()
        {
            Terminal.ConnectCompleted += this.ConnectCompleted;
            Terminal.ActivateCompleted += this.ActivateCompleted;
            Terminal.ApplicationInformationCompleted += this.ApplicationInformationCompleted;
            Terminal.BalanceCompleted += this.BalanceCompleted;
            Terminal.ChangeSettingsCompleted += this.ChangeSettingsCompleted;
            Terminal.CommitCompleted += this.CommitCompleted;
            Terminal.CounterRequestCompleted += this.CounterRequestCompleted;
            Terminal.DeactivateCompleted += this.DeactivateCompleted;
            Terminal.DccRatesCompleted += this.DccRatesCompleted;
            Terminal.HardwareInformationCompleted += this.HardwareInformationCompleted;
            Terminal.InitTransactionCompleted += this.InitTransactionCompleted;
            Terminal.InitTransactionWithDialogCompleted += this.InitTransactionWithDialogCompleted;
            Terminal.LoginCompleted += this.LoginCompleted;
            Terminal.LogoutCompleted += this.LogoutCompleted;
            Terminal.RebootCompleted += this.RebootCompleted;
            Terminal.ReconciliationCompleted += this.ReconciliationCompleted;
            Terminal.ReceiptRequestCompleted += this.ReceiptRequestCompleted;
            Terminal.TransactionInfoRequestCompleted += this.TransactionInfoRequestCompleted;
            Terminal.ReconfigCompleted += this.ReconfigCompleted;
            Terminal.RollbackCompleted += this.RollbackCompleted;
            Terminal.SoftwareUpdateCompleted += this.SoftwareUpdateCompleted;
            Terminal.SystemInformationCompleted += this.SystemInformationCompleted;
            Terminal.TransactionCompleted += this.TransactionCompleted;
            Terminal.ClientIdentificationCompleted += this.ClientIdentificationCompleted;
            // TerminalStatusChanged and Disconnected carry no request type; their handlers forward
            // directly instead of building a TimEvent.
            Terminal.TerminalStatusChanged += this.TerminalStatusChanged;
            Terminal.Disconnected += this.Disconnected;
            Terminal.CloseReaderCompleted += this.CloseReaderCompleted;
            Terminal.OpenReaderCompleted += this.OpenReaderCompleted;
            Terminal.EjectCardCompleted += this.EjectCardCompleted;
            Terminal.OpenMaintenanceWindowCompleted += this.OpenMaintenanceWindowCompleted;
            Terminal.CloseMaintenanceWindowCompleted += this.CloseMaintenanceWindowCompleted;
            Terminal.ActivateServiceMenuCompleted += this.ActivateServiceMenuCompleted;
            Terminal.OpenDialogModeCompleted += this.OpenDialogModeCompleted;
            Terminal.CloseDialogModeCompleted += this.CloseDialogModeCompleted;
            Terminal.ShowSignatureCaptureCompleted += this.ShowSignatureCaptureCompleted;
            Terminal.ShowDialogCompleted += this.ShowDialogCompleted;
            Terminal.SendCardCommandCompleted += this.SendCardCommandCompleted;
            Terminal.PrintOnTerminalCompleted += this.PrintOnTerminalCompleted;
            Terminal.BalanceInquiryCompleted += this.BalanceInquiryCompleted;
            // From here to the end of the list, the events are notifications raised by the
            // terminal, not request completions, except the ones whose names end in Completed.
            Terminal.DeferredAuth += this.DeferredAuth;
            Terminal.KeyPressed += this.KeyPressed;
            // The Terminal events ScreenshotEvent and ThirdPartyAppDataEvent are bound to handlers
            // named Screenshot and ThirdPartyAppData. The same pairing is repeated in
            // RemoveEvents.
            Terminal.ScreenshotEvent += this.Screenshot;
            Terminal.ThirdPartyAppDataEvent += this.ThirdPartyAppData;
            Terminal.ErrorNotification += this.ErrorNotification;
            Terminal.VasInfo += this.VasInfo;
            Terminal.LoyaltyDataCompleted += this.LoyaltyDataCompleted;
            Terminal.StartCheckoutCompleted += this.StartCheckoutCompleted;
            Terminal.FinishCheckoutCompleted += this.FinishCheckoutCompleted;
            Terminal.ProvideLoyaltyBasketCompleted += this.ProvideLoyaltyBasketCompleted;
            Terminal.ProvideVasResultCompleted += this.ProvideVasResultCompleted;
			Terminal.MobileTopupIssuerInfoCompleted += this.MobileTopupIssuerInfoCompleted;
			Terminal.MobileTopupCompleted += this.MobileTopupCompleted;
            Terminal.RequestAliasCompleted += this.RequestAliasCompleted;
            Terminal.DeviceMaintenanceCompleted += this.DeviceMaintenanceCompleted;
            Terminal.AgeCheckCompleted += this.AgeCheckCompleted;
        }

        /// <summary>
        /// Unsubscribes the same method groups that AddEvents attached. A method group on this
        /// instance forms a delegate equal to the one added earlier, so each line removes one
        /// earlier subscription. Removing a handler that was never added does nothing and does not
        /// throw. After this call the listener gets no further events from this Terminal.
        /// </summary>
        internal void RemoveEvents()
        {
            Terminal.ConnectCompleted -= this.ConnectCompleted;
            Terminal.ActivateCompleted -= this.ActivateCompleted;
            Terminal.ApplicationInformationCompleted -= this.ApplicationInformationCompleted;
            Terminal.BalanceCompleted -= this.BalanceCompleted;
            Terminal.ChangeSettingsCompleted -= this.ChangeSettingsCompleted;
            Terminal.CommitCompleted -= this.CommitCompleted;
            Terminal.CounterRequestCompleted -= this.CounterRequestCompleted;
            Terminal.DeactivateCompleted -= this.DeactivateCompleted;
            Terminal.DccRatesCompleted -= this.DccRatesCompleted;
            Terminal.HardwareInformationCompleted -= this.HardwareInformationCompleted;
            Terminal.InitTransactionCompleted -= this.InitTransactionCompleted;
            Terminal.InitTransactionWithDialogCompleted -= this.InitTransactionWithDialogCompleted;
            Terminal.LoginCompleted -= this.LoginCompleted;
            Terminal.LogoutCompleted -= this.LogoutCompleted;
            Terminal.RebootCompleted -= this.RebootCompleted;
            Terminal.ReconciliationCompleted -= this.ReconciliationCompleted;
            Terminal.ReceiptRequestCompleted -= this.ReceiptRequestCompleted;
            Terminal.TransactionInfoRequestCompleted -= this.TransactionInfoRequestCompleted;
            Terminal.ReconfigCompleted -= this.ReconfigCompleted;
            Terminal.RollbackCompleted -= this.RollbackCompleted;
            Terminal.SoftwareUpdateCompleted -= this.SoftwareUpdateCompleted;
            Terminal.SystemInformationCompleted -= this.SystemInformationCompleted;
            Terminal.TransactionCompleted -= this.TransactionCompleted;
            Terminal.ClientIdentificationCompleted -= this.ClientIdentificationCompleted;
            Terminal.TerminalStatusChanged -= this.TerminalStatusChanged;
            Terminal.Disconnected -= this.Disconnected;
            Terminal.CloseReaderCompleted -= this.CloseReaderCompleted;
            Terminal.OpenReaderCompleted -= this.OpenReaderCompleted;
            Terminal.EjectCardCompleted -= this.EjectCardCompleted;
            Terminal.OpenMaintenanceWindowCompleted -= this.OpenMaintenanceWindowCompleted;
            Terminal.CloseMaintenanceWindowCompleted -= this.CloseMaintenanceWindowCompleted;
            Terminal.ActivateServiceMenuCompleted -= this.ActivateServiceMenuCompleted;
            Terminal.OpenDialogModeCompleted -= this.OpenDialogModeCompleted;
            Terminal.CloseDialogModeCompleted -= this.CloseDialogModeCompleted;
            Terminal.ShowSignatureCaptureCompleted -= this.ShowSignatureCaptureCompleted;
            Terminal.ShowDialogCompleted -= this.ShowDialogCompleted;
            Terminal.SendCardCommandCompleted -= this.SendCardCommandCompleted;
            Terminal.PrintOnTerminalCompleted -= this.PrintOnTerminalCompleted;
            Terminal.BalanceInquiryCompleted -= this.BalanceInquiryCompleted;
            Terminal.DeferredAuth -= this.DeferredAuth;
            Terminal.KeyPressed -= this.KeyPressed;
            // Must use the same handler as the matching subscription in AddEvents, or the removal
            // silently has no effect.
            Terminal.ScreenshotEvent -= this.Screenshot;
            Terminal.ThirdPartyAppDataEvent -= this.ThirdPartyAppData;
            Terminal.ErrorNotification -= this.ErrorNotification;
            Terminal.VasInfo -= this.VasInfo;
            Terminal.LoyaltyDataCompleted -= this.LoyaltyDataCompleted;
            Terminal.StartCheckoutCompleted -= this.StartCheckoutCompleted;
            Terminal.FinishCheckoutCompleted -= this.FinishCheckoutCompleted;
            Terminal.ProvideLoyaltyBasketCompleted -= this.ProvideLoyaltyBasketCompleted;
            Terminal.ProvideVasResultCompleted -= this.ProvideVasResultCompleted;
			Terminal.MobileTopupIssuerInfoCompleted -= this.MobileTopupIssuerInfoCompleted;
			Terminal.MobileTopupCompleted -= this.MobileTopupCompleted;
            Terminal.RequestAliasCompleted -= this.RequestAliasCompleted;
            Terminal.DeviceMaintenanceCompleted -= this.DeviceMaintenanceCompleted;
            Terminal.AgeCheckCompleted -= this.AgeCheckCompleted;
        }
        #endregion
        #region Private methods
        /// <summary>
        /// This event delivers the TimException directly rather than an args object. It is passed
        /// into the TimEvent unchanged, and no response payload accompanies a connect.
        /// </summary>
        private void ConnectCompleted(object sender, TimException exception)
        {
            Listener.ConnectCompleted(new TimEvent(Terminal, exception, RequestTypes.Connect));    
        }

        /// <summary>
        /// Builds the TimEvent tagged as Activate and decides whether the response goes along with
        /// it.
        /// </summary>
        private void ActivateCompleted(object sender, Terminal.ActivateCompletedEventArgs args)
        {
            // The payload is suppressed whenever an error is present, so the listener sees either
            // an error with a null response or no error with the response. For example, if
            // args.TimError is set, ActivateCompleted receives that error and null. If it is null,
            // the listener receives args.ActivateResponse. Most completion handlers below repeat
            // this rule.
            Listener.ActivateCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.Activate), (null == args.TimError) ? args.ActivateResponse : null);
        }

        private void ApplicationInformationCompleted(object sender, Terminal.ApplicationInformationCompletedEventArgs args)
        {
            // Only the TimEvent is forwarded here; the listener call takes no response argument
            // for this request.
            Listener.ApplicationInformationCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.ApplicationInformation));
        }

        private void BalanceCompleted(object sender, Terminal.BalanceCompletedEventArgs args)
        {
            // Same error-or-payload rule as ActivateCompleted, applied to the balance response.
            Listener.BalanceCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.Balance), (null == args.TimError) ? args.BalanceResponse : null);
        }

        private void ChangeSettingsCompleted(object sender, Terminal.ChangeSettingsCompletedEventArgs args)
        {
            // Settings change reports only success or error through the TimEvent.
            Listener.ChangeSettingsCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.ChangeSettings));
        }

        private void CommitCompleted(object sender, Terminal.CommitCompletedEventArgs args)
        {
            // Commit, DccRates, Reconfig and Rollback all forward args.PrintData, each under its
            // own RequestTypes tag, so the listener tells them apart by method and tag, not by
            // payload type.
            Listener.CommitCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.Commit), (null == args.TimError) ? args.PrintData : null);
        }

        private void CounterRequestCompleted(object sender, Terminal.CounterRequestCompletedEventArgs args)
        {
            // The counter list is dropped to null on error, like the other payload-carrying
            // completions.
            Listener.CounterRequestCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.CounterRequest), (null == args.TimError) ? args.CounterList : null);
        }

        private void DeactivateCompleted(object sender, Terminal.DeactivateCompletedEventArgs args)
        {
            // Deactivate forwards its response under the error-or-payload rule.
            Listener.DeactivateCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.Deactivate), (null == args.TimError) ? args.DeactivateResponse : null);
        }

        private void DccRatesCompleted(object sender, Terminal.DccRatesCompletedEventArgs args)
        {
            // DccRates reuses the PrintData payload pattern described at CommitCompleted.
            Listener.DccRatesCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.DccRates), (null == args.TimError) ? args.PrintData : null);
        }

        private void HardwareInformationCompleted(object sender, Terminal.HardwareInformationCompletedEventArgs args)
        {
            // The null comparison is written the other way round here but gives the same
            // error-or-payload choice as the other handlers.
            Listener.HardwareInformationCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.HardwareInformation), (args.TimError == null) ? args.HardwareInformationResponse : null);
        }

        private void InitTransactionCompleted(object sender, Terminal.InitTransactionCompletedEventArgs args)
        {
            // Init transaction forwards args.CardData. LoyaltyDataCompleted also forwards a
            // property named CardData, under the LoyaltyData tag.
            Listener.InitTransactionCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.InitTransaction), (null == args.TimError) ? args.CardData : null);
        }

        private void InitTransactionWithDialogCompleted(object sender, Terminal.InitTransactionWithDialogCompletedEventArgs args)
        {
            // The dialog variant has its own event, handler and RequestTypes value, separate from
            // InitTransactionCompleted, and forwards args.Response.
            Listener.InitTransactionWithDialogCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.InitTransactionWithDialog), (null == args.TimError) ? args.Response : null);
        }

        private void LoginCompleted(object sender, Terminal.LoginCompletedEventArgs args)
        {
            // Login, Logout and Reboot forward only the TimEvent, with no response argument.
            Listener.LoginCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.Login));
        }

        private void LogoutCompleted(object sender, Terminal.LogoutCompletedEventArgs args)
        {
            Listener.LogoutCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.Logout));
        }

        private void RebootCompleted(object sender, Terminal.RebootCompletedEventArgs args)
        {
            Listener.RebootCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.Reboot));
        }

        private void ReconciliationCompleted(object sender, Terminal.ReconciliationCompletedEventArgs args)
        {
            // Reconciliation response is passed only when the request reported no error.
            Listener.ReconciliationCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.Reconciliation),
                (null == args.TimError) ? args.ReconciliationResponse : null);
        }

        private void ReceiptRequestCompleted(object sender, Terminal.ReceiptRequestCompletedEventArgs args)
        {
            // Receipt request follows the same rule, passing ReceiptRequestResponse or null.
            Listener.ReceiptRequestCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.ReceiptRequest),
                (null == args.TimError) ? args.ReceiptRequestResponse : null);
        }

        private void TransactionInfoRequestCompleted(object sender, Terminal.TransactionInfoRequestCompletedEventArgs args)
        {
            // TransactionInfoRequest, InitTransactionWithDialog and ClientIdentification all read
            // a property named Response from their own args types.
            Listener.TransactionInfoRequestCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.TransactionInfoRequest),
                (null == args.TimError) ? args.Response : null);
        }

        private void ReconfigCompleted(object sender, Terminal.ReconfigCompletedEventArgs args)
        {
            // Reconfig forwards PrintData like Commit and Rollback.
            Listener.ReconfigCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.Reconfig),
                (null == args.TimError) ? args.PrintData : null);
        }

        private void RollbackCompleted(object sender, Terminal.RollbackCompletedEventArgs args)
        {
            Listener.RollbackCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.Rollback),
                (null == args.TimError) ? args.PrintData : null);
        }

        private void SoftwareUpdateCompleted(object sender, Terminal.SoftwareUpdateCompletedEventArgs args)
        {
            // Unlike the other payload-carrying handlers, args.UpdateStatus is passed whether or
            // not TimError is set. The listener can therefore receive both an error and a status
            // in the same call.
            Listener.SoftwareUpdateCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.SoftwareUpdate),
                args.UpdateStatus);
        }

        private void SystemInformationCompleted(object sender, Terminal.SystemInformationCompletedEventArgs args)
        {
            // System information response is forwarded only on success.
            Listener.SystemInformationCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.SystemInformation),
                (null == args.TimError) ? args.SystemInformationResponse : null);
        }

        private void TransactionCompleted(object sender, Terminal.TransactionCompletedEventArgs args)
        {
            // Transaction response is nulled on error, so a listener checking the TimEvent error
            // first never sees a response from a failed transaction here.
            Listener.TransactionCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.Transaction),
                (null == args.TimError) ? args.TransactionResponse : null);
        }

        private void ClientIdentificationCompleted(object sender, Terminal.ClientIdentificationCompletedEventArgs args)
        {
            // Client identification passes args.Response under the error-or-payload rule.
            Listener.ClientIdentificationCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.ClientIdentification),
                (null == args.TimError) ? args.Response : null);
        }

        /// <summary>
        /// The new status argument is dropped; the listener receives only the Terminal, so any
        /// status it needs has to be read from that object.
        /// </summary>
        private void TerminalStatusChanged(object sender, TerminalStatus status)
        {
            Listener.TerminalStatusChanged(Terminal);
        }

        /// <summary>
        /// Forwards the Terminal and the exception directly without a TimEvent or RequestTypes tag,
        /// since a disconnect is not the completion of a request.
        /// </summary>
        private void Disconnected(object sender, TimException exception)
        {
            Listener.Disconnected(Terminal, exception);
        }

        private void CloseReaderCompleted(object sender, Terminal.CloseReaderCompletedEventArgs args)
        {
            // CloseReader, OpenReader and EjectCard each forward only a TimEvent with their own
            // tag.
            Listener.CloseReaderCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.CloseReader));
        }

        private void OpenReaderCompleted(object sender, Terminal.OpenReaderCompletedEventArgs args)
        {
            Listener.OpenReaderCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.OpenReader));
        }

        private void EjectCardCompleted(object sender, Terminal.EjectCardCompletedEventArgs args)
        {
            Listener.EjectCardCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.EjectCard));
        }

        private void OpenMaintenanceWindowCompleted(object sender, Terminal.OpenMaintenanceWindowCompletedEventArgs args)
        {
            // Maintenance-window open and close are separate request types with no payload.
            Listener.OpenMaintenanceWindowCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.OpenMaintenanceWindow));
        }

        private void CloseMaintenanceWindowCompleted(object sender, Terminal.CloseMaintenanceWindowCompletedEventArgs args)
        {
            Listener.CloseMaintenanceWindowCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.CloseMaintenanceWindow));
        }

        private void ActivateServiceMenuCompleted(object sender, Terminal.ActivateServiceMenuCompletedEventArgs args)
        {
            // Service menu activation reports only success or error.
            Listener.ActivateServiceMenuCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.ActivateServiceMenu));
        }

        private void OpenDialogModeCompleted(object sender, Terminal.OpenDialogModeCompletedEventArgs args)
        {
            // Dialog mode open and close forward only the TimEvent.
            Listener.OpenDialogModeCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.OpenDialogMode));
        }

        private void CloseDialogModeCompleted(object sender, Terminal.CloseDialogModeCompletedEventArgs args)
        {
            Listener.CloseDialogModeCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.CloseDialogMode));
        }

        private void ShowSignatureCaptureCompleted(object sender, Terminal.ShowSignatureCaptureCompletedEventArgs args)
        {
            // Signature capture response is passed only when no error is reported.
            Listener.ShowSignatureCaptureCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.ShowSignatureCapture), 
                (null == args.TimError) ? args.ShowSignatureCaptureResponse : null);
        }

        private void ShowDialogCompleted(object sender, Terminal.ShowDialogCompletedEventArgs args)
        {
            // Dialog response follows the same error-or-payload rule.
            Listener.ShowDialogCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.ShowDialog),
                (null == args.TimError) ? args.ShowDialogResponse : null);
        }

        private void SendCardCommandCompleted(object sender, Terminal.SendCardCommandCompletedEventArgs args)
        {
            // The args property read is SendCardDataResponse, although the event and request type
            // are named SendCardCommand.
            Listener.SendCardCommandCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.SendCardCommand),
                (null == args.TimError) ? args.SendCardDataResponse : null);
        }

        private void PrintOnTerminalCompleted(object sender, Terminal.PrintOnTerminalCompletedEventArgs args)
        {
            // Printing on the terminal returns no payload to the listener.
            Listener.PrintOnTerminalCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.PrintOnTerminal));
        }

        private void BalanceInquiryCompleted(object sender, Terminal.BalanceInquiryCompletedEventArgs args)
        {
            // Balance inquiry response is nulled on error.
            Listener.BalanceInquiryCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.BalanceInquiry),
                (null == args.TimError) ? args.BalanceInquiryResponse : null);
        }
        #region Events

        /// <summary>
        /// Notification handlers in this region build no TimEvent and never check for an error.
        /// They pass the Terminal and the payload straight to the listener, whatever its value.
        /// </summary>
        private void DeferredAuth(object sender, TransactionResponse response)
        {
            Listener.DeferredAuth(Terminal, response);
        }

        private void KeyPressed(object sender, Terminal.KeyPressedNotificationArgs args)
        {
            // Only args.Reason is taken from the notification args and passed on.
            Listener.KeyPressed(Terminal, args.Reason);
        }

        private void Screenshot(object sender, ScreenshotInformation info)
        {
            // Screenshot information is handed over unchanged with the Terminal.
            Listener.Screenshot(Terminal, info);
        }

        private void ErrorNotification(object sender, TimException timError)
        {
            // The error arrives as a notification, not tied to a request, so it goes to the
            // listener as a plain TimException rather than inside a TimEvent.
            Listener.ErrorNotification(Terminal, timError);
        }

        private void ThirdPartyAppData(object sender, ThirdPartyAppPayload data)
        {
            // Third-party application payload is forwarded as received.
            Listener.ThirdPartyAppData(Terminal, data);
        }
        #endregion
        /// <summary>
        /// Follows the notification pattern although it sits outside the Events region: the
        /// Terminal and payload are passed with no error check.
        /// </summary>
        private void VasInfo(object sender, VasCheckoutInformation vasInfo)
        {
            Listener.VasInfo(Terminal, vasInfo);
        }
        private void LoyaltyDataCompleted(object sender, Terminal.LoyaltyDataCompletedEventArgs args)
        {
            // Loyalty data response is forwarded as CardData only on success.
            Listener.LoyaltyDataCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.LoyaltyData),
                (null == args.TimError) ? args.CardData : null);
        }
        private void StartCheckoutCompleted(object sender, Terminal.StartCheckoutCompletedEventArgs args)
        {
            // StartCheckout forwards only the TimEvent; its result reaches the listener through
            // this call alone.
            Listener.StartCheckoutCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.StartCheckout));
        }
        private void FinishCheckoutCompleted(object sender, Terminal.FinishCheckoutCompletedEventArgs args)
        {
            // FinishCheckout forwards args.VasCheckoutInformation under the error-or-payload rule.
            Listener.FinishCheckoutCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.FinishCheckout),
                (null == args.TimError) ? args.VasCheckoutInformation : null);
        }
        private void ProvideLoyaltyBasketCompleted(object sender, Terminal.ProvideLoyaltyBasketCompletedEventArgs args)
        {
            // The loyalty items are passed on success, null otherwise.
            Listener.ProvideLoyaltyBasketCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.ProvideLoyaltyBasket),
                (null == args.TimError) ? args.LoyaltyItems : null);
        }
        private void ProvideVasResultCompleted(object sender, Terminal.ProvideVasResultCompletedEventArgs args)
        {
            // VAS result follows the same rule.
            Listener.ProvideVasResultCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.ProvideVasResult),
                (null == args.TimError) ? args.VasResult : null);
        }
		private void MobileTopupIssuerInfoCompleted(object sender, Terminal.MobileTopupIssuerInfoCompletedEventArgs args)
        {
			// MobileTopupIssuerInfo and MobileTopup both read a property named Data from their own
			// args types. They are told apart by RequestTypes tag and listener method.
			Listener.MobileTopupIssuerInfoCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.MobileTopupIssuerInfo),
        		(null == args.TimError) ? args.Data : null);
        }
		private void MobileTopupCompleted(object sender, Terminal.MobileTopupCompletedEventArgs args)
        {
			// Top-up data is forwarded only when no error was reported.
			Listener.MobileTopupCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.MobileTopup),
				(null == args.TimError) ? args.Data : null);
        }
        private void RequestAliasCompleted(object sender, Terminal.RequestAliasCompletedEventArgs args)
        {
            // Alias response is nulled on error.
            Listener.RequestAliasCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.RequestAlias),
                (null == args.TimError) ? args.RequestAliasResponse : null);
        }
        private void DeviceMaintenanceCompleted(object sender, Terminal.DeviceMaintenanceCompletedEventArgs args)
        {
            // Device maintenance forwards only the TimEvent.
            Listener.DeviceMaintenanceCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.DeviceMaintenance));
        }
        private void AgeCheckCompleted(object sender, Terminal.AgeCheckCompletedEventArgs args)
        {
            // Age check result in args.Data is passed only on success; AgeCheckCompleted is the
            // last subscription made by AddEvents.
            Listener.AgeCheckCompleted(new TimEvent(Terminal, args.TimError, RequestTypes.AgeCheck),
                (null == args.TimError) ? args.Data : null);
        }
        #endregion
    }
}
