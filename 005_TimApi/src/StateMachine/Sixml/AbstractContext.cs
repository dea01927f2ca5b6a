/*
 * Runs a state machine that keeps one current IAbstractState: start() puts it into Initial, and
 * each public eventX method forwards to the matching handler on that state under a lock on this
 * instance. A handler failure is logged and turned into a move to ErrorState, except a
 * TimException with ResultCode.RequestPending, which is passed back to the caller. setState runs
 * exitState on the old state and enterState on the new one, and falls back to ErrorState when
 * either throws. Subclasses supply the logger and every abstract action and condition member; the
 * code in this class calls none of those members itself.
 */
using System;

using SOLVEFEN.TimApi.Constants;
using SOLVEFEN.TimApi.Utility.Logger;
using SOLVEFEN.TimApi.StateMachine.Sixml.States;

namespace SOLVEFEN.TimApi.StateMachine.Sixml
{
    /**
     * Abstract context that has to be implemented by real context.
     */
    public abstract class AbstractContext
    {
        /// <summary>
        /// start, setState and every event method use this field without a null check, so a
        /// subclass has to assign it before any of them runs. If it is still null, the first
        /// logging call throws NullReferenceException outside any try block.
        /// </summary>
        protected Logger logger = null;
        public static readonly string LOGGER_NAME = "TimApi.StateMachine";
        public static readonly string CLASS_NAME = "AbstractContext";
        /// <summary>
        /// Current state. It is null until start runs, and only start and setState change it.
        /// setState also sets it to null for a moment when an exitState call fails. Every event
        /// method dereferences it without a check, so start has to run before the first event.
        /// </summary>
        private IAbstractState state;


        //------- ACTIONS -------//
        public abstract void actionActivate();
        /// <summary>
        /// The abstract actions, starting with actionActivate above and ending with
        /// actionTransactionInfoRequest, take no arguments and return nothing. Any data they work
        /// on therefore has to live in the implementing subclass.
        /// </summary>
        public abstract void actionActivateServiceMenu();
        public abstract void actionAgeCheck();
        public abstract void actionAmtAdjustment();
        public abstract void actionApplicationInformation();
        /// <summary>
        /// The list is alphabetical, so related members are spread out: these arming members are
        /// separate from actionCancelTimeout above and from actionRearmTimeoutTransaction further
        /// down.
        /// </summary>
        public abstract void actionArmDeadTimer();
        public abstract void actionArmTimeoutBusy();
        public abstract void actionArmTimeoutBusyRetry();
        public abstract void actionArmTimeoutDialog();
        public abstract void actionArmTimeoutLongRequest();
        public abstract void actionArmTimeoutRequest();
        public abstract void actionArmTimeoutTransaction();
        public abstract void actionArmTimeoutWakeupDisconnect();
        public abstract void actionBalance();
        public abstract void actionBalanceInquiry();
        public abstract void actionBusycounterIncrement();
        public abstract void actionBusycounterReset();
        public abstract void actionCancel();
        public abstract void actionCancelTimeout();
        public abstract void actionChangeLanguage();
        public abstract void actionChangeSettings();
        public abstract void actionClearPendingCancel();
        public abstract void actionClearPendingEvent();
        public abstract void actionClearRecoveringWrongState();
        public abstract void actionClearSleepState();
        public abstract void actionClientIdentification();
        public abstract void actionCloseDialogMode();
        public abstract void actionCloseMaintenanceWindow();
        public abstract void actionCloseReader();
        public abstract void actionCommit();
        public abstract void actionConnect();
        public abstract void actionCounterRequest();
        public abstract void actionDccRates();
        public abstract void actionDeactivate();
        public abstract void actionDeviceMaintenance();
        public abstract void actionDisconnect();
        public abstract void actionDisconnectConnectionLost();
        public abstract void actionEjectCard();
        /// <summary>
        /// The actionError members take no result code or exception, so an implementation has to
        /// take whatever it reports from its own fields.
        /// </summary>
        public abstract void actionErrorBusy();
        public abstract void actionErrorCancelledByEcr();
        public abstract void actionErrorConnectionLost();
        public abstract void actionErrorDisabledFeature();
        public abstract void actionErrorGeneralError();
        public abstract void actionErrorInvalidResponse();
        public abstract void actionErrorNotificationCommitTimeout();
        public abstract void actionErrorRequestInProgress();
        public abstract void actionErrorTimeout();
        public abstract void actionErrorWrongState();
        public abstract void actionFinishCheckout();
        public abstract void actionHardwareInformation();
        public abstract void actionHoldCommit();
        public abstract void actionInitTransaction();
        public abstract void actionInitTransactionWithDialog();
        public abstract void actionLogin();
        public abstract void actionLogout();
        public abstract void actionLoyaltyData();
        public abstract void actionMobileTopup();
        public abstract void actionMobileTopupIssuerInfo();
        public abstract void actionNotifyLoginCompleted();
        public abstract void actionNotifySystemInformationCompleted();
        public abstract void actionNotifyTransactionCompleted();
        public abstract void actionOpenDialogMode();
        public abstract void actionOpenMaintenanceWindow();
        public abstract void actionOpenReader();
        public abstract void actionPrintOnTerminal();
        public abstract void actionProcessNotificationConfigurationChanged();
        public abstract void actionProcessNotificationDeferredAuth();
        public abstract void actionProcessNotificationError();
        public abstract void actionProcessNotificationKeyPressed();
        public abstract void actionProcessNotificationScreenshot();
        public abstract void actionProcessNotificationStatusChanged();
        public abstract void actionProcessNotificationThirdPartyAppData();
        public abstract void actionProcessNotificationVasInfo();
        /// <summary>
        /// Except for Error, FeatureRequest and TerminalStatus, each actionProcessResponseX shares
        /// its X with an actionSetPendingX and a conditionHasPendingX. Because all of them are
        /// abstract, a concrete subclass has to implement all three for every such X.
        /// </summary>
        public abstract void actionProcessResponseActivate();
        public abstract void actionProcessResponseActivateServiceMenu();
        public abstract void actionProcessResponseAgeCheck();
        public abstract void actionProcessResponseApplicationInformation();
        public abstract void actionProcessResponseBalance();
        public abstract void actionProcessResponseBalanceInquiry();
        public abstract void actionProcessResponseChangeSettings();
        public abstract void actionProcessResponseClientIdentification();
        public abstract void actionProcessResponseCloseDialogMode();
        public abstract void actionProcessResponseCloseMaintenanceWindow();
        public abstract void actionProcessResponseCloseReader();
        public abstract void actionProcessResponseCommit();
        public abstract void actionProcessResponseCounterRequest();
        public abstract void actionProcessResponseDccRates();
        public abstract void actionProcessResponseDeactivate();
        public abstract void actionProcessResponseDeviceMaintenance();
        public abstract void actionProcessResponseEjectCard();
        public abstract void actionProcessResponseError();
        public abstract void actionProcessResponseFeatureRequest();
        public abstract void actionProcessResponseFinishCheckout();
        public abstract void actionProcessResponseHardwareInformation();
        public abstract void actionProcessResponseInitTransaction();
        public abstract void actionProcessResponseInitTransactionWithDialog();
        public abstract void actionProcessResponseLogin();
        public abstract void actionProcessResponseLogout();
        public abstract void actionProcessResponseLoyaltyData();
        public abstract void actionProcessResponseMobileTopup();
        public abstract void actionProcessResponseMobileTopupIssuerInfo();
        public abstract void actionProcessResponseOpenDialogMode();
        public abstract void actionProcessResponseOpenMaintenanceWindow();
        public abstract void actionProcessResponseOpenReader();
        public abstract void actionProcessResponsePrintOnTerminal();
        public abstract void actionProcessResponseProvideLoyaltyBasket();
        public abstract void actionProcessResponseProvideVasResult();
        public abstract void actionProcessResponseReboot();
        public abstract void actionProcessResponseReceiptRequest();
        public abstract void actionProcessResponseReconciliation();
        public abstract void actionProcessResponseReconfig();
        public abstract void actionProcessResponseRollback();
        public abstract void actionProcessResponseSendCardCommand();
        public abstract void actionProcessResponseShowDialog();
        public abstract void actionProcessResponseShowSignatureCapture();
        public abstract void actionProcessResponseSoftwareUpdate();
        public abstract void actionProcessResponseStartCheckout();
        public abstract void actionProcessResponseSystemInformation();
        public abstract void actionProcessResponseTerminalStatus();
        public abstract void actionProcessResponseTransaction();
        public abstract void actionProcessResponseTransactionInfoRequest();
        public abstract void actionProvideLoyaltyBasket();
        public abstract void actionProvideVasResult();
        public abstract void actionRearmTimeoutTransaction();
        public abstract void actionReboot();
        public abstract void actionReceiptRequest();
        public abstract void actionReconciliation();
        public abstract void actionReconfig();
        public abstract void actionRepeatRequest();
        public abstract void actionRequestFeatures();
        public abstract void actionRestorePendingMessage();
        public abstract void actionRollback();
        public abstract void actionRunAwayProtection();
        public abstract void actionScreenshot();
        public abstract void actionSendCardCommand();
        public abstract void actionSendErrorResponseDisconnect();
        public abstract void actionSendKeepAliveNotification();
        public abstract void actionSendWakeupNotification();
        public abstract void actionSetDefaultLoginRequest();
        /// <summary>
        /// Each actionSetPendingX has a conditionHasPendingX among the conditions below.
        /// conditionHasPendingEvent is the only pending condition without a setter here; its name
        /// matches actionClearPendingEvent, just as conditionHasPendingCancel matches
        /// actionClearPendingCancel.
        /// </summary>
        public abstract void actionSetPendingActivate();
        public abstract void actionSetPendingActivateServiceMenu();
        public abstract void actionSetPendingAgeCheck();
        public abstract void actionSetPendingApplicationInformation();
        public abstract void actionSetPendingBalance();
        public abstract void actionSetPendingBalanceInquiry();
        public abstract void actionSetPendingCancel();
        public abstract void actionSetPendingChangeSettings();
        public abstract void actionSetPendingClientIdentification();
        public abstract void actionSetPendingCloseDialogMode();
        public abstract void actionSetPendingCloseMaintenanceWindow();
        public abstract void actionSetPendingCloseReader();
        public abstract void actionSetPendingCommit();
        public abstract void actionSetPendingCounterRequest();
        public abstract void actionSetPendingDccRates();
        public abstract void actionSetPendingDeactivate();
        public abstract void actionSetPendingDeviceMaintenance();
        public abstract void actionSetPendingEjectCard();
        public abstract void actionSetPendingFinishCheckout();
        public abstract void actionSetPendingHardwareInformation();
        public abstract void actionSetPendingInitTransaction();
        public abstract void actionSetPendingInitTransactionWithDialog();
        public abstract void actionSetPendingLogin();
        public abstract void actionSetPendingLogout();
        public abstract void actionSetPendingLoyaltyData();
        public abstract void actionSetPendingMobileTopup();
        public abstract void actionSetPendingMobileTopupIssuerInfo();
        public abstract void actionSetPendingOpenDialogMode();
        public abstract void actionSetPendingOpenMaintenanceWindow();
        public abstract void actionSetPendingOpenReader();
        public abstract void actionSetPendingPrintOnTerminal();
        public abstract void actionSetPendingProvideLoyaltyBasket();
        public abstract void actionSetPendingProvideVasResult();
        public abstract void actionSetPendingReboot();
        public abstract void actionSetPendingReceiptRequest();
        public abstract void actionSetPendingReconciliation();
        public abstract void actionSetPendingReconfig();
        public abstract void actionSetPendingRollback();
        public abstract void actionSetPendingSendCardCommand();
        public abstract void actionSetPendingShowDialog();
        public abstract void actionSetPendingShowSignatureCapture();
        public abstract void actionSetPendingSoftwareUpdate();
        public abstract void actionSetPendingStartCheckout();
        public abstract void actionSetPendingSystemInformation();
        public abstract void actionSetPendingTransaction();
        public abstract void actionSetPendingTransactionInfoRequest();
        public abstract void actionSetRecoveringWrongState();
        public abstract void actionShowDialog();
        public abstract void actionShowSignatureCapture();
        /// <summary>
        /// The actionSimulate members are plain void actions like the rest; no event method in this
        /// class refers to them.
        /// </summary>
        public abstract void actionSimulateCloseDialogModeCompleted();
        public abstract void actionSimulateCommitCompleted();
        public abstract void actionSimulateConnectCompleted();
        public abstract void actionSimulateDisconnectCompleted();
        public abstract void actionSimulateLogoutCompleted();
        public abstract void actionSimulateTerminalstatusBusy();
        public abstract void actionSoftwareUpdate();
        public abstract void actionStartCheckout();
        public abstract void actionSystemInformation();
        public abstract void actionTerminalStatus();
        public abstract void actionThirdPartyAppData();
        public abstract void actionTransaction();
        public abstract void actionTransactionInfoRequest();
        //------- end ACTIONS -------//


