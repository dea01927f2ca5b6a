/*
 * Maps the SecurityStatus enum to and from its protocol text form, using a pair of dictionaries
 * built by the static constructor before first use. The strict convert overloads throw for values
 * missing from the tables, and convertIfValid is the lenient path for parsing received text.
 */
using SOLVEFEN.TimApi.Constants;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
	public static class SecurityStatus
	{
		private static Dictionary<SOLVEFEN.TimApi.Constants.SecurityStatus, string> timApi2Protocol;
		private static Dictionary<string, SOLVEFEN.TimApi.Constants.SecurityStatus> protocol2TimApi;

		static SecurityStatus()
		{
			timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.SecurityStatus, string>();
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.SecurityStatus.Disabled, "Disabled");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.SecurityStatus.Active, "Active");
			// Add throws on a repeated key, so a duplicated entry makes the static constructor
			// fail and the whole class unusable.
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.SecurityStatus.Tampered, "Tampered");

			protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.SecurityStatus>();
			protocol2TimApi.Add("Disabled", SOLVEFEN.TimApi.Constants.SecurityStatus.Disabled);
			protocol2TimApi.Add("Active", SOLVEFEN.TimApi.Constants.SecurityStatus.Active);
			protocol2TimApi.Add("Tampered", SOLVEFEN.TimApi.Constants.SecurityStatus.Tampered);
		}

		public static string convert(SOLVEFEN.TimApi.Constants.SecurityStatus value)
		{
			return timApi2Protocol[value];
		}

		public static SOLVEFEN.TimApi.Constants.SecurityStatus convert(string value)
		{
			return protocol2TimApi[value];
		}

		public static SOLVEFEN.TimApi.Constants.SecurityStatus convertIfValid(string value)
		{
            // Lookup uses the default case-sensitive comparer, so "active" falls through to
            // Unknown.
            if (value != null && protocol2TimApi.ContainsKey(value))
            {
                return protocol2TimApi[value];
            }
            else {
                return SOLVEFEN.TimApi.Constants.SecurityStatus.Unknown;
            }
		}
	}
}
