/*
 * Implements a payment backend that sends requests back to itself as messages and refuses nearly
 * all of them. Public entry points either report a disallowed result at once, only log, or call
 * PostRequest. PostRequest sends an E_REQUEST message to this object, and OnMessage passes it to
 * ProcessRequest, which runs the matching ...2 handler. Transactions first record their type and
 * request. Host responses arrive as P_M_DATA messages, are parsed as JSON and become events on the
 * Ogone state machine, while timer messages drive the task timeout and a repeating keep-alive
 * check. The constructor builds receipt layouts and normalizes the host URL, then always throws.
 */
using System;
using System.Collections.Generic;
using System.Net.Security;

using SOLVEFEN.TimApi;
using SOLVEFEN.TimApi.Utility;
using SOLVEFEN.TimApi.Utility.Logger;
using SOLVEFEN.TimApi.Constants;
using SOLVEFEN.TimApi.StateMachine;
using SOLVEFEN.TimApi.Receipts;
using SOLVEFEN.TimApi.Protocol.Constants.Ogone;
using SOLVEFEN.TimApi.Protocol;

namespace SOLVEFEN.TimApi.Backends
{
    partial class BackendOgone : Backend, MessageTarget
    {
        /// <summary>
        /// Name of the child logger created in the constructor; the terminal's logger is passed as
        /// its parent.
        /// </summary>
        public static string LOGGER_NAME = "TimApi.Backend";
        /// <summary>
        /// Class tag passed to every LogMethod, entering and exiting call, so log entries from this
        /// backend can be told apart.
        /// </summary>
        public static string CLASS_NAME = "SIX.TimApi.BackendOgone";
        /// <summary>
        /// Version segment added to the host URL when it is missing. The constructor tests it in
        /// both upper and lower case, so a URL that already ends in "V2/" or "v2/" is left as it
        /// is.
        /// </summary>
        private string ogoneAPIVersion = "v2";
	    /// <summary>
	    /// Request of the transaction in progress. TransactionAsync either builds it from the
	    /// terminal's data or stores the caller's object, and each call replaces the earlier one.
	    /// </summary>
	    private TransactionRequest runningTransactionRequest;
	    /// <summary>
	    /// Type of the transaction in progress; it stays Unknown until one of the TransactionAsync
	    /// overloads runs.
	    /// </summary>
	    private TransactionType runningTransactionType = TransactionType.Unknown;

	    int nextSequenceNumber = 1;
	    string ogoneResponse = null;
	    String ogoneErrorResponse = null;
	    private Exception lastException = null;
	    /// <summary>
	    /// Normalized base URL of the host. It stays null when the configured URL is an empty
	    /// string, because the constructor then skips creating the Uri.
	    /// </summary>
	    private Uri urlServer = null;
	    private string merchantID = null;
	    /// <summary>
	    /// Key and secret are copied unchanged from the Omnichannel settings in the constructor.
	    /// </summary>
	    private string authCredentialsKey = null;
        private string authCredentialsSecret = null;

        /// <summary>
        /// Child logger created in the constructor; every method wraps its work in LogMethod on it.
        /// </summary>
        private Logger logger;

	    /// <summary>
	    /// Created in the constructor with this backend as its argument. Host responses and task
	    /// timeouts are turned into its events, and Dispose releases it and clears the reference.
	    /// </summary>
	    private StateMachine.Ogone.StateMachine stateMachine;

	    private String savedSixTransRef;

        /// <summary>
        /// Receipt layout built once in the constructor and returned by
        /// getReceiptFormatterTransaction.
        /// </summary>
        private ReceiptFormatter receiptFormatterTransaction;

        /// <summary>
        /// Throws ArgumentException before any other setup when the API key, the secret or the host
        /// URL setting is null. An empty string passes this check.
        /// </summary>
        public BackendOgone(Terminal terminal)
	        : base(terminal)
        {
            // check for not set backend parameters
            if (Settings.OmnichannelAPIKey == null || Settings.OmnichannelAPISecret == null || Settings.OmnichannelHostURL == null)
                throw new ArgumentException("Missing Ogone parameters");

            // The logger must exist before the LogMethod call below, which wraps all remaining
            // construction steps.
            logger = new Logger(LOGGER_NAME, terminal.logger);

            logger.LogMethod(CLASS_NAME, "<constructor>", delegate {
                // Registers the logger with MessageHandler before the state machine is created and
                // before any timer or message from this object goes through it.
                MessageHandler.MessageHandlerInit(logger);

                // The state machine is given this backend at creation.
                stateMachine = new StateMachine.Ogone.StateMachine(this);

                // Builds the cardholder and merchant layouts before the URL and credential steps,
                // so any failure in those steps happens after the layouts exist.
                createReceiptFormatterTransaction();

                // host
                try
                {
                    // Example: a configured value ending in "/api" first becomes "/api/" and then
                    // "/api/v2/". A value ending in "/V2" becomes "/V2/" and is kept, because a
                    // version segment in either case is accepted.
                    string serialisedServerURL = null;
                    // An empty URL leaves urlServer null without an error. The empty check must
                    // come before the last character is read, which would throw on an empty
                    // string.
                    if ((Settings.OmnichannelHostURL != "") && (Settings.OmnichannelHostURL != null)) {
                        serialisedServerURL = Settings.OmnichannelHostURL;
                        // Adds a trailing slash so the version test below always compares against
                        // an ending of the form "v2/".
                        if (serialisedServerURL[serialisedServerURL.Length - 1] != '/')
                            serialisedServerURL = serialisedServerURL + "/";
                        if (!(serialisedServerURL.EndsWith(ogoneAPIVersion.ToUpper() + "/")) && !(serialisedServerURL.EndsWith(ogoneAPIVersion.ToLower() + "/")))
                            serialisedServerURL = serialisedServerURL + ogoneAPIVersion + "/";
                        // A malformed URL makes the Uri constructor throw, and the catch below
                        // reports it.
                        urlServer = new Uri(serialisedServerURL);
                    }

                }
                catch (Exception e)
                {
                    // Any failure in the URL block, including a malformed Uri, reaches the caller
                    // as this ArgumentException.
                    throw new ArgumentException("Invalid Omnichannel URL");
                }

                // authentication
                try
                {
                    // These are plain assignments, so the catch only applies if reading the
                    // settings itself throws.
                    authCredentialsKey = Settings.OmnichannelAPIKey;
                    authCredentialsSecret = Settings.OmnichannelAPISecret;
                }
                catch (Exception e)
                {
                    throw new ArgumentException("Invalid API Key or Secret");
                }
                // Every path that gets this far reaches this throw, so construction always ends
                // with an exception and the caller never receives an instance. The steps above
                // have still run by then, including creating the state machine and the receipt
                // layouts.
                throw new Exception("Omnichannel Ogone not supported for TIM API .NET Framework. Please use TIM API .NET Standard instead.");
            });
	    }

