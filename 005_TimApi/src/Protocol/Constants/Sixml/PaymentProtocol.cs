/*
 * This Sixml constant class provides methods to convert Sixml protocol values to 
 * concrete TimApi client constants and vice versa. This table is built at class
 * loading and maintained internally.
 */

using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
	/// <summary>
	/// Converts payment protocol members to their Sixml strings and back. Most wire values are
	/// lower-case, but "3CXml" is mixed case, and every lookup requires an exact, case-sensitive
	/// match.
	/// </summary>
	public static class PaymentProtocol
	{
		private static Dictionary<SOLVEFEN.TimApi.Constants.PaymentProtocol, string> timApi2Protocol;
		/// <summary>
		/// Must mirror timApi2Protocol exactly, including the unusual spelling "3CXml" for the
		/// member v3cxml.
		/// </summary>
		private static Dictionary<string, SOLVEFEN.TimApi.Constants.PaymentProtocol> protocol2TimApi;

		static PaymentProtocol()
		{
			timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.PaymentProtocol, string>();
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PaymentProtocol.Ep2, "ep2");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PaymentProtocol.Ev, "ev");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PaymentProtocol.Vm, "vm");
			// The member name v3cxml differs from its wire text, so this pair has to be kept by
			// hand.
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PaymentProtocol.v3cxml, "3CXml");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PaymentProtocol.Ctap, "ctap");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PaymentProtocol.Other, "other");

			protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.PaymentProtocol>();
			protocol2TimApi.Add("ep2", SOLVEFEN.TimApi.Constants.PaymentProtocol.Ep2);
			protocol2TimApi.Add("ev", SOLVEFEN.TimApi.Constants.PaymentProtocol.Ev);
			protocol2TimApi.Add("vm", SOLVEFEN.TimApi.Constants.PaymentProtocol.Vm);
			protocol2TimApi.Add("3CXml", SOLVEFEN.TimApi.Constants.PaymentProtocol.v3cxml);
			protocol2TimApi.Add("ctap", SOLVEFEN.TimApi.Constants.PaymentProtocol.Ctap);
			protocol2TimApi.Add("other", SOLVEFEN.TimApi.Constants.PaymentProtocol.Other);
		}

		public static string convert(SOLVEFEN.TimApi.Constants.PaymentProtocol value)
		{
			// Unknown has no entry, so passing it throws KeyNotFoundException.
			return timApi2Protocol[value];
		}

		public static SOLVEFEN.TimApi.Constants.PaymentProtocol convert(string value)
		{
			// Strict: "EP2" or "3cxml" throw KeyNotFoundException, and null throws
			// ArgumentNullException.
			return protocol2TimApi[value];
		}

		public static SOLVEFEN.TimApi.Constants.PaymentProtocol convertIfValid(string value)
		{
			// Null is filtered out before ContainsKey. Differently cased text such as "Ep2"
			// returns Unknown, while "ep2" returns Ep2.
			return (value != null && protocol2TimApi.ContainsKey(value)) ? protocol2TimApi[value] : SOLVEFEN.TimApi.Constants.PaymentProtocol.Unknown;
		}
	}
}
