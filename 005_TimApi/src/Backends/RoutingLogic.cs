/*
 * Builds the set of backends for one BackendRouting and chooses which of them handles each
 * request. The constructor always creates a SIXml backend as the default. It adds an Ogone backend
 * only when backendType is "Ogone", and a Saferpay backend only when the three Saferpay settings
 * are all non-null. routeTransaction checks, in order, an omnichannel payment ID, a Saferpay
 * alias, SIX transaction reference rules and terminal reference rules, and falls back to the
 * default. Rule lists are searched in insertion order and the first match wins. Dispose disposes
 * every backend created here and clears all routes.
 */
using System;
using System.Collections.Generic;
using SOLVEFEN.TimApi.Utility.Logger;

namespace SOLVEFEN.TimApi.Backends
{
    internal class RoutingLogic
    {
        public static string LOGGER_NAME = "TimApi.Backend";
        public static string CLASS_NAME = "SIX.TimApi.RoutingLogic";

        /// <summary>
        /// Child logger tied to the terminal's logger, so routing messages follow the terminal's
        /// log configuration.
        /// </summary>
        private Logger logger;
        private Backend defaultBackend;
        /// <summary>
        /// Consulted by findRouteByRefNum when a request carries a terminal transaction reference.
        /// </summary>
        private List<RouteByReferenceNumber> routesRefNumber = new List<RouteByReferenceNumber>();
        private List<RouteBySixTrxRefNum> routesSixTrxRefNum = new List<RouteBySixTrxRefNum>();
        private List<RouteByOmnichannelPaymentId> routeOmnichannelPaymentId = new List<RouteByOmnichannelPaymentId>();
        private Backend routeSaferpayAlias = null;
        private Backend routeOgone = null;
        /// <summary>
        /// Every backend this object created, in creation order. Dispose relies on it to release
        /// them.
        /// </summary>
        private List<Backend> allSupportedRoutes = new List<Backend>();

        public RoutingLogic(BackendRouting backend, string backendType = "")
        {
            logger = new Logger(LOGGER_NAME, backend.Terminal.logger);
            logger.entering(CLASS_NAME, "<constructor>");
            var configuration = backend.Settings;

            // Added first, so the SIXml backend is always the first entry in allSupportedRoutes
            // and the fallback for every routing method.
            addSixmlRoute(backend);

            // The comparison is exact and case-sensitive. The default empty backendType skips
            // Ogone, and routeTransaction then rejects Ogone-prefixed payment IDs.
            if(backendType == "Ogone")
            {
                addOgoneRoute(backend);
            }

            // Only null counts as missing here, so empty strings still enable the Saferpay route.
            if ((configuration.SaferpayTerminalId != null)
                && (configuration.SaferpayCredentials != null)
                && (configuration.SaferpayCustomerId != null))
            {
                addSaferPayRoute(backend);
            }
            logger.exiting(CLASS_NAME, "<constructor>");
        }

        /// <summary>
        /// After this call routeDefault and every other routing method return null, because the
        /// default backend reference is cleared too.
        /// </summary>
        public void Dispose()
        {
            foreach (var route in allSupportedRoutes)
            {
                route.Dispose();
            }
            allSupportedRoutes.Clear();
            routeSaferpayAlias = null;
            routeOgone = null;
            routesSixTrxRefNum.Clear();
            routesRefNumber.Clear();
            routeOmnichannelPaymentId.Clear();
            defaultBackend = null;
        }

        private void addSixmlRoute(BackendRouting backend)
        {
            logger.info("Assign SIXml Route as Default Route");
            defaultBackend = new BackendSixml(backend.Terminal);
            // Each backend is given a reference back to the routing object that owns it.
            defaultBackend.BackendRouting = backend;
            allSupportedRoutes.Add(defaultBackend);
        }

