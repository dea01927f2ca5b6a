/*
 * Runs the SIXml terminal protocol on top of one BackendSixml, which supplies settings, terminal
 * features, status, sequence numbers, sending and every timer used here. The condition methods
 * answer the states' questions from four sources: settings, the terminal's reported features, the
 * single pending request kind, and the last received message. The action methods share one
 * sequence. Each takes a staged request or builds a new one, stamps it with the backend's next
 * sequence number and records it for wrong-state recovery. It then sends the request and arms the
 * keep-alive timer. Backend timer callbacks come in through the eventTask methods, which pass them
 * to the timeout handlers and switch to ErrorState when a handler throws.
 */
using System;

using SOLVEFEN.TimApi.Backends;
using SOLVEFEN.TimApi.Constants;
using SOLVEFEN.TimApi.Protocol;
using SOLVEFEN.TimApi.Protocol.Constants.Sixml;
using SOLVEFEN.TimApi.Protocol.Sixml;
using SOLVEFEN.TimApi.Utility;
using SOLVEFEN.TimApi.Utility.Logger;
using SOLVEFEN.TimApi.StateMachine.Sixml;
using SOLVEFEN.TimApi.StateMachine.Sixml.States;
using StatusFunctions = SOLVEFEN.TimApi.Constants.StatusFunctions;
using ManagementStatus = SOLVEFEN.TimApi.Constants.ManagementStatus;
using Guides = SOLVEFEN.TimApi.Constants.Guides;

namespace SOLVEFEN.TimApi.StateMachine.Sixml
{
    public partial class StateMachine: AbstractContext
    {
        /// <summary>
        /// Assigned once in the constructor. Every send, sequence number, setting lookup and timer
        /// arm or cancel in this class goes through it.
        /// </summary>
        private BackendSixml backend;
        /// <summary>
        /// Busy retry budget, computed once in the constructor from the terminal's
        /// MaxWaitForIdleAfterBusy setting and BusyRetryTimeout.
        /// </summary>
        private int MaxBusyRetries;
        /// <summary>
        /// Appends ".StateMachine" to the given logger name; for example "Root" becomes
        /// "Root.StateMachine".
        /// </summary>
        private static System.Converter<string, string> rr = delegate(string loggerName)
        {
            return loggerName + ".StateMachine";
        };

#region private members
        /// <summary>
        /// Holds one request kind at a time, and NoRequest means nothing is pending. Each
        /// conditionHasPending check compares against exactly one kind, so at most one of them is
        /// true at once.
        /// </summary>
        private RequestTypes pendingRequest = RequestTypes.NoRequest;
        private RequestTypes previousPendingRequest = RequestTypes.NoRequest;
        /// <summary>
        /// Kept apart from pendingRequest so that a cancel can be flagged while another request
        /// kind is pending. conditionHasPendingCancel reads this flag, not pendingRequest.
        /// </summary>
        private bool hasPendingCancel = false;
#endregion private members

#region virtual properties
        /// <summary>
        /// actionChangeSettings reads this without a null check, so it must be set before that
        /// action runs. The action clears it again.
        /// </summary>
        public Request_ChangeSettings RequestChangeSettings { get; set; } = null;
        /// <summary>
        /// Staged requests and notifications set through the setters below. An action that sends
        /// one copies it to a local and nulls the field before sending, so a staged object goes out
        /// at most once.
        /// </summary>
        private Request_CounterRequest requestCounterRequest = null;
        private Request_Login requestLogin = null;
        private Request_ReceiptRequest requestReceiptRequest = null;
        private Request_ShowSignatureCapture requestShowSignatureCapture = null;
        private Request_ShowDialog requestShowDialog = null;
        private Request_SendCardCommand requestSendCardCommand = null;
        private Notification_Cancel notificationCancel = null;
        private Request_InitTransaction requestInitTransaction = null;
        private Request_Commit requestCommit = null;
        private Request_Rollback requestRollback = null;

        private Notification_AmtAdjustment notificationAmtAdjustment = null;
        private Notification_HoldCommit notificationHoldCommit = null;
        private Notification_ChangeLanguage notificationChangeLanguage = null;
        /// <summary>
        /// Public staging fields that callers assign directly. actionActivate falls back to a
        /// default request when RequestActivate is left null.
        /// </summary>
        public Notification_ThirdPartyAppData notificationThirdPartyAppData = null;
        public Request_DeviceMaintenance RequestDeviceMaintenance = null;
        public Request_OpenDialogMode RequestOpenDialogMode = null;
        public Request_AgeCheck RequestAgeCheck = null;
        public Request_Activate RequestActivate = null;
        public int? CustomRequestTimeout = null;

        internal SixmlMessage requestTransaction = null;
        internal Request_BalanceInquiry requestBalanceInquiry = null;
        internal Request_FinishCheckout requestFinishCheckout = null;
        internal Request_StartCheckout requestStartCheckout = null;
        internal Request_ClientIdentification requestClientIdentification = null;
        internal Request_PrintOnTerminal requestPrintOnTerminal = null;
        internal Request_LoyaltyData requestLoyaltyData = null;
        internal Request_ProvideLoyaltyBasket requestProvideLoyaltyData = null;
        internal Request_ProvideVasResult RequestProvideVasResult = null;
        internal Request_Reconciliation RequestReconciliation = null;
        internal SixmlMessage RequestMobileTopup = null;

