using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    /// <summary>
    /// Converts a FunctionGroup to and from it's sixml string representation
    /// </summary>
    public static class FunctionGroup
    {
		/// <summary>
		/// Unknown (0) has no sixml string. It is produced only as the fallback of convertIfValid
		/// and cannot be sent.
		/// </summary>
		public enum Enum
		{
			Unknown = 0,
			Status = 1,
			Admin = 2,
			FinTransaction = 3,
			NonFinTransaction = 4,
			Dialog = 5,
			Remote = 6
		}
		
		/// <summary>
		/// Every member except Unknown needs an entry here and the mirrored entry in
		/// protocol2TimApi. The two maps are kept in step by hand.
		/// </summary>
		private static Dictionary<FunctionGroup.Enum, string> timApi2Protocol = new Dictionary<FunctionGroup.Enum, string>()
		{
			{ FunctionGroup.Enum.Status, "Status" },
			{ FunctionGroup.Enum.Admin, "Admin" },
			{ FunctionGroup.Enum.FinTransaction, "FinTransaction" },
			{ FunctionGroup.Enum.NonFinTransaction, "NonFinTransaction" },
			{ FunctionGroup.Enum.Dialog, "Dialog" },
			{ FunctionGroup.Enum.Remote, "Remote" },
		};
		
		private static Dictionary<string, FunctionGroup.Enum> protocol2TimApi = new Dictionary<string, FunctionGroup.Enum>()
		{
			{ "Status", FunctionGroup.Enum.Status },
			{ "Admin", FunctionGroup.Enum.Admin },
			{ "FinTransaction", FunctionGroup.Enum.FinTransaction },
			{ "NonFinTransaction", FunctionGroup.Enum.NonFinTransaction },
			{ "Dialog", FunctionGroup.Enum.Dialog },
			{ "Remote", FunctionGroup.Enum.Remote }	
		};
		
		/// <summary>
		/// Returns the sixml string representation of the function group
		/// </summary>
		/// <param name="value">the value to convert</param>
		/// <returns>the converted value</returns>
        public static string convert(FunctionGroup.Enum value)
        {
            // Throws KeyNotFoundException for Unknown or for any member missing from the map.
            return timApi2Protocol[value]; 
        }
        
        /// <summary>
        /// Returns the FunctionGroup constant from the given sixml string representation
        /// </summary>
        /// <param name="value">the value to convert</param>
        /// <returns>the converted value</returns>
        public static FunctionGroup.Enum convert(string value)
        {
            // The lookup is exact and case-sensitive. A null string throws ArgumentNullException,
            // and an unlisted one throws KeyNotFoundException.
            return protocol2TimApi[value];
        }
        
        /// <summary>
        /// Returns the FunctionGroup constant from the given sixml string representation or Unknown if the string is invalid.
        /// </summary>
        /// <param name="value">the value to convert</param>
        /// <returns>the converted value</returns>
        public static FunctionGroup.Enum convertIfValid(string value)
        {
            // Null is tested first because ContainsKey throws on a null key.
            if (value == null || !protocol2TimApi.ContainsKey(value)) {
                return FunctionGroup.Enum.Unknown;
            }
            
            return protocol2TimApi[value];
        }
    } // Close FunctionGroup class
} // Close SIX.TimApi.Protocol.Constants.Sixml namespace
