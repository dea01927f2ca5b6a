/*
 * This Sixml constant class provides methods to convert Sixml protocol values to 
 * concrete TimApi client constants and vice versa. This table is built at class
 * loading and maintained internally.
 */

using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
	/// <summary>
	/// "None" is a real protocol value mapped to MerchantAction.None. It is distinct from Unknown,
	/// which this class returns only from convertIfValid.
	/// </summary>
	public static class MerchantAction
	{
		private static Dictionary<SOLVEFEN.TimApi.Constants.MerchantAction, string> timApi2Protocol;
		private static Dictionary<string, SOLVEFEN.TimApi.Constants.MerchantAction> protocol2TimApi;

		static MerchantAction()
		{
			timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.MerchantAction, string>();
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.MerchantAction.Signature, "Signature");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.MerchantAction.None, "None");

			protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.MerchantAction>();
			protocol2TimApi.Add("Signature", SOLVEFEN.TimApi.Constants.MerchantAction.Signature);
			protocol2TimApi.Add("None", SOLVEFEN.TimApi.Constants.MerchantAction.None);
		}

		public static string convert(SOLVEFEN.TimApi.Constants.MerchantAction value)
		{
			return timApi2Protocol[value];
		}

		public static SOLVEFEN.TimApi.Constants.MerchantAction convert(string value)
		{
			return protocol2TimApi[value];
		}

		/// <summary>
		/// Null or unmatched text such as "signature" yields Unknown rather than an exception.
		/// </summary>
		public static SOLVEFEN.TimApi.Constants.MerchantAction convertIfValid(string value)
		{
			return (value != null && protocol2TimApi.ContainsKey(value)) ? protocol2TimApi[value] : SOLVEFEN.TimApi.Constants.MerchantAction.Unknown;
		}
	}
}
