using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    /// <summary>
    /// Converts a TransactionReason to and from it's sixml string representation
    /// </summary>
    public static class TransactionReason
    {
		/// <summary>
		/// The wire strings equal the member names, but each pair is spelled out, so renaming a
		/// member does not change the wire value. An added member needs entries in both maps.
		/// </summary>
		private static Dictionary<SOLVEFEN.TimApi.Constants.TransactionReason, string> timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.TransactionReason, string>()
		{
			{ SOLVEFEN.TimApi.Constants.TransactionReason.Installment, "Installment" },
			{ SOLVEFEN.TimApi.Constants.TransactionReason.Recurring, "Recurring" },
			{ SOLVEFEN.TimApi.Constants.TransactionReason.Unscheduled, "Unscheduled" },
			{ SOLVEFEN.TimApi.Constants.TransactionReason.RecurringFixed, "RecurringFixed" },
			{ SOLVEFEN.TimApi.Constants.TransactionReason.RecurringSubsequent, "RecurringSubsequent" },
			{ SOLVEFEN.TimApi.Constants.TransactionReason.RecurringFixedSubsequent, "RecurringFixedSubsequent" },
		};
		
		/// <summary>
		/// The exact inverse of timApi2Protocol. Any mismatch between the two breaks the round trip
		/// string -&gt; enum -&gt; string.
		/// </summary>
		private static Dictionary<string, SOLVEFEN.TimApi.Constants.TransactionReason> protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.TransactionReason>()
		{
			{ "Installment", SOLVEFEN.TimApi.Constants.TransactionReason.Installment },
			{ "Recurring", SOLVEFEN.TimApi.Constants.TransactionReason.Recurring },
			{ "Unscheduled", SOLVEFEN.TimApi.Constants.TransactionReason.Unscheduled },
			{ "RecurringFixed", SOLVEFEN.TimApi.Constants.TransactionReason.RecurringFixed },
			{ "RecurringSubsequent", SOLVEFEN.TimApi.Constants.TransactionReason.RecurringSubsequent },
			{ "RecurringFixedSubsequent", SOLVEFEN.TimApi.Constants.TransactionReason.RecurringFixedSubsequent },
		};
		
		/// <summary>
		/// Returns the sixml string representation of the transaction reason
		/// </summary>
		/// <param name="value">the value to convert</param>
		/// <returns>the converted value</returns>
        public static string convert(SOLVEFEN.TimApi.Constants.TransactionReason value)
        {
            // Throws KeyNotFoundException for Unknown or any member not listed.
            return timApi2Protocol[value]; 
        }
        
        /// <summary>
        /// Returns the TransactionReason constant from the given sixml string representation
        /// </summary>
        /// <param name="value">the value to convert</param>
        /// <returns>the converted value</returns>
        public static SOLVEFEN.TimApi.Constants.TransactionReason convert(string value)
        {
            // Exact, case-sensitive match. Null throws ArgumentNullException, and an unlisted
            // string throws KeyNotFoundException.
            return protocol2TimApi[value];
        }
        
        /// <summary>
        /// Returns the TransactionReason constant from the given sixml string representation or Unknown if the string is invalid.
        /// </summary>
        /// <param name="value">the value to convert</param>
        /// <returns>the converted value</returns>
        public static SOLVEFEN.TimApi.Constants.TransactionReason convertIfValid(string value)
        {
            // Null and unlisted strings both return Unknown instead of throwing. Null is checked
            // first because ContainsKey throws on a null key.
            if (value == null || !protocol2TimApi.ContainsKey(value)) {
                return SOLVEFEN.TimApi.Constants.TransactionReason.Unknown;
            }
            
            return protocol2TimApi[value];
        }
        
    } // Close TransactionReason class
} // Close SIX.TimApi.Protocol.Constants.Sixml namespace