        //------- CONDITIONS -------//
        public abstract bool conditionBusycounterLessMaxretries();
        /// <summary>
        /// The conditions, from conditionBusycounterLessMaxretries above onward, take no arguments
        /// and return bool. This class never evaluates any of them, so their meaning rests entirely
        /// on the subclass.
        /// </summary>
        public abstract bool conditionCanRepeatRequest();
        public abstract bool conditionCanRestorePendingMessage();
        public abstract bool conditionHasGuideAdvancedRetail();
        public abstract bool conditionHasGuideBanking();
        public abstract bool conditionHasGuideDialog();
        public abstract bool conditionHasGuideRemote();
        public abstract bool conditionHasGuideUnattended();
        public abstract bool conditionHasGuideValueAddedServices();
        public abstract bool conditionHasPendingActivate();
        public abstract bool conditionHasPendingActivateServiceMenu();
        public abstract bool conditionHasPendingAgeCheck();
        public abstract bool conditionHasPendingApplicationInformation();
        public abstract bool conditionHasPendingBalance();
        public abstract bool conditionHasPendingBalanceInquiry();
        public abstract bool conditionHasPendingCancel();
        public abstract bool conditionHasPendingChangeSettings();
        public abstract bool conditionHasPendingClientIdentification();
        public abstract bool conditionHasPendingCloseDialogMode();
        public abstract bool conditionHasPendingCloseMaintenanceWindow();
        public abstract bool conditionHasPendingCloseReader();
        public abstract bool conditionHasPendingCommit();
        public abstract bool conditionHasPendingCounterRequest();
        public abstract bool conditionHasPendingDccRates();
        public abstract bool conditionHasPendingDeactivate();
        public abstract bool conditionHasPendingDeviceMaintenance();
        public abstract bool conditionHasPendingEjectCard();
        public abstract bool conditionHasPendingEvent();
        public abstract bool conditionHasPendingFinishCheckout();
        public abstract bool conditionHasPendingHardwareInformation();
        public abstract bool conditionHasPendingInitTransaction();
        public abstract bool conditionHasPendingInitTransactionWithDialog();
        public abstract bool conditionHasPendingLogin();
        public abstract bool conditionHasPendingLogout();
        public abstract bool conditionHasPendingLoyaltyData();
        public abstract bool conditionHasPendingMobileTopup();
        public abstract bool conditionHasPendingMobileTopupIssuerInfo();
        public abstract bool conditionHasPendingOpenDialogMode();
        public abstract bool conditionHasPendingOpenMaintenanceWindow();
        public abstract bool conditionHasPendingOpenReader();
        public abstract bool conditionHasPendingPrintOnTerminal();
        public abstract bool conditionHasPendingProvideLoyaltyBasket();
        public abstract bool conditionHasPendingProvideVasResult();
        public abstract bool conditionHasPendingReboot();
        public abstract bool conditionHasPendingReceiptRequest();
        public abstract bool conditionHasPendingReconciliation();
        public abstract bool conditionHasPendingReconfig();
        public abstract bool conditionHasPendingRollback();
        public abstract bool conditionHasPendingSendCardCommand();
        public abstract bool conditionHasPendingShowDialog();
        public abstract bool conditionHasPendingShowSignatureCapture();
        public abstract bool conditionHasPendingSoftwareUpdate();
        public abstract bool conditionHasPendingStartCheckout();
        public abstract bool conditionHasPendingSystemInformation();
        public abstract bool conditionHasPendingTransaction();
        public abstract bool conditionHasPendingTransactionInfoRequest();
        public abstract bool conditionHasTerminalFeatures();
        public abstract bool conditionIsApplicationInformationNotSupported();
        /// <summary>
        /// The conditionIsEnabled, conditionSupported and conditionMandatory members answer
        /// configuration-like questions. This base class stores no settings of its own, so only a
        /// subclass can answer them.
        /// </summary>
        public abstract bool conditionIsEnabledAutoActivate();
        public abstract bool conditionIsEnabledAutoCommit();
        public abstract bool conditionIsEnabledAutoConnect();
        public abstract bool conditionIsEnabledAutoDeactivate();
        public abstract bool conditionIsEnabledAutoDisconnect();
        public abstract bool conditionIsEnabledAutoLogout();
        public abstract bool conditionIsEnabledAutoSysinfo();
        public abstract bool conditionIsEnabledFetchBrands();
        public abstract bool conditionIsEnabledSilentLogin();
        public abstract bool conditionIsNotificationErrorCommitTimeout();
        /// <summary>
        /// conditionIsRecoveringWrongState shares its name with actionSetRecoveringWrongState and
        /// actionClearRecoveringWrongState, and conditionIsSleeping sits beside
        /// actionClearSleepState; the pairing exists only in the names here.
        /// </summary>
        public abstract bool conditionIsRecoveringWrongState();
        public abstract bool conditionIsSleeping();
        public abstract bool conditionIsStateBusy();
        public abstract bool conditionIsStateDialog();
        public abstract bool conditionIsStateIdle();
        public abstract bool conditionIsStateOpen();
        public abstract bool conditionIsSystemInformationNotSupported();
        public abstract bool conditionLoginNextDialogMode();
        public abstract bool conditionLoginNextOpen();
        public abstract bool conditionMandatoryFeatureAutoCommit();
        /// <summary>
        /// conditionRunAwayProtection shares its name with actionRunAwayProtection, just as
        /// conditionBusycounterLessMaxretries matches actionBusycounterIncrement and
        /// actionBusycounterReset.
        /// </summary>
        public abstract bool conditionRunAwayProtection();
        public abstract bool conditionSupportedFeatureAutoCommit();
        public abstract bool conditionSupportedWakeup();
        public abstract bool conditionTransactionNoCommit();
        //------- end CONDITIONS -------//


