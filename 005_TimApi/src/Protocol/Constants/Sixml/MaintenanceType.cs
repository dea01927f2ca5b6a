/*
 * This Sixml constant class provides methods to convert Sixml protocol values to 
 * concrete TimApi client constants and vice versa. This table is built at class
 * loading and maintained internally.
 */

using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
	/// <summary>
	/// Converts the three maintenance actions between the client enum and their Sixml strings,
	/// which are spelled exactly like the member names. Lookups in both directions are
	/// case-sensitive.
	/// </summary>
	public static class MaintenanceType
	{
		private static Dictionary<SOLVEFEN.TimApi.Constants.MaintenanceType, string> timApi2Protocol;
		/// <summary>
		/// Must hold exactly the reverse pairs of timApi2Protocol so that a value converted out and
		/// back comes back unchanged.
		/// </summary>
		private static Dictionary<string, SOLVEFEN.TimApi.Constants.MaintenanceType> protocol2TimApi;

		static MaintenanceType()
		{
			timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.MaintenanceType, string>();
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.MaintenanceType.CleanReaders, "CleanReaders");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.MaintenanceType.CalibrateTouchScreen, "CalibrateTouchScreen");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.MaintenanceType.TransmitTeld, "TransmitTeld");

			protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.MaintenanceType>();
			protocol2TimApi.Add("CleanReaders", SOLVEFEN.TimApi.Constants.MaintenanceType.CleanReaders);
			protocol2TimApi.Add("CalibrateTouchScreen", SOLVEFEN.TimApi.Constants.MaintenanceType.CalibrateTouchScreen);
			protocol2TimApi.Add("TransmitTeld", SOLVEFEN.TimApi.Constants.MaintenanceType.TransmitTeld);
		}

		public static string convert(SOLVEFEN.TimApi.Constants.MaintenanceType value)
		{
			// Unknown has no entry, so passing it throws KeyNotFoundException.
			return timApi2Protocol[value];
		}

		public static SOLVEFEN.TimApi.Constants.MaintenanceType convert(string value)
		{
			// Any unrecognised string throws KeyNotFoundException, and null throws
			// ArgumentNullException. Use convertIfValid for input that has not been checked.
			return protocol2TimApi[value];
		}

		public static SOLVEFEN.TimApi.Constants.MaintenanceType convertIfValid(string value)
		{
			// Null is rejected before ContainsKey, which would otherwise throw. For example,
			// "cleanreaders" returns Unknown because the match is case-sensitive.
			return (value != null && protocol2TimApi.ContainsKey(value)) ? protocol2TimApi[value] : SOLVEFEN.TimApi.Constants.MaintenanceType.Unknown;
		}
	}
}