        private void addSaferPayRoute(BackendRouting backend)
        {
            logger.info("Assign SaferPay as Alternate Route");
            var route = new BackendSaferpay(backend.Terminal);
            route.BackendRouting = backend;
            allSupportedRoutes.Add(route);
            routeSaferpayAlias = route;
            // This rule matches any SIX reference of Saferpay type, whatever the source, acquirer
            // or transaction type. Because it is added before the preference-based rules, it is
            // always found first for such references.
            routesSixTrxRefNum.Add(new RouteBySixTrxRefNum(null, -1,
                SixTransactionReference.ReferenceType.REFTYPE_SAFERPAY,
                null, route));

            var preferOmniChannel = backend.Terminal.Settings.PreferOmniChannel;
            // For these three types, a terminal that prefers omnichannel also sends plain
            // reference-number and combined SIX references to Saferpay. For example, a Credit with
            // a type-1 reference goes to Saferpay instead of SIXml.
            var checkOverwritableFunctions = new List<SOLVEFEN.TimApi.Constants.TransactionType>() {
                SOLVEFEN.TimApi.Constants.TransactionType.Credit,
                SOLVEFEN.TimApi.Constants.TransactionType.PurchaseReservation,
                SOLVEFEN.TimApi.Constants.TransactionType.CancelReservation,
            };
            foreach (var test in checkOverwritableFunctions)
            {
                if (preferOmniChannel.Contains(test))
                {
                    routesSixTrxRefNum.Add(new RouteBySixTrxRefNum(null, -1,
                        SixTransactionReference.ReferenceType.REFTYPE_REF_NUM,
                        test, route));
                    routesSixTrxRefNum.Add(new RouteBySixTrxRefNum(null, -1,
                        SixTransactionReference.ReferenceType.REFTYPE_COMBINED,
                        test, route));
                }
            }
        }

        private void addOgoneRoute(BackendRouting backend)
        {
            logger.info("Assign Ogone as Alternate Route");
            var route = new BackendOgone(backend.Terminal);
            route.BackendRouting = backend;
            allSupportedRoutes.Add(route);
            routeOgone = route;
            var preferOmniChannel = backend.Terminal.Settings.PreferOmniChannel;
            
            // One rule is added per transaction type that is both omnichannel-capable and
            // preferred by the terminal. Types not preferred get no Ogone rule.
            foreach (var omniTxType in OmnichannelReference.SupportedFunctions)
            {
                if(preferOmniChannel.Contains(omniTxType))
                {
                    routeOmnichannelPaymentId.Add(new RouteByOmnichannelPaymentId(null, -1,
                    OmnichannelReference.ReferenceType.REFTYPE_PAYMENT_ID, omniTxType, route));
                }
            }
        }

        public Backend routeDefault()
        {
            return defaultBackend;
        }

