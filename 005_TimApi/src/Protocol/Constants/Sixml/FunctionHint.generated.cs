/*
 * Converts between function hint constants and the protocol's string names in both directions,
 * using two tables that the static constructor fills once. The strict convert overloads index the
 * tables directly and throw on anything missing. convertIfValid first checks that the string is
 * present and falls back to the Unknown constant, so it can be used on strings received from the
 * protocol side. Unknown itself has no entry in either table, which means it cannot be turned back
 * into a string.
 */
using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    public static class FunctionHint
    {
        private static Dictionary<SOLVEFEN.TimApi.Constants.FunctionHint, String> timApi2Protocol =
            new Dictionary<SOLVEFEN.TimApi.Constants.FunctionHint, String>();

        private static Dictionary<String, SOLVEFEN.TimApi.Constants.FunctionHint> protocol2TimApi =
            new Dictionary<String, SOLVEFEN.TimApi.Constants.FunctionHint>();

        /// <summary>
        /// Every protocol string here is spelled the same as its constant's member name. A new hint
        /// must be added to both tables with matching text; a repeated key makes Add throw and the
        /// type fail to initialize.
        /// </summary>
        static FunctionHint()
        {
            // The two tables must stay exact mirrors; a constant present in only one of them would
            // convert in one direction and throw in the other.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FunctionHint.Purchase, "Purchase");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FunctionHint.Credit, "Credit");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FunctionHint.Reversal, "Reversal");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FunctionHint.PreAuthorization,
                "PreAuthorization");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FunctionHint.FinalizePurchase,
                "FinalizePurchase");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FunctionHint.CashAdvance, "CashAdvance");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FunctionHint.PurchaseForcedAcceptance,
                "PurchaseForcedAcceptance");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FunctionHint.PurchaseWithCashback,
                "PurchaseWithCashback");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FunctionHint.PurchasePhoneAuthorized,
                "PurchasePhoneAuthorized");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FunctionHint.PurchasePhoneOrdered,
                "PurchasePhoneOrdered");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FunctionHint.PurchaseMailOrdered,
                "PurchaseMailOrdered");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FunctionHint.AccountVerification,
                "AccountVerification");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FunctionHint.Giro, "Giro");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FunctionHint.Combined, "Combined");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FunctionHint.AuthorizeCredit, "AuthorizeCredit");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FunctionHint.AuthorizeDeposit,
                "AuthorizeDeposit");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FunctionHint.Reservation, "Reservation");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FunctionHint.LoadVoucher, "LoadVoucher");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FunctionHint.CollectPoints, "CollectPoints");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FunctionHint.Load, "Load");

            // The string keys use the default comparer, so matching is exact and case-sensitive.
            protocol2TimApi.Add("Purchase", SOLVEFEN.TimApi.Constants.FunctionHint.Purchase);
            protocol2TimApi.Add("Credit", SOLVEFEN.TimApi.Constants.FunctionHint.Credit);
            protocol2TimApi.Add("Reversal", SOLVEFEN.TimApi.Constants.FunctionHint.Reversal);
            protocol2TimApi.Add("PreAuthorization", SOLVEFEN.TimApi.Constants.FunctionHint.PreAuthorization);
            protocol2TimApi.Add("FinalizePurchase",
                SOLVEFEN.TimApi.Constants.FunctionHint.FinalizePurchase);
            protocol2TimApi.Add("CashAdvance", SOLVEFEN.TimApi.Constants.FunctionHint.CashAdvance);
            protocol2TimApi.Add("PurchaseForcedAcceptance",
                SOLVEFEN.TimApi.Constants.FunctionHint.PurchaseForcedAcceptance);
            protocol2TimApi.Add("PurchaseWithCashback",
                SOLVEFEN.TimApi.Constants.FunctionHint.PurchaseWithCashback);
            protocol2TimApi.Add("PurchasePhoneAuthorized",
                SOLVEFEN.TimApi.Constants.FunctionHint.PurchasePhoneAuthorized);
            protocol2TimApi.Add("PurchasePhoneOrdered",
                SOLVEFEN.TimApi.Constants.FunctionHint.PurchasePhoneOrdered);
            protocol2TimApi.Add("PurchaseMailOrdered",
                SOLVEFEN.TimApi.Constants.FunctionHint.PurchaseMailOrdered);
            protocol2TimApi.Add("AccountVerification",
                SOLVEFEN.TimApi.Constants.FunctionHint.AccountVerification);
            protocol2TimApi.Add("Giro", SOLVEFEN.TimApi.Constants.FunctionHint.Giro);
            protocol2TimApi.Add("Combined", SOLVEFEN.TimApi.Constants.FunctionHint.Combined);
            protocol2TimApi.Add("AuthorizeCredit", SOLVEFEN.TimApi.Constants.FunctionHint.AuthorizeCredit);
            protocol2TimApi.Add("AuthorizeDeposit",
                SOLVEFEN.TimApi.Constants.FunctionHint.AuthorizeDeposit);
            protocol2TimApi.Add("Reservation", SOLVEFEN.TimApi.Constants.FunctionHint.Reservation);
            protocol2TimApi.Add("LoadVoucher", SOLVEFEN.TimApi.Constants.FunctionHint.LoadVoucher);
            protocol2TimApi.Add("CollectPoints", SOLVEFEN.TimApi.Constants.FunctionHint.CollectPoints);
            protocol2TimApi.Add("Load", SOLVEFEN.TimApi.Constants.FunctionHint.Load);
        }

        /// <exception cref="T:System.Collections.Generic.KeyNotFoundException">The value does not exist</exception>
        public static String convert(SOLVEFEN.TimApi.Constants.FunctionHint value)
        {
            // Throws for any constant without an entry, Unknown included, because this is a plain
            // indexer lookup.
            return timApi2Protocol[value];
        }

        /// <exception cref="T:System.ArgumentNullException">value is null</exception>
        /// <exception cref="T:System.Collections.Generic.KeyNotFoundException">The value does not exist</exception>
        public static SOLVEFEN.TimApi.Constants.FunctionHint convert(String value)
        {
            // Because matching is exact, "purchase" or "Purchase " throws here even though
            // "Purchase" converts.
            return protocol2TimApi[value];
        }

        /// <summary>
        /// If the given string value is convertable to a TimApi constant, the converted value is returned, otherwise the unknown
        /// value is returned.
        /// <param name="value">value to convert (can be null)</param>
        /// <returns>converted TimApi constant</returns>
        /// <since>3.22.0</since>
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.FunctionHint convertIfValid(String value)
        {
            // The null check has to come first because ContainsKey would throw
            // ArgumentNullException for a null key. Example: "CashAdvance" returns CashAdvance,
            // while "cashadvance" or null returns Unknown.
            if (value == null || !protocol2TimApi.ContainsKey(value))
            {
                // Callers must handle Unknown themselves; passing it on to convert(FunctionHint)
                // throws KeyNotFoundException.
                return SOLVEFEN.TimApi.Constants.FunctionHint.Unknown;
            }
            // At this point the key is known to be present, so this lookup cannot throw.
            return protocol2TimApi[value];
        }
    }
}