        public bool RecoveringWrongState { get; set; } = false;
        /// <summary>
        /// Every request-sending action below stores its request here after assigning the sequence
        /// number, so the stored object carries the number that was actually sent. actionCancel
        /// sets this to null and does not record its notification.
        /// </summary>
        public SixmlMessage RecoverWrongStateLastRequest { get; set; } = null;

        /// <summary>
        /// When this is non-null, conditionCanRepeatRequest is true. actionCommit fills it only
        /// when both the terminal feature and the setting allow request repetition.
        /// </summary>
        private SixmlMessage repeatMessage = null;
        /// <summary>
        /// conditionTransactionNoCommit reads the Function attribute of this message. When the
        /// field is null, that condition answers true.
        /// </summary>
        private XmlNode lastReceivedMessage = null;

        /// <summary>
        /// Read through TrxStateChangedBusyToIdle and reset only by clearTrxStateChangeBusyToIdle,
        /// so the flag stays set until a caller clears it.
        /// </summary>
        private bool trxStateChangedBusyToIdle = false;
        /// <summary>
        /// While this is true, the keep-alive timer and keep-alive timeout callbacks skip their
        /// handlers. The wake-up disconnect callback does not check it.
        /// </summary>
        private bool sleepModeActive = false;

        /// <summary>
        /// Holds the last value passed to armTaskTimeout, even when that value is zero or negative
        /// and no timer was armed. cancelTaskTimeout resets it to 0.
        /// </summary>
        private int lastRequestTimeout = 0;
        private int BusyRetryTimeout = 2; // 2 seconds
        private int BusyCounter = 0;
        private TransactionResponse  timResponseTransaction = null;

        private Request_Reconfig requestReconfig = null;
        private SystemInformationResponse ResponseSysInfo = null;


        /// <summary>
        /// When null, conditionRunAwayProtection is false. Otherwise the protection holds for one
        /// second after this instant.
        /// </summary>
        private DateTime? runAwayTime = null;

#endregion virtual properties

#region constructor
        /// <summary>
        /// The backend must not be null. The busy retry budget is derived from its terminal
        /// settings once, here.
        /// </summary>
        internal StateMachine(BackendSixml backend)
        {
            logger = new Logger(LOGGER_NAME, backend.Terminal.logger);
            logger.entering(CLASS_NAME, "<constructor>");

            if (backend == null)
            {
                throw new System.InvalidOperationException("backend == null");
            }
            this.backend = backend;
            // The division is integer division, so the result truncates. For example, 30 / 2 gives
            // 15 retries, 5 / 2 gives 2, and any setting below 2 gives 0.
            this.MaxBusyRetries = backend.Terminal.Settings.MaxWaitForIdleAfterBusy / this.BusyRetryTimeout;

            logger.exiting(CLASS_NAME, "<constructor>");
        }
#endregion constructor

#region instance
        /// <summary>
        /// Cancels all five backend timers: request timeout, keep-alive check, keep-alive
        /// disconnect, wake-up disconnect and dead timeout. It sends nothing and leaves the state,
        /// pending request and staged objects untouched.
        /// </summary>
        public void dispose()
        {
            logger.entering(CLASS_NAME, "dispose");

            cancelTaskTimeout();
            cancelTaskKeepAliveCheck();
            cancelTaskKeepAliveDisconnect();
            cancelTaskWakeUpDisconnect();
            cancelTaskDeadTimeout();

            logger.exiting(CLASS_NAME, "dispose");
        }

        /// <summary>
        /// The timeout is recorded before the positivity check. With a timeout of 0 or -1, no
        /// backend timer is armed but lastRequestTimeout still equals the argument. Only positive
        /// values reach backend.armTaskTimeout.
        /// </summary>
        public void armTaskTimeout(int timeout)
        {
            logger.LogMethod(CLASS_NAME, "armTaskTimeout", Level.WARNING, () =>
            {
                this.lastRequestTimeout = timeout;
                if (timeout > 0)
                {
                    backend.armTaskTimeout(timeout);
                }
            }, timeout);
        }

        /// <summary>
        /// The dead timeout is cancelled together with the request timeout, so cancelling a request
        /// timeout also stops a running dead timer. lastRequestTimeout then returns to 0.
        /// </summary>
        public void cancelTaskTimeout()
        {
            logger.LogMethod(CLASS_NAME, "cancelTaskTimeout", Level.WARNING, () =>
            {
                backend.cancelTaskTimeout();
                backend.cancelTaskDeadTimeout();
                this.lastRequestTimeout = 0;
            });
        }

