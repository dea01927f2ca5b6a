/*
 * Drives a payment terminal by turning API calls into queued requests, running them through a
 * state machine, and feeding the terminal's XML replies back into that state machine. Each public
 * Async method first stores a protocol request object on the state machine, then posts an
 * E_REQUEST message through MessageHandler. OnMessage later hands that message to the matching
 * method ending in 2, which checks guides, activated functions and the running request before
 * firing the state-machine event. Endpoint callbacks and timer expiries take the same route: they
 * post messages that OnMessage turns into handler calls or state-machine events. A sent request
 * stays in pendingMessage until a response with its sequence number arrives. The state machine is
 * started in the constructor and nulled by Dispose, after which delivered messages are ignored.
 */
using System;
using System.Collections.Generic;
using System.Text;

using SOLVEFEN.TimApi.Comm;
using SOLVEFEN.TimApi.Constants;
using SOLVEFEN.TimApi.Protocol;
using SOLVEFEN.TimApi.Protocol.Sixml;
using SOLVEFEN.TimApi.StateMachine.Sixml;
using SOLVEFEN.TimApi.Utility;
using Logger = SOLVEFEN.TimApi.Utility.Logger;
using Notification_ChangeLanguage = SOLVEFEN.TimApi.Protocol.Sixml.Notification_ChangeLanguage;
using Notification_Cancel = SOLVEFEN.TimApi.Protocol.Sixml.Notification_Cancel;
using Notification_HoldCommit = SOLVEFEN.TimApi.Protocol.Sixml.Notification_HoldCommit;
using Request_OpenDialogMode = SOLVEFEN.TimApi.Protocol.Sixml.Request_OpenDialogMode;
using Request_Commit = SOLVEFEN.TimApi.Protocol.Sixml.Request_Commit;
using Request_InitTransaction = SOLVEFEN.TimApi.Protocol.Sixml.Request_InitTransaction;
using Notification_AmtAdjustment = SOLVEFEN.TimApi.Protocol.Sixml.Notification_AmtAdjustment;
using Request_Activate = SOLVEFEN.TimApi.Protocol.Sixml.Request_Activate;
using Request_BalanceInquiry = SOLVEFEN.TimApi.Protocol.Sixml.Request_BalanceInquiry;
using Request_ChangeSettings = SOLVEFEN.TimApi.Protocol.Sixml.Request_ChangeSettings;
using Request_ClientIdentification = SOLVEFEN.TimApi.Protocol.Sixml.Request_ClientIdentification;
using Request_CounterRequest = SOLVEFEN.TimApi.Protocol.Sixml.Request_CounterRequest;
using Request_DeviceMaintenance = SOLVEFEN.TimApi.Protocol.Sixml.Request_DeviceMaintenance;
using Request_FinishCheckout = SOLVEFEN.TimApi.Protocol.Sixml.Request_FinishCheckout;
using Request_LoyaltyData = SOLVEFEN.TimApi.Protocol.Sixml.Request_LoyaltyData;
using Request_Login = SOLVEFEN.TimApi.Protocol.Sixml.Request_Login;
using Request_MobileTopupPurchase = SOLVEFEN.TimApi.Protocol.Sixml.Request_MobileTopupPurchase;
using Request_MobileTopupReversal = SOLVEFEN.TimApi.Protocol.Sixml.Request_MobileTopupReversal;
using Request_PrintOnTerminal = SOLVEFEN.TimApi.Protocol.Sixml.Request_PrintOnTerminal;
using Request_ProvideLoyaltyBasket = SOLVEFEN.TimApi.Protocol.Sixml.Request_ProvideLoyaltyBasket;
using Request_ProvideVasResult = SOLVEFEN.TimApi.Protocol.Sixml.Request_ProvideVasResult;
using Request_Reconciliation = SOLVEFEN.TimApi.Protocol.Sixml.Request_Reconciliation;
using Request_ReceiptRequest = SOLVEFEN.TimApi.Protocol.Sixml.Request_ReceiptRequest;
using Request_Reconfig = SOLVEFEN.TimApi.Protocol.Sixml.Request_Reconfig;
using Request_Rollback = SOLVEFEN.TimApi.Protocol.Sixml.Request_Rollback;
using Request_ShowDialog = SOLVEFEN.TimApi.Protocol.Sixml.Request_ShowDialog;
using Request_ShowSignatureCapture = SOLVEFEN.TimApi.Protocol.Sixml.Request_ShowSignatureCapture;
using Request_StartCheckout = SOLVEFEN.TimApi.Protocol.Sixml.Request_StartCheckout;
using Request_AgeCheck = SOLVEFEN.TimApi.Protocol.Sixml.Request_AgeCheck;

namespace SOLVEFEN.TimApi.Backends
{
    /// <summary>
    /// Serves as the concrete backend and as the MessageTarget to which MessageHandler delivers
    /// posted requests, endpoint events and timers. The state machine receives this instance when
    /// it is built. The public timer, send, sequence and auto-commit members are the surface it can
    /// use from that reference.
    /// </summary>
    internal class BackendSixml : Backend, MessageTarget
    {
        /// <summary>
        /// Counter behind consumeNextSequenceNumber. It starts at 0, so the first number handed out
        /// is 0. After Int32.MaxValue has been returned it restarts at 1, so 0 is handed out only
        /// once per backend.
        /// </summary>
        private int nextSequenceNumber = 0;

        /// <summary>
        /// Last request passed to sendMessage that still awaits its response. It is set only after
        /// the endpoint accepted the bytes, and cleared when a response with the same sequence
        /// number arrives. While it is null, any received Response element becomes an
        /// invalid-response event.
        /// </summary>
        private Protocol.SixmlMessage pendingMessage = null;

        /// <summary>
        /// Parser for incoming frames. Reads happen under a lock on this instance in
        /// commEndpoint_MessageReceived2, so concurrent deliveries cannot share its state
        /// mid-parse.
        /// </summary>
        private XmlReader m_xmlReader = new XmlReader();
        /// <summary>
        /// Serializer for the bytes actually put on the wire by sendMessage and sendNotification.
        /// It is built with different constructor arguments from the logging writer below, so log
        /// text and wire text come from separate writers.
        /// </summary>
        private XmlWriter m_xmlWriter = new XmlWriter(true, true);
        /// <summary>
        /// Serializer used only to render message trees into log lines; nothing it produces is
        /// sent.
        /// </summary>
        private XmlWriter m_xmlWriterLogger = new XmlWriter();

        /// <summary>
        /// Created lazily by commConnect from Settings.ConnectionMode and reused by later connects.
        /// It is null before the first connect and after Dispose, and isCommConnected reports false
        /// in both cases.
        /// </summary>
        private CommEndpoint commEndpoint = null;

        /// <summary>
        /// Child logger named LOGGER_NAME under the terminal's logger. Most methods run their body
        /// inside its LogMethod, passing CLASS_NAME, a method label and sometimes arguments to log.
        /// </summary>
        private SOLVEFEN.TimApi.Utility.Logger.Logger logger;

        /// <summary>
        /// Holds the request and notification objects prepared by the public methods and reacts to
        /// every event fired here. Dispose sets it to null, and OnMessage checks that before doing
        /// anything.
        /// </summary>
        private StateMachine.Sixml.StateMachine stateMachine;

        /// <summary>
        /// Accessibility options captured when a commit is requested and converted into the commit
        /// request only at dispatch in CommitAsync2.
        /// </summary>
        private AccessibilityOptionList accessibilityOptionListCommit;

        /// <summary>
        /// Amount passed to CommitAsync(Amount), or null after the plain CommitAsync. CommitAsync2
        /// uses it to decide whether the commit request carries an amount at all.
        /// </summary>
        private Amount runningCommitAmount;

        /// <summary>
        /// Rewrites message trees just before sending in sendMessage and just after parsing in
        /// commEndpoint_MessageReceived2. It is configured from the backend Settings.
        /// </summary>
        private SixmlMessageHacks sixmlMessageHacks;

        /// <summary>
        /// Name under which this backend's child logger is created beneath the terminal logger.
        /// </summary>
        public static string LOGGER_NAME = "TimApi.Backend";
        /// <summary>
        /// Class label passed to LogMethod and to the log texts, so entries from this backend can
        /// be told apart.
        /// </summary>
        public static string CLASS_NAME = "SIX.TimApi.BackendSixml";

        /// <summary>
        /// Construction order matters. The logger must exist first because the rest runs inside
        /// LogMethod. MessageHandler is initialized before the state machine is built, and the
        /// state machine is started last. By then the hacks helper exists and the terminal status
        /// already reads disconnected.
        /// </summary>
        internal BackendSixml(Terminal terminal)
            : base(terminal)
        {
            logger = new SOLVEFEN.TimApi.Utility.Logger.Logger(LOGGER_NAME, terminal.logger);

            logger.LogMethod(CLASS_NAME, "<constructor>", () =>
                {
                    // Initialized before the state machine exists, so any timer or post made while
                    // the state machine starts already has a handler to go to.
                    MessageHandler.MessageHandlerInit(logger);

                    stateMachine = new StateMachine.Sixml.StateMachine(this);
                    sixmlMessageHacks = new SixmlMessageHacks(Settings);

                    // No endpoint exists yet, so the status is set to disconnected before the
                    // state machine starts from it.
                    setDisconnectedTerminalStatus();
                    stateMachine.start();
                }
                );
        }

        /// <summary>
        /// Tears down in the reverse order of use: the state machine first, then the endpoint,
        /// nulling each one. With the state machine null, OnMessage drops any request, frame or
        /// timer still queued for this target. A later commConnect would have to build a new
        /// endpoint because the field is null.
        /// </summary>
        override public void Dispose()
        {
            logger.LogMethod(CLASS_NAME, "dispose", () =>
                {
                    stateMachine.dispose();
                    stateMachine = null;

                    if (commEndpoint != null)
                    {
                        commEndpoint.Dispose();
                    }
                    commEndpoint = null;

                }
                );
        }