        /// <summary>
        /// A request without transaction data always goes to the default backend.
        /// </summary>
        public Backend routeTransaction(SOLVEFEN.TimApi.Constants.TransactionType type, TransactionRequest request)
        {
            var transactionData = request.TransactionData;
            if (transactionData != null)
            {
                if (routeOmnichannelPaymentId != null)
                {
                    // The omnichannel check is limited to Credit, FinalizePurchase and Purchase.
                    // Other types with a payment ID continue to the Saferpay and reference checks.
                    if (OmnichannelReference.SupportedFunctions.Contains(type))
                    {
                        if (transactionData.OmnichannelPaymentId != null)
                        {
                            var paymentId = transactionData.OmnichannelPaymentId;

                            // Returns null for unknown prefixes, which falls through to the later
                            // checks. A payment ID shorter than two characters throws here.
                            var omnichannelBackendType = OmnichannelReference.CheckPaymentIdForOmnichannelCompatibility(paymentId);
                            if (omnichannelBackendType != null)
                            {
                                switch (omnichannelBackendType)
                                {
                                    case "Ogone":
                                        {
                                            // An Ogone payment ID never falls back to another
                                            // backend. A missing Ogone route or setting raises
                                            // ArgumentException, checked in order: API key,
                                            // secret, host URL, then the request's merchant ID.
                                            // Null and empty values are both rejected.
                                            if (routeOgone == null)
                                            {
                                                throw new ArgumentException("Missing configuration-value for Omnichannel (no configuration parameter set)");
                                            }
                                            if (routeOgone.Settings.OmnichannelAPIKey == null || routeOgone.Settings.OmnichannelAPIKey == "")
                                            {
                                                throw new ArgumentException("Missing configuration-value for Omnichannel API Key");
                                            }
                                            if (routeOgone.Settings.OmnichannelAPISecret == null || routeOgone.Settings.OmnichannelAPISecret == "")
                                            {
                                                throw new ArgumentException("Missing configuration-value for Omnichannel API Secret");
                                            }
                                            if (routeOgone.Settings.OmnichannelHostURL == null || routeOgone.Settings.OmnichannelHostURL == "")
                                            {
                                                throw new ArgumentException("Missing configuration-value for Omnichannel host URL");
                                            }
                                            if (transactionData.OmnichannelMerchantId == null || transactionData.OmnichannelMerchantId == "")
                                            {
                                                throw new ArgumentException("Missing configuration-value for Omnichannel merchant ID");
                                            }
                                            return routeOgone;
                                        }
                                }
                            }                            
                        }
                    }
                }
                // An alias wins over any SIX or terminal reference, for every transaction type,
                // but only when Saferpay is configured.
                if ((transactionData.SaferpayAlias != null) && (routeSaferpayAlias != null))
                {
                    return routeSaferpayAlias;
                }
                if (transactionData.SixTrxRefNum != null)
                {
                    // A malformed reference makes the SixTransactionReference constructor throw,
                    // and the exception is not caught here. If no rule matches, the terminal
                    // reference is tried next.
                    var backend = findRouteBySixTrxRefNum(new SixTransactionReference(transactionData.SixTrxRefNum), type);
                    if (backend != null)
                    {
                        return backend;
                    }
                }
                if (transactionData.TrmTransRef != null)
                {
                    var backend = findRouteByRefNum(new TrmTransRef(transactionData.TrmTransRef));
                    if (backend != null)
                    {
                        return backend;
                    }
                }
            }
            // Also reached when the request has data but none of the checks above selected a
            // backend.
            return defaultBackend;
        }

        /// <summary>
        /// No transaction type is passed, so type-restricted Saferpay rules also match. For
        /// example, "1:5:3:abc" parses as a Saferpay-type reference and routes to Saferpay if
        /// configured, otherwise to the default.
        /// </summary>
        public Backend routeSixTransRef(string sixTransRef)
        {
            var backend = findRouteBySixTrxRefNum(new SixTransactionReference(sixTransRef), null);
            if (backend != null)
            {
                return backend;
            }
            return defaultBackend;
        }

        /// <summary>
        /// Saferpay when it is configured, otherwise the default backend.
        /// </summary>
        public Backend routeRequestAlias(string sixTransRef)
        {
            if (routeSaferpayAlias != null)
            {
                return routeSaferpayAlias;
            }
            return defaultBackend;
        }

        /// <summary>
        /// Returns the internal list, so changes made by the caller affect Dispose.
        /// </summary>
        public List<Backend> getAllSupportedRoutes()
        {
            return allSupportedRoutes;
        }

        /// <summary>
        /// Returns the backend of the first rule that matches, in the order rules were added, or
        /// null if none does.
        /// </summary>
        protected Backend findRouteBySixTrxRefNum(SixTransactionReference sixTrxRefNum, SOLVEFEN.TimApi.Constants.TransactionType? type)
        {
            foreach (var route in routesSixTrxRefNum)
            {
                if (route.matches(sixTrxRefNum, type))
                {
                    return route.Backend;
                }
            }
            return null;
        }

        protected Backend findRouteByRefNum(TrmTransRef referenceNumber)
        {
            foreach (var route in routesRefNumber)
            {
                if (route.matches(referenceNumber))
                {
                    return route.getBackend();
                }
            }
            return null;
        }
    }
}