        /// <summary>
        /// Backend callback for the request timer. Any exception from eventTimeout is logged at
        /// WARNING and moves the machine to ErrorState instead of propagating to the caller.
        /// </summary>
        public void eventTaskTimeout()
        {
            logger.LogMethod(CLASS_NAME, "eventTaskTimeout", Level.WARNING, () =>
            {
                try
                {
                    eventTimeout();
                }
                catch (Exception ex)
                {
                    logger.log(Level.WARNING, "Exception while running TaskTimer", ex);
                    setState(new ErrorState(this));
                }
            });
        }

        /// <summary>
        /// Arms the keep-alive timeout only when EnableKeepAlive is set in the backend settings;
        /// otherwise the call only logs entry and exit.
        /// </summary>
        public void armKeepAliveTimeout()
        {
            logger.entering(CLASS_NAME, "armKeepAliveTimeout");

            if (backend.Settings.EnableKeepAlive)
            {
                backend.armKeepAliveTimeout();
            }

            logger.exiting(CLASS_NAME, "armKeepAliveTimeout");
        }

        /// <summary>
        /// Cancels only the keep-alive disconnect timer. The keep-alive check timer has its own
        /// cancel method, cancelTaskKeepAliveCheck.
        /// </summary>
        public void cancelTaskKeepAliveDisconnect()
        {
            backend.cancelTaskKeepAliveDisconnect();
        }

        /// <summary>
        /// Backend callback for the keep-alive timeout. In sleep mode it returns without action;
        /// otherwise a throwing handler is logged and leads to ErrorState.
        /// </summary>
        public void eventTaskKeepAliveTimeout()
        {
            try
            {
                if (!this.sleepModeActive) //< no keep-alive handling while in sleep mode
                {
                    eventKeepAliveTimeout();
                }
            }
            catch (Exception ex)
            {
                logger.log(Level.WARNING, "Exception while running TaskTimer", ex);
                setState(new ErrorState(this));
            }
        }

        /// <summary>
        /// Delegates to the backend's keep-alive disconnect cancel, the same backend call that
        /// cancelTaskKeepAliveDisconnect makes.
        /// </summary>
        public void cancelTaskWakeUpDisconnect()
        {
            backend.cancelTaskKeepAliveDisconnect();
        }

        public void cancelTaskDeadTimeout()
        {
            backend.cancelTaskDeadTimeout();
        }

        /// <summary>
        /// Stops the wake-up disconnect timer before handling it as a keep-alive timeout. Unlike
        /// the two keep-alive callbacks, it runs even while sleep mode is active.
        /// </summary>
        public void eventTaskWakeUpDisconnect()
        {
            try
            {
                cancelTaskWakeUpDisconnect();
                eventKeepAliveTimeout();
            }
            catch (Exception ex)
            {
                logger.log(Level.WARNING, "Exception while running TaskTimer", ex);
                setState(new ErrorState(this));
            }
        }

        /// <summary>
        /// Cancels the dead timer before running its handler. If eventDeadTimerTimeout throws, the
        /// exception is logged and the machine enters ErrorState.
        /// </summary>
        public void eventTaskDeadTimeout()
        {
            try
            {
                cancelTaskDeadTimeout();
                eventDeadTimerTimeout();
            }
            catch (Exception ex)
            {
                logger.log(Level.WARNING, "Exception while running TaskTimer", ex);
                setState(new ErrorState(this));
            }
        }

        /// <summary>
        /// Same EnableKeepAlive gate as armKeepAliveTimeout. Every request-sending action calls
        /// this after its send, so with keep-alive disabled no keep-alive timer is started by those
        /// actions.
        /// </summary>
        public void armKeepAliveTimer()
        {
            logger.entering(CLASS_NAME, "armKeepAliveTimer");

            if (backend.Settings.EnableKeepAlive)
            {
                backend.armKeepAliveTimer();
            }

            logger.exiting(CLASS_NAME, "armKeepAliveTimer");
        }

        public void cancelTaskKeepAliveCheck()
        {
            backend.cancelTaskKeepAliveCheck();
        }

        /// <summary>
        /// Keep-alive timer callback; it follows the same rules as eventTaskKeepAliveTimeout: it is
        /// skipped in sleep mode, and a handler exception leads to ErrorState.
        /// </summary>
        public void eventTaskKeepAliveTimer()
        {
            try
            {
                if (!this.sleepModeActive) //< no keep-alive handling while in sleep mode
                {
                    eventKeepAliveTimer();
                }
            }
            catch (Exception ex)
            {
                logger.log(Level.WARNING, "Exception while running TaskTimer", ex);
                setState(new ErrorState(this));
            }
        }
#endregion instance

#region getter/setter
        internal BackendSixml getBackend()
        {
            return this.backend;
        }

        public XmlNode getLastReceivedMessage()
        {
            return lastReceivedMessage;
        }

        /// <summary>
        /// Stores the message whose Function attribute later decides conditionTransactionNoCommit.
        /// Passing null makes that condition answer true.
        /// </summary>
        public void setLastReceivedMessage(XmlNode message)
        {
            lastReceivedMessage = message;
        }

