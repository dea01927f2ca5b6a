using System;
using System.Collections.Generic;
using System.ComponentModel;
using SOLVEFEN.TimApi.Constants;
using SOLVEFEN.TimApi.Backends;
using SOLVEFEN.TimApi.Utility.Logger;
using SOLVEFEN.TimApi.Utility;
using SOLVEFEN.TimApi.Receipts;
using System.Threading;

namespace SOLVEFEN.TimApi
{
    /// <summary>
    /// The Terminal class represents a payment terminal.<br>
    /// 
    /// Most methods and properties can throw TimException if a terminal is disposed
    /// </summary>
    public class Terminal : IDisposable
    {
        #region Data-Variables

        /// <summary>
        /// When true, event handlers are run through AsyncOperation posts on the synchronization
        /// context captured when that operation was created. When false, they run directly on the
        /// thread that reports the completion or notification.
        /// </summary>
        public bool UseAsyncOperationInSyncContext { get; set; } = true;

        /// <summary>
        /// Created once together with the Terminal. Events that are not tied to a request
        /// (disconnect, status change, key press, errors, screenshots, VAS info, third-party data,
        /// deferred auth) are therefore posted to the context of the thread that constructed this
        /// instance. Nothing ever completes this operation, so it can be posted to repeatedly.
        /// </summary>
        internal readonly AsyncOperation m_AsyncOpStatus = AsyncOperationManager.CreateOperation(null);
        /// <summary>
        /// Replaced at the start of every request by backendAsync or backendSyncShared, so each
        /// request's completion goes to the context of the thread that started it. notifyRunning
        /// ends it with PostOperationCompleted when the matching request finishes.
        /// </summary>
        internal AsyncOperation m_AsyncOp;

        /// <summary>
        /// Set only by Dispose. After that, nearly every public member throws FieldAccessException.
        /// </summary>
        private bool isDisposed = false;
        /// <summary>
        /// Single request slot: at most one request, blocking or not, runs at a time, and NoRequest
        /// marks the slot as free. It is written through RunningRequest and RunningSyncRequest,
        /// except for the direct reset inside call().
        /// </summary>
        private RequestTypes m_RunningRequest = RequestTypes.NoRequest;
        /// <summary>
        /// True while the running request was started by a blocking method whose thread is waiting
        /// on m_signal for it.
        /// </summary>
        private bool m_RunningSyncRequest = false;

        /// <summary>
        /// These values are sent until the integrator sets others: posId and integratorId are "0",
        /// userId is 0.
        /// </summary>
        private string posId = "0";
        private int userId = 0;
        private string integratorId = "0";
        /// <summary>
        /// Held privately. The AllowedThirdPartyApps property copies the list on both get and set.
        /// </summary>
        private List<ThirdPartyApps> allowedThirdPartyApps = new List<ThirdPartyApps>();
        private List<EcrInfo> ecrData = new List<EcrInfo>();
        private PrintOptionList printOptions = new PrintOptionList();
        private List<MerchantOption> merchantOptions = new List<MerchantOption>();
        private AccessibilityOptionList accessibilityOptionList = new AccessibilityOptionList();
        private Dictionary<CustomerDataType, string> customerData = new Dictionary<CustomerDataType, string>();
        private int manufacturerFlags = 0;

        private Backend backend;
        private ImmutableTerminalSettings settings;
        private TransactionData transactionData;

        /// <summary>
        /// Result slots for blocking requests. notifyRunning writes a slot only when the completion
        /// belongs to the blocking request that is waiting. backendSync then reads the slot and
        /// resets it to default, so each value is handed out once. Asynchronous completions never
        /// write here; their data arrives only in the event arguments.
        /// </summary>
        private ActivateResponse lastActivateResponse = null;
        /// <summary>
        /// Error of the last blocking request. It is written before m_signal is released and
        /// cleared by backendSyncShared before being rethrown, so it never leaks into the next
        /// call.
        /// </summary>
        private TimException lastTimException = null;
        private BalanceResponse lastBalanceResponse;
        private CounterList lastCounterRequestList = null;
        private DeactivateResponse lastDeactivateResponse = null;
        /// <summary>
        /// Shared by Commit(amount), DccRates, Reconfig and Rollback. This works because only one
        /// request can hold the slot at a time.
        /// </summary>
        private PrintData lastPrintData = null;
        private HardwareInformationResponse lastHardwareInformation = null;
        private CardData lastInitTransactionInformation = null;
        private InitTransactionResponse lastInitTransactionWithDialogInformation = null;
        private ClientIdentificationResponse lastClientIdentificationResponse = null;
        private ReconciliationResponse lastReconciliationResponse = null;
        private ReceiptRequestResponse lastReceiptRequestResponse = null;
        private TransactionInfoRequestResponse lastTransactionInfoRequestResponse = null;
        /// <summary>
        /// After each blocking SoftwareUpdate it is reset to default(UpdateStatus). That equals
        /// Unknown only if Unknown has the value zero.
        /// </summary>
        private UpdateStatus lastUpdateStatus = UpdateStatus.Unknown;
        private SystemInformationResponse lastSystemInformationResponse = null;
        private TransactionResponse lastTransactionResponse = null;
        private ShowSignatureCaptureResponse lastShowSignatureCaptureResponse = null;
        private ShowDialogResponse lastShowDialogResponse = null;
        private BalanceInquiryResponse lastBalanceInquiryResponse = null;
        private List<CommandResponse> lastSendCardCommandResponse = null;
        private string lastRequestAliasResponse = null;
        private List<MobileTopupValue> lastMobileTopupIssuerInfoResponse = null;
        private MobileTopupData lastMobileTopupResponse = null;
        private TransactionInformation lastAgeCheckResponse = null;
        private CardData lastLoyaltyDataResponse = null;
        private VasCheckoutInformation lastFinishCheckoutResponse = null;
        private List<LoyaltyItem> lastProvideLoyaltyBasketResponse = null;
        private VasResult lastProvideVasResultResponse = null;
        
        /// <summary>
        /// Completion handshake for blocking calls: CommandCompleted sets it and
        /// WaitCommandComplete waits on it. Because it auto-resets, one Set releases exactly one
        /// wait and then rearms. A Set with no waiter stays pending and releases the next wait at
        /// once.
        /// </summary>
        private AutoResetEvent m_signal = new AutoResetEvent(false);

        //receiptformatter
        private ReceiptFormatter receiptFormatter = new NormalReceiptFormatter();
        /// <summary>
        /// One wrapper per AddListener call. The same listener added twice gets two wrappers and
        /// must be removed twice.
        /// </summary>
        private List<TerminalListenerWrapper> Listeners = new List<TerminalListenerWrapper>();

        /// <summary>
        /// Logger for TimApi.Terminal 
        /// </summary>
        public readonly Logger logger;
        /// <summary>
        /// The Loggername for TimApi.Terminal
        /// </summary>
        public static string LOGGER_NAME = "TimApi.Terminal";
        /// <summary>
        /// The Classname for TimApi.Terminal
        /// </summary>
        public static string CLASS_NAME = typeof(Terminal).FullName;

        #endregion

        #region Constructor

        /// <summary>
        /// The Constructor for the class
        /// </summary>
        /// <param name="settings"> Settings used for the connection.</param>
        public Terminal(TerminalSettings settings)
        {
            // The caller's settings are copied into an immutable snapshot, so later edits to the
            // TerminalSettings object do not affect this terminal. The logger is built from the
            // snapshot.
            this.settings = new ImmutableTerminalSettings(settings);
            this.logger = new Logger(LOGGER_NAME, this.settings);

            // The first Terminal created installs the shared static logger. Later instances leave
            // it in place until TimApiDispose clears it.
            if(Logger.StaticLogger == null)
            {
                Logger.StaticLogger = logger;
            }

            logger.entering(CLASS_NAME, "<constructor>");

            logger.info("Settings: " + settings);
            logger.info("TimApiBuildInfo: Version='" + InternalBuildInfo.VERSION + "' Date='" + InternalBuildInfo.DATE + "'");

            // The ecr list receives its two default entries before any backend is created.
            initEcrData();

            // Saferpay counts as configured only when terminal id, credentials and customer id are
            // all non-null and non-empty.
            bool hasSaferpayConfig = settings.SaferpayTerminalId != null && settings.SaferpayTerminalId.Length > 0 && settings.SaferpayCredentials != null && settings.SaferpayCredentials.Length > 0 && settings.SaferpayCustomerId != null && settings.SaferpayCustomerId.Length > 0;
            // Omnichannel counts as configured as soon as any one of key, secret or host URL is
            // non-empty. Since && binds tighter than ||, the first clause reads "key != null &&
            // key.Length > 0".
            bool hasOmnichannelConfig = settings.OmnichannelAPIKey != null && settings.OmnichannelAPIKey.Length > 0 || (settings.OmnichannelAPISecret != null && settings.OmnichannelAPISecret.Length > 0) || (settings.OmnichannelHostURL != null && settings.OmnichannelHostURL.Length > 0);

            // With connection mode NONE there is no physical terminal, so a remote backend is
            // required. Saferpay wins if both configurations are present.
            if(settings.ConnectionMode == ConnectionMode.NONE)
            {
                if(!hasSaferpayConfig && !hasOmnichannelConfig)
                {
                    // This is thrown after the logger exists. A failing first construction has
                    // therefore already installed Logger.StaticLogger.
                    throw new System.ArgumentException("Saferpay and Omnichannel parameters can not be empty if None connection mode is used");
                }
                else if(hasSaferpayConfig)
                {
                    // Omnichannel settings are ignored in this branch, even if present.
                    backend = new BackendSaferpay(this);
                }
                else if(hasOmnichannelConfig)
                {
                    backend = new BackendOgone(this);
                }
            } else
            {
                // With a real connection mode, any extra payment configuration wraps the terminal
                // in BackendRouting. The type string names the extra backend, again preferring
                // Saferpay.
                if (hasSaferpayConfig || hasOmnichannelConfig)
                {
                    // One of the two branches below always assigns, because the enclosing
                    // condition requires one of the flags.
                    string type = "";
                    if (hasSaferpayConfig)
                    {
                        type = "Saferpay";
                    } else if (hasOmnichannelConfig)
                    {
                        type = "Ogone";
                    }
                    //use backendrouting when terminal itself is configured + additional payconfig is added
                    backend = new BackendRouting(this, type);
                } else
                {
                     // Plain terminal connection with no remote payment configuration.
                     backend = new BackendSixml(this);
                }
            }
            logger.exiting(CLASS_NAME, "<constructor>");
        }
        #endregion

        #region Properties

        /// <summary>
        /// Getter for ImmutableTerminalSettings
        /// 
        /// The terminal must not be disposed
        /// </summary>
        public ImmutableTerminalSettings Settings
        {
            get
            {
                // The disposed check throws FieldAccessException. Every guarded member of this
                // class uses the same exception and message.
                if (isDisposed)
                {
                    throw new FieldAccessException("Terminal instance has been disposed");
                }

                return this.settings;
            }

        }

        /// <summary>
        /// Getter and Setter for posID
        /// which is the subsystem or application id within the
        /// integrator’s software, in order to avoid any double
        /// bookkeeping reference a transaction can be identified as
        /// belonging to one of the sales channels.
        /// 
        /// The terminal must not be disposed
        /// </summary>
        public string PosId
        {
            get
            {
                if (isDisposed)
                {
                    throw new FieldAccessException("Terminal instance has been disposed");
                }

                return posId;
            }
            set
            {
                if (isDisposed)
                {
                    throw new FieldAccessException("Terminal instance has been disposed");
                }

                posId = value;
            }
        }
        /// <summary>
        /// Getter and Setter for userId
        /// defines the operating person to achieve individual
        /// user based transaction processing, for example 5.
        /// 
        /// The terminal must not be disposed
        /// </summary>
        public int UserId
        {
            get
            {
                if (isDisposed)
                {
                    throw new FieldAccessException("Terminal instance has been disposed");
                }

                return userId;
            }
            set
            {
                if (isDisposed)
                {
                    throw new FieldAccessException("Terminal instance has been disposed");
                }

                userId = value;
            }
        }
        /// <summary>
        /// Getter and Setter for integratorId
        /// where each integrator of TIM (e.g. in POS terminals,
        /// LRS and RES) has to use a unique ID which is the same
        /// during the whole certification procedure.
        /// 
        /// The terminal must not be disposed
        /// </summary>
        public string IntegratorId
        {
            get
            {
                if (isDisposed)
                {
                    throw new FieldAccessException("Terminal instance has been disposed");
                }

                return integratorId;
            }
            set
            {
                if (isDisposed)
                {
                    throw new FieldAccessException("Terminal instance has been disposed");
                }
                integratorId = value;
            }
        }
        
        /// <summary>
        /// Getter and Setter for allowedThirdPartyApps
        /// list of third-party apps that can be used on the payment device.
        /// 
        /// The terminal must not be disposed
        /// </summary>
        public List<ThirdPartyApps> AllowedThirdPartyApps
        {
            get
            {
                if (isDisposed)
                {
                    throw new FieldAccessException("Terminal instance has been disposed");
                }
                // Returns a copy, so changing the returned list does not change the terminal. Use
                // the setter to replace the allowed apps.
                return new List<ThirdPartyApps>(allowedThirdPartyApps);
            }
            set
            {
                if (isDisposed)
                {
                    throw new FieldAccessException("Terminal instance has been disposed");
                }
                // Stores a copy of the given list. A null value makes the List constructor throw
                // ArgumentNullException before anything is replaced.
                allowedThirdPartyApps = new List<ThirdPartyApps>(value);
            }
        }

        /// <summary>
        /// Getter and Setter for ecrData
        /// contains information about the integrating EcrAP,
        /// especially manufacturer, product name and product version
        /// of the EcrAP as well as the EcrAP’s device operating system.
        /// 
        /// The terminal must not be disposed
        /// </summary>
        public List<EcrInfo> EcrData
        {
            get
            {
                if (isDisposed)
                {
                    throw new FieldAccessException("Terminal instance has been disposed");
                }

                // Returns the live list, not a copy. Changes made through it take effect
                // immediately, including removal of the default EftApi and Os entries.
                return ecrData;
            }
            set
            {
                if (isDisposed)
                {
                    throw new FieldAccessException("Terminal instance has been disposed");
                }

                // Replaces the whole list, including the defaults from initEcrData. AddEcrData
                // afterwards works on the new list.
                ecrData = value;
            }
        }
        /// <summary>
        /// Method to add Ecr Data
        /// 
        /// The terminal must not be disposed
        /// </summary>
        /// <param name="ecrInfo"></param>
        public void AddEcrData(EcrInfo ecrInfo)
        {
            // Unlike the property getters, this check runs before the entering trace is logged.
            if (isDisposed)
            {
                throw new FieldAccessException("Terminal instance has been disposed");
            }

            logger.entering(CLASS_NAME, "addEcrData", ecrInfo);
            // Replaces by type: the first existing entry with the same EcrInfoType is removed and
            // the new one is appended, so the replaced type moves to the end of the list.
            foreach (EcrInfo info in ecrData)
            {
                if (info.EcrInfoType == ecrInfo.EcrInfoType)
                {
                    ecrData.Remove(info);
                    // Leaving the loop right after Remove is required. Continuing a foreach over a
                    // modified List throws InvalidOperationException.
                    break;
                }
            }
            // Appended even when no entry of that type existed, so this also adds new types.
            ecrData.Add(ecrInfo);
            logger.exiting(CLASS_NAME, "addEcrData");
        }

        /// <summary>
        /// Getter and Setter for printOptions
        /// to select the printout mode to be received with each
        /// transaction response, such as full printing (EFT receipts,
        /// terminal receipts), no printing, or minimal printing (only
        /// EFT receipts).
        /// 
        /// The terminal must not be disposed
        /// </summary>
        public PrintOptionList PrintOptions
        {
            get
            {
                if (isDisposed)
                {
                    throw new FieldAccessException("Terminal instance has been disposed");
                }
                // Returns the live object, so changes made to it are seen by the terminal.
                return printOptions;
            }
            set
            {
                if (isDisposed)
                {
                    throw new FieldAccessException("Terminal instance has been disposed");
                }
                printOptions = value;
            }
        }
        /// <summary>
        /// Getter and Setter for MerchantOptions
        /// permit to enable or disable the display of the different options
        /// related to merchant rights such as cashback, tip, and voice
        /// authorisation via the terminal key interface during a selected
        /// finance transaction.
        /// 
        /// The terminal must not be disposed
        /// </summary>
        public List<MerchantOption> MerchantOptions
        {
            get
            {
                if (isDisposed)
                {
                    throw new FieldAccessException("Terminal instance has been disposed");
                }
                // Returns the live list; adding or removing options through it changes the
                // terminal's options directly.
                return merchantOptions;
            }
            set
            {
                if (isDisposed)
                {
                    throw new FieldAccessException("Terminal instance has been disposed");
                }
                merchantOptions = value;
            }
        }
        /// <summary>
        /// Getter and Setter for AccessibilityOptionList
        /// The option list as setting for
        /// accessibilityOptionList.
        /// 
        /// The terminal must not be disposed
        /// </summary>       
        public AccessibilityOptionList AccessibilityOptionList
        {
            get
            {
                if (isDisposed)
                {
                    throw new FieldAccessException("Terminal instance has been disposed");
                }

                // Live reference, the same as PrintOptions.
                return accessibilityOptionList;
            }
            set
            {
                if (isDisposed)
                {
                    throw new FieldAccessException("Terminal instance has been disposed");
                }
                accessibilityOptionList = value;
            }
        }
        /// <summary>
        /// Getter and Setter for customerData
        /// information of the customer, provided by the
        /// integrator. This may be used to anonymously identify a customer
        /// (depending on what data type it is) by merchant cards or to print
        /// payment tickets for vehicle fleet systems.
        /// 
        /// The terminal must not be disposed
        /// </summary>        
        public Dictionary<CustomerDataType, string> CustomerData
        {
            get
            {
                if (isDisposed)
                {
                    throw new FieldAccessException("Terminal instance has been disposed");
                }
                // Live dictionary: entries added through the returned reference are used without
                // calling the setter.
                return customerData;
            }
            set
            {
                if (isDisposed)
                {
                    throw new FieldAccessException("Terminal instance has been disposed");
                }
                logger.entering(CLASS_NAME, "setCustomerData", customerData);
                logger.info("customerData=" + customerData);
                // The whole dictionary is replaced; there is no merge with existing entries.
                customerData = value;
                logger.exiting(CLASS_NAME, "setCustomerData");
            }
        }
        /// <summary>
        /// Getter and Setter for manufacturerFlags
        /// to pass manufacturer-specific flags.
        /// 
        /// The terminal must not be disposed
        /// </summary>
        public int ManufacturerFlags
        {
            get
            {
                if (isDisposed)
                {
                    throw new FieldAccessException("Terminal instance has been disposed");
                }
                return manufacturerFlags;
            }
            set
            {
                if (isDisposed)
                {
                    throw new FieldAccessException("Terminal instance has been disposed");
                }
                manufacturerFlags = value;
            }
        }

        /// <summary>
        /// Getter and Setter for transactionData
        /// 
        /// The terminal must not be disposed
        /// </summary>
        public TransactionData TransactionData
        {
            get {
                if (isDisposed)
                {
                    throw new FieldAccessException("Terminal instance has been disposed");
                }
                
                // Created lazily, so the getter never returns null. Setting null only means a
                // fresh empty TransactionData is created on the next read.
                if(transactionData == null)
                {
                    transactionData = new TransactionData();
                }
                return transactionData; 
            }
            set
            {
                if (isDisposed)
                {
                    throw new FieldAccessException("Terminal instance has been disposed");
                }

                // Stores the given object itself; later changes the caller makes to it are seen
                // here.
                transactionData = value; 
            }
        }

        /// <summary>
        /// Getter for terminalstatus,
        /// equivalent to LastStatusResult.
        /// 
        /// The terminal must not be disposed
        /// </summary>
        public TerminalStatus TerminalStatus
        {
            get
            {
                if (isDisposed)
                {
                    throw new FieldAccessException("Terminal instance has been disposed");
                }

                // Read from the backend on every access; nothing is cached in this class.
                return backend.TerminalStatus;
            }
        }

        /// <summary>
        /// Getter for Brand List,
        /// equivalent to brands from the last TerminalStatus
        /// 
        /// The terminal must not be disposed
        /// </summary>
        public List<Brand> Brands
        {
            get
            {
                if (isDisposed)
                {
                    throw new FieldAccessException("Terminal instance has been disposed");
                }

                // Forwarded to the backend, like TerminalStatus.
                return backend.Brands;
            }
        }
        
        /// <summary>
        /// Getter for Feature List,
        /// equivalent to Features from the last terminalstatus
        /// </summary>
        public Features Features
        {
            get
            {
                if (isDisposed)
                {
                    throw new FieldAccessException("Terminal instance has been disposed");
                }

                // Backend value, read fresh on each access.
                return backend.Features;
            }
        }
        /// <summary>
        /// Getter for actSeqCounter,
        /// equivalent to the sequential number the terminal associated the last financial transaction with
        /// 
        /// The terminal must not be disposed
        /// </summary>
        public int ActSeqCounter
        {
            get
            {
                if (isDisposed)
                {
                    throw new FieldAccessException("Terminal instance has been disposed");
                }

                // Comes from the backend on every read; the terminal keeps no counter of its own.
                return backend.ActSeqCounter;
            }
        }
        /// <summary>
        /// Getter for ConfigData
        /// 
        /// The terminal must not be disposed
        /// </summary>
        public ConfigData ConfigData
        {
            get
            {
                if (isDisposed)
                {
                    throw new FieldAccessException("Terminal instance has been disposed");
                }

                // Read from the backend on each access.
                return backend.ConfigData;
            }
        }
        /// <summary>
        /// The TerminalId which is used for identifying when using API-Keys
        /// 
        /// The terminal must not be disposed
        /// </summary>
        public string TerminalId
        {
            get
            {
                if (isDisposed)
                {
                    throw new FieldAccessException("Terminal instance has been disposed");
                }

                // Any exception raised while reading backend.Features.TerminalId is swallowed, and
                // the property then yields null.
                try
                {
                    return backend.Features.TerminalId;
                } catch(Exception)
                {

                }
                // Reached only through the catch above.
                return null;
            }
        }
        /// <summary>
        /// Getter for License
        /// </summary>
        [Obsolete("Functionality removed.")]
        public byte[] License
        {
            get
            {
                // Always null.
                return null;
            }
        }
        internal RequestTypes RunningRequest { 
            get
            {
                return this.m_RunningRequest;
            }
            set
            {
                // A new request may be set only while the slot is free; resetting to NoRequest is
                // always allowed. A conflict is logged as SEVERE and reported as RequestPending.
                if (value != RequestTypes.NoRequest && m_RunningRequest != RequestTypes.NoRequest)
                {
                    this.logger.log(Level.SEVERE, string.Format("Request pending (pending {0}, value {1})", m_RunningRequest.ToString(), value.ToString()));
                    throw new TimException(ResultCode.RequestPending);
                }
                // Writing through this property never waits; callers must reset it themselves when
                // a start fails.
                this.m_RunningRequest = value;
                // Every assignment through this property marks the request as asynchronous, resets
                // included.
                this.m_RunningSyncRequest = false;
            }

        }
        internal RequestTypes RunningSyncRequest { 
            get
            {
                // Reports the running request only if a blocking call started it. Otherwise it
                // returns NoRequest, even while an asynchronous request is running.
                if(m_RunningSyncRequest) {
                    return this.m_RunningRequest;
                } else {
                    return RequestTypes.NoRequest;
                }
            }
            set
            {
                // Starting a blocking request needs the slot to be completely free, so it is also
                // refused while an asynchronous request runs.
                if (value != RequestTypes.NoRequest) {
                    if(m_RunningRequest != RequestTypes.NoRequest)
                    {
                        this.logger.log(Level.SEVERE, string.Format("Sync request pending (pending {0}, value {1})", m_RunningRequest.ToString(), value.ToString()));
                        throw new TimException(ResultCode.RequestPending);
                    } else
                    {
                        // The flag is set before the slot is written below; both change together
                        // in this setter.
                        m_RunningSyncRequest = true;
                    }
                } else
                {
                    // A reset clears both the flag and the running request.
                    m_RunningSyncRequest = false;
                }
                // Written after the checks, so a rejected start leaves the slot unchanged.
                this.m_RunningRequest = value;
            } 
        }

