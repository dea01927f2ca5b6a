/*
 * Converts function identifiers between Function.Enum values and their sixml protocol strings. Two
 * dictionaries, one for each direction, are built by static field initializers, and the two
 * convert overloads look a value up in one of them. Every protocol string is identical to its
 * member's name: Purchase maps to "Purchase" and back. Unknown appears in neither table.
 */
using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    /// <summary>
    /// Converts a Function to and from it's sixml string representation
    /// </summary>
    public static class Function
    {
		/// <summary>
		/// Numbers are explicit, from Unknown = 0 to VasInfo = 42, so inserting a member in
		/// alphabetical order means renumbering every later one. The compiler doesn't reject a gap
		/// or a repeated number.
		/// </summary>
		public enum Enum
		{
			Unknown = 0,
			AccountVerification = 1,
			ActivateCard = 2,
			AdjustReservation = 3,
			AuthorizeCredit = 4,
			AuthorizeDeposit = 5,
			CancelReservation = 6,
			CashAdvance = 7,
			CollectPoints = 8,
			Combined = 9,
			ConfigurationChanged = 10,
			Credit = 11,
			DebtRecovery = 12,
			DeferredAuth = 13,
			Error = 14,
			FeatureRequest = 15,
			FinalizePurchase = 16,
			Funding = 17,
			Giro = 18,
			KeepAlive = 19,
			KeyPress = 20,
			LicenseChanged = 21,
			Load = 22,
			LoadVoucher = 23,
			MobileTopupPurchase = 24,
			MobileTopupReversal = 25,
			PreAuthorization = 26,
			Purchase = 27,
			PurchaseForcedAcceptance = 28,
			PurchaseMailOrdered = 29,
			PurchasePhoneAuthorized = 30,
			PurchasePhoneOrdered = 31,
			PurchaseReservation = 32,
			PurchaseReservationPhoneAuthorized = 33,
			PurchaseWithCashback = 34,
			Refunding = 35,
			Reservation = 36,
			Reversal = 37,
			Screenshot = 38,
			TerminalStatus = 39,
			ThirdPartyAppData = 40,
			Unload = 41,
			VasInfo = 42
		}
		
		/// <summary>
		/// Filled by a collection initializer when the type is first initialised. Each entry calls
		/// Add, so a repeated key throws and leaves Function unusable, with every access throwing
		/// TypeInitializationException. All 42 members from AccountVerification to VasInfo are
		/// present; Unknown is not.
		/// </summary>
		private static Dictionary<Function.Enum, string> timApi2Protocol = new Dictionary<Function.Enum, string>()
		{
			{ Function.Enum.AccountVerification, "AccountVerification" },
			{ Function.Enum.ActivateCard, "ActivateCard" },
			{ Function.Enum.AdjustReservation, "AdjustReservation" },
			{ Function.Enum.AuthorizeCredit, "AuthorizeCredit" },
			{ Function.Enum.AuthorizeDeposit, "AuthorizeDeposit" },
			{ Function.Enum.CancelReservation, "CancelReservation" },
			{ Function.Enum.CashAdvance, "CashAdvance" },
			{ Function.Enum.CollectPoints, "CollectPoints" },
			{ Function.Enum.Combined, "Combined" },
			{ Function.Enum.ConfigurationChanged, "ConfigurationChanged" },
			{ Function.Enum.Credit, "Credit" },
			{ Function.Enum.DebtRecovery, "DebtRecovery" },
			{ Function.Enum.DeferredAuth, "DeferredAuth" },
			{ Function.Enum.Error, "Error" },
			{ Function.Enum.FeatureRequest, "FeatureRequest" },
			{ Function.Enum.FinalizePurchase, "FinalizePurchase" },
			{ Function.Enum.Funding, "Funding" },
			{ Function.Enum.Giro, "Giro" },
			{ Function.Enum.KeepAlive, "KeepAlive" },
			{ Function.Enum.KeyPress, "KeyPress" },
			{ Function.Enum.LicenseChanged, "LicenseChanged" },
			{ Function.Enum.Load, "Load" },
			{ Function.Enum.LoadVoucher, "LoadVoucher" },
			{ Function.Enum.MobileTopupPurchase, "MobileTopupPurchase" },
			{ Function.Enum.MobileTopupReversal, "MobileTopupReversal" },
			{ Function.Enum.PreAuthorization, "PreAuthorization" },
			{ Function.Enum.Purchase, "Purchase" },
			{ Function.Enum.PurchaseForcedAcceptance, "PurchaseForcedAcceptance" },
			{ Function.Enum.PurchaseMailOrdered, "PurchaseMailOrdered" },
			{ Function.Enum.PurchasePhoneAuthorized, "PurchasePhoneAuthorized" },
			{ Function.Enum.PurchasePhoneOrdered, "PurchasePhoneOrdered" },
			{ Function.Enum.PurchaseReservation, "PurchaseReservation" },
			{ Function.Enum.PurchaseReservationPhoneAuthorized, "PurchaseReservationPhoneAuthorized" },
			{ Function.Enum.PurchaseWithCashback, "PurchaseWithCashback" },
			{ Function.Enum.Refunding, "Refunding" },
			{ Function.Enum.Reservation, "Reservation" },
			{ Function.Enum.Reversal, "Reversal" },
			{ Function.Enum.Screenshot, "Screenshot" },
			{ Function.Enum.TerminalStatus, "TerminalStatus" },
			{ Function.Enum.ThirdPartyAppData, "ThirdPartyAppData" },
			{ Function.Enum.Unload, "Unload" },
			{ Function.Enum.VasInfo, "VasInfo" },
		};
		
		/// <summary>
		/// Reverse of timApi2Protocol, with the same 42 strings as keys. The default comparer makes
		/// lookups case-sensitive, so "purchase" doesn't find Purchase.
		/// </summary>
		private static Dictionary<string, Function.Enum> protocol2TimApi = new Dictionary<string, Function.Enum>()
		{
			{ "AccountVerification", Function.Enum.AccountVerification },
			{ "ActivateCard", Function.Enum.ActivateCard },
			{ "AdjustReservation", Function.Enum.AdjustReservation },
			{ "AuthorizeCredit", Function.Enum.AuthorizeCredit },
			{ "AuthorizeDeposit", Function.Enum.AuthorizeDeposit },
			{ "CancelReservation", Function.Enum.CancelReservation },
			{ "CashAdvance", Function.Enum.CashAdvance },
			{ "CollectPoints", Function.Enum.CollectPoints },
			{ "Combined", Function.Enum.Combined },
			{ "ConfigurationChanged", Function.Enum.ConfigurationChanged },
			{ "Credit", Function.Enum.Credit },
			{ "DebtRecovery", Function.Enum.DebtRecovery },
			{ "DeferredAuth", Function.Enum.DeferredAuth },
			{ "Error", Function.Enum.Error },
			{ "FeatureRequest", Function.Enum.FeatureRequest },
			{ "FinalizePurchase", Function.Enum.FinalizePurchase },
			{ "Funding", Function.Enum.Funding },
			{ "Giro", Function.Enum.Giro },
			{ "KeepAlive", Function.Enum.KeepAlive },
			{ "KeyPress", Function.Enum.KeyPress },
			{ "LicenseChanged", Function.Enum.LicenseChanged },
			{ "Load", Function.Enum.Load },
			{ "LoadVoucher", Function.Enum.LoadVoucher },
			{ "MobileTopupPurchase", Function.Enum.MobileTopupPurchase },
			{ "MobileTopupReversal", Function.Enum.MobileTopupReversal },
			{ "PreAuthorization", Function.Enum.PreAuthorization },
			{ "Purchase", Function.Enum.Purchase },
			{ "PurchaseForcedAcceptance", Function.Enum.PurchaseForcedAcceptance },
			{ "PurchaseMailOrdered", Function.Enum.PurchaseMailOrdered },
			{ "PurchasePhoneAuthorized", Function.Enum.PurchasePhoneAuthorized },
			{ "PurchasePhoneOrdered", Function.Enum.PurchasePhoneOrdered },
			{ "PurchaseReservation", Function.Enum.PurchaseReservation },
			{ "PurchaseReservationPhoneAuthorized", Function.Enum.PurchaseReservationPhoneAuthorized },
			{ "PurchaseWithCashback", Function.Enum.PurchaseWithCashback },
			{ "Refunding", Function.Enum.Refunding },
			{ "Reservation", Function.Enum.Reservation },
			{ "Reversal", Function.Enum.Reversal },
			{ "Screenshot", Function.Enum.Screenshot },
			{ "TerminalStatus", Function.Enum.TerminalStatus },
			{ "ThirdPartyAppData", Function.Enum.ThirdPartyAppData },
			{ "Unload", Function.Enum.Unload },
			{ "VasInfo", Function.Enum.VasInfo },
		};
		
		/// <summary>
		/// Returns the sixml string representation of the function
		/// </summary>
		/// <param name="value">the value to convert</param>
		/// <returns>the converted value</returns>
        public static string convert(Function.Enum value)
        {
            // Throws KeyNotFoundException for Function.Enum.Unknown, or for a value cast from a
            // number outside the table such as (Function.Enum)99.
            return timApi2Protocol[value]; 
        }
        
        /// <summary>
        /// Returns the Function constant from the given sixml string representation
        /// </summary>
        /// <param name="value">the value to convert</param>
        /// <returns>the converted value</returns>
        public static Function.Enum convert(string value)
        {
            // An unrecognised string throws KeyNotFoundException instead of mapping to Unknown,
            // and null throws ArgumentNullException. Callers that may see other names have to
            // catch the exception or check the name first.
            return protocol2TimApi[value];
        }
    } // Close Function class
} // Close SIX.TimApi.Protocol.Constants.Sixml namespace