        /// <summary>
        /// Each setter below only stores its argument. A later action reads the stored object and
        /// clears the field, and calling a setter again before that overwrites the earlier object.
        /// </summary>
        public void setRequestCounterRequest(Request_CounterRequest request)
        {
            this.requestCounterRequest = request;
        }

        public void setRequestLogin(Request_Login request)
        {
            this.requestLogin = request;
        }

        public void setRequestReceiptRequest(Request_ReceiptRequest request)
        {
            this.requestReceiptRequest = request;
        }

        public void setRequestShowSignatureCapture(Request_ShowSignatureCapture request)
        {
            this.requestShowSignatureCapture = request;
        }

        public void setRequestShowDialog(Request_ShowDialog request)
        {
            this.requestShowDialog = request;
        }

        public void setRequestSendCardCommand(Request_SendCardCommand request)
        {
            this.requestSendCardCommand = request;
        }

        public void setNotificationCancel(Notification_Cancel notification)
        {
            this.notificationCancel = notification;
        }

        public void setRequestInitTransaction(Request_InitTransaction request)
        {
            this.requestInitTransaction = request;
        }

        /// <summary>
        /// Stored as a general SixmlMessage, so any SIXml message type can be staged as the
        /// transaction request.
        /// </summary>
        public void setRequestTransaction(SixmlMessage request)
        {
            this.requestTransaction = request;
        }

        public void setRequestBalanceInquiry(Request_BalanceInquiry request)
        {
            this.requestBalanceInquiry = request;
        }

        public void setRequestFinishCheckout(Request_FinishCheckout request)
        {
            this.requestFinishCheckout = request;
        }

        public void setRequestStartCheckout(Request_StartCheckout request)
        {
            this.requestStartCheckout = request;
        }

        public void setRequestClientIdentification(Request_ClientIdentification request)
        {
            this.requestClientIdentification = request;
        }

        public void setRequestPrintOnTerminal(Request_PrintOnTerminal request)
        {
            this.requestPrintOnTerminal = request;
        }

        public void setRequestLoyaltyData(Request_LoyaltyData request)
        {
            this.requestLoyaltyData = request;
        }

        public void setRequestProvideLoyaltyData(Request_ProvideLoyaltyBasket request)
        {
            this.requestProvideLoyaltyData = request;
        }

        public void setRequestCommit(Request_Commit request)
        {
            this.requestCommit = request;
        }

        public void setRequestRollback(Request_Rollback request)
        {
            this.requestRollback = request;
        }

        public void setNotificationAmtAdjustment(Notification_AmtAdjustment notification)
        {
            this.notificationAmtAdjustment = notification;
        }

        public void setNotificationHoldCommit(Notification_HoldCommit notification)
        {
            this.notificationHoldCommit = notification;
        }

        public void setNotificationChangeLanguage(Notification_ChangeLanguage notification)
        {
            this.notificationChangeLanguage = notification;
        }

        public void setRequestReconfigRequest(Request_Reconfig request)
        {
            this.requestReconfig = request;
        }

        /// <summary>
        /// Reading the flag does not reset it. Callers must call clearTrxStateChangeBusyToIdle once
        /// they have acted on it.
        /// </summary>
        public bool TrxStateChangedBusyToIdle()
        {
            return this.trxStateChangedBusyToIdle;
        }

        public void clearTrxStateChangeBusyToIdle()
        {
            this.trxStateChangedBusyToIdle = false;
        }
#endregion getter/setter

#region conditions
        /// <summary>
        /// Auto connect, auto activate, auto deactivate, auto logout and auto disconnect all return
        /// a fixed false in this machine, whatever the settings hold.
        /// </summary>
        public override bool conditionIsEnabledAutoConnect()
        {
            return false;
        }

        /// <summary>
        /// SilentLogin is an integer setting. Only the value 1 enables silent login, so 0, 2 or any
        /// other number means disabled.
        /// </summary>
        public override bool conditionIsEnabledSilentLogin()
        {
            return backend.Settings.SilentLogin == 1 ? true : false;
        }

        public override bool conditionIsEnabledFetchBrands()
        {
            return backend.Settings.FetchBrands;
        }

        public override bool conditionIsEnabledAutoSysinfo()
        {
            return backend.Settings.AutoSysInfo;
        }

        public override bool conditionIsEnabledAutoActivate()
        {
            return false;
        }

        public override bool conditionIsEnabledAutoCommit()
        {
            return backend.Settings.AutoCommit;
        }

        public override bool conditionIsEnabledAutoDeactivate()
        {
            return false;
        }

        public override bool conditionIsEnabledAutoLogout()
        {
            return false;
        }

        public override bool conditionIsEnabledAutoDisconnect()
        {
            return false;
        }

        /// <summary>
        /// This and the next method each test the backend's auto-commit support against exactly one
        /// support level, SUPPORTED here and MANDATORY below.
        /// </summary>
        public override bool conditionSupportedFeatureAutoCommit()
        {
            return backend.getSupportAutoCommit() == FeaturesSixml.Support.SUPPORTED;
        }

        public override bool conditionMandatoryFeatureAutoCommit()
        {
            return backend.getSupportAutoCommit() == FeaturesSixml.Support.MANDATORY;
        }