        //------- CALL METHODS FOR EVENTS -------//
        public void start()
        {
            // Unlike the event methods, start is not marked Synchronized. Clearing state first
            // makes setState skip exitState on any earlier state, so calling start again drops the
            // old state without running its exit code. Initial then receives enterState.
            this.logger.entering(this.GetType().ToString(), "start");
            // {
            this.state = null;
            this.setState(new Initial(this));
            // }
            this.logger.exiting(this.GetType().ToString(), "start");
        }

        /// <summary>
        /// Synchronized locks this instance for the whole call. Events from different threads
        /// therefore run one at a time, and any transition made inside the handler is finished
        /// before the next event is dispatched. The lock is reentrant: an action that calls another
        /// event method on the same thread runs that event nested inside the first handler instead
        /// of waiting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventActivate()
        {
            this.logger.entering(this.GetType().ToString(), "eventActivate");
            // {
            try
            {
                // Dispatch goes to whatever state is current at this moment; the context keeps no
                // table of its own that maps events to states.
                this.state.activate();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                // RequestPending is the only result code handed back to the caller. The state is
                // left as the handler left it, and the exiting log line is not written.
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    // The rethrown exception leaves the method. The Exception catch below does not
                    // see it, because an exception thrown inside a catch block is not handled by a
                    // sibling catch of the same try.
                    throw e;
                }
                // getName reads the state that is current when the exception is caught. That is
                // the state the handler ran on, unless the handler itself called setState before
                // throwing.
                this.logger.log(Level.WARNING, "Sending event eventActivate failed on state " + this.state.getName() + " with no Fail-State set", e);
                // Any other TimException result code is absorbed, and only the move to ErrorState
                // shows the failure. Example: a handler throws TimException with a result code
                // other than RequestPending while state X is current. The warning is logged,
                // X.exitState runs, ErrorState.enterState runs, and the method returns normally.
                setState(new ErrorState(this));
                // Returning here skips the exiting log, so a failed dispatch leaves an entering
                // line without its matching exiting line.
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                // This catch has to come after the TimException one, because C# rejects a catch
                // for a derived type placed after a catch for its base type. It handles every
                // other exception the same way and never rethrows.
                this.logger.log(Level.WARNING, "Sending event eventActivate failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventActivate");
        }

