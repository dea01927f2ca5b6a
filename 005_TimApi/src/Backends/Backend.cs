using System;
using System.Collections.Generic;
using SOLVEFEN.TimApi.Constants;
using SOLVEFEN.TimApi.Utility.Logger;

namespace SOLVEFEN.TimApi.Backends
{
    /// <summary>
    /// Backend base class, the TimApi is based on.
    /// In case of Sixml the socket protocol is specified in Backends.Protocol.Sixml.Backend
    /// It could have other backends, but currently it has only Sixml (see external API)
    /// </summary>
    abstract class Backend
    {
        public static String LOGGER_NAME = "TimApi.Backend";
        /// <summary>
        /// Class and method name for logging, there static to use in subclasses also
        /// </summary>
        public static String CLASS_NAME = "TerminalBackend";

        private readonly Logger logger;

        /// <summary>
        /// Terminal reference (Timapi/Terminal) for notify and data of this object instance
        /// </summary>
        public readonly Terminal Terminal;

        /// <summary>
        /// Timapi terminal settings (only getter) of this object instance
        /// The backend could be have own settings in case of routing
        /// </summary>
        public readonly ImmutableTerminalSettings Settings;

        /// <summary>
        /// Instance for the routing backend if backends route from terminalStaus,
        /// create backend data (logon, card type) and support multi instance backend
        /// </summary>
        public BackendRouting BackendRouting = null;

        #region Requests
        /// <summary>
        /// Subclasses implement the requests. The notify...Completed methods below are the shared
        /// path for reporting results: each clears RunningRequest for its type and hands the result
        /// to Terminal.
        /// </summary>
        internal abstract void ActivateAsync();
        internal abstract void ApplicationInformationAsync();
        internal abstract void BalanceAsync();
        internal abstract void Cancel();
        internal abstract void Cancel(bool silent, bool retainCard);
        internal abstract void ChangeSettingsAsync(List<Setting> settings);
        internal abstract void CommitAsync();
        internal abstract void CommitAsync(Amount amount);
        internal abstract void ConnectAsync();
        internal abstract void CounterRequestAsync(CounterType type);
        internal abstract void DeactivateAsync();
        internal abstract void DisconnectAsync();
        internal abstract void DccRatesAsync();
        internal abstract void HardwareInformationAsync();
        internal abstract void InitTransactionAsync(bool displayAmount, Amount amount, Amount amountOther, FunctionHint? functionHint);
        internal abstract void InitTransactionWithDialogAsync(Amount amount, Amount amountOther, FunctionHint? functionHint, ShowDialogRequest dialog);
        internal abstract void ClientIdentificationAsync();
        internal abstract void LoginAsync();
        internal abstract void LogoutAsync();
        internal abstract void RebootAsync();
        internal abstract void ReconciliationAsync();
        internal abstract void ReceiptRequestAsync(ReceiptRequestType ReceiptType);
        internal abstract void TransactionInfoRequestAsync();
        internal abstract void ReconfigAsync();
        internal abstract void ReconfigAsync(ReconfigParameters ReconfigParameters);
        internal abstract void RollbackAsync();
        internal abstract void SoftwareUpdateAsync();
        internal abstract void SystemInformationAsync();
        internal abstract void TransactionAsync(SOLVEFEN.TimApi.Constants.TransactionType type, Amount amount);
        internal abstract void TransactionAsync(SOLVEFEN.TimApi.Constants.TransactionType type, TransactionRequest request);
        internal abstract void TransactionTipAsync(SOLVEFEN.TimApi.Constants.TransactionType type, Amount amount, Amount tipAmount);
        internal abstract void TransactionCashbackAsync(SOLVEFEN.TimApi.Constants.TransactionType type, Amount amount, Amount amountOther);
        internal abstract void CloseReaderAsync();
        internal abstract void OpenReaderAsync();
        internal abstract void EjectCardAsync();
        internal abstract void OpenMaintenanceWindowAsync();
        internal abstract void CloseMaintenanceWindowAsync();
        internal abstract void HoldCommit();
        internal abstract void ActivateServiceMenuAsync();
        internal abstract void OpenDialogModeAsync(bool silent);
        internal abstract void AmtAdjustment(Amount amount);
        internal abstract void AmtAdjustment(Amount amount, AmountDiscount amountDiscount, List<LoyaltyCoupon> loyaltyCouponList, List<LoyaltyInformation> loyaltyInformationList);
        internal abstract void ChangeLanguage(String language);
        internal abstract void CloseDialogModeAsync();
        internal abstract void ShowSignatureCaptureAsync(ShowSignatureCaptureRequest request);
        internal abstract void ShowDialogAsync(ShowDialogRequest request);
        internal abstract void SendCardCommandAsync(List<CommandRequest> requests);
        internal abstract void BalanceInquiryAsync();
        internal abstract void PrintOnTerminalAsync(String ticketData);
        internal abstract void LoyaltyDataAsync(LoyaltyFunctionType functionType, String dataType, byte[] data, bool retainCard);
        internal abstract void StartCheckoutAsync();
        internal abstract void FinishCheckoutAsync();
        internal abstract void ProvideLoyaltyBasketAsync(List<LoyaltyItem> basket);
        internal abstract void ProvideVasResultAsync(VasResult result);
        internal abstract void RequestAliasAsync(String sixTransRef);
        internal abstract void DeviceMaintenanceAsync(MaintenanceType type);
        internal abstract void MobileTopupIssuerInfoAsync();
        internal abstract void MobileTopupAsync(SOLVEFEN.TimApi.Constants.MobileTopupType type, MobileTopupValue value);
        internal abstract void Screenshot();
        internal abstract void ThirdPartyAppData(ThirdPartyAppPayload payload);
        internal abstract void AgeCheckAsync(long ageToCheck);
        #endregion Requests

        #region Terminal Status
        /// <summary>
        /// Terminal status after a successfull TerminalStatusMessage (backend)
        /// has to be set with notifyTerminalStatus, to notify the external listener
        /// </summary>
        private TerminalStatus _TerminalStatus = null;

        /// <summary>
        /// Active request, used for abort, and prevent new request while the running one wasn't terminal
        /// </summary>
        public RequestTypes RunningRequest = RequestTypes.NoRequest;

        /// <summary>
        /// Current registered brands and services
        /// </summary>
        private List<Brand> _Brands = null;

        /// <summary>
        /// Current Sixml STS (service terminal status) TOD (terminal support) and CFC (card specifics)
        /// Different Sixml protocol version simulation can be activated, 
        /// </summary>
        private Features _Features = null;

