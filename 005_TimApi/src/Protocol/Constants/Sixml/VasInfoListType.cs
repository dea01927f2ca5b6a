using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    /// <summary>
    /// Converts a VasInfoListType to and from it's sixml string representation
    /// </summary>
    public static class VasInfoListType
    {
		/// <summary>
		/// The wire strings differ from the member names in hyphens and case (WolMatch -&gt;
		/// "WOL-Match"), so ToString would not produce them. Unknown is absent, so convert throws
		/// on it.
		/// </summary>
		private static Dictionary<SOLVEFEN.TimApi.Constants.VasInfoListType, string> timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.VasInfoListType, string>()
		{
			{ SOLVEFEN.TimApi.Constants.VasInfoListType.WolMatch, "WOL-Match" },
			{ SOLVEFEN.TimApi.Constants.VasInfoListType.WolProgram, "WOL-Program" },
			{ SOLVEFEN.TimApi.Constants.VasInfoListType.Twint, "TWINT" },
		};
		
		/// <summary>
		/// Keys must match exactly, including hyphen and case. "WOL-Match" is recognised,
		/// "WolMatch" and "Twint" are not.
		/// </summary>
		private static Dictionary<string, SOLVEFEN.TimApi.Constants.VasInfoListType> protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.VasInfoListType>()
		{
			{ "WOL-Match", SOLVEFEN.TimApi.Constants.VasInfoListType.WolMatch },
			{ "WOL-Program", SOLVEFEN.TimApi.Constants.VasInfoListType.WolProgram },
			{ "TWINT", SOLVEFEN.TimApi.Constants.VasInfoListType.Twint },
		};
		
		/// <summary>
		/// Returns the sixml string representation of the VAS list type
		/// </summary>
		/// <param name="value">the value to convert</param>
		/// <returns>the converted value</returns>
        public static string convert(SOLVEFEN.TimApi.Constants.VasInfoListType value)
        {
            // Throws KeyNotFoundException for Unknown.
            return timApi2Protocol[value]; 
        }
        
        /// <summary>
        /// Returns the VasInfoListType constant from the given sixml string representation
        /// </summary>
        /// <param name="value">the value to convert</param>
        /// <returns>the converted value</returns>
        public static SOLVEFEN.TimApi.Constants.VasInfoListType convert(string value)
        {
            // A null string throws ArgumentNullException, and an unlisted one throws
            // KeyNotFoundException.
            return protocol2TimApi[value];
        }
        
        /// <summary>
        /// Returns the VasInfoListType constant from the given sixml string representation or Unknown if the string is invalid.
        /// </summary>
        /// <param name="value">the value to convert</param>
        /// <returns>the converted value</returns>
        public static SOLVEFEN.TimApi.Constants.VasInfoListType convertIfValid(string value)
        {
            // Null is tested before ContainsKey, which throws on null. Unlisted strings return
            // Unknown.
            if (value == null || !protocol2TimApi.ContainsKey(value)) {
                return SOLVEFEN.TimApi.Constants.VasInfoListType.Unknown;
            }
            
            return protocol2TimApi[value];
        }
        
    } // Close VasInfoListType class
} // Close SIX.TimApi.Protocol.Constants.Sixml namespace
