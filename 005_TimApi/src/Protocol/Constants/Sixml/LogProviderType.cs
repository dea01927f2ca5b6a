using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
	 /// <summary>
    /// Converts LogProviderType to and from it's sixml string representation
    /// </summary>
    public static class LogProviderType
    {
		/// <summary>
		/// Unknown has no wire string and is produced only by convertIfValid.
		/// </summary>
		public enum Enum
		{
			Unknown = 0,
			Timapi = 1,
			Timserver = 2
		}
		
		/// <summary>
		/// The wire strings are upper case. protocol2TimApi must hold the exact inverse.
		/// </summary>
		private static Dictionary<LogProviderType.Enum, string> timApi2Protocol = new Dictionary<LogProviderType.Enum, string>()
		{
			{ LogProviderType.Enum.Timapi, "TIMAPI" },
			{ LogProviderType.Enum.Timserver, "TIMSERVER" },
		};
		
		private static Dictionary<string, LogProviderType.Enum> protocol2TimApi = new Dictionary<string, LogProviderType.Enum>()
		{
			{ "TIMAPI", LogProviderType.Enum.Timapi },
			{ "TIMSERVER", LogProviderType.Enum.Timserver },
		};
		
		/// <summary>
		/// Returns the sixml string representation of the log provider
		/// </summary>
		/// <param name="value">the value to convert</param>
		/// <returns>the converted value</returns>
		public static string convert(LogProviderType.Enum value)
		{
			// Unknown is not a key, so converting it throws KeyNotFoundException.
			return timApi2Protocol[value]; 
		}
		
		/// <summary>
		/// Returns the LogProviderType constant from the given sixml string representation
		/// </summary>
		/// <param name="value">the value to convert</param>
		/// <returns>the converted value</returns>
		public static LogProviderType.Enum convert(string value)
		{
			return protocol2TimApi[value];
		}
		
		/// <summary>
		/// Returns the Constants.LogProviderType constant from the given sixml string representation or Unknown if the string is invalid.
		/// </summary>
		/// <param name="value">the value to convert</param>
		/// <returns>the converted value</returns>
		public static LogProviderType.Enum convertIfValid(string value)
		{
			// Null is tested before ContainsKey, which throws on null. Matching is case-sensitive,
			// so "timapi" yields Unknown.
			if (value == null || !protocol2TimApi.ContainsKey(value)) {
				return LogProviderType.Enum.Unknown;
			}
			
			return protocol2TimApi[value];
		}
    } // Close LogProviderType class
} // Close SIX.TimApi.Protocol.Constants.Sixml namespace
