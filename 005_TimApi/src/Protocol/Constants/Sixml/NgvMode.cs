/*
 * This Sixml constant class provides methods to convert Sixml protocol values to 
 * concrete TimApi client constants and vice versa. This table is built at class
 * loading and maintained internally.
 */

using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
	/// <summary>
	/// Converts NgvMode members to and from their Sixml strings, which match the member names. Both
	/// directions use exact, case-sensitive lookups in tables built once by the static constructor.
	/// </summary>
	public static class NgvMode
	{
		private static Dictionary<SOLVEFEN.TimApi.Constants.NgvMode, string> timApi2Protocol;
		/// <summary>
		/// The reverse table has to list the same three pairs, swapped, as timApi2Protocol.
		/// </summary>
		private static Dictionary<string, SOLVEFEN.TimApi.Constants.NgvMode> protocol2TimApi;

		static NgvMode()
		{
			timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.NgvMode, string>();
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.NgvMode.Mandatory, "Mandatory");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.NgvMode.AllowedWithFallback, "AllowedWithFallback");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.NgvMode.NotAllowed, "NotAllowed");

			protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.NgvMode>();
			protocol2TimApi.Add("Mandatory", SOLVEFEN.TimApi.Constants.NgvMode.Mandatory);
			protocol2TimApi.Add("AllowedWithFallback", SOLVEFEN.TimApi.Constants.NgvMode.AllowedWithFallback);
			protocol2TimApi.Add("NotAllowed", SOLVEFEN.TimApi.Constants.NgvMode.NotAllowed);
		}

		public static string convert(SOLVEFEN.TimApi.Constants.NgvMode value)
		{
			// Unknown has no wire string, so passing it throws KeyNotFoundException.
			return timApi2Protocol[value];
		}

		public static SOLVEFEN.TimApi.Constants.NgvMode convert(string value)
		{
			// A strict decode: "Optional" throws KeyNotFoundException, and null throws
			// ArgumentNullException.
			return protocol2TimApi[value];
		}

		public static SOLVEFEN.TimApi.Constants.NgvMode convertIfValid(string value)
		{
			// Checks for null before ContainsKey, since that call would throw on null.
			// Unrecognised text such as "mandatory" returns Unknown.
			return (value != null && protocol2TimApi.ContainsKey(value)) ? protocol2TimApi[value] : SOLVEFEN.TimApi.Constants.NgvMode.Unknown;
		}
	}
}
