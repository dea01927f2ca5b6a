/*
 * This Sixml constant class provides methods to convert Sixml protocol values to 
 * concrete TimApi client constants and vice versa. This table is built at class
 * loading and maintained internally.
 */

using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
	/// <summary>
	/// Converts a list of receipt print flags to and from one integer bit mask. The five flags own
	/// bits 1, 2, 4, 8 and 16, and both tables must keep the same pairs.
	/// </summary>
	public static class PrintFlag
	{
		private static Dictionary<SOLVEFEN.TimApi.Constants.PrintFlag, int> timApi2Protocol;
		/// <summary>
		/// Enumerated completely when decoding, so each entry's bit is tested once.
		/// </summary>
		private static Dictionary<int, SOLVEFEN.TimApi.Constants.PrintFlag> protocol2TimApi;

		static PrintFlag()
		{
			timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.PrintFlag, int>();
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PrintFlag.SuppressHeader, 1);
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PrintFlag.SuppressSignature, 2);
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PrintFlag.SuppressEcrInfo, 4);
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PrintFlag.SuppressEftInfo, 8);
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PrintFlag.SuppressFooter, 16);

			protocol2TimApi = new Dictionary<int, SOLVEFEN.TimApi.Constants.PrintFlag>();
			protocol2TimApi.Add(1, SOLVEFEN.TimApi.Constants.PrintFlag.SuppressHeader);
			protocol2TimApi.Add(2, SOLVEFEN.TimApi.Constants.PrintFlag.SuppressSignature);
			protocol2TimApi.Add(4, SOLVEFEN.TimApi.Constants.PrintFlag.SuppressEcrInfo);
			protocol2TimApi.Add(8, SOLVEFEN.TimApi.Constants.PrintFlag.SuppressEftInfo);
			protocol2TimApi.Add(16, SOLVEFEN.TimApi.Constants.PrintFlag.SuppressFooter);
		}

		/// <summary>
		/// ORs the bits of all listed flags. For example, [SuppressHeader, SuppressFooter] gives 1
		/// | 16 = 17. An empty list gives 0, a duplicate flag adds nothing, and a null list fails
		/// in the foreach.
		/// </summary>
		public static int convert(List<SOLVEFEN.TimApi.Constants.PrintFlag> value)
		{
			int result = 0;
			foreach (SOLVEFEN.TimApi.Constants.PrintFlag item in value)
			{
				result |= timApi2Protocol[item];
			}
			return result;
		}

		/// <summary>
		/// Returns every flag whose bit is set: 17 gives SuppressHeader and SuppressFooter, and 31
		/// gives all five.
		/// </summary>
		public static List<SOLVEFEN.TimApi.Constants.PrintFlag> convert(int value)
		{
			List<SOLVEFEN.TimApi.Constants.PrintFlag> result = new List<SOLVEFEN.TimApi.Constants.PrintFlag>();
			foreach (KeyValuePair<int, SOLVEFEN.TimApi.Constants.PrintFlag> item in protocol2TimApi)
			{
				// Bits above 16 have no entry, so 32 alone decodes to an empty list and no
				// exception is thrown.
				if ((value & item.Key) != 0) result.Add(item.Value);
			}
			return result;
		}
	}
}
