using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    /// <summary>
    /// Converts an UpdateStatus to and from it's sixml string representation
    /// </summary>
    public static class UpdateStatus
    {
		/// <summary>
		/// Unknown has no entry, so it cannot be sent. Only these three states map to wire strings.
		/// </summary>
		private static Dictionary<SOLVEFEN.TimApi.Constants.UpdateStatus, string> timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.UpdateStatus, string>()
		{
			{ SOLVEFEN.TimApi.Constants.UpdateStatus.UpToDate, "UpToDate" },
			{ SOLVEFEN.TimApi.Constants.UpdateStatus.RunningNoReboot, "RunningNoReboot" },
			{ SOLVEFEN.TimApi.Constants.UpdateStatus.RunningReboot, "RunningReboot" },
		};
		
		/// <summary>
		/// The inverse of timApi2Protocol. The strings must match exactly for values to round-trip.
		/// </summary>
		private static Dictionary<string, SOLVEFEN.TimApi.Constants.UpdateStatus> protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.UpdateStatus>()
		{
			{ "UpToDate", SOLVEFEN.TimApi.Constants.UpdateStatus.UpToDate },
			{ "RunningNoReboot", SOLVEFEN.TimApi.Constants.UpdateStatus.RunningNoReboot },
			{ "RunningReboot", SOLVEFEN.TimApi.Constants.UpdateStatus.RunningReboot }
		};
		
		/// <summary>
		/// Returns the sixml string representation of the update status
		/// </summary>
		/// <param name="value">the value to convert</param>
		/// <returns>the converted value</returns>
        public static string convert(SOLVEFEN.TimApi.Constants.UpdateStatus value)
        {
            // Throws KeyNotFoundException for Unknown.
            return timApi2Protocol[value]; 
        }
        
        /// <summary>
        /// Returns the UpdateStatus constant from the given sixml string representation
        /// </summary>
        /// <param name="value">the value to convert</param>
        /// <returns>the converted value</returns>
        public static SOLVEFEN.TimApi.Constants.UpdateStatus convert(string value)
        {
            // Case-sensitive lookup. A null string throws ArgumentNullException, and an unlisted
            // one throws KeyNotFoundException.
            return protocol2TimApi[value];
        }
        
        /// <summary>
        /// Returns the Constant.UpdateStatus constant from the given sixml string representation or Unknown if the string is invalid.
        /// </summary>
        /// <param name="value">the value to convert</param>
        /// <returns>the converted value</returns>
        public static SOLVEFEN.TimApi.Constants.UpdateStatus convertIfValid(string value)
        {
            // Null is checked first because ContainsKey throws on a null key. Any other unlisted
            // string yields Unknown.
            if (value == null || !protocol2TimApi.ContainsKey(value)) {
                return SOLVEFEN.TimApi.Constants.UpdateStatus.Unknown;
            }
            
            return protocol2TimApi[value];
        }
        
    } // Close UpdateStatus class
} // Close SIX.TimApi.Protocol.Constants.Sixml namespace