	    /// <summary>
	    /// Disposes the state machine inside a logged method.
	    /// </summary>
	    public override void Dispose()
        {
            logger.LogMethod(CLASS_NAME, "dispose", delegate
            {
                // The state machine is disposed first; the field is cleared after that, so the
                // backend no longer holds a reference to it.
                stateMachine.Dispose();
                stateMachine = null;
            });
	    }

        /// <summary>
        /// Message callback. It returns true for the types it handles or deliberately ignores, and
        /// false for every other message type.
        /// </summary>
        public bool OnMessage(Message msg)
        {
            switch (msg.type)
            {
                case MessageType.P_M_DATA:
                    // Host responses carry an OgoneResponseMessage as their data;
                    // commEndpoint_MessageReceived2 parses it and raises the state machine events.
                    commEndpoint_MessageReceived2((OgoneResponseMessage)msg.data);
                    break;
                case MessageType.TimerTaskTimeout:
                    // Arrives when the timer set by armTaskTimeout expires before
                    // cancelTaskTimeout clears it.
                    stateMachine.eventTaskTimeout();
                    break;
                case MessageType.TimerKeepAliveCheck:
                    // Each keep-alive check only re-arms the 10-second timer. Once started, the
                    // check therefore repeats every 10 seconds and takes no other action here.
                    armKeepAliveTimer();
                    break;
                case MessageType.E_REQUEST:
                    // Requests sent by PostRequest come back here, and their RequestTypes value
                    // selects the handler.
                    ProcessRequest((RequestTypes)(msg.data));
                    break;
                case MessageType.E_SOCKET_OPEN:
                case MessageType.E_SOCKET_OPEN_FAILED:
                case MessageType.E_SOCKET_CLOSED:
                // Socket events and keep-alive disconnects are accepted as handled but need no
                // action in this backend.
                case MessageType.TimerKeepAliveDisconnect:
                    break;
                default:
                    return false;
            }
            return true;
        }

        public string GetClassName()
        {
            // Fixed name that identifies this message target.
            return "TerminalBackendOgone";
        }

        public string GetStateName()
        {
            // Always "Default", whatever state the Ogone state machine is in.
            return "Default";
        }

        public void cancelTaskTimeout()
        {
            // Removes the pending task timeout for this target, so no TimerTaskTimeout message
            // reaches the state machine.
            MessageHandler.ClearTimer(MessageType.TimerTaskTimeout, this);
        }

        public void armTaskTimeout()
        {
            // Example: an OmnichannelHostTimeout of 30 seconds gives a 30000 ms timer. The value
            // is read once, before the logged block, and is also passed to the log call.
            int timeout = Settings.OmnichannelHostTimeout;
            logger.LogMethod(CLASS_NAME, "armHostRequestTimeout", Level.WARNING, delegate
            {
                MessageHandler.SetTimer(timeout * 1000, MessageType.TimerTaskTimeout, this);
            }, timeout);
        }

        public void armKeepAliveTimer()
        {
            logger.LogMethod(CLASS_NAME, "armKeepAliveTimer", Level.WARNING, delegate
            {
                // When this 10000 ms timer fires, OnMessage calls this method again, which makes
                // the check repeat.
                MessageHandler.SetTimer(10000, MessageType.TimerKeepAliveCheck, this);
            });
        }


