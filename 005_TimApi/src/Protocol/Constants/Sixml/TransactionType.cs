/*
 * Translates between the library's TransactionType constants and the exact text the sixml protocol
 * uses for them, in both directions, through two static dictionaries filled once when the class is
 * first used. Outgoing values go through convert(TransactionType). Incoming text goes through
 * convert(string) when unmatched text should fail loudly, or through convertIfValid when it should
 * fall back to Unknown. The two maps mirror each other and are kept in step by hand, each holding
 * the same 29 pairs. Beyond that shared lookup data there is no state and no required call order.
 */
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    /// <summary>
    /// Converts a TransactionType to and from it's sixml string representation
    /// </summary>
    public static class TransactionType
    {
		/// <summary>
		/// Outgoing map from constant to protocol text. Unknown has no entry, so it can never be
		/// sent. A new enum member needs an entry here and a matching one in protocol2TimApi with
		/// the same string, or one direction of conversion throws. A repeated key in this
		/// initializer throws while the class is being initialized, which makes every member of the
		/// class unusable.
		/// </summary>
		private static Dictionary<SOLVEFEN.TimApi.Constants.TransactionType, string> timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.TransactionType, string>()
		{
			{ SOLVEFEN.TimApi.Constants.TransactionType.Purchase, "Purchase" },
			{ SOLVEFEN.TimApi.Constants.TransactionType.Credit, "Credit" },
			{ SOLVEFEN.TimApi.Constants.TransactionType.Reversal, "Reversal" },
			{ SOLVEFEN.TimApi.Constants.TransactionType.PreAuthorization, "PreAuthorization" },
			{ SOLVEFEN.TimApi.Constants.TransactionType.FinalizePurchase, "FinalizePurchase" },
			{ SOLVEFEN.TimApi.Constants.TransactionType.DebtRecovery, "DebtRecovery" },
			{ SOLVEFEN.TimApi.Constants.TransactionType.CashAdvance, "CashAdvance" },
			{ SOLVEFEN.TimApi.Constants.TransactionType.PurchaseForcedAcceptance, "PurchaseForcedAcceptance" },
			{ SOLVEFEN.TimApi.Constants.TransactionType.PurchaseWithCashback, "PurchaseWithCashback" },
			{ SOLVEFEN.TimApi.Constants.TransactionType.PurchasePhoneAuthorized, "PurchasePhoneAuthorized" },
			{ SOLVEFEN.TimApi.Constants.TransactionType.PurchasePhoneOrdered, "PurchasePhoneOrdered" },
			{ SOLVEFEN.TimApi.Constants.TransactionType.PurchaseMailOrdered, "PurchaseMailOrdered" },
			{ SOLVEFEN.TimApi.Constants.TransactionType.AccountVerification, "AccountVerification" },
			{ SOLVEFEN.TimApi.Constants.TransactionType.Giro, "Giro" },
			{ SOLVEFEN.TimApi.Constants.TransactionType.Combined, "Combined" },
			{ SOLVEFEN.TimApi.Constants.TransactionType.AuthorizeCredit, "AuthorizeCredit" },
			{ SOLVEFEN.TimApi.Constants.TransactionType.AuthorizeDeposit, "AuthorizeDeposit" },
			{ SOLVEFEN.TimApi.Constants.TransactionType.Reservation, "Reservation" },
			{ SOLVEFEN.TimApi.Constants.TransactionType.AdjustReservation, "AdjustReservation" },
			{ SOLVEFEN.TimApi.Constants.TransactionType.CancelReservation, "CancelReservation" },
			{ SOLVEFEN.TimApi.Constants.TransactionType.PurchaseReservation, "PurchaseReservation" },
			{ SOLVEFEN.TimApi.Constants.TransactionType.PurchaseReservationPhoneAuthorized, "PurchaseReservationPhoneAuthorized" },
			{ SOLVEFEN.TimApi.Constants.TransactionType.LoadVoucher, "LoadVoucher" },
			{ SOLVEFEN.TimApi.Constants.TransactionType.CollectPoints, "CollectPoints" },
			{ SOLVEFEN.TimApi.Constants.TransactionType.Funding, "Funding" },
			{ SOLVEFEN.TimApi.Constants.TransactionType.Refunding, "Refunding" },
			{ SOLVEFEN.TimApi.Constants.TransactionType.Load, "Load" },
			{ SOLVEFEN.TimApi.Constants.TransactionType.Unload, "Unload" },
			{ SOLVEFEN.TimApi.Constants.TransactionType.ActivateCard, "ActivateCard" },
		};
		
		/// <summary>
		/// Incoming map keyed by the exact protocol text. It uses the default string comparer, so
		/// lookups are ordinal and case-sensitive: "Purchase" finds Purchase, but "purchase" or "
		/// Purchase" finds nothing.
		/// </summary>
		private static Dictionary<string, SOLVEFEN.TimApi.Constants.TransactionType> protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.TransactionType>()
		{
			{ "Purchase", SOLVEFEN.TimApi.Constants.TransactionType.Purchase },
			{ "Credit", SOLVEFEN.TimApi.Constants.TransactionType.Credit },
			{ "Reversal", SOLVEFEN.TimApi.Constants.TransactionType.Reversal },
			{ "PreAuthorization", SOLVEFEN.TimApi.Constants.TransactionType.PreAuthorization },
			{ "FinalizePurchase", SOLVEFEN.TimApi.Constants.TransactionType.FinalizePurchase },
			{ "DebtRecovery", SOLVEFEN.TimApi.Constants.TransactionType.DebtRecovery },
			{ "CashAdvance", SOLVEFEN.TimApi.Constants.TransactionType.CashAdvance },
			{ "PurchaseForcedAcceptance", SOLVEFEN.TimApi.Constants.TransactionType.PurchaseForcedAcceptance },
			{ "PurchaseWithCashback", SOLVEFEN.TimApi.Constants.TransactionType.PurchaseWithCashback },
			{ "PurchasePhoneAuthorized", SOLVEFEN.TimApi.Constants.TransactionType.PurchasePhoneAuthorized },
			{ "PurchasePhoneOrdered", SOLVEFEN.TimApi.Constants.TransactionType.PurchasePhoneOrdered },
			{ "PurchaseMailOrdered", SOLVEFEN.TimApi.Constants.TransactionType.PurchaseMailOrdered },
			{ "AccountVerification", SOLVEFEN.TimApi.Constants.TransactionType.AccountVerification },
			{ "Giro", SOLVEFEN.TimApi.Constants.TransactionType.Giro },
			{ "Combined", SOLVEFEN.TimApi.Constants.TransactionType.Combined },
			{ "AuthorizeCredit", SOLVEFEN.TimApi.Constants.TransactionType.AuthorizeCredit },
			{ "AuthorizeDeposit", SOLVEFEN.TimApi.Constants.TransactionType.AuthorizeDeposit },
			{ "Reservation", SOLVEFEN.TimApi.Constants.TransactionType.Reservation },
			{ "AdjustReservation", SOLVEFEN.TimApi.Constants.TransactionType.AdjustReservation },
			{ "CancelReservation", SOLVEFEN.TimApi.Constants.TransactionType.CancelReservation },
			{ "PurchaseReservation", SOLVEFEN.TimApi.Constants.TransactionType.PurchaseReservation },
			{ "PurchaseReservationPhoneAuthorized", SOLVEFEN.TimApi.Constants.TransactionType.PurchaseReservationPhoneAuthorized },
			{ "LoadVoucher", SOLVEFEN.TimApi.Constants.TransactionType.LoadVoucher },
			{ "CollectPoints", SOLVEFEN.TimApi.Constants.TransactionType.CollectPoints },
			{ "Funding", SOLVEFEN.TimApi.Constants.TransactionType.Funding },
			{ "Refunding", SOLVEFEN.TimApi.Constants.TransactionType.Refunding },
			{ "Load", SOLVEFEN.TimApi.Constants.TransactionType.Load },
			{ "Unload", SOLVEFEN.TimApi.Constants.TransactionType.Unload },
			{ "ActivateCard", SOLVEFEN.TimApi.Constants.TransactionType.ActivateCard },
		};
		
		/// <summary>
		/// Returns the sixml string representation of the transaction type
		/// </summary>
		/// <param name="value">the value to convert</param>
		/// <returns>the converted value</returns>
        public static string convert(SOLVEFEN.TimApi.Constants.TransactionType value)
        {
            // The indexer throws KeyNotFoundException for any constant without an entry. That
            // includes Unknown and any integer cast to the enum that is not listed in the map.
            return timApi2Protocol[value]; 
        }
        
        /// <summary>
        /// Returns the TransactionType constant from the given sixml string representation
        /// </summary>
        /// <param name="value">the value to convert</param>
        /// <returns>the converted value</returns>
        public static SOLVEFEN.TimApi.Constants.TransactionType convert(string value)
        {
            // Strict lookup that throws KeyNotFoundException for unmatched text and
            // ArgumentNullException for null. Use it only where an unrecognised transaction type
            // should abort processing.
            return protocol2TimApi[value];
        }
        
        /// <summary>
        /// Returns the TransactionType constant from the given sixml string representation or Unknown if the string is invalid.
        /// </summary>
        /// <param name="value">the value to convert</param>
        /// <returns>the converted value</returns>
        public static SOLVEFEN.TimApi.Constants.TransactionType convertIfValid(string value)
        {
            // Null is tested first because ContainsKey throws ArgumentNullException on a null key,
            // and the short-circuiting || keeps null from reaching it.
            if (value == null || !protocol2TimApi.ContainsKey(value)) {
                // Null, empty, miscased or unlisted text all end here; for example "Refund"
                // returns Unknown instead of throwing.
                return SOLVEFEN.TimApi.Constants.TransactionType.Unknown;
            }
            
            // This second lookup cannot miss, because the key was just checked and nothing in this
            // class changes the map after initialization.
            return protocol2TimApi[value];
        }
        
    } // Close TransactionType class
} // Close SIX.TimApi.Protocol.Constants.Sixml namespace
