/*
 * Serves the terminal API by exchanging JSON over HTTP with a configured payment server instead of
 * driving a card terminal. Each public call stores the arguments it keeps in fields, then posts
 * its request type to itself through MessageHandler, and OnMessage later runs the matching
 * handler. Most handlers reject at once with ApiFunctionDisallowed. Balance, Commit, Rollback,
 * Transaction and RequestAlias instead drive the StateMachine, which is built with this backend
 * and sends through sendRequest. Completed HTTP calls are re-posted as messages, parsed into a
 * JsonNode, stored in the state machine and turned into response events, while RunningRequest
 * marks the request in flight.
 */
namespace SOLVEFEN.TimApi.Backends
{
    using SOLVEFEN.TimApi.Protocol;
    using SOLVEFEN.TimApi.Protocol.Constants.Saferpay;
    using SOLVEFEN.TimApi.Protocol.Saferpay;
    using SOLVEFEN.TimApi.Receipts;
    using SOLVEFEN.TimApi.StateMachine.Saferpay;
    using SOLVEFEN.TimApi.Utility;
    using SOLVEFEN.TimApi.Utility.Logger;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Reflection;
    using System.Text;
    using Amount = SOLVEFEN.TimApi.Amount;

    /// <summary>
    /// Implements the Backend contract for the server path and is also the MessageTarget that
    /// receives its own queued requests, timer expiries and HTTP completions. The fields below
    /// carry request arguments from the posting call to the handler that runs later, because a
    /// posted message holds only the request type.
    /// </summary>
    internal class BackendSaferpay : Backend, MessageTarget
    {
        /// <summary>
        /// Name of the child logger that the constructor creates under the terminal's logger.
        /// </summary>
        public static string LOGGER_NAME = "TimApi.Backend";
        /// <summary>
        /// Source tag passed to every LogMethod, entering and exiting call in this class; it is not
        /// the value GetClassName returns.
        /// </summary>
        public static string CLASS_NAME = "SIX.TimApi.BackendSaferpay";

        /// <summary>
        /// Set by both CommitAsync overloads just before posting: null for a plain commit, the
        /// caller's amount otherwise. CommitAsync2 reads it only when the message is handled, so a
        /// second commit call made before delivery overwrites the first value.
        /// </summary>
        private Amount runningCommitAmount;
        /// <summary>
        /// Starts as Unknown and is overwritten by each TransactionAsync call. TransactionAsync2
        /// branches on it and GetRunningTransactionType exposes it; nothing in this class resets it
        /// after a transaction ends.
        /// </summary>
        private Constants.TransactionType runningTransactionType = Constants.TransactionType.Unknown;
        /// <summary>
        /// Request built or received by TransactionAsync. TransactionAsync2 dereferences it without
        /// a null check, so a Transaction message is only handled as intended after one of the
        /// TransactionAsync overloads has set it.
        /// </summary>
        private TransactionRequest runningTransactionRequest;
        /// <summary>
        /// Reference sanitized by RequestAliasAsync and copied into the alias insert request when
        /// RequestAliasAsync2 runs.
        /// </summary>
        private string savedSixTransRef;
        /// <summary>
        /// Next value handed out by consumeNextSequenceNumber; it stays between 1 and int.MaxValue.
        /// </summary>
        private int nextSequenceNumber = 1;

        /// <summary>
        /// Base address built in the constructor, always ending in a slash; SubmitRequestAsync
        /// resolves each relative post path against it.
        /// </summary>
        private Uri urlServer = null;
        /// <summary>
        /// Token placed after "Basic " in the Authorization header exactly as stored in the
        /// settings. No encoding is applied on the asynchronous path, so the setting has to hold
        /// the already encoded value that HTTP Basic authentication expects.
        /// </summary>
        private String authCredentials = null;

        /// <summary>
        /// Child logger; most handlers also run inside its LogMethod wrapper so their entry and
        /// exit are logged under CLASS_NAME.
        /// </summary>
        private Logger logger;
        /// <summary>
        /// Created in the constructor with this backend as its owner and started last there;
        /// Dispose releases it and sets the field to null.
        /// </summary>
        private StateMachine stateMachine;

        /// <summary>
        /// Formatter for transaction receipts, handed out through getReceiptFormatterTransaction.
        /// </summary>
        private ReceiptFormatter receiptFormatterTransaction;
        /// <summary>
        /// Balance layout, built in the constructor and handed out through
        /// getReceiptFormatterBalance.
        /// </summary>
        private CustomReceiptFormatter receiptFormatterBalance;
        /// <summary>
        /// The activation and deactivation formatters exist only when ConnectionMode is NONE, and
        /// otherwise stay null. ActivateAsync2 and DeactivateAsync2 check the same mode before they
        /// use them.
        /// </summary>
        private CustomReceiptFormatter receiptFormatterActivate;
        private CustomReceiptFormatter receiptFormatterDeactivate;

        /// <summary>
        /// Sets up the backend in a fixed order: message handling, state machine, receipt
        /// formatters, terminal id, server address, credentials and disconnected status.
        /// stateMachine.start() comes last, so the state machine begins with the URL, credentials
        /// and formatters already in place. An unusable base URL aborts construction with
        /// ArgumentException.
        /// </summary>
        public BackendSaferpay(Terminal terminal) : base(terminal)
        {
            logger = new Logger(LOGGER_NAME, terminal.logger);
            logger.LogMethod(CLASS_NAME, "<constructor>", delegate
            {
                // Prepared before anything can post a message or arm a timer, since PostRequest,
                // every timer and the HTTP completion path all go through MessageHandler.
                MessageHandler.MessageHandlerInit(logger);

                stateMachine = new StateMachine(this);

                createReceiptFormatterTransaction();
                createReceiptFormatterBalance();

                // Only this mode gets local activation and deactivation receipts; the handlers
                // that print them check the same mode first.
                if (terminal.Settings.ConnectionMode == Constants.ConnectionMode.NONE)
                {
                    createReceiptFormatterActivate();
                    createReceiptFormatterDeactivate();
                }

                // Copied from settings; ActivateAsync2 and DeactivateAsync2 print it into their
                // local receipts.
                this.TerminalId = this.Settings.SaferpayTerminalId;

                try
                {
                    string urlString = this.Settings.SaferpayBaseUrl;
                    // Adding a missing slash matters for relative resolution. With a base path
                    // ending in /api, resolving Payment/x replaces the last segment and yields
                    // /Payment/x, while with /api/ it yields /api/Payment/x.
                    if (urlString[urlString.Length - 1] != '/')
                    {
                        urlString = urlString + '/';
                    }

                    urlServer = new Uri(urlString);
                }
                catch (Exception)
                {
                    // Every failure ends up here as ArgumentException. An empty setting throws on
                    // the last-character index, a null one on Length, and a malformed address in
                    // the Uri constructor; the original exception is not kept.
                    throw new ArgumentException("Invalid URL");
                }

                // Stored unchanged and sent verbatim by SubmitRequestAsync; see authCredentials.
                authCredentials = this.Settings.SaferpayCredentials;

                // The backend starts out reported as disconnected; only ConnectAsync2 in mode NONE
                // switches it to connected.
                setDisconnectedTerminalStatus();

                stateMachine.start();
            });
        }

        /// <summary>
        /// Releases only the state machine, and timers armed through MessageHandler are not cleared
        /// here. Handlers that use stateMachine must not run after this point, since the field is
        /// then null.
        /// </summary>
        public override void Dispose()
        {
            logger.LogMethod(CLASS_NAME, "dispose", delegate
            {
                stateMachine.Dispose();
                stateMachine = null;
            });
        }

        /// <summary>
        /// Entry point for every message posted to this target. It returns true for each listed
        /// type, including those it accepts but ignores, and false only for types it does not know.
        /// </summary>
        public bool OnMessage(Message msg)
        {
            switch (msg.type)
            {
                case MessageType.P_M_DATA:
                    // The data is the UploadStringCompletedEventArgs that
                    // client_UploadStringCompleted attaches, and the cast depends on P_M_DATA
                    // messages carrying exactly that.
                    commEndpoint_MessageReceived2((UploadStringCompletedEventArgs)msg.data);
                    break;
                // Socket events need no action here, because HTTP traffic reports through P_M_DATA
                // instead.
                case MessageType.E_SOCKET_OPEN:
                    // do not actually handle this
                    break;
                case MessageType.E_SOCKET_OPEN_FAILED:
                    // do not actually handle this
                    break;
                case MessageType.E_SOCKET_CLOSED:
                    // do not actually handle this
                    break;
                // Expiry of the timer armed by armTaskTimeout; the state machine decides what a
                // timeout means in its current state.
                case MessageType.TimerTaskTimeout:
                    stateMachine.eventTaskTimeout();
                    break;
                // Expiry of the timer armed by armKeepAliveTimeout is accepted without any action.
                case MessageType.TimerKeepAliveDisconnect:
                    // do not actually handle this
                    break;
                // Each keep-alive check expiry re-arms the same timer and does nothing else. Once
                // armKeepAliveTimer has run, the timer keeps recurring until
                // cancelTaskKeepAliveCheck clears it.
                case Utility.MessageType.TimerKeepAliveCheck:
                    armKeepAliveTimer();
                    break;
                // Queued by PostRequest; the data is the RequestTypes value that names the handler
                // to run.
                case Utility.MessageType.E_REQUEST:
                    ProcessRequest((RequestTypes)msg.data);
                    break;
                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Fixed identity reported through the MessageTarget contract, independent of CLASS_NAME.
        /// </summary>
        public String GetClassName()
        {
            return "TerminalBackendSaferpay";
        }

        /// <summary>
        /// Reports one constant state name no matter which state stateMachine is in.
        /// </summary>
        public String GetStateName()
        {
            return "Default";
        }

        /// <summary>
        /// Clears a pending task timeout for this target; the counterpart of armTaskTimeout.
        /// </summary>
        public void cancelTaskTimeout()
        {
            MessageHandler.ClearTimer(MessageType.TimerTaskTimeout, this);
        }

        /// <summary>
        /// Clears the timer armed by armKeepAliveTimeout.
        /// </summary>
        public void cancelTaskKeepAliveDisconnect()
        {
            MessageHandler.ClearTimer(MessageType.TimerKeepAliveDisconnect, this);
        }

        /// <summary>
        /// Clears the recurring check armed by armKeepAliveTimer, which is the only shown way to
        /// stop it re-arming itself.
        /// </summary>
        public void cancelTaskKeepAliveCheck()
        {
            MessageHandler.ClearTimer(MessageType.TimerKeepAliveCheck, this);
        }

        /// <summary>
        /// Arms the timer whose expiry OnMessage turns into stateMachine.eventTaskTimeout. The
        /// timeout value is passed straight to MessageHandler and is also given to LogMethod as the
        /// call's argument.
        /// </summary>
        public void armTaskTimeout(int timeout)
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                MessageHandler.SetTimer(timeout, MessageType.TimerTaskTimeout, this);
            }, timeout);
        }

