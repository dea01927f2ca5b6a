using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    /// <summary>
    /// Converts a TokenPanType to and from it's sixml string representation
    /// </summary>
    public static class TokenPanType
    {
		/// <summary>
		/// Unknown has no entry, so convert rejects it. Other is a real wire value and is distinct
		/// from Unknown.
		/// </summary>
		private static Dictionary<SOLVEFEN.TimApi.Constants.TokenPanType, string> timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.TokenPanType, string>()
		{
			{ SOLVEFEN.TimApi.Constants.TokenPanType.Gts, "GTS" },
			{ SOLVEFEN.TimApi.Constants.TokenPanType.Bnr2, "BNR2" },
			{ SOLVEFEN.TimApi.Constants.TokenPanType.Other, "Other" },
		};
		
		/// <summary>
		/// Keys are case-sensitive, so "Gts" or "gts" does not match "GTS".
		/// </summary>
		private static Dictionary<string, SOLVEFEN.TimApi.Constants.TokenPanType> protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.TokenPanType>()
		{
			{ "GTS", SOLVEFEN.TimApi.Constants.TokenPanType.Gts },
			{ "BNR2", SOLVEFEN.TimApi.Constants.TokenPanType.Bnr2 },
			{ "Other", SOLVEFEN.TimApi.Constants.TokenPanType.Other },
		};
		
		/// <summary>
		/// Returns the sixml string representation of the type of the token-pan
		/// </summary>
		/// <param name="value">the value to convert</param>
		/// <returns>the converted value</returns>
        public static string convert(SOLVEFEN.TimApi.Constants.TokenPanType value)
        {
            // Throws KeyNotFoundException for Unknown or any member not listed.
            return timApi2Protocol[value]; 
        }
        
        /// <summary>
        /// Returns the TokenPanType constant from the given sixml string representation
        /// </summary>
        /// <param name="value">the value to convert</param>
        /// <returns>the converted value</returns>
        public static SOLVEFEN.TimApi.Constants.TokenPanType convert(string value)
        {
            // A null string throws ArgumentNullException, and an unlisted one throws
            // KeyNotFoundException.
            return protocol2TimApi[value];
        }
        
        /// <summary>
        /// Returns the TokenPanType constant from the given sixml string representation or Unknown if the string is invalid.
        /// </summary>
        /// <param name="value">the value to convert</param>
        /// <returns>the converted value</returns>
        public static SOLVEFEN.TimApi.Constants.TokenPanType convertIfValid(string value)
        {
            // Unlisted strings return Unknown, not Other. Null is tested first because ContainsKey
            // throws on a null key.
            if (value == null || !protocol2TimApi.ContainsKey(value)) {
                return SOLVEFEN.TimApi.Constants.TokenPanType.Unknown;
            }
            
            return protocol2TimApi[value];
        }
        
    } // Close TokenPanType class
} // Close SIX.TimApi.Protocol.Constants.Sixml namespace