        /// <summary>
        /// When Features is null these return false. A status function counts as unsupported only
        /// when the terminal's feature list is known and lacks it.
        /// </summary>
        public override bool conditionIsApplicationInformationNotSupported()
        {
            return this.backend.Features != null && !this.backend.Features.Sixml.StatusFunctions.Contains(StatusFunctions.ApplicationInformation);
        }

        public override bool conditionIsSystemInformationNotSupported()
        {
            return this.backend.Features != null && !this.backend.Features.Sixml.StatusFunctions.Contains(StatusFunctions.SystemInformation);
        }

        /// <summary>
        /// True once actionCommit has stored a repeatable request. Nothing in the code shown here
        /// clears it.
        /// </summary>
        public override bool conditionCanRepeatRequest()
        {
            return this.repeatMessage != null;
        }

        /// <summary>
        /// Four things must all hold. Features must be known, the terminal must report persistent
        /// state, the local PersistentState setting must be on, and the management status must be
        /// Open. The dialog variant below differs only by expecting Dialog.
        /// </summary>
        public override bool conditionLoginNextOpen()
        {
            return this.backend.Features != null
              && this.backend.Features.Sixml.PersistentState
              && this.backend.Terminal.Settings.PersistentState
              && this.backend.TerminalStatus.ManagementStatus == ManagementStatus.Open;
        }

        public override bool conditionLoginNextDialogMode()
        {
            return this.backend.Features != null
              && this.backend.Features.Sixml.PersistentState
              && this.backend.Terminal.Settings.PersistentState
              && this.backend.TerminalStatus.ManagementStatus == ManagementStatus.Dialog;
        }

        /// <summary>
        /// True for any pending kind except NoRequest. A pending cancel by itself does not count,
        /// because it is tracked in hasPendingCancel.
        /// </summary>
        public override bool conditionHasPendingEvent()
        {
            return this.pendingRequest != RequestTypes.NoRequest;
        }

        public override bool conditionHasPendingActivate()
        {
            return this.pendingRequest == RequestTypes.Activate;
        }

        public override bool conditionHasPendingApplicationInformation()
        {
            return this.pendingRequest == RequestTypes.ApplicationInformation;
        }

        public override bool conditionHasPendingBalance()
        {
            return this.pendingRequest == RequestTypes.Balance;
        }

        public override bool conditionHasPendingChangeSettings()
        {
            return this.pendingRequest == RequestTypes.ChangeSettings;
        }

        public override bool conditionHasPendingCounterRequest()
        {
            return this.pendingRequest == RequestTypes.CounterRequest;
        }

        public override bool conditionHasPendingCommit()
        {
            return this.pendingRequest == RequestTypes.Commit;
        }

        public override bool conditionHasPendingDccRates()
        {
            return this.pendingRequest == RequestTypes.DccRates;
        }

        public override bool conditionHasPendingDeactivate()
        {
            return this.pendingRequest == RequestTypes.Deactivate;
        }

        public override bool conditionHasPendingHardwareInformation()
        {
            return this.pendingRequest == RequestTypes.HardwareInformation;
        }

        public override bool conditionHasPendingInitTransaction()
        {
            return this.pendingRequest == RequestTypes.InitTransaction;
        }

        public override bool conditionHasPendingInitTransactionWithDialog()
        {
            return this.pendingRequest == RequestTypes.InitTransactionWithDialog;
        }

        public override bool conditionHasPendingClientIdentification()
        {
            return this.pendingRequest == RequestTypes.ClientIdentification;
        }

        public override bool conditionHasPendingLogin()
        {
            return this.pendingRequest == RequestTypes.Login;
        }

        public override bool conditionHasPendingLogout()
        {
            return this.pendingRequest == RequestTypes.Logout;
        }

        public override bool conditionHasPendingReboot()
        {
            return this.pendingRequest == RequestTypes.Reboot;
        }

        public override bool conditionHasPendingTransactionInfoRequest()
        {
            return this.pendingRequest == RequestTypes.TransactionInfoRequest;
        }

        public override bool conditionHasPendingReceiptRequest()
        {
            return this.pendingRequest == RequestTypes.ReceiptRequest;
        }

        public override bool conditionHasPendingReconciliation()
        {
            return this.pendingRequest == RequestTypes.Reconciliation;
        }

        public override bool conditionHasPendingReconfig()
        {
            return this.pendingRequest == RequestTypes.Reconfig;
        }

        public override bool conditionHasPendingSoftwareUpdate()
        {
            return this.pendingRequest == RequestTypes.SoftwareUpdate;
        }

        public override bool conditionHasPendingSystemInformation()
        {
            return this.pendingRequest == RequestTypes.SystemInformation;
        }

        public override bool conditionHasPendingTransaction()
        {
            return this.pendingRequest == RequestTypes.Transaction;
        }

        public override bool conditionHasPendingLoyaltyData()
        {
            return this.pendingRequest == RequestTypes.LoyaltyData;
        }