        /// <summary>
        /// Forwards to state.applicationInformation(). Related members declared above are
        /// actionApplicationInformation, actionProcessResponseApplicationInformation,
        /// actionSetPendingApplicationInformation, conditionHasPendingApplicationInformation and
        /// conditionIsApplicationInformationNotSupported, all left to the subclass.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventApplicationInformation()
        {
            this.logger.entering(this.GetType().ToString(), "eventApplicationInformation");
            // {
            try
            {
                this.state.applicationInformation();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventApplicationInformation failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventApplicationInformation failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventApplicationInformation");
        }

        /// <summary>
        /// Example: state.balance() throws InvalidOperationException while state X is current. The
        /// second catch logs "Sending event eventBalance failed on state X ...", setState runs
        /// X.exitState and then ErrorState.enterState, and eventBalance returns without throwing.
        /// The caller cannot tell from the call alone that the balance request failed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventBalance()
        {
            this.logger.entering(this.GetType().ToString(), "eventBalance");
            // {
            try
            {
                this.state.balance();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventBalance failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventBalance failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventBalance");
        }

        /// <summary>
        /// Takes the same lock as every other event, so a cancel from another thread waits until a
        /// running handler, such as one inside eventTransaction, has returned; it cannot interrupt
        /// that handler. The declared cancel members are actionCancel, actionSetPendingCancel,
        /// actionClearPendingCancel, actionCancelTimeout, actionErrorCancelledByEcr and
        /// conditionHasPendingCancel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventCancel()
        {
            this.logger.entering(this.GetType().ToString(), "eventCancel");
            // {
            try
            {
                this.state.cancel();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventCancel failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventCancel failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventCancel");
        }

        /// <summary>
        /// Every event method repeats this same body, with only the handler call and the log texts
        /// changed. A change to the failure handling therefore has to be made in each of them; this
        /// one calls state.changeSettings().
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventChangeSettings()
        {
            this.logger.entering(this.GetType().ToString(), "eventChangeSettings");
            // {
            try
            {
                this.state.changeSettings();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventChangeSettings failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventChangeSettings failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventChangeSettings");
        }

        /// <summary>
        /// If the commit handler throws TimException with RequestPending, the caller sees the
        /// exception and the state stays where the handler left it. Any other failure becomes
        /// ErrorState and is hidden from the caller. Related declared members include actionCommit,
        /// actionHoldCommit, actionSimulateCommitCompleted, conditionIsEnabledAutoCommit and
        /// conditionTransactionNoCommit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventCommit()
        {
            this.logger.entering(this.GetType().ToString(), "eventCommit");
            // {
            try
            {
                this.state.commit();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventCommit failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventCommit failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventCommit");
        }

        /// <summary>
        /// Calls state.connect(). It is separate from eventConnected and eventConnectFailed further
        /// down, which call connected() and connectFailed() on the state. Related actions declared
        /// above are actionConnect and actionSimulateConnectCompleted, with
        /// conditionIsEnabledAutoConnect among the conditions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventConnect()
        {
            this.logger.entering(this.GetType().ToString(), "eventConnect");
            // {
            try
            {
                this.state.connect();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventConnect failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventConnect failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventConnect");
        }

        /// <summary>
        /// Calls state.counterRequest(). The log texts in this method embed the event name as
        /// string literals, so renaming the method means editing the three strings as well.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventCounterRequest()
        {
            this.logger.entering(this.GetType().ToString(), "eventCounterRequest");
            // {
            try
            {
                this.state.counterRequest();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventCounterRequest failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventCounterRequest failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventCounterRequest");
        }

        /// <summary>
        /// Calls state.deactivate(). The context declares actionDeactivate,
        /// actionProcessResponseDeactivate, actionSetPendingDeactivate,
        /// conditionHasPendingDeactivate and conditionIsEnabledAutoDeactivate for a subclass to
        /// implement.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventDeactivate()
        {
            this.logger.entering(this.GetType().ToString(), "eventDeactivate");
            // {
            try
            {
                this.state.deactivate();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventDeactivate failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventDeactivate failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventDeactivate");
        }

        /// <summary>
        /// Calls state.disconnect(). Among the declared members with related names are
        /// actionDisconnect, actionDisconnectConnectionLost, actionSimulateDisconnectCompleted,
        /// actionArmTimeoutWakeupDisconnect, actionSendErrorResponseDisconnect and
        /// conditionIsEnabledAutoDisconnect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventDisconnect()
        {
            this.logger.entering(this.GetType().ToString(), "eventDisconnect");
            // {
            try
            {
                this.state.disconnect();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventDisconnect failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventDisconnect failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventDisconnect");
        }

        /// <summary>
        /// The event methods are not in alphabetical order, so search by name rather than by
        /// position. This one calls state.dccRates(), with actionDccRates,
        /// actionProcessResponseDccRates, actionSetPendingDccRates and conditionHasPendingDccRates
        /// declared above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventDccRates()
        {
            this.logger.entering(this.GetType().ToString(), "eventDccRates");
            // {
            try
            {
                this.state.dccRates();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventDccRates failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventDccRates failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventDccRates");
        }

        /// <summary>
        /// Calls state.hardwareInformation(). An exception thrown by the logger inside either catch
        /// block is not caught here and would reach the caller after the move to ErrorState has
        /// been skipped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventHardwareInformation()
        {
            this.logger.entering(this.GetType().ToString(), "eventHardwareInformation");
            // {
            try
            {
                this.state.hardwareInformation();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventHardwareInformation failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventHardwareInformation failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventHardwareInformation");
        }

        /// <summary>
        /// Calls state.initTransaction(). If that handler changes state and then throws, the
        /// warning names the new state, and setState(new ErrorState) exits that new state rather
        /// than the one the event started on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventInitTransaction()
        {
            this.logger.entering(this.GetType().ToString(), "eventInitTransaction");
            // {
            try
            {
                this.state.initTransaction();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventInitTransaction failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventInitTransaction failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventInitTransaction");
        }

        /// <summary>
        /// Calls state.initTransactionWithDialog(), a separate handler from initTransaction(). The
        /// context likewise keeps separate actionInitTransactionWithDialog,
        /// actionProcessResponseInitTransactionWithDialog,
        /// actionSetPendingInitTransactionWithDialog and
        /// conditionHasPendingInitTransactionWithDialog members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventInitTransactionWithDialog()
        {
            this.logger.entering(this.GetType().ToString(), "eventInitTransactionWithDialog");
            // {
            try
            {
                this.state.initTransactionWithDialog();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventInitTransactionWithDialog failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventInitTransactionWithDialog failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventInitTransactionWithDialog");
        }

        /// <summary>
        /// Calls state.clientIdentification(). While ErrorState is current, events are still
        /// dispatched to it. A failure in its handler creates a fresh ErrorState, and setState
        /// exits the old one first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventClientIdentification()
        {
            this.logger.entering(this.GetType().ToString(), "eventClientIdentification");
            // {
            try
            {
                this.state.clientIdentification();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventClientIdentification failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventClientIdentification failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventClientIdentification");
        }

        /// <summary>
        /// Calls state.login(). The declared login-related members include actionLogin,
        /// actionSetDefaultLoginRequest, actionNotifyLoginCompleted, conditionIsEnabledSilentLogin,
        /// conditionLoginNextOpen and conditionLoginNextDialogMode; which of them run is decided by
        /// the state's handler, not here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventLogin()
        {
            this.logger.entering(this.GetType().ToString(), "eventLogin");
            // {
            try
            {
                this.state.login();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventLogin failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventLogin failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventLogin");
        }

        /// <summary>
        /// Calls state.logout(). Any value the handler needs must already be held by the subclass,
        /// because event methods take no parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventLogout()
        {
            this.logger.entering(this.GetType().ToString(), "eventLogout");
            // {
            try
            {
                this.state.logout();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventLogout failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventLogout failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventLogout");
        }

        /// <summary>
        /// Calls state.reboot(). Because the method holds the instance lock until it returns, a
        /// long handler here delays every other event, including timeout events raised from other
        /// threads.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventReboot()
        {
            this.logger.entering(this.GetType().ToString(), "eventReboot");
            // {
            try
            {
                this.state.reboot();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventReboot failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventReboot failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventReboot");
        }

        /// <summary>
        /// Calls state.reconciliation(). The only outcome a caller can observe is normal return or
        /// a RequestPending TimException. Other failures show up only as the warning log entry and
        /// ErrorState becoming current.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventReconciliation()
        {
            this.logger.entering(this.GetType().ToString(), "eventReconciliation");
            // {
            try
            {
                this.state.reconciliation();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventReconciliation failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventReconciliation failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventReconciliation");
        }

        /// <summary>
        /// Calls state.receiptRequest(). Related members declared above are actionReceiptRequest,
        /// actionProcessResponseReceiptRequest, actionSetPendingReceiptRequest and
        /// conditionHasPendingReceiptRequest.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventReceiptRequest()
        {
            this.logger.entering(this.GetType().ToString(), "eventReceiptRequest");
            // {
            try
            {
                this.state.receiptRequest();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventReceiptRequest failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventReceiptRequest failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventReceiptRequest");
        }

        /// <summary>
        /// Calls state.reconfig(). A handler that calls setState on this context does so while
        /// still holding the lock taken here, so the transition completes before any waiting event
        /// can run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventReconfig()
        {
            this.logger.entering(this.GetType().ToString(), "eventReconfig");
            // {
            try
            {
                this.state.reconfig();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventReconfig failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventReconfig failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventReconfig");
        }

        /// <summary>
        /// Calls state.rollback(). Exceptions are not translated: a RequestPending TimException
        /// reaches the caller as the same object that was caught, not as a new exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventRollback()
        {
            this.logger.entering(this.GetType().ToString(), "eventRollback");
            // {
            try
            {
                this.state.rollback();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventRollback failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventRollback failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventRollback");
        }

        /// <summary>
        /// Calls state.softwareUpdate(). The entering log line is written before the try, so it
        /// appears even when the handler then fails.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventSoftwareUpdate()
        {
            this.logger.entering(this.GetType().ToString(), "eventSoftwareUpdate");
            // {
            try
            {
                this.state.softwareUpdate();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventSoftwareUpdate failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventSoftwareUpdate failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventSoftwareUpdate");
        }

        /// <summary>
        /// Calls state.systemInformation(). Related declared members include
        /// actionSystemInformation, actionNotifySystemInformationCompleted,
        /// conditionIsEnabledAutoSysinfo and conditionIsSystemInformationNotSupported.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventSystemInformation()
        {
            this.logger.entering(this.GetType().ToString(), "eventSystemInformation");
            // {
            try
            {
                this.state.systemInformation();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventSystemInformation failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventSystemInformation failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventSystemInformation");
        }

        /// <summary>
        /// Calls state.transaction(). Transaction-related members declared above include
        /// actionTransaction, actionProcessResponseTransaction, actionNotifyTransactionCompleted,
        /// actionArmTimeoutTransaction, actionRearmTimeoutTransaction and
        /// conditionTransactionNoCommit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventTransaction()
        {
            this.logger.entering(this.GetType().ToString(), "eventTransaction");
            // {
            try
            {
                this.state.transaction();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventTransaction failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventTransaction failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventTransaction");
        }

        /// <summary>
        /// Calls state.transactionInfoRequest(), a separate handler from transaction(). A failure
        /// in one does not affect how the other is dispatched; only the state that becomes current
        /// differs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventTransactionInfoRequest()
        {
            this.logger.entering(this.GetType().ToString(), "eventTransactionInfoRequest");
            // {
            try
            {
                this.state.transactionInfoRequest();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventTransactionInfoRequest failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventTransactionInfoRequest failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventTransactionInfoRequest");
        }

        /// <summary>
        /// Calls state.connected(). Like the other events, it has no argument carrying connection
        /// details, so any such data must already be stored in the subclass before this is called.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventConnected()
        {
            this.logger.entering(this.GetType().ToString(), "eventConnected");
            // {
            try
            {
                this.state.connected();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventConnected failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventConnected failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventConnected");
        }

        /// <summary>
        /// Calls state.connectFailed(). The context itself draws no conclusion from a failed
        /// connection; only the state's handler decides whether the machine moves on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventConnectFailed()
        {
            this.logger.entering(this.GetType().ToString(), "eventConnectFailed");
            // {
            try
            {
                this.state.connectFailed();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventConnectFailed failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventConnectFailed failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventConnectFailed");
        }

        /// <summary>
        /// Calls state.disconnected(). If this handler throws, the machine moves to ErrorState just
        /// as it does for the request events, because no event method treats any event specially.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventDisconnected()
        {
            this.logger.entering(this.GetType().ToString(), "eventDisconnected");
            // {
            try
            {
                this.state.disconnected();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventDisconnected failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventDisconnected failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventDisconnected");
        }

        /// <summary>
        /// Calls state.responseRequest(). The five response events each map to their own state
        /// handler. This class does not inspect any response, so choosing which of them to fire is
        /// up to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventResponseRequest()
        {
            this.logger.entering(this.GetType().ToString(), "eventResponseRequest");
            // {
            try
            {
                this.state.responseRequest();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventResponseRequest failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventResponseRequest failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventResponseRequest");
        }

        /// <summary>
        /// Calls state.responseError(). actionProcessResponseError is declared above, but calling
        /// it is left to the state's handler; this method only dispatches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventResponseError()
        {
            this.logger.entering(this.GetType().ToString(), "eventResponseError");
            // {
            try
            {
                this.state.responseError();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventResponseError failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventResponseError failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventResponseError");
        }

        /// <summary>
        /// Calls state.responseInvalid(). An exception from the handler here is itself turned into
        /// ErrorState, so an invalid response that also makes the handler fail ends in ErrorState
        /// and not in whatever state that handler would have chosen.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventResponseInvalid()
        {
            this.logger.entering(this.GetType().ToString(), "eventResponseInvalid");
            // {
            try
            {
                this.state.responseInvalid();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventResponseInvalid failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventResponseInvalid failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventResponseInvalid");
        }

        /// <summary>
        /// Calls state.responseBusy(). Declared members with busy-related names include
        /// actionErrorBusy, actionArmTimeoutBusy, actionArmTimeoutBusyRetry,
        /// actionBusycounterIncrement, actionBusycounterReset, actionSimulateTerminalstatusBusy and
        /// conditionBusycounterLessMaxretries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventResponseBusy()
        {
            this.logger.entering(this.GetType().ToString(), "eventResponseBusy");
            // {
            try
            {
                this.state.responseBusy();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventResponseBusy failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventResponseBusy failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventResponseBusy");
        }

        /// <summary>
        /// Calls state.responseWrongState(). Related declared members are actionErrorWrongState,
        /// actionSetRecoveringWrongState, actionClearRecoveringWrongState and
        /// conditionIsRecoveringWrongState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventResponseWrongState()
        {
            this.logger.entering(this.GetType().ToString(), "eventResponseWrongState");
            // {
            try
            {
                this.state.responseWrongState();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventResponseWrongState failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventResponseWrongState failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventResponseWrongState");
        }

        /// <summary>
        /// Calls state.notificationStatusChanged(). Notifications go through the same lock as
        /// requests, so one that arrives while a request handler runs on another thread waits for
        /// that handler to return.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventNotificationStatusChanged()
        {
            this.logger.entering(this.GetType().ToString(), "eventNotificationStatusChanged");
            // {
            try
            {
                this.state.notificationStatusChanged();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventNotificationStatusChanged failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventNotificationStatusChanged failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventNotificationStatusChanged");
        }

        /// <summary>
        /// Calls state.notificationVasInfo(). actionProcessNotificationVasInfo is the matching
        /// declared action, and actionProvideVasResult and actionProcessResponseProvideVasResult
        /// belong to the separate provideVasResult event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventNotificationVasInfo()
        {
            this.logger.entering(this.GetType().ToString(), "eventNotificationVasInfo");
            // {
            try
            {
                this.state.notificationVasInfo();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventNotificationVasInfo failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventNotificationVasInfo failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventNotificationVasInfo");
        }

        /// <summary>
        /// Calls state.notificationKeepAlive(). No actionProcessNotificationKeepAlive is declared;
        /// the nearest names are actionSendKeepAliveNotification and the keepAlive timer events
        /// further down.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventNotificationKeepAlive()
        {
            this.logger.entering(this.GetType().ToString(), "eventNotificationKeepAlive");
            // {
            try
            {
                this.state.notificationKeepAlive();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventNotificationKeepAlive failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventNotificationKeepAlive failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventNotificationKeepAlive");
        }

        /// <summary>
        /// Calls state.notificationDeferredAuth(), with actionProcessNotificationDeferredAuth
        /// declared above. Only the log text and the handler call differ from the other event
        /// methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventNotificationDeferredAuth()
        {
            this.logger.entering(this.GetType().ToString(), "eventNotificationDeferredAuth");
            // {
            try
            {
                this.state.notificationDeferredAuth();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventNotificationDeferredAuth failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventNotificationDeferredAuth failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventNotificationDeferredAuth");
        }

        /// <summary>
        /// Calls state.notificationScreenshot(). It is a separate handler from screenshot(), which
        /// is reached through eventScreenshot at the end of this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventNotificationScreenshot()
        {
            this.logger.entering(this.GetType().ToString(), "eventNotificationScreenshot");
            // {
            try
            {
                this.state.notificationScreenshot();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventNotificationScreenshot failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventNotificationScreenshot failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventNotificationScreenshot");
        }

        /// <summary>
        /// Calls state.notificationError(). A notification that reports an error is still an
        /// ordinary event here: only an exception thrown by the handler leads to ErrorState.
        /// Related declared members are actionProcessNotificationError,
        /// actionErrorNotificationCommitTimeout and conditionIsNotificationErrorCommitTimeout.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventNotificationError()
        {
            this.logger.entering(this.GetType().ToString(), "eventNotificationError");
            // {
            try
            {
                this.state.notificationError();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventNotificationError failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventNotificationError failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventNotificationError");
        }

        /// <summary>
        /// Calls state.notificationKeyPressed(). When it is fired from inside another handler on
        /// the same thread, the reentrant lock lets it run at once, and any transition it makes is
        /// visible to the outer handler when the call returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventNotificationKeyPressed()
        {
            this.logger.entering(this.GetType().ToString(), "eventNotificationKeyPressed");
            // {
            try
            {
                this.state.notificationKeyPressed();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventNotificationKeyPressed failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventNotificationKeyPressed failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventNotificationKeyPressed");
        }

        /// <summary>
        /// Calls state.notificationThirdPartyAppData(). It is distinct from eventThirdPartyAppData
        /// further down, which calls thirdPartyAppData() on the state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventNotificationThirdPartyAppData()
        {
            this.logger.entering(this.GetType().ToString(), "eventNotificationThirdPartyAppData");
            // {
            try
            {
                this.state.notificationThirdPartyAppData();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventNotificationThirdPartyAppData failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventNotificationThirdPartyAppData failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventNotificationThirdPartyAppData");
        }

        /// <summary>
        /// Calls state.notificationConfigurationChanged(), with
        /// actionProcessNotificationConfigurationChanged declared above. The context keeps no
        /// configuration of its own that this event could refresh.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventNotificationConfigurationChanged()
        {
            this.logger.entering(this.GetType().ToString(), "eventNotificationConfigurationChanged");
            // {
            try
            {
                this.state.notificationConfigurationChanged();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventNotificationConfigurationChanged failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventNotificationConfigurationChanged failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventNotificationConfigurationChanged");
        }

        /// <summary>
        /// Calls state.timeout(). If called from another thread, it waits on the lock until any
        /// running event returns, so a handler never sees this event in the middle of its own work
        /// unless it raises it on the same thread.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventTimeout()
        {
            this.logger.entering(this.GetType().ToString(), "eventTimeout");
            // {
            try
            {
                this.state.timeout();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventTimeout failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventTimeout failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventTimeout");
        }

        /// <summary>
        /// Calls state.keepAliveTimeout(). It is separate from eventTimeout and
        /// eventKeepAliveTimer; each reaches its own handler on the current state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventKeepAliveTimeout()
        {
            this.logger.entering(this.GetType().ToString(), "eventKeepAliveTimeout");
            // {
            try
            {
                this.state.keepAliveTimeout();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventKeepAliveTimeout failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventKeepAliveTimeout failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventKeepAliveTimeout");
        }

        /// <summary>
        /// Calls state.keepAliveTimer(). actionSendKeepAliveNotification is the declared action
        /// with a related name; whether the handler calls it depends on the current state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventKeepAliveTimer()
        {
            this.logger.entering(this.GetType().ToString(), "eventKeepAliveTimer");
            // {
            try
            {
                this.state.keepAliveTimer();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventKeepAliveTimer failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventKeepAliveTimer failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventKeepAliveTimer");
        }

        /// <summary>
        /// Calls state.trxStateBusyToIdle(). The conditions conditionIsStateBusy and
        /// conditionIsStateIdle are declared above, but this method reads neither; it only
        /// dispatches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventTrxStateBusyToIdle()
        {
            this.logger.entering(this.GetType().ToString(), "eventTrxStateBusyToIdle");
            // {
            try
            {
                this.state.trxStateBusyToIdle();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventTrxStateBusyToIdle failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventTrxStateBusyToIdle failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventTrxStateBusyToIdle");
        }

        /// <summary>
        /// Calls state.wokeUp(). Declared members with related names are
        /// actionSendWakeupNotification, actionClearSleepState, conditionIsSleeping,
        /// conditionSupportedWakeup and actionArmTimeoutWakeupDisconnect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventWokeUp()
        {
            this.logger.entering(this.GetType().ToString(), "eventWokeUp");
            // {
            try
            {
                this.state.wokeUp();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventWokeUp failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventWokeUp failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventWokeUp");
        }

        /// <summary>
        /// Calls state.deadTimerTimeout(), the counterpart by name of actionArmDeadTimer. Like
        /// every timer-named event, it is dispatched with the same lock and failure handling as a
        /// request.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventDeadTimerTimeout()
        {
            this.logger.entering(this.GetType().ToString(), "eventDeadTimerTimeout");
            // {
            try
            {
                this.state.deadTimerTimeout();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventDeadTimerTimeout failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventDeadTimerTimeout failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventDeadTimerTimeout");
        }

        /// <summary>
        /// Calls state.closeReader(). Related declared members are actionCloseReader,
        /// actionProcessResponseCloseReader, actionSetPendingCloseReader and
        /// conditionHasPendingCloseReader.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventCloseReader()
        {
            this.logger.entering(this.GetType().ToString(), "eventCloseReader");
            // {
            try
            {
                this.state.closeReader();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventCloseReader failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventCloseReader failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventCloseReader");
        }

        /// <summary>
        /// Calls state.openReader(). Each reader event is dispatched alone; the context does not
        /// pair open with close or check their order, so any ordering rule lives in the states.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventOpenReader()
        {
            this.logger.entering(this.GetType().ToString(), "eventOpenReader");
            // {
            try
            {
                this.state.openReader();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventOpenReader failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventOpenReader failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventOpenReader");
        }

        /// <summary>
        /// Calls state.ejectCard(). A RequestPending TimException from this handler reaches the
        /// caller without any warning being logged, because the log call comes after the rethrow
        /// check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventEjectCard()
        {
            this.logger.entering(this.GetType().ToString(), "eventEjectCard");
            // {
            try
            {
                this.state.ejectCard();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventEjectCard failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventEjectCard failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventEjectCard");
        }

        /// <summary>
        /// Calls state.openMaintenanceWindow(). Related declared members are
        /// actionOpenMaintenanceWindow, actionProcessResponseOpenMaintenanceWindow,
        /// actionSetPendingOpenMaintenanceWindow and conditionHasPendingOpenMaintenanceWindow.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventOpenMaintenanceWindow()
        {
            this.logger.entering(this.GetType().ToString(), "eventOpenMaintenanceWindow");
            // {
            try
            {
                this.state.openMaintenanceWindow();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventOpenMaintenanceWindow failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventOpenMaintenanceWindow failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventOpenMaintenanceWindow");
        }

        /// <summary>
        /// Calls state.closeMaintenanceWindow(). As with the reader events, nothing in this class
        /// requires an open before a close; that rule, if any, belongs to the state handlers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventCloseMaintenanceWindow()
        {
            this.logger.entering(this.GetType().ToString(), "eventCloseMaintenanceWindow");
            // {
            try
            {
                this.state.closeMaintenanceWindow();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventCloseMaintenanceWindow failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventCloseMaintenanceWindow failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventCloseMaintenanceWindow");
        }

        /// <summary>
        /// Calls state.holdCommit(). actionHoldCommit is declared above, but unlike commit there is
        /// no actionSetPendingHoldCommit or conditionHasPendingHoldCommit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventHoldCommit()
        {
            this.logger.entering(this.GetType().ToString(), "eventHoldCommit");
            // {
            try
            {
                this.state.holdCommit();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventHoldCommit failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventHoldCommit failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventHoldCommit");
        }

        /// <summary>
        /// Calls state.activateServiceMenu(). It is a separate handler from activate(), with its
        /// own actionActivateServiceMenu, actionProcessResponseActivateServiceMenu,
        /// actionSetPendingActivateServiceMenu and conditionHasPendingActivateServiceMenu members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventActivateServiceMenu()
        {
            this.logger.entering(this.GetType().ToString(), "eventActivateServiceMenu");
            // {
            try
            {
                this.state.activateServiceMenu();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventActivateServiceMenu failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventActivateServiceMenu failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventActivateServiceMenu");
        }

        /// <summary>
        /// Calls state.amtAdjustment(). actionAmtAdjustment is the only declared member with this
        /// name; no response, pending or condition member accompanies it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventAmtAdjustment()
        {
            this.logger.entering(this.GetType().ToString(), "eventAmtAdjustment");
            // {
            try
            {
                this.state.amtAdjustment();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventAmtAdjustment failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventAmtAdjustment failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventAmtAdjustment");
        }

        /// <summary>
        /// Calls state.changeLanguage(). As with amtAdjustment, the only declared member by this
        /// name is actionChangeLanguage.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventChangeLanguage()
        {
            this.logger.entering(this.GetType().ToString(), "eventChangeLanguage");
            // {
            try
            {
                this.state.changeLanguage();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventChangeLanguage failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventChangeLanguage failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventChangeLanguage");
        }

        /// <summary>
        /// Calls state.balanceInquiry(), a handler distinct from balance(), with its own
        /// actionBalanceInquiry, actionProcessResponseBalanceInquiry,
        /// actionSetPendingBalanceInquiry and conditionHasPendingBalanceInquiry members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventBalanceInquiry()
        {
            this.logger.entering(this.GetType().ToString(), "eventBalanceInquiry");
            // {
            try
            {
                this.state.balanceInquiry();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventBalanceInquiry failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventBalanceInquiry failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventBalanceInquiry");
        }

        /// <summary>
        /// Calls state.openDialogMode(). Declared members with related names include
        /// actionOpenDialogMode, actionInitTransactionWithDialog, actionArmTimeoutDialog,
        /// conditionIsStateDialog and conditionLoginNextDialogMode.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventOpenDialogMode()
        {
            this.logger.entering(this.GetType().ToString(), "eventOpenDialogMode");
            // {
            try
            {
                this.state.openDialogMode();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventOpenDialogMode failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventOpenDialogMode failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventOpenDialogMode");
        }

        /// <summary>
        /// Calls state.closeDialogMode(). actionSimulateCloseDialogModeCompleted is declared above,
        /// but this method never calls it; dispatch alone is all that happens here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventCloseDialogMode()
        {
            this.logger.entering(this.GetType().ToString(), "eventCloseDialogMode");
            // {
            try
            {
                this.state.closeDialogMode();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventCloseDialogMode failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventCloseDialogMode failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventCloseDialogMode");
        }

        /// <summary>
        /// Calls state.showSignatureCapture(). If the handler fails with a non-pending error,
        /// ErrorState becomes current and the next event of any kind goes to ErrorState's handler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventShowSignatureCapture()
        {
            this.logger.entering(this.GetType().ToString(), "eventShowSignatureCapture");
            // {
            try
            {
                this.state.showSignatureCapture();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventShowSignatureCapture failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventShowSignatureCapture failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventShowSignatureCapture");
        }

        /// <summary>
        /// Calls state.showDialog(). It is separate from openDialogMode and closeDialogMode; each
        /// of the three reaches its own handler on the current state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventShowDialog()
        {
            this.logger.entering(this.GetType().ToString(), "eventShowDialog");
            // {
            try
            {
                this.state.showDialog();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventShowDialog failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventShowDialog failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventShowDialog");
        }

        /// <summary>
        /// Calls state.sendCardCommand(). Command data is not passed through here, so it has to be
        /// set in the subclass before this event is raised.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventSendCardCommand()
        {
            this.logger.entering(this.GetType().ToString(), "eventSendCardCommand");
            // {
            try
            {
                this.state.sendCardCommand();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventSendCardCommand failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventSendCardCommand failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventSendCardCommand");
        }

        /// <summary>
        /// Calls state.printOnTerminal(). Related declared members are actionPrintOnTerminal,
        /// actionProcessResponsePrintOnTerminal, actionSetPendingPrintOnTerminal and
        /// conditionHasPendingPrintOnTerminal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventPrintOnTerminal()
        {
            this.logger.entering(this.GetType().ToString(), "eventPrintOnTerminal");
            // {
            try
            {
                this.state.printOnTerminal();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventPrintOnTerminal failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventPrintOnTerminal failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventPrintOnTerminal");
        }

        /// <summary>
        /// Calls state.loyaltyData(). It is separate from provideLoyaltyBasket further down, which
        /// has its own handler and its own pending members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventLoyaltyData()
        {
            this.logger.entering(this.GetType().ToString(), "eventLoyaltyData");
            // {
            try
            {
                this.state.loyaltyData();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventLoyaltyData failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventLoyaltyData failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventLoyaltyData");
        }

        /// <summary>
        /// Calls state.startCheckout(). The context does not enforce that startCheckout comes
        /// before finishCheckout; any such rule has to come from the state that is current.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventStartCheckout()
        {
            this.logger.entering(this.GetType().ToString(), "eventStartCheckout");
            // {
            try
            {
                this.state.startCheckout();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventStartCheckout failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventStartCheckout failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventStartCheckout");
        }

        /// <summary>
        /// Calls state.finishCheckout(). Related declared members are actionFinishCheckout,
        /// actionProcessResponseFinishCheckout, actionSetPendingFinishCheckout and
        /// conditionHasPendingFinishCheckout.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventFinishCheckout()
        {
            this.logger.entering(this.GetType().ToString(), "eventFinishCheckout");
            // {
            try
            {
                this.state.finishCheckout();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventFinishCheckout failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventFinishCheckout failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventFinishCheckout");
        }

        /// <summary>
        /// Calls state.provideLoyaltyBasket(). The basket contents travel outside this call,
        /// because no event method takes arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventProvideLoyaltyBasket()
        {
            this.logger.entering(this.GetType().ToString(), "eventProvideLoyaltyBasket");
            // {
            try
            {
                this.state.provideLoyaltyBasket();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventProvideLoyaltyBasket failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventProvideLoyaltyBasket failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventProvideLoyaltyBasket");
        }

        /// <summary>
        /// Calls state.provideVasResult(). It is distinct from eventNotificationVasInfo, which
        /// reaches notificationVasInfo() on the state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventProvideVasResult()
        {
            this.logger.entering(this.GetType().ToString(), "eventProvideVasResult");
            // {
            try
            {
                this.state.provideVasResult();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventProvideVasResult failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventProvideVasResult failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventProvideVasResult");
        }

        /// <summary>
        /// Calls state.mobileTopupIssuerInfo(). It is separate from eventMobileTopup below; the two
        /// share a name prefix but have their own handlers and pending members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventMobileTopupIssuerInfo()
        {
            this.logger.entering(this.GetType().ToString(), "eventMobileTopupIssuerInfo");
            // {
            try
            {
                this.state.mobileTopupIssuerInfo();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventMobileTopupIssuerInfo failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventMobileTopupIssuerInfo failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventMobileTopupIssuerInfo");
        }

        /// <summary>
        /// Calls state.mobileTopup(). Related declared members are actionMobileTopup,
        /// actionProcessResponseMobileTopup, actionSetPendingMobileTopup and
        /// conditionHasPendingMobileTopup.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventMobileTopup()
        {
            this.logger.entering(this.GetType().ToString(), "eventMobileTopup");
            // {
            try
            {
                this.state.mobileTopup();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventMobileTopup failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventMobileTopup failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventMobileTopup");
        }

        /// <summary>
        /// Calls state.thirdPartyAppData(). actionThirdPartyAppData is declared above; the
        /// notification form of this data goes through eventNotificationThirdPartyAppData instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventThirdPartyAppData()
        {
            this.logger.entering(this.GetType().ToString(), "eventThirdPartyAppData");
            // {
            try
            {
                this.state.thirdPartyAppData();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventThirdPartyAppData failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventThirdPartyAppData failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventThirdPartyAppData");
        }

        /// <summary>
        /// Calls state.ageCheck(). Related declared members are actionAgeCheck,
        /// actionProcessResponseAgeCheck, actionSetPendingAgeCheck and conditionHasPendingAgeCheck.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventAgeCheck()
        {
            this.logger.entering(this.GetType().ToString(), "eventAgeCheck");
            // {
            try
            {
                this.state.ageCheck();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventAgeCheck failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventAgeCheck failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventAgeCheck");
        }

        /// <summary>
        /// Calls state.deviceMaintenance(). It is separate from the maintenance window events above
        /// and has its own actionDeviceMaintenance, actionProcessResponseDeviceMaintenance,
        /// actionSetPendingDeviceMaintenance and conditionHasPendingDeviceMaintenance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventDeviceMaintenance()
        {
            this.logger.entering(this.GetType().ToString(), "eventDeviceMaintenance");
            // {
            try
            {
                this.state.deviceMaintenance();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventDeviceMaintenance failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventDeviceMaintenance failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventDeviceMaintenance");
        }

        /// <summary>
        /// Calls state.screenshot(), the last event method in this class. actionScreenshot is the
        /// matching declared action, and notificationScreenshot is handled by a separate event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void eventScreenshot()
        {
            this.logger.entering(this.GetType().ToString(), "eventScreenshot");
            // {
            try
            {
                this.state.screenshot();
            }
            /* wrapFailEvent */
            catch (TimException e)
            {
                if (e.ResultCode == ResultCode.RequestPending)
                {
                    throw e;
                }
                this.logger.log(Level.WARNING, "Sending event eventScreenshot failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            /* wrapFailEvent end */
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Sending event eventScreenshot failed on state " + this.state.getName() + " with no Fail-State set", e);
                setState(new ErrorState(this));
                return;
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "eventScreenshot");
        }

        public IAbstractState getState()
        {
            // Takes no lock, so when read from another thread while an event runs, it can return
            // the state from before or after that event's transition. It returns null until start
            // has run.
            return this.state;
        }

        /* non-javadoc:
         * Warning: Use this method only for the generated code. Do not use it inside action code!
         */
        public void setState(IAbstractState state)
        {
            // The new state is passed as a log parameter only when FINE is enabled, so the Object
            // array is built only for detailed logging.
            if (this.logger.isLoggable(Level.FINE))
            {
                this.logger.entering(this.GetType().ToString(), "setState", new Object[] { state });
            }
            else
            {
                this.logger.entering(this.GetType().ToString(), "setState");
            }
            // {
            if (state == null)
            {
                // Checked before the old state is touched, so a null argument leaves the current
                // state as it was and its exitState is not called. Inside an event method, this
                // ArgumentException is caught there and leads to ErrorState.
                throw new ArgumentException("state is null");
            }
            // Skipped when state is null. That happens on the call from start and on the recovery
            // call made below after an exitState failure.
            if (this.state != null)
            {
                try
                {
                    this.state.exitState();
                }
                catch (Exception e)
                {
                    this.logger.log(Level.WARNING, "Exit state failed on state " + this.state.getName() + " with no Fail-State set", e);
                    // Clearing state before the recursive call stops the nested setState from
                    // calling exitState again on the state that just failed. The requested state
                    // is dropped and never entered. Example: A is current, setState(B) is called
                    // and A.exitState throws; the warning is logged, state becomes null,
                    // ErrorState is entered, and B is never entered.
                    this.state = null;
                    setState(new ErrorState(this));
                    // Returning here skips both the assignment of the requested state and the
                    // exiting log.
                    return;
                }
            }
            // Assigned before enterState, so code running inside enterState sees the new state
            // through getState. A setState call made there begins by exiting this new state.
            this.state = state;
            try
            {
                this.state.enterState();
            }
            catch (Exception e)
            {
                this.logger.log(Level.WARNING, "Enter state failed on state " + state.getName() + " with no Fail-State set", e);
                // State is not reset here: the state that failed to enter is still current, so the
                // nested call runs its exitState before ErrorState is entered, and control then
                // falls through to the exiting log. Example: A is current, setState(B) is called
                // and B.enterState throws; B.exitState runs, then ErrorState.enterState.
                setState(new ErrorState(this));
            }
            // }
            this.logger.exiting(this.GetType().ToString(), "setState");
        }
    }
}
