using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    /// <summary>
    /// Converts a ThirdPartyApps to and from it's sixml string representation
    /// </summary>
    public static class ThirdPartyApps
    {
		/// <summary>
		/// The values are bit flags because convert(List) ORs them together. A new app needs an
		/// unused power of two.
		/// </summary>
		private static Dictionary<SOLVEFEN.TimApi.Constants.ThirdPartyApps, int> timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.ThirdPartyApps, int>()
		{
			{ SOLVEFEN.TimApi.Constants.ThirdPartyApps.LinklySlaveApp, 1 },
		};
		
		private static Dictionary<int, SOLVEFEN.TimApi.Constants.ThirdPartyApps> protocol2TimApi = new Dictionary<int, SOLVEFEN.TimApi.Constants.ThirdPartyApps>()
		{
			{ 1, SOLVEFEN.TimApi.Constants.ThirdPartyApps.LinklySlaveApp },
		};
		
		/// <summary>
		/// Returns the sixml string representation of a list of 3rd-Party-Applikationen on the Terminal
		/// </summary>
		/// <param name="value">the value to convert</param>
		/// <returns>the converted value</returns>
		public static int convert(List<SOLVEFEN.TimApi.Constants.ThirdPartyApps> value)
		{
			// An empty list encodes as 0. A null list, or an app without an entry, throws.
			int b = 0;
			
			foreach(SOLVEFEN.TimApi.Constants.ThirdPartyApps v in value)
			{
				// OR makes duplicates harmless: two LinklySlaveApp entries still give 1.
				b = b | timApi2Protocol[v];
			}
			return b;
		}

		/// <summary>
		/// Returns the O-List representation
		/// </summary>
		/// <param name="value">the value to convert</param>
		/// <returns>the converted value</returns>
		public static List<SOLVEFEN.TimApi.Constants.ThirdPartyApps> convert(int value)
		{
			List<SOLVEFEN.TimApi.Constants.ThirdPartyApps> list = new List<SOLVEFEN.TimApi.Constants.ThirdPartyApps>();
			
			foreach(KeyValuePair<int, SOLVEFEN.TimApi.Constants.ThirdPartyApps> pair in protocol2TimApi)
			{
				// Bits without a map entry are ignored, so 3 decodes to LinklySlaveApp alone.
				if((value & pair.Key) != 0) //is set
				{
					list.Add(pair.Value);
				}
			}
			
			return list;
		}
    } // Close ThirdPartyApps class
} // Close SIX.TimApi.Protocol.Constants.Sixml namespace