        public override bool conditionHasPendingStartCheckout()
        {
            return this.pendingRequest == RequestTypes.StartCheckout;
        }

        public override bool conditionHasPendingFinishCheckout()
        {
            return this.pendingRequest == RequestTypes.FinishCheckout;
        }

        public override bool conditionHasPendingProvideLoyaltyBasket()
        {
            return this.pendingRequest == RequestTypes.ProvideLoyaltyBasket;
        }

        public override bool conditionHasPendingProvideVasResult()
        {
            return this.pendingRequest == RequestTypes.ProvideVasResult;
        }

        public override bool conditionHasPendingMobileTopupIssuerInfo()
        {
            return this.pendingRequest == RequestTypes.MobileTopupIssuerInfo;
        }

        public override bool conditionHasPendingMobileTopup()
        {
            return this.pendingRequest == RequestTypes.MobileTopup;
        }

        public override bool conditionHasPendingCancel()
        {
            return this.hasPendingCancel;
        }

        public override bool conditionHasPendingDeviceMaintenance()
        {
            return this.pendingRequest == RequestTypes.DeviceMaintenance;
        }

        /// <summary>
        /// With no received message the answer is true. Otherwise the message's Function attribute
        /// is converted and matched, and each function listed below returns false. Those are the
        /// functions never committed, those not committed yet, and those committed automatically.
        /// Any other function returns true. For example, a last message with Function Purchase
        /// gives false, while a function missing from the list gives true.
        /// </summary>
        public override bool conditionTransactionNoCommit()
        {
            if (lastReceivedMessage == null)
            {
                return true;
            }
            switch (Function.convert(lastReceivedMessage.Attributes["Function"]))
            {
                // Do not ask to Commit or Rollback (firmly)
                case Function.Enum.DebtRecovery:
                case Function.Enum.CashAdvance:
                case Function.Enum.PurchaseForcedAcceptance:
                case Function.Enum.PurchaseWithCashback:
                case Function.Enum.PurchasePhoneAuthorized:
                case Function.Enum.PurchasePhoneOrdered:
                case Function.Enum.PurchaseMailOrdered:
                case Function.Enum.Giro:
                case Function.Enum.Combined:
                case Function.Enum.AuthorizeCredit:
                case Function.Enum.AuthorizeDeposit:
                case Function.Enum.ActivateCard:
                case Function.Enum.Load:
                case Function.Enum.Unload:
                case Function.Enum.Funding:
                case Function.Enum.Refunding:
                case Function.Enum.MobileTopupPurchase:
                // Do not ask to Commit or Rollback (at least not yet)
                case Function.Enum.PurchaseReservation:
                case Function.Enum.PurchaseReservationPhoneAuthorized:
                case Function.Enum.LoadVoucher:
                case Function.Enum.CollectPoints:
                // Commit automatically
                case Function.Enum.Purchase:
                case Function.Enum.Credit:
                case Function.Enum.FinalizePurchase:
                    return false;
                // Ask to Commit or Rollback
                default:
                    return true;
            }
        }

        public override bool conditionHasTerminalFeatures()
        {
            return !(this.backend.Features == null);
        }

        public override bool conditionRunAwayProtection()
        {
            // True only within one second of runAwayTime. A time set 600 ms ago gives 0.6 s < 1 s
            // and true; one set 1.4 s ago gives false; null gives false.
            if (this.runAwayTime != null && (DateTime.Now - this.runAwayTime.Value < new TimeSpan(0, 0, 1))) // should be slower than typical workflow (1 second), but not too slow
            {
                return true;
            }
            return false;
        }
        #region conditions guides
        /// <summary>
        /// Each guide condition is a membership test on the Guides collection in the backend
        /// settings, with no dependence on terminal features.
        /// </summary>
        public override bool conditionHasGuideUnattended()
        {
            return this.backend.Settings.Guides.Contains(Guides.Unattended);
        }
        #endregion conditions guides

        #region conditions has pending actions
        /// <summary>
        /// Reader, card and maintenance conditions compare the single pendingRequest kind like the
        /// other pending checks, so only one of them can be true at a time.
        /// </summary>
        public override bool conditionHasPendingCloseReader()
        {
            return this.pendingRequest == RequestTypes.CloseReader;
        }

        public override bool conditionHasPendingOpenReader()
        {
            return this.pendingRequest == RequestTypes.OpenReader;
        }

        public override bool conditionHasPendingEjectCard()
        {
            return this.pendingRequest == RequestTypes.EjectCard;
        }

        public override bool conditionHasPendingOpenMaintenanceWindow()
        {
            return this.pendingRequest == RequestTypes.OpenMaintenanceWindow;
        }

        public override bool conditionHasPendingCloseMaintenanceWindow()
        {
            return this.pendingRequest == RequestTypes.CloseMaintenanceWindow;
        }

        public override bool conditionHasPendingActivateServiceMenu()
        {
            return this.pendingRequest == RequestTypes.ActivateServiceMenu;
        }
        #endregion conditions has pending actions