        #endregion

        #region General methods

        public void Dispose()
        {
            // Second and later calls return at once, so Dispose can be called repeatedly.
            if (isDisposed)
            {
                return;
            }

            // Listeners are cleared and the backend disposed inside the logging wrapper, so the
            // teardown is traced.
            this.logger.LogMethod(CLASS_NAME, "dispose", delegate
            {
                Listeners.Clear();
                backend.Dispose();
                // The flag is set before the wait handle is closed. WaitCommandComplete and
                // CommandCompleted called afterwards therefore skip the handle instead of touching
                // a closed one.
                isDisposed = true;

                // From here on, m_signal must not be waited on or set; both helpers check
                // isDisposed first.
                m_signal.Close();
            });
        }

        /// <summary>
        /// Static method for disposing the
        /// whole TimApi
        /// </summary>
        public static void TimApiDispose ()
        {
            // Static, so it affects all terminals. It logs only when a static logger exists.
            if (Logger.StaticLogger != null)
            {
                Logger.StaticLogger.info("TimApiDispose");
            }
            // Disposes the shared MessageHandler; Terminal instances are not disposed here.
            MessageHandler.Dispose();
            // The next Terminal constructed installs a new static logger.
            Logger.StaticLogger = null;
        }

        /// <summary>
        /// Static method to get the Version of the whole TimApi
        /// </summary>
        public static String TimApiVersion
        {
            get { return InternalBuildInfo.VERSION; }
        }

        private void initEcrData ()
        {
            // Rebuilds the list from scratch, so it always holds exactly these two entries
            // afterwards.
            ecrData.Clear();
            EcrInfo info = new EcrInfo();
            // First entry: the library itself, with its version taken from InternalBuildInfo.
            info.EcrInfoType = EcrInfoType.EftApi;
            info.EcrInfoName = "TIM API";
            info.EcrInfoVers = TimApiVersion;
            info.EcrInfoArchitecture = ".NET";
            info.EcrInfoManufacturerName = "Melrator";
            ecrData.Add(info);

            info = new EcrInfo();
            // Second entry: name, version and platform as reported by Environment.OSVersion at
            // construction time.
            info.EcrInfoType = EcrInfoType.Os;
            info.EcrInfoName = Environment.OSVersion.ToString();
            info.EcrInfoVers = Environment.OSVersion.Version.ToString();
            info.EcrInfoArchitecture = Environment.OSVersion.Platform.ToString();
            ecrData.Add(info);
        }

        private void notify<T>(string methodName, object argument, T eventHandler, SendOrPostCallback callback)
        {
            // Default direct-run block: invokes the callback with the argument on the current
            // thread.
            this.notify<T>(methodName, argument, eventHandler, callback, delegate
            {
                callback.Invoke(argument);
            });
        }
        private void notify<T>(string methodName, object argument, CodeBlock preprocessBlock, T eventHandler, SendOrPostCallback callback)
        {
            // Same default as above, but keeps the caller's preprocess block.
            this.notify<T>(methodName, argument, preprocessBlock, eventHandler, callback, delegate
            {
                callback.Invoke(argument);
            });
        }
        private void notify<T>(string methodName, object argument, T eventHandler, SendOrPostCallback callback, CodeBlock block)
        {
            // Supplies an empty preprocess block for callers that need none.
            this.notify<T>(methodName, argument, delegate { }, eventHandler, callback, block);
        }
        private void notify<T>(string methodName, object argument, CodeBlock preprocessBlock, T eventHandler, SendOrPostCallback callback, CodeBlock block)
        {
            this.logger.LogMethod(CLASS_NAME, methodName, delegate
            {
                // Used only for events that are not tied to a request; the request slot, result
                // fields and m_signal are never touched. With no subscriber, nothing runs, not
                // even preprocessBlock.
                if (eventHandler != null)
                {
                    // Runs on the notifying thread before the handler is posted or invoked.
                    preprocessBlock();
                    try
                    {
                        // Posts to m_AsyncOpStatus, the operation created with the terminal. The
                        // direct path runs block on the notifying thread instead.
                        if (UseAsyncOperationInSyncContext)
                        {
                            m_AsyncOpStatus.Post(callback, argument);
                        }
                        else
                        {
                            block();
                        }
                    }
                    catch (Exception e)
                    {
                        // Exceptions from posting, or from a handler in the direct path, are
                        // logged and not passed back to the notifier. A posted handler runs later,
                        // outside this catch.
                        this.logger.log(Level.SEVERE, methodName + " Failed in UserApplication", e);
                    }
                }
            },
            argument);
        }
        private void notifyRunning<T1, T2>(string methodName, TimException exception, RequestTypes requestType, CodeBlock storeResult, T1 eventHandler, SendOrPostCallback callback, T2 eventArgs, params object[] logData)
        {
            notifyRunning(methodName, exception, requestType, delegate { }, storeResult, eventHandler, callback, eventArgs, logData);
        }
        private void notifyRunning<T1, T2>(string methodName, TimException exception, RequestTypes requestType, CodeBlock preprocessBlock, CodeBlock storeResult, T1 eventHandler, SendOrPostCallback callback, T2 eventArgs, params object[] logArgs)
        {
            // Log arguments are the exception, the request type and the current blocking request,
            // followed by the caller's extras. For example, one extra gives an array of four.
            object[] args = new object[logArgs.Length + 3];
            args[0] = exception;
            args[1] = requestType;
            args[2] = RunningSyncRequest;
            if (logArgs.Length > 0)
            {
                logArgs.CopyTo(args, 3);
            }
            this.logger.LogMethod(CLASS_NAME, methodName, delegate
            {
                // Must be read before the callback. In the direct path the callback's call()
                // clears the slot, after which RunningSyncRequest would read NoRequest and the
                // waiting thread would never be released. In the posted path the handler may run
                // on another thread at any time after posting.
                bool syncRequest = RunningSyncRequest == requestType;
                // Runs whether or not a handler is subscribed.
                preprocessBlock();
                // With no subscriber nothing is posted, so no call() runs to clear the slot on the
                // handler path.
                if (eventHandler != null)
                {
                    if (UseAsyncOperationInSyncContext)
                    {
                        // The completion of the running request ends the per-request
                        // AsyncOperation. A completion of any other type is posted without ending
                        // it. Once PostOperationCompleted has been called, that operation accepts
                        // no more posts until the next request replaces it.
                        if (RunningRequest == requestType)
                        {
                            // Until the posted handler runs, the slot still holds this request.
                            // Starting another request in between is therefore refused with
                            // RequestPending.
                            m_AsyncOp.PostOperationCompleted(callback, eventArgs);
                        }
                        else
                        {
                            // The operation stays open, so a later completion of the running
                            // request can still end it.
                            m_AsyncOp.Post(callback, eventArgs);
                        }
                    }
                    else
                    {
                        // Direct path: the handler runs on the calling thread, before a blocking
                        // waiter is released below.
                        callback.Invoke(eventArgs);
                    }
                }
                // Only a completion for the waiting blocking call stores its result or error. Both
                // are written before CommandCompleted, so the waiter reads them after waking.
                if (syncRequest)
                {
                    if (exception == null)
                    {
                        lastTimException = null;
                        storeResult();
                    }
                    else
                    {
                        // The result slot is left untouched on failure; backendSyncShared throws
                        // before reading it.
                        lastTimException = exception;
                    }
                    // Releases the thread blocked in backendSyncShared; it is not reached for
                    // asynchronous requests.
                    CommandCompleted();
                }
            },
            args);
        }
        private void notifyRunning<T1, T2>(string methodName, TimException exception, RequestTypes requestType, T1 eventHandler, SendOrPostCallback callback, T2 eventArgs)
        {
            // For requests without a result: nothing is stored and no extra values are logged.
            notifyRunning<T1, T2>(methodName, exception, requestType, delegate { }, eventHandler, callback, eventArgs, new object[0]);
        }

        private void call(string methodName, CodeBlock block)
        {
            // Wraps a handler in the logger's method trace. Used for events that are not tied to a
            // request, so the slot is left alone.
            this.logger.LogMethod(CLASS_NAME, methodName, delegate
            {
                block();
            });
        }
        private void call(string methodName, RequestTypes resetTypeIfMatching, CodeBlock block)
        {
            this.logger.LogMethod(CLASS_NAME, methodName, delegate
            {
                // Frees the request slot before the user's handler runs, so a Completed handler
                // can start the next request without getting RequestPending. The slot is cleared
                // only if it still holds the matching type. The field is written directly, so the
                // synchronous flag keeps its value.
                if (m_RunningRequest == resetTypeIfMatching)
                {
                    m_RunningRequest = RequestTypes.NoRequest;
                }
                // The handler runs after the reset, so an exception it throws cannot leave the
                // slot occupied.
                block();
            });
        }
        private void backendAsync(string methodName, RequestTypes requestType, CodeBlock block, params object[] logArgs)
        {
            // Checked before logging, so no trace is written for a disposed terminal.
            if (isDisposed)
            {
                throw new FieldAccessException("Terminal instance has been disposed");
            }
            // Log arguments: the request type first, then the caller's extras.
            object[] args = new object[logArgs.Length + 1];
            args[0] = requestType;
            if (logArgs.Length > 0)
            {
                logArgs.CopyTo(args, 1);
            }
            this.logger.LogMethod(CLASS_NAME, methodName, delegate
            {
                // Rejects while any request, blocking or not, is running. Unlike the setter below,
                // this path throws without a SEVERE log line.
                if (this.RunningRequest != RequestTypes.NoRequest)
                {
                    throw new TimException(ResultCode.RequestPending);
                }
                // Claims the slot as an asynchronous request before the backend is called, so a
                // completion reported during block() already finds it.
                this.RunningRequest = requestType;
                try
                {
                    if (UseAsyncOperationInSyncContext)
                    {
                        // Captures the calling thread's SynchronizationContext for this request's
                        // completion event. Without one, AsyncOperationManager posts to the thread
                        // pool.
                        m_AsyncOp = AsyncOperationManager.CreateOperation(null);
                    }
                    block();
                }
                catch (Exception e)
                {
                    // If starting fails, the slot is freed before the exception propagates, so
                    // another request can be started.
                    this.RunningRequest = RequestTypes.NoRequest;
                    throw e;
                }
            },
            args);
        }
        private T backendSync<T>(string methodName, RequestTypes requestType, CodeBlock block, int timeoutMS, ref T resultSource, params object[] logArgs)
        {
            // Runs the blocking request. If it throws, the result field is not read and keeps its
            // value.
            backendSyncShared(methodName, requestType, block, timeoutMS, logArgs);
            // resultSource is passed by ref, so the reset below applies to the terminal's own
            // field.
            T rValue = resultSource;
            // Resets the field to default(T), null for references, so a later call cannot return a
            // stale value.
            resultSource = default(T);
            return rValue;
        }

        private void backendSync(string methodName, RequestTypes requestType, CodeBlock block, int timeoutMS, params object[] logArgs)
        {
            // For requests with no result; errors and timeouts are thrown the same way.
            backendSyncShared(methodName, requestType, block, timeoutMS, logArgs);
        }

        private void backendSyncShared(string methodName, RequestTypes requestType, CodeBlock block, int timeoutMS, params object[] logArgs)
        {
            // Checked before the trace begins, as in backendAsync.
            if (isDisposed)
            {
                throw new FieldAccessException("Terminal instance has been disposed");
            }
            object[] args = new object[logArgs.Length + 1];
            args[0] = requestType;
            if (logArgs.Length > 0)
            {
                logArgs.CopyTo(args, 1);
            }
            this.logger.LogMethod(CLASS_NAME, methodName, delegate
            {
                // Refuses while a blocking call is already waiting. An asynchronous request is
                // refused by the RunningSyncRequest setter below, which also logs it.
                if (this.RunningSyncRequest != RequestTypes.NoRequest)
                {
                    throw new TimException(ResultCode.RequestPending);
                }
                // Marked synchronous before the backend is called, so a completion arriving during
                // block() is already recognised and signals m_signal.
                RunningSyncRequest = requestType;
                try
                {
                    if (UseAsyncOperationInSyncContext)
                    {
                        // New operation for this request, capturing the calling thread's context
                        // for its Completed event.
                        m_AsyncOp = AsyncOperationManager.CreateOperation(null);
                    }
                    block();
                    // A timeoutMS of -1 waits without limit; Connect is the only caller that
                    // passes a limit, 72000 ms. A false result, which is also returned on a
                    // disposed terminal, becomes ApiTimeoutTerminal.
                    if (!WaitCommandComplete(timeoutMS))
                    {
                        throw new TimException(ResultCode.ApiTimeoutTerminal);
                    }
                    else if (lastTimException != null)
                    {
                        // The stored error is cleared before being rethrown, so the next blocking
                        // call does not see it.
                        TimException savedException = lastTimException;
                        lastTimException = null;
                        throw savedException;
                    }
                }
                finally
                {
                    // Always frees the slot and clears the synchronous flag, whether the call
                    // returned, timed out or failed. A completion arriving after this no longer
                    // counts as synchronous and stores nothing.
                    RunningSyncRequest = RequestTypes.NoRequest;
                }
            },
            args);
        }

        private void backendNotify(string methodName, CodeBlock block, bool throwOnFail = true, params object[] logArgs)
        {
            // Fire-and-forget calls neither check nor claim the request slot, so they can be
            // issued while another request is running; Cancel goes through here. The disposed
            // check throws regardless of throwOnFail.
            if (isDisposed) {
                throw new FieldAccessException("Terminal instance has been disposed");
            }
            this.logger.LogMethod(CLASS_NAME, methodName, delegate {
                try {
                    block();
                } catch (Exception e) {
                    // With throwOnFail false the failure is only logged as SEVERE, and the caller
                    // sees a normal return.
                    if(throwOnFail)
                    {
                        throw e;
                    } else
                    {
                        this.logger.log(Level.SEVERE, methodName + " Failed", e);
                    }
                }
            },
            logArgs);
        }
        private void funcAllowed(string methodName, CodeBlock<bool> block)
        {
            // Asks the backend whether the function is available. If not, ApiFunctionDisallowed is
            // thrown before anything is sent. This runs before backendNotify, so no disposed check
            // precedes the backend query.
            if (block())
            {
                return;
            }
            else
            {
                // Logged as info, then followed by an exiting trace for the method.
                this.logger.info(methodName + ": ApiFunctionDisallowed");
                this.logger.exiting(CLASS_NAME, methodName);
                throw new TimException(ResultCode.ApiFunctionDisallowed);
            }
        }
        #endregion

        /// <summary>
        /// Parameterless bodies passed to the helpers. CodeBlock&lt;T&gt; returns a value, which
        /// funcAllowed uses.
        /// </summary>
        private delegate void CodeBlock();
        private delegate T CodeBlock<T>();

        /// <summary>
        /// Delegate for ConnectCompleted event
        /// </summary>
        public delegate void ConnectCompletedHandler(object sender, TimException exception);
        /// <summary>
        /// Delegate for Disconnected event
        /// </summary>
        public delegate void DisconnectedHandler(object sender, TimException exception);
        /// <summary>
        /// Delegate for TerminalStatusChanged event
        /// </summary>
        public delegate void TerminalStatusChangedHandler(object sender, TerminalStatus status);
        /// <summary>
        /// Delegate for activateCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="activateCompletedEventArgs"></param>
        public delegate void ActivateCompletedEventHandler(object sender, ActivateCompletedEventArgs activateCompletedEventArgs);
        /// <summary>
        /// Delegate for applicationInformationCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="applicationInformationEventArgs"></param>
        public delegate void ApplicationInformationCompletedEventHandler(object sender, ApplicationInformationCompletedEventArgs applicationInformationEventArgs);
        /// <summary>
        /// Delegate for balanceCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="balanceCompletedEventArgs"></param>
        public delegate void BalanceCompletedEventHandler(object sender, BalanceCompletedEventArgs balanceCompletedEventArgs);
        /// <summary>
        /// Delegate for changeSettingsCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="changeSettingsEventArgs"></param>
        public delegate void ChangeSettingsCompletedEventHandler(object sender, ChangeSettingsCompletedEventArgs changeSettingsEventArgs);
        /// <summary>
        /// Delegate for commitCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="commitEventArgs"></param>
        public delegate void CommitCompletedEventHandler(object sender, CommitCompletedEventArgs commitEventArgs);
        /// <summary>
        /// Delegate for counterRequestCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="counterRequestCompletedEventArgs"></param>
        public delegate void CounterRequestCompletedEventHandler(object sender, CounterRequestCompletedEventArgs counterRequestCompletedEventArgs);
        /// <summary>
        /// Delegate for deactivateCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="deactivateCompletedEventArgs"></param>
        public delegate void DeactivateCompletedEventHandler(object sender, DeactivateCompletedEventArgs deactivateCompletedEventArgs);
        /// <summary>
        /// Delegate for dccRatesCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="dccRatesCompletedEventArgs"></param>
        public delegate void DccRatesCompletedEventHandler(object sender, DccRatesCompletedEventArgs dccRatesCompletedEventArgs);
        /// <summary>
        /// Delegate for hardwareInformationCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="hardwareInformationEventArgs"></param>
        public delegate void HardwareInformationCompletedEventHandler(object sender, HardwareInformationCompletedEventArgs hardwareInformationEventArgs);
        /// <summary>
        /// Delegate for initTransactionCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="initTransactionEventArgs"></param>
        public delegate void InitTransactionCompletedEventHandler(object sender, InitTransactionCompletedEventArgs initTransactionEventArgs);
        /// <summary>
        /// Delegate for initTransactionWithDialogCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public delegate void InitTransactionWithDialogCompletedEventHandler(object sender, InitTransactionWithDialogCompletedEventArgs args);
        /// <summary>
        /// Delegate for clientIdentificationCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public delegate void ClientIdentificationCompletedEventHandler(object sender, ClientIdentificationCompletedEventArgs args);
        /// <summary>
        /// Delegate for loginCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="loginEventArgs"></param>
        public delegate void LoginCompletedEventHandler(object sender, LoginCompletedEventArgs loginEventArgs);
        /// <summary>
        /// Delegate for logoutCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="logoutEventArgs"></param>
        public delegate void LogoutCompletedEventHandler(object sender, LogoutCompletedEventArgs logoutEventArgs);
        /// <summary>
        /// Delegate for rebootCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="rebootEventArgs"></param>
        public delegate void RebootCompletedEventHandler(object sender, RebootCompletedEventArgs rebootEventArgs);
        /// <summary>
        /// Delegate for reconciliationCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="reconciliationCompletedEventArgs"></param>
        public delegate void ReconciliationCompletedEventHandler(object sender, ReconciliationCompletedEventArgs reconciliationCompletedEventArgs);
        /// <summary>
        /// Delegate for receiptRequestCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="receiptRequestCompletedEventArgs"></param>
        public delegate void ReceiptRequestCompletedEventHandler(object sender, ReceiptRequestCompletedEventArgs receiptRequestCompletedEventArgs);
        /// <summary>
        /// Delegate for transactionInfoRequestCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public delegate void TransactionInfoRequestCompletedEventHandler(object sender, TransactionInfoRequestCompletedEventArgs args);
        /// <summary>
        /// Delegate for reconfigCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="reconfigCompletedEventArgs"></param>
        public delegate void ReconfigCompletedEventHandler(object sender, ReconfigCompletedEventArgs reconfigCompletedEventArgs);
        /// <summary>
        /// Delegate for rollbackCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="rollbackCompletedEventArgs"></param>
        public delegate void RollbackCompletedEventHandler(object sender, RollbackCompletedEventArgs rollbackCompletedEventArgs);
        /// <summary>
        /// Delegate for softwareUpdateCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="softwareUpdateCompletedEventArgs"></param>
        public delegate void SoftwareUpdateCompletedEventHandler(object sender, SoftwareUpdateCompletedEventArgs softwareUpdateCompletedEventArgs);

