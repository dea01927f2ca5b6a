/*
 * Translates the ReceiptType enum to and from the strings used for it in protocol messages. The
 * static constructor fills two dictionaries with the same 28 pairs in opposite directions, and
 * each string equals the member's name. Outgoing values pass through convert(enum). Incoming
 * strings go through convert(string), which throws on anything unlisted, or through
 * convertIfValid, which maps it to Unknown. Neither table is changed after construction, so all
 * methods are pure lookups.
 */
using System.Collections.Generic;
using SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    public static class ReceiptType
    {
        /// <summary>
        /// Forward table; every member passed to convert(enum) must have an entry here, and Unknown
        /// has none.
        /// </summary>
        private static Dictionary<SOLVEFEN.TimApi.Constants.ReceiptType, string> timApi2Protocol;
        /// <summary>
        /// Reverse table; lookups use the default ordinal, case-sensitive string comparer, so only
        /// the exact spellings below match.
        /// </summary>
        private static Dictionary<string, SOLVEFEN.TimApi.Constants.ReceiptType> protocol2TimApi;

        /// <summary>
        /// The two blocks below must list the same pairs. They share an order only for readability,
        /// because dictionary lookup does not depend on insertion order.
        /// </summary>
        static ReceiptType()
        {
            // Adding a receipt type requires a new enum member plus one Add here and one in the
            // reverse block. Add throws ArgumentException on a repeated key, which would abort the
            // static constructor and leave every method of this class throwing
            // TypeInitializationException.
            timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.ReceiptType, string>();
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptType.ActivateCard,"ActivateCard");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptType.AdjustReservation,"AdjustReservation");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptType.BalanceInquiry,"BalanceInquiry");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptType.CashAdvance,"CashAdvance");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptType.CancelReservation,"CancelReservation");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptType.Credit,"Credit");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptType.ConfirmReservation,"ConfirmReservation");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptType.FinalizePurchase,"FinalizePurchase");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptType.Load,"Load");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptType.PreAuthorization,"PreAuthorization");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptType.Purchase,"Purchase");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptType.PurchaseForcedAcceptance,"PurchaseForcedAcceptance");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptType.PurchaseMailOrdered,"PurchaseMailOrdered");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptType.PurchasePhoneAuthorized,"PurchasePhoneAuthorized");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptType.PurchasePhoneOrdered,"PurchasePhoneOrdered");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptType.PurchaseReservation,"PurchaseReservation");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptType.PurchaseWithCashback,"PurchaseWithCashback");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptType.Reservation,"Reservation");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptType.Reversal,"Reversal");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptType.Giro,"Giro");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptType.Combined,"Combined");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptType.AuthorizeCredit,"AuthorizeCredit");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptType.AuthorizeDeposit,"AuthorizeDeposit");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptType.ClientIdRequest,"ClientIdRequest");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptType.AccountVerification,"AccountVerification");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptType.Funding,"Funding");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptType.Refunding,"Refunding");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptType.Unload,"Unload");

            // A name present here but missing from the forward block would parse from a message,
            // yet throw when sent back with convert(enum).
            protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.ReceiptType>();
            protocol2TimApi.Add("ActivateCard",SOLVEFEN.TimApi.Constants.ReceiptType.ActivateCard);
            protocol2TimApi.Add("AdjustReservation",SOLVEFEN.TimApi.Constants.ReceiptType.AdjustReservation);
            protocol2TimApi.Add("BalanceInquiry",SOLVEFEN.TimApi.Constants.ReceiptType.BalanceInquiry);
            protocol2TimApi.Add("CashAdvance",SOLVEFEN.TimApi.Constants.ReceiptType.CashAdvance);
            protocol2TimApi.Add("CancelReservation",SOLVEFEN.TimApi.Constants.ReceiptType.CancelReservation);
            protocol2TimApi.Add("Credit",SOLVEFEN.TimApi.Constants.ReceiptType.Credit);
            protocol2TimApi.Add("ConfirmReservation",SOLVEFEN.TimApi.Constants.ReceiptType.ConfirmReservation);
            protocol2TimApi.Add("FinalizePurchase",SOLVEFEN.TimApi.Constants.ReceiptType.FinalizePurchase);
            protocol2TimApi.Add("Load",SOLVEFEN.TimApi.Constants.ReceiptType.Load);
            protocol2TimApi.Add("PreAuthorization",SOLVEFEN.TimApi.Constants.ReceiptType.PreAuthorization);
            protocol2TimApi.Add("Purchase",SOLVEFEN.TimApi.Constants.ReceiptType.Purchase);
            protocol2TimApi.Add("PurchaseForcedAcceptance",SOLVEFEN.TimApi.Constants.ReceiptType.PurchaseForcedAcceptance);
            protocol2TimApi.Add("PurchaseMailOrdered",SOLVEFEN.TimApi.Constants.ReceiptType.PurchaseMailOrdered);
            protocol2TimApi.Add("PurchasePhoneAuthorized",SOLVEFEN.TimApi.Constants.ReceiptType.PurchasePhoneAuthorized);
            protocol2TimApi.Add("PurchasePhoneOrdered",SOLVEFEN.TimApi.Constants.ReceiptType.PurchasePhoneOrdered);
            protocol2TimApi.Add("PurchaseReservation",SOLVEFEN.TimApi.Constants.ReceiptType.PurchaseReservation);
            protocol2TimApi.Add("PurchaseWithCashback",SOLVEFEN.TimApi.Constants.ReceiptType.PurchaseWithCashback);
            protocol2TimApi.Add("Reservation",SOLVEFEN.TimApi.Constants.ReceiptType.Reservation);
            protocol2TimApi.Add("Reversal",SOLVEFEN.TimApi.Constants.ReceiptType.Reversal);
            protocol2TimApi.Add("Giro",SOLVEFEN.TimApi.Constants.ReceiptType.Giro);
            protocol2TimApi.Add("Combined",SOLVEFEN.TimApi.Constants.ReceiptType.Combined);
            protocol2TimApi.Add("AuthorizeCredit",SOLVEFEN.TimApi.Constants.ReceiptType.AuthorizeCredit);
            protocol2TimApi.Add("AuthorizeDeposit",SOLVEFEN.TimApi.Constants.ReceiptType.AuthorizeDeposit);
            protocol2TimApi.Add("ClientIdRequest",SOLVEFEN.TimApi.Constants.ReceiptType.ClientIdRequest);
            protocol2TimApi.Add("AccountVerification",SOLVEFEN.TimApi.Constants.ReceiptType.AccountVerification);
            protocol2TimApi.Add("Funding",SOLVEFEN.TimApi.Constants.ReceiptType.Funding);
            protocol2TimApi.Add("Refunding",SOLVEFEN.TimApi.Constants.ReceiptType.Refunding);
            protocol2TimApi.Add("Unload",SOLVEFEN.TimApi.Constants.ReceiptType.Unload);
        }

        /// <summary>
        /// Example: convert(PurchaseWithCashback) returns "PurchaseWithCashback", while
        /// convert(Unknown) throws KeyNotFoundException.
        /// </summary>
        public static string convert(SOLVEFEN.TimApi.Constants.ReceiptType value)
        {
            return timApi2Protocol[value];
        }

        /// <summary>
        /// Strict parse for callers that treat an unlisted string as an error. convert("Refunding")
        /// returns Refunding, convert("Refund") throws KeyNotFoundException, and a null argument
        /// throws ArgumentNullException.
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.ReceiptType convert(string value)
        {
            // Indexes the reverse table directly, so no Unknown fallback is applied here.
            return protocol2TimApi[value];
        }

        /// <summary>
        /// Lenient parse: null is checked first because ContainsKey would throw on it. "Refund",
        /// "refunding" and null all return Unknown, so callers can detect an unrecognised receipt
        /// type without exception handling.
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.ReceiptType convertIfValid(string value)
        {
            if (value == null || !protocol2TimApi.ContainsKey(value)) {
                return SOLVEFEN.TimApi.Constants.ReceiptType.Unknown;
            } else {
                // Reached only when the key is known, so this indexer cannot throw.
                return protocol2TimApi[value];
            }
        }
    }
}
