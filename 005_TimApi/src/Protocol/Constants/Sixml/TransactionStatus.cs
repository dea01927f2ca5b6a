using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    /// <summary>
    /// Converts a TransactionStatus to and from it's sixml string representation
    /// </summary>
    public static class TransactionStatus
    {
		/// <summary>
		/// Unknown is not mapped, so it can never be converted to a string. Every other status the
		/// protocol carries needs a pair here and the mirrored pair in protocol2TimApi.
		/// </summary>
		private static Dictionary<SOLVEFEN.TimApi.Constants.TransactionStatus, string> timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.TransactionStatus, string>()
		{
			{ SOLVEFEN.TimApi.Constants.TransactionStatus.Busy, "Busy" },
			{ SOLVEFEN.TimApi.Constants.TransactionStatus.Idle, "Idle" },
			{ SOLVEFEN.TimApi.Constants.TransactionStatus.WaitForCard, "WaitForCard" },
			{ SOLVEFEN.TimApi.Constants.TransactionStatus.ReadingCard, "ReadingCard" },
			{ SOLVEFEN.TimApi.Constants.TransactionStatus.ApplicationSelection, "ApplicationSelection" },
			{ SOLVEFEN.TimApi.Constants.TransactionStatus.WaitForProceed, "WaitForProceed" },
			{ SOLVEFEN.TimApi.Constants.TransactionStatus.DccSelection, "DccSelection" },
			{ SOLVEFEN.TimApi.Constants.TransactionStatus.EnterTip, "EnterTip" },
			{ SOLVEFEN.TimApi.Constants.TransactionStatus.PinEntry, "PinEntry" },
			{ SOLVEFEN.TimApi.Constants.TransactionStatus.SignatureCapture, "SignatureCapture" },
			{ SOLVEFEN.TimApi.Constants.TransactionStatus.Processing, "Processing" },
			{ SOLVEFEN.TimApi.Constants.TransactionStatus.WaitForCommit, "WaitForCommit" },
			{ SOLVEFEN.TimApi.Constants.TransactionStatus.AccountSelection, "AccountSelection" },
		};
		
		/// <summary>
		/// Must stay the exact inverse of timApi2Protocol. Each string here is the one
		/// convert(TransactionStatus) emits for the same member, so both directions round-trip.
		/// </summary>
		private static Dictionary<string, SOLVEFEN.TimApi.Constants.TransactionStatus> protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.TransactionStatus>()
		{
			{ "Busy", SOLVEFEN.TimApi.Constants.TransactionStatus.Busy },
			{ "Idle", SOLVEFEN.TimApi.Constants.TransactionStatus.Idle },
			{ "WaitForCard", SOLVEFEN.TimApi.Constants.TransactionStatus.WaitForCard },
			{ "ReadingCard", SOLVEFEN.TimApi.Constants.TransactionStatus.ReadingCard },
			{ "ApplicationSelection", SOLVEFEN.TimApi.Constants.TransactionStatus.ApplicationSelection },
			{ "WaitForProceed", SOLVEFEN.TimApi.Constants.TransactionStatus.WaitForProceed },
			{ "DccSelection", SOLVEFEN.TimApi.Constants.TransactionStatus.DccSelection },
			{ "EnterTip", SOLVEFEN.TimApi.Constants.TransactionStatus.EnterTip },
			{ "PinEntry", SOLVEFEN.TimApi.Constants.TransactionStatus.PinEntry },
			{ "SignatureCapture", SOLVEFEN.TimApi.Constants.TransactionStatus.SignatureCapture },
			{ "Processing", SOLVEFEN.TimApi.Constants.TransactionStatus.Processing },
			{ "WaitForCommit", SOLVEFEN.TimApi.Constants.TransactionStatus.WaitForCommit },
			{ "AccountSelection", SOLVEFEN.TimApi.Constants.TransactionStatus.AccountSelection },
		};
		
		/// <summary>
		/// Returns the sixml string representation of the transaction status
		/// </summary>
		/// <param name="value">the value to convert</param>
		/// <returns>the converted value</returns>
        public static string convert(SOLVEFEN.TimApi.Constants.TransactionStatus value)
        {
            // Throws KeyNotFoundException for Unknown.
            return timApi2Protocol[value]; 
        }
        
        /// <summary>
        /// Returns the TransactionStatus constant from the given sixml string representation
        /// </summary>
        /// <param name="value">the value to convert</param>
        /// <returns>the converted value</returns>
        public static SOLVEFEN.TimApi.Constants.TransactionStatus convert(string value)
        {
            // Strict form: an unlisted status string throws KeyNotFoundException, and null throws
            // ArgumentNullException. Callers that must tolerate unlisted values use
            // convertIfValid.
            return protocol2TimApi[value];
        }
        
        /// <summary>
        /// Returns the TransactionStatus constant from the given sixml string representation or Unknown if the string is invalid.
        /// </summary>
        /// <param name="value">the value to convert</param>
        /// <returns>the converted value</returns>
        public static SOLVEFEN.TimApi.Constants.TransactionStatus convertIfValid(string value)
        {
            // Null is tested before ContainsKey because the dictionary throws on a null key. A
            // lower-case "idle" does not match and yields Unknown.
            if (value == null || !protocol2TimApi.ContainsKey(value)) {
                return SOLVEFEN.TimApi.Constants.TransactionStatus.Unknown;
            }
            
            return protocol2TimApi[value];
        }
        
    } // Close TransactionStatus class
} // Close SIX.TimApi.Protocol.Constants.Sixml namespace