        /// <summary>
        /// Delegate for systemInformationCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="systemInformationCompletedEventArgs"></param>
        public delegate void SystemInformationCompletedEventHandler(object sender, SystemInformationCompletedEventArgs systemInformationCompletedEventArgs);
        /// <summary>
        /// Delegate for transactionCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="transactionCompletedEventArgs"></param>
        public delegate void TransactionCompletedEventHandler(object sender, TransactionCompletedEventArgs transactionCompletedEventArgs);
        /// <summary>
        /// Delegate for openReaderCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="openReaderEventArgs"></param>
        public delegate void OpenReaderCompletedEventHandler(object sender, OpenReaderCompletedEventArgs openReaderEventArgs);
        /// <summary>
        /// Delegate for closeReaderCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="closeReaderEventArgs"></param>
        public delegate void CloseReaderCompletedEventHandler(object sender, CloseReaderCompletedEventArgs closeReaderEventArgs);
        /// <summary>
        /// Delegate for ejectCardCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ejectCardEventArgs"></param>
        public delegate void EjectCardCompletedEventHandler(object sender, EjectCardCompletedEventArgs ejectCardEventArgs);
        /// <summary>
        /// Delegate for openMaintenanceWindowCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="openMaintenanceWindowEventArgs"></param>
        public delegate void OpenMaintenanceWindowCompletedEventHandler(object sender, OpenMaintenanceWindowCompletedEventArgs openMaintenanceWindowEventArgs);
        /// <summary>
        /// Delegate for closeMaintenanceWindowCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="closeMaintenanceWindowEventArgs"></param>
        public delegate void CloseMaintenanceWindowCompletedEventHandler(object sender, CloseMaintenanceWindowCompletedEventArgs closeMaintenanceWindowEventArgs);
        /// <summary>
        /// Delegate for activateServiceMenuCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="activateServiceMenuEventArgs"></param>
        public delegate void ActivateServiceMenuCompletedEventHandler(object sender, ActivateServiceMenuCompletedEventArgs activateServiceMenuEventArgs);
        /// <summary>
        /// Delegate for loyaltyDataCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="loyaltyDataEventArgs"></param>
        public delegate void LoyaltyDataCompletedEventHandler(object sender, LoyaltyDataCompletedEventArgs loyaltyDataEventArgs);
        /// <summary>
        /// Delegate for startCheckoutCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="startCheckoutEventArgs"></param>
        public delegate void StartCheckoutCompletedEventHandler(object sender, StartCheckoutCompletedEventArgs startCheckoutEventArgs);
        /// <summary>
        /// Delegate for finishCheckoutCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="finishCheckoutEventArgs"></param>
        public delegate void FinishCheckoutCompletedEventHandler(object sender, FinishCheckoutCompletedEventArgs finishCheckoutEventArgs);
        /// <summary>
        /// Delegate for provideLoyaltyBasketCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="provideLoyaltyBasketEventArgs"></param>
        public delegate void ProvideLoyaltyBasketCompletedEventHandler(object sender, ProvideLoyaltyBasketCompletedEventArgs provideLoyaltyBasketEventArgs);

        /// <summary>
        /// Delegate for provideVasResultCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public delegate void ProvideVasResultCompletedEventHandler(object sender, ProvideVasResultCompletedEventArgs args);

        /// <summary>
        /// Delegate for openDialogModeCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="openDialogModeEventArgs"></param>
        public delegate void OpenDialogModeCompletedEventHandler(object sender, OpenDialogModeCompletedEventArgs openDialogModeEventArgs);
        /// <summary>
        /// Delegate for closeDialogModeCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="closeDialogModeEventArgs"></param>
        public delegate void CloseDialogModeCompletedEventHandler(object sender, CloseDialogModeCompletedEventArgs closeDialogModeEventArgs);
        /// <summary>
        /// Delegate for showSignatureCaptureCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="showSignatureCaptureEventArgs"></param>
        public delegate void ShowSignatureCaptureCompletedEventHandler(object sender, ShowSignatureCaptureCompletedEventArgs showSignatureCaptureEventArgs);
        /// <summary>
        /// Delegate for showDialogCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="showDialogEventArgs"></param>
        public delegate void ShowDialogCompletedEventHandler(object sender, ShowDialogCompletedEventArgs showDialogEventArgs);
        /// <summary>
        /// Delegate for balanceInquiryCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="balanceInquiryEventArgs"></param>
        public delegate void BalanceInquiryCompletedEventHandler(object sender, BalanceInquiryCompletedEventArgs balanceInquiryEventArgs);
        /// <summary>
        /// Delegate for sendCardCommandCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="sendCardDataEventArgs"></param>
        public delegate void SendCardCommandCompletedEventHandler(object sender, SendCardCommandCompletedEventArgs sendCardDataEventArgs);
        /// <summary>
        /// Delegate for printOnTerminalCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public delegate void PrintOnTerminalCompletedEventHandler(object sender, PrintOnTerminalCompletedEventArgs args);
        /// <summary>
        /// Delegate for requestAliasCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="requestAliasEventArgs"></param>
        public delegate void RequestAliasCompletedEventHandler(object sender, RequestAliasCompletedEventArgs requestAliasEventArgs);
        /// <summary>
        /// Delegate for deviceMaintenanceCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public delegate void DeviceMaintenanceCompletedEventHandler(object sender, DeviceMaintenanceCompletedEventArgs args);
        /// <summary>
        /// Delegate for mobileTopupIssuerInfoCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public delegate void MobileTopupIssuerInfoCompletedEventHandler(object sender, MobileTopupIssuerInfoCompletedEventArgs args);
        /// <summary>
        /// Delegate for mobileTopupCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public delegate void MobileTopupCompletedEventHandler(object sender, MobileTopupCompletedEventArgs args);
        /// <summary>
        /// Delegate for ageCheckCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public delegate void AgeCheckCompletedEventHandler(object sender, AgeCheckCompletedEventArgs args);

        /// <summary>
        /// Base event arguments for completed requests
        /// </summary>
        public class RequestCompletedEventArgs : AsyncCompletedEventArgs
        {
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="excp"></param>
            /// <param name="type"></param>
            public RequestCompletedEventArgs(TimException excp, RequestTypes type) : base(excp, false, null)
            {
                // The exception is also passed to AsyncCompletedEventArgs as Error, so Error and
                // TimError are the same object. Cancelled is always false and UserState is always
                // null.
                TimError = excp;
                RequestType = type;
            }
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="type"></param>
            public RequestCompletedEventArgs(RequestTypes type) : base(null, false, null)
            {
                // Success form: both Error and TimError are null.
                TimError = null;
                RequestType = type;
            }
            /// <summary>
            /// The error of the request, if any
            /// </summary>
            public TimException TimError { get; }
            /// <summary>
            /// The type of the request
            /// </summary>
            public RequestTypes RequestType { get; }
            /// <summary>
            /// String representation
            /// </summary>
            public override string ToString()
            {
                // For example, a successful balance gives "RequestCompleted [
                // RequestType=Balance]". On failure, " TimError=" and the exception text are
                // inserted before the "]".
                string text = "RequestCompleted [";
                text = text + " RequestType=" + RequestType.ToString();
                if (TimError != null)
                {
                    text = text + " TimError=" + TimError.ToString();
                }
                text += "]";
                return text;
            }
        }

        /// <summary>
        /// Event invoked when a deferred auth was completed
        /// </summary>
        public event DeferredAuthEventHandler DeferredAuth;
        /// <summary>
        /// Delegate for deferredAuth event
        /// </summary>
        public delegate void DeferredAuthEventHandler(object sender, TransactionResponse response);

        /// <summary>
        /// Callback for KeyPressed Event
        /// </summary>
        public event KeyPressedEventHandler KeyPressed;
        /// <summary>
        /// Delegate for keyPressed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public delegate void KeyPressedEventHandler(object sender, KeyPressedNotificationArgs args);
        /// <summary>
        /// Argument for KeyPressed Event
        /// 
        /// Contains the Reason
        /// </summary>
        public class KeyPressedNotificationArgs
        {
            /// <summary>
            /// Reason for closing screenshot mode
            /// </summary>
            public readonly Reason Reason;
            public KeyPressedNotificationArgs(Reason reason)
            {
                Reason = reason;
            }
        }

        /// <summary>
        /// Event invoked when the license is changed
        /// </summary>
        [Obsolete("Functionality removed.")]
        public event LicenseChangedEventHandler LicenseChanged;
        /// <summary>
        /// Delegate for licenseChanged event
        /// </summary>
        /// <param name="sender"></param>
        [Obsolete("Functionality removed.")]
        public delegate void LicenseChangedEventHandler(object sender);

        internal void notifyConnectCompleted(TimException exception)
        {
            // Connect has no result. The exception itself is passed as the event argument, and
            // ConnectCompletedThread casts it back. Going through notifyRunning releases a
            // blocking Connect.
            this.notifyRunning("notifyConnectCompleted", exception, RequestTypes.Connect, ConnectCompleted, ConnectCompletedThread, exception);
        }
        /// <summary>
        /// Event invoked when connect is completed
        /// </summary>
        public event ConnectCompletedHandler ConnectCompleted;
        private void ConnectCompletedThread (object operationState)
        {
            // Frees a Connect slot before the handler runs, as for every request-bound event.
            call("ConnectCompleted", RequestTypes.Connect, delegate {
                if (ConnectCompleted != null)
                {
                    // "as TimException" yields null for a successful connect, so handlers see null
                    // as success.
                    ConnectCompleted(this, operationState as TimException);
                }
            });
        }
        internal void notifyDisconnected(TimException exception)
        {
            // Disconnection is not tied to a request. It neither frees the slot nor releases a
            // blocking call waiting on m_signal.
            this.notify("notifyDisconnected", exception, Disconnected, new SendOrPostCallback(DisconnectedThread));
        }
        /// <summary>
        /// Event invoked when the device disconnects
        /// </summary>
        public event DisconnectedHandler Disconnected;
        private void DisconnectedThread (object operationState)
        {
            // No slot reset here, unlike the request-bound handlers.
            call("DisconnectedThread", delegate {
                if (Disconnected != null)
                {
                    Disconnected(this, operationState as TimException);
                }
                });
        }
        internal void notifyTerminalStatusChanged(TerminalStatus status)
        {
            // Posted on the construction-time operation; independent of any running request.
            this.notify("notifyTerminalStatusChanged", status, TerminalStatusChanged, new SendOrPostCallback(OnTerminalStatusThread));
        }
        /// <summary>
        /// Event invoked when terminal status changes
        /// </summary>
        public event TerminalStatusChangedHandler TerminalStatusChanged;
        private void OnTerminalStatusThread(object operationState)
        {
            call("OnTerminalStatusThread", delegate {
                if (TerminalStatusChanged != null)
                {
                    TerminalStatusChanged(this, operationState as TerminalStatus);
                }
            });
        }

        /// <summary>
        /// Method for activating TIM.
        /// 
        /// Synchronous
        /// </summary>
        /// <returns> ActivateResponse </returns>
        public ActivateResponse Activate()
        {
            // Blocks with no time limit (-1) until notifyActivateCompleted. Returns the response
            // once and clears lastActivateResponse.
            return backendSync("Activate", RequestTypes.Activate, delegate {
                this.backend.ActivateAsync();
            }, -1, ref lastActivateResponse);
        }

        /// <summary>
        /// Method for activating
        /// Asynchronous
        /// </summary>
        public void ActivateAsync()
        {
            // Returns as soon as the request is sent; the response arrives only through
            // ActivateCompleted.
            backendAsync("ActivateAsync", RequestTypes.Activate, delegate {
                this.backend.ActivateAsync();
            });
        }