        /// <summary>
        /// Single entry point for everything delivered to this target: request posts, received
        /// frames, socket events and timer expiries. It returns true after dispatching a known
        /// type. It returns false when the state machine is gone or the type has no case, so the
        /// caller can tell unhandled messages apart.
        /// </summary>
        public Boolean OnMessage(Message msg)
        {
            // After Dispose the state machine is null. Late socket events, frames or timer
            // expiries are then logged and dropped instead of reaching disposed objects.
            if (stateMachine == null)
            {
                logger.info(CLASS_NAME + ".OnMessage: Message received but state machine is not ready -> ignored");
                return false;
            }

            switch (msg.type)
            {
                // Frames queued by commEndpoint_MessageReceived arrive here. Parsing and
                // state-machine events therefore run on the same delivery path as requests and
                // timers rather than in the endpoint callback.
                case MessageType.P_M_DATA:
                    commEndpoint_MessageReceived2((SIXmlMsgData)msg.data);
                    break;

                // The three socket cases mirror the endpoint events that commConnect subscribed
                // to; each event was posted as a message first.
                case MessageType.E_SOCKET_OPEN:
                    commEndpoint_OnConnected2();
                    break;

                case MessageType.E_SOCKET_OPEN_FAILED:
                    commEndpoint_OnConnectFailed2();
                    break;

                case MessageType.E_SOCKET_CLOSED:
                    commEndpoint_OnDisconnected2();
                    break;

                // Each timer case turns one expiry into one state-machine event. The timers were
                // armed through the arm methods below using the same message type.
                case MessageType.TimerTaskTimeout:
                    stateMachine.eventTaskTimeout();
                    break;

                case MessageType.TimerKeepAliveDisconnect:
                    stateMachine.eventTaskKeepAliveTimeout();
                    break;

                // The keep-alive check repeats: each expiry fires the state-machine event and
                // immediately arms another check through armKeepAliveTimer. It keeps ticking every
                // 10000 until cancelTaskKeepAliveCheck clears it.
                case MessageType.TimerKeepAliveCheck:
                    stateMachine.eventTaskKeepAliveTimer();
                    armKeepAliveTimer();
                    break;

                case MessageType.TimerWakeUpDisconnect:
                    stateMachine.eventTaskWakeUpDisconnect();
                    break;

                case MessageType.TimerDeadTimeout:
                    stateMachine.eventTaskDeadTimeout();
                    break;

                // Posted by PostRequest. msg.data carries the RequestTypes value, and
                // ProcessRequest maps it to the handler ending in 2.
                case MessageType.E_REQUEST:
                    ProcessRequest((RequestTypes)msg.data);
                    break;

                // Any message type without a case here is reported back as unhandled and has no
                // effect.
                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Class name reported through the MessageTarget interface. GetStateName below returns a
        /// fixed Default because the request state lives in the state machine, not in this object.
        /// </summary>
        public string GetClassName()
        {
            return "TerminalBackendSixml";
        }

        public string GetStateName()
        {
            return "Default";
        }

        /// <summary>
        /// Timer control used around the state machine's flows. Each cancel clears the pending
        /// timer of one message type for this target. Each arm sets one whose expiry comes back
        /// through OnMessage as that message type.
        /// </summary>
        public void cancelTaskTimeout()
        {
            MessageHandler.ClearTimer(MessageType.TimerTaskTimeout, this);
        }

        public void cancelTaskKeepAliveDisconnect()
        {
            MessageHandler.ClearTimer(MessageType.TimerKeepAliveDisconnect, this);
        }

        public void cancelTaskKeepAliveCheck()
        {
            MessageHandler.ClearTimer(MessageType.TimerKeepAliveCheck, this);
        }

        /// <summary>
        /// Arms the per-request timeout with the caller's value, which is also passed to LogMethod
        /// for logging. Its expiry arrives as TimerTaskTimeout and becomes
        /// stateMachine.eventTaskTimeout.
        /// </summary>
        public void armTaskTimeout(Int32 timeout)
        {
            logger.LogMethod(CLASS_NAME, "armTaskTimeout", Logger.Level.WARNING,
                () =>
                    {
                        MessageHandler.SetTimer(timeout, MessageType.TimerTaskTimeout, this);
                    },
                timeout);
        }

        /// <summary>
        /// Arms the disconnect watchdog with 22000, in the unit SetTimer takes. Every parsed frame
        /// asks the state machine to re-arm it in commEndpoint_MessageReceived2. It therefore only
        /// expires, as eventTaskKeepAliveTimeout, after the terminal has sent nothing for that
        /// long.
        /// </summary>
        public void armKeepAliveTimeout()
        {
            logger.LogMethod(CLASS_NAME, "armKeepAliveTimeout", Logger.Level.WARNING,
                () =>
                    {
                        MessageHandler.SetTimer(22000, MessageType.TimerKeepAliveDisconnect, this);
                    }
                );
        }

        /// <summary>
        /// Arms one keep-alive check of 10000. OnMessage calls this again after every expiry, so
        /// once started it works as a repeating tick.
        /// </summary>
        public void armKeepAliveTimer()
        {
            logger.LogMethod(CLASS_NAME, "armKeepAliveTimer", Logger.Level.WARNING,
                () =>
                    {
                        MessageHandler.SetTimer(10000, MessageType.TimerKeepAliveCheck, this);
                    }
                );
        }

        public void cancelTaskWakeUpDisconnect()
        {
            MessageHandler.ClearTimer(MessageType.TimerWakeUpDisconnect, this);
        }

        /// <summary>
        /// Converts the configured wake-up value for SetTimer by multiplying it by 1000, while the
        /// unscaled value is logged. For example, WakeupTimeout 30 sets a 30000 timer whose expiry
        /// becomes eventTaskWakeUpDisconnect.
        /// </summary>
        public void armWakeUpDisconnect()
        {
            logger.LogMethod(CLASS_NAME, "armWakeUpDisconnect", Logger.Level.WARNING,
                () =>
                    {
                        MessageHandler.SetTimer(Terminal.Settings.WakeupTimeout * 1000, MessageType.TimerWakeUpDisconnect, this);
                    },
                Terminal.Settings.WakeupTimeout);
        }

        public void cancelTaskDeadTimeout()
        {
            MessageHandler.ClearTimer(MessageType.TimerDeadTimeout, this);
        }

        /// <summary>
        /// Sets a fixed 10000 timer but logs 10, which matches the times-1000 scaling used in
        /// armWakeUpDisconnect. Its expiry becomes eventTaskDeadTimeout.
        /// </summary>
        public void armDeadTimeout()
        {
            logger.LogMethod(CLASS_NAME, "armDeadTimeout", Logger.Level.WARNING,
                () =>
                    {
                        MessageHandler.SetTimer(10000, MessageType.TimerDeadTimeout, this);
                    },
                10);
        }

        /// <summary>
        /// Runs when an E_REQUEST message is delivered and calls the handler ending in 2 for the
        /// request type. A RequestTypes value without a case here is dropped with no notification,
        /// so every new request type needs an entry here and a handler.
        /// </summary>
        protected void ProcessRequest(RequestTypes request)
        {
            switch (request)
            {
                // Posted by TransactionTipAsync and TransactionCashbackAsync when their guide
                // check fails. It completes as a failed transaction with ApiFunctionDisallowed.
                case RequestTypes.NotAllowedRequest:
                    NotAllowedRequest2();
                    break;
                case RequestTypes.Activate:
                    ActivateAsync2();
                    break;
                case RequestTypes.ApplicationInformation:
                    ApplicationInformationAsync2();
                    break;
                case RequestTypes.Balance:
                    BalanceAsync2();
                    break;
                // Cancel is dispatched like the others, but its handler does not check or set
                // RunningRequest, so it can run while another request is in flight.
                case RequestTypes.Cancel:
                    Cancel2();
                    break;
                case RequestTypes.ChangeSettings:
                    ChangeSettingsAsync2();
                    break;
                case RequestTypes.Commit:
                    CommitAsync2();
                    break;
                // Connect reaches here only if ConnectAsync found no running request on the
                // caller's side.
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
                    LoginAsync2();
                    break;
                case RequestTypes.Logout:
                    LogoutAsync2();
                    break;
                case RequestTypes.Reboot:
                    RebootAsync2();
                    break;
                case RequestTypes.Reconciliation:
                    ReconciliationAsync2();
                    break;
                case RequestTypes.ReceiptRequest:
                    ReceiptRequestAsync2();
                    break;
                case RequestTypes.TransactionInfoRequest:
                    TransactionInfoRequestAsync2();
                    break;
                case RequestTypes.Reconfig:
                    ReconfigAsync2();
                    break;
                case RequestTypes.Rollback:
                    RollbackAsync2();
                    break;
                case RequestTypes.SoftwareUpdate:
                    SoftwareUpdateAsync2();
                    break;
                case RequestTypes.SystemInformation:
                    SystemInformationAsync2();
                    break;
                case RequestTypes.Transaction:
                    TransactionAsync2();
                    break;
                case RequestTypes.CloseReader:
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
                // AmtAdjustment, ChangeLanguage and HoldCommit carry notifications prepared
                // earlier. Their handlers fire the event without touching RunningRequest.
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
                // Screenshot and ThirdPartyAppData are also fire-and-forget notifications whose
                // refusals only go to the log.
                case RequestTypes.Screenshot:
                    Screenshot2();
                    break;
                case RequestTypes.ThirdPartyAppData:
                    ThirdPartyAppData2();
                    break;
                case RequestTypes.AgeCheck:
                    AgeCheckAsync2();
                    break;
            }
        }

        /// <summary>
        /// Queues the request type to this same target instead of running the handler at once. The
        /// handler ending in 2 therefore runs when MessageHandler delivers it, after the caller has
        /// stored the request object on the state machine. Most public Async methods end with this
        /// call.
        /// </summary>
        protected void PostRequest(RequestTypes request)
        {
            Message message = new Message(MessageType.E_REQUEST);
            message.data = request;
            MessageHandler.MsgSend(message, this);
        }

        /// <summary>
        /// Tells whether the request the state machine holds as pending is permitted by the
        /// activated guides and functions. Transaction and MobileTopup look at the remembered
        /// FailTransactionType and FailMobileTopupType, because the request type alone does not say
        /// which kind was asked for. Connect is always allowed, RequestAlias never, and any type
        /// without a case falls through to false.
        /// </summary>
        public Boolean isPendingRequestAllowed()
        {
            switch (stateMachine.getPendingRequest())
            {
                case RequestTypes.Activate:
                    return hasAdminFunction(AdminFunctions.Activate);

                case RequestTypes.ApplicationInformation:
                    return hasStatusFunction(StatusFunctions.ApplicationInformation);

                case RequestTypes.Balance:
                    return hasAdminFunction(AdminFunctions.Balance);

                // Commit and Rollback are gated on financial functions, Activate to SoftwareUpdate
                // mostly on admin functions, and the information queries on status functions.
                case RequestTypes.Commit:
                    return hasFinancialFunction(FinancialTransactions.Commit);

                case RequestTypes.CounterRequest:
                    return hasAdminFunction(AdminFunctions.CounterRequest);

                case RequestTypes.DccRates:
                    return hasAdminFunction(AdminFunctions.DccRates);

                case RequestTypes.Deactivate:
                    return hasAdminFunction(AdminFunctions.Deactivate);

                case RequestTypes.HardwareInformation:
                    return hasStatusFunction(StatusFunctions.HardwareInformation);

                case RequestTypes.ChangeSettings:
                    return hasAdminFunction(AdminFunctions.ChangeSettings);

                // Both init variants share one check: the InitTransaction non-financial function,
                // with no guide requirement on this path.
                case RequestTypes.InitTransaction:
                case RequestTypes.InitTransactionWithDialog:
                    return hasNonFinancialFunction(NonFinancialTransactions.InitTransaction);

                case RequestTypes.ClientIdentification:
                    return hasNonFinancialFunction(NonFinancialTransactions.ClientIdentification);

                case RequestTypes.Login:
                    return hasAdminFunction(AdminFunctions.Login);

                case RequestTypes.Logout:
                    return hasAdminFunction(AdminFunctions.Logout);

                case RequestTypes.Reboot:
                    return hasAdminFunction(AdminFunctions.Reboot);

                case RequestTypes.ReceiptRequest:
                    return hasAdminFunction(AdminFunctions.ReceiptRequest);

                case RequestTypes.TransactionInfoRequest:
                    return hasStatusFunction(StatusFunctions.TransactionInfoRequest);

                case RequestTypes.Reconciliation:
                    return hasAdminFunction(AdminFunctions.Reconciliation);

                case RequestTypes.Reconfig:
                    return hasAdminFunction(AdminFunctions.Reconfig);

                case RequestTypes.Rollback:
                    return hasFinancialFunction(FinancialTransactions.Rollback);

                case RequestTypes.SoftwareUpdate:
                    return hasAdminFunction(AdminFunctions.SoftwareUpdate);

                case RequestTypes.SystemInformation:
                    return hasStatusFunction(StatusFunctions.SystemInformation);

                // Purchase, Credit and Reversal need only their financial function. Every other
                // listed kind also needs its guide; for example, PreAuthorization needs the Petrol
                // guide and the PreAuthorization function. A kind without a case returns false.
                case RequestTypes.Transaction:
                    switch (FailTransactionType)
                    {
                        case TransactionType.Purchase:
                            return hasFinancialFunction(FinancialTransactions.Purchase);

                        case TransactionType.Credit:
                            return hasFinancialFunction(FinancialTransactions.Credit);

                        case TransactionType.Reversal:
                            return hasFinancialFunction(FinancialTransactions.Reversal);

                        case TransactionType.PreAuthorization:
                            return hasGuide(Guides.Petrol) && hasFinancialFunction(FinancialTransactions.PreAuthorization);

                        case TransactionType.FinalizePurchase:
                            return hasGuide(Guides.Petrol) && hasFinancialFunction(FinancialTransactions.FinalizePurchase);

                        case TransactionType.PurchaseForcedAcceptance:
                            return hasGuide(Guides.AdvancedRetail) && hasFinancialFunction(FinancialTransactions.PurchaseForcedAcceptance);

                        case TransactionType.CashAdvance:
                            return hasGuide(Guides.AdvancedRetail) && hasFinancialFunction(FinancialTransactions.CashAdvance);

                        case TransactionType.PurchaseWithCashback:
                            return hasGuide(Guides.AdvancedRetail) && hasFinancialFunction(FinancialTransactions.PurchaseWithCashback);

                        case TransactionType.PurchasePhoneAuthorized:
                            return hasGuide(Guides.AdvancedRetail) && hasFinancialFunction(FinancialTransactions.PurchasePhoneAuthorized);

                        case TransactionType.PurchasePhoneOrdered:
                            return hasGuide(Guides.AdvancedRetail) && hasFinancialFunction(FinancialTransactions.PurchasePhoneOrdered);

                        case TransactionType.PurchaseMailOrdered:
                            return hasGuide(Guides.AdvancedRetail) && hasFinancialFunction(FinancialTransactions.PurchaseMailOrdered);

                        case TransactionType.PurchaseReservationPhoneAuthorized:
                            return hasGuide(Guides.Hospitality) && hasFinancialFunction(FinancialTransactions.PurchaseReservationPhoneAuthorized);

                        case TransactionType.AuthorizeCredit:
                            return hasGuide(Guides.Banking) && hasFinancialFunction(FinancialTransactions.AuthorizeCredit);

                        case TransactionType.AuthorizeDeposit:
                            return hasGuide(Guides.Banking) && hasFinancialFunction(FinancialTransactions.AuthorizeDeposit);

                        case TransactionType.Combined:
                            return hasGuide(Guides.Banking) && hasFinancialFunction(FinancialTransactions.Combined);

                        case TransactionType.Giro:
                            return hasGuide(Guides.Banking) && hasFinancialFunction(FinancialTransactions.Giro);

                        // The three reservation-management kinds and AccountVerification are
                        // checked against non-financial functions. PurchaseReservation, listed
                        // after them, is a financial one.
                        case TransactionType.Reservation:
                            return hasGuide(Guides.Hospitality) && hasNonFinancialFunction(NonFinancialTransactions.Reservation);

                        case TransactionType.AdjustReservation:
                            return hasGuide(Guides.Hospitality) && hasNonFinancialFunction(NonFinancialTransactions.AdjustReservation);

                        case TransactionType.CancelReservation:
                            return hasGuide(Guides.Hospitality) && hasNonFinancialFunction(NonFinancialTransactions.CancelReservation);

                        case TransactionType.PurchaseReservation:
                            return hasGuide(Guides.Hospitality) && hasFinancialFunction(FinancialTransactions.PurchaseReservation);

                        case TransactionType.CollectPoints:
                            return hasGuide(Guides.ValueAddedServices) && hasFinancialFunction(FinancialTransactions.CollectPoints);

                        case TransactionType.LoadVoucher:
                            return hasGuide(Guides.ValueAddedServices) && hasFinancialFunction(FinancialTransactions.LoadVoucher);

                        case TransactionType.DebtRecovery:
                            return hasGuide(Guides.Unattended) && hasFinancialFunction(FinancialTransactions.DebtRecovery);

                        case TransactionType.AccountVerification:
                            return hasGuide(Guides.AdvancedRetail) && hasNonFinancialFunction(NonFinancialTransactions.AccountVerification);

                        case TransactionType.Load:
                            return hasGuide(Guides.ValueAddedServices) && hasFinancialFunction(FinancialTransactions.Load);

                        case TransactionType.Unload:
                            return hasGuide(Guides.ValueAddedServices) && hasFinancialFunction(FinancialTransactions.Unload);

                        case TransactionType.Funding:
                            return hasGuide(Guides.ValueAddedServices) && hasFinancialFunction(FinancialTransactions.Funding);

                        case TransactionType.Refunding:
                            return hasGuide(Guides.ValueAddedServices) && hasFinancialFunction(FinancialTransactions.Refunding);

                        case TransactionType.ActivateCard:
                            return hasGuide(Guides.ValueAddedServices) && hasFinancialFunction(FinancialTransactions.ActivateCard);
                    }
                    return false;

                // Reader, card and maintenance-window control and the service menu all need the
                // Unattended guide plus their admin function.
                case RequestTypes.OpenReader:
                    return hasGuide(Guides.Unattended) && hasAdminFunction(AdminFunctions.OpenReader);

                case RequestTypes.CloseReader:
                    return hasGuide(Guides.Unattended) && hasAdminFunction(AdminFunctions.CloseReader);

                case RequestTypes.EjectCard:
                    return hasGuide(Guides.Unattended) && hasAdminFunction(AdminFunctions.EjectCard);

                case RequestTypes.OpenMaintenanceWindow:
                    return hasGuide(Guides.Unattended) && hasAdminFunction(AdminFunctions.OpenMaintenanceWindow);

                case RequestTypes.CloseMaintenanceWindow:
                    return hasGuide(Guides.Unattended) && hasAdminFunction(AdminFunctions.CloseMaintenanceWindow);

                case RequestTypes.ActivateServiceMenu:
                    return hasGuide(Guides.Unattended) && hasAdminFunction(AdminFunctions.ActivateServiceMenu);

                // Dialog mode and the dialog functions need the Dialog guide.
                // ShowSignatureCapture, ShowDialog and SendCardCommand are checked against dialog
                // functions rather than admin ones.
                case RequestTypes.OpenDialogMode:
                    return hasGuide(Guides.Dialog) && hasAdminFunction(AdminFunctions.OpenDialogMode);

                case RequestTypes.CloseDialogMode:
                    return hasGuide(Guides.Dialog) && hasAdminFunction(AdminFunctions.CloseDialogMode);

                case RequestTypes.ShowSignatureCapture:
                    return hasGuide(Guides.Dialog) && hasDialogFunction(DialogFunctions.ShowSignatureCapture);

                case RequestTypes.ShowDialog:
                    return hasGuide(Guides.Dialog) && hasDialogFunction(DialogFunctions.ShowDialog);

                case RequestTypes.SendCardCommand:
                    return hasGuide(Guides.Dialog) && hasDialogFunction(DialogFunctions.SendCardCommand);

                case RequestTypes.LoyaltyData:
                    return hasGuide(Guides.ValueAddedServices) && hasNonFinancialFunction(NonFinancialTransactions.LoyaltyData);

                case RequestTypes.StartCheckout:
                    return hasGuide(Guides.ValueAddedServices) && hasNonFinancialFunction(NonFinancialTransactions.StartCheckout);

                case RequestTypes.FinishCheckout:
                    return hasGuide(Guides.ValueAddedServices) && hasNonFinancialFunction(NonFinancialTransactions.FinishCheckout);

                case RequestTypes.ProvideLoyaltyBasket:
                    return hasGuide(Guides.ValueAddedServices) && hasNonFinancialFunction(NonFinancialTransactions.ProvideLoyaltyBasket);

                case RequestTypes.ProvideVasResult:
                    return hasGuide(Guides.ValueAddedServices) && hasNonFinancialFunction(NonFinancialTransactions.ProvideVasResult);

                // BalanceInquiry is the only case that accepts either of two guides.
                // AdvancedRetail or Banking, combined with the BalanceInquiry function, is enough.
                case RequestTypes.BalanceInquiry:
                    return (hasGuide(Guides.AdvancedRetail) || hasGuide(Guides.Banking)) && hasNonFinancialFunction(NonFinancialTransactions.BalanceInquiry);

                // DeviceMaintenance needs only the remote function, with no guide check.
                case RequestTypes.DeviceMaintenance:
                    return hasRemoteFunction(RemoteFunctions.DeviceMaintenance);

                case RequestTypes.MobileTopupIssuerInfo:
                    return hasGuide(Guides.ValueAddedServices) && hasAdminFunction(AdminFunctions.MobileTopupIssuerInfo);

                case RequestTypes.MobileTopup:
                    // FailMobileTopupType is set by MobileTopupAsync just before posting. While it
                    // is null, or holds a kind without a case, the request is refused.
                    MobileTopupType? mt = FailMobileTopupType;
                    if (mt != null)
                    {
                        switch (mt)
                        {
                            case MobileTopupType.Purchase:
                                return hasGuide(Guides.ValueAddedServices) && hasFinancialFunction(FinancialTransactions.MobileTopupPurchase);

                            case MobileTopupType.Reversal:
                                return hasGuide(Guides.ValueAddedServices) && hasFinancialFunction(FinancialTransactions.MobileTopupReversal);
                        }
                    }
                    return false;

                case RequestTypes.Connect:
                    return true;

                case RequestTypes.RequestAlias:
                    return false;

                case RequestTypes.AgeCheck:
                    return hasNonFinancialFunction(NonFinancialTransactions.AgeCheck);
            }

            // should not happen!
            return false;
        }

        /// <summary>
        /// Builds the activation request on the caller's side from the terminal's user id. Merchant
        /// options are attached only when the terminal has at least one; otherwise
        /// MerchantOptionList stays unset. The state machine keeps this object until ActivateAsync2
        /// fires eventActivate.
        /// </summary>
        internal override void ActivateAsync()
        {
            stateMachine.RequestActivate = new Request_Activate();

            stateMachine.RequestActivate.UsrId = Terminal.UserId;

            if (Terminal.MerchantOptions.Count > 0)
            {
                stateMachine.RequestActivate.MerchantOptionList = ConvertTimApi2SIXml.convertMerchantOptions(Terminal.MerchantOptions);
            }

            PostRequest(RequestTypes.Activate);
        }

        /// <summary>
        /// Shared pattern of the handlers ending in 2. Refuse with ApiFunctionDisallowed when the
        /// activated functions lack this one. Refuse with RequestPending when another request runs.
        /// Otherwise record RunningRequest and fire the state-machine event. A TimException thrown
        /// synchronously by the event is reported through the completion callback with a null
        /// result, not rethrown.
        /// </summary>
        internal void ActivateAsync2()
        {
            logger.LogMethod(CLASS_NAME, "activateAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasAdminFunction(AdminFunctions.Activate))
                        {
                            notifyActivateCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyActivateCompleted(new TimException(ResultCode.RequestPending), null);
                            return;
                        }

                        // RunningRequest is set only after both checks pass and before the event.
                        // A request dispatched while this one is in flight then fails the
                        // hasRunningRequest check with RequestPending.
                        this.RunningRequest = RequestTypes.Activate;

                        try
                        {
                            stateMachine.eventActivate();
                        }
                        catch (TimException timException)
                        {
                            notifyActivateCompleted(timException, null);
                        }
                    }
                );
        }

        /// <summary>
        /// Same gate as the other queries but against status functions. Its completion callback
        /// takes only the exception and has no result argument.
        /// </summary>
        internal void ApplicationInformationAsync2()
        {
            logger.LogMethod(CLASS_NAME, "applicationInformationAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasStatusFunction(StatusFunctions.ApplicationInformation))
                        {
                            notifyApplicationInformationCompleted(new TimException(ResultCode.ApiFunctionDisallowed));
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyApplicationInformationCompleted(new TimException(ResultCode.RequestPending));
                            return;
                        }

                        this.RunningRequest = RequestTypes.ApplicationInformation;

                        try
                        {
                            stateMachine.eventApplicationInformation();
                        }
                        catch (TimException timException)
                        {
                            notifyApplicationInformationCompleted(timException);
                        }
                    }
                );
        }

        /// <summary>
        /// Needs no request object, so nothing is stored on the state machine before posting.
        /// </summary>
        internal override void ApplicationInformationAsync()
        {
            PostRequest(RequestTypes.ApplicationInformation);
        }

        /// <summary>
        /// Balance follows the shared pattern with the Balance admin function. Failures pass a null
        /// result with the exception.
        /// </summary>
        internal void BalanceAsync2()
        {
            logger.LogMethod(CLASS_NAME, "balanceAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasAdminFunction(AdminFunctions.Balance))
                        {
                            notifyBalanceCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyBalanceCompleted(new TimException(ResultCode.RequestPending), null);
                            return;
                        }

                        this.RunningRequest = RequestTypes.Balance;

                        try
                        {
                            stateMachine.eventBalance();
                        }
                        catch (TimException timException)
                        {
                            notifyBalanceCompleted(timException, null);
                        }
                    }
                );
        }

