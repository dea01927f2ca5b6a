/*
 * This Sixml constant class provides methods to convert Sixml protocol values to 
 * concrete TimApi client constants and vice versa. This table is built at class
 * loading and maintained internally.
 */

using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
	/// <summary>
	/// Converts management status values (Closed, Open, Dialog) between the client enum and the
	/// Sixml strings. The two dictionaries are built together in the static constructor and must
	/// stay exact inverses of each other.
	/// </summary>
	public static class ManagementStatus
	{
		private static Dictionary<SOLVEFEN.TimApi.Constants.ManagementStatus, string> timApi2Protocol;
		/// <summary>
		/// String keys use ordinal, case-sensitive comparison, so "OPEN" is not treated as "Open".
		/// </summary>
		private static Dictionary<string, SOLVEFEN.TimApi.Constants.ManagementStatus> protocol2TimApi;

		static ManagementStatus()
		{
			timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.ManagementStatus, string>();
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ManagementStatus.Closed, "Closed");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ManagementStatus.Open, "Open");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ManagementStatus.Dialog, "Dialog");

			protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.ManagementStatus>();
			protocol2TimApi.Add("Closed", SOLVEFEN.TimApi.Constants.ManagementStatus.Closed);
			protocol2TimApi.Add("Open", SOLVEFEN.TimApi.Constants.ManagementStatus.Open);
			protocol2TimApi.Add("Dialog", SOLVEFEN.TimApi.Constants.ManagementStatus.Dialog);
		}

		public static string convert(SOLVEFEN.TimApi.Constants.ManagementStatus value)
		{
			// Throws KeyNotFoundException for Unknown or for any member that is not listed in the
			// table.
			return timApi2Protocol[value];
		}

		public static SOLVEFEN.TimApi.Constants.ManagementStatus convert(string value)
		{
			// The strict path: a missing string throws KeyNotFoundException, and null throws
			// ArgumentNullException.
			return protocol2TimApi[value];
		}

		public static SOLVEFEN.TimApi.Constants.ManagementStatus convertIfValid(string value)
		{
			// The tolerant path: null or unmatched text gives Unknown, while "Dialog" gives
			// Dialog.
			return (value != null && protocol2TimApi.ContainsKey(value)) ? protocol2TimApi[value] : SOLVEFEN.TimApi.Constants.ManagementStatus.Unknown;
		}
	}
}
