/*
 * Forwards each terminal request to one of several backend instances chosen by a RoutingLogic.
 * Most requests and all property reads go to the route returned by routeDefault(). Transactions
 * are routed by routeTransaction, and the chosen backend is kept in resolveTrxBackend so that
 * commit, rollback and cancel reach that same backend. Alias requests are routed by the
 * transaction reference. Balance is sent to every supported route, and results collected in a
 * CollectBalanceResponses are merged into one notification once the collected count equals the
 * number of routes; BalanceAsync and the notifyBalanceCompleted override share that collection.
 */
using System;
using System.Collections.Generic;
using SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi.Backends
{
    /// <summary>
    /// Acts as a Backend itself, so callers use it in place of a single backend while it delegates
    /// to the backend instances that routingLogic returns.
    /// </summary>
    internal class BackendRouting : Backend
    {
        public static string LOGGER_NAME = "TimApi.Backend";

        /// <summary>
        /// Passed as the class name to every LogMethod call below, so log entries from this wrapper
        /// carry it.
        /// </summary>
        public static string CLASS_NAME = "SOLVEFEN.TimApi.BackendRouting";
        /// <summary>
        /// Built in the constructor from this instance and the backendType string, and used as the
        /// source of every route below.
        /// </summary>
        private RoutingLogic routingLogic;

        /// <summary>
        /// Created as a child of the terminal's logger under LOGGER_NAME.
        /// </summary>
        private Utility.Logger.Logger logger;

        // After a transaction start, this contains the backend instance that should be used for querying results
        private Backend resolveTrxBackend = null;

        // When multiple balances are ordered from multiple backends
        private CollectBalanceResponses collectBalanceResponse = null;

        /// <summary>
        /// The routing logic is built inside LogMethod, so its construction is logged under the
        /// "&lt;constructor&gt;" method name.
        /// </summary>
        public BackendRouting(Terminal terminal, string backendType) : base(terminal)
        {
            logger = new Utility.Logger.Logger(LOGGER_NAME, terminal.logger);

            logger.LogMethod(CLASS_NAME, "<constructor>", () =>
            {
                routingLogic = new RoutingLogic(this, backendType);
            });
        }

        /// <summary>
        /// Only routingLogic is disposed here, and resolveTrxBackend and collectBalanceResponse are
        /// left as they are.
        /// </summary>
        override public void Dispose()
        {
            logger.LogMethod(CLASS_NAME, "dispose", () =>
            {
                routingLogic.Dispose();
            });
        }

        /// <summary>
        /// Every property reads through the default route on each access, and any assignment
        /// through this wrapper throws ArgumentException.
        /// </summary>
        override public TerminalStatus TerminalStatus
        {
            get => routingLogic.routeDefault().TerminalStatus;
            set => throw new ArgumentException("Internal Use Only");
        }

        override public List<Brand> Brands
        {
            get => routingLogic.routeDefault().Brands;
            set => throw new ArgumentException("Internal Use Only");
        }

        override public Features Features
        {
            get => routingLogic.routeDefault().Features;
            set => throw new ArgumentException("Internal Use Only");
        }

        override public int ActSeqCounter
        {
            get => routingLogic.routeDefault().ActSeqCounter;
            set => throw new ArgumentException("Internal Use Only");
        }

        override public ConfigData ConfigData
        {
            get => routingLogic.routeDefault().ConfigData;
            set => throw new ArgumentException("Internal Use Only");
        }

        override public string TerminalId
        {
            get => routingLogic.routeDefault().TerminalId;
            set => throw new ArgumentException("Internal Use Only");
        }

        internal override void ActivateAsync()
        {
            routingLogic.routeDefault().ActivateAsync();
        }

        internal override void ApplicationInformationAsync()
        {
            routingLogic.routeDefault().ApplicationInformationAsync();
        }

        /// <summary>
        /// Sends a balance request to every supported route and merges the results, with one
        /// collection open at a time.
        /// </summary>
        internal override void BalanceAsync()
        {
            // A second call while a collection is still open throws RequestPending instead of
            // starting a new collection.
            if (collectBalanceResponse != null)
            {
                throw new TimException(ResultCode.RequestPending);
            }
            collectBalanceResponse = new CollectBalanceResponses();
            // A backend that throws TimException synchronously has that exception recorded in the
            // collection, and the loop goes on to the remaining routes.
            foreach (Backend eachBackend in routingLogic.getAllSupportedRoutes())
            {
                try
                {
                    eachBackend.BalanceAsync();
                }
                catch (TimException e)
                {
                    collectBalanceResponse.addException(e);
                }
            }
            // This check handles results that reach the collection during the loop; otherwise the
            // notifyBalanceCompleted override finishes the collection. For example, with three
            // routes, if getCollectedCount returns 3 here the merged response is sent now, and if
            // it returns 1, later notifications must bring it to 3.
            if (collectBalanceResponse.getCollectedCount() == routingLogic.getAllSupportedRoutes().Count)
            {
                // The field is cleared before notifying, so a new BalanceAsync started while the
                // completion is handled is not rejected, and later notifications pass straight
                // through to the base.
                CollectBalanceResponses collectBalanceResponseTmp = collectBalanceResponse;
                collectBalanceResponse = null;
                // The merged result is always reported with a null exception, and per-backend
                // failures stay inside the response built by createResponse.
                base.notifyBalanceCompleted(null, collectBalanceResponseTmp.createResponse(CounterType.Balance, 0));
            }
        }

        /// <summary>
        /// Goes to the backend of the last routed transaction, or to the default route when no
        /// transaction has been routed yet. Once set, resolveTrxBackend is only replaced by the
        /// next transaction routing.
        /// </summary>
        internal override void Cancel()
        {
            if (resolveTrxBackend == null)
                routingLogic.routeDefault().Cancel();
            else
                resolveTrxBackend.Cancel();
        }

        /// <summary>
        /// Uses the same target choice as the parameterless Cancel.
        /// </summary>
        internal override void Cancel(Boolean silent, Boolean retainCard)
        {
            if (resolveTrxBackend == null)
                routingLogic.routeDefault().Cancel(silent, retainCard);
            else
                resolveTrxBackend.Cancel(silent, retainCard);
        }

        internal override void ChangeSettingsAsync(List<Setting> settings)
        {
            routingLogic.routeDefault().ChangeSettingsAsync(settings);
        }

        /// <summary>
        /// A commit needs a backend chosen by an earlier transaction call, and without one it
        /// throws ApiFunctionDisallowed.
        /// </summary>
        internal override void CommitAsync()
        {
            if (resolveTrxBackend == null)
            {
                throw new TimException(ResultCode.ApiFunctionDisallowed);
            }
            resolveTrxBackend.CommitAsync();
        }

        /// <summary>
        /// Same precondition as the parameterless CommitAsync, and the amount is passed to the
        /// routed backend unchanged.
        /// </summary>
        internal override void CommitAsync(Amount amount)
        {
            if (resolveTrxBackend == null)
            {
                throw new TimException(ResultCode.ApiFunctionDisallowed);
            }
            resolveTrxBackend.CommitAsync(amount);
        }

        internal override void ConnectAsync()
        {
            routingLogic.routeDefault().ConnectAsync();
        }

        /// <summary>
        /// Counter requests go only to the default route, unlike BalanceAsync, which reaches every
        /// supported route.
        /// </summary>
        internal override void CounterRequestAsync(CounterType type)
        {
            routingLogic.routeDefault().CounterRequestAsync(type);
        }

        internal override void DeactivateAsync()
        {
            routingLogic.routeDefault().DeactivateAsync();
        }

        internal override void DisconnectAsync()
        {
            routingLogic.routeDefault().DisconnectAsync();
        }

        internal override void DccRatesAsync()
        {
            routingLogic.routeDefault().DccRatesAsync();
        }

        internal override void HardwareInformationAsync()
        {
            routingLogic.routeDefault().HardwareInformationAsync();
        }

        /// <summary>
        /// Transaction initialisation goes to the default route, not through routeTransaction, so
        /// it does not change resolveTrxBackend.
        /// </summary>
        internal override void InitTransactionAsync(Boolean displayAmount, Amount amount, Amount amountOther, FunctionHint? functionHint)
        {
            routingLogic.routeDefault().InitTransactionAsync(displayAmount, amount, amountOther, functionHint);
        }

        internal override void InitTransactionWithDialogAsync(Amount amount, Amount amountOther, FunctionHint? functionHint, ShowDialogRequest dialog)
        {
            routingLogic.routeDefault().InitTransactionWithDialogAsync(amount, amountOther, functionHint, dialog);
        }

        internal override void ClientIdentificationAsync()
        {
            routingLogic.routeDefault().ClientIdentificationAsync();
        }

        internal override void LoginAsync()
        {
            routingLogic.routeDefault().LoginAsync();
        }

        internal override void LogoutAsync()
        {
            routingLogic.routeDefault().LogoutAsync();
        }

        internal override void RebootAsync()
        {
            routingLogic.routeDefault().RebootAsync();
        }

        internal override void ReconciliationAsync()
        {
            routingLogic.routeDefault().ReconciliationAsync();
        }

        internal override void ReceiptRequestAsync(ReceiptRequestType receiptType)
        {
            routingLogic.routeDefault().ReceiptRequestAsync(receiptType);
        }

        internal override void TransactionInfoRequestAsync()
        {
            routingLogic.routeDefault().TransactionInfoRequestAsync();
        }

        internal override void ReconfigAsync()
        {
            routingLogic.routeDefault().ReconfigAsync();
        }

        internal override void ReconfigAsync(ReconfigParameters ReconfigParameters)
        {
            routingLogic.routeDefault().ReconfigAsync(ReconfigParameters);
        }

        /// <summary>
        /// Like CommitAsync, this needs a backend from an earlier transaction call and otherwise
        /// throws ApiFunctionDisallowed.
        /// </summary>
        internal override void RollbackAsync()
        {
            if (resolveTrxBackend == null)
            {
                throw new TimException(ResultCode.ApiFunctionDisallowed);
            }
            resolveTrxBackend.RollbackAsync();
        }

        internal override void SoftwareUpdateAsync()
        {
            routingLogic.routeDefault().SoftwareUpdateAsync();
        }

        internal override void SystemInformationAsync()
        {
            routingLogic.routeDefault().SystemInformationAsync();
        }

        /// <summary>
        /// Builds a TransactionRequest only so that routeTransaction can choose a backend from the
        /// terminal's TransactionData and the amount. The chosen backend still receives the
        /// original (type, amount) call.
        /// </summary>
        internal override void TransactionAsync(TransactionType type, Amount amount)
        {
            var tmpRequest = new TransactionRequest();
            tmpRequest.TransactionData = this.Terminal.TransactionData;
            tmpRequest.Amount = amount;
            // The route is stored before the backend is called, so resolveTrxBackend points at
            // this backend even if its TransactionAsync throws.
            resolveTrxBackend = routingLogic.routeTransaction(type, tmpRequest);
            resolveTrxBackend.TransactionAsync(type, amount);
        }

        /// <summary>
        /// The caller's request is used directly for routing and is then passed to the chosen
        /// backend.
        /// </summary>
        internal override void TransactionAsync(TransactionType type, TransactionRequest request)
        {
            resolveTrxBackend = routingLogic.routeTransaction(type, request);
            resolveTrxBackend.TransactionAsync(type, request);
        }

        /// <summary>
        /// The tip goes into AmountTip so that routing can take it into account alongside the
        /// amount.
        /// </summary>
        internal override void TransactionTipAsync(TransactionType type, Amount amount, Amount tipAmount)
        {
            var tmpRequest = new TransactionRequest();
            tmpRequest.TransactionData = this.Terminal.TransactionData;
            tmpRequest.Amount = amount;
            tmpRequest.AmountTip = tipAmount;
            resolveTrxBackend = routingLogic.routeTransaction(type, tmpRequest);
            resolveTrxBackend.TransactionTipAsync(type, amount, tipAmount);
        }

        /// <summary>
        /// The cashback amount goes into AmountOther of the routing request, and the backend
        /// receives the three original arguments.
        /// </summary>
        internal override void TransactionCashbackAsync(TransactionType type, Amount amount, Amount amountOther)
        {
            var tmpRequest = new TransactionRequest();
            tmpRequest.TransactionData = this.Terminal.TransactionData;
            tmpRequest.Amount = amount;
            tmpRequest.AmountOther = amountOther;
            resolveTrxBackend = routingLogic.routeTransaction(type, tmpRequest);
            resolveTrxBackend.TransactionCashbackAsync(type, amount, amountOther);
        }

        internal override void CloseReaderAsync()
        {
            routingLogic.routeDefault().CloseReaderAsync();
        }

        internal override void OpenReaderAsync()
        {
            routingLogic.routeDefault().OpenReaderAsync();
        }

        internal override void EjectCardAsync()
        {
            routingLogic.routeDefault().EjectCardAsync();
        }

        internal override void OpenMaintenanceWindowAsync()
        {
            routingLogic.routeDefault().OpenMaintenanceWindowAsync();
        }

        internal override void CloseMaintenanceWindowAsync()
        {
            routingLogic.routeDefault().CloseMaintenanceWindowAsync();
        }

        /// <summary>
        /// HoldCommit goes to the default route, even after a transaction was routed elsewhere,
        /// unlike CommitAsync.
        /// </summary>
        internal override void HoldCommit()
        {
            routingLogic.routeDefault().HoldCommit();
        }

        internal override void ActivateServiceMenuAsync()
        {
            routingLogic.routeDefault().ActivateServiceMenuAsync();
        }

        internal override void AmtAdjustment(Amount amount)
        {
            routingLogic.routeDefault().AmtAdjustment(amount);
        }

        internal override void AmtAdjustment(Amount amount, AmountDiscount amountDiscount, List<LoyaltyCoupon> loyaltyCouponList, List<LoyaltyInformation> loyaltyInformationList)
        {
            routingLogic.routeDefault().AmtAdjustment(amount, amountDiscount, loyaltyCouponList, loyaltyInformationList);
        }

        internal override void ChangeLanguage(string language)
        {
            routingLogic.routeDefault().ChangeLanguage(language);
        }

        internal override void OpenDialogModeAsync(bool silent)
        {
            routingLogic.routeDefault().OpenDialogModeAsync(silent);
        }

        internal override void CloseDialogModeAsync()
        {
            routingLogic.routeDefault().CloseDialogModeAsync();
        }

        internal override void ShowSignatureCaptureAsync(ShowSignatureCaptureRequest request)
        {
            routingLogic.routeDefault().ShowSignatureCaptureAsync(request);
        }

        internal override void ShowDialogAsync(ShowDialogRequest request)
        {
            routingLogic.routeDefault().ShowDialogAsync(request);
        }

        internal override void SendCardCommandAsync(List<CommandRequest> requests)
        {
            routingLogic.routeDefault().SendCardCommandAsync(requests);
        }

        /// <summary>
        /// Balance inquiry goes only to the default route and uses no collection, unlike
        /// BalanceAsync.
        /// </summary>
        internal override void BalanceInquiryAsync()
        {
            routingLogic.routeDefault().BalanceInquiryAsync();
        }

        internal override void PrintOnTerminalAsync(String ticketData)
        {
            routingLogic.routeDefault().PrintOnTerminalAsync(ticketData);
        }

        /// <summary>
        /// A null reference is rejected with ArgumentException before any routing.
        /// </summary>
        internal override void RequestAliasAsync(string solvefenTransRef)
        {
            if (solvefenTransRef == null)
            {
                throw new ArgumentException();
            }
            // The backend is chosen from the transaction reference by routeRequestAlias, not from
            // the default route or resolveTrxBackend.
            routingLogic.routeRequestAlias(solvefenTransRef).RequestAliasAsync(solvefenTransRef);

        }

        internal override void LoyaltyDataAsync(LoyaltyFunctionType functionType, string dataType, byte[] data, bool retainCard)
        {
            routingLogic.routeDefault().LoyaltyDataAsync(functionType, dataType, data, retainCard);
        }

        internal override void StartCheckoutAsync()
        {
            routingLogic.routeDefault().StartCheckoutAsync();
        }

        internal override void FinishCheckoutAsync()
        {
            routingLogic.routeDefault().FinishCheckoutAsync();
        }

        internal override void ProvideLoyaltyBasketAsync(List<LoyaltyItem> basket)
        {
            routingLogic.routeDefault().ProvideLoyaltyBasketAsync(basket);
        }

        internal override void ProvideVasResultAsync(VasResult result)
        {
            routingLogic.routeDefault().ProvideVasResultAsync(result);
        }

        internal override void DeviceMaintenanceAsync(MaintenanceType type)
        {
            routingLogic.routeDefault().DeviceMaintenanceAsync(type);
        }

        internal override void MobileTopupIssuerInfoAsync()
        {
            routingLogic.routeDefault().MobileTopupIssuerInfoAsync();
        }

        internal override void MobileTopupAsync(MobileTopupType type, MobileTopupValue value)
        {
            routingLogic.routeDefault().MobileTopupAsync(type, value);
        }

        internal override void Screenshot()
        {
            routingLogic.routeDefault().Screenshot();
        }

        internal override void ThirdPartyAppData(ThirdPartyAppPayload payload)
        {
            routingLogic.routeDefault().ThirdPartyAppData(payload);
        }

        internal override void AgeCheckAsync(long ageToCheck)
        {
            routingLogic.routeDefault().AgeCheckAsync(ageToCheck);
        }

        /// <summary>
        /// Receives balance results, adding them to the open collection or passing them through to
        /// the base when no collection is open.
        /// </summary>
        internal override void notifyBalanceCompleted(TimException exception, BalanceResponse data)
        {
            // Without an open collection this acts as a plain pass-through, which also covers
            // results arriving after a collection has been completed.
            if (collectBalanceResponse == null)
            {
                base.notifyBalanceCompleted(exception, data);
                return;
            }
            if (exception == null)
            {
                // A result with neither exception nor data is stored as an empty BalanceResponse,
                // so that backend still adds an entry to the collection.
                if (data == null)
                {
                    collectBalanceResponse.addResponse(new BalanceResponse(null, null, new List<TimException>()));
                }
                else
                {
                    collectBalanceResponse.addResponse(data);
                }
            }
            else
            {
                // Failures are stored in the collection instead of being reported at once, so the
                // other backends' results are still merged.
                collectBalanceResponse.addException(exception);
            }
            // Same completion rule as in BalanceAsync: once getCollectedCount equals the route
            // count, the field is cleared first and a single merged response goes to the base.
            if (collectBalanceResponse.getCollectedCount() == routingLogic.getAllSupportedRoutes().Count)
            {
                CollectBalanceResponses collectBalanceResponseTmp = collectBalanceResponse;
                collectBalanceResponse = null;
                base.notifyBalanceCompleted(null, collectBalanceResponseTmp.createResponse(CounterType.Balance, 0));
            }
        }
    }
}