        /// <summary>
        /// Second stage of every posted request: each RequestTypes value is mapped to its ...2
        /// handler. A type with no case here is dropped without any notification.
        /// </summary>
        protected void ProcessRequest(RequestTypes request)
        {

            switch (request)
            {
                case RequestTypes.Transaction:
                    // The one request type handled as real work here. It depends on
                    // TransactionAsync having stored runningTransactionType and
                    // runningTransactionRequest before posting.
                    TransactionAsync2();
                    break;

                case RequestTypes.NotAllowedRequest:
                    // Reached by the NotAllowedRequest that many public entry points post, so
                    // their refusal is reported through notifyTransactionCompleted.
                    NotAllowedRequest2();
                    break;

                case RequestTypes.Connect:
                    ConnectAsync2();
                    break;

                case RequestTypes.CounterRequest:
                    CounterRequestAsync2();
                    break;

                case RequestTypes.Deactivate:
                    DeactivateAsync2();
                    break;

                case RequestTypes.Disconnect:
                    Disconnect2();
                    break;

                case RequestTypes.DccRates:
                    DccRatesAsync2();
                    break;

                case RequestTypes.HardwareInformation:
                    HardwareInformationAsync2();
                    break;

                case RequestTypes.InitTransaction:
                    InitTransactionAsync2();
                    break;

                case RequestTypes.InitTransactionWithDialog:
                    InitTransactionWithDialogAsync2();
                    break;

                case RequestTypes.ClientIdentification:
                    ClientIdentificationAsync2();
                    break;

                case RequestTypes.Login:
                case RequestTypes.Logout:
                case RequestTypes.Reconfig:
                case RequestTypes.Reboot:
                case RequestTypes.SoftwareUpdate:
                case RequestTypes.Reconciliation:
                case RequestTypes.Rollback:
                case RequestTypes.ReceiptRequest:
                case RequestTypes.TransactionInfoRequest:
                case RequestTypes.SystemInformation:
                case RequestTypes.AgeCheck:
                    // These request types are grouped with NotAllowedRequest and get the same
                    // refusal from NotAllowedRequest2.
                    NotAllowedRequest2();
                    break;

                case RequestTypes.CloseReader:
                    // The cases from here on each call the handler that raises the refusal
                    // callback specific to that operation, when one of these types is posted
                    // directly.
                    CloseReaderAsync2();
                    break;

                case RequestTypes.OpenReader:
                    OpenReaderAsync2();
                    break;

                case RequestTypes.EjectCard:
                    EjectCardAsync2();
                    break;

                case RequestTypes.OpenMaintenanceWindow:
                    OpenMaintenanceWindowAsync2();
                    break;

                case RequestTypes.CloseMaintenanceWindow:
                    CloseMaintenanceWindowAsync2();
                    break;

                case RequestTypes.ActivateServiceMenu:
                    ActivateServiceMenuAsync2();
                    break;

                case RequestTypes.AmtAdjustment:
                    AmtAdjustment2();
                    break;

                case RequestTypes.ChangeLanguage:
                    ChangeLanguage2();
                    break;

                case RequestTypes.HoldCommit:
                    HoldCommit2();
                    break;

                case RequestTypes.OpenDialogMode:
                    OpenDialogModeAsync2();
                    break;

                case RequestTypes.CloseDialogMode:
                    CloseDialogModeAsync2();
                    break;

                case RequestTypes.ShowSignatureCapture:
                    ShowSignatureCaptureAsync2();
                    break;

                case RequestTypes.ShowDialog:
                    ShowDialogAsync2();
                    break;

                case RequestTypes.BalanceInquiry:
                    BalanceInquiryAsync2();
                    break;

                case RequestTypes.PrintOnTerminal:
                    PrintOnTerminalAsync2();
                    break;

                case RequestTypes.SendCardCommand:
                    SendCardCommandAsync2();
                    break;

                case RequestTypes.RequestAlias:
                    RequestAliasAsync2();
                    break;

                case RequestTypes.LoyaltyData:
                    LoyaltyDataAsync2();
                    break;

                case RequestTypes.StartCheckout:
                    StartCheckoutAsync2();
                    break;

                case RequestTypes.FinishCheckout:
                    FinishCheckoutAsync2();
                    break;

                case RequestTypes.ProvideLoyaltyBasket:
                    ProvideLoyaltyBasketAsync2();
                    break;

                case RequestTypes.ProvideVasResult:
                    ProvideVasResultAsync2();
                    break;

                case RequestTypes.DeviceMaintenance:
                    DeviceMaintenanceAsync2();
                    break;

                case RequestTypes.MobileTopupIssuerInfo:
                    MobileTopupIssuerInfoAsync2();
                    break;

                case RequestTypes.MobileTopup:
                    MobileTopupAsync2();
                    break;

                case RequestTypes.Screenshot:
                    // Screenshot2 only logs, so a posted Screenshot request ends without any
                    // callback.
                    Screenshot2();
                    break;

                case RequestTypes.ThirdPartyAppData:
                    ThirdPartyAppData2();
                    break;
            }
        }

        protected void PostRequest(RequestTypes request)
        {
            // The request type travels as the message data, and this backend is the target, so
            // OnMessage receives it and runs ProcessRequest. The ...2 handler therefore runs when
            // the message is handled, not inside the public call.
            MessageHandler.MsgSend(new Message(MessageType.E_REQUEST) { data = request }, this);
        }

        internal override void ActivateAsync()
        {
            // Only logs at WARNING level; no completion callback is raised, unlike the refusals
            // below that call a notify method.
            logger.LogMethod(CLASS_NAME, "activate", Level.WARNING, delegate
            {
                logger.info("activate not allowed");
            });
        }

        internal override void ApplicationInformationAsync()
        {
            // Same log-only refusal as ActivateAsync.
            logger.LogMethod(CLASS_NAME, "application information", Level.WARNING, delegate
            {
                logger.info("application information not allowed");
            });
        }

        internal override void BalanceAsync()
        {
            // Only logs; no balance completion is reported.
            logger.LogMethod(CLASS_NAME, "balance", Level.WARNING, delegate
            {
                logger.info("balance not allowed");
            });
        }

        override
        internal void Cancel()
        {
            // Both Cancel overloads only log. They report no cancel completion and raise no state
            // machine event.
            logger.LogMethod(CLASS_NAME, "cancel", Level.WARNING, delegate
            {
                logger.info("cancel not allowed");
            });
        }

        override
        internal void Cancel(Boolean silent, Boolean retainCard)
        {
            // The silent and retainCard arguments are not read.
            logger.LogMethod(CLASS_NAME, "cancel", Level.WARNING, delegate
            {
                logger.info("cancel not allowed");
            });
        }