        #region conditions has guide
        public override bool conditionHasGuideAdvancedRetail()
        {
            return this.backend.Settings.Guides.Contains(Guides.AdvancedRetail);
        }

        public override bool conditionHasGuideBanking()
        {
            return this.backend.Settings.Guides.Contains(Guides.Banking);
        }

        public override bool conditionHasGuideValueAddedServices()
        {
            return this.backend.Settings.Guides.Contains(Guides.ValueAddedServices);
        }
        #endregion conditions has guide

        /// <summary>
        /// BalanceInquiry is a separate kind from Balance, so conditionHasPendingBalance stays
        /// false for it.
        /// </summary>
        public override bool conditionHasPendingBalanceInquiry()
        {
            return this.pendingRequest == RequestTypes.BalanceInquiry;
        }

        #region conditions has guide
        public override bool conditionHasGuideDialog()
        {
            return this.backend.Settings.Guides.Contains(Guides.Dialog);
        }

        public override bool conditionHasGuideRemote()
        {
            return this.backend.Settings.Guides.Contains(Guides.Remote);
        }
        #endregion conditions has guide

        public override bool conditionHasPendingOpenDialogMode()
        {
            return this.pendingRequest == RequestTypes.OpenDialogMode;
        }

        public override bool conditionHasPendingCloseDialogMode()
        {
            return this.pendingRequest == RequestTypes.CloseDialogMode;
        }

        public override bool conditionHasPendingShowSignatureCapture()
        {
            return this.pendingRequest == RequestTypes.ShowSignatureCapture;
        }

        public override bool conditionHasPendingShowDialog()
        {
            return this.pendingRequest == RequestTypes.ShowDialog;
        }

        public override bool conditionHasPendingSendCardCommand()
        {
            return this.pendingRequest == RequestTypes.SendCardCommand;
        }
#endregion conditions

#region actions
        /// <summary>
        /// Uses the caller-staged RequestActivate when present and clears the field. Otherwise it
        /// builds a request with the terminal's user id, and adds the converted merchant options
        /// only when at least one exists.
        /// </summary>
        public override void actionActivate()
        {
            logger.entering(CLASS_NAME, "actionActivate");

            Request_Activate request = this.RequestActivate;
            this.RequestActivate = null;
            if (request == null)
            {
                request = new Request_Activate();
                request.UsrId = this.backend.Terminal.UserId;
                if (this.backend.Terminal.MerchantOptions.Count > 0)
                {
                    request.MerchantOptionList = ConvertTimApi2SIXml.convertMerchantOptions(this.backend.Terminal.MerchantOptions);
                }
            }
            // The sequence number is assigned here, even for a staged request, overwriting any
            // number it carried. Each consumeNextSequenceNumber call uses up a number, so it is
            // taken right before the send.
            request.SequenceNumber = this.backend.consumeNextSequenceNumber();
            this.RecoverWrongStateLastRequest = request;

            // The request is sent first and the keep-alive timer armed after it; the timer is
            // armed only when keep-alive is enabled.
            backend.sendMessage(request);
            this.armKeepAliveTimer();

            logger.exiting(CLASS_NAME, "actionActivate");
        }

        /// <summary>
        /// Builds a fresh request with only a sequence number, records it for recovery, sends it
        /// and arms the keep-alive timer. The Balance, DccRates, Deactivate and HardwareInformation
        /// actions below do the same.
        /// </summary>
        public override void actionApplicationInformation()
        {
            logger.entering(CLASS_NAME, "actionApplicationInformation");

            Request_ApplicationInformation request = new Request_ApplicationInformation();
            request.SequenceNumber = this.backend.consumeNextSequenceNumber();
            this.RecoverWrongStateLastRequest = request;
            backend.sendMessage(request);
            this.armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionApplicationInformation");
        }

        public override void actionBalance()
        {
            logger.entering(CLASS_NAME, "actionBalance");

            Request_Balance request = new Request_Balance();
            request.SequenceNumber = this.backend.consumeNextSequenceNumber();
            this.RecoverWrongStateLastRequest = request;

            backend.sendMessage(request);
            this.armKeepAliveTimer();

            logger.exiting(CLASS_NAME, "actionBalance");
        }

        /// <summary>
        /// Sends the staged cancel notification, or a new empty one, through sendNotification. It
        /// consumes no sequence number and arms no keep-alive timer. The recovery request is
        /// cleared before sending, so a cancel is never the remembered last request.
        /// </summary>
        public override void actionCancel()
        {
            logger.entering(CLASS_NAME, "actionCancel");

            this.RecoverWrongStateLastRequest = null;
            Notification_Cancel notification = this.notificationCancel;
            this.notificationCancel = null;
            if (notification == null)
            {
                notification = new Notification_Cancel();
            }
            backend.sendNotification(notification);

            logger.exiting(CLASS_NAME, "actionCancel");
        }