        internal override void BalanceAsync()
        {
            PostRequest(RequestTypes.Balance);
        }


        /// <summary>
        /// Unlike the request handlers, it neither checks for a running request nor sets
        /// RunningRequest, and it swallows every exception from eventCancel. A cancel therefore
        /// never reports failure to the caller from this path.
        /// </summary>
        internal void Cancel2()
        {
            logger.LogMethod(CLASS_NAME, "cancel", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasNonFinancialFunction(NonFinancialTransactions.Cancel))
                        {
                        }

                        //
                        // Cancel request behaves differently!
                        // It is sent out even when there is NO RunningRequest!
                        //
                        try
                        {
                            stateMachine.eventCancel();
                        }
                        catch (TimException)
                        {
                        }
                        catch (Exception)
                        {
                        }
                    }
                );
        }

        /// <summary>
        /// Stores the cancel notification that Cancel2 will send. Accessibility options go through
        /// handleAccessibilityOptionsList, which can throw ApiDisabledFeature to the caller before
        /// anything is posted.
        /// </summary>
        internal override void Cancel()
        {
            stateMachine.setNotificationCancel(new Notification_Cancel());

            Notification_Cancel noti = new Notification_Cancel();
            noti.AccessibilityOptionList = ConvertTimApi2SIXml.convertAccessibilityOptionList(handleAccessibilityOptionsList(this.Terminal.AccessibilityOptionList, "cancel()"));
            stateMachine.setNotificationCancel(noti);

            PostRequest(RequestTypes.Cancel);
        }

        /// <summary>
        /// Same as the parameterless Cancel, but the caller's silent and retainCard values go into
        /// SilentFlag and RetainCardFlag of the notification.
        /// </summary>
        internal override void Cancel(bool silent, bool retainCard)
        {
            stateMachine.setNotificationCancel(new Notification_Cancel());

            Notification_Cancel noti = new Notification_Cancel();
            noti.SilentFlag = silent;
            noti.RetainCardFlag = retainCard;
            noti.AccessibilityOptionList = ConvertTimApi2SIXml.convertAccessibilityOptionList(handleAccessibilityOptionsList(this.Terminal.AccessibilityOptionList, "cancel()"));
            stateMachine.setNotificationCancel(noti);

            PostRequest(RequestTypes.Cancel);
        }

        /// <summary>
        /// Reads back the request that ChangeSettingsAsync stored on the state machine and lets
        /// RequestChangeSettingsHelper.CheckRequestCanBeExecuted veto it. When the helper returns
        /// false, this method returns without setting RunningRequest and without calling a
        /// completion callback itself.
        /// </summary>
        internal void ChangeSettingsAsync2()
        {
            logger.LogMethod(CLASS_NAME, "ChangeSettingsAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasAdminFunction(AdminFunctions.ChangeSettings))
                        {
                            notifyChangeSettingsCompleted(new TimException(ResultCode.ApiFunctionDisallowed));
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyChangeSettingsCompleted(new TimException(ResultCode.RequestPending));
                            return;
                        }

                        Request_ChangeSettings request = stateMachine.RequestChangeSettings;

                        if (!SOLVEFEN.TimApi.Settings.RequestChangeSettingsHelper.CheckRequestCanBeExecuted(request, this)) return;

                        this.RunningRequest = RequestTypes.ChangeSettings;
                        try
                        {
                            //
                            // Inform state-machine
                            //
                            stateMachine.eventChangeSettings();
                        }
                        catch (TimException timException)
                        {
                            notifyChangeSettingsCompleted(timException);
                        }
                    }
                );
        }

        /// <summary>
        /// Converts the settings list into the protocol list before posting, so any exception from
        /// the conversion reaches the caller and nothing is queued.
        /// </summary>
        internal override void ChangeSettingsAsync(List<Setting> settings)
        {
            Request_ChangeSettings request = new Request_ChangeSettings();

            request.SettingsList = ConvertTimApi2SIXml.convertSettings(settings);

            stateMachine.RequestChangeSettings = request;

            PostRequest(RequestTypes.ChangeSettings);
        }

        /// <summary>
        /// Builds the commit request at dispatch time from the two fields CommitAsync stored, not
        /// from arguments. The amount is converted only when CommitAsync(Amount) supplied one, so a
        /// plain commit sends no Amount element.
        /// </summary>
        internal void CommitAsync2()
        {
            logger.LogMethod(CLASS_NAME, "commitAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasFinancialFunction(FinancialTransactions.Commit))
                        {
                            notifyCommitCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyCommitCompleted(new TimException(ResultCode.RequestPending), null);
                            return;
                        }

                        this.RunningRequest = RequestTypes.Commit;

                        Request_Commit request = new Request_Commit();

                        request.AccessibilityOptionList = ConvertTimApi2SIXml.convertAccessibilityOptionList(accessibilityOptionListCommit);

                        try
                        {
                            // Both branches hand the same request object to the state machine. The
                            // only difference is whether Amount was filled in first.
                            if (runningCommitAmount == null)
                            {
                                stateMachine.setRequestCommit(request);
                            }
                            else
                            {
                                request.Amount = ConvertTimApi2SIXml.convertAmount(runningCommitAmount);
                                stateMachine.setRequestCommit(request);
                            }

                            stateMachine.eventCommit();
                        }
                        catch (TimException timException)
                        {
                            notifyCommitCompleted(timException, null);
                        }
                    }
                );
        }

        /// <summary>
        /// Clears any amount left over from an earlier CommitAsync(Amount). CommitAsync2 treats a
        /// non-null runningCommitAmount as the amount to commit, so a stale value would otherwise
        /// be sent with a plain commit.
        /// </summary>
        internal override void CommitAsync()
        {
            runningCommitAmount = null;
            accessibilityOptionListCommit = handleAccessibilityOptionsList(this.Terminal.AccessibilityOptionList, "commit()");

            PostRequest(RequestTypes.Commit);
        }

        /// <summary>
        /// Both commit fields are overwritten on every call. If two commits are posted before the
        /// first is dispatched, both dispatches read the values of the later call.
        /// </summary>
        internal override void CommitAsync(Amount amount)
        {
            runningCommitAmount = amount;
            accessibilityOptionListCommit = handleAccessibilityOptionsList(this.Terminal.AccessibilityOptionList, "commit(amount)");

            PostRequest(RequestTypes.Commit);
        }

        /// <summary>
        /// Sets RunningRequest without the function and pending checks, because ConnectAsync
        /// already refused on the caller's side when a request was running. Failures first fail the
        /// running request and are then rethrown. Non-TimException failures are reported to the
        /// running request as SixmlGeneralError.
        /// </summary>
        internal void ConnectAsync2()
        {
            logger.LogMethod(CLASS_NAME, "connect2", Logger.Level.WARNING,
                () =>
                    {
                        this.RunningRequest = RequestTypes.Connect;
                        try
                        {
                            //
                            // Run Connect state-machine
                            //
                            stateMachine.eventConnect();
                        }
                        catch (TimException e)
                        {
                            failRunningRequest(e);
                            throw e;
                        }
                        catch (Exception e)
                        {
                            failRunningRequest(new TimException(ResultCode.SixmlGeneralError));
                            throw e;
                        }
                    }
                );
        }

        /// <summary>
        /// Checks the running request immediately and throws RequestPending to the caller, unlike
        /// the other Async methods, which report that condition later through a completion
        /// callback.
        /// </summary>
        internal override void ConnectAsync()
        {
            if (hasRunningRequest())
            {
                throw new TimException(ResultCode.RequestPending);
            }

            PostRequest(RequestTypes.Connect);
        }

        internal void CounterRequestAsync2()
        {
            logger.LogMethod(CLASS_NAME, "counterRequestAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasAdminFunction(AdminFunctions.CounterRequest))
                        {
                            notifyCounterRequestCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyCounterRequestCompleted(new TimException(ResultCode.RequestPending), null);
                            return;
                        }

                        this.RunningRequest = RequestTypes.CounterRequest;

                        try
                        {
                            stateMachine.eventCounterRequest();
                        }
                        catch (TimException timException)
                        {
                            notifyCounterRequestCompleted(timException, null);
                        }
                    }
                );
        }

        /// <summary>
        /// Converts the API counter type into the protocol value on the caller's side and stores
        /// the request before posting.
        /// </summary>
        internal override void CounterRequestAsync(CounterType type)
        {
            Request_CounterRequest request = new Request_CounterRequest();

            request.CounterType = Protocol.Constants.Sixml.CounterType.convert(type);

            stateMachine.setRequestCounterRequest(request);

            PostRequest(RequestTypes.CounterRequest);
        }

        /// <summary>
        /// Deactivate follows the shared pattern with the Deactivate admin function.
        /// </summary>
        internal void DeactivateAsync2()
        {
            logger.LogMethod(CLASS_NAME, "deactivateAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasAdminFunction(AdminFunctions.Deactivate))
                        {
                            notifyDeactivateCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyDeactivateCompleted(new TimException(ResultCode.RequestPending), null);
                            return;
                        }

                        this.RunningRequest = RequestTypes.Deactivate;

                        try
                        {
                            stateMachine.eventDeactivate();
                        }
                        catch (TimException timException)
                        {
                            notifyDeactivateCompleted(timException, null);
                        }
                    }
                );
        }

        internal override void DeactivateAsync()
        {
            PostRequest(RequestTypes.Deactivate);
        }

        /// <summary>
        /// Ends any request in flight with ApiCancelEcr before driving the disconnect. No function
        /// or running-request check applies, so a disconnect is always attempted.
        /// </summary>
        internal void Disconnect2()
        {
            logger.LogMethod(CLASS_NAME, "disconnect2", Logger.Level.WARNING,
                () =>
                    {
                        failRunningRequest(new TimException(ResultCode.ApiCancelEcr));

                        try
                        {
                            //
                            // Run DISCONNECT state-machine
                            //
                            stateMachine.eventDisconnect();
                        }
                        catch (TimException)
                        {
                            //
                            // No post processing here because Disconnect always succeeds and no response is delivered to ECR
                            //
                        }
                    }
                );
        }

        internal override void DisconnectAsync()
        {
            PostRequest(RequestTypes.Disconnect);
        }

        /// <summary>
        /// DccRates follows the shared pattern against the DccRates admin function.
        /// </summary>
        internal void DccRatesAsync2()
        {
            logger.LogMethod(CLASS_NAME, "dccRatesAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasAdminFunction(AdminFunctions.DccRates))
                        {
                            notifyDccRatesCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyDccRatesCompleted(new TimException(ResultCode.RequestPending), null);
                            return;
                        }

                        this.RunningRequest = RequestTypes.DccRates;

                        try
                        {
                            stateMachine.eventDccRates();
                        }
                        catch (TimException timException)
                        {
                            notifyDccRatesCompleted(timException, null);
                        }
                    }
                );
        }

        internal override void DccRatesAsync()
        {
            PostRequest(RequestTypes.DccRates);
        }

        /// <summary>
        /// HardwareInformation is gated on its status function, like ApplicationInformation and
        /// SystemInformation.
        /// </summary>
        internal void HardwareInformationAsync2()
        {
            logger.LogMethod(CLASS_NAME, "hardwareInformationAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasStatusFunction(StatusFunctions.HardwareInformation))
                        {
                            notifyHardwareInformationCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyHardwareInformationCompleted(new TimException(ResultCode.RequestPending), null);
                            return;
                        }

                        this.RunningRequest = RequestTypes.HardwareInformation;

                        try
                        {
                            stateMachine.eventHardwareInformation();
                        }
                        catch (TimException timException)
                        {
                            notifyHardwareInformationCompleted(timException, null);
                        }
                    }
                );
        }

        internal override void HardwareInformationAsync()
        {
            PostRequest(RequestTypes.HardwareInformation);
        }

        /// <summary>
        /// Accepted under the Petrol or the AdvancedRetail guide, followed by the InitTransaction
        /// function check. The with-dialog variant below accepts only the Petrol guide.
        /// </summary>
        internal void InitTransactionAsync2()
        {
            logger.LogMethod(CLASS_NAME, "initTransactionAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasGuide(Guides.Petrol) && !hasGuide(Guides.AdvancedRetail))
                        {
                            notifyInitTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (!hasNonFinancialFunction(NonFinancialTransactions.InitTransaction))
                        {
                            notifyInitTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyInitTransactionCompleted(new TimException(ResultCode.RequestPending), null);
                            return;
                        }

                        this.RunningRequest = RequestTypes.InitTransaction;

                        try
                        {
                            stateMachine.eventInitTransaction();
                        }
                        catch (TimException timException)
                        {
                            notifyInitTransactionCompleted(timException, null);
                        }
                    }
                );
        }

        /// <summary>
        /// Assembles the init request from the arguments, the filtered accessibility options and
        /// the terminal's TransactionData. The custom request timeout is computed from Settings
        /// with a null dialog, so this path never uses dialog timing.
        /// </summary>
        internal override void InitTransactionAsync(bool displayAmount, Amount amount, Amount amountOther, FunctionHint? functionHint)
        {
            Request_InitTransaction request = new Request_InitTransaction();

            request.DisplayAmountFlag = displayAmount;
            request.Amount = ConvertTimApi2SIXml.convertAmountOrNull(amount);
            request.AccessibilityOptionList = ConvertTimApi2SIXml.convertAccessibilityOptionList(handleAccessibilityOptionsList(this.Terminal.AccessibilityOptionList, "initTransaction()"));

            // Language is copied whenever TransactionData exists. The card block is created only
            // when CardRef, AppExpirationDate, AllowedAccounts or Cvc2 is set, so with only a
            // language request.TransactionData stays null.
            if (Terminal.TransactionData != null)
            {
                request.Language = Terminal.TransactionData.Language;

                if (Terminal.TransactionData.CardRef != null || Terminal.TransactionData.AppExpirationDate != null || Terminal.TransactionData.AllowedAccounts != null || Terminal.TransactionData.Cvc2 != null)
                {
                    request.TransactionData = new Protocol.Sixml.TransactionData();
                    request.TransactionData.CardRef = Terminal.TransactionData.CardRef;
                    request.TransactionData.AppExpirationDate = Terminal.TransactionData.AppExpirationDate;
                    request.TransactionData.Cvc2 = Terminal.TransactionData.Cvc2;

                    // AllowedAccounts is converted to the protocol value and cast to long only
                    // when present; otherwise the field keeps its default.
                    if (Terminal.TransactionData.AllowedAccounts != null)
                        request.TransactionData.AllowedAccounts = (long)Protocol.Constants.Sixml.AllowedAccounts.convert(Terminal.TransactionData.AllowedAccounts);
                }
            }

            // A null hint leaves FunctionHint and AmountOther unset, even if amountOther was
            // given.
            if (functionHint != null)
            {
                request.FunctionHint = Protocol.Constants.Sixml.FunctionHint.convert((FunctionHint)functionHint);

                // amountOther Amount must be specified for PurchaseWithCashback initTransaction!
                if (FunctionHint.PurchaseWithCashback.Equals(functionHint))
                {
                    // Example: hint PurchaseWithCashback with amountOther null sends an
                    // AmountOther of 0 CHF. With amountOther 5 CHF, that amount is converted and
                    // sent instead.
                    if (amountOther == null)
                        amountOther = new Amount(0, "CHF");

                    request.AmountOther = ConvertTimApi2SIXml.convertAmountOther(amountOther);
                }
            }

            stateMachine.setRequestInitTransaction(request);
            // The cast selects the customRequestTimeout overload that takes a dialog, called here
            // with none.
            stateMachine.CustomRequestTimeout = ConvertTimApi2SIXml.customRequestTimeout((ShowDialogRequest)null, Settings);

            PostRequest(RequestTypes.InitTransaction);
        }

        internal void InitTransactionWithDialogAsync2()
        {
            logger.LogMethod(CLASS_NAME, "initTransactionWithDialogAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasGuide(Guides.Petrol))
                        {
                            notifyInitTransactionWithDialogCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (!hasNonFinancialFunction(NonFinancialTransactions.InitTransaction))
                        {
                            notifyInitTransactionWithDialogCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyInitTransactionWithDialogCompleted(new TimException(ResultCode.RequestPending), null);
                            return;
                        }

                        this.RunningRequest = RequestTypes.InitTransactionWithDialog;

                        try
                        {
                            stateMachine.eventInitTransactionWithDialog();
                        }
                        catch (TimException timException)
                        {
                            notifyInitTransactionWithDialogCompleted(timException, null);
                        }
                    }
                );
        }

        /// <summary>
        /// Builds the same request as InitTransactionAsync, but without DisplayAmountFlag or
        /// accessibility options. When a dialog is given, it adds the dialog's resource id, theme,
        /// timeout, language and parameters.
        /// </summary>
        internal override void InitTransactionWithDialogAsync(Amount amount, Amount amountOther, FunctionHint? functionHint, ShowDialogRequest dialog)
        {
            Request_InitTransaction request = new Request_InitTransaction();

            request.Amount = ConvertTimApi2SIXml.convertAmountOrNull(amount);

            if (Terminal.TransactionData != null)
            {
                request.Language = Terminal.TransactionData.Language;

                if (Terminal.TransactionData.CardRef != null || Terminal.TransactionData.AppExpirationDate != null || Terminal.TransactionData.AllowedAccounts != null || Terminal.TransactionData.Cvc2 != null)
                {
                    request.TransactionData = new Protocol.Sixml.TransactionData();
                    request.TransactionData.CardRef = Terminal.TransactionData.CardRef;
                    request.TransactionData.AppExpirationDate = Terminal.TransactionData.AppExpirationDate;
                    request.TransactionData.Cvc2 = Terminal.TransactionData.Cvc2;

                    if (Terminal.TransactionData.AllowedAccounts != null)
                        request.TransactionData.AllowedAccounts = (long)Protocol.Constants.Sixml.AllowedAccounts.convert(Terminal.TransactionData.AllowedAccounts);
                }
            }

            if (functionHint != null)
            {
                request.FunctionHint = Protocol.Constants.Sixml.FunctionHint.convert((FunctionHint)functionHint);

                // amountOther Amount must be specified for PurchaseWithCashback initTransaction!
                if (FunctionHint.PurchaseWithCashback.Equals(functionHint))
                {
                    // Same zero-amount fallback as InitTransactionAsync: PurchaseWithCashback
                    // without an amountOther sends a zero amount in the CHF currency.
                    if (amountOther == null)
                        amountOther = new Amount(0, Currency.CHF.ToString());

                    request.AmountOther = ConvertTimApi2SIXml.convertAmountOther(amountOther);
                }
            }

            if (dialog != null)
            {
                request.ResourceData = new ResourceData();
                request.ResourceData.ResourceId = (int)Protocol.Constants.Sixml.ResourceId.convert(dialog.ResourceId);
                request.ResourceData.Theme = Protocol.Constants.Sixml.Theme.convert(dialog.Theme);
                request.ResourceData.Timeout = dialog.Timeout;

                // A dialog language replaces any language copied from TransactionData above. A
                // null dialog language keeps the earlier one.
                if (dialog.Language != null)
                {
                    request.Language = dialog.Language;
                }

                // Each ResourceParameters entry becomes one protocol ResourceParameter with its
                // converted type and raw string value. An empty dictionary leaves
                // ResourceParameterList unset.
                if (dialog.ResourceParameters.Count > 0)
                {
                    request.ResourceParameterList = new ResourceParameterList();

                    foreach (KeyValuePair<ResourceParameterType, string> resourceParameter in dialog.ResourceParameters)
                    {
                        ResourceParameter sixmlResourceParameter = new ResourceParameter();

                        sixmlResourceParameter.ResourceParameterType = Protocol.Constants.Sixml.ResourceParameterType.convert(resourceParameter.Key);
                        sixmlResourceParameter.Value = resourceParameter.Value;

                        request.ResourceParameterList.ResourceParameter.Add(sixmlResourceParameter);
                    }
                }
            }

            stateMachine.setRequestInitTransaction(request);
            // Here the timeout is derived from the dialog argument, which may be null when no
            // dialog was passed.
            stateMachine.CustomRequestTimeout = ConvertTimApi2SIXml.customRequestTimeout(dialog, Settings);

            PostRequest(RequestTypes.InitTransactionWithDialog);
        }

        /// <summary>
        /// Client identification requires the Banking guide before its function check; both
        /// refusals use ApiFunctionDisallowed.
        /// </summary>
        internal void ClientIdentificationAsync2()
        {
            logger.LogMethod(CLASS_NAME, "ClientIdentificationAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasGuide(Guides.Banking))
                        {
                            notifyClientIdentificationCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (!hasNonFinancialFunction(NonFinancialTransactions.ClientIdentification))
                        {
                            notifyClientIdentificationCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyClientIdentificationCompleted(new TimException(ResultCode.RequestPending), null);
                            return;
                        }

                        this.RunningRequest = RequestTypes.ClientIdentification;

                        try
                        {
                            stateMachine.eventClientIdentification();
                        }
                        catch (TimException timException)
                        {
                            notifyClientIdentificationCompleted(timException, null);
                        }
                    }
                );
        }

        /// <summary>
        /// Only accessibility options are filled in, and their filtering can throw
        /// ApiDisabledFeature to the caller.
        /// </summary>
        internal override void ClientIdentificationAsync()
        {
            Request_ClientIdentification request = new Request_ClientIdentification();

            request.AccessibilityOptionList = ConvertTimApi2SIXml.convertAccessibilityOptionList(handleAccessibilityOptionsList(this.Terminal.AccessibilityOptionList, "clientIdentification()"));

            stateMachine.setRequestClientIdentification(request);

            PostRequest(RequestTypes.ClientIdentification);
        }

        /// <summary>
        /// Login, Logout and Reboot take only the exception in their completion callbacks.
        /// </summary>
        internal void LoginAsync2()
        {
            logger.LogMethod(CLASS_NAME, "loginAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasAdminFunction(AdminFunctions.Login))
                        {
                            notifyLoginCompleted(new TimException(ResultCode.ApiFunctionDisallowed));
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyLoginCompleted(new TimException(ResultCode.RequestPending));
                            return;
                        }

                        this.RunningRequest = RequestTypes.Login;

                        try
                        {
                            //
                            // Run REQUEST state-machine
                            // IMMEDIATELY on our state-machine's assigned thread
                            //
                            stateMachine.eventLogin();
                        }
                        catch (TimException timException)
                        {
                            //
                            // Post error message
                            //
                            notifyLoginCompleted(timException);
                        }
                    }
                );
        }

        /// <summary>
        /// The login request is built from this backend by createLoginRequest at post time, so it
        /// reflects the state when LoginAsync was called, not when it is dispatched.
        /// </summary>
        internal override void LoginAsync()
        {
            stateMachine.setRequestLogin(ConvertTimApi2SIXml.createLoginRequest(this));

            PostRequest(RequestTypes.Login);
        }

        internal void LogoutAsync2()
        {
            logger.LogMethod(CLASS_NAME, "logoutAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasAdminFunction(AdminFunctions.Logout))
                        {
                            notifyLogoutCompleted(new TimException(ResultCode.ApiFunctionDisallowed));
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyLogoutCompleted(new TimException(ResultCode.RequestPending));
                            return;
                        }

                        this.RunningRequest = RequestTypes.Logout;

                        try
                        {
                            //
                            // Run REQUEST state-machine
                            // IMMEDIATELY on our state-machine's assigned thread
                            //
                            stateMachine.eventLogout();
                        }
                        catch (TimException timException)
                        {
                            //
                            // Post error message
                            //
                            notifyLogoutCompleted(timException);
                        }
                    }
                );
        }

        internal override void LogoutAsync()
        {
            PostRequest(RequestTypes.Logout);
        }

        internal void RebootAsync2()
        {
            logger.LogMethod(CLASS_NAME, "rebootAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasAdminFunction(AdminFunctions.Reboot))
                        {
                            notifyRebootCompleted(new TimException(ResultCode.ApiFunctionDisallowed));
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyRebootCompleted(new TimException(ResultCode.RequestPending));
                            return;
                        }

                        this.RunningRequest = RequestTypes.Reboot;

                        try
                        {
                            //
                            // Run REQUEST state-machine
                            // IMMEDIATELY on our state-machine's assigned thread
                            //
                            stateMachine.eventReboot();
                        }
                        catch (TimException timException)
                        {
                            //
                            // Post error message
                            //
                            notifyRebootCompleted(timException);
                        }
                    }
                );
        }

        internal override void RebootAsync()
        {
            PostRequest(RequestTypes.Reboot);
        }

        /// <summary>
        /// Reconciliation follows the shared pattern with the Reconciliation admin function.
        /// </summary>
        internal void ReconciliationAsync2()
        {
            logger.LogMethod(CLASS_NAME, "reconciliationAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasAdminFunction(AdminFunctions.Reconciliation))
                        {
                            notifyReconciliationCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyReconciliationCompleted(new TimException(ResultCode.RequestPending), null);
                            return;
                        }

                        this.RunningRequest = RequestTypes.Reconciliation;

                        try
                        {
                            stateMachine.eventReconciliation();
                        }
                        catch (TimException timException)
                        {
                            notifyReconciliationCompleted(timException, null);
                        }
                    }
                );
        }

        /// <summary>
        /// Stores a new, empty reconciliation request each time, replacing any earlier one on the
        /// state machine.
        /// </summary>
        internal override void ReconciliationAsync()
        {
            stateMachine.RequestReconciliation = new Request_Reconciliation();

            PostRequest(RequestTypes.Reconciliation);
        }

        internal void ReceiptRequestAsync2()
        {
            logger.LogMethod(CLASS_NAME, "receiptRequestAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasAdminFunction(AdminFunctions.ReceiptRequest))
                        {
                            notifyReceiptRequestCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyReceiptRequestCompleted(new TimException(ResultCode.RequestPending), null);
                            return;
                        }

                        this.RunningRequest = RequestTypes.ReceiptRequest;

                        try
                        {
                            stateMachine.eventReceiptRequest();
                        }
                        catch (TimException timException)
                        {
                            notifyReceiptRequestCompleted(timException, null);
                        }
                    }
                );
        }

        /// <summary>
        /// The receipt type is converted to its protocol value before posting.
        /// </summary>
        internal override void ReceiptRequestAsync(ReceiptRequestType receiptType)
        {
            Request_ReceiptRequest request = new Request_ReceiptRequest();
            request.ReceiptRequestType = Protocol.Constants.Sixml.ReceiptRequestType.convert(receiptType);
            stateMachine.setRequestReceiptRequest(request);

            PostRequest(RequestTypes.ReceiptRequest);
        }

        /// <summary>
        /// TransactionInfoRequest is gated on its status function.
        /// </summary>
        internal void TransactionInfoRequestAsync2()
        {
            logger.LogMethod(CLASS_NAME, "TransactionInfoRequestAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasStatusFunction(StatusFunctions.TransactionInfoRequest))
                        {
                            notifyTransactionInfoRequestCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyTransactionInfoRequestCompleted(new TimException(ResultCode.RequestPending), null);
                            return;
                        }

                        this.RunningRequest = RequestTypes.TransactionInfoRequest;

                        try
                        {
                            stateMachine.eventTransactionInfoRequest();
                        }
                        catch (TimException timException)
                        {
                            notifyTransactionInfoRequestCompleted(timException, null);
                        }
                    }
                );
        }

        internal override void TransactionInfoRequestAsync()
        {
            PostRequest(RequestTypes.TransactionInfoRequest);
        }

        /// <summary>
        /// Reconfig follows the shared pattern against the Reconfig admin function.
        /// </summary>
        internal void ReconfigAsync2()
        {
            logger.LogMethod(CLASS_NAME, "reconfigAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasAdminFunction(AdminFunctions.Reconfig))
                        {
                            notifyReconfigCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyReconfigCompleted(new TimException(ResultCode.RequestPending), null);
                            return;
                        }

                        this.RunningRequest = RequestTypes.Reconfig;

                        try
                        {
                            //
                            // Run TRANSACTION state-machine
                            //
                            stateMachine.eventReconfig();
                        }
                        catch (TimException timException)
                        {
                            notifyReconfigCompleted(timException, null);
                        }
                    }
                );
        }

        /// <summary>
        /// The parameterless overload sends an empty Reconfig request. The overload below fills
        /// ReconfigParameters from the caller's values.
        /// </summary>
        internal override void ReconfigAsync()
        {
            Request_Reconfig request = new Request_Reconfig();

            stateMachine.setRequestReconfigRequest(request);

            PostRequest(RequestTypes.Reconfig);
        }

        internal override void ReconfigAsync(ReconfigParameters ReconfigParameters)
        {
            Request_Reconfig request = new Request_Reconfig();

            request.ReconfigParameters = ConvertTimApi2SIXml.convertReconfigParameters(ReconfigParameters);

            stateMachine.setRequestReconfigRequest(request);

            PostRequest(RequestTypes.Reconfig);
        }

        /// <summary>
        /// Rollback is gated on the Rollback financial function, like Commit.
        /// </summary>
        internal void RollbackAsync2()
        {
            logger.LogMethod(CLASS_NAME, "rollbackAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasFinancialFunction(FinancialTransactions.Rollback))
                        {
                            notifyRollbackCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyRollbackCompleted(new TimException(ResultCode.RequestPending), null);
                            return;
                        }

                        this.RunningRequest = RequestTypes.Rollback;

                        try
                        {
                            //
                            // Run TRANSACTION state-machine
                            //
                            stateMachine.eventRollback();
                        }
                        catch (TimException timException)
                        {
                            notifyRollbackCompleted(timException, null);
                        }
                    }
                );
        }

        /// <summary>
        /// Only the filtered accessibility options go into the rollback request.
        /// </summary>
        internal override void RollbackAsync()
        {
            Request_Rollback rollbackRequest = new Request_Rollback();

            rollbackRequest.AccessibilityOptionList = ConvertTimApi2SIXml.convertAccessibilityOptionList(handleAccessibilityOptionsList(this.Terminal.AccessibilityOptionList, "rollback()"));

            stateMachine.setRequestRollback(rollbackRequest);

            PostRequest(RequestTypes.Rollback);
        }

        /// <summary>
        /// Failures pass UpdateStatus.Unknown where other handlers pass a null result.
        /// </summary>
        internal void SoftwareUpdateAsync2()
        {
            logger.LogMethod(CLASS_NAME, "softwareUpdateAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasAdminFunction(AdminFunctions.SoftwareUpdate))
                        {
                            notifySoftwareUpdateCompleted(new TimException(ResultCode.ApiFunctionDisallowed), UpdateStatus.Unknown);
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifySoftwareUpdateCompleted(new TimException(ResultCode.RequestPending), UpdateStatus.Unknown);
                            return;
                        }

                        this.RunningRequest = RequestTypes.SoftwareUpdate;

                        try
                        {
                            stateMachine.eventSoftwareUpdate();
                        }
                        catch (TimException timException)
                        {
                            notifySoftwareUpdateCompleted(timException, UpdateStatus.Unknown);
                        }
                    }
                );
        }

        internal override void SoftwareUpdateAsync()
        {
            PostRequest(RequestTypes.SoftwareUpdate);
        }

        /// <summary>
        /// SystemInformation is gated on its status function.
        /// </summary>
        internal void SystemInformationAsync2()
        {
            logger.LogMethod(CLASS_NAME, "systemInformationAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasStatusFunction(StatusFunctions.SystemInformation))
                        {
                            notifySystemInformationCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifySystemInformationCompleted(new TimException(ResultCode.RequestPending), null);
                            return;
                        }

                        this.RunningRequest = RequestTypes.SystemInformation;

                        try
                        {
                            stateMachine.eventSystemInformation();
                        }
                        catch (TimException timException)
                        {
                            notifySystemInformationCompleted(timException, null);
                        }
                    }
                );
        }

        internal override void SystemInformationAsync()
        {
            PostRequest(RequestTypes.SystemInformation);
        }

        /// <summary>
        /// Only the function belonging to FailTransactionType is checked here, and a kind without a
        /// case goes straight to the running-request check. Function checks come first, so a
        /// disallowed kind reports ApiFunctionDisallowed even while another request runs.
        /// </summary>
        internal void TransactionAsync2()
        {
            logger.LogMethod(CLASS_NAME, "transactionAsync2", Logger.Level.WARNING,
                () =>
                    {
                        switch (FailTransactionType)
                        {
                            case TransactionType.Purchase:
                                if (!hasFinancialFunction(FinancialTransactions.Purchase))
                                {
                                    notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                                    return;
                                }
                                break;

                            case TransactionType.Credit:
                                if (!hasFinancialFunction(FinancialTransactions.Credit))
                                {
                                    notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                                    return;
                                }
                                break;

                            case TransactionType.Reversal:
                                if (!hasFinancialFunction(FinancialTransactions.Reversal))
                                {
                                    notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                                    return;
                                }
                                break;

                            case TransactionType.PreAuthorization:
                                if (!hasFinancialFunction(FinancialTransactions.PreAuthorization))
                                {
                                    notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                                    return;
                                }
                                break;

                            case TransactionType.FinalizePurchase:
                                if (!hasFinancialFunction(FinancialTransactions.FinalizePurchase))
                                {
                                    notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                                    return;
                                }
                                break;

                            case TransactionType.PurchaseForcedAcceptance:
                                if (!hasFinancialFunction(FinancialTransactions.PurchaseForcedAcceptance))
                                {
                                    notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                                    return;
                                }
                                break;

                            case TransactionType.CashAdvance:
                                if (!hasFinancialFunction(FinancialTransactions.CashAdvance))
                                {
                                    notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                                    return;
                                }
                                break;

                            case TransactionType.PurchaseWithCashback:
                                if (!hasFinancialFunction(FinancialTransactions.PurchaseWithCashback))
                                {
                                    notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                                    return;
                                }
                                break;
                            case TransactionType.PurchasePhoneAuthorized:
                                if (!hasFinancialFunction(FinancialTransactions.PurchasePhoneAuthorized))
                                {
                                    notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                                    return;
                                }
                                break;
                            case TransactionType.PurchasePhoneOrdered:
                                if (!hasFinancialFunction(FinancialTransactions.PurchasePhoneOrdered))
                                {
                                    notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                                    return;
                                }
                                break;
                            case TransactionType.PurchaseMailOrdered:
                                if (!hasFinancialFunction(FinancialTransactions.PurchaseMailOrdered))
                                {
                                    notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                                    return;
                                }
                                break;
                            // The reservation-management kinds and AccountVerification are tested
                            // against non-financial functions.
                            case TransactionType.Reservation:
                                if (!hasNonFinancialFunction(NonFinancialTransactions.Reservation))
                                {
                                    notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                                    return;
                                }
                                break;
                            case TransactionType.AdjustReservation:
                                if (!hasNonFinancialFunction(NonFinancialTransactions.AdjustReservation))
                                {
                                    notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                                    return;
                                }
                                break;
                            case TransactionType.CancelReservation:
                                if (!hasNonFinancialFunction(NonFinancialTransactions.CancelReservation))
                                {
                                    notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                                    return;
                                }
                                break;
                            case TransactionType.PurchaseReservation:
                                if (!hasFinancialFunction(FinancialTransactions.PurchaseReservation))
                                {
                                    notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                                    return;
                                }
                                break;
                            case TransactionType.PurchaseReservationPhoneAuthorized:
                                if (!hasFinancialFunction(FinancialTransactions.PurchaseReservationPhoneAuthorized))
                                {
                                    notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                                    return;
                                }
                                break;
                            case TransactionType.AuthorizeCredit:
                                if (!hasFinancialFunction(FinancialTransactions.AuthorizeCredit))
                                {
                                    notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                                    return;
                                }
                                break;
                            case TransactionType.AuthorizeDeposit:
                                if (!hasFinancialFunction(FinancialTransactions.AuthorizeDeposit))
                                {
                                    notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                                    return;
                                }
                                break;
                            case TransactionType.Combined:
                                if (!hasFinancialFunction(FinancialTransactions.Combined))
                                {
                                    notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                                    return;
                                }
                                break;
                            case TransactionType.Giro:
                                if (!hasFinancialFunction(FinancialTransactions.Giro))
                                {
                                    notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                                    return;
                                }
                                break;
                            case TransactionType.CollectPoints:
                                if (!hasFinancialFunction(FinancialTransactions.CollectPoints))
                                {
                                    notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                                    return;
                                }
                                break;
                            case TransactionType.LoadVoucher:
                                if (!hasFinancialFunction(FinancialTransactions.LoadVoucher))
                                {
                                    notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                                    return;
                                }
                                break;
                            case TransactionType.DebtRecovery:
                                if (!hasFinancialFunction(FinancialTransactions.DebtRecovery))
                                {
                                    notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                                    return;
                                }
                                break;
                            case TransactionType.AccountVerification:
                                if (!hasNonFinancialFunction(NonFinancialTransactions.AccountVerification))
                                {
                                    notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                                    return;
                                }
                                break;
                            case TransactionType.Load:
                                if (!hasFinancialFunction(FinancialTransactions.Load))
                                {
                                    notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                                    return;
                                }
                                break;
                            case TransactionType.Unload:
                                if (!hasFinancialFunction(FinancialTransactions.Unload))
                                {
                                    notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                                    return;
                                }
                                break;
                            case TransactionType.Funding:
                                if (!hasFinancialFunction(FinancialTransactions.Funding))
                                {
                                    notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                                    return;
                                }
                                break;
                            case TransactionType.Refunding:
                                if (!hasFinancialFunction(FinancialTransactions.Refunding))
                                {
                                    notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                                    return;
                                }
                                break;
                            case TransactionType.ActivateCard:
                                if (!hasFinancialFunction(FinancialTransactions.ActivateCard))
                                {
                                    notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                                    return;
                                }
                                break;
                        }

                        // Only after the kind passed its function check is the single-request rule
                        // applied.
                        if (hasRunningRequest())
                        {
                            notifyTransactionCompleted(new TimException(ResultCode.RequestPending), null);
                            return;
                        }

                        this.RunningRequest = RequestTypes.Transaction;

                        try
                        {
                            stateMachine.eventTransaction();
                        }
                        catch (TimException timException)
                        {
                            notifyTransactionCompleted(timException, null);
                        }
                    }
                );
        }

        /// <summary>
        /// Builds a TransactionRequest from the amount and the terminal's current merchant options,
        /// customer data, user id, transaction data and accessibility options, then converts it
        /// with the configured guides. FailTransactionType is stored first so the dispatch-time
        /// checks know which kind was asked for.
        /// </summary>
        internal override void TransactionAsync(TransactionType type, Amount amount)
        {
            Terminal t = Terminal;

            FailTransactionType = type;

            TransactionRequest transactionRequest = new TransactionRequest();
            transactionRequest.Amount = amount;
            // Merchant options are attached only when present. Customer data is copied into a new
            // dictionary, so later edits to the terminal's dictionary do not change this request.
            if (t.MerchantOptions.Count > 0)
            {
                transactionRequest.MerchantOptions = t.MerchantOptions;
            }
            if (t.CustomerData.Count > 0)
            {
                transactionRequest.CustomerData = new Dictionary<CustomerDataType, string>(t.CustomerData);
            }
            transactionRequest.UserId = t.UserId;
            transactionRequest.TransactionData = t.TransactionData;
            AccessibilityOptionList AccessibilityOptionList = t.AccessibilityOptionList;
            // Filtering can throw ApiDisabledFeature to the caller before anything is stored or
            // posted.
            transactionRequest.AccessibilityOptionList = handleAccessibilityOptionsList(AccessibilityOptionList, "TransactionAsync(TransactionType, Amount)");

            try
            {
                // A conversion failure is logged at SEVERE with type, amount and transaction data,
                // then rethrown to the caller, and nothing is posted.
                stateMachine.setRequestTransaction(ConvertTimApi2SIXml.convertTransactionRequest(t, transactionRequest, type, Settings.Guides));
            }
            catch (Exception ex)
            {
                logger.log(Logger.Level.SEVERE, String.Format("Invalid Transaction: type={0} amount={1} data={2}", type, amount, t.TransactionData));
                throw ex;
            }

            PostRequest(RequestTypes.Transaction);
        }

        /// <summary>
        /// Uses the caller's request object as given. Its AccessibilityOptionList is replaced by
        /// the filtered result, so the caller's object is modified and may end up with null there.
        /// </summary>
        internal override void TransactionAsync(TransactionType type, TransactionRequest request)
        {
            FailTransactionType = type;

            AccessibilityOptionList t = request.AccessibilityOptionList;
            request.AccessibilityOptionList = handleAccessibilityOptionsList(t, "TransactionAsync(TransactionType, Request)");

            try
            {
                stateMachine.setRequestTransaction(ConvertTimApi2SIXml.convertTransactionRequest(Terminal, request, type, Settings.Guides));
            }
            catch (Exception ex)
            {
                logger.log(Logger.Level.SEVERE, String.Format("Invalid Transaction: type={0} request={1}", type, request));
                throw ex;
            }

            PostRequest(RequestTypes.Transaction);
        }

        /// <summary>
        /// Requires the Gastro guide in Settings. Without it, NotAllowedRequest is posted, which
        /// later completes as a failed transaction. With it, the request carries AmountTip but no
        /// accessibility options, and a conversion failure is logged and rethrown.
        /// </summary>
        internal override void TransactionTipAsync(TransactionType type, Amount amount, Amount tipAmount)
        {
            logger.LogMethod(CLASS_NAME, "transactionTipAsync(TransactionType,Amount,Amount)", Logger.Level.WARNING,
                () =>
                {
                    Terminal t = Terminal;

                    FailTransactionType = type;

                    if (!Settings.Guides.Contains(Guides.Gastro))
                    {
                        PostRequest(RequestTypes.NotAllowedRequest);
                        return;
                    }

                    TransactionRequest transactionRequest = new TransactionRequest();
                    transactionRequest.Amount = amount;
                    transactionRequest.AmountTip = tipAmount;
                    if (t.MerchantOptions.Count > 0)
                    {
                        transactionRequest.MerchantOptions = t.MerchantOptions;
                    }
                    if (t.CustomerData.Count > 0)
                    {
                        transactionRequest.CustomerData = new Dictionary<CustomerDataType, string>(t.CustomerData);
                    }
                    transactionRequest.UserId = t.UserId;
                    transactionRequest.TransactionData = t.TransactionData;

                    try
                    {
                        stateMachine.setRequestTransaction(ConvertTimApi2SIXml.convertTransactionRequest(t, transactionRequest, type, Settings.Guides));
                    }
                    catch (Exception ex)
                    {
                        logger.log(Logger.Level.SEVERE, String.Format("Invalid Transaction: type={0} amount={1} tipAmount={2} data={3}", type, amount, tipAmount, t.TransactionData));
                        throw ex;
                    }

                    PostRequest(RequestTypes.Transaction);
                }
                ,
                type, amount, tipAmount);
        }

        /// <summary>
        /// Requires the AdvancedRetail guide. Otherwise it mirrors TransactionTipAsync, with
        /// AmountOther set from amountOther instead of a tip.
        /// </summary>
        internal override void TransactionCashbackAsync(TransactionType type, Amount amount, Amount amountOther)
        {
            logger.LogMethod(CLASS_NAME, "TransactionCashbackAsync(TransactionType,Amount,Amount)", Logger.Level.WARNING,
                () =>
                {
                    Terminal t = Terminal;

                    FailTransactionType = type;

                    if (!Settings.Guides.Contains(Guides.AdvancedRetail))
                    {
                        PostRequest(RequestTypes.NotAllowedRequest);
                        return;
                    }

                    TransactionRequest transactionRequest = new TransactionRequest();
                    transactionRequest.Amount = amount;
                    transactionRequest.AmountOther = amountOther;
                    if (t.MerchantOptions.Count > 0)
                    {
                        transactionRequest.MerchantOptions = t.MerchantOptions;
                    }
                    if (t.CustomerData.Count > 0)
                    {
                        transactionRequest.CustomerData = new Dictionary<CustomerDataType, string>(t.CustomerData);
                    }
                    transactionRequest.UserId = t.UserId;
                    transactionRequest.TransactionData = t.TransactionData;

                    try
                    {
                        stateMachine.setRequestTransaction(ConvertTimApi2SIXml.convertTransactionRequest(t, transactionRequest, type, Settings.Guides));
                    }
                    catch (Exception ex)
                    {
                        logger.log(Logger.Level.SEVERE, String.Format("Invalid Transaction: type={0} amount={1} amountOther={2} data={3}", type, amount, amountOther, t.TransactionData));
                        throw ex;
                    }

                    PostRequest(RequestTypes.Transaction);
                }
                ,
                type, amount, amountOther);
        }

        /// <summary>
        /// Only reports the refusal. RunningRequest is not touched, so any request already running
        /// continues.
        /// </summary>
        internal void NotAllowedRequest2()
        {
            notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
        }

        /// <summary>
        /// Gated on the CloseReader admin function alone; refusals and failures go through
        /// notifyCloseReaderCompleted with the exception only.
        /// </summary>
        internal void CloseReaderAsync2()
        {
            logger.LogMethod(CLASS_NAME, "CloseReaderAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasAdminFunction(AdminFunctions.CloseReader))
                        {
                            notifyCloseReaderCompleted(new TimException(ResultCode.ApiFunctionDisallowed));
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyCloseReaderCompleted(new TimException(ResultCode.RequestPending));
                            return;
                        }

                        this.RunningRequest = RequestTypes.CloseReader;

                        try
                        {
                            stateMachine.eventCloseReader();
                        }
                        catch (TimException timException)
                        {
                            notifyCloseReaderCompleted(timException);
                        }
                    }
                );
        }

        internal override void CloseReaderAsync()
        {
            PostRequest(RequestTypes.CloseReader);
        }

        /// <summary>
        /// Needs the Unattended guide and then the OpenReader admin function. Eject, maintenance
        /// windows and the service menu below repeat this pair of checks.
        /// </summary>
        internal void OpenReaderAsync2()
        {
            logger.LogMethod(CLASS_NAME, "OpenReaderAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasGuide(Guides.Unattended))
                        {
                            notifyOpenReaderCompleted(new TimException(ResultCode.ApiFunctionDisallowed));
                            return;
                        }

                        if (!hasAdminFunction(AdminFunctions.OpenReader))
                        {
                            notifyOpenReaderCompleted(new TimException(ResultCode.ApiFunctionDisallowed));
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyOpenReaderCompleted(new TimException(ResultCode.RequestPending));
                            return;
                        }

                        this.RunningRequest = RequestTypes.OpenReader;

                        try
                        {
                            stateMachine.eventOpenReader();
                        }
                        catch (TimException timException)
                        {
                            notifyOpenReaderCompleted(timException);
                        }
                    }
                );
        }

        internal override void OpenReaderAsync()
        {
            PostRequest(RequestTypes.OpenReader);
        }

        internal void EjectCardAsync2()
        {
            logger.LogMethod(CLASS_NAME, "EjectCardAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasGuide(Guides.Unattended))
                        {
                            notifyEjectCardCompleted(new TimException(ResultCode.ApiFunctionDisallowed));
                            return;
                        }

                        if (!hasAdminFunction(AdminFunctions.EjectCard))
                        {
                            notifyEjectCardCompleted(new TimException(ResultCode.ApiFunctionDisallowed));
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyEjectCardCompleted(new TimException(ResultCode.RequestPending));
                            return;
                        }

                        this.RunningRequest = RequestTypes.EjectCard;

                        try
                        {
                            stateMachine.eventEjectCard();
                        }
                        catch (TimException timException)
                        {
                            notifyEjectCardCompleted(timException);
                        }
                    }
                );
        }

        internal override void EjectCardAsync()
        {
            PostRequest(RequestTypes.EjectCard);
        }

        internal void OpenMaintenanceWindowAsync2()
        {
            logger.LogMethod(CLASS_NAME, "OpenMaintenanceWindowAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasGuide(Guides.Unattended))
                        {
                            notifyOpenMaintenanceWindowCompleted(new TimException(ResultCode.ApiFunctionDisallowed));
                            return;
                        }

                        if (!hasAdminFunction(AdminFunctions.OpenMaintenanceWindow))
                        {
                            notifyOpenMaintenanceWindowCompleted(new TimException(ResultCode.ApiFunctionDisallowed));
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyOpenMaintenanceWindowCompleted(new TimException(ResultCode.RequestPending));
                            return;
                        }

                        this.RunningRequest = RequestTypes.OpenMaintenanceWindow;

                        try
                        {
                            stateMachine.eventOpenMaintenanceWindow();
                        }
                        catch (TimException timException)
                        {
                            notifyOpenMaintenanceWindowCompleted(timException);
                        }
                    }
                );
        }

        internal override void OpenMaintenanceWindowAsync()
        {
            PostRequest(RequestTypes.OpenMaintenanceWindow);
        }

        internal void CloseMaintenanceWindowAsync2()
        {
            logger.LogMethod(CLASS_NAME, "CloseMaintenanceWindowAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasGuide(Guides.Unattended))
                        {
                            notifyCloseMaintenanceWindowCompleted(new TimException(ResultCode.ApiFunctionDisallowed));
                            return;
                        }

                        if (!hasAdminFunction(AdminFunctions.CloseMaintenanceWindow))
                        {
                            notifyCloseMaintenanceWindowCompleted(new TimException(ResultCode.ApiFunctionDisallowed));
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyCloseMaintenanceWindowCompleted(new TimException(ResultCode.RequestPending));
                            return;
                        }

                        this.RunningRequest = RequestTypes.CloseMaintenanceWindow;

                        try
                        {
                            stateMachine.eventCloseMaintenanceWindow();
                        }
                        catch (TimException timException)
                        {
                            notifyCloseMaintenanceWindowCompleted(timException);
                        }
                    }
                );
        }

        internal override void CloseMaintenanceWindowAsync()
        {
            PostRequest(RequestTypes.CloseMaintenanceWindow);
        }

        internal void ActivateServiceMenuAsync2()
        {
            logger.LogMethod(CLASS_NAME, "ActivateServiceMenuAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasGuide(Guides.Unattended))
                        {
                            notifyActivateServiceMenuCompleted(new TimException(ResultCode.ApiFunctionDisallowed));
                            return;
                        }

                        if (!hasAdminFunction(AdminFunctions.ActivateServiceMenu))
                        {
                            notifyActivateServiceMenuCompleted(new TimException(ResultCode.ApiFunctionDisallowed));
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyActivateServiceMenuCompleted(new TimException(ResultCode.RequestPending));
                            return;
                        }

                        this.RunningRequest = RequestTypes.ActivateServiceMenu;

                        try
                        {
                            stateMachine.eventActivateServiceMenu();
                        }
                        catch (TimException timException)
                        {
                            notifyActivateServiceMenuCompleted(timException);
                        }
                    }
                );
        }

        internal override void ActivateServiceMenuAsync()
        {
            PostRequest(RequestTypes.ActivateServiceMenu);
        }

        /// <summary>
        /// Handles a notification, not a request. It needs the Unattended or ValueAddedServices
        /// guide plus the AmtAdjustment function, never sets RunningRequest, and reports refusals
        /// only to the log. The caller receives no completion for it.
        /// </summary>
        internal void AmtAdjustment2()
        {
            logger.LogMethod(CLASS_NAME, "amtAdjust2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasGuide(Guides.Unattended) && !hasGuide(Guides.ValueAddedServices))
                        {
                            logger.info("ApiFunctionDisallowed: !hasGuide(Guides.Unattended) && !hasGuide(Guides.ValueAddedServices)");
                            return;
                        }

                        if (!hasFinancialFunction(FinancialTransactions.AmtAdjustment))
                        {
                            logger.info("ApiFunctionDisallowed: !hasFinancialFunction(FinancialTransactions.AmtAdjustment)");
                            return;
                        }

                        try
                        {
                            stateMachine.eventAmtAdjustment();
                        }
                        catch (TimException)
                        {
                        }
                    }
                );
        }

        /// <summary>
        /// Stores the notification that AmtAdjustment2 will send; the amount is always converted,
        /// so it must be given.
        /// </summary>
        internal override void AmtAdjustment(Amount amount)
        {
            Notification_AmtAdjustment notification = new Notification_AmtAdjustment();
            notification.Amount = ConvertTimApi2SIXml.convertAmount(amount);

            notification.AccessibilityOptionList = ConvertTimApi2SIXml.convertAccessibilityOptionList(handleAccessibilityOptionsList(this.Terminal.AccessibilityOptionList, "AmtAdjustment(Amount)"));

            stateMachine.setNotificationAmtAdjustment(notification);

            PostRequest(RequestTypes.AmtAdjustment);
        }

        /// <summary>
        /// Discount, coupons and loyalty information are attached only when non-null. Filtering the
        /// accessibility options can throw before anything is stored.
        /// </summary>
        internal override void AmtAdjustment(Amount amount, AmountDiscount amountDiscount, List<LoyaltyCoupon> loyaltyCouponList, List<LoyaltyInformation> loyaltyInformationList)
        {
            Notification_AmtAdjustment notification = new Notification_AmtAdjustment();
            notification.Amount = ConvertTimApi2SIXml.convertAmount(amount);

            if (amountDiscount != null)
            {
                notification.AmountDiscount = ConvertTimApi2SIXml.convertAmountDiscount(amountDiscount);
            }

            if (loyaltyCouponList != null)
            {
                notification.LoyaltyCouponList = ConvertTimApi2SIXml.convertLoyaltyCouponList(loyaltyCouponList);
            }

            if (loyaltyInformationList != null)
            {
                notification.LoyaltyInformationList = ConvertTimApi2SIXml.convertLoyaltyInformationList(loyaltyInformationList);
            }

            notification.AccessibilityOptionList = ConvertTimApi2SIXml.convertAccessibilityOptionList(handleAccessibilityOptionsList(this.Terminal.AccessibilityOptionList, "AmtAdjustment(Amount, AmountDiscount, List<LoyaltyCoupon>, List<LoyaltyInformation>)"));

            stateMachine.setNotificationAmtAdjustment(notification);

            PostRequest(RequestTypes.AmtAdjustment);
        }

        /// <summary>
        /// Same log-only pattern as AmtAdjustment2, gated on the ChangeLanguage status function.
        /// The language string is sent as given.
        /// </summary>
        internal void ChangeLanguage2()
        {
            logger.LogMethod(CLASS_NAME, "changeLanguage2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasStatusFunction(StatusFunctions.ChangeLanguage))
                        {
                            logger.info("ApiFunctionDisallowed: !hasStatusFunction(StatusFunctions.ChangeLanguage)");
                            return;
                        }

                        try
                        {
                            stateMachine.eventChangeLanguage();
                        }
                        catch (TimException)
                        {
                        }
                    }
                );
        }

        internal override void ChangeLanguage(string language)
        {
            Notification_ChangeLanguage notification = new Notification_ChangeLanguage();
            notification.Language = language;
            stateMachine.setNotificationChangeLanguage(notification);

            PostRequest(RequestTypes.ChangeLanguage);
        }

        /// <summary>
        /// Needs the Unattended guide and the HoldCommit function. Refusals are only logged, and
        /// exceptions from the event are swallowed.
        /// </summary>
        internal void HoldCommit2()
        {
            logger.LogMethod(CLASS_NAME, "HoldCommit2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasGuide(Guides.Unattended))
                        {
                            logger.info("ApiFunctionDisallowed: !hasGuide(Guides.Unattended)");
                            return;
                        }

                        if (!hasNonFinancialFunction(NonFinancialTransactions.HoldCommit))
                        {
                            logger.info("ApiFunctionDisallowed: !hasNonFinancialFunction(NonFinancialTransactions.HoldCommit)");
                            return;
                        }

                        try
                        {
                            stateMachine.eventHoldCommit();
                        }
                        catch (TimException)
                        {
                        }
                    }
                );
        }

        internal override void HoldCommit()
        {
            Notification_HoldCommit notification = new Notification_HoldCommit();
            notification.AccessibilityOptionList = ConvertTimApi2SIXml.convertAccessibilityOptionList(handleAccessibilityOptionsList(this.Terminal.AccessibilityOptionList, "HoldCommit()"));
            stateMachine.setNotificationHoldCommit(notification);

            PostRequest(RequestTypes.HoldCommit);
        }

        /// <summary>
        /// Opening and closing dialog mode both need the Dialog guide and their admin function.
        /// </summary>
        internal void OpenDialogModeAsync2()
        {
            logger.LogMethod(CLASS_NAME, "OpenDialogModeAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasGuide(Guides.Dialog))
                        {
                            notifyOpenDialogModeCompleted(new TimException(ResultCode.ApiFunctionDisallowed));
                            return;
                        }

                        if (!hasAdminFunction(AdminFunctions.OpenDialogMode))
                        {
                            notifyOpenDialogModeCompleted(new TimException(ResultCode.ApiFunctionDisallowed));
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyOpenDialogModeCompleted(new TimException(ResultCode.RequestPending));
                            return;
                        }

                        this.RunningRequest = RequestTypes.OpenDialogMode;

                        try
                        {
                            stateMachine.eventOpenDialogMode();
                        }
                        catch (TimException timException)
                        {
                            notifyOpenDialogModeCompleted(timException);
                        }
                    }
                );
        }

        /// <summary>
        /// SilentFlag is written only when silent is true; otherwise the new request keeps its
        /// default value.
        /// </summary>
        internal override void OpenDialogModeAsync(bool silent)
        {
            stateMachine.RequestOpenDialogMode = new Request_OpenDialogMode();
            if (true == silent) stateMachine.RequestOpenDialogMode.SilentFlag = true;
            PostRequest(RequestTypes.OpenDialogMode);
        }

        internal void CloseDialogModeAsync2()
        {
            logger.LogMethod(CLASS_NAME, "CloseDialogModeAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasGuide(Guides.Dialog))
                        {
                            notifyCloseDialogModeCompleted(new TimException(ResultCode.ApiFunctionDisallowed));
                            return;
                        }

                        if (!hasAdminFunction(AdminFunctions.CloseDialogMode))
                        {
                            notifyCloseDialogModeCompleted(new TimException(ResultCode.ApiFunctionDisallowed));
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyCloseDialogModeCompleted(new TimException(ResultCode.RequestPending));
                            return;
                        }

                        this.RunningRequest = RequestTypes.CloseDialogMode;

                        try
                        {
                            stateMachine.eventCloseDialogMode();
                        }
                        catch (TimException timException)
                        {
                            notifyCloseDialogModeCompleted(timException);
                        }
                    }
                );
        }

        internal override void CloseDialogModeAsync()
        {
            PostRequest(RequestTypes.CloseDialogMode);
        }

        /// <summary>
        /// Signature capture needs the Dialog guide and the ShowSignatureCapture dialog function.
        /// </summary>
        internal void ShowSignatureCaptureAsync2()
        {
            logger.LogMethod(CLASS_NAME, "ShowSignatureCaptureAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasGuide(Guides.Dialog))
                        {
                            notifyShowSignatureCaptureCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (!hasDialogFunction(DialogFunctions.ShowSignatureCapture))
                        {
                            notifyShowSignatureCaptureCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyShowSignatureCaptureCompleted(new TimException(ResultCode.RequestPending), null);
                            return;
                        }

                        this.RunningRequest = RequestTypes.ShowSignatureCapture;

                        try
                        {
                            stateMachine.eventShowSignatureCapture();
                        }
                        catch (TimException timException)
                        {
                            notifyShowSignatureCaptureCompleted(timException, null);
                        }
                    }
                );
        }

        /// <summary>
        /// The request is converted and its custom timeout computed on the caller's side, before
        /// posting.
        /// </summary>
        internal override void ShowSignatureCaptureAsync(ShowSignatureCaptureRequest request)
        {
            stateMachine.setRequestShowSignatureCapture(ConvertTimApi2SIXml.convertRequestShowSignatureCapture(request));
            stateMachine.CustomRequestTimeout = ConvertTimApi2SIXml.customRequestTimeout(request);

            PostRequest(RequestTypes.ShowSignatureCapture);
        }

        internal void ShowDialogAsync2()
        {
            logger.LogMethod(CLASS_NAME, "ShowDialogAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasGuide(Guides.Dialog))
                        {
                            notifyShowDialogCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (!hasDialogFunction(DialogFunctions.ShowDialog))
                        {
                            notifyShowDialogCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyShowDialogCompleted(new TimException(ResultCode.RequestPending), null);
                            return;
                        }

                        this.RunningRequest = RequestTypes.ShowDialog;

                        try
                        {
                            stateMachine.eventShowDialog();
                        }
                        catch (TimException timException)
                        {
                            notifyShowDialogCompleted(timException, null);
                        }
                    }
                );
        }

        /// <summary>
        /// Like ShowSignatureCaptureAsync, it sets a custom timeout derived from the dialog
        /// request.
        /// </summary>
        internal override void ShowDialogAsync(ShowDialogRequest request)
        {
            stateMachine.setRequestShowDialog(ConvertTimApi2SIXml.convertRequestShowDialog(request));
            stateMachine.CustomRequestTimeout = ConvertTimApi2SIXml.customRequestTimeout(request);

            PostRequest(RequestTypes.ShowDialog);
        }

        /// <summary>
        /// Either the AdvancedRetail or the Banking guide is accepted, followed by the
        /// BalanceInquiry function.
        /// </summary>
        internal void BalanceInquiryAsync2()
        {
            logger.LogMethod(CLASS_NAME, "BalanceInquiryAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasGuide(Guides.AdvancedRetail) && !hasGuide(Guides.Banking))
                        {
                            notifyBalanceInquiryCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (!hasNonFinancialFunction(NonFinancialTransactions.BalanceInquiry))
                        {
                            notifyBalanceInquiryCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyBalanceInquiryCompleted(new TimException(ResultCode.RequestPending), null);
                            return;
                        }

                        this.RunningRequest = RequestTypes.BalanceInquiry;

                        try
                        {
                            stateMachine.eventBalanceInquiry();
                        }
                        catch (TimException timException)
                        {
                            notifyBalanceInquiryCompleted(timException, null);
                        }
                    }
                );
        }

        /// <summary>
        /// Unlike the init requests, a TransactionData block is created whenever the terminal has
        /// TransactionData, and it also carries TokenPan. TokenPanType is converted only when it is
        /// not Unknown, so Unknown sends no type.
        /// </summary>
        internal override void BalanceInquiryAsync()
        {
            Request_BalanceInquiry request = new Request_BalanceInquiry();

            TransactionData transactionData = Terminal.TransactionData;
            if (transactionData != null)
            {
                request.TransactionData = new Protocol.Sixml.TransactionData();
                request.TransactionData.CardRef = transactionData.CardRef;
                request.TransactionData.Cvc2 = transactionData.Cvc2;
                request.TransactionData.AppExpirationDate = transactionData.AppExpirationDate;
                request.TransactionData.TokenPan = transactionData.TokenPan;
                if (transactionData.TokenPanType != TokenPanType.Unknown)
                {
                    request.TransactionData.TokenPanType = Protocol.Constants.Sixml.TokenPanType.convert(transactionData.TokenPanType);
                }

                request.Language = transactionData.Language;
            }

            request.AccessibilityOptionList = ConvertTimApi2SIXml.convertAccessibilityOptionList(handleAccessibilityOptionsList(this.Terminal.AccessibilityOptionList, "BalanceInquiryAsync()"));

            stateMachine.setRequestBalanceInquiry(request);

            PostRequest(RequestTypes.BalanceInquiry);
        }

        /// <summary>
        /// Guide and dialog function are tested in one condition; either missing gives
        /// ApiFunctionDisallowed.
        /// </summary>
        internal void PrintOnTerminalAsync2()
        {
            logger.LogMethod(CLASS_NAME, "PrintOnTerminalAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasGuide(Guides.Dialog) || !hasDialogFunction(DialogFunctions.PrintOnTerminal))
                        {
                            notifyPrintOnTerminalCompleted(new TimException(ResultCode.ApiFunctionDisallowed));
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyPrintOnTerminalCompleted(new TimException(ResultCode.RequestPending));
                            return;
                        }

                        this.RunningRequest = RequestTypes.PrintOnTerminal;

                        try
                        {
                            stateMachine.eventPrintOnTerminal();
                        }
                        catch (TimException timException)
                        {
                            notifyPrintOnTerminalCompleted(timException);
                        }
                    }
                );
        }

        internal override void PrintOnTerminalAsync(string ticketData)
        {
            Request_PrintOnTerminal request = new Request_PrintOnTerminal();
            request.TicketData = ticketData;
            stateMachine.setRequestPrintOnTerminal(request);

            PostRequest(RequestTypes.PrintOnTerminal);
        }

        /// <summary>
        /// Card commands need the Dialog guide and the SendCardCommand dialog function.
        /// </summary>
        internal void SendCardCommandAsync2()
        {
            logger.LogMethod(CLASS_NAME, "SendCardCommandAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasGuide(Guides.Dialog))
                        {
                            notifySendCardCommandCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (!hasDialogFunction(DialogFunctions.SendCardCommand))
                        {
                            notifySendCardCommandCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifySendCardCommandCompleted(new TimException(ResultCode.RequestPending), null);
                            return;
                        }

                        this.RunningRequest = RequestTypes.SendCardCommand;

                        try
                        {
                            stateMachine.eventSendCardCommand();
                        }
                        catch (TimException timException)
                        {
                            notifySendCardCommandCompleted(timException, null);
                        }
                    }
                );
        }

        /// <summary>
        /// The command list is converted together with the terminal before posting.
        /// </summary>
        internal override void SendCardCommandAsync(List<CommandRequest> requests)
        {
            stateMachine.setRequestSendCardCommand(ConvertTimApi2SIXml.convertRequestSendCardCommand(Terminal, requests));

            PostRequest(RequestTypes.SendCardCommand);
        }

        /// <summary>
        /// Always completes with ApiFunctionDisallowed and a null result, without touching
        /// RunningRequest.
        /// </summary>
        public void RequestAliasAsync2()
        {
            notifyRequestAliasCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
        }

        internal override void RequestAliasAsync(string sixTransRef)
        {
            PostRequest(RequestTypes.RequestAlias);
        }

        /// <summary>
        /// Loyalty data needs the ValueAddedServices guide and the LoyaltyData function.
        /// </summary>
        internal void LoyaltyDataAsync2()
        {
            logger.LogMethod(CLASS_NAME, "loyaltyDataAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasGuide(Guides.ValueAddedServices))
                        {
                            notifyLoyaltyDataCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (!hasNonFinancialFunction(NonFinancialTransactions.LoyaltyData))
                        {
                            notifyLoyaltyDataCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyLoyaltyDataCompleted(new TimException(ResultCode.RequestPending), null);
                            return;
                        }

                        this.RunningRequest = RequestTypes.LoyaltyData;

                        try
                        {
                            stateMachine.eventLoyaltyData();
                        }
                        catch (TimException timException)
                        {
                            notifyLoyaltyDataCompleted(timException, null);
                        }

                    }
                );
        }

        /// <summary>
        /// Function type is converted. Data type string and bytes are passed into the loyalty
        /// element as given, along with the retain-card flag.
        /// </summary>
        internal override void LoyaltyDataAsync(LoyaltyFunctionType functionType, string dataType, byte[] data, bool retainCard)
        {
            Request_LoyaltyData request = new Request_LoyaltyData();
            request.RetainCardFlag = retainCard;
            Protocol.Sixml.LoyaltyData loyaltyData = new Protocol.Sixml.LoyaltyData();
            loyaltyData.LoyaltyFunctionType = Protocol.Constants.Sixml.LoyaltyFunctionType.convert(functionType);
            loyaltyData.LoyaltyDataType = dataType;
            loyaltyData.Value = data;

            request.LoyaltyData = loyaltyData;
            request.AccessibilityOptionList = ConvertTimApi2SIXml.convertAccessibilityOptionList(handleAccessibilityOptionsList(this.Terminal.AccessibilityOptionList, "LoyaltyDataAsync(functionType, dataType, data, retainCard)"));

            stateMachine.setRequestLoyaltyData(request);
            PostRequest(RequestTypes.LoyaltyData);
        }

        /// <summary>
        /// Start and finish checkout both need the ValueAddedServices guide plus their own
        /// non-financial function.
        /// </summary>
        internal void StartCheckoutAsync2()
        {
            logger.LogMethod(CLASS_NAME, "startCheckoutAsync", Logger.Level.WARNING,
                () =>
                {
                    if (!hasGuide(Guides.ValueAddedServices))
                    {
                        notifyStartCheckoutCompleted(new TimException(ResultCode.ApiFunctionDisallowed));
                        return;
                    }

                    if (!hasNonFinancialFunction(NonFinancialTransactions.StartCheckout))
                    {
                        notifyStartCheckoutCompleted(new TimException(ResultCode.ApiFunctionDisallowed));
                        return;
                    }

                    if (hasRunningRequest())
                    {
                        notifyStartCheckoutCompleted(new TimException(ResultCode.RequestPending));
                        return;
                    }

                    this.RunningRequest = RequestTypes.StartCheckout;

                    try
                    {
                        stateMachine.eventStartCheckout();
                    }
                    catch (TimException timException)
                    {
                        notifyStartCheckoutCompleted(timException);
                    }

                }
                );
        }

        internal override void StartCheckoutAsync()
        {
            Request_StartCheckout request = new Request_StartCheckout();
            request.AccessibilityOptionList = ConvertTimApi2SIXml.convertAccessibilityOptionList(handleAccessibilityOptionsList(this.Terminal.AccessibilityOptionList, "StartCheckoutAsync()"));

            stateMachine.setRequestStartCheckout(request);
            PostRequest(RequestTypes.StartCheckout);
        }

        internal void FinishCheckoutAsync2()
        {
            logger.LogMethod(CLASS_NAME, "finishCheckoutAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasGuide(Guides.ValueAddedServices))
                        {
                            notifyFinishCheckoutCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (!hasNonFinancialFunction(NonFinancialTransactions.FinishCheckout))
                        {
                            notifyFinishCheckoutCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyFinishCheckoutCompleted(new TimException(ResultCode.RequestPending), null);
                            return;
                        }

                        this.RunningRequest = RequestTypes.FinishCheckout;

                        try
                        {
                            stateMachine.eventFinishCheckout();
                        }
                        catch (TimException timException)
                        {
                            notifyFinishCheckoutCompleted(timException, null);
                        }

                    }
                );
        }

        internal override void FinishCheckoutAsync()
        {
            Request_FinishCheckout request = new Request_FinishCheckout();
            request.AccessibilityOptionList = ConvertTimApi2SIXml.convertAccessibilityOptionList(handleAccessibilityOptionsList(this.Terminal.AccessibilityOptionList, "FinishCheckoutAsync()"));

            stateMachine.setRequestFinishCheckout(request);
            PostRequest(RequestTypes.FinishCheckout);
        }

        internal void ProvideLoyaltyBasketAsync2()
        {
            logger.LogMethod(CLASS_NAME, "provideLoyaltyBasketAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasGuide(Guides.ValueAddedServices))
                        {
                            notifyProvideLoyaltyBasketCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (!hasNonFinancialFunction(NonFinancialTransactions.ProvideLoyaltyBasket))
                        {
                            notifyProvideLoyaltyBasketCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyProvideLoyaltyBasketCompleted(new TimException(ResultCode.RequestPending), null);
                            return;
                        }

                        this.RunningRequest = RequestTypes.ProvideLoyaltyBasket;

                        try
                        {
                            stateMachine.eventProvideLoyaltyBasket();
                        }
                        catch (TimException timException)
                        {
                            notifyProvideLoyaltyBasketCompleted(timException, null);
                        }

                    }
                );
        }

        /// <summary>
        /// Each basket item is converted and appended in order. A null basket throws
        /// NullReferenceException in the loop, before anything is stored or posted.
        /// </summary>
        internal override void ProvideLoyaltyBasketAsync(List<LoyaltyItem> basket)
        {
            Request_ProvideLoyaltyBasket request = new Request_ProvideLoyaltyBasket();
            Protocol.Sixml.LoyaltyBasket loyaltyBasket = new Protocol.Sixml.LoyaltyBasket();

            foreach (LoyaltyItem loyaltyItem in basket)
            {
                loyaltyBasket.LoyaltyItem.Add(ConvertTimApi2SIXml.convertLoyaltyItem(loyaltyItem));
            }

            request.LoyaltyBasket = loyaltyBasket;
            request.AccessibilityOptionList = ConvertTimApi2SIXml.convertAccessibilityOptionList(handleAccessibilityOptionsList(this.Terminal.AccessibilityOptionList, "ProvideLoyaltyBasketAsync(List<LoyaltyItem>)"));

            stateMachine.setRequestProvideLoyaltyData(request);
            PostRequest(RequestTypes.ProvideLoyaltyBasket);
        }

        /// <summary>
        /// Guide and function are tested in one condition; either missing gives
        /// ApiFunctionDisallowed with a null result.
        /// </summary>
        internal void ProvideVasResultAsync2()
        {
            logger.LogMethod(CLASS_NAME, "ProvideVasResultAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasGuide(Guides.ValueAddedServices) || !hasNonFinancialFunction(NonFinancialTransactions.ProvideVasResult))
                        {
                            notifyProvideVasResultCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyProvideVasResultCompleted(new TimException(ResultCode.RequestPending), null);
                            return;
                        }

                        this.RunningRequest = RequestTypes.ProvideVasResult;

                        try
                        {
                            stateMachine.eventProvideVasResult();
                        }
                        catch (TimException timException)
                        {
                            notifyProvideVasResultCompleted(timException, null);
                        }
                    }
                );
        }

        /// <summary>
        /// Each VasInformationList entry is converted and appended to the request's list; a null
        /// list adds nothing.
        /// </summary>
        internal override void ProvideVasResultAsync(VasResult result)
        {
            Request_ProvideVasResult request = new Request_ProvideVasResult();

            if (result.VasInformationList != null)
            {
                foreach (VasInformationList vasInformationList in result.VasInformationList)
                {
                    request.VasInformationList.Add(ConvertTimApi2SIXml.convertVasInformationList(vasInformationList));
                }
            }
            request.AccessibilityOptionList = ConvertTimApi2SIXml.convertAccessibilityOptionList(handleAccessibilityOptionsList(this.Terminal.AccessibilityOptionList, "ProvideVasResultAsync(VasResult)"));

            stateMachine.RequestProvideVasResult = request;
            PostRequest(RequestTypes.ProvideVasResult);
        }

        /// <summary>
        /// Gated on the remote DeviceMaintenance function alone, with no guide check.
        /// </summary>
        internal void DeviceMaintenanceAsync2()
        {
            logger.LogMethod(CLASS_NAME, "DeviceMaintenanceAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasRemoteFunction(RemoteFunctions.DeviceMaintenance))
                        {
                            notifyDeviceMaintenanceCompleted(new TimException(ResultCode.ApiFunctionDisallowed));
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyDeviceMaintenanceCompleted(new TimException(ResultCode.RequestPending));
                            return;
                        }

                        this.RunningRequest = RequestTypes.DeviceMaintenance;

                        try
                        {
                            stateMachine.eventDeviceMaintenance();
                        }
                        catch (TimException timException)
                        {
                            notifyDeviceMaintenanceCompleted(timException);
                        }
                    }
                );
        }

        /// <summary>
        /// The maintenance type is converted to its protocol value and stored on a new request.
        /// </summary>
        internal override void DeviceMaintenanceAsync(MaintenanceType type)
        {
            stateMachine.RequestDeviceMaintenance = new Request_DeviceMaintenance();
            stateMachine.RequestDeviceMaintenance.MaintenanceType = Protocol.Constants.Sixml.MaintenanceType.convert(type);
            PostRequest(RequestTypes.DeviceMaintenance);
        }

        /// <summary>
        /// Issuer info needs only the MobileTopupIssuerInfo admin function on this path.
        /// </summary>
        internal void MobileTopupIssuerInfoAsync2()
        {
            logger.LogMethod(CLASS_NAME, "MobileTopupIssuerInfoAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasAdminFunction(AdminFunctions.MobileTopupIssuerInfo))
                        {
                            notifyMobileTopupIssuerInfoCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyMobileTopupIssuerInfoCompleted(new TimException(ResultCode.RequestPending), null);
                            return;
                        }

                        this.RunningRequest = RequestTypes.MobileTopupIssuerInfo;

                        try
                        {
                            stateMachine.eventMobileTopupIssuerInfo();
                        }
                        catch (TimException timException)
                        {
                            notifyMobileTopupIssuerInfoCompleted(timException, null);
                        }
                    }
                );
        }

        internal override void MobileTopupIssuerInfoAsync()
        {
            PostRequest(RequestTypes.MobileTopupIssuerInfo);
        }

        /// <summary>
        /// Skips the function and pending checks because MobileTopupAsync ran them before posting.
        /// It only records RunningRequest and fires the event.
        /// </summary>
        internal void MobileTopupAsync2()
        {
            logger.LogMethod(CLASS_NAME, "MobileTopupAsync2", Logger.Level.WARNING,
                () =>
                    {
                        this.RunningRequest = RequestTypes.MobileTopup;

                        try
                        {
                            stateMachine.eventMobileTopup();
                        }
                        catch (TimException timException)
                        {
                            notifyMobileTopupCompleted(timException, null);
                        }
                    }
                );
        }

        /// <summary>
        /// Runs its checks on the caller's side. RequestPending is checked first, then the function
        /// for the chosen kind; each refusal is reported through notifyMobileTopupCompleted without
        /// posting. Purchase and Reversal build different request classes into the same
        /// RequestMobileTopup slot, and any other kind throws InvalidOperationException.
        /// FailMobileTopupType is set only after a request was built.
        /// </summary>
        internal override void MobileTopupAsync(MobileTopupType type, MobileTopupValue value)
        {
            if (hasRunningRequest())
            {
                notifyMobileTopupCompleted(new TimException(ResultCode.RequestPending), null);
                return;
            }

            switch (type)
            {
                case MobileTopupType.Purchase:
                    if (!hasFinancialFunction(FinancialTransactions.MobileTopupPurchase))
                    {
                        notifyMobileTopupCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                        return;
                    }

                    stateMachine.RequestMobileTopup = new Request_MobileTopupPurchase();
                    ((Request_MobileTopupPurchase)stateMachine.RequestMobileTopup).MobileTopupValue = ConvertTimApi2SIXml.convertMobileTopupValue(value);
                    ((Request_MobileTopupPurchase)stateMachine.RequestMobileTopup).AccessibilityOptionList = ConvertTimApi2SIXml.convertAccessibilityOptionList(handleAccessibilityOptionsList(this.Terminal.AccessibilityOptionList, "MobileTopupAsync(MobileTopupType, MobileTopupValue)"));
                    break;

                case MobileTopupType.Reversal:
                    if (!hasFinancialFunction(FinancialTransactions.MobileTopupReversal))
                    {
                        notifyMobileTopupCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                        return;
                    }

                    stateMachine.RequestMobileTopup = new Request_MobileTopupReversal();
                    ((Request_MobileTopupReversal)stateMachine.RequestMobileTopup).MobileTopupValue = ConvertTimApi2SIXml.convertMobileTopupValue(value);
                    ((Request_MobileTopupReversal)stateMachine.RequestMobileTopup).AccessibilityOptionList = ConvertTimApi2SIXml.convertAccessibilityOptionList(handleAccessibilityOptionsList(this.Terminal.AccessibilityOptionList, "MobileTopupAsync(MobileTopupType, MobileTopupValue)"));
                    break;

                default:
                    throw new InvalidOperationException("Invalid parameter " + type);
            }

            FailMobileTopupType = type;

            PostRequest(RequestTypes.MobileTopup);
        }

        /// <summary>
        /// Needs the Remote guide and the Screenshot remote function. Refusals are logged, the
        /// method exit is logged explicitly, and no completion is reported.
        /// </summary>
        internal void Screenshot2()
        {
            logger.LogMethod(CLASS_NAME, "Screenshot2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasGuide(Guides.Remote))
                        {
                            logger.info("ApiFunctionDisallowed: !hasGuide(Guides.Remote)");
                            logger.exiting(CLASS_NAME, "Screenshot2");
                            return;
                        }

                        if (!hasRemoteFunction(RemoteFunctions.Screenshot))
                        {
                            logger.info("ApiFunctionDisallowed: !hasRemoteFunction(RemoteFunctions.Screenshot)");
                            logger.exiting(CLASS_NAME, "Screenshot2");
                            return;
                        }

                        try
                        {
                            stateMachine.eventScreenshot();
                        }
                        catch (TimException)
                        {
                        }
                    }
                );
        }

        /// <summary>
        /// Writes the notification straight into the state machine's field. The app id is converted
        /// and the payload bytes are passed as given. Filtering the accessibility options can throw
        /// before posting.
        /// </summary>
        internal override void ThirdPartyAppData(ThirdPartyAppPayload payload)
        {
            stateMachine.notificationThirdPartyAppData = new Notification_ThirdPartyAppData();
            stateMachine.notificationThirdPartyAppData.ThirdPartyAppPayload = new Protocol.Sixml.ThirdPartyAppPayload();
            stateMachine.notificationThirdPartyAppData.ThirdPartyAppPayload.ThirdPartyAppId = Protocol.Constants.Sixml.ThirdPartyAppId.convert(payload.ThirdPartyAppId);
            stateMachine.notificationThirdPartyAppData.ThirdPartyAppPayload.Value = payload.Data;
            stateMachine.notificationThirdPartyAppData.AccessibilityOptionList = ConvertTimApi2SIXml.convertAccessibilityOptionList(handleAccessibilityOptionsList(this.Terminal.AccessibilityOptionList, "ThirdPartyAppData(ThirdPartyAppPayload)"));

            PostRequest(RequestTypes.ThirdPartyAppData);
        }

        /// <summary>
        /// Needs the ValueAddedServices guide and the ThirdPartyAppData function. Refusals are only
        /// logged, and exceptions from the event are swallowed.
        /// </summary>
        internal void ThirdPartyAppData2()
        {
            logger.LogMethod(CLASS_NAME, "ThirdPartyAppData2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasGuide(Guides.ValueAddedServices))
                        {
                            logger.info("ApiFunctionDisallowed: !hasGuide(Guides.ValueAddedServices)");
                            logger.exiting(CLASS_NAME, "ThirdPartyAppData2");
                            return;
                        }

                        if (!hasNonFinancialFunction(NonFinancialTransactions.ThirdPartyAppData))
                        {
                            logger.info("ApiFunctionDisallowed: !hasNonFinancialFunction(NonFinancialTransactions.ThirdPartyAppData)");
                            logger.exiting(CLASS_NAME, "ThirdPartyAppData2");
                            return;
                        }

                        try
                        {
                            stateMachine.eventThirdPartyAppData();
                        }
                        catch (TimException)
                        {
                        }
                    }
                );
        }

        internal override void Screenshot()
        {
            PostRequest(RequestTypes.Screenshot);
        }

        /// <summary>
        /// Age check needs only its non-financial function, with no guide requirement.
        /// </summary>
        internal void AgeCheckAsync2()
        {
            logger.LogMethod(CLASS_NAME, "AgeCheckAsync2", Logger.Level.WARNING,
                () =>
                    {
                        if (!hasNonFinancialFunction(NonFinancialTransactions.AgeCheck))
                        {
                            notifyAgeCheckCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            return;
                        }

                        if (hasRunningRequest())
                        {
                            notifyAgeCheckCompleted(new TimException(ResultCode.RequestPending), null);
                            return;
                        }

                        this.RunningRequest = RequestTypes.AgeCheck;

                        try
                        {
                            stateMachine.eventAgeCheck();
                        }
                        catch (TimException timException)
                        {
                            notifyAgeCheckCompleted(timException, null);
                        }
                    }
                );
        }

        /// <summary>
        /// The age goes into a fresh TransactionData block with no other fields set, so no terminal
        /// card data is sent with it.
        /// </summary>
        internal override void AgeCheckAsync(long ageToCheck)
        {
            stateMachine.RequestAgeCheck = new Request_AgeCheck();
            stateMachine.RequestAgeCheck.TransactionData = new Protocol.Sixml.TransactionData();
            stateMachine.RequestAgeCheck.TransactionData.AgeToCheck = ageToCheck;

            stateMachine.RequestAgeCheck.AccessibilityOptionList = ConvertTimApi2SIXml.convertAccessibilityOptionList(handleAccessibilityOptionsList(this.Terminal.AccessibilityOptionList, "AgeCheckAsync(long)"));

            PostRequest(RequestTypes.AgeCheck);
        }

        /// <summary>
        /// Hands out increasing sequence numbers, one per call. Trace: with nextSequenceNumber at
        /// Int32.MaxValue - 1, the call returns that value and leaves MaxValue. The next call
        /// returns MaxValue and resets to 1, and the one after returns 1.
        /// </summary>
        public long consumeNextSequenceNumber()
        {
            return (int)logger.LogMethod(CLASS_NAME, "consumeNextSequenceNumber", Logger.Level.WARNING,
                () =>
                {
                    if (nextSequenceNumber == Int32.MaxValue)
                    {
                        //
                        // Note: wrap-around problem solved by starting at 1.
                        //
                        nextSequenceNumber = 1;
                        return Int32.MaxValue;
                    }

                    return nextSequenceNumber++;
                }
            );
        }

        /// <summary>
        /// Decides which accessibility options may be sent, returning the list itself or null. If
        /// features are known but accessibility is not supported, any supplied options throw
        /// ApiDisabledFeature. If supported, the list is returned only when AccessibilityMode is
        /// set; options without a mode are logged and dropped. Without features, supplied options
        /// are logged and dropped.
        /// </summary>
        private AccessibilityOptionList handleAccessibilityOptionsList(AccessibilityOptionList accessibilityOptionsList, string context)
        {
            // Options count as present when the list exists and has a mode or at least one option.
            // Example: a list with no mode and 2 options is present, while an empty list with no
            // mode is not.
            bool isPresent = ((accessibilityOptionsList != null) && ((accessibilityOptionsList.AccessibilityMode != null) || ((accessibilityOptionsList.ListAccessibilityOptions != null) && (accessibilityOptionsList.ListAccessibilityOptions.Count > 0))));

            if (this.Features != null  // could be null in very, very (?) rare case that we did not receive an/a (extended?) ActivationResult on last activation
             )
            {
                // Throws to whichever public method is preparing its request, so that call fails
                // before anything is posted.
                if (!this.Features.Payment.canAccessibility() && isPresent)
                {
                    throw new TimException(ResultCode.ApiDisabledFeature);
                }

                if (this.Features.Payment.canAccessibility())
                {
                    if (accessibilityOptionsList != null)
                    {
                        if (accessibilityOptionsList.AccessibilityMode != null)
                        {
                            // A set AccessibilityMode is the only route to returning the list; its
                            // options travel along unchanged.
                            return accessibilityOptionsList;
                        }
                    }

                    if ((accessibilityOptionsList != null) && (accessibilityOptionsList.ListAccessibilityOptions != null) && (accessibilityOptionsList.ListAccessibilityOptions.Count > 0))
                    {
                        // Intentionally no throw here, which would dangerously limit robustness of the functionality! 
                        // Instead log warning here, which is hopefully seen by merchant. Rest of accessibilityOptionsList is send on. 
                        logger.log(Logger.Level.WARNING,
                            String.Format("{0}.{1}: AccessibilityOptionList present but missing mandatory AccessibilityMode, not sent. AccessibilityOptions count: {2}",
                               CLASS_NAME, context, accessibilityOptionsList.ListAccessibilityOptions.Count)
                            );
                    }
                }
            }
            else // this.Features == null
            {
                if (isPresent)
                {
                    this.logger.log(Logger.Level.WARNING,
                        String.Format("{0}.{1}: Features not available, AccessibilityOptionList not sent. AccessibilityMode present: {2}, ",
                            CLASS_NAME, context, (accessibilityOptionsList != null) ? (accessibilityOptionsList.AccessibilityMode != null) : false) +
                        String.Format("AccessibilityOptions count: {0}",
                            (accessibilityOptionsList != null) ? (accessibilityOptionsList.ListAccessibilityOptions != null) ? accessibilityOptionsList.ListAccessibilityOptions.Count : 0 : 0)
                    );
                }
            }

            // Reached when features are missing, when nothing was supplied, or when options lacked
            // a mode. Callers then store a null or converted-null accessibility list.
            return null;
        }

        // Communication ========================================
        internal Boolean hasPendingMessage()
        {
            // True from a successful sendMessage until a response with the same sequence number
            // arrives.
            return (pendingMessage != null);
        }

        /// <summary>
        /// Logs the message, refuses with TimCommunicationFailure when not connected, and applies
        /// the message hacks before serializing. It sends UTF-8 bytes with message type 1 and only
        /// then records the message as pending. Endpoint exceptions become TimCommunicationFailure
        /// and leave pendingMessage unchanged.
        /// </summary>
        public void sendMessage(Protocol.SixmlMessage message)
        {
            logger.LogMethod(CLASS_NAME, "sendMessage", Logger.Level.WARNING,
                () =>
                    {
                        // The logged XML is rendered before the hacks run, so the log can differ
                        // from the bytes actually sent.
                        if (logger.isLoggable(Logger.Level.INFO))
                        {
                            logger.log(Logger.Level.INFO, "Message:", m_xmlWriterLogger.writeXml(message.toXmlNode()));
                        }
                        if (!isCommConnected())
                        {
                            throw new TimException(ResultCode.TimCommunicationFailure);
                        }

                        int msgType = 1;
                        byte[] msg = Encoding.UTF8.GetBytes(m_xmlWriter.writeXml(sixmlMessageHacks.processSendMessage(message.toXmlNode())));

                        try
                        {
                            getCommEndpoint().SendMessage(msgType, msg);

                            pendingMessage = message;
                        }
                        catch (Exception)
                        {
                            throw new TimException(ResultCode.TimCommunicationFailure);
                        }
                    }
                    );
        }

        /// <summary>
        /// Differs from sendMessage: KeepAlive notifications are logged only at FINEST, no message
        /// hacks are applied, nothing becomes pending, and exceptions from the endpoint are not
        /// wrapped.
        /// </summary>
        public void sendNotification(Protocol.SixmlMessage message)
        {
            logger.LogMethod(CLASS_NAME, "sendNotification", Logger.Level.WARNING,
                () =>
                    {
                        if (message.getFunction() == "KeepAlive")
                        {
                            if (logger.isLoggable(Logger.Level.FINEST))
                            {
                                logger.log(Logger.Level.FINEST, "Notification:", m_xmlWriterLogger.writeXml(message.toXmlNode()));
                            }
                        }
                        else
                        {
                            if (logger.isLoggable(Logger.Level.INFO))
                            {
                                logger.log(Logger.Level.INFO, "Notification:", m_xmlWriterLogger.writeXml(message.toXmlNode()));
                            }
                        }

                        if (!isCommConnected())
                        {
                            throw new TimException(ResultCode.TimCommunicationFailure);
                        }

                        int msgType = 1;
                        byte[] msg = Encoding.UTF8.GetBytes(m_xmlWriter.writeXml(message.toXmlNode()));

                        getCommEndpoint().SendMessage(msgType, msg);
                    }
                    );
        }

        protected CommEndpoint getCommEndpoint()
        {
            return commEndpoint;
        }

        /// <summary>
        /// A missing endpoint counts as not connected, so sends fail with TimCommunicationFailure
        /// before commConnect has created one.
        /// </summary>
        protected Boolean isCommConnected()
        {
            if (commEndpoint == null)
            {
                return false;
            }

            return commEndpoint.isConnected();
        }

        /// <summary>
        /// Creates the endpoint once, choosing serial, PCL or socket from Settings.ConnectionMode.
        /// The four event handlers are subscribed only at creation, so repeated connects on the
        /// same endpoint do not subscribe twice. Every call then calls Connect on that endpoint.
        /// </summary>
        public void commConnect()
        {
            logger.LogMethod(CLASS_NAME, "commConnect", Logger.Level.WARNING,
                () =>
                    {
                        if (commEndpoint == null)
                        {
                            // Any connection mode other than SERIAL or PCL falls to the socket
                            // endpoint.
                            if (Settings.ConnectionMode == ConnectionMode.SERIAL)
                            {
                                logger.info("Connecting to terminal serial on " + Settings.SerialPort);
                                commEndpoint = new SerialCommEndpoint(this, Settings);
                            }
                            else if (Settings.ConnectionMode == ConnectionMode.PCL)
                            {
                                commEndpoint = new PclUsbCommEndpoint(this, Settings);
                            }
                            else
                            {
                                logger.info("Connecting to terminal " + Settings.TerminalId);
                                commEndpoint = new SocketCommEndpoint(this, Settings);
                            }

                            // Each subscribed handler only posts a message to this target. The
                            // real work runs in the matching handler ending in 2 when OnMessage
                            // delivers it.
                            commEndpoint.OnConnected += commEndpoint_OnConnected;
                            commEndpoint.OnConnectFailed += commEndpoint_OnConnectFailed;
                            commEndpoint.OnDisconnected += commEndpoint_OnDisconnected;
                            commEndpoint.MessageReceived += commEndpoint_MessageReceived;
                        }

                        commEndpoint.Connect();
                    }
                );
        }

        /// <summary>
        /// Only disconnects. The endpoint object is kept for the next commConnect, and only Dispose
        /// releases it.
        /// </summary>
        public override void commDisconnect()
        {
            logger.LogMethod(CLASS_NAME, "commDisconnect", Logger.Level.WARNING,
                    () =>
                        {
                            if (commEndpoint != null)
                            {
                                commEndpoint.Disconnect();
                            }
                        }
                    );
        }

        /// <summary>
        /// Queues the received frame as P_M_DATA instead of handling it in the endpoint callback.
        /// Parsing and state-machine events then run on the message-delivery path.
        /// </summary>
        private void commEndpoint_MessageReceived(SIXmlMsgData data)
        {
            Message msg = new Message(MessageType.P_M_DATA);
            msg.data = data;
            MessageHandler.MsgSend(msg, this);
        }

        /// <summary>
        /// Parses one frame, records it on the state machine, re-arms the keep-alive watchdog, and
        /// turns it into one state-machine event. Notifications are routed by function group and
        /// function. Responses are matched against pendingMessage. Any exception during this is
        /// logged and becomes an invalid-response event.
        /// </summary>
        private void commEndpoint_MessageReceived2(SIXmlMsgData data)
        {
            logger.LogMethod(CLASS_NAME, "messageReceived", () =>
                {
                    try
                    {
                        ProtocolTypes protocolType = data.prot;
                        // Frames of any other protocol type are dropped before parsing, so they
                        // neither fire an event nor re-arm the watchdog.
                        if (protocolType != ProtocolTypes.protSIXmlXML)
                        {
                            return;
                        }

                        string input = Encoding.UTF8.GetString(data.message);

                        XmlNode response;
                        // The shared reader is used under a lock so two deliveries cannot parse
                        // through it at once.
                        lock (m_xmlReader)
                        {
                            response = m_xmlReader.readXml(input);
                        }
                        // Hacks run on the parsed tree before any routing, so every check below
                        // sees the rewritten message.
                        response = sixmlMessageHacks.processReceivedMessage(response);

                        String rootNodeName = response.Name;
                        // KeepAlive notifications are logged only at FINEST and all other frames
                        // at INFO, which keeps periodic traffic out of normal logs.
                        if (rootNodeName == "sixml:Notification" && response.Attributes.ContainsKey("Function") && response.Attributes["Function"] == "KeepAlive")
                        {
                            if (logger.isLoggable(Logger.Level.FINEST))
                            {
                                logger.log(Logger.Level.FINEST, "Received message:\n" + m_xmlWriterLogger.writeXml(response));
                            }
                        }
                        else
                        {
                            if (logger.isLoggable(Logger.Level.INFO))
                            {
                                logger.log(Logger.Level.INFO, "Received message:\n" + m_xmlWriterLogger.writeXml(response));
                            }
                        }
                        // Stored before any event fires, so the state machine's handlers can read
                        // the frame that triggered them.
                        stateMachine.setLastReceivedMessage(response);

                        // Every parsed frame counts as a sign of life, whether notification or
                        // response, and restarts the disconnect watchdog.
                        stateMachine.armKeepAliveTimeout();

                        if (rootNodeName == "sixml:Notification")
                        {
                            Protocol.Sixml.Notification notification = new Protocol.Sixml.Notification(response);
                            // Notifications are routed first by function group and then by
                            // function. Any combination without a branch is logged as unknown at
                            // WARNING and fires no event.
                            if (notification.FunctionGroup == Protocol.Constants.Sixml.FunctionGroup.convert(Protocol.Constants.Sixml.FunctionGroup.Enum.Status))
                            {
                                if (notification.Function == Protocol.Constants.Sixml.Function.convert(Protocol.Constants.Sixml.Function.Enum.TerminalStatus))
                                {
                                    stateMachine.eventNotificationStatusChanged();
                                    // The busy-to-idle flag is checked after the status event and
                                    // cleared before its own event fires, so one transition
                                    // produces one eventTrxStateBusyToIdle.
                                    if (stateMachine.TrxStateChangedBusyToIdle())
                                    {
                                        stateMachine.clearTrxStateChangeBusyToIdle();
                                        stateMachine.eventTrxStateBusyToIdle();
                                    }

                                }
                                else if (notification.Function == Protocol.Constants.Sixml.Function.convert(Protocol.Constants.Sixml.Function.Enum.LicenseChanged))
                                {

                                }
                                else if (notification.Function == Protocol.Constants.Sixml.Function.convert(Protocol.Constants.Sixml.Function.Enum.ConfigurationChanged))
                                {
                                    stateMachine.eventNotificationConfigurationChanged();
                                }
                                else if (notification.Function == Protocol.Constants.Sixml.Function.convert(Protocol.Constants.Sixml.Function.Enum.VasInfo))
                                {
                                    stateMachine.eventNotificationVasInfo();
                                }
                                else if (notification.Function == Protocol.Constants.Sixml.Function.convert(Protocol.Constants.Sixml.Function.Enum.KeyPress))
                                {
                                    stateMachine.eventNotificationKeyPressed();
                                }
                                else if (notification.Function == Protocol.Constants.Sixml.Function.convert(Protocol.Constants.Sixml.Function.Enum.KeepAlive))
                                {
                                    stateMachine.eventNotificationKeepAlive();
                                }
                                else if (notification.Function == Protocol.Constants.Sixml.Function.convert(Protocol.Constants.Sixml.Function.Enum.Error))
                                {
                                    stateMachine.eventNotificationError();
                                }
                                else
                                {
                                    logger.log(Logger.Level.WARNING, "Unknown notification received:" + m_xmlWriterLogger.writeXml(response));
                                }
                            }
                            else if (notification.FunctionGroup == Protocol.Constants.Sixml.FunctionGroup.convert(Protocol.Constants.Sixml.FunctionGroup.Enum.FinTransaction))
                            {
                                if (notification.Function == Protocol.Constants.Sixml.Function.convert(Protocol.Constants.Sixml.Function.Enum.DeferredAuth))
                                {
                                    stateMachine.eventNotificationDeferredAuth();
                                }
                                else
                                {
                                    logger.log(Logger.Level.WARNING, "Unknown notification received:" + m_xmlWriterLogger.writeXml(response));
                                }
                            }
                            else if (notification.FunctionGroup == Protocol.Constants.Sixml.FunctionGroup.convert(Protocol.Constants.Sixml.FunctionGroup.Enum.Remote))
                            {
                                if (notification.Function == Protocol.Constants.Sixml.Function.convert(Protocol.Constants.Sixml.Function.Enum.Screenshot))
                                {
                                    stateMachine.eventNotificationScreenshot();
                                }
                                else
                                {
                                    logger.log(Logger.Level.WARNING, "Unknown notification received:" + m_xmlWriterLogger.writeXml(response));
                                }
                            }
                            else if (notification.FunctionGroup == Protocol.Constants.Sixml.FunctionGroup.convert(Protocol.Constants.Sixml.FunctionGroup.Enum.NonFinTransaction))
                            {
                                if (notification.Function == Protocol.Constants.Sixml.Function.convert(Protocol.Constants.Sixml.Function.Enum.ThirdPartyAppData))
                                {
                                    stateMachine.eventNotificationThirdPartyAppData();
                                }
                                else
                                {
                                    logger.log(Logger.Level.WARNING, "Unknown notification received:" + m_xmlWriterLogger.writeXml(response));
                                }
                            }
                            else
                            {
                                logger.log(Logger.Level.WARNING, "Unknown notification received:" + m_xmlWriterLogger.writeXml(response));
                            }
                        }
                        else if (rootNodeName == "sixml:Response")
                        {
                            // A response with nothing pending is treated as invalid straight away.
                            if (pendingMessage == null)
                            {
                                stateMachine.eventResponseInvalid();
                            }
                            else
                            {
                                Protocol.Sixml.Response sixmlResponse = new Protocol.Sixml.Response(response);
                                // A response belongs to the pending request when its sequence
                                // number matches. The function comparison is used only to classify
                                // a response whose sequence number does not match.
                                bool matchingSequenceNumber = sixmlResponse.SequenceNumber == pendingMessage.getSequenceNumber();
                                bool matchingFunction = (sixmlResponse.FunctionGroup == pendingMessage.getFunctionGroup() && sixmlResponse.Function == pendingMessage.getFunction());
                                if (matchingSequenceNumber)
                                {
                                    // Cleared before routing on the result code, so the next
                                    // sendMessage can record a new pending request even if the
                                    // event handler sends one.
                                    pendingMessage = null;
                                    if (sixmlResponse.ResultCode == 0)
                                    {
                                        // A result code of 0 is the success path.
                                        stateMachine.eventResponseRequest();
                                    }
                                    else if (sixmlResponse.ResultCode == 705) // 705 = WRONG_STATE
                                    {
                                        stateMachine.eventResponseWrongState();
                                    }
                                    else if (sixmlResponse.ResultCode == 707)
                                    {
                                        // Result code 707 has its own event.
                                        stateMachine.eventResponseBusy();
                                    }
                                    else
                                    {
                                        // Any other non-zero result code goes to the generic error
                                        // event.
                                        stateMachine.eventResponseError();
                                    }
                                }
                                else if (matchingSequenceNumber || matchingFunction)
                                {
                                    // Reached only when the sequence number differs but function
                                    // group and function match; the pending message is kept. A
                                    // response matching neither is ignored, and the request also
                                    // stays pending.
                                    stateMachine.eventResponseInvalid();
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Parse or routing failures are logged, with the raw bytes rendered as
                        // ASCII for frames of the expected protocol type. They are then reported
                        // as an invalid response, and a TimException from that event is swallowed.
                        logger.log(Logger.Level.WARNING, "Failed to parse received message", e);
                        if (data.prot == ProtocolTypes.protSIXmlXML)
                        {
                            logger.log(Logger.Level.WARNING, Encoding.ASCII.GetString(data.message));
                        }

                        try
                        {
                            stateMachine.eventResponseInvalid();
                        }
                        catch (TimException)
                        {
                        }
                    }
                }
                , "bytes = " + data.message.Length);
        }

        /// <summary>
        /// Posts E_SOCKET_CLOSED so that the disconnect is handled on the message-delivery path.
        /// </summary>
        public void commEndpoint_OnDisconnected()
        {
            Message msg = new Message(MessageType.E_SOCKET_CLOSED);
            MessageHandler.MsgSend(msg, this);
        }

        /// <summary>
        /// Order matters here. The endpoint is disconnected first, then the running request fails
        /// with TimCommunicationFailure, the status reads disconnected, listeners are told, and the
        /// state machine is informed last. A TimException from that final event is swallowed.
        /// </summary>
        private void commEndpoint_OnDisconnected2()
        {
            logger.LogMethod(CLASS_NAME, "disconnected", Logger.Level.WARNING,
                () =>
                    {
                        commDisconnect();

                        TimException e = new TimException(ResultCode.TimCommunicationFailure);
                        failRunningRequest(e);

                        setDisconnectedTerminalStatus();

                        notifyDisconnected(e);

                        try
                        {
                            stateMachine.eventDisconnected();
                        }
                        catch (TimException)
                        {
                        }
                    }
                );
        }

        /// <summary>
        /// Posts E_SOCKET_OPEN_FAILED; the error code received here is not passed on in the
        /// message.
        /// </summary>
        public void commEndpoint_OnConnectFailed(int error)
        {
            Message msg = new Message(MessageType.E_SOCKET_OPEN_FAILED);
            MessageHandler.MsgSend(msg, this);
        }

        /// <summary>
        /// Disconnects, marks the terminal disconnected, and completes the connect with
        /// ApiConnectFailTerminal before failing the running request with the same code and
        /// informing the state machine. A TimException at any step skips the remaining steps and is
        /// swallowed.
        /// </summary>
        private void commEndpoint_OnConnectFailed2()
        {
            logger.LogMethod(CLASS_NAME, "connect failed", Logger.Level.WARNING,
                () =>
                    {
                        try
                        {
                            commDisconnect();
                            setDisconnectedTerminalStatus();

                            notifyConnectCompleted(new TimException(ResultCode.ApiConnectFailTerminal));

                            failRunningRequest(new TimException(ResultCode.ApiConnectFailTerminal));
                            stateMachine.eventConnectFailed();
                        }
                        catch (TimException)
                        {
                        }
                    }
                );
        }

        /// <summary>
        /// Posts E_SOCKET_OPEN so that the connected handling happens on the message-delivery path.
        /// </summary>
        public void commEndpoint_OnConnected()
        {
            Message msg = new Message(MessageType.E_SOCKET_OPEN);
            MessageHandler.MsgSend(msg, this);
        }

        /// <summary>
        /// Marks the terminal connected and completes the connect successfully before the state
        /// machine learns of it. A TimException at any step skips the remaining steps and is
        /// swallowed.
        /// </summary>
        private void commEndpoint_OnConnected2()
        {
            logger.LogMethod(CLASS_NAME, "connected", Logger.Level.WARNING,
                () =>
                    {
                        try
                        {
                            setConnectedTerminalStatus();
                            notifyConnectCompleted(null);
                            stateMachine.eventConnected();
                        }
                        catch (TimException)
                        {
                        }
                    }
                );
        }

        /// <summary>
        /// Reports auto-commit support from the activated features. A SUPPORTED value is reported
        /// as DISABLED, any other value is returned unchanged, and missing features also give
        /// DISABLED.
        /// </summary>
        public FeaturesSixml.Support getSupportAutoCommit()
        {
            if (Features != null)
            {
                if (Features.Sixml.AutoCommit == FeaturesSixml.Support.SUPPORTED)
                {
                    //
                    // Automatic commit is considered DISABLED for default server config!
                    //
                    return FeaturesSixml.Support.DISABLED;
                }
                else
                {
                    return Features.Sixml.AutoCommit;
                }
            }
            else
            {
                return FeaturesSixml.Support.DISABLED;
            }
        }
    }
}