        /// <summary>
        /// Terminal id (pid) as a string to use without having to convert
        /// </summary>
        private String _TerminalId = null;

        /// <summary>
        /// Transaction number (Timapi ts/tn) of the transaction scope, required for a correct commit number
        /// </summary>
        private int _ActSeqCounter = 0;

        /// <summary>
        /// Configuration data of Sixml for different card issuer
        /// </summary>
        private ConfigData _ConfigData = null;
        #endregion Terminal Status

        /// <summary>
        /// TransactionType only used for errors relating to a transaction request without other hints,
        /// Unknown, for all other situation like commit and reversal errors.
        /// </summary>
        public SOLVEFEN.TimApi.Constants.TransactionType FailTransactionType { get; protected set; } = SOLVEFEN.TimApi.Constants.TransactionType.Unknown;

        /// <summary>
        /// MobileTopupType only used for error of a topup request,
        /// null, for all other situation like commit and reversal errors.
        /// </summary>
        public SOLVEFEN.TimApi.Constants.MobileTopupType? FailMobileTopupType { get; protected set; } = null;

        /// <summary>
        /// Whether terminal is connected or not. Need by notifyConnectCompleted
        /// and notifyDisconnected to not notify if connect already failed.
        /// </summary>
        private bool isConnected = false;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="terminal">Timapi terminal reference <see cref="Terminal"/> to notify and get data</param>
        public Backend(Terminal terminal)
        {
            // Terminal and Settings are readonly, so they stay fixed for the life of this backend.
            // Settings is read from the terminal once, here.
            Terminal = terminal;
            Settings = terminal.Settings;

            // The logger is created as a child of the terminal's logger, under LOGGER_NAME.
            this.logger = new Logger(Backend.LOGGER_NAME, terminal.logger);

            this.logger.LogMethod(Backend.CLASS_NAME, "<constructor>", () =>
            {

                if (terminal == null)
                {
                    throw new ArgumentException();
                }
            }); // logMethod
        }

        #region getter
        /// <summary>
        /// Terminal backend: Terminal status <see cref="TerminalStatus"/> get
        /// </summary>
        /// <value>Terminal status, getter.</value>
        public virtual TerminalStatus TerminalStatus
        {
            get
            {
                return _TerminalStatus;
            }
            set
            {
                // Setting goes through LogMethod so every status change is logged with its value;
                // reading is not logged.
                this.logger.LogMethod(Backend.CLASS_NAME, "setTerminalStatus", () =>
                {
                    _TerminalStatus = value;
                }, value); // logMethod
            }
        } // getTerminalStatus

        /// <summary>
        /// Terminal backend: Brands, services and applications
        /// The Brands are descriped in the bac (BacData), that are write in a settingsupdate
        /// </summary>
        /// <value>List of registered brandsd, getter</value>
        public virtual List<Brand> Brands
        {
            get
            {
                return _Brands;
            }
            set
            {
                _Brands = value;
            }
        } // getBrands

        /// <summary>
        /// Terminal backend: Sixml specific terminal status values
        /// Could be by TS terminal support and STS terminal status
        /// </summary>
        /// <value>STS and TOD features status <see cref="Features"/>, getter</value>
        public virtual Features Features
        {
            get
            {
                return _Features;
            }
            set
            {
                _Features = value;
            }
        } // getFeatures

        /// <summary>
        /// Terminal backend: Terminal identification from terminal
        /// example “202005”
        /// default value [“202003”]
        /// Sixml Version >= 2.1 in case of CU300 “202008-I1” is returned (INDOOR variant of CUxxx as terminal/@id attribute).
        /// </summary>
        /// <value>Terminal id e.g. 202004, getter</value>
        public virtual String TerminalId
        {
            get
            {
                return _TerminalId;
            }
            set
            {
                _TerminalId = value;
            }
        } // getTerminalId

        /// <summary>
        /// Terminal backend: Counter which represents sequence number of transactions for a transaction scope
        /// </summary>
        /// <value>Transactions sequence counter, getter</value>
        public virtual int ActSeqCounter
        {
            get
            {
                return _ActSeqCounter;
            }
            set
            {
                _ActSeqCounter = value;
            }
        } // getActSeqCounter

        /// <summary>
        /// Terminal backend: Configuration data using by Sixml to process transactions
        /// Different issuer needs different signature behavior, cardholder interaction,
        /// card capabilities and cardholder verification sequences.
        /// </summary>
        /// <value>Configuration data e.g. for signature, chip, cardholder verification, getter</value>
        public virtual ConfigData ConfigData
        {
            get
            {
                return _ConfigData;
            }
            set
            {
                _ConfigData = value;
            }
        } // getConfigData
        #endregion getter

        /// <summary>
        /// True while any request is active; RunningRequest returns to NoRequest only through
        /// ClearRunningRequestIf or a direct assignment.
        /// </summary>
        public bool hasRunningRequest()
        {
            return this.RunningRequest != RequestTypes.NoRequest;
        }

        /// <summary>
        /// Clears only when the given type is still the running one, so a completion for a
        /// different request leaves the current one in place. Example: RunningRequest is
        /// Transaction and a late Commit completion arrives; RunningRequest stays Transaction.
        /// </summary>
        public void ClearRunningRequestIf(RequestTypes runningRequest)
        {
            if (RunningRequest == runningRequest)
            {
                RunningRequest = RequestTypes.NoRequest;
            }
        }

        /// <summary>
        /// Terminal backend: Save clean up static, internal or backend terminal specific objects
        /// Proceed on Datachange, do not proceed on unregister selectively services, or close activation mode, if another application runs (GER)
        /// </summary>
        public virtual void Dispose()
        {
            // The base version only logs; overrides add their own clean-up.
            this.logger.LogMethod(Backend.CLASS_NAME, "dispose", () =>
            {

            });
        }

        /// <summary>
        /// Terminal backend: Disconnecting the communication unit.
        /// </summary>
        public virtual void commDisconnect()
        {
        }
        #region Notify Terminal
        #region terminal
        /// <summary>
        /// Terminal backend: Need for notify connect completed and disconnected automatically only once
        /// Need for standard raise
        /// </summary>
        /// <param name="exception">Null for success or exception for connect failed</param>
        internal void notifyConnectCompleted(TimException exception)
        {
            // Cleared before the listener runs, as in every notify...Completed method. If the
            // listener starts a new request of the same type from its callback, clearing
            // afterwards would wipe that new request from RunningRequest.
            this.ClearRunningRequestIf(RequestTypes.Connect);

            // Set before the listener runs, so a disconnect raised from inside the listener
            // callback already sees the new state. A null exception counts as a successful
            // connect.
            this.isConnected = exception == null;
            // Exceptions thrown by the listener are logged and swallowed, here and in every notify
            // method, so they never travel back into the code that delivered the result.
            try
            {
                Terminal.notifyConnectCompleted(exception);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyConnectCompleted", e);
            }
        } // notifyConnectCompleted

