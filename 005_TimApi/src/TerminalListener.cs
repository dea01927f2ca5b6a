using System.Collections.Generic;
using SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi
{
    /// <summary>
    /// Interface for receiving tim terminal events.
    /// 
    /// Until a tim terminal considers the connection to Sale to be valid again, a tim terminal accepts only the following requests:
    /// 
    /// ## Connect / Disconnect <br />
    /// (* 1.0.6 Number of connects restricted to one (Relevant for Softwareupdate) *)
    /// The requests CONNECT when CONNECTED? is ignored.
    /// A request DISCONNECT when CONNECTED? will always be ignored except for if Sale wants to disconnect from the terminal, the connection is established but no CONNECT request has been sent.
    /// (* 1.0.3 New disconnect behavior: the terminal hangups when a dead timer expires *)
    /// (* 1.0.3 New disconnect behavior: the terminal hangups after 5 sec when a timeout for the current ECR request occurs *)
    /// (* 1.0.10 Handling of error CONNECTION_LOST for all request types (Relevant for ECR-Framework, migration guide) *)
    /// 
    /// ## Login / Logout
    /// The requests LOGIN when LOGGED IN? will always generate an error response INVALID_CONNECTION_STATE.
    /// The requests LOGOUT when LOGGED IN? is ignored.
    /// 
    /// ## Reconfig / Reboot
    /// The requests RECONFIG and REBOOT when LOGGED IN? is ignored.
    /// 
    /// ## Other Requests
    /// A tim terminal generates an error response INVALID_CONNECTION_STATE for all other requests when the connection is established.
    /// </summary>
    public interface TerminalListener
    {
        #region ConnectionManagement
        /// <summary>
        /// This event is used when the tim terminal is ready to use the ecr-device interface.
        /// 
        /// (b) A connection is established or the ecr client program is already connected.
        ///     In the case where it was connected already, tim sends a SAT/NAK/XE before or at the locations this event would be handled.
        /// 
        /// (c) SIXml response EQUIPMENT_DISCOVERED where no payLib can not be initialized.
        /// </summary>
        /// <param name="tevent">Is the tim terminal event identifier.</param>
        void ConnectCompleted(TimEvent tevent);

        /// <summary>
        /// This event is used when the connection to the HOST has failed.
        /// </summary>
        /// <param name="terminal">The terminal that has been disconnected.</param>
        void TerminalStatusChanged(Terminal terminal);

        /// <summary>
        /// This event is used for information about any disconnection of the ECR interface.
        /// </summary>
        /// <param name="terminal">The terminal that has been disconnected.</param>
        /// <param name="exception">The exception that caused the disconnection.</param>
        void Disconnected(Terminal terminal, TimException exception);
        #endregion

        #region RequestsGlobalTerminal
        /// <summary>
        /// Event that gets fired when the terminal is activated by SIXml
        /// request "Activate".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        /// <param name="data"> The response data of request residing in ActivateResponse object.</param>
        void ActivateCompleted(TimEvent tevent, ActivateResponse data);

        /// <summary>
        /// Event that gets fired when the terminal is testing the connection response by SIXml
        /// request "ApplicationInformation".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        void ApplicationInformationCompleted(TimEvent tevent);

        /// <summary>
        /// Event that gets fired when the terminal checks the card balance by SIXml
        /// request "Balance".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        /// <param name="data"> The response data of request residing in BalanceResponse object.</param>
        void BalanceCompleted(TimEvent tevent, BalanceResponse data);

        /// <summary>
        /// Event that gets fired when the terminal configuration is changed by SIXml
        /// request "ChangeSettings".
        /// </summary>
        /// <remarks>
        /// Does nothing.
        /// Deprecated language switch. Use the request CHANGE_LANGUAGE instead.
        /// </remarks>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        void ChangeSettingsCompleted(TimEvent tevent);

        /// <summary>
        /// Event that gets fired when the terminal saves the transaction data by SIXml
        /// request "Commit".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        /// <param name="data"> The received response data of commit request residing in PrintData object.</param>
        void CommitCompleted(TimEvent tevent, PrintData data);

        /// <summary>
        /// Event that gets fired when terminal handles the counter request by SIXml
        /// request "CounterRequest".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        /// <param name="data"> The response data of request residing in CounterList class.</param>
        void CounterRequestCompleted(TimEvent tevent, CounterList data);

        /// <summary>
        /// Event that gets fired when the terminal is deactivated by SIXml
        /// request "Deactivate".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        /// <param name="data"> The response data of request residing in DeactivateResponse object.</param>
        void DeactivateCompleted(TimEvent tevent, DeactivateResponse data);

        /// <summary>
        /// Event that gets fired when terminal handles Dcc rates state, update payment management,by SIXml
        /// request "DccRates".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        /// <param name="data"> The response data of request residing in PrintData object.</param>
        void DccRatesCompleted(TimEvent tevent, PrintData data);

        /// <summary>
        /// Event that gets fired when the terminal responds to the hardware information request by sending
        /// its device information, terminal status, device status by SIXml
        /// request "HardwareInformation".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        /// <param name="data"> The response data of request residing in HardwareInformationResponse object.</param>
        void HardwareInformationCompleted(TimEvent tevent, HardwareInformationResponse data);

        /// <summary>
        /// Event that gets fired when the terminal handles the initial card data read from card by SIXml
        /// request "InitTransaction", request OpenMaintenanceWindow, request CloseMaintenanceWindow, request SendCardCommand.
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        /// <param name="data"> The response data of request residing in CardData object.</param>
        void InitTransactionCompleted(TimEvent tevent, CardData data);

        /// <summary>
        /// Event that gets fired when the terminal handles the initial card data read from card, shows result of
        /// a dialog by SIXml
        /// request "InitTransactionWithDialog", request ShowDialog.
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        /// <param name="data"> The response data of request residing in InitTransactionResponse object.</param>
        void InitTransactionWithDialogCompleted(TimEvent tevent, InitTransactionResponse data);

        /// <summary>
        /// Event that gets fired when the terminal is logged in by SIXml
        /// request "Login".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        void LoginCompleted(TimEvent tevent);

        /// <summary>
        /// Event that gets fired when the terminal logs out.
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        void LogoutCompleted(TimEvent tevent);

        /// <summary>
        /// Event that gets fired when the terminal handles the reboot command by SIXml
        /// request "Reboot".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        void RebootCompleted(TimEvent tevent);

        /// <summary>
        /// Event that gets fired when the terminal handles the reconciliation by SIXml
        /// request "Reconciliation".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        /// <param name="data"> The response data of request residing in ReconciliationResponse object.</param>
        void ReconciliationCompleted(TimEvent tevent, ReconciliationResponse data);

        /// <summary>
        /// Event that gets fired when the terminal handles the receipt request.
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        /// <param name="data"> The response data of request residing in ReceiptRequestResponse object.</param>
        void ReceiptRequestCompleted(TimEvent tevent, ReceiptRequestResponse data);

        /// <summary>
        /// Event that gets fired when the terminal requests a transaction info.
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        /// <param name="data"> The response data of request residing in TransactionInfoRequestResponse object.</param>
        void TransactionInfoRequestCompleted(TimEvent tevent, TransactionInfoRequestResponse data);

        /// <summary>
        /// Event that gets fired when terminal handled configuration file updates by SIXml
        /// request "Reconfig".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        /// <param name="data"> The response data of request residing in PrintData object.</param>
        void ReconfigCompleted(TimEvent tevent, PrintData data);

        /// <summary>
        /// Event that gets fired when the terminal cancels one or more payments that have been previously made, by SIXml 
        /// request "Rollback".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        /// <param name="data"> The received response data of commit request residing in PrintData object.</param>
        void RollbackCompleted(TimEvent tevent, PrintData data);

        /// <summary>
        /// Event that gets fired when terminal software update by SIXml
        /// request "SoftwareUpdate".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        /// <param name="data"> The response data of request residing in UpdateStatus object.</param>
        void SoftwareUpdateCompleted(TimEvent tevent, UpdateStatus data);

        /// <summary>
        /// Event that gets fired when terminal retrieves the system information by SIXml
        /// request "SystemInformation".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        /// <param name="data"> The response data of request residing in SystemInformationResponse object.</param>
        void SystemInformationCompleted(TimEvent tevent, SystemInformationResponse data);

        /// <summary>
        /// Event that gets fired when terminal has handled the transaction request by SIXml
        /// request "Transaction".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        /// <param name="data"> The response data of request residing in TransactionResponse object.</param>
        void TransactionCompleted(TimEvent tevent, TransactionResponse data);

        /// <summary>
        /// Event that gets fired when terminal subscribes to receive key pressed messages.
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        /// <param name="data"> The response data of request residing in ClientIdentificationResponse object.</param>
        void ClientIdentificationCompleted(TimEvent tevent, ClientIdentificationResponse data);
        #endregion

        #region Global ReaderManagement
        /// <summary>
        /// Event that gets fired when terminal is closed by SIXml
        /// request "CloseReader".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        void CloseReaderCompleted(TimEvent tevent);

        /// <summary>
        /// Event that gets fired when terminal is opened by SIXml
        /// request "OpenReader".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        void OpenReaderCompleted(TimEvent tevent);

        /// <summary>
        /// Event that gets fired when the terminal responds to the card eject request attempt by SIXml
        /// request "EjectCard".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        void EjectCardCompleted(TimEvent tevent);

        /// <summary>
        /// Event that gets fired when the terminal opendmentcompletes Maintenance Window Mode by SIXml
        /// request "OpenMaintenanceWindow".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        void OpenMaintenanceWindowCompleted(TimEvent tevent);

        /// <summary>
        /// Event that gets fired when the terminal closemental completes Maintenance Window Mode by SIXml
        /// request "CloseMaintenanceWindow".
        /// status is printed on the terminal display.
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        void CloseMaintenanceWindowCompleted(TimEvent tevent);
        #endregion

        #region DialogManagement
        /// <summary>
        /// Event that gets fired when the terminal is activated service menu by SIXml
        /// request "ActivateServiceMenu".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        void ActivateServiceMenuCompleted(TimEvent tevent);

        /// <summary>
        /// Event that gets fired when the terminal does a balance inquiry by SIXml
        /// request "BalanceInquiry".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        /// <param name="data"> The response data of request residing in the BalanceInquiryResponse object.</param>
        void BalanceInquiryCompleted(TimEvent tevent, BalanceInquiryResponse data);

        /// <summary>
        /// Event that gets fired when the terminal opended dialog mode by SIXml
        /// request "OpenDialogMode".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        void OpenDialogModeCompleted(TimEvent tevent);

        /// <summary>
        /// Event that gets fired when the terminal closed Dialog Mode by SIXml
        /// request "CloseDialogMode".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        void CloseDialogModeCompleted(TimEvent tevent);

        /// <summary>
        /// Event that gets fired when the terminal has signature captured by SIXml
        /// request "ShowSignatureCapture".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        /// <param name="data"> The response data of request residing in ShowSignatureCaptureResponse object.</param>
        void ShowSignatureCaptureCompleted(TimEvent tevent, ShowSignatureCaptureResponse data);

        /// <summary>
        /// Event that gets fired when the terminal shows dialog by SIXml
        /// request "ShowDialog".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        /// <param name="data"> The response data of request residing in ShowDialogResponse object.</param>
        void ShowDialogCompleted(TimEvent tevent, ShowDialogResponse data);

        /// <summary>
        /// Event that gets fired when the terminal has card command by SIXml
        /// request "SendCardCommand".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        /// <param name="data"> The response data of request residing in the list of CommandResponse object.</param>
        void SendCardCommandCompleted(TimEvent tevent, List<CommandResponse> data);

        /// <summary>
        /// Event that gets fired when the terminal has printed by SIXml
        /// request "PrintOnTerminal".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        void PrintOnTerminalCompleted(TimEvent tevent);

        /// <summary>
        /// Event that gets fired when button is pressed on the terminal.
        /// </summary>
        /// <param name="terminal">The terminal that sent the event.</param>
        /// <param name="reason">button has been pressed</param>
        void KeyPressed(Terminal terminal, Reason reason);

        /// <summary>
        /// Event that get fired with a SIXml  
        /// Event "NotificationScreenshot"
        /// </summary>
        /// <param name="terminal">The terminal that sent the event.</param>
        /// <param name="info">
        ///     <see cref="ScreenshotInformation"/>
        /// </param>
        void Screenshot(Terminal terminal, ScreenshotInformation info);

        /// <summary>
        /// Event that gets fired when some error occur like connection lost.
        /// </summary>
        /// <param name="terminal">The terminal that sent the event.</param>
        void ErrorNotification(Terminal terminal, TimException error);

        /// <summary>
        /// Event that gets fired with a SIXml  
        /// Event "NotificationThirdPartyAppData".
        /// </summary>
        /// <param name="terminal">The terminal that sent the event.</param>
        /// <param name="data"> The response data of request residing in ThirdPartyAppPayload object.</param>
        void ThirdPartyAppData(Terminal terminal, ThirdPartyAppPayload data);

        #endregion

        /// <summary>
        /// Unlike the Completed callbacks, this gets the Terminal and a TransactionResponse rather
        /// than a TimEvent.
        /// </summary>
        void DeferredAuth(Terminal terminal, TransactionResponse response);

        #region Value Added Service

        /// <summary>
        /// Event indicates the send value added services for checkout vas request 
        /// It is sent only one Checkout VAS service to another one
        /// </summary>
        /// <param name="terminal">The terminal that sent the event.</param>
        /// <param name="vasInfo">value added service for checkout</param>
        void VasInfo(Terminal terminal, VasCheckoutInformation vasInfo);

        /// <summary>
        /// Event that gets fired when the terminal has loyalty data by SIXml
        /// request "LoyaltyData".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        /// <param name="data"> The response data of request residing in the CardData object.</param>
        void LoyaltyDataCompleted(TimEvent tevent, CardData data);

        /// <summary>
        /// Event that gets fired when the terminal has started checkout by SIXml
        /// request "StartCheckout".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        void StartCheckoutCompleted(TimEvent tevent);

        /// <summary>
        /// Event that gets fired when the terminal has finished checkout by SIXml
        /// request "FinishCheckout".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        /// <param name="data"> The response data of request residing in the VasCheckoutInformation object.</param>
        void FinishCheckoutCompleted(TimEvent tevent, VasCheckoutInformation data);

        /// <summary>
        /// Event that gets fired when the terminal has provided loyalty basket by SIXml
        /// request "ProvideLoyaltyBasket".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        /// <param name="data"> The response data of request residing in the LoyaltyItem list.</param>
        void ProvideLoyaltyBasketCompleted(TimEvent tevent, List<LoyaltyItem> data);

        /// <summary>
        /// Event that gets fired when the terminal has provided vas result by SIXml
        /// request "ProvideVasResult".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        /// <param name="data"> The response data of request residing in the VasResult object.</param>
        void ProvideVasResultCompleted(TimEvent tevent, VasResult data);
        #endregion

        #region Mobile Topup
        /// <summary>
        /// Event that gets fired when the terminal has issuer of data is to be retrieved by SIXml
        /// request "MobileTopupIssuerInfo".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        /// <param name="data"> The response data of request residing in the MobileTopupValue list.</param>
        void MobileTopupIssuerInfoCompleted(TimEvent tevent, List<MobileTopupValue> data);

        /// <summary>
        /// Event that gets fired when the terminal has mobile topup is called by SIXml
        /// request "MobileTopup".
        /// </summary>
        /// <param name="tevent"> TimEvent object that is containing information.</param>
        /// <param name="data"> The response data of request residing in the MobileTopupData object.</param>
        void MobileTopupCompleted(TimEvent tevent, MobileTopupData data);
        #endregion

        /// <summary>
        /// The result arrives as a plain string rather than a response object.
        /// </summary>
        void RequestAliasCompleted(TimEvent tevent, string data);

        /// <summary>
        /// Carries no response data, so the outcome is only in the TimEvent.
        /// </summary>
        void DeviceMaintenanceCompleted(TimEvent tevent);

        /// <summary>
        /// Event is being fired when AgeCheck completes 
        /// </summary>
        /// <param name="tevent"> object is containing the status of the request </param>
        /// <param name="data"> <see cref="TransactionInformation"/> </param>
        void AgeCheckCompleted(TimEvent tevent, TransactionInformation data);
    }
}