        /// <summary>
        /// Event invoked when the activation was completed
        /// </summary>
        public event ActivateCompletedEventHandler ActivateCompleted;
        internal void notifyActivateCompleted(TimException exception, ActivateResponse data)
        {
            // The store block runs only when this completion belongs to a waiting Activate.
            // Asynchronous callers get the data only through the event arguments.
            this.notifyRunning("notifyActivateCompleted", exception, RequestTypes.Activate, delegate {
                lastActivateResponse = data;
            }, ActivateCompleted, ActivateCompletedThread, new ActivateCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.Activate), data), data);
        }
        private void ActivateCompletedThread(object eventArgs)
        {
            // The event is read again here, so a handler removed after posting is not called.
            call("ActivateCompletedThread", RequestTypes.Activate, delegate {
                if (ActivateCompleted != null)
                {
                    ActivateCompleted(this, eventArgs as ActivateCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// Event arguments for completedEvent objects
        /// </summary>
        /// <param name="activateResponse"> ActivateResponse. </param>
        public class ActivateCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The ActivateResponse
            /// </summary>
            public readonly ActivateResponse ActivateResponse;
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            /// <param name="activateResponse"></param>
            public ActivateCompletedEventArgs(RequestCompletedEventArgs args, ActivateResponse activateResponse) : base(args.TimError, args.RequestType)
            {
                this.ActivateResponse = activateResponse;
            }
        }

        /// <summary>
        /// Method for requesting application information
        /// 
        /// Synchronous
        /// </summary>
        public void ApplicationInformation()
        {
            // No result: returns once the completion signals, or throws the error it carried.
            backendSync("ApplicationInformation", RequestTypes.ApplicationInformation, delegate {
                this.backend.ApplicationInformationAsync();
            }, -1);
        }
        /// <summary>
        /// Method for requesting application information
        /// Asynchronous
        /// </summary>
        public void ApplicationInformationAsync()
        {
            // Asynchronous counterpart; completion arrives only through
            // ApplicationInformationCompleted.
            backendAsync("ApplicationInformationAsync", RequestTypes.ApplicationInformation, delegate {
                this.backend.ApplicationInformationAsync();
            });
        }

        /// <summary>
        /// Event invoked when requesting application information is completed
        /// </summary>
        public event ApplicationInformationCompletedEventHandler ApplicationInformationCompleted;
        internal void notifyApplicationInformationCompleted(TimException exception)
        {
            // Uses the no-result overload of notifyRunning, so nothing is stored.
            this.notifyRunning("notifyApplicationInformationCompleted", exception, RequestTypes.ApplicationInformation, ApplicationInformationCompleted, ApplicationInformationCompletedThread, new ApplicationInformationCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.ApplicationInformation)));
        }
        private void ApplicationInformationCompletedThread(object eventArgs)
        {
            // Clears the ApplicationInformation slot before the handler runs.
            call("ApplicationInformationCompletedThread", RequestTypes.ApplicationInformation, delegate {
                if(this.ApplicationInformationCompleted != null)
                {
                    this.ApplicationInformationCompleted(this, eventArgs as ApplicationInformationCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// Event arguments for completedEvent objects
        /// </summary>
        public class ApplicationInformationCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            public ApplicationInformationCompletedEventArgs(RequestCompletedEventArgs args) : base(args.TimError, args.RequestType)
            {

            }
        }

        /// <summary>
        /// 
        /// Method for balancing the terminal and the acquirer
        /// 
        /// Synchronous
        /// </summary>
        /// <returns> BalanceResponse </returns>
        public BalanceResponse Balance ()
        {
            // The response is taken from lastBalanceResponse, which is reset after reading.
            return this.backendSync("Balance", RequestTypes.Balance, delegate {
                this.backend.BalanceAsync();
            }, -1, ref this.lastBalanceResponse);
        }
        /// <summary>
        /// Method for balancing the terminal and the acquirer
        /// 
        /// Asynchronous
        /// </summary>
        public void BalanceAsync ()
        {
            // Claims the Balance slot; a second balance before completion gets RequestPending.
            backendAsync("BalanceAsync", RequestTypes.Balance, delegate {
                this.backend.BalanceAsync();
            });
        }

        /// <summary>
        /// Event invoked when balance is complete
        /// </summary>
        public event BalanceCompletedEventHandler BalanceCompleted;
        internal void notifyBalanceCompleted(TimException exception, BalanceResponse data)
        {
            // Written only for a waiting Balance, before the waiter is released.
            this.notifyRunning("notifyBalanceCompleted", exception, RequestTypes.Balance, delegate {
                this.lastBalanceResponse = data;
            }, BalanceCompleted, BalanceCompletedThread, new BalanceCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.Balance), data), data);
        }
        private void BalanceCompletedThread(object eventArgs)
        {
            // Frees the Balance slot ahead of the handler, so the handler may chain another
            // request.
            call("BalanceCompletedThread", RequestTypes.Balance, delegate {
                if (BalanceCompleted != null)
                {
                    BalanceCompleted(this, eventArgs as BalanceCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// Event arguments for completedEvents objects
        /// </summary>
        /// <param name="balanceResponse"> BalanceResponse. </param>
        public class BalanceCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The BalanceResponse
            /// </summary>
            public readonly BalanceResponse BalanceResponse;
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            /// <param name="balanceResponse"></param>
            public BalanceCompletedEventArgs(RequestCompletedEventArgs args, BalanceResponse balanceResponse) : base(args.TimError, args.RequestType)
            {
                this.BalanceResponse = balanceResponse;
            }
        }

        /// <summary>
        /// 
        /// Method for canceling all the processes being operative in the
        /// corresponding terminal.
        /// 
        /// </summary>
        public void Cancel ()
        {
            // Sent outside the request slot, so it is accepted while a request is running. A
            // failure is only logged.
            backendNotify("Cancel", delegate {
                this.backend.Cancel();
            }, false);
        }
        /// <summary>
        /// Method for canceling all the processes being operative in the
        /// corresponding terminal with a silent canceling.
        /// 
        /// </summary>
        /// <param name="silent">if the cancel won't be acknowledged by a beep</param>
        /// <param name="retainCard">if the card should be retained</param>
        public void Cancel(bool silent, bool retainCard)
        {
            // silent and retainCard are also recorded as log arguments.
            backendNotify("Cancel(silent,retainCard)", delegate {
                this.backend.Cancel(silent, retainCard);
            }, false, silent, retainCard);
        }

        /// <summary>
        /// Method for changing multiple settings at the same time
        /// 
        /// Synchronous
        /// </summary>
        /// <param name="settings"> List of Settings</param>
        public void ChangeSettings (List<Setting> settings)
        {
            // Blocks without limit; there is no result to return, only an error to throw.
            backendSync("ChangeSettings", RequestTypes.ChangeSettings, delegate {
                this.backend.ChangeSettingsAsync(settings);
            }, -1, settings);
        }
        /// <summary>
        /// Method for changing multiple settings at the same time
        /// 
        /// Asynchronous
        /// </summary>
        /// <param name="settings"> List of Settings</param>
        public void ChangeSettingsAsync (List<Setting> settings)
        {
            // The settings list is logged as an argument of the call.
            backendAsync("ChangeSettingsAsync(List<Setting>)", RequestTypes.ChangeSettings, delegate {
                this.backend.ChangeSettingsAsync(settings);
            }, settings);
        }

        /// <summary>
        /// Event invoked when change settings is completed
        /// </summary>
        public event ChangeSettingsCompletedEventHandler ChangeSettingsCompleted;
        internal void notifyChangeSettingsCompleted(TimException exception)
        {
            // No result to store; only the error, if any, is passed on.
            this.notifyRunning("notifyChangeSettingsCompleted", exception, RequestTypes.ChangeSettings, ChangeSettingsCompleted, ChangeSettingsCompletedThread, new ChangeSettingsCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.ChangeSettings)));
        }
        private void ChangeSettingsCompletedThread(object eventArgs)
        {
            call("ChangeSettings", RequestTypes.ChangeSettings, delegate {
                if (ChangeSettingsCompleted != null)
                {
                    ChangeSettingsCompleted(this, eventArgs as ChangeSettingsCompletedEventArgs);
                }
                });
        }
        /// <summary>
        /// Event arguments for completedEvent objects
        /// </summary>
        public class ChangeSettingsCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            public ChangeSettingsCompletedEventArgs(RequestCompletedEventArgs args) : base(args.TimError, args.RequestType)
            {

            }
        }

        /// <summary>
        /// Method for committing the last transaction.
        /// 
        /// Synchronous
        /// </summary>
        public void Commit ()
        {
            // Commit and Commit(amount) share the Commit request type, so neither can start while
            // the other is running.
            backendSync("Commit", RequestTypes.Commit, delegate {
                this.backend.CommitAsync();
            }, -1);
        }
        /// <summary>
        /// Method for committing the last transaction.
        /// 
        /// Asynchronous
        /// </summary>
        public void CommitAsync ()
        {
            backendAsync("CommitAsync", RequestTypes.Commit, delegate {
                this.backend.CommitAsync();
            });
        }
        /// <summary>
        /// Method for committing the last transaction.
        /// 
        /// Synchronous
        /// </summary>
        /// <param name="amount"> Amount of the transaction </param>
        /// <returns> PrintData </returns>
        public PrintData Commit(Amount amount)
        {
            // Returns the PrintData from the shared lastPrintData field and resets that field.
            return backendSync("Commit(amount)", RequestTypes.Commit, delegate {
                this.backend.CommitAsync(amount);
            }, -1, ref this.lastPrintData, amount);
        }
        /// <summary>
        /// Method for committing the last transaction.
        /// 
        /// Asynchronous
        /// </summary>
        /// <param name="amount"> Amount of the transaction </param>
        public void CommitAsync(Amount amount)
        {
            // Same request type as the parameterless form; the amount is logged.
            backendAsync("CommitAsync(amount)", RequestTypes.Commit, delegate {
                this.backend.CommitAsync(amount);
            }, amount);
        }

        /// <summary>
        /// Event invoked when committing the last
        /// transaction is completed, returns the PrintData
        /// </summary>
        public event CommitCompletedEventHandler CommitCompleted;
        internal void notifyCommitCompleted (TimException exception, PrintData data)
        {
            // Also written for the parameterless blocking Commit, which neither reads nor resets
            // it. The next PrintData-returning blocking call overwrites it on success before
            // reading.
            this.notifyRunning("notifyCommitCompleted", exception, RequestTypes.Commit, delegate {
                this.lastPrintData = data;
            }, CommitCompleted, CommitCompletedThread, new CommitCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.Commit), data), data);
        }
        private void CommitCompletedThread (object eventArgs)
        {
            call("CommitCompleted", RequestTypes.Commit, delegate {
                if (CommitCompleted != null)
                {
                    CommitCompleted(this, eventArgs as CommitCompletedEventArgs);
                }
                });
        }
        /// <summary>
        /// Event arguments for completedEvent objects
        /// </summary>
        /// <param name="printData"> PrintData. </param>
        public class CommitCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The PrintData
            /// </summary>
            public readonly PrintData PrintData;
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            /// <param name="printData"></param>
            public CommitCompletedEventArgs(RequestCompletedEventArgs args, PrintData printData) : base(args.TimError, args.RequestType)
            {
                this.PrintData = printData;
            }
        }

        /// <summary>
        /// Method for requesting the terminal to connect.
        /// 
        /// Synchronous
        /// </summary>
        public void Connect()
        {
            // The only blocking call with a finite wait: 72000 ms, that is 72 s. After that,
            // ApiTimeoutTerminal is thrown and the slot freed, even if the terminal answers later.
            backendSync("Connect", RequestTypes.Connect, delegate {
                this.backend.ConnectAsync();
            }, 72000);
        }
        /// <summary>
        /// Method for requesting the terminal to connect.
        /// 
        /// Asynchronous
        /// </summary>
        public void ConnectAsync ()
        {
            // No timeout on the asynchronous path; the slot stays claimed until the completion.
            backendAsync("ConnectAsync", RequestTypes.Connect, delegate {
                this.backend.ConnectAsync();
            });
        }
        
        /// <summary>
        /// Method for requesting the counters
        /// 
        /// Synchronous
        /// </summary>
        /// <param name="type"> CounterType </param>
        /// <returns> CounterList </returns>
        public CounterList CounterRequest (CounterType type)
        {
            // The type is logged. The counters come back through lastCounterRequestList, which is
            // cleared after reading.
            return backendSync("CounterRequest", RequestTypes.CounterRequest, delegate {
                this.backend.CounterRequestAsync(type);
            }, -1, ref this.lastCounterRequestList, type);
        }
        /// <summary>
        /// Method for requesting the counters
        /// 
        /// Asynchronous
        /// </summary>
        /// <param name="type"> CounterType </param>
        public void CounterRequestAsync (CounterType type)
        {
            backendAsync("CounterRequestAsync", RequestTypes.CounterRequest, delegate {
                this.backend.CounterRequestAsync(type);
            }, type);
        }

        /// <summary>
        /// Event invoked when a counter request is completed
        /// </summary>
        public event CounterRequestCompletedEventHandler CounterRequestCompleted;
        internal void notifyCounterRequestCompleted(TimException exception, CounterList data)
        {
            // Stores the CounterList only for a waiting blocking caller.
            this.notifyRunning("notifyCounterRequestCompleted", exception, RequestTypes.CounterRequest, delegate {
                this.lastCounterRequestList = data;
            }, CounterRequestCompleted, CounterRequestCompletedThread, new CounterRequestCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.CounterRequest), data), data);
        }
        private void CounterRequestCompletedThread (object eventArgs)
        {
            call("CounterRequestCompleted", RequestTypes.CounterRequest, delegate {
                if (CounterRequestCompleted != null)
                {
                    CounterRequestCompleted(this, eventArgs as CounterRequestCompletedEventArgs);
                }
                });
        }
        /// <summary>
        /// Event arguments for completedEvent objects
        /// </summary>
        /// <param name="counterList"> CounterList. </param>
        public class CounterRequestCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The CounterList
            /// </summary>
            public readonly CounterList CounterList;
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            /// <param name="counterList"></param>
            public CounterRequestCompletedEventArgs(RequestCompletedEventArgs args, CounterList counterList) : base(args.TimError, args.RequestType)
            {
                this.CounterList = counterList;
            }
        }

        /// <summary>
        /// Method for deactivating TIM.
        /// 
        /// Synchronous
        /// </summary>
        public DeactivateResponse Deactivate ()
        {
            // Blocks without limit and returns lastDeactivateResponse once.
            return backendSync("Deactivate", RequestTypes.Deactivate, delegate {
                this.backend.DeactivateAsync();
            }, -1, ref this.lastDeactivateResponse);
        }
        /// <summary>
        /// Method for deactivating TIM.
        /// 
        /// Asynchronous
        /// </summary>
        public void DeactivateAsync ()
        {
            backendAsync("DeactivateAsync", RequestTypes.Deactivate, delegate {
                this.backend.DeactivateAsync();
            });
        }

        /// <summary>
        /// Event invoked when deactivation is completed
        /// </summary>
        public event DeactivateCompletedEventHandler DeactivateCompleted;
        internal void notifyDeactivateCompleted(TimException exception, DeactivateResponse data)
        {
            // Asynchronous callers receive the response only in DeactivateCompletedEventArgs.
            this.notifyRunning("notifyDeactivateCompleted", exception, RequestTypes.Deactivate, delegate {
                this.lastDeactivateResponse = data;
            }, DeactivateCompleted, DeactivateCompletedThread, new DeactivateCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.Deactivate), data), data);
        }
        private void DeactivateCompletedThread(object eventArgs)
        {
            call("DeactivateCompleted", RequestTypes.Deactivate, delegate {
                if (DeactivateCompleted != null)
                {
                    DeactivateCompleted(this, eventArgs as DeactivateCompletedEventArgs);
                }
                });
        }
        /// <summary>
        /// Event arguments for completedEvent objects
        /// </summary>
        /// <param name="deactivateResponse"> DeactivateResponse. </param>
        public class DeactivateCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The DeactivateResponse
            /// </summary>
            public readonly DeactivateResponse DeactivateResponse;
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            /// <param name="deactivateResponse"></param>
            public DeactivateCompletedEventArgs(RequestCompletedEventArgs args, DeactivateResponse deactivateResponse) : base(args.TimError, args.RequestType)
            {
                this.DeactivateResponse = deactivateResponse;
            }
        }

        /// <summary>
        /// Method for requesting the terminal to disconnect.
        /// 
        /// Synchronous
        /// </summary>
        public void Disconnect()
        {
            // Disconnect and DisconnectAsync issue the same non-blocking call. Neither waits for
            // the Disconnected event or uses the request slot, and failures are thrown to the
            // caller.
            backendNotify("Disconnect", delegate {
                this.backend.DisconnectAsync();
            }, true);
        }
        /// <summary>
        /// Method for requesting the terminal to disconnect.
        /// 
        /// Asynchronous
        /// </summary>
        public void DisconnectAsync ()
        {
            // Identical to Disconnect.
            backendNotify("DisconnectAsync", delegate {
                this.backend.DisconnectAsync();
            }, true);
        }

        /// <summary>
        /// Method for requesting DCC rates
        /// 
        /// Synchronous
        /// </summary>
        /// <returns> PrintData </returns> 
        public PrintData DccRates ()
        {
            // Shares lastPrintData with Commit(amount), Reconfig and Rollback; it is reset after
            // reading.
            return backendSync("DccRates", RequestTypes.DccRates, delegate {
                this.backend.DccRatesAsync();
            }, -1, ref this.lastPrintData);
        }
        /// <summary>
        /// Method for requesting DCC rates
        /// 
        /// Asynchronous
        /// </summary>
        public void DccRatesAsync ()
        {
            backendAsync("DccRatesAsync", RequestTypes.DccRates, delegate {
                this.backend.DccRatesAsync();
            });
        }

        /// <summary>
        /// Event invoked when requesting the DCC rates
        /// is completed
        /// </summary>
        public event DccRatesCompletedEventHandler DccRatesCompleted;
        internal void notifyDccRatesCompleted(TimException exception, PrintData data)
        {
            // Overwrites the shared lastPrintData for a waiting DccRates.
            this.notifyRunning("notifyDccRatesCompleted", exception, RequestTypes.DccRates, delegate {
                this.lastPrintData = data;
            }, DccRatesCompleted, DccRatesCompletedThread, new DccRatesCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.DccRates), data), data);
        }
        private void DccRatesCompletedThread(object eventArgs)
        {
            call("DccRatesCompleted", RequestTypes.DccRates, delegate {
                if (DccRatesCompleted != null)
                {
                    DccRatesCompleted(this, eventArgs as DccRatesCompletedEventArgs);
                }
                });
        }
        /// <summary>
        /// Event arguments for completedEvent objects
        /// </summary>
        public class DccRatesCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The PrintData
            /// </summary>
            public readonly PrintData PrintData;
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            /// <param name="printData"></param>
            public DccRatesCompletedEventArgs(RequestCompletedEventArgs args, PrintData printData) : base(args.TimError, args.RequestType)
            {
                this.PrintData = printData;
            }
        }

        /// <summary>
        /// Method for requesting the hardware information
        /// 
        /// Synchronous
        /// </summary>
        /// <returns> HardwareInformationResponse </returns>
        public HardwareInformationResponse HardwareInformation ()
        {
            // Returns lastHardwareInformation once and clears it.
            return backendSync("HardwareInformation", RequestTypes.HardwareInformation, delegate {
                this.backend.HardwareInformationAsync();
            }, -1, ref this.lastHardwareInformation);
        }
        /// <summary>
        /// Method for requesting the hardware information
        /// 
        /// Asynchronous
        /// </summary>
        public void HardwareInformationAsync ()
        {
            backendAsync("HardwareInformationAsync", RequestTypes.HardwareInformation, delegate {
                this.backend.HardwareInformationAsync();
            });
        }

        /// <summary>
        /// Event invoked when requesting hardware information is completed
        /// </summary>
        public event HardwareInformationCompletedEventHandler HardwareInformationCompleted;
        internal void notifyHardwareInformationCompleted(TimException exception, HardwareInformationResponse data)
        {
            // Written only when a blocking HardwareInformation is waiting.
            this.notifyRunning("notifyHardwareInformationCompleted", exception, RequestTypes.HardwareInformation, delegate {
                this.lastHardwareInformation = data;
            }, HardwareInformationCompleted, HardwareInformationCompletedThread, new HardwareInformationCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.HardwareInformation), data), data);
        }
        private void HardwareInformationCompletedThread(object eventArgs)
        {
            call("HardwareInformationCompleted", RequestTypes.HardwareInformation, delegate {
                if (HardwareInformationCompleted != null)
                {
                    HardwareInformationCompleted(this, eventArgs as HardwareInformationCompletedEventArgs);
                }
                });
        }
        /// <summary>
        /// Event arguments for completedEvent objects
        /// </summary>
        /// <param name="hardwareInformationResponse"> HardwareInformationResponse. </param>
        public class HardwareInformationCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The HardwareInformationResponse
            /// </summary>
            public readonly HardwareInformationResponse HardwareInformationResponse;
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            /// <param name="hardwareInformationResponse"></param>
            public HardwareInformationCompletedEventArgs(RequestCompletedEventArgs args, HardwareInformationResponse hardwareInformationResponse) : base(args.TimError, args.RequestType)
            {
                this.HardwareInformationResponse = hardwareInformationResponse;
            }
        }

        /// <summary>
        /// Method for initializing a new POS transaction.
        /// 
        /// Synchronous
        /// </summary>
        /// <param name="displayAmount"> Show transaction amount. </param>
        /// <param name="amount"> Amount of the transaction. </param>
        /// <returns> CardData </returns>
        public CardData InitTransaction (bool displayAmount, Amount amount)
        {
            // amountOther and functionHint are passed as null in this overload.
            return backendSync("InitTransaction", RequestTypes.InitTransaction, delegate {
                this.backend.InitTransactionAsync(displayAmount, amount, null, null);
            }, -1, ref this.lastInitTransactionInformation, displayAmount, amount);
        }
        /// <summary>
        /// Method for initializing a new POS transaction.
        /// 
        /// Synchronous
        /// </summary>
        /// <param name="displayAmount"> Show transaction amount. </param>
        /// <param name="amount"> Amount of the transaction. </param>
        /// <param name="functionHint"> The FunctionHint </param>
        /// <returns> CardData </returns>
        public CardData InitTransaction(bool displayAmount, Amount amount, FunctionHint functionHint)
        {
            // amountOther stays null; functionHint is passed on but not logged.
            return backendSync("InitTransaction", RequestTypes.InitTransaction, delegate {
                this.backend.InitTransactionAsync(displayAmount, amount, null, functionHint);
            }, -1, ref this.lastInitTransactionInformation, displayAmount, amount);
        }
        /// <summary>
        /// Method for initializing a new POS transaction.
        /// 
        /// Synchronous
        /// </summary>
        /// <param name="displayAmount"> Show transaction amount. </param>
        /// <param name="amount"> Amount of the transaction. </param>
        /// <param name="amountOther"> Amount of the other transaction. </param>
        /// <param name="functionHint"> The FunctionHint </param>
        /// <returns> CardData </returns>
        public CardData InitTransaction(bool displayAmount, Amount amount, Amount amountOther, FunctionHint functionHint)
        {
            // Only displayAmount and amount are logged; amountOther and functionHint are not.
            return backendSync("InitTransaction", RequestTypes.InitTransaction, delegate {
                this.backend.InitTransactionAsync(displayAmount, amount, amountOther, functionHint);
            }, -1, ref this.lastInitTransactionInformation, displayAmount, amount);
        }
        /// <summary>
        /// Method for initializing a new POS transaction.
        /// 
        /// Asynchronous
        /// </summary>
        /// <param name="displayAmount"> Show transaction amount. </param>
        /// <param name="amount"> Amount of the transaction. </param>
        public void InitTransactionAsync (bool displayAmount, Amount amount)
        {
            // Null amountOther and functionHint, as in the blocking two-argument form.
            backendAsync("InitTransactionAsync", RequestTypes.InitTransaction, delegate {
                this.backend.InitTransactionAsync(displayAmount, amount, null, null);
            }, displayAmount, amount);
        }
        /// <summary>
        /// Method for initializing a new POS transaction.
        /// 
        /// Asynchronous
        /// </summary>
        /// <param name="displayAmount"> Show transaction amount. </param>
        /// <param name="amount"> Amount of the transaction. </param>
        /// <param name="functionHint"> The FunctionHint </param>
        public void InitTransactionAsync(bool displayAmount, Amount amount, FunctionHint functionHint)
        {
            backendAsync("InitTransactionAsync", RequestTypes.InitTransaction, delegate {
                this.backend.InitTransactionAsync(displayAmount, amount, null, functionHint);
            }, displayAmount, amount, functionHint);
        }
        /// <summary>
        /// Method for initializing a new POS transaction.
        /// 
        /// Asynchronous
        /// </summary>
        /// <param name="displayAmount"> Show transaction amount. </param>
        /// <param name="amount"> Amount of the transaction. </param>
        /// <param name="amountOther"> Amount of the other transaction. </param>
        /// <param name="functionHint"> The FunctionHint </param>
        public void InitTransactionAsync(bool displayAmount, Amount amount, Amount amountOther, FunctionHint functionHint)
        {
            // Unlike the blocking form, all four arguments are logged here.
            backendAsync("InitTransactionAsync", RequestTypes.InitTransaction, delegate {
                this.backend.InitTransactionAsync(displayAmount, amount, amountOther, functionHint);
            }, displayAmount, amount, amountOther, functionHint);
        }

        /// <summary>
        /// Event invoked when initializing a new POS transaction
        /// is completed
        /// </summary>
        public event InitTransactionCompletedEventHandler InitTransactionCompleted;
        internal void notifyInitTransactionCompleted (TimException exception, CardData data)
        {
            // All InitTransaction overloads complete here and share
            // lastInitTransactionInformation.
            this.notifyRunning("notifyInitTransactionCompleted", exception, RequestTypes.InitTransaction, delegate {
                this.lastInitTransactionInformation = data;
            }, InitTransactionCompleted, InitTransactionCompletedThread, new InitTransactionCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.InitTransaction), data), data);
        }
        private void InitTransactionCompletedThread (object eventArgs)
        {
            call("InitTransactionCompleted", RequestTypes.InitTransaction, delegate {
                if (InitTransactionCompleted != null)
                {
                    InitTransactionCompleted(this, eventArgs as InitTransactionCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// Event arguments for completedEvent objects
        /// </summary>
        /// <param name="cardData"> CardData. </param>
        public class InitTransactionCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The CardData
            /// </summary>
            public readonly CardData CardData;
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            /// <param name="data"></param>
            public InitTransactionCompletedEventArgs(RequestCompletedEventArgs args, CardData data) : base(args.TimError, args.RequestType)
            {
                this.CardData = data;
            }
        }
        /// <summary>
        /// Method for initializing a new POS transaction.
        ///     
        /// Synchronous
        /// </summary>
        /// <param name="amount">Amount of the transaction.</param>
        /// <param name="functionHint">The FunctionHint</param>
        /// <param name="dialog">The InitDialog</param>
        /// <returns>InitTransactionResponse</returns>
        public InitTransactionResponse InitTransactionWithDialog(Amount amount, FunctionHint? functionHint, ShowDialogRequest dialog)
        {
            // Has its own request type and result field, separate from InitTransaction.
            // amountOther is passed as null.
            return backendSync("InitTransactionWithDialog", RequestTypes.InitTransactionWithDialog, delegate {
                this.backend.InitTransactionWithDialogAsync(amount, null, functionHint, dialog);
            }, -1, ref this.lastInitTransactionWithDialogInformation, amount, functionHint, dialog);
        }
        /// <summary>
        /// Method for initializing a new POS transaction.
        ///     
        /// Synchronous
        /// </summary>
        /// <param name="amount">Amount of the transaction.</param>
        /// <param name="amountOther">The amount of the other transaction.</param>
        /// <param name="functionHint">The FunctionHint</param>
        /// <param name="dialog">The InitDialog</param>
        /// <returns>InitTransactionResponse</returns>
        public InitTransactionResponse InitTransactionWithDialog(Amount amount, Amount amountOther, FunctionHint? functionHint, ShowDialogRequest dialog)
        {
            // amountOther is sent to the backend but is not among the logged arguments.
            return backendSync("InitTransactionWithDialog", RequestTypes.InitTransactionWithDialog, delegate {
                this.backend.InitTransactionWithDialogAsync(amount, amountOther, functionHint, dialog);
            }, -1, ref this.lastInitTransactionWithDialogInformation, amount, functionHint, dialog);
        }
        /// <summary>
        /// Method for initializing a new POS transaction.
        ///     
        /// Asynchronous
        /// </summary>
        /// <param name="amount">Amount of the transaction.</param>
        /// <param name="functionHint">The FunctionHint</param>
        /// <param name="dialog">The InitDialog</param>
        public void InitTransactionWithDialogAsync(Amount amount, FunctionHint? functionHint, ShowDialogRequest dialog)
        {
            backendAsync("InitTransactionWithDialogAsync", RequestTypes.InitTransactionWithDialog, delegate {
                this.backend.InitTransactionWithDialogAsync(amount, null, functionHint, dialog);
            }, amount, functionHint, dialog);
        }
        /// <summary>
        /// Method for initializing a new POS transaction.
        ///     
        /// Asynchronous
        /// </summary>
        /// <param name="amount">Amount of the transaction.</param>
        /// <param name="amountOther">The amount of the other transaction.</param>
        /// <param name="functionHint">The FunctionHint</param>
        /// <param name="dialog">The InitDialog</param>
        public void InitTransactionWithDialogAsync(Amount amount, Amount amountOther, FunctionHint? functionHint, ShowDialogRequest dialog)
        {
            // Again, amountOther is sent but not logged.
            backendAsync("InitTransactionWithDialogAsync", RequestTypes.InitTransactionWithDialog, delegate {
                this.backend.InitTransactionWithDialogAsync(amount, amountOther, functionHint, dialog);
            }, amount, functionHint, dialog);
        }

        /// <summary>
        /// Event invoked when initializing a new POS transaction
        /// is completed
        /// </summary>
        public event InitTransactionWithDialogCompletedEventHandler InitTransactionWithDialogCompleted;
        internal void notifyInitTransactionWithDialogCompleted(TimException exception, InitTransactionResponse data)
        {
            // Stores the InitTransactionResponse for a waiting caller only.
            this.notifyRunning("notifyInitTransactionWithDialogCompleted", exception, RequestTypes.InitTransactionWithDialog, delegate {
                this.lastInitTransactionWithDialogInformation = data;
            }, InitTransactionWithDialogCompleted, InitTransactionWithDialogCompletedThread, new InitTransactionWithDialogCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.InitTransactionWithDialog), data), data);
        }
        private void InitTransactionWithDialogCompletedThread(object eventArgs)
        {
            call("InitTransactionWithDialogCompleted", RequestTypes.InitTransactionWithDialog, delegate {
                if (InitTransactionWithDialogCompleted != null)
                {
                    InitTransactionWithDialogCompleted(this, eventArgs as InitTransactionWithDialogCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// Event arguments for completedEvent objects
        /// </summary>
        public class InitTransactionWithDialogCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The InitTransactionResponse
            /// </summary>
            public readonly InitTransactionResponse Response;
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            /// <param name="data"></param>
            public InitTransactionWithDialogCompletedEventArgs(RequestCompletedEventArgs args, InitTransactionResponse data) : base(args.TimError, args.RequestType)
            {
                this.Response = data;
            }
        }

        /// <summary>
        /// Method for requesting the client identification.
        /// 
        /// Synchronous
        /// </summary>
        /// <returns>ClientIdentificationResponse</returns>
        public ClientIdentificationResponse ClientIdentification()
        {
            // Blocks without limit and returns the response once.
            return backendSync("ClientIdentification", RequestTypes.ClientIdentification, delegate {
                this.backend.ClientIdentificationAsync();
            }, -1, ref this.lastClientIdentificationResponse);
        }
        /// <summary>
        /// Method for requesting the client identification.
        /// 
        /// Asynchronous
        /// </summary>
        public void ClientIdentificationAsync()
        {
            backendAsync("ClientIdentificationAsync", RequestTypes.ClientIdentification, delegate {
                this.backend.ClientIdentificationAsync();
            });
        }
        /// <summary>
        /// Event invoked when client identification is completed
        /// </summary>
        public event ClientIdentificationCompletedEventHandler ClientIdentificationCompleted;
        internal void notifyClientIdentificationCompleted(TimException exception, ClientIdentificationResponse response)
        {
            // Written only for a waiting ClientIdentification.
            this.notifyRunning("notifyClientIdentificationCompleted", exception, RequestTypes.ClientIdentification, delegate {
                this.lastClientIdentificationResponse = response;
            }, ClientIdentificationCompleted, ClientIdentificationCompletedThread, new ClientIdentificationCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.ClientIdentification), response), response);
        }
        private void ClientIdentificationCompletedThread(object eventArgs)
        {
            call("ClientIdentificationCompleted", RequestTypes.ClientIdentification, delegate {
                if (ClientIdentificationCompleted != null)
                {
                    ClientIdentificationCompleted(this, eventArgs as ClientIdentificationCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// Event arguments for completedEvent objects
        /// </summary>
        public class ClientIdentificationCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The response
            /// </summary>
            public readonly ClientIdentificationResponse Response;
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            /// <param name="response"></param>
            public ClientIdentificationCompletedEventArgs(RequestCompletedEventArgs args, ClientIdentificationResponse response) : base(args.TimError, args.RequestType)
            {
                this.Response = response;
            }
        }

        /// <summary>
        /// 
        /// Method for requesting the terminal to login.
        /// 
        /// Synchronous
        /// </summary>
        public void Login ()
        {
            // No result; the call blocks without limit until notifyLoginCompleted.
            backendSync("Login", RequestTypes.Login, delegate {
                this.backend.LoginAsync();
            }, -1);
        }
        /// <summary>
        /// 
        /// Method for requesting the terminal to login.
        /// 
        /// Asynchronous
        /// </summary>
        public void LoginAsync ()
        {
            backendAsync("LoginAsync", RequestTypes.Login, delegate {
                this.backend.LoginAsync();
            });
        }

        /// <summary>
        /// 
        /// Event invoked when login is completed
        /// 
        /// </summary>
        public event LoginCompletedEventHandler LoginCompleted;
        internal void notifyLoginCompleted(TimException exception)
        {
            // No-result overload: only the error is passed on.
            this.notifyRunning("notifyLoginCompleted", exception, RequestTypes.Login, LoginCompleted, LoginCompletedThread, new LoginCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.Login)));
        }
        private void LoginCompletedThread(object eventArgs)
        {
            call("LoginCompleted", RequestTypes.Login, delegate {
                if (LoginCompleted != null)
                {
                    LoginCompleted(this, eventArgs as LoginCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// Event arguments for completedEvent objects
        /// </summary>
        public class LoginCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            public LoginCompletedEventArgs(RequestCompletedEventArgs args) : base(args.TimError, args.RequestType)
            {

            }
        }

        /// <summary>
        /// Method for requesting the terminal to logout.
        /// 
        /// Synchronous
        /// </summary>
        public void Logout ()
        {
            // Blocks without limit; throws the error carried by the completion, if any.
            backendSync("Logout", RequestTypes.Logout, delegate {
                this.backend.LogoutAsync();
            }, -1);
        }
        /// <summary>
        /// Method for requesting the terminal to logout.
        /// 
        /// Asynchronous
        /// </summary>
        public void LogoutAsync ()
        {
            backendAsync("LogoutAsync", RequestTypes.Logout, delegate {
                this.backend.LogoutAsync();
            });
        }

        /// <summary>
        /// 
        /// Event invoked when logout is completed
        /// 
        /// </summary>
        public event LogoutCompletedEventHandler LogoutCompleted;
        internal void notifyLogoutCompleted(TimException exception)
        {
            this.notifyRunning("notifyLogoutCompleted", exception, RequestTypes.Logout, LogoutCompleted, LogoutCompletedThread, new LogoutCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.Logout)));
        }
        private void LogoutCompletedThread(object eventArgs)
        {
            call("LogoutCompleted", RequestTypes.Logout, delegate {
                if (LogoutCompleted != null)
                {
                    LogoutCompleted(this, eventArgs as LogoutCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// Event arguments for completedEvent objects
        /// </summary>
        public class LogoutCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            public LogoutCompletedEventArgs(RequestCompletedEventArgs args) : base(args.TimError, args.RequestType)
            {

            }
        }

        /// <summary>
        /// Method for requesting the terminal to reboot.
        /// 
        /// Synchronous
        /// </summary>
        public void Reboot ()
        {
            // Blocks without limit until notifyRebootCompleted. No separate wait is applied for
            // the terminal restarting.
            backendSync("Reboot", RequestTypes.Reboot, delegate {
                this.backend.RebootAsync();
            }, -1);
        }
        /// <summary>
        /// Method for requesting the terminal to reboot.
        /// 
        /// Asynchronous
        /// </summary>
        public void RebootAsync ()
        {
            backendAsync("RebootAsync", RequestTypes.Reboot, delegate {
                this.backend.RebootAsync();
            });
        }

        /// <summary>
        /// 
        /// Event invoked when reboot is completed
        /// 
        /// </summary>
        public event RebootCompletedEventHandler RebootCompleted;
        internal void notifyRebootCompleted(TimException exception)
        {
            this.notifyRunning("notifyRebootCompleted", exception, RequestTypes.Reboot, RebootCompleted, RebootCompletedThread, new RebootCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.Reboot)));
        }
        private void RebootCompletedThread(object eventArgs)
        {
            call("RebootCompleted", RequestTypes.Reboot, delegate {
                if (RebootCompleted != null)
                {
                    RebootCompleted(this, eventArgs as RebootCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// Event arguments for completedEvent objects
        /// </summary>
        public class RebootCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            public RebootCompletedEventArgs(RequestCompletedEventArgs args) : base(args.TimError, args.RequestType)
            {

            }
        }

        /// <summary>
        /// Method for performing a batch closure (reconciliation)
        /// 
        /// Synchronous
        /// </summary>
        /// <returns> ReconciliationResponse </returns>
        public ReconciliationResponse Reconciliation ()
        {
            // Returns lastReconciliationResponse once and clears it.
            return backendSync("Reconciliation", RequestTypes.Reconciliation, delegate {
                this.backend.ReconciliationAsync();
            }, -1, ref this.lastReconciliationResponse);
        }
        /// <summary>
        /// Method for performing a batch closure (reconciliation)
        /// 
        /// Asynchronous
        /// </summary>
        public void ReconciliationAsync ()
        {
            backendAsync("ReconciliationAsync", RequestTypes.Reconciliation, delegate {
                this.backend.ReconciliationAsync();
            });
        }

        /// <summary>
        /// Event invoked when the reconciliation is completed
        /// </summary>
        public event ReconciliationCompletedEventHandler ReconciliationCompleted;
        internal void notifyReconciliationCompleted (TimException exception, ReconciliationResponse data)
        {
            this.notifyRunning("notifyReconciliationCompleted", exception, RequestTypes.Reconciliation, delegate {
                this.lastReconciliationResponse = data;
            }, ReconciliationCompleted, ReconciliationCompletedThread, new ReconciliationCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.Reconciliation), data), data);
        }
        private void ReconciliationCompletedThread (object eventArgs)
        {
            call("ReconciliationCompleted", RequestTypes.Reconciliation, delegate {
                if (ReconciliationCompleted != null)
                {
                    ReconciliationCompleted(this, eventArgs as ReconciliationCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// Event arguments for completedEvent objects
        /// </summary>
        /// <param name="reconciliationResponse"> ReconciliationResponse. </param>
        public class ReconciliationCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The ReconciliationResponse
            /// </summary>
            public readonly ReconciliationResponse ReconciliationResponse;
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            /// <param name="reconciliationResponse"></param>
            public ReconciliationCompletedEventArgs(RequestCompletedEventArgs args, ReconciliationResponse reconciliationResponse) : base(args.TimError, args.RequestType)
            {
                this.ReconciliationResponse = reconciliationResponse;
            }
        }
        /// <summary>
        /// Method for requesting the a reconstruct operation 
        /// 
        /// Synchronous
        /// </summary>
        /// <returns> ReceiptRequestResponse </returns>
        public ReceiptRequestResponse ReceiptRequest (ReceiptRequestType ReceiptType)
        {
            // The receipt type is logged; the response is taken from lastReceiptRequestResponse.
            return this.backendSync("ReceiptRequest(ReceiptRequestType)", RequestTypes.ReceiptRequest, delegate {
                this.backend.ReceiptRequestAsync(ReceiptType);
            }, -1, ref this.lastReceiptRequestResponse, ReceiptType);
        }
        /// <summary>
        /// Method for requesting the a reconstruct operation 
        /// 
        /// Asynchronous
        /// </summary>
        public void ReceiptRequestAsync(ReceiptRequestType ReceiptType)
        {
            backendAsync("ReceiptRequestAsync(ReceiptRequestType)", RequestTypes.ReceiptRequest, delegate {
                this.backend.ReceiptRequestAsync(ReceiptType);
            }, ReceiptType);
        }

        /// <summary>
        /// Event invoked when the reconstruct operation is completed
        /// </summary>
        public event ReceiptRequestCompletedEventHandler ReceiptRequestCompleted;
        internal void notifyReceiptRequestCompleted(TimException exception, ReceiptRequestResponse data)
        {
            // Stored only when a blocking ReceiptRequest is waiting.
            this.notifyRunning("notifyReceiptRequestCompleted", exception, RequestTypes.ReceiptRequest, delegate {
                this.lastReceiptRequestResponse = data;
            }, ReceiptRequestCompleted, ReceiptRequestCompletedThread, new ReceiptRequestCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.ReceiptRequest), data), data);
        }
        private void ReceiptRequestCompletedThread(object eventArgs)
        {
            call("ReceiptRequestCompleted", RequestTypes.ReceiptRequest, delegate {
                if (ReceiptRequestCompleted != null)
                {
                    ReceiptRequestCompleted(this, eventArgs as ReceiptRequestCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// Event arguments for completedEvent objects
        /// </summary>
        /// <param name="receiptRequestResponse"> ReceiptRequestResponse. </param>
        public class ReceiptRequestCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The ReceiptRequestResponse
            /// </summary>
            public readonly ReceiptRequestResponse ReceiptRequestResponse;
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            /// <param name="receiptRequestResponse"></param>
            public ReceiptRequestCompletedEventArgs(RequestCompletedEventArgs args, ReceiptRequestResponse receiptRequestResponse) : base(args.TimError, args.RequestType)
            {
                this.ReceiptRequestResponse = receiptRequestResponse;
            }
        }

        /// <summary>
        /// Method for requesting the transaction info
        /// 
        /// Synchronous
        /// </summary>
        /// <returns> TransactionInfoRequestResponse </returns>
        public TransactionInfoRequestResponse TransactionInfoRequest()
        {
            // Returns the response once; the field is reset to null after reading.
            return this.backendSync("TransactionInfoRequest()", RequestTypes.TransactionInfoRequest, delegate {
                this.backend.TransactionInfoRequestAsync();
            }, -1, ref this.lastTransactionInfoRequestResponse);
        }
        /// <summary>
        /// Method for requesting the transaction info
        /// 
        /// Asynchronous
        /// </summary>
        public void TransactionInfoRequestAsync()
        {
            backendAsync("TransactionInfoRequestAsync()", RequestTypes.TransactionInfoRequest, delegate {
                this.backend.TransactionInfoRequestAsync();
            });
        }

        /// <summary>
        /// Event invoked when the transaction info is completed
        /// </summary>
        public event TransactionInfoRequestCompletedEventHandler TransactionInfoRequestCompleted;
        internal void notifyTransactionInfoRequestCompleted(TimException exception, TransactionInfoRequestResponse data)
        {
            this.notifyRunning("notifyTransactionInfoRequestCompleted", exception, RequestTypes.TransactionInfoRequest, delegate {
                this.lastTransactionInfoRequestResponse = data;
            }, TransactionInfoRequestCompleted, TransactionInfoRequestCompletedThread, new TransactionInfoRequestCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.TransactionInfoRequest), data), data);
        }
        private void TransactionInfoRequestCompletedThread(object eventArgs)
        {
            call("TransactionInfoRequestCompleted", RequestTypes.TransactionInfoRequest, delegate {
                if (TransactionInfoRequestCompleted != null)
                {
                    TransactionInfoRequestCompleted(this, eventArgs as TransactionInfoRequestCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// Event arguments for completedEvent objects
        /// </summary>
        public class TransactionInfoRequestCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The response
            /// </summary>
            public readonly TransactionInfoRequestResponse Response;
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            /// <param name="response"></param>
            public TransactionInfoRequestCompletedEventArgs(RequestCompletedEventArgs args, TransactionInfoRequestResponse response) : base(args.TimError, args.RequestType)
            {
                this.Response = response;
            }
        }

        /// <summary>
        /// Method for replacing all the terminal configuration
        /// setting.
        /// 
        /// Synchronous
        /// </summary>
        /// <returns> PrintData </returns>
        public PrintData Reconfig()
        {
            // Both Reconfig overloads use the same request type and log name, and share
            // lastPrintData.
            return backendSync("Reconfig", RequestTypes.Reconfig, delegate {
                this.backend.ReconfigAsync();
            }, -1, ref this.lastPrintData);
        }
        /// <summary>
        /// Method for replacing all the terminal configuration
        /// setting.
        /// 
        /// Synchronous
        /// </summary>
        /// <returns> PrintData </returns>
        public PrintData Reconfig(ReconfigParameters ReconfigParameters)
        {
            // The parameters are logged and passed to the backend unchanged.
            return backendSync("Reconfig", RequestTypes.Reconfig, delegate {
                this.backend.ReconfigAsync(ReconfigParameters);
            }, -1, ref this.lastPrintData, ReconfigParameters);
        }
        /// <summary>
        /// Method for replacing all the terminal configuration
        /// setting.
        /// 
        /// Asynchronous
        /// </summary>
        public void ReconfigAsync ()
        {
            backendAsync("ReconfigAsync", RequestTypes.Reconfig, delegate {
                this.backend.ReconfigAsync();
            });
        }

        /// <summary>
        /// Method for replacing all the terminal configuration
        /// setting.
        /// 
        /// Asynchronous
        /// </summary>
        public void ReconfigAsync(ReconfigParameters ReconfigParameters)
        {
            backendAsync("ReconfigAsync", RequestTypes.Reconfig, delegate {
                this.backend.ReconfigAsync(ReconfigParameters);
            }, ReconfigParameters);
        }

        /// <summary>
        /// Event invoked when replacing all the terminal
        /// configuration setting is completed, and returns the PrintData
        /// </summary>
        public event ReconfigCompletedEventHandler ReconfigCompleted;
        internal void notifyReconfigCompleted (TimException exception, PrintData data)
        {
            // Overwrites the shared lastPrintData for a waiting Reconfig.
            this.notifyRunning("notifyReconfigCompleted", exception, RequestTypes.Reconfig, delegate {
                this.lastPrintData = data;
            }, ReconfigCompleted, ReconfigCompletedThread, new ReconfigCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.Reconfig), data), data);
        }
        private void ReconfigCompletedThread (object eventArgs)
        {
            call("ReconfigCompleted", RequestTypes.Reconfig, delegate {
                if (ReconfigCompleted != null)
                {
                    ReconfigCompleted(this, eventArgs as ReconfigCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// Event arguments for completedEvent objects
        /// </summary>
        /// <param name="printData"> PrintData. </param>
        public class ReconfigCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The PrintData
            /// </summary>
            public readonly PrintData PrintData;
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            /// <param name="printData"></param>
            public ReconfigCompletedEventArgs(RequestCompletedEventArgs args, PrintData printData) : base(args.TimError, args.RequestType)
            {
                this.PrintData = printData;
            }
        }

        /// <summary>
        /// Method for retrieving the last transaction.
        /// 
        /// Synchronous
        /// </summary>
        public PrintData Rollback ()
        {
            // Returns PrintData through the shared lastPrintData field.
            return backendSync("Rollback", RequestTypes.Rollback, delegate {
                this.backend.RollbackAsync();
            }, -1, ref this.lastPrintData);
        }
        /// <summary>
        /// Method for retrieving the last transaction.
        /// 
        /// Asynchronous
        /// </summary>
        public void RollbackAsync ()
        {
            backendAsync("RollbackAsync", RequestTypes.Rollback, delegate {
                this.backend.RollbackAsync();
            });
        }

        /// <summary>
        /// Event invoked when retrieving the last transaction is
        /// completed, returns the PrintData
        /// </summary>
        public event RollbackCompletedEventHandler RollbackCompleted;
        internal void notifyRollbackCompleted (TimException exception, PrintData data)
        {
            // Written only for a waiting Rollback.
            this.notifyRunning("notifyRollbackCompleted", exception, RequestTypes.Rollback, delegate {
                this.lastPrintData = data;
            }, RollbackCompleted, RollbackCompletedThread, new RollbackCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.Rollback), data), data);
        }
        private void RollbackCompletedThread (object eventArgs)
        {
            call("RollbackCompleted", RequestTypes.Rollback, delegate {
                if (RollbackCompleted != null)
                {
                    RollbackCompleted(this, eventArgs as RollbackCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// Event arguments for completedEvent objects
        /// </summary>
        /// <param name="printData"> PrintData. </param>
        public class RollbackCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The PrintData
            /// </summary>
            public readonly PrintData PrintData;
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            /// <param name="printData"></param>
            public RollbackCompletedEventArgs(RequestCompletedEventArgs args, PrintData printData) : base(args.TimError, args.RequestType)
            {
                this.PrintData = printData;
            }
        }

        /// <summary>
        /// Method for requesting the terminal to check and
        /// execute the software update process.
        /// 
        /// Synchronous
        /// </summary>
        /// <returns> UpdateStatus </returns>
        public UpdateStatus SoftwareUpdate()
        {
            // The status is read from lastUpdateStatus and then reset, as noted on that field.
            return backendSync("SoftwareUpdate", RequestTypes.SoftwareUpdate, delegate {
                this.backend.SoftwareUpdateAsync();
            }, -1, ref this.lastUpdateStatus);
        }
        /// <summary>
        /// Method for requesting the terminal to check and
        /// execute the software update process.
        /// 
        /// Asynchronous
        /// </summary>
        public void SoftwareUpdateAsync()
        {
            backendAsync("SoftwareUpdateAsync", RequestTypes.SoftwareUpdate, delegate {
                this.backend.SoftwareUpdateAsync();
            });
        }

        /// <summary>
        /// Event invoked when the software update process is
        /// completed
        /// </summary>
        public event SoftwareUpdateCompletedEventHandler SoftwareUpdateCompleted;
        internal void notifySoftwareUpdateCompleted(TimException exception, UpdateStatus updateStatus)
        {
            // UpdateStatus is a value, so the event arguments carry a copy of it.
            this.notifyRunning("notifySoftwareUpdateCompleted", exception, RequestTypes.SoftwareUpdate, delegate {
                this.lastUpdateStatus = updateStatus;
            }, SoftwareUpdateCompleted, SoftwareUpdateCompletedThread, new SoftwareUpdateCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.SoftwareUpdate), updateStatus), updateStatus);
        }
        private void SoftwareUpdateCompletedThread(object eventArgs)
        {
            call("SoftwareUpdateCompleted", RequestTypes.SoftwareUpdate, delegate {
                if (SoftwareUpdateCompleted != null)
                {
                    SoftwareUpdateCompleted(this, eventArgs as SoftwareUpdateCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// Event arguments for completedEvent objects
        /// </summary>
        /// <param name="updateStatus"> UpdateStatus. </param>
        public class SoftwareUpdateCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The UpdateStatus
            /// </summary>
            public readonly UpdateStatus UpdateStatus;
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            /// <param name="updateStatus"></param>
            public SoftwareUpdateCompletedEventArgs(RequestCompletedEventArgs args, UpdateStatus updateStatus) : base(args.TimError, args.RequestType)
            {
                this.UpdateStatus = updateStatus;
            }
        }

        /// <summary>
        /// Method for requesting the software information.
        /// 
        /// Synchronous
        /// </summary>
        /// <returns> SystemInformationResponse </returns>
        public SystemInformationResponse SystemInformation()
        {
            // Returns lastSystemInformationResponse once and clears it.
            return backendSync("SystemInformation", RequestTypes.SystemInformation, delegate {
                this.backend.SystemInformationAsync();
            }, -1, ref this.lastSystemInformationResponse);
        }
        /// <summary>
        /// Method for requesting the software information.
        /// 
        /// Asynchronous
        /// </summary>
        public void SystemInformationAsync ()
        {
            backendAsync("SystemInformationAsync", RequestTypes.SystemInformation, delegate {
                this.backend.SystemInformationAsync();
            });
        }

        /// <summary>
        /// Event invoked when requesting the software information
        /// is completed
        /// </summary>
        public event SystemInformationCompletedEventHandler SystemInformationCompleted;
        internal void notifySystemInformationCompleted (TimException exception, SystemInformationResponse data)
        {
            this.notifyRunning("notifySystemInformationCompleted", exception, RequestTypes.SystemInformation, delegate {
                this.lastSystemInformationResponse = data;
            }, SystemInformationCompleted, SystemInformationCompletedThread, new SystemInformationCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.SystemInformation), data), data);
        }
        private void SystemInformationCompletedThread (object eventArgs)
        {
            call("SystemInformationCompleted", RequestTypes.SystemInformation, delegate {
                if (SystemInformationCompleted != null)
                {
                    SystemInformationCompleted(this, eventArgs as SystemInformationCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// Event arguments for completedEvents object
        /// </summary>
        /// <param name="systemInformation"> SystemInformationResponse. </param>
        public class SystemInformationCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The SystemInformationResponse
            /// </summary>
            public readonly SystemInformationResponse SystemInformationResponse;
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            /// <param name="systemInformationResponse"></param>
            public SystemInformationCompletedEventArgs(RequestCompletedEventArgs args, SystemInformationResponse systemInformationResponse) : base(args.TimError, args.RequestType)
            {
                this.SystemInformationResponse = systemInformationResponse;
            }
        }

        /// <summary>
        /// Method for triggering a finance transaction via the
        /// terminal and the corresponding acquiring host system
        /// 
        /// Synchronous
        /// </summary>
        /// <param name="type"> Type of the transaction. </param>
        /// <param name="amount"> Amount of the transaction. </param>
        /// <returns> TransactionResponse </returns>
        public TransactionResponse Transaction(TransactionType type, Amount amount)
        {
            // All Transaction, TransactionTip and TransactionCashback overloads use
            // RequestTypes.Transaction and lastTransactionResponse. They exclude each other and
            // all complete through notifyTransactionCompleted.
            return backendSync("Transaction(TransactionType,Amount)", RequestTypes.Transaction, delegate {
                this.backend.TransactionAsync(type, amount);
            }, -1, ref lastTransactionResponse, type, amount);
        }
        /// <summary>
        /// Method for triggering a finance transaction via the
        /// terminal and the corresponding acquiring host system
        /// 
        /// Asynchronous
        /// </summary>
        /// <param name="type"> Type of the transaction. </param>
        /// <param name="amount"> Amount of the transaction. </param>
        public void TransactionAsync(TransactionType type, Amount amount)
        {
            // The type and amount are logged; completion arrives through TransactionCompleted.
            backendAsync("TransactionAsync(TransactionType,Amount)", RequestTypes.Transaction, delegate {
                this.backend.TransactionAsync(type, amount);
            }, type, amount);
        }
        /// <summary>
        /// Method for triggering a finance transaction via the
        /// terminal and the corresponding acquiring host system
        /// 
        /// Synchronous
        /// </summary>
        /// <param name="type"> Type of the transaction. </param>
        /// <param name="request"> TransactionRequest </param>
        /// <returns> TransactionResponse </returns>
        public TransactionResponse Transaction(TransactionType type, TransactionRequest request)
        {
            // Same request type and result field as the amount-based overload.
            return backendSync("Transaction(TransactionType,TransactionRequest)", RequestTypes.Transaction, delegate {
                this.backend.TransactionAsync(type, request);
            }, -1, ref lastTransactionResponse, type, request);
        }
        /// <summary>
        /// Method for triggering a finance transaction via the
        /// terminal and the corresponding acquiring host system
        /// 
        /// Asynchronous
        /// </summary>
        /// <param name="type"> Type of the transaction. </param>
        /// <param name="request"> TransactionRequest </param>
        public void TransactionAsync(TransactionType type, TransactionRequest request)
        {
            backendAsync("TransactionAsync(TransactionType,TransactionRequest)", RequestTypes.Transaction, delegate
            {
                this.backend.TransactionAsync(type, request);
            }, type, request);
        }
        /// <summary>
        /// Method for triggering a finance transaction via the
        /// terminal and the corresponding acquiring host system
        /// 
        /// Synchronous
        /// </summary>
        /// <param name="type"> Type of the transaction. </param>
        /// <param name="amount"> Amount of the transaction. </param>
        /// <param name="tipAmount"> Tip amount. </param>
        /// <returns> TransactionResponse </returns>
        public TransactionResponse TransactionTip(TransactionType type, Amount amount, Amount tipAmount)
        {
            // The tip amount is logged along with the type and amount.
            return backendSync("TransactionTip(TransactionType,Amount,Amount)", RequestTypes.Transaction, delegate {
                this.backend.TransactionTipAsync(type, amount, tipAmount);
            }, -1, ref lastTransactionResponse, type, amount, tipAmount);
        }
        /// <summary>
        /// Method for triggering a finance transaction via the
        /// terminal and the corresponding acquiring host system
        /// 
        /// Asynchronous
        /// </summary>
        /// <param name="type"> Type of the transaction. </param>
        /// <param name="amount"> Amount of the transaction. </param>
        /// <param name="tipAmount"> Tip amount. </param>
        public void TransactionTipAsync(TransactionType type, Amount amount, Amount tipAmount)
        {
            backendAsync("TransactionTipAsync(TransactionType,Amount,Amount)", RequestTypes.Transaction, delegate {
                this.backend.TransactionTipAsync(type, amount, tipAmount);
            }, type, amount, tipAmount);
        }
        /// <summary>
        /// Method for triggering a finance transaction via the
        /// terminal and the corresponding acquiring host system
        /// 
        /// Synchronous
        /// </summary>
        /// <param name="type"> Type of the transaction. </param>
        /// <param name="amount"> Amount of the transaction. </param>
        /// <param name="amountOther"> Cashback amount. </param>
        /// <returns> TransactionResponse </returns>
        public TransactionResponse TransactionCashback(TransactionType type, Amount amount, Amount amountOther)
        {
            // amountOther is the cashback amount here and is logged.
            return backendSync("TransactionCashback(TransactionType,Amount,Amount)", RequestTypes.Transaction, delegate {
                this.backend.TransactionCashbackAsync(type, amount, amountOther);
            }, -1, ref lastTransactionResponse, type, amount, amountOther);
        }
        /// <summary>
        /// Method for triggering a finance transaction via the
        /// terminal and the corresponding acquiring host system
        /// 
        /// Asynchronous
        /// </summary>
        /// <param name="type"> Type of the transaction. </param>
        /// <param name="amount"> Amount of the transaction. </param>
        /// <param name="amountOther"> Cashback amount. </param>
        public void TransactionCashbackAsync(TransactionType type, Amount amount, Amount amountOther)
        {
            backendAsync("TransactionCashbackAsync(TransactionType,Amount,Amount)", RequestTypes.Transaction, delegate {
                this.backend.TransactionCashbackAsync(type, amount, amountOther);
            }, type, amount, amountOther);
        }
        
        /// <summary>
        /// Event invoked when the requested finance transaction has
        /// been completed.
        /// </summary>
        public event TransactionCompletedEventHandler TransactionCompleted;
        internal void notifyTransactionCompleted(TimException exception, TransactionResponse data)
        {
            // Every transaction variant completes here, whichever overload started it.
            this.notifyRunning("notifyTransactionCompleted", exception, RequestTypes.Transaction, delegate {
                this.lastTransactionResponse = data;
            }, TransactionCompleted, TransactionCompletedThread, new TransactionCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.Transaction), data), data);
        }
        private void TransactionCompletedThread(object eventArgs)
        {
            // Frees the Transaction slot before the handler runs, so a handler can call
            // CommitAsync or RollbackAsync.
            call("TransactionCompleted", RequestTypes.Transaction, delegate {
                if (TransactionCompleted != null)
                {
                    TransactionCompleted(this, eventArgs as TransactionCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// Event arguments for completedEvent objects
        /// </summary>
        /// <param name="transactionResponse"> TransactionResponse. </param>
        public class TransactionCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The TransactionResponse
            /// </summary>
            public readonly TransactionResponse TransactionResponse;
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            /// <param name="transactionResponse"></param>
            public TransactionCompletedEventArgs(RequestCompletedEventArgs args, TransactionResponse transactionResponse) : base(args.TimError, args.RequestType)
            {
                this.TransactionResponse = transactionResponse;
            }
        }

        /// <summary>
        /// Method for open a reader.
        /// 
        /// Synchronous
        /// </summary>
        public void OpenReader ()
        {
            // No result; blocks without limit until the reader reports back.
            backendSync("OpenReader", RequestTypes.OpenReader, delegate {
                this.backend.OpenReaderAsync();
            }, -1);
        }
        /// <summary>
        /// Method for open a reader.
        /// 
        /// Asynchronous
        /// </summary>
        public void OpenReaderAsync ()
        {
            backendAsync("OpenReaderAsync", RequestTypes.OpenReader, delegate {
                this.backend.OpenReaderAsync();
            });
        }

        /// <summary>
        /// Event invoked when open reader is completed
        /// </summary>
        public event OpenReaderCompletedEventHandler OpenReaderCompleted;
        internal void notifyOpenReaderCompleted (TimException exception)
        {
            // No-result overload; only the error reaches a blocking caller.
            this.notifyRunning("notifyOpenReaderCompleted", exception, RequestTypes.OpenReader, OpenReaderCompleted, OpenReaderCompletedThread, new OpenReaderCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.OpenReader)));
        }
        private void OpenReaderCompletedThread (object eventArgs)
        {
            call("OpenReaderCompleted", RequestTypes.OpenReader, delegate {
                if (OpenReaderCompleted != null)
                {
                    OpenReaderCompleted(this, eventArgs as OpenReaderCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// Event arguments for completedEvents object
        /// </summary>
        public class OpenReaderCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            public OpenReaderCompletedEventArgs(RequestCompletedEventArgs args) : base(args.TimError, args.RequestType)
            {

            }
        }

        /// <summary>
        /// Method for closing all the open readers.
        /// 
        /// Synchronous
        /// </summary>
        public void CloseReader()
        {
            // No result; blocks without limit.
            backendSync("CloseReader", RequestTypes.CloseReader, delegate {
                this.backend.CloseReaderAsync();
            }, -1);
        }
        /// <summary>
        /// Method for closing all the open readers.
        /// 
        /// Asynchronous
        /// </summary>
        public void CloseReaderAsync ()
        {
            backendAsync("CloseReaderAsync", RequestTypes.CloseReader, delegate {
                this.backend.CloseReaderAsync();
            });
        }

        /// <summary>
        /// Event invoked when close reader is completed
        /// </summary>
        public event CloseReaderCompletedEventHandler CloseReaderCompleted;
        internal void notifyCloseReaderCompleted (TimException exception)
        {
            this.notifyRunning("notifyCloseReaderCompleted", exception, RequestTypes.CloseReader, CloseReaderCompleted, CloseReaderCompletedThread, new CloseReaderCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.CloseReader)));
        }
        private void CloseReaderCompletedThread (object eventArgs)
        {
            call("CloseReaderCompleted", RequestTypes.CloseReader, delegate {
                if (CloseReaderCompleted != null)
                {
                    CloseReaderCompleted(this, eventArgs as CloseReaderCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// Event arguments for completedEvents object
        /// </summary>
        public class CloseReaderCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            public CloseReaderCompletedEventArgs(RequestCompletedEventArgs args) : base(args.TimError, args.RequestType)
            {

            }
        }

        /// <summary>
        /// Method for ejecting an inserted card from a reader.
        /// 
        /// Synchronous
        /// </summary>
        public void EjectCard ()
        {
            // No result; blocks until notifyEjectCardCompleted.
            backendSync("EjectCard", RequestTypes.EjectCard, delegate {
                this.backend.EjectCardAsync();
            }, -1);
        }
        /// <summary>
        /// Method for ejecting an inserted card from a reader.
        /// 
        /// Asynchronous
        /// </summary>
        public void EjectCardAsync ()
        {
            backendAsync("EjectCardAsync", RequestTypes.EjectCard, delegate {
                this.backend.EjectCardAsync();
            });
        }

        /// <summary>
        /// Event invoked when eject card is completed
        /// </summary>
        public event EjectCardCompletedEventHandler EjectCardCompleted;
        internal void notifyEjectCardCompleted (TimException exception)
        {
            this.notifyRunning("notifyEjectCardCompleted", exception, RequestTypes.EjectCard, EjectCardCompleted, EjectCardCompletedThread, new EjectCardCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.EjectCard)));
        }
        private void EjectCardCompletedThread (object eventArgs)
        {
            call("EjectCardCompleted", RequestTypes.EjectCard, delegate {
                if (EjectCardCompleted != null)
                {
                    EjectCardCompleted(this, eventArgs as EjectCardCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// Event arguments for completedEvent objects
        /// </summary>
        public class EjectCardCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            public EjectCardCompletedEventArgs(RequestCompletedEventArgs args) : base(args.TimError, args.RequestType)
            {

            }
        }

        /// <summary>
        /// Puts the terminal in a special maintenance mode in order to
        /// perform configuration changes
        /// 
        /// Synchronous
        /// </summary>
        public void OpenMaintenanceWindow()
        {
            // No result; blocks without limit until the maintenance window is reported open.
            backendSync("OpenMaintenanceWindow", RequestTypes.OpenMaintenanceWindow, delegate {
                this.backend.OpenMaintenanceWindowAsync();
            }, -1);
        }
        /// <summary>
        /// Puts the terminal in a special maintenance mode in order to
        /// perform configuration changes
        /// 
        /// Asynchronous
        /// </summary>
        public void OpenMaintenanceWindowAsync()
        {
            backendAsync("OpenMaintenanceWindowAsync", RequestTypes.OpenMaintenanceWindow, delegate {
                this.backend.OpenMaintenanceWindowAsync();
            });
        }

        /// <summary>
        /// Event invoked when open maintenance window is completed
        /// </summary>
        public event OpenMaintenanceWindowCompletedEventHandler OpenMaintenanceWindowCompleted;
        internal void notifyOpenMaintenanceWindowCompleted(TimException exception)
        {
            this.notifyRunning("notifyOpenMaintenanceWindowCompleted", exception, RequestTypes.OpenMaintenanceWindow, OpenMaintenanceWindowCompleted, OpenMaintenanceWindowCompletedThread, new OpenMaintenanceWindowCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.OpenMaintenanceWindow)));
        }
        private void OpenMaintenanceWindowCompletedThread(object eventArgs)
        {
            call("OpenMaintenanceWindowCompleted", RequestTypes.OpenMaintenanceWindow, delegate {
                if (OpenMaintenanceWindowCompleted != null)
                {
                    OpenMaintenanceWindowCompleted(this, eventArgs as OpenMaintenanceWindowCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// Event arguments for completedEvents object
        /// </summary>
        public class OpenMaintenanceWindowCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            public OpenMaintenanceWindowCompletedEventArgs(RequestCompletedEventArgs args) : base(args.TimError, args.RequestType)
            {

            }
        }

        /// <summary>
        /// Closing the maintenance mode in order to start normal operation
        /// Synchronous
        /// </summary>
        public void CloseMaintenanceWindow ()
        {
            // Blocks without limit until notifyCloseMaintenanceWindowCompleted.
            backendSync("CloseMaintenanceWindow", RequestTypes.CloseMaintenanceWindow, delegate {
                this.backend.CloseMaintenanceWindowAsync();
            }, -1);
        }
        /// <summary>
        /// Closing the maintenance mode in order to start normal operation
        /// Asynchronous
        /// </summary>
        public void CloseMaintenanceWindowAsync ()
        {
            backendAsync("CloseMaintenanceWindowAsync", RequestTypes.CloseMaintenanceWindow, delegate {
                this.backend.CloseMaintenanceWindowAsync();
            });
        }

        /// <summary>
        /// Event invoked when close maintenance window is completed
        /// </summary>
        public event CloseMaintenanceWindowCompletedEventHandler CloseMaintenanceWindowCompleted;
        internal void notifyCloseMaintenanceWindowCompleted (TimException exception)
        {
            this.notifyRunning("notifyCloseMaintenanceWindowCompleted", exception, RequestTypes.CloseMaintenanceWindow, CloseMaintenanceWindowCompleted, CloseMaintenanceWindowCompletedThread, new CloseMaintenanceWindowCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.CloseMaintenanceWindow)));
        }
        private void CloseMaintenanceWindowCompletedThread (object eventArgs)
        {
            call("CloseMaintenanceWindowCompleted", RequestTypes.CloseMaintenanceWindow, delegate {
                if (CloseMaintenanceWindowCompleted != null)
                {
                    CloseMaintenanceWindowCompleted(this, eventArgs as CloseMaintenanceWindowCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// Event arguments for completedEvents object
        /// </summary>
        public class CloseMaintenanceWindowCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            public CloseMaintenanceWindowCompletedEventArgs(RequestCompletedEventArgs args) : base(args.TimError, args.RequestType)
            {

            }
        }

        /// <summary>
        /// 
        /// Method wil trigger a terminal functionality which should result in an
        /// existing transaction being cancelled freezed on the terminal or
        /// protect the transaction until HoldCommit() is called.
        /// 
        /// </summary>
        public void HoldCommit()
        {
            // Requires the HoldCommit non-financial function. Otherwise ApiFunctionDisallowed is
            // thrown and nothing is sent.
            funcAllowed("HoldCommit", delegate {
                return this.backend.hasNonFinancialFunction(NonFinancialTransactions.HoldCommit);
            }
            );
            // Not tied to a request, so it is accepted during a running request. A failure is only
            // logged.
            backendNotify("HoldCommit", delegate {
                this.backend.HoldCommit();
            }, false);
        }

        /// <summary>
        /// Method for opening the service-menu on the terminal.
        /// 
        /// Synchronous
        /// </summary>
        public void ActivateServiceMenu ()
        {
            // No result; blocks until the service menu completion arrives.
            backendSync("ActivateServiceMenu", RequestTypes.ActivateServiceMenu, delegate { 
                this.backend.ActivateServiceMenuAsync();
            }, -1);
        }
        /// <summary>
        /// Method for opening the service-menu on the terminal.
        /// 
        /// Asynchronous
        /// </summary>
        public void ActivateServiceMenuAsync ()
        {
            backendAsync("ActivateServiceMenuAsync", RequestTypes.ActivateServiceMenu, delegate {
                this.backend.ActivateServiceMenuAsync();
            });
        }

        /// <summary>
        /// Event invoked when activate service menu is completed
        /// </summary>
        public event ActivateServiceMenuCompletedEventHandler ActivateServiceMenuCompleted;
        internal void notifyActivateServiceMenuCompleted (TimException exception)
        {
            this.notifyRunning("notifyActivateServiceMenuCompleted", exception, RequestTypes.ActivateServiceMenu, ActivateServiceMenuCompleted, ActivateServiceMenuCompletedThread, new ActivateServiceMenuCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.ActivateServiceMenu)));
        }
        private void ActivateServiceMenuCompletedThread (object eventArgs)
        {
            call("ActivateServiceMenuCompleted", RequestTypes.ActivateServiceMenu, delegate {
                if (ActivateServiceMenuCompleted != null)
                {
                    ActivateServiceMenuCompleted(this, eventArgs as ActivateServiceMenuCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// Event arguments for completedEvents object
        /// </summary>
        public class ActivateServiceMenuCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            public ActivateServiceMenuCompletedEventArgs(RequestCompletedEventArgs args) : base(args.TimError, args.RequestType)
            {

            }
        }

        /// <summary>
        /// 
        /// Method for triggering an adjustment transaction with the
        /// exact amount of the completed transaction before.
        /// 
        /// </summary>
        /// <param name="amount">The Amount</param>
        public void AmtAdjustment(Amount amount)
        {
            // The same name is used for the disallowed log entry and for the call trace.
            string realFunctionName = "AmtAdjustment(Amount)";
            funcAllowed(realFunctionName, delegate {
                return this.backend.hasFinancialFunction(FinancialTransactions.AmtAdjustment);
            }
            );
            // Not tied to a request; backend failures are thrown to the caller.
            backendNotify(realFunctionName, delegate {
                this.backend.AmtAdjustment(amount);
            }, true);
        }
        /// <summary>
        /// 
        /// Method for triggering an adjustment transaction with the
        /// exact amount of the completed transaction before with additional
        /// AmountDiscount and LoyaltyCoupons.
        /// 
        /// </summary>
        public void AmtAdjustment(Amount amount, AmountDiscount amountDiscount, List<LoyaltyCoupon> loyaltyCouponList, List<LoyaltyInformation> loyaltyInformationList)
        {
            // Gated on the same AmtAdjustment financial function as the single-amount overload.
            string realFunctionName = "AmtAdjustment(Amount,AmountDiscount,List<LoyaltyCoupon>,List<LoyaltyInformation>)";
            funcAllowed(realFunctionName, delegate {
                return this.backend.hasFinancialFunction(FinancialTransactions.AmtAdjustment);
            }
            );
            // Like the other overload, failures are thrown rather than only logged.
            backendNotify(realFunctionName, delegate {
                this.backend.AmtAdjustment(amount, amountDiscount, loyaltyCouponList, loyaltyInformationList);
            }, true);
        }

        /// <summary>
        /// 
        /// Method for change menu language.
        /// 
        /// </summary>
        /// <param name="language">
        /// The language to switch to
        /// </param>
        public void ChangeLanguageForRequest(string language)
        {
            string realFunctionName = "ChangeLanguageForRequest";
            // Gated on the ChangeLanguage status function.
            funcAllowed(realFunctionName, delegate {
                return this.backend.hasStatusFunction(StatusFunctions.ChangeLanguage);
            }
            );
            // Failures are thrown to the caller.
            backendNotify(realFunctionName, delegate {
                this.backend.ChangeLanguage(language);
            }, true);
        }

        /// <summary>
        /// Method for communication with external Loyalty System.
        /// 
        /// Synchronous
        /// </summary>
        public CardData LoyaltyData(LoyaltyFunctionType functionType, string dataType, byte[] data, bool retainCard)
        {
            // The function type, data type, byte array and retainCard are all logged.
            return backendSync("LoyaltyData", RequestTypes.LoyaltyData, delegate {
                this.backend.LoyaltyDataAsync(functionType, dataType, data, retainCard);
            }, -1, ref this.lastLoyaltyDataResponse, functionType, dataType, data, retainCard);
        }
        /// <summary>
        /// Method for communication with external Loyalty System.
        /// 
        /// Asynchronous
        /// </summary>
        public void LoyaltyDataAsync(LoyaltyFunctionType functionType, string dataType, byte[] data, bool retainCard)
        {
            backendAsync("LoyaltyDataAsyncAsync", RequestTypes.LoyaltyData, delegate {
                this.backend.LoyaltyDataAsync(functionType, dataType, data, retainCard);
            }, functionType, dataType, data, retainCard);
        }

        /// <summary>
        /// Event invoked when loyalty data is completed
        /// </summary>
        public event LoyaltyDataCompletedEventHandler LoyaltyDataCompleted;
        internal void notifyLoyaltyDataCompleted(TimException exception, CardData data)
        {
            // Stores the CardData only for a waiting blocking LoyaltyData.
            this.notifyRunning("notifyLoyaltyDataCompleted", exception, RequestTypes.LoyaltyData, delegate {
                this.lastLoyaltyDataResponse = data;
            }, LoyaltyDataCompleted, LoyaltyDataCompletedThread, new LoyaltyDataCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.LoyaltyData), data), data);
        }
        private void LoyaltyDataCompletedThread(object eventArgs)
        {
            call("LoyaltyDataCompleted", RequestTypes.LoyaltyData, delegate {
                if (LoyaltyDataCompleted != null)
                {
                    LoyaltyDataCompleted(this, eventArgs as LoyaltyDataCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// Event arguments for completedEvents object
        /// </summary>
        /// <param name="cardData"> CardData. </param>
        public class LoyaltyDataCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The CardData
            /// </summary>
            public readonly CardData CardData;
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            /// <param name="response"></param>
            public LoyaltyDataCompletedEventArgs(RequestCompletedEventArgs args, CardData response) : base(args.TimError, args.RequestType)
            {
                this.CardData = response;
            }
        }

        /// <summary>
        /// Method for starting a VAS-Checkout with a specific AcceptorID.
        /// 
        /// Synchronous
        /// </summary>
        public void StartCheckout()
        {
            // No result; blocks without limit.
            backendSync("StartCheckout", RequestTypes.StartCheckout, delegate {
                this.backend.StartCheckoutAsync();
            }, -1);
        }
        /// <summary>
        /// Method for starting a VAS-Checkout with a specific AcceptorID.
        /// 
        /// Asynchronous
        /// </summary>
        public void StartCheckoutAsync()
        {
            backendAsync("StartCheckoutAsync", RequestTypes.StartCheckout, delegate {
                this.backend.StartCheckoutAsync();
            });
        }

        /// <summary>
        /// Event invoked when start checkout is completed
        /// </summary>
        public event StartCheckoutCompletedEventHandler StartCheckoutCompleted;
        internal void notifyStartCheckoutCompleted(TimException exception)
        {
            this.notifyRunning("notifyStartCheckoutCompleted", exception, RequestTypes.StartCheckout, StartCheckoutCompleted, StartCheckoutCompletedThread, new StartCheckoutCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.StartCheckout)));
        }
        private void StartCheckoutCompletedThread(object eventArgs)
        {
            call("StartCheckoutCompleted", RequestTypes.StartCheckout, delegate {
                if (StartCheckoutCompleted != null)
                {
                    StartCheckoutCompleted(this, eventArgs as StartCheckoutCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// Event arguments for completedEvents object
        /// </summary>
        public class StartCheckoutCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            public StartCheckoutCompletedEventArgs (RequestCompletedEventArgs args) : base(args.TimError, args.RequestType)
            {

            }
        }

        /// <summary>
        /// Method to end a VAS-Checkout sequence.
        /// 
        /// Synchronous
        /// </summary>
        /// <returns> VasCheckoutInformation </returns>
        public VasCheckoutInformation FinishCheckout ()
        {
            // Returns lastFinishCheckoutResponse once and clears it.
            return backendSync("FinishCheckout", RequestTypes.FinishCheckout, delegate {
                this.backend.FinishCheckoutAsync();
            }, -1, ref lastFinishCheckoutResponse);
        }
        /// <summary>
        /// Method to end a VAS-Checkout sequence.
        /// 
        /// Asynchronous
        /// </summary>
        public void FinishCheckoutAsync ()
        {
            backendAsync("FinishCheckoutAsync", RequestTypes.FinishCheckout, delegate {
                this.backend.FinishCheckoutAsync();
            });
        }

        /// <summary>
        /// Event invoked when finish checkout is completed
        /// </summary>
        public event FinishCheckoutCompletedEventHandler FinishCheckoutCompleted;
        internal void notifyFinishCheckoutCompleted (TimException exception, VasCheckoutInformation data)
        {
            // Written only for a waiting FinishCheckout.
            this.notifyRunning("notifyFinishCheckoutCompleted", exception, RequestTypes.FinishCheckout, delegate {
                this.lastFinishCheckoutResponse = data;
            }, FinishCheckoutCompleted, FinishCheckoutCompletedThread, new FinishCheckoutCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.FinishCheckout), data), data);
        }
        private void FinishCheckoutCompletedThread (object eventArgs)
        {
            call("FinishCheckoutCompleted", RequestTypes.FinishCheckout, delegate {
                if (FinishCheckoutCompleted != null)
                {
                    FinishCheckoutCompleted(this, eventArgs as FinishCheckoutCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// Event arguments for completedEvents object
        /// </summary>
        /// <param name="response"> VasCheckoutInformation. </param>
        public class FinishCheckoutCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The VasCheckoutInformation
            /// </summary>
            public readonly VasCheckoutInformation VasCheckoutInformation;
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            /// <param name="response"></param>
            public FinishCheckoutCompletedEventArgs (RequestCompletedEventArgs args, VasCheckoutInformation response) : base(args.TimError, args.RequestType)
            {
                this.VasCheckoutInformation = response;
            }
        }

        /// <summary>
        /// 
        /// Method to provide the loyalty specific transaction items in a loyalty basket.
        ///
        /// Synchronous
        /// </summary>
        /// <param name="basket"> List of LoyaltyItem. </param>
        /// <returns> List(LoyaltyItem) </returns>
        public List<LoyaltyItem> ProvideLoyaltyBasket (List<LoyaltyItem> basket)
        {
            // The basket is logged; the returned list comes from lastProvideLoyaltyBasketResponse.
            return backendSync("ProvideLoyaltyBasket", RequestTypes.ProvideLoyaltyBasket, delegate {
                this.backend.ProvideLoyaltyBasketAsync(basket);
            }, -1, ref lastProvideLoyaltyBasketResponse, basket);
        }
        /// <summary>
        /// 
        /// Method to provide the loyalty specific transaction items in a loyalty basket.
        ///
        /// Asynchronous
        /// </summary>
        /// <param name="basket"> List of LoyaltyItem. </param>
        public void ProvideLoyaltyBasketAsync (List<LoyaltyItem> basket)
        {
            backendAsync("ProvideLoyaltyBasketAsync", RequestTypes.ProvideLoyaltyBasket, delegate {
                this.backend.ProvideLoyaltyBasketAsync(basket);
            }, basket);
        }

        /// <summary>
        /// Event invoked when provide loyalty basket is completed
        /// </summary>
        public event ProvideLoyaltyBasketCompletedEventHandler ProvideLoyaltyBasketCompleted;
        internal void notifyProvideLoyaltyBasketCompleted (TimException exception, List<LoyaltyItem> data)
        {
            // Stored only for a waiting blocking call.
            this.notifyRunning("notifyProvideLoyaltyBasketCompleted", exception, RequestTypes.ProvideLoyaltyBasket, delegate {
                this.lastProvideLoyaltyBasketResponse = data;
            }, ProvideLoyaltyBasketCompleted, ProvideLoyaltyBasketCompletedThread, new ProvideLoyaltyBasketCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.ProvideLoyaltyBasket), data), data);
        }
        private void ProvideLoyaltyBasketCompletedThread (object eventArgs)
        {
            call("ProvideLoyaltyBasketCompleted", RequestTypes.ProvideLoyaltyBasket, delegate {
                if (ProvideLoyaltyBasketCompleted != null)
                {
                    ProvideLoyaltyBasketCompleted(this, eventArgs as ProvideLoyaltyBasketCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// Event arguments for completedEvents object
        /// </summary>
        /// <param name="response"> List of LoyaltyItems. </param>
        public class ProvideLoyaltyBasketCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// List of LoyaltyItems
            /// </summary>
            public readonly List<LoyaltyItem> LoyaltyItems;
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            /// <param name="response"></param>
            public ProvideLoyaltyBasketCompletedEventArgs (RequestCompletedEventArgs args, List<LoyaltyItem> response) : base(args.TimError, args.RequestType)
            {
                this.LoyaltyItems = response;
            }
        }

        /// <summary>
        /// Method to transmit the reaction from the Melrator XPoint to the Loyalty or VAS AP.
        /// 
        /// Synchronous
        /// </summary>
        /// <returns> VasResult </returns>
        public VasResult ProvideVasResult (VasResult result)
        {
            // Returns the VasResult reported by the completion, not the one passed in.
            return backendSync("ProvideVasResult", RequestTypes.ProvideVasResult, delegate {
                this.backend.ProvideVasResultAsync(result);
            }, -1, ref lastProvideVasResultResponse, result);
        }
        /// <summary>
        /// Method to transmit the reaction from the Melrator XPoint to the Loyalty or VAS AP.
        /// 
        /// Asynchronous
        /// </summary>
        public void ProvideVasResultAsync (VasResult result)
        {
            backendAsync("ProvideVasResultAsync", RequestTypes.ProvideVasResult, delegate {
                this.backend.ProvideVasResultAsync(result);
            }, result);
        }

        /// <summary>
        /// Event invoked when provide vas result is completed
        /// </summary>
        public event ProvideVasResultCompletedEventHandler ProvideVasResultCompleted;
        internal void notifyProvideVasResultCompleted(TimException exception, VasResult data)
        {
            // Written only for a waiting ProvideVasResult.
            this.notifyRunning("notifyProvideVasResultCompleted", exception, RequestTypes.ProvideVasResult, delegate {
                this.lastProvideVasResultResponse = data;
                }, ProvideVasResultCompleted, ProvideVasResultCompletedThread, new ProvideVasResultCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.ProvideVasResult), data), data);
        }
        private void ProvideVasResultCompletedThread(object args)
        {
            call("ProvideVasResultCompleted", RequestTypes.ProvideVasResult, delegate {
                if (ProvideVasResultCompleted != null)
                {
                    ProvideVasResultCompleted(this, args as ProvideVasResultCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// Event arguments for completedEvents object
        /// </summary>
        /// <param name="response"> VasResult. </param>
        public class ProvideVasResultCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The VasResult
            /// </summary>
            public readonly VasResult VasResult;
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            /// <param name="result"></param>
            public ProvideVasResultCompletedEventArgs(RequestCompletedEventArgs args, VasResult result) : base(args.TimError, args.RequestType)
            {
                this.VasResult = result;
            }
        }

        internal void notifyDeferredAuth(Terminal terminal, TransactionResponse response)
        {
            // Not tied to a request: posted on the construction-time operation, independent of any
            // running request.
            this.notify("notifyDeferredAuth", response, DeferredAuth, new SendOrPostCallback(OnDeferredAuthThread));
        }
        private void OnDeferredAuthThread(object operationState)
        {
            // The event is read again when the post runs, so late unsubscription is respected.
            call("DeferredAuth", delegate {
                if (DeferredAuth != null)
                {
                    DeferredAuth(this, operationState as TransactionResponse);
                }
            });
        }

        internal void notifyKeyPressed(Terminal terminal, Reason reason)
        {
            // The reason is wrapped in KeyPressedNotificationArgs before posting. The empty
            // delegate fills the preprocess slot.
            this.notify("notifyKeyPressed", new KeyPressedNotificationArgs(reason), delegate
            {

            }, KeyPressed, new SendOrPostCallback(OnKeyPressedThread));
        }
        private void OnKeyPressedThread(object operationState)
        {
            call("KeyPressed", delegate {
                if (KeyPressed != null)
                {
                    KeyPressed(this, operationState as KeyPressedNotificationArgs);
                }
            });
        }

        internal void notifyErrorNotification(Terminal terminal, TimException timError)
        {
            // Reported independently of the request slot; a waiting blocking call is not released
            // by it.
            this.notify("notifyErrorNotification", timError, ErrorNotification, new SendOrPostCallback(OnErrorNotificationThread));
        }
        /// <summary>
        /// Event invoked when Error
        /// </summary>
        public event ErrorNotificationHandler ErrorNotification;
        private void OnErrorNotificationThread(object operationState)
        {
            call("ErrorNotification", delegate {
                if (ErrorNotification != null)
                {
                    ErrorNotification(this, operationState as TimException);
                }
            });
        }
        /// <summary>
        /// Delegate for errorNotification event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="timError"></param>
        public delegate void ErrorNotificationHandler(object sender, TimException timError);

        internal void notifyScreenshot(Terminal terminal, ScreenshotInformation info)
        {
            // Posted on the construction-time operation, like the other events not tied to a
            // request.
            this.notify("notifyScreenshot", info, ScreenshotEvent, new SendOrPostCallback(OnScreenshotThread));
        }
        /// <summary>
        /// Event invoked when Screenshot
        /// </summary>
        public event ScreenshotHandler ScreenshotEvent;
        private void OnScreenshotThread(object operationState)
        {
            call("OnScreenshotThread", delegate {
                if (ScreenshotEvent != null)
                {
                    ScreenshotEvent(this, operationState as ScreenshotInformation);
                }
            });
        }
        /// <summary>
        /// Delegate for screenshotEvent event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="info"></param>
        public delegate void ScreenshotHandler(object sender, ScreenshotInformation info);

        internal void notifyThirdPartyAppData(Terminal terminal, ThirdPartyAppPayload data)
        {
            // Independent of any running request.
            this.notify("notifyThirdPartyAppData", data, ThirdPartyAppDataEvent, new SendOrPostCallback(OnThirdPartyAppDataThread));
        }
        /// <summary>
        /// Event invoked when ThirdPartyAppData
        /// </summary>
        public event ThirdPartyAppDataHandler ThirdPartyAppDataEvent;
        private void OnThirdPartyAppDataThread(object operationState)
        {
            call("OnThirdPartyAppDataThread", delegate {
                if (ThirdPartyAppDataEvent != null)
                {
                    ThirdPartyAppDataEvent(this, operationState as ThirdPartyAppPayload);
                }
            });
        }
        /// <summary>
        /// Delegate for thirdPartyAppDataEvent event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="data"></param>
        public delegate void ThirdPartyAppDataHandler(object sender, ThirdPartyAppPayload data);

        internal void notifyVasInfo(Terminal terminal, VasCheckoutInformation vasInfo)
        {
            // Not tied to a request; FinishCheckout results arrive separately through
            // notifyFinishCheckoutCompleted.
            this.notify("notifyVasInfo", vasInfo, VasInfo, new SendOrPostCallback(OnVasInfoThread));
        }
        /// <summary>
        /// Event invoked when VasInfo
        /// </summary>
        public event VasInfoHandler VasInfo;
        private void OnVasInfoThread(object operationState)
        {
            call("VasInfo", delegate {
                if (VasInfo != null)
                {
                    VasInfo(this, operationState as VasCheckoutInformation);
                }
            });
        }
        /// <summary>
        /// Delegate for vasInfo event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="vasInfo"></param>
        public delegate void VasInfoHandler(object sender, VasCheckoutInformation vasInfo);

        /// <summary>
        /// Method for opening the dialog mode.
        /// 
        /// Synchronous
        /// </summary>
        /// <param name="silent"> if the mode should be opened silently </param>
        public void OpenDialogMode(bool silent = false)
        {
            // silent defaults to false and is logged.
            backendSync("OpenDialogMode", RequestTypes.OpenDialogMode, delegate {
                this.backend.OpenDialogModeAsync(silent);
            }, -1, silent);
        }
        /// <summary>
        /// Method for opening the dialog mode.
        /// 
        /// Asynchronous
        /// </summary>
        /// <param name="silent"> if the mode should be opened silently </param>
        public void OpenDialogModeAsync(bool silent = false)
        {
            // Same default for silent; completion arrives through OpenDialogModeCompleted.
            backendAsync("OpenDialogModeAsync", RequestTypes.OpenDialogMode, delegate {
                this.backend.OpenDialogModeAsync(silent);
            }, silent);
        }

        /// <summary>
        /// Event invoked when open dialog mode is completed
        /// </summary>
        public event OpenDialogModeCompletedEventHandler OpenDialogModeCompleted;
        internal void notifyOpenDialogModeCompleted(TimException exception)
        {
            this.notifyRunning("notifyOpenDialogModeCompleted", exception, RequestTypes.OpenDialogMode, OpenDialogModeCompleted, OpenDialogModeCompletedThread, new OpenDialogModeCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.OpenDialogMode)));
        }
        private void OpenDialogModeCompletedThread(object eventArgs)
        {
            call("OpenDialogModeCompleted", RequestTypes.OpenDialogMode, delegate {
                if (OpenDialogModeCompleted != null)
                {
                    OpenDialogModeCompleted(this, eventArgs as OpenDialogModeCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// Event arguments for completedEvents object
        /// </summary>
        public class OpenDialogModeCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The Constructor
            /// </summary>
            /// <param name="args"></param>
            public OpenDialogModeCompletedEventArgs(RequestCompletedEventArgs args) : base(args.TimError, args.RequestType)
            {

            }
        }

        /// <summary>
        /// Method for closing the dialog mode.
        /// 
        /// Synchronous
        /// </summary>
        public void CloseDialogMode()
        {
            // The empty array is the same as passing no log arguments.
            backendSync("CloseDialogMode", RequestTypes.CloseDialogMode, delegate {
                this.backend.CloseDialogModeAsync();
            }, -1, new object[0]);
        }
        /// <summary>
        /// Method for closing the dialog mode.
        /// 
        /// Asynchronous
        /// </summary>
        public void CloseDialogModeAsync()
        {
            backendAsync("CloseDialogModeAsync", RequestTypes.CloseDialogMode, delegate {
                this.backend.CloseDialogModeAsync();
            });
        }

        /// <summary>
        /// Event invoked when the dialog mode was closed
        /// </summary>
        public event CloseDialogModeCompletedEventHandler CloseDialogModeCompleted;
        internal void notifyCloseDialogModeCompleted(TimException exception)
        {
            this.notifyRunning("notifyCloseDialogModeCompleted", exception, RequestTypes.CloseDialogMode, CloseDialogModeCompleted, CloseDialogModeCompletedThread, new CloseDialogModeCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.CloseDialogMode)));
        }
        private void CloseDialogModeCompletedThread(object eventArgs)
        {
            call("CloseDialogModeCompleted", RequestTypes.CloseDialogMode, delegate {
                if (CloseDialogModeCompleted != null)
                {
                    CloseDialogModeCompleted(this, eventArgs as CloseDialogModeCompletedEventArgs);
                }
                    });
        }
        /// <summary>
        /// EventArgs for CloseDialogModeCompleted Event
        /// </summary>
        public class CloseDialogModeCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// Constructor
            /// </summary>
            public CloseDialogModeCompletedEventArgs(RequestCompletedEventArgs args) : base(args.TimError, args.RequestType)
            {

            }
        }

        /// <summary>
        /// Method to show the signature capture view.
        /// 
        /// Synchronous
        /// </summary>
        public ShowSignatureCaptureResponse ShowSignatureCapture(ShowSignatureCaptureRequest request)
        {
            // Returns lastShowSignatureCaptureResponse once and clears it.
            return backendSync("ShowSignatureCapture", RequestTypes.ShowSignatureCapture, delegate {
                this.backend.ShowSignatureCaptureAsync(request);
            }, -1, ref this.lastShowSignatureCaptureResponse, request);
        }
        /// <summary>
        /// Method to show the signature capture view.
        /// 
        /// Asynchronous
        /// </summary>
        public void ShowSignatureCaptureAsync(ShowSignatureCaptureRequest request)
        {
            backendAsync("ShowSignatureCaptureAsync", RequestTypes.ShowSignatureCapture, delegate {
                this.backend.ShowSignatureCaptureAsync(request);
            }, request);
        }
        /// <summary>
        /// Event invoked when signature capture is completed
        /// </summary>
        public event ShowSignatureCaptureCompletedEventHandler ShowSignatureCaptureCompleted;
        internal void notifyShowSignatureCaptureCompleted(TimException exception, ShowSignatureCaptureResponse data)
        {
            this.notifyRunning("notifyShowSignatureCaptureCompleted", exception, RequestTypes.ShowSignatureCapture, delegate {
                this.lastShowSignatureCaptureResponse = data;
            }, ShowSignatureCaptureCompleted, ShowSignatureCaptureCompletedThread, new ShowSignatureCaptureCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.ShowSignatureCapture), data), data);
        }
        private void ShowSignatureCaptureCompletedThread(object eventArgs)
        {
            call("ShowSignatureCaptureCompleted", RequestTypes.ShowSignatureCapture, delegate {
                if (ShowSignatureCaptureCompleted != null)
                {
                    ShowSignatureCaptureCompleted(this, eventArgs as ShowSignatureCaptureCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// EventArgs for ShowSignatureCaptureCompleted Event
        /// </summary>
        public class ShowSignatureCaptureCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The ShowSignatureCaptureResponse
            /// </summary>
            public readonly ShowSignatureCaptureResponse ShowSignatureCaptureResponse;
            /// <summary>
            /// Constructor
            /// </summary>
            public ShowSignatureCaptureCompletedEventArgs(RequestCompletedEventArgs args, ShowSignatureCaptureResponse response) : base(args.TimError, args.RequestType)
            {
                this.ShowSignatureCaptureResponse = response;
            }
        }

        /// <summary>
        /// Method to show a dialog view.
        /// 
        /// Synchronous
        /// </summary>
        public ShowDialogResponse ShowDialog(ShowDialogRequest request)
        {
            // Returns lastShowDialogResponse once and clears it.
            return backendSync("ShowDialog", RequestTypes.ShowDialog, delegate {
                this.backend.ShowDialogAsync(request);
            }, -1, ref this.lastShowDialogResponse, request);
        }
        /// <summary>
        /// Method to show a dialog view.
        /// 
        /// Asynchronous
        /// </summary>
        public void ShowDialogAsync(ShowDialogRequest request)
        {
            backendAsync("ShowDialogAsync", RequestTypes.ShowDialog, delegate {
                this.backend.ShowDialogAsync(request);
            }, request);
        }
        /// <summary>
        /// Event invoked when dialog is completed
        /// </summary>
        public event ShowDialogCompletedEventHandler ShowDialogCompleted;
        internal void notifyShowDialogCompleted(TimException exception, ShowDialogResponse data)
        {
            this.notifyRunning("notifyShowDialogCompleted", exception, RequestTypes.ShowDialog, delegate {
                this.lastShowDialogResponse = data;
            }, ShowDialogCompleted, ShowDialogCompletedThread, new ShowDialogCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.ShowDialog), data), data);
        }
        private void ShowDialogCompletedThread(object eventArgs)
        {
            call("ShowDialogCompleted", RequestTypes.ShowDialog, delegate {
                if (ShowDialogCompleted != null)
                {
                    ShowDialogCompleted(this, eventArgs as ShowDialogCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// EventArgs for ShowDialogCompleted Event
        /// </summary>
        public class ShowDialogCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The ShowDialogResponse
            /// </summary>
            public readonly ShowDialogResponse ShowDialogResponse;
            /// <summary>
            /// Constructor
            /// </summary>
            public ShowDialogCompletedEventArgs(RequestCompletedEventArgs args, ShowDialogResponse response) : base(args.TimError, args.RequestType)
            {
                this.ShowDialogResponse = response;
            }
        }

        /// <summary>
        /// Method to execute a balance inquiry
        /// 
        /// Synchronous
        /// </summary>
        public BalanceInquiryResponse BalanceInquiry()
        {
            // Returns lastBalanceInquiryResponse once and clears it.
            return this.backendSync("BalanceInquiry", RequestTypes.BalanceInquiry, delegate {
                this.backend.BalanceInquiryAsync();
            }, -1, ref this.lastBalanceInquiryResponse);
        }
        /// <summary>
        /// Method to execute a balance inquiry
        /// 
        /// Asynchronous
        /// </summary>
        public void BalanceInquiryAsync()
        {
            backendAsync("BalanceInquiryAsync", RequestTypes.BalanceInquiry, delegate {
                this.backend.BalanceInquiryAsync();
            });
        }
        /// <summary>
        /// Event invoked when balance inquiry is completed
        /// </summary>
        public event BalanceInquiryCompletedEventHandler BalanceInquiryCompleted;
        internal void notifyBalanceInquiryCompleted(TimException exception, BalanceInquiryResponse data)
        {
            this.notifyRunning("notifyBalanceInquiryCompleted", exception, RequestTypes.BalanceInquiry, delegate {
                this.lastBalanceInquiryResponse = data;
            }, BalanceInquiryCompleted, BalanceInquiryCompletedThread, new BalanceInquiryCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.BalanceInquiry), data), data);
        }
        private void BalanceInquiryCompletedThread(object eventArgs)
        {
            call("BalanceInquiryCompleted", RequestTypes.BalanceInquiry, delegate {
                if (BalanceInquiryCompleted != null)
                {
                    BalanceInquiryCompleted(this, eventArgs as BalanceInquiryCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// EventArgs for BalanceInquiryCompleted Event
        /// </summary>
        public class BalanceInquiryCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="args"></param>
            /// <param name="response"></param>
            public BalanceInquiryCompletedEventArgs(RequestCompletedEventArgs args, BalanceInquiryResponse response) : base(args.TimError, args.RequestType)
            {
                this.BalanceInquiryResponse = response;
            }
            /// <summary>
            /// BalanceInquiryResponse
            /// </summary>
            public readonly BalanceInquiryResponse BalanceInquiryResponse;
        }

        /// <summary>
        /// Method to send multiple custom card commands
        /// 
        /// Synchronous
        /// </summary>
        public List<CommandResponse> SendCardCommand(List<CommandRequest> requests)
        {
            // The request list is logged; the responses come back as one list.
            return this.backendSync("SendCardCommand", RequestTypes.SendCardCommand, delegate {
                this.backend.SendCardCommandAsync(requests);
            }, -1, ref this.lastSendCardCommandResponse, requests);
        }
        /// <summary>
        /// Method to send multiple custom card commands
        /// 
        /// Asynchronous
        /// </summary>
        public void SendCardCommandAsync(List<CommandRequest> requests)
        {
            backendAsync("SendCardCommandAsync", RequestTypes.SendCardCommand, delegate {
                this.backend.SendCardCommandAsync(requests);
            }, requests);
        }
        /// <summary>
        /// Event invoked when send card command is completed
        /// </summary>
        public event SendCardCommandCompletedEventHandler SendCardCommandCompleted;
        internal void notifySendCardCommandCompleted(TimException exception, List<CommandResponse> data)
        {
            this.notifyRunning("notifySendCardCommandCompleted", exception, RequestTypes.SendCardCommand, delegate {
                this.lastSendCardCommandResponse = data;
            }, SendCardCommandCompleted, SendCardCommandCompletedThread, new SendCardCommandCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.SendCardCommand), data), data);
        }
        private void SendCardCommandCompletedThread(object eventArgs)
        {
            call("SendCardCommandCompleted", RequestTypes.SendCardCommand, delegate {
                if (SendCardCommandCompleted != null)
                {
                    SendCardCommandCompleted(this, eventArgs as SendCardCommandCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// EventArgs for SendCardCommandCompleted Event
        /// </summary>
        public class SendCardCommandCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The SendCardDataResponse
            /// </summary>
            public readonly List<CommandResponse> SendCardDataResponse;
            /// <summary>
            /// Constructor
            /// </summary>
            public SendCardCommandCompletedEventArgs(RequestCompletedEventArgs args, List<CommandResponse> response) : base(args.TimError, args.RequestType)
            {
                this.SendCardDataResponse = response;
            }
        }

        /// <summary>
        /// Method to print the text on the terminal.
        /// 
        /// Synchronous
        /// </summary>
        public void PrintOnTerminal(string ticketData)
        {
            // No result; the ticket text is logged along with the call.
            backendSync("PrintOnTerminal", RequestTypes.PrintOnTerminal, delegate {

                this.backend.PrintOnTerminalAsync(ticketData);
            }, -1, ticketData);
        }
        /// <summary>
        /// Method to print the text on the terminal.
        /// 
        /// Asynchronous
        /// </summary>
        public void PrintOnTerminalAsync(string ticketData)
        {
            backendAsync("PrintOnTerminalAsync", RequestTypes.PrintOnTerminal, delegate {

                this.backend.PrintOnTerminalAsync(ticketData);
            }, ticketData);
        }
        /// <summary>
        /// Event invoked when print on terminal is completed
        /// </summary>
        public event PrintOnTerminalCompletedEventHandler PrintOnTerminalCompleted;
        internal void notifyPrintOnTerminalCompleted(TimException exception)
        {
            this.notifyRunning("notifyPrintOnTerminalCompleted", exception, RequestTypes.PrintOnTerminal, PrintOnTerminalCompleted, PrintOnTerminalCompletedThread, new PrintOnTerminalCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.PrintOnTerminal)));
        }
        private void PrintOnTerminalCompletedThread(object eventArgs)
        {
            call("PrintOnTerminalCompleted", RequestTypes.PrintOnTerminal, delegate {
                if (PrintOnTerminalCompleted != null)
                {
                    PrintOnTerminalCompleted(this, eventArgs as PrintOnTerminalCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// EventArgs for PrintOnTerminalCompleted Event
        /// </summary>
        public class PrintOnTerminalCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="args"></param>
            public PrintOnTerminalCompletedEventArgs(RequestCompletedEventArgs args) : base(args.TimError, args.RequestType)
            {

            }
        }

        /// <summary>
        /// Method to generate alias from transactionReference.
        /// 
        /// Synchronous
        /// </summary>
        public string RequestAlias(string sixTransRef)
        {
            // Returns the alias string once; lastRequestAliasResponse is reset to null.
            return this.backendSync("RequestAlias", RequestTypes.RequestAlias, delegate {
                this.backend.RequestAliasAsync(sixTransRef);
            }, -1, ref this.lastRequestAliasResponse, sixTransRef);
        }
        /// <summary>
        /// Method to generate alias from transactionReference.
        /// 
        /// Asynchronous
        /// </summary>
        public void RequestAliasAsync(string sixTransRef)
        {
            backendAsync("RequestAliasAsync", RequestTypes.RequestAlias, delegate {
                this.backend.RequestAliasAsync(sixTransRef);
            }, sixTransRef);
        }
        /// <summary>
        /// Event invoked when request alias is completed
        /// </summary>
        public event RequestAliasCompletedEventHandler RequestAliasCompleted;
        internal void notifyRequestAliasCompleted(TimException exception, string data)
        {
            // The alias is stored only for a waiting blocking call.
            this.notifyRunning("notifyRequestAliasCompleted", exception, RequestTypes.RequestAlias, delegate {
                lastRequestAliasResponse = data;
            }, RequestAliasCompleted, RequestAliasCompletedThread, new RequestAliasCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.RequestAlias), data), data);
        }
        private void RequestAliasCompletedThread(object eventArgs)
        {
            call("RequestAliasCompleted", RequestTypes.RequestAlias, delegate {
                if (RequestAliasCompleted != null)
                {
                    RequestAliasCompleted(this, eventArgs as RequestAliasCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// EventArgs for RequestAliasCompleted Event
        /// </summary>
        public class RequestAliasCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// The RequestAliasResponse
            /// </summary>
            public readonly string RequestAliasResponse;
            /// <summary>
            /// Constructor
            /// </summary>
            public RequestAliasCompletedEventArgs(RequestCompletedEventArgs args, string response) : base(args.TimError, args.RequestType)
            {
                this.RequestAliasResponse = response;
            }
        }

        /// <summary>
        /// Method to start the device maintenance.
        /// 
        /// Synchronous
        /// </summary>
        public void DeviceMaintenance(MaintenanceType type)
        {
            // No result; the maintenance type is logged.
            backendSync("DeviceMaintenance(MaintenanceType)", RequestTypes.DeviceMaintenance, delegate {
                this.backend.DeviceMaintenanceAsync(type);
            }, -1, type);
        }
        /// <summary>
        /// Method to start the device maintenance.
        /// 
        /// Asynchronous
        /// </summary>
        public void DeviceMaintenanceAsync(MaintenanceType type)
        {
            backendAsync("DeviceMaintenanceAsync(MaintenanceType)", RequestTypes.DeviceMaintenance, delegate {
                this.backend.DeviceMaintenanceAsync(type);
            }, type);
        }
        /// <summary>
        /// Event invoked when device maintenance is completed
        /// </summary>
        public event DeviceMaintenanceCompletedEventHandler DeviceMaintenanceCompleted;
        internal void notifyDeviceMaintenanceCompleted(TimException exception)
        {
            this.notifyRunning("notifyDeviceMaintenanceCompleted", exception, RequestTypes.DeviceMaintenance, DeviceMaintenanceCompleted, DeviceMaintenanceCompletedThread, new DeviceMaintenanceCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.DeviceMaintenance)));
        }
        private void DeviceMaintenanceCompletedThread(object eventArgs)
        {
            call("DeviceMaintenanceCompleted", RequestTypes.DeviceMaintenance, delegate {
                if (DeviceMaintenanceCompleted != null)
                {
                    DeviceMaintenanceCompleted(this, eventArgs as DeviceMaintenanceCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// EventArgs for DeviceMaintenanceCompleted Event
        /// </summary>
        public class DeviceMaintenanceCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="args"></param>
            public DeviceMaintenanceCompletedEventArgs(RequestCompletedEventArgs args) : base(args.TimError, args.RequestType)
            {

            }
        }

        /// <summary>
        /// Method to execute a issuer info for Mobile Topup.
        /// 
        /// Synchronous
        /// </summary>
        public List<MobileTopupValue> MobileTopupIssuerInfo()
        {
            // Returns the issuer list once and clears it.
            return this.backendSync("MobileTopupIssuerInfo", RequestTypes.MobileTopupIssuerInfo, delegate {
                this.backend.MobileTopupIssuerInfoAsync();
            }, -1, ref this.lastMobileTopupIssuerInfoResponse);
        }
        /// <summary>
        /// Method to execute a issuer info for Mobile Topup.
        /// 
        /// Asynchronous
        /// </summary>
        public void MobileTopupIssuerInfoAsync()
        {
            backendAsync("MobileTopupIssuerInfoAsync", RequestTypes.MobileTopupIssuerInfo, delegate {
                this.backend.MobileTopupIssuerInfoAsync();
            });
        }
        /// <summary>
        /// Event invoked when mobile topup issuer info is completed
        /// </summary>
        public event MobileTopupIssuerInfoCompletedEventHandler MobileTopupIssuerInfoCompleted;
        internal void notifyMobileTopupIssuerInfoCompleted(TimException exception, List<MobileTopupValue> data)
        {
            this.notifyRunning("notifyMobileTopupIssuerInfoCompleted", exception, RequestTypes.MobileTopupIssuerInfo, delegate {
                this.lastMobileTopupIssuerInfoResponse = data;
            }, MobileTopupIssuerInfoCompleted, MobileTopupIssuerInfoCompletedThread, new MobileTopupIssuerInfoCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.MobileTopupIssuerInfo), data), data);
        }
        private void MobileTopupIssuerInfoCompletedThread(object eventArgs)
        {
            call("MobileTopupIssuerInfoCompleted", RequestTypes.MobileTopupIssuerInfo, delegate {
                if (MobileTopupIssuerInfoCompleted != null)
                {
                    MobileTopupIssuerInfoCompleted(this, eventArgs as MobileTopupIssuerInfoCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// EventArgs for MobileTopupIssuerInfoCompleted Event
        /// </summary>
        public class MobileTopupIssuerInfoCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="args"></param>
            /// <param name="data"></param>
            public MobileTopupIssuerInfoCompletedEventArgs(RequestCompletedEventArgs args, List<MobileTopupValue> data) : base(args.TimError, args.RequestType)
            {
                this.Data = data;
            }
            /// <summary>
            /// The data
            /// </summary>
            public readonly List<MobileTopupValue> Data;
        }

        /// <summary>
        /// Method to execute a Mobile Topup with similiar amount.
        /// 
        /// Synchronous
        /// </summary>
        public MobileTopupData MobileTopup(MobileTopupType type, string issuerName, Amount amount)
        {
            return this.backendSync("MobileTopup", RequestTypes.MobileTopup, delegate {
                // Wraps a single amount into a new MobileTopupValue. Building it inside the block
                // means a failure here still frees the slot.
                MobileTopupValue value = new MobileTopupValue();
                value.IssuerName = issuerName;
                // Exactly one amount is added to the value.
                value.Amount.Add(amount);

                this.backend.MobileTopupAsync(type, value);
            }, -1, ref this.lastMobileTopupResponse, type, issuerName, amount);
        }
        /// <summary>
        /// Method to execute a Mobile Topup.
        /// 
        /// Synchronous
        /// </summary>
        public MobileTopupData MobileTopup(MobileTopupType type, MobileTopupValue value)
        {
            // The caller's value is passed to the backend as given.
            return this.backendSync("MobileTopup", RequestTypes.MobileTopup, delegate {
                this.backend.MobileTopupAsync(type, value);
            }, -1, ref this.lastMobileTopupResponse, type, value);
        }
        /// <summary>
        /// Method to execute a Mobile Topup with a similar amount.
        /// 
        /// Asynchronous
        /// </summary>
        public void MobileTopupAsync(MobileTopupType type, string issuerName, Amount amount)
        {
            // Same wrapping as the blocking form; a failure here frees the slot through
            // backendAsync.
            backendAsync("MobileTopupAsync", RequestTypes.MobileTopup, delegate {
                MobileTopupValue value = new MobileTopupValue();
                value.IssuerName = issuerName;
                value.Amount.Add(amount);

                this.backend.MobileTopupAsync(type, value);
                }, type, issuerName, amount);
        }
        /// <summary>
        /// Method to execute a Mobile Topup.
        /// 
        /// Asynchronous
        /// </summary>
        public void MobileTopupAsync(MobileTopupType type, MobileTopupValue value)
        {
            backendAsync("MobileTopupAsync", RequestTypes.MobileTopup, delegate {
                this.backend.MobileTopupAsync(type, value);
            }, type, value);
        }
        /// <summary>
        /// Event invoked when mobile topup is completed
        /// </summary>
        public event MobileTopupCompletedEventHandler MobileTopupCompleted;
        internal void notifyMobileTopupCompleted(TimException exception, MobileTopupData data)
        {
            this.notifyRunning("notifyMobileTopupCompleted", exception, RequestTypes.MobileTopup, delegate {
                this.lastMobileTopupResponse = data;
            }, MobileTopupCompleted, MobileTopupCompletedThread, new MobileTopupCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.MobileTopup), data), data);
        }
        private void MobileTopupCompletedThread(object eventArgs)
        {
            call("MobileTopupCompleted", RequestTypes.MobileTopup, delegate {
                if (MobileTopupCompleted != null)
                {
                    MobileTopupCompleted(this, eventArgs as MobileTopupCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// EventArgs for MobileTopupCompleted Event
        /// </summary>
        public class MobileTopupCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="args"></param>
            /// <param name="data"></param>
            public MobileTopupCompletedEventArgs(RequestCompletedEventArgs args, MobileTopupData data) : base(args.TimError, args.RequestType)
            {
                this.Data = data;
            }
            /// <summary>
            /// MobileTopupData
            /// </summary>
            public readonly MobileTopupData Data;
        }

        /// <summary>
        /// Method to execute a Age-Check.
        /// 
        /// Synchronous
        /// </summary>
        public TransactionInformation AgeCheck(long ageToCheck)
        {
            // The age is logged and passed on; the result is read from lastAgeCheckResponse.
            return this.backendSync("AgeCheck", RequestTypes.AgeCheck, delegate {
                this.backend.AgeCheckAsync(ageToCheck);
            }, -1, ref this.lastAgeCheckResponse, ageToCheck);
        }
        /// <summary>
        /// Method to execute a Age-Check.
        /// 
        /// Asynchronous
        /// </summary>
        public void AgeCheckAsync(long ageToCheck)
        {
            backendAsync("AgeCheckAsync", RequestTypes.AgeCheck, delegate {
                this.backend.AgeCheckAsync(ageToCheck);
            }, ageToCheck);
        }
        /// <summary>
        /// Event invoked when age check is completed
        /// </summary>
        public event AgeCheckCompletedEventHandler AgeCheckCompleted;
        internal void notifyAgeCheckCompleted(TimException exception, TransactionInformation data)
        {
            this.notifyRunning("notifyAgeCheckCompleted", exception, RequestTypes.AgeCheck, delegate {
                this.lastAgeCheckResponse = data;
            }, AgeCheckCompleted, AgeCheckCompletedThread, new AgeCheckCompletedEventArgs(new RequestCompletedEventArgs(exception, RequestTypes.AgeCheck), data), data);
        }
        private void AgeCheckCompletedThread(object eventArgs)
        {
            call("AgeCheckCompleted", RequestTypes.AgeCheck, delegate {
                if (AgeCheckCompleted != null)
                {
                    AgeCheckCompleted(this, eventArgs as AgeCheckCompletedEventArgs);
                }
            });
        }
        /// <summary>
        /// EventArgs for AgeCheckCompleted Event
        /// </summary>
        public class AgeCheckCompletedEventArgs : RequestCompletedEventArgs
        {
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="args"></param>
            /// <param name="data"></param>
            public AgeCheckCompletedEventArgs(RequestCompletedEventArgs args, TransactionInformation data) : base(args.TimError, args.RequestType)
            {
                this.Data = data;
            }

            /// <summary>
            /// Data
            /// </summary>
            public readonly TransactionInformation Data;
        }

        /// <summary>
        /// Method to trigger a screenshot from the xpoint
        /// 
        /// Asynchronous
        /// </summary>
        public void Screenshot()
        {
            // Requires the Screenshot remote function. The image arrives later through
            // ScreenshotEvent, not as a return value.
            funcAllowed("Screenshot", delegate {
                return this.backend.hasRemoteFunction(RemoteFunctions.Screenshot);
            }
            );
            // Failures are only logged.
            backendNotify("Screenshot", delegate {
                this.backend.Screenshot();
            }, false);
        }

        /// <summary>
        /// Method to send new ThirdPartyData to terminal.
        /// 
        /// Asynchronous
        /// </summary>
        /// <param name="payload">The data</param>
        public void ThirdPartyAppData(ThirdPartyAppPayload payload)
        {
            // Requires the ThirdPartyAppData non-financial function.
            funcAllowed("ThirdPartyAppData", delegate {
                return this.backend.hasNonFinancialFunction(NonFinancialTransactions.ThirdPartyAppData);
            }
            );
            // Not tied to a request; failures are only logged.
            backendNotify("ThirdPartyAppData", delegate
            {
                this.backend.ThirdPartyAppData(payload);
            }, false);
        }

        internal bool WaitCommandComplete(int timeout)
        {
            // A disposed terminal returns false at once, which backendSyncShared reports as
            // ApiTimeoutTerminal.
            if (this.isDisposed)
            {
                return false;
            }
            try
            {
                // A timeout of -1 waits forever; exitContext false leaves the synchronization
                // domain untouched.
                return m_signal.WaitOne(timeout, false);
            }
            catch (Exception)
            {
                // Any failure while waiting is also treated as a timeout.
                return false;
            }
        }

        internal void CommandCompleted()
        {
            // Skipped after Dispose, because the handle has been closed.
            if (!this.isDisposed)
            {
                m_signal.Set();
            }
        }

        internal PrintData processPrintReceipts(PrintData printData)
        {
            // A null input is passed through as null.
            if (printData == null)
            {
                return null;
            }
            // With no receipt items the original object is returned unchanged.
            if (printData.ReceiptItems.Count > 0)
            {
                // The formatter is read once, so every item in this batch uses the same formatter.
                ReceiptFormatter formatter = ReceiptFormatter;
                List<Receipt> receiptList = new List<Receipt>();

                // Each ReceiptItems may yield several receipts. For example, two items yielding
                // two receipts each give a list of four, in item order.
                foreach (ReceiptItems items in printData.ReceiptItems)
                {
                    List<Receipt> receipts = formatter.formatReceipt(this, items);
                    foreach (Receipt receipt in receipts)
                    {
                        receiptList.Add(receipt);
                    }
                }
                // The new PrintData carries the formatted receipts and the original items.
                return new PrintData(receiptList, printData.ReceiptItems);
            }
            // Reached only when ReceiptItems is empty.
            return printData;
        }

        /// <summary>
        /// Getter and Setter for ReceiptFormatter
        /// </summary>
        public ReceiptFormatter ReceiptFormatter
        {
            get
            {
                // Unlike the other settings, this property has no disposed check.
                return receiptFormatter;
            }
            set
            {
                // The formatter is used on the next call to processPrintReceipts.
                receiptFormatter = value;
            }
        }

        /// <summary>
        /// Method to map a textcode to a additional infoitem based on the textcode and the language of the text.
        /// </summary>
        /// <param name="itemTextcode">Long id of the itemtextcode</param>
        /// <returns>AdditionalInfoItem</returns>
        public AdditionalInfoItem? GetItemTextcode(long? itemTextcode)
        {
            // A null code yields null.
            if (itemTextcode == null)
            {
                return null;
            }

            long value = (long)itemTextcode;
            // Only codes 100 to 109 are mapped. For example, 103 maps to FleetId, while 99 and 110
            // yield null.
            if (value >= 100 && value <= 109)
            {
                // The offset runs from 0 to 9 and covers every case, so the null below is only for
                // codes out of range.
                switch (value - 100)
                {
                    case 0:
                        return AdditionalInfoItem.Mileage;
                    case 1:
                        return AdditionalInfoItem.CarNumber;
                    case 2:
                        return AdditionalInfoItem.DriverCode;
                    case 3:
                        return AdditionalInfoItem.FleetId;
                    case 4:
                        return AdditionalInfoItem.AdditionalInformation;
                    case 5:
                        return AdditionalInfoItem.EmployeeNo;
                    case 6:
                        return AdditionalInfoItem.CostCenter;
                    case 7:
                        return AdditionalInfoItem.ProjectNo;
                    case 8:
                        return AdditionalInfoItem.LicensePlate;
                    case 9:
                        return AdditionalInfoItem.Reference;
                }
            }

            // Codes outside 100 to 109 end here.
            return null;
        }

        /// <summary>
        /// Method to get the string description of an AdditionalInfoItem value on the base of the setted locale.
        /// </summary>
        /// <param name="item">The description of the AdditionalInfoItem.</param>
        /// <returns>String</returns>
        public String GetItemTextcodeDescription(AdditionalInfoItem? item)
        {
            // Null yields an empty string.
            if (item == null)
            {
                return "";
            }

            // Returns fixed English prompts, one per item.
            switch ((AdditionalInfoItem)item)
            {
                case AdditionalInfoItem.Mileage:
                    return "Enter Mileage + OK";
                case AdditionalInfoItem.CarNumber:
                    return "Enter your car number + OK";
                case AdditionalInfoItem.DriverCode:
                    return "Enter drivercode + OK";
                case AdditionalInfoItem.FleetId:
                    return "Enter fleet ID + OK";
                case AdditionalInfoItem.AdditionalInformation:
                    return "Enter additional information + OK";
                case AdditionalInfoItem.EmployeeNo:
                    return "Enter employee no + OK";
                case AdditionalInfoItem.CostCenter:
                    return "Enter cost center + OK";
                case AdditionalInfoItem.ProjectNo:
                    return "Enter project no + OK";
                case AdditionalInfoItem.LicensePlate:
                    return "Enter license plate + OK";
                case AdditionalInfoItem.Reference:
                    return "Enter reference no + OK";
            }

            // Any value without a case also yields an empty string.
            return "";
        }

        /// <summary>
        /// Helper to convert SIXTransRef into a Legacy SixTransRef ..
        /// </summary>
        /// <param name="sixTransRef"></param>
        /// <returns></returns>
        public static string ConvertSIXTransRefToLegacy(string sixTransRef)
        {
            // sixTransRef must not be null. Only a four-part reference whose third part is "4" and
            // whose fourth part is 17 to 27 characters long (more than 16, with at most 11 left
            // after 16) is converted.
            string[] refSplit = sixTransRef.Split(':');

            // detect and support multidop
            if (refSplit.Length == 4 && refSplit[2] == "4" && refSplit[3].Length > 0x10 && ((refSplit[3].Length - 0x10) <= 11))
            {
                // Drops the first 16 characters of the fourth part. For example,
                // "aa:bb:4:0123456789ABCDEFREF42" keeps "REF42".
                string merchantRef = refSplit[3].Substring(16, (refSplit[3].Length - 16));
                // The third part becomes "1", so the example above returns "aa:bb:1:REF42".
                return string.Format("{0}:{1}:1:{2}", refSplit[0], refSplit[1], merchantRef);
            }

            // Any other shape, including a fourth part of exactly 16 or more than 27 characters,
            // is returned unchanged.
            return sixTransRef;
        }

        /// <summary>
        /// Method to add a TerminalListener
        /// </summary>
        /// <param name="listener">The listener</param>
        public void AddListener(TerminalListener listener)
        {
            // Null is rejected before any wrapper is created.
            if (listener == null)
            {
                throw new ArgumentNullException("listener");
            }
            // No duplicate check: adding the same listener again creates a second wrapper, and its
            // events fire twice.
            TerminalListenerWrapper listenerWrapper = new TerminalListenerWrapper(listener, this);
            Listeners.Add(listenerWrapper);
            // Events are attached only after the wrapper is in the list.
            listenerWrapper.AddEvents();
        }

        /// <summary>
        /// Method to remove a TerminalListener
        /// </summary>
        /// <param name="listener">The listener</param>
        public void RemoveListener(TerminalListener listener)
        {
            TerminalListenerWrapper listenerWrapper = null;
            // Only the first wrapper for the listener is removed; a listener added twice needs two
            // calls.
            foreach (TerminalListenerWrapper existingWrapper in Listeners)
            {
                // Matched by ==, against the listener object originally passed to AddListener.
                if (existingWrapper.Listener == listener)
                {
                    listenerWrapper = existingWrapper;
                    break;
                }
            }
            // An unknown or null listener throws ArgumentException.
            if (listenerWrapper == null)
            {
                throw new ArgumentException("listener not found");
            }
            // Events are detached before the wrapper leaves the list.
            listenerWrapper.RemoveEvents();
            Listeners.Remove(listenerWrapper);
        }
    }
}
