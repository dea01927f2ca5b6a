/*
 * This Sixml constant class provides methods to convert Sixml protocol values to 
 * concrete TimApi client constants and vice versa. This table is built at class
 * loading and maintained internally.
 */

using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
	/// <summary>
	/// Maps LoyaltyFunctionType members to their Sixml strings in both directions. The string table
	/// uses the default comparer, so matching is case-sensitive: "Init" decodes, but "init" does
	/// not.
	/// </summary>
	public static class LoyaltyFunctionType
	{
		private static Dictionary<SOLVEFEN.TimApi.Constants.LoyaltyFunctionType, string> timApi2Protocol;
		/// <summary>
		/// Filled as the exact mirror of timApi2Protocol. Adding a member to only one table breaks
		/// round trips.
		/// </summary>
		private static Dictionary<string, SOLVEFEN.TimApi.Constants.LoyaltyFunctionType> protocol2TimApi;

		static LoyaltyFunctionType()
		{
			timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.LoyaltyFunctionType, string>();
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.LoyaltyFunctionType.Init, "Init");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.LoyaltyFunctionType.Update, "Update");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.LoyaltyFunctionType.Deinit, "Deinit");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.LoyaltyFunctionType.Query, "Query");

			protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.LoyaltyFunctionType>();
			protocol2TimApi.Add("Init", SOLVEFEN.TimApi.Constants.LoyaltyFunctionType.Init);
			protocol2TimApi.Add("Update", SOLVEFEN.TimApi.Constants.LoyaltyFunctionType.Update);
			protocol2TimApi.Add("Deinit", SOLVEFEN.TimApi.Constants.LoyaltyFunctionType.Deinit);
			protocol2TimApi.Add("Query", SOLVEFEN.TimApi.Constants.LoyaltyFunctionType.Query);
		}

		/// <summary>
		/// Throws KeyNotFoundException for a member that has no string, including Unknown.
		/// </summary>
		public static string convert(SOLVEFEN.TimApi.Constants.LoyaltyFunctionType value)
		{
			return timApi2Protocol[value];
		}

		/// <summary>
		/// The strict decoder: an unknown string throws KeyNotFoundException, and a null string
		/// throws ArgumentNullException from the dictionary indexer.
		/// </summary>
		public static SOLVEFEN.TimApi.Constants.LoyaltyFunctionType convert(string value)
		{
			return protocol2TimApi[value];
		}

		public static SOLVEFEN.TimApi.Constants.LoyaltyFunctionType convertIfValid(string value)
		{
			// The null test must come first, because ContainsKey(null) throws. Null, "", "query"
			// or any other unmatched text yields Unknown.
			return (value != null && protocol2TimApi.ContainsKey(value)) ? protocol2TimApi[value] : SOLVEFEN.TimApi.Constants.LoyaltyFunctionType.Unknown;
		}
	}
}