        /// <summary>
        /// Terminal backend: Requested connect for sixml procotol failed
        /// Need for standard raise
        /// </summary>
        /// <param name="exception">Exception that describes the error</param>
        internal void notifyDisconnected(TimException exception)
        {
            // Reports a disconnect only if the connection had been established, or if there is no
            // error. A failed connect with an error is skipped here because notifyConnectCompleted
            // already passed that failure to the listener. A null exception is always passed on,
            // even when not connected.
            if (isConnected || exception == null)
            {
                try
                {
                    Terminal.notifyDisconnected(exception);
                }
                catch (Exception e)
                {
                    this.logger.exception("notifyDisconnected", e);
                }
                // Reset after notifying, so a second disconnect with an error is not reported
                // again until a later successful connect sets isConnected.
                isConnected = false;
            }
        } // notifyDisconnected

        /// <summary>
        /// Terminal backend: Notify terminal activate "da" delegate
        /// with exception as response
        /// </summary>
        /// <param name="exception">Timapi terminal exception as response for activate</param>
        /// <param name="data">Returned details if activation was requested for registration and failed</param>
        internal void notifyActivateCompleted(TimException exception, ActivateResponse data)
        {
            this.ClearRunningRequestIf(RequestTypes.Activate);

            try
            {
                Terminal.notifyActivateCompleted(exception, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyActivateCompleted", e);
            }
        } // notifyActivateCompleted

        /// <summary>
        /// terminal - notify application info response with timApi exception
        /// </summary>
        internal void notifyApplicationInformationCompleted(TimException exception)
        {
            this.ClearRunningRequestIf(RequestTypes.ApplicationInformation);

            try
            {
                Terminal.notifyApplicationInformationCompleted(exception);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyApplicationInformationCompleted", e);
            }
        } // notifyApplicationInformationCompleted

        /// <summary>
        /// terminal - notify balance response with timApi exception
        /// </summary>
        internal virtual void notifyBalanceCompleted(TimException exception, BalanceResponse data)
        {
            this.ClearRunningRequestIf(RequestTypes.Balance);

            // With BackendRouting set, the result is handed to the routing object instead of to
            // Terminal. This is the only notify method that branches this way and the only one
            // declared virtual.
            if (this.BackendRouting == null)
            {
                try
                {
                    Terminal.notifyBalanceCompleted(exception, data);
                }
                catch (Exception e)
                {
                    this.logger.exception("notifyBalanceCompleted", e);
                }
            }
            else
            {
                this.BackendRouting.notifyBalanceCompleted(exception, data);
            }
        } // notifyBalanceCompleted

        /// <summary>
        /// Terminal backend: Notify terminal change settings "cs" delegate
        /// with exception as response
        /// </summary>
        /// <param name="exception">Timapi terminal exception as response for change settings</param>
        internal void notifyChangeSettingsCompleted(TimException exception)
        {
            this.ClearRunningRequestIf(RequestTypes.ChangeSettings);

            try
            {
                Terminal.notifyChangeSettingsCompleted(exception);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyChangeSettingsCompleted", e);
            }
        } // notifyChangeSettingsCompleted

        /// <summary>
        /// terminal - notify commit response with timApi exception
        /// </summary>
        internal void notifyCommitCompleted(TimException exception, PrintData data)
        {
            this.ClearRunningRequestIf(RequestTypes.Commit);

            try
            {
                Terminal.notifyCommitCompleted(exception, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyCommitCompleted", e);
            }
        } // notifyCommitCompleted

        /// <summary>
        /// terminal - notify counter response with timApi exception
        /// </summary>
        internal void notifyCounterRequestCompleted(TimException exception, CounterList data)
        {
            this.ClearRunningRequestIf(RequestTypes.CounterRequest);

            try
            {
                Terminal.notifyCounterRequestCompleted(exception, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyCounterRequestCompleted", e);
            }
        } // notifyCounterRequestCompleted

        /// <summary>
        /// terminal - notify deactivate response
        /// </summary>
        internal void notifyDeactivateCompleted(TimException exception, DeactivateResponse data)
        {
            this.ClearRunningRequestIf(RequestTypes.Deactivate);

            try
            {
                Terminal.notifyDeactivateCompleted(exception, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyDeactivateCompleted", e);
            }
        } // notifyDeactivateCompleted

        /// <summary>
        /// terminal - notify dcc rates response with timApi exception
        /// </summary>
        internal void notifyDccRatesCompleted(TimException exception, PrintData data)
        {
            this.ClearRunningRequestIf(RequestTypes.DccRates);

            try
            {
                Terminal.notifyDccRatesCompleted(exception, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyDccRatesCompleted", e);
            }
        } // notifyDccRatesCompleted

        /// <summary>
        /// terminal - notify hardware information response with timApi exception
        /// </summary>
        public void notifyHardwareInformationCompleted(TimException exception, HardwareInformationResponse data)
        {
            this.ClearRunningRequestIf(RequestTypes.HardwareInformation);

            try
            {
                Terminal.notifyHardwareInformationCompleted(exception, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyHardwareInformationCompleted", e);
            }
        } // notifyHardwareInformationCompleted

        /// <summary>
        /// terminal - notify Init transaction response with timApi exception
        /// </summary>
        public void notifyInitTransactionCompleted(TimException exception, CardData data)
        {
            this.ClearRunningRequestIf(RequestTypes.InitTransaction);

            try
            {
                Terminal.notifyInitTransactionCompleted(exception, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyInitTransactionCompleted", e);
            }
        } // notifyInitTransactionCompleted

        /// <summary>
        /// terminal - notify Init transaction with dialog response with timApi exception
        /// </summary>
        public void notifyInitTransactionWithDialogCompleted(TimException exception, InitTransactionResponse data)
        {
            this.ClearRunningRequestIf(RequestTypes.InitTransactionWithDialog);

            try
            {
                Terminal.notifyInitTransactionWithDialogCompleted(exception, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyInitTransactionWithDialogCompleted", e);
            }
        } // notifyInitTransactionWithDialogCompleted

        /// <summary>
        /// terminal - notify Client ID response with timApi exception
        /// </summary>
        public void notifyClientIdentificationCompleted(TimException exception, ClientIdentificationResponse data)
        {
            this.ClearRunningRequestIf(RequestTypes.ClientIdentification);

            try
            {
                Terminal.notifyClientIdentificationCompleted(exception, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyClientIdentificationCompleted", e);
            }
        } // notifyClientIdentificationCompleted

        /// <summary>
        /// terminal - notify logon response with timApi exception
        /// </summary>
        public void notifyLoginCompleted(TimException exception)
        {
            this.ClearRunningRequestIf(RequestTypes.Login);

            try
            {
                Terminal.notifyLoginCompleted(exception);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyLoginCompleted", e);
            }
        } // notifyLoginCompleted

        /// <summary>
        /// terminal - notify logout response with timApi exception
        /// </summary>
        public void notifyLogoutCompleted(TimException exception)
        {
            this.ClearRunningRequestIf(RequestTypes.Logout);

            try
            {
                Terminal.notifyLogoutCompleted(exception);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyLogoutCompleted", e);
            }
        } // notifyLogoutCompleted

        /// <summary>
        /// terminal - notify reboot response with timApi exception
        /// </summary>
        public void notifyRebootCompleted(TimException exception)
        {
            this.ClearRunningRequestIf(RequestTypes.Reboot);

            try
            {
                Terminal.notifyRebootCompleted(exception);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyRebootCompleted", e);
            }
        } // notifyRebootCompleted

        /// <summary>
        /// terminal - notify reconciliation response with timApi exception
        /// </summary>
        public void notifyReconciliationCompleted(TimException exception, ReconciliationResponse data)
        {
            this.ClearRunningRequestIf(RequestTypes.Reconciliation);

            try
            {
                Terminal.notifyReconciliationCompleted(exception, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyReconciliationCompleted", e);
            }
        } // notifyReconciliationCompleted

        /// <summary>
        /// terminal - notify receipt request response with timApi exception
        /// </summary>
        public void notifyReceiptRequestCompleted(TimException exception, ReceiptRequestResponse data)
        {
            this.ClearRunningRequestIf(RequestTypes.ReceiptRequest);

            try
            {
                Terminal.notifyReceiptRequestCompleted(exception, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyReceiptRequestCompleted", e);
            }
        } // notifyReceiptRequestCompleted

        /// <summary>
        /// terminal - notify transaction info response with timApi exception
        /// </summary>
        public void notifyTransactionInfoRequestCompleted(TimException exception, TransactionInfoRequestResponse data)
        {
            this.ClearRunningRequestIf(RequestTypes.TransactionInfoRequest);

            try
            {
                Terminal.notifyTransactionInfoRequestCompleted(exception, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyTransactionInfoRequestCompleted", e);
            }
        } // notifyTransactionInfoRequestCompleted

        /// <summary>
        /// terminal - notify reconfig response with timApi exception
        /// </summary>
        public void notifyReconfigCompleted(TimException exception, PrintData data)
        {
            this.ClearRunningRequestIf(RequestTypes.Reconfig);

            try
            {
                Terminal.notifyReconfigCompleted(exception, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyReconfigCompleted", e);
            }
        } // notifyReconfigCompleted

        /// <summary>
        /// terminal - notify rollback response with timApi exception
        /// </summary>
        public void notifyRollbackCompleted(TimException exception, PrintData data)
        {
            this.ClearRunningRequestIf(RequestTypes.Rollback);

            try
            {
                Terminal.notifyRollbackCompleted(exception, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyRollbackCompleted", e);
            }
        } // notifyRollbackCompleted

        /// <summary>
        /// terminal - notify software update response with timApi exception
        /// </summary>
        public void notifySoftwareUpdateCompleted(TimException exception, UpdateStatus data)
        {
            this.ClearRunningRequestIf(RequestTypes.SoftwareUpdate);

            try
            {
                Terminal.notifySoftwareUpdateCompleted(exception, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifySoftwareUpdateCompleted", e);
            }
        } // notifySoftwareUpdateCompleted

        /// <summary>
        /// terminal - notify system information response with timApi exception
        /// </summary>
        public void notifySystemInformationCompleted(TimException exception, SystemInformationResponse data)
        {
            this.ClearRunningRequestIf(RequestTypes.SystemInformation);

            try
            {
                Terminal.notifySystemInformationCompleted(exception, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifySystemInformationCompleted", e);
            }
        } // notifySystemInformationCompleted

        /// <summary>
        /// terminal - notify transaction response with timApi exception
        /// </summary>
        public void notifyTransactionCompleted(TimException exception, TransactionResponse data)
        {
            this.ClearRunningRequestIf(RequestTypes.Transaction);

            try
            {
                Terminal.notifyTransactionCompleted(exception, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyTransactionCompleted", e);
            }
        } // notifyTransactionCompleted

        /// <summary>
        /// terminal - notify request alias response with timApi exception
        /// </summary>
        public void notifyRequestAliasCompleted(TimException exception, String data)
        {
            this.ClearRunningRequestIf(RequestTypes.RequestAlias);

            try
            {
                Terminal.notifyRequestAliasCompleted(exception, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyRequestAliasCompleted", e);
            }
        } // notifyRequestAliasCompleted

        /// <summary>
        /// terminal - notify terminal status change
        /// </summary>
        public void notifyTerminalStatusChanged(TerminalStatus status)
        {
            // Only stores the status; the listener is not told. Call the parameterless overload
            // afterwards to publish it.
            this.TerminalStatus = status;
        } // notifyTerminalStatusChanged
#endregion terminal

        /// <summary>
        /// Terminal backend: Notify terminal status, last saved in this backend
        /// </summary>
        public void notifyTerminalStatusChanged()
        {
            try
            {
                // Sends whatever status is stored at this moment, which is null until a status has
                // been set.
                Terminal.notifyTerminalStatusChanged(TerminalStatus);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyTerminalStatusChanged", e);
            }
        } // notifyTerminalStatusChanged

        #region reader
        /// <summary>
        /// reader - notify close reader response with timApi exception.
        /// </summary>
        public void notifyCloseReaderCompleted(TimException exception)
        {
            this.ClearRunningRequestIf(RequestTypes.CloseReader);
            try
            {
                Terminal.notifyCloseReaderCompleted(exception);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyCloseReaderCompleted", e);
            }
        } // notifyCloseReaderCompleted

        /// <summary>
        /// reader - notify open reader response with timApi exception.
        /// </summary>
        public void notifyOpenReaderCompleted(TimException exception)
        {
            this.ClearRunningRequestIf(RequestTypes.OpenReader);
            try
            {
                Terminal.notifyOpenReaderCompleted(exception);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyOpenReaderCompleted", e);
            }
        } // notifyOpenReaderCompleted

        /// <summary>
        /// reader - notify eject card response with timApi exception.
        /// </summary>
        public void notifyEjectCardCompleted(TimException exception)
        {
            this.ClearRunningRequestIf(RequestTypes.EjectCard);
            try
            {
                Terminal.notifyEjectCardCompleted(exception);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyEjectCardCompleted", e);
            }
        } // notifyEjectCardCompleted

        /// <summary>
        /// reader - notify maintenance mode activated or running request fail response with timApi exception.
        /// </summary>
        public void notifyOpenMaintenanceWindowCompleted(TimException exception)
        {
            this.ClearRunningRequestIf(RequestTypes.OpenMaintenanceWindow);
            try
            {
                Terminal.notifyOpenMaintenanceWindowCompleted(exception);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyOpenMaintenanceWindowCompleted", e);
            }
        } // notifyOpenMaintenanceWindowCompleted

        /// <summary>
        /// reader - notify maintenance mode deactivated or running request fail response with timApi exception.
        /// </summary>
        public void notifyCloseMaintenanceWindowCompleted(TimException exception)
        {
            this.ClearRunningRequestIf(RequestTypes.CloseMaintenanceWindow);
            try
            {
                Terminal.notifyCloseMaintenanceWindowCompleted(exception);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyCloseMaintenanceWindowCompleted", e);
            }
        } // notifyCloseMaintenanceWindowCompleted

        /// <summary>
        /// reader - notify activate service menu response with timApi exception.
        /// </summary>
        public void notifyActivateServiceMenuCompleted(TimException exception)
        {
            this.ClearRunningRequestIf(RequestTypes.ActivateServiceMenu);
            try
            {
                Terminal.notifyActivateServiceMenuCompleted(exception);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyActivateServiceMenuCompleted", e);
            }
        } // notifyActivateServiceMenuCompleted

        /// <summary>
        /// reader - notify activate window mode response with timApi exception.
        /// </summary>
        public void notifyOpenDialogModeCompleted(TimException exception)
        {
            this.ClearRunningRequestIf(RequestTypes.OpenDialogMode);
            try
            {
                Terminal.notifyOpenDialogModeCompleted(exception);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyOpenDialogModeCompleted", e);
            }
        } // notifyOpenDialogModeCompleted

        /// <summary>
        /// backend - Notify terminal dialog mode factory delegate
        /// with exception as response
        /// </summary>
        /// <param name="exception">Timapi terminal exception as response for dialog mode close</param>
        public void notifyCloseDialogModeCompleted(TimException exception)
        {
            this.ClearRunningRequestIf(RequestTypes.CloseDialogMode);
            try
            {
                Terminal.notifyCloseDialogModeCompleted(exception);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyCloseDialogModeCompleted", e);
            }
        } // notifyCloseDialogModeCompleted

        /// <summary>
        /// backend - Notify terminal extended process delegate
        /// with exception as response
        /// </summary>
        /// <param name="exception">Timapi terminal exception as response for show signature capture</param>
        public void notifyShowSignatureCaptureCompleted(TimException exception, ShowSignatureCaptureResponse data)
        {
            this.ClearRunningRequestIf(RequestTypes.ShowSignatureCapture);
            try
            {
                Terminal.notifyShowSignatureCaptureCompleted(exception, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyShowSignatureCaptureCompleted", e);
            }
        } // notifyShowSignatureCaptureCompleted

        /// <summary>
        /// backend - Notify dialog delegate
        /// with exception as response
        /// </summary>
        /// <param name="exception">Timapi terminal exception as response for show dialog</param>
        public void notifyShowDialogCompleted(TimException exception, ShowDialogResponse data)
        {
            this.ClearRunningRequestIf(RequestTypes.ShowDialog);
            try
            {
                Terminal.notifyShowDialogCompleted(exception, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyShowDialogCompleted", e);
            }
        } // notifyShowDialogCompleted

        /// <summary>
        /// reader - notify card command in dialog mode with timApi exception.
        /// </summary>
        public void notifySendCardCommandCompleted(TimException exception, List<CommandResponse> data)
        {
            this.ClearRunningRequestIf(RequestTypes.SendCardCommand);
            try
            {
                Terminal.notifySendCardCommandCompleted(exception, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifySendCardCommandCompleted", e);
            }
        } // notifySendCardCommandCompleted

        /// <summary>
        /// reader - notify balance inquiry response with timApi exception.
        /// </summary>
        public void notifyBalanceInquiryCompleted(TimException exception, BalanceInquiryResponse data)
        {
            this.ClearRunningRequestIf(RequestTypes.BalanceInquiry);
            try
            {
                Terminal.notifyBalanceInquiryCompleted(exception, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyBalanceInquiryCompleted", e);
            }
        } // notifyBalanceInquiryCompleted

        /// <summary>
        /// notify - notify print on terminal response with timApi exception.
        /// </summary>
        public void notifyPrintOnTerminalCompleted(TimException exception)
        {
            this.ClearRunningRequestIf(RequestTypes.PrintOnTerminal);
            try
            {
                Terminal.notifyPrintOnTerminalCompleted(exception);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyPrintOnTerminalCompleted", e);
            }
        } // notifyPrintOnTerminalCompleted

        /// <summary>
        /// notify - notify vas information to listener of terminal.
        /// </summary>
        public void notifyVasInfo(VasCheckoutInformation vasInfo)
        {
            try
            {
                // Unsolicited events like this one are not tied to a request, so RunningRequest is
                // left unchanged. Terminal itself is passed as the sender argument.
                Terminal.notifyVasInfo(Terminal, vasInfo);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyVasInfo", e);
            }
        } // notifyVasInfo

        /// <summary>
        /// notify - notify deferred auth to listener of terminal.
        /// </summary>
        public void notifyDeferredAuth(TransactionResponse response)
        {
            try
            {
                // Not tied to a request; RunningRequest is left as it is.
                Terminal.notifyDeferredAuth(Terminal, response);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyDeferredAuth", e);
            }
        } // notifyDeferredAuth

        /// <summary>
        /// notify - notify key pressed to listener of terminal.
        /// </summary>
        public void notifyKeyPressed(Reason reason)
        {
            try
            {
                // Not tied to a request; RunningRequest is left as it is.
                Terminal.notifyKeyPressed(Terminal, reason);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyKeyPressed", e);
            }
        } // notifyKeyPressed

        /// <summary>
        /// notify - notify screenshot to listener of terminal.
        /// </summary>
        public void notifyScreenshot(ScreenshotInformation info)
        {
            try
            {
                // Not tied to a request; RunningRequest is left as it is.
                Terminal.notifyScreenshot(Terminal, info);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyScreenshot", e);
            }
        } // notifyScreenshot

        /// <summary>
        /// notify - notify third party app data to listener of terminal.
        /// </summary>
        public void notifyThirdPartyAppData(ThirdPartyAppPayload data)
        {
            try
            {
                // Not tied to a request; RunningRequest is left as it is.
                Terminal.notifyThirdPartyAppData(Terminal, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyThirdPartyAppData", e);
            }
        } // notifyThirdPartyAppData

        /// <summary>
        /// notify - notify error notification to listener of terminal.
        /// </summary>
        public void notifyErrorNotification(TimException timError)
        {
            try
            {
                // Not tied to a request; RunningRequest is left as it is, so reporting an error
                // here does not end the running request. Use failRunningRequest for that.
                Terminal.notifyErrorNotification(Terminal, timError);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyErrorNotification", e);
            }
        }

        /// <summary>
        /// reader - notify loyalty data response with timApi exception.
        /// </summary>
        public void notifyLoyaltyDataCompleted(TimException exception, CardData data)
        {
            this.ClearRunningRequestIf(RequestTypes.LoyaltyData);
            try
            {
                Terminal.notifyLoyaltyDataCompleted(exception, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyLoyaltyDataCompleted", e);
            }
        } // notifyLoyaltyDataCompleted

        /// <summary>
        /// Terminal backend: Notify terminal start checkout "sc" delegate
        /// with exception as response
        /// </summary>
        /// <param name="exception">Timapi terminal exception as response for start checkout</param>
        public void notifyStartCheckoutCompleted(TimException exception)
        {
            this.ClearRunningRequestIf(RequestTypes.StartCheckout);

            try
            {
                Terminal.notifyStartCheckoutCompleted(exception);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyStartCheckoutCompleted", e);
            }
        } // notifyStartCheckoutCompleted
        #endregion
        /// <summary>
        /// Terminal backend: Notify terminal finish checkout "fc" delegate
        /// with exception as response
        /// </summary>
        /// <param name="exception">Timapi terminal exception as response for finish checkout</param>
        public void notifyFinishCheckoutCompleted(TimException exception, VasCheckoutInformation data)
        {
            this.ClearRunningRequestIf(RequestTypes.FinishCheckout);

            try
            {
                Terminal.notifyFinishCheckoutCompleted(exception, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyFinishCheckoutCompleted", e);
            }
        } // notifyFinishCheckoutCompleted

        /// <summary>
        /// reader - notify provide loyalty basket response with timApi exception.
        /// </summary>
        public void notifyProvideLoyaltyBasketCompleted(TimException exception, List<LoyaltyItem> data)
        {
            this.ClearRunningRequestIf(RequestTypes.ProvideLoyaltyBasket);
            try
            {
                Terminal.notifyProvideLoyaltyBasketCompleted(exception, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyProvideLoyaltyBasketCompleted", e);
            }
        } // notifyProvideLoyaltyBasketCompleted

        /// <summary>
        /// reader - notify provide vas result response with timApi exception.
        /// </summary>
        public void notifyProvideVasResultCompleted(TimException exception, VasResult data)
        {
            this.ClearRunningRequestIf(RequestTypes.ProvideVasResult);
            try
            {
                Terminal.notifyProvideVasResultCompleted(exception, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyProvideVasResultCompleted", e);
            }
        } // notifyProvideVasResultCompleted

        /// <summary>
        /// reader - notify maintenance mode, activate or deactivate, response with timApi exception.
        /// </summary>
        public void notifyDeviceMaintenanceCompleted(TimException exception)
        {
            this.ClearRunningRequestIf(RequestTypes.DeviceMaintenance);
            try
            {
                Terminal.notifyDeviceMaintenanceCompleted(exception);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyDeviceMaintenanceCompleted", e);
            }
        } // notifyDeviceMaintenanceCompleted

        /// <summary>
        /// reader - notify mobile top-up issuer info response with timApi exception.
        /// </summary>
        public void notifyMobileTopupIssuerInfoCompleted(TimException exception, List<MobileTopupValue> data)
        {
            this.ClearRunningRequestIf(RequestTypes.MobileTopupIssuerInfo);
            try
            {
                Terminal.notifyMobileTopupIssuerInfoCompleted(exception, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyMobileTopupIssuerInfoCompleted", e);
            }
        } // notifyMobileTopupIssuerInfoCompleted

        /// <summary>
        /// reader - notify a mobile top-up in dialog mode with timApi exception.
        /// </summary>
        public void notifyMobileTopupCompleted(TimException exception, MobileTopupData data)
        {
            this.ClearRunningRequestIf(RequestTypes.MobileTopup);
            try
            {
                Terminal.notifyMobileTopupCompleted(exception, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyMobileTopupCompleted", e);
            }
        } // notifyMobileTopupCompleted

        /// <summary>
        /// reader - notify age check response with timApi exception.
        /// </summary>
        public void notifyAgeCheckCompleted(TimException exception, TransactionInformation data)
        {
            this.ClearRunningRequestIf(RequestTypes.AgeCheck);
            try
            {
                Terminal.notifyAgeCheckCompleted(exception, data);
            }
            catch (Exception e)
            {
                this.logger.exception("notifyAgeCheckCompleted", e);
            }
        } // notifyAgeCheckCompleted
        #endregion Notify Terminal
        /// <summary>
        /// Function checks the terminal settings maybe for special hardware (i.e. MC800er) or installation (i.e. Sixml without cash function)
        /// </summary>
        /// <param name="guide"><see cref="SIX.TimApi.Constants.Guides"/> Due to MC800 cancel key for pincode for instance</param>
        /// <returns>Whether terminal backend has requested guide or not</returns>
        public bool hasGuide(Guides guide)
        {
            // Reads the Settings captured in the constructor.
            return Settings.Guides.Contains(guide);
        } // hasGuide

        #region hasFunction
        /// <summary>
        /// Terminal backend: Function checks Sixml STS (terminalStatusMessage) servicesStatus
        /// needed to check serviceStatus before provide an admin function service
        /// </summary>
        /// <param name="function">
        /// <see cref="SIX.TimApi.Constants.AdminFunctions"/>
        /// </param>
        /// <returns>Whether terminal backend has an active admin function or not</returns>
        public bool hasAdminFunction(AdminFunctions function)
        {
            // Treats every function as available while Terminal.Features is null, i.e. before any
            // feature data is known. Note that this reads Terminal.Features, not this backend's
            // own Features property.
            return Terminal.Features == null ||
                Terminal.Features.Sixml.AdminFunctions.Contains(function);
        } // hasAdminFunction

        /// <summary>
        /// FA45500AL-1217
        /// Terminal backend: Function checks Sixml STS (terminalStatusMessage) serviceStatus
        /// needed to check serviceStatus after a sixml protocol version change was requested,
        /// and the terminal changed it doesn't matter if the later one is outdated (no sixml message failed)
        /// </summary>
        /// <param name="function">
        /// <see cref="SIX.TimApi.Constants.StatusFunctions"/>
        /// </param>
        /// <returns>Whether terminal backend has an active status function or not, if no sixml message ever received by terminal backend then true</returns>
        public bool hasStatusFunction(StatusFunctions function)
        {
            // Same rule as hasAdminFunction: a null Terminal.Features means the function is
            // reported as available.
            return Terminal.Features == null ||
                Terminal.Features.Sixml.StatusFunctions.Contains(function);
        } // hasStatusFunction

        /// <summary>
        /// Terminal backend: Function check terminalStatusMessage tod (terminalSupport) financialFunctions
        /// </summary>
        /// <param name="function">
        /// <see cref="SIX.TimApi.Constants.FinancialTransactions"/>
        /// </param>
        /// <returns>Whether terminal backend has an active financial function or not</returns>
        public bool hasFinancialFunction(SOLVEFEN.TimApi.Constants.FinancialTransactions function)
        {
            // Same rule as hasAdminFunction: a null Terminal.Features means the function is
            // reported as available.
            return Terminal.Features == null ||
                Terminal.Features.Sixml.FinancialFunctions.Contains(function);
        } // hasFinancialFunctions

        /// <summary>
        /// Terminal backend: Function check terminalStatusMessage tod (terminalSupport) nonFinancialFunctions
        /// </summary>
        /// <param name="function">
        /// <see cref="NonFinancialTransactions"/>
        /// </param>
        /// <returns>Whether terminal backend has an active nonfinancial or not</returns>
        public bool hasNonFinancialFunction(NonFinancialTransactions function)
        {
            // Same rule as hasAdminFunction: a null Terminal.Features means the function is
            // reported as available.
            return Terminal.Features == null ||
                Terminal.Features.Sixml.NonFinancialFunctions.Contains(function);
        } // hasNonFinancialFunction

        /// <summary>
        /// Terminal backend: Function check terminalStatusMessage tod (terminalSupport) dialogFunction
        /// </summary>
        /// <param name="function">
        /// <see cref="SIX.TimApi.Constants.DialogFunctions"/>
        /// </param>
        /// <returns>Whether terminal backend has an active dialog function or not</returns>
        public bool hasDialogFunction(DialogFunctions function)
        {
            // Same rule as hasAdminFunction: a null Terminal.Features means the function is
            // reported as available.
            return Terminal.Features == null ||
                Terminal.Features.Sixml.DialogFunctions.Contains(function);
        } // hasDialogFunction

        /// <summary>
        /// Terminal backend: Function checks Sixml STS (terminalStatusMessage) tod (terminalSupport) remoteFunction
        /// </summary>
        /// <param name="function">
        /// <see cref="SIX.TimApi.Constants.RemoteFunctions"/>
        /// </param>
        /// <returns>Whether terminal backend has an active function or not</returns>
        public bool hasRemoteFunction(RemoteFunctions function)
        {
            // Same rule as hasAdminFunction: a null Terminal.Features means the function is
            // reported as available.
            return Terminal.Features == null ||
                Terminal.Features.Sixml.RemoteFunctions.Contains(function);
        } // hasRemoteFunction
        #endregion hasFunction

        /// <summary>
        /// "Callback" for Terminal backend on error: Notify the terminal error callback to the timapi listener
        /// </summary>
        /// <param name="exception">Timapi terminal exception as response for activate, connect, and other requests</param>
        public void failRunningRequest(TimException exception)
        {
            this.logger.LogMethod(Backend.CLASS_NAME, "failRunningRequest", Level.WARNING, () =>
            {
                // Does nothing when no request is running. The notify method reached through
                // failRequest clears RunningRequest, so a repeated call afterwards is a no-op.
                if (RunningRequest != RequestTypes.NoRequest)
                {
                    this.failRequest(RunningRequest, exception);
                }
            }, exception, RunningRequest);
        }

        /// <summary>
        /// "Callback" for Backend on error: Notify the terminal error callback to the timapi listener
        /// </summary>
        /// <param name="requestType">Request to fail</param>
        /// <param name="exception">Timapi terminal exception as response for activate, connect, and other requests</param>
        public void failRequest(RequestTypes requestType, TimException exception)
        {
            this.logger.LogMethod(Backend.CLASS_NAME, "failRequest", Level.WARNING, () =>
            {
                logger.info("Fail request " + requestType);
                // Every case calls the matching notify...Completed method, which also clears
                // RunningRequest for that type, and passes null as result data except for
                // SoftwareUpdate and Transaction. A RequestTypes value without a case only reaches
                // the default branch, so a new request type needs a case here.
                switch (requestType)
                {
                    case RequestTypes.Activate:
                        notifyActivateCompleted(exception, null);
                        break;
                    case RequestTypes.ApplicationInformation:
                        notifyApplicationInformationCompleted(exception);
                        break;
                    case RequestTypes.Balance:
                        // Goes through notifyBalanceCompleted, so with BackendRouting set the
                        // failure reaches the routing object, not Terminal directly.
                        notifyBalanceCompleted(exception, null);
                        break;
                    case RequestTypes.Commit:
                        notifyCommitCompleted(exception, null);
                        break;
                    case RequestTypes.CounterRequest:
                        notifyCounterRequestCompleted(exception, null);
                        break;
                    case RequestTypes.DccRates:
                        notifyDccRatesCompleted(exception, null);
                        break;
                    case RequestTypes.Deactivate:
                        notifyDeactivateCompleted(exception, null);
                        break;
                    case RequestTypes.HardwareInformation:
                        notifyHardwareInformationCompleted(exception, null);
                        break;
                    case RequestTypes.ChangeSettings:
                        notifyChangeSettingsCompleted(exception);
                        break;
                    case RequestTypes.InitTransaction:
                        notifyInitTransactionCompleted(exception, null);
                        break;
                    case RequestTypes.InitTransactionWithDialog:
                        notifyInitTransactionWithDialogCompleted(exception, null);
                        break;
                    case RequestTypes.ClientIdentification:
                        notifyClientIdentificationCompleted(exception, null);
                        break;
                    case RequestTypes.Login:
                        notifyLoginCompleted(exception);
                        break;
                    case RequestTypes.Logout:
                        notifyLogoutCompleted(exception);
                        break;
                    case RequestTypes.Reboot:
                        notifyRebootCompleted(exception);
                        break;
                    case RequestTypes.ReceiptRequest:
                        notifyReceiptRequestCompleted(exception, null);
                        break;
                    case RequestTypes.TransactionInfoRequest:
                        notifyTransactionInfoRequestCompleted(exception, null);
                        break;
                    case RequestTypes.Reconciliation:
                        notifyReconciliationCompleted(exception, null);
                        break;
                    case RequestTypes.Reconfig:
                        notifyReconfigCompleted(exception, null);
                        break;
                    case RequestTypes.Rollback:
                        notifyRollbackCompleted(exception, null);
                        break;
                    case RequestTypes.SoftwareUpdate:
                        // Passes UpdateStatus.Unknown instead of null as the result.
                        notifySoftwareUpdateCompleted(exception, UpdateStatus.Unknown);
                        break;
                    case RequestTypes.SystemInformation:
                        notifySystemInformationCompleted(exception, null);
                        break;
                    case RequestTypes.Transaction:
                        // Builds a response that carries only FailTransactionType, so the listener
                        // can still tell which kind of transaction failed; every other field is
                        // null.
                        notifyTransactionCompleted(exception, new TransactionResponse(FailTransactionType, null,
                        null, null, null, null, null, null, null, null, null, null, null, null, null));
                        break;
                    case RequestTypes.OpenReader:
                        notifyOpenReaderCompleted(exception);
                        break;
                    case RequestTypes.CloseReader:
                        notifyCloseReaderCompleted(exception);
                        break;
                    case RequestTypes.EjectCard:
                        notifyEjectCardCompleted(exception);
                        break;
                    case RequestTypes.OpenMaintenanceWindow:
                        notifyOpenMaintenanceWindowCompleted(exception);
                        break;
                    case RequestTypes.CloseMaintenanceWindow:
                        notifyCloseMaintenanceWindowCompleted(exception);
                        break;
                    case RequestTypes.ActivateServiceMenu:
                        notifyActivateServiceMenuCompleted(exception);
                        break;
                    case RequestTypes.OpenDialogMode:
                        notifyOpenDialogModeCompleted(exception);
                        break;
                    case RequestTypes.CloseDialogMode:
                        notifyCloseDialogModeCompleted(exception);
                        break;
                    case RequestTypes.ShowSignatureCapture:
                        notifyShowSignatureCaptureCompleted(exception, null);
                        break;
                    case RequestTypes.ShowDialog:
                        notifyShowDialogCompleted(exception, null);
                        break;
                    case RequestTypes.SendCardCommand:
                        notifySendCardCommandCompleted(exception, null);
                        break;
                    case RequestTypes.BalanceInquiry:
                        notifyBalanceInquiryCompleted(exception, null);
                        break;
                    case RequestTypes.PrintOnTerminal:
                        notifyPrintOnTerminalCompleted(exception);
                        break;
                    case RequestTypes.Connect:
                        // Goes through notifyConnectCompleted, so a non-null exception leaves
                        // isConnected false and a later notifyDisconnected with an error is not
                        // reported.
                        notifyConnectCompleted(exception);
                        break;
                    case RequestTypes.RequestAlias:
                        notifyRequestAliasCompleted(exception, null);
                        break;
                    case RequestTypes.LoyaltyData:
                        notifyLoyaltyDataCompleted(exception, null);
                        break;
                    case RequestTypes.StartCheckout:
                        notifyStartCheckoutCompleted(exception);
                        break;
                    case RequestTypes.FinishCheckout:
                        notifyFinishCheckoutCompleted(exception, null);
                        break;
                    case RequestTypes.ProvideLoyaltyBasket:
                        notifyProvideLoyaltyBasketCompleted(exception, null);
                        break;
                    case RequestTypes.ProvideVasResult:
                        notifyProvideVasResultCompleted(exception, null);
                        break;
                    case RequestTypes.DeviceMaintenance:
                        notifyDeviceMaintenanceCompleted(exception);
                        break;
                    case RequestTypes.MobileTopupIssuerInfo:
                        notifyMobileTopupIssuerInfoCompleted(exception, null);
                        break;
                    case RequestTypes.MobileTopup:
                        notifyMobileTopupCompleted(exception, null);
                        break;
                    case RequestTypes.AgeCheck:
                        notifyAgeCheckCompleted(exception, null);
                        break;
                    default:
                        // Unknown types are only logged: no listener is notified and
                        // RunningRequest keeps its value.
                        logger.log(Level.WARNING, "Tried to fail unknown request "+requestType.ToString());
                        break;
                }
            }, requestType, exception);
        }


        #region TerminalStatus
        /// <summary>
        /// backend - Set internal terminal status properties if connect failed
        /// </summary>
        internal void setDisconnectedTerminalStatus()
        {
            // Only updates the stored status; call notifyTerminalStatusChanged() to pass it on to
            // the listener. A new empty list is created on each call, so status objects never
            // share one.
            this.TerminalStatus = new TerminalStatus(new List<String>(),
                                                     ConnectionStatus.Disconnected,
                                                     ManagementStatus.Closed,
                                                     CardReaderStatus.CardReaderEmpty,
                                                     TransactionStatus.Idle,
                                                     SleepModeStatus.Unknown,
                                                     false,
                                                     null,
                                                     false /* Timapi FA45500AL-1958*/,
                                                     null, // Timapi FA45500AL-4858 Final amount null due to disconnect
                                                     false);
        } // setDisconnectedTerminalStatus

        /// <summary>
        /// backend - Set internal terminal status properties if connected
        /// </summary>
        internal void setConnectedTerminalStatus()
        {
            // Differs from the disconnected status only in ConnectionStatus, which is LoggedOut
            // instead of Disconnected. Like that method, it stores the status without notifying.
            this.TerminalStatus = new TerminalStatus(new List<String>(),
                                                     ConnectionStatus.LoggedOut,
                                                     ManagementStatus.Closed,
                                                     CardReaderStatus.CardReaderEmpty,
                                                     TransactionStatus.Idle,
                                                     SleepModeStatus.Unknown,
                                                     false,
                                                     null,
                                                     false /* Timapi FA45500AL-1958*/,
                                                     null,
                                                     false);
        } // setConnectedTerminalStatus
        #endregion TerminalStatus
    } // class Backend
} // namespace SIX.TimApi.Backends