        override
        internal void ChangeSettingsAsync(List<Setting> settings)
        {
            // Refuses at once: notifyChangeSettingsCompleted is called inside this call with
            // ApiFunctionDisallowed, without going through PostRequest.
            logger.LogMethod(CLASS_NAME, "ChangeSettingsAsync", Level.WARNING, delegate
            {
                notifyChangeSettingsCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed));
            });
        }

        override
        internal void CommitAsync()
        {
            // Both CommitAsync overloads report ApiFunctionDisallowed at once with a null result;
            // the amount argument is not read.
            logger.LogMethod(CLASS_NAME, "CommitAsync", Level.WARNING, delegate
            {
                notifyCommitCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed), null);
            });
        }

        override
        internal void CommitAsync(Amount amount)
        {
            logger.LogMethod(CLASS_NAME, "CommitAsync", Level.WARNING, delegate
            {
                notifyCommitCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed), null);
            });
        }

        internal void ConnectAsync2()
        {
            // Handler for RequestTypes.Connect; it reports ApiFunctionDisallowed through
            // notifyCommitCompleted with a null result.
            logger.LogMethod(CLASS_NAME, "ConnectAsync2", Level.WARNING, delegate
            {
                notifyCommitCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed), null);
            });
        }

        override
        internal void ConnectAsync()
        {
            // Refuses at once through the same notify call as ConnectAsync2, without posting a
            // request.
            logger.LogMethod(CLASS_NAME, "ConnectAsync", Level.WARNING, delegate
            {
                notifyCommitCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed), null);
            });
        }

        override
        internal void CounterRequestAsync(CounterType type)
        {
            // Refuses at once through notifyCommitCompleted; the counter type is not read.
            logger.LogMethod(CLASS_NAME, "CounterRequestAsync", Level.WARNING, delegate
            {
                notifyCommitCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed), null);
            });
        }

        internal void CounterRequestAsync2()
        {
            // Handler for RequestTypes.CounterRequest; it reports ApiFunctionDisallowed with a
            // null result.
            logger.LogMethod(CLASS_NAME, "CounterRequestAsync2", Level.WARNING, delegate
            {
                notifyCounterRequestCompleted(
                        new TimException(ResultCode.ApiFunctionDisallowed), null);
            });
        }

        override
        internal void DeactivateAsync()
        {
            // Refuses at once. DeactivateAsync2 gives the same result when a Deactivate request is
            // posted.
            logger.LogMethod(CLASS_NAME, "DeactivateAsync", Level.WARNING, delegate
            {
                notifyDeactivateCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed), null);
            });
        }

        internal void DeactivateAsync2()
        {
            logger.LogMethod(CLASS_NAME, "DeactivateAsync2", Level.WARNING, delegate
            {
                notifyDeactivateCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed), null);
            });
        }

        override
        internal void DisconnectAsync()
        {
            // Only logs. The Disconnect request case in Disconnect2 is the one that calls
            // notifyDisconnected.
            logger.LogMethod(CLASS_NAME, "disconnect", Level.WARNING, delegate
            {
                logger.info("disconnect not allowed");
            });
        }

        internal void Disconnect2()
        {
            logger.LogMethod(CLASS_NAME, "Disconnect2", Level.WARNING, delegate
            {
                // Reports the disconnect itself with ApiFunctionDisallowed as its error.
                notifyDisconnected(
                    new TimException(ResultCode.ApiFunctionDisallowed));
            });
        }

        override
        internal void DccRatesAsync()
        {
            // DccRatesAsync and DccRatesAsync2 raise the same disallowed notification: one at
            // once, the other from a posted request.
            logger.LogMethod(CLASS_NAME, "DccRatesAsync", Level.WARNING, delegate
            {
                notifyDccRatesCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed), null);
            });
        }

        internal void DccRatesAsync2()
        {
            logger.LogMethod(CLASS_NAME, "DccRatesAsync2", Level.WARNING, delegate
            {
                notifyDccRatesCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed), null);
            });
        }

        override
        internal void HardwareInformationAsync()
        {
            // Same refusal as HardwareInformationAsync2 but raised at once; both log under the
            // same method name.
            logger.LogMethod(CLASS_NAME, "HardwareInformationAsync2", Level.WARNING, delegate
            {
                notifyHardwareInformationCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed), null);
            });
        }

        internal void HardwareInformationAsync2()
        {
            logger.LogMethod(CLASS_NAME, "HardwareInformationAsync2", Level.WARNING, delegate
            {
                notifyHardwareInformationCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed), null);
            });
        }

        override
        internal void InitTransactionAsync(Boolean displayAmount, Amount amount, Amount amountOther, FunctionHint? functionHint)
        {
            // Only logs, so no init-transaction completion is raised here, whereas
            // InitTransactionAsync2 notifies with ApiFunctionDisallowed.
            logger.LogMethod(CLASS_NAME, "InitTransaction", Level.WARNING, delegate
            {
                logger.info("init transaction not allowed");
            });
        }

        internal void InitTransactionAsync2()
        {
            logger.LogMethod(CLASS_NAME, "InitTransactionAsync2", Level.WARNING, delegate
            {
                notifyInitTransactionCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed), null);
            });
        }

        override
        internal void InitTransactionWithDialogAsync(Amount amount, Amount amountOther, FunctionHint? functionHint, ShowDialogRequest dialog)
        {
            // Only logs; the amounts, function hint and dialog are not read.
            logger.LogMethod(CLASS_NAME, "InitTransactionWithDialog", Level.WARNING, delegate
            {
                logger.info("disconnect not allowed");
            });
        }

        internal void InitTransactionWithDialogAsync2()
        {
            logger.LogMethod(CLASS_NAME, "InitTransactionWithDialogAsync2", Level.WARNING, delegate
            {
                notifyInitTransactionWithDialogCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed), null);
            });
        }

        override
        internal void ClientIdentificationAsync()
        {
            // Unlike its neighbours this defers through PostRequest. ClientIdentificationAsync2
            // then reports ApiFunctionDisallowed with a null result.
            PostRequest(RequestTypes.ClientIdentification);
        }

        internal void ClientIdentificationAsync2()
        {
            logger.LogMethod(CLASS_NAME, "ClientIdentificationAsync2", Level.WARNING, delegate
            {
                notifyClientIdentificationCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed), null);
            });
        }

        public TransactionType GetRunningTransactionType()
        {
            // Returns the type stored by the last TransactionAsync call, or Unknown if none has
            // run.
            return runningTransactionType;
        }

        override
        internal void TransactionAsync(TransactionType type, Amount amount)
        {
            // An amount with an exponent above 2 is rejected with ArgumentException before any
            // state changes. For example, exponent 2 (hundredths) passes and exponent 3 does not.
            if (amount.Exponent > 2) throw new ArgumentException("Currency with exponent > 2 not supported on Ogone Omnichannel");

            runningTransactionType = type; 
            // A new request object replaces any previous one. TransactionData and MerchantOptions
            // are taken from the terminal at the moment of the call.
            this.runningTransactionRequest = new TransactionRequest();

            this.runningTransactionRequest.TransactionData = Terminal.TransactionData;
            this.runningTransactionRequest.MerchantOptions = Terminal.MerchantOptions;
            this.runningTransactionRequest.Amount = amount;

            // The type and request are stored before posting, so they are already set when the
            // Transaction message is handled.
            PostRequest(RequestTypes.Transaction);
        }

        override
        internal void TransactionAsync(TransactionType type, TransactionRequest request)
        {
            // Same exponent limit as the other overload, checked on the amount inside the caller's
            // request.
            if (request.Amount.Exponent > 2) throw new ArgumentException("Currency with exponent > 2 not supported on Ogone Omnichannel");

            runningTransactionType = type;
            // The caller's object is stored as it is, with whatever TransactionData and
            // MerchantOptions it already carries.
            runningTransactionRequest = request;

            PostRequest(RequestTypes.Transaction);
        }

        override
        internal void TransactionTipAsync(TransactionType type, Amount amount, Amount tipAmount)
        {
            // It isn't allowed to use the function to tip.
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        override
        internal void TransactionCashbackAsync(TransactionType type, Amount amount, Amount amountOther)
        {
            // It isn't allowed to use the function to cashback.
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal void NotAllowedRequest2()
        {
            // Shared refusal for NotAllowedRequest. It always reports through
            // notifyTransactionCompleted with ApiFunctionDisallowed and a null result, whatever
            // operation posted it.
            notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
        }

        /*** request which are not allowed to execute (beginning) ***/
        internal void CloseReaderAsync2()
        {
            // Handler for a posted CloseReader request. CloseReaderAsync itself posts
            // NotAllowedRequest, so callers of that method get their refusal from
            // NotAllowedRequest2 instead.
            logger.LogMethod(CLASS_NAME, "CloseReaderAsync2", Level.WARNING, delegate
            {
                notifyCloseReaderCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed));
            });
        }

        override
        internal void CloseReaderAsync()
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal void OpenReaderAsync2()
        {
            // Same pattern as CloseReaderAsync2: it answers a posted OpenReader request, while
            // OpenReaderAsync posts NotAllowedRequest.
            logger.LogMethod(CLASS_NAME, "OpenReaderAsync2", Level.WARNING, delegate
            {
                notifyOpenReaderCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed));
            });
        }

        override
        internal void OpenReaderAsync()
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal void EjectCardAsync2()
        {
            // Answers a posted EjectCard request with ApiFunctionDisallowed; EjectCardAsync itself
            // posts NotAllowedRequest.
            logger.LogMethod(CLASS_NAME, "EjectCardAsync2", Level.WARNING, delegate
            {
                notifyEjectCardCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed));
            });
        }

        override
        internal void EjectCardAsync()
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal void OpenMaintenanceWindowAsync2()
        {
            // The maintenance-window handlers follow the same pattern, each with its own notify
            // method and no result object.
            logger.LogMethod(CLASS_NAME, "OpenMaintenanceWindowAsync2", Level.WARNING, delegate
            {
                notifyOpenMaintenanceWindowCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed));
            });
        }

        override
        internal void OpenMaintenanceWindowAsync()
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal void CloseMaintenanceWindowAsync2()
        {
            logger.LogMethod(CLASS_NAME, "CloseMaintenanceWindowAsync2", Level.WARNING, delegate
            {
                notifyCloseMaintenanceWindowCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed));
            });
        }

        override
        internal void CloseMaintenanceWindowAsync()
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal void ActivateServiceMenuAsync2()
        {
            logger.LogMethod(CLASS_NAME, "ActivateServiceMenuAsync2", Level.WARNING, delegate
            {
                // Raises notifyActivateServiceMenuCompleted with ApiFunctionDisallowed and no
                // result object.
                notifyActivateServiceMenuCompleted(
                     new TimException(ResultCode.ApiFunctionDisallowed));
            });
        }

        override
        internal void ActivateServiceMenuAsync()
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal void HoldCommit2()
        {
            // Handler for a posted HoldCommit request. It only enters and leaves the logged method
            // and raises no notification.
            logger.LogMethod(CLASS_NAME, "HoldCommit2", Level.WARNING, delegate
            {
            });
        }

        override
        internal void HoldCommit()
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal void AmtAdjustment2()
        {
            // Only logs the disallowed result; a posted AmtAdjustment request raises no
            // notification.
            logger.LogMethod(CLASS_NAME, "amtAdjust2", Level.WARNING, delegate
            {
                logger.info("ApiFunctionDisallowed");
            });
        }

        override
        internal void AmtAdjustment(Amount amount)
        {
            // Both AmtAdjustment overloads post NotAllowedRequest and do not read their arguments.
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        override
        internal void AmtAdjustment(Amount amount, AmountDiscount amountDiscount, List<LoyaltyCoupon> loyaltyCouponList, List<LoyaltyInformation> loyaltyInformationList)
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        override
        internal void ChangeLanguage(string language)
        {
            // The language argument is not read; the refusal arrives through NotAllowedRequest2.
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal void ChangeLanguage2()
        {
            // Only logs, like AmtAdjustment2.
            logger.LogMethod(CLASS_NAME, "changeLanguage2", Level.WARNING, delegate
            {
                logger.info("ApiFunctionDisallowed");
            });
        }

        internal void OpenDialogModeAsync2()
        {
            logger.LogMethod(CLASS_NAME, "OpenDialogModeAsync2", Level.WARNING, delegate
            {
                // The dialog-mode handlers each report ApiFunctionDisallowed through their own
                // notify method, with no result object.
                notifyOpenDialogModeCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed));
            });
        }

        override
        internal void OpenDialogModeAsync(Boolean silent)
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal void CloseDialogModeAsync2()
        {
            logger.LogMethod(CLASS_NAME, "CloseDialogModeAsync2", Level.WARNING, delegate
            {
                notifyCloseDialogModeCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed));
            });
        }

        override
        internal void CloseDialogModeAsync()
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal void ShowSignatureCaptureAsync2()
        {
            logger.LogMethod(CLASS_NAME, "ShowSignatureCaptureAsync2", Level.WARNING, delegate
            {
                // The signature-capture and dialog handlers pass a null result together with the
                // disallowed error.
                notifyShowSignatureCaptureCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed), null);
            });
        }

        override
        internal void ShowSignatureCaptureAsync(ShowSignatureCaptureRequest request)
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal void ShowDialogAsync2()
        {
            logger.LogMethod(CLASS_NAME, "ShowDialogAsync2", Level.WARNING, delegate
            {
                notifyShowDialogCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed), null);
            });
        }

        override
        internal void ShowDialogAsync(ShowDialogRequest request)
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal void BalanceInquiryAsync2()
        {
            logger.LogMethod(CLASS_NAME, "BalanceInquiryAsync2", Level.WARNING, delegate
            {
                // Reports the balance-inquiry refusal with a null result.
                notifyBalanceInquiryCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed), null);
            });
        }

        override
        internal void BalanceInquiryAsync()
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal void PrintOnTerminalAsync2()
        {
            logger.LogMethod(CLASS_NAME, "PrintOnTerminalAsync2", Level.WARNING, delegate
            {
                // Reports the refusal with no result object; the ticket data given to
                // PrintOnTerminalAsync is not stored.
                notifyPrintOnTerminalCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed));
            });
        }

        override
        internal void PrintOnTerminalAsync(string ticketData)
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal void SendCardCommandAsync2()
        {
            logger.LogMethod(CLASS_NAME, "SendCardCommandAsync2", Level.WARNING, delegate
            {
                // Reports the refusal with a null result; the command list given to
                // SendCardCommandAsync is not stored.
                notifySendCardCommandCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed), null);
            });
        }

        override
        internal void SendCardCommandAsync(List<CommandRequest> requests)
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        public void RequestAliasAsync2()
        {
            // Public, unlike the other handlers. It reports the refusal through
            // notifySendCardCommandCompleted.
            logger.LogMethod(CLASS_NAME, "requestAliasAsync", Level.WARNING, delegate
            {
                notifySendCardCommandCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed), null);
            });
        }

        override
        internal void RequestAliasAsync(string sixTransRef)
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal void LoyaltyDataAsync2()
        {
            logger.LogMethod(CLASS_NAME, "loyaltyDataAsync2", Level.WARNING, delegate
            {
                // The loyalty, checkout and VAS handlers below each report ApiFunctionDisallowed
                // through the notify method of their own operation.
                notifyLoyaltyDataCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed), null);
            });
        }

        override
        internal void LoyaltyDataAsync(LoyaltyFunctionType functionType, string dataType, byte[] data, Boolean retainCard)
        {
            // None of the loyalty arguments, including the data bytes, are stored.
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal void StartCheckoutAsync2()
        {
            logger.LogMethod(CLASS_NAME, "startCheckoutAsync", Level.WARNING, delegate
            {
                notifyStartCheckoutCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed));
            });
        }

        override
        internal void StartCheckoutAsync()
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal void FinishCheckoutAsync2()
        {
            logger.LogMethod(CLASS_NAME, "finishCheckoutAsync2", Level.WARNING, delegate
            {
                notifyFinishCheckoutCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed), null);
            });
        }

        override
        internal void FinishCheckoutAsync()
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal void ProvideLoyaltyBasketAsync2()
        {
            logger.LogMethod(CLASS_NAME, "provideLoyaltyBasketAsync2", Level.WARNING, delegate
            {
                notifyProvideLoyaltyBasketCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed), null);
            });
        }

        override
        internal void ProvideLoyaltyBasketAsync(List<LoyaltyItem> basket)
        {
            // The basket is not read; the refusal arrives through NotAllowedRequest2.
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        override
        internal void ProvideVasResultAsync(VasResult result)
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal void ProvideVasResultAsync2()
        {
            logger.LogMethod(CLASS_NAME, "ProvideVasResultAsync2", Level.WARNING, delegate
            {
                notifyProvideVasResultCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed), null);
            });
        }

        override
        internal void DeviceMaintenanceAsync(MaintenanceType type)
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal void DeviceMaintenanceAsync2()
        {
            logger.LogMethod(CLASS_NAME, "DeviceMaintenanceAsync2", Level.WARNING, delegate
            {
                // Reports the device-maintenance refusal with no result object.
                notifyDeviceMaintenanceCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed));
            });
        }

        override
        internal void MobileTopupIssuerInfoAsync()
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal void MobileTopupIssuerInfoAsync2()
        {
            logger.LogMethod(CLASS_NAME, "MobileTopupIssuerInfoAsync2", Level.WARNING, delegate
            {
                // Both mobile top-up handlers pass a null result together with the disallowed
                // error.
                notifyMobileTopupIssuerInfoCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed), null);
            });
        }

        override
        internal void MobileTopupAsync(MobileTopupType type, MobileTopupValue value)
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal void MobileTopupAsync2()
        {
            logger.LogMethod(CLASS_NAME, "MobileTopupAsync2", Level.WARNING, delegate
            {
                notifyMobileTopupCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed), null);
            });
        }

        override
        internal void Screenshot()
        {
            // Posts the Screenshot type rather than NotAllowedRequest. Screenshot2 then only logs,
            // so no completion is raised.
            PostRequest(RequestTypes.Screenshot);
        }

        internal void Screenshot2()
        {
            logger.LogMethod(CLASS_NAME, "Screenshot2", Level.WARNING, delegate
            {
            });
        }

        override
        internal void ThirdPartyAppData(ThirdPartyAppPayload data)
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal void ThirdPartyAppData2()
        {
            // Only logs. ThirdPartyAppData itself posts NotAllowedRequest, so the payload is not
            // read.
            logger.LogMethod(CLASS_NAME, "ThirdPartyAppData2", Level.WARNING, delegate
            {
            });
        }

        override
        internal void AgeCheckAsync(Int64 ageToCheck)
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal void AgeCheckAsync2()
        {
            logger.LogMethod(CLASS_NAME, "AgeCheckAsync2", Level.WARNING, delegate
            {
                // Raises notifyAgeCheckCompleted with ApiFunctionDisallowed and a null result.
                notifyAgeCheckCompleted(
                    new TimException(ResultCode.ApiFunctionDisallowed), null);
            });
        }
        /*** request which are not allowed to execute (end) ***/

        public void sendRequest(FunctionTypes.Enum functionType, OgoneMessage request, OgoneContainer additionalInformation = null)
        {
            // A null request is passed on as a null string and is not logged. Otherwise the
            // message is turned into a JSON node, written as JSON text and logged at info level
            // before it is submitted.
            string requestString = null;
            if (request != null)
            {
                JsonWriter jsonWriter = new JsonWriter();
                requestString = jsonWriter.writeJson(request.toJsonNode());
                logger.info("Send request(" + functionType.ToString() + "): " + requestString);
            }
            // additionalInformation defaults to null and is passed on unchanged.
            SubmitRequestAsync(functionType, requestString, additionalInformation);
        }

        public ReceiptFormatter getReceiptFormatterTransaction()
        {
            // Returns the layout built by createReceiptFormatterTransaction in the constructor.
            return receiptFormatterTransaction;
        }

        private void createReceiptFormatterTransaction()
        {
            // Builds two nine-line layouts, cardholder and merchant, that differ only in the
            // printable card-number field. Each has a blank line, the transaction type, the card
            // number, a blank line, date and time, the reference, the original reference, a blank
            // line and the total.
            CustomReceiptFormatter receiptFormatter = new CustomReceiptFormatter();
            List<CustomReceiptFormatter.LineFormat> listLineFormatsCardholder = new List<CustomReceiptFormatter.LineFormat>();
            List<CustomReceiptFormatter.TextElement> listTextElements;

            // blank line
            listLineFormatsCardholder.Add(new CustomReceiptFormatter.LineFormat());
            // transaction type
            listTextElements = new List<CustomReceiptFormatter.TextElement>();
            listTextElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.TRANSACTION_TYPE, CustomReceiptFormatter.TextAlignment.LEFT));
            listLineFormatsCardholder.Add(new CustomReceiptFormatter.LineFormat(listTextElements));
            // qualifier pan
            listTextElements = new List<CustomReceiptFormatter.TextElement>();
            listTextElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_CARD_NUMBER_PRINTABLE_CARDHOLDER, CustomReceiptFormatter.TextAlignment.LEFT));
            listLineFormatsCardholder.Add(new CustomReceiptFormatter.LineFormat(listTextElements));
            // blank line
            listLineFormatsCardholder.Add(new CustomReceiptFormatter.LineFormat());
            // date and time
            listTextElements = new List<CustomReceiptFormatter.TextElement>();
            listTextElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_TIME_STAMP_DATE, CustomReceiptFormatter.TextAlignment.LEFT));
            // Two elements in one LineFormat share a line: the date is aligned left and the time
            // right.
            listTextElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_TIME_STAMP_TIME, CustomReceiptFormatter.TextAlignment.RIGHT));
            listLineFormatsCardholder.Add(new CustomReceiptFormatter.LineFormat(listTextElements));
            // receipt number
            listTextElements = new List<CustomReceiptFormatter.TextElement>();
            // The "{0}: " pattern puts the translated label before a colon and a space, followed
            // by the right-aligned reference value.
            listTextElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.TRX_REF_NO, "{0}: ", CustomReceiptFormatter.TextAlignment.LEFT));
            listTextElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_TRX_REF_NUM, CustomReceiptFormatter.TextAlignment.RIGHT));
            listLineFormatsCardholder.Add(new CustomReceiptFormatter.LineFormat(listTextElements));
            // original receipt number (if available)
            listTextElements = new List<CustomReceiptFormatter.TextElement>();
            listTextElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.ORIGINAL_TRANS_REF, "{0}: ", CustomReceiptFormatter.TextAlignment.LEFT));
            listTextElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_ORIGINAL_TRANS_REF, CustomReceiptFormatter.TextAlignment.RIGHT));
            listLineFormatsCardholder.Add(new CustomReceiptFormatter.LineFormat(listTextElements));
            // blank line
            listLineFormatsCardholder.Add(new CustomReceiptFormatter.LineFormat());
            // amount
            listTextElements = new List<CustomReceiptFormatter.TextElement>();
            // Total line: translated label, currency and a literal colon aligned left, then the
            // amount aligned right.
            listTextElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.TOTAL_EFT, "{0} ", CustomReceiptFormatter.TextAlignment.LEFT));
            listTextElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_CURRENCY, CustomReceiptFormatter.TextAlignment.LEFT));
            listTextElements.Add(new CustomReceiptFormatter.TextElement(":", CustomReceiptFormatter.TextAlignment.LEFT));
            listTextElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_AMOUNT, CustomReceiptFormatter.TextAlignment.RIGHT));
            listLineFormatsCardholder.Add(new CustomReceiptFormatter.LineFormat(listTextElements));
            // The cardholder layout is complete here. The merchant list below repeats it, using
            // FIELD_CARD_NUMBER_PRINTABLE_MERCHANT in place of the cardholder field.
            receiptFormatter.setLineFormatsCardholder(listLineFormatsCardholder);

            List<CustomReceiptFormatter.LineFormat> listLineFormatsMerchant = new List<CustomReceiptFormatter.LineFormat>();
            // blank line
            listLineFormatsMerchant.Add(new CustomReceiptFormatter.LineFormat());
            // transaction type
            listTextElements = new List<CustomReceiptFormatter.TextElement>();
            listTextElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.TRANSACTION_TYPE, CustomReceiptFormatter.TextAlignment.LEFT));
            listLineFormatsMerchant.Add(new CustomReceiptFormatter.LineFormat(listTextElements));
            // qualifier pan
            listTextElements = new List<CustomReceiptFormatter.TextElement>();
            // The only element that differs from the cardholder layout.
            listTextElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_CARD_NUMBER_PRINTABLE_MERCHANT, CustomReceiptFormatter.TextAlignment.LEFT));
            listLineFormatsMerchant.Add(new CustomReceiptFormatter.LineFormat(listTextElements));
            // blank line
            listLineFormatsMerchant.Add(new CustomReceiptFormatter.LineFormat());
            // date and time
            listTextElements = new List<CustomReceiptFormatter.TextElement>();
            listTextElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_TIME_STAMP_DATE, CustomReceiptFormatter.TextAlignment.LEFT));
            listTextElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_TIME_STAMP_TIME, CustomReceiptFormatter.TextAlignment.RIGHT));
            listLineFormatsMerchant.Add(new CustomReceiptFormatter.LineFormat(listTextElements));
            // receipt number
            listTextElements = new List<CustomReceiptFormatter.TextElement>();
            listTextElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.TRX_REF_NO, "{0}: ", CustomReceiptFormatter.TextAlignment.LEFT));
            listTextElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_TRX_REF_NUM, CustomReceiptFormatter.TextAlignment.RIGHT));
            listLineFormatsMerchant.Add(new CustomReceiptFormatter.LineFormat(listTextElements));
            // original receipt number (if available)
            listTextElements = new List<CustomReceiptFormatter.TextElement>();
            listTextElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.ORIGINAL_TRANS_REF, "{0}: ", CustomReceiptFormatter.TextAlignment.LEFT));
            listTextElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_ORIGINAL_TRANS_REF, CustomReceiptFormatter.TextAlignment.RIGHT));
            listLineFormatsMerchant.Add(new CustomReceiptFormatter.LineFormat(listTextElements));
            // blank line
            listLineFormatsMerchant.Add(new CustomReceiptFormatter.LineFormat());
            // amount
            listTextElements = new List<CustomReceiptFormatter.TextElement>();
            listTextElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.TOTAL_EFT, "{0} ", CustomReceiptFormatter.TextAlignment.LEFT));
            listTextElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_CURRENCY, CustomReceiptFormatter.TextAlignment.LEFT));
            listTextElements.Add(new CustomReceiptFormatter.TextElement(":", CustomReceiptFormatter.TextAlignment.LEFT));
            listTextElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_AMOUNT, CustomReceiptFormatter.TextAlignment.RIGHT));
            listLineFormatsMerchant.Add(new CustomReceiptFormatter.LineFormat(listTextElements));
            receiptFormatter.setLineFormatsMerchant(listLineFormatsMerchant);
            // The field is assigned last, after both layouts are set on the formatter.
            receiptFormatterTransaction = receiptFormatter;
        }

        private void SubmitRequestAsync(FunctionTypes.Enum postOgoneFct, string request, OgoneContainer additionInformation)
        {
            // should never reached!
        }

        /// <summary>
        /// Turns a host response message into a state machine event. Non-error data is parsed as
        /// JSON and stored, followed by eventResponseRequest when a request is running, or
        /// eventResponseInvalid when RunningRequest is NoRequest. Error data is stored the same way
        /// and followed by eventResponseError or eventResponseInvalid. A message with null data
        /// raises no event, whether or not it is an error.
        /// </summary>
        private void commEndpoint_MessageReceived2(OgoneResponseMessage e)
        {
            string method = "messageReceived";
            logger.entering(CLASS_NAME, method);
            try
            {
                if (!e.Error)
                {
                    if (e.data != null)
                    {
                        // The response text is logged at info level, but only when FINER logging
                        // is enabled.
                        if (logger.isLoggable(SOLVEFEN.TimApi.Utility.Logger.Level.FINER))
                        {
                            logger.info("receive response: " + e.data);
                        }
                        JsonReader jsonReader = new JsonReader();
                        // A parse failure here is not caught locally. It falls through to the
                        // outer catch, which raises eventResponseInvalid without storing anything.
                        JsonNode jsonNode = jsonReader.readJson(e.data);
                        // The parsed node is stored before the event is raised, so it is in place
                        // while the event is handled.
                        stateMachine.setLastReceivedMessage(jsonNode);
                        // RunningRequest separates an expected response from one that arrives when
                        // no request is outstanding.
                        if (RunningRequest != RequestTypes.NoRequest)
                        {
                            stateMachine.eventResponseRequest();
                        }
                        else
                        {
                            stateMachine.eventResponseInvalid();
                        }
                    }
                }
                else if (e.data != null)
                {
                    if (logger.isLoggable(SOLVEFEN.TimApi.Utility.Logger.Level.FINER))
                    {
                        logger.info("receive response: " + e.data);
                    }

                    try
                    {
                        // Unlike the success path, a parse failure is caught here so an error
                        // event still follows; the stored node is then built from
                        // "ApiInvalidAnswer".
                        JsonReader jsonReader = new JsonReader();
                        stateMachine.setLastReceivedMessage(jsonReader.readJson(e.data)); 
                    }
                    catch
                    {
                        stateMachine.setLastReceivedMessage(new JsonNode("ApiInvalidAnswer")); 
                    }
                    if (RunningRequest != RequestTypes.NoRequest)
                    {
                        stateMachine.eventResponseError();
                    }
                    else
                    {
                        stateMachine.eventResponseInvalid();
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception above ends as an invalid-response event. That includes a JSON
                // parse failure on the success path and an exception thrown while an event is
                // handled.
                stateMachine.eventResponseInvalid();
            }

            logger.exiting(CLASS_NAME, "responseReceived");
        }

        internal override void LoginAsync()
        {
            // The remaining operations are refused by posting NotAllowedRequest, which ends in
            // notifyTransactionCompleted with ApiFunctionDisallowed.
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal override void LogoutAsync()
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal override void RebootAsync()
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal override void ReconciliationAsync()
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal override void ReceiptRequestAsync(ReceiptRequestType ReceiptType)
        {
            // The receipt type is not read.
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal override void TransactionInfoRequestAsync()
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal override void ReconfigAsync()
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal override void ReconfigAsync(ReconfigParameters ReconfigParameters)
        {
            // The parameters are not read, so both Reconfig overloads behave the same.
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal override void RollbackAsync()
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal override void SoftwareUpdateAsync()
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        internal override void SystemInformationAsync()
        {
            PostRequest(RequestTypes.NotAllowedRequest);
        }
    }
}