        /// <summary>
        /// Requires RequestChangeSettings to have been set. A null value would throw at the
        /// sequence number assignment, after the property has already been cleared.
        /// </summary>
        public override void actionChangeSettings()
        {
            logger.entering(CLASS_NAME, "actionChangeSettings");

            Request_ChangeSettings request = this.RequestChangeSettings;
            this.RequestChangeSettings = null;

            request.SequenceNumber = this.backend.consumeNextSequenceNumber();
            this.RecoverWrongStateLastRequest = request;

            this.backend.sendMessage(request);
            this.armKeepAliveTimer();

            logger.exiting(CLASS_NAME, "actionChangeSettings");
        }

        /// <summary>
        /// Sends the staged commit once, or a new empty commit when none is staged, following the
        /// same sequence-number, recovery and keep-alive steps as the other actions.
        /// </summary>
        public override void actionCommit()
        {
            logger.entering(CLASS_NAME, "actionCommit");

            Request_Commit request = this.requestCommit;
            this.requestCommit = null;
            if (request == null)
            {
                request = new Request_Commit();
            }
            request.SequenceNumber = this.backend.consumeNextSequenceNumber();
            this.RecoverWrongStateLastRequest = request;

            backend.sendMessage(request);
            this.armKeepAliveTimer();

            // Repetition needs known terminal features, the terminal's RequestRepetition feature
            // and a RequestRepetition setting above 0. With a setting of 0, repeatMessage keeps
            // its earlier value, which may be null.
            if (this.backend.Features != null
              && this.backend.Features.Sixml.RequestRepetition
              && this.backend.Settings.RequestRepetition > 0)
            {
                repeatMessage = request;
            }
            logger.exiting(CLASS_NAME, "actionCommit");
        }

        /// <summary>
        /// Requires requestCounterRequest to be staged through setRequestCounterRequest. A null
        /// value would throw when the sequence number is assigned.
        /// </summary>
        public override void actionCounterRequest()
        {
            logger.entering(CLASS_NAME, "actionCounterRequest");

            Request_CounterRequest request = this.requestCounterRequest;
            this.requestCounterRequest = null;
            request.SequenceNumber = this.backend.consumeNextSequenceNumber();
            this.RecoverWrongStateLastRequest = request;
            this.backend.sendMessage(request);
            this.armKeepAliveTimer();

            logger.exiting(CLASS_NAME, "actionCounterRequest");
        }

        /// <summary>
        /// DccRates, Deactivate and HardwareInformation carry no caller data. Each call builds a
        /// new request and consumes one sequence number.
        /// </summary>
        public override void actionDccRates()
        {
            logger.entering(CLASS_NAME, "actionDccRates");

            Request_DccRates request = new Request_DccRates();
            request.SequenceNumber = this.backend.consumeNextSequenceNumber();
            this.RecoverWrongStateLastRequest = request;
            this.backend.sendMessage(request);
            this.armKeepAliveTimer();

            logger.exiting(CLASS_NAME, "actionDccRates");
        }

        public override void actionDeactivate()
        {
            logger.entering(CLASS_NAME, "actionDeactivate");

            Request_Deactivate request = new Request_Deactivate();

            request.SequenceNumber = this.backend.consumeNextSequenceNumber();
            this.RecoverWrongStateLastRequest = request;

            backend.sendMessage(request);
            this.armKeepAliveTimer();

            logger.exiting(CLASS_NAME, "actionDeactivate");
        }

        public override void actionHardwareInformation()
        {
            logger.entering(CLASS_NAME, "actionHardwareInformation");

            Request_HardwareInformation request = new Request_HardwareInformation();
            request.SequenceNumber = this.backend.consumeNextSequenceNumber();
            this.RecoverWrongStateLastRequest = request;
            backend.sendMessage(request);
            this.armKeepAliveTimer();

            logger.exiting(CLASS_NAME, "actionHardwareInformation");
        }

        /// <summary>
        /// Requires a staged requestInitTransaction. This action and
        /// actionInitTransactionWithDialog both consume the same field, so whichever runs first
        /// takes the object and clears it.
        /// </summary>
        public override void actionInitTransaction()
        {
            logger.entering(CLASS_NAME, "actionInitTransaction");

            Request_InitTransaction request = this.requestInitTransaction;
            this.requestInitTransaction = null;
            request.SequenceNumber = this.backend.consumeNextSequenceNumber();
            this.RecoverWrongStateLastRequest = request;

            this.backend.sendMessage(request);
            this.armKeepAliveTimer();

            logger.exiting(CLASS_NAME, "actionInitTransaction");
        }

        /// <summary>
        /// Identical in effect to actionInitTransaction, including the sequence number, recovery
        /// record and keep-alive arming. Only the logged method name differs.
        /// </summary>
        public override void actionInitTransactionWithDialog()
        {
            logger.entering(CLASS_NAME, "actionInitTransactionWithDialog");

            Request_InitTransaction request = this.requestInitTransaction;
            this.requestInitTransaction = null;
            request.SequenceNumber = this.backend.consumeNextSequenceNumber();
            this.RecoverWrongStateLastRequest = request;

            this.backend.sendMessage(request);
            this.armKeepAliveTimer();

            logger.exiting(CLASS_NAME, "actionInitTransactionWithDialog");
        }
#endregion actions
    }
}