        /// <summary>
        /// Arms the keep-alive disconnect timer with the fixed value 22000; OnMessage accepts its
        /// expiry but takes no action on it.
        /// </summary>
        public void armKeepAliveTimeout()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                MessageHandler.SetTimer(22000, MessageType.TimerKeepAliveDisconnect, this);
            });
        }

        /// <summary>
        /// Arms the keep-alive check with the fixed value 10000. OnMessage calls this method again
        /// on each expiry, which makes the check recurring.
        /// </summary>
        public void armKeepAliveTimer()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                MessageHandler.SetTimer(10000, MessageType.TimerKeepAliveCheck, this);
            });
        }

        /// <summary>
        /// Runs when an E_REQUEST message is delivered and maps each request type to its handler.
        /// Cancel maps to nothing, and any type not listed falls out of the switch without a reply.
        /// </summary>
        protected void ProcessRequest(RequestTypes request)
        {
            switch (request)
            {
                // Used for tip and cashback transactions, which then report as a disallowed
                // transaction.
                case RequestTypes.NotAllowedRequest: NotAllowedRequest2(); break;
                case RequestTypes.Activate: ActivateAsync2(); break;
                case RequestTypes.ApplicationInformation: ApplicationInformationAsync2(); break;
                case RequestTypes.Balance: BalanceAsync2(); break;
                // No handler runs: neither Cancel overload posts this type, and receiving it does
                // nothing.
                case RequestTypes.Cancel: break;
                case RequestTypes.ChangeSettings: ChangeSettingsAsync2(); break;
                case RequestTypes.Commit: CommitAsync2(); break;
                case RequestTypes.Connect: ConnectAsync2(); break;
                case RequestTypes.CounterRequest: CounterRequestAsync2(); break;
                case RequestTypes.Deactivate: DeactivateAsync2(); break;
                case RequestTypes.Disconnect: Disconnect2(); break;
                case RequestTypes.DccRates: DccRatesAsync2(); break;
                case RequestTypes.HardwareInformation: HardwareInformationAsync2(); break;
                case RequestTypes.InitTransaction: InitTransactionAsync2(); break;
                case RequestTypes.InitTransactionWithDialog: InitTransactionWithDialogAsync2(); break;
                case RequestTypes.ClientIdentification: ClientIdentificationAsync2(); break;
                case RequestTypes.Login: LoginAsync2(); break;
                case RequestTypes.Logout: LogoutAsync2(); break;
                case RequestTypes.Reboot: RebootAsync2(); break;
                case RequestTypes.Reconciliation: ReconciliationAsync2(); break;
                case RequestTypes.ReceiptRequest: ReceiptRequestAsync2(); break;
                case RequestTypes.TransactionInfoRequest: TransactionInfoRequestAsync2(); break;
                case RequestTypes.Reconfig: ReconfigAsync2(); break;
                case RequestTypes.Rollback: RollbackAsync2(); break;
                case RequestTypes.SoftwareUpdate: SoftwareUpdateAsync2(); break;
                case RequestTypes.SystemInformation: SystemInformationAsync2(); break;
                case RequestTypes.Transaction: TransactionAsync2(); break;
                case RequestTypes.CloseReader: CloseReaderAsync2(); break;
                case RequestTypes.OpenReader: OpenReaderAsync2(); break;
                case RequestTypes.EjectCard: EjectCardAsync2(); break;
                case RequestTypes.OpenMaintenanceWindow: OpenMaintenanceWindowAsync2(); break;
                case RequestTypes.CloseMaintenanceWindow: CloseMaintenanceWindowAsync2(); break;
                case RequestTypes.ActivateServiceMenu: ActivateServiceMenuAsync2(); break;
                case RequestTypes.AmtAdjustment: AmtAdjustment2(); break;
                case RequestTypes.ChangeLanguage: ChangeLanguage2(); break;
                case RequestTypes.HoldCommit: HoldCommit2(); break;
                case RequestTypes.OpenDialogMode: OpenDialogModeAsync2(); break;
                case RequestTypes.CloseDialogMode: CloseDialogModeAsync2(); break;
                case RequestTypes.ShowSignatureCapture: ShowSignatureCaptureAsync2(); break;
                case RequestTypes.ShowDialog: ShowDialogAsync2(); break;
                case RequestTypes.BalanceInquiry: BalanceInquiryAsync2(); break;
                case RequestTypes.PrintOnTerminal: PrintOnTerminalAsync2(); break;
                case RequestTypes.SendCardCommand: SendCardCommandAsync2(); break;
                case RequestTypes.RequestAlias: RequestAliasAsync2(); break;
                case RequestTypes.LoyaltyData: LoyaltyDataAsync2(); break;
                case RequestTypes.StartCheckout: StartCheckoutAsync2(); break;
                case RequestTypes.FinishCheckout: FinishCheckoutAsync2(); break;
                case RequestTypes.ProvideLoyaltyBasket: ProvideLoyaltyBasketAsync2(); break;
                case RequestTypes.ProvideVasResult: ProvideVasResultAsync2(); break;
                case RequestTypes.DeviceMaintenance: DeviceMaintenanceAsync2(); break;
                case RequestTypes.MobileTopupIssuerInfo: MobileTopupIssuerInfoAsync2(); break;
                case RequestTypes.MobileTopup: MobileTopupAsync2(); break;
                case RequestTypes.Screenshot: Screenshot2(); break;
                case RequestTypes.ThirdPartyAppData: ThirdPartyAppData2(); break;
                case RequestTypes.AgeCheck: AgeCheckAsync2(); break;
            }
        }

        /// <summary>
        /// Defers the work, so the caller returns at once and the handler runs when MessageHandler
        /// delivers the message to OnMessage. Only the request type travels in the message. Any
        /// argument a handler needs must be put in a field before this call, as TransactionAsync,
        /// CommitAsync and RequestAliasAsync do, and overloads that keep nothing lose their
        /// arguments.
        /// </summary>
        protected void PostRequest(RequestTypes request)
        {
            MessageHandler.MsgSend(new Message(MessageType.E_REQUEST) { data = request }, this);
        }

        /// <summary>3.4 Activate(asynchronous)</summary>
        internal override void ActivateAsync()
        {
            PostRequest(RequestTypes.Activate);
        }

        /// <summary>
        /// In mode NONE, activation succeeds locally with no server call, returning a receipt built
        /// from TerminalId and the current time. In any other mode it reports
        /// ApiFunctionDisallowed. The 0 is passed unchanged both to the receipt items and to the
        /// response.
        /// </summary>
        internal void ActivateAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                if (this.Terminal.Settings.ConnectionMode == Constants.ConnectionMode.NONE)
                {
                    ReceiptItems items = ConvertSaferpay2TimApi.createReceiptItemsActivate(
                        TerminalId, DateTime.Now, 0);
                    // An empty list is given as PrintData's second argument, so the formatted
                    // receipt is the only content returned.
                    List<ReceiptItems> receiptData = new List<ReceiptItems>();
                    notifyActivateCompleted(null, new ActivateResponse(
                        new PrintData(
                            receiptFormatterActivate.formatReceipt(this.Terminal, items),
                            receiptData),
                        0));
                }
                else
                {
                    notifyActivateCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed), null);
                }
            });
        }

        /// <summary>3.5 ApplicationInformation(asynchronous)</summary>
        internal override void ApplicationInformationAsync()
        {
            PostRequest(RequestTypes.ApplicationInformation);
        }

        /// <summary>
        /// Always disallowed; the rejection is reported directly, without the LogMethod wrapper the
        /// other handlers use.
        /// </summary>
        internal void ApplicationInformationAsync2()
        {
            notifyApplicationInformationCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed));
        }

        /// <summary>3.6 Balance(asynchronous)</summary>
        internal override void BalanceAsync()
        {
            PostRequest(RequestTypes.Balance);
        }

        /// <summary>
        /// Marks Balance as the running request, so the later response is routed by
        /// commEndpoint_MessageReceived2 to eventResponseRequest, then fires the balance event. A
        /// TimException thrown synchronously by the state machine becomes the balance result. The
        /// normal result arrives later through the response path.
        /// </summary>
        internal void BalanceAsync2()
        {
            logger.LogMethod(CLASS_NAME, "balanceAsync2", Level.WARNING, delegate
            {
                RunningRequest = RequestTypes.Balance;

                try
                {
                    stateMachine.eventBalance();
                }
                catch (TimException ex)
                {
                    notifyBalanceCompleted(ex, null);
                }
            });
        }

        /// <summary>3.8 Cancel()</summary>
        internal override void Cancel()
        {
            // Only logs. No request is posted, so anything the state machine is running carries
            // on.
            logger.LogMethod(CLASS_NAME, "cancel", Level.WARNING, delegate
            {
                logger.info("cancel not allowed");
            });
        }

        /// <summary>3.9 Cancel(bool, bool)</summary>
        internal override void Cancel(Boolean silent, Boolean retainCard)
        {
            // Accepts the two flags but ignores them, and does nothing beyond logging entry and
            // exit.
            logger.LogMethod(CLASS_NAME, "cancel", Level.WARNING, delegate
            {
            });
        }

        /// <summary>3.11 ChangeSettings(asynchronous)</summary>
        internal override void ChangeSettingsAsync(List<Setting> settings)
        {
            // The settings list is not kept, and ChangeSettingsAsync2 rejects the call whatever it
            // contains.
            PostRequest(RequestTypes.ChangeSettings);
        }

        internal void ChangeSettingsAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                notifyChangeSettingsCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed));
            });
        }

        /// <summary>3.12 Commit(asynchronous)</summary>
        internal void CommitAsync2()
        {
            // While another request runs, rejects with RequestPending and leaves RunningRequest
            // untouched. Otherwise it marks Commit as running. A plain commit, with no amount
            // stored, fires eventCommit and its result comes back through the response path, while
            // a commit with an amount is rejected.
            logger.LogMethod(CLASS_NAME, "commitAsync2", Level.WARNING, delegate
            {
                if (hasRunningRequest())
                {
                    notifyCommitCompleted(new TimException(Constants.ResultCode.RequestPending), null);
                    return;
                }

                // Set before the amount check, so the disallowed branch below also reports with
                // Commit as the running request.
                RunningRequest = RequestTypes.Commit;
                try
                {
                    if (runningCommitAmount == null)
                    {
                        stateMachine.eventCommit();
                    }
                    else
                    {
						// Not allowed in current configuration - authorization is commited alone
						//or as Financial transaction with fixed amount or amount provided in AmtAdjustment
						//which are not allowed as well
						notifyCommitCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed), null);
                    }
                }
                catch (TimException ex)
                {
                    // A synchronous TimException from the state machine is reported as the commit
                    // result.
                    notifyCommitCompleted(ex, null);
                }
            });
        }

        /// <summary>3.13 Commit(asynchronous)</summary>
        internal override void CommitAsync()
        {
            // Cleared so that CommitAsync2 takes the eventCommit path.
            runningCommitAmount = null;
            PostRequest(RequestTypes.Commit);
        }

        /// <summary>3.14 Commit(Amount, asynchronous)</summary>
        internal override void CommitAsync(Amount amount)
        {
            // Stored so that CommitAsync2 sees a non-null amount and rejects the commit.
            runningCommitAmount = amount;
            PostRequest(RequestTypes.Commit);
        }

        /// <summary>3.17 Connect(asynchronous)</summary>
        internal void ConnectAsync2()
        {
            // Connecting involves no network traffic. In mode NONE the status flips to connected
            // and success is reported; any other mode fails with ApiConnectFailTerminal.
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                if (this.Terminal.Settings.ConnectionMode == Constants.ConnectionMode.NONE)
                {
                    // The status is updated before the notification, so anything reacting to it
                    // already sees the backend as connected.
                    setConnectedTerminalStatus();
                    notifyConnectCompleted(null);
                }
                else
                {
                    notifyConnectCompleted(new TimException(Constants.ResultCode.ApiConnectFailTerminal));
                }
            });
        }

        /// <summary>3.17 Connect(asynchronous)</summary>
        internal override void ConnectAsync()
        {
            PostRequest(RequestTypes.Connect);
        }

        /// <summary>3.18 CounterRequest(asynchronous)</summary>
        internal override void CounterRequestAsync(Constants.CounterType type)
        {
            // The counter type is not kept; the handler rejects every counter request.
            PostRequest(RequestTypes.CounterRequest);
        }

        internal void CounterRequestAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                notifyCounterRequestCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed), null);
            });
        }

        /// <summary>3.19 Deactivate(asynchronous)</summary>
        internal override void DeactivateAsync()
        {
            PostRequest(RequestTypes.Deactivate);
        }

        /// <summary>
        /// Mirrors ActivateAsync2. The receipt items come from the same createReceiptItemsActivate
        /// call and differ only in the formatter that prints them, and the response adds an empty
        /// Shift counter list built with 0. Other modes report ApiFunctionDisallowed.
        /// </summary>
        internal void DeactivateAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                if (this.Terminal.Settings.ConnectionMode == Constants.ConnectionMode.NONE)
                {
                    ReceiptItems items = ConvertSaferpay2TimApi.createReceiptItemsActivate(
                        TerminalId, DateTime.Now, 0);
                    List<ReceiptItems> receiptData = new List<ReceiptItems>();
                    CounterList counter = new CounterList(Constants.CounterType.Shift, 0, new List<Counter>());
                    notifyDeactivateCompleted(null, new DeactivateResponse(
                        new PrintData(
                            receiptFormatterDeactivate.formatReceipt(this.Terminal, items),
                            receiptData),
                        counter));
                }
                else
                {
                    notifyDeactivateCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed), null);
                }
            });
        }

        /// <summary>3.21 Disconnect(asynchronous)</summary>
        internal override void DisconnectAsync()
        {
            PostRequest(RequestTypes.Disconnect);
        }

        /// <summary>
        /// Reports success in mode NONE and ApiFunctionDisallowed otherwise; no server request is
        /// involved either way.
        /// </summary>
        internal void Disconnect2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                if (this.Terminal.Settings.ConnectionMode == Constants.ConnectionMode.NONE)
                {
                    notifyDisconnected(null);
                }
                else
                {
                    notifyDisconnected(new TimException(Constants.ResultCode.ApiFunctionDisallowed));
                }
            });
        }

        /// <summary>3.22 DccRates(asynchronous)</summary>
        internal override void DccRatesAsync()
        {
            PostRequest(RequestTypes.DccRates);
        }

        internal void DccRatesAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                notifyDccRatesCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed), null);
            });
        }

        /// <summary>3.24 HardwareInformation(asynchronous)</summary>
        internal override void HardwareInformationAsync()
        {
            PostRequest(RequestTypes.HardwareInformation);
        }

        internal void HardwareInformationAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                notifyHardwareInformationCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed), null);
            });
        }

        /// <summary>3.25 InitTransaction(asynchronous)</summary>
        internal override void InitTransactionAsync(bool displayAmount, Amount amount, Amount amountOther,
            Constants.FunctionHint? functionHint)
        {
            // None of the arguments is kept, and InitTransactionAsync2 always rejects.
            PostRequest(RequestTypes.InitTransaction);
        }

        internal void InitTransactionAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                notifyInitTransactionCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed), null);
            });
        }

        /// <summary>3.27 InitTransactionWithDialog(asynchronous)</summary>
        internal override void InitTransactionWithDialogAsync(Amount amount, Amount amountOther,
            Constants.FunctionHint? functionHint, ShowDialogRequest dialog)
        {
            // The amounts, function hint and dialog are dropped, and the handler always rejects.
            PostRequest(RequestTypes.InitTransactionWithDialog);
        }

        internal void InitTransactionWithDialogAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                notifyInitTransactionWithDialogCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed),
                    null);
            });
        }

        /// <summary>3.28 ClientIdentification(asynchronous)</summary>
        internal override void ClientIdentificationAsync()
        {
            PostRequest(RequestTypes.ClientIdentification);
        }

        /// <summary>
        /// Client identification is not offered on this path and is always rejected.
        /// </summary>
        internal void ClientIdentificationAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                notifyClientIdentificationCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed), null);
            });
        }

        /// <summary>3.30 Login(asynchronous)</summary>
        internal override void LoginAsync()
        {
            PostRequest(RequestTypes.Login);
        }

        /// <summary>
        /// As with Connect, login is a local acknowledgement in mode NONE and is rejected in every
        /// other mode. LogoutAsync2 follows the same rule.
        /// </summary>
        internal void LoginAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                if (this.Terminal.Settings.ConnectionMode == Constants.ConnectionMode.NONE)
                {
                    notifyLoginCompleted(null);
                }
                else
                {
                    notifyLoginCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed));
                }
            });
        }

        /// <summary>3.31 Logout(asynchronous)</summary>
        internal override void LogoutAsync()
        {
            PostRequest(RequestTypes.Logout);
        }

        internal void LogoutAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                if (this.Terminal.Settings.ConnectionMode == Constants.ConnectionMode.NONE)
                {
                    notifyLogoutCompleted(null);
                }
                else
                {
                    notifyLogoutCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed));
                }
            });
        }

        /// <summary>3.32 Reboot(asynchronous)</summary>
        internal override void RebootAsync()
        {
            PostRequest(RequestTypes.Reboot);
        }

        /// <summary>
        /// Reboot, reconciliation, receipt, transaction info, reconfiguration, software update and
        /// system information requests are all rejected by their handlers with
        /// ApiFunctionDisallowed, without contacting the server.
        /// </summary>
        internal void RebootAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                notifyRebootCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed));
            });
        }

        /// <summary>3.33 Reconciliation(asynchronous)</summary>
        internal void ReconciliationAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                notifyReconciliationCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed), null);
            });
        }

        /// <summary>3.33 Reconciliation(asynchronous)</summary>
        internal override void ReconciliationAsync()
        {
            PostRequest(RequestTypes.Reconciliation);
        }

        /// <summary>3.34 ReceiptRequest(Constants.ReceiptRequestType, asynchronous)</summary>
        internal void ReceiptRequestAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                notifyReceiptRequestCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed), null);
            });
        }

        /// <summary>3.35 TransactionInfoRequest(asynchronous)</summary>
        internal void TransactionInfoRequestAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                notifyTransactionInfoRequestCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed),
                    null);
            });
        }

        /// <summary>3.34 ReceiptRequest(Constants.ReceiptRequestType, asynchronous)</summary>
        internal override void ReceiptRequestAsync(Constants.ReceiptRequestType receiptType)
        {
            // The receipt type is not kept; ReceiptRequestAsync2 rejects every receipt request.
            PostRequest(RequestTypes.ReceiptRequest);
        }

        /// <summary>3.35 TransactionInfoRequest(asynchronous)</summary>
        internal override void TransactionInfoRequestAsync()
        {
            PostRequest(RequestTypes.TransactionInfoRequest);
        }

        /// <summary>3.36 Reconfig(asynchronous)</summary>
        internal void ReconfigAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                notifyReconfigCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed), null);
            });
        }

        /// <summary>3.36 Reconfig(asynchronous)</summary>
        internal override void ReconfigAsync()
        {
            PostRequest(RequestTypes.Reconfig);
        }

        /// <summary>3.36 Reconfig(asynchronous)</summary>
        internal override void ReconfigAsync(ReconfigParameters ReconfigParameters)
        {
            // Posts the same request type as the plain overload, and the parameters are dropped.
            PostRequest(RequestTypes.Reconfig);
        }

        /// <summary>3.37 Rollback(asynchronous)</summary>
        internal void RollbackAsync2()
        {
            // Follows the Commit pattern: RequestPending while another request runs, otherwise
            // Rollback becomes the running request and eventRollback fires. No data is handed over
            // here, so anything the rollback needs must already be held by the state machine.
            logger.LogMethod(CLASS_NAME, "rollbackAsync2", Level.WARNING, delegate
            {
                if (hasRunningRequest())
                {
                    notifyRollbackCompleted(new TimException(Constants.ResultCode.RequestPending), null);
                    return;
                }

                RunningRequest = RequestTypes.Rollback;
                try
                {
                    stateMachine.eventRollback();
                }
                catch (TimException ex)
                {
                    notifyRollbackCompleted(ex, null);
                }
            });
        }

        /// <summary>3.37 Rollback(asynchronous)</summary>
        internal override void RollbackAsync()
        {
            PostRequest(RequestTypes.Rollback);
        }

        /// <summary>3.38 SoftwareUpdate(asynchronous)</summary>
        internal void SoftwareUpdateAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                // The Unknown status accompanies the rejection as the update result.
                notifySoftwareUpdateCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed),
                    Constants.UpdateStatus.Unknown);
            });
        }

        /// <summary>3.38 SoftwareUpdate(asynchronous)</summary>
        internal override void SoftwareUpdateAsync()
        {
            PostRequest(RequestTypes.SoftwareUpdate);
        }

        /// <summary>3.39 SystemInformation(asynchronous)</summary>
        internal void SystemInformationAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                notifySystemInformationCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed), null);
            });
        }

        /// <summary>3.39 SystemInformation(asynchronous)</summary>
        internal override void SystemInformationAsync()
        {
            PostRequest(RequestTypes.SystemInformation);
        }

        /// <summary>
        /// Returns the type stored by the most recent TransactionAsync call, even after that
        /// transaction has finished.
        /// </summary>
        public Constants.TransactionType GetRunningTransactionType()
        {
            return runningTransactionType;
        }

        /// <summary>3.40 Transaction(Constants.TransactionType, Amount, asynchronous)</summary>
        internal override void TransactionAsync(Constants.TransactionType type, Amount amount)
        {
            // Takes the terminal's TransactionData and MerchantOptions at call time, not when the
            // message is handled.
            runningTransactionType = type;
            runningTransactionRequest = new TransactionRequest();
            runningTransactionRequest.TransactionData = this.Terminal.TransactionData;
            runningTransactionRequest.MerchantOptions = this.Terminal.MerchantOptions;
            runningTransactionRequest.Amount = amount;
            PostRequest(RequestTypes.Transaction);
        }

        /// <summary>3.41 Transaction(Constants.TransactionType, TransactionRequest, asynchronous)</summary>
        internal override void TransactionAsync(Constants.TransactionType type, TransactionRequest request)
        {
            // The caller's request is kept as given, and a request without TransactionData makes
            // TransactionAsync2 throw.
            runningTransactionType = type;
            runningTransactionRequest = request;
            PostRequest(RequestTypes.Transaction);
        }

        /// <summary>
        /// Turns the stored request into one server operation, chosen by transaction type and by
        /// whether the data carries an alias or a reference. Purchase, PreAuthorization and
        /// Reservation authorize, Credit refunds, FinalizePurchase and PurchaseReservation capture,
        /// and CancelReservation cancels; every other type is rejected. Each path first hands its
        /// request objects to the state machine through setters, then fires one event, and the
        /// result comes back later through the response path.
        /// </summary>
        internal void TransactionAsync2()
        {
            logger.LogMethod(CLASS_NAME, "transactionAsync2", Level.WARNING, delegate
            {
                // A second transaction while one is running is refused without touching the
                // running one.
                if (hasRunningRequest())
                {
                    notifyTransactionCompleted(new TimException(Constants.ResultCode.RequestPending), null);
                    return;
                }

                RunningRequest = RequestTypes.Transaction;

                TransactionData transactionData = runningTransactionRequest.TransactionData;
                // This check comes after RunningRequest is set, and the exception leaves the
                // handler instead of being reported through notifyTransactionCompleted.
                if (transactionData == null)
                {
                    throw new ArgumentException("TransactionData is null");
                }

                Amount amount = runningTransactionRequest.Amount;

                String transID = null;
                // When present, the sanitized reference selects the referenced paths. It stays
                // null when the data has none, which leaves only the alias-based paths or a
                // rejection.
                if (transactionData.SixTrxRefNum != null)
                {
                    transID = ConvertTimApi2Saferpay.SanitizeReference(transactionData.SixTrxRefNum);
                }

                switch (runningTransactionType)
                {
                    case Constants.TransactionType.Purchase:
                    case Constants.TransactionType.PreAuthorization:
                    case Constants.TransactionType.Reservation:
                        // An alias takes precedence: when both an alias and a reference are
                        // present, the direct request is used and the reference is ignored.
                        if (transactionData.SaferpayAlias != null)
                        {
                            Request_AuthorizeDirect request = new Request_AuthorizeDirect();
                            // Built outside the try block below, so an exception from converting
                            // the terminal id or from the converters leaves the handler instead of
                            // being turned into SixmlGeneralError.
                            request.TerminalId = Convert.ToInt64(this.Settings.SaferpayTerminalId);
                            request.Payment = ConvertTimApi2Saferpay.createPayment(runningTransactionRequest.MerchantOptions, amount);
                            request.PaymentMeans = ConvertTimApi2Saferpay.createPaymentMeans(transactionData);

                            // Marks the payment as the initial one of a recurring series when the
                            // transaction data asks for recurring.
                            if (transactionData.SaferpayRecurring)
                            {
                                Recurring recurring = new Recurring();
                                recurring.Initial = true;
                                request.Payment.Recurring = recurring;
                            }
                            // Only Reservation adds the PreAuth option; PreAuthorization and
                            // Purchase leave Options unset.
                            if (runningTransactionType == Constants.TransactionType.Reservation)
                            {
                                Options options = new Options();
                                options.PreAuth = true;
                                request.Payment.Options = options;
                            }

                            // Exactly one of the two authorize requests is stored, and nulling the
                            // other clears anything left in it from an earlier transaction.
                            stateMachine.setRequestAuthorizeDirect(request);
                            stateMachine.setRequestAuthorizeReferenced(null);
                            try
                            {
                                // Purchase fires the Commit variant of the authorize event, while
                                // PreAuthorization and Reservation fire the plain one.
                                if (runningTransactionType == Constants.TransactionType.Purchase)
                                {
                                    stateMachine.eventAuthorizeDirectCommit();
                                }
                                else
                                {
                                    stateMachine.eventAuthorizeDirect();
                                }
                            }
                            catch (TimException ex)
                            {
                                // A TimException from firing the event is reported as the
                                // transaction result.
                                notifyTransactionCompleted(ex, null);
                            }
                            catch (Exception ex)
                            {
                                logger.log(Level.WARNING, "Transaction failed", ex);
                                // Whatever error here, we return general error response, we cannot do much more
                                failRunningRequest(new TimException(Constants.ResultCode.SixmlGeneralError));
                                // After the running request has been failed, the exception is
                                // thrown on out of the handler.
                                throw ex;
                            }
                        }
                        else if (transID != null)
                        {
                            // Referenced authorization. The payment is built from the stored
                            // amount and merchant options, and the earlier transaction is
                            // identified by the reference.
                            Request_AuthorizeReferenced request = new Request_AuthorizeReferenced();
                            request.TerminalId = Convert.ToInt64(this.Settings.SaferpayTerminalId);
                            request.Payment = ConvertTimApi2Saferpay.createPayment(runningTransactionRequest.MerchantOptions, amount);
                            request.TransactionReference = ConvertTimApi2Saferpay.createTransactionReference(transID);
                            // A null TransactionId means the converter could not read the
                            // reference as a transaction reference. In that case nothing is sent,
                            // the request is rejected, and break leaves the case.
                            if (request.TransactionReference.TransactionId == null)
                            {
                                logger.log(Level.WARNING, "TransactionRequest: SixTrxRefNum is not a Saferpay Transaction Reference Number");
                                notifyTransactionCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed), null);
                                break;
                            }

                            if (transactionData.SaferpayRecurring)
                            {
                                Recurring recurring = new Recurring();
                                recurring.Initial = true;
                                request.Payment.Recurring = recurring;
                            }
                            if (runningTransactionType == Constants.TransactionType.Reservation)
                            {
                                Options options = new Options();
                                options.PreAuth = true;
                                request.Payment.Options = options;
                            }
                            // Mirror of the direct path: only the referenced request is stored.
                            stateMachine.setRequestAuthorizeDirect(null);
                            stateMachine.setRequestAuthorizeReferenced(request);
                            try
                            {
                                if (runningTransactionType == Constants.TransactionType.Purchase)
                                {
                                    stateMachine.eventAuthorizeReferencedCommit();
                                }
                                else
                                {
                                    stateMachine.eventAuthorizeReferenced();
                                }
                            }
                            catch (TimException ex)
                            {
                                notifyTransactionCompleted(ex, null);
                            }
                            catch (Exception ex)
                            {
                                // Here the exception is not rethrown, and failing the running
                                // request ends the handling.
                                logger.log(Level.WARNING, "Transaction failed", ex);
                                // Whatever error here, we return general error response, we cannot do much more
                                failRunningRequest(new TimException(Constants.ResultCode.SixmlGeneralError));
                            }
                        }
                        else
                        {
                            // With neither an alias nor a reference there is nothing to send, so
                            // the transaction is rejected.
                            logger.log(Level.WARNING, "TransactionRequest: Both SaferpayAlias and SixTrxRefNum are null");
                            notifyTransactionCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed), null);
                        }

                        break;

                    // Refunds follow the same alias-first rule as authorizations but set no
                    // recurring or PreAuth options.
                    case Constants.TransactionType.Credit:
                        if (transactionData.SaferpayAlias != null)
                        {
                            // The direct refund carries the terminal id and the payment means
                            // derived from the alias.
                            Request_RefundDirect request = new Request_RefundDirect();
                            request.TerminalId = Convert.ToInt64(this.Settings.SaferpayTerminalId);
                            request.Refund = ConvertTimApi2Saferpay.createRefund(runningTransactionRequest.MerchantOptions, amount);
                            request.PaymentMeans = ConvertTimApi2Saferpay.createPaymentMeans(transactionData);
                            stateMachine.setRequestRefundDirect(request);
                            stateMachine.setRequestRefund(null);
                            try
                            {
                                stateMachine.eventRefundDirect();
                            }
                            catch (TimException ex)
                            {
                                notifyTransactionCompleted(ex, null);
                            }
                            catch (Exception ex)
                            {
                                logger.log(Level.WARNING, "Transaction failed", ex);
                                // Whatever error here, we return general error response, we cannot do much more
                                failRunningRequest(new TimException(Constants.ResultCode.SixmlGeneralError));
                            }
                        }
                        else if (transID != null)
                        {
                            // Referenced refund. No terminal id is set on this request, and the
                            // capture reference built from the reference decides which strategy
                            // below is used.
                            Request_Refund request = new Request_Refund();
                            request.Refund = ConvertTimApi2Saferpay.createRefund(runningTransactionRequest.MerchantOptions, amount);
                            request.CaptureReference = ConvertTimApi2Saferpay.createCaptureReference(transID);
                            stateMachine.setRequestRefundDirect(null);
                            stateMachine.setRequestRefund(request);
                            try
                            {
                                /*
                                * Two strategies for refund:
                                * 1. via CaptureId: in this case the CaptureId is used to refund
                                * 2. via TransactionId: in this case LookupTransaction is used to get initial transaction information;
                                *   then CaptureId is retrieved
                                * here decision is made which strategy to use
                                */
                                if (request.CaptureReference.TransactionId != null)
                                {
                                    stateMachine.eventRefundReferenced();
                                }
                                else
                                {
                                    // The lookup receives the sanitized reference itself, not the
                                    // capture reference built from it.
                                    stateMachine.setLookupTransactionReference(transID);
                                    stateMachine.eventRefundLookup();
                                }
                            }
                            catch (TimException ex)
                            {
                                notifyTransactionCompleted(ex, null);
                            }
                            catch (Exception ex)
                            {
                                logger.log(Level.WARNING, "Transaction failed", ex);
                                // Whatever error here, we return general error response, we cannot do much more
                                failRunningRequest(new TimException(Constants.ResultCode.SixmlGeneralError));
                            }
                        }
                        else
                        {
                            logger.log(Level.WARNING, "TransactionRequest: Both SaferpayAlias and SixTrxRefNum are null");
                            notifyTransactionCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed), null);
                        }

                        break;

                    case Constants.TransactionType.FinalizePurchase:
                    case Constants.TransactionType.PurchaseReservation:
                        // Capture needs an earlier transaction, so these types have no alias path
                        // and are rejected without a reference.
                        if (transID == null)
                        {
                            logger.log(Level.WARNING, "TransactionRequest: SixTrxRefNum are null");
                            notifyTransactionCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed), null);
                            break;
                        }

                        try
                        {
                            // The capture request and the lookup reference are both stored before
                            // eventCaptureTransaction fires, so the event finds them in place.
                            Request_Capture request = new Request_Capture();
                            request.Amount = ConvertTimApi2Saferpay.convertAmount(amount);
                            stateMachine.setRequestCapture(request);
                            stateMachine.setLookupTransactionReference(transID);
                            stateMachine.eventCaptureTransaction();
                        }
                        catch (TimException ex)
                        {
                            notifyTransactionCompleted(ex, null);
                        }
                        catch (Exception ex)
                        {
                            logger.log(Level.WARNING, "Transaction failed", ex);
                            // Whatever error here, we return general error response, we cannot do much more
                            failRunningRequest(new TimException(Constants.ResultCode.SixmlGeneralError));
                        }

                        break;

                    // Cancelling a reservation sends no amount; only the lookup reference is given
                    // to the state machine.
                    case Constants.TransactionType.CancelReservation:
                        if (transID == null)
                        {
                            logger.log(Level.WARNING, "TransactionRequest: SixTrxRefNum are null");
                            notifyTransactionCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed), null);
                            break;
                        }

                        try
                        {
                            stateMachine.setLookupTransactionReference(transID);
                            stateMachine.eventCancel();
                        }
                        catch (TimException ex)
                        {
                            notifyTransactionCompleted(ex, null);
                        }
                        catch (Exception ex)
                        {
                            logger.log(Level.WARNING, "Transaction failed", ex);
                            // Whatever error here, we return general error response, we cannot do much more
                            failRunningRequest(new TimException(Constants.ResultCode.SixmlGeneralError));
                        }

                        break;

                    // Covers Unknown and every other type not listed above.
                    default:
                        logger.log(Level.WARNING, "TransactionRequest: function type not allowed");
                        notifyTransactionCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed), null);

                        break;
                }
            });
        }

        /// <summary>3.42 TransactionTip(Constants.TransactionType, Amount, Amount, asynchronous)</summary>
        internal override void TransactionTipAsync(Constants.TransactionType type, Amount amount, Amount tipAmount)
        {
            // Tip amounts are not supported. The call is posted as NotAllowedRequest, and none of
            // the arguments, not even the type, is stored.
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        /// <summary>3.43 TransactionCashback(Constants.TransactionType, Amount, Amount, asynchronous)</summary>
        internal override void TransactionCashbackAsync(Constants.TransactionType type, Amount amount,
            Amount amountOther)
        {
            // Cashback is refused the same way as tips, with its arguments dropped.
            PostRequest(RequestTypes.NotAllowedRequest);
        }

        /// <summary>
        /// Reports the refusal as a failed transaction, which is how tip and cashback callers learn
        /// of it.
        /// </summary>
        internal void NotAllowedRequest2()
        {
            notifyTransactionCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed), null);
        }

        /// <summary>3.44 CloseReader(asynchronous)</summary>
        internal void CloseReaderAsync2()
        {
            // Sends a disallowed result only when CloseReader is missing from the admin functions;
            // when it is present, this handler sends no notification.
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                if (!hasAdminFunction(Constants.AdminFunctions.CloseReader))
                {
                    notifyCloseReaderCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed));
                }
            });
        }

        /// <summary>3.44 CloseReader(asynchronous)</summary>
        internal override void CloseReaderAsync()
        {
            PostRequest(RequestTypes.CloseReader);
        }

        /// <summary>3.45 OpenReader(asynchronous)</summary>
        internal void OpenReaderAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                // Opening the reader, ejecting a card and the maintenance and service menu
                // functions below are all rejected without contacting the server.
                notifyOpenReaderCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed));
            });
        }

        /// <summary>3.45 OpenReader(asynchronous)</summary>
        internal override void OpenReaderAsync()
        {
            PostRequest(RequestTypes.OpenReader);
        }

        /// <summary>3.46 EjectCard(asynchronous)</summary>
        internal void EjectCardAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                notifyEjectCardCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed));
            });
        }

        /// <summary>3.46 EjectCard(asynchronous)</summary>
        internal override void EjectCardAsync()
        {
            PostRequest(RequestTypes.EjectCard);
        }

        /// <summary>3.47 OpenMaintenanceWindow(asynchronous)</summary>
        internal void OpenMaintenanceWindowAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                notifyOpenMaintenanceWindowCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed));
            });
        }

        /// <summary>3.47 OpenMaintenanceWindow(asynchronous)</summary>
        internal override void OpenMaintenanceWindowAsync()
        {
            PostRequest(RequestTypes.OpenMaintenanceWindow);
        }

        /// <summary>3.48 CloseMaintenanceWindow(asynchronous)</summary>
        internal void CloseMaintenanceWindowAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                notifyCloseMaintenanceWindowCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed));
            });
        }

        /// <summary>3.48 CloseMaintenanceWindow(asynchronous)</summary>
        internal override void CloseMaintenanceWindowAsync()
        {
            PostRequest(RequestTypes.CloseMaintenanceWindow);
        }

        /// <summary>3.49 ActivateServiceMenu(asynchronous)</summary>
        internal void ActivateServiceMenuAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                notifyActivateServiceMenuCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed));
            });
        }

        /// <summary>3.49 ActivateServiceMenu(asynchronous)</summary>
        internal override void ActivateServiceMenuAsync()
        {
            PostRequest(RequestTypes.ActivateServiceMenu);
        }

        /// <summary>3.50 HoldCommit()</summary>
        internal void HoldCommit2()
        {
            // Only logs. No commit hold is applied and no completion is notified.
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
            });
        }

        /// <summary>3.50 HoldCommit()</summary>
        internal override void HoldCommit()
        {
            PostRequest(RequestTypes.HoldCommit);
        }

        /// <summary>3.51 AmtAdjustment(Amount)</summary>
        internal void AmtAdjustment2()
        {
            // Only logs ApiFunctionDisallowed. No completion notification is sent, and the amounts
            // given to either AmtAdjustment overload are dropped.
            logger.LogMethod(CLASS_NAME, "amtAdjust2", Level.WARNING, delegate
            {
                logger.info("ApiFunctionDisallowed");
            });
        }

        /// <summary>3.51 AmtAdjustment(Amount)</summary>
        internal override void AmtAdjustment(Amount amount)
        {
            PostRequest(RequestTypes.AmtAdjustment);
        }

        /// <summary>3.52 AmtAdjustment(Amount,AmountDiscount,List&lt;LoyaltyCoupon&gt;,List&lt;LoyaltyInformation&gt;),
        ///     asynchronous</summary>
        internal override void AmtAdjustment(Amount amount, AmountDiscount amountDiscount,
            List<LoyaltyCoupon> loyaltyCouponList, List<LoyaltyInformation> loyaltyInformationList)
        {
            PostRequest(RequestTypes.AmtAdjustment);
        }

        /// <summary>3.55 ChangeLanguage(String)</summary>
        internal override void ChangeLanguage(String language)
        {
            PostRequest(RequestTypes.ChangeLanguage);
        }

        /// <summary>
        /// Only logs. The requested language is dropped by ChangeLanguage and nothing is notified.
        /// </summary>
        internal void ChangeLanguage2()
        {
            logger.LogMethod(CLASS_NAME, "changeLanguage2", Level.WARNING, delegate
            {
                logger.info("ApiFunctionDisallowed");
            });
        }

        /// <summary>3.56 OpenDialogMode(asynchronous)</summary>
        internal void OpenDialogModeAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                notifyOpenDialogModeCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed));
            });
        }

        /// <summary>3.56 OpenDialogMode(asynchronous)</summary>
        internal override void OpenDialogModeAsync(Boolean silent)
        {
            PostRequest(RequestTypes.OpenDialogMode);
        }

        /// <summary>3.57 CloseDialogMode(asynchronous)</summary>
        internal void CloseDialogModeAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                notifyCloseDialogModeCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed));
            });
        }

        /// <summary>
        /// The close request carries nothing, and its handler always rejects.
        /// </summary>
        internal override void CloseDialogModeAsync()
        {
            PostRequest(RequestTypes.CloseDialogMode);
        }

        /// <summary>3.58 ShowSignatureCapture(ShowSignatureCaptureRequest, asynchronous)</summary>
        internal void ShowSignatureCaptureAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                notifyShowSignatureCaptureCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed),
                    null);
            });
        }

        /// <summary>
        /// The signature request is not kept, and ShowSignatureCaptureAsync2 always rejects.
        /// </summary>
        internal override void ShowSignatureCaptureAsync(ShowSignatureCaptureRequest request)
        {
            PostRequest(RequestTypes.ShowSignatureCapture);
        }

        /// <summary>3.61 ShowDialog(ShowDialogRequest, asynchronous)</summary>
        internal void ShowDialogAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                notifyShowDialogCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed), null);
            });
        }

        internal override void ShowDialogAsync(ShowDialogRequest request)
        {
            PostRequest(RequestTypes.ShowDialog);
        }

        /// <summary>3.63 BalanceInquiry(asynchronous)</summary>
        internal void BalanceInquiryAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                notifyBalanceInquiryCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed), null);
            });
        }

        /// <summary>3.63 BalanceInquiry(asynchronous)</summary>
        internal override void BalanceInquiryAsync()
        {
            PostRequest(RequestTypes.BalanceInquiry);
        }

        internal void PrintOnTerminalAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                notifyPrintOnTerminalCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed));
            });
        }

        /// <summary>
        /// The ticket data is dropped, and the handler rejects every print request.
        /// </summary>
        internal override void PrintOnTerminalAsync(String ticketData)
        {
            PostRequest(RequestTypes.PrintOnTerminal);
        }

        internal void SendCardCommandAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                notifySendCardCommandCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed), null);
            });
        }

        /// <summary>
        /// The card commands are not kept, and SendCardCommandAsync2 rejects.
        /// </summary>
        internal override void SendCardCommandAsync(List<CommandRequest> requests)
        {
            PostRequest(RequestTypes.SendCardCommand);
        }

        /// <summary>
        /// Registers an alias on the server for the reference saved by RequestAliasAsync.
        /// RequestAlias becomes the running request, an insert-alias request with the Random
        /// generator option is handed to the state machine, and eventRequestAlias fires. A
        /// TimException becomes the alias result, and any other exception fails the running request
        /// with SixmlGeneralError.
        /// </summary>
        public void RequestAliasAsync2()
        {
            logger.LogMethod(CLASS_NAME, "requestAliasAsync", Level.WARNING, delegate
            {
                RunningRequest = RequestTypes.RequestAlias;

                Request_InsertAlias request = new Request_InsertAlias();

                RegisterAlias registerAlias = new RegisterAlias();
                // IdGenerator.convert maps the Random choice to the value the registration
                // carries.
                registerAlias.IdGenerator = IdGenerator.convert(IdGenerator.Enum.Random);
                request.RegisterAlias = registerAlias;
                // Read when the message is handled, so a second RequestAliasAsync call made before
                // delivery replaces the reference used here.
                request.SixTransactionReference = savedSixTransRef;

                stateMachine.setRequestInsertAlias(request);
                try
                {
                    stateMachine.eventRequestAlias();
                }
                catch (TimException ex)
                {
                    notifyRequestAliasCompleted(ex, null);
                }
                catch (Exception ex)
                {
                    logger.log(Level.WARNING, "RequestAliasAsync failed", ex);
                    // Whatever error here, we return general error response, we cannot do much more
                    failRunningRequest(new TimException(Constants.ResultCode.SixmlGeneralError));
                }
            }, savedSixTransRef);
        }

        internal override void RequestAliasAsync(String sixTransRef)
        {
            // Sanitized when the call is made, before the request is queued.
            savedSixTransRef = ConvertTimApi2Saferpay.SanitizeReference(sixTransRef);
            PostRequest(RequestTypes.RequestAlias);
        }

        internal void LoyaltyDataAsync2()
        {
            logger.LogMethod(CLASS_NAME, "loyaltyDataAsync2", Level.WARNING, delegate
            {
                notifyLoyaltyDataCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed), null);
            });
        }

        /// <summary>
        /// None of the loyalty arguments is kept, and the handler always rejects.
        /// </summary>
        internal override void LoyaltyDataAsync(Constants.LoyaltyFunctionType functionType, String dataType,
            byte[] data, Boolean retainCard)
        {
            PostRequest(RequestTypes.LoyaltyData);
        }

        /// <summary>
        /// Checkout start, checkout finish, loyalty basket, VAS result, device maintenance and
        /// mobile top-up requests are all rejected by their handlers with ApiFunctionDisallowed.
        /// </summary>
        internal void StartCheckoutAsync2()
        {
            logger.LogMethod(CLASS_NAME, "startCheckoutAsync", Level.WARNING, delegate
            {
                notifyStartCheckoutCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed));
            });
        }

        internal override void StartCheckoutAsync()
        {
            PostRequest(RequestTypes.StartCheckout);
        }

        internal void FinishCheckoutAsync2()
        {
            logger.LogMethod(CLASS_NAME, "finishCheckoutAsync2", Level.WARNING, delegate
            {
                notifyFinishCheckoutCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed), null);
            });
        }

        internal override void FinishCheckoutAsync()
        {
            PostRequest(RequestTypes.FinishCheckout);
        }

        internal void ProvideLoyaltyBasketAsync2()
        {
            logger.LogMethod(CLASS_NAME, "provideLoyaltyBasketAsync2", Level.WARNING, delegate
            {
                notifyProvideLoyaltyBasketCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed),
                    null);
            });
        }

        internal override void ProvideLoyaltyBasketAsync(List<LoyaltyItem> basket)
        {
            PostRequest(RequestTypes.ProvideLoyaltyBasket);
        }

        internal void ProvideVasResultAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                notifyProvideVasResultCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed), null);
            });
        }

        internal override void ProvideVasResultAsync(VasResult result)
        {
            PostRequest(RequestTypes.ProvideVasResult);
        }

        /// <summary>
        /// The maintenance type is dropped, and DeviceMaintenanceAsync2 rejects every maintenance
        /// request.
        /// </summary>
        internal override void DeviceMaintenanceAsync(Constants.MaintenanceType type)
        {
            PostRequest(RequestTypes.DeviceMaintenance);
        }

        internal void DeviceMaintenanceAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                notifyDeviceMaintenanceCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed));
            });
        }

        internal override void MobileTopupIssuerInfoAsync()
        {
            PostRequest(RequestTypes.MobileTopupIssuerInfo);
        }

        internal void MobileTopupIssuerInfoAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                notifyMobileTopupIssuerInfoCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed),
                    null);
            });
        }

        /// <summary>
        /// The top-up type and value are not kept; only the request type is posted.
        /// </summary>
        internal override void MobileTopupAsync(Constants.MobileTopupType type, MobileTopupValue value)
        {
            PostRequest(RequestTypes.MobileTopup);
        }

        internal void MobileTopupAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                notifyMobileTopupCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed), null);
            });
        }

        internal override void Screenshot()
        {
            PostRequest(RequestTypes.Screenshot);
        }

        /// <summary>
        /// Only logs. No screenshot is taken and nothing is notified.
        /// </summary>
        internal void Screenshot2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
            });
        }

        internal override void ThirdPartyAppData(ThirdPartyAppPayload data)
        {
            PostRequest(RequestTypes.ThirdPartyAppData);
        }

        /// <summary>
        /// Only logs. The payload given to ThirdPartyAppData is dropped and nothing is notified.
        /// </summary>
        internal void ThirdPartyAppData2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
            });
        }

        internal override void AgeCheckAsync(long ageToCheck)
        {
            PostRequest(RequestTypes.AgeCheck);
        }

        /// <summary>
        /// Age checks are rejected, and the age to check is not kept.
        /// </summary>
        internal void AgeCheckAsync2()
        {
            logger.LogMethod(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                notifyAgeCheckCompleted(new TimException(Constants.ResultCode.ApiFunctionDisallowed), null);
            });
        }

        /// Return next unique sequence number.
        // Use 1 as first number.
        // In case we reached integer range upper bound, set to 1.
        public long consumeNextSequenceNumber()
        {
            // Trace: calls return 1, 2, 3 and so on through the post-increment. When the field
            // holds int.MaxValue, that value is returned once and the field goes back to 1, so the
            // next call returns 1. Zero, negative values and overflow never occur, and the int
            // result is widened to long.
            return logger.LogMethod<int>(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, Level.WARNING, delegate
            {
                if (nextSequenceNumber == int.MaxValue)
                {
                    nextSequenceNumber = 1;
                    return int.MaxValue;
                }
                else
                {
                    return nextSequenceNumber++;
                }
            });
        }

        /// <summary>
        /// Turns an outgoing server message into JSON text through its JsonNode and logs the full
        /// body. It then maps the post code to a relative path with HttpPostCode.convert and starts
        /// the asynchronous POST. It returns before any response exists; the response comes back
        /// through client_UploadStringCompleted.
        /// </summary>
        public void sendRequest(HttpPostCode.Enum postCode, SaferpayMessage request)
        {
            JsonWriter writer = new JsonWriter();
            String requestData = writer.writeJson(request.toJsonNode());
            logger.info("Send request(" + postCode + "): " + requestData);
            SubmitRequestAsync(HttpPostCode.convert(postCode), requestData);
        }

        /// <summary>
        /// Formatter built by createReceiptFormatterTransaction.
        /// </summary>
        public ReceiptFormatter getReceiptFormatterTransaction()
        {
            return receiptFormatterTransaction;
        }

        /// <summary>
        /// Returns the custom balance layout through the general ReceiptFormatter type.
        /// </summary>
        public ReceiptFormatter getReceiptFormatterBalance()
        {
            return receiptFormatterBalance;
        }

        /// <summary>
        /// Transaction receipts use the standard NormalReceiptFormatter layout, with only
        /// EmptyValueString changed.
        /// </summary>
        private void createReceiptFormatterTransaction()
        {
            NormalReceiptFormatter receiptFormatter = new NormalReceiptFormatter();
            receiptFormatter.EmptyValueString = "";
            receiptFormatterTransaction = receiptFormatter;
        }

        /// <summary>
        /// Builds the merchant-side balance layout from top to bottom. It has an empty line, the
        /// centered title, another empty line, date on the left and time on the right, then the
        /// attendant id, ECR id and terminal id lines. Only the merchant line formats are set here.
        /// </summary>
        private void createReceiptFormatterBalance()
        {
            CustomReceiptFormatter receiptFormatter = new CustomReceiptFormatter();

            List<CustomReceiptFormatter.LineFormat> lineFormats = new List<CustomReceiptFormatter.LineFormat>();

            // A LineFormat with no text elements, used as spacing.
            lineFormats.Add(new CustomReceiptFormatter.LineFormat());

            List<CustomReceiptFormatter.TextElement> textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(new CustomReceiptFormatter.TextElement("Balance OK ",
                CustomReceiptFormatter.TextAlignment.CENTER));
            lineFormats.Add(new CustomReceiptFormatter.LineFormat(textElements));

            lineFormats.Add(new CustomReceiptFormatter.LineFormat());

            // A new list is started for each line instead of clearing the previous one, which the
            // earlier LineFormat was built with.
            textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(
                new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_TIME_STAMP_DATE,
                    CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(
                new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_TIME_STAMP_TIME,
                    CustomReceiptFormatter.TextAlignment.RIGHT));
            lineFormats.Add(new CustomReceiptFormatter.LineFormat(textElements));

            textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(new CustomReceiptFormatter.TextElement("Attendant-Id: ",
                CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(
                new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.USER_ID,
                    CustomReceiptFormatter.TextAlignment.RIGHT));
            lineFormats.Add(new CustomReceiptFormatter.LineFormat(textElements));

            textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(new CustomReceiptFormatter.TextElement("ECR-Id: ",
                CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(
                new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.POS_ID,
                    CustomReceiptFormatter.TextAlignment.RIGHT));
            // This line is conditional on ECR_INFO; the other lines carry no condition.
            lineFormats.Add(
                new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.ECR_INFO, textElements));

            textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(new CustomReceiptFormatter.TextElement("Trm-Id: ",
                CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(
                new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_TRM_ID,
                    CustomReceiptFormatter.TextAlignment.RIGHT));
            lineFormats.Add(new CustomReceiptFormatter.LineFormat(textElements));

            // Only the merchant copy receives line formats on this formatter.
            receiptFormatter.setLineFormatsMerchant(lineFormats);
            receiptFormatterBalance = receiptFormatter;
        }

        /// <summary>
        /// Activation layout: spacing, centered title, spacing, date and time, terminal id and
        /// activation id. It is created only in mode NONE.
        /// </summary>
        private void createReceiptFormatterActivate()
        {
            CustomReceiptFormatter receiptFormatter = new CustomReceiptFormatter();

            List<CustomReceiptFormatter.LineFormat> lineFormats = new List<CustomReceiptFormatter.LineFormat>();

            lineFormats.Add(new CustomReceiptFormatter.LineFormat());

            List<CustomReceiptFormatter.TextElement> textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(new CustomReceiptFormatter.TextElement("*** Terminal activation ***",
                CustomReceiptFormatter.TextAlignment.CENTER));
            lineFormats.Add(new CustomReceiptFormatter.LineFormat(textElements));

            lineFormats.Add(new CustomReceiptFormatter.LineFormat());

            textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(
                new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_TIME_STAMP_DATE,
                    CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(
                new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_TIME_STAMP_TIME,
                    CustomReceiptFormatter.TextAlignment.RIGHT));
            lineFormats.Add(new CustomReceiptFormatter.LineFormat(textElements));

            textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(new CustomReceiptFormatter.TextElement("Trm-Id: ",
                CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(
                new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_TRM_ID,
                    CustomReceiptFormatter.TextAlignment.RIGHT));
            lineFormats.Add(new CustomReceiptFormatter.LineFormat(textElements));

            textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(new CustomReceiptFormatter.TextElement("Act-Id: ",
                CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(
                new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_ACT_ID,
                    CustomReceiptFormatter.TextAlignment.RIGHT));
            lineFormats.Add(new CustomReceiptFormatter.LineFormat(textElements));

            receiptFormatter.setLineFormatsMerchant(lineFormats);
            receiptFormatterActivate = receiptFormatter;
        }

        /// <summary>
        /// Same structure as the activation layout, differing only in the title text.
        /// </summary>
        private void createReceiptFormatterDeactivate()
        {
            CustomReceiptFormatter receiptFormatter = new CustomReceiptFormatter();

            List<CustomReceiptFormatter.LineFormat> lineFormats = new List<CustomReceiptFormatter.LineFormat>();

            lineFormats.Add(new CustomReceiptFormatter.LineFormat());

            List<CustomReceiptFormatter.TextElement> textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(new CustomReceiptFormatter.TextElement("*** Trm deactivation ***",
                CustomReceiptFormatter.TextAlignment.CENTER));
            lineFormats.Add(new CustomReceiptFormatter.LineFormat(textElements));

            lineFormats.Add(new CustomReceiptFormatter.LineFormat());

            textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(
                new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_TIME_STAMP_DATE,
                    CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(
                new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_TIME_STAMP_TIME,
                    CustomReceiptFormatter.TextAlignment.RIGHT));
            lineFormats.Add(new CustomReceiptFormatter.LineFormat(textElements));

            textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(new CustomReceiptFormatter.TextElement("Trm-Id: ",
                CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(
                new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_TRM_ID,
                    CustomReceiptFormatter.TextAlignment.RIGHT));
            lineFormats.Add(new CustomReceiptFormatter.LineFormat(textElements));

            textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(new CustomReceiptFormatter.TextElement("Act-Id: ",
                CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(
                new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_ACT_ID,
                    CustomReceiptFormatter.TextAlignment.RIGHT));
            lineFormats.Add(new CustomReceiptFormatter.LineFormat(textElements));

            receiptFormatter.setLineFormatsMerchant(lineFormats);
            receiptFormatterDeactivate = receiptFormatter;
        }

        /// <summary>
        /// Synchronous POST of an object serialized with SimpleJson, returning the deserialized
        /// response. It builds the Basic header itself from login and password: the text
        /// login:password is UTF-8 encoded and then Base64 encoded, so login a and password b give
        /// YTpi. A WebException is logged as SEVERE and rethrown unchanged.
        /// </summary>
        private object SubmitRequest(Uri sfpUrl, object request, string sfpLogin, string sfpPassword)
        {
            // The client is disposed when the call returns or throws.
            using (var client = new NoKeepAliveWebClient())
            {
                var credentials = string.Format("{0}:{1}", sfpLogin, sfpPassword);
                client.Headers[HttpRequestHeader.Authorization] =
                    "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(credentials));

                client.Headers[HttpRequestHeader.Accept] = "application/json";
                client.Headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";
                client.Encoding = Encoding.UTF8;

                try
                {
                    var response = client.UploadString(sfpUrl, Utility.SimpleJson.SerializeObject(request));
                    return Utility.SimpleJson.DeserializeObject(response);
                }
                catch (WebException ex)
                {
                    logger.log(Level.SEVERE, "Failed sending request to server", ex);
                    throw;
                }
            }
        }

        /// <summary>
        ///   Submit HTTP POST request to server.
        ///   After a response is received, it will be processed.
        /// </summary>
        /// <param name="postUrl">Plain HTTP POST url</param>
        /// <param name="request">Request Message</param>
        private void SubmitRequestAsync(string postUrl, string request)
        {
            // Resolves the relative post path against urlServer; the trailing slash added in the
            // constructor keeps the base path in the result.
            Uri requestUri = new Uri(urlServer, postUrl);
            logger.info("URL: " + requestUri);

            using (NoKeepAliveWebClient client = new NoKeepAliveWebClient())
            {
                // Attached before the upload starts so that the completion cannot be missed.
                client.UploadStringCompleted += client_UploadStringCompleted;
                // authCredentials goes in as stored, without further encoding.
                client.Headers[HttpRequestHeader.Authorization] = "Basic " + authCredentials;
                client.Headers[HttpRequestHeader.Accept] = "application/json";
                client.Headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";
                client.Encoding = Encoding.UTF8;
                try
                {
                    // Starts the upload and returns, and its outcome arrives in
                    // client_UploadStringCompleted. A WebException thrown while the upload is
                    // being started is turned into eventResponseError here instead.
                    client.UploadStringAsync(requestUri, request);
                }
                catch (WebException ex)
                {
                    logger.log(Level.WARNING, "Failed sending request to server", ex);
                    stateMachine.eventResponseError();
                }
            }
        }

        /// <summary>
        ///   Called when a response is received.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event</param>
        private void client_UploadStringCompleted(object sender, UploadStringCompletedEventArgs e)
        {
            // A cancelled upload is dropped without posting anything, so the state machine
            // receives no response event for it.
            if (e.Cancelled)
            {
                return;
            }

            // Re-posts the completion so that parsing and state machine events run through
            // OnMessage, the same route requests take, and not inside the web client's completion
            // callback.
            MessageHandler.MsgSend(new Message(MessageType.P_M_DATA) { data = e }, this);
        }

        /// <summary>
        /// Turns an HTTP completion into one state machine event. A successful body is parsed,
        /// stored and fires eventResponseRequest while a request runs, or eventResponseInvalid when
        /// none does. An HTTP error that carries a body is parsed and stored the same way but fires
        /// eventResponseError, and a failure without a body fires eventResponseInvalid. A success
        /// with a null result fires nothing.
        /// </summary>
        private void commEndpoint_MessageReceived2(UploadStringCompletedEventArgs e)
        {
            logger.entering(CLASS_NAME, "messageReceived");

            try
            {
                // Error is checked first, because reading Result on completion args that carry an
                // error throws.
                if (e.Error == null)
                {
                    if (e.Result != null)
                    {
                        logger.info("receive response: " + e.Result);

                        JsonReader reader = new JsonReader();
                        JsonNode jsonNode = reader.readJson(e.Result);
                        // Stored before any event fires, so the state machine can read the message
                        // while handling it.
                        stateMachine.setLastReceivedMessage(jsonNode);

                        // A response that arrives with no running request is treated as invalid
                        // instead of being matched to a request.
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
                else
                {
                    WebException webEx = e.Error as WebException;
                    // A WebException with a Response came back with an HTTP error status and a
                    // body, which is read and parsed as JSON; without a Response, no reply is
                    // available to read.
                    if (webEx != null)
                    {
                        if (webEx.Response != null)
                        {
                            // The error body is read as UTF-8, the charset declared on outgoing
                            // requests.
                            Encoding encoding = Encoding.GetEncoding("utf-8");
                            StreamReader reader = new StreamReader(webEx.Response.GetResponseStream(), encoding);
                            string responseString = reader.ReadToEnd();
                            logger.info("receive error response(" + webEx.Status + "): " + responseString);

                            JsonReader jsonReader = new JsonReader();
                            JsonNode jsonNode = jsonReader.readJson(responseString);
                            reader.Close();

                            // Stored before eventResponseError so that the error event can inspect
                            // the server's message.
                            stateMachine.setLastReceivedMessage(jsonNode);
                            stateMachine.eventResponseError();
                        }
                        else
                        {
                            logger.log(Level.WARNING, "Failed to received response (" + webEx.Status + ") :",
                                e.Error.Message);

                            // TimExceptions from the invalid-response event are swallowed, so the
                            // failure does not escape the completion message.
                            try
                            {
                                stateMachine.eventResponseInvalid();
                            }
                            catch (TimException)
                            {
                            }
                        }
                    }
                    else
                    {
                        logger.log(Level.WARNING, "Failed to receive received response: ", e.Error.Message);

                        try
                        {
                            stateMachine.eventResponseInvalid();
                        }
                        catch (TimException)
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached for parse failures and for exceptions thrown by any event above,
                // including eventResponseRequest and eventResponseError. The status is logged when
                // the completion carried a WebException.
                WebException webEx = e.Error as WebException;
                if (webEx != null)
                {
                    logger.info("receive error response(" + webEx.Status + ")");
                }

                logger.log(Level.WARNING, "Failed to parse received response", ex);
                // The state machine is still told the response was invalid, and a TimException
                // from that event is ignored.
                try
                {
                    stateMachine.eventResponseInvalid();
                }
                catch (TimException)
                {
                }
            }

            logger.exiting(CLASS_NAME, "responseReceived");
        }
    }
}
